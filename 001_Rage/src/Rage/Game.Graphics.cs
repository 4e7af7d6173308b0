using System;

namespace Rage
{
    public static partial class Game
    {
        /// <summary>
        /// Occurs once a frame, on the plugin's render fiber. Calls to the event's Graphics are queued and
        /// run when the frame is presented.
        /// </summary>
        public static event EventHandler<GraphicsEventArgs> FrameRender;

        /// <summary>
        /// Occurs while the frame is presented. Calls to the event's Graphics draw at once.
        /// </summary>
        public static event EventHandler<GraphicsEventArgs> RawFrameRender;

        internal static void FireRender(GraphicsEventArgs e)
        {
            FrameRender?.Invoke(null, e);
        }

        internal static void FireRawRender(GraphicsEventArgs e)
        {
            RawFrameRender?.Invoke(null, e);
        }

        /// <summary>
        /// Renders this AppDomain's GUI windows, if it has made any.
        /// </summary>
        internal static void UpdateMenus()
        {
            ControlState.GuiCanvas?.RenderCanvas();
        }
    }
}
