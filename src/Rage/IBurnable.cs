namespace Rage
{
	/// <summary>
	/// Defines an object that can be burned.
	/// </summary>
	public interface IBurnable
	{
		/// <summary>
		/// Setting this value turns burning on or off for the object.
		/// </summary>
		bool IsBurning { get; set; }
	}
}
