using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using Rage;
using Rage.Native;

internal unsafe sealed class NativeScriptHooks : NativeObject
{
    private ScriptEntryCallback entryCallback;
    private ScriptStepCallback stepCallback;
    private ScriptRunCallback runCallback;
    private ScriptResumeCallback resumeCallback;
    private ScriptTerminateCallback terminateCallback;
    private static bool hooksInstalled;
    private static IntPtr scriptManagerPointer;
    internal static bool IsBootstrapping { get; private set; }
    internal static NativeArgs* ScriptTable { get; private set; }

    public NativeScriptHooks(NativeHandle* handle) : base(handle)
    {
        IsBootstrapping = true;
        hooksInstalled = false;
    }

    public NativeScriptHooks(NativeHandle* handle, bool unkToIgnore) : base(handle, unkToIgnore)
    {

    }

    protected override void InitializeNative()
    {
        String serverdir = Module.ma<System.String>(3011045092u);

        for (var i = 0; i < serverdir.Length; i++)
        {
        }
    }

    protected override void RegisterCallbacks(IntPtr* vtptr)
    {
        entryCallback = new ScriptEntryCallback(OnScriptEntry);
        stepCallback = new ScriptStepCallback(OnScriptStep);
        runCallback = new ScriptRunCallback(HandleScriptRun);
        resumeCallback = new ScriptResumeCallback(ExecuteScriptRun);
        terminateCallback = new ScriptTerminateCallback(OnScriptTerminate);

        *vtptr = Marshal.GetFunctionPointerForDelegate(entryCallback);
        vtptr[1] = Marshal.GetFunctionPointerForDelegate(stepCallback);
        vtptr[2] = Marshal.GetFunctionPointerForDelegate(runCallback);
        vtptr[3] = Marshal.GetFunctionPointerForDelegate(resumeCallback);
        vtptr[4] = Marshal.GetFunctionPointerForDelegate(terminateCallback);
    }

    static IntPtr CreateUnknownPointer(IntPtr p)
    {
        IntPtr ptr = Marshal.AllocHGlobal(16);
        MemoryUtil.Zero(ptr, 16);
        var values = Module.lw<System.Byte[]>(4149297857u);
        BitConverter.GetBytes((long) p).CopyTo(values, 2);
        MemoryUtil.Copy(ptr, values);
        return ptr;
    }

    public static void OnScriptEntry(IntPtr script)
    {

    }

    public static void OnScriptStep(IntPtr script, uint unk1, int instructionPointer, int stackPointer)
    {

    }

    public static ResultCode HandleScriptRun(IntPtr script, uint instructionsToExecute)
    {
        try
        {
            GameEngine.Tick();
        }
        catch (Exception ex)
        {
            int depth = 0;
            while (ex != null)
            {
                new string(' ', depth);
                ex = ex.InnerException;
            }
        }
        return ResultCode.Warning;
    }

    [HandleProcessCorruptedStateExceptions]
    public static ResultCode ExecuteScriptRun(IntPtr script, uint instructionsToExecute)
    {
        NativeObject.InstanceCount++;
        ResultCode result = ResultCode.Warning;
        try
        {
            var mine = NativeObject.FromScript(script);
            if (mine != null)
            {
                if (mine.Handle == IntPtr.Zero)
                    mine.Handle = new IntPtr((long) TlsHelper.ReadGsQword(0x58)); //In case they install it late.
            }
            var orig = (NativeHandle**) GameEngine.State.ActiveThreadSlot;
            var originalThread = (NativeHandle*) (*((IntPtr*) orig));
            *orig = mine.NativePointer;
            if (IsBootstrapping)
            {
                PatchScriptStack(script);
            }
            else
            {
                result = HandleScriptRun(script, instructionsToExecute);
            }
            *orig = originalThread;
        }
        catch (AccessViolationException) { }
        catch (Exception) { }
        finally
        {
            NativeObject.InstanceCount--;
        }
        return result;
    }

