using System.Runtime.InteropServices;

namespace Galtarix.McVrsIPHndlr
{
    /// <summary>
    /// The image-processing handler as its acquisition host calls it. Each method returns a result
    /// code: zero for success, non-zero for failure.
    /// </summary>
    [ComVisible(true)]
    public interface IMcVrsIPHndlr
    {
        int Open(int multiCoreMode);

        int ProcessImage(bool duplex, string vrsCmdSettings, string imageFilename, bool front, int dso, bool dualsides);

        int GetImageAndResults(bool duplex,
            out string inputFrontFilename, out string inputBackFilename,
            out string outputFrontFilename, out string outputBackFilename,
            out string classifierFrontFilename, out string classifierBackFilename,
            out string classifierFrontScore, out string classifierBackScore,
            out string classifierFrontClass, out string classifierBackClass,
            out string resultsFront, out string resultsBack,
            out int resultCode);

        int ProcessError(int error);

        int DeleteAll(int timeout);

        int ResubmitAll(int timeout);

        int Close();
    }
}
