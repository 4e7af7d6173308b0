/// <summary>
/// Int result levels rising from Success at 0 to Fatal at 3.
/// </summary>
internal enum ResultCode : int
{
    Success = 0,
    Warning = 1,
    Failure = 2,
    Fatal = 3,
}
