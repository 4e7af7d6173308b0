internal static partial class NativeFunctions{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool IsIntHandleValid(int e){return InvokeNative<bool>(9688199240742057707ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Sends the int and the bool as the first and second arguments of one native call. Arguments are
/// matched by position only, so swapping e and f would hand the native a bool where it reads the
/// int.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static unsafe void SetIntFlagState(int e,bool f){InvokeNative(2564000551796991966ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Returns the bool the native produces for the single int argument. No check of e is made on the
/// managed side, so zero or negative values reach the native unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool HasIntHandle(int e){return InvokeNative<bool>(13195995625634897415ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Both longs keep their full 64-bit width and go in as e then f. The bool result comes straight
/// from the native; no comparison of the two values happens in C#.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool MatchLongPair(long e,long f){return InvokeNative<bool>(17480502303258429993ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Forwards the NativeString as the only argument. An empty text is not filtered here, and nothing
/// is returned, so the caller cannot tell from this call whether the text was accepted.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetTextValue(Rage.Native.NativeString e){InvokeNative(12367304027125689791ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Forwards one long and keeps no record of it. Calling this twice with the same value makes two
/// separate native calls.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ReleaseLongHandle(long e){InvokeNative(13624224649877445044ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Uses System.Array.Empty for the argument list. That reuses one shared zero-length array instead
/// of allocating a new one on each call, which matters for wrappers called often.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ResetPrimary(){InvokeNative(1212439384324545549ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Has the same no-argument shape as ResetPrimary but a different native identifier. The two cannot
/// be swapped even though their signatures match.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ResetSecondary(){InvokeNative(14292933746084667288ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Reads a bool from a native that takes no arguments. The value is fetched again on each call;
/// nothing is cached in this class.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool IsPrimaryActive(){return InvokeNative<bool>(15286058012351506709ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Nothing in this code enforces an order among ClearPrimaryState, ResetPrimary and
/// IsPrimaryActive. Any sequencing they need is up to the callers.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ClearPrimaryState(){InvokeNative(12315038331679700003ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Forwards a single int with no range check. Negative or oversized values reach the native as
/// given.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetIndexValue(int e){InvokeNative(10212140842084607314ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Takes a uint rather than an int, so values above 2147483647 can be passed without a cast. The
/// argument is built from the unsigned value.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedHandle(uint e){InvokeNative(13709960893284214311ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Has the same one-NativeString shape as SetTextValue and ApplyLabelText. Only the 64-bit
/// identifier decides which native runs, so calling the wrong one of the three compiles without
/// error.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetNameText(Rage.Native.NativeString e){InvokeNative(2316831480196236324ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Builds a six-element argument array in the order e, f, x, y, z, w: two strings, a bool, a long,
/// then two more strings. The native reads them by position, so reordering these parameters changes
/// their meaning without any compile error. The uint result is returned exactly as produced.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint CreateTextRequest(Rage.Native.NativeString e,Rage.Native.NativeString f,bool x,long y,Rage.Native.NativeString z,Rage.Native.NativeString w){return InvokeNative<uint>(2075484565200204495ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x,(Rage.Native.NativeArgument)y,(Rage.Native.NativeArgument)z,(Rage.Native.NativeArgument)w});}
/// <summary>
/// Two bools go in and a uint comes out. For example, CombineFlagsToken(true, false) passes true
/// then false and returns whatever uint the native yields; no bit arithmetic is done in C#.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint CombineFlagsToken(bool e,bool f){return InvokeNative<uint>(3375311854262816803ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Forwards a single NativeString. This wrapper returns nothing and does no validation.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ApplyLabelText(Rage.Native.NativeString e){InvokeNative(13292998748565841533ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Takes a long followed by a bool. The long is passed at full width, so a value needing more than
/// 32 bits is not truncated on the managed side.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongBoolState(long e,bool f){InvokeNative(11346543740400845814ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes only the asset text. Nothing is returned, so whether the load succeeded is not reported
/// through this wrapper.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void LoadTextAsset(Rage.Native.NativeString e){InvokeNative(2736978246810207435ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Two floats go in as e then f. NaN or infinite values are not filtered before the call.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetFloatPair(float e,float f){InvokeNative(14772192000654010967ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Only the text is passed. Any other setting the native may use has to come from separate calls.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ShowSubtitleText(Rage.Native.NativeString e){InvokeNative(17947189971611575920ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Forwards one uint and returns nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedToggle(uint e){InvokeNative(13562788859053587611ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Has the same NativeString-only shape as the other text setters in this class, and the identifier
/// alone selects the native.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void PlayTextCue(Rage.Native.NativeString e){InvokeNative(7789129354908300458ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Text comes first and the int second. This is the only wrapper here that pairs a NativeString
/// with an int, and the native reads them in that order.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetTextIndexValue(Rage.Native.NativeString e,int f){InvokeNative(8510527060190799389ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Returns the native's text through InvokeNative&lt;string&gt;. How a missing or empty native
/// result becomes a managed string is decided inside InvokeNative, not here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static string ReadTextValue(Rage.Native.NativeString e){return InvokeNative<string>(8886306764405083250ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Makes a no-argument native call with the shared empty array and returns nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ToggleFeatureOff(){InvokeNative(7023634693725934496ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Takes a uint and returns a string. It uses a different identifier from ReadHandleLabel, so the
/// two may yield different text for the same e.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static string ReadHandleName(uint e){return InvokeNative<string>(13645297650805165588ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Same uint-in, string-out shape as ReadHandleName. The result is converted by
/// InvokeNative&lt;string&gt;.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static string ReadHandleLabel(uint e){return InvokeNative<string>(15055404454487149753ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Forwards one bool as the sole argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetBoolOption(bool e){InvokeNative(11973181459913502762ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Has the same long-then-bool shape as SetLongBoolState and SetLongToggle. Only the identifier
/// tells them apart.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongFlagState(long e,bool f){InvokeNative(5727886703621522409ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes two longs in order e then f, with no relation between them checked in C#.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongPairValue(long e,long f){InvokeNative(9471445831088593417ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Forwards one float; the value is not clamped.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetFloatValue(float e){InvokeNative(14662806510087023937ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Passes X then Y in that order. Reversing them would swap the axes the native receives.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetVectorXY(float e,float f){InvokeNative(560759698880214217ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes four ints positionally as e, f, x, y. No check is made that the values form a valid
/// rectangle, for example that the third exceeds the first.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetRectParams(int e,int f,int x,int y){InvokeNative(13721100270610396226ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x,(Rage.Native.NativeArgument)y});}
/// <summary>
/// Forwards a single bool and returns nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetEnabledFlag(bool e){InvokeNative(13848372864960272523ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Passes two floats in order. A zero or negative value is not rejected here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetScalePair(float e,float f){InvokeNative(7139434236170869360ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Forwards one int with no range check.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetIntOption(int e){InvokeNative(7412968334783068634ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Makes a no-argument call. Its effect, if any, is entirely on the native side.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ClearSecondaryState(){InvokeNative(2063750248883895902ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Makes a no-argument call with the shared empty array, and pairs by name with IsTertiaryActive.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ResetTertiary(){InvokeNative(2671724955187806462ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Builds a five-element array from the ints in the order e, f, x, y, z. Positional order is the
/// only link between these parameters and the native's.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetFiveIntParams(int e,int f,int x,int y,int z){InvokeNative(4906112297440653222ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x,(Rage.Native.NativeArgument)y,(Rage.Native.NativeArgument)z});}
/// <summary>
/// Returns the native's bool for a call with no arguments, read anew each time.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool IsTertiaryActive(){return InvokeNative<bool>(5582567543607241831ul,System.Array.Empty<Rage.Native.NativeArgument>());}
/// <summary>
/// Takes a uint and returns a uint unchanged from the native. No arithmetic happens in C#.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint GetUnsignedValue(uint e){return InvokeNative<uint>(5450730304715021356ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Has the same uint-to-uint shape as GetUnsignedValue but a different identifier, so their results
/// are not interchangeable.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint GetHandleCount2(uint e){return InvokeNative<uint>(13586724326735280104ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Four floats go in and a uint comes out. The returned value is not checked for validity before it
/// is handed back.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint CreateBoxHandle(float e,float f,float x,float y){return InvokeNative<uint>(5080497408466962842ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x,(Rage.Native.NativeArgument)y});}
/// <summary>
/// Forwards a uint and returns the native's uint as is.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint GetUnsignedIndex(uint e){return InvokeNative<uint>(6691947479759912167ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Three floats go in as e, f, x and a uint comes out, passed through unchecked.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint CreateSphereHandle(float e,float f,float x){return InvokeNative<uint>(6486199071725192374ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x});}
/// <summary>
/// The uint comes first, followed by three floats. The native reads them positionally, so the
/// handle must stay in the first slot.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static unsafe void SetPositionParams(uint e,float f,float x,float y){InvokeNative(12550114335291799133ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x,(Rage.Native.NativeArgument)y});}
/// <summary>
/// Returns a Rage.Vector3 that InvokeNative builds from the native result for the uint argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static unsafe Rage.Vector3 GetVectorAt(uint e){return InvokeNative<Rage.Vector3>(6371184173552343406ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Passes two uints and then a bool. The order e, f, x is fixed by the array built here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetPairFlag(uint e,uint f,bool x){InvokeNative(16101307653538016687ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f,(Rage.Native.NativeArgument)x});}
/// <summary>
/// Forwards a uint and returns the native's uint with no conversion.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint GetUnsignedCount(uint e){return InvokeNative<uint>(2290211554291153999ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Two longs go in as e then f. No check that e is not greater than f is made in C#.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongRange(long e,long f){InvokeNative(5043916472936335156ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Takes a long and returns an int, so the result is limited to 32 bits as declared by
/// InvokeNative&lt;int&gt;.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static int GetIntFromLong(long e){return InvokeNative<int>(10885024991924373637ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Passes a uint first and an int second. The two differ in signedness, so a negative f is passed
/// as a negative int.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedIntPair(uint e,int f){InvokeNative(17903642289297440622ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Has the same two-long shape as SetLongPairValue, SetLongOffset and SetLongScale. Only the
/// identifier differs.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongPairAlt(long e,long f){InvokeNative(15261977662507091916ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes two longs positionally and returns nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongOffset(long e,long f){InvokeNative(12272831464067893886ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes two longs in order e then f; neither is validated.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongScale(long e,long f){InvokeNative(276965922061511550ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Reads a uint from a long argument. The narrower result type comes from the generic argument to
/// InvokeNative.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static uint GetUnsignedFromLong(long e){return InvokeNative<uint>(16101105946780988199ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Returns the native's bool for a uint argument and keeps no state.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool IsUnsignedSet(uint e){return InvokeNative<bool>(15735444228579637542ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Same check pattern as IsUnsignedSet but with a 64-bit argument and a different identifier.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static bool IsLongSet(long e){return InvokeNative<bool>(16437194366933105191ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Passes a long followed by a bool and returns nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongToggle(long e,bool f){InvokeNative(12773706319605124670ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// A uint comes first and a bool second. The bool goes into the second argument slot as given.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedEnabled(uint e,bool f){InvokeNative(13730319670167370610ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes a long and a float in that order. The float is not clamped.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongFloatValue(long e,float f){InvokeNative(15242226327205421655ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes two longs. As with the other long-pair setters, order alone decides which value the
/// native treats as first.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetLongLinkPair(long e,long f){InvokeNative(12582997914019671161ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Passes the pointer itself rather than the value it points to. The caller must supply an address
/// that stays fixed and valid for the whole call, such as a stack local or memory inside a fixed
/// block.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static unsafe void SetUnsignedPointer(uint* e){InvokeNative(9702532981073061341ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// A uint goes in followed by a bool; the wrapper returns nothing.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedFlagState(uint e,bool f){InvokeNative(8029681744942738100ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Same uint-then-int shape as SetUnsignedIntPair but a different identifier, so the two are not
/// interchangeable.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedIntValue(uint e,int f){InvokeNative(11799628222247225526ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}
/// <summary>
/// Forwards one uint. Calling it again with the same value makes another native call, because no
/// state is kept here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void ClearUnsignedHandle(uint e){InvokeNative(5993446006920315208ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e});}
/// <summary>
/// Passes a uint and a bool. This is the last of several uint-plus-bool setters here that differ
/// only by identifier.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]internal static void SetUnsignedStateFlag(uint e,bool f){InvokeNative(8476174985676657221ul,new Rage.Native.NativeArgument[]{(Rage.Native.NativeArgument)e,(Rage.Native.NativeArgument)f});}}
