/*
 * Event-argument types that carry a scanned or imported sheet, the scan performance object, or a
 * changed scan setting with its controller and changes. Every value is set once in the constructor
 * and can only be read afterwards.
 */
using System;
using Galtarix.Eclipse.Toolkit.Analysis;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.ScanManagerFS.Enumeration;

namespace WelraNia.UI.ScanManagerFS.EventArguments
{
    public class NewSheetAvailableEventArgs : EventArgs
    {
        public Galtarix.Eclipse.Toolkit.Pages.Sheet Sheet { get; private set; }

        public NewSheetAvailableEventArgs(Galtarix.Eclipse.Toolkit.Pages.Sheet sheet)
            : base()
        {
            Sheet = sheet;
        }
    }

    public class ScanPerformanceChangedEventArgs : EventArgs
    {
        public ScanPerformance ScanPerformance { get; private set; }

        public ScanPerformanceChangedEventArgs(ScanPerformance scanPerformance)
            : base()
        {
            ScanPerformance = scanPerformance;
        }
    }

    /// <summary>
    /// The property setters are private, so a handler can read which setting changed but cannot
    /// alter the arguments that later handlers receive.
    /// </summary>
    public class ScanSettingChangedEventArgs : EventArgs
    {
        public ScanSettingsId Id { get; private set; }
        public Controller Controller { get; private set; }
        public Changes Changes { get; private set; }
        
        public ScanSettingChangedEventArgs(Controller controller, ScanSettingsId id, Changes changes)
            : base()
        {
            Controller = controller;
            Id = id;
            Changes = changes;
        }
    }

    /// <summary>
    /// Internal, unlike the others: the scan processor and importer hand sheets to this component
    /// with it, and each sheet is wrapped again in NewSheetAvailableEventArgs for callers.
    /// </summary>
    internal class SheetReadyEventArgs : EventArgs
    {
        public Galtarix.Eclipse.Toolkit.Pages.Sheet Sheet { get; private set; }

        public SheetReadyEventArgs(Galtarix.Eclipse.Toolkit.Pages.Sheet sheet)
            : base()
        {
            Sheet = sheet;
        }
    }
}
