// Stand-in for the game's controls (the pad's inputs, by the hash of their names). A control reads the value the host
// set for it (0 to 1). A control a script disabled for this frame reads 0, except through the IS_DISABLED_* and
// GET_DISABLED_* natives. Presses and releases compare a control's value in this frame with its value when it was
// read before. The player plays with keyboard and mouse. State in the host AppDomain.
using System.Collections.Generic;

public sealed partial class StandInGame
{
    private const uint NoFrame = uint.MaxValue;

    private sealed class PadControl
    {
        public float Value, Now, Before;
        public uint ReadFrame = NoFrame, DisabledFrame = NoFrame, EnabledFrame = NoFrame;
    }

    private readonly Dictionary<uint, PadControl> controls = new Dictionary<uint, PadControl>();
    private uint controlsDisabledFrame = NoFrame;

    /// <summary>Sets how far a control is pressed, from 0 to 1.</summary>
    public void SetControl(uint control, float value)
    {
        lock (controls)
            ControlOf(control).Value = value;
    }

    private PadControl ControlOf(uint hash)
    {
        if (!controls.TryGetValue(hash, out PadControl control))
            controls[hash] = control = new PadControl();
        return control;
    }

    /// <summary>The control of argument 1 (argument 0 is the pad, of which there is one), read for this frame.</summary>
    private PadControl ReadControl(NativeCall call)
    {
        lock (controls)
        {
            PadControl control = ControlOf(call.UInt(1));
            if (control.ReadFrame != FrameCount)
            {
                control.ReadFrame = FrameCount;
                control.Before = control.Now;
                control.Now = control.Value;
            }
            return control;
        }
    }

    private bool IsDisabled(PadControl control) =>
        (control.DisabledFrame == FrameCount || controlsDisabledFrame == FrameCount) && control.EnabledFrame != FrameCount;

    private bool IsPressed(PadControl control, bool evenIfDisabled) => control.Now > 0f && (evenIfDisabled || !IsDisabled(control));

    private bool WasPressed(PadControl control, bool evenIfDisabled) => IsPressed(control, evenIfDisabled) && control.Before <= 0f;

    private bool WasReleased(PadControl control, bool evenIfDisabled) => control.Now <= 0f && control.Before > 0f && (evenIfDisabled || !IsDisabled(control));

    [Native(0xF3A21BCD95725A4A)]
    private void IsControlPressed(NativeCall call) => call.Return(IsPressed(ReadControl(call), false));

    [Native(0xE2587F8CBBD87B1D)]
    private void IsDisabledControlPressed(NativeCall call) => call.Return(IsPressed(ReadControl(call), true));

    [Native(0x580417101DDB492F)]
    private void IsControlJustPressed(NativeCall call) => call.Return(WasPressed(ReadControl(call), false));

    [Native(0x91AEF906BCA88877)]
    private void IsDisabledControlJustPressed(NativeCall call) => call.Return(WasPressed(ReadControl(call), true));

    [Native(0x50F940259D3841E6)]
    private void IsControlJustReleased(NativeCall call) => call.Return(WasReleased(ReadControl(call), false));

    [Native(0x305C8DCD79DA8B0F)]
    private void IsDisabledControlJustReleased(NativeCall call) => call.Return(WasReleased(ReadControl(call), true));

    [Native(0xEC3C9B8D5327B563)]
    private void GetControlNormal(NativeCall call)
    {
        PadControl control = ReadControl(call);
        call.Return(IsDisabled(control) ? 0f : control.Now);
    }

    [Native(0x11E65974A982637C)]
    private void GetDisabledControlNormal(NativeCall call) => call.Return(ReadControl(call).Now);

    [Native(0xFE99B66D079CF6BC)]
    private void DisableControlAction(NativeCall call)
    {
        lock (controls)
        {
            PadControl control = ControlOf(call.UInt(1));
            control.DisabledFrame = FrameCount;
            control.EnabledFrame = NoFrame;
        }
    }

    [Native(0x351220255D64C155)]
    private void EnableControlAction(NativeCall call)
    {
        lock (controls)
        {
            PadControl control = ControlOf(call.UInt(1));
            control.DisabledFrame = NoFrame;
            control.EnabledFrame = FrameCount;
        }
    }

    [Native(0x5F4B6931816E599B)]
    private void DisableAllControlActions(NativeCall call) => controlsDisabledFrame = FrameCount;

    [Native(0xA5FFE9B05F199DE7)]
    private void EnableAllControlActions(NativeCall call)
    {
        lock (controls)
        {
            controlsDisabledFrame = NoFrame;
            foreach (PadControl control in controls.Values)
                control.DisabledFrame = NoFrame;
        }
    }

    /// <summary>Whether the player plays with a controller: no, with keyboard and mouse.</summary>
    [Native(0xBD629C1C4F501C80)]
    private void IsUsingController(NativeCall call) => call.Return(false);
}
