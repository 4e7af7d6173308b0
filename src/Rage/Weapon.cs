namespace Rage
{
	/// <summary>
	/// Represents a weapon object of the game, known by its handle.
	/// </summary>
	public sealed class Weapon : IHandleable
	{
		internal Weapon(PoolHandle handle)
		{
			Handle = handle;
			EntityPool.Add(this);
		}

		/// <summary>Gets the handle identifying this weapon.</summary>
		public PoolHandle Handle { get; }
	}
}
