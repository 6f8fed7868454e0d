namespace WelraNia.Common.UI.UndoRedo
{
    public interface IUndoableManager
    {
        /// <summary>
        /// This method is called when the complete undo action started.  This gives your code a chance to do any
        /// prep-work it needs before an undo is performed.
        /// </summary>
        /// <param name="action">The complete action that is about to be performed.</param>
        void StartUndo(CompleteUndoableAction action);

        /// <summary>
        /// This method is called when the compelete undo action is about to complete. This gives your code a chance to do any
        /// prep-work it needs before the undo is performed.
        /// </summary>
        /// <param name="action">The complete action that is about to be performed.</param>
        void EndUndo(UndoableAction action);

        /// <summary>
        /// This method is called when the complete redo action started.  This gives your code a chance to do any
        /// prep-work it needs before a redo is performed.
        /// </summary>
        /// <param name="action">The complete action that is about to be performed.</param>
        void StartRedo(UndoableAction action);

        /// <summary>
        /// This method is called when the complete redo action is about to end .  This gives your code a chance to do any
        /// prep-work it needs before a redo event completes.
        /// </summary>
        /// <param name="action">The complete action that is about to be performed.</param>
        void EndRedo(CompleteUndoableAction action);

        void StartCleanup(CompleteUndoableAction action, bool done);

        void EndCleanup(UndoableAction action, bool done);
    }
}
