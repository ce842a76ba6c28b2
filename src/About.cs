/*
 * Builds a fixed, always-on-top information dialog with four text labels and an OK button. The OK
 * button's DialogResult closes the form when it is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Transients
{
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAbout1;
		private System.Windows.Forms.Label lblAbout3;
		private System.Windows.Forms.Label lblAbout2;
		private System.Windows.Forms.Button btnAboutOK;
		private System.Windows.Forms.Label lblAbout4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			// This must run first, because every label and the button stay null until it creates
			// them.
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose; the finalizer path
			// skips managed objects.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblAbout1 = new System.Windows.Forms.Label();
			this.lblAbout3 = new System.Windows.Forms.Label();
			this.lblAbout2 = new System.Windows.Forms.Label();
			this.btnAboutOK = new System.Windows.Forms.Button();
			this.lblAbout4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblAbout1
			// 
			this.lblAbout1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAbout1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAbout1.Location = new System.Drawing.Point(0, 0);
			this.lblAbout1.Name = "lblAbout1";
			this.lblAbout1.Size = new System.Drawing.Size(272, 40);
			this.lblAbout1.TabIndex = 0;
			this.lblAbout1.Text = "Transient Life " + "";
			this.lblAbout1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAbout3
			// 
			this.lblAbout3.Location = new System.Drawing.Point(0, 72);
			this.lblAbout3.Name = "lblAbout3";
			this.lblAbout3.Size = new System.Drawing.Size(280, 23);
			this.lblAbout3.TabIndex = 1;
			this.lblAbout3.Text = "(c) Jane Doe";
			this.lblAbout3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAbout2
			// 
			this.lblAbout2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAbout2.Location = new System.Drawing.Point(80, 32);
			this.lblAbout2.Name = "lblAbout2";
			this.lblAbout2.Size = new System.Drawing.Size(112, 23);
			this.lblAbout2.TabIndex = 2;
			this.lblAbout2.Text = "Version 1.0.9";
			this.lblAbout2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnAboutOK
			// 
			this.btnAboutOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAboutOK.Location = new System.Drawing.Point(116, 128);
			this.btnAboutOK.Name = "btnAboutOK";
			this.btnAboutOK.Size = new System.Drawing.Size(40, 23);
			this.btnAboutOK.TabIndex = 3;
			this.btnAboutOK.Text = "OK";
			// 
			// lblAbout4
			// 
			this.lblAbout4.Location = new System.Drawing.Point(0, 96);
			this.lblAbout4.Name = "lblAbout4";
			this.lblAbout4.Size = new System.Drawing.Size(280, 16);
			this.lblAbout4.TabIndex = 4;
			this.lblAbout4.Text = "Northfield Research Lab";
			this.lblAbout4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 166);
			this.Controls.Add(this.lblAbout4);
			this.Controls.Add(this.btnAboutOK);
			this.Controls.Add(this.lblAbout2);
			this.Controls.Add(this.lblAbout3);
			this.Controls.Add(this.lblAbout1);
			this.Name = "About";
			this.Text = "About";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
	}
}
