/*
 * Stand-in for DevExpress.Utils (image collections, tool tips, alignment), on System.Windows.Forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>
    /// Unlike the DevExpress VertAlignment, this one has no Top member.
    /// </summary>
    public enum VertAlignment { Default, Center, Bottom }

    public enum WordWrap { Default, NoWrap, Wrap }

    /// <summary>Names the toolbox tab a control is listed under; only the designer reads it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolboxTabNameAttribute : Attribute
    {
        public ToolboxTabNameAttribute(string tabName)
        {
            TabName = tabName;
        }

        public string TabName { get; private set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }

        public VertAlignment VAlignment { get; set; }

        public WordWrap WordWrap { get; set; }

        public Trimming Trimming { get; set; }

    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }

        public bool UseFont { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseBackColor { get; set; }

        public bool UseImage { get; set; }

        public bool UseBorderColor { get; set; }
    }

    public class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public Image Image { get; set; }
    }

    public abstract class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }

        public Image Image { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public class ToolTipItemCollection : System.Collections.ObjectModel.Collection<BaseToolTipItem>
    {
    }

    /// <summary>A rich tool tip: title, text and separator items in order.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The text items joined line by line, as a plain tool tip shows them.</summary>
        public override string ToString()
        {
            var lines = new List<string>();
            foreach (BaseToolTipItem item in Items)
            {
                var text = item as ToolTipItem;
                if (text != null && !string.IsNullOrEmpty(text.Text))
                {
                    lines.Add(text.Text);
                }
            }
            return string.Join(Environment.NewLine, lines.ToArray());
        }
    }
    /// <summary>The serialized image strip of an ImageCollection; the stand-in carries its images.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images = new List<Image>();
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly List<Image> m_Images = new List<Image>();

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public List<Image> Images
        {
            get { return m_Images; }
        }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer { Images = new List<Image>(m_Images) }; }
            set
            {
                m_Images.Clear();
                if (value != null)
                {
                    m_Images.AddRange(value.Images);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics that a painter draws on.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Dispose does nothing in this stub, whereas the DevExpress GraphicsCache releases the
        /// pens, brushes and fonts it has cached.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ObjectInfoArgs
    {
        public ObjectInfoArgs()
        {
        }

        public ObjectInfoArgs(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; set; }

        public Rectangle Bounds { get; set; }

        public Graphics Graphics
        {
            get { return Cache == null ? null : Cache.Graphics; }
        }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs(GraphicsCache cache)
            : base(cache)
        {
        }
    }

    /// <summary>Draws one kind of element (border, button, panel) in the colours of a skin.</summary>
    public abstract class ObjectPainter
    {
        public abstract void DrawObject(ObjectInfoArgs e);

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            e.Cache = cache;
            painter.DrawObject(e);
        }
    }
}
