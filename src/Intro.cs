/*
 * Shows a settings form that loads the user's preferences from a per-user registry key when it
 * opens and writes them back when OK is clicked. Each text box starts with gray placeholder text.
 * Entering a box turns the text black and selects it; leaving it either copies real text into a
 * backing field or puts the placeholder back. btnOK_Click writes only backing fields that are
 * non-null, plus the current state of every check box and radio button. The password is kept out
 * of the registry: it is encrypted with ProtectedData for the current user and stored in a
 * pass.data file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Transients
{
	/// <summary>
	/// Summary description for Intro.
	/// </summary>
	public class Intro : System.Windows.Forms.Form
	{
		/// <summary>
		/// Subkey under HKEY_CURRENT_USER that holds every value this form reads and writes;
		/// Intro_Load opens it, creating it if absent.
		/// </summary>
		private const string regRoot = @"Software\VB and VBA Program Settings\PritavikTransients\User Properties";
		private System.Windows.Forms.Label lblWelcome;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblBotBorder;
		private System.Windows.Forms.Label lblSMTP;
		private System.Windows.Forms.TextBox txtSMTP;
		/// <summary>
		/// Writable handle to the regRoot subkey. It is null until Intro_Load runs, so btnOK_Click
		/// relies on the form having loaded first.
		/// </summary>
		private Microsoft.Win32.RegistryKey rKey;
		/// <summary>
		/// Pending values to save. Each stays null until a Leave handler, radio handler or combo
		/// handler sets it, and btnOK_Click skips the null ones, so an untouched field keeps its
		/// earlier registry value.
		/// </summary>
		private string name, email, blogName, blogAddr, smtp, port, textForIMMessage, username, passwrd, blogtype;
		/// <summary>
		/// Prefix joined directly to "pass.data" with no separator added, so it must end with its
		/// own path separator.
		/// </summary>
		private string mainFileDir;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.Label lblPortInstruct;
		private System.Windows.Forms.CheckBox chkHaveMSN;
		private System.Windows.Forms.GroupBox groupAddToMSN;
		private System.Windows.Forms.Label lblAddToMSN;
		private System.Windows.Forms.RadioButton radioMood;
		private System.Windows.Forms.RadioButton radioLocation;
		private System.Windows.Forms.RadioButton radioActivity;
		private System.Windows.Forms.RadioButton radioComment;
		private System.Windows.Forms.RadioButton radioNone;
		private System.Windows.Forms.GroupBox groupBlog;
		private System.Windows.Forms.TextBox txtBlogName;
		private System.Windows.Forms.TextBox txtBlogAdd;
		private System.Windows.Forms.Label lblBlogName;
		private System.Windows.Forms.Label lblBlogAdd;
		private System.Windows.Forms.Label lblBlogType;
		private System.Windows.Forms.ComboBox comboBlogType;
		private System.Windows.Forms.Label lblBlogPasswrd;
		private System.Windows.Forms.CheckBox chkBlog;
		private System.Windows.Forms.TextBox txtPasswrd;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.Label lblBlogUserName;
		private System.Windows.Forms.CheckBox chkSendLinks;
		private System.Windows.Forms.RadioButton radioSendLinksToday;
		private System.Windows.Forms.RadioButton radioSendLinksClear;
		private System.Windows.Forms.CheckBox chkClearBar;
		private System.Windows.Forms.NumericUpDown numHour;
		private System.Windows.Forms.Label lblHour;
		private System.Windows.Forms.Label lblSendEmailAs;
		private System.Windows.Forms.GroupBox groupEmail;
		private System.Windows.Forms.RadioButton radioHTML;
		private System.Windows.Forms.RadioButton radioText;
        
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Makes a label the active control, so no text box is active when the form opens.
		/// </summary>
		public Intro(string dirFilename)
		{
			InitializeComponent();
			ActiveControl = lblName;
			mainFileDir = dirFilename;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) components.Dispose();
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
            this.lblWelcome = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblBotBorder = new System.Windows.Forms.Label();
            this.lblSMTP = new System.Windows.Forms.Label();
            this.txtSMTP = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPortInstruct = new System.Windows.Forms.Label();
            this.chkHaveMSN = new System.Windows.Forms.CheckBox();
            this.groupAddToMSN = new System.Windows.Forms.GroupBox();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.radioComment = new System.Windows.Forms.RadioButton();
            this.radioActivity = new System.Windows.Forms.RadioButton();
            this.radioLocation = new System.Windows.Forms.RadioButton();
            this.radioMood = new System.Windows.Forms.RadioButton();
            this.lblAddToMSN = new System.Windows.Forms.Label();
            this.groupBlog = new System.Windows.Forms.GroupBox();
            this.radioSendLinksToday = new System.Windows.Forms.RadioButton();
            this.radioSendLinksClear = new System.Windows.Forms.RadioButton();
            this.chkSendLinks = new System.Windows.Forms.CheckBox();
            this.txtPasswrd = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblBlogPasswrd = new System.Windows.Forms.Label();
            this.lblBlogUserName = new System.Windows.Forms.Label();
            this.comboBlogType = new System.Windows.Forms.ComboBox();
            this.lblBlogType = new System.Windows.Forms.Label();
            this.txtBlogName = new System.Windows.Forms.TextBox();
            this.txtBlogAdd = new System.Windows.Forms.TextBox();
            this.lblBlogName = new System.Windows.Forms.Label();
            this.lblBlogAdd = new System.Windows.Forms.Label();
            this.chkBlog = new System.Windows.Forms.CheckBox();
            this.chkClearBar = new System.Windows.Forms.CheckBox();
            this.numHour = new System.Windows.Forms.NumericUpDown();
            this.lblHour = new System.Windows.Forms.Label();
            this.lblSendEmailAs = new System.Windows.Forms.Label();
            this.groupEmail = new System.Windows.Forms.GroupBox();
            this.radioText = new System.Windows.Forms.RadioButton();
            this.radioHTML = new System.Windows.Forms.RadioButton();
            this.groupAddToMSN.SuspendLayout();
            this.groupBlog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHour)).BeginInit();
            this.groupEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.BackColor = System.Drawing.Color.Snow;
            this.lblWelcome.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWelcome.Font = new System.Drawing.Font("Tahoma", 11F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.Location = new System.Drawing.Point(0, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(400, 48);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "Welcome to Transient Life";
            this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 696);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 30;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtName.ForeColor = System.Drawing.Color.Gray;
            this.txtName.Location = new System.Drawing.Point(112, 61);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 13);
            this.txtName.TabIndex = 2;
            this.txtName.Text = "click to enter name";
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            this.txtName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtName_MouseDown);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
            // 
            // txtEmail
            // 
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEmail.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtEmail.ForeColor = System.Drawing.Color.Gray;
            this.txtEmail.Location = new System.Drawing.Point(112, 93);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(248, 13);
            this.txtEmail.TabIndex = 4;
            this.txtEmail.Text = "click to enter e-mail address";
            this.txtEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEmail_KeyDown);
            this.txtEmail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtEmail_MouseDown);
            this.txtEmail.Leave += new System.EventHandler(this.txtEmail_Leave);
            this.txtEmail.Enter += new System.EventHandler(this.txtEmail_Enter);
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(0, 56);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(104, 23);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name :";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(0, 88);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(104, 23);
            this.lblEmail.TabIndex = 3;
            this.lblEmail.Text = "E-mail address :";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(208, 696);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblBotBorder
            // 
            this.lblBotBorder.BackColor = System.Drawing.Color.Snow;
            this.lblBotBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblBotBorder.Location = new System.Drawing.Point(0, 694);
            this.lblBotBorder.Name = "lblBotBorder";
            this.lblBotBorder.Size = new System.Drawing.Size(400, 40);
            this.lblBotBorder.TabIndex = 32;
            // 
            // lblSMTP
            // 
            this.lblSMTP.Font = new System.         Drawing.Font("Tahoma", 9.75F, System        .Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTP.Location = new System.Drawing.Point(0, 120);
            this.lblSMTP.Name = "lblSMTP";
            this.lblSMTP.Size = new System.Drawing.Size(104, 23);
            this.lblSMTP.TabIndex = 5;
            this.lblSMTP.Text = "SMTP server :";
            this.lblSMTP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSMTP
            // 
            this.txtSMTP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSMTP.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtSMTP.ForeColor = System.Drawing.Color.Gray;
            this.txtSMTP.Location = new System.Drawing.Point(112, 125);
            this.txtSMTP.Name = "txtSMTP";
            this.txtSMTP.Size = new System.Drawing.Size(256, 13);
            this.txtSMTP.TabIndex = 6;
            this.txtSMTP.Text = "click to enter the name of your outgoing mail server";
            this.txtSMTP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMTP_KeyDown);
            this.txtSMTP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtSMTP_MouseDown);
            this.txtSMTP.Leave += new System.EventHandler(this.txtSMTP_Leave);
            this.txtSMTP.Enter += new System.EventHandler(this.txtSMTP_Enter);
            // 
            // lblPort
            // 
            this.lblPort.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(40, 144);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(64, 23);
            this.lblPort.TabIndex = 7;
            this.lblPort.Text = "Port # :";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.Color.White;
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPort.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtPort.ForeColor = System.Drawing.Color.Gray;
            this.txtPort.Location = new System.Drawing.Point(112, 149);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(32, 13);
            this.txtPort.TabIndex = 8;
            this.txtPort.Text = "25";
            this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            this.txtPort.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPort_MouseDown);
            this.txtPort.Leave += new System.EventHandler(this.txtPort_Leave);
            this.txtPort.Enter += new System.EventHandler(this.txtPort_Enter);
            // 
            // lblPortInstruct
            // 
            this.lblPortInstruct.BackColor = System.Drawing.Color.Snow;
            this.lblPortInstruct.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortInstruct.ForeColor = System.Drawing.Color.Gray;
            this.lblPortInstruct.Location = new System.Drawing.Point(148, 149);
            this.lblPortInstruct.Name = "lblPortInstruct";
            this.lblPortInstruct.Size = new System.Drawing.Size(236, 25);
            this.lblPortInstruct.TabIndex = 9;
            this.lblPortInstruct.Text = "Note: Port 25 is the default.  If unsuccessful, try alternates such as 465 or 587";
            this.lblPortInstruct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkHaveMSN
            // 
            this.chkHaveMSN.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHaveMSN.Location = new System.Drawing.Point(16, 192);
            this.chkHaveMSN.Name = "chkHaveMSN";
            this.chkHaveMSN.Size = new System.Drawing.Size(214, 24);
            this.chkHaveMSN.TabIndex = 10;
            this.chkHaveMSN.Text = "I have an MSN Messenger client";
            this.chkHaveMSN.CheckedChanged += new System.EventHandler(this.chkHaveMSN_CheckedChanged);
            // 
            // groupAddToMSN
            // 
            this.groupAddToMSN.Controls.Add(this.radioNone);
            this.groupAddToMSN.Controls.Add(this.radioComment);
            this.groupAddToMSN.Controls.Add(this.radioActivity);
            this.groupAddToMSN.Controls.Add(this.radioLocation);
            this.groupAddToMSN.Controls.Add(this.radioMood);
            this.groupAddToMSN.Controls.Add(this.lblAddToMSN);
            this.groupAddToMSN.Location = new System.Drawing.Point(16, 216);
            this.groupAddToMSN.Name = "groupAddToMSN";
            this.groupAddToMSN.Size = new System.Drawing.Size(368, 112);
            this.groupAddToMSN.TabIndex = 11;
            this.groupAddToMSN.TabStop = false;
            // 
            // radioNone
            // 
            this.radioNone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioNone.Location = new System.Drawing.Point(136, 80);
            this.radioNone.Name = "radioNone";
            this.radioNone.Size = new System.Drawing.Size(64, 24);
            this.radioNone.TabIndex = 17;
            this.radioNone.Text = "None";
            this.radioNone.CheckedChanged += new System.EventHandler(this.radioNone_CheckedChanged);
            // 
            // radioComment
            // 
            this.radioComment.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioComment.Location = new System.Drawing.Point(272, 48);
            this.radioComment.Name = "radioComment";
            this.radioComment.Size = new System.Drawing.Size(80, 24);
            this.radioComment.TabIndex = 16;
            this.radioComment.Text = "Comment";
            this.radioComment.CheckedChanged += new System.EventHandler(this.radioComment_CheckedChanged);
            // 
            // radioActivity
            // 
            this.radioActivity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioActivity.Location = new System.Drawing.Point(184, 48);
            this.radioActivity.Name = "radioActivity";
            this.radioActivity.Size = new System.Drawing.Size(72, 24);
            this.radioActivity.TabIndex = 15;
            this.radioActivity.Text = "Activity";
            this.radioActivity.CheckedChanged += new System.EventHandler(this.radioActivity_CheckedChanged);
            // 
            // radioLocation
            // 
            this.radioLocation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioLocation.Location = new System.Drawing.Point(96, 48);
            this.radioLocation.Name = "radioLocation";
            this.radioLocation.Size = new System.Drawing.Size(72, 24);
            this.radioLocation.TabIndex = 14;
            this.radioLocation.Text = "Location";
            this.radioLocation.CheckedChanged += new System.EventHandler(this.radioLocation_CheckedChanged);
            // 
            // radioMood
            // 
            this.radioMood.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioMood.Location = new System.Drawing.Point(16, 48);
            this.radioMood.Name = "radioMood";
            this.radioMood.Size = new System.Drawing.Size(64, 24);
            this.radioMood.TabIndex = 13;
            this.radioMood.Text = "Mood";
            this.radioMood.CheckedChanged += new System.EventHandler(this.radioMood_CheckedChanged);
            // 
            // lblAddToMSN
            // 
            this.lblAddToMSN.Font = new System         .Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddToMSN.Location = new System.Drawing.Point(16, 16);
            this.lblAddToMSN.Name = "lblAddToMSN";
            this.lblAddToMSN.Size = new System.Drawing.Size(328, 24);
            this.lblAddToMSN.TabIndex = 12;
            this.lblAddToMSN.Text = "Display in Personal Message space of MSN Messenger:";
            // 
            // groupBlog
            // 
            this.groupBlog.Controls.Add(this.radioSendLinksToday);
            this.groupBlog.Controls.Add(this.radioSendLinksClear);
            this.groupBlog.Controls.Add(this.chkSendLinks);
            this.groupBlog.Controls.Add(this.txtPasswrd);
            this.groupBlog.Controls.Add(this.txtUsername);
            this.groupBlog.Controls.Add(this.lblBlogPasswrd);
            this.groupBlog.Controls.Add(this.lblBlogUserName);
            this.groupBlog.Controls.Add(this.comboBlogType);
            this.groupBlog.Controls.Add(this.lblBlogType);
            this.groupBlog.Controls.Add(this.txtBlogName);
            this.groupBlog.Controls.Add(this.txtBlogAdd);
            this.groupBlog.Controls.Add(this.lblBlogName);
            this.groupBlog.Controls.Add(this.lblBlogAdd);
            this.groupBlog.Location = new System.Drawing.Point(16, 368);
            this.groupBlog.Name = "groupBlog";
            this.groupBlog.Size = new System.Drawing.Size(368, 272);
            this.groupBlog.TabIndex = 19;
            this.groupBlog.TabStop = false;
            // 
            // radioSendLinksToday
            // 
            this.radioSendLinksToday.Enabled = false;
            this.radioSendLinksToday.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.radioSendLinksToday.Location = new System.Drawing.Point(32, 240);
            this.radioSendLinksToday.Name = "radioSendLinksToday";
            this.radioSendLinksToday.Size = new System.Drawing.Size(240, 24);
            this.radioSendLinksToday.TabIndex = 32;
            this.radioSendLinksToday.Text = "when first Today message sent";
            // 
            // radioSendLinksClear
            // 
            this.radioSendLinksClear.Enabled = false;
            this.radioSendLinksClear.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.radioSendLinksClear.Location = new System.Drawing.Point(32, 216);
            this.radioSendLinksClear.Name = "radioSendLinksClear";
            this.radioSendLinksClear.Size = new System.Drawing.Size(240, 24);
            this.radioSendLinksClear.TabIndex = 31;
            this.radioSendLinksClear.Text = "when bar clears for day end";
            // 
            // chkSendLinks
            // 
            this.chkSendLinks.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkSendLinks.Location = new System.Drawing.Point(8, 192);
            this.chkSendLinks.Name = "chkSendLinks";
            this.chkSendLinks.Size = new System.Drawing.Size(336, 24);
            this.chkSendLinks.TabIndex = 30;
            this.chkSendLinks.Text = "Send Today\'s links to my blog as entry";
            this.chkSendLinks.CheckedChanged += new System.EventHandler(this.chkSendLinks_CheckedChanged);
            // 
            // txtPasswrd
            // 
            this.txtPasswrd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPasswrd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswrd.ForeColor = System.Drawing.Color.Gray;
            this.txtPasswrd.Location = new System.Drawing.Point(104, 157);
            this.txtPasswrd.Name = "txtPasswrd";
            this.txtPasswrd.PasswordChar = '*';
            this.txtPasswrd.Size = new System.Drawing.Size(256, 14);
            this.txtPasswrd.TabIndex = 29;
            this.txtPasswrd.Text = "password";
            this.txtPasswrd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPasswrd_KeyDown);
            this.txtPasswrd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPasswrd_MouseDown);
            this.txtPasswrd.Leave += new System.EventHandler(this.txtPasswrd_Leave);
            this.txtPasswrd.Enter += new System.EventHandler(this.txtPasswrd_Enter);
            // 
            // txtUsername
            // 
            this.txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUsername.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsername.ForeColor = System.Drawing.Color.Gray;
            this.txtUsername.Location = new System.Drawing.Point(104, 125);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(256, 14);
            this.txtUsername.TabIndex = 27;
            this.txtUsername.Text = "click to enter username";
            this.txtUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUsername_KeyDown);
            this.txtUsername.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtUsername_MouseDown);
            this.txtUsername.Leave += new System.EventHandler(this.txtUsername_Leave);
            this.txtUsername.Enter += new System.EventHandler(this.txtUsername_Enter);
            // 
            // lblBlogPasswrd
            // 
            this.lblBlogPasswrd.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlogPasswrd.Location = new System.Drawing.Point(24, 152);
            this.lblBlogPasswrd.Name = "lblBlogPasswrd";
            this.lblBlogPasswrd.Size = new System.Drawing.Size(72, 23);
            this.lblBlogPasswrd.TabIndex = 28;
            this.lblBlogPasswrd.Text = "Password :";
            this.lblBlogPasswrd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBlogUserName
            // 
            this.lblBlogUserName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlogUserName.Location = new System.Drawing.Point(16, 120);
            this.lblBlogUserName.Name = "lblBlogUserName";
            this.lblBlogUserName.Size = new System.Drawing.Size(80, 23);
            this.lblBlogUserName.TabIndex = 26;
            this.lblBlogUserName.Text = "Username :";
            this.lblBlogUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBlogType
            // 
            this.comboBlogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBlogType.Items.AddRange(new object[] {
            "Blogger (default)",
            "TypePad (not yet implemented)",
            "MoveableType (not yet implemented)"});
            this.comboBlogType.Location = new System.Drawing.Point(104, 24);
            this.comboBlogType.Name = "comboBlogType";
            this.comboBlogType.Size = new System.Drawing.Size(121, 21);
            this.comboBlogType.TabIndex = 21;
            this.comboBlogType.SelectedIndexChanged += new System.EventHandler(this.comboBlogType_SelectedIndexChanged);
            // 
            // lblBlogType
            // 
            this.lblBlogType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlogType.Location = new System.Drawing.Point(24, 24);
            this.lblBlogType.Name = "lblBlogType";
            this.lblBlogType.Size = new System.Drawing.Size(72, 23);
            this.lblBlogType.TabIndex = 20;
            this.lblBlogType.Text = "Blog Type :";
            this.lblBlogType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBlogName
            // 
            this.txtBlogName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlogName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBlogName.ForeColor = System.Drawing.Color.Gray;
            this.txtBlogName.Location = new System.Drawing.Point(104, 61);
            this.txtBlogName.Name = "txtBlogName";
            this.txtBlogName.Size = new System.Drawing.Size(256, 13);
            this.txtBlogName.TabIndex = 23;
            this.txtBlogName.Text = "click to enter the name of your blog";
            this.txtBlogName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBlogName_KeyDown);
            this.txtBlogName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtBlogName_MouseDown);
            this.txtBlogName.Leave += new System.EventHandler(this.txtBlogName_Leave);
            this.txtBlogName.Enter += new System.EventHandler(this.txtBlogName_Enter);
            // 
            // txtBlogAdd
            // 
            this.txtBlogAdd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlogAdd.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBlogAdd.ForeColor = System.Drawing.Color.Gray;
            this.txtBlogAdd.Location = new System.Drawing.Point(104, 93);
            this.txtBlogAdd.Name = "txtBlogAdd";
            this.txtBlogAdd.Size = new System.Drawing.Size(256, 13);
            this.txtBlogAdd.TabIndex = 25;
            this.txtBlogAdd.Text = "click to enter the web (http://) address of your blog";
            this.txtBlogAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBlogAdd_KeyDown);
            this.txtBlogAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtBlogAdd_MouseDown);
            this.txtBlogAdd.Leave += new System.EventHandler(this.txtBlogAdd_Leave);
            this.txtBlogAdd.Enter += new System.EventHandler(this.txtBlogAdd_Enter);
            // 
            // lblBlogName
            // 
            this.lblBlogName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlogName.Location = new System.Drawing.Point(16, 56);
            this.lblBlogName.Name = "lblBlogName";
            this.lblBlogName.Size = new System.Drawing.Size(80, 23);
            this.lblBlogName.TabIndex = 22;
            this.lblBlogName.Text = "Blog name :";
            this.lblBlogName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBlogAdd
            // 
            this.lblBlogAdd.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlogAdd.Location = new System.Drawing.Point(4, 88);
            this.lblBlogAdd.Name = "lblBlogAdd";
            this.lblBlogAdd.Size = new System.Drawing.Size(92, 23);
            this.lblBlogAdd.TabIndex = 24;
            this.lblBlogAdd.Text = "Blog address :";
            this.lblBlogAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkBlog
            // 
            this.chkBlog.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBlog.Location = new System.Drawing.Point(16, 344);
            this.chkBlog.Name = "chkBlog";
            this.chkBlog.Size = new System.Drawing.Size(376, 24);
            this.chkBlog.TabIndex = 18;
            this.chkBlog.Text = "I have a Blog";
            this.chkBlog.CheckedChanged += new System.EventHandler(this.chkBlog_CheckedChanged);
            // 
            // chkClearBar
            // 
            this.chkClearBar.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkClearBar.Location = new System.Drawing.Point(16, 656);
            this.chkClearBar.Name = "chkClearBar";
            this.chkClearBar.Size = new System.Drawing.Size(184, 24);
            this.chkClearBar.TabIndex = 33;
            this.chkClearBar.Text = "Clear bar automatically at";
            this.chkClearBar.CheckedChanged += new System.EventHandler(this.chkClearBar_CheckedChanged);
            // 
            // numHour
            // 
            this.numHour.Location = new System.Drawing.Point(192, 656);
            this.numHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numHour.Name = "numHour";
            this.numHour.Size = new System.Drawing.Size(32, 20);
            this.numHour.TabIndex = 34;
            // 
            // lblHour
            // 
            this.lblHour.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblHour.Location = new System.Drawing.Point(224, 656);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(32, 23);
            this.lblHour.TabIndex = 35;
            this.lblHour.Text = ":00";
            // 
            // lblSendEmailAs
            // 
            this.lblSendEmailAs.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblSendEmailAs.Location = new System.Drawing.Point(0, 712);
            this.lblSendEmailAs.Name = "lblSendEmailAs";
            this.lblSendEmailAs.Size = new System.Drawing.Size(88, 23);
            this.lblSendEmailAs.TabIndex = 36;
            this.lblSendEmailAs.Text = "Send email as ";
            this.lblSendEmailAs.Visible = false;
            // 
            // groupEmail
            // 
            this.groupEmail.BackColor = System.Drawing.Color.White;
            this.groupEmail.Controls.Add(this.radioText);
            this.groupEmail.Controls.Add(this.radioHTML);
            this.groupEmail.Location = new System.Drawing.Point(0, 720);
            this.groupEmail.Name = "groupEmail";
            this.groupEmail.Size = new System.Drawing.Size(368, 48);
            this.groupEmail.TabIndex = 37;
            this.groupEmail.TabStop = false;
            this.groupEmail.Visible = false;
            // 
            // radioText
            // 
            this.radioText.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.radioText.Location = new System.Drawing.Point(80, 16);
            this.radioText.Name = "radioText";
            this.radioText.Size = new System.Drawing.Size(168, 24);
            this.radioText.TabIndex = 1;
            this.radioText.Text = "text (native email client)";
            // 
            // radioHTML
            // 
            this.radioHTML.Checked = true;
            this.radioHTML.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.radioHTML.Location = new System.Drawing.Point(8, 16);
            this.radioHTML.Name = "radioHTML";
            this.radioHTML.Size = new System.Drawing.Size(64, 24);
            this.radioHTML.TabIndex = 0;
            this.radioHTML.TabStop = true;
            this.radioHTML.Text = "HTML";
            // 
            // Intro
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 734);
            this.Controls.Add(this.lblSendEmailAs);
            this.Controls.Add(this.groupEmail);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.numHour);
            this.Controls.Add(this.chkClearBar);
            this.Controls.Add(this.chkBlog);
            this.Controls.Add(this.groupBlog);
            this.Controls.Add(this.groupAddToMSN);
            this.Controls.Add(this.chkHaveMSN);
            this.Controls.Add(this.lblPortInstruct);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtSMTP);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblSMTP);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblBotBorder);
            this.Name = "Intro";
            this.Text = "Properties";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Intro_Load);
            this.groupAddToMSN.ResumeLayout(false);
            this.groupBlog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numHour)).EndInit();
            this.groupEmail.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		#endregion

		#region Name
		private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    // Enter moves the active control to the next field's label. Leaving the box raises
		    // Leave, which commits the typed name.
		    if (e.KeyCode == Keys.Enter) ActiveControl = lblEmail;
		}
		private void txtName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Selecting all on click lets the first keystroke replace the placeholder.
			txtName.SelectAll();
		}
		private void txtName_Enter(object sender, System.EventArgs e)
		{
			txtName.SelectAll();
			// Black marks the text as real input rather than the gray placeholder.
			txtName.ForeColor = Color.Black;
		}
		private void txtName_Leave(object sender, System.EventArgs e)
		{
			// Text counts as input only if it is neither empty nor the placeholder. Otherwise the
			// placeholder comes back and name keeps its previous value. For example, clearing a
			// loaded name and tabbing away leaves name null, so OK does not change the stored
			// name.
			if (txtName.Text != "" && txtName.Text != "click to enter name") name = txtName.Text;
			else {
				txtName.ForeColor = Color.Gray;
				txtName.Text = "click to enter name";
			}
		}
		#endregion
		
		#region Email Address
		private void txtEmail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Enter) ActiveControl = lblSMTP;
		}
		private void txtEmail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtEmail.SelectAll();
		}
		private void txtEmail_Enter(object sender, System.EventArgs e)
		{
			txtEmail.SelectAll();
			txtEmail.ForeColor = Color.Black; 
		}
		private void txtEmail_Leave(object sender, System.EventArgs e)
		{
			// Follows the same commit-or-restore rule as txtName_Leave, with the e-mail
			// placeholder.
			if (txtEmail.Text != "" && txtEmail.Text != "click to enter e-mail address") email = txtEmail.Text;
			else{
				txtEmail.ForeColor = Color.Gray;
				txtEmail.Text = "click to enter e-mail address";
			}

		}
		#endregion
		
		#region SMTP Server
		private void txtSMTP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Enter) ActiveControl = lblPort;
		}
		private void txtSMTP_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtSMTP.SelectAll();
		}
		private void txtSMTP_Enter(object sender, System.EventArgs e)
		{
			txtSMTP.SelectAll();
			txtSMTP.ForeColor = Color.Black;
		}
		private void txtSMTP_Leave(object sender, System.EventArgs e)
		{
			// Follows the same commit-or-restore rule, with the mail-server placeholder.
			if (txtSMTP.Text != "" && txtSMTP.Text != "click to enter the name of your outgoing mail server") smtp = txtSMTP.Text;
			else{
				txtSMTP.ForeColor = Color.Gray;
				txtSMTP.Text = "click to enter the name of your outgoing mail server";
			}
		
		}
		#endregion
		
		#region Port #
		private void txtPort_Enter(object sender, System.EventArgs e)
		{
			txtPort.SelectAll();
			txtPort.ForeColor = Color.Black;
		}
		private void txtPort_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Enter) ActiveControl = chkHaveMSN;
		}
		private void txtPort_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtPort.SelectAll();
		}
		private void txtPort_Leave(object sender, System.EventArgs e)
		{
			// The placeholder here is "25", which is also a valid value, so only an empty box
			// counts as no input. Leaving the box with "25" stores "25". Emptying it shows "25"
			// again but does not set port.
			if (txtPort.Text != "") port = txtPort.Text;
			else{
				txtPort.ForeColor = Color.Gray;
				txtPort.Text = "25";
			}
		}
		#endregion

		#region Blog
		#region blog name
		private void txtBlogName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Enter) ActiveControl = lblBlogAdd;
		}
		private void txtBlogName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtBlogName.SelectAll();
		}
		private void txtBlogName_Enter(object sender, System.EventArgs e)
		{
			txtBlogName.SelectAll();
			txtBlogName.ForeColor = Color.Black;
		}
		private void txtBlogName_Leave(object sender, System.EventArgs e)
		{
			// Follows the same commit-or-restore rule, with the blog-name placeholder.
			if (txtBlogName.Text != "" && txtBlogName.Text != "click to enter the name of your blog") blogName = txtBlogName.Text;
			else{
				txtBlogName.ForeColor = Color.Gray;
				txtBlogName.Text = "click to enter the name of your blog";
			}
		}
		#endregion
		#region blog address
		private void txtBlogAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Enter) ActiveControl = lblBlogUserName;
		}
		private void txtBlogAdd_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtBlogAdd.SelectAll();
		}
		private void txtBlogAdd_Enter(object sender, System.EventArgs e)
		{
			txtBlogAdd.SelectAll();
			txtBlogAdd.ForeColor = Color.Black;
		}
		private void txtBlogAdd_Leave(object sender, System.EventArgs e)
		{
			// Follows the same commit-or-restore rule, with the blog-address placeholder.
			if (txtBlogAdd.Text != "" && txtBlogAdd.Text != "click to enter the web (http://) address of your blog") blogAddr = txtBlogAdd.Text;
			else{
				txtBlogAdd.ForeColor = Color.Gray;
				txtBlogAdd.Text = "click to enter the web (http://) address of your blog";
			}
		}
		#endregion
		#region username
		private void txtUsername_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Enter) ActiveControl = lblBlogPasswrd;
		}
		private void txtUsername_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtUsername.SelectAll();
		}
		private void txtUsername_Enter(object sender, System.EventArgs e)
		{
			txtUsername.SelectAll();
			txtUsername.ForeColor = Color.Black;
		}
		private void txtUsername_Leave(object sender, System.EventArgs e)
		{
			// Follows the same commit-or-restore rule, with the username placeholder.
			if (txtUsername.Text != "" && txtUsername.Text != "click to enter username") username = txtUsername.Text;
			else
			{
				txtUsername.ForeColor = Color.Gray;
				txtUsername.Text = "click to enter username";
			}
		}
		#endregion
		#region password
		private void txtPasswrd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    // Enter on the last field moves to the OK button. Leaving the box still commits the
		    // password first.
		    if (e.KeyCode == Keys.Enter) ActiveControl = btnOK;
		}
		private void txtPasswrd_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			txtPasswrd.SelectAll();
		}
		private void txtPasswrd_Enter(object sender, System.EventArgs e)
		{
			txtPasswrd.SelectAll();
			txtPasswrd.ForeColor = Color.Black;
		}
		private void txtPasswrd_Leave(object sender, System.EventArgs e)
		{
			// Because the placeholder is "password", a password spelled exactly that way is
			// treated as not entered. A password restored by Intro_Load sets only the box text, so
			// passwrd stays null until this handler runs.
			if (txtPasswrd.Text != "" && txtPasswrd.Text != "password") passwrd = txtPasswrd.Text;
			else
			{
				txtPasswrd.ForeColor = Color.Gray;
				txtPasswrd.Text = "password";
			}
		}
		#endregion
		#endregion
		#region OK and Cancel
		/// <summary>
		/// The "true"/"false" values written here are lowercase strings that Intro_Load compares
		/// with Equals. The button's DialogResult of OK closes a modally shown form after this
		/// handler returns.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Records that the form has been confirmed at least once.
			rKey.SetValue("accessed", "true");
			if (name != null) rKey.SetValue("name", name);
			if (email != null) rKey.SetValue("email", email);
			if (smtp != null) rKey.SetValue("smtp", smtp);
			if (port != null) rKey.SetValue("port", port);
			if (blogName != null) rKey.SetValue("blogName", blogName);
			if (blogAddr != null) rKey.SetValue("blogAddress", blogAddr);
			if (username != null) rKey.SetValue("blogUsername", username);
			if (textForIMMessage != null) rKey.SetValue("pushToIM", textForIMMessage);
			if (blogtype != null) rKey.SetValue("blogType", blogtype);
			
			if (chkHaveMSN.Checked) rKey.SetValue("haveMSN", "true");
			else if (!chkHaveMSN.Checked) rKey.SetValue("haveMSN", "false");
			
			if (chkBlog.Checked) rKey.SetValue("haveBlog", "true");
			else if (!chkBlog.Checked) rKey.SetValue("haveBlog", "false");
			
			#region password?
			// The password file is written only if the password box was left with new text during
			// this session.
			if (passwrd != null)
			{
				string fileNameRoot = mainFileDir + "pass.data";
				// FileMode.Create truncates an existing file, so it ends up holding only this
				// entry. CreateNew is used when no file exists yet. Both branches write the same
				// bytes.
				if (File.Exists(fileNameRoot))
				{
					FileStream toPassFile = new FileStream(fileNameRoot, FileMode.Create, FileAccess.Write);
					BinaryWriter sb = new BinaryWriter(toPassFile);
					// The password goes through UTF-8 bytes, then ProtectedData.Protect with
					// CurrentUser scope, then Base64 text. BinaryWriter.Write(string) adds a
					// length prefix, which BinaryReader.ReadString in Intro_Load reads back.
					sb.Write(Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(passwrd), null, DataProtectionScope.CurrentUser)));
					sb.Close();
					toPassFile.Close();
				}
				else
				{
					FileStream toPassFile = new FileStream(fileNameRoot, FileMode.CreateNew, FileAccess.Write);
					BinaryWriter sb = new BinaryWriter(toPassFile);
					sb.Write(Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(passwrd), null, DataProtectionScope.CurrentUser)));
					sb.Close();
					toPassFile.Close();
				}
			}
			#endregion
			
			#region blog entry
			if (chkSendLinks.Checked) rKey.SetValue("sendLinks", "true");
			else rKey.SetValue("sendLinks", "false");
			
			// Both radios are saved independently, and Intro_Load reads them back in this order.
			if (radioSendLinksClear.Checked) rKey.SetValue("sendLinksClear", "true");
			else rKey.SetValue("sendLinksClear", "false");
			
			if (radioSendLinksToday.Checked) rKey.SetValue("sendLinksToday", "true");
			else rKey.SetValue("sendLinksToday", "false");
			#endregion
			
			#region auto clear bar
			if (chkClearBar.Checked) rKey.SetValue("autoClear", "true");
			else rKey.SetValue("autoClear", "false");
			
			#region Hour
			// clearHour is written whenever numHour is enabled, and chkClearBar_CheckedChanged
			// ties that to chkClearBar. The designer limits the value to 0–23; for example, 7 is
			// stored as "7".
			if (numHour.Enabled) rKey.SetValue("clearHour", numHour.Value.ToString());
			#endregion
			#endregion
			
			#region email
			// groupEmail is hidden, so these radios keep whatever Intro_Load set: HTML unless the
			// registry says otherwise.
			if (radioHTML.Checked) rKey.SetValue("emailHTML", "true");
			else rKey.SetValue("emailHTML", "false");
			
			if (radioText.Checked) rKey.SetValue("emailText", "true");
			else rKey.SetValue("emailText", "false");
			#endregion
		}
		/// <summary>
		/// Writes nothing. The button's DialogResult of Cancel closes the form, and typed values
		/// are discarded.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			
		}
		#endregion
		#region Activation
		private void Intro_Load(object sender, System.EventArgs e)
		{
			rKey = Registry.CurrentUser;
			// CreateSubKey opens the key for writing, or creates it on first run.
			rKey = rKey.CreateSubKey(regRoot);

			#region the common settings
			string regString;
			// GetValue returns null for a missing name, so each block below leaves the placeholder
			// in place unless a saved string exists.
			regString = (string) rKey.GetValue("name");
			if (regString != null)
			{
				txtName.Text=regString;
				txtName.ForeColor = Color.Black;
			}
			
			regString = (string) rKey.GetValue("email");
			if (regString != null)
			{
				txtEmail.Text=regString;
				txtEmail.ForeColor = Color.Black;
			}

			regString = (string) rKey.GetValue("smtp");
			if (regString != null)
			{
				txtSMTP.Text=regString;
				txtSMTP.ForeColor = Color.Black;
			}

			regString = (string) rKey.GetValue("port");
			if (regString != null)
			{
				txtPort.Text=regString;
				txtPort.ForeColor = Color.Black;
			}

			regString = (string) rKey.GetValue("blogName");
			if (regString != null)
			{
				txtBlogName.Text=regString;
				txtBlogName.ForeColor = Color.Black;
			}

			regString = (string) rKey.GetValue("blogAddress");
			if (regString != null)
			{
				txtBlogAdd.Text=regString;
				txtBlogAdd.ForeColor = Color.Black;
			}
			
			regString = (string) rKey.GetValue("blogUsername");
			if (regString != null)
			{
				txtUsername.Text=regString;
				txtUsername.ForeColor= Color.Black;
			}

			regString = (string) rKey.GetValue("blogType");
			// Setting SelectedItem raises SelectedIndexChanged, which fills blogtype, so OK saves
			// the type even if the user never touches it. Index 0 is the fallback when nothing is
			// saved.
			if (regString != null) comboBlogType.SelectedItem = regString;
			else comboBlogType.SelectedIndex = 0; //Blogger
			
			regString = (string) rKey.GetValue("pushToIM");
			if (regString != null)
			{
				// Setting Checked raises that radio's CheckedChanged, which fills
				// textForIMMessage. A saved word matching none of the five leaves every radio
				// unchecked.
				if (regString.Equals("Mood")) radioMood.Checked = true;
				if (regString.Equals("Activity")) radioActivity.Checked = true;
				if (regString.Equals("Location")) radioLocation.Checked = true;
				if (regString.Equals("Comment")) radioComment.Checked = true;
				if (regString.Equals("None")) radioNone.Checked = true;
			}
			else radioNone.Checked = true;
			#endregion
			#region have MSN client
			regString = (string) rKey.GetValue("haveMSN");
			if (regString != null)
			{
				// A value other than "true" or "false" leaves the check box and group as the
				// designer set them.
				if (regString.Equals("true"))
				{
					chkHaveMSN.Checked = true;
					groupAddToMSN.Enabled = true;
				}	
				else if (regString.Equals("false"))
				{
					chkHaveMSN.Checked = false;
					groupAddToMSN.Enabled = false;
				}
			}
			else
			{
				chkHaveMSN.Checked = false;
				groupAddToMSN.Enabled = false;
			}

			regString = (string) rKey.GetValue("haveBlog");
			if (regString != null)
			{
				if (regString.Equals("true"))
				{
					chkBlog.Checked = true;
					groupBlog.Enabled = true;
				}	
				else if (regString.Equals("false"))
				{
					chkBlog.Checked = false;
					groupBlog.Enabled = false;
				}
			}
			else
			{
				chkBlog.Checked = false;
				groupBlog.Enabled = false;
			}
			#endregion

			#region password read-in
			string fileNameRoot = mainFileDir + "pass.data";
			string toRet = "";
			if (File.Exists(fileNameRoot))
			{
				System.Diagnostics.Debug.WriteLine("File Exists");
				FileStream fromFile = new FileStream(fileNameRoot, FileMode.Open, FileAccess.Read);
				BinaryReader fromB = new BinaryReader(fromFile);
				// Reads length-prefixed strings until PeekChar reports end of file, so if several
				// entries exist, the last one wins.
				while (! fromB.PeekChar().Equals(-1))
				{
					// Unprotect with CurrentUser scope reverses the Protect call in btnOK_Click
					// and succeeds only for the same Windows user.
					toRet = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(fromB.ReadString()), null, DataProtectionScope.CurrentUser));
				}
				fromB.Close();
				fromFile.Close();
				// This fills only the box; passwrd stays null, so OK rewrites the file only if the
				// box is entered and left again.
				txtPasswrd.Text=toRet;
				txtPasswrd.ForeColor = Color.Black;
			}
			#endregion

			#region blog entry
			regString = (string) rKey.GetValue("sendLinks");
			if (regString != null)
			{
				if (regString.Equals("true")) 
				{
					// Checking the box raises chkSendLinks_CheckedChanged, which selects
					// radioSendLinksClear as a default. The two reads below must come after this
					// so the saved choice replaces that default.
					chkSendLinks.Checked = true;
					radioSendLinksClear.Enabled = true;
					radioSendLinksToday.Enabled = true;
				}
				else if (regString.Equals("false")) 
				{
					chkSendLinks.Checked = false;
					radioSendLinksClear.Enabled = false;
					radioSendLinksToday.Enabled = false;
				}
			}
			else
			{
				chkSendLinks.Checked = false;
				radioSendLinksClear.Enabled = false;
				radioSendLinksToday.Enabled = false;
			}

			regString = (string) rKey.GetValue("sendLinksClear");
			if (regString != null)
			{
				// The two radios share groupBlog, so checking one automatically unchecks the
				// other.
				if (regString.Equals("true")) radioSendLinksClear.Checked = true;
				else if (regString.Equals("false")) radioSendLinksClear.Checked = false;
			}
			else radioSendLinksClear.Checked = false;

			regString = (string) rKey.GetValue("sendLinksToday");
			if (regString != null)
			{
				if (regString.Equals("true")) radioSendLinksToday.Checked = true;
				else if (regString.Equals("false")) radioSendLinksToday.Checked = false;
			}
			else radioSendLinksToday.Checked = false;
			#endregion
			
			#region clear bar auto w/ day end time
			regString = (string) rKey.GetValue("autoClear");
			if (regString != null)
			{
				if (regString.Equals("true")) 
				{
					chkClearBar.Checked = true;
					// A missing clearHour string converts to 0. A value outside 0–23 makes
					// NumericUpDown throw. Checking chkClearBar above also enables numHour through
					// its handler.
					numHour.Value = Convert.ToDecimal((string)rKey.GetValue("clearHour"));
				}
				else if (regString.Equals("false")) chkClearBar.Checked = false;
			}
			else chkClearBar.Checked = false;
			#endregion

			#region email
			regString = (string) rKey.GetValue("emailHTML");
			if (regString != null)
			{
				if (regString.Equals("true")) radioHTML.Checked = true;
				else if (regString.Equals("false")) radioHTML.Checked = false;
			}
			else radioHTML.Checked = true; //HTML by default
			
			regString = (string) rKey.GetValue("emailText");
			if (regString != null)
			{
				if (regString.Equals("true")) radioText.Checked = true;
				else if (regString.Equals("false")) radioText.Checked = false;
			}
			else radioText.Checked = false;
			#endregion
		}
		#endregion
		
		#region Interdependent Check boxes
		private void chkHaveMSN_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enables the personal-message choices only while the box is checked, both on user
			// clicks and during Intro_Load.
			if (chkHaveMSN.Checked) groupAddToMSN.Enabled = true;
			else if (!chkHaveMSN.Checked) groupAddToMSN.Enabled = false;
		}
		#endregion
		#region IM radio buttons
		private void radioMood_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for the radio losing the check as well, so each handler stores
			// its word only when its radio becomes checked. These are the exact words Intro_Load
			// compares.
			if (radioMood.Checked) textForIMMessage = "Mood";
		}

		private void radioActivity_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioActivity.Checked) textForIMMessage = "Activity";
		}

		private void radioLocation_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioLocation.Checked) textForIMMessage = "Location";
		}

		private void radioComment_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioComment.Checked) textForIMMessage = "Comment";
		}

		private void radioNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioNone.Checked) textForIMMessage = "None";
		}
		#endregion
		#region blog entry box
		private void chkBlog_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enables or disables the whole blog group, including the credentials and send-links
			// options.
			if (chkBlog.Checked) groupBlog.Enabled = true;
			else if (!chkBlog.Checked) groupBlog.Enabled = false;
		}
		#endregion
		#region select blog type
		private void comboBlogType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// DropDownList style limits the value to the listed items. The full item text is
			// stored so Intro_Load can match it back through SelectedItem.
			blogtype = comboBlogType.SelectedItem.ToString();
			System.Diagnostics.Debug.WriteLine("Blog type: " + blogtype);
		}
		#endregion
		#region Send Links Radio Buttons
		private void chkSendLinks_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkSendLinks.Checked) 
				{ 
					radioSendLinksClear.Enabled = true; 
					radioSendLinksToday.Enabled = true; 
					// Each time the box is checked, the day-end option becomes the default,
					// replacing any earlier radio choice.
					radioSendLinksClear.Checked = true; //set default
				}
			else
			{
				radioSendLinksClear.Enabled = false; 
				radioSendLinksToday.Enabled = false;
			}
		}
		#endregion
		#region Clear Bar Automatically at a Certain Hour
		private void chkClearBar_CheckedChanged(object sender, System.EventArgs e)
		{
			// The hour spinner is enabled only while auto-clear is checked, which also decides
			// whether btnOK_Click saves clearHour.
			if (chkClearBar.Checked) numHour.Enabled = true;
			else numHour.Enabled = false;
		}
		#endregion
	}
}
