using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using WelraNia.VSC.Shared;

namespace WelraNia.UI.MainForm.Forms
{
    public partial class OEMSplashScreen : Form
    {
        private WelraNia.VSC.Shared.ScanConsoleResources m_oScanConsoleResources;
        /// <summary>
        /// No SynchronizingObject is set, so Elapsed runs on a thread-pool thread, not the UI
        /// thread.
        /// </summary>
        private System.Timers.Timer m_oTimer;
        /// <summary>
        /// Counts ticks up to 4, after which every further tick closes the form.
        /// </summary>
        private int m_nTimerCount;
        private string m_strCopyRight;
        private string m_strStatus;

        public OEMSplashScreen()
        {
            InitializeComponent();
            this.m_oScanConsoleResources = WelraNia.VSC.Shared.ScanConsoleResources.GetInstance();

            // The temporary LabelControl only lends its default font to both labels and is
            // disposed when the block ends.
            using (DevExpress.XtraEditors.LabelControl instance = new DevExpress.XtraEditors.LabelControl())
            {
                this.m_strCopyRight = this.m_oScanConsoleResources.Copyright;
                this.Copyright.Font = instance.Font;
                this.Copyright.Text = "";
                this.Copyright.ForeColor = Color.FromArgb(0x00, 0xFF, 0xFF, 0xFF);

                this.m_strStatus = Status.Text;
                this.Status.Font = instance.Font;
                this.Status.Text = "";
                this.Status.ForeColor = Color.FromArgb(0x00, 0xFF, 0xFF, 0xFF);
            }

            this.BackgroundImage = this.m_oScanConsoleResources.SplashScreenImage;

            // SplashScreenImage must not be null, or reading Size throws.
            this.Size = this.BackgroundImage.Size;
            this.Opacity = 0;
            this.TopMost = true;
            this.ShowInTaskbar = false;

            // Created but not started; Shown starts it, so the countdown begins after the fade in
            // Load.
            m_oTimer = new System.Timers.Timer(1000);
            m_oTimer.Elapsed += this.Timer_Elapsed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (m_oTimer != null)
                {
                    using (this.m_oTimer)
                    {
                        this.m_oTimer.Enabled = false;
                        this.m_oTimer.Stop();                        
                    }
                }
            }

            base.Dispose(disposing);
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ticks one to four raise the count from 0 to 4, and the fifth tick, about five
            // seconds after Shown, calls EndSplashForm.
            if (m_nTimerCount < 4)   // Seconds
            {
                m_nTimerCount += 1;
            }
            else
            {
                this.EndSplashForm();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // ORs an extra extended-style bit into the parameters used when the window handle
                // is created.
                cp.ExStyle |= 0x80;
                return cp;
            }
        }

        public void EndSplashForm()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the timer
                // thread never waits; the queued call re-enters with InvokeRequired false and
                // closes the form.
                this.BeginInvoke((System.Windows.Forms.MethodInvoker) delegate
                {
                    this.EndSplashForm();
                });

                return;
            }

            this.Close();
        }

        private delegate void SetStatusTextCallback(string text);

        public void SetStatusText(string statusText)
        {
            // InvokeRequired required compares the thread ID of the  
            // calling thread to the thread ID of the creating thread.  
            // If these threads are different, it returns true.  
            if (this.InvokeRequired)
            {
                SetStatusTextCallback setStatusCallback = new SetStatusTextCallback(this.SetStatusText);
                // Invoke blocks the caller until the UI thread has set the text.
                this.Invoke(setStatusCallback, new object[] { statusText });
            }
            else
            {
                if(this.Status != null)
                    this.Status.Text = statusText;
            }
        }

        private delegate void SetCopyRightTextCallback(string text);

        public void SetCopyRightText(string strCopyRightText)
        {
            // InvokeRequired required compares the thread ID of the  
            // calling thread to the thread ID of the creating thread.  
            // If these threads are different, it returns true.  
            if (this.InvokeRequired)
            {
                SetCopyRightTextCallback setCopyRight = new SetCopyRightTextCallback(this.SetCopyRightText);
                this.Invoke(setCopyRight, new object[] { strCopyRightText });
            }
            else
            {
                if(this.Copyright != null)
                    this.Copyright.Text = strCopyRightText;
            }
        }

        private void OEMSplashScreen_Load(object sender, EventArgs e)
        {
            this.Hide();
            this.SetStatusText(this.m_strStatus);
            this.SetCopyRightText(this.m_strCopyRight);
            Application.DoEvents();
            this.Show();

            this.Opacity = 0.0;

            // Start Window Fade
            while (this.Opacity < 1.0)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
                this.Opacity += 0.1;
            }
        }

        private void OEMSplashScreen_Shown(object sender, EventArgs e)
        {
            // Start the splash screen loading window
            this.m_oTimer.Start();
        }
    }
}
