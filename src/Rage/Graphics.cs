using System;
using System.Collections.Generic;
using System.Drawing;

namespace Rage
{
    /// <summary>
    /// Draws on the screen for a plugin. A Graphics for the back buffer draws at once, so it is used while the
    /// frame is presented; any other queues each call, and the queue runs when the plugin renders.
    /// </summary>
    [Serializable]
    public class Graphics
    {
        private readonly bool useBackBuffer;
        private readonly List<Action> queuedActions;

        internal Graphics(bool useBackBuffer)
        {
            this.useBackBuffer = useBackBuffer;
            queuedActions = new List<Action>();
        }

        internal IEnumerable<Action> QueuedActions => queuedActions;

        internal void ClearQueuedActions()
        {
            queuedActions.Clear();
        }

        private void Run(Action action)
        {
            if (useBackBuffer)
            {
                action();
            }
            else
            {
                queuedActions.Add(action);
            }
        }

        /// <summary>
        /// Fills a rectangle.
        /// </summary>
        public void DrawRectangle(RectangleF rectangle, Color color)
        {
            Run(() => Canvas.DrawRectangle(rectangle, color));
        }

        /// <summary>
        /// Draws a line from start to end.
        /// </summary>
        public void DrawLine(Vector2 start, Vector2 end, Color color)
        {
            Run(() => Canvas.DrawLine(start, end, color));
        }

        /// <summary>
        /// Draws text with its top-left corner at position.
        /// </summary>
        public void DrawText(string text, string fontName, float fontSize, Vector2 position, Color color)
        {
            Run(() => Canvas.DrawText(text, fontName, fontSize, position, color));
        }

        /// <summary>
        /// Draws a texture into the rectangle at x, y of the given width and height.
        /// </summary>
        public void DrawTexture(Texture texture, float x, float y, float width, float height)
        {
            Run(() => texture.Draw(new RectangleF(x, y, width, height)));
        }

        /// <summary>
        /// Measures text: X and Y are the offset of the visible text from the position it is drawn at.
        /// </summary>
        public static RectangleF MeasureText(string text, string fontName, float fontSize)
        {
            return Canvas.MeasureText(text, fontName, fontSize);
        }
    }
}
