/*
 * Auto-completes Ped arguments by offering every ped in the world, with the ped's handle as the
 * option text. The option list is rebuilt at most once every 5000 ticks, and distance from the
 * local player is stored with each option. A separate snapshot list of ped handle, model name,
 * position and screen position is also refreshed on the same 5000-tick interval. Between
 * refreshes, only the positions in that snapshot are updated, and Render draws each entry as a
 * label. The snapshot is shared by Update and Render, so both lock on the list.
 */
using System.Collections.Generic;
using System.Threading;

namespace Rage.ConsoleCommands
{

    [Attributes.ConsoleCommandAutoCompleter(typeof(Ped))]
    public sealed class ConsoleCommandAutoCompleterPeds : ConsoleCommandAutoCompleter
    {

        private ulong lastOptionsUpdateTime;
        private ulong lastPedInfoUpdateTime;
        private System.Collections.Generic.List<PedInfo> pedInfos;

        public ConsoleCommandAutoCompleterPeds(System.Type type) : base(type)
        {
            pedInfos = new System.Collections.Generic.List<PedInfo>();
        }

        protected internal override void UpdateOptions()
        {
            ulong tickCount = Game.TickCount;
            // Both timestamps start at 0, so the first rebuild happens once the tick count passes
            // 5000; after a rebuild at 12000, the next one comes at 17001 or later.
            if (tickCount > lastOptionsUpdateTime + 5000ul)
            {
                lastOptionsUpdateTime = tickCount;
                Options.Clear();
                Vector3 position = Game.LocalPlayer.Character.Position;
                foreach (Ped ped in World.GetAllPeds())
                {
                    string text = Module.lx<string>(367595804u);
                    PoolHandle handle = ped.Handle;
                    uint uintValue = handle.Value;
                    string text2 = text + uintValue.ToString(Module.ma<string>(358946759u));
                    // Distance is truncated to an int, so 12.7 becomes 12.
                    Options.Add(new AutoCompletionOption(text2, text2, ped.Model.Name + Module.lx<string>(590292089u) + text2, (int)ped.DistanceTo(position)));
                }
            }
        }

        protected internal override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            ulong tickCount = Game.TickCount;
            if (tickCount > lastPedInfoUpdateTime + 5000ul)
            {
                lastPedInfoUpdateTime = tickCount;
                List<PedInfo> list = pedInfos;
                bool flag = false;
                try
                {
                    // The lock is released only if Enter actually took it.
                    Monitor.Enter(list, ref flag);
                    pedInfos.Clear();
                    foreach (Ped it in World.GetAllPeds())
                    {
                        // A full refresh recomputes screen positions; partial updates do not, so
                        // labels stay where the last refresh placed them.
                        PedInfo item = default(PedInfo);
                        item.Handle = (uint)it.Handle;
                        item.Name = it.Model.Name;
                        item.Position = it.Position;
                        item.ScreenPosition = World.ConvertWorldPositionToScreenPosition(it.Position);
                        pedInfos.Add(item);
                    }
                }
                finally
                {
                    if (flag)
                    {
                        Monitor.Exit(list);
                    }
                }
            }
            else
            {
                List<PedInfo> list = pedInfos;
                bool flag = false;
                try
                {
                    Monitor.Enter(list, ref flag);
                    for (int i = 0; i < pedInfos.Count; i++)
                    {
                        PedInfo info = pedInfos[i];
                        Ped entityByHandle = World.GetEntityByHandle<Ped>(info.Handle);
                        // Only peds that still resolve from their handle are updated; entries for
                        // removed peds keep their last data until the next full refresh.
                        if (entityByHandle)
                        {
                            info.Position = entityByHandle.Position;
                            // PedInfo is a struct, so the changed copy must be written back into
                            // the list.
                            pedInfos[i] = info;
                        }
                    }
                }
                finally
                {
                    if (flag)
                    {
                        Monitor.Exit(list);
                    }
                }
            }
        }

        protected internal override void Render(float deltaTime)
        {
            base.Render(deltaTime);
            List<PedInfo> list = pedInfos;
            // This locks the same list object as Update, so drawing never sees a list in the
            // middle of being rebuilt.
            lock (list)
            {
                foreach (PedInfo info in pedInfos)
                {
                    Canvas.DrawText(info.ToString(), Module.lx<string>(3141878666u), 14f, info.ScreenPosition, System.Drawing.Color.White);
                }
            }
        }
        internal struct PedInfo
        {

            public uint Handle;

            public string Name;

            public Vector3 Position;

            public Vector2 ScreenPosition;

            public override string ToString()
            {
                // Fills the looked-up format with the name, the handle, two line breaks and the
                // position.
                return string.Format(Module.lz<string>(2137025830u), Name, Handle, System.Environment.NewLine, System.Environment.NewLine, Position);
            }
        }
    }
}
