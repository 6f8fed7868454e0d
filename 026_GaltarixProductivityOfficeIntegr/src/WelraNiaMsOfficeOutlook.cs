/*
 * Adapts the shared Office host behaviour to Outlook by attaching scanned files to the item open
 * in the active inspector window. ProcessScanedImages filters the incoming paths and hands each
 * existing one to AddAttachmentToOutlookItem, which embeds the file and saves the item straight
 * away. Every Outlook COM object fetched along the way is released in a finally block. The
 * attachment helpers take their item from whichever inspector is active at the moment of the call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Galtarix.Productivity.Support;

namespace Galtarix.Productivity.Office.Integrations
{
    class WelraNiaMsOfficeOutlook : WelraNiaMsOfficeHost
    {
        /// <summary>
        /// Null when the object passed to the constructor is not an Outlook Application, because
        /// the cast uses as.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application m_oOutlookApp;

        internal WelraNiaMsOfficeOutlook(string strRibbonApplicationID, ref object oOutlookApp)
            : base(strRibbonApplicationID)
        {
            m_oOutlookApp = oOutlookApp as Microsoft.Office.Interop.Outlook.Application;
        }

        /// <summary>
        /// Null, empty and missing paths are skipped silently; the result is 0 whatever happens,
        /// and errors from attaching propagate to the caller.
        /// </summary>
        protected override int ProcessScanedImages(string[] strFiles)
        {
            foreach (string strImageFile in strFiles)
            {
                if (!String.IsNullOrEmpty(strImageFile) && System.IO.File.Exists(strImageFile))
                {
                    AddAttachmentToOutlookItem(strImageFile);
                }
            }
            return 0;
        }

        protected override string GetCustomizedFileName()
        {
            return "Untitled";
        }

        protected override string GetCustomizedFileExtension()
        {
            return "pdf";
        }

        protected override int GetAppId()
        {
            return (int)AppID.OUTLOOK;
        }
        /// <summary>
        /// Collects the attachment file names of the mail or appointment open in the active
        /// inspector; an empty list comes back when it has no current item.
        /// </summary>
        private List<string> GetOutlookAttachmentNames()
        {
            Microsoft.Office.Interop.Outlook.Inspector oInspector = null;
            Microsoft.Office.Interop.Outlook.Attachments oAttachments = null;
            List<string> result = new List<string>();
            try
            {
                oInspector = m_oOutlookApp.ActiveInspector();
                if (oInspector.CurrentItem == null)
                    return result;

                if (oInspector.CurrentItem is Microsoft.Office.Interop.Outlook.MailItem)
                {
                    oAttachments = ((Microsoft.Office.Interop.Outlook.MailItem)oInspector.CurrentItem).Attachments;
                }
                else if (oInspector.CurrentItem is Microsoft.Office.Interop.Outlook.AppointmentItem)
                {
                    oAttachments = ((Microsoft.Office.Interop.Outlook.AppointmentItem)oInspector.CurrentItem).Attachments;
                }
                // Outlook collections are 1-based, so index i+1 maps 0..Count-1 onto 1..Count.
                for (int i = 0; i < oAttachments.Count; i++)
                {
                    try
                    {
                        result.Add(oAttachments[i + 1].FileName);
                    }
                    catch
                    {
                        // For some type of attachment, the FileName property do not work
                        // Just ignore the exception
                    }
                }
            }
            finally
            {
                if (oInspector != null)
                    ReleaseComObject(oInspector);
                if (oAttachments != null)
                    ReleaseComObject(oAttachments);
            }

            return result;
        }

        private void AddAttachmentToOutlookItem(string strFilePath)
        {
            Microsoft.Office.Interop.Outlook.Inspector oInspector = null;
            Microsoft.Office.Interop.Outlook.Attachments oAttachments = null;
            // Dynamic so the same Attachments and Save calls work on any item type that exposes
            // them, not just mail items.
            dynamic oCurrentItem = null;
            try
            {
                oInspector = m_oOutlookApp.ActiveInspector();
                if (oInspector == null) return;
                oCurrentItem = oInspector.CurrentItem;

                if (oCurrentItem == null) return; // 检查对象是否有效

                object oAttachmentType = Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue;
                oAttachments = oCurrentItem.Attachments;
                // Count + 1 places the new attachment after the existing ones.
                object oPosition = oAttachments.Count + 1;
                // The display name drops the directory, e.g. C:\scan\page1.jpg becomes page1.jpg.
                String filename = System.IO.Path.GetFileName(strFilePath);
                // olByValue embeds a copy of the file in the item instead of linking to the path.
                Microsoft.Office.Interop.Outlook.Attachment oAttach = oAttachments.Add(strFilePath, oAttachmentType, oPosition, filename);
                // The item is saved after each file, so several scanned files mean several saves
                // of the same item.
                oCurrentItem.Save();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (oAttachments != null)
                    ReleaseComObject(oAttachments);
                if (oInspector != null)
                    ReleaseComObject(oInspector);
            }
        }
    }
}
