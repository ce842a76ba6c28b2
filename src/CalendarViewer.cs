/*
 * A window that shows one archived day's page. The constructor points the browser at the given
 * file and fills the date and name labels, and the Load handler then moves the window to a fixed
 * place on the desktop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Transients
{
	/// <summary>
	/// Used for displaying a logged calendar entry
	/// </summary>
	public class CalendarViewer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private AxSHDocVw.AxWebBrowser axCalBrowser;
		private System.Windows.Forms.Label lblCalViewDate;
		private System.Windows.Forms.Label lblCalTitle;
		private System.Windows.Forms.Label lblCalName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public CalendarViewer(String sourcefile, String dateString, String name)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The browser and labels exist only after InitializeComponent, so navigation and the
			// label texts must come after that call.
			axCalBrowser.Navigate(sourcefile);
			lblCalViewDate.Text = "As logged on "+dateString;
			lblCalName.Text = name;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalendarViewer));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCalName = new System.Windows.Forms.Label();
			this.lblCalTitle = new System.Windows.Forms.Label();
			this.lblCalViewDate = new System.Windows.Forms.Label();
			this.axCalBrowser = new AxSHDocVw.AxWebBrowser();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axCalBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblCalName);
			this.panel1.Controls.Add(this.lblCalTitle);
			this.panel1.Controls.Add(this.lblCalViewDate);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(812, 72);
			this.panel1.TabIndex = 0;
			// 
			// lblCalName
			// 
			this.lblCalName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblCalName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCalName.Location = new System.Drawing.Point(652, 48);
			this.lblCalName.Name = "lblCalName";
			this.lblCalName.Size = new System.Drawing.Size(144, 16);
			this.lblCalName.TabIndex = 2;
			this.lblCalName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCalTitle
			// 
			this.lblCalTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCalTitle.Location = new System.Drawing.Point(8, 8);
			this.lblCalTitle.Name = "lblCalTitle";
			this.lblCalTitle.Size = new System.Drawing.Size(120, 24);
			this.lblCalTitle.TabIndex = 1;
			this.lblCalTitle.Text = "Transient Life";
			this.lblCalTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCalViewDate
			// 
			this.lblCalViewDate.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblCalViewDate.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCalViewDate.Location = new System.Drawing.Point(444, 8);
			this.lblCalViewDate.Name = "lblCalViewDate";
			this.lblCalViewDate.Size = new System.Drawing.Size(352, 24);
			this.lblCalViewDate.TabIndex = 0;
			this.lblCalViewDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// axCalBrowser
			// 
			this.axCalBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axCalBrowser.Enabled = true;
			this.axCalBrowser.Location = new System.Drawing.Point(0, 72);
			this.axCalBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCalBrowser.OcxState")));
			this.axCalBrowser.Size = new System.Drawing.Size(812, 739);
			this.axCalBrowser.TabIndex = 1;
			// 
			// CalendarViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(812, 811);
			this.Controls.Add(this.axCalBrowser);
			this.Controls.Add(this.panel1);
			this.Name = "CalendarViewer";
			this.Text = "CalendarViewer";
			this.Load += new System.EventHandler(this.CalendarViewer_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axCalBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Puts the window at desktop point (190, 5) once it loads, the same point that Viewer
		/// uses.
		/// </summary>
		private void CalendarViewer_Load(object sender, System.EventArgs e)
		{
			this.SetDesktopLocation(190,5);
		}
	}
}
