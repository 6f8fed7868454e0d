namespace WelraNia.UI.Common.JobBaseManager
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Image utility
    /// </summary>
    public sealed class ImageUtility
    {
        // these 2 varibles reflect the initialization state of ImageUtility
        private static bool m_initialized;
        private static IntPtr m_hDC;
        public static readonly int FullThumbnailSize = 320;

        /// <summary>
        /// Delegate used to call the proper thumbnail buffer creation method
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public delegate byte[] CreateThumbnailBufferDelegate(string fileName);
        /// <summary>
        /// Delegate variable used to call the proper thumbnail buffer creation method
        /// </summary>
        public static CreateThumbnailBufferDelegate CreateThumbnailBuffer = GDICreateThumbnailBuffer;

        /// <summary>
        /// Gets whether this utility has been initialized.
        /// </summary>     
        public static bool Initialized
        {
            get { return m_initialized; }
        }

        /// <summary>
        /// Marks this utility as initialized.
        /// </summary>
        private static void Initialize()
        {
            if (!m_initialized)
            {
                m_initialized = true;
            }
        }

        public static void Close()
        {
            m_initialized = false;
        }

        /// <summary>
        /// Creates a new thumbnail from the given image file
        /// </summary>
        /// <param name="buffer">The buffer which keeps the image</param>
        /// <param name="size">The longest side's pixel size</param>
        /// <returns>An image object having the func. args. properties</returns>
        public static Bitmap IFGetThumbnail(byte[] buffer, int size)
        {
            return GetThumbnail(buffer, size);
        }

        public static Bitmap GetThumbnail(byte[] buffer, int size)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                using (Bitmap bmp = (Bitmap)System.Drawing.Image.FromStream(ms))
                {
                    Bitmap b = GetThumbnail(bmp, size);

                    return b;
                }
            }
        }

        public static Bitmap GetThumbnail(Bitmap aBitmap, int size)
        {
            if (null == aBitmap)
            {
                return null;
            }
            double ratio = size / (double)Math.Max(aBitmap.Width, aBitmap.Height);
            int thumbWidth = (int)(aBitmap.Width * ratio);
            int thumbHeight = (int)(aBitmap.Height * ratio);
            if (thumbWidth <= 0)
            {
                thumbWidth = 1;
            }
            if (thumbHeight <= 0)
            {
                thumbHeight = 1;
            }


            System.Drawing.Imaging.PixelFormat thumbFormat = aBitmap.PixelFormat;
            if ((thumbFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0)
            {
                thumbFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
            }
            Bitmap thumbnail = new Bitmap(thumbWidth, thumbHeight, thumbFormat);

            using (Graphics gr = Graphics.FromImage(thumbnail))
            {
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.DrawImage(aBitmap, 0, 0, thumbnail.Width, thumbnail.Height);
            }

            return thumbnail;
        }

        public static byte[] IFCreateThumbnailBuffer(string fileName)
        {
            byte[] buffer = null;

            if (System.IO.File.Exists(fileName))
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(fileName))
                {
                    System.Drawing.Image.GetThumbnailImageAbort del = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                    using (System.Drawing.Image thbnail = img.GetThumbnailImage(FullThumbnailSize, FullThumbnailSize, del, IntPtr.Zero))
                    {
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                        {
                            thbnail.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                            buffer = ms.ToArray();
                        }
                    }
                }
            }

            return buffer;
        }

        /// <summary>
        /// This is called when thumb nail is being built and canceled
        /// </summary>
        /// <returns>false</returns>
        public static bool ThumbnailCallback()
        {
            return false;
        }

        public static byte[] GDICreateThumbnailBuffer(string fileName)
        {
            using (Bitmap thumbnail = IFCreateThumbnail(fileName))
            {
                if (thumbnail == null)
                {
                    return null;
                }
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    thumbnail.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Produces a thumbnail of the image passed in. This can be used to create the thumbnail
        /// from the non-standard compressed images (i.e. a non-standard GIF or TIFF) but decompress and
        /// compress back to a PNG or JPEG image.
        /// </summary>
        /// <param name="fileName"> Image for which to create a thumbnail.</param>
        /// <returns>New image != to Parameter</returns>
        public static Bitmap IFCreateThumbnail(string fileName)
        {
            Bitmap returnVal = null;

            if (System.IO.File.Exists(fileName))
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(fileName))
                {
                    System.Drawing.Image.GetThumbnailImageAbort del = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                    returnVal = (Bitmap)img.GetThumbnailImage(FullThumbnailSize, FullThumbnailSize, del, IntPtr.Zero);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Loads an image from a file
        /// </summary>
        /// <param name="fileName">file to load</param>
        /// <returns>the image</returns>
        public static Image IFLoadImage(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                return System.Drawing.Image.FromFile(fileName);
            }

            return null;
        }

        private static readonly ImageDecompressor decompressor = new ImageDecompressor(500, 200);

        /// <summary>
        /// Queries the thumbnail image of whose file path is the given one.
        /// </summary>
        /// <param name="buffer">The buffer which keeps the image thumbnail</param>
        /// <param name="fileName">Image file path which is queried</param>
        /// <param name="size">Longest side's pixel size of the thumbnail to be retrieved</param>
        /// <param name="async">True if async image decompression is required</param>
        /// <returns></returns>
        public static Bitmap QueryThumbnail(byte[] buffer, string fileName, int size, bool async)
        {
            return decompressor.Query(buffer, fileName, size, async);
        }

        /// <summary>
        /// Queries the thumbnail image of whose file path is the given one.
        /// </summary>
        /// <param name="buffer">The buffer which keeps the image thumbnail</param>
        /// <param name="fileName">Image file path which is queried</param>
        /// <param name="size">Longest side's pixel size of the thumbnail to be retrieved</param>
        /// <returns></returns>
        public static Bitmap QueryThumbnail(byte[] buffer, string fileName, int size)
        {
            return decompressor.Query(buffer, fileName, size, true);
        }

        /// <summary>
        /// Clears all the thumbnails currently in the library.
        /// </summary>
        public static void ClearThumbnails()
        {
            decompressor.Clear(true);
        }

        public static void DiscardThumbnail(string fileName)
        {
            decompressor.Eject(fileName);
        }

        /// <summary>
        /// Begin a batch process. After this, all the queries produced from QueryThumbnail
        /// methods will be waiting until the batch process ended.
        /// </summary>
        public static void BeginBatchProcess()
        {
            decompressor.BeginBatchProcess();
        }

        /// <summary>
        /// End a batch process. All the pending queries will be processed now.
        /// </summary>
        public static void EndBatchProcess()
        {
            decompressor.EndBatchProcess();
        }
    }
}
