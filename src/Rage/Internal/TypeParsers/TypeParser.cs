using System.Windows.Forms;

namespace Rage.Internal.TypeParsers
{
    /// <summary>
    /// Names of the parameter types the console knows, in the form ConsoleParameter.ParameterTypeName
    /// gives them (the type's full name), so usage lines can compare against them.
    /// </summary>
    internal static class TypeParser
    {
        internal static readonly string TYPENAME_CHAR = typeof(char).FullName;
        internal static readonly string TYPENAME_INT32 = typeof(int).FullName;
        internal static readonly string TYPENAME_UINT32 = typeof(uint).FullName;
        internal static readonly string TYPENAME_SINGLE = typeof(float).FullName;
        internal static readonly string TYPENAME_DOUBLE = typeof(double).FullName;
        internal static readonly string TYPENAME_STRING = typeof(string).FullName;
        internal static readonly string TYPENAME_KEYS = typeof(Keys).FullName;
        internal static readonly string TYPENAME_NULLABLE_KEYS = typeof(Keys?).FullName;
        internal static readonly string TYPENAME_KEYSARRAY = typeof(Keys[]).FullName;
        internal static readonly string TYPENAME_NULLABLE_KEYSARRAY = typeof(Keys?[]).FullName;

        /// <summary>
        /// Types this build does not have keep the name they would have; no parameter carries them,
        /// so they never match.
        /// </summary>
        internal const string TYPENAME_KEYBOARDKEY = "Rage.KeyboardKey";
        internal const string TYPENAME_NULLABLE_KEYBOARDKEY = "Rage.KeyboardKey?";
        internal const string TYPENAME_KEYBOARDMODIFIER = "Rage.KeyboardModifier";
        internal const string TYPENAME_NULLABLE_KEYBOARDMODIFIER = "Rage.KeyboardModifier?";
        internal const string TYPENAME_KEYSCOMBINATION = "Rage.KeysCombination";
        internal const string TYPENAME_GTAKEYPAIR = "Rage.GtaKeyPair";
    }
}
