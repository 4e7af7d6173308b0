/*
 * Parses a console argument into the target enum type. A name defined exactly as typed goes
 * straight to Enum.Parse. Otherwise a "0x" prefix is first rewritten from hex to a decimal string,
 * and Enum.Parse then accepts names in any case, comma-separated names or numbers.
 */
using System;
using System.Globalization;

using Rage.ConsoleCommands;

/// <summary>
/// Parses a <see cref="ConsoleCommand"/> argument into an <see cref="Enum"/>
/// </summary>
sealed class EnumArgumentParser : ConsoleCommandArgumentParser {
    public EnumArgumentParser(Type type) : base(type)
    {
    }

    public override object Parse(string argument)
    {
        // IsDefined matches names case-sensitively, so "red" for a member Red takes the else
        // branch, where Enum.Parse with ignoreCase still accepts it.
        if (Enum.IsDefined(TargetType, argument)) {
            return Enum.Parse(TargetType, argument, true);
        } else {
            if (argument.StartsWith("0x")) {
                argument = argument.Substring("0x".Length);
                Type underlyingType = Enum.GetUnderlyingType(TargetType);
                // Unsigned underlying types go through ulong so large values fit. For example,
                // "0xFFFFFFFF" on a uint enum becomes "4294967295".
                bool unsigned = false;
                if (underlyingType == typeof(uint)) {
                    unsigned = true;
                } else if (underlyingType == typeof(ushort)) {
                    unsigned = true;
                } else if (underlyingType == typeof(ulong)) {
                    unsigned = true;
                } else if (underlyingType == typeof(byte)) {
                    unsigned = true;
                }
                if (unsigned) {
                    argument = ulong.Parse(argument, NumberStyles.HexNumber).ToString();
                } else {
                    argument = long.Parse(argument, NumberStyles.HexNumber).ToString();
                }
            }

            return Enum.Parse(TargetType, argument, true);
        }
    }
}
