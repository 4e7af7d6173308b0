/*
 * Extension methods that set one coordinate of an ISpatial's position.
 */
namespace Rage
{
	public static class SpatialExtensions
	{
		public static void SetPositionX(this ISpatial @this, float value)
		{
			// Reads the whole position, changes X, and writes it back, so (1,2,3) with 5 gives
			// (5,2,3).
			Vector3 position = @this.Position;
			position.X = value;
			@this.Position = position;
		}

		public static void SetPositionY(this ISpatial @this, float value)
		{
			Vector3 position = @this.Position;
			position.Y = value;
			@this.Position = position;
		}

		public static void SetPositionZ(this ISpatial @this, float value)
		{
			Vector3 position = @this.Position;
			position.Z = value;
			@this.Position = position;
		}
	}
}
