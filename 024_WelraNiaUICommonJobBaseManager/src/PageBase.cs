namespace WelraNia.UI.Common.JobBaseManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.Serialization;

    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Pages;
    using Image = Galtarix.Eclipse.Toolkit.Pages.Image;


    /// <summary>
    /// The blueprint for a page; every page represents a scan image of a document.
    /// </summary>
    /// <remarks>Page has two internal representations holding the actual image: a Toolkit
    /// <see cref="Galtarix.Eclipse.Toolkit.Pages.Page"/> and a
    /// <see cref="System.Drawing.Bitmap"/> object created from the
    /// <see cref="Galtarix.Eclipse.Toolkit.Pages.Page"/> object or from the actual image file.
    /// <see cref="Galtarix.Eclipse.Toolkit.Pages.Page"/> and the <see cref="System.Drawing.Bitmap"/>
    /// objects are usually kept in memory, so sometimes the size of a VRS Job may be very large.</remarks>
    public class PageBase : ISerialize, ICloneable
    {
        private int m_Number;
        private DocumentBase m_OfDocument;
        private Page m_Page;
        private bool m_Selected;
        private byte[] m_ThumbnailBuffer;
        private DateTime m_CreationDateTime = DateTime.MinValue;
        private String m_OutputFileName = string.Empty;
        private bool m_Marked;
        private string m_ScanProfile = string.Empty;
        private List<BarCodeResult> m_BarCodes = new List<BarCodeResult>();
        private int m_SheetNumber;
        #region Public properties
        /// <summary>
        /// Gets the number of a page in a document
        /// </summary>
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        /// <summary>
        /// Gets/sets the document a page is assigned to.
        /// </summary>
        public virtual DocumentBase OfDocument
        {
            get { return m_OfDocument; }
            set { m_OfDocument = value; }
        }

        /// <summary>
        /// Indicates if the page was marked by the user or not.
        /// </summary>
        public bool Marked
        {
            get { return m_Marked; }
            set { m_Marked = value; }
        }

        /// <summary>
        /// Gets or sets the Toolkit's page object.
        /// </summary>
        public Page Page
        {
            get { return m_Page; }
            set
            {
                m_Page = value;
                if (m_Page != null)
                {
                    m_Page.Tag = this;
                }
            }
        }

        /// <summary>
        /// Gets or sets a page sheet number
        /// Sheet numbers are used to differentiate between manually ("by hand") marked sheets 
        /// - they have positive sheet numbers - and imprinted sheets - they have numbers that are 
        /// equal or greater than 1000 by default in recScan.
        /// </summary>
        public int SheetNumber
        {
            get { return m_SheetNumber; }
            set { m_SheetNumber = value; }
        }
        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        public string OutputFileName
        {
            get { return m_Page == null ? m_OutputFileName : m_Page.OutputImage.Filename; }
            set { m_OutputFileName = value; }
        }

        public Size OutputImageSize
        {
            get { return m_Page.OutputImage.SizeInPixels; }
            set { m_Page.OutputImage.SizeInPixels = value; }
        }

        public Galtarix.Eclipse.Toolkit.ColorMode OutputImageColorMode
        {
            get { return m_Page.OutputImage.ColorMode; }
        }

        public ColorMode MasterImageColorMode
        {
            get { return m_Page.MasterImage.ColorMode; }
        }
        #endregion

        /// <summary>
        /// Buffer that keeps thumbnail image of the output image of this page
        /// </summary>
        public byte[] ThumbnailBuffer
        {
            get { return m_ThumbnailBuffer; }
            set { m_ThumbnailBuffer = value; }
        }
        /// <summary>
        /// Creation time of the page.
        /// </summary>
        public DateTime CreationDateTime
        {
            get { return m_CreationDateTime; }
            set { m_CreationDateTime = value; }
        }
        public string ScanProfile
        {
            get { return m_ScanProfile; }
        }

        public ReadOnlyCollection<BarCodeResult> BarCodes
        {
            get { return m_BarCodes.AsReadOnly(); }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PageBase()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document">The document which is to be the creator of this page instance.</param>
        public PageBase(DocumentBase document)
            : this()
        {
            m_OfDocument = document;
            m_CreationDateTime = DateTime.Now;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document">The document which is to be the creator of this page instance.</param>
        /// <param name="imageFilePath">A image file path which is to be the output image path.</param>
        public PageBase(DocumentBase document, string imageFilePath)
            : this(document)
        {
            OutputFileName = imageFilePath;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document">The document which is to be the creator of this page instance.</param>
        /// <param name="page">A Toolkit page object to be attached into this new instance.</param>
        public PageBase(DocumentBase document, Page page)
            : this(document)
        {
            Page = page;
        }

        #region THTBLSVSIL-166
        /// <summary>
        /// Kicks in after Page is deserialized.
        /// </summary>
        public virtual void InitAfterDeserialize(DocumentBase document, IFormatter formatter, Stream stream)
        {
            m_OfDocument = document;
        }

        /// <summary>
        /// Called before an object of this instance is serialized.
        /// </summary>
        /// <param name="formatter"></param>
        /// <param name="stream"></param>
        public virtual void SerializeThumbnail(IFormatter formatter, Stream stream)
        {
            if (m_ThumbnailBuffer == null)
            {
                m_ThumbnailBuffer = ImageUtility.CreateThumbnailBuffer(OutputFileName);
            }
            if (formatter != null && stream != null)
            {
                formatter.Serialize(stream, m_ThumbnailBuffer);
            }
        }

        public virtual void DeinitAfterSerialize()
        {
            m_OfDocument = null;
        }
        #endregion


        /// <summary>
        ///	Gets all page color modes that available for the page.
        /// </summary>
        /// <returns></returns>
        public virtual List<Galtarix.Eclipse.Toolkit.ColorMode> GetAvailableColors()
        {
            List<Galtarix.Eclipse.Toolkit.ColorMode> availableColors = new List<ColorMode>();

            if (Page == null)
            {
                return availableColors;
            }

            if (Page.MasterImage != null)
            {
                availableColors = Utils.GetAvailableColors(Page.MasterImage.ColorMode);
            }
            else
            {
                availableColors.Add(Page.OutputImage.ColorMode);
            }

            return availableColors;
        }

        /// <summary>
        /// Refreshes the thumbnail object.
        /// </summary>
        /// <remarks>
        /// This should be called after certain image operation (such as despeckling) so that
        /// the thumbnail on the <see cref="VrsThumbnail"/> control could reflect the current image state.
        /// Then the new thumbnail will be used in an event from ImagePane.OnImageRetrieval() event.
        /// </remarks>
        public virtual bool RefreshThumbnail()
        {
            m_ThumbnailBuffer = ImageUtility.CreateThumbnailBuffer(OutputFileName);
            ImageUtility.DiscardThumbnail(OutputFileName);
            return true;
        }

        public virtual void DeleteImages()
        {
            if (m_Page != null)
            {
                foreach (Image img in m_Page.Images)
                {
                    img.DeleteData();
                    img.DeleteFile();
                }
            }

            if (File.Exists(OutputFileName))
            {
                File.Delete(OutputFileName);
            }
        }

        /// <summary>
        /// Creates a thumbnail image with function arguments, from current page.
        /// </summary>
        /// <param name="thumbnailSize">Width or height of the thumbnail.</param>
        /// <returns>A thumbnail of this page.</returns>
        public virtual Bitmap GetThumbnail(int thumbnailSize)
        {
            if (m_ThumbnailBuffer == null)
            {
                m_ThumbnailBuffer = ImageUtility.CreateThumbnailBuffer(OutputFileName);
                ImageUtility.DiscardThumbnail(OutputFileName);
            }

            return ImageUtility.QueryThumbnail(m_ThumbnailBuffer, OutputFileName, thumbnailSize);
        }

        public PageBase Clone()
        {
            PageBase result = new PageBase();
            result.OfDocument = null; // why do we have to clone the OfDocument? clone document should be set as owner
            result.Number = Number;
            result.Selected = false;
            result.m_ScanProfile = m_ScanProfile;
            result.m_BarCodes = new List<BarCodeResult>(m_BarCodes);

            if (ThumbnailBuffer != null)
            {
                result.ThumbnailBuffer = (byte[])ThumbnailBuffer.Clone();
            }

            if (Page != null)
            {
                result.Page = Page.Clone();
            }

            result.CreationDateTime = DateTime.Now;
            result.SheetNumber = -SheetNumber;

            // copy the output image
            if (File.Exists(OutputFileName))
            {
                string newFileName = CreateRandomFileName(OutputFileName);
                File.Copy(OutputFileName, newFileName);
                result.OutputFileName = newFileName;
            }

            // set the page's output image
            if (result.Page != null)
            {
                result.Page.OutputImage.Copy(CreateRandomFileName(result.Page.OutputImage));
            }

            // set the page's master image
            if (result.Page != null && result.Page.MasterImage != null)
            {
                result.Page.MasterImage.Copy(CreateRandomFileName(result.Page.MasterImage));
            }

            return result;
        }

        /// <summary>
        /// Creates a random file name.
        /// </summary>
        /// <param name="theImage">An <see cref="Galtarix.Eclipse.Toolkit.Pages.Image"/> object whose
        /// directory is to be used as directory part of the random name.</param>
        /// <returns>A random name combining directory of the package of the image
        /// and a system-generated random string</returns>
        private static string CreateRandomFileName(Image theImage)
        {
            if (theImage == null)
            {
                return string.Empty;
            }

            return CreateRandomFileName(theImage.Filename);
        }

        /// <summary>
        /// Creates a random file name.
        /// </summary>
        /// <param name="theImageFilePath">An existing file name whose directory is to be
        /// used as the directory of the newly generated file name.</param>
        /// <returns>A random file name.</returns>
        private static string CreateRandomFileName(string theImageFilePath)
        {
            if (!File.Exists(theImageFilePath)) { return string.Empty; }

            return Path.Combine(Path.GetDirectoryName(theImageFilePath), Path.GetRandomFileName());
        }

        # region ISerializable Members
        public virtual int ClassVersion
        {
            get { return 1; }
        }

        public virtual void Serialize(Serializer serializer)
        {
            serializer.Write("Number", Number);
            serializer.Write("Selected", Selected);
            serializer.Write("Page", Page);
            serializer.Write("CreationDateTime", CreationDateTime);
            serializer.Write("ScanProfile", m_ScanProfile);
            serializer.WriteList<BarCodeResult>("BarCodes", m_BarCodes);
        }

        public virtual void Deserialize(Deserializer deserializer, int classVersion)
        {
            Number = deserializer.Read<int>("Number");
            Selected = deserializer.Read<bool>("Selected");
            Page = deserializer.Read<Page>("Page");
            CreationDateTime = deserializer.Read<DateTime>("CreationDateTime");
            m_ScanProfile = deserializer.Read<String>("ScanProfile");
            m_BarCodes = deserializer.ReadList<BarCodeResult>("BarCodes") ?? m_BarCodes;
        }
        # endregion
        object ICloneable.Clone()
        {
            return Clone();
        }

    }
}
