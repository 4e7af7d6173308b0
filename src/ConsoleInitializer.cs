/// <summary>
/// The start-up check placed at the entry of the console's and the input's members. It makes sure what the hook's
/// hidden strings come from is ready before they are first asked for. The hidden lookups of this build (Module,
/// ClassReferences) answer without a start-up, so there is nothing left to start.
/// </summary>
internal static partial class ConsoleInitializer
{
    internal static void EnsureInitialized()
    {
    }
}
