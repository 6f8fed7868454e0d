/*
 * Runs the UI lifetime as an ApplicationContext: it loads the OCR engine, builds the splash and
 * main forms, takes the named single-instance mutex and shows the splash. Both forms report to
 * Form_FormClosed, which counts down from two. Closing the splash shows the main form and starts a
 * one-shot 300 ms timer that brings the form forward from a timer thread via Invoke. When both
 * forms are gone, the OCR engine is uninitialized, the mutex and timer are disposed and the
 * message loop ends.
 */
using WelraNia.UI.MainForm.Forms;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using DevExpress.XtraBars.Ribbon;
using Galtarix.Vrs.Ocr;
using WelraNia.FSC.Shared;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.UI.FastScanApplication
{
    class FastScanUIAppContext : ApplicationContext
    {
        IOcrEngine m_oOcrEngine;
        OCREngineFactory m_oOcrEngineFactory;

        private Form m_oSplashForm;
        private RibbonForm m_oMainForm;
        private int m_nFormCount;
        Mutex m_oMutex;
        System.Timers.Timer m_oTimer;

        public FastScanUIAppContext(FastScanConsoleResources fastScanConsoleResources)
        {
            //Access the Ocr provider from here.
            OcrEngineLoader oEngineLoader = OcrEngineLoader.GetInstance();
            m_oOcrEngineFactory = (OCREngineFactory)oEngineLoader.GetOCREngineFactory();
            
            // With no factory, m_oOcrEngine stays null and is still passed by ref to
            // InitializeMainForm.
            if(m_oOcrEngineFactory != null)
            {
                m_oOcrEngineFactory.InitializeEngine();
                m_oOcrEngine = m_oOcrEngineFactory.GetEngine();
            }

            m_nFormCount = 0;

            //Display the splash while loading the main form
            m_oSplashForm = new WelraNia.UI.MainForm.Forms.OEMSplashScreen();
            m_oSplashForm.StartPosition = FormStartPosition.CenterScreen;
            m_oSplashForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            m_nFormCount = m_nFormCount + 1;

            m_oMainForm = new WelraNia.UI.MainForm.Forms.MainForm();
            ((WelraNia.UI.MainForm.Forms.MainForm)m_oMainForm).InitializeMainForm(ref m_oOcrEngine);
            m_oMainForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            m_nFormCount = m_nFormCount + 1;

            try
            {
                // The mutex is created initially owned under AppID, the name VerifySingleInstance
                // opens. A failure is swallowed and leaves m_oMutex null, so no mutex is held and
                // cleanup skips it.
                m_oMutex = new Mutex(true, fastScanConsoleResources.AppID);
            }
            catch
            {

            }

            // timer
            m_oTimer = new System.Timers.Timer(300);
            // A timer built with only an interval starts disabled; Form_FormClosed enables it once
            // the splash closes.
            m_oTimer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            
            // start the splash
            m_oSplashForm.TopLevel = true;
            m_oSplashForm.TopMost = true;
            m_oSplashForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            m_oSplashForm.Show();
            Thread.Sleep(500);

            // show FSC main form
            MainForm = m_oMainForm;
        }

        // The message loop ends from Form_FormClosed once both forms are gone, so the main form's
        // destruction alone does not end it.
        protected override void OnMainFormClosed(object sender, System.EventArgs e)
        {
        }

        delegate void SafeCallDelegate();


        private void BringMainFormToFront()
        {
            if (m_oMainForm != null)
            {
                // Elapsed fires on a thread-pool thread, so this method re-enters itself on the
                // main form's UI thread through Invoke.
                if (m_oMainForm.InvokeRequired)
                {
                    SafeCallDelegate d = new SafeCallDelegate(BringMainFormToFront);
                    m_oMainForm.Invoke(d, new object[] { });
                }
                else
                {
                    m_oMainForm.WindowState = (FormWindowState)FscApplicationSettings.GetInstance().WindowState;
                    
                    m_oMainForm.BringToFront();
                    m_oMainForm.Focus();
                    m_oMainForm.TopMost = false;
                }
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling the timer before the work makes it fire only once for each time the splash
            // closes.
            m_oTimer.Enabled = false;
            BringMainFormToFront();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // RibbonForm is tested first because the main form is also a Form; in the reverse
            // order, its close would be handled as the splash closing.
            if (sender is RibbonForm)
            {
                if (m_oMainForm != null)
                {
                    m_oMainForm.FormClosed -= new FormClosedEventHandler(Form_FormClosed);
                }
                m_oMainForm = null;
            }
            else if (sender is Form)
            {
                if (m_oSplashForm != null)
                {
                    m_oSplashForm.FormClosed -= new FormClosedEventHandler(Form_FormClosed);
                }
                m_oSplashForm = null;

                // If the main form was closed before the splash, nothing is shown and the count
                // reaches zero on this call.
                if (m_oMainForm != null)
                {
                    m_oMainForm.WindowState = (FormWindowState)FscApplicationSettings.GetInstance().WindowState;
                    m_oMainForm.Show();
                    m_oTimer.Enabled = true;
                }
            }

            m_nFormCount = m_nFormCount - 1;

            if (m_nFormCount == 0)
            {
                if (m_oOcrEngineFactory != null)
                {
                    m_oOcrEngineFactory.UnInitializeEngine();
                }
                if (m_oMutex != null)
                {
                    using (m_oMutex)
                    {
                    }
                    m_oMutex = null;
                }
                using (m_oTimer)
                {
                    m_oTimer.Enabled = false;
                    m_oTimer.Elapsed -= Timer_Elapsed;
                }

                ExitThread();
            }            
        }
    }

}
