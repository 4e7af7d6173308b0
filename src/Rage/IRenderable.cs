namespace Rage
{
	/// <summary>
	/// Defines an object that the game renders.
	/// </summary>
	public interface IRenderable
	{
	}
}
