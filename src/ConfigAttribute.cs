using System;

/// <summary>
/// Several may be applied to one property. MinIndex, MaxIndex and StepSize default to -1, Divisions
/// and position to 0, and both flags to false.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
internal sealed class ConfigAttribute : SecureAttributeBase
{
    private readonly int minIndex;
    private readonly int maxIndex;
    private readonly int stepSize;
    private readonly bool isCircular;
    private readonly int divisions;
    private readonly bool isVertical;

    /// <summary>
    /// Creates a new ConfigAttribute.
    /// </summary>
    /// <param name="value">The plain value.</param>
    /// <param name="minIndex">The minimum index.</param>
    /// <param name="maxIndex">The maximum index.</param>
    /// <param name="stepSize">The step size.</param>
    /// <param name="isCircular">Whether the entry is circular.</param>
    /// <param name="divisions">The number of divisions.</param>
    /// <param name="isVertical">Whether the entry is vertical.</param>
    /// <param name="position">The position of this entry.</param>
    public ConfigAttribute(string value, int minIndex = -1, int maxIndex = -1, int stepSize = -1, bool isCircular = false, int divisions = 0, bool isVertical = false, int position = 0)
        : base(value, position)
    {
        // Values are stored as given, with no check that minIndex is at most maxIndex or that
        // stepSize is positive.
        this.minIndex = minIndex;
        this.maxIndex = maxIndex;
        this.stepSize = stepSize;
        this.isCircular = isCircular;
        this.divisions = divisions;
        this.isVertical = isVertical;
    }

    /// <summary>
    /// Gets the minimum index.
    /// </summary>
    public int MinIndex => this.minIndex;
    /// <summary>
    /// Gets the maximum index.
    /// </summary>
    public int MaxIndex => this.maxIndex;
    /// <summary>
    /// Gets the step size.
    /// </summary>
    public int StepSize => this.stepSize;
    /// <summary>
    /// Gets whether the entry is circular.
    /// </summary>
    public bool IsCircular => this.isCircular;
    /// <summary>
    /// Gets the number of divisions.
    /// </summary>
    public int Divisions => this.divisions;
    /// <summary>
    /// Gets whether the entry is vertical.
    /// </summary>
    public bool IsVertical => this.isVertical;
}
