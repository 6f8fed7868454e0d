/*
 * Stand-in for DevExpress.XtraTreeList, the part the administration console's Exceptions and
 * Scanner configuration panels use: child nodes (shown indented under their expanded parent), the
 * focused node and column, finding a node by a field's value, and editing a cell with its column's
 * repository item (a combo box or a spin editor laid over the cell on a click), which raises
 * ShowingEditor before and CellValueChanged after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell, Row, Empty }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }

        public TreeListNode Node { get; internal set; }

        public TreeListColumn Column { get; internal set; }
    }

    public enum TreeListEditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum LineStyle { None, Percent50, Dark, Solid, Light, Wide, Large }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    /// <summary>Raised for a cell before it is drawn; the stand-in's list draws its cells itself.</summary>
    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, Graphics graphics, Rectangle bounds) : base(node)
        {
            Column = column;
            Graphics = graphics;
            Bounds = bounds;
            CellText = Convert.ToString(node.GetValue(column));
            EditViewInfo = new ViewInfo.CellEditViewInfo { ContentRect = bounds };
        }

        public TreeListColumn Column { get; private set; }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        public string CellText { get; set; }

        public ViewInfo.CellEditViewInfo EditViewInfo { get; private set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Handled { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public TreeListEditorShowMode EditorShowMode { get; set; }
    }

    public class TreeListOptionsFind
    {
        public bool AllowIncrementalSearch { get; set; }
    }

    public partial class TreeListOptionsView
    {
        public bool ShowVertLines { get; set; } = true;

        public bool ShowHorzLines { get; set; } = true;

        public DrawFocusRectStyle FocusRectStyle { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public partial class TreeList
    {
        private int m_UpdateLock;
        private TreeListNode m_FocusedNode;
        private Control m_Editor;

        public event CancelEventHandler ShowingEditor;

        public event CellValueChangedEventHandler CellValueChanged;

        public event NodeEventHandler AfterFocusNode;

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public ToolTipController ToolTipController { get; set; }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public LineStyle TreeLineStyle { get; set; }

        public object SelectImageList { get; set; }

        public object StateImageList { get; set; }

        public TreeListColumn FocusedColumn { get; set; }

        /// <summary>The focused node, or none; focusing a node raises AfterFocusNode.</summary>
        public TreeListNode FocusedNode
        {
            get { return m_FocusedNode; }
            set
            {
                if (m_FocusedNode == value)
                {
                    return;
                }
                m_FocusedNode = value;
                // The focused node is shown: its parents open.
                bool opened = false;
                for (TreeListNode parent = value != null ? value.ParentNode : null; parent != null; parent = parent.ParentNode)
                {
                    opened |= !parent.Expanded;
                    parent.Open();
                }
                if (opened)
                {
                    Rebuild();
                }
                foreach (ListViewItem item in m_View.Items)
                {
                    item.Selected = item.Tag == value;
                }
                AfterFocusNode?.Invoke(this, new NodeEventArgs(value));
            }
        }

        public List<TreeListNode> Selection
        {
            get { return m_FocusedNode != null ? new List<TreeListNode> { m_FocusedNode } : new List<TreeListNode>(); }
        }

        public bool HasFocus
        {
            get { return ContainsFocus; }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var node = new TreeListNode(this, (object[])nodeData) { ParentNode = parentNode, Tag = tag };
            (parentNode != null ? parentNode.Nodes : Nodes).Add(node);
            FocusFirst();
            return node;
        }

        /// <summary>What lies under a point of the list: a node's cell, or nothing.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            // DevExpress's CalcHitInfo also reports areas such as empty space, column headers, the
            // row indicator and expand buttons. This stub only ever gives Cell, when the point
            // falls on a row, or None otherwise.
            ListViewHitTestInfo hit = m_View.HitTest(m_View.PointToClient(PointToScreen(point)));
            var info = new TreeListHitInfo();
            if (hit.Item != null)
            {
                int column = hit.Item.SubItems.IndexOf(hit.SubItem);
                info.Node = (TreeListNode)hit.Item.Tag;
                info.Column = column >= 0 && column < Columns.Count ? Columns[column] : null;
                info.HitInfoType = HitInfoType.Cell;
            }
            return info;
        }

        /// <summary>A list with nodes has one focused, the first when none was.</summary>
        partial void FocusFirst();

        partial void FocusFirst()
        {
            if (m_FocusedNode == null && Nodes.Count > 0)
            {
                FocusedNode = Nodes[0];
            }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        public void MoveFirst()
        {
            FocusedNode = Nodes.Count > 0 ? Nodes[0] : null;
        }

        public void BeginUpdate()
        {
            m_UpdateLock++;
        }

        public void EndUpdate()
        {
            m_UpdateLock = Math.Max(0, m_UpdateLock - 1);
            Rebuild();
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        public void ClearNodes()
        {
            m_FocusedNode = null;
            Nodes.Clear();
        }

        /// <summary>The first node, in the tree's order, whose field holds the value.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            return Find(Nodes, Columns.Find(c => c.FieldName == fieldName), value);
        }

        private static TreeListNode Find(TreeListNodes nodes, TreeListColumn column, object value)
        {
            foreach (TreeListNode node in nodes)
            {
                if (column != null && Equals(node.GetValue(column), value))
                {
                    return node;
                }
                TreeListNode found = Find(node.Nodes, column, value);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>The rows of the nodes and, under each expanded node, its children, indented by level.</summary>
        private void AddRows(TreeListNodes nodes, int level)
        {
            var sorted = new List<TreeListNode>(nodes);
            TreeListColumn sortBy = Columns.Find(c => c.SortOrder != SortOrder.None);
            if (sortBy != null)
            {
                // Rows are ordered by each cell's text in the current culture, so a column holding
                // 9 and 10 lists 10 first. DevExpress sorts by the cell value unless the column's
                // SortMode asks for display text, and this stub never reads SortMode.
                sorted.Sort((a, b) => (sortBy.SortOrder == SortOrder.Descending ? -1 : 1) * string.Compare(Convert.ToString(a.GetValue(sortBy)), Convert.ToString(b.GetValue(sortBy)), StringComparison.CurrentCulture));
            }
            foreach (TreeListNode node in sorted)
            {
                if (!node.Visible)
                {
                    continue;
                }
                var item = new ListViewItem(new string(' ', 4 * level) + Text(node, 0)) { Tag = node, Selected = node == m_FocusedNode };
                for (int i = 1; i < Columns.Count; i++)
                {
                    item.SubItems.Add(Text(node, i));
                }
                m_View.Items.Add(item);
                if (node.Expanded)
                {
                    AddRows(node.Nodes, level + 1);
                }
            }
        }

        /// <summary>The cell's text, as a CustomDrawNodeCell handler gives it.</summary>
        private string Text(TreeListNode node, int column)
        {
            // Only CellText from a handler is used here; drawing on the 1×1 bitmap, Bounds,
            // Appearance and Handled have no effect. DevExpress raises the event while painting
            // and lets a handler draw the cell itself, setting Handled to skip default drawing.
            if (CustomDrawNodeCell != null && column < Columns.Count)
            {
                using (var image = new Bitmap(1, 1))
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    var args = new CustomDrawNodeCellEventArgs(node, Columns[column], graphics, Rectangle.Empty);
                    CustomDrawNodeCell(this, args);
                    return args.CellText;
                }
            }
            return Convert.ToString(node.GetValue(column));
        }

        partial void HookView()
        {
            m_View.HideSelection = false;
            m_View.MultiSelect = false;
            m_View.MouseDown += (s, e) =>
            {
                ListViewHitTestInfo hit = m_View.HitTest(e.Location);
                if (hit.Item == null)
                {
                    return;
                }
                FocusedNode = (TreeListNode)hit.Item.Tag;
                int column = hit.Item.SubItems.IndexOf(hit.SubItem);
                FocusedColumn = column >= 0 && column < Columns.Count ? Columns[column] : null;
                // The editor opens on any single click in an editable cell with a ColumnEdit.
                // EditorShowMode and OptionsColumn.ReadOnly are not read, whereas DevExpress waits
                // for the click or mouse action that EditorShowMode sets and keeps read-only cells
                // from changing.
                if (e.Clicks == 1 && FocusedColumn != null && FocusedColumn.ColumnEdit != null && FocusedColumn.OptionsColumn.AllowEdit && OptionsBehavior.Editable)
                {
                    ShowEditor(hit.SubItem.Bounds);
                }
            };
            m_View.DoubleClick += (s, e) =>
            {
                // A double click opens or closes a node with children, as the tree's button does.
                if (m_FocusedNode != null && m_FocusedNode.HasChildren)
                {
                    m_FocusedNode.Expanded = !m_FocusedNode.Expanded;
                }
                OnDoubleClick(e);
            };
            m_View.KeyDown += (s, e) => OnKeyDown(e);
        }

        /// <summary>Lays the column's editor over the cell; a changed value is written to the node.</summary>
        private void ShowEditor(Rectangle bounds)
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            CloseEditor();
            TreeListNode node = FocusedNode;
            TreeListColumn column = FocusedColumn;
            var combo = column.ColumnEdit as RepositoryItemComboBox;
            if (combo != null)
            {
                var edit = new ComboBoxEdit();
                edit.SetProperties(combo);
                edit.EditValue = node.GetValue(column);
                edit.SelectedIndexChanged += (s, e) =>
                {
                    combo.RaiseSelectedIndexChanged(edit);
                    // Each selection in the combo box writes the node's value and raises
                    // CellValueChanged at once. DevExpress posts an in-place editor's value when
                    // editing ends or the value is posted.
                    SetCell(node, column, edit.Text);
                };
                m_Editor = edit;
            }
            else
            {
                var spin = column.ColumnEdit as RepositoryItemSpinEdit;
                // A MaxValue of zero or less caps this editor at 100, where DevExpress leaves the
                // value unlimited when MinValue and MaxValue are both zero. Any repository item
                // other than a combo box also gets this numeric editor here, not its own kind of
                // editor.
                var edit = new NumericUpDown { Minimum = spin != null ? spin.MinValue : 0, Maximum = spin != null && spin.MaxValue > 0 ? spin.MaxValue : 100 };
                decimal value;
                decimal.TryParse(Convert.ToString(node.GetValue(column)), out value);
                edit.Value = Math.Max(edit.Minimum, Math.Min(edit.Maximum, value));
                edit.ValueChanged += (s, e) => SetCell(node, column, edit.Value);
                m_Editor = edit;
            }
            m_Editor.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, Math.Max(bounds.Height, m_Editor.Height));
            m_Editor.Leave += (s, e) => BeginInvoke(new Action(CloseEditor));
            m_View.Controls.Add(m_Editor);
            m_Editor.Focus();
        }

        private void CloseEditor()
        {
            if (m_Editor != null && !m_Editor.ContainsFocus)
            {
                Control editor = m_Editor;
                m_Editor = null;
                m_View.Controls.Remove(editor);
                editor.Dispose();
            }
        }

        private void SetCell(TreeListNode node, TreeListColumn column, object value)
        {
            node.SetValue(column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>The object a cell's tool tip is shown for.</summary>
    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object tag)
        {
            Node = node;
            Column = column;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public override bool Equals(object obj)
        {
            var info = obj as TreeListCellToolTipInfo;
            return info != null && info.Node == Node && info.Column == Column;
        }

        public override int GetHashCode()
        {
            return (Node != null ? Node.GetHashCode() : 0) ^ (Column != null ? Column.GetHashCode() : 0);
        }
    }

    public class CellEditViewInfo
    {
        public Rectangle ContentRect { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListColumn
    {
        public RepositoryItem ColumnEdit { get; set; }

        public bool AllowIncrementalSearch { get; set; } = true;

        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }

        public DevExpress.XtraGrid.ColumnFilterMode FilterMode { get; set; }

        public FormatInfo Format { get; } = new FormatInfo();

        private SortOrder m_SortOrder;

        internal TreeList Owner { get; set; }

        /// <summary>The order the rows are shown in by this column's text.</summary>
        public SortOrder SortOrder
        {
            get { return m_SortOrder; }
            set
            {
                m_SortOrder = value;
                Owner?.Rebuild();
            }
        }
    }

    public partial class TreeListColumnCollection
    {
        /// <summary>The column of the field.</summary>
        public TreeListColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        private TreeListNodes m_Nodes;
        private bool m_Expanded;

        public TreeListNodes Nodes
        {
            get { return m_Nodes ?? (m_Nodes = new TreeListNodes(m_Owner)); }
        }

        public TreeListNode ParentNode { get; internal set; }

        public bool HasChildren
        {
            get { return m_Nodes != null && m_Nodes.Count > 0; }
        }

        public bool Expanded
        {
            get { return m_Expanded; }
            set { m_Expanded = value; m_Owner.Rebuild(); }
        }

        internal void Open()
        {
            m_Expanded = true;
        }

        public int ImageIndex { get; set; } = -1;

        public int SelectImageIndex { get; set; } = -1;

        public object GetValue(string fieldName)
        {
            TreeListColumn column = m_Owner.Columns.Find(c => c.FieldName == fieldName);
            return column != null ? GetValue(column) : null;
        }

        public void SetValue(string fieldName, object value)
        {
            TreeListColumn column = m_Owner.Columns.Find(c => c.FieldName == fieldName);
            if (column != null)
            {
                SetValue(column, value);
            }
        }

        public void SetValue(int columnIndex, object value)
        {
            SetValue(m_Owner.Columns[columnIndex], value);
        }
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum ColumnFilterMode { Value, DisplayText }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemComboBox
    {
        public event EventHandler SelectedIndexChanged;

        public bool HideSelection { get; set; } = true;

        public bool Sorted { get; set; }

        internal void RaiseSelectedIndexChanged(object editor)
        {
            SelectedIndexChanged?.Invoke(editor, EventArgs.Empty);
        }
    }
}
