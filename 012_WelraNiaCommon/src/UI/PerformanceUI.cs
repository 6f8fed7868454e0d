using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.LookAndFeel;
using DevExpress.XtraTreeList.Columns;

using WelraNia.Common.Data;

namespace WelraNia.Common.UI
{
  /// <summary>
  /// User control that shows the values of different items in the system (e.g. dictionaries)
  /// </summary>
  public partial class PerformanceUI : XtraUserControl
  {
    #region Fields
    private bool _advancedMode = false;
    private bool _showTitleBar = true;	
    #endregion

    #region properties
    /// <summary>
    /// Collection of all items in the UI
    /// </summary>
    [Category("Value")]
    [Description("Collection of all items in the UI")]
    public PropItemCollection<PropItem> Items { get; private set; }
    #endregion
    #region Properties
    /// <summary>
    /// Gets or sets a value indicating whether [advanced mode]
    /// </summary>
    /// <value><c>true</c> if [advanced mode]; otherwise, <c>false</c>.</value>
    [Description("Gets or sets a value indicating whether [advanced mode]")]
    [Category("Appearance")]
    public bool AdvancedMode
    {
      get { return _advancedMode; }
      set
      {
        if (_advancedMode != value)
        {
          _advancedMode = value;
          barItem_Advanced.Down = value;
          OnAdvancedModeChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the caption.
    /// </summary>
    /// <value>The caption.</value>
    [Description("Gets or sets the caption.")]
    [Category("Appearance")]
    public string Caption
    {
      get 
      {
        return labelControl_TitleBarText.Text; 
      }
      set 
      { 
        labelControl_TitleBarText.Text = value; 
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether [show title bar].
    /// </summary>
    /// <value><c>true</c> if [show title bar]; otherwise, <c>false</c>.</value>
    [Description("Gets or sets a value indicating whether [show title bar].")]
    [Category("Appearance")]
    public bool ShowTitleBar
    {
      get { return _showTitleBar; }
      set 
      {
        _showTitleBar = value;
        panelControl_TitleBar.Visible = value;
      }
    }
    /// <summary>
    /// Gets or sets the icon.
    /// </summary>
    /// <value>The icon.</value>
    [Description("Gets or sets the icon.")]
    [Category("Appearance")]
    public Image Icon
    {
      get { return pictureEdit_TitleBarImage.Image; }
      set { pictureEdit_TitleBarImage.Image = value; }
    }
    #endregion

    #region Events
    /// <summary>
    /// Occurs when [advanced mode] [changed].
    /// </summary>
    public event EventHandler AdvancedModeChanged;
    /// <summary>
    /// Raises the <see cref="E:AdvancedModeChanged"/> event.
    /// </summary>
    private void OnAdvancedModeChanged()
    {
      if (AdvancedModeChanged != null)
        AdvancedModeChanged(this, EventArgs.Empty);
    }

    public event EventHandler<KeyboardActionRequestEventArgs> KeyboardActionRequest;
    bool OnKeyboardActionRequest(Message msg, Keys key)
    {
      KeyboardActionRequestEventArgs e = new KeyboardActionRequestEventArgs(msg, key);
      if (KeyboardActionRequest != null)
        KeyboardActionRequest(this, e);
      return e.Handled;
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="PerformanceUI"/> class.
    /// </summary>
    public PerformanceUI()
    {
      InitializeComponent();

      Items = new PropItemCollection<PropItem>();
      Items.Cleared += new EventHandler(Items_Cleared);
      Items.ItemAdded += new EventHandler<PropItemChangedEventArgs>(Items_ItemAdded);
      Items.ItemRemoved += new EventHandler<PropItemChangedEventArgs>(Items_ItemRemoved);
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Copies to clipboard.
    /// </summary>
    public void CopyToClipboard()
    {
      StringBuilder sb = new StringBuilder();
      foreach (PropItem item in Items.Where(item => item.Visible))
      {
        sb.AppendLine(string.Format("{0}\t{1}", item.Description, item.Value));
      }

      if (sb.Length > 0)
        Clipboard.SetText(sb.ToString());
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Adds the item.
    /// </summary>
    /// <param name="item">The item to add.</param>
    private void AddItem(PropItem item)
    {
      item.Node = treelist_Performance.AppendNode(new object[] { item.Description, item.Value }, null);
      item.Node.Tag = item;
      item.Node.Visible = item.Visible;

      item.InfoChanged -= ItemInfoChanged;
      item.VisibleChanged -= ItemVisibleChanged;

      item.InfoChanged += ItemInfoChanged;
      item.VisibleChanged += ItemVisibleChanged;
    }
    /// <summary>
    /// Removes the item.
    /// </summary>
    /// <param name="item">The item to remove.</param>
    private void RemoveItem(PropItem item)
    {
      treelist_Performance.Nodes.Remove(item.Node);

      item.InfoChanged -= ItemInfoChanged;
      item.VisibleChanged -= ItemVisibleChanged;
    }
    /// <summary>
    /// Clears the items.
    /// </summary>
    private void ClearItems()
    {
      treelist_Performance.Nodes.Clear();
    }
    /// <summary>
    /// Handles the ItemRemoved event of the Items control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropItemChangedEventArgs"/> instance containing the event data.</param>
    private void Items_ItemRemoved(object sender, PropItemChangedEventArgs e)
    {
      RemoveItem(e.Item);
    }
    /// <summary>
    /// Handles the ItemAdded event of the Items control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropItemChangedEventArgs"/> instance containing the event data.</param>
    private void Items_ItemAdded(object sender, PropItemChangedEventArgs e)
    {
      AddItem(e.Item);
    }
    /// <summary>
    /// Handles the Cleared event of the Items control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void Items_Cleared(object sender, EventArgs e)
    {
      ClearItems();
    }
    /// <summary>
    /// Handles the InfoChanged event of the Item control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ItemInfoChanged(object sender, EventArgs e)
    {
      if (treelist_Performance.InvokeRequired)
      {
        treelist_Performance.Invoke(new EventHandler(ItemInfoChanged), sender, e);
        return;
      }

      PropItem item = sender as PropItem;
      if (item != null)
      {
        item.Node.SetValue(tlColumn_Description, item.Description);
        item.Node.SetValue(tlColumn_Value, item.Value);
      }
    }
    /// <summary>
    /// Handles the VisibleChanged event of the Item control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ItemVisibleChanged(object sender, EventArgs e)
    {
      if (treelist_Performance.InvokeRequired)
      {
        treelist_Performance.Invoke(new EventHandler(ItemVisibleChanged), sender, e);
        return;
      }

      PropItem item = (PropItem)sender;
      item.Node.Visible = item.Visible;
      treelist_Performance.Refresh();
    }
    /// <summary>
    /// Draws the title bar.
    /// </summary>
    /// <param name="g">The Graphics object.</param>
    private void DrawTitleBar(Graphics g)
    {
      using (GraphicsCache cache = new GraphicsCache(g))
      {
        StyleObjectInfoArgs Info = new StyleObjectInfoArgs(cache);
        Info.Bounds = new Rectangle(0, 0, panelControl_TitleBar.Width, panelControl_TitleBar.Height);
        LookAndFeel.Painter.Border.DrawObject(Info);
        LookAndFeel.Painter.Button.DrawObject(Info);
      }
    } 
    #endregion

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      return OnKeyboardActionRequest(msg, keyData) || base.ProcessCmdKey(ref msg, keyData);
    }

    #region Event Handler Methods
    private void barItem_Advanced_CheckedChanged(object sender, ItemClickEventArgs e)
    {
      AdvancedMode = barItem_Advanced.Checked;
    }
    private void barItem_CopyToClipboard_ItemClick(object sender, ItemClickEventArgs e)
    {
      CopyToClipboard();
    }
    private void panelControl_TitleBar_Paint(object sender, PaintEventArgs e)
    {
      DrawTitleBar(e.Graphics);
    }
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      barItem_Advanced.CheckedChanged -= new ItemClickEventHandler(barItem_Advanced_CheckedChanged);
      barItem_CopyToClipboard.ItemClick -= new ItemClickEventHandler(barItem_CopyToClipboard_ItemClick);
      panelControl_TitleBar.Paint -= new PaintEventHandler(panelControl_TitleBar_Paint);

      if (disposing && (components != null))
      {
        components.Dispose();
        Items.Clear();
      }

      base.Dispose(disposing);
    }
    #endregion

  }
}
