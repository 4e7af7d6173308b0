/*
 * Builds a formatted game message as text by appending tokens wrapped in tildes to one
 * StringBuilder. Every method appends and returns the builder itself, so calls chain, and tokens
 * appear in call order. Color tracks the last color written, so a colored Text call can switch
 * back to it afterwards.
 */
using System.Text;

namespace Rage;

public class GameMessageBuilder
{
    /// <summary>
    /// Indexed by the integer value of a GameMessageColor, so entry order must follow that enum's
    /// values.
    /// </summary>
    private static readonly string[] _colorTags;

    static GameMessageBuilder()
    {
        _colorTags = new string[]
        {
            "w", "HUD_COLOUR_RED", "HUD_COLOUR_BLUE", "HUD_COLOUR_GREEN", "HUD_COLOUR_YELLOW", "HUD_COLOUR_PURPLE", "HUD_COLOUR_ORANGE", "HUD_COLOUR_GREYLIGHT", "HUD_COLOUR_GREYDARK",
            "HUD_COLOUR_BLACK", "HUD_COLOUR_WHITE", "HUD_COLOUR_GOLD", "HUD_COLOUR_PUREWHITE", "HUD_COLOUR_REDDARK", "HUD_COLOUR_BLUEDARK", "HUD_COLOUR_SOCIALCLUB", "", ""
        };
    }

    private StringBuilder _builder;
    private GameMessageColor _currentColor;

    public GameMessageBuilder(string text, GameMessageColor color) : this()
    {
        Color(color);
        Text(text);
    }

    public GameMessageBuilder(string text) : this()
    {
        Text(text);
    }

    public GameMessageBuilder()
    {
        _builder = new StringBuilder();
        _currentColor = GameMessageColor.Default;
    }

    public GameMessageBuilder Input(GameControl input)
    {
        _builder.Append('~').Append(GameControlExtensions.GetControlName(input)).Append('~');
        return this;
    }
    public GameMessageBuilder DefaultColor()
    {
        return Color(GameMessageColor.Default);
    }
    public GameMessageBuilder Color(GameMessageColor color)
    {
        int colorIndex = (int)color;
        string colorTag = _colorTags[colorIndex];
        _builder.Append('~').Append(colorTag).Append('~');
        // Recorded so that Text(text, color) knows which color to restore.
        _currentColor = color;
        return this;
    }
    public GameMessageBuilder Text(string text, GameMessageColor color)
    {
        // With the builder in Red, Text("x", Blue) appends ~HUD_COLOUR_BLUE~x~HUD_COLOUR_RED~.
        GameMessageColor previous = _currentColor;
        Color(color);
        Text(text);
        Color(previous);
        return this;
    }
    public GameMessageBuilder Text(string text)
    {
        _builder.Append(text);
        return this;
    }
    public GameMessageBuilder NewLine()
    {
        _builder.AppendLine();
        return this;
    }

    /// <summary>
    /// Returns the live builder itself, so anything appended afterwards shows up in it.
    /// </summary>
    internal StringBuilder GetStringBuilder()
    {
        return _builder;
    }
}
