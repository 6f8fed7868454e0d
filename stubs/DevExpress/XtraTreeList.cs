/*
 * Stand-in for DevExpress.XtraTreeList: a tree list shown as a details ListView (one row per
 * visible node, one column per TreeListColumn).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public partial class TreeListOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }

        public bool EnableAppearanceOddRow { get; set; }

        public bool ShowButtons { get; set; } = true;

        public bool ShowColumns { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowRoot { get; set; } = true;
    }

    public partial class TreeList : Control, ISupportInitialize
    {
        private readonly ListView m_View = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this);
            Controls.Add(m_View);
            HookView();
        }

        partial void HookView();

        public TreeListColumnCollection Columns { get; private set; }

        public TreeListNodes Nodes { get; private set; }

        public object MenuManager { get; set; }

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, (object[])nodeData) { ParentNode = parentNode };
            (parentNode != null ? parentNode.Nodes : Nodes).Add(node);
            FocusFirst();
            return node;
        }

        /// <summary>
        /// BeginInit does nothing in this stub, so each change before EndInit still rebuilds the
        /// rows at once. DevExpress defers such work until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Rebuild();
        }

        /// <summary>Shows one row per visible node, with the column headers when ShowColumns is set.</summary>
        internal void Rebuild()
        {
            if (m_UpdateLock > 0)
            {
                return;
            }
            m_View.BeginUpdate();
            m_View.HeaderStyle = OptionsView.ShowColumns ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            m_View.Columns.Clear();
            // Every column gets a ListView column, including those with Visible false, in the
            // collection's order. DevExpress shows only visible columns, ordered by VisibleIndex.
            foreach (TreeListColumn column in Columns)
            {
                m_View.Columns.Add(column.Caption, column.Width > 0 ? column.Width : Math.Max(60, Width / Math.Max(1, Columns.Count) - 4),
                    column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left);
            }
            m_View.Items.Clear();
            AddRows(Nodes, 0);
            m_View.EndUpdate();
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool AllowFocus { get; set; } = true;

        public bool AllowMove { get; set; } = true;

        public bool AllowMoveToCustomizationForm { get; set; } = true;

        public bool ReadOnly { get; set; }

        public bool ShowInCustomizationForm { get; set; } = true;

        public bool AllowSort { get; set; } = true;
    }

    public partial class TreeListColumn
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public bool Visible { get; set; } = true;

        public int VisibleIndex { get; set; }

        public int Width { get; set; }

        public int AbsoluteIndex { get; internal set; }

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }

    public partial class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly TreeList m_Owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// Only AddRange numbers a column and attaches it to this list. A column added with Add
        /// keeps AbsoluteIndex 0 and no owner, so it reads the first value of each node and a
        /// change to its SortOrder does not redraw. DevExpress numbers and attaches any added
        /// column.
        /// </summary>
        public new void AddRange(IEnumerable<TreeListColumn> columns)
        {
            foreach (TreeListColumn column in columns)
            {
                column.AbsoluteIndex = Count;
                column.Owner = m_Owner;
                Add(column);
            }
            m_Owner.Rebuild();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        private readonly TreeList m_Owner;
        private readonly List<object> m_Values;
        private bool m_Visible = true;

        internal TreeListNode(TreeList owner, object[] values)
        {
            m_Owner = owner;
            m_Values = new List<object>(values ?? new object[0]);
        }

        public object Tag { get; set; }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; m_Owner.Rebuild(); }
        }

        public object GetValue(int columnIndex)
        {
            return columnIndex < m_Values.Count ? m_Values[columnIndex] : null;
        }

        public object GetValue(TreeListColumn column)
        {
            return GetValue(column.AbsoluteIndex);
        }

        public void SetValue(TreeListColumn column, object value)
        {
            while (m_Values.Count <= column.AbsoluteIndex)
            {
                m_Values.Add(null);
            }
            m_Values[column.AbsoluteIndex] = value;
            m_Owner.Rebuild();
        }
    }

    public partial class TreeListNodes : List<TreeListNode>
    {
        private readonly TreeList m_Owner;

        internal TreeListNodes(TreeList owner)
        {
            m_Owner = owner;
        }

        public new void Add(TreeListNode node)
        {
            base.Add(node);
            m_Owner.Rebuild();
        }

        public new void Remove(TreeListNode node)
        {
            base.Remove(node);
            m_Owner.Rebuild();
        }

        public new void Clear()
        {
            base.Clear();
            m_Owner.Rebuild();
        }
    }
}
