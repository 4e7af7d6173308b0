namespace Rage
{
	/// <summary>
	/// Defines an object that can be deleted.
	/// </summary>
	public interface IDeletable
	{
		/// <summary>
		/// Once Delete has been called, treat the object as no longer usable.
		/// </summary>
		void Delete();
	}
}
