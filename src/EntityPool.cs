using System;
using System.Collections.Generic;
using System.Reflection;
using Rage;
using Rage.Native;

internal static class EntityPool
{
	private static Dictionary<uint, Rage.Entity> entitiesByHandle;

	private static Dictionary<nint, Rage.Entity> entitiesByAddress;

	private static Dictionary<int, Rage.Player> players;

	private static Dictionary<uint, Rage.Blip> blips;

	private static Dictionary<uint, Rage.PedGroup> pedGroups;

	private static Dictionary<uint, Rage.Weapon> weapons;

	private static Dictionary<uint, Rage.Camera> cameras;

	private static Dictionary<int, Rage.WeatherType> weatherTypes;

	private static Dictionary<uint, SpawnedObject> spawnedObjects;

	private static Type pedType;

	private static Type vehicleType;

	private static Type propType;

	internal static void ReleaseEntityAddress(nint e)
	{
	}

	static EntityPool()
	{
		Initialize();
	}

	private static void Initialize()
	{
		entitiesByHandle = new Dictionary<uint, Rage.Entity>();
		// The host session uses the built-in wrapper types; other sessions resolve them by name
		// from the remote plugin's main assembly.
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
	/// Leaves the target null when the name is null or the assembly has no such type; CreateEntity
	/// then returns null for that kind.
	/// </summary>
	private static void ResolveType(ref Type e, string f)
	{
		if (GameEngine.IsHostSession)
		{
			pedType = null;
		}
		else if ((object)((f != null) ? RemotePlugin.Instance.MainAssembly.GetType(f) : null) != null)
		{
			e = (f != null) ? RemotePlugin.Instance.MainAssembly.GetType(f) : null;
		}
		else
		{
			e = null;
		}
	}

	/// <summary>
	/// Looks up a pooled wrapper of type T0 by handle; when none is pooled, builds one through the
	/// non-public constructor taking a PoolHandle. Returns null when no type is resolved for this
	/// session.
	/// </summary>
	private static T0 CreateEntity<T0>(IDictionary<uint, Rage.Entity> e, Type f, uint x) where T0 : Rage.Entity
	{
		if (e == null)
		{
			throw new ArgumentNullException(Module.lx<string>(643304271u));
		}
		if (!e.ContainsKey(x))
		{
			if (f == null)
			{
				return null;
			}
			return (T0)Activator.CreateInstance(f, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[1] { (Rage.PoolHandle)x }, null);
		}
		Rage.Entity entity = e[x];
		// A pooled wrapper that is no longer valid is not returned; the lookup runs again to get a
		// fresh one.
		if (!entity.IsValid)
		{
			e.Remove(x);
			entity = CreateEntity<T0>(e, f, x);
		}
		return (T0)(object)entity;
	}

	/// <summary>
	/// Pooled wrappers are returned as they are, so callers share one object per handle; unpooled
	/// handles get a new wrapper on every call and are not added here.
	/// </summary>
	internal static Rage.Ped GetPed(uint e)
	{
		if (!entitiesByHandle.ContainsKey(e))
		{
			// Only used when the handle is not pooled: the model decides whether a Horse or a
			// plain Ped wrapper is built.
			Rage.Model model = new Rage.Model(NativeFunctions.GetEntityOwnerHandle(e));
			if (model.IsHorse)
			{
				return new Rage.Horse((Rage.PoolHandle)e);
			}
			return new Rage.Ped((Rage.PoolHandle)e);
		}
		Rage.Entity entity = entitiesByHandle[e];
		if (!entity.IsValid)
		{
			entitiesByHandle.Remove(e);
			entity = GetPed(e);
		}
		return (Rage.Ped)(object)entity;
	}

	internal static Rage.Vehicle GetVehicle(uint e)
	{
		if (!entitiesByHandle.ContainsKey(e))
		{
			return new Rage.Vehicle((Rage.PoolHandle)e);
		}
		Rage.Entity entity = entitiesByHandle[e];
		if (!entity.IsValid)
		{
			entitiesByHandle.Remove(e);
			entity = GetVehicle(e);
		}
		return (Rage.Vehicle)(object)entity;
	}

	internal static Rage.Prop GetProp(uint e)
	{
		if (!entitiesByHandle.ContainsKey(e))
		{
			return new Rage.Prop((Rage.PoolHandle)e);
		}
		Rage.Entity entity = entitiesByHandle[e];
		if (!entity.IsValid)
		{
			entitiesByHandle.Remove(e);
			entity = GetProp(e);
		}
		return (Rage.Prop)(object)entity;
	}

	internal static Rage.Player GetPlayer(int e)
	{
		if (!players.ContainsKey(e))
		{
			return new Rage.Player(e);
		}
		return players[e];
	}

	internal static Rage.Blip GetBlip(uint e)
	{
		if (!blips.ContainsKey(e))
		{
			return new Rage.Blip((Rage.PoolHandle)e);
		}
		return blips[e];
	}

	internal static Rage.PedGroup GetPedGroup(uint e)
	{
		if (!pedGroups.ContainsKey(e))
		{
			return new Rage.PedGroup((Rage.PoolHandle)e);
		}
		return pedGroups[e];
	}

	public static Rage.Weapon GetWeapon(uint e)
	{
		if (!weapons.ContainsKey(e))
		{
			return new Rage.Weapon((Rage.PoolHandle)e);
		}
		return weapons[e];
	}

	public static Rage.Camera GetCamera(uint e)
	{
		if (!cameras.ContainsKey(e))
		{
			return new Rage.Camera((Rage.PoolHandle)e);
		}
		return cameras[e];
	}

	public static SpawnedObject GetPoolObject(uint e)
	{
		if (!spawnedObjects.ContainsKey(e))
		{
			return new SpawnedObject((Rage.PoolHandle)e);
		}
		return spawnedObjects[e];
	}

	/// <summary>
	/// Weather types are keyed by index and only the first one added for an index is kept.
	/// </summary>
	internal static void Add(Rage.WeatherType e)
	{
		int index = (int)e.Index;
		if (!weatherTypes.ContainsKey(index))
		{
			weatherTypes.Add(index, e);
		}
	}

	/// <summary>
	/// An index not yet registered gets a new, unpooled wrapper built from the given render state.
	/// </summary>
	public unsafe static Rage.WeatherType GetWeatherType(int e, RenderState2* f)
	{
		if (!weatherTypes.ContainsKey(e))
		{
			return new Rage.WeatherType(e, f);
		}
		return weatherTypes[e];
	}

	internal static void Add(Rage.Entity e)
	{
		// A second wrapper for the same handle replaces the first; the old one is passed through
		// its own member call before the key is overwritten, since Dictionary.Add would otherwise
		// throw on the duplicate key.
		if (entitiesByHandle.TryGetValue((uint)e.Handle, out var value))
		{
			value.OnDeleted();
		}
		entitiesByHandle.Add((uint)e.Handle, e);
		// The address table keeps the first wrapper seen for an address and is not overwritten
		// here.
		if (!entitiesByAddress.ContainsKey(e.MemoryAddress))
		{
			entitiesByAddress.Add(e.MemoryAddress, e);
		}
	}

	internal static void Add(Rage.PedGroup e)
	{
		if (!pedGroups.ContainsKey((uint)e.Handle))
		{
			pedGroups.Add((uint)e.Handle, e);
		}
	}

	/// <summary>
	/// Clears both tables; an entity missing from either is ignored.
	/// </summary>
	internal static void Remove(Rage.Entity e)
	{
		uint key = (uint)e.Handle;
		if (entitiesByHandle.ContainsKey(key))
		{
			entitiesByHandle.Remove(key);
		}
		if (entitiesByAddress.ContainsKey(e.MemoryAddress))
		{
			entitiesByAddress.Remove(e.MemoryAddress);
		}
	}

	internal static void Remove(Rage.Blip e)
	{
		uint key = (uint)e.Handle;
		if (blips.ContainsKey(key))
		{
			blips.Remove(key);
		}
	}

	internal static void Add(Rage.Blip e)
	{
		if (!blips.ContainsKey((uint)e.Handle))
		{
			blips.Add((uint)e.Handle, e);
		}
	}

	internal static void Add(SpawnedObject e)
	{
		if (!spawnedObjects.ContainsKey((uint)e.Handle))
		{
			spawnedObjects.Add((uint)e.Handle, e);
		}
	}

	internal static void Remove(SpawnedObject e)
	{
		uint key = (uint)e.Handle;
		if (spawnedObjects.ContainsKey(key))
		{
			spawnedObjects.Remove(key);
		}
	}

	internal static void Add(Rage.Player e)
	{
		if (!players.ContainsKey(e.Index))
		{
			players.Add(e.Index, e);
		}
	}

	internal static void Add(Rage.Weapon e)
	{
		if (!weapons.ContainsKey((uint)e.Handle))
		{
			weapons.Add((uint)e.Handle, e);
		}
	}

	internal static void Add(Rage.Camera e)
	{
		if (!cameras.ContainsKey((uint)e.Handle))
		{
			cameras.Add((uint)e.Handle, e);
		}
	}

	internal static void Remove(Rage.Player e)
	{
		int index = e.Index;
		if (players.ContainsKey(index))
		{
			players.Remove(index);
		}
	}

	internal static void Remove(Rage.Camera e)
	{
		uint key = (uint)e.Handle;
		if (cameras.ContainsKey(key))
		{
			cameras.Remove(key);
		}
	}

	/// <summary>
	/// Returns null when no entity is registered at that address.
	/// </summary>
	internal static Rage.Entity GetEntityByAddress(nint e)
	{
		entitiesByAddress.TryGetValue(e, out var value);
		return value;
	}
}
