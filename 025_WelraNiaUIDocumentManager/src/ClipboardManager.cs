/*
 * Keeps an in-process clipboard object with a copy flag and, when that object is a non-empty list
 * of PageBase, also puts the first page's image on the Windows clipboard. GetInstance lazily
 * creates one shared instance, and CreateInstance replaces it. Set updates the stored content,
 * raises ClipboardChanged, then syncs the system clipboard. IsCut reads the system clipboard's
 * drop effect rather than the stored flag.
 */
using WelraNia.UI.Common.JobBaseManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WelraNia.UI.DocumentManager
{
    public class ClipboardManager
    {
        public event EventHandler ClipboardChanged;

        private static ClipboardManager m_singleClipBoardManager = null;
        /// <summary>
        /// True only after Set placed a page image on the system clipboard, so a later Set(null)
        /// clears the system clipboard only when this class filled it.
        /// </summary>
        private bool _bIsFirstPageCopiedFromKXP = false;

        private int _clipboardChangedCount = 0;

        public static ClipboardManager GetInstance()
        {
            if (m_singleClipBoardManager == null)
                m_singleClipBoardManager = new ClipboardManager();

            return m_singleClipBoardManager;
        }

        /// <summary>
        /// Earlier references and their ClipboardChanged subscribers keep the old instance.
        /// </summary>
        public static ClipboardManager CreateInstance()
        {
            m_singleClipBoardManager = new ClipboardManager();
            return m_singleClipBoardManager;
        }

        public bool IsFirstpageCopiedFromKXP
        {
            get
            {
                return _bIsFirstPageCopiedFromKXP;
            }
            set
            {
                _bIsFirstPageCopiedFromKXP = value;
            }
        }

        internal int ClipboardChangedCount
        {
            get
            {
                return _clipboardChangedCount;
            }
            set
            {
                _clipboardChangedCount = value;
            }
        }

        private object m_content = null;
        private bool m_isCopied = false;

        public void Set(object newContent, bool isCopied)
        {
            m_content = newContent;
            m_isCopied = isCopied;
            // Handlers run before the system clipboard is updated, so during the event Get returns
            // the new content while Clipboard still holds the old data.
            if (ClipboardChanged != null) { ClipboardChanged(this, EventArgs.Empty); }

            if (m_content == null)
            {
                if (_bIsFirstPageCopiedFromKXP)
                {
                    _bIsFirstPageCopiedFromKXP = false;
                    Clipboard.Clear();
                }
                return;
            }

            PageBase pagebase = null;
            if (m_content is List<PageBase> && ((List<PageBase>)m_content).Count > 0)
            {
                pagebase = ((List<PageBase>)m_content)[0];
            }

            // Reset before any outcome, so an empty list, a failed load or a failed copy all leave
            // it false.
            _bIsFirstPageCopiedFromKXP = false;

            if (pagebase == null)
            {
                Clipboard.Clear();
                return;
            }

            Image copiedImage;
            try
            {
                // A load exception is handled like a null image, which clears the clipboard.
                copiedImage = ImageUtility.IFLoadImage(pagebase.OutputFileName);
            }
            catch
            {
                copiedImage = null;
            }

            if (copiedImage != null)
            {
                try
                {
                    // Incremented before the attempt, so it also counts copies that throw.
                    ClipboardChangedCount += 1;
                    // Passing true keeps the data on the clipboard after the application exits.
                    Clipboard.SetDataObject(copiedImage, true);
                    _bIsFirstPageCopiedFromKXP = true;
                }
                catch { }
                finally
                {
                    copiedImage.Dispose();
                }
            }
            else
            {
                Clipboard.Clear();
            }
        }

        public object Get()
        {
            return m_content;
        }

        public bool IsCopied()
        {
            return m_isCopied;
        }

        private DragDropEffects GetCurrentDragDropEffects()
        {
            object data = Clipboard.GetData("Preferred DropEffect");
            if (data != null)
                return (DragDropEffects)(new BinaryReader((MemoryStream)data).ReadInt32());
            return DragDropEffects.None;
        }

        public bool IsCut()
        {
            return GetCurrentDragDropEffects() == DragDropEffects.Move;
        }
    }
}
