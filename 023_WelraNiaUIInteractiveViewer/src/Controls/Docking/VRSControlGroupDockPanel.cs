/*
 * Hosts one control-group editor, chosen by ControlGroupType, inside a floating panel that draws a
 * form-style caption and borders from the current DevExpress skin and can be dragged, collapsed,
 * closed and activated. Setting VRSControlGroupType replaces the hosted group, rewires its check,
 * can-check and disabled-message events and calls LayoutPanel, which sizes the panel around the
 * group and then pins its minimum and maximum size to that size. Title-bar mouse down, move and up
 * or leave drive dragging through PanelDragging, whose handlers may cancel the move and supply
 * their own position. Showing, hiding and activation raise matching events, and the caption
 * checkbox and the group's Checked value mirror each other through paired handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.Common;

namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{
  internal class VRSControlGroupDockPanel : DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// Pointer position inside the title label at the left-button press; Point.Empty means no move
    /// is armed, and EndDragging resets it to that.
    /// </summary>
    private Point m_pOffset = Point.Empty;
    private WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BaseControlGroup m_oControlGroup;
    private WelraNia.Common.ControlGroupType m_oControlGroupType;
    private bool m_bCollapsed = false;
    private WelraNia.Common.DockPanelState m_oState;
    /// <summary>
    /// Caption and header band heights in pixels; ApplyCurrentSkin does not change them, only the
    /// border width.
    /// </summary>
    private int m_nCaptionHeight = 23;
    private int m_nHeaderHeight = 23;
    /// <summary>
    /// Shared by every panel and filled lazily by ControlGroupFixedWidth; 0 means not measured yet.
    /// </summary>
    private static int m_nGroupControlFixedWidth;
    private bool m_bActive = false;
    /// <summary>
    /// Replaced by the skin caption's top content margin in ApplyCurrentSkin, so all layout and
    /// painting that uses it follows the skin.
    /// </summary>
    private int m_nBorderWidth = 3;
    private ComponentResourceManager m_oResources = new ComponentResourceManager(typeof(VRSControlGroupDockPanel));
    private DevExpress.Skins.Skin m_oCurrentFormSkin;
    private DevExpress.Skins.Skin m_oCurrentCommonSkin;
    private DevExpress.Skins.SkinElement m_oSkinElemCaption;
    private DevExpress.Skins.SkinElement m_oSkinElemLeftBorder;
    private DevExpress.Skins.SkinElement m_oSkinElemRightBorder;
    private DevExpress.Skins.SkinElement m_oSkinElemBottomBorder;
    private DevExpress.Skins.SkinElement m_oSkinElemHeader;
    private WelraNia.UI.InteractiveViewer.Utils.FormButtonGroup m_oControlBox;
    /// <summary>
    /// Press flag and screen position at the press; MouseMove compares against this position to
    /// decide when a drag starts.
    /// </summary>
    private bool m_bMouseDown = false;
    private Point m_pMoustDownPos = Point.Empty;
    private DevExpress.Utils.ToolTipController m_oToolTip;
    /// <summary>
    /// Identity handed to the tooltip controller as the hinted object; HideEnableCheckBoxTooltip
    /// swaps in a fresh Guid so the next show counts as a new object.
    /// </summary>
    private object m_oToolTipActiveObject = System.Guid.NewGuid();

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.CheckEdit chkCheckGroup;
    private DevExpress.XtraEditors.LabelControl lblTitleBar;

    public VRSControlGroupDockPanel()
    {
      InitializeComponent();

      this.chkCheckGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left;

      //We need to draw an title bar such that " {0} - {1}" can fit into a narrow panel width
      //Unfortunately, there is a DevExpress bug when a label is anchored, it will flush AutoEllipis
      //This label has AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top 
      //now by default, which makes this label using AnchorStyles.Left only
      //This solution might apply to other DevExpress anchor issues. e.g. checkbox also had the issue

      LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);

      lblTitleBar.AutoEllipsis = true;

      // Form control box (Minimizem close buttons)
      m_oControlBox = new WelraNia.UI.InteractiveViewer.Utils.FormButtonGroup(this);
      // The control box must exist before VRSControlGroupType is set below, because that setter
      // ends in LayoutPanel, which positions m_oControlBox.
      m_oControlBox.ButtonSize = new Size(16, 16);
      m_oControlBox.ButtonClicked += new EventHandler<WelraNia.UI.InteractiveViewer.Utils.ButtonEventArgs>(ControlBox_ButtonClicked);
      m_oControlBox.ButtonStateChanged += new EventHandler<WelraNia.UI.InteractiveViewer.Utils.ButtonEventArgs>(ControlBox_ButtonStateChanged);

      // Add order fixes the indices used elsewhere: button 0 is minimize/restore and button 1 is
      // close.
      m_oControlBox.Add(new WelraNia.UI.InteractiveViewer.Utils.FormButtonInfo(Resources.DropDownWindow_Caption_MinimizeButton_ToolTip, DevExpress.Skins.FormSkins.SkinFormButtonMinimize));
      m_oControlBox.Add(new WelraNia.UI.InteractiveViewer.Utils.FormButtonInfo(Resources.DropDownWindow_Caption_CloseButton_ToolTip, DevExpress.Skins.FormSkins.SkinFormButtonClose));
#pragma warning disable
      // Creates the initial hosted group; ApplyCurrentSkin at the end relies on it because its
      // LayoutPanel call reads m_oControlGroup.
      this.VRSControlGroupType = WelraNia.Common.ControlGroupType.User;
#pragma warning restore

      TooltipHelper.SetSupertip(chkCheckGroup, SupertipType.Enable, Resources.DropDownWindow_Caption_CheckBox_ToolTip);

      // Create tooltip.
      this.m_oToolTip = new DevExpress.Utils.ToolTipController();
      this.m_oToolTip.ToolTipType = ToolTipType.SuperTip;

      // Capture mouse movement for displaying enable checkbox tooltip.
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.VRSControlGroupDockPanel_MouseMove);
      this.MouseLeave += new System.EventHandler(this.VRSControlGroupDockPanel_MouseLeave);

      // The State setter only stores the value, so this sets the state without relayout or
      // repaint.
      this.State = WelraNia.Common.DockPanelState.Normal;
      this.ApplyCurrentSkin();
    }

    /// <summary>
    /// Measures the width of a default BaseControlGroup once and reuses it for every panel; a
    /// measured width of 0 would be measured again on the next read.
    /// </summary>
    public static int ControlGroupFixedWidth
    {
      get
      {
        // Fix for IP03709728.
        if(m_nGroupControlFixedWidth == 0)
        {
          // Constructs a group instance only to read its designed width.
          m_nGroupControlFixedWidth = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BaseControlGroup().Width;
          
          WelraNia.UI.InteractiveViewer.Utils.Debugger.Instance.Log(null, "VRSGroupControlFixedWidth:" + m_nGroupControlFixedWidth.ToString());
        }

        return m_nGroupControlFixedWidth;
      }
    }

    public VRSControlGroupDockContainer DockContainer { get; set; }
    public bool Dragging { get; private set; }

    [Browsable(true)]
    public WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BaseControlGroup VRSControlGroup
    {
      get { return m_oControlGroup; }
    }

    [Browsable(true)]
    public WelraNia.Common.ControlGroupType VRSControlGroupType
    {
      get { return m_oControlGroupType; }
      set
      {
        // The group is rebuilt before the type is stored, and there is no equality check, so
        // assigning the current type again still disposes and recreates the group.
        SetVRSControlGroup(value);
        m_oControlGroupType = value;
      }
    }


    public string Title
    {
      get { return this.lblTitleBar.Text; }
      set { this.lblTitleBar.Text = value; }
    }

    [Browsable(true)]
    public DockPanelState State
    {
      get { return m_oState; }
      set
      {
        if(this.State != value)
        {
          m_oState = value;
        }
      }
    }

    public bool Checked
    {
      get { return this.chkCheckGroup.Checked; }
      set
      {
        // Writes are ignored while the checkbox is hidden, which is the case for groups whose
        // IsCheckGroup is false.
        if(this.chkCheckGroup.Visible && this.chkCheckGroup.Checked != value)
        {
          this.chkCheckGroup.Checked = value;
        }
      }
    }

    [Browsable(true)]
    public bool Collapsed
    {
      get { return m_bCollapsed; }
      set
      {
        if(m_bCollapsed != value)
        {
          m_bCollapsed = value;
          if(m_bCollapsed)
          {
            // Button 0 switches between restore and minimize looks so the same button toggles
            // Collapsed both ways.
            m_oControlBox.Buttons[0].ToolTip = Resources.DropDownWindow_Caption_RestoreButton_ToolTip;
            m_oControlBox.Buttons[0].SkinElementName = DevExpress.Skins.FormSkins.SkinFormButtonRestore;
          }
          else
          {
            m_oControlBox.Buttons[0].ToolTip = Resources.DropDownWindow_Caption_MinimizeButton_ToolTip;
            m_oControlBox.Buttons[0].SkinElementName = DevExpress.Skins.FormSkins.SkinFormButtonMinimize;
          }

          // LayoutPanel reads Collapsed and shrinks the panel to the caption height or restores
          // the full height.
          LayoutPanel();
        }
      }
    }

    /// <summary>
    /// Outside writes to MinimumSize and MaximumSize are swallowed so nothing can undo the size
    /// lock; LockSize and UnlockSize write the base properties directly.
    /// </summary>
    public override Size MinimumSize
    {
      get { return base.MinimumSize; }
      set { /* do nothing */ }
    }

    public override Size MaximumSize
    {
      get { return base.MaximumSize; }
      set { /* do nothing */ }
    }

    /// <summary>
    /// Repaint and the activated or deactivated event happen only on a real change, and
    /// deactivation hides the panel while State is Normal; every assignment of true, even a repeat,
    /// also moves focus and brings the panel forward.
    /// </summary>
    public bool Activated
    {
      get { return m_bActive; }
      set
      {
        if(m_bActive != value)
        {
          m_bActive = value;
          this.Refresh();

          if(m_bActive)
          {
            RaisePanelActivatedEvent();
          }
          else
          {
            RaisePanelDeactivatedEvent();

            if(this.State == DockPanelState.Normal)
            {
              this.HidePanel();
            }
          }
        }

        if(m_bActive)
        {
          if(this.VRSControlGroup != null)
          {
            // For a check group whose checkbox is unchecked, focus goes to the checkbox instead of
            // into the group.
            if(this.VRSControlGroup.IsCheckGroup && !this.chkCheckGroup.Checked)
            {
              this.chkCheckGroup.Focus();
            }
            else
            {
              this.VRSControlGroup.SetFocus();
            }
          }
          BringPanelToFront();
        }
      }
    }


    public void ResetWidth()
    {
      // Restores the shared fixed width on the group; LayoutPanel then derives the panel width
      // from it.
      m_oControlGroup.Width = VRSControlGroupDockPanel.ControlGroupFixedWidth;
      this.LayoutPanel();
    }

    /// <summary>
    /// newWidth is the desired panel width and 0 means ignore; the change goes to the group because
    /// the panel width is group width plus two borders, e.g. panel 206 with border 3 and
    /// SetWidth(256) gives delta 50, group 200 to 250, panel 256.
    /// </summary>
    public void SetWidth(int newWidth)
    {
      if(newWidth != 0)
      {
        int widthDelta = newWidth - this.Width;
        if(widthDelta != 0)
        {
          // Resize.
          m_oControlGroup.Width += widthDelta;
          this.LayoutPanel();
        }
      }
    }

    public void ShowPanel()
    {
      base.Show();

      // Make panel active to highlight it.
      this.Activated = true;

      // Register to listen to parent form's visibility changing.
      if(this.ParentForm != null)
      {
        // Removing before adding keeps exactly one subscription when ShowPanel runs more than
        // once.
        this.ParentForm.VisibleChanged -= new EventHandler(ParentForm_VisibleChanged);
        this.ParentForm.VisibleChanged += new EventHandler(ParentForm_VisibleChanged);
      }

      RaisePanelShownEvent();
    }

    /// <summary>
    /// Hides without changing Activated and raises PanelClosed; the close button and deactivation
    /// in Normal state both end here.
    /// </summary>
    public void HidePanel()
    {
      base.Hide();
      RaisePanelClosedEvent();
    }

    /// <summary>
    /// Toggles m_bActive directly, bypassing the Activated setter, so only the border and caption
    /// images alternate with no events; the thread sleeps 80 ms per toggle.
    /// </summary>
    public void Flash(int times)
    {
      bool activated = m_bActive;
      for(int i = 0; i < times; i++)
      {
        m_bActive = !m_bActive;
        this.Refresh();

        System.Threading.Thread.Sleep(80);
      }

      m_bActive = activated;
      this.Refresh();
      // m_bActive already equals the saved value, so the setter's change branch is skipped; only a
      // saved true refocuses and brings the panel to front.
      this.Activated = activated;
    }

    #region Events
    [Browsable(true)]
    public event EventHandler PanelClosed;
    private void RaisePanelClosedEvent()
    {
      if(PanelClosed != null)
      {
        PanelClosed(this, EventArgs.Empty);
      }
    }

    public event EventHandler PanelShown;
    private void RaisePanelShownEvent()
    {
      if(PanelShown != null)
      {
        PanelShown(this, EventArgs.Empty);
      }
    }

    [Browsable(true)]
    public event EventHandler<PanelDraggingEventArgs> PanelDragging;
    private void RaisePanelDraggingEvent(PanelDraggingEventArgs args)
    {
      if(PanelDragging != null)
      {
        PanelDragging(this, args);
      }
    }

    [Browsable(true)]
    public event EventHandler PanelDragEnd;
    private void RaiseDragEndEvent()
    {
      if(PanelDragEnd != null)
      {
        PanelDragEnd(this, EventArgs.Empty);
      }
    }

    [Browsable(true)]
    public event EventHandler PanelActivated;
    private void RaisePanelActivatedEvent()
    {
      if(PanelActivated != null)
      {
        PanelActivated(this, EventArgs.Empty);
      }
    }

    public event EventHandler PanelDeactivated;
    private void RaisePanelDeactivatedEvent()
    {
      if(PanelDeactivated != null)
      {
        PanelDeactivated(this, EventArgs.Empty);
      }
    }
    #endregion

    private void lblTitleBar_MouseDown(object sender, MouseEventArgs e)
    {
      // Any mouse button activates the panel, but only the left button arms a drag.
      m_bMouseDown = true;
      this.Activated = true;

      BringPanelToFront();

      // Start panel dragging.
      if(e.Button == MouseButtons.Left)
      {
        m_pOffset = new Point(e.X, e.Y);
        m_pMoustDownPos = Control.MousePosition;
      }
    }

    private void lblTitleBar_MouseUp(object sender, MouseEventArgs e)
    {
      EndDragging();
    }

    private void lblTitleBar_MouseLeave(object sender, EventArgs e)
    {
      EndDragging();
    }

    /// <summary>
    /// Shared by mouse up and mouse leave; PanelDragEnd fires only when movement actually turned
    /// the press into a drag.
    /// </summary>
    private void EndDragging()
    {
      m_bMouseDown = false;
      m_pOffset = Point.Empty;
      if(this.Dragging)
      {
        this.Dragging = false;
        RaiseDragEndEvent();
      }
    }

    private void lblTitleBar_MouseMove(object sender, MouseEventArgs e)
    {
      if(!Dragging)
      {
        Point currentMousePos = Control.MousePosition;
        if(m_bMouseDown)
        {
          // A drag starts once the screen position differs from the press position by at least one
          // pixel in either axis.
          if(m_pMoustDownPos.X != currentMousePos.X || m_pMoustDownPos.Y != currentMousePos.Y)
          {
            this.Dragging = true;
          }
        }
      }

      if(this.Dragging && m_pOffset != Point.Empty)
      {
        Point newLocation = this.Location;
        // The label moves with the panel, so pointer position minus the press offset is the
        // movement since the last reposition, e.g. offset (10,5) and pointer at (14,7) move the
        // panel 4 right and 2 down.
        newLocation.X += (e.X - m_pOffset.X);
        newLocation.Y += (e.Y - m_pOffset.Y);

        // Raise panel dragging event.
        PanelDraggingEventArgs args = new PanelDraggingEventArgs(this, newLocation.X, newLocation.Y);
        RaisePanelDraggingEvent(args);
        // A handler that cancels must also set NewX and NewY, since the panel is then placed at
        // those values instead of the computed position.
        if(!args.Cancel)
        {
          this.Location = newLocation;
        }
        else // Use new x/y set by event handler.
        {
          this.Left = args.NewX;
          this.Top = args.NewY;
        }

        // Only a Normal panel is marked Dragging; other states stay as they are while moving.
        if(this.State == DockPanelState.Normal)
        {
          this.State = DockPanelState.Dragging;
        }
      }
    }

    private void SetVRSControlGroup(WelraNia.Common.ControlGroupType type)
    {
      // The old group's handlers are removed and the group disposed before a new one is built, so
      // events from it no longer reach this panel.
      if(this.VRSControlGroup != null)
      {
        // Un-hook events
        m_oControlGroup.CheckChanged -= new EventHandler(ControlGroup_CheckChanged);
        m_oControlGroup.CanCheckChanged -= new EventHandler(ControlGroup_CanCheckChanged);
        m_oControlGroup.DisabledMessageChanged -= new EventHandler(ControlGroup_DisabledMessageChanged);

        this.Controls.Remove(this.VRSControlGroup);
        this.VRSControlGroup.Dispose();
      }

      m_oControlGroup = CreateVRSGroupControl(type);

      // Hook up events.
      m_oControlGroup.CheckChanged += new EventHandler(ControlGroup_CheckChanged);
      m_oControlGroup.CanCheckChanged += new EventHandler(ControlGroup_CanCheckChanged);
      m_oControlGroup.DisabledMessageChanged += new EventHandler(ControlGroup_DisabledMessageChanged);

      // Every new group starts at the shared fixed width, whatever width it was designed with.
      m_oControlGroup.Width = VRSControlGroupDockPanel.ControlGroupFixedWidth;

      this.Controls.Add(m_oControlGroup);

      this.UpdateTitleBar();

      // The caption checkbox appears only for check groups; LayoutPanel also reserves the header
      // band only for them.
      this.chkCheckGroup.Visible = m_oControlGroup.IsCheckGroup;
      this.LayoutPanel();
    }

    private void LayoutPanel()
    {
      // Constraints from the previous lock are cleared first, otherwise the Width and Height
      // assignments below would be clamped to the old size.
      UnlockSize();

      int groupWidth = m_oControlGroup.Width;
      int groupHeigth = m_oControlGroup.Height;

      int groupTop, groupLeft;
      groupLeft = m_nBorderWidth;

      if(m_oControlGroup.IsCheckGroup)
      {
        // With caption 23, header 23 and border 3, a check group starts at y 46 and a 19-pixel
        // checkbox sits at 23 + (23 - 19) / 2 - 1 = 24; other groups start at y 26.
        groupTop = m_nCaptionHeight + m_nHeaderHeight;
        chkCheckGroup.Top = m_nCaptionHeight + (m_nHeaderHeight - chkCheckGroup.Height) / 2 - 1;

        chkCheckGroup.Left = 6 + m_nBorderWidth;
      }
      else
      {
        groupTop = m_nCaptionHeight + m_nBorderWidth;
      }

      this.m_oControlGroup.Left = groupLeft;
      this.m_oControlGroup.Top = groupTop;
      // Panel width is group width plus both side borders, e.g. 200 + 3 * 2 = 206.
      this.Width = groupWidth + m_nBorderWidth * 2;
      if(this.Collapsed)
      {
        // Collapsed keeps only the caption visible; otherwise height is group top plus group
        // height plus bottom border, e.g. 26 + 300 + 3 = 329.
        this.Height = this.m_nCaptionHeight;
      }
      else
      {
        this.Height = groupTop + groupHeigth + m_nBorderWidth;
      }

      LockSize();

      // The control box sits 1 pixel from the right edge and is centered in the caption, and the
      // title label stops where it begins so the ellipsis appears before the buttons.
      m_oControlBox.Location = new Point(Width - m_oControlBox.Width - 1,
                                          (m_nCaptionHeight - m_oControlBox.Height) / 2);

      this.lblTitleBar.Top = 0;
      this.lblTitleBar.Left = m_nBorderWidth;
      this.lblTitleBar.Width = m_oControlBox.Location.X - m_nBorderWidth;

      this.Refresh();

      BringPanelToFront();
    }

    private void UpdateTitleBar()
    {
      // The leading space keeps the text away from the group image shown to its left.
      var title = " " + this.m_oControlGroup.CategoryName + " - " + this.m_oControlGroup.GroupName;
      title = WelraNia.UI.Common.Utilities.Commons.DoubleValue("&", title);
      this.Title = title; ;
      this.lblTitleBar.Appearance.Image = VRSControlGroup.GroupImage;
    }

    /// <summary>
    /// Equal minimum and maximum sizes stop anchoring and docking from resizing the panel after
    /// layout.
    /// </summary>
    private void LockSize()
    {
      // Locking size to turn off default anchoring/docking.
      base.MinimumSize = new Size(this.Width, this.Height);
      base.MaximumSize = new Size(this.Width, this.Height);
    }

    private void UnlockSize()
    {
      // Restore default anchoring/docking.
      base.MinimumSize = new Size(0, 0);
      // A zero size means no constraint for WinForms minimum and maximum sizes.
      base.MaximumSize = new Size(0, 0);
    }

    /// <summary>
    /// Maps each listed ControlGroupType to its group class; any value not listed returns null.
    /// </summary>
    private WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BaseControlGroup CreateVRSGroupControl(WelraNia.Common.ControlGroupType groupType)
    {
      WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BaseControlGroup vrsControlGroup = null;

      switch(groupType)
      {
        case WelraNia.Common.ControlGroupType.User:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BaseControlGroup();
          break;
        case WelraNia.Common.ControlGroupType.AutoContrast:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.AutoContrastGroup();
          break;
        case WelraNia.Common.ControlGroupType.BackgroundSmoothing:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BackgroundSmoothingGroup();
          break;
        case WelraNia.Common.ControlGroupType.BlankPageSettings:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BlankPageSettingsGroup();
          break;
        case WelraNia.Common.ControlGroupType.BrightnessContrast:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.BrightnessContrastGroup();
          break;
        case WelraNia.Common.ControlGroupType.ColorDetection:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.ColorDetectionGroup();
          break;
        case WelraNia.Common.ControlGroupType.HalftonePictures:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.HalftonePicturesGroup();
          break;
        case WelraNia.Common.ControlGroupType.LineWeight:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.LineWeightGroup();
          break;
        case WelraNia.Common.ControlGroupType.SpeckleFilter:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.SpeckleFilterGroup();
          break;
        case WelraNia.Common.ControlGroupType.Straighten:
          vrsControlGroup = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.StraightenGroup();
          break;
      }

      return vrsControlGroup;
    }

    #region Event Handlers

    private void LookAndFeel_StyleChanged(object sender, EventArgs e)
    {
      ApplyCurrentSkin();
    }

    private void ControlBox_ButtonStateChanged(object sender, WelraNia.UI.InteractiveViewer.Utils.ButtonEventArgs e)
    {
      // Force re-draw to update skin image based on button state.
      this.Refresh();
    }

    private void ControlBox_ButtonClicked(object sender, WelraNia.UI.InteractiveViewer.Utils.ButtonEventArgs e)
    {
      // Index 0 toggles Collapsed and index 1 hides the panel, matching the add order in the
      // constructor.
      if(e.ButtonIndex == 0)// Minimize
      {
        this.Collapsed = !this.Collapsed;
      }
      else if(e.ButtonIndex == 1)// Close
      {
        this.HidePanel();
      }
    }

    // Expand or collapse based on title bar double click.
    private void TitleBar_DoubleClick(object sender, EventArgs e)
    {
      this.Activated = true;
      // Activates first so the panel is raised and focused before the layout change.
      this.Collapsed = !this.Collapsed;
    }

    // Check child group.
    private void CheckGroup_CheckedChanged(object sender, EventArgs e)
    {
      // The inequality test stops the two check handlers from setting each other back and forth.
      if(this.chkCheckGroup.Checked != this.VRSControlGroup.Checked)
      {
        this.VRSControlGroup.Checked = this.chkCheckGroup.Checked;
      }
    }

    // Child panel check changed.
    private void ControlGroup_CheckChanged(object sender, EventArgs e)
    {
      // Setting the checkbox raises CheckGroup_CheckedChanged, whose guard then finds the values
      // equal.
      this.chkCheckGroup.Checked = this.VRSControlGroup.Checked;
    }

    // Child panel can check changed.
    private void ControlGroup_CanCheckChanged(object sender, EventArgs e)
    {
      // The checkbox follows the group's CanCheck, so the user can only toggle it when the group
      // allows.
      this.chkCheckGroup.Enabled = this.VRSControlGroup.CanCheck;
    }

    // Child panel disabled message changed.
    private void ControlGroup_DisabledMessageChanged(object sender, EventArgs e)
    {
      string disabledMesssage = this.VRSControlGroup.DisabledMessage;
      // Null is turned into an empty string so SetSupertip always receives a string.
      if(string.IsNullOrEmpty(disabledMesssage))
      {
        // Clear tooltip.
        disabledMesssage = string.Empty;
      }
      TooltipHelper.SetSupertip(chkCheckGroup, SupertipType.Disabled, disabledMesssage);
    }

    /// <summary>
    /// Reloads the form and common skin elements for the current look and feel; runs at
    /// construction and on every style change, then relays out because the border width may change.
    /// </summary>
    private void ApplyCurrentSkin()
    {
      this.m_oCurrentFormSkin = DevExpress.Skins.FormSkins.GetSkin(this.LookAndFeel);
      this.m_oCurrentCommonSkin = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel);
      this.m_oSkinElemCaption = this.m_oCurrentFormSkin[DevExpress.Skins.FormSkins.SkinFormCaption];
      this.m_oSkinElemLeftBorder = this.m_oCurrentFormSkin[DevExpress.Skins.FormSkins.SkinFormFrameLeft];
      this.m_oSkinElemRightBorder = this.m_oCurrentFormSkin[DevExpress.Skins.FormSkins.SkinFormFrameRight];
      this.m_oSkinElemBottomBorder = this.m_oCurrentFormSkin[DevExpress.Skins.FormSkins.SkinFormFrameBottom];
      // The header line comes from the common skin's label line element, not the form skin.
      this.m_oSkinElemHeader = this.m_oCurrentCommonSkin[DevExpress.Skins.CommonSkins.SkinLabelLine];

      // Caption font is same as border (title Text).
      lblTitleBar.Appearance.ForeColor = m_oSkinElemCaption.Color.ForeColor;

      // Update border height for skin.
      m_nBorderWidth = m_oSkinElemCaption.ContentMargins.Top;

      // Update title height for skin.
      lblTitleBar.Height = m_nCaptionHeight;

      this.LayoutPanel();
    }

    private void VRSControlGroupDockPanel_Paint(object sender, PaintEventArgs e)
    {
      // The header line is drawn before the borders, so the borders paint over its ends.
      if(m_oControlGroup.IsCheckGroup)
      {
        // Section header only shows with check group for icon.
        DrawHeaderSection(e.Graphics);
      }

      DrawFormBorder(e.Graphics);
    }

    private void DrawFormBorder(Graphics g)
    {
      // Use ObjectPainter.DrawObject to render borders only if skin is valid.
      // If in Visual Studio IDE, skins are null.
      if(this.m_oCurrentFormSkin != null && this.m_oSkinElemCaption != null &&
          this.m_oSkinElemLeftBorder != null && this.m_oSkinElemRightBorder != null && this.m_oSkinElemBottomBorder != null)
      {
        GraphicsCache cache = new GraphicsCache(g);
        SkinElementInfo eiLeft = new SkinElementInfo(this.m_oSkinElemLeftBorder);

        // Draw left border.
        eiLeft.Bounds = new Rectangle(0, 0, m_nBorderWidth, Height);
        // Skin image 0 is used when the panel is active and image 1 when it is not, for every
        // border piece.
        eiLeft.ImageIndex = (this.Activated ? 0 : 1);
        ObjectPainter.DrawObject(cache, SkinElementPainter.Default, eiLeft);

        // Draw right border.
        SkinElementInfo eiRight = new SkinElementInfo(this.m_oSkinElemRightBorder);

        eiRight.Bounds = new Rectangle(Width - m_nBorderWidth, 0, m_nBorderWidth, Height);
        eiRight.ImageIndex = (this.Activated ? 0 : 1);
        ObjectPainter.DrawObject(cache, SkinElementPainter.Default, eiRight);

        // Draw caption backgroup.
        SkinElementInfo eiCaption = new SkinElementInfo(this.m_oSkinElemCaption);

        eiCaption.Bounds = new Rectangle(0, 0, Width, m_nCaptionHeight);
        eiCaption.ImageIndex = (this.Activated ? 0 : 1);
        ObjectPainter.DrawObject(cache, SkinElementPainter.Default, eiCaption);

        // Draw bottom border.
        SkinElementInfo eiBottomBorder = new SkinElementInfo(this.m_oSkinElemBottomBorder);
        // A collapsed panel is exactly one caption high, so the bottom border shrinks to a 1-pixel
        // line at the bottom of the caption.
        if(this.Collapsed)
        {
          eiBottomBorder.Bounds = new Rectangle(0, Height - 1, Width, 1);
        }
        else
        {
          eiBottomBorder.Bounds = new Rectangle(0, Height - m_nBorderWidth, Width, m_nBorderWidth);
        }
        eiBottomBorder.ImageIndex = (this.Activated ? 0 : 1);
        ObjectPainter.DrawObject(cache, SkinElementPainter.Default, eiBottomBorder);
        cache.Dispose();
      }
    }

    private void DrawHeaderSection(Graphics g)
    {
      // Use ObjectPainter.DrawObject to render borders only if skin is valid.
      // If in Visual Studio IDE, skins are null.
      if(this.m_oCurrentFormSkin != null && this.m_oSkinElemCaption != null &&
          this.m_oSkinElemLeftBorder != null && this.m_oSkinElemRightBorder != null && this.m_oSkinElemBottomBorder != null)
      {
        GraphicsCache cache = new GraphicsCache(g);
        SkinElementInfo eiHeader = new SkinElementInfo(this.m_oSkinElemHeader);

        // The 2-pixel line ends on the group's top edge, e.g. caption 23 and header 23 give y 44
        // to 46; its width runs 4 pixels past the inner edge of the right border.
        int top = m_nCaptionHeight + m_nHeaderHeight;
        int lineHeight = 2;

        // Draw header.
        eiHeader.Bounds = new Rectangle(m_nBorderWidth, top - lineHeight, this.Width - m_nBorderWidth - m_nBorderWidth + 4, lineHeight);
        ObjectPainter.DrawObject(cache, SkinElementPainter.Default, eiHeader);
        cache.Dispose();
      }
    }
    #endregion

    private void VRSControlGroupDockPanel_Enter(object sender, EventArgs e)
    {
      this.Activated = true;
    }

    protected override bool ProcessMnemonic(char charCode)
    {
      // Because this control is of type XtraUserControl that supports mnemonics, 
      // activating a label within this control and pressing an accelerator 
      // key will cause this function to be called.  Returning false prevents 
      // accelerator keys from being processed as mnemonic.
      // Issue IP03575337
      return this.Activated && base.ProcessMnemonic(charCode);
    }

    private void BringPanelToFront()
    {
      // Bring to front if not collapsed state, otherwise panel will be hidden. (IP03670978)
      if(this.State != DockPanelState.Collapsed)
      {
        this.BringToFront();
      }
    }

    private void ParentForm_VisibleChanged(object sender, EventArgs e)
    {
      // Parent form is visible or hidden, hide tooltip.
      this.VRSControlGroup.HideTooltip();
    }

    private void VRSControlGroupDockPanel_MouseMove(object sender, MouseEventArgs e)
    {
      // GetChildAtPoint returns the direct child under the pointer; the cast yields null for
      // non-editor children, so only the check box shows the hint.
      BaseEdit edit = this.GetChildAtPoint(new System.Drawing.Point(e.X, e.Y)) as BaseEdit;
      if(edit == this.chkCheckGroup)
      {
        this.ShowEnableCheckBoxTooltip();
      }
      else
      {
        this.HideEnableCheckBoxTooltip();
      }
    }

    private void VRSControlGroupDockPanel_MouseLeave(object sender, EventArgs e)
    {
      this.HideEnableCheckBoxTooltip();
    }

    private void ShowEnableCheckBoxTooltip()
    {
      // Builds a supertip from the checkbox's own SuperTip at the current screen pointer position,
      // keyed to the active object identity.
      ToolTipControlInfo info = new ToolTipControlInfo();
      info.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      info.SuperTip = this.chkCheckGroup.SuperTip;
      info.ToolTipPosition = Control.MousePosition;
      info.Object = m_oToolTipActiveObject;
      this.m_oToolTip.ShowHint(info);
    }

    private void HideEnableCheckBoxTooltip()
    {
      this.m_oToolTip.HideHint();

      // Change the "active" handle to hide tooltip if displaying in other docking panels.
      m_oToolTipActiveObject = Guid.NewGuid();
    }

    protected override void Dispose(bool disposing)
    {
      // Detaches every handler attached in InitializeComponent, the constructor and ShowPanel
      // before disposal; this runs whatever the disposing flag is.
      this.chkCheckGroup.CheckedChanged -= new EventHandler(CheckGroup_CheckedChanged);
      this.lblTitleBar.DoubleClick -= new EventHandler(TitleBar_DoubleClick);
      this.lblTitleBar.MouseLeave -= new EventHandler(lblTitleBar_MouseLeave);
      this.lblTitleBar.MouseMove -= new MouseEventHandler(lblTitleBar_MouseMove);
      this.lblTitleBar.MouseDown -= new MouseEventHandler(lblTitleBar_MouseDown);
      this.lblTitleBar.MouseUp -= new MouseEventHandler(lblTitleBar_MouseUp);
      this.Paint -= new PaintEventHandler(VRSControlGroupDockPanel_Paint);
      this.Click -= new EventHandler(VRSControlGroupDockPanel_Enter);
      this.Enter -= new EventHandler(VRSControlGroupDockPanel_Enter);
      this.LookAndFeel.StyleChanged -= new EventHandler(LookAndFeel_StyleChanged);
      m_oControlBox.ButtonClicked -= new EventHandler<WelraNia.UI.InteractiveViewer.Utils.ButtonEventArgs>(ControlBox_ButtonClicked);
      m_oControlBox.ButtonStateChanged -= new EventHandler<WelraNia.UI.InteractiveViewer.Utils.ButtonEventArgs>(ControlBox_ButtonStateChanged);
      this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.VRSControlGroupDockPanel_MouseMove);
      this.MouseLeave -= new System.EventHandler(this.VRSControlGroupDockPanel_MouseLeave);
      if(this.ParentForm != null)
      {
        this.ParentForm.VisibleChanged -= new EventHandler(ParentForm_VisibleChanged);
      }

      if(disposing && (components != null))
      {
        components.Dispose();
      }
      if(disposing && m_oToolTip != null)
      {
        m_oToolTip.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Child bounds come from the resource file, but LayoutPanel moves and sizes both children
    /// afterwards. Click and Enter both route to the same handler so clicking the panel background
    /// also activates it.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(VRSControlGroupDockPanel));
      this.chkCheckGroup = new DevExpress.XtraEditors.CheckEdit();
      this.lblTitleBar = new DevExpress.XtraEditors.LabelControl();
      ((ISupportInitialize)(this.chkCheckGroup.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // chkCheckGroup
      // 
      resources.ApplyResources(this.chkCheckGroup, "chkCheckGroup");
      this.chkCheckGroup.Name = "chkCheckGroup";
      this.chkCheckGroup.Properties.AutoWidth = true;
      this.chkCheckGroup.Properties.Caption = resources.GetString("chkCheckGroup.Properties.Caption");
      this.chkCheckGroup.CheckedChanged += new EventHandler(this.CheckGroup_CheckedChanged);
      // 
      // lblTitleBar
      // 
      resources.ApplyResources(this.lblTitleBar, "lblTitleBar");
      this.lblTitleBar.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
      this.lblTitleBar.Appearance.Options.UseFont = true;
      this.lblTitleBar.Cursor = Cursors.SizeAll;
      this.lblTitleBar.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.lblTitleBar.Name = "lblTitleBar";
      this.lblTitleBar.DoubleClick += new EventHandler(this.TitleBar_DoubleClick);
      this.lblTitleBar.MouseLeave += new EventHandler(this.lblTitleBar_MouseLeave);
      this.lblTitleBar.MouseMove += new MouseEventHandler(this.lblTitleBar_MouseMove);
      this.lblTitleBar.MouseDown += new MouseEventHandler(this.lblTitleBar_MouseDown);
      this.lblTitleBar.MouseUp += new MouseEventHandler(this.lblTitleBar_MouseUp);
      // 
      // VRSControlGroupDockPanel
      // 
      this.Appearance.BackColor = Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.chkCheckGroup);
      this.Controls.Add(this.lblTitleBar);
      this.DoubleBuffered = true;
      this.Name = "VRSControlGroupDockPanel";
      this.Paint += new PaintEventHandler(this.VRSControlGroupDockPanel_Paint);
      this.Click += new EventHandler(this.VRSControlGroupDockPanel_Enter);
      this.Enter += new EventHandler(this.VRSControlGroupDockPanel_Enter);
      ((ISupportInitialize)(this.chkCheckGroup.Properties)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
