using Rage;
using Rage.Attributes;

[assembly: Plugin("Example Plugin", Description = "Spawns a townsman in front of the player and keeps an eye on him.", Author = "The hook's developers")]

namespace ExamplePlugin
{
    /// <summary>
    /// The plug-in's entry and exit points and its console command. The hook finds them by name: the first type with
    /// a static Main() and the first with a static Main_OnUnload(bool).
    /// </summary>
    public static class EntryPoint
    {
        private static Ped townsman;

        /// <summary>Runs in the plug-in's main fiber, one slice per game frame between yields.</summary>
        public static void Main()
        {
            Game.LogTrivial("Example Plugin started.");

            Ped player = Game.LocalPlayer.Character;
            townsman = new Ped("A_M_M_VALTOWNFOLK_01", player.GetOffsetPositionFront(3f), player.Heading + 180f);
            Game.LogTrivial("Spawned a townsman at " + townsman.Position + ".");

            while (true)
            {
                GameFiber.Yield();
                if (!townsman)
                {
                    Game.LogTrivial("The townsman is gone.");
                    return;
                }
                GameFiber.Sleep(1000);
            }
        }

        /// <summary>Logs where the townsman is.</summary>
        [ConsoleCommand("Logs where the example plug-in's townsman is.")]
        public static void WhereIsTheTownsman()
        {
            Game.LogTrivial(townsman ? "The townsman is at " + townsman.Position + "." : "There is no townsman.");
        }

        /// <summary>Runs when the plug-in is unloaded (false) or terminated (true).</summary>
        public static void Main_OnUnload(bool isTerminating)
        {
            if (townsman)
                townsman.Dismiss();

            Game.LogTrivial("Example Plugin " + (isTerminating ? "terminated." : "unloaded."));
        }
    }
}
