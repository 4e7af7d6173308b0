/*
 * Renders the open console onto a form-hosted bitmap, prints command usage and entity or model
 * diagnostic dumps, and supplies ray-plane geometry helpers plus small nested classes that hold
 * captured values for handlers and predicates. RenderLoop runs forever on its own thread and paces
 * frames with a fixed sleep. Each frame it clears the shared frame graphics and updates opacity
 * under OverlayLock, then hands a cloned bitmap to the form's display box on the UI thread. The
 * dump printers build indented lines from a DumpFormatState prefix and the invariant Format
 * helpers. EntityOverlayPainter runs its own endless fiber loop that draws distance-faded labels
 * over nearby entities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Rage.ConsoleCommands;
using Rage.Internal;
using Rage.Internal.TypeParsers;
using Rage.Native;

using Color = System.Drawing.Color;

namespace Rage
{
    /// <summary>
    /// An in-game console for RagePluginHook.
    /// </summary>
    public partial class GameConsole : HookMarshalByRefObject
    {
        private void RenderLoop()
        {
            // Waits MaxHistoryLines milliseconds once, before any frame is drawn.
            Thread.Sleep(MaxHistoryLines);

            int FontRenderRateInRuntimeFrames = this.frameRateLimit;
            // A zero or negative frame limit falls back to 30, which also keeps the next division
            // from dividing by zero.
            if (FontRenderRateInRuntimeFrames <= 0) FontRenderRateInRuntimeFrames = 30;
            // Integer division gives the per-frame sleep in milliseconds, for example 1000 / 30 =
            // 33 ms. Any limit above 1000 gives 0, so the loop then spins without sleeping.
            int RenderRateDelayTime = (int) (1000 / FontRenderRateInRuntimeFrames);

            while (true)
            {
                Thread.Sleep(RenderRateDelayTime);

                if (this.frameGraphics == null) continue;
                // Frames are drawn only while the console is open; otherwise the loop just sleeps.
                if (!this.Opened) continue;
                if (!this.RenderingUsesForms) continue;

                ulong currentMsTime = (ulong) GameEngine.GetTickCount();
                // Skips the frame unless more than 5 ms have passed since the last drawn one, so
                // deltaTime is always above 0.005 s.
                if (currentMsTime <= this.lastFrameTicks + 5) continue;
                // Elapsed time in seconds since last frame.
                float deltaTime = ((float) (currentMsTime - this.lastFrameTicks)) / 1000.0f;
                // This is only updated for frames that are actually drawn, so the next deltaTime
                // covers the whole gap since the last drawn frame. For example, 40 ms gives 0.04.
                this.lastFrameTicks = currentMsTime;

                // Clearing and the opacity step share OverlayLock, so any other code that takes
                // this lock never sees a half-cleared frame.
                lock (this.OverlayLock)
                {
                    this.frameGraphics.Clear(Color.Black);

                    this.SetOpacity(deltaTime);
                }

                // The Image assignment runs on the form's thread through InvokeSafely. The display
                // box gets its own clone, so later clears of OverlayBitmap do not change the image
                // already shown.
                FormExtensions.InvokeSafely(this.consoleForm, new Action(() =>
                {
                    Bitmap oldResult = (Bitmap) this.OverlayBitmap.Clone();
                    this.displayBox.Image = oldResult;
                }));
            }
        }

        private void HideForm()
        {
            // Hides rather than closes, so the same form instance stays available to be shown
            // again.
            this.consoleForm.Hide();
        }

        private float ApplyTimeScale(float number)
        {
            // Outside forms rendering the number passes through unchanged; with forms rendering
            // every input maps to 1.
            if (!this.RenderingUsesForms)
            {
                return number;
            }

            return 1f;
        }

        /// <summary>
        /// Fetches the position for the top of the model.
        /// </summary>
        internal static Vector3 GetLabelAnchor(Entity entity)
        {
            // Props are anchored 1.1 units above their position. All other entities are anchored
            // 0.1 units above AbovePosition.
            if (entity is Prop)
            {
                return entity.Position + Vector3.WorldUp * 1.0f + Vector3.WorldUp * 0.1f;
            } else
            {
                return entity.AbovePosition + Vector3.WorldUp * 0.1f;
            }
        }

        private void PrintCommandUsage(ConsoleCommand entry, string filename, ref BuilderState context)
        {
            // The builder in context is reused across calls, so it is cleared first and holds only
            // this command's line.
            context.Builder.Clear();

            string name = entry.Name;

            context.Builder.Append(name);
            context.Builder.Append('(');
            int num = entry.Parameters.Count;
            for (int i = 0; i < num; i++)
            {
                ConsoleParameter param = entry.Parameters[i];

                string paramType = param.ParameterTypeName;
                // A type this build has is shown under its own name; the keyboard types it lacks
                // (see TypeParser) never match. The chain is first-match, so only one substitution
                // applies per parameter and the order decides the result.
                if (paramType == TypeParser.TYPENAME_KEYBOARDMODIFIER) paramType = TypeParser.TYPENAME_KEYBOARDKEY;
                else if (paramType == TypeParser.TYPENAME_NULLABLE_KEYBOARDMODIFIER) paramType = TypeParser.TYPENAME_NULLABLE_KEYBOARDKEY;
                else if (paramType == TypeParser.TYPENAME_NULLABLE_KEYBOARDKEY) paramType = TypeParser.TYPENAME_NULLABLE_KEYSARRAY;
                else if (paramType == TypeParser.TYPENAME_NULLABLE_KEYS) paramType = TypeParser.TYPENAME_NULLABLE_KEYS;
                else if (paramType == TypeParser.TYPENAME_KEYSCOMBINATION) paramType = TypeParser.TYPENAME_KEYSARRAY;
                else if (paramType == TypeParser.TYPENAME_KEYS) paramType = TypeParser.TYPENAME_KEYS;
                else if (paramType == TypeParser.TYPENAME_KEYBOARDKEY) paramType = TypeParser.TYPENAME_NULLABLE_KEYSARRAY;
                else if (paramType == TypeParser.TYPENAME_GTAKEYPAIR) paramType = TypeParser.TYPENAME_SINGLE;
                else if (paramType == TypeParser.TYPENAME_STRING) paramType = TypeParser.TYPENAME_STRING;
                else if (paramType == TypeParser.TYPENAME_INT32) paramType = TypeParser.TYPENAME_INT32;
                else if (paramType == TypeParser.TYPENAME_UINT32) paramType = TypeParser.TYPENAME_UINT32;
                else if (paramType == TypeParser.TYPENAME_DOUBLE) paramType = TypeParser.TYPENAME_DOUBLE;
                else if (paramType == TypeParser.TYPENAME_CHAR) paramType = TypeParser.TYPENAME_CHAR;

                // A parameter without a name is printed as the literal text null.
                string paramName = param.Name ?? "null";

                context.Builder.Append(paramType + ' ' + paramName);

                // A separator goes only between parameters, giving for example name(Int32 a,
                // String b). Zero parameters give name().
                if (i < num - 1)
                {
                    context.Builder.Append(", ");
                }
            }
            context.Builder.Append(')');

            // Pads the signature to column 70 so descriptions line up. For a 20-character
            // signature this adds 50 spaces; at 70 characters or more no padding is added and the
            // description follows directly.
            string spaces = new string(' ', Math.Max(0, 70 - context.Builder.Length));
            context.Builder.Append(spaces);
            context.Builder.Append(entry.Description);

            // The line is printed as four spaces, a plus sign, a space, the filename, then the
            // signature and description with no separator between the filename and the signature.
            this.Print("    + " + filename + context.Builder.ToString());
        }

        internal static string FormatVector(Vector3 vec)
        {
            // Invariant formatting keeps a period as the decimal separator whatever the machine's
            // culture is; the two helpers below do the same.
            return FormattableString.Invariant($"X: {vec.X}, Y: {vec.Y}, Z: {vec.Z}");
        }

        internal static string FormatQuaternion(Quaternion quat)
        {
            return FormattableString.Invariant($"X: {quat.X}, Y: {quat.Y}, Z: {quat.Z}, W: {quat.W}");
        }

        internal static string FormatRotator(Rotator rot)
        {
            return FormattableString.Invariant($"Pitch: {rot.Pitch}, Roll: {rot.Roll}, Yaw: {rot.Yaw}");
        }

        private void PrintHandleInfo(uint hash, ref DumpFormatState tmp)
        {
            // Every dump line starts with tmp.Text repeated and joined by backslashes, which gives
            // the nested indentation of the output.
            this.Print(String.Format("{0}\\{1}\\{2}------ Model: 0x{3} ------{4}\\{5}\\{6}",
                    tmp.Text, tmp.Text, tmp.Text, hash, tmp.Text, tmp.Text, hash));

            var model = new Model(NativeFunctions.GetEntityOwnerHandle(hash));
            this.Print(String.Format("{0}\\{1}\\{2}Model Name: '{3}', Model Hash: 0x{4}",
                    tmp.Text, tmp.Text, tmp.Text, model.Name, model.Hash));

            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Dimensions: ",
                    FormatVector(NativeFunctions.GetPedBoneCoords(hash, false)), "\u0002"));
            this.Print(FormattableString.Invariant($"{tmp.Text}\\{tmp.Text}\\{tmp.Text}  MaxSpeed: {NativeFunctions.GetVehicleSpeed(hash)}"));

            Quaternion quaternion;
            Rotator rotator;
            {
                // The vector read here is treated as pitch, roll and yaw. The quaternion is
                // derived from that rotator, so both printed rotations describe the same
                // orientation.
                Vector3 naturalRot = NativeFunctions.GetVectorFromLongs(hash, 0L);
                rotator = new Rotator(naturalRot.X, naturalRot.Y, naturalRot.Z);
                quaternion = rotator.ToQuaternion();
            }
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Natural Rotation: ",
                            FormatQuaternion(quaternion), "\u0005"));
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Natural Rotator: ",
                            FormatRotator(rotator), "\u0005"));

            // Only the quaternion's Y axis is printed under Axes.
            Vector3 qv = quaternion.GetAxis(Axis.Y);
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Axes: ",
                            FormatVector(qv), "\u0002"));
        }

        private void PrintEntityInfo(Entity entity, ref DumpFormatState tmp)
        {
            this.Print(string.Format("{0}\\{1}\\{2}------ Entity: {3} ------{4}\\{5}\\{6}",
                tmp.Text, tmp.Text, tmp.Text, entity.Handle.Value, tmp.Text, tmp.Text, entity.Handle.Value));

            // The memory address is printed as uppercase hexadecimal with no padding.
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "------ Memory: 0x",
                entity.MemoryAddress.ToString("X")));

            // The model is read once and reused for both the name and the hash.
            Model entityModel = entity.Model;
            this.Print(string.Format("{0}\\{1}\\{2}Model Name: '{3}', Model Hash: 0x{4}",
                tmp.Text, tmp.Text, tmp.Text, entityModel.Name, entityModel.Hash));

            Vector3 entityPos = entity.Position;
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Position: ",
                            FormatVector(entityPos), "\u001e"));
            this.Print(FormattableString.Invariant(
                $"{tmp.Text}\\{tmp.Text}\\{tmp.Text}  Heading: {entity.Heading}"));

            Quaternion orientation = entity.Orientation;
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Orientation: ",
                            FormatQuaternion(orientation), "\u0005"));
            Rotator rotator = entity.Rotation;
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Rotator: ",
                            FormatRotator(rotator), "\u0005"));

            Vector3 direction = entity.Direction;
            this.Print(String.Concat(tmp.Text, "\\", tmp.Text, tmp.Text, "  Direction: ",
                            FormatVector(direction), "\u0004"));
        }

        /// <summary>
        /// Plane-raycast thing.
        /// </summary>
        internal static Vector3? IntersectRayPlane(Vector3 firstPos, Vector3 secondPos, Vector3 planePos, Vector3 normal)
        {
            // The ray is the infinite line through both points. The scale factor is not clamped to
            // 0..1, so hits before firstPos or beyond secondPos are also returned.
            var dv = secondPos - firstPos;

            var ndotu = Vector3.Dot(normal, dv);
            // When the line is parallel to the plane, or nearly so (|normal · direction| no larger
            // than float.Epsilon), there is no single intersection, so null is returned.
            if (Math.Abs(ndotu) > float.Epsilon)
            {
                var w = firstPos - planePos;
                // Solves normal · (firstPos + si·dv − planePos) = 0. For example, firstPos
                // (0,0,10), secondPos (0,0,-90) and the plane z = 0 with normal (0,0,1) give dv
                // (0,0,-100) and si = -10 / -100 = 0.1, so the result is (0,0,0).
                var si = -Vector3.Dot(normal, w) / ndotu;
                dv *= si;
                var result = firstPos + dv;
                return result;
            }

            return null;
        }

        internal static Quaternion? ComputeSurfaceRotation(Vector3 entityPos, Quaternion entityQuat, Vector3 planePos, Vector3 normal)
        {
            Vector3 aimDir;
            var headingQuat = entityQuat;
            // Starts from a point half a unit ahead of the entity along its heading vector.
            var posInFront = entityPos + (headingQuat.ToVector() * 0.5f);

            // Casts straight down 100 units from that point. A plane whose normal is horizontal is
            // parallel to this ray, so the method returns null.
            var secondPosForView = posInFront + Vector3.WorldUp * -100.0f;

            var lookingPos = IntersectRayPlane(posInFront, secondPosForView, planePos, normal);
            if (!lookingPos.HasValue)
                return null;

            // The aim direction runs in the plane from planePos toward the spot under the entity's
            // front point, and is normalized before it is used as an axis.
            aimDir = (lookingPos.Value - planePos).ToNormalized();

            var localNormal = normal;

            // Builds a basis with Y along the aim direction, Z along the surface normal, and X as
            // the negated cross product of normal and aim. The resulting rotation lies flat on the
            // surface and faces the aim direction.
            var localX = -Vector3.Cross(localNormal, aimDir);
            var localY = aimDir;
            var localZ = localNormal;

            headingQuat = Quaternion.FromAxes(localX, localY, localZ);

            headingQuat.GetAxes(out localX, out localY, out localZ);
            // Normalizes the quaternion so the returned rotation has unit length.
            headingQuat.Normalize();

            return headingQuat;
        }

        private sealed class ConsoleFormHandlers
        {
            public GameConsole Owner;

            public EventHandler ShownHandler;

            internal void OnFormClosing(object sender, FormClosingEventArgs e)
            {
                // Cancelling the close keeps the form and its handle alive; the console is only
                // hidden.
                e.Cancel = true;
                this.Owner.HideForm();
            }

            internal void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                // Pressing the configured console key while the form has focus hides it.
                if (e.KeyCode == this.Owner.Variable_ConsoleKey)
                {
                    this.Owner.HideForm();
                }
            }

            internal void OnShown(object sender, EventArgs e)
            {
                // Detaches itself first, so this setup runs only on the first Shown event.
                this.Owner.consoleForm.Shown -= this.ShownHandler;

                var wl = (long) global::NativeWindow.GetWindowLongPtr(this.Owner.consoleForm.Handle, global::NativeWindow.WindowLongIndex.GWL_EXSTYLE);
                wl |= 0x80000L | 0x20L; // WS_EX_LAYERED | WS_EX_TRANSPARENT
                global::NativeWindow.SetWindowLongPtr(this.Owner.consoleForm.Handle, global::NativeWindow.WindowLongIndex.GWL_EXSTYLE, (IntPtr) wl);

                // After the style change the form stays above other windows but starts hidden, so
                // it only appears when shown explicitly later.
                this.Owner.consoleForm.TopMost = true;
                this.Owner.consoleForm.Visible = false;
            }
        }

        /// <summary>
        /// Static fields hold delegates for reuse, and DelegateTargets is the single instance whose
        /// methods serve as their targets.
        /// </summary>
        private sealed class CachedDelegates
        {
            public static EventHandler ShownCallback;
            public static Func<ConsoleCommand, bool> CommandFilter;
            public static Func<ConsoleCommand, bool> IsCommandVisible;
            public static Func<PluginHost, bool> IsPoolItemValid;
            public static Func<char, bool> QuoteCharTest;
            public static Func<AutoCompletionOption, int> PriorityOf;
            public static Func<AutoCompletionOption, int> FilterLengthOf;
            public static Func<PluginHost, bool> IsPoolItemActive;
            public static Func<Ped, bool> IsNotPed;
            public static Func<Ped, bool> IsMountable;
            public static Func<ConsoleCommand, string> CommandNameOf;

            public static readonly CachedDelegates DelegateTargets = new CachedDelegates();

            internal bool IsEligible(PluginHost host)
            {
                // A host qualifies only when it is not loaded and its logging is not suppressed.
                return !host.IsLoaded && !host.LoggingSuppressed;
            }

            internal bool IsQuoteChar(char c)
            {
                return c == '"';
            }

            internal int GetPriority(AutoCompletionOption option)
            {
                return option.Priority;
            }

            internal int GetFilterLength(AutoCompletionOption option)
            {
                return option.FilterText.Length;
            }

            internal bool IsBondedHorse(Ped ped)
            {
                // Any ped that is not a Horse returns false, and so does a horse with a bonding
                // level of 0 or less.
                Horse horse = ped as Horse;
                return horse != null && horse.BondingLevel > 0;
            }
        }

        /// <summary>
        /// Each of these small classes stores one value so that a predicate method can compare
        /// against it. Names match case-insensitively under the invariant culture.
        /// </summary>
        private sealed class CommandMatcher
        {
            public ConsoleCommand Target;

            internal bool MatchesName(ConsoleCommand command)
            {
                return command.Name.Equals(this.Target.Name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class NameMatchCapture
        {
            public ConsoleVariable Command;

            internal bool MatchesCommandName(ConsoleCommand command)
            {
                return command.Name.Equals(this.Command.Name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class NameFilterCapture
        {
            public string Name;

            internal bool MatchesName(ConsoleCommand command)
            {
                return command.Name.Equals(this.Name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class AutoCompleteCapture
        {
            public string Prefix;
            public Dictionary<AutoCompletionOption, int> Priorities;
            public Func<AutoCompletionOption, bool> Filter;
            public Func<AutoCompletionOption, int> Selector;

            internal bool StartsWithPrefix(AutoCompletionOption option)
            {
                // Only FilterText is uppercased, with the current culture, before the comparison.
                // Prefix is compared as stored, so it must already be uppercase to match.
                return option.FilterText.ToUpper().StartsWith(this.Prefix);
            }

            internal int GetPriority(AutoCompletionOption option)
            {
                // An option with no recorded priority ranks as 0 instead of throwing a missing-key
                // error.
                if (!this.Priorities.ContainsKey(option))
                {
                    return 0;
                }

                return this.Priorities[option];
            }
        }

        private sealed class EntityOverlayPainter
        {
            public float MaxDistance;
            public bool IncludePeds;
            public bool IncludeVehicles;
            public bool IncludeProps;

            internal void RunOverlayLoop()
            {
                while (true)
                {
                    // Yields to the game once per iteration, so labels are rebuilt and drawn every
                    // tick for as long as the fiber runs.
                    GameFiber.Yield();

                    Vector3 playerPos = Game.LocalPlayer.Character.Position;
                    // Each category that is turned off contributes an empty array, so its entities
                    // are never scanned.
                    Entity[] entities = this.IncludePeds ? World.GetAllPeds() : Array.Empty<Entity>();
                    Entity[] vehicles = this.IncludeVehicles ? World.GetAllVehicles() : Array.Empty<Entity>();
                    Entity[] props = this.IncludeProps ? World.GetAllProps() : Array.Empty<Entity>();

                    Entity[] allEntities = new Entity[entities.Length + vehicles.Length + entities.Length + props.Length];
                    entities.CopyTo(allEntities, 0);
                    vehicles.CopyTo(allEntities, entities.Length);
                    props.CopyTo(allEntities, entities.Length + vehicles.Length);

                    foreach (Entity entity in allEntities)
                    {
                        // Invalid entities are skipped before any of their properties are read.
                        if (!entity)
                        {
                            continue;
                        }

                        float distSqr = Vector3.DistanceSquared(entity.Position, playerPos);
                        if (this.IsVisibleCandidate(entity, distSqr))
                        {
                            // MaxDistance is compared against the squared distance, so it is in
                            // squared units too. Fading starts once the squared distance passes
                            // 10.
                            float diffDistSqr = distSqr - (10.0f /* Starts fading out slightly from the player*/);
                            float fadeOutMultiplier = 1.0f;
                            // Slowly fades out when too far away
                            if (diffDistSqr > 0.0f)
                            {
                                // For example, with MaxDistance 400 and distSqr 210, diff is 200
                                // and the base is 0.5. Raised to the fourth power this gives
                                // 0.0625, so alpha is 15. Candidates always have distSqr at or
                                // below MaxDistance, which keeps the base above zero.
                                fadeOutMultiplier = 1.0f - (diffDistSqr / this.MaxDistance);
                                fadeOutMultiplier *= fadeOutMultiplier;
                                fadeOutMultiplier *= fadeOutMultiplier; /* to the power of 4 */
                            }

                            int alpha = (int) (fadeOutMultiplier * (float) byte.MaxValue);

                            string entityText;
                            string[] aachData = GameEngine.GetEntityLabels((uint) entity.Handle);
                            // Each engine label goes on its own line, above a line with the model
                            // name and handle.
                            if (aachData.Length > 0)
                            {
                                entityText = String.Empty;
                                for (int i = 0; i < aachData.Length; i++)
                                {
                                    entityText += aachData[i] + "\n";
                                }

                                entityText += String.Format("Model: {0} | ESPID: {1}/0x{2}", entity.Model.Name,
                                            entity.Handle.Value, entity.Handle.Value);
                            }
                            else
                            {
                                entityText = String.Format("Model: {0} | ESPID: {1}/0x{2}", entity.Model.Name,
                                                entity.Handle.Value, entity.Handle.Value);
                            }

                            // The memory address is appended in uppercase hexadecimal after the
                            // handle text.
                            entityText += " | 0x" + entity.MemoryAddress.ToInt64().ToString("X");

                            Vector2 ss = World.ConvertWorldPositionToScreenPosition(GetLabelAnchor(entity));
                            Size resolution = Game.Resolution;
                            // Dividing by the game resolution turns pixel coordinates into
                            // fractions of the screen, the form the native calls below receive.
                            ss.X /= resolution.Width;
                            ss.Y /= resolution.Height;

                            Game.CallNative(560759698880214217ul, 0.33f, 0.33f);
                            Game.CallNative(5810798940245790467ul, 255, 255, 255, alpha);
                            Game.CallNative(13848372864960272523ul, true);
                            // The label and font strings are copied into unmanaged ANSI memory for
                            // the native calls. The finally block frees both copies even if a call
                            // throws.
                            IntPtr unmanagedStringText = Marshal.StringToHGlobalAnsi(entityText);
                            IntPtr unmanagedStringFont = Marshal.StringToHGlobalAnsi("STRING");
                            try
                            {
                                long banana = Game.CallNative<long>(18055593637008912569ul, 10, unmanagedStringFont, unmanagedStringText);
                                Game.CallNative(15533817421857667793ul, banana, ss.X, ss.Y);
                            } finally
                            {
                                Marshal.FreeHGlobal(unmanagedStringText);
                                Marshal.FreeHGlobal(unmanagedStringFont);
                            }
                        }
                    }
                }
            }

            internal bool IsVisibleCandidate(Entity entity, float distSqr)
            {
                // Don't bother rendering ourselves.
                if (entity is Ped ped && ped.IsPlayer)
                {
                    return false;
                }

                // The model must be both valid and in the CD image, otherwise the entity is not
                // labelled.
                if (!entity.Model.IsValid || !entity.Model.IsInCdImage)
                {
                    return false;
                }

                // Only scan and render a certain distance from the player.
                if (distSqr > this.MaxDistance)
                {
                    return false;
                }

                // An entity must be both on screen and rendered to get a label.
                if (!entity.IsOnScreen || !entity.IsRendered)
                {
                    return false;
                }

                return true;
            }
        }

        private sealed partial class CameraSession
        {
            /// <summary>
            /// Stores a camera position and direction, the camera itself, and a hit point with its
            /// surface normal, as fields other parts of this partial class can share.
            /// </summary>
            public Vector3 CameraPosition;
            public Vector3 CameraDirection;
            public Camera Camera;
            public Vector3 Hit;
            public Vector3 Normal;
        }
    }
}
