/*
 * Maps a fixed 520-byte block as named float, vector, pointer and small-integer fields at
 * hard-coded byte offsets, so the bytes can be read or written in place through a pointer or as a
 * by-value copy. Because every offset is given explicitly, the gaps between fields stay unnamed
 * but still count toward the size. The tail from offset 496 to 512 works as a union: at each byte
 * offset, eight fields of different types share the same storage, so writing through one view
 * changes what the others read.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Explicit layout places each field at its FieldOffset and ignores declaration order. Size = 520
/// sets the total length. Bytes that no field covers, such as 4 to 11, are still part of the struct
/// and are zeroed by default initialization, but no named field can reach them.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack=1, Size=520)]
unsafe struct PackedRecord2
{
    /// <summary>
    /// Each float takes four bytes, so FloatAt0 ends at byte 3. Bytes 4 to 11 and 16 to 23 are
    /// gaps. Before moving or adding a field, check that it does not land inside a neighbour.
    /// </summary>
    [FieldOffset(0)] public float FloatAt0;
    [FieldOffset(12)] public float FloatAt12;
    [FieldOffset(24)] public float FloatAt24;
    /// <summary>
    /// From 24 to 44 the floats are packed with no gaps, each offset four more than the last.
    /// FloatAt44 ends at byte 47, just before Vector3At48.
    /// </summary>
    [FieldOffset(28)] public float FloatAt28;
    [FieldOffset(32)] public float FloatAt32;
    [FieldOffset(36)] public float FloatAt36;
    [FieldOffset(40)] public float FloatAt40;
    [FieldOffset(44)] public float FloatAt44;
    /// <summary>
    /// How many bytes a MemoryVector covers depends on that type's own layout. FloatAt60 starts 12
    /// bytes after this field, so a vector wider than 12 bytes would share bytes with FloatAt60.
    /// </summary>
    [FieldOffset(48)] public MemoryVector Vector3At48;
    [FieldOffset(60)] public float FloatAt60;
    [FieldOffset(64)] public MemoryVector Vector3At64;
    [FieldOffset(80)] public MemoryVector Vector3At80;
    [FieldOffset(96)] public MemoryVector Vector3At96;
    /// <summary>
    /// FloatAt112 and FloatAt120 leave four-byte gaps at 116 to 119 and 124 to 127, before the
    /// vector at 128.
    /// </summary>
    [FieldOffset(112)] public float FloatAt112;
    [FieldOffset(120)] public float FloatAt120;
    /// <summary>
    /// The vectors from 128 onward are 32 bytes apart, while those from 64 to 96 are 16 bytes
    /// apart. The offsets set this spacing; the size of MemoryVector does not.
    /// </summary>
    [FieldOffset(128)] public MemoryVector Vector3At128;
    [FieldOffset(160)] public MemoryVector Vector3At160;
    [FieldOffset(192)] public MemoryVector Vector3At192;
    /// <summary>
    /// The stretches before FloatAt232 and FloatAt256 have no named field. Exactly which bytes are
    /// free depends on how wide a MemoryVector is.
    /// </summary>
    [FieldOffset(232)] public float FloatAt232;
    [FieldOffset(256)] public float FloatAt256;
    /// <summary>
    /// UShortAt264 covers only bytes 264 and 265. Bytes 266 to 271 are unnamed, up to FloatAt272.
    /// </summary>
    [FieldOffset(264)] public unsafe ushort UShortAt264;
    [FieldOffset(272)] public float FloatAt272;
    [FieldOffset(276)] public float FloatAt276;
    [FieldOffset(280)] public float FloatAt280;
    /// <summary>
    /// A pointer field takes the process pointer size. With 8-byte pointers, the two fields fill
    /// bytes 288 to 303 exactly, so FloatAt304 follows with no gap. With 4-byte pointers, bytes 292
    /// to 295 and 300 to 303 are left unnamed. Copying the struct copies only the addresses, not
    /// the data they point to.
    /// </summary>
    [FieldOffset(288)] public unsafe TransformData* TextureHandleAt288;
    [FieldOffset(296)] public unsafe ActorRecord* BufferHandleAt296;
    /// <summary>
    /// FloatAt304 to FloatAt328 are seven floats with no gaps, ending at byte 331. Bytes 332 to 343
    /// have no field.
    /// </summary>
    [FieldOffset(304)] public float FloatAt304;
    [FieldOffset(308)] public float FloatAt308;
    [FieldOffset(312)] public float FloatAt312;
    [FieldOffset(316)] public float FloatAt316;
    [FieldOffset(320)] public float FloatAt320;
    [FieldOffset(324)] public float FloatAt324;
    [FieldOffset(328)] public float FloatAt328;
    /// <summary>
    /// Every four-byte slot from 344 to 444 is named, giving 26 floats in a row that end at byte
    /// 447.
    /// </summary>
    [FieldOffset(344)] public float FloatAt344;
    [FieldOffset(348)] public float FloatAt348;
    [FieldOffset(352)] public float FloatAt352;
    [FieldOffset(356)] public float FloatAt356;
    [FieldOffset(360)] public float FloatAt360;
    [FieldOffset(364)] public float FloatAt364;
    [FieldOffset(368)] public float FloatAt368;
    [FieldOffset(372)] public float FloatAt372;
    [FieldOffset(376)] public float FloatAt376;
    [FieldOffset(380)] public float FloatAt380;
    [FieldOffset(384)] public float FloatAt384;
    [FieldOffset(388)] public float FloatAt388;
    [FieldOffset(392)] public float FloatAt392;
    [FieldOffset(396)] public float FloatAt396;
    [FieldOffset(400)] public float FloatAt400;
    [FieldOffset(404)] public float FloatAt404;
    [FieldOffset(408)] public float FloatAt408;
    [FieldOffset(412)] public float FloatAt412;
    [FieldOffset(416)] public float FloatAt416;
    [FieldOffset(420)] public float FloatAt420;
    [FieldOffset(424)] public float FloatAt424;
    [FieldOffset(428)] public float FloatAt428;
    [FieldOffset(432)] public float FloatAt432;
    [FieldOffset(436)] public float FloatAt436;
    [FieldOffset(440)] public float FloatAt440;
    [FieldOffset(444)] public float FloatAt444;
    /// <summary>
    /// Bytes 448 to 459 are unnamed. FloatAt460 to FloatAt468 run with no gaps and end at byte 471.
    /// Bytes 472 to 479 are then skipped.
    /// </summary>
    [FieldOffset(460)] public float FloatAt460;
    [FieldOffset(464)] public float FloatAt464;
    [FieldOffset(468)] public float FloatAt468;
    /// <summary>
    /// FloatAt480 to FloatAt492 run with no gaps and end at byte 495, right before the shared slots
    /// start at 496.
    /// </summary>
    [FieldOffset(480)] public float FloatAt480;
    [FieldOffset(484)] public float FloatAt484;
    [FieldOffset(488)] public float FloatAt488;
    [FieldOffset(492)] public float FloatAt492;
    /// <summary>
    /// The eight fields A to H at one offset all start at the same byte, so only one of them holds
    /// a meaningful value at a time. For example, writing Slot496A changes what Slot496B to
    /// Slot496H read from byte 496 onward.
    /// </summary>
    [FieldOffset(496)] public ColorChannel Slot496A;
    [FieldOffset(496)] public AlphaChannel Slot496B;
    [FieldOffset(496)] public DepthChannel Slot496C;
    [FieldOffset(496)] public OverlayRecord Slot496D;
    [FieldOffset(496)] public Channel Slot496E;
    [FieldOffset(496)] public AudioState Slot496F;
    [FieldOffset(496)] public DescriptorE Slot496G;
    [FieldOffset(496)] public DescriptorF Slot496H;
    /// <summary>
    /// Slots start one byte apart. Any view wider than one byte therefore also overlaps the slots
    /// at the following offsets: a two-byte value at 496 shares byte 497 with every Slot497 field.
    /// </summary>
    [FieldOffset(497)] public ColorChannel Slot497A;
    [FieldOffset(497)] public AlphaChannel Slot497B;
    [FieldOffset(497)] public DepthChannel Slot497C;
    [FieldOffset(497)] public OverlayRecord Slot497D;
    [FieldOffset(497)] public Channel Slot497E;
    [FieldOffset(497)] public AudioState Slot497F;
    [FieldOffset(497)] public DescriptorE Slot497G;
    [FieldOffset(497)] public DescriptorF Slot497H;
    [FieldOffset(498)] public ColorChannel Slot498A;
    [FieldOffset(498)] public AlphaChannel Slot498B;
    [FieldOffset(498)] public DepthChannel Slot498C;
    [FieldOffset(498)] public OverlayRecord Slot498D;
    [FieldOffset(498)] public Channel Slot498E;
    [FieldOffset(498)] public AudioState Slot498F;
    [FieldOffset(498)] public DescriptorE Slot498G;
    [FieldOffset(498)] public DescriptorF Slot498H;
    [FieldOffset(499)] public ColorChannel Slot499A;
    [FieldOffset(499)] public AlphaChannel Slot499B;
    [FieldOffset(499)] public DepthChannel Slot499C;
    [FieldOffset(499)] public OverlayRecord Slot499D;
    [FieldOffset(499)] public Channel Slot499E;
    [FieldOffset(499)] public AudioState Slot499F;
    [FieldOffset(499)] public DescriptorE Slot499G;
    [FieldOffset(499)] public DescriptorF Slot499H;
    /// <summary>
    /// Writing a field here can change how a wider view that started at an earlier offset, such as
    /// a Slot496 field, reads the same bytes.
    /// </summary>
    [FieldOffset(500)] public ColorChannel Slot500A;
    [FieldOffset(500)] public AlphaChannel Slot500B;
    [FieldOffset(500)] public DepthChannel Slot500C;
    [FieldOffset(500)] public OverlayRecord Slot500D;
    [FieldOffset(500)] public Channel Slot500E;
    [FieldOffset(500)] public AudioState Slot500F;
    [FieldOffset(500)] public DescriptorE Slot500G;
    [FieldOffset(500)] public DescriptorF Slot500H;
    [FieldOffset(501)] public ColorChannel Slot501A;
    [FieldOffset(501)] public AlphaChannel Slot501B;
    [FieldOffset(501)] public DepthChannel Slot501C;
    [FieldOffset(501)] public OverlayRecord Slot501D;
    [FieldOffset(501)] public Channel Slot501E;
    [FieldOffset(501)] public AudioState Slot501F;
    [FieldOffset(501)] public DescriptorE Slot501G;
    [FieldOffset(501)] public DescriptorF Slot501H;
    [FieldOffset(502)] public ColorChannel Slot502A;
    [FieldOffset(502)] public AlphaChannel Slot502B;
    [FieldOffset(502)] public DepthChannel Slot502C;
    [FieldOffset(502)] public OverlayRecord Slot502D;
    [FieldOffset(502)] public Channel Slot502E;
    [FieldOffset(502)] public AudioState Slot502F;
    [FieldOffset(502)] public DescriptorE Slot502G;
    [FieldOffset(502)] public DescriptorF Slot502H;
    [FieldOffset(503)] public ColorChannel Slot503A;
    [FieldOffset(503)] public AlphaChannel Slot503B;
    [FieldOffset(503)] public DepthChannel Slot503C;
    [FieldOffset(503)] public OverlayRecord Slot503D;
    [FieldOffset(503)] public Channel Slot503E;
    [FieldOffset(503)] public AudioState Slot503F;
    [FieldOffset(503)] public DescriptorE Slot503G;
    [FieldOffset(503)] public DescriptorF Slot503H;
    [FieldOffset(504)] public ColorChannel Slot504A;
    [FieldOffset(504)] public AlphaChannel Slot504B;
    [FieldOffset(504)] public DepthChannel Slot504C;
    [FieldOffset(504)] public OverlayRecord Slot504D;
    [FieldOffset(504)] public Channel Slot504E;
    [FieldOffset(504)] public AudioState Slot504F;
    [FieldOffset(504)] public DescriptorE Slot504G;
    [FieldOffset(504)] public DescriptorF Slot504H;
    [FieldOffset(505)] public ColorChannel Slot505A;
    [FieldOffset(505)] public AlphaChannel Slot505B;
    [FieldOffset(505)] public DepthChannel Slot505C;
    [FieldOffset(505)] public OverlayRecord Slot505D;
    [FieldOffset(505)] public Channel Slot505E;
    [FieldOffset(505)] public AudioState Slot505F;
    [FieldOffset(505)] public DescriptorE Slot505G;
    [FieldOffset(505)] public DescriptorF Slot505H;
    [FieldOffset(506)] public ColorChannel Slot506A;
    [FieldOffset(506)] public AlphaChannel Slot506B;
    [FieldOffset(506)] public DepthChannel Slot506C;
    [FieldOffset(506)] public OverlayRecord Slot506D;
    [FieldOffset(506)] public Channel Slot506E;
    [FieldOffset(506)] public AudioState Slot506F;
    [FieldOffset(506)] public DescriptorE Slot506G;
    [FieldOffset(506)] public DescriptorF Slot506H;
    [FieldOffset(507)] public ColorChannel Slot507A;
    [FieldOffset(507)] public AlphaChannel Slot507B;
    [FieldOffset(507)] public DepthChannel Slot507C;
    [FieldOffset(507)] public OverlayRecord Slot507D;
    [FieldOffset(507)] public Channel Slot507E;
    [FieldOffset(507)] public AudioState Slot507F;
    [FieldOffset(507)] public DescriptorE Slot507G;
    [FieldOffset(507)] public DescriptorF Slot507H;
    [FieldOffset(508)] public ColorChannel Slot508A;
    [FieldOffset(508)] public AlphaChannel Slot508B;
    [FieldOffset(508)] public DepthChannel Slot508C;
    [FieldOffset(508)] public OverlayRecord Slot508D;
    [FieldOffset(508)] public Channel Slot508E;
    [FieldOffset(508)] public AudioState Slot508F;
    [FieldOffset(508)] public DescriptorE Slot508G;
    [FieldOffset(508)] public DescriptorF Slot508H;
    [FieldOffset(509)] public ColorChannel Slot509A;
    [FieldOffset(509)] public AlphaChannel Slot509B;
    [FieldOffset(509)] public DepthChannel Slot509C;
    [FieldOffset(509)] public OverlayRecord Slot509D;
    [FieldOffset(509)] public Channel Slot509E;
    [FieldOffset(509)] public AudioState Slot509F;
    [FieldOffset(509)] public DescriptorE Slot509G;
    [FieldOffset(509)] public DescriptorF Slot509H;
    [FieldOffset(510)] public ColorChannel Slot510A;
    [FieldOffset(510)] public AlphaChannel Slot510B;
    [FieldOffset(510)] public DepthChannel Slot510C;
    [FieldOffset(510)] public OverlayRecord Slot510D;
    [FieldOffset(510)] public Channel Slot510E;
    [FieldOffset(510)] public AudioState Slot510F;
    [FieldOffset(510)] public DescriptorE Slot510G;
    [FieldOffset(510)] public DescriptorF Slot510H;
    [FieldOffset(511)] public ColorChannel Slot511A;
    [FieldOffset(511)] public AlphaChannel Slot511B;
    [FieldOffset(511)] public DepthChannel Slot511C;
    [FieldOffset(511)] public OverlayRecord Slot511D;
    [FieldOffset(511)] public Channel Slot511E;
    [FieldOffset(511)] public AudioState Slot511F;
    [FieldOffset(511)] public DescriptorE Slot511G;
    [FieldOffset(511)] public DescriptorF Slot511H;
    /// <summary>
    /// Offset 512 is the last shared slot. A view there that is wider than four bytes would spill
    /// into FloatAt516.
    /// </summary>
    [FieldOffset(512)] public ColorChannel Slot512A;
    [FieldOffset(512)] public AlphaChannel Slot512B;
    [FieldOffset(512)] public DepthChannel Slot512C;
    [FieldOffset(512)] public OverlayRecord Slot512D;
    [FieldOffset(512)] public Channel Slot512E;
    [FieldOffset(512)] public AudioState Slot512F;
    [FieldOffset(512)] public DescriptorE Slot512G;
    [FieldOffset(512)] public DescriptorF Slot512H;
    /// <summary>
    /// FloatAt516 covers bytes 516 to 519 (516 + 4 = 520). The named fields therefore end exactly
    /// at the declared Size, and nothing grows the struct past 520.
    /// </summary>
    [FieldOffset(516)] public float FloatAt516;
}
