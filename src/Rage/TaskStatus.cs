namespace Rage
{
	/// <summary>
	/// None is explicitly 7, apart from NoTask at 3, so 4 to 6 match no member.
	/// </summary>
	public enum TaskStatus
	{
		Unknown = -1,
		Preparing,
		InProgress,
		Interrupted,
		NoTask,
		None = 7,
		/// <summary>
		/// A task given so recently that the game has not taken it up yet; PedTask counts it as None.
		/// </summary>
		Very_New
	}
}
