namespace Rage
{
	/// <summary>
	/// Defines an object that the game knows by a handle.
	/// </summary>
	public interface IHandleable
	{
		PoolHandle Handle { get; }
	}
}
