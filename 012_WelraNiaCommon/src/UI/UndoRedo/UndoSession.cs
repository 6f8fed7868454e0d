/*
 * Collects actor and action pairs, then on Commit passes them to the manager from
 * UndoRedoManager.GetInstance between a StartAction call and an EndAction call. The start and end
 * markers use a placeholder action that returns the session's Description, together with a manager
 * whose callbacks do nothing.
 */
using System;
using System.Collections.Generic;

namespace WelraNia.Common.UI.UndoRedo
{
    public class UndoSession
    {
        public UndoSession()
        {
            UndoStepList = new List<UndoStep>();
            Description = string.Empty;
        }

        #region Properties

        private Guid          Guid         { get; set; }
        private string        Description  { get; set; }
        private List<UndoStep> UndoStepList { get; set; }


        #endregion

        #region Methods

        public void Add(IUndoableManager undoActor, CompleteUndoableAction undoAction, bool bUseDescriptionAsSessionDescription)
        {
            UndoStepList.Add(new UndoStep(undoActor, undoAction));
            // When several Add calls pass true, the last one's description wins; when none does,
            // Description stays empty.
            if (bUseDescriptionAsSessionDescription)
            {
                Description = undoAction.Description;
            }
        }

        public void Commit()
        {
            UndoRedoManager undoManager = UndoRedoManager.GetInstance();
            // An empty session records nothing, not even the start and end markers.
            if (UndoStepList.Count > 0)
            {
                // The Guid that StartAction returns identifies the group, and EndAction closes it.
                Guid = undoManager.StartAction(new UndoSessionManager(), new UndoActionPlaceHolder(Description));
                foreach (UndoStep undoStep in UndoStepList)
                {
                    undoManager.Add(undoStep.UndoActor, undoStep.UndoAction);
                }
                undoManager.EndAction(Guid, new UndoSessionManager(), new UndoActionPlaceHolder(Description));     
            }
        }
        #endregion

    }
}
