/*
 * Exposes game native functions as static C# methods that each pack their parameters into a
 * NativeArgument array and pass it, with a fixed 64-bit native hash, to InvokeNative from
 * Rage.Native. Wrappers with a return type use the generic InvokeNative<T> to read the result back
 * as int or bool, and the rest return nothing. No wrapper keeps state or checks its arguments, so
 * values and pointers reach the native only as NativeArgument's conversions shape them, and any
 * ordering between calls is left to the caller.
 */
using System;
using Rage.Native;
using MI = System.Runtime.CompilerServices.MethodImplAttribute; using OIM = System.Runtime.CompilerServices.MethodImplOptions;
internal static partial class NativeFunctions {
#pragma warning disable CS1591

[MI(OIM.AggressiveInlining)]
internal static void Native304AE42E357B8C7E(uint arg1,uint arg2,float arg3,float arg4,float arg5,float arg6,long arg7,float arg8,bool arg9,bool arg10=true,bool arg11=true,bool arg12=true,bool arg13=true){
// Elements go into the array in parameter order, which is the order the native receives them;
// dropping or reordering one shifts every later argument into the wrong slot.
InvokeNative(0x304AE42E357B8C7EL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9,arg10,arg11,arg12,arg13});}

[MI(OIM.AggressiveInlining)]
internal static void TaskGoStraightToCoord(uint arg1,float arg2,float arg3,float arg4,float arg5,int arg6,float arg7,float arg8,long arg9=0){
// A caller that omits arg9 sends 0 as a 64-bit last argument.
InvokeNative(0xD76B57B44F1E6F8BL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9});}

[MI(OIM.AggressiveInlining)]
internal static void Native93B5ACB8F3B89F3D(uint arg1,float arg2,int arg3){
InvokeNative(0x93B5ACB8F3B89F3DL,new NativeArgument[]{arg1,arg2,arg3});}

[MI(OIM.AggressiveInlining)]
internal static void Native841142A1376E9006(){
// With no parameters, Array.Empty supplies a shared zero-length array instead of allocating one
// per call.
InvokeNative(0x841142A1376E9006L,Array.Empty<NativeArgument>());}

[MI(OIM.AggressiveInlining)]
internal static void Native1E7889778264843A(float arg1,float arg2,float arg3){
InvokeNative(0x1E7889778264843AL,new NativeArgument[]{arg1,arg2,arg3});}

[MI(OIM.AggressiveInlining)]
internal static void Native595583281858626E(uint arg1,float arg2,long arg3,float arg4,float arg5,float arg6){
InvokeNative(0x595583281858626EL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6});}

[MI(OIM.AggressiveInlining)]
internal static void Native9454F19944FCE5D5(long arg1,float arg2,float arg3,float arg4,float arg5,long arg6,bool arg7,bool arg8){
InvokeNative(0x9454F19944FCE5D5L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8});}

[MI(OIM.AggressiveInlining)]
internal static void Native22B0D0E37CCB840D(long arg1,long arg2,float arg3,long arg4,bool arg5,bool arg6){
InvokeNative(0x22B0D0E37CCB840DL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6});}

[MI(OIM.AggressiveInlining)]
internal static void Native72C896464915D1B1(long arg1,long arg2){
InvokeNative(0x72C896464915D1B1L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void NativeE054346CA3A0F315(long arg1,float arg2,float arg3,float arg4,float arg5,float arg6,float arg7,float arg8=0){
// A caller that omits arg8 sends 0.0 as the last float.
InvokeNative(0xE054346CA3A0F315L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8});}

[MI(OIM.AggressiveInlining)]
internal static void TaskWanderStandard(uint arg1,float arg2,int arg3){
InvokeNative(0xBB9CE077274F6A1BL,new NativeArgument[]{arg1,arg2,arg3});}

[MI(OIM.AggressiveInlining)]
internal static void Native0F3E34E968EA374E(uint arg1,uint arg2,float arg3,float arg4,float arg5,float arg6,long arg7,float arg8,bool arg9){
// The literal 0xF3E34E968EA374EL is the same number as the 0F3E34E968EA374E in the method name,
// written without its leading zero.
InvokeNative(0xF3E34E968EA374EL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9});}

[MI(OIM.AggressiveInlining)]
internal static void NativeAA5DC05579D60BD9(uint arg1,uint arg2,uint arg3,float arg4,bool arg5){
InvokeNative(0xAA5DC05579D60BD9L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5});}

[MI(OIM.AggressiveInlining)]
internal static void Native965FEC691D55E9BF(long arg1,float arg2,float arg3,float arg4,float arg5){
InvokeNative(0x965FEC691D55E9BFL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5});}

[MI(OIM.AggressiveInlining)]
internal static void TaskFollowNavMeshToCoord(uint arg1,float arg2,float arg3,float arg4,float arg5,int arg6,float arg7,long arg8,float arg9){
// The int in the sixth slot sits among floats and a long; each C# type decides which
// NativeArgument conversion is applied to that slot.
InvokeNative(0x15D3A79D4E44B913L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9});}

