/*
 * Shows a list of action names with the newest at the top, where the pointer or the arrow keys
 * choose how many actions to take from the top. CurrentIndex drives the display: setting it
 * selects every row from 0 through that index and rewrites the bottom label. The mouse and key
 * handlers move CurrentIndex, and a mouse press or Enter raises ItemsSelected with CurrentIndex +
 * 1 as the count. Add, Remove and Empty change the rows, moving to the UI thread when needed, and
 * then raise HeightChanged and WidthChanged so the host can resize around the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WelraNia.Common.UI.UndoRedo
{
    public partial class UndoRedoMenu : XtraUserControl
    {
        public event EventHandler<UndoRedoMenuActionArgs> ItemsSelected;
        private void OnItemsSelected(int count)
        {
            if (ItemsSelected != null)
                ItemsSelected(this, new UndoRedoMenuActionArgs(count));
        }

        public event EventHandler LabelClicked;
        private void OnLabelClicked()
        {
            if (LabelClicked != null)
                LabelClicked(this, EventArgs.Empty);
        }

        public event EventHandler<UndoRedoListHeightArgs> HeightChanged;
        private void OnHeightChanged(int recomendedHeight)
        {
            if (HeightChanged != null)
                HeightChanged(this, new UndoRedoListHeightArgs(recomendedHeight));
        }

        public event EventHandler<UndoRedoListWidthArgs> WidthChanged;
        private void OnWidthChanged(int recommendedWidth)
        {
            if (WidthChanged != null)
                WidthChanged(this, new UndoRedoListWidthArgs(recommendedWidth));
        }

        public string SingleItemLabel { get; set; }
        public string MultipleItemsLabelFormat { get; set; }
        public string DefaultLabel { get; set; }

        /// <summary>
        /// Backing field for CurrentIndex; -1 means no row is highlighted.
        /// </summary>
        private int _currentIndex;
        /// <summary>
        /// True while the pointer is over a row, which stops the Enter handler from replacing that
        /// hover with row 0.
        /// </summary>
        private bool _mouseMoving;

        public int CurrentIndex
        {
            get { return _currentIndex; }
            set
            {
                // An unchanged value skips the reselection and the label rewrite, which matters
                // because MouseMove assigns this on every movement.
                if (_currentIndex == value) return;

                _currentIndex = value;
                // Rows 0 through the index are selected and every row below is cleared; with -1
                // the first loop does nothing and every row is cleared.
                for (int i = 0; i <= CurrentIndex; i++)
                    UndoRedoActionList.SetSelected(i, true);
                for (int i = CurrentIndex + 1; i < UndoRedoActionList.ItemCount; i++)
                    UndoRedoActionList.SetSelected(i, false);
                // Example: index 2 formats MultipleItemsLabelFormat with 3, index 0 shows
                // SingleItemLabel, and -1 or a null SingleItemLabel shows DefaultLabel.
                if (_currentIndex >= 0 && SingleItemLabel != null)
                    UndoRedoLabel.Text = _currentIndex > 0 ? string.Format(MultipleItemsLabelFormat, CurrentIndex + 1)
                                                            : SingleItemLabel;
                else
                    UndoRedoLabel.Text = DefaultLabel;
            }
        }

        private int RecommendedHeight
        {
            // Example: 4 rows of height 25 plus a 25-pixel label gives 4*25+25+2 = 127.
            get { return (UndoRedoActionList.ItemHeight * UndoRedoActionList.ItemCount) + UndoRedoLabel.Height + 2; }
        }
        public int ItemHeight { get { return UndoRedoActionList.ItemHeight; } }
        public bool AutoWidth { get; set; }

        public UndoRedoMenu()
        {
            // Set on the field, not the property, because the setter uses UndoRedoActionList,
            // which exists only after InitializeComponent.
            _currentIndex = -1;
            AutoWidth = true;
            InitializeComponent();
        }

        public void Add(List<string> newActions)
        {
            // A call from another thread re-posts itself to the list's UI thread and returns at
            // once, so the change happens after this call returns.
            if (UndoRedoActionList.InvokeRequired)
            {
                UndoRedoActionList.BeginInvoke(new StringListMethodInvoker(Add), newActions);
                return;
            }
            if (newActions.Count == 0) return;
            UndoRedoActionList.BeginUpdate();
            foreach (string item in newActions)
            {
                // Each item is inserted at row 0, so the last entry of newActions ends up on top;
                // the new row starts deselected.
                UndoRedoActionList.Items.Insert(0, item);
                UndoRedoActionList.SetSelected(0, false);
            }
            UndoRedoActionList.EndUpdate();
            OnHeightChanged(RecommendedHeight);
            CalcWidth();
        }

        public void Remove(int count)
        {
            if (UndoRedoActionList.InvokeRequired)
            {
                UndoRedoActionList.BeginInvoke(new IntMethodInvoker(Remove), count);
                return;
            }
            if (count == 0 || UndoRedoActionList.ItemCount == 0) return;
            UndoRedoActionList.BeginUpdate();
            // Rows are removed from the top, and removal stops when the list runs out, so a count
            // above ItemCount just empties it.
            while (count > 0 && UndoRedoActionList.ItemCount > 0)
            {
                UndoRedoActionList.Items.RemoveAt(0);
                count--;
            }
            UndoRedoActionList.EndUpdate();
            OnHeightChanged(RecommendedHeight);
            CalcWidth();
        }

        public void Empty()
        {
            if (UndoRedoActionList.InvokeRequired)
            {
                UndoRedoActionList.BeginInvoke(new MethodInvoker(Empty));
                return;
            }
            // Clearing a list that is already empty raises no resize events.
            if (UndoRedoActionList.ItemCount == 0) return;
            UndoRedoActionList.BeginUpdate();
            UndoRedoActionList.Items.Clear();
            UndoRedoActionList.EndUpdate();
            OnHeightChanged(RecommendedHeight);
            CalcWidth();
        }

        /// <summary>
        /// Reports through WidthChanged the widest row text or label text plus 18 pixels; the
        /// multi-item format is measured with ItemCount because that is the largest count the label
        /// can show.
        /// </summary>
        private void CalcWidth()
        {
            if (!AutoWidth) return;
            Graphics graphics = UndoRedoActionList.CreateGraphics();
            Graphics graphics2 = UndoRedoLabel.CreateGraphics();
            float maxWidth = graphics2.MeasureString(DefaultLabel, UndoRedoLabel.Font).Width;
            float labelWidth = graphics2.MeasureString(SingleItemLabel, UndoRedoLabel.Font).Width;
            float labelWidth2 = graphics2.MeasureString(string.Format(MultipleItemsLabelFormat,
                            UndoRedoActionList.ItemCount), UndoRedoLabel.Font).Width;
            float width = 0;
            for (int i = 0; i < UndoRedoActionList.ItemCount; i++)
            {
                float actionWidth = graphics.MeasureString(UndoRedoActionList.Items[i].ToString(), UndoRedoActionList.Font).Width;
                width = Math.Max(width, actionWidth);
            }
            width = Math.Max(width, maxWidth);
            width = Math.Max(width, labelWidth);
            width = Math.Max(width, labelWidth2);
            width += 18f;
            OnWidthChanged((int)width);
            graphics.Dispose();
            graphics2.Dispose();
        }

        #region Events

        private void UndoRedoMenu_Load(object sender, EventArgs e)
        {
            UndoRedoLabel.Text = DefaultLabel;
        }

        private void UndoRedoActionList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Down and Up wrap around: Down on the last row goes to row 0, Up on row 0
                    // goes to the last row, and from -1 Down gives row 0 while Up gives the last
                    // row.
                    CurrentIndex = CurrentIndex < UndoRedoActionList.ItemCount - 1 ? CurrentIndex + 1 : 0;
                    break;
                case Keys.Up:
                    CurrentIndex = CurrentIndex > 0 ? CurrentIndex - 1 : UndoRedoActionList.ItemCount - 1;
                    break;
                // PageUp and Home jump to the first row, PageDown and End to the last, and each of
                // them ends the hover state.
                case Keys.PageUp:
                case Keys.Home:
                    _mouseMoving = false;
                    CurrentIndex = 0;
                    break;
                case Keys.PageDown:
                case Keys.End:
                    _mouseMoving = false;
                    CurrentIndex = UndoRedoActionList.ItemCount - 1;
                    break;
                case Keys.Enter:
                    _mouseMoving = false;
                    if (CurrentIndex < 0) break;
                    // Enter gives the same count that a mouse press on the highlighted row would
                    // give.
                    if (ItemsSelected != null)
                        ItemsSelected(this, new UndoRedoMenuActionArgs(CurrentIndex + 1));
                    break;
                // Left and Right are handled here but change nothing.
                case Keys.Left:
                case Keys.Right:
                    break;
            }
        }

        private void UndoRedoActionList_MouseMove(object sender, MouseEventArgs e)
        {
            // A negative result clears the selection, and it also clears the hover flag.
            CurrentIndex = UndoRedoActionList.IndexFromPoint(e.Location);
            _mouseMoving = CurrentIndex >= 0;
        }

        private void UndoRedoActionList_MouseLeave(object sender, EventArgs e)
        {
            CurrentIndex = -1;
            _mouseMoving = false;
        }

        private void UndoRedoActionList_MouseDown(object sender, MouseEventArgs e)
        {
            // Example: pressing while the third row is highlighted raises ItemsSelected with 3,
            // which covers that row and every row above it.
            if (CurrentIndex < 0) return;
            OnItemsSelected(CurrentIndex + 1);
        }

        private void UndoRedoActionList_Enter(object sender, EventArgs e)
        {
            // When the list gains focus, it highlights the top row, unless the list is empty or a
            // hover has already set the selection.
            if (UndoRedoActionList.ItemCount <= 0 || _mouseMoving) return;
            CurrentIndex = 0;
        }

        private void UndoRedoLabel_Click(object sender, EventArgs e)
        {
            OnLabelClicked();
        }

        #endregion

        /// <summary>
        /// These typed delegates let Add and Remove pass themselves and their argument to
        /// BeginInvoke.
        /// </summary>
        private delegate void IntMethodInvoker(int aValue);
        private delegate void StringListMethodInvoker(List<string> aList);
    }
}
