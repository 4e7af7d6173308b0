using System;

/// <summary>
/// The start, as the tests share it: one game and one hook per test run, as in one game process. It runs in the
/// tests' own folder, whose plug-ins folder holds no plug-in.
/// </summary>
public static class Start
{
    private static readonly Lazy<GameHost> host = new Lazy<GameHost>(() => new GameHost());

    public static GameHost Host => host.Value;
}
