/// <summary>
/// How the game's message texts are written.
/// </summary>
internal static class MessageParameters
{
    /// <summary>The token that breaks a line in a message the game shows.</summary>
    internal const string NewLinePlaceholder = "~n~";
}
