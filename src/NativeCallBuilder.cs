/*
 * Starts a named task on a ped with a set of named arguments. SetArgument stores each value by its
 * plain name in a shared dictionary. CallNative then finds the ped's task context and hashes each
 * name and the task name. It packs the values into a stack-allocated variant array and passes
 * everything to StartTask. Arguments must therefore be set before CallNative runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Rage;

internal sealed class NativeCallBuilder {

	private string taskName;

	/// <summary>
	/// Stays null until the first SetArgument call. The keys are plain names, which are only hashed
	/// in CallNative.
	/// </summary>
	private Dictionary<string, ArgumentValue> unknownParams;

	public NativeCallBuilder(string taskName)
	{
		this.taskName = taskName;
	}

	public unsafe void CallNative(Ped @this)
	{
		HandleValidator.Validate(@this);

		StateHolder* holder = @this.GetBlockAt248();
		// If the ped has no holder, or the holder's context is zero, the method returns without
		// starting any task.
		if (holder == null)
		{
			return;
		}

		IntPtr task = holder->Context;
		if (task == IntPtr.Zero)
		{
			return;
		}

		GameContext context = GameEngine.GetInstance<GameContext>();

		if (!@this.IsRagdoll)
		{
			NativeFunctions.TestHandleWithArgs(@this.Handle.Value, -1, -1, 1, false, false, false);
		}

		// With no arguments set, count is 1, so stackalloc still gets one slot. With three
		// arguments it gets three slots.
		int count = unknownParams?.Count ?? 1;
		NativeVariant* variants = stackalloc NativeVariant[count];

		VariantArray vt = new VariantArray(variants, count);
		if (unknownParams != null)
		{
			foreach (var keyVal in unknownParams)
			{
				string key = keyVal.Key;
				ArgumentValue vari = keyVal.Value;
				uint type_hash = context.GetHashKey(key);

				// Each argument is written under the hash of its name, using the setter that
				// matches the kind stored by SetArgument.
				if (vari.Kind == ValueKind.Int)
				{
					vt.SetAbstractInt(type_hash, vari.IntValue);
				}
				else if (vari.Kind == ValueKind.Float)
				{
					vt.SetAbstractFloat(type_hash, vari.FloatValue);
				}
				else if (vari.Kind == ValueKind.Boolean)
				{
					vt.SetAbstractBool(type_hash, vari.BoolValue);
				}
				else if (vari.Kind == ValueKind.Vector3)
				{
					vt.SetAbstractVector(type_hash, vari.VectorValue);
				}
			}
		}

		uint taskHash = context.GetHashKey(taskName);
		// Because StartTask runs inside this using block, the guard is disposed even if the call
		// throws.
		using (new ScopeGuard())
		{
			GameEngine.GetInstance<NativeTable>().Functions.StartTask(task.ToPointer(), &taskHash, &vt);
		}
	}

	/// <summary>
	/// Adds the specified int, bool, float or Rage.Vector3 argument under the specified parameter name, overwriting any argument of the same name.
	/// </summary>
	/// <typeparam name="T">The type of the argument.</typeparam>
	/// <param name="parameterName">Name of the parameter.</param>
	/// <param name="unknownArg">The argument value.</param>
	public void SetArgument<T>(string parameterName, T unknownArg) where T : struct
	{
		if (unknownParams == null)
		{
			unknownParams = new Dictionary<string, ArgumentValue>();
		}

		GameEngine.State.GetHashKey(parameterName);

		// Casting through object is needed to turn a generic T into a concrete type. Setting a
		// name a second time overwrites the earlier value, and any other struct type throws.
		if (typeof(T) == typeof(int))
		{
			unknownParams[parameterName] = new ArgumentValue(ValueKind.Int) { IntValue = (int)(object)unknownArg };
		}
		else if (typeof(T) == typeof(float))
		{
			unknownParams[parameterName] = new ArgumentValue(ValueKind.Float) { FloatValue = (float)(object)unknownArg };
		}
		else if (typeof(T) == typeof(bool))
		{
			unknownParams[parameterName] = new ArgumentValue(ValueKind.Boolean) { BoolValue = FlagFactory.Convert((bool)(object)unknownArg) };
		}
		else if (typeof(T) == typeof(Vector3))
		{
			unknownParams[parameterName] = new ArgumentValue(ValueKind.Vector3) { VectorValue = ((Vector3)(object)unknownArg).ToGtaVector() };
		}
		else
		{
			throw new NotSupportedException("The specified generic type (" + typeof(T).FullName + ") is not supported.");
		}
	}

	/// <summary>
	/// Kind sits at offset 0, and every payload overlaps at offset 4. Only the field that matches
	/// Kind holds a meaningful value.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	private struct ArgumentValue
	{
		[FieldOffset(0)]
		public ValueKind Kind;

		[FieldOffset(4)]
		public int IntValue;

		[FieldOffset(4)]
		public float FloatValue;

		[FieldOffset(4)]
		public FlagFactory BoolValue;

		[FieldOffset(4)]
		public MemoryVector VectorValue;


		public ArgumentValue(ValueKind type)
		{
			// Zeroing the whole struct first makes any bytes the chosen payload does not cover
			// read as zero.
			this = default;
			this.Kind = type;
		}
	}
}