    private static ResultCode PatchScriptStack(IntPtr script)
    {
        if (IsBootstrapping)
        {
            var gameContext = GameEngine.State as GameContext;
            if (gameContext != null)
            {
                if (gameContext.dio == IntPtr.Zero || gameContext.dip == IntPtr.Zero)
                {
                    //Its not initialized, abandon until it initializes.
                    return ResultCode.Warning;
                }
            }

            if (!hooksInstalled)
            {
                var rbx = ((IntPtr) GameEngine.State.FindPattern(SeededByteSource.pm(61282)) + 27);
                var offset = (*((int*) ((IntPtr) rbx + 3)));
                var scriptFiberStack = IntPtr.Add(rbx, offset + 7);

                scriptManagerPointer = scriptFiberStack;

                var installer = (IntPtr) rbx + 7;
                offset = *((int*) ((IntPtr) installer + 1));
                var ptr = Marshal.GetDelegateForFunctionPointer<ScriptAssignCallback>((IntPtr) installer + offset + 5);
                ptr(scriptFiberStack, script, IntPtr.Zero);
                hooksInstalled = true;
            }

            NativeFunctions.PrintText((NativeString) Module.ly<System.String>(3044123117u));
            if (!NativeFunctions.HasName((NativeString) Module.ly<System.String>(3044123117u)))
            {
                return ResultCode.Warning;
            }

            var currentContext = GameEngine.State as GameContext;
            var orig = (NativeHandle**) GameEngine.State.ActiveThreadSlot;
            var originalThread = (NativeHandle*) (*((IntPtr*) orig));
            *orig = (NativeHandle*) IntPtr.Zero;
            var packetProcPtr = NativeFunctions.HashStringWithSeed((NativeString) Module.ma<System.String>(1809128806u), 128);
            *orig = originalThread;

            NativeFunctions.CallWithText((NativeString) Module.lx<System.String>(2894896159u));
            GameEngine.ScriptThread.FillWithZeroFunction();

            Marshal.GetDelegateForFunctionPointer<ScriptAttachCallback>(GameEngine.State.FindPattern(SeededByteSource.pm(61211)))(scriptManagerPointer, script);
            GameEngine.StartComponents();

            IsBootstrapping = false;

            var m = currentContext.ScriptTable;
            for (var i = 0; i < m->Count; i++)
            {
                var nativeScriptInstance = *((NativeHandle**) ((long) m->Entries + (long) i * sizeof(IntPtr)));
                if (nativeScriptInstance->ProgramId == (long) packetProcPtr)
                {
                    nativeScriptInstance->ProgramId = 9999999;
                    if (ScriptTable == (NativeArgs*) IntPtr.Zero)
                    {
                        ScriptTable = nativeScriptInstance->Handler;
                    }
                    GameEngine.TakeOverScriptThread(nativeScriptInstance);
                    break;
                }
            }

            return ResultCode.Failure;
        }
        return ResultCode.Warning;
    }

    public static void OnScriptTerminate(IntPtr script)
    {
        bool* mine = (bool*) ((IntPtr) ((GameEngine.State as GameContext).djc)).ToPointer();
        if (*mine == true)
        {
            Logger.Log(Module.lx<System.String>(2834585662u));
            NativeObject current = GameEngine.ScriptThread;
            var nPtr = current.NativePointer;
            nPtr->Handler = ScriptTable;
            nPtr->Flags = current.SavedFlags;
            nPtr->Handler->AttachThread(nPtr);
            GameEngine.ShutDownComponents();
        }
    }

    public static void OnScriptAttach(IntPtr script)
    {
    }

    internal override void FillWithZeroFunction()
    {
        var ptr = (IntPtr*) (*(IntPtr*) NativePointer);
        var thef = NativePersistentHelper.GenericZeroFunction;
        for (var i = 0; i < 5; i++)
        {
            ptr[i] = thef;
        }
    }

    public delegate void ScriptEventCallback(IntPtr script);
    public delegate void ScriptTerminateCallback(IntPtr script);
    internal delegate void ScriptAttachCallback(IntPtr gameScriptHandlerManager, IntPtr script);
    public delegate void ScriptEntryCallback(IntPtr script);
    internal delegate void ScriptAssignCallback(IntPtr gameScriptHandlerManager, IntPtr script, IntPtr a3);
    public delegate ResultCode ScriptResumeCallback(IntPtr script, uint instructionsToExecute);
    public delegate ResultCode ScriptRunCallback(IntPtr script, uint instructionsToExecute);
    public delegate void ScriptStepCallback(IntPtr script, uint unknown0, int unknown1, int unknown2);
}
