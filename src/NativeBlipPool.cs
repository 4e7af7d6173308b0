using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The game's blips, where NativeTable.BlipPoolAddress points: the pool whose items are the blips (BlipPointer),
/// a blip's handle being its slot. Each blip keeps the entity it is on, so an entity's blips are found by going
/// through the pool.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NativeBlipPool
{
	public EntityPoolStruct Blips;

	/// <summary>The entity a blip is on, or null.</summary>
	public WrappedValue* GetEntity(BlipPointer* blip) => blip->Entity;

	/// <summary>The handle of the first blip on an entity, or 0 when it has none.</summary>
	public uint GetBlipHandle(WrappedValue* entity)
	{
		foreach (uint handle in GetBlipHandles(entity))
			return handle;
		return 0;
	}

	/// <summary>The handles of the blips on an entity, in slot order; none for a null entity.</summary>
	public IEnumerable<uint> GetBlipHandles(WrappedValue* entity)
	{
		var handles = new List<uint>();
		for (uint slot = 0; entity != null && slot < (uint)Blips.Count; slot++)
		{
			var blip = (BlipPointer*)Blips.GetItem(slot);
			if (blip != null && blip->Entity == entity)
				handles.Add(slot);
		}
		return handles;
	}
}
