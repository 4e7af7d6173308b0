/*
 * Extends KeyboardState with the wheel movement and cursor positions of one poll; the button
 * properties test the down bit of the inherited array, where the mouse buttons sit at their
 * virtual-key codes. AbsolutePosition is in screen coordinates, and RelativePosition is measured
 * from the game window's client origin, as InputManager.Poll computes them.
 */
using System;
using System.Windows.Forms;

namespace Rage
{
    [Serializable]
    public sealed class MouseState : KeyboardState
    {
        private readonly short mouseWheelDelta;

        private readonly Vector2 absolutePosition;

        private readonly Vector2 relativePosition;

        /// <summary>
        /// The fields are readonly, so the wheel delta and positions stay as given here.
        /// </summary>
        internal MouseState(byte[] keyStates, short mouseWheelDelta, Vector2 absolutePosition, Vector2 relativePosition)
            : base(keyStates)
        {
            this.mouseWheelDelta = mouseWheelDelta;
            this.absolutePosition = absolutePosition;
            this.relativePosition = relativePosition;
        }

        public bool IsLeftButtonDown
        {
            get
            {
                return IsKeyDown(Keys.LButton);
            }
        }

        public bool IsLeftButtonUp
        {
            get
            {
                return IsKeyUp(Keys.LButton);
            }
        }

        public bool IsMiddleButtonDown
        {
            get
            {
                return IsKeyDown(Keys.MButton);
            }
        }

        public bool IsMiddleButtonUp
        {
            get
            {
                return IsKeyUp(Keys.MButton);
            }
        }

        public bool IsRightButtonDown
        {
            get
            {
                return IsKeyDown(Keys.RButton);
            }
        }

        public bool IsRightButtonUp
        {
            get
            {
                return IsKeyUp(Keys.RButton);
            }
        }

        /// <summary>
        /// Zero when no wheel movement was reported for that poll.
        /// </summary>
        public short MouseWheelDelta
        {
            get
            {
                return mouseWheelDelta;
            }
        }

        public Vector2 AbsolutePosition
        {
            get
            {
                return absolutePosition;
            }
        }

        public Vector2 RelativePosition
        {
            get
            {
                return relativePosition;
            }
        }
    }
}
