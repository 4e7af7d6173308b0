/*
 * Draws a pulsing logo near the screen centre with the queued notifications stacked below it.
 * AddNotification and ClearNotifications lock the list, as does Draw while iterating, so they may
 * run on other threads. Draw returns early while the snapshot state is 1 to 5, or 0 when embedded.
 * On its first full run it builds the logo texture from an embedded image with the current version
 * painted on it and caches it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Rage;

internal class NotificationOverlay
{
    private const int MaxNotifications = 15;

    private readonly Rage.Graphics graphics;

    private Texture logoTexture;

    private InputSnapshot snapshot;

    private readonly List<Notification> notifications;

    internal NotificationOverlay()
    {
        graphics = new Rage.Graphics(useBackBuffer: true);
        notifications = new List<Notification>();
    }

    internal Notification AddNotification(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException(Module.lz<string>(1463197392u));
        }
        Notification notification = new Notification(text);
        lock (notifications)
        {
            notifications.Add(notification);
            // Removing index 0 drops the oldest, so with 15 queued the next add evicts the first.
            if (notifications.Count > 15)
            {
                notifications.RemoveAt(0);
            }
        }
        return notification;
    }

    internal void ClearNotifications()
    {
        lock (notifications)
        {
            notifications.Clear();
        }
    }

    internal void Draw(float deltaTime)
    {
        if (snapshot == null)
        {
            // Fetched on the first Draw and reused afterwards.
            snapshot = GameEngine.State;
        }
        int state = snapshot.State;
        if (state == 0 && GameEngine.IsEmbedded)
        {
            return;
        }
        if (state != 0 && state < 6)
        {
            return;
        }
        if (logoTexture == null)
        {
            Vector2 textPosition = new Vector2(208f, 170f);
            // The version text is painted at (208, 170) in the bitmap's pixel space, then the
            // image is saved as PNG, rewound and loaded as the texture.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Module.lw<string>(2995301801u)))
            {
                using (Bitmap image = new Bitmap(stream))
                {
                    System.Drawing.Graphics imageGraphics = System.Drawing.Graphics.FromImage(image);
                    System.Drawing.Font font = new System.Drawing.Font(Module.lx<string>(3141878666u), 32f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);
                    string s = string.Format(Module.lw<string>(4033201267u), GameEngine.CurrentVersion);
                    imageGraphics.DrawString(s, font, Brushes.White, textPosition.X, textPosition.Y);
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        image.Save(memoryStream, ImageFormat.Png);
                        memoryStream.Position = 0L;
                        logoTexture = Texture.FromStream(memoryStream);
                    }
                }
            }
        }
        float width = logoTexture.Size.Width;
        float height = logoTexture.Size.Height;
        float pulseSpeed = 3f;
        // pulse runs from 0 to 1 and back every 2π/3, about 2.1 seconds; with the 5% scale a
        // 200-pixel-wide logo grows to at most 210 pixels.
        float pulse = ((float)Math.Sin(GameEngine.GetTickCount() / 1000f * pulseSpeed) + 1f) / 2f;
        float pulseScale = 0.05f;
        width += width * pulseScale * pulse;
        height += height * pulseScale * pulse;
        System.Drawing.Size size = Canvas.Size;
        Vector2 screenSize = new Vector2(size.Width, size.Height);
        // Centres the enlarged logo, lifts that top 256 pixels, then draws it 32 pixels lower.
        float left = screenSize.X / 2f - width / 2f;
        float top = screenSize.Y / 2f - height / 2f;
        top -= 256f;
        graphics.DrawTexture(logoTexture, left + width / 2f - width / 2f, top + 16f + 16f, width, height);
        // With top at 100 and a 120-high logo, the first notification row sits at 268 and each
        // next one 36 pixels lower (32 font plus 4 spacing).
        top += height + 48f;
        lock (notifications)
        {
            float fontSize = 32f;
            float spacing = 4f;
            foreach (Notification item in notifications)
            {
                // A Y at or below zero marks a notification not yet placed; it starts 128 pixels
                // above the bottom edge and slides up to its row.
                if (item.Y <= 0f)
                {
                    item.Y = size.Height - 128;
                }
                float itemHeight = fontSize;
                item.MoveTowardTarget(top, itemHeight);
                top = top + (itemHeight + spacing);
            }
        }
    }
}
