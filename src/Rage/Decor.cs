/*
 * Reads, writes, tests and removes named decorator values on game entities. Each method makes
 * exactly one native call, passing the entity handle cast to uint and the property name converted
 * to NativeString. Nothing is cached or validated here.
 */
using Rage.Native;

namespace Rage
{
	public static class Decor
	{
		public static bool ExistsOn(Entity entity, string propertyName)
		{
			return NativeFunctions.InvokeBoolFromUintStringAlt((uint)entity.Handle, (NativeString)propertyName);
		}

		public static bool Remove(Entity entity, string propertyName)
		{
			return NativeFunctions.InvokeBoolFromUintStringSecond((uint)entity.Handle, (NativeString)propertyName);
		}

		/// <summary>
		/// The Get methods return the native result directly and do not call ExistsOn first.
		/// </summary>
		public static bool GetBool(Entity entity, string propertyName)
		{
			return NativeFunctions.InvokeBoolFromUintString((uint)entity.Handle, (NativeString)propertyName);
		}

		/// <summary>
		/// The native's bool result is discarded, and SetInt does the same.
		/// </summary>
		public static void SetBool(Entity entity, string propertyName, bool value)
		{
			NativeFunctions.InvokeBoolFromUintStringBool((uint)entity.Handle, (NativeString)propertyName, value);
		}

		public static float GetFloat(Entity entity, string propertyName)
		{
			return NativeFunctions.GetFloatFromEntityText((uint)entity.Handle, (NativeString)propertyName);
		}

		public static void SetFloat(Entity entity, string propertyName, float value)
		{
			// Goes through CheckEntityTextFloat, the float counterpart used for writing.
			NativeFunctions.CheckEntityTextFloat((uint)entity.Handle, (NativeString)propertyName, value);
		}

		public static int GetInt(Entity entity, string propertyName)
		{
			return NativeFunctions.InvokeIntFromUintString((uint)entity.Handle, (NativeString)propertyName);
		}

		public static void SetInt(Entity entity, string propertyName, int value)
		{
			NativeFunctions.InvokeBoolFromUintStringInt((uint)entity.Handle, (NativeString)propertyName, value);
		}
	}
}
