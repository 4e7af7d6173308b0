/// <summary>
/// Passes source, destination and length straight to NativeModule.DetourFunctionUnmanaged and
/// returns its result.
/// </summary>
public class DetourManaged
{
    public static unsafe ulong DetourFunction(void* sourceFunction, void* destinationFunction, uint length)
    {
        return NativeModule.DetourFunctionUnmanaged(sourceFunction, destinationFunction, length);
    }
}
