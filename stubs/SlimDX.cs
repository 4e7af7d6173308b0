// Stand-in for SlimDX, the Direct3D 9 and 11 wrapper library, which is not available here. The hook names these
// types (SlimDxRenderer keeps fields of them, GameConsole and Hooking_Functions import the namespaces) but calls
// none of their members, so each is an empty type. There is no device: drawing goes through the D3DHook stand-in.
namespace SlimDX.Direct3D9
{
    /// <summary>A Direct3D 9 device.</summary>
    public class Device
    {
    }
}

namespace SlimDX.Direct3D11
{
    public class Device
    {
    }

    public class Effect
    {
    }

    public class InputLayout
    {
    }

    public class PixelShader
    {
    }

    public class SamplerState
    {
    }

    public class ShaderResourceView
    {
    }

    public class VertexShader
    {
    }

    public enum FillMode
    {
    }
}