/// <summary>
/// Six consecutive wrappers share the (long, bool) signature and differ only in the hash they send,
/// so calling the wrong one still compiles.
/// </summary>
[MI(OIM.AggressiveInlining)]
internal static void Native8E06A6FE76C9EFF4(long arg1,bool arg2){
InvokeNative(0x8E06A6FE76C9EFF4L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void Native77A5B103C87F476E(long arg1,bool arg2){
InvokeNative(0x77A5B103C87F476EL,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void NativeE361C5C71C431A4F(long arg1,bool arg2){
InvokeNative(0xE361C5C71C431A4FL,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void NativeF35425A4204367EC(long arg1,bool arg2){
InvokeNative(0xF35425A4204367ECL,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void Native38FE1EC73743793C(long arg1,bool arg2){
InvokeNative(0x38FE1EC73743793CL,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void Native4455517B28441E60(long arg1,bool arg2){
InvokeNative(0x4455517B28441E60L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void TaskPlayAnim(uint arg1,Rage.Native.NativeString arg2,Rage.Native.NativeString arg3,float arg4,float arg5,int arg6,uint arg7,float arg8,bool arg9,long arg10,bool arg11){
// arg2 and arg3 are NativeString values and are cast explicitly to NativeArgument, while the uint,
// float, int, bool and long values convert implicitly.
InvokeNative(0xEA47FE3719165B94L,new NativeArgument[]{arg1,(NativeArgument)arg2,(NativeArgument)arg3,arg4,arg5,arg6,arg7,arg8,arg9,arg10,arg11});}

[MI(OIM.AggressiveInlining)]
internal static unsafe void OpenSequenceTask(uint*arg1){
// The sequence handle is passed by address, so the caller needs an unsafe context and a pointer to
// a uint that stays valid for the call, such as a stack local or a fixed field; anything the
// native stores through it lands in that uint.
InvokeNative(0xE8854A4326B9E12BL,new NativeArgument[]{(NativeArgument)arg1});}

[MI(OIM.AggressiveInlining)]
internal static void CloseSequenceTask(uint arg1){
// CloseSequenceTask takes the handle by value, unlike OpenSequenceTask and ClearSequenceTask,
// which take its address.
InvokeNative(0x39E72BC99E6360CBL,new NativeArgument[]{arg1});}

[MI(OIM.AggressiveInlining)]
internal static void TaskPerformSequence(uint arg1,uint arg2){
InvokeNative(0x5ABA3986D90D8A3BL,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static unsafe void ClearSequenceTask(uint*arg1){
// As with OpenSequenceTask, pass the address of the caller's uint; any value the native writes
// back replaces what that variable held.
InvokeNative(0x3841422E9C488D8CL,new NativeArgument[]{(NativeArgument)arg1});}

[MI(OIM.AggressiveInlining)]
internal static void SetSequenceToRepeat(uint arg1,bool arg2){
InvokeNative(0x58C70CF3A41E4AE7L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static int GetSequenceProgress(uint arg1){
// The hash literal has 14 hex digits, so as a long it equals 0x00A9010CFE1E3533; InvokeNative<int>
// returns the native's result as an int.
return InvokeNative<int>(0xA9010CFE1E3533L,new NativeArgument[]{arg1});}

[MI(OIM.AggressiveInlining)]
internal static bool GetIsTaskActive(uint arg1,int arg2){
// The bool comes straight from InvokeNative<bool>, with no conversion in this wrapper.
return InvokeNative<bool>(0xB0760331C7AA4155L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static int GetScriptTaskStatus(uint arg1,uint arg2,bool arg3=true){
// arg3 defaults to true, and the int status is returned as the native gives it, without mapping to
// any enum.
return InvokeNative<int>(0x77F1BEB8863288D5L,new NativeArgument[]{arg1,arg2,arg3});}

[MI(OIM.AggressiveInlining)]
internal static bool Native9FF5F9B24E870748(uint arg1){
return InvokeNative<bool>(0x9FF5F9B24E870748L,new NativeArgument[]{arg1});}

[MI(OIM.AggressiveInlining)]
internal static void Native504D54DF3F6F2247(long arg1,long arg2,long arg3){
InvokeNative(0x504D54DF3F6F2247L,new NativeArgument[]{arg1,arg2,arg3});}

[MI(OIM.AggressiveInlining)]
internal static void Native9B53BB6E8943AF53(long arg1,long arg2,long arg3,bool arg4,bool arg5=true){
InvokeNative(0x9B53BB6E8943AF53L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5});}

[MI(OIM.AggressiveInlining)]
internal static void Native5AD23D40115353AC(uint arg1,uint arg2,int arg3,float arg4=-1,float arg5=-1,float arg6=-1){
// A caller passing only the first three arguments sends three -1.0 floats in the last slots.
InvokeNative(0x5AD23D40115353ACL,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6});}

[MI(OIM.AggressiveInlining)]
internal static void Native6671F3EEC681BDA1(long arg1,float arg2,float arg3,float arg4,long arg5,bool arg6,bool arg7,long arg8=0L){
// arg8 defaults to 0L, so a seven-argument call still fills all eight slots.
InvokeNative(0x6671F3EEC681BDA1L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8});}

[MI(OIM.AggressiveInlining)]
internal static void Native46A6CC01E0826106(long arg1,float arg2,float arg3,float arg4,long arg5,long arg6,long arg7=0L){
// arg7 defaults to 0L, keeping the array at seven elements even when the caller passes six.
InvokeNative(0x46A6CC01E0826106L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7});}

[MI(OIM.AggressiveInlining)]
internal static void Native7AA80209BDA643EB(long arg1,long arg2){
InvokeNative(0x7AA80209BDA643EBL,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void ClearPedTasks(uint arg1){
// ClearPedTasks, ClearPedSecondaryTask and ClearPedTasksImmediately all take a single uint and
// differ only in the hash sent.
InvokeNative(0xE1EF3C1216AFF2CDL,new NativeArgument[]{arg1});}

[MI(OIM.AggressiveInlining)]
internal static void ClearPedSecondaryTask(uint arg1){
InvokeNative(0x176CECF6F920D707L,new NativeArgument[]{arg1});}

[MI(OIM.AggressiveInlining)]
internal static void NativeE39B4FF4FDEBDE27(uint arg1,uint arg2,int arg3,float arg4,float arg5,float arg6,long arg7){
InvokeNative(0xE39B4FF4FDEBDE27L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7});}

[MI(OIM.AggressiveInlining)]
internal static void Native338E7EF52B6095A9(uint arg1,uint arg2,int arg3,float arg4,float arg5,float arg6,float arg7,long arg8){
InvokeNative(0x338E7EF52B6095A9L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8});}

[MI(OIM.AggressiveInlining)]
internal static void TaskTurnPedToFaceCoord(uint arg1,float arg2,float arg3,float arg4,int arg5){
InvokeNative(0x1DDA930A0AC38571L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5});}

[MI(OIM.AggressiveInlining)]
internal static void NativeC429DCEEB339E129(long arg1,long arg2,long arg3,long arg4){
InvokeNative(0xC429DCEEB339E129L,new NativeArgument[]{arg1,arg2,arg3,arg4});}

[MI(OIM.AggressiveInlining)]
internal static void Native0FA6E4B75F302400(long arg1,long arg2,long arg3,long arg4,float arg5,long arg6,float arg7,long arg8,float arg9){
// 0xFA6E4B75F302400L equals the 0FA6E4B75F302400 in the name without its leading zero.
InvokeNative(0xFA6E4B75F302400L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9});}

[MI(OIM.AggressiveInlining)]
internal static void Native3C08A8E30363B353(long arg1,long arg2){
InvokeNative(0x3C08A8E30363B353L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void NativeAC83B1DB38D0ADA0(long arg1,long arg2,float arg3,float arg4,float arg5){
InvokeNative(0xAC83B1DB38D0ADA0L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5});}

[MI(OIM.AggressiveInlining)]
internal static void Native2D2386F273FF7A25(long arg1,long arg2,float arg3,float arg4,float arg5){
InvokeNative(0x2D2386F273FF7A25L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5});}

[MI(OIM.AggressiveInlining)]
internal static void NativeBF19721FA34D32C0(long arg1,long arg2,float arg3,float arg4,float arg5,float arg6,float arg7,float arg8){
InvokeNative(0xBF19721FA34D32C0L,new NativeArgument[]{arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8});}

[MI(OIM.AggressiveInlining)]
internal static void Native9A7D091411C5F684(uint arg1,uint arg2,int arg3){
InvokeNative(0x9A7D091411C5F684L,new NativeArgument[]{arg1,arg2,arg3});}

[MI(OIM.AggressiveInlining)]
internal static void Native08DA95E8298AE772(long arg1,long arg2,long arg3,long arg4){
// 0x8DA95E8298AE772L is the 08DA95E8298AE772 from the name with its leading zero omitted.
InvokeNative(0x8DA95E8298AE772L,new NativeArgument[]{arg1,arg2,arg3,arg4});}

[MI(OIM.AggressiveInlining)]
internal static void Native89D9FCC2435112F1(long arg1,bool arg2){
InvokeNative(0x89D9FCC2435112F1L,new NativeArgument[]{arg1,arg2});}

[MI(OIM.AggressiveInlining)]
internal static void NativeB6C987F9285A3814(long arg1,float arg2,long arg3=0L,long arg4=0L){
// arg3 and arg4 both default to 0L, so a two-argument call sends two zero 64-bit values after the
// float.
InvokeNative(0xB6C987F9285A3814L,new NativeArgument[]{arg1,arg2,arg3,arg4});}

[MI(OIM.AggressiveInlining)]
internal static void ClearPedTasksImmediately(uint arg1){
// The same single-uint array shape as ClearPedTasks; only the hash differs.
InvokeNative(0xAAA34F8A7CB32098L,new NativeArgument[]{arg1});}

#pragma warning restore CS1591
}
