/*
 * Runs scanned sheets through a named input sequence holding one Pipe of capacity 2, whose output
 * delegate is ProcessSheet. Each sheet leaving the pipe is recorded with ScanPerformance and
 * copied into a new Sheet with the same number and pages. The copy is raised through
 * NewSheetReady, then the original's data is released.
 */
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Analysis;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using WelraNia.Common;

namespace WelraNia.UI.ScanManager {
    internal class ScanProcessor : InputSequence {

        private const string c_BatchProcessorName = "BatchProcessor";
        private const int c_PipeCapacity = 2;

        public event EventHandler<EventArguments.SheetReadyEventArgs> NewSheetReady;

        private void OnNewSheetReady (Sheet sheet) {
            if (NewSheetReady != null) NewSheetReady(
                this, new EventArguments.SheetReadyEventArgs(sheet));
        }

        public Pipe Pipe { get; set; }
        internal ScanPerformance ScanPerformance { get; set; }

        public ScanProcessor (ScanPerformance scanPerformance)
            : base () {
            Name = c_BatchProcessorName;
            ScanPerformance = scanPerformance;
            Pipe = new Pipe (c_PipeCapacity);
            base.Add (Pipe);
            Pipe.Output.Delegate = ProcessSheet;
        }

        private void ProcessSheet (object obj) {
            var sheet = (Sheet) obj;
            // ScanPerformance is told of every item, null included, before the null check.
            ScanPerformance.NewSheet (sheet);

            if (sheet == null)
                return;

            try {
                var dupSheet = new Sheet();
                dupSheet.Number = sheet.Number;
                // The list always holds two entries, which may be null, so Front and Back are both
                // assigned. The copy shares the same Page objects.
                var pages = new List<Page>(2);
                pages.Add (sheet.Front);
                pages.Add (sheet.Back);

                if (pages.Count > 0)
                    dupSheet.Front = pages[0];
                if (pages.Count > 1)
                    dupSheet.Back = pages[1];

                OnNewSheetReady(dupSheet);
            } finally {
                // Runs after all NewSheetReady handlers have returned, and also when one of them
                // throws.
                sheet.ReleaseData();
            }
        }
    }
}
