/*
 * A standard print controller that numbers the pages of each print job and reports them through
 * events. OnStartPrint resets the counter. Each OnStartPage increments it and raises StartPaging
 * with the 1-based page number before the base class starts the page. OnEndPrint raises
 * EndPrinting with the final count. Handlers run on whichever thread calls Print.
 */
using System;
using System.Drawing.Printing;

namespace WelraNia.Common
{
    public class PrintControllerWithStatusBar : StandardPrintController
    {
        public event EventHandler<PrintImageEventArgs> StartPaging;
        public event EventHandler<PrintImageEventArgs> EndPrinting;

        private int _currentPageNumber;


        private void RaiseStartPaging(int pageNumber)
        {
            if (StartPaging != null)
            {
                StartPaging(this, new PrintImageEventArgs(pageNumber));
            }
        }

        private void RaiseEndPrinting(int pageNumber)
        {
            if (EndPrinting != null)
            {
                EndPrinting(this, new PrintImageEventArgs(pageNumber));
            }
        }

        public override void OnStartPrint(PrintDocument printDoc, PrintEventArgs e)
        {
            // Reset for each job, so a reused controller starts again at page 1.
            _currentPageNumber = 0;
            base.OnStartPrint(printDoc, e);
        }

        public override System.Drawing.Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            _currentPageNumber++;
            RaiseStartPaging(_currentPageNumber);
            return base.OnStartPage(document, e);
        }

        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            // Carries the number of pages started in this job, which is 0 if none was.
            RaiseEndPrinting(_currentPageNumber);
            base.OnEndPrint(document, e);
        }
    }

    public class PrintImageEventArgs : EventArgs
    {

        public int PageNumber { get; set; }

        public PrintImageEventArgs(int pageNumber)
        {
            PageNumber = pageNumber;
        }
    }
}
