using System;

/// <summary>
/// Several may be applied to one property. Defaults are width -1, offset 0, height 4 and position
/// 0.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
internal sealed class SizeAttribute : SecureAttributeBase
{
    private readonly int width;
    private readonly int offset;
    private readonly int height;

    /// <summary>
    /// Creates a new SizeAttribute.
    /// </summary>
    /// <param name="value">The plain value.</param>
    /// <param name="width">The width.</param>
    /// <param name="offset">The offset.</param>
    /// <param name="height">The height.</param>
    /// <param name="position">The position of this entry.</param>
    public SizeAttribute(string value, int width = -1, int offset = 0, int height = 4, int position = 0)
        : base(value, position)
    {
        this.width = width;
        this.offset = offset;
        this.height = height;
    }

    /// <summary>
    /// Gets the width.
    /// </summary>
    public int Width => this.width;
    /// <summary>
    /// Gets the offset.
    /// </summary>
    public int Offset => this.offset;
    /// <summary>
    /// Gets the height.
    /// </summary>
    public int Height => this.height;
}
