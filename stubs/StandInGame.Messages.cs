// Stand-in for the game's messages on screen and its texts. Scripts post help texts, subtitles and notifications
// to the game's UI feed with two structures, how long the message shows and what it shows (+0x08 its text, or a
// toast's title, +0x10 a toast's text); the game would show them, the stand-in records their kinds, texts and a
// toast's title, for the host program and the tests to read. Also the game's language (English), its text labels
// (none has a text) and achievements (none reached), and the texture dictionaries it streams, at once when asked.
// State in the host AppDomain.
using System.Collections.Generic;

public sealed unsafe partial class StandInGame
{
    public enum FeedKind
    {
        Help,
        Subtitle,
        Notification,
        Toast,
    }

    /// <summary>A message a script posted to the feed.</summary>
    public sealed class FeedMessage
    {
        public uint Id;
        public FeedKind Kind;
        public string Text;

        /// <summary>A toast's title; none for other kinds.</summary>
        public string Title;
    }

    private readonly List<FeedMessage> feed = new List<FeedMessage>();
    private readonly HashSet<uint> textureDictionaries = new HashSet<uint>();
    private uint nextFeedMessage = 1;

    /// <summary>Every message posted, in order.</summary>
    public FeedMessage[] Messages
    {
        get
        {
            lock (feed)
                return feed.ToArray();
        }
    }

    private void Post(NativeCall call, FeedKind kind)
    {
        var data = (byte*)call.Pointer(1);
        var message = new FeedMessage { Id = nextFeedMessage++, Kind = kind, Text = StandInNatives.Utf8(*(byte**)(data + (kind == FeedKind.Toast ? 0x10 : 0x08))) };
        if (kind == FeedKind.Toast)
            message.Title = StandInNatives.Utf8(*(byte**)(data + 0x08));
        lock (feed)
            feed.Add(message);
        call.Return(message.Id);
    }

    [Native(0x049D5C615BD38BAD)]
    private void UiFeedPostHelpText(NativeCall call) => Post(call, FeedKind.Help);

    [Native(0xCEDBF17EFCC0E4A4)]
    private void UiFeedPostObjective(NativeCall call) => Post(call, FeedKind.Subtitle);

    [Native(0xB2920B9760F0F36B)]
    private void UiFeedPostFeedTicker(NativeCall call) => Post(call, FeedKind.Notification);

    [Native(0x26E87218390E6729)]
    private void UiFeedPostSampleToast(NativeCall call) => Post(call, FeedKind.Toast);

    [Native(0x6178F68A87A4D3A0)]
    private void UiFeedClearHelpTextFeed(NativeCall call)
    {
    }

    [Native(0x2F901291EF177B02)]
    private void UiFeedClearMessage(NativeCall call)
    {
    }

    /// <summary>The game's language, numbered as GameLanguage: 0 English.</summary>
    [Native(0x2BDD44CC428A7EAE)]
    private void GetCurrentLanguage(NativeCall call) => call.Return(0);

    /// <summary>A label's text; "NULL" for a label the game has no text for, as the game answers.</summary>
    [Native(0x7B5280EBA9840C72)]
    private void GetLabelText(NativeCall call) => call.Return("NULL");

    [Native(0xBD5DD5EAE2B6CE14)]
    private void GetStringFromHashKey(NativeCall call) => call.Return("NULL");

    [Native(0x1C186837D0619335)]
    private void GetAchievementProgress(NativeCall call) => call.Return(0);

    [Native(0x867365E111A3B6EB)]
    private void HasAchievementBeenPassed(NativeCall call) => call.Return(false);

    [Native(0xC1BA29DF5631B0F8)]
    private void RequestStreamedTextureDict(NativeCall call) => textureDictionaries.Add(StandInNatives.Joaat(call.String(0) ?? string.Empty));

    [Native(0x54D6900929CCF162)]
    private void HasStreamedTextureDictLoaded(NativeCall call) => call.Return(textureDictionaries.Contains(StandInNatives.Joaat(call.String(0) ?? string.Empty)));

    [Native(0x4ACA10A91F66F1E2)]
    private void SetStreamedTextureDictAsNoLongerNeeded(NativeCall call) => textureDictionaries.Remove(StandInNatives.Joaat(call.String(0) ?? string.Empty));
}
