/*
 * Stand-in for the imaging toolkit's VRS engine as a VRS server process (027) calls it: VrsCmd
 * (opens the engine and its global settings bag, processes a sheet's pages into their output
 * images), VrsClassify (the page classifier), the toolkit's exception, the
 * timer that measures a sheet, and the properties of an image file. The stand-in engine applies
 * no settings: an output image is its input as it is, and the classifier knows no class.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>The licence levels a page is processed at, lowest first.</summary>
    public class ToolkitException : Exception
    {
        /// <summary>An error raised by source; the message is formatted with its arguments.</summary>
        public ToolkitException(object source, string message, object[] messageArgs)
            : base(string.Format(message, messageArgs))
        {
            Source = source == null ? null : source.GetType().FullName;
            MessageArgs = messageArgs ?? new object[0];
        }

        public object[] MessageArgs { get; private set; }
    }

    public class VrsCmd
    {
        private IntPtr m_GlobalBag = IntPtr.Zero;

        /// <summary>Names the caller and the manifest stamp it was built with; the stand-in checks neither.</summary>
        public void Init(string callerId, string manifestStamp)
        {
        }

        /// <summary>Opens the engine and its global settings bag.</summary>
        public void OpenVrs()
        {
            if (m_GlobalBag == IntPtr.Zero)
            {
                m_GlobalBag = Marshal.AllocHGlobal(IntPtr.Size);
            }
        }

        /// <summary>The handle of the global settings bag (KAS), or zero before OpenVrs.</summary>
        public IntPtr GetGlobalBag()
        {
            return m_GlobalBag;
        }

        /// <summary>Closes the engine; its bag handle is no longer valid.</summary>
        public void Term()
        {
            if (m_GlobalBag != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_GlobalBag);
                m_GlobalBag = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Writes each side's output image from its input image (a side with no input is skipped).
        /// The stand-in applies none of the settings, so the output is the input as it is. The status
        /// data holds one page element a side; fieldCount is the number of fields read (none).
        /// </summary>
        public void ProcessSheet(string vrsCmdString, string profilePath, string inputFront, string inputBack,
            string outputFront, string outputBack, string hvrsScanResultFront, string hvrsScanResultBack,
            out string responseStatusData, out int fieldCount)
        {
            var results = new StringBuilder("<VRS_results>");
            WriteOutput(inputFront, outputFront, 1, results);
            WriteOutput(inputBack, outputBack, 2, results);
            responseStatusData = results.Append("</VRS_results>").ToString();
            fieldCount = 0;
        }

        private static void WriteOutput(string input, string output, int side, StringBuilder results)
        {
            if (input == null)
            {
                return;
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(output));
            Directory.CreateDirectory(folder);
            if (!string.Equals(Path.GetFullPath(input), Path.GetFullPath(output), StringComparison.Ordinal))
            {
                File.Copy(input, output, true);
            }
            results.AppendFormat("<page id=\"{0}\"></page>", side);
        }
    }

    public class VrsClassify
    {
        /// <summary>
        /// The index of the class the image belongs to with at least the confidence threshold. The
        /// stand-in knows no classes: -1, and no class name in the status data.
        /// </summary>
        public int classify(string imageFilename, int confidenceThreshold, out string responseStatusData)
        {
            responseStatusData = string.Empty;
            return -1;
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>Elapsed and CPU time (of this process) between Start and Stop, summed until Reset, in seconds.</summary>
    public class Timer
    {
        private readonly Stopwatch m_Clock = new Stopwatch();
        private TimeSpan m_Cpu;
        private TimeSpan m_CpuAtStart;

        public float ElapsedTime
        {
            get { return (float)m_Clock.Elapsed.TotalSeconds; }
        }

        public float TotalCPUTime
        {
            get { return (float)(m_Clock.IsRunning ? m_Cpu + Cpu() - m_CpuAtStart : m_Cpu).TotalSeconds; }
        }

        public void Start()
        {
            if (!m_Clock.IsRunning)
            {
                m_CpuAtStart = Cpu();
                m_Clock.Start();
            }
        }

        public void Stop()
        {
            if (m_Clock.IsRunning)
            {
                m_Clock.Stop();
                m_Cpu += Cpu() - m_CpuAtStart;
            }
        }

        public void Reset()
        {
            m_Clock.Reset();
            m_Cpu = TimeSpan.Zero;
        }

        private static TimeSpan Cpu()
        {
            using (Process process = Process.GetCurrentProcess())
            {
                return process.TotalProcessorTime;
            }
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>The size, resolution and sample format of an image file (its first page).</summary>
    public class ImageInfo
    {
        public ImageInfo(string filename)
        {
            using (var image = System.Drawing.Image.FromFile(filename))
            {
                Width = image.Width;
                Height = image.Height;
                HorizontalDPI = (int)Math.Round(Imaging.Dpi(image));
                VerticalDPI = image.VerticalResolution > 1 ? (int)Math.Round(image.VerticalResolution) : HorizontalDPI;
                int bits = System.Drawing.Image.GetPixelFormatSize(image.PixelFormat);
                int[] tiff = TiffFile.BitsAndSamples(filename);
                bool indexed = (image.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0;
                BitsPerSample = tiff != null ? tiff[0] : indexed ? bits : 8;
                SamplesPerPixel = tiff != null ? tiff[1] : indexed ? 1 : bits / 8;
            }
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int HorizontalDPI { get; private set; }
        public int VerticalDPI { get; private set; }
        public int BitsPerSample { get; private set; }
        public int SamplesPerPixel { get; private set; }
    }
}
