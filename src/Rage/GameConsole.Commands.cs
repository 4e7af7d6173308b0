/*
 * Implements the game console's built-in commands, each a private method tagged with
 * ConsoleCommand, whose description and parameter attributes supply help text and auto-completion.
 * The commands work on shared engine state: GameEngine's plugin list and settings file, the local
 * player, the world, and the fiber scheduler. Plugin commands that unload start every unload
 * first, then yield the current GameFiber in a loop until each affected host reports IsUnloaded.
 * The spawn commands share SpawnModelEntity, which finds a clear spot ahead of the player, creates
 * the entity by model kind and sets it on the ground. The movement commands share
 * GetControlledEntity, which picks the vehicle, the horse or the ped.
 */
namespace Rage
{
    using Rage.Attributes;
    using Rage.ConsoleCommands;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public partial class GameConsole : HookMarshalByRefObject
    {
        [ConsoleCommand("Plays the specified speech on the player.", true)]
        private void Command_PlayAmbientSpeech(string speechName)
        {
            Ped character = Game.LocalPlayer.Character;
            // The Ped truth test guards against an invalid or missing character. In that case the
            // command silently does nothing; otherwise current speech is stopped before the named
            // one plays.
            if (character)
            {
                character.StopSpeech();
                character.PlayAmbientSpeech(speechName);
            }
        }

        /// <summary>
        /// Prints the built-in commands sorted by name with a four-space indent. It then prints
        /// each plugin that is neither unloaded nor unloading, followed by that plugin's commands
        /// at an eight-space indent. One BuilderState, holding this console and a single
        /// StringBuilder, is passed by reference to every PrintCommandUsage call, so all calls
        /// receive the same builder.
        /// </summary>
        [ConsoleCommand("Lists all console commands and variables.", false)]
        private void Command_Help()
        {
            BuilderState state;
            state.Owner = this;
            state.Builder = new StringBuilder();
            Game.Console.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("726c715a-9fed-4834-93a4-5fe924328bf7"));
            string str2 = new string(' ', 4);
            foreach (ConsoleCommand command in from e in this.Commands
                                                orderby  e.Name
                                                select  e)
            {
                this.PrintCommandUsage(command, str2, ref state);
            }
            Game.Console.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("5c890e74-5482-466a-8059-2f70817973b7"));
            string str = new string(' ', 8);
            foreach (PluginHost command2 in GameEngine.Plugins)
            {
                if (!(command2.IsUnloaded || command2.IsUnloading))
                {
                    Game.Console.Print(command2.PluginName);
                    // Iterates an array taken from the plugin's command collection rather than the
                    // collection itself.
                    foreach (ConsoleCommand command in command2.Plugin.ConsoleCommands.ToArray())
                    {
                        this.PrintCommandUsage(command, str, ref state);
                    }
                }
            }
        }

        /// <summary>
        /// Refuses names that IsInvalidAlias flags and names already present in Aliases, printing a
        /// message in each case. Otherwise the command line is parsed, and the alias is refused if
        /// any parsed command starts with the alias itself. For example, alias heal2 is refused
        /// when one parsed command's first token is HEAL2, which keeps an alias from invoking
        /// itself. An accepted alias is stored both in memory and in the settings file, so the two
        /// stay in step.
        /// </summary>
        [ConsoleCommand("Creates an alias for a command line.", false)]
        private void Command_AddAlias(string alias, string commandLine)
        {
            if (IsInvalidAlias(alias))
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("f80dd904-7c56-41f8-845b-90185c5dfb6e") + alias + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("6a275449-22e6-49dc-9466-bb87a7dea60f"));
            }
            else
            {
                if (this.Aliases.ContainsKey(alias))
                {
                    this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("d7644c58-a0b9-4663-9dbd-9702e6134763") + alias + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("76af608f-28c1-4b2f-907c-b2ad05f82b7e"));
                }
                else
                {
                    IList<string[]> list = this.ParseCommands(commandLine).ToArray<string[]>();
                    foreach (string[] strArray in list)
                    {
                        // An empty parsed command makes FirstOrDefault return null, which becomes
                        // an empty string so the case-insensitive comparison cannot throw.
                        string str = strArray.FirstOrDefault<string>() ?? "";
                        if (str.Equals(alias, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("eb4719b8-1bf2-482b-8c69-cb4453e90b7c"));
                            return;
                        }
                    }
                    // The ContainsKey check above is what keeps this Add from throwing on a
                    // duplicate key. The settings write uses the alias as its key, so re-adding
                    // after removal overwrites the same entry.
                    this.Aliases.Add(alias, commandLine);
                    GameEngine.GetSettingsFile().Write<string>(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("fe1ffc49-2ed9-4d4e-86c9-0345e95374b0"), alias, commandLine);
                }
            }
        }

        /// <summary>
        /// Reports the alias together with its command line before removing it, because the
        /// dictionary lookup would fail after Remove. It then deletes the same key from the
        /// settings file so the persisted aliases match the in-memory ones.
        /// </summary>
        [ConsoleCommand("Removes an alias for a command line.", false)]
        private void Command_RemoveAlias(string alias)
        {
            if (!this.Aliases.ContainsKey(alias))
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("252f49ba-dfb7-43ae-8c25-a6c2e24aa6eb") + alias + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("66354d58-04b8-4640-aed6-6b865c3b66ba"));
            }
            else
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("78af942c-968e-416f-9f46-e73c060b334a") + alias + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("6fdb0ce0-3a9f-49d6-aae5-0172195238f4") + this.Aliases[alias]);
                this.Aliases.Remove(alias);
                GameEngine.GetSettingsFile().DeleteKey(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("9bfe3028-f4f9-4fe1-b47c-9a0c7c0faa20"), alias);
            }
        }

        [ConsoleCommand("Exits the game. The parameter must be true.", false)]
        private void Command_Exit([ConsoleCommandParameter("This parameter must be 1337.")] bool confirm)
        {
            // Only a true argument shuts the engine down; false returns without doing anything.
            if (confirm)
            {
                GameEngine.Shutdown();
            }
        }

        /// <summary>
        /// Negative durations are clamped to zero, and anything above 15000 throws
        /// ArgumentException instead of sleeping. For example, -20 sleeps 0, 15000 sleeps the full
        /// amount, and 15001 throws. The sleep suspends the calling fiber, not the whole game.
        /// </summary>
        [ConsoleCommand("Does nothing for the specified amount of time.", true)]
        private void Command_Wait([ConsoleCommandParameter("The duration in milliseconds.")] int duration)
        {
            if (duration < 0)
            {
                duration = 0;
            }
            if (duration > 15000)
            {
                throw new ArgumentException(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("34d9df48-1f3a-4c65-a418-ef61bc5b4061"), ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("b95a1668-e95e-4f94-81b2-d8a61a2ff1f0"));
            }
            GameFiber.Sleep(duration);
        }

        [ConsoleCommand("Forces the next update check to occur now.", false)]
        private void Command_CheckForUpdate()
        {
            // Setting NotifyPending and zeroing NextCheckTime are the only changes made. Zero is
            // the smallest ulong, so no due time can be earlier than the one set here.
            UpdateCheckState downloadManager = GameEngine.UpdateChecker;
            downloadManager.NotifyPending = true;
            downloadManager.NextCheckTime = (ulong) 0L;
        }

        [ConsoleCommand("Gives the player the specified weapon.", true)]
        private void Command_GiveWeapon([ConsoleCommandParameter("The weapon to give.")] WeaponHash weapon)
        {
            Game.LocalPlayer.Character.TempEnsureWeapon(weapon, 0x61a8, true);
        }

        /// <summary>
        /// Speed is placed on the Y component of RelativeVelocity, which the command describes as
        /// forwards, so a negative value pushes backwards. With add true, the vector is summed with
        /// the current relative velocity: an existing forward 4 plus speed 10 gives 14. Otherwise
        /// the velocity is replaced outright, zeroing X and Z.
        /// </summary>
        [ConsoleCommand("Pushes the player forwards or backwards.", true)]
        private void Command_Push(float speed, bool add = false)
        {
            Entity entity = this.GetControlledEntity();
            if (entity)
            {
                Vector3 vector = new Vector3(0f, speed, 0f);
                if (add)
                {
                    entity.RelativeVelocity += vector;
                }
                else
                {
                    entity.RelativeVelocity = vector;
                }
            }
        }

        /// <summary>
        /// Overwrites the controlled entity's relative velocity with 5 on Y and 10 on Z, discarding
        /// any sideways or existing motion. Nothing happens when GetControlledEntity returns an
        /// invalid entity.
        /// </summary>
        [ConsoleCommand("Pushes the player out of their current predicament.", true)]
        private void Command_Nudge()
        {
            Entity entity = this.GetControlledEntity();
            if (entity)
            {
                entity.RelativeVelocity = new Vector3(0f, 5f, 10f);
            }
        }

        /// <summary>
        /// Chooses what the player is moving: the current vehicle first, then the character's
        /// horse, then the character itself. Each candidate is checked with the entity truth test,
        /// so an invalid vehicle falls through to the horse. The result can still be an invalid
        /// character, which is why Push and Nudge test it before use.
        /// </summary>
        private Entity GetControlledEntity()
        {
            Entity vehicle = null;
            Player localPlayer = Game.LocalPlayer;
            vehicle = localPlayer.CurrentVehicle;
            if (!vehicle)
            {
                vehicle = localPlayer.Character.CurrentHorse;
                if (!vehicle)
                {
                    vehicle = localPlayer.Character;
                }
            }
            return vehicle;
        }

        /// <summary>
        /// Minute and second default to 0, so SetTimeOfDay 18 sets 18:00:00. The values reach
        /// TempApi without any range check here.
        /// </summary>
        [ConsoleCommand("Sets the time of day.", false)]
        private void Command_SetTimeOfDay(int hour, int minute = 0, int second = 0)
        {
            TempApi.SetTimeOfDay(hour, minute, second);
        }

        [ConsoleCommand("Sets the weather persistently (not persistently in RDR2 yet).", false)]
        private void Command_SetWeather(WeatherTypeIndex weatherType)
        {
            TempApi.SetWeather(weatherType);
        }

        /// <summary>
        /// A model different from the current one replaces the player's character. Requesting the
        /// same model instead re-randomises the existing character's variation and resets its
        /// voice, so repeating the command re-rolls its looks.
        /// </summary>
        [ConsoleCommand("Sets the player's model.", true)]
        private void Command_SetPlayerModel([ConsoleCommandParameter("The Ped model to change to.", AutoCompleterType = typeof(ConsoleCommandAutoCompleterModelsPeds))] Model model)
        {
            Player localPlayer = Game.LocalPlayer;
            if (localPlayer.Model != model)
            {
                localPlayer.SetCharacter(model);
            }
            else
            {
                localPlayer.Character.RandomizeVariation();
                localPlayer.Character.ResetVoice();
            }
        }

        [ConsoleCommand("Kills the specified ped.", false)]
        private void Command_Explode(Vehicle vehicle)
        {
            if (vehicle)
            {
                vehicle.Explode();
            }
        }

        /// <summary>
        /// By default, living and dead peds and vehicles are cleared while persistent entities are
        /// kept and the world is not reloaded. Each flag is passed straight through to
        /// World.CleanWorld.
        /// </summary>
        [ConsoleCommand("Removes all current vehicles, peds and objects from the world.", true)]
        private void Command_CleanWorld(bool livingPeds = true, bool deadPeds = true, bool livingVehicles = true, bool deadVehicles = true, bool persistentEntities = false, bool reloadWorld = false)
        {
            World.CleanWorld(livingPeds, deadPeds, livingVehicles, deadVehicles, persistentEntities, reloadWorld);
        }

        /// <summary>
        /// Holds the lock on GameEngine.Plugins for the whole listing, so any code locking the same
        /// list cannot change it mid-enumeration. Any exception thrown inside the lock is
        /// swallowed, which ends the listing early without an error message.
        /// </summary>
        [ConsoleCommand("List all currently loaded plugins.", false)]
        private void Command_ListPlugins()
        {
            lock (GameEngine.Plugins)
            {
                try
                {
                    this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("821d218a-d896-4cbd-b697-3c237f8bffe8"));
                    this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("d51acb6a-b8cb-4166-9ad6-f3c40f2b5779"));
                    foreach (PluginHost command in GameEngine.Plugins)
                    {
                        if (!(command.IsLoaded || command.IsUnloading || command.IsUnloaded))
                        {
                            // Default author text, kept when reading the plugin's PluginAttribute
                            // throws. The empty catch below exists so that a failed read does not
                            // abort the row.
                            string str = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("666d6e52-2663-432e-a71b-74e9d4b5b0d1");
                            try
                            {
                                str = command.Plugin.PluginAttribute.Author;
                            }
                            catch
                            {
                            }
                            string str2 = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("568bbcfc-0cf6-41ee-8875-bcaf48cf42cc");
                            // The first matching state wins, checked in this order: unloaded,
                            // unloading, terminating, logging suppressed, and finally the default
                            // status text.
                            if (command.IsUnloaded)
                            {
                                str2 = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("e0cef0a2-562e-4584-b635-02467ad6447a");
                            }
                            else if (command.IsUnloading)
                            {
                                str2 = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("bce15c0e-f9ab-4ea8-adce-91cff68f917c");
                            }
                            else if (command.IsTerminating)
                            {
                                str2 = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("bb51d30b-9573-4d8d-b62b-884b0ba6da16");
                            }
                            else if (command.LoggingSuppressed)
                            {
                                str2 = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("ac8ee469-50ab-4791-8c01-fad2815edb09");
                            }
                            else
                            {
                                str2 = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("0fc64518-5f82-4e56-a038-920b039385bf");
                            }
                            RemotePlugin plugin = command.Plugin;
                            // Each row joins the plugin name, author, load time and status with
                            // the fiber total, active and sleeping counts read from the host's
                            // RemotePlugin, using looked-up separator text between fields.
                            this.Print(command.PluginName + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("a267695a-e6a0-41cc-86ce-f5109ddb7bbc") + str + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("aca16479-0016-4d46-b8bd-f282b8f3a18f") + command.LoadTime.ToString() + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("9bfa0395-ee5c-46b0-9e46-9b3d86215839") + str2 + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("58fb2e91-7265-4161-b332-139a31c311bf") + plugin.FiberCount.ToString() + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("0ce6a283-f9be-4cf1-881b-c147a28d9971") + plugin.ActiveFiberCount.ToString() + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("dc71023b-3931-41fa-ab47-56c5d9739e73") + plugin.SleepingFiberCount.ToString() + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("1f6aed53-da06-4332-8467-cba1c7202c0e"));
                        }
                    }
                    this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("988360e3-5c86-4058-9e13-f0511b6c2f5d"));
                }
                catch (Exception)
                {
                }
            }
        }

        [ConsoleCommand("Unloads all instances of the plugin at the specified path.", true)]
        private void Command_UnloadPlugin([ConsoleCommandParameter("The path of the plugin to unload, relative to the plugins folder.", AutoCompleterType = typeof(PluginFileCompleter))] string fileName)
        {
            // Trims whitespace and quotes, so a quoted name from the console matches. Relative names
            // lose their leading and trailing slashes and are resolved against the plugins folder;
            // an absolute path keeps its leading slash, its root on this platform.
            fileName = fileName.Trim().Trim('"');
            if (!Path.IsPathRooted(fileName))
            {
                fileName = Path.Combine(GameEngine.PluginsPath, fileName.Trim('/'));
            }
            // Both sides are upper-cased so the path match ignores case. The stored path gets the
            // same slash and quote trim but is not resolved further; so does the resolved name.
            fileName = fileName.Trim(new char[] { '/', '"' }).ToUpper();
            // All matching hosts are told to Unload inside the loop before any waiting begins, so
            // no host waits for another to start unloading.
            List<PluginHost> list = new List<PluginHost>();
            foreach (PluginHost command in GameEngine.Plugins)
            {
                if (command.AssemblyPath.Trim(new char[] { '/', '"' }).ToUpper().Equals(fileName))
                {
                    command.Unload();
                    list.Add(command);
                }
            }
            // Drains the list in order, yielding the current fiber until each host reports
            // IsUnloaded. The command therefore returns only after every matched host has finished
            // unloading.
            while (list.Count > 0)
            {
                PluginHost item = list.ElementAt<PluginHost>(0);
                list.RemoveAt(0);
                while (!item.IsUnloaded)
                {
                    GameFiber.Yield();
                }
            }
        }

        /// <summary>
        /// Awaits each host returned by ManagePlugins(true) in list order, yielding the fiber until
        /// every one reports IsUnloaded.
        /// </summary>
        [ConsoleCommand("Unloads all plugins.", true)]
        private void Command_UnloadAllPlugins()
        {
            List<PluginHost> list = new List<PluginHost>();
            list.AddRange(GameEngine.ManagePlugins(true));
            while (list.Count > 0)
            {
                PluginHost item = list.ElementAt<PluginHost>(0);
                list.RemoveAt(0);
                while (!item.IsUnloaded)
                {
                    GameFiber.Yield();
                }
            }
        }

        [ConsoleCommand("Terminates all plugins.", false)]
        private void Command_TerminateAllPlugins()
        {
            // Passes true to TerminateAllPlugins; what that flag selects is decided inside
            // GameEngine.
            GameEngine.TerminateAllPlugins(true);
        }

        [ConsoleCommand("Unloads all plugins that are currently loaded, then loads every plugin in the plugins folder.", true)]
        private void Command_ReloadAllPlugins()
        {
            GameEngine.LoadAndInitializeAllPlugins(false);
        }

        /// <summary>
        /// Keeps the array returned by ManagePlugins(true) so the hosts can be reloaded after they
        /// unload. Once every returned host reports IsUnloaded, each is loaded again from its
        /// AssemblyPath with its previous HotReloadEnabled setting. The force argument is set to
        /// true, the same argument LoadPlugin's force parameter feeds, so single-instance
        /// preferences do not block the reload.
        /// </summary>
        [ConsoleCommand("Reloads all currently loaded plugins.", true)]
        private void Command_ReloadPlugins()
        {
            List<PluginHost> list = new List<PluginHost>();
            // The list is a working copy that is drained while waiting; commandArray stays intact
            // for the reload loop below.
            PluginHost[] commandArray = GameEngine.ManagePlugins(true);
            list.AddRange(commandArray);
            while (list.Count > 0)
            {
                PluginHost item = list.ElementAt<PluginHost>(0);
                list.RemoveAt(0);
                while (!item.IsUnloaded)
                {
                    GameFiber.Yield();
                }
            }
            foreach (PluginHost command2 in commandArray)
            {
                this.LoadPlugin(command2.AssemblyPath, command2.HotReloadEnabled, true);
            }
        }

        /// <summary>
        /// The name is combined with a looked-up base and then made absolute; Path.Combine returns
        /// fileName unchanged when it is already rooted. A file that does not exist is skipped
        /// without any message. Exceptions from LoadPlugin are caught and only their Message is
        /// printed to the console.
        /// </summary>
        [ConsoleCommand("Loads the specified plugin. If a relative path is specified, assumes the plugin is in the Plugins folder.", false)]
        private void Command_LoadPlugin([ConsoleCommandParameter(AutoCompleterType = typeof(ConsoleCommandAutoCompleterFilesPlugins))] string fileName, [ConsoleCommandParameter("If set to true, the plugin will be automatically reloaded when modified, or if it crashes.")] bool reloadWhenModified = false, [ConsoleCommandParameter("If set to true, the plugin will be loaded even if it prefers a single instance to be running at a time.")] bool force = false)
        {
            fileName = Path.Combine(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("eebc49a7-f725-452c-ab03-0c951bc52f8a"), fileName);
            fileName = Path.GetFullPath(fileName);
            if (File.Exists(fileName))
            {
                Logger.Log(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("6aae2dd1-77ed-4eb4-973a-6bdae49b8e9e") + fileName);
                try
                {
                    this.LoadPlugin(fileName, reloadWhenModified, force);
                }
                catch (Exception exception)
                {
                    Game.Console.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("06c89a58-ef02-48fd-bac4-687b8207c3ce") + exception.Message);
                }
            }
        }

        [ConsoleCommand("Sets the logging verbosity.", false)]
        private void Command_SetLoggingVerbosity(LoggingVerbosity verbosity)
        {
            // The host logger's verbosity is set first, then the same value is pushed to every
            // plugin in GameEngine.Plugins, with null passed as SetLoggingOptions' second
            // argument.
            Logger.Verbosity = verbosity;
            foreach (PluginHost plugin in GameEngine.Plugins)
            {
                plugin.Plugin.SetLoggingOptions(verbosity, null);
            }
        }

        [ConsoleCommand("Heal's the player and gives them full armor.", false)]
        private void Command_Heal()
        {
            Ped character = Game.LocalPlayer.Character;
            // Health is raised to MaxHealth only when the character is valid.
            if (character)
            {
                character.Health = character.MaxHealth;
            }
        }

        [ConsoleCommand("Sets the day time to noon.", false)]
        private void Command_Day()
        {
            NativeFunctions.InvokeVoidIntTriple(12, 0, 0);
        }

        [ConsoleCommand("Sets the day time to midnight.", false)]
        private void Command_Night()
        {
            NativeFunctions.InvokeVoidIntTriple(0, 0, 0);
        }

        /// <summary>
        /// Prints a heading followed by details for the player ped, for the horse it rides, and for
        /// its current vehicle. One DumpFormatState with a four-space indent is shared by reference
        /// across the PrintEntityInfo calls.
        /// </summary>
        [ConsoleCommand("Prints information about the player character and vehicle.", false)]
        private void Command_PrintInfo()
        {
            DumpFormatState state;
            state.Owner = this;
            state.Text = new string(' ', 4);
            Ped character = Game.LocalPlayer.Character;
            if (character)
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("0e04f5f0-c8f0-459f-a4fb-0f88eccc9916"));
                this.PrintEntityInfo(character, ref state);
            }
            // The horse is found by raw handle from TempApi: the handle is first checked as a
            // valid Ped handle, then resolved to a managed Ped, which is tested again before
            // printing.
            uint horsePedIsOn = TempApi.GetHorsePedIsOn(TempApi.GetPlayerPed());
            if (Entity.IsHandleValid(typeof(Ped), horsePedIsOn))
            {
                Ped pedByHandle = World.GetEntityByHandle<Ped>(horsePedIsOn);
                if (pedByHandle)
                {
                    this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("eaec074b-9d13-46f0-8da4-7e24edb3d2c2"));
                    this.PrintEntityInfo(pedByHandle, ref state);
                }
            }
            Vehicle currentVehicle = character.CurrentVehicle;
            if (currentVehicle)
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("f4c49234-2f0f-48bc-85ae-c5d345d64ffd"));
                this.PrintEntityInfo(currentVehicle, ref state);
            }
        }

        [ConsoleCommand("Kills all native game scripts.", false)]
        private void Command_KillAllNativeScripts()
        {
            Game.TerminateAllScripts(new string[0]);
        }

        /// <summary>
        /// A null name throws ArgumentNullException. Any other string, including an empty one, goes
        /// straight to TerminateAllScriptsWithName.
        /// </summary>
        [ConsoleCommand("Kills all instances of the specified native game script.", false)]
        private void Command_KillNativeScripts([ConsoleCommandParameter(AutoCompleterType = typeof(NearbyEntityAutoCompleter))] string scriptName)
        {
            if (scriptName == null)
            {
                throw new ArgumentNullException(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("0aa6f911-f2c9-4b23-9f31-806b0283d233"));
            }
            Game.TerminateAllScriptsWithName(scriptName);
        }

        /// <summary>
        /// Reads the engine's native script table directly through pointers, and a null table
        /// prints nothing. An entry is printed only when its pointer is non-null, its script hash
        /// and thread id are non-zero, its State equals ResultCode.Warning, and it does not belong
        /// to GameEngine's own script thread.
        /// </summary>
        [ConsoleCommand("Lists all the native game scripts currently running.", false)]
        private unsafe void Command_ListNativeScripts()
        {
            NativeScriptContext* handlesPtr = GameEngine.State.ScriptTable;
            if (handlesPtr != null)
            {
                // Thread id of GameEngine's script thread, used to leave that thread out of the
                // listing.
                int num = GameEngine.ScriptThread.NativePointer->ThreadId;
                for (int i = 0; i < handlesPtr->Count; i++)
                {
                    NativeHandle* handlePtr = (NativeHandle*) ((void*) handlesPtr->Entries[i]);
                    if ((handlePtr != null) && (handlePtr->ScriptHash != 0) && (handlePtr->ThreadId != 0) && (handlePtr->State == ResultCode.Warning) && (handlePtr->ThreadId != num))
                    {
                        string str = handlePtr->GetScriptName();
                        this.Print(str);
                    }
                }
            }
        }

        [ConsoleCommand("Prints the hash key of the specified text.", false)]
        private void Command_GetHashKey(string text)
        {
            Game.Console.Print(string.Format(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("a3f5b44f-b77d-456e-a008-81fcbd20abaa"), Game.GetHashKey(text)));
        }

        /// <summary>
        /// Uses CryptographyHelper's one-at-a-time routine rather than Game.GetHashKey, so the two
        /// commands can print different values for the same text.
        /// </summary>
        [ConsoleCommand("Prints the Jenkin's One At A Time hash of the specified text.", false)]
        private void Command_GetJenkinsHash(string text)
        {
            Game.Console.Print(string.Format(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("bc93f7f5-1e13-4e16-a7b8-baefc87f94f6"), CryptographyHelper.JenkinsOneAtATime(text)));
        }

        /// <summary>
        /// Wraps the expression in generated source around an identifier made of a looked-up prefix
        /// plus the stem of a random file name. For example, a random name like ab12cd34.x9y yields
        /// the stem ab12cd34. The identifier appears three times in the wrapped code, and each call
        /// draws a new random name. If CompileAndRun returns false, a failure message is printed.
        /// Unlike Execute, this command calls ConsoleInitializer.EnsureInitialized first.
        /// </summary>
        [ConsoleCommand("Executes the specified C# expression as a plugin and outputs the result to the console.", false)]
        private void Command_Get([ConsoleCommandParameter(AutoCompleterType = typeof(ConsoleCommandAutoCompleterMembers))] string code)
        {
            ConsoleInitializer.EnsureInitialized();
            code = GameEngine.PreprocessCode(code);
            string str = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("b4e7e4de-9dfe-4bfc-a92f-cc7531c9011b") + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            code = ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("6133e6e4-47e5-4a34-8ebf-d0ccde73f9bf") + str + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("1b381e26-414e-4aff-9b3d-7e3ba5ea35c2") + code + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("5f44647a-99bc-4b73-8ec1-f090bf894ac0") + str + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("62072535-afae-4a7c-b07c-6eeaa6bedc46") + str + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("7df7d490-f42f-4980-96e8-635bf2e4654a");
            if (!GameEngine.CompileAndRun(code, false, false, ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("8a2207fa-7f66-43b4-8218-88ed47dba116"), null))
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("adf80d77-48be-4785-ab2a-1c3223d2a563"));
            }
        }

        /// <summary>
        /// Preprocesses the code, then compiles and runs it. Unlike Get, the boolean result is
        /// discarded, so a failed compile prints nothing from this method.
        /// </summary>
        [ConsoleCommand("Executes the specified C# code as a plugin.", false)]
        private void Command_Execute([ConsoleCommandParameter(AutoCompleterType = typeof(ConsoleCommandAutoCompleterMembers))] string code)
        {
            code = GameEngine.PreprocessCode(code);
            GameEngine.CompileAndRun(code, false, false, ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("c41e4b6c-7ddb-4e96-a116-8b26c7772f62"), null);
        }

        /// <summary>
        /// Trims the name and appends a looked-up extension when the name does not already end with
        /// it, compared case-insensitively. The file is then read as UTF-8 from a looked-up folder
        /// under GameEngine.RootDirectory. File.ReadAllText throws for a missing file, and nothing
        /// here catches that.
        /// </summary>
        [ConsoleCommand("Executes the specified code snippet from the 'C#ExecuteCode' folder.", false)]
        private void Command_ExecuteSnippet(string fileName)
        {
            fileName = fileName.Trim();
            if (!fileName.EndsWith(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("202c79ce-4004-4565-8cf1-f6116f2a4ab3"), StringComparison.InvariantCultureIgnoreCase))
            {
                fileName = fileName + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("723e38ac-1d44-42a0-a324-6eb36a3affdd");
            }
            string code = File.ReadAllText(Path.Combine(GameEngine.RootDirectory, ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("8a686ade-d46d-4f5a-a2ae-bc66555e5996"), fileName), Encoding.UTF8);
            GameEngine.CompileAndRun(GameEngine.PreprocessCode(code), false, false, ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("d7e96fb5-565d-4c27-9e42-654a3eea71fb"), null);
        }

        /// <summary>
        /// Closes the console and shows help text. It then seeds a CameraSession with the gameplay
        /// camera's position as both start and hit point, and its forward vector as both direction
        /// and normal. The session's RunCameraLoop runs on a new fiber, so this command returns
        /// immediately while the loop continues on its own.
        /// </summary>
        [ConsoleCommand("Lets you click somewhere to teleport to. Range is limited to loaded world collision.", false)]
        private void Command_TeleportToClick()
        {
            CameraSession session = new CameraSession();
            Game.Console.Close();
            Game.DisplayHelp(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("6178ca66-ca39-4bd8-8c33-1170a796ffbd"), 0xfa0);
            session.Camera = Camera.GameplayCamera;
            session.CameraPosition = session.Camera.Position;
            session.Hit = session.CameraPosition;
            session.CameraDirection = session.Camera.ForwardVector;
            session.Normal = session.CameraDirection;
            GameFiber.StartNew(session.RunCameraLoop);
        }

        [ConsoleCommand("Teleports the player to the specified position.", true)]
        private void Command_TeleportToPosition(float x, float y, float z)
        {
            // The steps run in a fixed order: two native calls, a 100 ms sleep, the teleport of
            // the player ped, another 100 ms sleep, and a final native call. The sleeps need a
            // fiber that can sleep. TeleportToWaypoint repeats the same sequence.
            NativeFunctions.DrawMarker(x, y, z);
            NativeFunctions.SetClockHour(100);
            GameFiber.Sleep(100);
            TempApi.TeleportEntity(TempApi.GetPlayerPed(), new Vector3(x, y, z));
            GameFiber.Sleep(100);
            NativeFunctions.SetCurrentWeather(100);
        }

        [ConsoleCommand("Teleports the player to the specified position.", true)]
        private void Command_TeleportToWaypoint()
        {
            // A null waypoint from TempApi prints a message instead of teleporting.
            Vector3? waypointPosition = TempApi.GetWaypointPosition();
            if (waypointPosition.HasValue)
            {
                Vector3 vector = waypointPosition.Value;
                NativeFunctions.DrawMarker(vector.X, vector.Y, vector.Z);
                NativeFunctions.SetClockHour(100);
                GameFiber.Sleep(100);
                TempApi.TeleportEntity(TempApi.GetPlayerPed(), vector);
                GameFiber.Sleep(100);
                NativeFunctions.SetCurrentWeather(100);
            }
            else
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("225eb379-98e6-45df-bfdd-7d0918c3c87c"));
            }
        }

        [ConsoleCommand("Clears the player's task.", false)]
        private void Command_ClearTasks()
        {
            Game.LocalPlayer.Character.Tasks.ClearImmediately();
        }

        /// <summary>
        /// Rejects invalid models, and models that are neither a vehicle nor a horse, before
        /// anything is spawned. The spawned entity is then tested by type. A Vehicle gets the
        /// player warped into seatIndex, while a Horse optionally gets a saddle and then has the
        /// player warped on with the seat index cast to int. The default saddle preset of -1 leaves
        /// the saddle untouched, since only values above -1 are applied. A null spawn result
        /// matches neither branch, and the command ends.
        /// </summary>
        [ConsoleCommand("Spawns the specified vehicle or horse model and puts the player inside/on it.", true)]
        private void Command_SpawnAndWarp([ConsoleCommandParameter(AutoCompleterType = typeof(ConsoleCommandAutoCompleterModelsVehiclesAndHorses))] Model model, CommonSeatIndex seatIndex = CommonSeatIndex.OperatorSeat, SaddlePreset saddlePreset = (SaddlePreset)(-1))
        {
            if (!model.IsValid)
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("40729fc8-cad8-41f8-9f81-6b4f533336b4") + model.Name + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("426158e9-c59e-4fc8-afd4-d4929b9877df"));
            }
            else if (!model.IsVehicle && !model.IsHorse)
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("1be8377e-ead9-4ad7-a88c-7ef9a2f64eee"));
            }
            else
            {
                Entity e = this.SpawnModelEntity(model, false);
                Vehicle vehicle = e as Vehicle;
                if (vehicle != null)
                {
                    Game.LocalPlayer.Character.WarpIntoVehicle(vehicle, seatIndex);
                }
                else
                {
                    Horse horse = e as Horse;
                    if (horse != null)
                    {
                        if ((int) saddlePreset > -1)
                        {
                            horse.SetPresetSaddle(saddlePreset);
                        }
                        Game.LocalPlayer.Character.WarpOntoHorse(horse, (int) seatIndex);
                    }
                }
            }
        }

        /// <summary>
        /// The flying flag is passed through, so the spawn is lifted 150 units above the ground
        /// when a ground height is found.
        /// </summary>
        [ConsoleCommand("Spawns the specified model.", true)]
        private void Command_Spawn([ConsoleCommandParameter(AutoCompleterType = typeof(ConsoleCommandAutoCompleterModels))] Model model, bool flying = false)
        {
            if (!model.IsValid)
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("9ccedefd-6903-43c3-9200-0eaf26202670") + model.Name + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("dba3e5a0-3c15-40d0-b9eb-23b55680e535"));
            }
            else
            {
                this.SpawnModelEntity(model, flying);
            }
        }

        /// <summary>
        /// Returns null for an invalid model, and also for an unloaded model when not running in an
        /// active fiber, since loading waits. A model this method loaded itself is dismissed in the
        /// finally block even if entity creation throws, while an already loaded model is left
        /// alone. Placement probes up to 50 points spaced 1 unit apart along the player's heading,
        /// starting 7 units in front, and uses the first point where a box of the model's size
        /// fits.
        /// </summary>
        private unsafe Entity SpawnModelEntity(Model modelToSpawn, bool flying)
        {
            if (!modelToSpawn.IsValid)
            {
                return null;
            }
            bool flag = false;
            if (!modelToSpawn.IsLoaded)
            {
                if (!GameFiber.IsInActiveFiber)
                {
                    return null;
                }
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("96b8f79d-1452-4a42-9f84-9ee46948e0c1") + modelToSpawn.Name + ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("ed5fc407-e8e3-4015-8822-524f1a782661"));
                modelToSpawn.LoadAndWait();
                flag = true;
            }
            Entity entity = null;
            Ped character = Game.LocalPlayer.Character;
            Vector3 offsetPositionFront = character.GetOffsetPositionFront(7f);
            float heading = character.Heading;
            try
            {
                Vector3? nullable = null;
                // At each step, a line is traced from 100 units along WorldUp down to 1000 units
                // along WorldDown. The probe point is then lifted off the hit along the surface
                // normal by half the model's height plus 0.2; a 2-unit-tall model on flat ground
                // sits 1.2 above the hit. The probe is rotated to the surface when
                // ComputeSurfaceRotation returns a value. Because the position is recorded before
                // the fit test, the last probe is kept even if all 50 boxes hit something.
                for (float num2 = 0f; num2 < 50f; num2 += 1f)
                {
                    Vector3 direction = MathHelper.ConvertHeadingToDirection(heading);
                    Vector3 position = offsetPositionFront + (direction * num2);
                    Quaternion from = direction.ToQuaternion();
                    Vector3 dimensions = modelToSpawn.Dimensions;
                    HitResult result = World.TraceLine(position + (Vector3.WorldUp * 100f), position + (Vector3.WorldDown * 1000f), (TraceFlags) 21, new Entity[0]);
                    position = result.HitPosition + (result.HitNormal * ((dimensions.Z / 2f) + 0.2f));
                    Quaternion? nullable2 = ComputeSurfaceRotation(position, from, result.HitPosition, result.HitNormal);
                    if (nullable2.HasValue)
                    {
                        from = nullable2.Value;
                    }
                    result = World.TraceBox(position, dimensions, from, (TraceFlags) 23);
                    nullable = position;
                    if (!result.Hit)
                    {
                        break;
                    }
                }
                if (!nullable.HasValue)
                {
                    Vector3 vector3;
                    NativeFunctions.RaycastFromPoint(offsetPositionFront.X, offsetPositionFront.Y, offsetPositionFront.Z, false, &vector3, 16u);
                    nullable = vector3;
                }
                offsetPositionFront = nullable.Value;
                // The entity is created at the origin with heading 0 and moved afterwards. A model
                // that is none of vehicle, horse, ped or prop leaves entity null, which leads to
                // the failure message below.
                if (modelToSpawn.IsVehicle)
                {
                    entity = new Vehicle(modelToSpawn, Vector3.Zero, 0f);
                }
                else if (modelToSpawn.IsHorse)
                {
                    entity = new Horse(modelToSpawn, Vector3.Zero, 0f);
                }
                else if (modelToSpawn.IsPed)
                {
                    entity = new Ped(modelToSpawn, Vector3.Zero, 0f);
                }
                else if (modelToSpawn.IsProp)
                {
                    entity = new Prop(modelToSpawn, Vector3.Zero, 0f);
                }
            }
            finally
            {
                if (flag)
                {
                    modelToSpawn.Dismiss();
                }
            }
            // The ground height at the chosen point replaces Z when found. Otherwise the native
            // raycast writes a point into offsetPositionFront, and flying has no effect. One unit
            // is added in every case: ground at 30 gives 31, or 181 when flying.
            if (entity)
            {
                float? groundZ = World.GetGroundZ(offsetPositionFront, true, true);
                if (!groundZ.HasValue)
                {
                    NativeFunctions.RaycastFromPoint(offsetPositionFront.X, offsetPositionFront.Y, offsetPositionFront.Z, false, &offsetPositionFront, 16u);
                }
                else
                {
                    offsetPositionFront.Z = groundZ.Value;
                    if (flying)
                    {
                        offsetPositionFront.Z += 150f;
                    }
                }
                offsetPositionFront.Z += 1f;
                entity.Position = offsetPositionFront;
                entity.Heading = heading;
                this.Print(string.Format(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("db80a683-f55b-47fa-a43e-a288c23a0db2"), new object[] { modelToSpawn.Name, offsetPositionFront, heading, entity.Handle.Value }));
                // When the entity is off screen, its offset from the character is printed as two
                // absolute distances, each paired with a direction word chosen by the sign of X or
                // Y.
                if (!entity.IsOnScreen)
                {
                    Vector3 positionOffset = character.GetPositionOffset(entity.Position);
                    this.Print(string.Format(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("7640d0c0-8575-4213-ad6c-804f14e53442"), new object[] { Math.Abs(positionOffset.X), (positionOffset.X >= 0f) ? ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("b6730481-a5da-4876-9cb2-00aa621fcef2") : ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("f33b0d1f-215d-4f98-bf11-702a8ccc7aec"), Math.Abs(positionOffset.Y), (positionOffset.Y >= 0f) ? ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("eec60fe5-b691-4ac1-9509-93e49fe77832") : ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("983cb557-4402-4ffb-afa7-20cf960c4dd6") }));
                }
            }
            else
            {
                this.Print(ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA("4a8d93bf-e983-4b60-8da4-4e7a2bc53a31"));
            }
            return entity;
        }

        /// <summary>
        /// Any refresh request stops the display, regardless of sender or event data.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.StopDisplay();
        }
    }
}
