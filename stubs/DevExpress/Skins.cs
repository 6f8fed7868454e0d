/*
 * Stand-in for DevExpress.Skins and DevExpress.LookAndFeel: a few named skins, each a set of
 * colours, and painters that draw borders, buttons and panels in those colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    public static class CommonSkins
    {
        public const string SkinTextBorder = "TextBorder";
        public const string SkinButton = "Button";
        public const string SkinGroupPanel = "GroupPanel";

        public const string SkinLabelLine = "LabelLine";

        public static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            return FormSkins.GetSkin(lookAndFeel, SkinLabelLine);
        }
    }

    public static class CommonColors
    {
        public const string Control = "Control";
        public const string ControlText = "ControlText";
        public const string Window = "Window";
    }

    public class SkinBorder
    {
        public Color All { get; set; }
    }

    public class SkinColor
    {
        public Color BackColor { get; set; }

        public Color BackColor2 { get; set; }

        public Color ForeColor { get; set; }
    }

    public enum SkinProductId { Common, Ribbon, Editors }

    /// <summary>The image strip of a skin element.</summary>
    public class SkinImage
    {
        /// <summary>
        /// Every element's image is a blank 22 by 110 bitmap in this stub, so GetImages gives five
        /// empty 22 by 22 frames, where DevExpress skins carry drawn images.
        /// </summary>
        public Image Image { get; set; } = new Bitmap(22, 22 * 5);

        /// <summary>The strip cut into its frames, each as high as the strip is wide.</summary>
        public DevExpress.Utils.ImageCollection GetImages()
        {
            var images = new DevExpress.Utils.ImageCollection();
            int size = Image.Width;
            for (int y = 0; y + size <= Image.Height; y += size)
            {
                images.Images.Add(((Bitmap)Image).Clone(new Rectangle(0, y, size, size), Image.PixelFormat));
            }
            return images;
        }
    }

    public class SkinElement
    {
        public SkinImage Image { get; } = new SkinImage();

        public SkinBorder Border { get; } = new SkinBorder();

        public SkinColor Color { get; } = new SkinColor();

        public SkinPaddingEdges ContentMargins { get; } = new SkinPaddingEdges();

    }

    public class SkinColors
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Color GetColor(string name)
        {
            Color color;
            return m_Colors.TryGetValue(name, out color) ? color : Color.Empty;
        }

        public void SetColor(string name, Color color)
        {
            m_Colors[name] = color;
        }
    }

    public class Skin
    {
        private readonly Dictionary<string, SkinElement> m_Elements = new Dictionary<string, SkinElement>();

        public Skin(string name, Color control, Color border, Color light, Color text)
        {
            Name = name;
            Colors.SetColor(CommonColors.Control, control);
            Colors.SetColor(CommonColors.ControlText, text);
            Colors.SetColor(CommonColors.Window, System.Drawing.Color.White);
            foreach (string element in new[] { CommonSkins.SkinTextBorder, CommonSkins.SkinButton, CommonSkins.SkinGroupPanel })
            {
                var skinElement = new SkinElement();
                skinElement.Border.All = border;
                skinElement.Color.BackColor = control;
                skinElement.Color.BackColor2 = light;
                skinElement.Color.ForeColor = text;
                m_Elements[element] = skinElement;
            }
        }

        public string Name { get; private set; }

        public SkinColors Colors { get; } = new SkinColors();

        internal SkinElement GetElement(string elementName)
        {
            SkinElement element;
            if (!m_Elements.TryGetValue(elementName, out element))
            {
                m_Elements[elementName] = element = new SkinElement();
            }
            return element;
        }

        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                return m_Elements.TryGetValue(elementName, out element) ? element : null;
            }
        }
    }

    public class SkinContainer
    {
        public SkinContainer(Skin skin)
        {
            CommonSkin = skin;
        }

        public string SkinName
        {
            get { return CommonSkin.Name; }
        }

        public Skin CommonSkin { get; private set; }
    }

    public class SkinCollection : List<SkinContainer>
    {
        public SkinContainer this[string name]
        {
            get { return Find(s => s.SkinName == name); }
        }
    }

    public class SkinManager
    {
        public const string DefaultSkinName = "DevExpress Style";

        public static readonly SkinManager Default = new SkinManager();

        private SkinManager()
        {
            // Only these six skins exist in the stub, each built from four colours, while
            // DevExpress ships many more skins with their own images.
            Add("DevExpress Style", Color.FromArgb(240, 240, 240), Color.FromArgb(160, 160, 160), Color.White, Color.Black);
            Add("DevExpress Dark Style", Color.FromArgb(64, 64, 64), Color.FromArgb(32, 32, 32), Color.FromArgb(96, 96, 96), Color.White);
            Add("VS2010", Color.FromArgb(207, 214, 229), Color.FromArgb(142, 155, 188), Color.FromArgb(233, 236, 238), Color.Black);
            Add("Office 2007 Blue", Color.FromArgb(191, 219, 255), Color.FromArgb(101, 147, 207), Color.FromArgb(227, 239, 255), Color.FromArgb(21, 66, 139));
            Add("Office 2010 Silver", Color.FromArgb(233, 237, 241), Color.FromArgb(165, 172, 181), Color.White, Color.Black);
            Add("Basic", SystemColors.Control, SystemColors.ControlDark, SystemColors.ControlLightLight, SystemColors.ControlText);
        }

        private void Add(string name, Color control, Color border, Color light, Color text)
        {
            Skins.Add(new SkinContainer(new Skin(name, control, border, light, text)));
        }

        public SkinCollection Skins { get; } = new SkinCollection();

        /// <summary>Lets forms take the skin; the stand-in's forms always do.</summary>
        public static void EnableFormSkins()
        {
        }

        /// <summary>The named element of the look and feel's skin; an element the skin lacks is made for it.</summary>
        public static SkinElement GetSkinElement(SkinProductId product, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string elementName)
        {
            // The product argument is ignored in this stub and every product reads the common
            // skin, unlike DevExpress, which reads the named product's skin. An element the skin
            // lacks is added blank here.
            return Default.Skins[lookAndFeel.SkinName].CommonSkin.GetElement(elementName);
        }

        /// <summary>The name itself when such a skin exists, else the default skin's name.</summary>
        public string GetValidSkinName(string name)
        {
            return name != null && Skins[name] != null ? name : DefaultSkinName;
        }
    }

    public class SkinElementInfo : ObjectInfoArgs
    {
        public SkinElementInfo(SkinElement element)
        {
            Element = element;
        }

        public SkinElement Element { get; private set; }

        public int ImageIndex { get; set; } = -1;
    }
}

namespace DevExpress.LookAndFeel
{
    using DevExpress.Skins;

    public enum LookAndFeelStyle { Flat, Style3D }

    public static class LookAndFeelHelper
    {
        /// <summary>Tells the controls that the default look and feel changed, so they paint again.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            UserLookAndFeel.Default.SetSkinStyle(UserLookAndFeel.Default.SkinName);
        }
    }

    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();

        private string m_SkinName;

        /// <summary>Raised on the default look and feel when the application's skin changes.</summary>
        public event EventHandler StyleChanged;

        public string SkinName
        {
            get { return m_SkinName ?? (this == Default ? SkinManager.DefaultSkinName : Default.SkinName); }
            set { SetSkinStyle(value); }
        }

        public string ActiveSkinName
        {
            get { return SkinName; }
        }

        /// <summary>
        /// Style is stored but nothing in the stub reads it, so painting always follows the skin,
        /// unlike DevExpress, where the style can choose how controls are painted.
        /// </summary>
        public LookAndFeelStyle Style { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public void SetSkinStyle(string skinName)
        {
            m_SkinName = SkinManager.Default.GetValidSkinName(skinName);
            UseDefaultLookAndFeel = this == Default;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        public SkinPainters Painter
        {
            get { return new SkinPainters(SkinManager.Default.Skins[SkinName].CommonSkin); }
        }
    }

    public class SkinPainters
    {
        public SkinPainters(Skin skin)
        {
            Border = new SkinObjectPainter(skin, CommonSkins.SkinTextBorder, false);
            Button = new SkinObjectPainter(skin, CommonSkins.SkinButton, true);
            GroupPanel = new SkinObjectPainter(skin, CommonSkins.SkinGroupPanel, true);
        }

        public ObjectPainter Border { get; private set; }

        public ObjectPainter Button { get; private set; }

        public ObjectPainter GroupPanel { get; private set; }
    }

    /// <summary>Fills the bounds with the element's gradient (when filled) and draws its border.</summary>
    public class SkinObjectPainter : ObjectPainter
    {
        private readonly SkinElement m_Element;
        private readonly bool m_Fill;

        public SkinObjectPainter(Skin skin, string element, bool fill)
        {
            m_Element = skin[element];
            m_Fill = fill;
        }

        public override void DrawObject(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            // The stub ignores any image and ImageIndex of the element and paints only a vertical
            // gradient and a one-pixel border, where DevExpress draws the element's skin image.
            if (m_Fill)
            {
                using (var brush = new LinearGradientBrush(r, m_Element.Color.BackColor2, m_Element.Color.BackColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            }
            using (var pen = new Pen(m_Element.Border.All))
            {
                e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>The extra skins; the stand-in's skin list already holds every skin it has.</summary>
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }
}
