namespace Rage
{
	/// <summary>
	/// Defines an <see cref="T:Rage.IAsset" /> with a name.
	/// </summary>
	public interface INamedAsset : IAsset
	{
		/// <summary>
		/// The name identifies the asset alongside the load members it inherits.
		/// </summary>
		string Name { get; }
	}
}
