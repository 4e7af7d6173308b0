/*
 * Event data wrapping a swap chain address as a raw pointer, fixed by the constructor and
 * read-only afterwards.
 */
using System;

namespace Rage;

[Serializable]
public class RawGraphicsEventArgs : EventArgs
{
	private IntPtr swapChainAddress;

	public IntPtr SwapChainAddress
	{
		get
		{
			return swapChainAddress;
		}
		private set
		{
			swapChainAddress = value;
		}
	}

	public RawGraphicsEventArgs(IntPtr swapChainAddress)
	{
		SwapChainAddress = swapChainAddress;
	}
}
