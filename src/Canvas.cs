/*
 * Static drawing facade over D3DHookManaged. InitializeHooks passes OnRender and OnReset callbacks
 * to the hook for the game's swap chain. The Draw and Measure methods forward shapes and text to
 * that hook. When UseVirtualResolution is on, positions, clip rectangles and font sizes are laid
 * out on a 1920x1080 grid and scaled to the real window size read through ScreenSize. Window size
 * and foreground state are queried once and then served from cached fields.
 */
using System;
using System.Drawing;
using Rage;
using Rage.D3D.Native;

internal static partial class Canvas
{
	private static bool isHooked;
	
	/// <summary>
	/// Set by the first successful ScreenSize read; later reads return the stored size without
	/// asking the window again.
	/// </summary>
	private static bool screenSizeCached;
	
	/// <summary>
	/// Set on the first IsGameWindowActive read, so later reads return the stored comparison
	/// instead of querying the foreground window again.
	/// </summary>
	private static bool gameWindowActiveCached;
	
	private static object lockObject;
	
	private static bool isGameWindowActive;
	
	private static Size screenSize;
	
	private static bool isBusy;
	
	private static bool isRendering;
	
	private static bool useVirtualResolution;
	
	internal static event EventHandler DeviceReset;
	
	internal static bool IsHooked
	{
		get
		{
			return isHooked;
		}
		private set
		{
			isHooked = value;
		}
	}
	
	internal static unsafe void InitializeHooks(string directory, string fileName)
	{
		// A repeated call returns here, so the hook is initialized at most once while IsHooked
		// stays true.
		if (isHooked)
		{
			return;
		}
		IntPtr* swapChainPointer = GameEngine.Addresses.SwapChain;
		// Both the pointer slot and the swap chain it holds may be null; in either case the hook
		// is skipped, yet isHooked is still set at the end.
		if (swapChainPointer != null)
		{
			IntPtr swapChain = *swapChainPointer;
			if (swapChain != IntPtr.Zero)
			{
				D3DHookManaged.Initialize(swapChain, directory, fileName, new Action(OnRender), new Action(OnReset));
			}
		}
		isHooked = true;
	}
	
	internal static void UninitializeHooks()
	{
		D3DHookManaged.Uninitialize();
		// Waits until IsBusy is false before IsHooked reports false.
		while (IsBusy)
		{
		}
		isHooked = false;
	}
	
	internal static bool IsGameWindowActive
	{
		get
		{
			if (gameWindowActiveCached)
			{
				return isGameWindowActive;
			}
			isGameWindowActive = NativeWindow.GetForegroundWindow() == D3DHookManaged.GetWindow();
			gameWindowActiveCached = true;
			return isGameWindowActive;
		}
	}
	
	internal static bool IsFullScreen
	{
		get
		{
			return D3DHookManaged.IsFullScreen();
		}
	}
	
	internal static Size ScreenSize
	{
		get
		{
			if (screenSizeCached)
			{
				return screenSize;
			}
			NativeWindow.WindowRect rect;
			// Width and height come from the window rectangle's edges; for example, Left 0 and
			// Right 1920 gives width 1920. On failure Size.Empty is returned and nothing is
			// cached, so the next read tries again.
			if (NativeWindow.GetWindowRect(D3DHookManaged.GetWindow(), out rect))
			{
				int width = rect.Right - rect.Left;
				int height = rect.Bottom - rect.Top;
				screenSizeCached = true;
				screenSize = new Size(width, height);
				return screenSize;
			}
			return Size.Empty;
		}
	}
	
	internal static bool IsBusy
	{
		get
		{
			return isBusy;
		}
		private set
		{
			isBusy = value;
		}
	}
	
	internal static bool UseVirtualResolution
	{
		get
		{
			return useVirtualResolution;
		}
		set
		{
			useVirtualResolution = value;
		}
	}
	
	internal static Color ScaleColorAlpha(float alpha, Color color)
	{
		// Multiplies the existing alpha by the factor and keeps RGB; for example, A 200 with alpha
		// 0.5 gives 100.
		return Color.FromArgb((byte)(color.A * alpha), color);
	}
	
	internal static void DrawLine(Vector2 start, Vector2 end, Color color)
	{
		ScaleToScreen(ref start);
		ScaleToScreen(ref end);
		D3DHookManaged.DrawLine(start.X, start.Y, end.X, end.Y, color.R, color.G, color.B, color.A);
	}
	
	internal static void DrawRectangle(Vector2 topLeft, Vector2 bottomRight, Color color)
	{
		ScaleToScreen(ref topLeft);
		ScaleToScreen(ref bottomRight);
		// After scaling, both corners shift one pixel right and down.
		topLeft.X++;
		topLeft.Y++;
		bottomRight.X++;
		bottomRight.Y++;
		D3DHookManaged.DrawRectangle(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y, color.R, color.G, color.B, color.A);
	}
	
