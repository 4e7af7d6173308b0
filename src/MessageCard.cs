/*
 * Represents an on-screen notification card that moves toward a target position, draws a
 * background, text, icon, border and progress bar, and expires after a reading time derived from
 * its text. The constructor measures the text, computes the height and display duration, and then
 * calls FitWidth to size the card. Animate moves X and Y a step toward TargetX and TargetY, based
 * on the time since its previous call. Expiry compares ShownAt plus Duration against GameEngine's
 * tick count, and Draw scans GameEngine.MessageCards to decide which card shows the hint text.
 * Both icons are shared static textures loaded once from embedded resources.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
using Rage;

internal class MessageCard
{
    float x;
    float y;
    float targetX;
    float targetY;
    float width;
    float height;
    string title;
    string body;
    bool isUrgent;
    Color backColor;
    /// <summary>
    /// Tick at which the card counts as shown; expiry and the progress bar both measure from it.
    /// </summary>
    ulong shownAt;
    /// <summary>
    /// Display time in ticks; zero means the card never expires and no progress bar is drawn.
    /// </summary>
    uint duration;

    /// <summary>
    /// Tick of the previous Animate call, or of construction, used to compute elapsed time.
    /// </summary>
    ulong lastTick;

    internal float X
    {
        get
        {
            return this.x;
        }

        set
        {
            this.x = value;
        }
    }

    internal float Y
    {
        get
        {
            return this.y;
        }

        set
        {
            this.y = value;
        }
    }

    internal float TargetX
    {
        get
        {
            return this.targetX;
        }

        set
        {
            this.targetX = value;
        }
    }

    internal float TargetY
    {
        get
        {
            return this.targetY;
        }

        set
        {
            this.targetY = value;
        }
    }

    internal float Width
    {
        get
        {
            return this.width;
        }

        set
        {
            this.width = value;
        }
    }

    internal float Height
    {
        get
        {
            return this.height;
        }

        set
        {
            this.height = value;
        }
    }

    internal string Title
    {
        get
        {
            return this.title;
        }

        set
        {
            this.title = value;
        }
    }

    internal string Body
    {
        get
        {
            return this.body;
        }

        set
        {
            this.body = value;
        }
    }

    internal bool IsUrgent
    {
        get
        {
            return this.isUrgent;
        }

        set
        {
            this.isUrgent = value;
        }
    }

    internal Color BackColor
    {
        get
        {
            return this.backColor;
        }

        set
        {
            this.backColor = value;
        }
    }

    internal ulong ShownAt
    {
        get
        {
            return this.shownAt;
        }

        set
        {
            this.shownAt = value;
        }
    }

    internal uint Duration
    {
        get
        {
            return this.duration;
        }

        set
        {
            this.duration = value;
        }
    }

    /// <summary>
    /// The comparison is strict, so the card is still live on the exact end tick; a Duration of
    /// zero turns expiry off.
    /// </summary>
    internal bool IsExpired
    {
        get
        {
            if (this.Duration == 0)
            {
                return false;
            }
            return GameEngine.GetTickCount() > this.ShownAt + this.Duration;
        }
    }

    static Texture normalIcon;
    static Texture urgentIcon;

    /// <summary>
    /// Loads both icon textures from embedded resource streams, which are disposed once the
    /// textures exist; the null check prevents a second load.
    /// </summary>
    static MessageCard()
    {
        if (normalIcon == null)
        {
            using (Stream normalIconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Module.lw<string>(2842847318u)))
            {
                using (Stream urgentIconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Module.ly<string>(1288306361u)))
                {
                    normalIcon = Texture.FromStream(normalIconStream);
                    urgentIcon = Texture.FromStream(urgentIconStream);
                }
            }
        }
    }

    internal MessageCard(float x, float y, string title, string body, bool isUrgent)
    {

        // A null title or body is rejected before any measuring or splitting happens.
        if (title == null)
        {
            throw new ArgumentNullException(Module.ma<string>(3327101642u));
        }
        if (body == null)
        {
            throw new ArgumentNullException(Module.lw<string>(1367781267u));
        }

        this.x = x;
        this.y = y;
        // 512 is only a starting width; FitWidth at the end replaces it from the measured text.
        this.width = 512f;
        this.title = title;
        this.body = body;
        this.isUrgent = isUrgent;
        this.backColor = Color.FromArgb(180, 0, 0, 0);
        this.shownAt = GameEngine.GetTickCount();

        Vector2 titleSize = Canvas.MeasureTextSize(title, Module.lw<string>(328868420u), 16f);
        // A 20 px title gives 32 + 20 + 16 = 68 px of height.
        this.height = 32f + titleSize.Y + 16f;

        // Reading time assumes 200 split entries per minute: 50 body entries give 50 / 200 * 60 *
        // 1000 = 15000, and 5 title entries give 1500.
        uint bodyReadTime = (uint)(body.Split(new[] { Module.lw<string>(23959454u) }, StringSplitOptions.RemoveEmptyEntries).Length / 200f * 60f * 1000f);
        uint titleReadTime = (uint)(title.Split(new[] { Module.lx<string>(1654219740u) }, StringSplitOptions.RemoveEmptyEntries).Length / 200f * 60f * 1000f);
        // Each part gets a fixed 1000 on top, so the example above lasts 1000 + 15000 + 1000 +
        // 1500 = 18500 ticks.
        this.duration = 1000 + bodyReadTime + 1000 + titleReadTime;

        // Seeding lastTick here makes the first Animate step measure time since construction.
        this.lastTick = GameEngine.GetTickCount();

        this.FitWidth();
    }

    /// <summary>
    /// Backdates ShownAt by one full Duration, so the progress bar reads full at once and IsExpired
    /// turns true as soon as the tick count advances; with Duration zero it only resets ShownAt to
    /// now.
    /// </summary>
    internal void MarkShown()
    {
        this.shownAt = GameEngine.GetTickCount() - this.duration;
    }

    internal void Draw()
    {

        Color borderColor = Color.FromArgb(25, 255, 255, 255);
        Color urgentBackColor = Color.FromArgb(180, 10, 25, 50);
        Color textColor = Color.White;
        Color progressColor = Color.FromArgb(150, 50, 150, 255);
        Color hintColor = Color.Orange;

        float alpha = 1f;
        if (this.IsExpired)
        {
            // While expired, alpha fades with how far X has moved toward TargetX: at X = 0.25 *
            // TargetX it is 0.75, and it reaches 0 when X equals TargetX.
            alpha = 1f - this.X / this.TargetX;
        }

        borderColor = Canvas.ScaleColorAlpha(alpha, borderColor);
        urgentBackColor = Canvas.ScaleColorAlpha(alpha, urgentBackColor);
        textColor = Canvas.ScaleColorAlpha(alpha, textColor);
        progressColor = Canvas.ScaleColorAlpha(alpha, progressColor);
        hintColor = Canvas.ScaleColorAlpha(alpha, hintColor);

        float left = this.x;
        float top = this.y;
        float cardWidth = this.width;
        float cardHeight = this.height;

        // Urgent cards use a fixed background; other cards use the settable BackColor, which is
        // not alpha-scaled.
        Canvas.DrawRectangle(new RectangleF(left, top, cardWidth, cardHeight), this.isUrgent ? urgentBackColor : this.backColor);

        Canvas.DrawText(this.body, Module.lw<string>(328868420u), 24f, new Vector2(left + 8f, top + 8f), textColor);
        Canvas.DrawText(this.GetTitle(), Module.lz<string>(1136725701u), 16f, new Vector2(left + 16f, top + 32f), textColor);

        this.DrawIcon();

        // Border lines are one pixel wide and cover the bottom, top and right edges only.
        Canvas.DrawRectangle(new RectangleF(left, top + cardHeight, cardWidth, 1f), borderColor);
        Canvas.DrawRectangle(new RectangleF(left, top, cardWidth, 1f), borderColor);
        Canvas.DrawRectangle(new RectangleF(left + cardWidth - 1f, top, 1f, cardHeight), borderColor);

        if (this.Duration > 0)
        {
            ulong start = this.shownAt;
            ulong end = start + this.duration;
            ulong now = GameEngine.GetTickCount();

            // Progress runs from 0 at ShownAt to 1 at ShownAt + Duration and is clamped only
            // above, so an 18500-tick card that is 9250 ticks in draws a bar half the card width.
            float progress = (float)MathHelper.Unlerp((float)start, (float)end, (float)now);
            if (progress > 1f)
            {
                progress = 1f;
            }

            Canvas.DrawRectangle(new RectangleF(left, top + cardHeight - 2, this.width * progress, 2f), progressColor);
        }

        // Scans from the end of MessageCards for the last card that is not expired; only that card
        // draws the hint.
        MessageCard topCard = null;
        for (int index = GameEngine.MessageCards.Count - 1; index >= 0; index--)
        {
            MessageCard card = GameEngine.MessageCards[index];
            if (!card.IsExpired)
            {
                topCard = card;
                break;
            }
        }

        if (topCard == this)
        {
            Vector2 hintSize = Canvas.MeasureTextSize(Module.lw<string>(3614204784u), Module.lw<string>(328868420u), 10f);
            // Right-aligns the hint with the card edge and lifts it 8 pixels above the bottom.
            left = left + cardWidth - hintSize.X;
            top = top + cardHeight - hintSize.Y - 8f;
            Canvas.DrawText(Module.lx<string>(1614012742u), Module.lz<string>(1136725701u), 10f, new Vector2(left, top), hintColor);
        }
    }


    /// <summary>
    /// Draws a 32 by 32 icon 16 pixels in from the right edge and centred vertically; IsUrgent
    /// picks which static texture is used.
    /// </summary>
    internal void DrawIcon()
    {
        float left = this.x;
        float top = this.y;
        float cardWidth = this.width;
        float cardHeight = this.height;

        float iconWidth = 32f;
        float iconHeight = 32f;

        Texture icon = !this.isUrgent ? normalIcon : urgentIcon;
        icon.Draw(new RectangleF(left + cardWidth - iconWidth - 16f, top + cardHeight / 2f - iconHeight / 2f, iconWidth, iconHeight));
    }

    internal string GetSoundResourceName()
    {
        // Joins a shared prefix with a suffix chosen by IsUrgent to form the embedded resource
        // name.
        return Module.lw<string>(310698318u) + (this.isUrgent ? Module.lz<string>(4145960730u) : Module.ma<string>(2733775964u));
    }

    internal string GetTitle()
    {
        return this.title;
    }

    internal void PlaySound()
    {
        string resourceName = this.GetSoundResourceName();
        // Returns silently when the name is blank; a missing resource also plays nothing, because
        // the stream is checked for null.
        if (string.IsNullOrWhiteSpace(resourceName)) return;

        using (Stream soundStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
        {
            if (soundStream != null)
            {
                using (var player = new SoundPlayer(soundStream))
                {
                    // Loaded before the stream closes: Mono's Play reads it later, on another thread.
                    player.Load();
                    player.Play();
                }
            }
        }
    }

    internal void Animate()
    {
        ulong currentTick = GameEngine.GetTickCount();
        // Elapsed time in seconds since the previous call.
        float delta = (float)(currentTick - this.lastTick) / 1000f;
        this.lastTick = currentTick;

        Vector2 startPos = new Vector2(this.x, this.y);
        Vector2 endPos = new Vector2(this.targetX, this.targetY);
        Vector2 currentPos;
        Vector2 delta_pos = endPos - startPos;

        // Snaps to the target once the remaining distance is below about 0.003 pixels, so the
        // easing settles exactly instead of approaching forever.
        if (delta_pos.LengthSquared() < 0.00001f)
        {
            currentPos = endPos;
        }
        else
        {
            // Moves a fraction of the remaining distance equal to elapsed seconds times 10,
            // clamped to 0..1: a 16 ms gap covers 16 percent, and a gap of 100 ms or more jumps
            // straight to the target.
            Vector2 offset = delta_pos * Math.Max(Math.Min(delta * 10f, 1f), 0f);
            currentPos = startPos + offset;
        }

        this.x = currentPos.X;
        this.y = currentPos.Y;
    }

    internal void FitWidth()
    {
        Vector2 bodySize = Canvas.MeasureTextSize(this.body, Module.ma<string>(485369379u), 24f);
        Vector2 titleSize = Canvas.MeasureTextSize(this.GetTitle(), Module.lz<string>(1136725701u), 16f);

        // Ties go to the body, so its 8 pixel offset is used when both texts measure the same.
        bool bodyIsWider = bodySize.X >= titleSize.X;
        float textWidth = bodyIsWider ? bodySize.X : titleSize.X;

        // The 8 and 16 match the body and title text offsets in Draw. 32 and 16 are the icon and
        // its right margin, and 48 is extra space. With a 400 px body the width is 504.
        float fittedWidth = (bodyIsWider ? 8 : 16) + textWidth + 48f + 32f + 16f;
        this.Width = fittedWidth;
    }
}
