using System;
using System.Drawing;
using System.Linq;

namespace Rage
{
	/// <summary>
	/// The game's world: its entities, the ground, and probes through it.
	/// </summary>
	public static class World
	{
		/// <summary>Gets the game's weather: its types, levels and transitions.</summary>
		public static WeatherController Weather { get; } = new WeatherController();

		/// <summary>Raised in the calling plug-in when a ped appears in the world.</summary>
		public static event EventHandler<PedEventArgs> PedSpawned
		{
			add { RemotePlugin.Instance.SubscribeToPedSpawnedEvent(value); }
			remove { RemotePlugin.Instance.UnsubscribeFromPedSpawnedEvent(value); }
		}

		/// <summary>Raised in the calling plug-in when a vehicle appears in the world.</summary>
		public static event EventHandler<VehicleEventArgs> VehicleSpawned
		{
			add { RemotePlugin.Instance.SubscribeToVehicleSpawnedEvent(value); }
			remove { RemotePlugin.Instance.UnsubscribeFromVehicleSpawnedEvent(value); }
		}

		/// <summary>Raised in the calling plug-in when a prop appears in the world.</summary>
		public static event EventHandler<PropEventArgs> PropSpawned
		{
			add { RemotePlugin.Instance.SubscribeToPropSpawnedEvent(value); }
			remove { RemotePlugin.Instance.UnsubscribeFromPropSpawnedEvent(value); }
		}

		/// <summary>Gets all peds in the world, horses included.</summary>
		public static Ped[] GetAllPeds()
		{
			return GetAll<Ped>(TempApi.GetAllPeds());
		}

		/// <summary>Gets all vehicles in the world.</summary>
		public static Vehicle[] GetAllVehicles()
		{
			return GetAll<Vehicle>(TempApi.GetAllVehicles());
		}

		/// <summary>Gets all props in the world.</summary>
		public static Prop[] GetAllProps()
		{
			return GetAll<Prop>(TempApi.GetAllProps());
		}

		private static T[] GetAll<T>(uint[] handles) where T : Entity
		{
			// The pool walks leave the unused end of their arrays at 0, which names no entity.
			return handles.Select(GetEntityByHandle<T>).Where(entity => (object)entity != null).ToArray();
		}

		/// <summary>
		/// Gets the entity with the given handle as a <typeparamref name="T"/>, or <see langword="null"/> where the
		/// handle names no entity, or one of another kind.
		/// </summary>
		public static T GetEntityByHandle<T>(uint handle) where T : Entity
		{
			if (handle == 0 || !Entity.IsHandleValid(typeof(T), handle))
				return null;

			Entity entity;
			if (NativeFunctions.IsEntityAPed(handle))
				entity = EntityPool.GetPed(handle);
			else if (NativeFunctions.IsEntityAnObject(handle))
				entity = EntityPool.GetVehicle(handle);
			else if (NativeFunctions.IsVehicleEngineOn(handle))
				entity = EntityPool.GetProp(handle);
			else
				return null;

			return entity as T;
		}

		public static Ped GetPedByHandle(PoolHandle handle)
		{
			return GetEntityByHandle<Ped>(handle);
		}

		public static Vehicle GetVehicleByHandle(PoolHandle handle)
		{
			return GetEntityByHandle<Vehicle>(handle);
		}

		public static Prop GetPropByHandle(PoolHandle handle)
		{
			return GetEntityByHandle<Prop>(handle);
		}

		/// <summary>Gets the handle of the entity at the given address in the game's memory.</summary>
		internal static unsafe uint GetHandleFromPointer(NativeStateLayout* entity)
		{
			return GameEngine.GetInstance<NativeTable>().EntityFunctions.GetHandleFromPointer(entity);
		}

		internal static unsafe uint GetHandleFromPointer(IntPtr entity)
		{
			return GetHandleFromPointer((NativeStateLayout*)entity);
		}

		/// <summary>Gets the entity closest to a position, or <see langword="null"/> when none of them exists.</summary>
		public static Entity GetClosest(Entity[] entities, Vector3 position)
		{
			return entities.Where(entity => entity).OrderBy(entity => Vector3.DistanceSquared(entity.Position, position)).FirstOrDefault();
		}

		/// <summary>
		/// Traces a line through the world and gives the first thing it meets, leaving out the given entities.
		/// </summary>
		public static unsafe HitResult TraceLine(Vector3 start, Vector3 end, TraceFlags flags, params Entity[] ignoredEntities)
		{
			ignoredEntities = ignoredEntities ?? Array.Empty<Entity>();
			uint ignored = ignoredEntities.Length > 0 && ignoredEntities[0] ? ignoredEntities[0].Handle.Value : 0u;
			HitResult result = GetShapeTestResult(NativeFunctions.InvokeUintFromFloatsAndUints(start.X, start.Y, start.Z, end.X, end.Y, end.Z, (uint)flags, ignored, 7u));

			// The game leaves out one entity; a hit on another left-out one is traced on from just past it.
			Vector3 direction = (end - start).ToNormalized();
			for (int i = 1; i < ignoredEntities.Length && result.Hit && ignoredEntities.Any(entity => entity && entity.Handle.Value == result.EntityHandle); i++)
			{
				start = result.HitPosition + direction * 0.01f;
				result = GetShapeTestResult(NativeFunctions.InvokeUintFromFloatsAndUints(start.X, start.Y, start.Z, end.X, end.Y, end.Z, (uint)flags, ignored, 7u));
			}

			return result;
		}

