namespace Rage
{
	/// <summary>
	/// Represents an entity that can be orientated by another entity.
	/// </summary>
	public interface IRotatable
	{
		/// <summary>
		/// Gets or sets the rotation of the current object.
		/// </summary>
		Rotator Rotation { get; set; }

		/// <summary>
		/// Points the current object towards the specified spatial object.
		/// </summary>
		/// <param name="spatialObject">The spatial object to point the current object towards.</param>
		void Face(ISpatial spatialObject);

		/// <summary>
		/// Points the current object towards the specified spatial object.
		/// </summary>
		/// <param name="position">The position to point the current object towards.</param>
		void Face(Vector3 position);
	}
}
