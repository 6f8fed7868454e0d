/*
 * Stand-in for DevExpress.XtraBars.Docking on System.Windows.Forms. A DockManager docks its root
 * panels into its form; a DockPanel is a captioned Panel, and a panel that holds other panels
 * stacks them one under the other. The layout (each panel's size and visibility) is saved to and
 * restored from an XML file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public delegate void SizingEventHandler(object sender, SizingEventArgs e);

    public class SizingEventArgs : CancelEventArgs
    {
        public SizingEventArgs(DockPanel panel, Size newSize)
        {
            Panel = panel;
            NewSize = newSize;
        }

        public DockPanel Panel { get; private set; }

        public Size NewSize { get; private set; }
    }

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public class DockPanelOptions
    {
        public bool ShowCloseButton { get; set; } = true;

        /// <summary>
        /// Neither option has any effect in this stub, whose caption draws only the text with no
        /// close or maximize button; DevExpress shows those buttons when the options are true.
        /// </summary>
        public bool ShowMaximizeButton { get; set; } = true;
    }

    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
    }

    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private DockingStyle m_dock = DockingStyle.Float;
        private Size m_originalSize;

        public DockPanel()
        {
            Padding = new Padding(0, CaptionHeight, 0, 0);
        }

        public Guid ID { get; set; }

        public DockPanelOptions Options { get; } = new DockPanelOptions();

        internal DockManager Manager { get; set; }

        public Size OriginalSize
        {
            get { return m_originalSize; }
            set
            {
                m_originalSize = value;
                Size = value;
            }
        }

        public new DockingStyle Dock
        {
            get { return m_dock; }
            set
            {
                m_dock = value;
                switch (value)
                {
                    case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                    case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                    case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                    // Float maps to DockStyle.None, so a floating panel stays inside its parent
                    // instead of getting its own window as in DevExpress.
                    default: base.Dock = DockStyle.None; break;
                }
            }
        }

        /// <summary>Panels held by this one (a container panel).</summary>
        internal IEnumerable<DockPanel> ChildPanels
        {
            get { return Controls.OfType<DockPanel>(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ChildPanels.Any())
            {
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, CaptionHeight);
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 4, CaptionHeight), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockPanel)
            {
                Padding = Padding.Empty;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            var children = ChildPanels.ToList();
            if (children.Count > 0)
            {
                // A container stacks its panels from the top, each taking an equal share.
                int height = ClientSize.Height / children.Count;
                for (int i = 0; i < children.Count; i++)
                {
                    ((Control)children[i]).Dock = DockStyle.None;
                    children[i].SetBounds(0, i * height, ClientSize.Width, i == children.Count - 1 ? ClientSize.Height - i * height : height);
                }
                return;
            }
            base.OnLayout(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Manager != null && Parent is Form && (width != Width || height != Height))
            {
                var args = new SizingEventArgs(this, new Size(width, height));
                Manager.RaiseSizing(args);
                if (args.Cancel)
                {
                    width = Width;
                }
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }

    public class DockPanelCollection : List<DockPanel>
    {
    }

    public class DockingOptions
    {
        public Helpers.HidePanelsImmediatelyMode HidePanelsImmediately { get; set; }
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
        }

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        public event SizingEventHandler Sizing;

        /// <summary>
        /// Nothing in this stub raises StartDocking, because panels cannot be dragged; DevExpress
        /// raises it when the user starts to dock a panel.
        /// </summary>
        public event DockPanelCancelEventHandler StartDocking;

        public DockingOptions DockingOptions { get; } = new DockingOptions();

        public int DockModeVS2005FadeFramesCount { get; set; }

        public int DockModeVS2005FadeSpeed { get; set; }

        public ContainerControl Form { get; set; }

        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();

        public List<string> TopZIndexControls { get; } = new List<string>();

        /// <summary>Every panel of the manager, the root panels and the panels they hold.</summary>
        public DockPanelCollection Panels
        {
            // Only root panels and their direct children are collected, while DevExpress lists
            // panels nested at any depth.
            get
            {
                var panels = new DockPanelCollection();
                foreach (DockPanel root in RootPanels)
                {
                    panels.Add(root);
                    panels.AddRange(root.ChildPanels);
                }
                return panels;
            }
        }

        internal void RaiseSizing(SizingEventArgs e)
        {
            Sizing?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (DockPanel panel in RootPanels)
            {
                panel.Manager = this;
                if (Form != null && panel.Parent == null)
                {
                    Form.Controls.Add(panel);
                }
            }
        }

        public void SaveLayoutToXml(string path)
        {
            // The layout is written in this stub's own small schema of ID, Width, Height, Visible
            // and Text per panel, not in DevExpress's layout format, so a file saved by one cannot
            // be restored by the other.
            var doc = new XElement("DockLayout", Panels.Select(p => new XElement("Panel",
                new XAttribute("ID", p.ID), new XAttribute("Width", p.Width), new XAttribute("Height", p.Height),
                new XAttribute("Visible", p.Visible), new XAttribute("Text", p.Text ?? string.Empty))));
            doc.Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            var doc = XElement.Load(path);
            foreach (XElement element in doc.Elements("Panel"))
            {
                DockPanel panel = Panels.FirstOrDefault(p => p.ID == Guid.Parse((string)element.Attribute("ID")));
                if (panel == null)
                {
                    continue;
                }
                if (panel.Parent is Form)
                {
                    panel.Width = (int)element.Attribute("Width");
                }
                panel.Visible = (bool)element.Attribute("Visible");
                panel.Text = (string)element.Attribute("Text");
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum HidePanelsImmediatelyMode { Default, Always, Never }
}
