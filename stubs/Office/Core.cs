// Stand-in for the Office add-in interfaces (Extensibility, Microsoft.Office.Core) and stdole's
// picture: what an Office COM add-in implements and is handed. Office itself can't run here; a host
// program (stubs/OfficeHost) calls the add-in through these interfaces as Office would.
using System;
using System.Collections.Generic;

namespace Extensibility
{
    public enum ext_ConnectMode
    {
        ext_cm_AfterStartup = 0,
        ext_cm_Startup = 1,
        ext_cm_External = 2,
        ext_cm_CommandLine = 3,
        ext_cm_Solution = 4,
        ext_cm_UISetup = 5,
    }

    public enum ext_DisconnectMode
    {
        ext_dm_HostShutdown = 0,
        ext_dm_UserClosed = 1,
        ext_dm_UISetupComplete = 2,
        ext_dm_SolutionClosed = 3,
    }

    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
    }

    public enum MsoShapeType
    {
        msoPicture = 13,
        msoPlaceholder = 14,
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    public interface IRibbonUI
    {
    }

    public interface ICTPFactory
    {
    }

    public interface ICustomTaskPaneConsumer
    {
        void CTPFactoryAvailable(ICTPFactory CTPFactoryInst);
    }
}

namespace stdole
{
    public interface IPictureDisp
    {
        System.Drawing.Image Image { get; }
    }

    /// <summary>An OLE picture made from an image (what OleCreatePictureIndirect gives); it keeps its own copy.</summary>
    public class StdPicture : IPictureDisp
    {
        public StdPicture(System.Drawing.Image image)
        {
            Image = new System.Drawing.Bitmap(image);
        }

        public System.Drawing.Image Image { get; private set; }
    }
}

namespace Microsoft.Office.Interop
{
    /// <summary>A 1-based collection, as Office's are.</summary>
    public class OfficeCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> Items = new List<T>();

        public int Count
        {
            get { return Items.Count; }
        }

        [System.Runtime.CompilerServices.IndexerName("Index")]
        public T this[int index]
        {
            get { return Items[index - 1]; }
        }

        public T Item(int index)
        {
            return this[index];
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    /// <summary>A picture embedded in a document: its own copy of the file's image, as Office keeps it.</summary>
    public class EmbeddedPicture
    {
        public EmbeddedPicture(string fileName)
        {
            Name = System.IO.Path.GetFileName(fileName);
            using (var image = System.Drawing.Image.FromFile(fileName))
            {
                Image = new System.Drawing.Bitmap(image);
            }
        }

        public string Name { get; private set; }

        public System.Drawing.Image Image { get; private set; }

        public override string ToString()
        {
            return string.Format("picture {0} ({1}x{2})", Name, Image.Width, Image.Height);
        }
    }
}
