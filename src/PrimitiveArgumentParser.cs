/*
 * Converts a console argument to a primitive or parseable type. IntPtr is read as a decimal long.
 * For integer types, a "0x" prefix is rewritten to decimal before Convert.ChangeType runs. If that
 * throws, the code uses reflection to find a static Parse(string) returning the target type. If
 * none exists, it throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime;

using Rage.ConsoleCommands;

/// <summary>
/// Parses a <see cref="ConsoleCommand"/> argument into a generic object.
/// </summary>
class PrimitiveArgumentParser : ConsoleCommandArgumentParser {
    public PrimitiveArgumentParser(Type type) : base(type)
    {
    }

    /// <summary>
    /// examines a string hexadecimal value
    /// </summary>
    public override object Parse(string argument)
    {
        if (TargetType == typeof(IntPtr)) {
            // No hex prefix is handled here, so "0x10" for IntPtr fails in long.Parse.
            return (IntPtr)long.Parse(argument);
        } else {
            const string hexStart = "0x";

            Type type = TargetType;
            try {

                if (argument != null) {
                    switch (Type.GetTypeCode(type)) {
                        case TypeCode.SByte:
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.UInt32:
                        case TypeCode.Byte:
                            // If the hex digits do not parse, TryParse leaves result at 0, so the
                            // argument becomes "0". For example, "0x1F" becomes "31".
                            if (argument.StartsWith(hexStart)) {
                                argument = argument.Substring(hexStart.Length);
                                Int64.TryParse(argument, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Int64 result);
                                argument = result.ToString();
                            }
                            break;
                        // UInt64 is parsed unsigned so values above long.MaxValue survive. For
                        // example, "0xFFFFFFFFFFFFFFFF" becomes "18446744073709551615".
                        case TypeCode.UInt64:
                            if (argument.StartsWith(hexStart)) {
                                argument = argument.Substring(hexStart.Length);
                                UInt64.TryParse(argument, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out UInt64 result);
                                argument = result.ToString();
                            }
                            break;
                    }
                }

                return Convert.ChangeType(argument, type);
            } catch {
                // The first matching public or non-public Parse(string) wins. It receives the
                // argument after any hex rewriting, and its exceptions propagate wrapped in
                // TargetInvocationException.
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)) {
                    if (method.Name != "Parse") continue;
                    if (method.ReturnType != type) continue;
                    var parameters = method.GetParameters();
                    if (parameters.Length != 1) continue;
                    if (parameters[0].ParameterType != typeof(string)) continue;
                    return method.Invoke(null, new object[] { argument });
                }
            }
            throw new NotSupportedException();
        }
    }
}
