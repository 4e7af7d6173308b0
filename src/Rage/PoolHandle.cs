using System;

namespace Rage
{
	/// <summary>
	/// The handle by which the game knows one of its objects; 0 is no object.
	/// </summary>
	[Serializable]
	public struct PoolHandle
	{
		public uint Value;

		public PoolHandle(uint value)
		{
			Value = value;
		}

		public static implicit operator uint(PoolHandle handle) => handle.Value;

		public static implicit operator PoolHandle(uint value) => new PoolHandle(value);
	}
}
