namespace Rage
{
	/// <summary>
	/// Represents a delegate for the Rage.Game.KeyDown and Rage.Game.KeyUp events.
	/// </summary>
	public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}
