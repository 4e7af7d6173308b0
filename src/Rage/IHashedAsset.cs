namespace Rage
{
	/// <summary>
	/// Defines an asset that the game knows by a hash.
	/// </summary>
	public interface IHashedAsset
	{
		uint Hash { get; }
	}
}
