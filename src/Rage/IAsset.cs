namespace Rage
{
	/// <summary>
	/// Defines the basic functions on an asset that requires loading.
	/// </summary>
	public interface IAsset
	{
		/// <summary>
		/// Load starts loading; LoadAndWait additionally blocks until loading finishes.
		/// </summary>
		void Load();
		void LoadAndWait();
		void Dismiss();
	}
}
