/*
 * Shows the server's activity in a small window. A coloured panel turns green when a request
 * arrives and back to white once its response has been sent, and a log box gains one timing line
 * per response. Server creates the form only for the /show option and calls RequestReceived and
 * ResponseSent from its worker thread. Both methods move onto the UI thread with Invoke before
 * touching controls. Closing the window calls Server.Stop, which blocks until the worker has
 * finished.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VrsServer
{
	/// <summary>
	/// This form is the main form of the VRS Server application.  It contains the application log.
	/// </summary>
	internal class MainForm : Form
	{
		#region Class Members
		/// <summary>
		/// Set once in the constructor and used only to stop the server when the window closes.
		/// </summary>
		private Server m_Server;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Multiline log box that only ever grows by AppendText, one timing line per sent response.
		/// </summary>
		private System.Windows.Forms.TextBox Display;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonKill;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Waiting indicator: white when idle, green while a request is being handled.
		/// </summary>
		private System.Windows.Forms.Panel panelWaiting;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the MainForm class.
		/// </summary>
		public MainForm(Server server)
		{
			InitializeComponent();
			m_Server = server;
		}
		#endregion

		#region Business Logic
		/// <summary>
		/// Called when the VrsServer gets a request.
		/// Turns the waiting indicator on.
		/// </summary>
		/// <param name="request">The request that is received.</param>
		public void RequestReceived(Galtarix.Eclipse.Toolkit.VrsRequest request)
		{
			// If we are not on the windows message pump thread then Invoke needs to be called.
			if (this.InvokeRequired)
			{
				// Invoke is synchronous, so the worker thread waits here until the UI thread has
				// recoloured the panel; the call re-enters this method on the UI thread and takes
				// the branch below.
				this.Invoke(new RequestHandler(RequestReceived), new object[] { request });
				return;
			}

			// Stays green until ResponseSent runs, so a request that yields no response leaves the
			// panel green.
			panelWaiting.BackColor = Color.Green;
		}

		/// <summary>
		/// Called when the VrsServer has sent a response.
		/// Turns the waiting indicator off and displays the time information.
		/// </summary>
		/// <param name="response">The response that was sent.</param>
		public void ResponseSent(Galtarix.Eclipse.Toolkit.VrsResponse response)
		{
			// If we are not on the windows message pump thread then Invoke needs to be called.
			if (this.InvokeRequired)
			{
				this.Invoke(new ResponseHandler(ResponseSent), new object[] { response });
				return;
			}

			panelWaiting.BackColor = Color.White;
			// Both times arrive in seconds and are shown as whole milliseconds.
			this.Display.AppendText(String.Format(Resources.VrsServerTiming, Milliseconds(response.ElapsedTime), Milliseconds(response.CPUTime)));
		}

		private static int Milliseconds(float timeSeconds)
		{
			// Truncates toward zero: 0.2509 s becomes 250.9 and then 250 ms.
			return (int)(timeSeconds * 1000f);
		}

		/// <summary>
		/// Stops the server when the main form is closed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stop runs on the UI thread and pumps messages while it waits, so an Invoke the
			// worker has pending still completes and the worker can reach its exit.
			m_Server.Stop(); // When the main form is being closed, then the server is going down.
		}

		/// <summary>
		/// Closes the main form, which stops the server.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonKill_Click(object sender, EventArgs e)
		{
			this.Close();
		}


		#endregion

		#region Delegates
		/// <summary>
		/// Delagate to handle the case where the Request needs to be invoked.
		/// </summary>
		/// <param name="request"></param>
		private delegate void RequestHandler(Galtarix.Eclipse.Toolkit.VrsRequest request);

		/// <summary>
		/// Delegate to handle the case where the Response needs to be invoked.
		/// </summary>
		/// <param name="response"></param>
		private delegate void ResponseHandler(Galtarix.Eclipse.Toolkit.VrsResponse response);
		#endregion

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.Display = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonKill = new System.Windows.Forms.Button();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelWaiting = new System.Windows.Forms.Panel();
			this.panelButtons.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Display
			// 
			this.Display.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Display.Location = new System.Drawing.Point(0, 31);
			this.Display.Multiline = true;
			this.Display.Name = "Display";
			this.Display.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Display.Size = new System.Drawing.Size(292, 262);
			this.Display.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(59, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(162, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Log of Requests and Responses";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonKill
			// 
			this.buttonKill.Location = new System.Drawing.Point(107, 6);
			this.buttonKill.Name = "buttonKill";
			this.buttonKill.Size = new System.Drawing.Size(75, 23);
			this.buttonKill.TabIndex = 2;
			this.buttonKill.Text = "Kill";
			this.buttonKill.UseVisualStyleBackColor = true;
			this.buttonKill.Click += new System.EventHandler(this.buttonKill_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonKill);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 293);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(292, 35);
			this.panelButtons.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelWaiting);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(292, 31);
			this.panel1.TabIndex = 4;
			// 
			// panelWaiting
			// 
			this.panelWaiting.BackColor = System.Drawing.Color.White;
			this.panelWaiting.Location = new System.Drawing.Point(13, 4);
			this.panelWaiting.Name = "panelWaiting";
			this.panelWaiting.Size = new System.Drawing.Size(40, 24);
			this.panelWaiting.TabIndex = 2;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 328);
			this.Controls.Add(this.Display);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MainForm";
			this.Text = "VRS Server";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.panelButtons.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
