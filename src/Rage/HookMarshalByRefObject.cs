namespace Rage
{
    using System;

    /// <summary>
    /// Base of every object the hook hands across AppDomains. Its remoting lease never expires, so a proxy to it stays
    /// valid for as long as the object lives.
    /// </summary>
    public abstract class HookMarshalByRefObject : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
