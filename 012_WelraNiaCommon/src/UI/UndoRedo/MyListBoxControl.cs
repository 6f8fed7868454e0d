using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WelraNia.Common.UI.UndoRedo
{
    /// <summary>
    /// The action list of the undo and redo menus. Keys reach the menu's KeyDown handler, which
    /// moves the selection itself, so the list does not move it a second time.
    /// </summary>
    public class MyListBoxControl : ListBoxControl
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            e.Handled = true;
        }
    }

    public class UndoRedoListHeightArgs : EventArgs
    {
        public int RecommendedHeight { get; private set; }

        public UndoRedoListHeightArgs(int recommendedHeight)
        {
            RecommendedHeight = recommendedHeight;
        }
    }

    public class UndoRedoListWidthArgs : EventArgs
    {
        public int RecommendedWidth { get; private set; }

        public UndoRedoListWidthArgs(int recommendedWidth)
        {
            RecommendedWidth = recommendedWidth;
        }
    }
}
