/*
 * Acts as a keyboard actor named ImageViewer. Every keyboard action it receives is forwarded to
 * subscribers of PerformKeyboardAction, wrapped in SIVActorKeyboardActionEventArgs.
 */
using WelraNia.UI.Common.Utilities;
using System;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    internal class SIVShortcutKeyActor : IKeyboardActor
    {
        public event EventHandler<SIVActorKeyboardActionEventArgs> PerformKeyboardAction;

        /// <summary>
        /// The event is raised only when a subscriber exists; with none, the action is dropped.
        /// </summary>
        private void OnPerformKeyboardAction(KeyboardAction action)
        {
            if (PerformKeyboardAction != null)
            {
                PerformKeyboardAction(this, new SIVActorKeyboardActionEventArgs(action));
            }
        }

        #region IKeyboardActor Members

        public string GetActorName()
        {
            return "ImageViewer";
        }

        /// <summary>
        /// Always returns true, so the action counts as handled even when no handler is subscribed.
        /// </summary>
        public bool HandleKeyboardAction(KeyboardAction action)
        {
            this.OnPerformKeyboardAction(action);
            return true;
        }

        #endregion
    }

    internal class SIVActorKeyboardActionEventArgs : EventArgs
    {
        public KeyboardAction Action { get; private set; }
        public SIVActorKeyboardActionEventArgs(KeyboardAction action)
        {
            this.Action = action;
        }

    }
}
