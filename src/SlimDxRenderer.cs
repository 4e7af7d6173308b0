/*
 * Gwen renderer that draws the GUI through the hooked Direct3D layer. Rectangles go through
 * Canvas, strings go through D3DHookManaged, and textures are Rage.Texture objects kept in each
 * Gwen texture's RendererData. Coordinates pass through Gwen's Translate before drawing, and the
 * color set by SetDrawColor is shared by the rectangle and string calls. LoadFont only records a
 * scaled size, and DrawString reloads a font when Gwen's scale drifts from it.
 */
using System;
using System.Drawing;
using System.IO;
using Gwen;
using Gwen.Renderer;
using SlimDX;
using Rage;
using Color = System.Drawing.Color;
using Rage.D3D.Native;
using System.Reflection;
using SlimDX.Direct3D11;
using FillMode = SlimDX.Direct3D11.FillMode;

internal class SlimDxRenderer : Gwen.Renderer.Base
{
	private bool isInitialized;
	
	private Color drawColor;
	
	private SlimDX.Direct3D11.Device device;
	
	private ShaderResourceView shaderResourceView;
	
	private SlimDX.Direct3D11.Effect effect;
	
	private InputLayout inputLayout;
	
	private VertexShader vertexShader;
	
	private PixelShader pixelShader;
	
	private SamplerState samplerState;
	
	private System.Drawing.Graphics graphics;
	
	public override Color GetDrawColor()
	{
		return drawColor;
	}
	
	public override void SetDrawColor(Color color)
	{
		drawColor = color;
	}
	
	public override void DrawFilledRect(Rectangle rect)
	{
		rect = Translate(rect);
		// X gets one added here, and Canvas.DrawRectangle then adds one more to both corners after
		// any scaling.
		Canvas.DrawRectangle(new System.Drawing.RectangleF(rect.X + 1, rect.Y, rect.Width, rect.Height), drawColor);
	}
	
	public override void DrawMissingTexture(Rectangle rect)
	{
		// Fills the missing area with red, which also leaves red as the current draw color.
		DrawColor = Color.Red;
		DrawFilledRect(rect);
	}
	
	public override void DrawTexture(Gwen.Texture texture, Rectangle rect, float u1, float v1, float u2, float v2)
	{
		if (texture.RendererData == null)
		{
			return;
		}
		rect = Translate(rect);
		((Rage.Texture)texture.RendererData).Draw(rect, u1, v1, u2, v2);
	}
	
	public override void FreeFont(Gwen.Font font)
	{
		font.RendererData = null;
	}
	
	public override void FreeTexture(Gwen.Texture texture)
	{
		// Disposes the Rage texture before dropping the reference; a texture without data is only
		// cleared.
		if (texture.RendererData != null)
		{
			((Rage.Texture)texture.RendererData).Dispose();
		}
		texture.RendererData = null;
	}
	
	public void InitializeGraphics()
	{
		graphics = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1024, 1024, System.Drawing.Imaging.PixelFormat.Format32bppArgb));
	}
	
	public override bool LoadFont(Gwen.Font font)
	{
		// DrawString compares against this scaled size to detect a scale change.
		font.RealSize = font.Size * Scale;
		font.RendererData = true;
		return true;
	}
	
	public override void LoadTexture(Gwen.Texture texture)
	{
		// Tries texture.Name as a file path first, then as an embedded resource; if both fail, the
		// texture is marked Failed.
		if (LoadTextureFromFile(texture))
		{
			return;
		}
		if (LoadTextureFromResources(texture))
		{
			return;
		}
		texture.Failed = true;
	}
	
	private bool LoadTextureFromResources(Gwen.Texture texture)
	{
		// Checks the plugin's main assembly, then the calling assembly, then the executing
		// assembly, and stops at the first that yields a texture.
		Assembly mainAssembly = RemotePlugin.Instance.MainAssembly;
		if (LoadTextureFromResource(texture, mainAssembly))
		{
			return true;
		}
		Assembly callingAssembly = Assembly.GetCallingAssembly();
		if (LoadTextureFromResource(texture, callingAssembly))
		{
			return true;
		}
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		if (LoadTextureFromResource(texture, executingAssembly))
		{
			return true;
		}
		return false;
	}
	
	private bool LoadTextureFromResource(Gwen.Texture texture, Assembly assembly)
	{
		using (Stream stream = assembly.GetManifestResourceStream(texture.Name))
		{
			if (stream == null)
			{
				return false;
			}
			Rage.Texture loadedTexture = Rage.Texture.FromStream(stream);
			if (loadedTexture != null)
			{
				texture.RendererData = loadedTexture;
				texture.Width = loadedTexture.Size.Width;
				texture.Height = loadedTexture.Size.Height;
				return true;
			}
			return false;
		}
	}
	
	private bool LoadTextureFromFile(Gwen.Texture texture)
	{
		string text = texture.Name;
		if (!File.Exists(text))
		{
			return false;
		}
		Rage.Texture loadedTexture = Rage.Texture.FromFile(text);
		if (loadedTexture != null)
		{
			texture.RendererData = loadedTexture;
			texture.Width = loadedTexture.Size.Width;
			texture.Height = loadedTexture.Size.Height;
			return true;
		}
		return false;
	}
	
	public override Color GetPixelColor(Gwen.Texture texture, uint x, uint y)
	{
		return PixelColor(texture, x, y, Color.White);
	}
	
	public override Color PixelColor(Gwen.Texture texture, uint x, uint y, Color defaultColor)
	{
		if (texture.RendererData == null)
		{
			// Falls back to the given color when no texture data exists; GetPixelColor supplies
			// white.
			return defaultColor;
		}
		return ((Rage.Texture)texture.RendererData).GetPixel((int)x, (int)y);
	}
	
	public override void DrawString(Gwen.Font font, Point position, string text)
	{
		Point point = position = Translate(position);
		// A font is reloaded when it has no data or its stored size differs by more than 2 from
		// Size times Scale; for example, Size 10 at Scale 1.5 expects 15, so a stored 12 triggers
		// a reload.
		if (font.RendererData == null || Math.Abs(font.RealSize - font.Size * Scale) > 2f)
		{
			FreeFont(font);
			LoadFont(font);
		}
		Rage.Vector2 vector = new Rage.Vector2(point.X, point.Y);
		Rectangle clipRegion = ClipRegion;
		uint textFormat = 2128u;
		System.Drawing.RectangleF textBounds = Rage.Graphics.MeasureText(text, font.FaceName, font.RealSize);
		// The draw rectangle is offset by the negative of the measured bounds' origin, and Gwen's
		// current clip region is passed along with it.
		System.Drawing.RectangleF drawRectangle = new System.Drawing.RectangleF(vector.X - textBounds.X, vector.Y - textBounds.Y, textBounds.Width, textBounds.Height);
		D3DHookManaged.DrawText(text, font.FaceName, font.RealSize, drawColor.R, drawColor.G, drawColor.B, drawColor.A, drawRectangle, clipRegion, textFormat);
	}
}
