/*
 * DoWork does nothing with its worker and always returns zero.
 */
using System.ComponentModel;

namespace WelraNia.UI.DocumentManagerFS
{
    class UnknowOutputFormatWorker
    {
        public int DoWork(BackgroundWorker worker)
        {
            return 0;
        }
    }
}
