/// <summary>
/// Has no layout attribute, so the C# default sequential layout for structs applies and declaration
/// order sets each offset. Inserting, removing or reordering a field shifts every field after it,
/// and any code that reads this struct from native memory would then see different bytes.
/// </summary>
internal struct EntityRecord
{
	/// <summary>
	/// Header is declared first, so it sits at offset zero.
	/// </summary>
	public GraphicsApiSetting Header;

	public FlagFactory Left;

	public FlagFactory Right;

	public FlagFactory Top;

	public QualityLevel Bounds;

	public FlagFactory Bottom;

	public float Width;

	public QualityLevel Center;

	public FlagFactory Anchor;

	public QualityLevel Offset;

	public QualityLevel Size;

	public uint Flags;

	public QualityLevel Pivot;

	public QualityLevel Extent;

	public uint Mask;

	public QualityLevel Origin;

	public FlagFactory Near;

	public FlagFactory Far;

	public FlagFactory Normal;

	public float Scale;

	public float Radius;

	public FlagFactory Tint;

	public QualityLevel Velocity;

	public QualityLevel Acceleration;

	public QualityLevel Direction;

	public FlagFactory Weight;

	public QualityLevel Friction;

	public FlagFactory Drag;

	public QualityLevel Damping;

	public FlagFactory Mass;

	public uint Index;

	public uint Count;

	public FlagFactory Parent;

	public QualityLevel Child;

	public FlagFactory Sibling;

	public uint Layer;

	public FlagFactory Owner;

	public QualityLevel Target;

	public FlagFactory Source;

	public ScaleMode Actor;

	public uint Generation;

	public float Health;

	public float Stamina;

	public float Reserve;

	public float Turn;

	public float Lift;

	public QualityLevel Forward;

	public QualityLevel Side;

	public FlagFactory Up;
}
