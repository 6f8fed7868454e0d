using System;
using System.Collections.Generic;

namespace WelraNia.Common.UI.UndoRedo
{
    /// <summary>
    /// A step that can be undone and redone; its description is what the undo and redo menus show.
    /// </summary>
    public abstract class UndoableAction
    {
        public abstract string Description { get; }
    }

    /// <summary>
    /// An action that describes itself: the description is made once, on first use.
    /// </summary>
    public abstract class CompleteUndoableAction : UndoableAction
    {
        private string _description;

        public override string Description
        {
            get { return _description ?? (_description = CreateDescription()); }
        }

        protected abstract string CreateDescription();
    }

    /// <summary>
    /// The descriptions of the actions that were done, undone or redone, newest last.
    /// </summary>
    public class ActionsEventArgs : EventArgs
    {
        public List<string> Actions { get; private set; }

        public ActionsEventArgs(List<string> actions)
        {
            Actions = actions;
        }
    }

    /// <summary>
    /// Keeps the undo and redo stacks of the application. Each entry is one action, or the actions
    /// added between StartAction and EndAction; undoing an entry asks each of its actors, newest
    /// first, to undo its action, and redoing asks them again in the order they were added.
    /// </summary>
    public class UndoRedoManager
    {
        private class Entry
        {
            public Guid Guid;
            public string Description;
            public readonly List<UndoStep> Steps = new List<UndoStep>();
        }

        private static UndoRedoManager _instance;

        private readonly List<Entry> _undoStack = new List<Entry>();
        private readonly List<Entry> _redoStack = new List<Entry>();
        private Entry _openEntry;

        public event EventHandler BeginUndo;
        public event EventHandler BeginRedo;
        public event EventHandler ActionsCleared;
        public event EventHandler<ActionsEventArgs> ActionsDone;
        public event EventHandler<ActionsEventArgs> ActionsUndone;
        public event EventHandler<ActionsEventArgs> ActionsRedone;

        public static UndoRedoManager GetInstance()
        {
            return _instance ?? (_instance = new UndoRedoManager());
        }

        public bool IsUndoable
        {
            get { return _undoStack.Count > 0; }
        }

        public bool IsRedoable
        {
            get { return _redoStack.Count > 0; }
        }

        /// <summary>
        /// Opens an entry that collects every action added until EndAction with the returned Guid.
        /// </summary>
        public Guid StartAction(IUndoableManager undoActor, CompleteUndoableAction action)
        {
            _openEntry = new Entry { Guid = Guid.NewGuid(), Description = action.Description };
            return _openEntry.Guid;
        }

        public void EndAction(Guid guid, IUndoableManager undoActor, CompleteUndoableAction action)
        {
            if (_openEntry == null || _openEntry.Guid != guid)
            {
                return;
            }
            Entry entry = _openEntry;
            _openEntry = null;
            if (entry.Steps.Count > 0)
            {
                Push(entry);
            }
        }

        /// <summary>
        /// Records an action that has been done; outside StartAction/EndAction it is an entry of its own.
        /// </summary>
        public void Add(IUndoableManager undoActor, CompleteUndoableAction action)
        {
            var step = new UndoStep(undoActor, action);
            if (_openEntry != null)
            {
                _openEntry.Steps.Add(step);
                return;
            }
            var entry = new Entry { Guid = Guid.NewGuid(), Description = action.Description };
            entry.Steps.Add(step);
            Push(entry);
        }

        private void Push(Entry entry)
        {
            CleanUp(_redoStack, false);
            _undoStack.Add(entry);
            if (ActionsDone != null)
            {
                ActionsDone(this, new ActionsEventArgs(new List<string> { entry.Description }));
            }
        }

        public void Undo(int count)
        {
            if (BeginUndo != null)
            {
                BeginUndo(this, EventArgs.Empty);
            }
            var descriptions = new List<string>();
            while (count-- > 0 && _undoStack.Count > 0)
            {
                Entry entry = _undoStack[_undoStack.Count - 1];
                _undoStack.RemoveAt(_undoStack.Count - 1);
                for (int i = entry.Steps.Count - 1; i >= 0; i--)
                {
                    entry.Steps[i].UndoActor.StartUndo(entry.Steps[i].UndoAction);
                    entry.Steps[i].UndoActor.EndUndo(entry.Steps[i].UndoAction);
                }
                _redoStack.Add(entry);
                descriptions.Add(entry.Description);
            }
            if (ActionsUndone != null)
            {
                ActionsUndone(this, new ActionsEventArgs(descriptions));
            }
        }

        public void Redo(int count)
        {
            if (BeginRedo != null)
            {
                BeginRedo(this, EventArgs.Empty);
            }
            var descriptions = new List<string>();
            while (count-- > 0 && _redoStack.Count > 0)
            {
                Entry entry = _redoStack[_redoStack.Count - 1];
                _redoStack.RemoveAt(_redoStack.Count - 1);
                foreach (UndoStep step in entry.Steps)
                {
                    step.UndoActor.StartRedo(step.UndoAction);
                    step.UndoActor.EndRedo(step.UndoAction);
                }
                _undoStack.Add(entry);
                descriptions.Add(entry.Description);
            }
            if (ActionsRedone != null)
            {
                ActionsRedone(this, new ActionsEventArgs(descriptions));
            }
        }

        /// <summary>
        /// Empties both stacks; the actors clean up their done actions, then their undone ones.
        /// </summary>
        public void Clear()
        {
            _openEntry = null;
            CleanUp(_undoStack, true);
            CleanUp(_redoStack, false);
            if (ActionsCleared != null)
            {
                ActionsCleared(this, EventArgs.Empty);
            }
        }

        private static void CleanUp(List<Entry> stack, bool done)
        {
            foreach (Entry entry in stack)
            {
                foreach (UndoStep step in entry.Steps)
                {
                    step.UndoActor.StartCleanup(step.UndoAction, done);
                    step.UndoActor.EndCleanup(step.UndoAction, done);
                }
            }
            stack.Clear();
        }
    }
}
