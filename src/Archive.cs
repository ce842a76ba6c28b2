/*
 * Builds a confirmation dialog that shows a message passed in by the caller and returns
 * DialogResult.OK or Cancel. The constructor creates the controls first, then sets the message and
 * the button results.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Transients
{
	public class Archive : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnArchiveOK;
		private System.Windows.Forms.Button btnArchiveCancel;
		private System.Windows.Forms.Label lblArchiveMsg;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Archive(String msg)
		{
			InitializeComponent();
			// This must follow InitializeComponent, since the label does not exist before it.
			lblArchiveMsg.Text = msg;
			// Because each button carries a DialogResult, a click ends ShowDialog with that
			// result, so the Click handlers need no code.
			btnArchiveOK.DialogResult = DialogResult.OK;
			btnArchiveCancel.DialogResult = DialogResult.Cancel;
			// Enter activates OK and Escape activates Cancel.
			AcceptButton = btnArchiveOK;
			CancelButton = btnArchiveCancel;
		}
		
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnArchiveOK = new System.Windows.Forms.Button();
			this.btnArchiveCancel = new System.Windows.Forms.Button();
			this.lblArchiveMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnArchiveOK
			// 
			this.btnArchiveOK.Location = new System.Drawing.Point(40, 64);
			this.btnArchiveOK.Name = "btnArchiveOK";
			this.btnArchiveOK.Size = new System.Drawing.Size(80, 24);
			this.btnArchiveOK.TabIndex = 0;
			this.btnArchiveOK.Text = "OK";
			this.btnArchiveOK.Click += new System.EventHandler(this.btnArchiveOK_Click);
			// 
			// btnArchiveCancel
			// 
			this.btnArchiveCancel.Location = new System.Drawing.Point(168, 64);
			this.btnArchiveCancel.Name = "btnArchiveCancel";
			this.btnArchiveCancel.Size = new System.Drawing.Size(80, 24);
			this.btnArchiveCancel.TabIndex = 1;
			this.btnArchiveCancel.Text = "Cancel";
			this.btnArchiveCancel.Click += new System.EventHandler(this.btnArchiveCancel_Click);
			// 
			// lblArchiveMsg
			// 
			this.lblArchiveMsg.Location = new System.Drawing.Point(32, 16);
			this.lblArchiveMsg.Name = "lblArchiveMsg";
			this.lblArchiveMsg.Size = new System.Drawing.Size(224, 40);
			this.lblArchiveMsg.TabIndex = 2;
			this.lblArchiveMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Archive
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 102);
			this.Controls.Add(this.lblArchiveMsg);
			this.Controls.Add(this.btnArchiveCancel);
			this.Controls.Add(this.btnArchiveOK);
			this.Name = "Archive";
			this.Text = "Archive";
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		private void btnArchiveOK_Click(object sender, System.EventArgs e)
		{
		}

		private void btnArchiveCancel_Click(object sender, System.EventArgs e)
		{
		}
	}
}