	internal static void DrawRectangle(RectangleF rectangle, Color color)
	{
		Vector2 topLeft = new Vector2(rectangle.Left, rectangle.Top);
		// Width and height are turned into an absolute bottom-right corner so the same
		// corner-based path as the other overload applies.
		Vector2 bottomRight = new Vector2(rectangle.Left + rectangle.Width, rectangle.Top + rectangle.Height);
		ScaleToScreen(ref topLeft);
		ScaleToScreen(ref bottomRight);
		topLeft.X++;
		topLeft.Y++;
		bottomRight.X++;
		bottomRight.Y++;
		D3DHookManaged.DrawRectangle(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y, color.R, color.G, color.B, color.A);
	}
	
	internal static void DrawText(string text, string fontName, float fontSize, Vector2 position, Color color)
	{
		ScaleFontSize(ref fontSize);
		ScaleToScreen(ref position);
		D3DHookManaged.DrawText(text, fontName, fontSize, position.X, position.Y, color.R, color.G, color.B, color.A);
	}
	
	internal static void DrawText(string text, string fontName, float fontSize, Vector2 position, Color color, RectangleF clipRectangle)
	{
		ScaleFontSize(ref fontSize);
		ScaleToScreen(ref position);
		ScaleRectangleToScreen(ref clipRectangle);
		// The clip rectangle is scaled first, then each field is truncated to int, so fractional
		// pixels are dropped.
		Rectangle bounds = new Rectangle((int)clipRectangle.X, (int)clipRectangle.Y, (int)clipRectangle.Width, (int)clipRectangle.Height);
		D3DHookManaged.DrawText(text, fontName, fontSize, position.X, position.Y, color.R, color.G, color.B, color.A, bounds);
	}
	
	[Obsolete("Fix", true)]
	internal static RectangleF MeasureText(string text, string fontName, float fontSize, float width, float height)
	{
		RectangleF area = new RectangleF(0f, 0f, width, height);
		RectangleF result = D3DHookManaged.MeasureText(text, fontName, fontSize, area);
		result.X += area.X;
		result.Y += area.Y;
		result.Width -= area.Width;
		result.Height -= area.Height;
		return result;
	}
	
	internal static RectangleF MeasureText(string text, string fontName, float fontSize)
	{
		return D3DHookManaged.MeasureText(text, fontName, fontSize);
	}
	
	internal static Vector2 MeasureTextSize(string text, string fontName, float fontSize)
	{
		// Null or empty text measures as zero without calling the hook.
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.Zero;
		}
		float width;
		float height;
		// For trailing whitespace, the text is measured with a fixed probe string appended, and
		// the probe's own width is subtracted, so trailing spaces count toward the width. The
		// height is taken from the trimmed text.
		if (char.IsWhiteSpace(text[text.Length - 1]))
		{
			Vector2 probeSize = MeasureTextSize(Module.lw<string>(1064969819u), fontName, fontSize);
			Vector2 trimmedSize = MeasureTextSize(text.TrimEnd(), fontName, fontSize);
			return new Vector2(MeasureTextSize(text + Module.lw<string>(1064969819u), fontName, fontSize).X - probeSize.X, trimmedSize.Y);
		}
		D3DHookManaged.MeasureText(text, fontName, fontSize, out width, out height);
		return new Vector2(width, height);
	}
	
	private static void ScaleToScreen(ref Vector2 position)
	{
		if (useVirtualResolution)
		{
			// Maps the 1920x1080 layout onto the window; with a 1280x720 window, (960, 540)
			// becomes (640, 360).
			position.X = ScreenSize.Width * (position.X / 1920f);
			position.Y = ScreenSize.Height * (position.Y / 1080f);
		}
	}
	
	private static void ScaleFontSize(ref float fontSize)
	{
		if (useVirtualResolution)
		{
			// Font size scales by height only; 24 on a 720-pixel-high window becomes 16.
			fontSize = ScreenSize.Height * (fontSize / 1080f);
		}
	}
	
	private static void ScaleRectangleToScreen(ref RectangleF rectangle)
	{
		if (useVirtualResolution)
		{
			rectangle.X = ScreenSize.Width * (rectangle.X / 1920f);
			rectangle.Y = ScreenSize.Height * (rectangle.Y / 1080f);
			rectangle.Width = ScreenSize.Width * (rectangle.Width / 1920f);
			rectangle.Height = ScreenSize.Height * (rectangle.Height / 1080f);
		}
	}
	
	private static void OnReset()
	{
	}
	
	public static void DrawFilledCircle(Vector2 center, float radius, Color color)
	{
		// Circle centers and radii skip ScaleToScreen, so they stay in window pixels whatever
		// UseVirtualResolution says.
		D3DHookManaged.DrawFilledCircle(center.X, center.Y, radius, color.R, color.G, color.B, color.A);
	}
	
	public static void DrawCircle(Vector2 center, float radius, Color color)
	{
		D3DHookManaged.DrawCircle(center.X, center.Y, radius, color.R, color.G, color.B, color.A);
	}
}
