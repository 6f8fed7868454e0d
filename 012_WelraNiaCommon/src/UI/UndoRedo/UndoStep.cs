using WelraNia.Common.UI.UndoRedo;

namespace WelraNia.Common.UI.UndoRedo
{
    /// <summary>
    /// A UndoStep is an entity member of all operation that must execute in an increment command.
    /// It is store in a map list with the Guid of his UndoRedoAction. 
    /// </summary>
    internal class UndoStep
    {

        public CompleteUndoableAction UndoAction { get; private set; }
        public IUndoableManager       UndoActor  { get; private set; }


        public UndoStep(IUndoableManager undoActor, CompleteUndoableAction undoAction)
        {
            UndoActor = undoActor;
            UndoAction = undoAction;
        }

    }
    /// <summary>
    /// dummy class to use only for add multiple UndoActions in 1 UndoAction.
    /// </summary>
    internal class UndoActionPlaceHolder : CompleteUndoableAction 
    {
        readonly string _description;

        public UndoActionPlaceHolder(string strDescription)
        {
            _description = strDescription;
        }

        protected override string CreateDescription()
        {
            return _description;
        }
    }
    internal class UndoSessionManager : IUndoableManager 
    {
        public void StartUndo(CompleteUndoableAction action)
        {}

        public void EndUndo(UndoableAction action)
        {}

        public void StartRedo(UndoableAction action)
        {}

        public void EndRedo(CompleteUndoableAction action)
        {}

        public void StartCleanup(CompleteUndoableAction action, bool done)
        {}

        public void EndCleanup(UndoableAction action, bool done)
        {}
    }
}
