using System;

/// <summary>
/// The payload half of a RecordContainer, beside its IntegerRecord. No caller reads a member of
/// it, so it holds none.
/// </summary>
[Serializable]
internal sealed class PayloadRecord
{
}
