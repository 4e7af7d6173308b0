namespace Rage
{
	/// <summary>
	/// Represents a spatial object that exists in the game world.
	/// </summary>
	public interface ISpatial
	{
		/// <summary>
		/// Gets or sets the position of the current spatial object.
		/// </summary>
		Vector3 Position { get; set; }

		/// <summary>
		/// Returns the distance between the current spatial object and the specified spatial object. This distance is
		/// measured in three dimensions.
		/// </summary>
		/// <param name="spatialObject">The spatial object to measure the distance from.</param>
		/// <returns>The the distance between the current spatial object and the specified spatial object.</returns>
		float DistanceTo(ISpatial spatialObject);

		/// <summary>
		/// Returns the distance between the current spatial object and the specified position. This distance is measured
		/// in three dimensions.
		/// </summary>
		/// <param name="position">The position of the spatial to measure the distance from.</param>
		/// <returns>The distance between the current spatial object and the specified position.</returns>
		float DistanceTo(Vector3 position);

		/// <summary>
		/// Returns the distance between the current spatial object and the specified spatial object. This distance is
		/// measured in two dimensions.
		/// </summary>
		/// <param name="spatialObject">The spatial object to measure the distance from.</param>
		/// <returns>The the distance between the current spatial object and the specified spatial object.</returns>
		float DistanceTo2D(ISpatial spatialObject);

		/// <summary>
		/// Returns the distance between the current spatial object and the specified position. This distance is measured
		/// in two dimensions.
		/// </summary>
		/// <param name="position">The position of the spatial to measure the distance from.</param>
		/// <returns>The distance between the current spatial object and the specified position.</returns>
		float DistanceTo2D(Vector3 position);

		/// <summary>
		/// Returns the travel distance between the current spatial object and the specified spatial object. This
		/// distance is measured in three dimensions. The travel distance takes into account the obstacles between the
		/// spatial objects and the layout of the street.
		/// </summary>
		/// <param name="spatialObject">The spatial object to measure the travel distance from.</param>
		/// <returns>The travel distance between the current spatial object and the specified spatial object.</returns>
		float TravelDistanceTo(ISpatial spatialObject);

		/// <summary>
		/// Returns the travel distance between the current spatial object and the specified position. This distance is
		/// measured in three dimensions. The travel distance takes into account the obstacles between the spatial
		/// objects and the layout of the street.
		/// </summary>
		/// <param name="position">The position of the spatial object to measure the travel distance from.</param>
		/// <returns>The travel distance between the current spatial object and the specified position.</returns>
		float TravelDistanceTo(Vector3 position);
	}
}
