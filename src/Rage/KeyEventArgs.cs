using System;
using System.Windows.Forms;

namespace Rage
{
	/// <summary>
	/// Carries the key of a Rage.Game.KeyDown or Rage.Game.KeyUp event and whether it went down or up.
	/// </summary>
	[Serializable]
	public class KeyEventArgs : EventArgs
	{
		internal KeyEventArgs(Keys key, bool isDown)
		{
			Key = key;
			IsDown = isDown;
		}

		public Keys Key { get; private set; }

		/// <summary>
		/// True when the key was pressed, false when it was released.
		/// </summary>
		public bool IsDown { get; private set; }
	}
}
