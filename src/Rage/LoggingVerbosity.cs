namespace Rage
{
	/// <summary>
	/// Internal logging levels that rise in detail from None at zero to ExtremelyVerbose.
	/// </summary>
	internal enum LoggingVerbosity
	{
		None,
		Trivial,
		Verbose,
		VeryVerbose,
		ExtremelyVerbose
	}
}
