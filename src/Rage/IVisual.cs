namespace Rage
{
	/// <summary>
	/// Defines an object that can be seen in the game world.
	/// </summary>
	public interface IVisual
	{
	}
}
