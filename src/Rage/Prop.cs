using System;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Represents a prop or object.
	/// </summary>
	[Serializable]
	public class Prop : Entity
	{
		/// <summary>
		/// Initializes an empty <see cref="Prop"/> instance. For internal use only.
		/// </summary>
		/// <param name="handle">Instance handle.</param>
		protected internal Prop(PoolHandle handle)
			: base(handle)
		{
			EntityPool.Add(this);
		}

		/// <summary>
		/// Creates a new prop in the world.
		/// </summary>
		/// <param name="prop">Prop model</param>
		/// <param name="position">Location where to spawn the prop (note: not all world coordinates work, if invisible, try higher Z)</param>
		public Prop(Model prop, Vector3 position)
			: base((PoolHandle)0u)
		{
			// The asset scope keeps the model loaded while the entity is created, and the
			// remaining setup also runs inside it.
			using (new AssetScope(prop))
			{
				uint handle = CreatePropHandle(prop.Hash, position.X, position.Y, position.Z, true, true, true);

				// The native follow-up runs only when the returned handle names an existing prop,
				// so it is skipped when creation failed.
				if (IsHandleValid(typeof(Prop), (PoolHandle)handle))
					NativeFunctions.InvokeVoidFromUintAlt(handle);
				
				// Even when creation fails, the handle is stored and the prop is added to the
				// pool, so callers must check IsValid.
				Handle = (PoolHandle)handle;
				EntityPool.Add(this);
				CreatedByTheCallingPlugin = true;
			}
		}

		/// <summary>
		/// Creates a new prop in the world.
		/// </summary>
		/// <param name="prop">Prop model</param>
		/// <param name="position">Location where to spawn the prop (note: not all world coordinates work, if invisible, try higher Z)</param>
		/// <param name="heading">Prop starting direction.</param>
		public Prop(Model prop, Vector3 position, float heading)
			: base((PoolHandle)0u)
		{
			// Only this overload validates the model before creating the prop. The overload
			// without a heading skips this check.
			HandleValidator.EnsureModelValid(prop, typeof(Prop), false);
			using (new AssetScope(prop))
			{
				uint handle = CreatePropHandle(prop.Hash, position.X, position.Y, position.Z, true, true, true);
				if (IsHandleValid(typeof(Prop), (PoolHandle)handle))
					NativeFunctions.InvokeVoidFromUintAlt(handle);
				Handle = (PoolHandle)handle;
				EntityPool.Add(this);
				CreatedByTheCallingPlugin = true;

				// The heading is applied only when the prop was actually created, so a failed
				// spawn does not throw here.
				if (IsValid)
					Heading = heading;
			}
		}

        internal static uint CreatePropHandle(uint modelHash, float x, float y, float z, bool unkNetwork, bool unkEvents, bool unkExtraCheck)
        {
            return NativeFunctions.GetUintWithCoords(modelHash, x, y, z, unkNetwork, unkEvents, unkExtraCheck);
        }
    }
}
