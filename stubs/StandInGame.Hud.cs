// Stand-in for the game's drawing on behalf of scripts: the rectangles (DRAW_RECT) and texts (the text style
// natives, VAR_STRING, _DISPLAY_TEXT) a script draws in a frame. The game would draw them over that frame; the
// stand-in records them instead, frame by frame, for the host program and the tests to read. The mouse cursor a
// script asks for is not shown. State in the host AppDomain.
using System.Collections.Generic;
using System.Drawing;

public sealed partial class StandInGame
{
    /// <summary>A rectangle a script drew: its centre and size in fractions of the screen, and its colour.</summary>
    public sealed class DrawnRectangle
    {
        public float X, Y, Width, Height;
        public int R, G, B, A;
    }

    /// <summary>A text a script drew: where (fractions of the screen), its height scale, colour and centring.</summary>
    public sealed class DrawnText
    {
        public string Text;
        public float X, Y, ScaleY;
        public int R, G, B, A;
        public bool Centred;
    }

    private readonly object hudLock = new object();
    private uint hudFrame;
    private List<DrawnRectangle> rectangles = new List<DrawnRectangle>();
    private List<DrawnText> texts = new List<DrawnText>();
    // The style the next text is drawn with; drawing a text resets it, as the game does
    private DrawnText textStyle = DefaultTextStyle();

    /// <summary>The rectangles drawn in the frame that ran last (or in the one running), in drawing order.</summary>
    public DrawnRectangle[] DrawnRectangles
    {
        get
        {
            lock (hudLock)
                return IsLastFrame(hudFrame) ? rectangles.ToArray() : new DrawnRectangle[0];
        }
    }

    /// <summary>The texts drawn in the frame that ran last (or in the one running), in drawing order.</summary>
    public DrawnText[] DrawnTexts
    {
        get
        {
            lock (hudLock)
                return IsLastFrame(hudFrame) ? texts.ToArray() : new DrawnText[0];
        }
    }

    /// <summary>Paints the last frame's rectangles and texts, as the game draws them under the hook's overlay.</summary>
    internal void PaintHud(Graphics graphics, int width, int height)
    {
        foreach (DrawnRectangle r in DrawnRectangles)
        {
            using (var brush = new SolidBrush(Color.FromArgb(r.A, r.R, r.G, r.B)))
                graphics.FillRectangle(brush, (r.X - r.Width / 2f) * width, (r.Y - r.Height / 2f) * height, r.Width * width, r.Height * height);
        }
        foreach (DrawnText t in DrawnTexts)
        {
            using (var brush = new SolidBrush(Color.FromArgb(t.A, t.R, t.G, t.B)))
            using (var font = new Font(FontFamily.GenericSansSerif, 24f * t.ScaleY, GraphicsUnit.Pixel))
            {
                float x = t.X * width - (t.Centred ? graphics.MeasureString(t.Text, font).Width / 2f : 0f);
                graphics.DrawString(t.Text, font, brush, x, t.Y * height);
            }
        }
    }

    private static DrawnText DefaultTextStyle() => new DrawnText { ScaleY = 1f, R = 255, G = 255, B = 255, A = 255 };

    private bool IsLastFrame(uint frame) => FrameCount - frame <= 1;

    // The first drawing of a frame starts its lists afresh
    private void BeginDrawing()
    {
        if (hudFrame != FrameCount)
        {
            hudFrame = FrameCount;
            rectangles = new List<DrawnRectangle>();
            texts = new List<DrawnText>();
        }
    }

    [Native(0x3A618A217E5154F0)]
    private void DrawRect(NativeCall call)
    {
        lock (hudLock)
        {
            BeginDrawing();
            rectangles.Add(new DrawnRectangle
            {
                X = call.Float(0), Y = call.Float(1), Width = call.Float(2), Height = call.Float(3),
                R = call.Int(4), G = call.Int(5), B = call.Int(6), A = call.Int(7),
            });
        }
    }

    [Native(0x07C837F9A01C34C9)]
    private void SetTextScale(NativeCall call) => textStyle.ScaleY = call.Float(1);

    [Native(0x50A41AD966910F03)]
    private void SetTextColor(NativeCall call)
    {
        textStyle.R = call.Int(0);
        textStyle.G = call.Int(1);
        textStyle.B = call.Int(2);
        textStyle.A = call.Int(3);
    }

    [Native(0xC02F4DBFB51D988B)]
    private void SetTextCentre(NativeCall call) => textStyle.Centred = call.Bool(0);

    /// <summary>
    /// Makes a text from a format and its arguments. The stand-in knows the two formats that take one text
    /// as it is, LITERAL_STRING and STRING; any other format is a label, which stands for itself.
    /// </summary>
    [Native(0xFA925AC00EB830B9)]
    private void VarString(NativeCall call)
    {
        string format = call.String(1);
        bool literal = format == "LITERAL_STRING" || format == "STRING";
        call.Return(literal && call.ArgumentCount > 2 ? call.String(2) : format);
    }

    [Native(0xD79334A4BB99BAD1)]
    private void DisplayText(NativeCall call)
    {
        lock (hudLock)
        {
            BeginDrawing();
            DrawnText text = textStyle;
            text.Text = call.String(0);
            text.X = call.Float(1);
            text.Y = call.Float(2);
            texts.Add(text);
            textStyle = DefaultTextStyle();
        }
    }

    [Native(0xAAE7CE1D63167423)]
    private void SetMouseCursorThisFrame(NativeCall call)
    {
    }

    [Native(0x8DB8CFFD58B62552)]
    private void SetMouseCursorStyle(NativeCall call)
    {
    }
}
