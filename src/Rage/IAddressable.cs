namespace Rage
{
	/// <summary>
	/// Defines an object that lives at an address in the game's memory.
	/// </summary>
	public interface IAddressable
	{
		System.IntPtr MemoryAddress { get; }
	}
}
