namespace Rage
{
	/// <summary>
	/// Defines an object that can be frozen in position.
	/// </summary>
	public interface IFreezable
	{
		/// <summary>
		/// A frozen object is held in place; clear the flag to release it.
		/// </summary>
		bool IsFrozen { get; set; }
	}
}
