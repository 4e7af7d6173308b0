using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Rage.D3D.Native
{
	internal static partial class D3DHookManaged
	{
		/// <summary>
		/// The managed callbacks are stored for CallPresentCallback and CallReleaseCallback. The native side
		/// gets function pointers to those two, whose delegates the call fields keep alive.
		/// </summary>
		public static unsafe void Initialize(IntPtr swapChain, string directory, string fileName, Action onPresent, Action onReset)
		{
			presentCallback = onPresent;
			releaseCallback = onReset;
			callPresentCallback = CallPresentCallback;
			callReleaseCallback = CallReleaseCallback;
			sbyte* _directory = (sbyte*)Marshal.StringToHGlobalAnsi(directory).ToPointer();
			sbyte* _fileName = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

			D3DHook.Initialize(swapChain.ToPointer(), _directory, _fileName, Marshal.GetFunctionPointerForDelegate(callPresentCallback).ToPointer(), Marshal.GetFunctionPointerForDelegate(callReleaseCallback).ToPointer());

			Marshal.FreeHGlobal(new IntPtr((void*)_fileName));
			Marshal.FreeHGlobal(new IntPtr((void*)_directory));
		}

		/// <summary>
		/// The bounds of the text drawn at the origin: X and Y are the offset of the visible text from the
		/// position it is drawn at.
		/// </summary>
		public static RectangleF MeasureText(string text, string fontName, float fontSize)
		{
			float width;
			float height;
			MeasureText(text, fontName, fontSize, out width, out height);
			return new RectangleF(0f, 0f, width, height);
		}

		/// <summary>
		/// The text laid out in area, wrapping at its width: the top-left stays that of area, the size is the
		/// text's.
		/// </summary>
		public static RectangleF MeasureText(string text, string fontName, float fontSize, RectangleF area)
		{
			float width;
			float height;
			Measure(text, fontName, fontSize, area.Width, out width, out height);
			return new RectangleF(area.X, area.Y, width, height);
		}

		public static void MeasureText(string text, string fontName, float fontSize, out float width, out float height)
		{
			Measure(text, fontName, fontSize, 0f, out width, out height);
		}

		private static unsafe void Measure(string text, string fontName, float fontSize, float wrapWidth, out float width, out float height)
		{
			sbyte* _text = (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();
			sbyte* _fontName = (sbyte*)Marshal.StringToHGlobalAnsi(fontName).ToPointer();
			float w;
			float h;

			D3DHook.MeasureText(_text, _fontName, fontSize, wrapWidth, &w, &h);

			Marshal.FreeHGlobal(new IntPtr((void*)_fontName));
			Marshal.FreeHGlobal(new IntPtr((void*)_text));
			width = w;
			height = h;
		}

		/// <summary>
		/// Nothing outside clip (in screen pixels) is drawn.
		/// </summary>
		public static unsafe void DrawText(string text, string fontName, float fontSize, float x, float y, int r, int g, int b, int a, Rectangle clip)
		{
			sbyte* _text = (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();
			sbyte* _fontName = (sbyte*)Marshal.StringToHGlobalAnsi(fontName).ToPointer();

			D3DHook.DrawText(_text, _fontName, fontSize, x, y, r, g, b, a, clip);

			Marshal.FreeHGlobal(new IntPtr((void*)_fontName));
			Marshal.FreeHGlobal(new IntPtr((void*)_text));
		}

		/// <summary>
		/// The text wraps at the width of area and is clipped to clip, whose bounds are truncated to whole
		/// pixels.
		/// </summary>
		public static void DrawText(string text, string fontName, float fontSize, int r, int g, int b, int a, RectangleF area, RectangleF clip)
		{
			// 16 is DT_WORDBREAK.
			DrawText(text, fontName, fontSize, r, g, b, a, area, Rectangle.Truncate(clip), 16u);
		}

		/// <summary>
		/// The text is laid out in area by the DT_* flags of format (2128 is word break, tab expansion and no
		/// prefix) and clipped to clip.
		/// </summary>
		public static unsafe void DrawText(string text, string fontName, float fontSize, int r, int g, int b, int a, RectangleF area, Rectangle clip, uint format)
		{
			sbyte* _text = (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();
			sbyte* _fontName = (sbyte*)Marshal.StringToHGlobalAnsi(fontName).ToPointer();

			D3DHook.DrawText(_text, _fontName, fontSize, r, g, b, a, area, clip, format);

			Marshal.FreeHGlobal(new IntPtr((void*)_fontName));
			Marshal.FreeHGlobal(new IntPtr((void*)_text));
		}

		/// <summary>
		/// The pixels are 32-bit ARGB, row by row; the native side copies them, so the array may go once this
		/// returns.
		/// </summary>
		public static unsafe IntPtr CreateTexture(int width, int height, int[] pixels)
		{
			void* texture;
			fixed (int* _pixels = pixels)
			{
				D3DHook.CreateTexture(width, height, _pixels, &texture);
			}
			return new IntPtr(texture);
		}

		public static unsafe void DrawTexture(IntPtr texture, float x0, float y0, float x1, float y1, float u1, float v1, float u2, float v2)
		{
			D3DHook.DrawTexture(texture.ToPointer(), x0, y0, x1, y1, u1, v1, u2, v2);
		}

		public static unsafe void FreeTexture(IntPtr texture)
		{
			void* _texture = texture.ToPointer();
			D3DHook.FreeTexture(&_texture);
		}
	}
}
