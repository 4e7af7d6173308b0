/*
 * Event data carrying a Graphics instance fixed at construction and a DeltaTime that only
 * same-assembly code can set.
 */
using System;

namespace Rage;

[Serializable]
public class GraphicsEventArgs : EventArgs
{
	private Graphics graphics;

	private float deltaTime;

	public Graphics Graphics
	{
		get
		{
			return graphics;
		}
		private set
		{
			graphics = value;
		}
	}

	public float DeltaTime
	{
		get
		{
			return deltaTime;
		}
		internal set
		{
			deltaTime = value;
		}
	}

	/// <summary>
	/// DeltaTime stays 0 until assembly code assigns it.
	/// </summary>
	public GraphicsEventArgs(Graphics graphics)
	{
		Graphics = graphics;
	}
}
