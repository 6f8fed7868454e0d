/*
 * Stand-in for the DevExpress types that the interactive viewer (023) adds to the others: tab
 * controls (one page shown, no headers), a scrollable panel, a check button, a control container
 * that drops down below a bar button, a base class for bar buttons, and the spin and close-up
 * event arguments. Built on System.Windows.Forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();

        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A page: a panel that the tab control shows while it is the selected one.</summary>
    public class XtraTabPage : Panel
    {
        public PageAppearance Appearance { get; } = new PageAppearance();

        public string Text { get; set; }
    }

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl m_Owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            m_Owner = owner;
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
                page.Dock = DockStyle.Fill;
                page.Visible = page == m_Owner.SelectedTabPage;
                m_Owner.Controls.Add(page);
            }
        }
    }

    /// <summary>A tab control without headers: the selected page fills it.</summary>
    public class XtraTabControl : Panel
    {
        private XtraTabPage m_SelectedTabPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return m_SelectedTabPage; }
            set
            {
                m_SelectedTabPage = value;
                foreach (XtraTabPage page in TabPages)
                {
                    page.Visible = page == value;
                }
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }

        public bool AlwaysScrollActiveControlIntoView { get; set; }

        public bool FireScrollEventOnMouseWheel { get; set; }
    }

    public enum CheckButtonStyle { Default }

    /// <summary>A button that stays pressed: each click toggles Checked.</summary>
    public class CheckButton : SimpleButton
    {
        private bool m_Checked;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                {
                    return;
                }
                m_Checked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool AllowFocus { get; set; }

        public ImageLocation ImageLocation { get; set; }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public enum ImageLocation { Default, TopCenter, MiddleCenter, MiddleLeft, MiddleRight }
}

namespace DevExpress.XtraEditors.Controls
{
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }
    }

    public enum PopupCloseMode { Normal, Cancel, Immediate }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value)
        {
            Value = value;
            AcceptValue = true;
        }

        public object Value { get; set; }

        public bool AcceptValue { get; set; }

        public PopupCloseMode CloseMode { get; set; }
    }
}

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A panel whose controls drop down below a bar button (the button's DropDownControl); it is
    /// shown in a drop-down host and hidden again by HidePopup or a click outside.
    /// </summary>
    public class PopupControlContainer : PanelControl
    {
        private readonly ContainerPopup m_Popup;

        public PopupControlContainer()
        {
            m_Popup = new ContainerPopup(this);
            Visible = false;
        }

        public event EventHandler Popup
        {
            add { m_Popup.Popup += value; }
            remove { m_Popup.Popup -= value; }
        }

        public event EventHandler CloseUp
        {
            add { m_Popup.CloseUp += value; }
            remove { m_Popup.CloseUp -= value; }
        }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public BarManager Manager { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            m_Popup.ShowPopup(screenPoint);
        }

        public void HidePopup()
        {
            m_Popup.HidePopup();
        }

        public static implicit operator PopupControl(PopupControlContainer container)
        {
            return container == null ? null : container.m_Popup;
        }

        private class ContainerPopup : PopupControl
        {
            private readonly PopupControlContainer m_Container;
            private ToolStripDropDown m_DropDown;

            public ContainerPopup(PopupControlContainer container)
            {
                m_Container = container;
            }

            public override void ShowPopup(Point screenPoint)
            {
                if (m_DropDown == null)
                {
                    if (m_Container.Parent != null)
                    {
                        m_Container.Parent.Controls.Remove(m_Container);
                    }
                    m_Container.Visible = true;
                    var host = new ToolStripControlHost(m_Container) { AutoSize = false, Size = m_Container.Size, Margin = Padding.Empty, Padding = Padding.Empty };
                    m_DropDown = new ToolStripDropDown { Padding = Padding.Empty };
                    m_DropDown.Items.Add(host);
                    m_DropDown.Closed += (s, e) => RaiseCloseUp();
                }
                RaisePopup();
                ((ToolStripControlHost)m_DropDown.Items[0]).Size = m_Container.Size;
                m_DropDown.Show(screenPoint);
            }

            public void HidePopup()
            {
                if (m_DropDown != null)
                {
                    m_DropDown.Close();
                }
            }
        }
    }

    /// <summary>The bar items that are buttons (normal or check).</summary>
    public class BarBaseButtonItem : BarItem
    {
    }
}
