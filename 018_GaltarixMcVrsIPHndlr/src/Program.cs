using System;
using System.Windows.Forms;

namespace Galtarix.McVrsIPHndlr
{
    /// <summary>The server process of the image-processing handler.</summary>
    public static class Program
    {
        /// <summary>The pipes of the hosts the server serves; it listens as long as the server runs.</summary>
        public static PipeManager g_PipeManager = new PipeManager();

        [STAThread]
        private static void Main()
        {
            g_PipeManager.Start();
            Application.Run();
            g_PipeManager.Stop();
        }
    }
}
