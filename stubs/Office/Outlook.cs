// Stand-in for Microsoft.Office.Interop.Outlook: an application whose open inspector shows a mail or
// appointment; attachments added to the item are kept (with their file's bytes) and Save counts.
using System.IO;
using Microsoft.Office.Interop;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlAttachmentType { olByValue = 1 }

    public class Application
    {
        /// <summary>The window of the item being composed (set by the host that opens one).</summary>
        public Inspector Inspector { get; set; }

        public Inspector ActiveInspector()
        {
            return Inspector;
        }
    }

    public class Inspector
    {
        public object CurrentItem { get; set; }
    }

    public class MailItem
    {
        public string Subject { get; set; }

        public Attachments Attachments { get; } = new Attachments();

        public int Saved { get; private set; }

        public void Save()
        {
            Saved++;
        }
    }

    public class AppointmentItem : MailItem
    {
    }

    public class Attachments : OfficeCollection<Attachment>
    {
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            var attachment = new Attachment((string)Source, (string)DisplayName);
            Items.Insert(System.Math.Min((int)Position, Count + 1) - 1, attachment);
            return attachment;
        }
    }

    public class Attachment
    {
        internal Attachment(string path, string displayName)
        {
            FileName = Path.GetFileName(path);
            DisplayName = displayName;
            Content = File.ReadAllBytes(path);
        }

        public string FileName { get; private set; }

        public string DisplayName { get; private set; }

        public byte[] Content { get; private set; }

        public override string ToString()
        {
            return string.Format("attachment {0} ({1} bytes)", FileName, Content.Length);
        }
    }
}
