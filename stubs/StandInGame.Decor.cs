// Stand-in for the game's decorator natives: named values, each a bool, an int or a float, kept on an entity of
// the stand-in's world (StandInGame.World.cs), so a deleted entity takes its decorators with it. A decorator read
// as another type than it was set, or never set, gives 0; a handle the world does not know keeps none.
public sealed partial class StandInGame
{
    private void SetDecorator(NativeCall call, object value)
    {
        WorldEntity entity = Entity(call, 0);
        if (entity != null)
            entity.Decorators[call.String(1)] = value;
        call.Return(entity != null);
    }

    private object Decorator(NativeCall call)
    {
        object value = null;
        Entity(call, 0)?.Decorators.TryGetValue(call.String(1), out value);
        return value;
    }

    [Native(0x6B1E8E2ED1335B71)]
    private void DecorSetBool(NativeCall call) => SetDecorator(call, call.Bool(2));

    [Native(0x0CE3AA5E1CA19E10)]
    private void DecorSetInt(NativeCall call) => SetDecorator(call, call.Int(2));

    [Native(0x238F8B0C1C7FE834)]
    private void DecorSetFloat(NativeCall call) => SetDecorator(call, call.Float(2));

    [Native(0xDACE671663F2F5DB)]
    private void DecorGetBool(NativeCall call) => call.Return(Decorator(call) is bool value && value);

    [Native(0xA06C969B02A97298)]
    private void DecorGetInt(NativeCall call) => call.Return(Decorator(call) is int value ? value : 0);

    [Native(0xE5FF70CD842CA9D4)]
    private void DecorGetFloat(NativeCall call) => call.Return(Decorator(call) is float value ? value : 0f);

    [Native(0x05661B80A8C9165F)]
    private void DecorExistOn(NativeCall call) => call.Return(Decorator(call) != null);

    [Native(0x00EE9F297C738720)]
    private void DecorRemove(NativeCall call) => call.Return(Entity(call, 0)?.Decorators.Remove(call.String(1)) == true);
}
