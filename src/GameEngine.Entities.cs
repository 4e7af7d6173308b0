public static partial class GameEngine
{
    /// <summary>The hook's labels for an entity, shown above it when entities are identified; it keeps none.</summary>
    internal static string[] GetEntityLabels(uint handle) => System.Array.Empty<string>();
}
