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

        internal static void FireRender(GraphicsEventArgs e)
        {
            FrameRender?.Invoke(null, e);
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
