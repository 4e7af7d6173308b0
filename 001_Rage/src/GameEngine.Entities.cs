public static partial class GameEngine
{
    /// <summary>The player the hook's script runs for: its entity is the game script thread the hook runs on.</summary>
    internal static unsafe PlayerInfo PlayerInfo => new PlayerInfo((EntityHeader*)rgBurFKiLCn1ktO6E5KRS6c.NativePointer);
}

public static partial class GameEngine
{
    /// <summary>The hook's labels for an entity, shown above it when entities are identified; it keeps none.</summary>
    internal static string[] GetEntityLabels(uint handle) => System.Array.Empty<string>();
}
