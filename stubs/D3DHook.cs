// Stand-in for the Direct3D side of the hook's native module (C++/CLI): the hook on the game's Present and the
// drawing primitives the managed face (D3DHookManaged) calls. There is no Direct3D here. Each draw call is
// recorded into the current frame's display list; the host starts a frame and runs the hook's present callback
// with Present(), reads the recorded frames back from Frames and can write one to a PNG with SavePng. The game's
// window is the Windows stand-in's (NativeWindow.GameWindowHandle, 1920x1080); the device is windowed and has no
// device object. Fonts are kept in a table; text is measured with a fixed metric (0.55 x size per character,
// 1.2 x size per line), so layout is the same on every machine.
// Plug-ins draw from their own AppDomains, while the display list lives in the AppDomain that first used the
// renderer: the other domains hand each call to it through a function pointer published in the process
// environment (fonts and textures are unmanaged memory, so every domain can read them).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Rage.D3D.Native
{
    /// <summary>A vertex with a position and a colour (0 to 1 per channel), laid out like the native one.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COLOR_VERTEX
    {
        public float X;
        public float Y;
        public float Z;
        public float R;
        public float G;
        public float B;
        public float A;
    }

    public static unsafe class D3DHook
    {
        public enum PrimitiveKind
        {
            Rectangle,
            Line,
            Circle,
            FilledCircle,
            Vertices,
            Text,
            Texture,
        }

        /// <summary>One recorded draw call.</summary>
        public sealed class Primitive
        {
            public PrimitiveKind Kind;

            /// <summary>Rectangle corners, line ends, circle centre (X0, Y0), text position, texture target corners.</summary>
            public float X0, Y0, X1, Y1;

            /// <summary>Circle radius or font size.</summary>
            public float Size;

            public Color Color;

            public string Text;

            public string Font;

            /// <summary>The layout rectangle text is placed and wrapped in, if any.</summary>
            public RectangleF? Layout;

            public Rectangle? Clip;

            /// <summary>The text format flags (DT_*), 0 where none were given.</summary>
            public uint Format;

            public COLOR_VERTEX[] Vertices;

            public int Topology;

            public Bitmap Image;

            /// <summary>Source rectangle of a texture, in texture coordinates (0 to 1).</summary>
            public float U1, V1, U2, V2;

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} ({1},{2})-({3},{4}) size {5} {6} \"{7}\" {8}",
                    Kind, X0, Y0, X1, Y1, Size, Color, Text, Font);
            }
        }

        /// <summary>One presented frame: the primitives drawn while it was current.</summary>
        public sealed class Frame
        {
            public readonly List<Primitive> Items = new List<Primitive>();
        }

        /// <summary>The address of the game's swap chain, as the game stand-in hands it to the hook.</summary>
        public const long SwapChain = 0x5C000000;

        /// <summary>Recorded frames kept for reading back; older ones are dropped.</summary>
        public const int MaxFrames = 300;

        /// <summary>DT_WORDBREAK: text wraps at the layout rectangle's width.</summary>
        public const uint WordBreak = 0x10;

        private const string RecorderVariable = "STANDIN_D3D_RECORDER";

        private const float CharacterWidth = 0.55f;

        private const float LineHeight = 1.2f;

        [StructLayout(LayoutKind.Sequential)]
        private struct Call
        {
            public PrimitiveKind Kind;
            public float X0, Y0, X1, Y1, Size;
            public int R, G, B, A;
            public sbyte* Text;
            public sbyte* Font;
            public int HasLayout;
            public RectangleF Layout;
            public int HasClip;
            public Rectangle Clip;
            public uint Format;
            public COLOR_VERTEX* Vertices;
            public int Count;
            public int Topology;
            public int* Texture;
            public float U1, V1, U2, V2;
            public int FreeTexture;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void RecordCallback(Call* call);

        private static readonly object frameLock = new object();

        private static readonly List<Frame> frames = new List<Frame>();

        private static readonly HashSet<IntPtr> fonts = new HashSet<IntPtr>();

        private static readonly Dictionary<IntPtr, Bitmap> textures = new Dictionary<IntPtr, Bitmap>();

        private static RecordCallback recordCallback;

        private static IntPtr recorder;

        private static bool initialized;

        private static IntPtr presentCallback;

        static D3DHook()
        {
            string prefix = Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture) + ":";
            string published = Environment.GetEnvironmentVariable(RecorderVariable);
            if (published != null && published.StartsWith(prefix, StringComparison.Ordinal))
            {
                recorder = new IntPtr(long.Parse(published.Substring(prefix.Length), CultureInfo.InvariantCulture));
                return;
            }
            recordCallback = Record;
            recorder = Marshal.GetFunctionPointerForDelegate(recordCallback);
            Environment.SetEnvironmentVariable(RecorderVariable, prefix + recorder.ToInt64().ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The recorded frames, oldest first (only in the AppDomain that keeps the display list).</summary>
        public static IReadOnlyList<Frame> Frames
        {
            get
            {
                lock (frameLock)
                {
                    return frames.ToArray();
                }
            }
        }

        /// <summary>The game's Present: starts a new frame and runs the hook's present callback, which draws into it.</summary>
        public static void Present()
        {
            BeginFrame();
            if (presentCallback != IntPtr.Zero)
            {
                ((delegate* unmanaged[Cdecl]<void>)presentCallback)();
            }
        }

        /// <summary>Starts a new frame; later draw calls are recorded into it.</summary>
        public static void BeginFrame()
        {
            lock (frameLock)
            {
                frames.Add(new Frame());
                if (frames.Count > MaxFrames)
                {
                    frames.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Hooks the swap chain's Present: the present callback is a native function pointer. The release callback,
        /// for a device reset, is not kept: the device never resets.
        /// </summary>
        public static void Initialize(void* swapChain, sbyte* directory, sbyte* fileName, void* present, void* release)
        {
            presentCallback = (IntPtr)present;
            initialized = swapChain != null;
        }

        public static bool IsInitialized()
        {
            return initialized;
        }

        public static void ClearCallbacks()
        {
            presentCallback = IntPtr.Zero;
        }

        /// <summary>The hook's deferred start, run once the device exists; 0 is success.</summary>
        public static uint DelayedInitialize(void* parameters)
        {
            initialized = true;
            return 0;
        }

        public static void Uninitialize()
        {
            ClearCallbacks();
            initialized = false;
        }

        public static bool IsFullScreen()
        {
            return false;
        }

        public static void* GetWindow()
        {
            return (void*)NativeWindow.GameWindowHandle;
        }

        public static void* GetDevice()
        {
            return null;
        }

        public static void DrawRectangle(float x0, float y0, float x1, float y1, int r, int g, int b, int a)
        {
            Call call = new Call { Kind = PrimitiveKind.Rectangle, X0 = x0, Y0 = y0, X1 = x1, Y1 = y1, R = r, G = g, B = b, A = a };
            Send(&call);
        }

        public static void DrawLine(float startX, float startY, float endX, float endY, int r, int g, int b, int a)
        {
            Call call = new Call { Kind = PrimitiveKind.Line, X0 = startX, Y0 = startY, X1 = endX, Y1 = endY, R = r, G = g, B = b, A = a };
            Send(&call);
        }

        public static void DrawCircle(float x, float y, float radius, int r, int g, int b, int a)
        {
            Call call = new Call { Kind = PrimitiveKind.Circle, X0 = x, Y0 = y, Size = radius, R = r, G = g, B = b, A = a };
            Send(&call);
        }

        public static void DrawFilledCircle(float x, float y, float radius, int r, int g, int b, int a)
        {
            Call call = new Call { Kind = PrimitiveKind.FilledCircle, X0 = x, Y0 = y, Size = radius, R = r, G = g, B = b, A = a };
            Send(&call);
        }

        /// <summary>Topology is the Direct3D primitive type: 1 points, 2 line list, 3 line strip, 4 triangle list, 5 triangle strip.</summary>
        public static void DrawVertices(COLOR_VERTEX* vertices, int count, int topology)
        {
            Call call = new Call { Kind = PrimitiveKind.Vertices, Vertices = vertices, Count = count, Topology = topology };
            Send(&call);
        }

        /// <summary>Text in a font made by CreateD3DFont.</summary>
        public static void DrawText(void* font, sbyte* text, float fontSize, float x, float y, int r, int g, int b, int a)
        {
            Call call = new Call { Kind = PrimitiveKind.Text, Text = text, Font = (sbyte*)font, Size = fontSize, X0 = x, Y0 = y, R = r, G = g, B = b, A = a };
            Send(&call);
        }

        public static void DrawText(sbyte* text, sbyte* fontName, float fontSize, float x, float y, int r, int g, int b, int a)
        {
            Call call = new Call { Kind = PrimitiveKind.Text, Text = text, Font = fontName, Size = fontSize, X0 = x, Y0 = y, R = r, G = g, B = b, A = a };
            Send(&call);
        }

        /// <summary>Text clipped to a rectangle in screen pixels.</summary>
        public static void DrawText(sbyte* text, sbyte* fontName, float fontSize, float x, float y, int r, int g, int b, int a, Rectangle clip)
        {
            Call call = new Call { Kind = PrimitiveKind.Text, Text = text, Font = fontName, Size = fontSize, X0 = x, Y0 = y, R = r, G = g, B = b, A = a, HasClip = 1, Clip = clip };
            Send(&call);
        }

        /// <summary>Text laid out in a rectangle with DT_* format flags, clipped to another.</summary>
        public static void DrawText(sbyte* text, sbyte* fontName, float fontSize, int r, int g, int b, int a, RectangleF layout, Rectangle clip, uint format)
        {
            Call call = new Call
            {
                Kind = PrimitiveKind.Text, Text = text, Font = fontName, Size = fontSize, X0 = layout.X, Y0 = layout.Y, R = r, G = g, B = b, A = a,
                HasLayout = 1, Layout = layout, HasClip = 1, Clip = clip, Format = format,
            };
            Send(&call);
        }

        /// <summary>Debug text in the default font at the top-left corner.</summary>
        public static void DrawText(sbyte* text)
        {
            Call call = new Call { Kind = PrimitiveKind.Text, Text = text, Size = 16f, R = 255, G = 255, B = 255, A = 255 };
            Send(&call);
        }

        /// <summary>
        /// Measures text: the width of its widest line and the height of its lines. With a wrap width above 0, words
        /// wrap onto new lines at that width.
        /// </summary>
        public static void MeasureText(sbyte* text, sbyte* fontName, float fontSize, float wrapWidth, float* width, float* height)
        {
            string value = text == null ? string.Empty : new string(text);
            int columns = 0;
            int lines = 0;
            foreach (string line in Wrap(value, fontSize, wrapWidth))
            {
                columns = Math.Max(columns, line.Length);
                lines++;
            }
            *width = columns * fontSize * CharacterWidth;
            *height = lines * fontSize * LineHeight;
        }

        /// <summary>Makes a font by name; the wrapper is the font's handle.</summary>
        public static void CreateD3DFont(sbyte* fontName, void** wrapper)
        {
            string name = new string(fontName);
            IntPtr handle = Marshal.StringToHGlobalAnsi(name);
            lock (fonts)
            {
                fonts.Add(handle);
            }
            *wrapper = (void*)handle;
        }

        public static void FreeD3DFont(void** wrapper)
        {
            IntPtr handle = (IntPtr)(*wrapper);
            lock (fonts)
            {
                if (!fonts.Remove(handle))
                {
                    return;
                }
            }
            Marshal.FreeHGlobal(handle);
            *wrapper = null;
        }

        /// <summary>Makes a texture from 32-bit ARGB pixels, row by row; the wrapper is the texture's handle.</summary>
        public static void CreateTexture(int width, int height, int* pixels, void** wrapper)
        {
            int* texture = (int*)Marshal.AllocHGlobal((2 + width * height) * sizeof(int));
            texture[0] = width;
            texture[1] = height;
            Buffer.MemoryCopy(pixels, texture + 2, (long)width * height * sizeof(int), (long)width * height * sizeof(int));
            *wrapper = texture;
        }

        /// <summary>Draws the part (u1, v1)-(u2, v2) of a texture into the rectangle (x0, y0)-(x1, y1).</summary>
        public static void DrawTexture(void* texture, float x0, float y0, float x1, float y1, float u1, float v1, float u2, float v2)
        {
            Call call = new Call { Kind = PrimitiveKind.Texture, Texture = (int*)texture, X0 = x0, Y0 = y0, X1 = x1, Y1 = y1, U1 = u1, V1 = v1, U2 = u2, V2 = v2, A = 255, R = 255, G = 255, B = 255 };
            Send(&call);
        }

        public static void FreeTexture(void** wrapper)
        {
            if (*wrapper == null)
            {
                return;
            }
            Call call = new Call { Kind = PrimitiveKind.Texture, Texture = (int*)*wrapper, FreeTexture = 1 };
            Send(&call);
            Marshal.FreeHGlobal((IntPtr)(*wrapper));
            *wrapper = null;
        }

        /// <summary>
        /// Writes a recorded frame as a PNG of the game's window: what the game's scripts drew in its last frame, under
        /// the frame's primitives.
        /// </summary>
        public static void SavePng(Frame frame, string path)
        {
            using (Bitmap bitmap = new Bitmap(NativeWindow.ScreenWidth, NativeWindow.ScreenHeight, PixelFormat.Format32bppArgb))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(255, 40, 48, 40));
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                StandInGame.Current?.PaintHud(graphics, NativeWindow.ScreenWidth, NativeWindow.ScreenHeight);
                foreach (Primitive item in frame.Items)
                {
                    Paint(graphics, item);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        private static void Paint(Graphics graphics, Primitive item)
        {
            using (SolidBrush brush = new SolidBrush(item.Color))
            using (Pen pen = new Pen(item.Color))
            {
                switch (item.Kind)
                {
                    case PrimitiveKind.Rectangle:
                        graphics.FillRectangle(brush, Math.Min(item.X0, item.X1), Math.Min(item.Y0, item.Y1), Math.Abs(item.X1 - item.X0), Math.Abs(item.Y1 - item.Y0));
                        break;
                    case PrimitiveKind.Line:
                        graphics.DrawLine(pen, item.X0, item.Y0, item.X1, item.Y1);
                        break;
                    case PrimitiveKind.Circle:
                        graphics.DrawEllipse(pen, item.X0 - item.Size, item.Y0 - item.Size, item.Size * 2f, item.Size * 2f);
                        break;
                    case PrimitiveKind.FilledCircle:
                        graphics.FillEllipse(brush, item.X0 - item.Size, item.Y0 - item.Size, item.Size * 2f, item.Size * 2f);
                        break;
                    case PrimitiveKind.Vertices:
                        PaintVertices(graphics, item.Vertices, item.Topology);
                        break;
                    case PrimitiveKind.Texture:
                        RectangleF source = new RectangleF(item.U1 * item.Image.Width, item.V1 * item.Image.Height, (item.U2 - item.U1) * item.Image.Width, (item.V2 - item.V1) * item.Image.Height);
                        graphics.DrawImage(item.Image, RectangleF.FromLTRB(item.X0, item.Y0, item.X1, item.Y1), source, GraphicsUnit.Pixel);
                        break;
                    case PrimitiveKind.Text:
                        if (item.Clip.HasValue)
                        {
                            graphics.SetClip(item.Clip.Value);
                        }
                        using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(item.Size, 1f), GraphicsUnit.Pixel))
                        {
                            if (item.Layout.HasValue && (item.Format & WordBreak) != 0)
                            {
                                graphics.DrawString(item.Text, font, brush, item.Layout.Value);
                            }
                            else
                            {
                                graphics.DrawString(item.Text, font, brush, item.X0, item.Y0);
                            }
                        }
                        graphics.ResetClip();
                        break;
                }
            }
        }

        private static void PaintVertices(Graphics graphics, COLOR_VERTEX[] vertices, int topology)
        {
            int step = topology == 2 ? 2 : topology == 4 ? 3 : 1;
            int size = topology == 2 || topology == 3 ? 2 : topology == 1 ? 1 : 3;
            for (int i = 0; i + size <= vertices.Length; i += step)
            {
                COLOR_VERTEX first = vertices[i];
                Color color = Color.FromArgb((int)(first.A * 255f), (int)(first.R * 255f), (int)(first.G * 255f), (int)(first.B * 255f));
                PointF[] points = new PointF[size];
                for (int j = 0; j < size; j++)
                {
                    points[j] = new PointF(vertices[i + j].X, vertices[i + j].Y);
                }
                using (SolidBrush brush = new SolidBrush(color))
                using (Pen pen = new Pen(color))
                {
                    if (size == 1)
                        graphics.FillRectangle(brush, points[0].X, points[0].Y, 1f, 1f);
                    else if (size == 2)
                        graphics.DrawLine(pen, points[0], points[1]);
                    else
                        graphics.FillPolygon(brush, points);
                }
            }
        }

        private static IEnumerable<string> Wrap(string text, float fontSize, float wrapWidth)
        {
            int columns = wrapWidth > 0f && fontSize > 0f ? Math.Max(1, (int)(wrapWidth / (fontSize * CharacterWidth))) : int.MaxValue;
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in paragraph.Split(' '))
                {
                    if (line.Length > 0 && line.Length + 1 + word.Length > columns)
                    {
                        yield return line;
                        line = word;
                    }
                    else
                    {
                        line = line.Length > 0 ? line + " " + word : word;
                    }
                }
                yield return line;
            }
        }

        private static void Send(Call* call)
        {
            ((delegate* unmanaged[Cdecl]<Call*, void>)recorder)(call);
        }

        /// <summary>Runs in the AppDomain that keeps the display list, for calls from every domain.</summary>
        private static void Record(Call* call)
        {
            if (call->Kind == PrimitiveKind.Texture && call->FreeTexture != 0)
            {
                lock (textures)
                {
                    textures.Remove((IntPtr)call->Texture);
                }
                return;
            }
            Primitive item = new Primitive
            {
                Kind = call->Kind, X0 = call->X0, Y0 = call->Y0, X1 = call->X1, Y1 = call->Y1, Size = call->Size,
                Color = Color.FromArgb(Clamp(call->A), Clamp(call->R), Clamp(call->G), Clamp(call->B)),
                Text = call->Text == null ? null : new string(call->Text),
                Font = call->Font == null ? null : new string(call->Font),
                Layout = call->HasLayout != 0 ? call->Layout : (RectangleF?)null,
                Clip = call->HasClip != 0 ? call->Clip : (Rectangle?)null,
                Format = call->Format, Topology = call->Topology,
                U1 = call->U1, V1 = call->V1, U2 = call->U2, V2 = call->V2,
            };
            if (call->Kind == PrimitiveKind.Vertices)
            {
                item.Vertices = new COLOR_VERTEX[call->Count];
                for (int i = 0; i < call->Count; i++)
                {
                    item.Vertices[i] = call->Vertices[i];
                }
            }
            if (call->Kind == PrimitiveKind.Texture)
            {
                item.Image = TextureImage(call->Texture);
            }
            lock (frameLock)
            {
                if (frames.Count == 0)
                {
                    BeginFrame();
                }
                frames[frames.Count - 1].Items.Add(item);
            }
        }

        private static Bitmap TextureImage(int* texture)
        {
            lock (textures)
            {
                if (!textures.TryGetValue((IntPtr)texture, out Bitmap image))
                {
                    image = new Bitmap(texture[0], texture[1], PixelFormat.Format32bppArgb);
                    BitmapData data = image.LockBits(new Rectangle(0, 0, texture[0], texture[1]), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < texture[1]; y++)
                    {
                        Buffer.MemoryCopy(texture + 2 + y * texture[0], (byte*)data.Scan0 + y * data.Stride, data.Stride, texture[0] * sizeof(int));
                    }
                    image.UnlockBits(data);
                    textures[(IntPtr)texture] = image;
                }
                return image;
            }
        }

        private static int Clamp(int channel)
        {
            return Math.Max(0, Math.Min(255, channel));
        }
    }
}
