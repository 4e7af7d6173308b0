using System;

/// <summary>
/// Several may be applied to one property. Priority and position default to 0.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
internal sealed class PriorityAttribute : SecureAttributeBase
{
    private readonly int priority;

    /// <summary>
    /// Creates a new PriorityAttribute.
    /// </summary>
    /// <param name="value">The plain value.</param>
    /// <param name="priority">The priority.</param>
    /// <param name="position">The position of this entry.</param>
    public PriorityAttribute(string value, int priority = 0, int position = 0)
        : base(value, position)
    {
        this.priority = priority;
    }

    /// <summary>
    /// Gets the priority.
    /// </summary>
    public int Priority => this.priority;
}
