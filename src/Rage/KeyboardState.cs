/*
 * Wraps a 256-byte array of key states indexed by virtual-key code, where bit 128 of a byte marks
 * the key as down. IsKeyDown, IsKeyUp and the modifier properties read the array directly.
 * PressedKeys, ReleasedKeys and the obsolete AllKeys are filled together on first access and then
 * cached, so they reflect the array at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rage
{
    [Serializable]
    public class KeyboardState
    {
        private byte[] keyStates;

        private ICollection<Keys> allKeys;

        private ICollection<Keys> pressedKeys;

        private ICollection<Keys> releasedKeys;

        /// <summary>
        /// Defaults to every key released.
        /// </summary>
        internal KeyboardState() : this(new byte[256])
        {
        }

        internal KeyboardState(byte[] keyStates)
        {
            if (keyStates == null)
            {
                throw new ArgumentNullException(Module.ly<string>(28975653u));
            }
            // The reference is stored, not copied, so later writes to that array by its owner show
            // through the direct queries.
            this.keyStates = keyStates;
        }

        internal byte[] KeyStates
        {
            get
            {
                return keyStates;
            }
            private set
            {
                keyStates = value;
            }
        }

        [Obsolete]
        public ICollection<Keys> AllKeys
        {
            get
            {
                EnsureKeyCollections();
                return allKeys;
            }
        }

        public ICollection<Keys> PressedKeys
        {
            get
            {
                EnsureKeyCollections();
                return pressedKeys;
            }
        }

        public ICollection<Keys> ReleasedKeys
        {
            get
            {
                EnsureKeyCollections();
                return releasedKeys;
            }
        }

        /// <summary>
        /// Tests only the left and right specific codes, not the generic Control code 17 that the
        /// bool overload of InputManager.GetKeyText sets.
        /// </summary>
        public bool IsControlDown
        {
            get
            {
                if (IsKeyDown(Keys.LControlKey))
                {
                    return true;
                }
                if (IsKeyDown(Keys.RControlKey))
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsShiftDown
        {
            get
            {
                if (IsKeyDown(Keys.LShiftKey))
                {
                    return true;
                }
                if (IsKeyDown(Keys.RShiftKey))
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsAltDown
        {
            get
            {
                if (IsKeyDown(Keys.LMenu))
                {
                    return true;
                }
                if (IsKeyDown(Keys.RMenu))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// key's value indexes the array, so it must be below 256.
        /// </summary>
        public bool IsKeyDown(Keys key)
        {
            return (keyStates[(int)key] & 128) != 0;
        }

        public bool IsKeyUp(Keys key)
        {
            return !((keyStates[(int)key] & 128) != 0);
        }

        private void EnsureKeyCollections()
        {
            // allKeys doubles as the built flag for all three sets.
            if (allKeys != null)
            {
                return;
            }
            allKeys = new HashSet<Keys>();
            pressedKeys = new HashSet<Keys>();
            releasedKeys = new HashSet<Keys>();
            // Each code 0 to 255 lands in AllKeys and in exactly one of the other two sets, so the
            // pressed and released counts add up to 256.
            for (int i = 0; i < 256; i++)
            {
                bool isDown = (keyStates[i] & 128) != 0;
                Keys key = (Keys)i;
                allKeys.Add(key);
                if (isDown)
                {
                    pressedKeys.Add(key);
                }
                else
                {
                    releasedKeys.Add(key);
                }
            }
        }
    }
}
