using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using Microsoft.Win32;

namespace Transients
{
	/// <summary>
	/// Shows the Today message page and sends it as one HTML e-mail through the outgoing mail
	/// server of the properties.
	/// </summary>
	public class Viewer : System.Windows.Forms.Form
	{
		private const string regRoot = "Software\\VB and VBA Program Settings\\PritavikTransients\\User Properties";
		private System.Windows.Forms.Panel panel1;
		private AxSHDocVw.AxWebBrowser axViewBrowser;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnCancel;
		private String messageFile, mfilepath;
		private RegistryKey rKey;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// messagePath is the page to show and send; mainfilepath is the data folder, ending with
		/// a separator.
		/// </summary>
		public Viewer(String messagePath, String mainfilepath)
		{
			messageFile = messagePath;
			mfilepath = mainfilepath;
			rKey = Registry.CurrentUser.CreateSubKey(regRoot);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The browser control exists only after InitializeComponent.
			axViewBrowser.Navigate(messagePath);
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.axViewBrowser = new AxSHDocVw.AxWebBrowser();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axViewBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnSend);
			this.panel1.Controls.Add(this.txtTo);
			this.panel1.Controls.Add(this.lblTo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(812, 48);
			this.panel1.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(716, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSend
			// 
			this.btnSend.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSend.Location = new System.Drawing.Point(624, 12);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(80, 23);
			this.btnSend.TabIndex = 2;
			this.btnSend.Text = "Send";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// txtTo
			// 
			this.txtTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTo.Location = new System.Drawing.Point(56, 13);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(552, 22);
			this.txtTo.TabIndex = 1;
			this.txtTo.Text = "";
			// 
			// lblTo
			// 
			this.lblTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTo.Location = new System.Drawing.Point(8, 12);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(40, 23);
			this.lblTo.TabIndex = 0;
			this.lblTo.Text = "To :";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// axViewBrowser
			// 
			this.axViewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axViewBrowser.Enabled = true;
			this.axViewBrowser.Location = new System.Drawing.Point(0, 48);
			this.axViewBrowser.Size = new System.Drawing.Size(812, 763);
			this.axViewBrowser.TabIndex = 1;
			// 
			// Viewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(812, 811);
			this.Controls.Add(this.axViewBrowser);
			this.Controls.Add(this.panel1);
			this.Name = "Viewer";
			this.Text = "Today Message";
			this.Load += new System.EventHandler(this.Viewer_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axViewBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Viewer_Load(object sender, System.EventArgs e)
		{
			this.SetDesktopLocation(190,5);
			this.ActiveControl = txtTo;
		}

		/// <summary>
		/// Mails the page from the saved name and address to the To: address, with the day's
		/// name as subject. A failure warns and keeps the form; a sent message closes it.
		/// </summary>
		private void btnSend_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An unsaved port is the default that Properties shows.
				String port = (String)rKey.GetValue("port");
				if(port == null)
					port = "25";
				MailMessage message = new MailMessage(new MailAddress((String)rKey.GetValue("email"), (String)rKey.GetValue("name")), new MailAddress(txtTo.Text));
				message.Subject = System.DateTime.Today.DayOfWeek.ToString();
				message.Body = File.ReadAllText(messageFile);
				message.IsBodyHtml = true;
				SmtpClient client = new SmtpClient((String)rKey.GetValue("smtp"), Convert.ToInt32(port));
				client.Send(message);
				client.Dispose();
				message.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Problem sending the Today message:\n"+ex.Message+"\n Please check the address and the mail settings and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				System.Diagnostics.Debug.WriteLine(ex);
				return;
			}
			BarContainer.sendLinksToBlog(mfilepath, "sendLinksToday");
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