		/// <summary>
		/// Tests whether a box of the given size, centred on a position and turned as given, meets anything.
		/// </summary>
		public static HitResult TraceBox(Vector3 position, Vector3 size, Quaternion orientation, TraceFlags flags)
		{
			Rotator rotation = orientation.ToRotation();
			return GetShapeTestResult(NativeFunctions.InvokeUintFromNineFloatsFourLongs(position.X, position.Y, position.Z, size.X, size.Y, size.Z, rotation.Pitch, rotation.Roll, rotation.Yaw, 2L, (long)flags, 0L, 7L));
		}

		private static unsafe HitResult GetShapeTestResult(uint shapeTest)
		{
			bool hit = false;
			Vector3 position = Vector3.Zero, normal = Vector3.Zero;
			uint entity = 0;
			uint result = NativeFunctions.InvokeUintFromPointers(shapeTest, &hit, &position, &normal, &entity);
			return new HitResult(hit, position, normal, result, entity);
		}

		/// <summary>
		/// Gets the height of the ground below a position, or <see langword="null"/> where the game finds none.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <param name="ignoreWater">Whether water surfaces do not count as ground.</param>
		/// <param name="p5">Passed on to the game's ground probe as it is.</param>
		public static unsafe float? GetGroundZ(Vector3 position, bool ignoreWater, bool p5)
		{
			float groundZ;
			if (!Game.CallNative<bool>(0xC906A7DAB05C8D2B, position.X, position.Y, position.Z, &groundZ, ignoreWater, p5))
				return null;

			return groundZ;
		}

		/// <summary>Gets the point of the screen, in pixels, that shows a position of the world.</summary>
		public static unsafe Vector2 ConvertWorldPositionToScreenPosition(Vector3 position)
		{
			float x, y;
			NativeFunctions.ProjectFloatPointers(position.X, position.Y, position.Z, &x, &y);
			Size resolution = Game.Resolution;
			return new Vector2(x * resolution.Width, y * resolution.Height);
		}

		/// <summary>
		/// Gets the line of sight of a camera through a point of the screen, in pixels: where it starts, and its
		/// direction.
		/// </summary>
		public static bool ConvertScreenPositionToTrace(Camera camera, Vector2 screenPosition, out Vector3 origin, out Vector3 direction)
		{
			if (camera == null || !camera.IsValid)
			{
				origin = direction = Vector3.Zero;
				return false;
			}

			Size resolution = Game.Resolution;
			float tangent = (float)Math.Tan(camera.FieldOfView * Math.PI / 360.0);
			float right = (screenPosition.X / resolution.Width * 2f - 1f) * tangent * resolution.Width / resolution.Height;
			float up = (1f - screenPosition.Y / resolution.Height * 2f) * tangent;
			camera.Orientation.GetAxes(out Vector3 x, out Vector3 y, out Vector3 z);
			origin = camera.Position;
			direction = (y + x * right + z * up).ToNormalized();
			return true;
		}

		/// <summary>
		/// Deletes the peds, vehicles and props of the world, all but the player's character and what it is on.
		/// </summary>
		/// <param name="livingPeds">Whether to delete the living peds.</param>
		/// <param name="deadPeds">Whether to delete the dead peds.</param>
		/// <param name="livingVehicles">Whether to delete the intact vehicles.</param>
		/// <param name="deadVehicles">Whether to delete the wrecked vehicles.</param>
		/// <param name="persistentEntities">Whether to delete persistent entities too.</param>
		/// <param name="reloadWorld">Whether to have the game load the world around the player again afterwards.</param>
		public static void CleanWorld(bool livingPeds, bool deadPeds, bool livingVehicles, bool deadVehicles, bool persistentEntities, bool reloadWorld)
		{
			Ped player = Game.LocalPlayer.Character;
			Entity[] kept = { player, player?.CurrentVehicle, player?.CurrentHorse };
			Func<Entity, bool> removable = entity => entity && !kept.Contains(entity) && (persistentEntities || !entity.IsPersistent);

			foreach (Ped ped in GetAllPeds().Where(ped => removable(ped) && (ped.IsDead ? deadPeds : livingPeds)))
				ped.Delete();
			foreach (Vehicle vehicle in GetAllVehicles().Where(vehicle => removable(vehicle) && (vehicle.IsDead ? deadVehicles : livingVehicles)))
				vehicle.Delete();
			foreach (Prop prop in GetAllProps().Where(removable))
				prop.Delete();

			// REQUEST_COLLISION_AT_COORD
			if (reloadWorld && player)
				NativeFunctions.DrawMarker(player.Position.X, player.Position.Y, player.Position.Z);
		}
	}
}
