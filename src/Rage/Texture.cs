using Rage.D3D.Native;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// Represents an image that can be drawn on the screen.
    /// </summary>
    public sealed class Texture : IDisposable
    {
        private readonly Bitmap image;
        private IntPtr handle;

        private Texture(Bitmap image)
        {
            this.image = image;
            Size = image.Size;
            BitmapData data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] pixels = new int[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * image.Width, image.Width);
            }
            image.UnlockBits(data);
            handle = D3DHookManaged.CreateTexture(image.Width, image.Height, pixels);
        }

        /// <summary>
        /// Gets the size of this texture in pixels.
        /// </summary>
        public Size Size { get; }

        /// <summary>
        /// Loads a texture from an image file.
        /// </summary>
        /// <param name="fileName">The path of the file.</param>
        public static Texture FromFile(string fileName)
        {
            using (Stream stream = File.OpenRead(fileName))
            {
                return FromStream(stream);
            }
        }

        /// <summary>
        /// Loads a texture from a stream holding an image file; the texture keeps a copy, so the stream may be closed.
        /// </summary>
        public static Texture FromStream(Stream stream)
        {
            using (Image image = Image.FromStream(stream))
            {
                return new Texture(new Bitmap(image));
            }
        }

        /// <summary>
        /// Loads a texture from a resource embedded in the calling assembly.
        /// </summary>
        /// <param name="resourceName">The manifest name of the resource.</param>
        public static Texture LoadFromResource(string resourceName)
        {
            using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
            {
                return FromStream(stream);
            }
        }

        /// <summary>
        /// Draws the whole texture into a rectangle on the screen.
        /// </summary>
        public void Draw(RectangleF rectangle)
        {
            Canvas.DrawTexture(this, rectangle, 0f, 0f, 1f, 1f);
        }

        /// <summary>
        /// Draws the part (u1, v1)-(u2, v2) of the texture, in texture coordinates from 0 to 1, into a rectangle
        /// on the screen.
        /// </summary>
        public void Draw(Rectangle rectangle, float u1, float v1, float u2, float v2)
        {
            Canvas.DrawTexture(this, rectangle, u1, v1, u2, v2);
        }

        /// <summary>
        /// Draws the part (u1, v1)-(u2, v2) of the texture into a rectangle of the game's frame.
        /// </summary>
        public void DrawInGame(RectangleF rectangle, float u1, float v1, float u2, float v2)
        {
            Canvas.DrawTexture(this, rectangle, u1, v1, u2, v2);
        }

        /// <summary>
        /// Gets the colour of one pixel.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            return image.GetPixel(x, y);
        }

        internal IntPtr Handle => handle;

        /// <summary>
        /// Frees the texture. It cannot be drawn afterwards.
        /// </summary>
        public void Dispose()
        {
            if (handle != IntPtr.Zero)
            {
                D3DHookManaged.FreeTexture(handle);
                handle = IntPtr.Zero;
            }
            image.Dispose();
        }
    }
}
