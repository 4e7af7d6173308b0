using System;

/// <summary>
/// Several may be applied to one property. Maximum defaults to -1, priority and position to 0, and
/// isAdvanced to false.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
internal sealed class RangeAttribute : SecureAttributeBase
{
    private readonly int priority;
    private readonly bool isAdvanced;
    private readonly int maximum;

    /// <summary>
    /// Creates a new RangeAttribute.
    /// </summary>
    /// <param name="value">The plain value.</param>
    /// <param name="priority">The priority.</param>
    /// <param name="isAdvanced">Whether the entry is advanced.</param>
    /// <param name="maximum">The maximum.</param>
    /// <param name="position">The position of this entry.</param>
    public RangeAttribute(string value, int priority = 0, bool isAdvanced = false, int maximum = -1, int position = 0)
        : base(value, position)
    {
        this.priority = priority;
        this.isAdvanced = isAdvanced;
        this.maximum = maximum;
    }

    /// <summary>
    /// Gets the priority.
    /// </summary>
    public int Priority => this.priority;
    /// <summary>
    /// Gets whether the entry is advanced.
    /// </summary>
    public bool IsAdvanced => this.isAdvanced;
    /// <summary>
    /// Gets the maximum.
    /// </summary>
    public int Maximum => this.maximum;
}
