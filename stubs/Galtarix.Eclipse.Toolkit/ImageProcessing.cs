/*
 * Stand-in for the imaging toolkit's image-processing pipeline parts as an image-processing
 * handler (018) builds them: VRS (the VRS servers' side its components share), the automatic
 * profiling steps (the binarizer writes a page's classifier image, the classifier classifies it
 * with the stand-in engine, which knows no class), the queue of sheets a handler keeps for its
 * host, and the toolkit's exception with a status code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>An error of the toolkit with its status code.</summary>
    public class KBaseException : Exception
    {
        public KBaseException(int code, string message)
            : base(message)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    /// <summary>The VRS servers' side of the process, shared by the components built on it.</summary>
    public class VRS
    {
        private static readonly VRS s_Instance = new VRS();
        private readonly List<VrsServerComponent> m_Components = new List<VrsServerComponent>();

        public static VRS Instance
        {
            get { return s_Instance; }
        }

        internal void Add(VrsServerComponent component)
        {
            lock (m_Components)
            {
                m_Components.Add(component);
            }
        }

        /// <summary>The sheets that no VRS server has taken yet go on unprocessed, with no response.</summary>
        public void CancelSheetsQueuedForProcessing()
        {
            lock (m_Components)
            {
                m_Components.ForEach(c => c.CancelQueued());
            }
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>Writes the classifier image (the master image in black and white, TIFF) of each page to be auto-profiled.</summary>
    public class AutoProfileBinarizerComponent : InputOutput
    {
        public AutoProfileBinarizerComponent(VRS vrs)
        {
            Input.Delegate = Binarize;
        }

        private void Binarize(object item)
        {
            foreach (Page page in ((Sheet)item).Pages.Where(p => p.AutoProfileStateOf == Page.AutoProfileState.ForceAutoProfile))
            {
                using (var master = new Bitmap(System.IO.Path.GetFullPath(page.MasterImage.Filename)))
                using (Bitmap bitonal = Imaging.ToColorMode(master, ColorMode.Bitonal))
                {
                    TiffFile.Write(System.IO.Path.GetFullPath(page.ClassifierImage.Filename), new[] { bitonal }, 1);
                }
            }
            Send(item);
        }
    }

    /// <summary>
    /// Classifies each page to be auto-profiled by its classifier image, at its confidence threshold,
    /// then leaves it to be processed (state start). The stand-in engine reports no score.
    /// </summary>
    public class AutoProfileClassifierComponent : InputOutput
    {
        private readonly VrsClassify m_Classify = new VrsClassify();

        public AutoProfileClassifierComponent(VRS vrs)
        {
            Input.Delegate = Classify;
        }

        private void Classify(object item)
        {
            foreach (Page page in ((Sheet)item).Pages.Where(p => p.AutoProfileStateOf == Page.AutoProfileState.ForceAutoProfile))
            {
                string statusData;
                int threshold = page.VrsCmdSettings == null ? 0 : page.VrsCmdSettings.AutoProfileConfidenceThreshold ?? 0;
                int index = m_Classify.classify(page.ClassifierImage.Filename, threshold, out statusData);
                page.ClassifierClassName = index < 0 ? null : statusData;
                page.AutoProfileStateOf = Page.AutoProfileState.start;
            }
            Send(item);
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>A sheet a host has handed in, or an error it reported, and how far it is.</summary>
    public class SheetQueueItem
    {
        public enum FrontBackState { Front, SimplexFront, DuplexFront, DuplexBack, DuplexBoth }

        /// <summary>A sheet to be processed (null: an empty item).</summary>
        public SheetQueueItem(Sheet sheet)
        {
            Sheet = sheet;
        }

        /// <summary>An error of the source; there is nothing to process.</summary>
        public SheetQueueItem(int lastSourceError)
        {
            LastSourceError = lastSourceError;
            IsProcessingComplete = true;
        }

        public Sheet Sheet { get; private set; }
        public FrontBackState Side { get; set; }
        public bool IsProcessingComplete { get; set; }
        public int LastSourceError { get; private set; }
    }

    public class SheetQueue : Queue<SheetQueueItem>
    {
        /// <summary>The first item whose sheet's front page was made from the file, or null.</summary>
        public SheetQueueItem FindByFrontInputFileName(string filename)
        {
            return this.FirstOrDefault(i => i.Sheet != null && i.Sheet.Front != null && i.Sheet.Front.MasterImage.Filename == filename);
        }
    }
}
