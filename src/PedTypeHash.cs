/// <summary>
/// Names six constants stored as unsigned 32-bit values, several of which exceed the int range and
/// need the uint base.
/// </summary>
internal enum PedTypeHash : uint
{
    UnconciousHogtiableCarriableHuman = 2987822374u,

    DrunkCarriableHuman = 2925831670u,

    DeadHogtiedCarriableHuman = 3699868034u,

    KnockedOutHogtiedCarriableHuman = 282724989u,

    InjuredCarriableHuman = 3873742778u,

    HogtiedPed = 2148695930u,
}
