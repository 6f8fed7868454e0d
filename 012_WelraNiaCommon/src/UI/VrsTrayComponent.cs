/*
 * Shows the owner form's icon in the Windows notification area by calling Shell_NotifyIcon
 * directly, with tooltip and balloon text taken from this component's properties. Each public tray
 * call first rebuilds the shared NOTIFYICONDATA in UpdateNID, then sends it with an add, modify or
 * delete message, so property changes reach the shell only through AddToTray or Update. The shell
 * reports mouse activity on the icon to the owner form's window, which the component hooks when
 * OwnerForm is set. A right-button release opens Menu at the cursor, a left double-click raises
 * LeftButtonDoubleClicked, and closing the owner form removes the icon.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace WelraNia.Common.UI
{
    /// <summary>
    /// Add icon to the system tray, provide functionality for showing message balloon,
    /// popup menu.
    /// </summary>
    public class VrsTrayComponent : Component
    {
        #region Win APIs

        /// <summary>
        /// Message codes for Shell_NotifyIcon; the value of NIM_ADD also serves as the icon
        /// identifier in UpdateNID.
        /// </summary>
        const int NIM_ADD = 0;
        const int NIM_MODIFY = 1;
        const int NIM_DELETE = 2;

        /// <summary>
        /// Bits telling the shell which fields of the structure are valid; UpdateNID sets the icon,
        /// message, tip and info bits.
        /// </summary>
        const int NIF_MESSAGE = 0x00000001;
        const int NIF_ICON = 0x00000002;
        const int NIF_TIP = 0x00000004;
        const int NIF_STATE = 0x00000008;
        const int NIF_INFO = 0x00000010;
        const int NIF_GUID = 0x00000020;

        /// <summary>
        /// Balloon icon values written to dwInfoFlags, chosen from BalloonTipIcon.
        /// </summary>
        const int NIIF_NONE = 0x00000000;
        const int NIIF_INFO = 0x00000001;
        const int NIIF_WARNING = 0x00000002;
        const int NIIF_ERROR = 0x00000003;
        const int NIIF_ICON_MASK = 0x0000000F;
        const int NIIF_NOSOUND = 0x00000010;

        /// <summary>
        /// Window mouse message ids; WM_MOUSEMOVE is used as the callback message, and the button
        /// ids are compared against what the shell passes back.
        /// </summary>
        const int WM_MOUSEMOVE = 0x0200;
        const int WM_LBUTTONDOWN = 0x0201;
        const int WM_LBUTTONUP = 0x0202;
        const int WM_LBUTTONDBLCLK = 0x0203;
        const int WM_RBUTTONDOWN = 0x0204;
        const int WM_RBUTTONUP = 0x0205;
        const int WM_RBUTTONDBLCLK = 0x0206;

        /// <summary>
        /// Managed mirror of the native notification structure, so field order and the fixed string
        /// sizes must match the native layout; strings longer than a buffer are cut to fit it.
        /// </summary>
        private struct NOTIFYICONDATA
        {
            public int cbSize;
            public IntPtr hwnd;
            public int uID;
            public int uFlags;
            public int uCallbackMessage;
            public IntPtr hIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szTip;
            public int dwState;
            public int dwStateMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szInfo;
            public int uVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szInfoTitle;
            public int dwInfoFlags;
        }

        /// <summary>
        /// No CharSet is given, so the strings in the structure use the default ANSI marshaling.
        /// </summary>
        [DllImport("shell32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern bool Shell_NotifyIcon(uint dwMessage,
            [In] ref NOTIFYICONDATA pnid);

        #endregion

        /// <summary>
        /// Shared by AddToTray, Update and RemoveFromTray; UpdateNID overwrites the fields it uses
        /// before each call.
        /// </summary>
        NOTIFYICONDATA _nid;
        Form _ownerForm;
        private IContainer components;

        #region Events

        /// <summary>
        /// Occurs when left button double clicked.
        /// </summary>
        [Description("Occurs when left button double clicked.")]
        [Category("Behavior")]
        public event EventHandler LeftButtonDoubleClicked;
        void OnLeftButtonDoubleClicked()
        {
            if (LeftButtonDoubleClicked != null)
                LeftButtonDoubleClicked(this, EventArgs.Empty);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the owner form.
        /// <br/> The icon of the owner form will be displayed in the system tray.
        /// </summary>
        [Description("Gets or sets the owner form./r/nThe icon of the owner form will be displayed in the system tray.")]
        [Category("Controls")]
        public Form OwnerForm
        {
            get { return _ownerForm; }
            // Detaches from the previous form before attaching to the new one, so replacing or
            // clearing the owner never leaves an old form feeding events, and assigning the same
            // form twice ends with a single subscription.
            set
            {
                if (_ownerForm != null)
                {
                    _ownerForm.MouseMove -= new MouseEventHandler(OwnerForm_MouseMove);
                    _ownerForm.FormClosed -= new FormClosedEventHandler(OwnerForm_FormClosed);
                }

                _ownerForm = value;

                if (_ownerForm != null)
                {
                    _ownerForm.MouseMove += new MouseEventHandler(OwnerForm_MouseMove);
                    _ownerForm.FormClosed += new FormClosedEventHandler(OwnerForm_FormClosed);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        [Description("Gets or sets the tooltip text.")]
        [Category("Info")]
        public string Tooltip
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the BalloonTip title.
        /// </summary>
        [Description("Gets or sets the BalloonTip title.")]
        [Category("Info")]
        public string BalloonTipTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the BalloonTip text.
        /// </summary>
        [Description("Gets or sets the BalloonTip text.")]
        [Category("Info")]
        public string BalloonTipText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the icon displayed on the left side of the balloon tip.
        /// </summary>
        [Description("Gets or sets the icon displayed on the left side of the balloon tip.")]
        [Category("Info")]
        public VrsTrayBalloonTipIconType BalloonTipIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the popup menu that will be displayed when user right click on the icon.
        /// </summary>
        [Description("Gets or sets the popup menu that will be displayed when user right click on the icon.")]
        [Category("Controls")]
        public PopupControl Menu
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Bar Manager for the poup control.
        /// </summary>
        [Description("Gets or sets the Bar Manager for the poup control.")]
        [Category("Controls")]
        public BarManager Manager
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Contructor of VrsTrayComponent
        /// </summary>
        public VrsTrayComponent()
        {
            // Defaults give a tray entry with no balloon icon and an empty title and tooltip.
            BalloonTipIcon = VrsTrayBalloonTipIconType.None;
            BalloonTipTitle = string.Empty;
            Tooltip = string.Empty;

            InitializeComponent();
        }

        public VrsTrayComponent(System.ComponentModel.IContainer container)
        {
            BalloonTipIcon = VrsTrayBalloonTipIconType.None;
            BalloonTipTitle = string.Empty;
            BalloonTipText = string.Empty;
            Tooltip = string.Empty;

            // Adding to the container ties this component's disposal to the container's.
            container.Add(this);
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        void UpdateNID()
        {
            // The shell reads cbSize to know the size of the structure it was given.
            _nid.cbSize = Marshal.SizeOf(_nid);
            // Without an owner form the handle and icon are zero, so the shell has no window to
            // send mouse messages to.
            _nid.hwnd = (OwnerForm == null) ? IntPtr.Zero : OwnerForm.Handle;
            _nid.hIcon = (OwnerForm == null) ? IntPtr.Zero : OwnerForm.Icon.Handle;
            _nid.szInfo = BalloonTipText;
            _nid.szTip = Tooltip;
            _nid.szInfoTitle = BalloonTipTitle;
            // The shell posts activity on the icon to hwnd as this message with the original mouse
            // message id in lParam, and WinForms reads lParam's low word as the X coordinate,
            // which is why OwnerForm_MouseMove compares e.X with button message ids.
            _nid.uCallbackMessage = WM_MOUSEMOVE;
            _nid.uFlags = NIF_ICON | NIF_MESSAGE | NIF_TIP | NIF_INFO;
            // The identifier is 0 for add, modify and delete alike, so all three calls address one
            // icon.
            _nid.uID = NIM_ADD;
            // A BalloonTipIcon value outside these four cases leaves dwInfoFlags as the previous
            // call set it.
            switch (BalloonTipIcon)
            {
                case VrsTrayBalloonTipIconType.None:
                    _nid.dwInfoFlags = NIIF_NONE;
                    break;
                case VrsTrayBalloonTipIconType.Info:
                    _nid.dwInfoFlags = NIIF_INFO;
                    break;
                case VrsTrayBalloonTipIconType.Warning:
                    _nid.dwInfoFlags = NIIF_WARNING;
                    break;
                case VrsTrayBalloonTipIconType.Error:
                    _nid.dwInfoFlags = NIIF_ERROR;
                    break;
            }
        }

        void OwnerForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Here e.X holds the tray mouse message, for example 0x0205 for a right-button
            // release, not a coordinate, so the menu position comes from Cursor.Position instead.
            if (e.X == WM_RBUTTONUP)
            {
                if (Menu != null)
                {
                    Point ptMouse = Cursor.Position;
                    Menu.ShowPopup(Manager, ptMouse);
                }
            }
            else if (e.X == WM_LBUTTONDBLCLK)
            {
                OnLeftButtonDoubleClicked();
            }
        }

        void OwnerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Deletes the icon when the window that receives its messages goes away.
            RemoveFromTray();
        }

        /// <summary>
        /// Add the icon to the system tray.
        /// </summary>
        public void AddToTray()
        {
            // Properties changed after this call reach the shell only through Update.
            UpdateNID();
            Shell_NotifyIcon(NIM_ADD, ref _nid);
        }

        /// <summary>
        /// Update the system tray.
        /// </summary>
        public void Update()
        {
            UpdateNID();
            Shell_NotifyIcon(NIM_MODIFY, ref _nid);
        }

        /// <summary>
        /// Remove the icon from the system tray.
        /// </summary>
        public void RemoveFromTray()
        {
            // Rebuilt so that hwnd and uID identify which icon the shell deletes.
            UpdateNID();
            Shell_NotifyIcon(NIM_DELETE, ref _nid);
        }

        /// <summary>
        /// Unhooks the owner form's events but leaves the icon in the tray; RemoveFromTray or
        /// closing the form removes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_ownerForm != null)
            {
                _ownerForm.MouseMove -= new MouseEventHandler(OwnerForm_MouseMove);
                _ownerForm.FormClosed -= new FormClosedEventHandler(OwnerForm_FormClosed);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
        #endregion
    }
}
