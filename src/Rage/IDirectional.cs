namespace Rage
{
	/// <summary>
	/// Defines an object that has a direction.
	/// </summary>
	public interface IDirectional
	{
		/// <summary>
		/// The direction can be both read and set through this property.
		/// </summary>
		Vector3 Direction { get; set; }
	}
}
