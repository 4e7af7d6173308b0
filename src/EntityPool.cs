/*
 * Keeps managed wrapper objects for game handles so that later lookups can return the same object
 * again. Entities are indexed twice, by handle and by memory address, and players, blips, ped
 * groups, weapons, cameras, weather types and spawned objects each have their own dictionary.
 * Entries come only from the Add overloads and leave through the Remove overloads. Each getter
 * returns the cached object when its key is present, and otherwise wraps the handle in a new
 * object that it does not store. For cached peds, vehicles and props, the getter first checks
 * IsValid and drops a stale entry before rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Rage;
using Rage.Native;

internal static class EntityPool
{
	/// <summary>
	/// Peds, vehicles and props share this one dictionary, keyed by handle cast to uint, so each
	/// typed getter casts whatever entry it finds.
	/// </summary>
	private static Dictionary<uint, Rage.Entity> entitiesByHandle;

	/// <summary>
	/// A second index over the same entities. Add(Entity) fills it only for addresses not yet
	/// present, so the first entity registered at an address keeps the entry.
	/// </summary>
	private static Dictionary<nint, Rage.Entity> entitiesByAddress;

	private static Dictionary<int, Rage.Player> players;

	private static Dictionary<uint, Rage.Blip> blips;

	private static Dictionary<uint, Rage.PedGroup> pedGroups;

	private static Dictionary<uint, Rage.Weapon> weapons;

	private static Dictionary<uint, Rage.Camera> cameras;

	private static Dictionary<int, Rage.WeatherType> weatherTypes;

	private static Dictionary<uint, SpawnedObject> spawnedObjects;

	/// <summary>
	/// Filled by Initialize: the built-in Rage types in a host session, otherwise types looked up
	/// by name in the remote plugin's main assembly, which may leave them null.
	/// </summary>
	private static Type pedType;

	private static Type vehicleType;

	private static Type propType;

	internal static void ReleaseEntityAddress(nint address)
	{
	}

	/// <summary>
	/// Runs once before the first member access, so every dictionary exists before any getter or
	/// Add call uses it.
	/// </summary>
	static EntityPool()
	{
		Initialize();
	}

	private static void Initialize()
	{
		entitiesByHandle = new Dictionary<uint, Rage.Entity>();
		// Outside a host session the type names come from the plugin attribute's EntryTypeName,
		// ExitTypeName and ExtensionTypeName.
		if (GameEngine.IsHostSession)
		{
			pedType = typeof(Rage.Ped);
			vehicleType = typeof(Rage.Vehicle);
			propType = typeof(Rage.Prop);
		}
		else
		{
			ResolveType(ref pedType, RemotePlugin.Instance.PluginAttribute.EntryTypeName);
			ResolveType(ref vehicleType, RemotePlugin.Instance.PluginAttribute.ExitTypeName);
			ResolveType(ref propType, RemotePlugin.Instance.PluginAttribute.ExtensionTypeName);
		}
		entitiesByAddress = new Dictionary<nint, Rage.Entity>();
		players = new Dictionary<int, Rage.Player>();
		blips = new Dictionary<uint, Rage.Blip>();
		pedGroups = new Dictionary<uint, Rage.PedGroup>();
		weapons = new Dictionary<uint, Rage.Weapon>();
		cameras = new Dictionary<uint, Rage.Camera>();
		weatherTypes = new Dictionary<int, Rage.WeatherType>();
		spawnedObjects = new Dictionary<uint, SpawnedObject>();
	}

	/// <summary>
	/// Initialize calls this only outside a host session. It looks typeName up in the plugin's main
	/// assembly and stores the result, or null when the name is null or no such type exists.
	/// </summary>
	private static void ResolveType(ref Type type, string typeName)
	{
		if (GameEngine.IsHostSession)
		{
			pedType = null;
		}
		else if ((object)((typeName != null) ? RemotePlugin.Instance.MainAssembly.GetType(typeName) : null) != null)
		{
			type = (typeName != null) ? RemotePlugin.Instance.MainAssembly.GetType(typeName) : null;
		}
		else
		{
			type = null;
		}
	}

	/// <summary>
	/// A missing handle yields a fresh instance of type, built through its non-public constructor
	/// that takes a PoolHandle, or null when type is null. The new instance is not added to pool.
	/// </summary>
	private static T0 CreateEntity<T0>(IDictionary<uint, Rage.Entity> pool, Type type, uint handle) where T0 : Rage.Entity
	{
		if (pool == null)
		{
			// The message string is passed as the module supplies it.
			throw new ArgumentNullException(Module.lx<string>(643304271u));
		}
		if (!pool.ContainsKey(handle))
		{
			if (type == null)
			{
				return null;
			}
			return (T0)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[1] { (Rage.PoolHandle)handle }, null);
		}
		Rage.Entity entity = pool[handle];
		// The stale entry is removed before the recursive call, so that call takes the missing-key
		// branch and the recursion is only one level deep.
		if (!entity.IsValid)
		{
			pool.Remove(handle);
			entity = CreateEntity<T0>(pool, type, handle);
		}
		return (T0)(object)entity;
	}

	internal static Rage.Ped GetPed(uint handle)
	{
		if (!entitiesByHandle.ContainsKey(handle))
		{
			// A handle with no cached entry is wrapped as a Horse when the Model built from
			// GetEntityOwnerHandle's result reports IsHorse, and as a plain Ped otherwise.
			Rage.Model model = new Rage.Model(NativeFunctions.GetEntityOwnerHandle(handle));
			if (model.IsHorse)
			{
				return new Rage.Horse((Rage.PoolHandle)handle);
			}
			return new Rage.Ped((Rage.PoolHandle)handle);
		}
		Rage.Entity entity = entitiesByHandle[handle];
		if (!entity.IsValid)
		{
			entitiesByHandle.Remove(handle);
			entity = GetPed(handle);
		}
		// Throws InvalidCastException if the handle is cached as a vehicle or prop.
		return (Rage.Ped)(object)entity;
	}

	internal static Rage.Vehicle GetVehicle(uint handle)
	{
		if (!entitiesByHandle.ContainsKey(handle))
		{
			return new Rage.Vehicle((Rage.PoolHandle)handle);
		}
		Rage.Entity entity = entitiesByHandle[handle];
		if (!entity.IsValid)
		{
			entitiesByHandle.Remove(handle);
			entity = GetVehicle(handle);
		}
		return (Rage.Vehicle)(object)entity;
	}

	internal static Rage.Prop GetProp(uint handle)
	{
		if (!entitiesByHandle.ContainsKey(handle))
		{
			return new Rage.Prop((Rage.PoolHandle)handle);
		}
		Rage.Entity entity = entitiesByHandle[handle];
		if (!entity.IsValid)
		{
			entitiesByHandle.Remove(handle);
			entity = GetProp(handle);
		}
		return (Rage.Prop)(object)entity;
	}

	/// <summary>
	/// Unlike the entity getters, this lookup and the ones below do no IsValid check, so a cached
	/// entry is returned until its Remove call.
	/// </summary>
	internal static Rage.Player GetPlayer(int index)
	{
		if (!players.ContainsKey(index))
		{
			return new Rage.Player(index);
		}
		return players[index];
	}

	internal static Rage.Blip GetBlip(uint handle)
	{
		if (!blips.ContainsKey(handle))
		{
			return new Rage.Blip((Rage.PoolHandle)handle);
		}
		return blips[handle];
	}

	internal static Rage.PedGroup GetPedGroup(uint handle)
	{
		if (!pedGroups.ContainsKey(handle))
		{
			return new Rage.PedGroup((Rage.PoolHandle)handle);
		}
		return pedGroups[handle];
	}

	public static Rage.Weapon GetWeapon(uint handle)
	{
		if (!weapons.ContainsKey(handle))
		{
			return new Rage.Weapon((Rage.PoolHandle)handle);
		}
		return weapons[handle];
	}

	public static Rage.Camera GetCamera(uint handle)
	{
		if (!cameras.ContainsKey(handle))
		{
			return new Rage.Camera((Rage.PoolHandle)handle);
		}
		return cameras[handle];
	}

	public static SpawnedObject GetPoolObject(uint handle)
	{
		if (!spawnedObjects.ContainsKey(handle))
		{
			return new SpawnedObject((Rage.PoolHandle)handle);
		}
		return spawnedObjects[handle];
	}

	/// <summary>
	/// Duplicate indexes are ignored, so the first weather type registered for an index stays.
	/// </summary>
	internal static void Add(Rage.WeatherType weatherType)
	{
		int index = (int)weatherType.Index;
		if (!weatherTypes.ContainsKey(index))
		{
			weatherTypes.Add(index, weatherType);
		}
	}

	/// <summary>
	/// The state pointer is used only when building a new wrapper. A cached weather type is
	/// returned without it.
	/// </summary>
	public unsafe static Rage.WeatherType GetWeatherType(int index, RenderState2* state)
	{
		if (!weatherTypes.ContainsKey(index))
		{
			return new Rage.WeatherType(index, state);
		}
		return weatherTypes[index];
	}

	internal static void Add(Rage.Entity entity)
	{
		if (entitiesByHandle.TryGetValue((uint)entity.Handle, out var value))
		{
			// An existing wrapper for the same handle is told it was deleted before the new entity
			// is inserted.
			value.OnDeleted();
		}
		entitiesByHandle.Add((uint)entity.Handle, entity);
		if (!entitiesByAddress.ContainsKey(entity.MemoryAddress))
		{
			entitiesByAddress.Add(entity.MemoryAddress, entity);
		}
	}

	/// <summary>
	/// Like the other Add overloads below, this ignores a key that is already present, so the first
	/// object registered wins.
	/// </summary>
	internal static void Add(Rage.PedGroup group)
	{
		if (!pedGroups.ContainsKey((uint)group.Handle))
		{
			pedGroups.Add((uint)group.Handle, group);
		}
	}

	/// <summary>
	/// Removes the entity from both indexes. Keys that are absent are skipped, so calling this
	/// twice is harmless.
	/// </summary>
	internal static void Remove(Rage.Entity entity)
	{
		uint key = (uint)entity.Handle;
		if (entitiesByHandle.ContainsKey(key))
		{
			entitiesByHandle.Remove(key);
		}
		if (entitiesByAddress.ContainsKey(entity.MemoryAddress))
		{
			entitiesByAddress.Remove(entity.MemoryAddress);
		}
	}

	internal static void Remove(Rage.Blip blip)
	{
		uint key = (uint)blip.Handle;
		if (blips.ContainsKey(key))
		{
			blips.Remove(key);
		}
	}

	internal static void Add(Rage.Blip blip)
	{
		if (!blips.ContainsKey((uint)blip.Handle))
		{
			blips.Add((uint)blip.Handle, blip);
		}
	}

	internal static void Add(SpawnedObject spawnedObject)
	{
		if (!spawnedObjects.ContainsKey((uint)spawnedObject.Handle))
		{
			spawnedObjects.Add((uint)spawnedObject.Handle, spawnedObject);
		}
	}

	internal static void Remove(SpawnedObject spawnedObject)
	{
		uint key = (uint)spawnedObject.Handle;
		if (spawnedObjects.ContainsKey(key))
		{
			spawnedObjects.Remove(key);
		}
	}

	/// <summary>
	/// Players are keyed by their Index, not by a handle.
	/// </summary>
	internal static void Add(Rage.Player player)
	{
		if (!players.ContainsKey(player.Index))
		{
			players.Add(player.Index, player);
		}
	}

	internal static void Add(Rage.Weapon weapon)
	{
		if (!weapons.ContainsKey((uint)weapon.Handle))
		{
			weapons.Add((uint)weapon.Handle, weapon);
		}
	}

	internal static void Add(Rage.Camera camera)
	{
		if (!cameras.ContainsKey((uint)camera.Handle))
		{
			cameras.Add((uint)camera.Handle, camera);
		}
	}

	internal static void Remove(Rage.Player player)
	{
		int index = player.Index;
		if (players.ContainsKey(index))
		{
			players.Remove(index);
		}
	}

	internal static void Remove(Rage.Camera camera)
	{
		uint key = (uint)camera.Handle;
		if (cameras.ContainsKey(key))
		{
			cameras.Remove(key);
		}
	}

	/// <summary>
	/// Returns null when no entity is registered at the address, because TryGetValue leaves value
	/// at its default.
	/// </summary>
	internal static Rage.Entity GetEntityByAddress(nint address)
	{
		entitiesByAddress.TryGetValue(address, out var value);
		return value;
	}
}
