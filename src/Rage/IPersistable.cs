namespace Rage
{
	/// <summary>
	/// Defines an object that persists in the in-game world for a certain amount of time.
	/// </summary>
	public interface IPersistable
	{
		/// <summary>
		/// Deletes the object.
		/// </summary>
		void Dismiss();
	}
}
