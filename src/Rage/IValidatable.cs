namespace Rage
{
	/// <summary>
	/// Defines an object that can tell whether it is still valid.
	/// </summary>
	public interface IValidatable
	{
		bool IsValid { get; }
	}
}
