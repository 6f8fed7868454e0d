/*
 * Carries the number of actions picked in an UndoRedoMenu, counted from the top row.
 */
using System;

namespace WelraNia.Common.UI.UndoRedo
{
    public class UndoRedoMenuActionArgs : EventArgs
    {
        public int ItemCount { get; private set; }

        public UndoRedoMenuActionArgs(int count)
        {
            ItemCount = count;
        }
    }
}
