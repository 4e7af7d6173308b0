/*
 * Shows a timed notice panel with an icon, title, wrapped message, progress bar and footer text,
 * drawn through the Rage canvas and D3D text calls. The constructor loads the icon from an
 * embedded resource, records the creation tick and derives a display time from the text, which
 * UpdateExpiry then checks to set Expired. Draw is called each frame: its first call runs with
 * zero width and height, so no box shows, and it then sizes the panel from the measured message.
 * DrawIcon places the icon and returns its position and size, which Draw uses to lay out the title
 * and message.
 */
using System.Drawing;
using System.Reflection;
using Rage;

internal class NoticePanel
{
    /// <summary>
    /// Static, so one texture is shared by every panel and is replaced each time a panel is
    /// constructed.
    /// </summary>
    private static Texture iconTexture;
    private string message;
    private string title;
    private float x;
    private float y;
    private float width;
    private float height;
    private ulong createdTime;
    /// <summary>
    /// Milliseconds the panel stays up; compared against the tick count alongside createdTime.
    /// </summary>
    private uint displayDuration;
    private bool expired;

    internal NoticePanel(string message, string title, float x, float y)
    {
        this.message = message;
        this.title = title;
        this.x = x;
        this.y = y;
        this.width = 0f;
        this.height = 0f;
        using (System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Module.ma<string>(3525894530u)))
        {
            iconTexture = Texture.FromStream(stream);
        }
        this.createdTime = GameEngine.GetTickCount();
        // The duration comes from the text length at a rate of 150, so longer titles and messages
        // stay on screen longer.
        this.displayDuration = MathHelper.EstimateReadingSpeed(this.title + Module.lx<string>(1654219740u) + this.message + 6000.ToString(), 150u);
    }

    internal bool Expired
    {
        get
        {
            return this.expired;
        }
        set
        {
            this.expired = value;
        }
    }

    internal void UpdateExpiry(float delta)
    {
        // The sum is done in ulong, so a long duration cannot wrap. Expired is set only here or
        // through the setter, never cleared by this method.
        if (GameEngine.GetTickCount() > this.createdTime + (ulong)this.displayDuration)
        {
            this.expired = true;
        }
    }

    internal void Draw(float delta)
    {
        float opacity = 1f;
        System.Drawing.Color backgroundColor = System.Drawing.Color.FromArgb((int)((byte)(180f * opacity)), 0, 0, 0);
        System.Drawing.Color borderColor = System.Drawing.Color.FromArgb((int)((byte)(180f * opacity)), System.Drawing.Color.DarkOrange);
        System.Drawing.Color titleColor = System.Drawing.Color.FromArgb((int)((byte)(255f * opacity)), System.Drawing.Color.Orange);
        System.Drawing.Color messageColor = System.Drawing.Color.FromArgb((int)((byte)(255f * opacity)), System.Drawing.Color.White);
        System.Drawing.Color progressColor = System.Drawing.Color.FromArgb((int)((byte)(255f * opacity)), System.Drawing.Color.Orange);
        float x = this.x;
        float y = this.y;
        float width = this.width;
        float height = this.height;
        Canvas.DrawRectangle(new System.Drawing.RectangleF(x, y, width, height), backgroundColor);
        Canvas.DrawLine(new Vector2(x + 1f, y), new Vector2(x + width, y), borderColor);
        Canvas.DrawLine(new Vector2(x, y + height), new Vector2(x + width + 1f, y + height), borderColor);
        Canvas.DrawLine(new Vector2(x, y), new Vector2(x, y + height), borderColor);
        Canvas.DrawLine(new Vector2(x + width, y), new Vector2(x + width, y + height), borderColor);
        // Fraction of the display time used: 2000 ms elapsed of 8000 gives 0.25. It can pass 1
        // between expiry and removal.
        float progress = ((float)GameEngine.GetTickCount() - (float)this.createdTime) / (float)this.displayDuration;
        // Two-pixel bar along the bottom edge; at 0.25 with width 866 it spans (866 + 1) * 0.25 =
        // 216.75 pixels.
        Canvas.DrawRectangle(new Vector2(x, y + height - 2f), new Vector2(x + (width + 1f) * progress, y + height), progressColor);
        Vector2 iconSize;
        Vector2 iconPosition = DrawIcon(out iconSize);
        string titleFont = Module.lz<string>(1136725701u);
        float titleFontSize = 24f;
        System.Drawing.RectangleF titleBounds = Canvas.MeasureText(this.title, titleFont, titleFontSize);
        float titleX = iconPosition.X + iconSize.X + 8f;
        // Centres the title on the icon: with a 32-pixel icon, the title's middle sits 16 pixels
        // below the icon's top.
        float titleY = iconPosition.Y + iconSize.Y / 2f - titleBounds.Height / 2f;
        // Subtracting the measured bounds offset makes the glyphs start exactly at titleX and
        // titleY instead of at the font's origin.
        Canvas.DrawText(this.title, titleFont, titleFontSize, new Vector2(titleX - titleBounds.X, titleY - titleBounds.Y), titleColor);
        string messageFont = Module.ly<string>(2088193756u);
        float messageFontSize = 18f;
        System.Drawing.RectangleF messageBounds = Canvas.MeasureText(this.message, messageFont, messageFontSize);
        System.Drawing.RectangleF measuredMessageBounds = messageBounds;
        float messageX = iconPosition.X + 16f;
        float messageY = iconPosition.Y + iconSize.Y + 8f;
        // The message wraps within 850 pixels; before the height is known, 1500 gives room to
        // measure and draw the full text.
        System.Drawing.RectangleF messageArea = new System.Drawing.RectangleF(messageX - messageBounds.X, messageY - messageBounds.Y, 850f, ((height > 0f) ? height : 1500f));
        System.Drawing.RectangleF area = messageArea;
        Rage.D3D.Native.D3DHookManaged.DrawText(this.message, messageFont, messageFontSize, (int)messageColor.R, (int)messageColor.G, (int)messageColor.B, (int)messageColor.A, area, messageArea);
        System.Drawing.Color footerColor = System.Drawing.Color.Orange;
        Vector2 footerSize = Canvas.MeasureTextSize(Module.lw<string>(3614204784u), Module.lz<string>(1136725701u), 12f);
        // Right-aligns the footer 8 pixels inside the bottom-right corner.
        float footerX = x + width - footerSize.X - 8f;
        float footerY = y + height - footerSize.Y - 8f;
        System.Drawing.Color shadowColor = System.Drawing.Color.Black;
        // The four black copies drawn one pixel off diagonally, under the orange text, form an
        // outline.
        Rage.D3D.Native.D3DHookManaged.DrawText(Module.lz<string>(3386532633u), Module.lz<string>(1136725701u), 12f, footerX - 1f, footerY - 1f, (int)shadowColor.R, (int)shadowColor.G, (int)shadowColor.B, (int)shadowColor.A);
        Rage.D3D.Native.D3DHookManaged.DrawText(Module.ma<string>(3063570951u), Module.ly<string>(2088193756u), 12f, footerX + 1f, footerY + 1f, (int)shadowColor.R, (int)shadowColor.G, (int)shadowColor.B, (int)shadowColor.A);
        Rage.D3D.Native.D3DHookManaged.DrawText(Module.lw<string>(3614204784u), Module.lz<string>(1136725701u), 12f, footerX - 1f, footerY + 1f, (int)shadowColor.R, (int)shadowColor.G, (int)shadowColor.B, (int)shadowColor.A);
        Rage.D3D.Native.D3DHookManaged.DrawText(Module.lw<string>(3614204784u), Module.lw<string>(328868420u), 12f, footerX + 1f, footerY - 1f, (int)shadowColor.R, (int)shadowColor.G, (int)shadowColor.B, (int)shadowColor.A);
        Rage.D3D.Native.D3DHookManaged.DrawText(Module.lx<string>(1614012742u), Module.ly<string>(2088193756u), 12f, footerX, footerY, (int)footerColor.R, (int)footerColor.G, (int)footerColor.B, (int)footerColor.A);
        // Runs only while the size is unset, so the size is fixed once, from the first frame's
        // measurement.
        if (this.width <= 0f || this.height <= 0f)
        {
            this.width = 866f;
            // The message starts 48 pixels below the top (8 margin, 32 icon, 8 gap); adding the
            // message height and 56 more leaves room for the footer. A 40-pixel message gives a
            // height of 144.
            this.height = messageY - this.y + measuredMessageBounds.Height + 8f + 48f;
        }
    }

    /// <summary>
    /// Draws the 32-by-32 icon 8 pixels inside the panel's top-left corner, passes its size out and
    /// returns its position.
    /// </summary>
    internal Vector2 DrawIcon(out Vector2 size)
    {
        float x = this.x;
        float y = this.y;
        float iconWidth = 32f;
        float iconHeight = 32f;
        Vector2 position = new Vector2(x + 8f, y + 8f);
        iconTexture.Draw(new System.Drawing.RectangleF(position.X, position.Y, iconWidth, iconHeight));
        size = new Vector2(iconWidth, iconHeight);
        return position;
    }
}
