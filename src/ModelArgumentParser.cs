using System;
using System.Globalization;

using Rage;
using Rage.ConsoleCommands;

/// <summary>
/// Parses a <see cref="ConsoleCommand"/> argument into a <see cref="Model"/>.
/// </summary>
sealed class ModelArgumentParser : ConsoleCommandArgumentParser {
    public ModelArgumentParser(Type type) : base(type)
    {
    }

    /// <summary>
    /// Converts the argument to a model, either from a numeric hash or from a model name.
    /// </summary>
    public override object Parse(string arg)
    {
        NumberStyles style = NumberStyles.None;
        if (arg.StartsWith("0x")) {
            arg = arg.Substring("0x".Length);
            style = NumberStyles.HexNumber;
        }

        // A name is hashed when the argument is not a number, so "0xZZ" is hashed as "ZZ" because
        // the prefix is already gone.
        if (!uint.TryParse(arg, style, CultureInfo.InvariantCulture, out uint hash)) {
            hash = Game.GetHashKey(arg);
        }

        return new Model(hash);
    }
}
