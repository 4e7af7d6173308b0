// Stand-in for the game: its time of day, screen fade, pause, time scale and frame natives, and its hash
// function. State in the host AppDomain; the clock advances with game time, one game minute per two seconds, as
// the game's does, and moves the weather on (StandInGame.Weather.cs).
public sealed unsafe partial class StandInGame
{
    private double clockSeconds = 12 * 3600;
    private int fadeTarget = 1, fadeEndTime, fadeDuration;

    /// <summary>The time of day, in seconds since midnight.</summary>
    public int TimeOfDay => (int)clockSeconds;

    /// <summary>How far the screen is faded in: 1 in full view, 0 black.</summary>
    public float ScreenBrightness
    {
        get
        {
            if (fadeDuration <= 0 || (int)GameTime >= fadeEndTime)
                return fadeTarget;
            float done = 1f - (fadeEndTime - (int)GameTime) / (float)fadeDuration;
            return fadeTarget == 1 ? done : 1f - done;
        }
    }

    private void AdvanceClock(float gameMilliseconds)
    {
        SetClock(clockSeconds + gameMilliseconds * 30.0 / 1000.0);
        AdvanceWeather(gameMilliseconds);
    }

    private void SetClock(double seconds) => clockSeconds = ((seconds % 86400) + 86400) % 86400;

    [Native(0x47C3B5848C3E45D8)]
    private void SetClockTime(NativeCall call) => SetClock(call.Int(0) * 3600 + call.Int(1) * 60 + call.Int(2));

    [Native(0x25223CA6B4D20B7F)]
    private void GetClockHours(NativeCall call) => call.Return(TimeOfDay / 3600);

    [Native(0x13D2B8ADD79640AC)]
    private void GetClockMinutes(NativeCall call) => call.Return(TimeOfDay / 60 % 60);

    [Native(0x494E97C2EF27C470)]
    private void GetClockSeconds(NativeCall call) => call.Return(TimeOfDay % 60);

    [Native(0x891B5B39AC6302AF)]
    private void DoScreenFadeOut(NativeCall call) => Fade(0, call.Int(0));

    [Native(0xD4E8E24955024033)]
    private void DoScreenFadeIn(NativeCall call) => Fade(1, call.Int(0));

    private void Fade(int target, int duration)
    {
        fadeTarget = target;
        fadeDuration = duration;
        fadeEndTime = (int)GameTime + duration;
    }

    [Native(0xB16FCE9DDC7BA182)]
    private void IsScreenFadedOut(NativeCall call) => call.Return(ScreenBrightness == 0f);

    [Native(0x5A859503B0C08678)]
    private void IsScreenFadedIn(NativeCall call) => call.Return(ScreenBrightness == 1f);

    [Native(0x797AC7CB535BA28F)]
    private void IsScreenFadingOut(NativeCall call) => call.Return(fadeTarget == 0 && ScreenBrightness > 0f);

    [Native(0x5C544BC6C57AC575)]
    private void IsScreenFadingIn(NativeCall call) => call.Return(fadeTarget == 1 && ScreenBrightness < 1f);

    [Native(0x577D1284D6873711)]
    private void SetGamePaused(NativeCall call) => WorldPaused = call.Bool(0);

    [Native(0x1D408577D440E81E)]
    private void SetTimeScale(NativeCall call) => TimeScale = call.Float(0);

    [Native(0x15C40837039FFAF7)]
    private void GetFrameTime(NativeCall call) => call.Return(FrameSeconds);

    /// <summary>The length of the last frame in real seconds, whatever the time scale.</summary>
    [Native(0xE599A503B3837E1B)]
    private void GetSystemFrameTime(NativeCall call) => call.Return(state->FrameTime / 1000f);

    [Native(0xFC8202EFC642E6F2)]
    private void GetFrameCount(NativeCall call) => call.Return(FrameCount);

    [Native(0x9CD27B0045628463)]
    private void GetGameTimer(NativeCall call) => call.Return(GameTime);

    [Native(0xD24D37CC275948CC)]
    private void GetHashKey(NativeCall call) => call.Return(StandInNatives.Joaat(call.String(0)));
}
