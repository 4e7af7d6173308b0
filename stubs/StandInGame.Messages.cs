// Stand-in for the game's messages on screen and its texts. Scripts post help texts, subtitles and notifications
// to the game's UI feed with two structures, how long the message shows (+0 its milliseconds, -1 until cleared)
// and what it shows (+0x08 its text, or a notification's title, +0x10 a notification's text, +0x20 and +0x28 the
// hashes of its texture dictionary and texture); the game would show them, the stand-in records them, for the host
// program and the tests to read. A new help text takes the place of the one shown. Also the game's language, its
// text labels and achievements (as the host sets them), and the texture dictionaries it streams, at once when
// asked. State in the host AppDomain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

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
        public string Text, Title;
        public uint TextureDictionary, Texture;
        public int Duration;
        public uint Shown;
        public bool Removed;
    }

    private readonly List<FeedMessage> feed = new List<FeedMessage>();
    private readonly Dictionary<uint, string> labels = new Dictionary<uint, string>();
    private readonly Dictionary<int, int> achievementProgress = new Dictionary<int, int>();
    private readonly HashSet<int> achievementsPassed = new HashSet<int>();
    private readonly HashSet<uint> textureDictionaries = new HashSet<uint>();
    private uint nextFeedMessage = 1;

    /// <summary>The game's language, numbered as GameLanguage: 0 English.</summary>
    public int Language { get; set; }

    /// <summary>Every message posted, in order.</summary>
    public FeedMessage[] Messages
    {
        get
        {
            lock (feed)
                return feed.ToArray();
        }
    }

    /// <summary>The messages on screen now: not cleared, and posted less than their duration ago.</summary>
    public FeedMessage[] VisibleMessages
    {
        get
        {
            lock (feed)
                return feed.Where(m => !m.Removed && (m.Duration < 0 || GameTime - m.Shown < (uint)m.Duration)).ToArray();
        }
    }

    /// <summary>Gives a text label of the game its text.</summary>
    public void SetLabel(string label, string text) => labels[StandInNatives.Joaat(label)] = text;

    /// <summary>Sets how far the player is with an achievement, by the game's number for it.</summary>
    public void SetAchievement(int achievement, int progress, bool passed)
    {
        achievementProgress[achievement] = progress;
        if (passed)
            achievementsPassed.Add(achievement);
        else
            achievementsPassed.Remove(achievement);
    }

    private void Post(NativeCall call, FeedKind kind)
    {
        var message = new FeedMessage { Id = nextFeedMessage++, Kind = kind, Duration = *(int*)call.Pointer(0), Shown = GameTime };
        var data = (byte*)call.Pointer(1);
        if (kind == FeedKind.Toast)
        {
            message.Title = StandInNatives.Utf8(*(byte**)(data + 0x08));
            message.Text = StandInNatives.Utf8(*(byte**)(data + 0x10));
            message.TextureDictionary = *(uint*)(data + 0x20);
            message.Texture = *(uint*)(data + 0x28);
        }
        else
        {
            message.Text = StandInNatives.Utf8(*(byte**)(data + 0x08));
        }
        lock (feed)
        {
            if (kind == FeedKind.Help)
                ClearHelp();
            feed.Add(message);
        }
        call.Return(message.Id);
    }

    private void ClearHelp()
    {
        foreach (FeedMessage help in feed.Where(m => m.Kind == FeedKind.Help))
            help.Removed = true;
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
        lock (feed)
            ClearHelp();
    }

    /// <summary>Clears the message with the feed's id of argument 0, at once or as it fades (argument 1).</summary>
    [Native(0x2F901291EF177B02)]
    private void UiFeedClearMessage(NativeCall call)
    {
        lock (feed)
        {
            foreach (FeedMessage message in feed.Where(m => m.Id == call.UInt(0)))
                message.Removed = true;
        }
    }

    [Native(0x2BDD44CC428A7EAE)]
    private void GetCurrentLanguage(NativeCall call) => call.Return(Language);

    /// <summary>A label's text; "NULL" for a label the game has no text for, as the game answers.</summary>
    [Native(0x7B5280EBA9840C72)]
    private void GetLabelText(NativeCall call) =>
        call.Return(labels.TryGetValue(StandInNatives.Joaat(call.String(0) ?? string.Empty), out string text) ? text : "NULL");

    [Native(0xBD5DD5EAE2B6CE14)]
    private void GetStringFromHashKey(NativeCall call) => call.Return(labels.TryGetValue(call.UInt(0), out string text) ? text : "NULL");

    [Native(0x1C186837D0619335)]
    private void GetAchievementProgress(NativeCall call) => call.Return(achievementProgress.TryGetValue(call.Int(0), out int progress) ? progress : 0);

    [Native(0x867365E111A3B6EB)]
    private void HasAchievementBeenPassed(NativeCall call) => call.Return(achievementsPassed.Contains(call.Int(0)));

    [Native(0xC1BA29DF5631B0F8)]
    private void RequestStreamedTextureDict(NativeCall call) => textureDictionaries.Add(StandInNatives.Joaat(call.String(0) ?? string.Empty));

    [Native(0x54D6900929CCF162)]
    private void HasStreamedTextureDictLoaded(NativeCall call) => call.Return(textureDictionaries.Contains(StandInNatives.Joaat(call.String(0) ?? string.Empty)));

    [Native(0x4ACA10A91F66F1E2)]
    private void SetStreamedTextureDictAsNoLongerNeeded(NativeCall call) => textureDictionaries.Remove(StandInNatives.Joaat(call.String(0) ?? string.Empty));
}
