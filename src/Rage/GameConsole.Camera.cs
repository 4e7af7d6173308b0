/*
 * Runs an interactive camera for choosing a point in the world and teleporting the player there.
 * RunCameraLoop creates a scripted camera, freezes the player, and each frame eases the camera
 * position toward Hit and its direction toward Normal, while mouse and key presses retarget those
 * two values. TraceAimPoint turns the mouse position into a world point by ray tracing. A left
 * click that finds a point ends the loop, the player is moved there and the camera glides over;
 * the finally block returns player control whether the loop ends normally or throws.
 */
using System.Text;
using System.Windows.Forms;

using Rage.Native;


namespace Rage
{
	public partial class GameConsole : HookMarshalByRefObject
	{
		internal enum AimMode
		{
			Automatic,
			AlwaysForms,
			AlwaysNatives
		}

		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		private struct BuilderState
		{
			public StringBuilder Builder;
			public GameConsole Owner;
		}

		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		private struct DumpFormatState
		{
			public GameConsole Owner;
			public string Text;
		}

		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		private struct CameraState
		{
			public Camera Handle;
		}

		private sealed partial class CameraSession
		{
			internal void RunCameraLoop()
			{
				GameConsole.CameraState state;
				// The camera is created before the try, so the finally block can delete it if any
				// later step throws.
				state.Handle = new Camera(true);

				try
				{
					state.Handle.Position = CameraPosition;
					state.Handle.Direction = CameraDirection;
					state.Handle.FieldOfView = Camera.FieldOfView;

					bool hasTarget = false;

					Game.LocalPlayer.HasControl = false;
					Game.LocalPlayer.Character.IsPositionFrozen = true;

					while (true)
					{
						// Position eases at rate 2 and direction at rate 6, so the view turns
						// faster than it travels.
						CameraPosition = MathHelper.InterpolateTo(CameraPosition, Hit, Game.FrameTime, 2f);
						CameraDirection = MathHelper.InterpolateTo(CameraDirection, Normal, Game.FrameTime, 6f);

						state.Handle.Position = CameraPosition;
						state.Handle.Direction = CameraDirection;

						NativeFunctions.ClearPrimaryState();

						Vector3 position = state.Handle.Position;
						Game.CallNative(Module.ly<string>(169964844u), position.X, position.Y, position.Z, 0f, 0f, 0f);

						if (Input.WasKeyJustPressed(Keys.LButton))
						{
							// Only a left click that hits a surface ends the loop, because the
							// plane fallback is turned off here.
							if (TraceAimPoint(false, ref state).HasValue)
							{
								break;
							}
						}
						else if (Input.WasKeyJustPressed(Keys.RButton))
						{
							Vector3? target = TraceAimPoint(true, ref state);

							if (target.HasValue)
							{
								Vector3 targetPoint = target.Value;
								// The new spot is 30 units above the target and 45 units back
								// along the horizontal line of sight: camera (0,0,50) and target
								// (100,0,0) give (55,0,30).
								Vector3 flatDirection = targetPoint - state.Handle.Position;
								flatDirection.Z = 0f;
								flatDirection.Normalize();

								Vector3 newPosition = targetPoint;
								newPosition.Z += 30f;
								newPosition += flatDirection * -45f;

								Hit = newPosition;

								// The first right click aims from the new spot; later clicks aim
								// from the current camera position.
								if (hasTarget)
								{
									Normal = (targetPoint - CameraPosition).ToNormalized();
								}
								else
								{
									Normal = (targetPoint - newPosition).ToNormalized();
									hasTarget = true;
								}

								Normal.Z = -0.25f;
								Normal.Normalize();
							}
						}
						else if (Input.WasKeyJustPressed(Keys.Space))
						{
							// If no ground is found below the camera, its own height is used as
							// the base.
							float height = World.GetGroundZ(CameraPosition, true, true) ?? CameraPosition.Z;
							height += 75f;
							Hit = CameraPosition;
							Hit.Z = height;

							Vector3 downward = CameraDirection;
							downward.Z = -0.5f;
							downward.Normalize();
							// Adding the scaled downward vector tilts the target direction toward
							// the ground.
							Normal += downward * 50f;
						}
						else if (Input.WasKeyJustPressed(Keys.R))
						{
							Hit = Game.LocalPlayer.Character.Position + (Vector3.WorldUp * 75f);
						}

						GameFiber.Yield();
					}

					Game.CallNative(Module.lz<string>(3347121780u), new NativeArgument[0]);

					// The mouse is traced again here instead of reusing the result of the click
					// that ended the loop.
					Vector3? destination = TraceAimPoint(false, ref state);

					if (destination.HasValue)
					{
						Game.DisplayHelp(Module.lw<string>(2468298087u) + destination.Value.ToString(), 3000);
						TempApi.TeleportEntity(TempApi.GetPlayerPed(), destination.Value + (Vector3.WorldUp * 2f));
						Hit = destination.Value;

						// The body yields at least one frame before checking the horizontal
						// distance.
						do
						{
							GameFiber.Yield();

							CameraPosition = MathHelper.InterpolateTo(CameraPosition, Hit, Game.FrameTime, 6f);
							CameraDirection = MathHelper.InterpolateTo(CameraDirection, Normal, Game.FrameTime, 6f);

							state.Handle.Position = CameraPosition;
							state.Handle.Direction = CameraDirection;
						} while (CameraPosition.DistanceTo2D(destination.Value) > 5f);
					}
				}
				finally
				{
					if (state.Handle)
					{
						state.Handle.Delete();
					}

					Game.CallNative(Module.ma<string>(2954841150u), new NativeArgument[0]);
					Game.LocalPlayer.HasControl = true;
					Game.LocalPlayer.Character.IsPositionFrozen = false;
					NativeFunctions.ReleaseIndex(0);
				}
			}

			internal Vector3? TraceAimPoint(bool allowPlane, ref GameConsole.CameraState state)
			{
				if (!World.ConvertScreenPositionToTrace(state.Handle, Input.MouseRelativePosition, out Vector3 origin, out Vector3 direction))
				{
					Game.DisplayHelp(Module.lw<string>(2049301604u), 3000);
				}
				else
				{
					HitResult result = World.TraceLine(origin, origin + (direction * 10000f), TraceFlags.IntersectEverything);

					if (result.Hit)
					{
						return result.HitPosition;
					}
					else if (allowPlane)
					{
						// The plane lies at Z = 100 and faces up, which gives a point even when
						// the trace hits nothing.
						Vector3? intersection = IntersectRayPlane(origin, origin + (direction * 1000000), new Vector3(0f, 0f, 100f), Vector3.WorldUp);

						if (intersection.HasValue)
						{
							Vector3 point = intersection.Value;

							// A point behind the camera is replaced by one along the horizontal
							// part of the ray; direction is not renormalized after zeroing Z.
							if (Vector3.Angle((point - CameraPosition).ToNormalized(), CameraDirection) >= 90f)
							{
								direction.Z = 0f;
								point = CameraPosition + (direction * 1000);
							}

							return point;
						}
						else
						{
							Game.DisplayHelp(Module.lz<string>(649018034u), MaxHistoryLines);
						}
					}
				}
				// Reached when the screen position can't be converted or nothing usable was found.
				return null;
			}
		}
	}
}
