/*
 * Holds one on-screen message and animates it: each MoveTowardTarget call eases the text toward
 * the horizontal centre of the canvas and a target row, then draws it in white with a small sine
 * wobble. Timing comes from the engine tick count, treated as milliseconds. Text set through the
 * constructor or Text is logged.
 */
using System;
using Rage;

internal class Notification
{
    private string text;

    private float x;

    private float y;

    private ulong createdTicks;

    private ulong lastUpdateTicks;

    internal Notification(string text)
    {
        this.text = text;
        Logger.Log(Module.ly<string>(2826613779u) + text);
        x = 0f;
        y = 0f;
        createdTicks = GameEngine.GetTickCount();
        lastUpdateTicks = 0uL;
    }

    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;
            Logger.Log(Module.lw<string>(3261843801u) + value);
        }
    }

    public float X
    {
        get
        {
            return x;
        }
        set
        {
            x = value;
        }
    }

    public float Y
    {
        get
        {
            return y;
        }
        set
        {
            y = value;
        }
    }

    internal void MoveTowardTarget(float targetY, float fontSize)
    {
        string message = text;
        string fontName = Module.ly<string>(2088193756u);
        float textSize = fontSize;
        Vector2 measured = Canvas.MeasureTextSize(message, fontName, textSize);
        System.Drawing.Size size = Canvas.Size;
        ulong now = GameEngine.GetTickCount();
        // Zero means not yet drawn, so the first call uses zero elapsed time and the text does not
        // move on that frame.
        if (lastUpdateTicks == 0L)
        {
            lastUpdateTicks = now;
        }
        float elapsedSeconds = (float)(now - lastUpdateTicks) / 1000f;
        lastUpdateTicks = now;
        Vector2 current = new Vector2(x, y);
        Vector2 target = new Vector2(size.Width / 2f - measured.X / 2f, targetY);
        Vector2 next;
        // Snaps onto the target once within about 0.003 pixels (squared length under 1e-5), so the
        // easing ends.
        if ((target - current).LengthSquared() < 1E-05f)
        {
            next = target;
        }
        else
        {
            Vector2 difference = target - current;
            Vector2 step = default;
            // Each axis closes a share of the remaining gap equal to elapsed seconds times its
            // rate, capped at 1 so it never overshoots; at 20 ms elapsed, X covers 40% and Y 20%
            // of the gap.
            step.X = difference.X * Math.Max(Math.Min(elapsedSeconds * 20f, 1f), 0f);
            step.Y = difference.Y * Math.Max(Math.Min(elapsedSeconds * 10f, 1f), 0f);
            Vector2 offset = step;
            next = current + offset;
        }
        x = next.X;
        y = next.Y;
        float createdSeconds = (float)createdTicks / 1000f;
        float nowSeconds = (float)now / 1000f;
        // The wobble changes only the drawn position, not x and y, so it never accumulates; each
        // axis swings at most 8 pixels.
        float drawX = x + (float)Math.Sin((double)(createdSeconds + nowSeconds) * 1.0) * 8f;
        float drawY = y + (float)Math.Sin(nowSeconds) * 8f;
        Canvas.DrawText(message, fontName, textSize, new Vector2(drawX, drawY), System.Drawing.Color.White);
    }
}
