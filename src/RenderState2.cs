/*
 * Fixes a 480-byte render record at explicit offsets: id and version, position, scale and
 * rotation, color, four boolean states, ordering integers, dimension pairs spaced 16 bytes apart,
 * a long unbroken run of tuning floats, and a trailing handle, index, flags and two check values.
 * Several ranges between these fields are left unnamed.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack=1, Size=480)]
internal struct RenderState2
{
    [FieldOffset(0)]
    public uint Id;

    [FieldOffset(4)]
    public uint Version;

    [FieldOffset(8)]
    public float PosX;

    [FieldOffset(12)]
    public float PosY;

    [FieldOffset(16)]
    public float PosZ;

    [FieldOffset(20)]
    public float ScaleX;

    [FieldOffset(24)]
    public float ScaleY;

    [FieldOffset(28)]
    public float ScaleZ;

    /// <summary>
    /// Rotation takes four floats, X to W, one more than position and scale, filling bytes 32 to
    /// 47.
    /// </summary>
    [FieldOffset(32)]
    public float RotationX;

    [FieldOffset(36)]
    public float RotationY;

    [FieldOffset(40)]
    public float RotationZ;

    [FieldOffset(44)]
    public float RotationW;

    [FieldOffset(48)]
    public float Red;

    [FieldOffset(52)]
    public float Green;

    [FieldOffset(56)]
    public float Blue;

    [FieldOffset(60)]
    public float Alpha;

    [FieldOffset(64)]
    public float Brightness;

    [FieldOffset(68)]
    public float Contrast;

    /// <summary>
    /// The four booleans occupy consecutive offsets 72 to 75, and bytes 76 to 91 have no named
    /// field before Layer.
    /// </summary>
    [FieldOffset(72)]
    public bool IsVisible;

    [FieldOffset(73)]
    public bool IsActive;

    [FieldOffset(74)]
    public bool IsSelected;

    [FieldOffset(75)]
    public bool IsEnabled;

    /// <summary>
    /// Layer, Priority and Group are signed ints at 92, 96 and 100.
    /// </summary>
    [FieldOffset(92)]
    public int Layer;

    [FieldOffset(96)]
    public int Priority;

    [FieldOffset(100)]
    public int Group;

    /// <summary>
    /// Width at 112 stands alone, with bytes 104 to 111 and 116 to 127 unnamed around it.
    /// </summary>
    [FieldOffset(112)]
    public float Width;

    /// <summary>
    /// From here the pairs start on 16-byte steps: Height and Depth at 128, Left and Top at 144,
    /// Right and Bottom at 160, Near and Far at 176, each followed by eight unnamed bytes.
    /// </summary>
    [FieldOffset(128)]
    public float Height;

    [FieldOffset(132)]
    public float Depth;

    [FieldOffset(144)]
    public float Left;

    [FieldOffset(148)]
    public float Top;

    [FieldOffset(160)]
    public float Right;

    [FieldOffset(164)]
    public float Bottom;

    [FieldOffset(176)]
    public float Near;

    [FieldOffset(180)]
    public float Far;

    /// <summary>
    /// From Fov at 192 to Saturation at 372 the floats run back to back with no gaps, 46 values in
    /// 184 bytes.
    /// </summary>
    [FieldOffset(192)]
    public float Fov;

    [FieldOffset(196)]
    public float Aspect;

    [FieldOffset(200)]
    public float Pitch;

    [FieldOffset(204)]
    public float Yaw;

    [FieldOffset(208)]
    public float Roll;

    [FieldOffset(212)]
    public float Speed;

    [FieldOffset(216)]
    public float Acceleration;

    [FieldOffset(220)]
    public float Friction;

    [FieldOffset(224)]
    public float Mass;

    [FieldOffset(228)]
    public float Drag;

    [FieldOffset(232)]
    public float Gravity;

    [FieldOffset(236)]
    public float Elasticity;

    [FieldOffset(240)]
    public float Restitution;

    [FieldOffset(244)]
    public float Opacity;

    [FieldOffset(248)]
    public float Tint;

    [FieldOffset(252)]
    public float Intensity;

    [FieldOffset(256)]
    public float Range;

    [FieldOffset(260)]
    public float Falloff;

    [FieldOffset(264)]
    public float Bias;

    [FieldOffset(268)]
    public float Attenuation;

    [FieldOffset(272)]
    public float Sharpness;

    [FieldOffset(276)]
    public float Softness;

    [FieldOffset(280)]
    public float Blend;

    [FieldOffset(284)]
    public float Spread;

    [FieldOffset(288)]
    public float Delay;

    [FieldOffset(292)]
    public float Duration;

    [FieldOffset(296)]
    public float Timeout;

    [FieldOffset(300)]
    public float Interval;

    [FieldOffset(304)]
    public float Offset;

    [FieldOffset(308)]
    public float Phase;

    [FieldOffset(312)]
    public float Frequency;

    [FieldOffset(316)]
    public float Amplitude;

    [FieldOffset(320)]
    public float Damping;

    [FieldOffset(324)]
    public float Stiffness;

    [FieldOffset(328)]
    public float Weight;

    [FieldOffset(332)]
    public float Bulk;

    [FieldOffset(336)]
    public float Tilt;

    [FieldOffset(340)]
    public float Roughness;

    [FieldOffset(344)]
    public float Metallic;

    [FieldOffset(348)]
    public float Sheen;

    [FieldOffset(352)]
    public float Clearcoat;

    [FieldOffset(356)]
    public float Anisotropy;

    [FieldOffset(360)]
    public float Emission;

    [FieldOffset(364)]
    public float Exposure;

    [FieldOffset(368)]
    public float Gamma;

    [FieldOffset(372)]
    public float Saturation;

    /// <summary>
    /// Bytes 376 to 439 have no named field, and NativeHandle at 440 is pointer-sized.
    /// </summary>
    [FieldOffset(440)]
    public nint NativeHandle;

    /// <summary>
    /// Index and Flags are two 16-bit values sharing bytes 448 to 451.
    /// </summary>
    [FieldOffset(448)]
    public ushort Index;

    [FieldOffset(450)]
    public ushort Flags;

    /// <summary>
    /// Checksum and Crc at 456 and 460 leave bytes 452 to 455 and 464 to 479 unnamed, so the
    /// declared Size of 480 sets the total.
    /// </summary>
    [FieldOffset(456)]
    public uint Checksum;

    [FieldOffset(460)]
    public uint Crc;
}
