/*
 * Holds the scan performance statistics as display rows and controls which of them a property grid
 * shows. Every row is created once in the constructor with an empty value, and callers fill Value
 * later. The rows split into a basic set of ten and an advanced-only set. AdvancedMode switches
 * which set the default enumerator yields and updates each row's Visible flag to match, while
 * GetAllItems yields every row in any mode. When ToolkitManager.CondorMode is true, the two
 * side-rotation rows are left out of every sequence.
 */
using System.Collections;
using System.Collections.Generic;
using WelraNia.Common.Properties;
using Galtarix.Eclipse.Toolkit;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains STA/PPC statistics
    /// </summary>
    public class DorvolinPerformanceInfo : IEnumerable<PropItem>
    {
        /// <summary>
        /// Backing field for AdvancedMode. GetEnumerator reads it through the property, so its
        /// value decides which rows this object yields.
        /// </summary>
        private bool _advancedMode;

        /// <summary>
        /// Each row has a public setter. A replacement row built by PropItem's constructors starts
        /// out visible and keeps that until AdvancedMode is assigned again, since nothing else here
        /// touches Visible.
        /// </summary>
        public PropItem SheetCount
        {
            get;
            set;
        }

        public PropItem PageCount
        {
            get;
            set;
        }

        public PropItem SheetsPerMinute
        {
            get;
            set;
        }

        public PropItem PagesPerMinute
        {
            get;
            set;
        }

        public PropItem SecondsPerSheet
        {
            get;
            set;
        }

        public PropItem SecondsPerPage
        {
            get;
            set;
        }

        public PropItem TotalTime
        {
            get;
            set;
        }

        public PropItem TotalCpuTime
        {
            get;
            set;
        }

        public PropItem PercentCPU
        {
            get;
            set;
        }

        public PropItem ProcessorCores
        {
            get;
            set;
        }

        public PropItem ServerCount
        {
            get;
            set;
        }

        public PropItem ServerTotalTime
        {
            get;
            set;
        }

        public PropItem ServerTotalCpuTime
        {
            get;
            set;
        }

        public PropItem ServerPercentCPU
        {
            get;
            set;
        }

        public PropItem ScanDPI
        {
            get;
            set;
        }

        public PropItem Sides
        {
            get;
            set;
        }

        public PropItem OutputColorMode
        {
            get;
            set;
        }

        public PropItem MasterImageColorMode
        {
            get;
            set;
        }

        public PropItem PaperSize
        {
            get;
            set;
        }

        public PropItem PaperOrientation
        {
            get;
            set;
        }

        public PropItem FrontSideRotation
        {
            get;
            set;
        }

        public PropItem BackSideRotation
        {
            get;
            set;
        }

        /// <summary>
        /// Setting the mode stores the value, makes every row the new mode enumerates visible, and
        /// in basic mode then hides the advanced-only rows. Visible has no equality check, so
        /// assigning the same mode again still runs both passes and raises VisibleChanged on each
        /// row it touches.
        /// </summary>
        public bool AdvancedMode
        {
            get { return _advancedMode; }
            set
            {
                // Stored before the loop because enumerating this object reads AdvancedMode: with
                // true the loop covers all rows, with false only the ten basic ones.
                _advancedMode = value;

                // Display all items
                foreach (PropItem item in this)
                    item.Visible = true;

                //If display mode is "Basic Performance information", advanced items are hided
                if (!value)
                {
                    // Basic mode hides twelve rows, or ten when CondorMode drops the rotation
                    // rows. In that case the rotation rows fall in neither pass and keep whatever
                    // Visible they had.
                    foreach (PropItem item in GetAdvancedItemsOnly())
                        item.Visible = false;
                }
            }
        }

        public DorvolinPerformanceInfo()
        {
            // Initialize ends by assigning AdvancedMode, so a new object starts in basic mode with
            // its advanced rows already hidden.
            Initialize();
        }

        /// <summary>
        /// The final AdvancedMode assignment must come after every row is created. The setter
        /// enumerates the rows and sets Visible on each, so a row that is still null would throw.
        /// </summary>
        private void Initialize()
        {
            // Every row gets its label from the resources, an empty value and a new GUID id from
            // PropItem's two-argument constructor.
            PageCount = new PropItem(Resources.PERFORMANCE_ITEM_PAGE_COUNT, string.Empty);
            SheetCount = new PropItem(Resources.PERFORMANCE_ITEM_SHEET_COUNT, string.Empty);
            PagesPerMinute = new PropItem(Resources.PERFORMANCE_ITEM_PAGES_PER_MINUTE, string.Empty);
            SheetsPerMinute = new PropItem(Resources.PERFORMANCE_ITEM_IMAGES_PER_MINUTE, string.Empty);
            SecondsPerPage = new PropItem(Resources.PERFORMANCE_ITEM_SECONDS_PER_PAGE, string.Empty);
            SecondsPerSheet = new PropItem(Resources.PERFORMANCE_ITEM_SECONDS_PER_IMAGE, string.Empty);
            TotalTime = new PropItem(Resources.PERFORMANCE_ITEM_ELAPSEDTIME, string.Empty);
            ScanDPI = new PropItem(Resources.PERFORMANCE_ITEM_SCANDPI, string.Empty);
            Sides = new PropItem(Resources.PERFORMANCE_ITEM_SIDES, string.Empty);
            OutputColorMode = new PropItem(Resources.PERFORMANCE_ITEM_OUTPUT_COLOR_MODE, string.Empty);
            MasterImageColorMode = new PropItem(Resources.PERFORMANCE_ITEM_MASTER_COLOR_MODE, string.Empty);
            PaperSize = new PropItem(Resources.PERFORMANCE_ITEM_PAPER_SIZE, string.Empty);
            PaperOrientation = new PropItem(Resources.PERFORMANCE_ITEM_PAPER_ORIENTATION, string.Empty);
            FrontSideRotation = new PropItem(Resources.PERFORMANCE_ITEM_ROTATE_FRONT, string.Empty);
            BackSideRotation = new PropItem(Resources.PERFORMANCE_ITEM_ROTATE_BACK, string.Empty);
            TotalCpuTime = new PropItem(Resources.PERFORMANCE_ITEM_CPUTIME, string.Empty);
            PercentCPU = new PropItem(Resources.PERFORMANCE_ITEM_PERCENT_CPU, string.Empty);
            ProcessorCores = new PropItem(Resources.PERFORMANCE_ITEM_PROCESSORS, string.Empty);
            ServerCount = new PropItem(Resources.PERFORMANCE_ITEM_VRSSERVERS, string.Empty);
            ServerTotalTime = new PropItem(Resources.PERFORMANCE_ITEM_VRSSERVERS_TOTAL_TIME, string.Empty);
            ServerTotalCpuTime = new PropItem(Resources.PERFORMANCE_ITEM_VRSSERVERS_CPUTIME, string.Empty);
            ServerPercentCPU = new PropItem(Resources.PERFORMANCE_ITEM_VRSSERVERS_PERCENT_CPU, string.Empty);

            // Hide advanced items
            AdvancedMode = false;
        }

        /// <summary>
        /// Yields only advanced mode items
        /// </summary>
        /// <returns></returns>
        private IEnumerable GetAdvancedItemsOnly()
        {
            // This lazy iterator reads ToolkitManager.CondorMode each time the sequence is walked,
            // not when the object is built. It yields exactly the rows that GetEnumerator's basic
            // branch leaves out, so the two sets together cover every row.
            yield return SecondsPerSheet;
            yield return SecondsPerPage;
            yield return MasterImageColorMode;
#pragma warning disable CS0162 // Unreachable code detected
            if (!ToolkitManager.CondorMode)
#pragma warning restore CS0162 // Unreachable code detected
            {
                yield return FrontSideRotation;
                yield return BackSideRotation;
            }
            yield return TotalCpuTime;
            yield return PercentCPU;
            yield return ProcessorCores;
            yield return ServerCount;
            yield return ServerTotalTime;
            yield return ServerTotalCpuTime;
            yield return ServerPercentCPU;
        }

        #region IEnumerable<PropItem> Members

        /// <summary>
        /// Virtual, and the non-generic enumerator delegates here too. In advanced mode it yields
        /// all 22 rows, or 20 under CondorMode, with the advanced rows interleaved among the basic
        /// ones. In basic mode it yields ten.
        /// </summary>
        public virtual IEnumerator<PropItem> GetEnumerator()
        {
            if (AdvancedMode)
            {
                yield return SheetCount;
                yield return PageCount;
                yield return SheetsPerMinute;
                yield return PagesPerMinute;
                yield return SecondsPerSheet;
                yield return SecondsPerPage;
                yield return TotalTime;
                yield return ScanDPI;
                yield return Sides;
                yield return OutputColorMode;
                yield return MasterImageColorMode;
                yield return PaperSize;
                yield return PaperOrientation;
#pragma warning disable CS0162 // Unreachable code detected
                // This uses the same CondorMode test as GetAdvancedItemsOnly and GetAllItems. The
                // three must stay in step so the visibility passes and the sequences agree.
                if (!ToolkitManager.CondorMode)
#pragma warning restore CS0162 // Unreachable code detected
                {
                    yield return FrontSideRotation;
                    yield return BackSideRotation;
                }
                yield return TotalCpuTime;
                yield return PercentCPU;
                yield return ProcessorCores;
                yield return ServerCount;
                yield return ServerTotalTime;
                yield return ServerTotalCpuTime;
                yield return ServerPercentCPU;
            }
            else
            {
                // The basic-mode order is the advanced order with the advanced-only rows removed.
                yield return SheetCount;
                yield return PageCount;
                yield return SheetsPerMinute;
                yield return PagesPerMinute;
                yield return TotalTime;
                yield return ScanDPI;
                yield return Sides;
                yield return OutputColorMode;
                yield return PaperSize;
                yield return PaperOrientation;
            }
        }

        /// <summary>
        /// Yields the same rows in the same order as GetEnumerator's advanced branch but ignores
        /// AdvancedMode, so callers can reach rows that are hidden while basic mode is on.
        /// </summary>
        public IEnumerable<PropItem> GetAllItems()
        {
            yield return SheetCount;
            yield return PageCount;
            yield return SheetsPerMinute;
            yield return PagesPerMinute;
            yield return SecondsPerSheet;
            yield return SecondsPerPage;
            yield return TotalTime;
            yield return ScanDPI;
            yield return Sides;
            yield return OutputColorMode;
            yield return MasterImageColorMode;
            yield return PaperSize;
            yield return PaperOrientation;
            #pragma warning disable CS0162 // Unreachable code detected
            if (!ToolkitManager.CondorMode)
            #pragma warning restore CS0162 // Unreachable code detected
            {
                yield return FrontSideRotation;
                yield return BackSideRotation;
            }
            yield return TotalCpuTime;
            yield return PercentCPU;
            yield return ProcessorCores;
            yield return ServerCount;
            yield return ServerTotalTime;
            yield return ServerTotalCpuTime;
            yield return ServerPercentCPU;
        }
        
        /// <summary>
        /// Routes through the virtual GetEnumerator, so a non-generic foreach sees the same
        /// mode-dependent rows as a generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
