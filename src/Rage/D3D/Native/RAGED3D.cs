/*
 * Defines blittable mirrors of native color, vector and vertex structs and a static facade that
 * forwards drawing, font, window and device requests to the native D3DHook. String arguments are
 * copied into ANSI buffers on the unmanaged heap, and the drawing and text calls release these
 * copies as soon as the native call returns. Present and release callbacks live in static fields
 * shared by the whole class, and ClearCallbacks resets both the native registrations and these
 * fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Rage.D3D.Native
{
	/// <summary>
	/// Four sequential floats in r, g, b, a order, 16 bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct D3DXCOLOR_MANAGED
	{
		private float r;
		private float g;
		private float b;
		private float a;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct D3DXVECTOR3_MANAGED
	{
		public float x;
		public float y;
		public float z;
	}

	/// <summary>
	/// All members are floats, so no padding is inserted: 12 bytes of position plus 16 of color
	/// gives 28 bytes per vertex, the layout DrawVertices relies on when it reinterprets a pointer
	/// to these as COLOR_VERTEX.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct COLOR_VERTEX_MANAGED
	{
		private D3DXVECTOR3_MANAGED Position;
		private D3DXCOLOR_MANAGED Color;
	}

	internal static partial class D3DHookManaged
	{
		private static Action callPresentCallback;
		private static Action callReleaseCallback;

		private static Action presentCallback;
		private static Action releaseCallback;

		/// <summary>
		/// Queried from the native hook on every read rather than cached here.
		/// </summary>
		public static bool IsInitialized { get { return D3DHook.IsInitialized(); } }

		/// <summary>
		/// Clears the native side first, then sets all four managed delegate fields to null.
		/// </summary>
		public static void ClearCallbacks()
		{
			D3DHook.ClearCallbacks();
			presentCallback = null;
			releaseCallback = null;
			callPresentCallback = null;
			callReleaseCallback = null;
		}

		/// <summary>
		/// Invokes presentCallback directly with no null check, so calling this after
		/// ClearCallbacks throws NullReferenceException.
		/// </summary>
		public static void CallPresentCallback()
		{
			int id = AppDomain.CurrentDomain.Id;
			presentCallback();
		}

		/// <summary>
		/// Same as CallPresentCallback but for releaseCallback, and it also throws
		/// NullReferenceException when that field is null.
		/// </summary>
		public static void CallReleaseCallback()
		{
			int id = AppDomain.CurrentDomain.Id;
			releaseCallback();
		}

		public static unsafe uint DelayedInitialize(void* @params)
		{
			return D3DHook.DelayedInitialize(@params);
		}

		public static void Uninitialize()
		{
			D3DHook.Uninitialize();
		}

		public static void DrawRectangle(float x0, float y0, float x1, float y1, int r, int g, int b, int a)
		{
			D3DHook.DrawRectangle(x0, y0, x1, y1, r, g, b, a);
		}

		public static unsafe void DrawText(IntPtr fontWrppr, string text, float fontSize, float x, float y, int r, int g, int b, int a)
		{
			// StringToHGlobalAnsi allocates a null-terminated ANSI copy; it is freed right after
			// the native call, so the native side must not keep the pointer.
			sbyte* _text = (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();

			D3DHook.DrawText((void*)fontWrppr, _text, fontSize, x, y, r, g, b, a);

			Marshal.FreeHGlobal(new IntPtr((void*)_text));
		}

		public static unsafe void DrawText(string text, string fontName, float fontSize, float x, float y, int r, int g, int b, int a)
		{
			sbyte* _text = (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();
			// Both strings get their own unmanaged buffer, and each is freed once DrawText
			// returns.
			sbyte* _fontName = (sbyte*)Marshal.StringToHGlobalAnsi(fontName).ToPointer();

			D3DHook.DrawText(_text, _fontName, fontSize, x, y, r, g, b, a);

			Marshal.FreeHGlobal(new IntPtr((void*)_fontName));
			Marshal.FreeHGlobal(new IntPtr((void*)_text));
		}

		public static unsafe void DrawText(string text)
		{
			sbyte* _text = (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();

			D3DHook.DrawText(_text);

			Marshal.FreeHGlobal(new IntPtr((void*)_text));
		}

		public static void DrawLine(float startX, float startY, float endX, float endY, int r, int g, int b, int a)
		{
			D3DHook.DrawLine(startX, startY, endX, endY, r, g, b, a);
		}

		public static unsafe void DrawVertices(COLOR_VERTEX_MANAGED* vertices, int count, int topology)
		{
			// Count is passed through unchanged, so the buffer must hold at least count vertices.
			D3DHook.DrawVertices((COLOR_VERTEX*)vertices, count, topology);
		}

		public static void DrawFilledCircle(float positionX, float positionY, float radius, int r, int g, int b, int a)
		{
			D3DHook.DrawFilledCircle(positionX, positionY, radius, r, g, b, a);
		}

		public static void DrawCircle(float positionX, float positionY, float radius, int r, int g, int b, int a)
		{
			D3DHook.DrawCircle(positionX, positionY, radius, r, g, b, a);
		}

		public static bool IsFullScreen()
		{
			return D3DHook.IsFullScreen();
		}

		public static unsafe IntPtr GetWindow()
		{
			// Wraps the native window pointer in an IntPtr for managed callers.
			return (IntPtr)(void*)D3DHook.GetWindow();
		}

		public static unsafe void* GetDevice()
		{
			return D3DHook.GetDevice();
		}

		public static unsafe void CreateD3DFont(string fontName, void** wrapper)
		{
			sbyte* _fontName = (sbyte*)Marshal.StringToHGlobalAnsi(fontName).ToPointer();

			D3DHook.CreateD3DFont(_fontName, wrapper);
		}

		public static unsafe void FreeD3DFont(void** wrapper)
		{
			D3DHook.FreeD3DFont(wrapper);
		}
	}
}
