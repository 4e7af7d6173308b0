// Stand-in for Gwen, the GUI library the hook builds its in-game windows with, which is not available here. It is
// a small working toolkit with only what the hook uses: controls in a tree under a canvas, with bounds and
// visibility; the canvas takes typed characters and keys (no control uses them) and renders the visible controls
// through a skin's renderer; the renderer base has the drawing members a renderer overrides (the hook's
// SlimDxRenderer) and does the translation from control to screen coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Gwen
{
    /// <summary>Keys the canvas takes; the hook's key table maps onto them.</summary>
    public enum Key
    {
    }

    public class Font
    {
        public Font(string faceName, float size)
        {
            FaceName = faceName;
            Size = size;
        }

        public string FaceName { get; set; }

        /// <summary>The size asked for, in points at scale 1.</summary>
        public float Size { get; set; }

        /// <summary>The size the renderer loaded the font at.</summary>
        public float RealSize { get; set; }

        /// <summary>What the renderer keeps for the loaded font; null while it is not loaded.</summary>
        public object RendererData { get; set; }
    }

    public class Texture
    {
        private readonly Gwen.Renderer.Base renderer;

        public Texture(Gwen.Renderer.Base renderer)
        {
            this.renderer = renderer;
        }

        /// <summary>A file path or a resource name.</summary>
        public string Name { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool Failed { get; set; }

        /// <summary>What the renderer keeps for the loaded texture; null while it is not loaded.</summary>
        public object RendererData { get; set; }

        public void Load(string name)
        {
            Name = name;
            renderer.LoadTexture(this);
        }
    }
}

namespace Gwen.Renderer
{
    /// <summary>
    /// Draws for the controls. Positions come in control coordinates; Translate moves them by the render offset (the
    /// position of the control being drawn) and multiplies them by Scale.
    /// </summary>
    public class Base : IDisposable
    {
        private Color drawColor = Color.White;

        public Base()
        {
            Scale = 1f;
        }

        public float Scale { get; set; }

        public Point RenderOffset { get; set; }

        public Rectangle ClipRegion { get; set; }

        public Color DrawColor
        {
            get { return GetDrawColor(); }
            set { SetDrawColor(value); }
        }

        public virtual Color GetDrawColor()
        {
            return drawColor;
        }

        public virtual void SetDrawColor(Color color)
        {
            drawColor = color;
        }

        public virtual void DrawFilledRect(Rectangle rect)
        {
        }

        public virtual void DrawMissingTexture(Rectangle rect)
        {
        }

        public virtual void DrawTexture(Texture texture, Rectangle targetRect, float u1, float v1, float u2, float v2)
        {
        }

        public virtual bool LoadFont(Font font)
        {
            return false;
        }

        public virtual void FreeFont(Font font)
        {
        }

        public virtual void LoadTexture(Texture texture)
        {
        }

        public virtual void FreeTexture(Texture texture)
        {
        }

        public virtual Color GetPixelColor(Texture texture, uint x, uint y)
        {
            return PixelColor(texture, x, y, Color.White);
        }

        public virtual Color PixelColor(Texture texture, uint x, uint y, Color defaultColor)
        {
            return defaultColor;
        }

        public virtual void DrawString(Font font, Point position, string text)
        {
        }

        public Rectangle Translate(Rectangle rect)
        {
            Point position = Translate(rect.Location);
            return new Rectangle(position.X, position.Y, (int)Math.Ceiling(rect.Width * Scale), (int)Math.Ceiling(rect.Height * Scale));
        }

        public Point Translate(Point point)
        {
            return new Point((int)Math.Ceiling((point.X + RenderOffset.X) * Scale), (int)Math.Ceiling((point.Y + RenderOffset.Y) * Scale));
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace Gwen.Skin
{
    /// <summary>How controls look: the renderer they draw with and the font for their text.</summary>
    public class Base
    {
        public Base(Gwen.Renderer.Base renderer)
        {
            Renderer = renderer;
            DefaultFont = new Font("Arial", 10f);
        }

        public Gwen.Renderer.Base Renderer { get; }

        public Font DefaultFont { get; set; }
    }

    /// <summary>A skin whose parts are cut from one texture.</summary>
    public class TexturedBase : Base
    {
        public TexturedBase(Gwen.Renderer.Base renderer, string textureName)
            : base(renderer)
        {
            Texture = new Texture(renderer);
            Texture.Load(textureName);
        }

        public Texture Texture { get; }
    }
}

namespace Gwen.Control
{
    public class Base
    {
        private readonly List<Base> children = new List<Base>();

        public Base(Base parent)
        {
            parent?.AddChild(this);
        }

        public Base Parent { get; private set; }

        /// <summary>Position (relative to the parent) and size.</summary>
        public Rectangle Bounds { get; set; }

        public bool IsHidden { get; set; }

        /// <summary>Shown, and so are all its parents.</summary>
        public bool IsVisible => !IsHidden && (Parent == null || Parent.IsVisible);

        public void AddChild(Base child)
        {
            child.Parent?.RemoveChild(child);
            children.Add(child);
            child.Parent = this;
        }

        public void RemoveChild(Base child)
        {
            if (children.Remove(child))
            {
                child.Parent = null;
            }
        }

        public void Show()
        {
            IsHidden = false;
        }

        public void Hide()
        {
            IsHidden = true;
        }

        /// <summary>Draws the control itself at the renderer's offset, its own position.</summary>
        protected virtual void Render(Gwen.Skin.Base skin)
        {
        }

        internal void DoRender(Gwen.Skin.Base skin)
        {
            if (IsHidden)
            {
                return;
            }
            Gwen.Renderer.Base renderer = skin.Renderer;
            Point offset = renderer.RenderOffset;
            renderer.RenderOffset = new Point(offset.X + Bounds.X, offset.Y + Bounds.Y);
            Render(skin);
            foreach (Base child in children.ToArray())
            {
                child.DoRender(skin);
            }
            renderer.RenderOffset = offset;
        }
    }

    /// <summary>The root of the controls: it takes the input and renders the tree.</summary>
    public class Canvas : Base
    {
        public Canvas(Gwen.Skin.Base skin)
            : base(null)
        {
            Skin = skin;
        }

        public Gwen.Skin.Base Skin { get; }

        public void RenderCanvas()
        {
            Gwen.Renderer.Base renderer = Skin.Renderer;
            renderer.ClipRegion = new Rectangle(Point.Empty, Bounds.Size);
            renderer.RenderOffset = Point.Empty;
            DoRender(Skin);
        }

        /// <summary>A typed character; true when a control used it (none does).</summary>
        public bool Input_Character(char character) => false;

        /// <summary>A key going down or up; true when a control used it (none does).</summary>
        public bool Input_Key(Key key, bool down) => false;
    }

    /// <summary>A window with a title bar; a new one is 640 by 120, in the middle of its parent.</summary>
    public class WindowControl : Base
    {
        public WindowControl(Base parent, string title)
            : base(parent)
        {
            Title = title;
            Size area = parent?.Bounds.Size ?? Size.Empty;
            Bounds = new Rectangle((area.Width - 640) / 2, (area.Height - 120) / 2, 640, 120);
        }

        public string Title { get; set; }

        protected override void Render(Gwen.Skin.Base skin)
        {
            Gwen.Renderer.Base renderer = skin.Renderer;
            renderer.DrawColor = Color.FromArgb(230, 40, 40, 40);
            renderer.DrawFilledRect(new Rectangle(Point.Empty, Bounds.Size));
            renderer.DrawColor = Color.White;
            renderer.DrawString(skin.DefaultFont, new Point(6, 4), Title);
        }
    }
}

namespace Gwen.ControlInternal
{
    /// <summary>The backdrop behind a modal window: it covers its parent and dims it.</summary>
    public class Modal : Gwen.Control.Base
    {
        public Modal(Gwen.Control.Base parent)
            : base(parent)
        {
            if (parent != null)
            {
                Bounds = new Rectangle(Point.Empty, parent.Bounds.Size);
            }
        }

        protected override void Render(Gwen.Skin.Base skin)
        {
            skin.Renderer.DrawColor = Color.FromArgb(128, 0, 0, 0);
            skin.Renderer.DrawFilledRect(new Rectangle(Point.Empty, Bounds.Size));
        }
    }
}
