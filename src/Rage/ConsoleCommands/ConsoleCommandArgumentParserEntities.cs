namespace Rage.ConsoleCommands {
    using System;
    using System.Globalization;

    /// <summary>
    /// Parses a <see cref="ConsoleCommand"/> argument handle into an <see cref="Entity"/>.
    /// </summary>
    public sealed class ConsoleCommandArgumentParserEntities : ConsoleCommandArgumentParser {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleCommandArgumentParserEntities"/> class.
        /// </summary>
        /// <param name="type">The type which this parser targets.</param>
        public ConsoleCommandArgumentParserEntities(Type type) : base(type)
        {
        }

        /// <summary>
        /// Convert the specified argument to the proper type for this parser.
        /// </summary>
        /// <param name="argument">The argument to convert.</param>
        public override object Parse(string argument)
        {
            NumberStyles style = NumberStyles.None;
            // The "0x" prefix is lower case only, so "0X1F" fails to parse.
            if (argument.StartsWith("0x")) {
                argument = argument.Substring("0x".Length);
                style = NumberStyles.HexNumber;
            }
            // With NumberStyles.None only plain digits are accepted, so no sign and no surrounding
            // spaces; "0x1F" gives handle 31.
            uint handle = uint.Parse(argument, style, CultureInfo.InvariantCulture);
            if (TargetType == typeof(Ped)) {
                return World.GetPedByHandle(handle);
            } else if (TargetType == typeof(Vehicle)) {
                return World.GetVehicleByHandle(handle);
            } else if (TargetType == typeof(Prop)) {
                return World.GetPropByHandle(handle);
            } else {
                // Any target type other than Ped, Vehicle or Prop is looked up as a plain Entity.
                return World.GetEntityByHandle<Entity>(handle);
            }
        }
    }
}
