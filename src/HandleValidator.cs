using System;
using Rage;
using Rage.Exceptions;

/// <summary>
/// The guard at the start of the members of the game's objects: an object that is no longer valid raises
/// InvalidHandleableException instead of reaching the game.
/// </summary>
internal static class HandleValidator
{
    internal static void Validate(object value)
    {
        if (value == null)
            throw new ArgumentNullException(nameof(value));
        if (value is IValidatable validatable && !validatable.IsValid)
            throw new InvalidHandleableException(value);
    }

    /// <summary>
    /// Refuses a model the game does not have, and, when <paramref name="checkKind"/> is set, one that does not
    /// make a <paramref name="type"/> (a ped, a vehicle or a prop).
    /// </summary>
    internal static void EnsureModelValid(Model model, Type type, bool checkKind)
    {
        if (!model.IsValid)
            throw new ArgumentException($"The model 0x{model.Hash:X8} is not a model of the game.", nameof(model));
        if (!checkKind)
            return;
        bool matches = typeof(Ped).IsAssignableFrom(type) ? model.IsPed
            : typeof(Vehicle).IsAssignableFrom(type) ? model.IsVehicle
            : !typeof(Prop).IsAssignableFrom(type) || model.IsProp;
        if (!matches)
            throw new ArgumentException($"The model 0x{model.Hash:X8} does not make a {type.Name}.", nameof(model));
    }
}
