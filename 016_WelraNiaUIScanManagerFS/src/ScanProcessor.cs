/*
 * Named "BatchProcessor", this InputSequence owns a Pipe of capacity 2 whose output delegate is
 * ProcessSheet. For each sheet arriving from the pipe, ProcessSheet records it with
 * ScanPerformance and builds a new Sheet carrying the same number, front page and back page. It
 * raises NewSheetReady with that copy, then releases the original sheet's data.
 */
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Analysis;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using WelraNia.UI.ScanManagerFS.EventArguments;

namespace WelraNia.UI.ScanManagerFS
{
    internal class ScanProcessor : InputSequence
    {
        
        private const string c_BatchProcessorName = "BatchProcessor";

        /// <summary>
        /// Used both as the pipe capacity and as the initial size of the two-page list in
        /// ProcessSheet.
        /// </summary>
        private const int c_PipeCapacity = 2;
        
        #region Events
        public event EventHandler<SheetReadyEventArgs> NewSheetReady;

        private void OnNewSheetReady(Sheet sheet)
        {
            if (NewSheetReady != null)
            {
                NewSheetReady(this, new SheetReadyEventArgs(sheet));
            }
        }
        #endregion

        public Pipe Pipe { get; set; }

        internal ScanPerformance ScanPerformance { get; set; }

        public ScanProcessor(ScanPerformance scanPerformance)
        {
            Name = c_BatchProcessorName;
            ScanPerformance = scanPerformance;
            
            Pipe = new Pipe(c_PipeCapacity);
            Add(Pipe);

            ((InputOutput) Pipe).Output.Delegate = ProcessSheet;
        }

        private void ProcessSheet(Object obj)
        {           
            Sheet sheet = (Sheet) obj;
            // ScanPerformance is told about the sheet before the null check, so a null sheet is
            // also reported to it.
            ScanPerformance.NewSheet(sheet);

            if (sheet == null)
            {
                return;
            }

 		    try{
                Sheet newSheet = new Sheet();
                newSheet.Number = sheet.Number;

                // The list always gets two entries, Front then Back, even when either is null, so
                // newSheet receives both page references unchanged.
                List<Page> pages = new List<Page>(c_PipeCapacity);
                pages.Add(sheet.Front);
                pages.Add(sheet.Back);
      
                if (pages.Count > 0)
                {
                    newSheet.Front = pages[0];
                }
                if (pages.Count > 1)
                {
                    newSheet.Back = pages[1];
                }

                // Handlers run synchronously here, before the finally block calls ReleaseData on
                // the original sheet.
                OnNewSheetReady(newSheet);
            }
            finally
            {
                sheet.ReleaseData();
            }   
            
        }
    }
}
