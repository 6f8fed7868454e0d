/*
 * Records one undoable change of a viewer control's value: the control's id plus its controller
 * state before and after the change, so an undo/redo stack can restore either state. The
 * description text is fixed at construction and handed back unchanged by CreateDescription.
 */
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.InteractiveViewer.Controls;
using WelraNia.Common.UI.UndoRedo;
using VRSControlGroup = WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;

namespace WelraNia.UI.InteractiveViewer
{
    class ChangeControllerValueActions : CompleteUndoableAction
    {
        private string _description;

        public VRSControlGroup.VRSControlID Id { get; private set; }

        public ControllerState OldState { get; private set; }
        public ControllerState NewState { get; private set; }

        public ChangeControllerValueActions(VRSControlGroup.VRSControlID id, ControllerState oldState, ControllerState newState, string description)
        {
            this.Id = id;
            this.OldState = oldState;
            this.NewState = newState;

            _description = description;
        }

        protected override string CreateDescription()
        {
            return _description;
        }
    }
}
