/// <summary>
/// A state object the host session keeps and hands to plug-in sessions (PluginHost.GetWorldState). Nothing in the
/// recovered code reads or writes any member of it, so it holds none.
/// </summary>
internal sealed class TGU8OhQuWO4UrdpIWooiTCeGRbi5s0u3LLYNVisOsvER : Rage.HookMarshalByRefObject
{
}
