/// <summary>
/// A state object the host session keeps and hands to plug-in sessions (PluginHost.GetWorldState). Nothing in the
/// recovered code reads or writes any member of it, so it holds none.
/// </summary>
internal sealed class WorldState : Rage.HookMarshalByRefObject
{
}
