/*
 * Stand-in for the imaging toolkit's workflows (a sequence of steps a scanned sheet goes through,
 * and a pipe that hands sheets to a worker thread, holding at most its capacity) and for the scan
 * performance figures kept per batch of sheets.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>Where a step takes its items in: Put hands an item to the step's Delegate.</summary>
    public class Input
    {
        public Action<object> Delegate { get; set; }

        public void Put(object item)
        {
            Delegate?.Invoke(item);
        }
    }

    /// <summary>Where a step sends what it has done with an item.</summary>
    public class Output
    {
        public Action<object> Delegate { get; set; }
    }

    /// <summary>A workflow step: takes items in through Input and hands them on through Output.</summary>
    public abstract class Component
    {
        private readonly Input m_Input = new Input();
        private readonly Output m_Output = new Output();

        public string Name { get; set; }

        public Input Input
        {
            get { return m_Input; }
        }

        public Output Output
        {
            get { return m_Output; }
        }

        /// <summary>Makes the step ready for items; the stand-in's steps start with their first item.</summary>
        public virtual void Start()
        {
        }

        /// <summary>Returns once every item taken in has been handed on.</summary>
        public virtual void Flush()
        {
        }

        protected void Send(object item)
        {
            m_Output.Delegate?.Invoke(item);
        }
    }

    /// <summary>A step that hands on what it takes in.</summary>
    public abstract class InputOutput : Component
    {
    }

    /// <summary>Steps run one after another; the last one's output is the sequence's.</summary>
    public class InputSequence : InputOutput
    {
        private readonly List<Component> m_Steps = new List<Component>();

        public InputSequence()
        {
            Input.Delegate = Forward;
        }

        /// <summary>A sequence of the steps, each one's output going to the next one's input.</summary>
        public InputSequence(Component[] steps)
            : this()
        {
            foreach (Component step in steps)
            {
                Add(step);
            }
        }

        public void Add(Component step)
        {
            if (m_Steps.Count > 0)
            {
                m_Steps[m_Steps.Count - 1].Output.Delegate = step.Input.Put;
            }
            m_Steps.Add(step);
        }

        private void Forward(object item)
        {
            if (m_Steps.Count == 0)
            {
                Send(item);
                return;
            }
            m_Steps[0].Input.Put(item);
        }

        public override void Start()
        {
            m_Steps.ForEach(s => s.Start());
        }

        public override void Flush()
        {
            m_Steps.ForEach(s => s.Flush());
        }
    }

    /// <summary>Hands items, in order, to its output on a thread of its own; Input waits while it is full.</summary>
    public class Pipe : InputOutput
    {
        private readonly int m_Capacity;
        private BlockingCollection<object> m_Items;
        private Thread m_Worker;
        private int m_Busy;

        public Pipe(int capacity)
        {
            m_Capacity = capacity;
            Input.Delegate = Enqueue;
        }

        private void Enqueue(object item)
        {
            lock (this)
            {
                if (m_Worker == null)
                {
                    m_Items = new BlockingCollection<object>(new ConcurrentQueue<object>(), m_Capacity);
                    m_Worker = new Thread(Run) { IsBackground = true, Name = Name ?? "Pipe" };
                    m_Worker.Start();
                }
            }
            Interlocked.Increment(ref m_Busy);
            m_Items.Add(item ?? DBNull.Value);
        }

        public override void Flush()
        {
            while (Volatile.Read(ref m_Busy) > 0)
            {
                Thread.Sleep(5);
            }
        }

        private void Run()
        {
            foreach (object item in m_Items.GetConsumingEnumerable())
            {
                try
                {
                    Send(item == DBNull.Value ? null : item);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Pipe output failed: " + e);
                }
                finally
                {
                    Interlocked.Decrement(ref m_Busy);
                }
            }
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.Analysis
{
    /// <summary>
    /// Figures of the current batch: NewSheet counts each sheet, and a null sheet ends the batch, so
    /// the next sheet starts a new one. Times are in seconds, from the start of the first sheet's scan.
    /// </summary>
    public class ScanPerformance
    {
        private readonly Stopwatch m_Clock = new Stopwatch();
        private TimeSpan m_CpuAtStart;
        private bool m_InBatch;
        private TimeSpan m_FirstScan;

        public event EventHandler Updated;

        public int SheetCount { get; private set; }
        public int PageCount { get; private set; }
        public double TotalTime { get; private set; }
        public double TotalCpuTime { get; private set; }

        public double SheetsPerMinute { get { return TotalTime > 0 ? SheetCount * 60 / TotalTime : 0; } }
        public double PagesPerMinute { get { return TotalTime > 0 ? PageCount * 60 / TotalTime : 0; } }
        public double SecondsPerSheet { get { return SheetCount > 0 ? TotalTime / SheetCount : 0; } }
        public double SecondsPerPage { get { return PageCount > 0 ? TotalTime / PageCount : 0; } }
        public double PercentCPU { get { return TotalTime > 0 ? 100 * TotalCpuTime / (TotalTime * ProcessorCount) : 0; } }

        public static int ProcessorCount { get { return Environment.ProcessorCount; } }

        /// <summary>The stand-in runs no VRS servers, so they add no time.</summary>
        public static int VrsServerCount { get { return 0; } }
        public double ServerTotalTime { get { return 0; } }
        public double ServerTotalCpuTime { get { return 0; } }
        public double ServerPercentCPU { get { return 0; } }

        public void NewSheet(Sheet sheet)
        {
            if (sheet == null)
            {
                m_InBatch = false;
                m_Clock.Stop();
            }
            else
            {
                if (!m_InBatch)
                {
                    m_InBatch = true;
                    SheetCount = PageCount = 0;
                    m_FirstScan = sheet.ScanDuration;
                    m_CpuAtStart = Process.GetCurrentProcess().TotalProcessorTime;
                    m_Clock.Restart();
                }
                SheetCount++;
                PageCount += sheet.Pages.Count();
            }
            TotalTime = (m_Clock.Elapsed + m_FirstScan).TotalSeconds;
            TotalCpuTime = (Process.GetCurrentProcess().TotalProcessorTime - m_CpuAtStart).TotalSeconds;
            Updated?.Invoke(this, EventArgs.Empty);
        }
    }
}
