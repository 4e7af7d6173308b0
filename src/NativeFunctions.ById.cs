/*
 * Wraps a fixed set of native routines as typed static methods, and each one packs its parameters
 * into a NativeArgument array and passes that array, with a 64-bit unsigned identifier, to
 * InvokeNative. Where a value comes back, the generic form of InvokeNative is used, and its type
 * argument decides whether the result is read as sbyte, int, uint, long, float, bool or string;
 * where nothing comes back, the non-generic form is used. The wrappers share no state and none
 * calls another, so they can be called in any order, and each call builds its own argument array.
 * The position of an argument in the array follows the parameter order exactly, so reordering
 * parameters changes what the routine receives.
 */
using System.Runtime.CompilerServices;
using Rage.Native;

internal static partial class NativeFunctions
{
    /// <summary>
    /// AggressiveInlining asks the JIT to fold each one-line wrapper into its caller. The runtime
    /// may ignore this hint, so behaviour must not depend on whether inlining happens.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static sbyte Native7144346870170407181(uint arg0)
    {
        // The digits in the method name equal the ul literal passed, 7144346870170407181 here, so
        // renaming a wrapper or editing its constant on its own would leave the two out of step.
        // The sbyte type argument makes the result arrive as a signed 8-bit value, range -128 to
        // 127.
        return InvokeNative<sbyte>(7144346870170407181ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int Native12965049668393645788(uint arg0)
    {
        // The ul suffix makes every identifier a ulong. Without it, 7144346870170407181 would be
        // typed long, while 12965049668393645788, which is above long.MaxValue
        // 9223372036854775807, would be ulong, so the suffix keeps every identifier the same type
        // whatever its size.
        return InvokeNative<int>(12965049668393645788ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native5223808454466558881(uint arg0, int arg1)
    {
        // Void form, so nothing is read back. The casts appear in parameter order, which puts arg0
        // at element 0 and arg1 at element 1 of the array.
        InvokeNative(5223808454466558881ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native7705768285972510429(uint arg0, int arg1, int arg2, bool arg3)
    {
        // Each (NativeArgument) cast picks the conversion for its operand's static type. Because
        // arg1 and arg2 are typed int, a caller passing a bool in those positions fails to compile
        // instead of being coerced silently.
        InvokeNative(7705768285972510429ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int Native8586499896144719835(uint arg0, int arg1)
    {
        // The int result is a signed 32-bit value handed straight back, and no range check happens
        // here, so callers must not assume it is non-negative.
        return InvokeNative<int>(8586499896144719835ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int Native16397203146118530630(uint arg0, int arg1)
    {
        return InvokeNative<int>(16397203146118530630ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native10580672842142417412(long arg0, long arg1)
    {
        // Both parameters are long, so 64-bit values pass without narrowing, and a caller holding
        // an int gets implicit widening, e.g. 5 becomes 5L.
        InvokeNative(10580672842142417412ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native3035231775696334088(uint arg0, int arg1, bool arg2)
    {
        InvokeNative(3035231775696334088ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native9561761758880500455(uint arg0, int arg1)
    {
        // The bool type argument makes InvokeNative return the routine's result as true or false.
        // The wrapper checks neither arg0 nor arg1 before the call.
        return InvokeNative<bool>(9561761758880500455ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native12552068584028443438(long arg0)
    {
        return InvokeNative<bool>(12552068584028443438ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long Native11298569554518870240(long arg0)
    {
        // Takes and returns long, and the 64-bit result goes back to the caller without any change
        // by the wrapper.
        return InvokeNative<long>(11298569554518870240ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native5402557589466559571(uint arg0)
    {
        return InvokeNative<bool>(5402557589466559571ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native7472254198818494264(uint arg0, bool arg1)
    {
        // A bool in the second slot is converted through its own NativeArgument conversion, not
        // through an int, so callers pass true or false rather than 1 or 0.
        InvokeNative(7472254198818494264ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native1738909640402755848(uint arg0)
    {
        return InvokeNative<bool>(1738909640402755848ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native8929244404911140667(uint arg0, int arg1)
    {
        InvokeNative(8929244404911140667ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native10910198128113403908(uint arg0)
    {
        // Even a single-argument call allocates a new one-element NativeArgument array, because
        // every wrapper builds its array inline on each call.
        InvokeNative(10910198128113403908ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native7928797542473710281(uint arg0)
    {
        return InvokeNative<bool>(7928797542473710281ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native11125673735726183579(uint arg0, bool arg1)
    {
        InvokeNative(11125673735726183579ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native13600815474373564898(uint arg0, float arg1)
    {
        // The float parameter accepts float only, so a literal such as 1.5 must be written 1.5f or
        // cast, since C# has no implicit double-to-float conversion.
        InvokeNative(13600815474373564898ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native7392547528560016687(uint arg0, float arg1)
    {
        InvokeNative(7392547528560016687ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native17114389929821051818(uint arg0, float arg1)
    {
        InvokeNative(17114389929821051818ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long Native2973386714919209570(long arg0)
    {
        // Same long-in, long-out shape as the earlier wrapper; only the identifier differs, so
        // swapping the two constants would silently call the other routine.
        return InvokeNative<long>(2973386714919209570ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native13329468185524349364(uint arg0, bool arg1)
    {
        InvokeNative(13329468185524349364ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native11780178925065548617(uint arg0, bool arg1)
    {
        InvokeNative(11780178925065548617ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int Native16584317407616890575(uint arg0)
    {
        return InvokeNative<int>(16584317407616890575ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native16149721014072208183(uint arg0, bool arg1)
    {
        InvokeNative(16149721014072208183ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static string Native18055593637008912569(int arg0, NativeString arg1, NativeString arg2)
    {
        // The only wrapper here that returns string. The int comes first, then the two
        // NativeString values, and InvokeNative receives them in exactly that order.
        return InvokeNative<string>(18055593637008912569ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native6746724304467514597(uint arg0, int arg1, int arg2)
    {
        InvokeNative(6746724304467514597ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int Native11873989174166293984(uint arg0, int arg1)
    {
        return InvokeNative<int>(11873989174166293984ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native4900644298757770850(uint arg0, int arg1)
    {
        return InvokeNative<bool>(4900644298757770850ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native3561462591086608656(uint arg0, uint arg1, int arg2)
    {
        // Two uint values followed by an int. The uint, uint, int order must be kept when editing,
        // since the positions are all that InvokeNative sees.
        return InvokeNative<bool>(3561462591086608656ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native11290983183885202434(uint arg0, NativeString arg1)
    {
        // The NativeString reaches InvokeNative only through the cast shown, so the wrapper itself
        // does no string handling or length checks.
        InvokeNative(11290983183885202434ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint Native6146742050375520258(uint arg0, float arg1, float arg2, float arg3)
    {
        // The uint result keeps its full 0 to 4294967295 range, with no sign conversion in the
        // wrapper.
        return InvokeNative<uint>(6146742050375520258ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint Native2591623878986857569(uint arg0, uint arg1)
    {
        return InvokeNative<uint>(2591623878986857569ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint Native5039874870525413504(uint arg0, float arg1, float arg2, float arg3, float arg4)
    {
        return InvokeNative<uint>(5039874870525413504ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint Native17012148425285770956(uint arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, int arg7)
    {
        // Shares the longest argument list in this class, eight, with Native10582059692999856518.
        // The array length is 8, and indices 0 to 7 follow arg0 to arg7 directly.
        return InvokeNative<uint>(17012148425285770956ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4, (NativeArgument)arg5, (NativeArgument)arg6, (NativeArgument)arg7 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native16539669367362014046(uint arg0, uint arg1, int arg2, uint arg3)
    {
        InvokeNative(16539669367362014046ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool Native12182780296507596207(uint arg0)
    {
        return InvokeNative<bool>(12182780296507596207ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint Native15566354743653312918(uint arg0)
    {
        return InvokeNative<uint>(15566354743653312918ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint Native17668701676958175632(float arg0, float arg1, float arg2, uint arg3, float arg4, bool arg5, bool arg6)
    {
        // Unlike most wrappers here, this one does not start with a uint. Indices 0 to 2 are
        // floats, 3 is a uint, 4 is a float and 5 to 6 are bools, so callers must match that exact
        // layout.
        return InvokeNative<uint>(17668701676958175632ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4, (NativeArgument)arg5, (NativeArgument)arg6 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native11131291155137814685(uint arg0, uint arg1)
    {
        InvokeNative(11131291155137814685ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native10389994879622561768(uint arg0, uint arg1, bool arg2)
    {
        InvokeNative(10389994879622561768ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native17344760030617716725(uint arg0, uint arg1, uint arg2, long arg3, long arg4)
    {
        // Three uint values followed by two long values. A number such as 4294967296, which is
        // 2^32 and does not fit in uint, still fits in the long slots at indices 3 and 4.
        InvokeNative(17344760030617716725ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native5258762047106721928(uint arg0, uint arg1)
    {
        InvokeNative(5258762047106721928ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native336919805261535481(uint arg0, uint arg1)
    {
        InvokeNative(336919805261535481ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native14345912236464369827(uint arg0, uint arg1)
    {
        InvokeNative(14345912236464369827ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native17943510727269112360(uint arg0, float arg1, bool arg2)
    {
        // The float and the bool occupy indices 1 and 2 after the uint, and the next wrapper
        // repeats that layout with another identifier, so the constant is the only thing telling
        // the two apart.
        InvokeNative(17943510727269112360ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native4804324860836235237(uint arg0, float arg1, bool arg2)
    {
        InvokeNative(4804324860836235237ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native9354376991671286495(uint arg0, uint arg1)
    {
        InvokeNative(9354376991671286495ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native5932403601826734212(uint arg0, uint arg1, long arg2)
    {
        InvokeNative(5932403601826734212ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native7709476332973011599(uint arg0)
    {
        // Void result and one uint argument, so the call's only effect is whatever the routine
        // does with arg0; nothing comes back to check success.
        InvokeNative(7709476332973011599ul, new NativeArgument[] { (NativeArgument)arg0 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native2847008326909406234(uint arg0, uint arg1)
    {
        InvokeNative(2847008326909406234ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native14407213385496493629(uint arg0, uint arg1, float arg2, float arg3, float arg4, float arg5, int arg6)
    {
        // Seven arguments, two uint, four float and one int in that order, packed at indices 0 to
        // 6.
        InvokeNative(14407213385496493629ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4, (NativeArgument)arg5, (NativeArgument)arg6 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native7871597005959418567(uint arg0, uint arg1, uint arg2, float arg3)
    {
        InvokeNative(7871597005959418567ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native5777768106456599546(uint arg0, uint arg1)
    {
        InvokeNative(5777768106456599546ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native10582059692999856518(uint arg0, uint arg1, int arg2, int arg3, float arg4, long arg5, long arg6, long arg7)
    {
        // Eight arguments spanning uint, int, float and long, with the three long values in the
        // final slots, indices 5, 6 and 7.
        InvokeNative(10582059692999856518ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4, (NativeArgument)arg5, (NativeArgument)arg6, (NativeArgument)arg7 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native5253780184047534650(uint arg0, uint arg1, long arg2, long arg3, long arg4, long arg5)
    {
        // Two uint values and then four long values make six array elements in all, indices 0 to
        // 5.
        InvokeNative(5253780184047534650ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4, (NativeArgument)arg5 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float Native18238349163695201208(uint arg0, int arg1)
    {
        // The float result is single precision, so assigning it to a double widens it exactly but
        // adds no precision.
        return InvokeNative<float>(18238349163695201208ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native6220503693384038607(uint arg0, int arg1, float arg2)
    {
        // The int and the float follow the uint at indices 1 and 2. Passing an int where the float
        // is expected still compiles through implicit int-to-float conversion, so a wrong argument
        // order here can go unnoticed.
        InvokeNative(6220503693384038607ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native2714822186310681912(uint arg0, float arg1)
    {
        InvokeNative(2714822186310681912ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1 });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void Native16096742804081549252(uint arg0, uint arg1, long arg2, long arg3)
    {
        // Two uint and two long arguments with a void result, built in a fresh NativeArgument
        // array on each call like every other wrapper here.
        InvokeNative(16096742804081549252ul, new NativeArgument[] { (NativeArgument)arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3 });
    }
}
