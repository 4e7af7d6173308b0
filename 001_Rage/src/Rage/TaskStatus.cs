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
		None = 7
	}
}
