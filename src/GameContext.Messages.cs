using System;
using System.Runtime.InteropServices;

/// <summary>
/// The game's messages on screen: help text, subtitles and notifications, posted to the game's UI feed through
/// its natives. Each post takes two structures, how long the message stays and what it shows, with every field
/// in an 8-byte slot as the game's scripts lay them out, and gives back the feed's id of the message.
/// </summary>
internal unsafe partial class GameContext
{
    private const ulong UiFeedPostHelpText = 0x049D5C615BD38BAD;
    private const ulong UiFeedPostObjective = 0xCEDBF17EFCC0E4A4;
    private const ulong UiFeedPostFeedTicker = 0xB2920B9760F0F36B;
    private const ulong VarString = 0xFA925AC00EB830B9;

    /// <summary>How long the feed shows a message, in milliseconds; -1 until it is cleared.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x20)]
    internal struct NotificationParams
    {
        [FieldOffset(0x00)] public int Duration;
    }

    /// <summary>What a notification with a picture shows: two texts and a texture of a texture dictionary.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x40)]
    internal struct NotificationTextures
    {
        [FieldOffset(0x08)] public IntPtr TitlePtr;
        [FieldOffset(0x10)] public IntPtr TextPtr;
        [FieldOffset(0x20)] public uint TextureDictionaryHash;
        [FieldOffset(0x28)] public uint TextureNameHash;
    }

    /// <summary>What a help text, subtitle or plain notification shows: one text.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x20)]
    private struct MessageText
    {
        [FieldOffset(0x08)] public IntPtr Text;
    }

    /// <summary>Shows a help text top-left for duration milliseconds, -1 until it is hidden.</summary>
    internal uint ShowHelpText(string text, int duration) => PostMessage(UiFeedPostHelpText, text, duration);

    /// <summary>Shows a subtitle at the bottom of the screen.</summary>
    internal uint ShowSubtitle(string text, int duration) => PostMessage(UiFeedPostObjective, text, duration);

    /// <summary>Shows a notification of text alone.</summary>
    internal uint ShowNotification(string text, int duration) => PostMessage(UiFeedPostFeedTicker, text, duration);

    /// <summary>Posts a notification with a picture through the feed native with this hash.</summary>
    internal uint ShowTexturedNotification(ulong hash, NotificationParams* data, NotificationTextures* metadata)
    {
        return (uint)NativeFunctionRegistry.InvokeByHash(hash, typeof(uint), (IntPtr)data, (IntPtr)metadata, true);
    }

    /// <summary>The text goes to the feed as a literal string the game makes of it (VAR_STRING).</summary>
    private uint PostMessage(ulong hash, string text, int duration)
    {
        var data = new NotificationParams { Duration = duration };
        var message = new MessageText { Text = (IntPtr)NativeFunctionRegistry.InvokeByHash(VarString, typeof(IntPtr), 10, "LITERAL_STRING", text) };
        return (uint)NativeFunctionRegistry.InvokeByHash(hash, typeof(uint), (IntPtr)(&data), (IntPtr)(&message), true);
    }
}
