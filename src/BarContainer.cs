/*
 * A desktop side bar that gathers a day's status lines (mood, location, activity, comment), a
 * today list, a to-do list, dragged web links and dropped photos. It keeps them as text files in a
 * CurrentInfo folder under the user's Transients folder, plus values under one per-user registry
 * key. The status boxes append to their files as they lose focus. The lists live in their list
 * boxes and are written out on send, on close, on Start New, or when today is clicked in the
 * calendar. The first content after a Start New sets the registry barClear flag to "false",
 * records startDate and bolds today in the history calendar, whose dates are kept as tick counts
 * in date.data. Sending builds either an HTML page through GenerateHTML or a mailto text message
 * from those files; Start New (clearBar) moves CurrentInfo into a folder named by startDate,
 * merging with one already there, and picking a bolded date rebuilds that day's page from its
 * folder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;
using MessengerAPI;

namespace Transients
{
	/// <summary>
	/// Summary description for BarContainer.
	/// </summary>
	public partial class BarContainer : System.Windows.Forms.Form
	{
		//paths and global variables
		private const string regRoot = "Software\\VB and VBA Program Settings\\PritavikTransients\\User Properties";
		private const string stylefile = "styleheader.txt";
		/// <summary>
		/// Working photo shared by the drop handler, LoadLastPhoto and the arrow and remove
		/// handlers. Each of them loads a file into it and then calls UpdatePhoto, which displays a
		/// scaled copy, so this object keeps the size set by the drop limits rather than the size
		/// of the picture box.
		/// </summary>
		private Collabrary.Photo p = new Collabrary.PhotoClass();//the current bar photo
		/// <summary>
		/// Kept apart from the displayed photo so that building an HTML page never changes what is
		/// on screen. GenerateHTML loads each listed photo into it in turn, shrinks it to 240 x 180
		/// and stores it, so after a page is built it holds the last photo of the list.
		/// </summary>
		private Collabrary.Photo phtml = new Collabrary.PhotoClass();//has the for the scaled photo for HTML displaying

		private string blogPage = "http://journal.example/";

		//arraylist to store the photos as a circular list, allowing the user to view photos in different directions.
		private ArrayList photoAry = new ArrayList();
	
		private string mailToRecp = "owner@mail.example";//recipient addess


		//registry 
		private Microsoft.Win32.RegistryKey rKey;
		private string fileDirNameMain;//the main directory where all the data reside.

		//forms that are popped up upon request or timeout events
		private Archive archiveForm;
		/// <summary>
		/// Each of these form fields is replaced with a new instance whenever its window is opened,
		/// so only the most recently opened one is referenced.
		/// </summary>
		private Intro introForm;
		private About aboutForm;
		private BlogEntry blogForm;
		private Viewer viewForm;
		private CalendarViewer calViewForm;


		private System.DateTime startUpTime;
		private System.DateTime changeOverTime;//the time to switch to a new day
		/// <summary>
		/// Y position of the last mouse press in lstToday, lstToDo or lstLink, shared by all three
		/// lists. The context menu handlers divide it by the list's ItemHeight to find the clicked
		/// row: with ItemHeight 13 and a press at Y 40, row 3 is used, so the list needs at least 4
		/// items for the action to run.
		/// </summary>
		private int mouseY = 0;


		//GUIs
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Splitter splitter5;
		private System.Windows.Forms.Panel LinkPanel;
		private System.Windows.Forms.Panel MessagePanel;
		private System.Windows.Forms.Panel HistoryPanel;
		private System.Windows.Forms.Panel BlogPanel;
		private System.Windows.Forms.Panel PhotoPanel;
		private System.Windows.Forms.Label lblHistory;
		private System.Windows.Forms.Label lblMsg;
		private System.Windows.Forms.Label lblLinks;
		private System.Windows.Forms.Label lblBlog;
		private System.Windows.Forms.ListBox lstLink;
		private System.Windows.Forms.Label lblMood;
		private System.Windows.Forms.TextBox txtMood;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.MonthCalendar historyCalendar;
		private System.Windows.Forms.ContextMenu contextToday;
		private System.Windows.Forms.MenuItem menuUp;
		private System.Windows.Forms.MenuItem menuDown;
		private System.Windows.Forms.MenuItem menuRemove;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.Label lblMsgBtBorder;
		private System.Windows.Forms.Label lblMsgTpBorder;
		private System.Windows.Forms.MainMenu mainBarMenu;
		private System.Windows.Forms.MenuItem menuOptions;
		private System.Windows.Forms.MenuItem menuProfile;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.TextBox txtActivity;
		private System.Windows.Forms.Label lblActivity;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.RichTextBox rtxtComment;
		private System.Windows.Forms.Panel ToDoPanel;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.Panel TodayPanel;
		private System.Windows.Forms.Button btnSendToday;
		private System.Windows.Forms.ListBox lstToday;
		private System.Windows.Forms.TextBox txtToday;
		private System.Windows.Forms.Label lblToday;
		private System.Windows.Forms.Label lblSpaceToday;
		private System.Windows.Forms.Label lblToDo;
		private System.Windows.Forms.TextBox txtToDo;
		private System.Windows.Forms.ListBox lstToDo;
		private System.Windows.Forms.ContextMenu contextToDo;
		private System.Windows.Forms.MenuItem menuMoveTask;
		private System.Windows.Forms.MenuItem menuUpToDo;
		private System.Windows.Forms.MenuItem menuDownToDo;
		private System.Windows.Forms.MenuItem menuRemoveToDo;
		private System.Windows.Forms.MenuItem menuEditToDo;
		private System.Windows.Forms.Label lblBlogSpacer1;
		private System.Windows.Forms.Label lblBlogSpacer2;
		private System.Windows.Forms.Button btnEntry;
		private System.Windows.Forms.Timer timerSwitch;
		private System.Windows.Forms.Button btnLaunch;
		private System.Windows.Forms.MenuItem menuClearBar;
		/// <summary>
		/// Tray icon that stays visible the whole time; its double click brings back the window
		/// that BarContainer_Resize hides on minimize.
		/// </summary>
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.MenuItem menuTools;
		private System.Windows.Forms.MenuItem menuOnTop;
		private System.Windows.Forms.ContextMenu contextLinks;
		private System.Windows.Forms.MenuItem menuLinkUp;
		private System.Windows.Forms.MenuItem menuLinkDown;
		private System.Windows.Forms.MenuItem menuLinkRemove;
		private System.Windows.Forms.Panel panelPhotoBor;
		private System.Windows.Forms.Label lblPhoto;
		private System.Windows.Forms.Panel panelbuttonPhoto;
		private System.Windows.Forms.Button btnPhototLeft;
		private System.Windows.Forms.Button btnPhotoRight;
		private System.Windows.Forms.Label lblPhotoBottom;
		private System.Windows.Forms.PictureBox PhotoBox;
		private System.Windows.Forms.ContextMenu contextPhotos;
		private System.Windows.Forms.MenuItem menuPhotoRemove;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Order matters here: rKey must be opened before the SetValue below, and
		/// CreateMainDirectory must run first because doesCurrInfoDirExist builds its path from the
		/// fileDirNameMain it sets.
		/// </summary>
		public BarContainer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//get the registry value
			this.rKey = Microsoft.Win32.Registry.CurrentUser;
			// CreateSubKey opens the key when it already exists and creates it otherwise, so from
			// here on rKey is the per-user settings key that every GetValue and SetValue in the
			// class goes to.
			this.rKey = this.rKey.CreateSubKey(regRoot);

			// set focus so that label is not focus
			this.ActiveControl = this.lblMood;
	  
			// create the main directory
			CreateMainDirectory();
			// When CurrentInfo is missing, as on a first run, linksAreSent is reset to "false"; an
			// existing CurrentInfo keeps whatever value is stored.
			if(!doesCurrInfoDirExist())
			{
				//if the required directory was not needed to be
				//restored, set current user
				rKey.SetValue("linksAreSent", "false");			
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BarContainer));
			this.MessagePanel = new System.Windows.Forms.Panel();
			this.rtxtComment = new System.Windows.Forms.RichTextBox();
			this.lblComment = new System.Windows.Forms.Label();
			this.txtActivity = new System.Windows.Forms.TextBox();
			this.lblActivity = new System.Windows.Forms.Label();
			this.lblMsgTpBorder = new System.Windows.Forms.Label();
			this.lblMsgBtBorder = new System.Windows.Forms.Label();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.txtMood = new System.Windows.Forms.TextBox();
			this.lblMood = new System.Windows.Forms.Label();
			this.lblMsg = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.HistoryPanel = new System.Windows.Forms.Panel();
			this.lblHistory = new System.Windows.Forms.Label();
			this.historyCalendar = new System.Windows.Forms.MonthCalendar();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.TodayPanel = new System.Windows.Forms.Panel();
			this.btnSendToday = new System.Windows.Forms.Button();
			this.lstToday = new System.Windows.Forms.ListBox();
			this.contextToday = new System.Windows.Forms.ContextMenu();
			this.menuUp = new System.Windows.Forms.MenuItem();
			this.menuDown = new System.Windows.Forms.MenuItem();
			this.menuRemove = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.txtToday = new System.Windows.Forms.TextBox();
			this.lblToday = new System.Windows.Forms.Label();
			this.lblSpaceToday = new System.Windows.Forms.Label();
			this.splitter6 = new System.Windows.Forms.Splitter();
			this.ToDoPanel = new System.Windows.Forms.Panel();
			this.lstToDo = new System.Windows.Forms.ListBox();
			this.contextToDo = new System.Windows.Forms.ContextMenu();
			this.menuMoveTask = new System.Windows.Forms.MenuItem();
			this.menuUpToDo = new System.Windows.Forms.MenuItem();
			this.menuDownToDo = new System.Windows.Forms.MenuItem();
			this.menuRemoveToDo = new System.Windows.Forms.MenuItem();
			this.menuEditToDo = new System.Windows.Forms.MenuItem();
			this.txtToDo = new System.Windows.Forms.TextBox();
			this.lblToDo = new System.Windows.Forms.Label();
			this.splitter5 = new System.Windows.Forms.Splitter();
			this.PhotoPanel = new System.Windows.Forms.Panel();
			this.PhotoBox = new System.Windows.Forms.PictureBox();
			this.contextPhotos = new System.Windows.Forms.ContextMenu();
			this.menuPhotoRemove = new System.Windows.Forms.MenuItem();
			this.lblPhotoBottom = new System.Windows.Forms.Label();
			this.panelPhotoBor = new System.Windows.Forms.Panel();
			this.panelbuttonPhoto = new System.Windows.Forms.Panel();
			this.btnPhotoRight = new System.Windows.Forms.Button();
			this.btnPhototLeft = new System.Windows.Forms.Button();
			this.lblPhoto = new System.Windows.Forms.Label();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.BlogPanel = new System.Windows.Forms.Panel();
			this.btnLaunch = new System.Windows.Forms.Button();
			this.btnEntry = new System.Windows.Forms.Button();
			this.lblBlogSpacer2 = new System.Windows.Forms.Label();
			this.lblBlogSpacer1 = new System.Windows.Forms.Label();
			this.lblBlog = new System.Windows.Forms.Label();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.LinkPanel = new System.Windows.Forms.Panel();
			this.lstLink = new System.Windows.Forms.ListBox();
			this.contextLinks = new System.Windows.Forms.ContextMenu();
			this.menuLinkUp = new System.Windows.Forms.MenuItem();
			this.menuLinkDown = new System.Windows.Forms.MenuItem();
			this.menuLinkRemove = new System.Windows.Forms.MenuItem();
			this.lblLinks = new System.Windows.Forms.Label();
			this.mainBarMenu = new System.Windows.Forms.MainMenu();
			this.menuOptions = new System.Windows.Forms.MenuItem();
			this.menuProfile = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuTools = new System.Windows.Forms.MenuItem();
			this.menuOnTop = new System.Windows.Forms.MenuItem();
			this.menuClearBar = new System.Windows.Forms.MenuItem();
			this.timerSwitch = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.MessagePanel.SuspendLayout();
			this.HistoryPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel6.SuspendLayout();
			this.TodayPanel.SuspendLayout();
			this.ToDoPanel.SuspendLayout();
			this.PhotoPanel.SuspendLayout();
			this.panelPhotoBor.SuspendLayout();
			this.panelbuttonPhoto.SuspendLayout();
			this.BlogPanel.SuspendLayout();
			this.LinkPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MessagePanel
			// 
			this.MessagePanel.AllowDrop = true;
			this.MessagePanel.BackColor = System.Drawing.Color.White;
			this.MessagePanel.Controls.Add(this.rtxtComment);
			this.MessagePanel.Controls.Add(this.lblComment);
			this.MessagePanel.Controls.Add(this.txtActivity);
			this.MessagePanel.Controls.Add(this.lblActivity);
			this.MessagePanel.Controls.Add(this.lblMsgTpBorder);
			this.MessagePanel.Controls.Add(this.lblMsgBtBorder);
			this.MessagePanel.Controls.Add(this.txtLocation);
			this.MessagePanel.Controls.Add(this.lblLocation);
			this.MessagePanel.Controls.Add(this.txtMood);
			this.MessagePanel.Controls.Add(this.lblMood);
			this.MessagePanel.Controls.Add(this.lblMsg);
			this.MessagePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.MessagePanel.Location = new System.Drawing.Point(0, 0);
			this.MessagePanel.Name = "MessagePanel";
			this.MessagePanel.Size = new System.Drawing.Size(176, 134);
			this.MessagePanel.TabIndex = 0;
			// 
			// rtxtComment
			// 
			this.rtxtComment.BackColor = System.Drawing.Color.White;
			this.rtxtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxtComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtxtComment.ForeColor = System.Drawing.Color.Gray;
			this.rtxtComment.Location = new System.Drawing.Point(50, 89);
			this.rtxtComment.MaxLength = 32767;
			this.rtxtComment.Name = "rtxtComment";
			this.rtxtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.rtxtComment.Size = new System.Drawing.Size(120, 39);
			this.rtxtComment.TabIndex = 9;
			this.rtxtComment.Text = "click to enter personal comment";
			this.rtxtComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxtComment_KeyDown);
			this.rtxtComment.Leave += new System.EventHandler(this.rtxtComment_Leave);
			this.rtxtComment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxtComment_MouseDown);
			this.rtxtComment.Enter += new System.EventHandler(this.rtxtComment_Enter);
			// 
			// lblComment
			// 
			this.lblComment.BackColor = System.Drawing.Color.White;
			this.lblComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblComment.Location = new System.Drawing.Point(0, 88);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(48, 16);
			this.lblComment.TabIndex = 8;
			this.lblComment.Text = "thinking";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtActivity
			// 
			this.txtActivity.BackColor = System.Drawing.Color.White;
			this.txtActivity.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtActivity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtActivity.ForeColor = System.Drawing.Color.Gray;
			this.txtActivity.Location = new System.Drawing.Point(50, 69);
			this.txtActivity.Name = "txtActivity";
			this.txtActivity.Size = new System.Drawing.Size(120, 14);
			this.txtActivity.TabIndex = 7;
			this.txtActivity.Text = "click to enter activity";
			this.txtActivity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtActivity_KeyDown);
			this.txtActivity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtActivity_MouseDown);
			this.txtActivity.Leave += new System.EventHandler(this.txtActivity_Leave);
			this.txtActivity.Enter += new System.EventHandler(this.txtActivity_Enter);
			// 
			// lblActivity
			// 
			this.lblActivity.BackColor = System.Drawing.Color.White;
			this.lblActivity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblActivity.Location = new System.Drawing.Point(8, 68);
			this.lblActivity.Name = "lblActivity";
			this.lblActivity.Size = new System.Drawing.Size(40, 16);
			this.lblActivity.TabIndex = 6;
			this.lblActivity.Text = "up to ";
			this.lblActivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMsgTpBorder
			// 
			this.lblMsgTpBorder.BackColor = System.Drawing.Color.Snow;
			this.lblMsgTpBorder.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMsgTpBorder.Location = new System.Drawing.Point(0, 23);
			this.lblMsgTpBorder.Name = "lblMsgTpBorder";
			this.lblMsgTpBorder.Size = new System.Drawing.Size(176, 8);
			this.lblMsgTpBorder.TabIndex = 1;
			// 
			// lblMsgBtBorder
			// 
			this.lblMsgBtBorder.BackColor = System.Drawing.Color.Snow;
			this.lblMsgBtBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblMsgBtBorder.Location = new System.Drawing.Point(0, 126);
			this.lblMsgBtBorder.Name = "lblMsgBtBorder";
			this.lblMsgBtBorder.Size = new System.Drawing.Size(176, 8);
			this.lblMsgBtBorder.TabIndex = 10;
			// 
			// txtLocation
			// 
			this.txtLocation.BackColor = System.Drawing.Color.White;
			this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtLocation.ForeColor = System.Drawing.Color.Gray;
			this.txtLocation.Location = new System.Drawing.Point(50, 49);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(120, 14);
			this.txtLocation.TabIndex = 5;
			this.txtLocation.Text = "click to enter location";
			this.txtLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLocation_KeyDown);
			this.txtLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtLocation_MouseDown);
			this.txtLocation.Leave += new System.EventHandler(this.txtLocation_Leave);
			this.txtLocation.Enter += new System.EventHandler(this.txtLocation_Enter);
			// 
			// lblLocation
			// 
			this.lblLocation.BackColor = System.Drawing.Color.White;
			this.lblLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLocation.Location = new System.Drawing.Point(8, 48);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(40, 16);
			this.lblLocation.TabIndex = 4;
			this.lblLocation.Text = "@";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMood
			// 
			this.txtMood.BackColor = System.Drawing.Color.White;
			this.txtMood.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMood.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMood.ForeColor = System.Drawing.Color.Gray;
			this.txtMood.Location = new System.Drawing.Point(50, 29);
			this.txtMood.Name = "txtMood";
			this.txtMood.Size = new System.Drawing.Size(120, 14);
			this.txtMood.TabIndex = 3;
			this.txtMood.Text = "click to enter mood";
			this.txtMood.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMood_KeyDown);
			this.txtMood.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtMood_MouseDown);
			this.txtMood.Leave += new System.EventHandler(this.txtMood_Leave);
			this.txtMood.Enter += new System.EventHandler(this.txtMood_Enter);
			// 
			// lblMood
			// 
			this.lblMood.BackColor = System.Drawing.Color.White;
			this.lblMood.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMood.Location = new System.Drawing.Point(8, 28);
			this.lblMood.Name = "lblMood";
			this.lblMood.Size = new System.Drawing.Size(40, 16);
			this.lblMood.TabIndex = 2;
			this.lblMood.Text = "feeling";
			this.lblMood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMsg
			// 
			this.lblMsg.BackColor = System.Drawing.SystemColors.Control;
			this.lblMsg.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMsg.Location = new System.Drawing.Point(0, 0);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(176, 23);
			this.lblMsg.TabIndex = 0;
			this.lblMsg.Text = "Today I am ...";
			this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.Gray;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 134);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(176, 3);
			this.splitter1.TabIndex = 0;
			this.splitter1.TabStop = false;
			// 
			// HistoryPanel
			// 
			this.HistoryPanel.BackColor = System.Drawing.Color.White;
			this.HistoryPanel.Controls.Add(this.lblHistory);
			this.HistoryPanel.Controls.Add(this.historyCalendar);
			this.HistoryPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.HistoryPanel.Location = new System.Drawing.Point(0, 655);
			this.HistoryPanel.Name = "HistoryPanel";
			this.HistoryPanel.Size = new System.Drawing.Size(176, 178);
			this.HistoryPanel.TabIndex = 2;
			// 
			// lblHistory
			// 
			this.lblHistory.BackColor = System.Drawing.SystemColors.Control;
			this.lblHistory.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHistory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblHistory.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHistory.Location = new System.Drawing.Point(0, 0);
			this.lblHistory.Name = "lblHistory";
			this.lblHistory.Size = new System.Drawing.Size(176, 23);
			this.lblHistory.TabIndex = 1;
			this.lblHistory.Text = "History Calendar";
			this.lblHistory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// historyCalendar
			// 
			this.historyCalendar.BackColor = System.Drawing.SystemColors.Window;
			this.historyCalendar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.historyCalendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
			this.historyCalendar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.historyCalendar.Location = new System.Drawing.Point(0, 23);
			this.historyCalendar.MaxSelectionCount = 1;
			this.historyCalendar.Name = "historyCalendar";
			this.historyCalendar.ShowTodayCircle = false;
			this.historyCalendar.TabIndex = 0;
			this.historyCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.historyCalendar_DateSelected);
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.Color.Gray;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 652);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(176, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel6);
			this.panel3.Controls.Add(this.splitter4);
			this.panel3.Controls.Add(this.BlogPanel);
			this.panel3.Controls.Add(this.splitter3);
			this.panel3.Controls.Add(this.LinkPanel);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 137);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(176, 515);
			this.panel3.TabIndex = 1;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.TodayPanel);
			this.panel6.Controls.Add(this.splitter6);
			this.panel6.Controls.Add(this.ToDoPanel);
			this.panel6.Controls.Add(this.splitter5);
			this.panel6.Controls.Add(this.PhotoPanel);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(0, 103);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(176, 329);
			this.panel6.TabIndex = 3;
			// 
			// TodayPanel
			// 
			this.TodayPanel.BackColor = System.Drawing.Color.White;
			this.TodayPanel.Controls.Add(this.btnSendToday);
			this.TodayPanel.Controls.Add(this.lstToday);
			this.TodayPanel.Controls.Add(this.txtToday);
			this.TodayPanel.Controls.Add(this.lblToday);
			this.TodayPanel.Controls.Add(this.lblSpaceToday);
			this.TodayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TodayPanel.Location = new System.Drawing.Point(0, 123);
			this.TodayPanel.Name = "TodayPanel";
			this.TodayPanel.Size = new System.Drawing.Size(176, 99);
			this.TodayPanel.TabIndex = 2;
			// 
			// btnSendToday
			// 
			this.btnSendToday.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSendToday.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnSendToday.Location = new System.Drawing.Point(0, 75);
			this.btnSendToday.Name = "btnSendToday";
			this.btnSendToday.Size = new System.Drawing.Size(176, 24);
			this.btnSendToday.TabIndex = 4;
			this.btnSendToday.Text = "Send Today Message";
			this.btnSendToday.Click += new System.EventHandler(this.btnSendToday_Click);
			// 
			// lstToday
			// 
			this.lstToday.BackColor = System.Drawing.Color.White;
			this.lstToday.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstToday.ContextMenu = this.contextToday;
			this.lstToday.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstToday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstToday.Location = new System.Drawing.Point(0, 37);
			this.lstToday.Name = "lstToday";
			this.lstToday.Size = new System.Drawing.Size(176, 52);
			this.lstToday.TabIndex = 2;
			this.lstToday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstToday_MouseDown);
			// 
			// contextToday
			// 
			this.contextToday.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuUp,
																						 this.menuDown,
																						 this.menuRemove,
																						 this.menuEdit});
			// 
			// menuUp
			// 
			this.menuUp.Index = 0;
			this.menuUp.Text = "Move Up";
			this.menuUp.Click += new System.EventHandler(this.menuUp_Click);
			// 
			// menuDown
			// 
			this.menuDown.Index = 1;
			this.menuDown.Text = "Move Down";
			this.menuDown.Click += new System.EventHandler(this.menuDown_Click);
			// 
			// menuRemove
			// 
			this.menuRemove.Index = 2;
			this.menuRemove.Text = "Remove";
			this.menuRemove.Click += new System.EventHandler(this.menuRemove_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.Index = 3;
			this.menuEdit.Text = "Edit";
			this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
			// 
			// txtToday
			// 
			this.txtToday.BackColor = System.Drawing.Color.Snow;
			this.txtToday.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtToday.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtToday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtToday.ForeColor = System.Drawing.Color.Gray;
			this.txtToday.Location = new System.Drawing.Point(0, 23);
			this.txtToday.Name = "txtToday";
			this.txtToday.Size = new System.Drawing.Size(176, 14);
			this.txtToday.TabIndex = 1;
			this.txtToday.Text = "  Add new item";
			this.txtToday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtToday_KeyDown);
			this.txtToday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtToday_MouseDown);
			// 
			// lblToday
			// 
			this.lblToday.BackColor = System.Drawing.SystemColors.Control;
			this.lblToday.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblToday.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblToday.Location = new System.Drawing.Point(0, 0);
			this.lblToday.Name = "lblToday";
			this.lblToday.Size = new System.Drawing.Size(176, 23);
			this.lblToday.TabIndex = 0;
			this.lblToday.Text = "Today I ...";
			this.lblToday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSpaceToday
			// 
			this.lblSpaceToday.BackColor = System.Drawing.Color.White;
			this.lblSpaceToday.Location = new System.Drawing.Point(0, 24);
			this.lblSpaceToday.Name = "lblSpaceToday";
			this.lblSpaceToday.Size = new System.Drawing.Size(200, 64);
			this.lblSpaceToday.TabIndex = 3;
			// 
			// splitter6
			// 
			this.splitter6.BackColor = System.Drawing.Color.Gray;
			this.splitter6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter6.Location = new System.Drawing.Point(0, 222);
			this.splitter6.Name = "splitter6";
			this.splitter6.Size = new System.Drawing.Size(176, 3);
			this.splitter6.TabIndex = 3;
			this.splitter6.TabStop = false;
			// 
			// ToDoPanel
			// 
			this.ToDoPanel.Controls.Add(this.lstToDo);
			this.ToDoPanel.Controls.Add(this.txtToDo);
			this.ToDoPanel.Controls.Add(this.lblToDo);
			this.ToDoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ToDoPanel.Location = new System.Drawing.Point(0, 225);
			this.ToDoPanel.Name = "ToDoPanel";
			this.ToDoPanel.Size = new System.Drawing.Size(176, 104);
			this.ToDoPanel.TabIndex = 3;
			// 
			// lstToDo
			// 
			this.lstToDo.BackColor = System.Drawing.Color.White;
			this.lstToDo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstToDo.ContextMenu = this.contextToDo;
			this.lstToDo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstToDo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstToDo.Location = new System.Drawing.Point(0, 37);
			this.lstToDo.Name = "lstToDo";
			this.lstToDo.Size = new System.Drawing.Size(176, 65);
			this.lstToDo.TabIndex = 2;
			this.lstToDo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstToDo_MouseDown);
			// 
			// contextToDo
			// 
			this.contextToDo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuMoveTask,
																						this.menuUpToDo,
																						this.menuDownToDo,
																						this.menuRemoveToDo,
																						this.menuEditToDo});
			// 
			// menuMoveTask
			// 
			this.menuMoveTask.Index = 0;
			this.menuMoveTask.Text = "Move item to \"Today I ... \" list (task complete)";
			this.menuMoveTask.Click += new System.EventHandler(this.menuMoveTask_Click);
			// 
			// menuUpToDo
			// 
			this.menuUpToDo.Index = 1;
			this.menuUpToDo.Text = "Move Up";
			this.menuUpToDo.Click += new System.EventHandler(this.menuUpToDo_Click);
			// 
			// menuDownToDo
			// 
			this.menuDownToDo.Index = 2;
			this.menuDownToDo.Text = "Move Down";
			this.menuDownToDo.Click += new System.EventHandler(this.menuDownToDo_Click);
			// 
			// menuRemoveToDo
			// 
			this.menuRemoveToDo.Index = 3;
			this.menuRemoveToDo.Text = "Remove";
			this.menuRemoveToDo.Click += new System.EventHandler(this.menuRemoveToDo_Click);
			// 
			// menuEditToDo
			// 
			this.menuEditToDo.Index = 4;
			this.menuEditToDo.Text = "Edit";
			this.menuEditToDo.Click += new System.EventHandler(this.menuEditToDo_Click);
			// 
			// txtToDo
			// 
			this.txtToDo.BackColor = System.Drawing.Color.Snow;
			this.txtToDo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtToDo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtToDo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtToDo.ForeColor = System.Drawing.Color.Gray;
			this.txtToDo.Location = new System.Drawing.Point(0, 23);
			this.txtToDo.Name = "txtToDo";
			this.txtToDo.Size = new System.Drawing.Size(176, 14);
			this.txtToDo.TabIndex = 1;
			this.txtToDo.Text = "  Add new item";
			this.txtToDo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtToDo_KeyDown);
			this.txtToDo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtToDo_MouseDown);
			// 
			// lblToDo
			// 
			this.lblToDo.BackColor = System.Drawing.SystemColors.Control;
			this.lblToDo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblToDo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblToDo.Location = new System.Drawing.Point(0, 0);
			this.lblToDo.Name = "lblToDo";
			this.lblToDo.Size = new System.Drawing.Size(176, 23);
			this.lblToDo.TabIndex = 0;
			this.lblToDo.Text = "To Do List";
			this.lblToDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter5
			// 
			this.splitter5.BackColor = System.Drawing.Color.Gray;
			this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter5.Location = new System.Drawing.Point(0, 120);
			this.splitter5.Name = "splitter5";
			this.splitter5.Size = new System.Drawing.Size(176, 3);
			this.splitter5.TabIndex = 1;
			this.splitter5.TabStop = false;
			// 
			// PhotoPanel
			// 
			this.PhotoPanel.AllowDrop = true;
			this.PhotoPanel.BackColor = System.Drawing.Color.White;
			this.PhotoPanel.Controls.Add(this.PhotoBox);
			this.PhotoPanel.Controls.Add(this.lblPhotoBottom);
			this.PhotoPanel.Controls.Add(this.panelPhotoBor);
			this.PhotoPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.PhotoPanel.Location = new System.Drawing.Point(0, 0);
			this.PhotoPanel.Name = "PhotoPanel";
			this.PhotoPanel.Size = new System.Drawing.Size(176, 120);
			this.PhotoPanel.TabIndex = 1;
			this.PhotoPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.PhotoDragEnter);
			this.PhotoPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.PhotoDragDrop);
			// 
			// PhotoBox
			// 
			this.PhotoBox.BackColor = System.Drawing.Color.White;
			this.PhotoBox.ContextMenu = this.contextPhotos;
			this.PhotoBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PhotoBox.Location = new System.Drawing.Point(0, 23);
			this.PhotoBox.Name = "PhotoBox";
			this.PhotoBox.Size = new System.Drawing.Size(176, 89);
			this.PhotoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PhotoBox.TabIndex = 11;
			this.PhotoBox.TabStop = false;
			// 
			// contextPhotos
			// 
			this.contextPhotos.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuPhotoRemove});
			// 
			// menuPhotoRemove
			// 
			this.menuPhotoRemove.Index = 0;
			this.menuPhotoRemove.Text = "Remove";
			this.menuPhotoRemove.Click += new System.EventHandler(this.menuPhotoRemove_Click);
			// 
			// lblPhotoBottom
			// 
			this.lblPhotoBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblPhotoBottom.Location = new System.Drawing.Point(0, 112);
			this.lblPhotoBottom.Name = "lblPhotoBottom";
			this.lblPhotoBottom.Size = new System.Drawing.Size(176, 8);
			this.lblPhotoBottom.TabIndex = 10;
			// 
			// panelPhotoBor
			// 
			this.panelPhotoBor.Controls.Add(this.panelbuttonPhoto);
			this.panelPhotoBor.Controls.Add(this.lblPhoto);
			this.panelPhotoBor.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPhotoBor.Location = new System.Drawing.Point(0, 0);
			this.panelPhotoBor.Name = "panelPhotoBor";
			this.panelPhotoBor.Size = new System.Drawing.Size(176, 23);
			this.panelPhotoBor.TabIndex = 9;
			// 
			// panelbuttonPhoto
			// 
			this.panelbuttonPhoto.Controls.Add(this.btnPhotoRight);
			this.panelbuttonPhoto.Controls.Add(this.btnPhototLeft);
			this.panelbuttonPhoto.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelbuttonPhoto.Location = new System.Drawing.Point(128, 0);
			this.panelbuttonPhoto.Name = "panelbuttonPhoto";
			this.panelbuttonPhoto.Size = new System.Drawing.Size(48, 23);
			this.panelbuttonPhoto.TabIndex = 3;
			// 
			// btnPhotoRight
			// 
			this.btnPhotoRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnPhotoRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPhotoRight.Image = ((System.Drawing.Image)(resources.GetObject("btnPhotoRight.Image")));
			this.btnPhotoRight.Location = new System.Drawing.Point(24, 0);
			this.btnPhotoRight.Name = "btnPhotoRight";
			this.btnPhotoRight.Size = new System.Drawing.Size(24, 23);
			this.btnPhotoRight.TabIndex = 9;
			this.btnPhotoRight.Click += new System.EventHandler(this.btnPhotoRight_Click);
			// 
			// btnPhototLeft
			// 
			this.btnPhototLeft.BackColor = System.Drawing.SystemColors.Control;
			this.btnPhototLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnPhototLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnPhototLeft.Image")));
			this.btnPhototLeft.Location = new System.Drawing.Point(0, 0);
			this.btnPhototLeft.Name = "btnPhototLeft";
			this.btnPhototLeft.Size = new System.Drawing.Size(24, 23);
			this.btnPhototLeft.TabIndex = 8;
			this.btnPhototLeft.Click += new System.EventHandler(this.btnPhototLeft_Click);
			// 
			// lblPhoto
			// 
			this.lblPhoto.BackColor = System.Drawing.SystemColors.Control;
			this.lblPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPhoto.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPhoto.Location = new System.Drawing.Point(0, 0);
			this.lblPhoto.Name = "lblPhoto";
			this.lblPhoto.Size = new System.Drawing.Size(176, 23);
			this.lblPhoto.TabIndex = 2;
			this.lblPhoto.Text = "Today\'s Photos";
			this.lblPhoto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter4
			// 
			this.splitter4.BackColor = System.Drawing.Color.Gray;
			this.splitter4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter4.Location = new System.Drawing.Point(0, 432);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(176, 3);
			this.splitter4.TabIndex = 1;
			this.splitter4.TabStop = false;
			// 
			// BlogPanel
			// 
			this.BlogPanel.BackColor = System.Drawing.Color.Snow;
			this.BlogPanel.Controls.Add(this.btnLaunch);
			this.BlogPanel.Controls.Add(this.btnEntry);
			this.BlogPanel.Controls.Add(this.lblBlogSpacer2);
			this.BlogPanel.Controls.Add(this.lblBlogSpacer1);
			this.BlogPanel.Controls.Add(this.lblBlog);
			this.BlogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BlogPanel.Location = new System.Drawing.Point(0, 435);
			this.BlogPanel.Name = "BlogPanel";
			this.BlogPanel.Size = new System.Drawing.Size(176, 80);
			this.BlogPanel.TabIndex = 4;
			// 
			// btnLaunch
			// 
			this.btnLaunch.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnLaunch.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnLaunch.Location = new System.Drawing.Point(96, 32);
			this.btnLaunch.Name = "btnLaunch";
			this.btnLaunch.Size = new System.Drawing.Size(72, 40);
			this.btnLaunch.TabIndex = 4;
			this.btnLaunch.Text = "Launch Blog Page";
			this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
			// 
			// btnEntry
			// 
			this.btnEntry.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnEntry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnEntry.Location = new System.Drawing.Point(8, 32);
			this.btnEntry.Name = "btnEntry";
			this.btnEntry.Size = new System.Drawing.Size(72, 40);
			this.btnEntry.TabIndex = 2;
			this.btnEntry.Text = "Create  Blog Entry";
			this.btnEntry.Click += new System.EventHandler(this.btnEntry_Click);
			// 
			// lblBlogSpacer2
			// 
			this.lblBlogSpacer2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblBlogSpacer2.Location = new System.Drawing.Point(0, 72);
			this.lblBlogSpacer2.Name = "lblBlogSpacer2";
			this.lblBlogSpacer2.Size = new System.Drawing.Size(176, 8);
			this.lblBlogSpacer2.TabIndex = 3;
			// 
			// lblBlogSpacer1
			// 
			this.lblBlogSpacer1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBlogSpacer1.Location = new System.Drawing.Point(0, 23);
			this.lblBlogSpacer1.Name = "lblBlogSpacer1";
			this.lblBlogSpacer1.Size = new System.Drawing.Size(176, 8);
			this.lblBlogSpacer1.TabIndex = 1;
			// 
			// lblBlog
			// 
			this.lblBlog.BackColor = System.Drawing.SystemColors.Control;
			this.lblBlog.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBlog.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBlog.Location = new System.Drawing.Point(0, 0);
			this.lblBlog.Name = "lblBlog";
			this.lblBlog.Size = new System.Drawing.Size(176, 23);
			this.lblBlog.TabIndex = 0;
			this.lblBlog.Text = "Blog Bits";
			this.lblBlog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter3
			// 
			this.splitter3.BackColor = System.Drawing.Color.Gray;
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 100);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(176, 3);
			this.splitter3.TabIndex = 0;
			this.splitter3.TabStop = false;
			// 
			// LinkPanel
			// 
			this.LinkPanel.AllowDrop = true;
			this.LinkPanel.BackColor = System.Drawing.Color.Snow;
			this.LinkPanel.Controls.Add(this.lstLink);
			this.LinkPanel.Controls.Add(this.lblLinks);
			this.LinkPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.LinkPanel.Location = new System.Drawing.Point(0, 0);
			this.LinkPanel.Name = "LinkPanel";
			this.LinkPanel.Size = new System.Drawing.Size(176, 100);
			this.LinkPanel.TabIndex = 2;
			this.LinkPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.LinkDragEnter);
			this.LinkPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.LinkDragDrop);
			// 
			// lstLink
			// 
			this.lstLink.AllowDrop = true;
			this.lstLink.BackColor = System.Drawing.Color.White;
			this.lstLink.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstLink.ContextMenu = this.contextLinks;
			this.lstLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstLink.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstLink.Location = new System.Drawing.Point(0, 23);
			this.lstLink.Name = "lstLink";
			this.lstLink.Size = new System.Drawing.Size(176, 65);
			this.lstLink.TabIndex = 1;
			this.lstLink.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstLink_MouseDown);
			this.lstLink.DragDrop += new System.Windows.Forms.DragEventHandler(this.LinkDragDrop);
			this.lstLink.DragEnter += new System.Windows.Forms.DragEventHandler(this.LinkDragEnter);
			// 
			// contextLinks
			// 
			this.contextLinks.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuLinkUp,
																						 this.menuLinkDown,
																						 this.menuLinkRemove});
			// 
			// menuLinkUp
			// 
			this.menuLinkUp.Index = 0;
			this.menuLinkUp.Text = "Move Up";
			this.menuLinkUp.Click += new System.EventHandler(this.menuLinkUp_Click);
			// 
			// menuLinkDown
			// 
			this.menuLinkDown.Index = 1;
			this.menuLinkDown.Text = "Move Down";
			this.menuLinkDown.Click += new System.EventHandler(this.menuLinkDown_Click);
			// 
			// menuLinkRemove
			// 
			this.menuLinkRemove.Index = 2;
			this.menuLinkRemove.Text = "Remove";
			this.menuLinkRemove.Click += new System.EventHandler(this.menuLinkRemove_Click);
			// 
			// lblLinks
			// 
			this.lblLinks.AllowDrop = true;
			this.lblLinks.BackColor = System.Drawing.SystemColors.Control;
			this.lblLinks.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLinks.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLinks.Location = new System.Drawing.Point(0, 0);
			this.lblLinks.Name = "lblLinks";
			this.lblLinks.Size = new System.Drawing.Size(176, 23);
			this.lblLinks.TabIndex = 0;
			this.lblLinks.Text = "Cool Links";
			this.lblLinks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mainBarMenu
			// 
			this.mainBarMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuOptions,
																						this.menuTools});
			// 
			// menuOptions
			// 
			this.menuOptions.Index = 0;
			this.menuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuProfile,
																						this.menuAbout,
																						this.menuExit});
			this.menuOptions.Text = "Options";
			// 
			// menuProfile
			// 
			this.menuProfile.Index = 0;
			this.menuProfile.Text = "Properties";
			this.menuProfile.Click += new System.EventHandler(this.menuProfile_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 1;
			this.menuAbout.Text = "About Transient Life";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// menuExit
			// 
			this.menuExit.Index = 2;
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuTools
			// 
			this.menuTools.Index = 1;
			this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuOnTop,
																					  this.menuClearBar});
			this.menuTools.Text = "Tools";
			// 
			// menuOnTop
			// 
			this.menuOnTop.Index = 0;
			this.menuOnTop.Text = "Always on Top";
			this.menuOnTop.Click += new System.EventHandler(this.menuOnTop_Click);
			// 
			// menuClearBar
			// 
			this.menuClearBar.Index = 1;
			this.menuClearBar.Text = "Start New";
			this.menuClearBar.Click += new System.EventHandler(this.menuClearBar_Click);
			// 
			// timerSwitch
			// 
			this.timerSwitch.Tick += new System.EventHandler(this.timerSwitch_Tick);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Transient Life";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// BarContainer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Snow;
			this.ClientSize = new System.Drawing.Size(176, 833);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.HistoryPanel);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.MessagePanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainBarMenu;
			this.Name = "BarContainer";
			this.Text = "Transient Life";
			this.Resize += new System.EventHandler(this.BarContainer_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BarContainer_Closing);
			this.Load += new System.EventHandler(this.BarContainer_Load);
			this.MessagePanel.ResumeLayout(false);
			this.HistoryPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.TodayPanel.ResumeLayout(false);
			this.ToDoPanel.ResumeLayout(false);
			this.PhotoPanel.ResumeLayout(false);
			this.panelPhotoBor.ResumeLayout(false);
			this.panelbuttonPhoto.ResumeLayout(false);
			this.BlogPanel.ResumeLayout(false);
			this.LinkPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop with a new bar; the program ends when this form closes or
			// Application.Exit is called.
			Application.Run(new BarContainer());
		}

		//method to create the main directory
		private void CreateMainDirectory()
		{
			// The folder is built as a fixed profile path for the current user name, with forward
			// slashes and a trailing slash, so later code can append names without a separator.
			string userName = System.Environment.UserName;
			this.fileDirNameMain = @"C:/Documents and Settings/" + userName + @"/My Documents/Transients/";
			// Directory.CreateDirectory also creates any missing parent folders, so a new user
			// gets the whole chain in one call.
			if(!Directory.Exists(fileDirNameMain))
			{
				//the whole need to do is program startup and the directory does not exist
				//create directory to store the contents
				Directory.CreateDirectory(fileDirNameMain);
			}
			else
			{
				Debug.WriteLine("Direc supposedly exists");
			}
		}

		//boolean test to see if directory already exists
		public bool doesCurrDateDirExist()
		{
			// Tests for the folder that clearBar creates when it archives a day, named by
			// GetDateString for today.
			string directoryName = GetDateString(DateTime.Today);
			string dirPathCheck = fileDirNameMain + directoryName + @"/";
			if(Directory.Exists(dirPathCheck))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only tests for the folder and never creates it, unlike CurrentInfoDir, so the
		/// constructor can tell whether CurrentInfo was already present before anything else
		/// touches it.
		/// </summary>
		public bool doesCurrInfoDirExist()
		{
			string currDir = fileDirNameMain + "CurrentInfo";
			if(Directory.Exists(currDir))
				return true;
			else
				return false;
		}

		//method to set current system time, and date into calendar
		public void SetCalendar()
		{
			// MinimumDate is written only the first time any content is added, as the Ticks of
			// that day; LoadCalendar later turns it back into the calendar's earliest selectable
			// date.
			object mindate = rKey.GetValue("MinimumDate");
			if(mindate == null)
			{
				rKey.SetValue("MinimumDate",DateTime.Today.Ticks);
			}
		
			// Reached from the barClear blocks, so it runs once per bar session, at the first
			// stored item; each call bolds today and appends another 8-byte entry to date.data.
			AddDateToCalendar(DateTime.Today.Ticks);
		}

		/// <summary>
		/// Returns the CurrentInfo folder without a trailing slash, creating the main folder
		/// and CurrentInfo when missing. Callers add the separator themselves.
		/// </summary>
		public string CurrentInfoDir()
		{
			// Rebuilds the main folder if it disappeared while the program was running, so the
			// loaders and Store methods never write into a missing path.
			if(!Directory.Exists(fileDirNameMain))
			{
				//the whole need to do is program startup and the directory does not exist
				//create directory to store the contents
				CreateMainDirectory();
			}
			string currDir = fileDirNameMain + "CurrentInfo";
			if(!Directory.Exists(currDir))
				Directory.CreateDirectory(currDir);
			return currDir;
		}

		//Get date
		private string GetDateString(DateTime dateToConvert)
		{
			// Numbers are not zero padded: month 3, day 7 give a name ending in "-3-7", while
			// month 11, day 25 end in "-11-25", so names vary in length. The same string names
			// archive folders, the startDate registry value and the HTML page files.
			string yr = dateToConvert.Year.ToString();
			string mth = dateToConvert.Month.ToString();
			string day = dateToConvert.Day.ToString();

			return yr + "-" + mth + "-" + day;
		}

		//main form loading
		private void BarContainer_Load(object sender, System.EventArgs e)
		{
			//for every run, set the location in the left hand corner
			this.SetDesktopLocation(5, 5);

			//shortcut method of testing if the program is run for the very fist time..
			string tempString = (string)rKey.GetValue("accessed");//returns null if accesed is not stored
			// A missing "accessed" value marks the first run. Cancelling the properties dialog
			// then calls Application.Exit, once the message loop runs: closing the form while
			// its handle is still being created leaves it disposed in mid-creation.
			if(tempString == null)//the registry has not been set
			{
				//if the intro form is cancelled, quit the whole program
				if(DialogResult.OK != updateProperties())
				{
					this.BeginInvoke(new MethodInvoker(Application.Exit));
				}
			}

			//Reload data from previous program operations
			LoadTodayListItems();
			// These loaders, like LoadTodayListItems just before, reach CurrentInfo through
			// CurrentInfoDir, which creates it when missing, so on a first run each one simply
			// finds no file and leaves its control as designed.
			LoadTodaysElements();
			LoadTodaysLinks();
			LoadLastPhoto();

			//load calendar data
			LoadCalendar();
			
			//Load To Do List items
			LoadToDoListItems();

			//check if the blogdir has a blogpass change
			CheckForBlogPassChange();

			// These defaults are written only when missing. They must exist before any handler
			// runs, because barClear, onTop and emailHTML are read later with a direct cast and
			// Equals and no null test.
			if(rKey.GetValue("barClear")==null)
			{
				rKey.SetValue("barClear","true");
			}
			if(rKey.GetValue("onTop")==null)
			{
				rKey.SetValue("onTop","true");
			}
			if(rKey.GetValue("autoClear")==null)
			{
				rKey.SetValue("autoClear", "false");
			}
			if(rKey.GetValue("emailHTML")==null)
			{
				rKey.SetValue("emailHTML", "true");
			}
			if(rKey.GetValue("emailText")==null)
			{
				rKey.SetValue("emailText","false");
			}

			//	set the timer switch
			setTimer();
			

			// Restores the always-on-top choice saved by menuOnTop_Click; the default written just
			// above makes a new user's bar stay on top.
			if(((String)rKey.GetValue("onTop")).Equals("true"))
			{
				menuOnTop.Checked = true;
				this.TopMost = true;
			}
			else
			{
				menuOnTop.Checked = false;
				this.TopMost = false;
			}

			//display it
			this.Show();
		}

		//properties form, user needs to enter name, and email addresses
		//method will allow user to make changes on the properties
		private DialogResult updateProperties()
		{
			// Intro is given the main folder and shown modally. setTimer runs again only when the
			// user confirms with OK, so a cancelled dialog leaves the timer as it was.
			introForm = new Intro(fileDirNameMain);
			DialogResult temp = introForm.ShowDialog();
			if(temp ==DialogResult.OK)
			{
				setTimer();
			}
			return temp;
		}

		/// <summary>
		/// Forwards one status field to the instant messenger, only when haveMSN is "true" and
		/// pushToIM names this field. senderName is "Mood", "Location", "Activity" or "Comment", so
		/// at most one of the four fields is forwarded, and "None" or a missing value turns
		/// forwarding off. After the Messenger options page is opened, the text goes by SendKeys as
		/// Tab, the message and Enter to whatever window is then active, and the counting loops in
		/// between only let time pass.
		/// </summary>
		private void pushToIM(String message, String senderName)
		{
			String tempString;

			tempString = (String) rKey.GetValue("haveMSN");
			if(tempString != null && tempString.Equals("true"))
			{
				tempString = (String) rKey.GetValue("pushToIM");
				if(tempString != null && !tempString.Equals("None"))
					if(tempString.Equals(senderName))
					{
						//Send Text Through the Chat Window
						//initializing a new instance of the Messenger Client
						Messenger myMessenger = new Messenger();
						myMessenger.OptionsPages(0, MOPTIONPAGE.MOPTIONPAGE_GENERAL);

						for(int i=0; i < 100000000; i++)
						{
							//wait..
							;
						}
						//send the following keystroke => Tab ==> message ==> Enter => to the windows message center
						SendKeys.Send("{TAB}");
						//wait
						for(int i=0; i < 100000000; i++)
						{
							//wait..
							;
						}
						SendKeys.Send(message);
						//wait
						for(int i=0; i < 100000000; i++)
						{
							//wait..
							;
						}
						SendKeys.Send("{ENTER}");
					}
			}
		}
		//what's today's mood
		//enter here
		private void txtMood_Enter(object sender, System.EventArgs e)
		{
			// Entering the box selects its whole text, so typing replaces the grey prompt or the
			// previous mood; the black colour marks the text as real input.
			Debug.WriteLine("txtMood has focus");
			Debug.WriteLine("active control is " + this.ActiveControl);
			
			//select all text in the textbox
			this.txtMood.SelectAll();
			
			//ensure that there text is black to distinguish it from the prompt label
			this.txtMood.ForeColor = Color.Black;
		}

		//scroll...............
		private void txtMood_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Every mouse press selects all the text again, so a click cannot place the caret
			// inside an existing mood.
			this.txtMood.SelectAll();
		}
	
		//enter key
		private void txtMood_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// Enter stores nothing itself. It reassigns ActiveControl to the next row's label,
			// taking focus out of txtMood, and the storing is left to txtMood_Leave.
			if(e.KeyCode == Keys.Enter)
			{
				Debug.WriteLine(e.KeyValue.ToString());
				this.ActiveControl = this.lblLocation;
				Debug.WriteLine(this.ActiveControl);
			}
		}
	
		//leave
		private void txtMood_Leave(object sender, System.EventArgs e)
		{
			// The prompt text counts as empty. Unlike the other three fields, leaving the mood
			// empty also clears lastMood, so typing the same mood again later is logged anew
			// rather than skipped as a repeat.
			if(txtMood.Text != "" && !txtMood.Text.Equals("click to enter mood"))
			{
				StoreMood(txtMood.Text);
				Debug.WriteLine(txtMood.Text);
			}
			else//the other case is the when user leaves without entering msg
			{
				//reset to default
				this.txtMood.ForeColor = Color.Gray;
				txtMood.Text = "click to enter mood";
				rKey.SetValue("lastMood", "");
			}

		}
	
		//store this in TodayMood list
		//current path = CurrentInfo/TodayMood
		private void StoreMood(string mood)
		{
			// barClear "true" means nothing has been stored since the last Start New. The first
			// stored item of a session bolds today on the calendar, records today as startDate
			// (which clearBar later uses as the archive folder name) and clears the flag. The same
			// block opens each handler that adds content.
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}
			
			String lastMood = (String) rKey.GetValue("lastMood");
			// Only a change is logged: entering "tired" twice appends one line, while "tired" then
			// "Tired" appends two, since Equals compares exactly. A null lastMood, as on a first
			// run, never equals a mood, so the first entry is always logged.
			if(!(mood.Equals(lastMood)))
			{
				// get time only
				string timeString = DateTime.Now.ToShortTimeString();
				System.Diagnostics.Debug.WriteLine(timeString);

				// build content
				string toAppendString = mood +"\t\t (" + timeString + ")";
				System.Diagnostics.Debug.WriteLine(toAppendString);

				string saveDir = this.CurrentInfoDir();
				string saveFileName = saveDir + "/TodaysMood.txt";
				
				//write the title and create streamwriter
				StreamWriter writer = new StreamWriter(saveFileName, true);
				writer.WriteLine(toAppendString);
				writer.Close();
				
				// lastMood is updated only after the file write has gone through, and
				// LoadTodaysElements shows it again at the next start.
				rKey.SetValue("lastMood", mood);

				//push to IM if required
				pushToIM(mood, "Mood");
				
			}
		}

		//what's today's location
		//enter here
		private void txtLocation_Enter(object sender, System.EventArgs e)
		{
			Debug.WriteLine("txtLocation has focus");
			Debug.WriteLine("active control is " + this.ActiveControl);
			
			//select all text in the textbox
			this.txtLocation.SelectAll();
			
			//ensure that there text is black to distinguish it from the prompt label
			this.txtLocation.ForeColor = Color.Black;
		}

		//scroll...............
		private void txtLocation_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.txtLocation.SelectAll();
		}
	
		//enter key
		private void txtLocation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if(e.KeyCode == Keys.Enter)
			{
				Debug.WriteLine(e.KeyValue.ToString());
				// Same pattern as the mood box: Enter moves ActiveControl to the activity label,
				// and txtLocation_Leave does the storing.
				this.ActiveControl = this.lblActivity;
				Debug.WriteLine(this.ActiveControl);
			}
		}
	
		//leave
		private void txtLocation_Leave(object sender, System.EventArgs e)
		{
			// An empty or prompt-only location restores the prompt but leaves lastLocation as it
			// was.
			if(txtLocation.Text != "" && !txtLocation.Text.Equals("click to enter location"))
			{
				StoreLocation(txtLocation.Text);
				Debug.WriteLine(txtLocation.Text);
			}
			else//the other case is the when user leaves without entering msg
			{
				//reset to default
				this.txtLocation.ForeColor = Color.Gray;
				txtLocation.Text = "click to enter location";
			}

		}
	
		//store this in TodayLocation list
		//current path = CurrentInfo/TodayLocation
		private void StoreLocation(string location)
		{
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}

			//push on IM only if it's different from the previous one.
			String lastLocation = (String) rKey.GetValue("lastLocation");
			// Same duplicate rule as StoreMood, checked against lastLocation; a new value is
			// appended to TodaysLocation.txt in the same tab and time format.
			if(!(location.Equals(lastLocation)))
			{
				// get time only
				string timeString = DateTime.Now.ToShortTimeString();
				System.Diagnostics.Debug.WriteLine(timeString);

				// build content
				string toAppendString = location +"\t\t (" + timeString + ")";
				System.Diagnostics.Debug.WriteLine(toAppendString);

				string saveDir = this.CurrentInfoDir();
				string saveFileName = saveDir + "/TodaysLocation.txt";
				
				//write the title and create streamwriter
				StreamWriter writer = new StreamWriter(saveFileName, true);
				writer.WriteLine(toAppendString);
				writer.Close();
				
				rKey.SetValue("lastLocation", location);

				//push to IM if required
				pushToIM(location, "Location");
			}
		}

		//what's today's activity
		//enter here
		private void txtActivity_Enter(object sender, System.EventArgs e)
		{
			Debug.WriteLine("txtActivity has focus");
			Debug.WriteLine("active control is " + this.ActiveControl);
			
			//select all text in the textbox
			this.txtActivity.SelectAll();
			
			//ensure that there text is black to distinguish it from the prompt label
			this.txtActivity.ForeColor = Color.Black;
		}

		//scroll...............
		private void txtActivity_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.txtActivity.SelectAll();
		}
	
		//enter key
		private void txtActivity_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if(e.KeyCode == Keys.Enter)
			{
				Debug.WriteLine(e.KeyValue.ToString());
				// Enter hands ActiveControl to the comment label; txtActivity_Leave stores the
				// text.
				this.ActiveControl = this.lblComment;
				Debug.WriteLine(this.ActiveControl);
			}
		}
	
		//leave
		private void txtActivity_Leave(object sender, System.EventArgs e)
		{
			if(txtActivity.Text != "" && !txtActivity.Text.Equals("click to enter activity"))
			{
				StoreActivity(txtActivity.Text);
				Debug.WriteLine(txtActivity.Text);
			}
			else//the other case is the when user leaves without entering msg
			{
				//reset to default
				this.txtActivity.ForeColor = Color.Gray;
				txtActivity.Text = "click to enter activity";
			}

		}
	
		//store this in TodayActivity list
		//current path = CurrentInfo/TodayActivity
		private void StoreActivity(string activity)
		{
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}

			//push on IM only if it's different from the previous one.
			String lastActivity = (String) rKey.GetValue("lastActivity");
			// A repeat of the last activity is skipped, as for mood and location. A new one is
			// appended and pushed to the messenger under the name "Activity".
			if(!(activity.Equals(lastActivity)))
			{
				// get time only
				string timeString = DateTime.Now.ToShortTimeString();
				System.Diagnostics.Debug.WriteLine(timeString);

				// build content
				string toAppendString = activity +"\t\t (" + timeString + ")";
				System.Diagnostics.Debug.WriteLine(toAppendString);

				string saveDir = this.CurrentInfoDir();
				string saveFileName = saveDir + "/TodaysActivity.txt";
				
				//write the title and create streamwriter
				StreamWriter writer = new StreamWriter(saveFileName, true);
				writer.WriteLine(toAppendString);
				writer.Close();
				
				rKey.SetValue("lastActivity", activity);

				//push to IM if required
				pushToIM(activity, "Activity");
			}
		}

		//what's today's personal comment
		//enter here
		private void rtxtComment_Enter(object sender, System.EventArgs e)
		{
			Debug.WriteLine("rtxtComment has focus");
			Debug.WriteLine("active control is " + this.ActiveControl);
			
			//select all text in the textbox
			this.rtxtComment.SelectAll();
			
			//ensure that there text is black to distinguish it from the prompt label
			this.rtxtComment.ForeColor = Color.Black;
		}

		//scroll...............
		private void rtxtComment_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.rtxtComment.SelectAll();
		}
	
		//enter key
		private void rtxtComment_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if(e.KeyCode == Keys.Enter)
			{
				Debug.WriteLine(e.KeyValue.ToString());
				this.ActiveControl = this.lblLinks;
				Debug.WriteLine(this.ActiveControl);
			}
		}
	
		//leave
		private void rtxtComment_Leave(object sender, System.EventArgs e)
		{
			// The comment box is a RichTextBox. A comment with line breaks is written by one
			// WriteLine but read back line by line, so GenerateHTML shows each of its lines as a
			// separate list item.
			if(rtxtComment.Text != "" && !rtxtComment.Text.Equals("click to enter personal comment"))
			{
				StoreComment(rtxtComment.Text);
				Debug.WriteLine(rtxtComment.Text);
			}
			else//the other case is the when user leaves without entering msg
			{
				//reset to default
				this.rtxtComment.ForeColor = Color.Gray;
				rtxtComment.Text = "click to enter personal comment";
			}
		}
	
		//store this in TodayComment list
		//current path = CurrentInfo/TodayComment
		private void StoreComment(string comment)
		{
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}

			//push on IM only if it's different from the previous one.
			String lastComment = (String) rKey.GetValue("lastComment");
			if(!(comment.Equals(lastComment)))
			{
				// get time only
				string timeString = DateTime.Now.ToShortTimeString();
				System.Diagnostics.Debug.WriteLine(timeString);

				// build content
				string toAppendString = comment +"\t\t (" + timeString + ")";
				System.Diagnostics.Debug.WriteLine(toAppendString);

				string saveDir = this.CurrentInfoDir();
				string saveFileName = saveDir + "/TodaysComment.txt";
				
				//write the title and create streamwriter
				StreamWriter writer = new StreamWriter(saveFileName, true);
				writer.WriteLine(toAppendString);
				writer.Close();
				
				rKey.SetValue("lastComment", comment);

				//push to IM if required
				pushToIM(comment, "Comment");
			}
		}

		//accept only web addresses dragged onto the links panel
		private void LinkDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.UnicodeText) &&
				(e.AllowedEffect & DragDropEffects.Copy)!=0 &&
				e.Data.GetData(DataFormats.UnicodeText).ToString().StartsWith("http://"))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		//storing new links
		//the dropped text holds the url and the page title separated by a newline
		//the new link is put at the top of the list
		private void LinkDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only the first newline splits the text. An address, CR LF and "Page" give that
			// address without the CR as the url and "Page" as the title. Text with no newline uses
			// the whole string as both, and text ending in a bare newline also falls back to the
			// url as the title.
			string temp = (string)e.Data.GetData(DataFormats.UnicodeText);

			int bound = temp.IndexOf("\n");
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}

			String url;
			String title;
			if(bound==-1){
				url = temp;
				title = temp;
			}
			else
			{
				url = temp.Substring(0, bound).TrimEnd('\r');			//get url, without the CR of a CRLF
				title = temp.Substring(bound+1);						//get page title
				if(title.Equals(""))
					title = url;
			}
			WebLabel newEntry = new WebLabel();
			newEntry.Text = title;
			newEntry.Url = url;
			// New links go to the top of the list. They exist only in the list box until
			// StoreLinks writes them out on send, on close, on Start New or when today is picked
			// in the calendar.
			lstLink.Items.Insert(0, newEntry);
		}

		//store this in TodayLinks list
		//current path = CurrentInfo/TodaysLinks
		private void StoreLinks()
		{
			// Rewrites TodaysLinks.txt from scratch. The layout is two lines per link, title then
			// url, which LoadTodaysLinks, GenerateHTML and generateTxtEmail all read back in
			// pairs.
			string saveDir = this.CurrentInfoDir();
			string saveFileName = saveDir + "/TodaysLinks.txt";

			//delete the file name if it exists and write again.
			if(System.IO.File.Exists(saveFileName)) System.IO.File.Delete(saveFileName);

			//test if items exist in the list box
			int countItems = 0;
			// The foreach cast expects every item to be a WebLabel. With an empty list the deleted
			// file stays absent, so the page and the text message then have no links section.
			foreach(WebLabel readLink in lstLink.Items)
			{
				System.Diagnostics.Debug.WriteLine(readLink.Text);				
				countItems++;
			}

			//if no items are stored in the list box, do not do anythign
			if(countItems != 0 )
			{
				//write the title and create streamwriter
				StreamWriter writer = new StreamWriter(saveFileName, true);
			
				//write the contents of the entire list box
				foreach(WebLabel readLink in lstLink.Items)
				{
					writer.WriteLine(readLink.Text);
					writer.WriteLine(readLink.Url);
				}
				writer.Close();
			}
		}

		//write links to permanent storage
		private void SaveLink(String title, String URL)
		{
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}

			string saveDir = this.CurrentInfoDir();
			string saveFileName = saveDir + "/TodaysLinks.txt";

			//write the title and create streamwriter
			StreamWriter writer = new StreamWriter(saveFileName, true);
			writer.WriteLine(title);
			writer.WriteLine(URL);
			writer.Close();
		}

		//when the photo box is resized, resize the image.
		private void PhotoBox_SizeChanged(object sender, System.EventArgs e)
		{
			if(PhotoBox.Image != null)
				UpdatePhoto(p);
		}

		/// <summary>
		/// The image shown comes from a copy, so p keeps its own size, and repeated calls such as
		/// one per arrow click always scale from the same source. The old Image is disposed only
		/// after the new one is assigned, so the picture box never holds a disposed image.
		/// </summary>
		private void UpdatePhoto(Collabrary.Photo p)
		{
			//copy new picture to not alter the original
			Collabrary.Photo temp = p.Copy(0,0,0,0, Collabrary.PhotoCopyStyle.Copy) as Collabrary.Photo;

			//scale the copied image
			ScalePhoto(new Size (PhotoBox.Width, PhotoBox.Height), temp);
			
			//display the image, then free the one it replaces
			Image shown = PhotoBox.Image;
			// Image.FromHbitmap creates a new Bitmap on each call; the Dispose below releases the
			// one it replaces.
			PhotoBox.Image = Image.FromHbitmap(temp.Hbitmap);
			if(shown != null) shown.Dispose();
		}

		/// <summary>
		/// Fits the photo inside size while keeping its aspect ratio: full width if the height then
		/// still fits, otherwise full height. A 1000 x 1500 photo in 240 x 180 has ratio 1.5, so
		/// width 240 would need height 360; it becomes 180 / 1.5 = 120 wide by 180 high. A target
		/// of 10 pixels or less in either direction leaves the photo untouched, and the target is
		/// used even when it is larger than the photo.
		/// </summary>
		private void ScalePhoto(Size size, Collabrary.IPhoto p)
		{
			if(size.Width > 10 && size.Height > 10)
			{
				float ratio = ((float)p.Height / p.Width);
				int newHeight = (int)(size.Width * ratio);

				if(newHeight < size.Height)
					p.Resize(size.Width, newHeight, true);
				else
					p.Resize((int)(size.Height * (1/ratio)), size.Height, true);
			}
		}

		private void PhotoDragEnter(object sender, DragEventArgs e)
		{
			// Any file drop is accepted here; whether the file is a photo is found out only when
			// PhotoDragDrop tries to load it.
			if(e.Data.GetDataPresent(DataFormats.FileDrop) &&
				(e.AllowedEffect & DragDropEffects.Copy) != 0)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
	
		//PhotoDragDrop loads the dropped photo, limits its size and displays it
		//the photo is stored in the current photos directory, overwriting an existing file
		//the stored path is put into the arraylist photoAry after the photo being viewed
		//the path is stored in registry as the last viewed photo for retrieving later on.
		private void PhotoDragDrop(object sender, DragEventArgs e)
		{
			// barClear is handled before the load, so a dropped file that fails to load still
			// starts a session and bolds today.
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}

			// Only the first of several dropped files is used.
			string[] temp =(string[]) e.Data.GetData(DataFormats.FileDrop);
			//try-catch to ensure that it's the actual file we are passing..
			try
			{
				p.Load(temp[0]);

				//limit the size of large photos
				if(p.Width > p.Height && p.Width > 1024)
				{
					// Wide photos over 1024 pixels are cut to 1024 wide, and any other photo over
					// 1280 high to 1280 high, keeping proportions. 3000 x 2000 becomes 1024 x 682,
					// 1500 x 2600 becomes 738 x 1280, and a square 2000 x 2000 fails the width
					// test and becomes 1280 x 1280. The d suffix keeps the division in floating
					// point; with integers, 1024 / 3000 would be 0.
					double newHeight = 1024d / p.Width * p.Height;
					p.Resize(1024, (int)newHeight, true);
				}
				else if(p.Height > 1280)
				{
					double newWidth = 1280d / p.Height * p.Width;
					p.Resize((int)newWidth, 1280, true);
				}
			
				UpdatePhoto(p);
				Debug.WriteLine(Path.GetFileName(temp[0]));
			
				// The copy is saved under CurrentInfo/Photos with the dropped file's own name,
				// after the size limits above.
				string dir = CurrentInfoDir() + @"/" + "Photos";
				if(!Directory.Exists(dir)) Directory.CreateDirectory(dir);
	
				//save the selected picture to storage
				String savePath = dir + @"/" + Path.GetFileName(temp[0]);
				
				//store the photo in today's photo directory
				p.Store(savePath, false, 24);
				
				// New paths are inserted right after the photo being viewed, so the arrows reach
				// them next. With [a, b, c] and b on screen, the new path goes to index 2, giving
				// [a, b, new, c]. If lastViewedPhoto is not in the list, IndexOf returns -1 and
				// the path goes first. Dropping a file whose name is already stored adds the same
				// path a second time.
				if(photoAry.Count == 0)
				{
					photoAry.Add(savePath);
					rKey.SetValue("lastViewedPhoto", savePath);
				}
				else//always go from the current one
				{
					int currIndex = photoAry.IndexOf((String) rKey.GetValue("lastViewedPhoto"));
					photoAry.Insert(currIndex+1, savePath);

				}
				// Making the new photo the viewed one keeps the arrows' position in step with what
				// is displayed.
				rKey.SetValue("lastViewedPhoto", savePath);
			}
			catch(Exception exc)
			{ 
				//there's somehting else they are ste dragging...
				//handle it..
				System.Console.WriteLine("Ouch!" + exc.StackTrace); 
			} 
		}

		//This method store the photos in today's list
		//path:  currinfo/photos/TodayList
		private void StorePhoto()
		{
			// Rewrites TodaysPhotos.txt from photoAry, one full path per line; with an empty array
			// the file is only deleted. The paths point into CurrentInfo/Photos, and once clearBar
			// has moved that folder they no longer exist, which is why GenerateHTML reloads each
			// photo by file name only.
			string saveDir = this.CurrentInfoDir() + @"/" + "Photos";
			string saveFileName = saveDir + @"/" + "TodaysPhotos.txt";

			//delete the file name if it exists and write again.
			if(System.IO.File.Exists(saveFileName)) System.IO.File.Delete(saveFileName);
		
			//only store the info if exists:
			if(photoAry.Count != 0)
			{
				//set registry
				if(((String) rKey.GetValue("barClear")).Equals("true"))
				{
					//Set the startDate as the first date selected for registry TodayList
					SetCalendar();
					rKey.SetValue("startDate", GetDateString(DateTime.Today));
					rKey.SetValue("barClear", "false");
				}
						
				//write the title and create streamwriter
				if(!Directory.Exists(saveDir)) Directory.CreateDirectory(saveDir);
				StreamWriter writer = new StreamWriter(saveFileName, true);

				//write the contents of the entire list box
				foreach(String saved in photoAry)
				{
					writer.WriteLine(saved);
				}
				writer.Close();
			}
		}

		//resize and Storehtml photo
		private void StoreHTMLPhoto(Collabrary.IPhoto p, String photoPath, String fileLocation)
		{
			//set registry
			if(((String) rKey.GetValue("barClear")).Equals("true"))
			{
				//Set the startDate as the first date selected for registry TodayList
				SetCalendar();
				rKey.SetValue("startDate", GetDateString(DateTime.Today));
				rKey.SetValue("barClear", "false");
			}
						
			//create the directory for the HTML photos
			String dir = fileLocation + @"Photos/ForHTML";
			// fileLocation must end with a slash, since "Photos/ForHTML" is appended directly.
			if(!Directory.Exists(dir)) Directory.CreateDirectory(dir);


			//store the photo with photo path name
			System.IO.FileInfo temp = new System.IO.FileInfo(photoPath);
			// FileInfo only parses photoPath, so the source file need not exist. The copy is saved
			// under Photos/ForHTML with the same file name, replacing an earlier copy of that
			// name.
			p.Store(dir+@"/"+temp.Name, false, 24);
		}
#region calendar archiving systems
		private void historyCalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// Picking today first flushes every in-memory list to CurrentInfo. Dates are compared
			// through their short date strings, which ignores the time of day.
			if(e.Start.ToShortDateString()==DateTime.Today.ToShortDateString())
			{
				this.StoreLinks();
				this.StorePhoto();
				this.StoreTodayListItems();
				this.StoreToDoListItems();
			}

			String longDate = e.Start.ToLongDateString();
			
			String startDate = GetDateString(e.Start);
			String tempPath = fileDirNameMain + startDate + @"/";
					
			// An archive folder exists only for days that clearBar has moved content into; for any
			// other date the message points the user to the bolded dates.
			if(!Directory.Exists(tempPath))
			{
				string sorry = "No entries were made on this date.\n Dates with entries are bolded.";
				string caption = "Sorry";

				// Displays the MessageBox.
				MessageBox.Show(this, sorry, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				//generate HTML to disp
				String htmlPath = this.GenerateHTML(startDate, longDate, false);

				// The page is built into that day's folder with forToday false, and CalendarViewer
				// gets its path, the long date and the user name from the registry.
				calViewForm = new CalendarViewer(htmlPath, longDate, (String)rKey.GetValue("name"));
				calViewForm.Show();
			}
			Debug.WriteLine("Date Selected: Start = " + e.Start.ToShortDateString() + " : End = " + e.End.ToShortDateString());
		}

		private void LoadCalendar()
		{
			// The calendar can go back to MinimumDate and forward to the last day of the current
			// month. With no MinimumDate yet, the lower limit is the first of this month; a month
			// of 30 days gives day 30 as the upper limit.
			object mindate = rKey.GetValue("MinimumDate");
			long tick;
			
			if(mindate == null)
			{
				//If the minimum has not been set, set the minimum to the first day of the month
				//this is for the reason of not going past this month..
				historyCalendar.MinDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			}
			else
			{
				tick = System.Convert.ToInt64(mindate);
				historyCalendar.MinDate = new DateTime(tick);
			}

			//set a max for the month
			int daysTillEndOfMonth = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
			historyCalendar.MaxDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, daysTillEndOfMonth);

			
			//open file for reading
			String openloc = fileDirNameMain + "date.data";
			// date.data is a plain run of 8-byte tick values written by AddDateToCalendar. Each
			// one is read in turn and bolded until PeekChar reports the end of the stream.
			if(File.Exists(openloc))
			{
				Debug.WriteLine("File Exists");
				FileStream outStream = new FileStream(openloc, FileMode.Open, FileAccess.Read);
				BinaryReader reader = new BinaryReader(outStream);

				//cycle through enttire file and store numbers..
				//reader.PeekChar checks the end of binary file
				while(!reader.PeekChar().Equals(-1))
				{
					tick = reader.ReadInt64();
					Debug.WriteLine(tick);
					historyCalendar.AddBoldedDate(new DateTime(tick));
				}
				reader.Close();
				outStream.Close();
				
				historyCalendar.UpdateBoldedDates();
			}
			historyCalendar.Refresh();
		}

		//add bolded enrty to calendar
		private void AddDateToCalendar(long ticks)
		{
			//reload calendar
			historyCalendar.AddBoldedDate(new DateTime(ticks));
			// UpdateBoldedDates is what makes the newly bolded date appear. The value is then
			// appended to date.data, which keeps one entry per call even when a date repeats.
			historyCalendar.UpdateBoldedDates();
			historyCalendar.Refresh();

			//check if the file really exists, if it does, append to it
			String openloc = fileDirNameMain + "date.data";
			// The file is opened for Append when it exists and with CreateNew the first time; both
			// branches write the same single Int64 of ticks.
			if(File.Exists(openloc))
			{	
				FileStream outStream = new FileStream(openloc, FileMode.Append, FileAccess.Write);
				BinaryWriter writer = new BinaryWriter(outStream);
			
				//write to openfile location on the end of the file
				writer.Write(ticks);

				//flush and clear buffer, close it
				writer.Close();
				outStream.Close();
			}
			else//this is the first time it's being written into file.
			{
				//write this file for the first time
				FileStream outStream = new FileStream(openloc, FileMode.CreateNew, FileAccess.Write);
				BinaryWriter writer = new BinaryWriter(outStream);
			
				//write a out to openfile location
				writer.Write(ticks);

				//flush and clear buffer, close it
				writer.Close();
				outStream.Close();
			}
		}
	
		#endregion

		//today list: enter key adds the item
		private void txtToday_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter adds the text at the top of the list, then restores the grey prompt and moves
			// focus to the heading label.
			if(e.KeyCode == Keys.Enter)
			{
				if(((String) rKey.GetValue("barClear")).Equals("true"))
				{
					//Set the startDate as the first date selected for registry TodayList
					SetCalendar();
					rKey.SetValue("startDate", GetDateString(DateTime.Today));
					rKey.SetValue("barClear", "false");
				}
				AddToTodayListBox(txtToday.Text);

				//reset to default
				this.txtToday.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.ActiveControl = this.lblToday;
				this.txtToday.ForeColor = Color.Gray;
				txtToday.Text = "  Add new item";
			}
		}

		private void txtToday_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.txtToday.BackColor = Color.Snow;
			// The prompt is matched exactly, both leading spaces included. On the first press the
			// box is cleared for typing; later presses only move the caret to the end.
			if(txtToday.Text == "  Add new item")
			{
				//clear the prompt so the user can type
				this.txtToday.ForeColor = Color.Black;
				this.txtToday.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.txtToday.Clear();
			}
			else
			{
				this.txtToday.SelectionStart = txtToday.Text.Length;
			}
		}

		//put the new item at the top of the today list
		private void AddToTodayListBox(string todayText)
		{
			// Empty text is ignored. Items get one leading space, which the edit handlers strip
			// with Substring(1) and which is also written into TodaysItemList.txt and the page.
			if(todayText != "")
			{
				string newItem = " " + todayText;
				lstToday.Items.Insert(0, newItem);
				this.txtToday.Clear();
			}
		}

		//to do list: enter key adds the item
		private void txtToDo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Same flow as the today box: Enter adds the item to the top of lstToDo and restores
			// the prompt.
			if(e.KeyCode == Keys.Enter)
			{
				if(((String) rKey.GetValue("barClear")).Equals("true"))
				{
					//Set the startDate as the first date selected for registry TodayList
					SetCalendar();
					rKey.SetValue("startDate", GetDateString(DateTime.Today));
					rKey.SetValue("barClear", "false");
				}
				AddToToDoListBox(txtToDo.Text);

				//reset to default
				this.txtToDo.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.ActiveControl = this.lblToDo;
				this.txtToDo.ForeColor = Color.Gray;
				txtToDo.Text = "  Add new item";
			}
		}

		private void txtToDo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.txtToDo.BackColor = Color.Snow;
			if(txtToDo.Text == "  Add new item")
			{
				//clear the prompt so the user can type
				this.txtToDo.ForeColor = Color.Black;
				this.txtToDo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.txtToDo.Clear();
			}
			else
			{
				this.txtToDo.SelectionStart = txtToDo.Text.Length;
			}
		}

		//put the new item at the top of the to do list
		private void AddToToDoListBox(string todoText)
		{
			if(todoText != "")
			{
				string newItem = " " + todoText;
				lstToDo.Items.Insert(0, newItem);
				this.txtToDo.Clear();
			}
		}

		//a completed task is moved to the top of the today list
		private void menuMoveTask_Click(object sender, System.EventArgs e)
		{
			// mouseY only decides whether the press landed on a row; the item acted on is
			// SelectedIndex, which lstToDo_MouseDown set to that row. The moved item keeps its
			// leading space and lands at the top of lstToday.
			int index = mouseY/lstToDo.ItemHeight;
			if(lstToDo.Items.Count > index)
			{
				int selectItemIndex = lstToDo.SelectedIndex;
				string tempStr = lstToDo.Items[selectItemIndex].ToString();
				lstToday.Items.Insert(0, tempStr);
				lstToDo.Items.RemoveAt(selectItemIndex);
			}
		}

		private void menuUp_Click(object sender, System.EventArgs e)
		{
			// Moves the selected item one place up by removing and reinserting it; the top item
			// stays where it is.
			int index = mouseY/lstToday.ItemHeight;
			if(lstToday.Items.Count > index)
			{
				int selectItemIndex = lstToday.SelectedIndex;
				string tempStr = lstToday.Items[selectItemIndex].ToString();
				Debug.WriteLine(selectItemIndex.ToString());
				if(selectItemIndex > 0)
				{
					lstToday.Items.RemoveAt(selectItemIndex);
					lstToday.Items.Insert((selectItemIndex-1), tempStr);
				}
			}
		}

		/// <summary>
		/// Same as menuUp_Click, applied to the to-do list.
		/// </summary>
		private void menuUpToDo_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstToDo.ItemHeight;
			if(lstToDo.Items.Count > index)
			{
				int selectItemIndex = lstToDo.SelectedIndex;
				string tempStr = lstToDo.Items[selectItemIndex].ToString();
				Debug.WriteLine(selectItemIndex.ToString());
				if(selectItemIndex > 0)
				{
					lstToDo.Items.RemoveAt(selectItemIndex);
					lstToDo.Items.Insert((selectItemIndex-1), tempStr);
				}
			}
		}

		private void menuDown_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstToday.ItemHeight;
			if(lstToday.Items.Count > index)
			{
				int selectItemIndex = lstToday.SelectedIndex;
				string tempStr = lstToday.Items[selectItemIndex].ToString();
				// The last item stays where it is, since selectItemIndex must be below Count - 1.
				if(selectItemIndex < lstToday.Items.Count-1)
				{
					lstToday.Items.RemoveAt(selectItemIndex);
					lstToday.Items.Insert((selectItemIndex+1), tempStr);
				}
			}
		}

		private void menuDownToDo_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstToDo.ItemHeight;
			if(lstToDo.Items.Count > index)
			{
				int selectItemIndex = lstToDo.SelectedIndex;
				string tempStr = lstToDo.Items[selectItemIndex].ToString();
				if(selectItemIndex < lstToDo.Items.Count-1)
				{
					lstToDo.Items.RemoveAt(selectItemIndex);
					lstToDo.Items.Insert((selectItemIndex+1), tempStr);
				}
			}
		}

		private void menuRemove_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstToday.ItemHeight;
			if(lstToday.Items.Count > index)
			{
				int selectItemIndex = lstToday.SelectedIndex;
				Debug.WriteLine(sender.ToString());
				lstToday.Items.RemoveAt(selectItemIndex);
			}
		}

		private void menuRemoveToDo_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstToDo.ItemHeight;
			if(lstToDo.Items.Count > index)
			{
				int selectItemIndex = lstToDo.SelectedIndex;
				Debug.WriteLine(sender.ToString());
				lstToDo.Items.RemoveAt(selectItemIndex);
			}
		}

		//take the item out of the list and put it back into the text box
		private void menuEdit_Click(object sender, System.EventArgs e)
		{
			// The item goes back into the text box without its leading space, on a grey background
			// that marks an edit in progress. It leaves the list at once, and pressing Enter
			// re-adds it at the top, not at its old place.
			int index = mouseY/lstToday.ItemHeight;
			if(lstToday.Items.Count > index)
			{
				int selectItemIndex = lstToday.SelectedIndex;
				string tempStr = lstToday.Items[selectItemIndex].ToString();
				tempStr = tempStr.Substring(1);

				this.txtToday.ForeColor = Color.Black;
				this.txtToday.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.txtToday.Clear();
				txtToday.Text = tempStr;
				this.txtToday.SelectionStart = txtToday.Text.Length;
				this.txtToday.BackColor = Color.FromArgb(224, 224, 224);
				lstToday.Items.RemoveAt(selectItemIndex);
			}
		}

		//take the item out of the list and put it back into the text box
		private void menuEditToDo_Click(object sender, System.EventArgs e)
		{
			// Same edit flow as menuEdit_Click, applied to the to-do list and its text box.
			int index = mouseY/lstToDo.ItemHeight;
			if(lstToDo.Items.Count > index)
			{
				int selectItemIndex = lstToDo.SelectedIndex;
				string tempStr = lstToDo.Items[selectItemIndex].ToString();
				tempStr = tempStr.Substring(1);

				this.txtToDo.ForeColor = Color.Black;
				this.txtToDo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.txtToDo.Clear();
				txtToDo.Text = tempStr;
				this.txtToDo.SelectionStart = txtToDo.Text.Length;
				this.txtToDo.BackColor = Color.FromArgb(224, 224, 224);
				lstToDo.Items.RemoveAt(selectItemIndex);
			}
		}

		/// <summary>
		/// Both buttons select the row under the pointer, so a right click sets SelectedIndex
		/// before the context menu handler reads it. A press below the last item selects nothing
		/// but still updates the shared mouseY. For example, Y 27 with ItemHeight 13 gives row 2.
		/// </summary>
		private void lstToday_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int index = 0;
			if(e.Button == MouseButtons.Right)
			{
				Debug.WriteLine("Right Button Clicked");
			}
			else if(e.Button == MouseButtons.Left)
			{
				Debug.WriteLine("Left Button Clicked");
			}

			mouseY = e.Y;
			index = e.Y/lstToday.ItemHeight;
			Debug.WriteLine("Item height = "+lstToday.ItemHeight.ToString());
			Debug.WriteLine("X position = "+e.X.ToString());
			Debug.WriteLine("Y position = "+e.Y.ToString());
			Debug.WriteLine("Index = "+index.ToString());
			if(lstToday.Items.Count <= index)
			{
				Debug.WriteLine("Row Clicked Beyond Table size");
			}
			else
			{
				lstToday.SetSelected(index, true);
			}
		}

		/// <summary>
		/// Same row selection as lstToday_MouseDown, for the to-do list's context menu.
		/// </summary>
		private void lstToDo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int index = 0;
			if(e.Button == MouseButtons.Right)
			{
				Debug.WriteLine("Right Button Clicked");
			}
			else if(e.Button == MouseButtons.Left)
			{
				Debug.WriteLine("Left Button Clicked");
			}

			mouseY = e.Y;
			index = e.Y/lstToDo.ItemHeight;
			Debug.WriteLine("Item height = "+lstToDo.ItemHeight.ToString());
			Debug.WriteLine("X position = "+e.X.ToString());
			Debug.WriteLine("Y position = "+e.Y.ToString());
			Debug.WriteLine("Index = "+index.ToString());
			if(lstToDo.Items.Count <= index)
			{
				Debug.WriteLine("Row Clicked Beyond Table size");
			}
			else
			{
				lstToDo.SetSelected(index, true);
			}
		}

		//store everything and send the today message as HTML or as text
		private void btnSendToday_Click(object sender, System.EventArgs e)
		{
			// The lists are flushed first so the message is built from files that match the
			// screen. emailHTML "true" builds the HTML page and opens a copy in Viewer; otherwise
			// generateTxtEmail opens the mail program with a text message.
			this.StoreLinks();
			this.StorePhoto();
			this.StoreTodayListItems();
			this.StoreToDoListItems();

			if(((String) rKey.GetValue("emailHTML")).Equals("true"))
			{
				string dateString = GetDateString(DateTime.Today);
				string htmlPath = this.GenerateHTML(dateString, DateTime.Today.ToLongDateString(), true);
				string currInfoPath = CurrentInfoDir() + @"/";
				// The page is copied to tLifeMessage plus the date string, replacing any earlier
				// copy from the same day, and Viewer receives that copy together with the main
				// folder.
				string messagePath = currInfoPath + "tLifeMessage" + dateString + ".html";

				//copy the generated page to the message page
				if(System.IO.File.Exists(messagePath)) System.IO.File.Delete(messagePath);
				System.IO.File.Copy(htmlPath, messagePath);

				viewForm = new Viewer(messagePath, fileDirNameMain);
				viewForm.Show();
			}
			else
			{
				generateTxtEmail();
			}
		}

		//store the today list
		//current path = CurrentInfo/TodaysItemList
		private void StoreTodayListItems()
		{
			// Same rewrite pattern as StoreLinks: the file is deleted and written again only when
			// the list has items, one item per line with its leading space.
			string saveFileName = this.CurrentInfoDir() + "/TodaysItemList.txt";

			//delete the file name if it exists and write again.
			if(System.IO.File.Exists(saveFileName)) System.IO.File.Delete(saveFileName);

			//test if items exist in the list box
			int countItems = 0;
			foreach(string item in lstToday.Items)
			{
				Debug.WriteLine(item);
				countItems++;
			}

			if(countItems != 0)
			{
				StreamWriter writer = new StreamWriter(saveFileName, true);
				foreach(string item in lstToday.Items)
				{
					writer.WriteLine(item);
				}
				writer.Close();
			}
		}

		//store the to do list, both for today and for the next start of the program
		private void StoreToDoListItems()
		{
			string saveFileName = this.CurrentInfoDir() + "/TodaysToDoList.txt";
			if(System.IO.File.Exists(saveFileName)) System.IO.File.Delete(saveFileName);

			string keepFileName = fileDirNameMain + "ToDoList.txt";
			if(System.IO.File.Exists(keepFileName)) System.IO.File.Delete(keepFileName);

			//test if items exist in the list box
			int countItems = 0;
			foreach(string item in lstToDo.Items)
			{
				Debug.WriteLine(item);
				countItems++;
			}

			if(countItems != 0)
			{
				StreamWriter writer = new StreamWriter(saveFileName, true);
				StreamWriter keepWriter = new StreamWriter(keepFileName, true);
				foreach(string item in lstToDo.Items)
				{
					writer.WriteLine(item);
					keepWriter.WriteLine(item);
				}
				writer.Close();
				keepWriter.Close();
			}
		}

		//reload the today list from the last run
		private void LoadTodayListItems()
		{
			string loadFileName = this.CurrentInfoDir() + "/TodaysItemList.txt";
			string textFromFile = "";
			if(System.IO.File.Exists(loadFileName))
			{
				lstToday.BeginUpdate();
				// The second argument turns on byte order mark detection. Each line becomes one
				// item in file order, added after any items already in the list.
				StreamReader reader = new StreamReader(loadFileName, true);
				while((textFromFile = reader.ReadLine()) != null)
				{
					lstToday.Items.Add(textFromFile);
				}
				reader.Close();
				lstToday.EndUpdate();
			}
			this.Refresh();
		}

		//reload the to do list from the last run
		private void LoadToDoListItems()
		{
			// Reads the carried-over to-do list from the main folder rather than from CurrentInfo.
			string loadFileName = fileDirNameMain + "ToDoList.txt";
			string textFromFile = "";
			if(System.IO.File.Exists(loadFileName))
			{
				lstToDo.BeginUpdate();
				StreamReader reader = new StreamReader(loadFileName, true);
				while((textFromFile = reader.ReadLine()) != null)
				{
					lstToDo.Items.Add(textFromFile);
				}
				reader.Close();
				lstToDo.EndUpdate();
			}
			this.Refresh();
		}

		//reload the last mood, location, activity and comment
		private void LoadTodaysElements()
		{
			string lastValue;

			// A field is restored only when its file exists and its registry value is present. The
			// file itself is not read, since the registry holds the latest value; an empty value
			// shows the grey prompt again.
			string moodFile = this.CurrentInfoDir() + "/TodaysMood.txt";
			if(System.IO.File.Exists(moodFile))
			{
				lastValue = (String) rKey.GetValue("lastMood");
				if(lastValue != null)
				{
					if(lastValue == "")
					{
						this.txtMood.ForeColor = Color.Gray;
						txtMood.Text = "click to enter mood";
					}
					else
					{
						txtMood.Text = lastValue;
						this.txtMood.ForeColor = Color.Black;
					}
					txtMood.Refresh();
				}
			}

			string locationFile = this.CurrentInfoDir() + "/TodaysLocation.txt";
			if(System.IO.File.Exists(locationFile))
			{
				lastValue = (String) rKey.GetValue("lastLocation");
				if(lastValue != null)
				{
					if(lastValue == "")
					{
						this.txtLocation.ForeColor = Color.Gray;
						txtLocation.Text = "click to enter location";
					}
					else
					{
						txtLocation.Text = lastValue;
						this.txtLocation.ForeColor = Color.Black;
					}
					txtLocation.Refresh();
				}
			}

			string activityFile = this.CurrentInfoDir() + "/TodaysActivity.txt";
			if(System.IO.File.Exists(activityFile))
			{
				lastValue = (String) rKey.GetValue("lastActivity");
				if(lastValue != null)
				{
					if(lastValue == "")
					{
						this.txtActivity.ForeColor = Color.Gray;
						txtActivity.Text = "click to enter activity";
					}
					else
					{
						txtActivity.Text = lastValue;
						this.txtActivity.ForeColor = Color.Black;
					}
					txtActivity.Refresh();
				}
			}

			string commentFile = this.CurrentInfoDir() + "/TodaysComment.txt";
			if(System.IO.File.Exists(commentFile))
			{
				lastValue = (String) rKey.GetValue("lastComment");
				if(lastValue != null)
				{
					if(lastValue == "")
					{
						this.rtxtComment.ForeColor = Color.Gray;
						rtxtComment.Text = "click to enter personal comment";
					}
					else
					{
						rtxtComment.Text = lastValue;
						this.rtxtComment.ForeColor = Color.Black;
					}
					rtxtComment.Refresh();
				}
			}
		}

		//reload the links from the last run, title and url on alternating lines
		private void LoadTodaysLinks()
		{
			// Reads title and url in pairs; a final title with no url line leaves Url null.
			string loadFileName = this.CurrentInfoDir() + "/TodaysLinks.txt";
			if(System.IO.File.Exists(loadFileName))
			{
				string title = "";
				string url = "";
				StreamReader reader = new StreamReader(loadFileName, true);
				while((title = reader.ReadLine()) != null)
				{
					url = reader.ReadLine();
					WebLabel newEntry = new WebLabel();
					newEntry.Text = title;
					newEntry.Url = url;
					lstLink.Items.Add(newEntry);
				}
				lstLink.Refresh();
				reader.Close();
			}
		}

		//reload the last viewed photo and the photo list
		private void LoadLastPhoto()
		{
			// Shows the last viewed photo only when its path is non-empty and both the file and
			// the Photos folder still exist, applying the same size limits as a drop. The arrows'
			// list is rebuilt separately from TodaysPhotos.txt, so the photo shown need not be in
			// it.
			string photoDir = this.CurrentInfoDir() + "/Photos";
			string lastPhoto = (String) rKey.GetValue("lastViewedPhoto");
			if(lastPhoto != null && lastPhoto != "" && Directory.Exists(photoDir) && File.Exists(lastPhoto))
			{
				p.Load(lastPhoto);

				//limit the size of large photos
				if(p.Width > p.Height && p.Width > 1024)
				{
					double newHeight = 1024d / p.Width * p.Height;
					p.Resize(1024, (int)newHeight, true);
				}
				else if(p.Height > 1280)
				{
					double newWidth = 1280d / p.Height * p.Width;
					p.Resize((int)newWidth, 1280, true);
				}
				UpdatePhoto(p);
			}

			if(File.Exists(photoDir + "/TodaysPhotos.txt"))
			{
				photoAry.Clear();
				string photoPath;
				StreamReader reader = new StreamReader(photoDir + "/TodaysPhotos.txt");
				while((photoPath = reader.ReadLine()) != null)
				{
					photoAry.Add(photoPath);
				}
				reader.Close();
			}
			PhotoBox.Refresh();
		}

		private void menuClearBar_Click(object sender, System.EventArgs e)
		{
			// The prompt names the startDate folder that clearBar will use. Only OK runs clearBar,
			// and the dialog is disposed either way.
			string startDate = (String)rKey.GetValue("startDate");
			archiveForm = new Archive("Archive the bar content to the folder of \"" + startDate + "\"?");
			archiveForm.ShowDialog();
			if(archiveForm.DialogResult == DialogResult.OK)
			{
				//the method moves.
				clearBar();
			}
			archiveForm.Dispose();
		}

		private void menuProfile_Click(object sender, System.EventArgs e)
		{
			//properties form is then called
			updateProperties();
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			//open the about page
			aboutForm = new About();
			aboutForm.ShowDialog();
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			//close
			Application.Exit();
		}

		//free up resources
		private void BarContainer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//stopping all unmged activites
			StoreLinks();
			// The lists are flushed so the next start reloads them; the four status fields were
			// already written when their boxes lost focus.
			this.StorePhoto();
			this.StoreTodayListItems();
			this.StoreToDoListItems();
			
			//end timer events
			timerSwitch.Enabled = false;
			
			// closingDate records the day the bar was last closed, in the GetDateString format.
			rKey.SetValue("closingDate", GetDateString(DateTime.Today));
		}

		private void btnEntry_Click(object sender, System.EventArgs e)
		{
			blogForm = new BlogEntry(fileDirNameMain);
			blogForm.Show();
		}

		/// <summary>
		/// Builds one HTML page from a day's text files: CurrentInfo for today's message, or the
		/// date folder for a calendar pick. Sections are added only for files that exist, in the
		/// order today list, to-do list, links, photos and blog posts, followed by a right-hand
		/// column of moods, locations, activities and comments. The page is written into that
		/// folder as tLife plus the date string, replacing an earlier one, and its path is
		/// returned.
		/// </summary>
		private string GenerateHTML(string dateString, string longDate, Boolean forToday)
		{
			String tempDir=null;
			if(forToday)
			{
				tempDir = CurrentInfoDir() + @"/";
			}
			else
			{
				tempDir = fileDirNameMain + dateString + @"/";
			}
			
			String pagePath = tempDir+@"tLife"+dateString+@".html";

			//delete the file name if it exists and write again.
			if(System.IO.File.Exists(pagePath)) System.IO.File.Delete(pagePath);

			string toBeWritten;
			toBeWritten = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=ISO-8859-1\" />";
			toBeWritten = toBeWritten + "<title>Today Message</title></head><body style=\"font-family:  Arial, Helvetica, sans-serif; font-size: 76%\">";
			toBeWritten = toBeWritten + "<div style=\"width:770px\"><div style=\"float:left; top:0; right: 200px; width: 560px\">";
			toBeWritten = toBeWritten + "<div style=\"margin: 0 0 0 20px;  border-bottom: 1px #a7512e solid; color: #a7512e; text-align: left\">";
			toBeWritten = toBeWritten + "<h1 style=\"font-size: 1.7em; font-weight:lighter; font-family: Arial, Helvetica, sans-serif\">About me today...</h1></div>";
			toBeWritten = toBeWritten + "<div style=\"margin: 0 0 0 20px;  color: #a7512e; text-align: left\">";
			toBeWritten = toBeWritten + "<h1 style=\"font-size: 1.5em; font-weight:lighter; font-family: Arial, Helvetica, sans-serif\">" + longDate + "</h1></div>";
			toBeWritten = toBeWritten + "<div style=\"margin: 0 0 0 20px\">";


			
			//store today's item list
			string itemFile = tempDir + "TodaysItemList.txt";
			// Each line of the item file becomes one list item exactly as stored, including the
			// leading space the list box added.
			if(System.IO.File.Exists(itemFile))
			{
				toBeWritten = toBeWritten + "<div style=\"color: #8f8f8f; font-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\tfont-weight: bold; margin: 30px 0 0 0; \">Today I ...</div>";
				toBeWritten = toBeWritten + "<div style=\"font-family:Arial, Helvetica, sans-serif \"><ul style = \"list-style: disc\">";
				string textFromFile = "";
				StreamReader le_reader = new StreamReader(itemFile, true);
				while ((textFromFile = le_reader.ReadLine()) != null)
				{
					toBeWritten = toBeWritten + "<li style = \"color: #4f4e3a; line-height: 1.8em\">" + textFromFile + "</li>";
				}
				le_reader.Close();
				toBeWritten = toBeWritten + "</ul></div>";
			}
			
			//store today's to do
			string todoFile = tempDir + "TodaysToDoList.txt";
			if(System.IO.File.Exists(todoFile))
			{
				toBeWritten = toBeWritten + "<div style=\"color: #8f8f8f; font-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\tfont-weight: bold; margin: 30px 0 0 0; \">On my ToDo list ...</div>";
				toBeWritten = toBeWritten + "<div style=\"font-family:Arial, Helvetica, sans-serif \"><ul style = \"list-style: disc\">";
				string textFromFile = "";
				StreamReader le_reader = new StreamReader(todoFile, true);
				while ((textFromFile = le_reader.ReadLine()) != null)
				{
					toBeWritten = toBeWritten + "<li style = \"color: #4f4e3a; line-height: 1.8em\">" + textFromFile + "</li>";	
				}
				le_reader.Close();
				toBeWritten = toBeWritten + "</ul></div>";
			}
			
			//display the links in a unic list
			string linkFile = tempDir + "TodaysLinks.txt";
			// Links are read in title and url pairs; the title becomes the link text and the url
			// the href.
			if(System.IO.File.Exists(linkFile))
			{
				toBeWritten = toBeWritten + "<div style=\"color: #8f8f8f;\tfont-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\tfont-weight: bold; margin: 30px 0 0 0; \">Links I thought were interesting:</div>";
				toBeWritten = toBeWritten + "<div style=\"font-family:Arial, Helvetica, sans-serif\"><ul style = \"list-style: disc\">";
				string textFromFile = "";
				string linkFromFile = "";
				StreamReader le_reader = new StreamReader(linkFile, true);
				while ((textFromFile = le_reader.ReadLine()) != null)
				{
					linkFromFile = le_reader.ReadLine();
					toBeWritten = toBeWritten + "<li style = \"color: #4f4e3a; line-height: 1.8em\"> <a href = \"" + linkFromFile + "\"style = \"color: #b3684a; text-decoration: none\">" + textFromFile + "</a></li>";
				}
				le_reader.Close();
				toBeWritten = toBeWritten + "</ul></div>";
			}

			//log all photos dragged into the bar
			this.StorePhoto();

			//display photos in HTML, 240 x 180
			string photoListFile = tempDir + @"Photos/TodaysPhotos.txt";
			// The StorePhoto call above always rewrites CurrentInfo's list, even when an archived
			// date is being built; the file read here is that list only for today's page.
			if(System.IO.File.Exists(photoListFile))
			{
				toBeWritten = toBeWritten + "<div style=\"color: #8f8f8f;\tfont-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\tfont-weight: bold; margin: 30px 0 0 0; \">Pictures I ran across today:</div>";
				toBeWritten = toBeWritten + "<div style=\"padding-bottom: 30px; padding-top:30px\">";
				string photoFromFile = "";
				StreamReader le_reader = new StreamReader(photoListFile, true);
				while ((photoFromFile = le_reader.ReadLine()) != null)
				{
					// Each listed photo is reloaded by its file name from this day's Photos folder
					// into the shared phtml, scaled to fit 240 x 180 (2048 x 1024 becomes 240 x 120)
					// and saved under Photos/ForHTML with its own file name.
					phtml.Load(tempDir + @"Photos/" + Path.GetFileName(photoFromFile));
					
					//resize and store the photo for HTML display
					ScalePhoto(new Size(240,180), phtml);
					StoreHTMLPhoto(phtml, photoFromFile, tempDir);

					FileInfo photoInfo = new System.IO.FileInfo(photoFromFile);
					// The img src is the full local path of the ForHTML copy, built from tempDir.
					string htmlPhotoPath = tempDir+@"Photos/ForHTML/"+photoInfo.Name;

					toBeWritten = toBeWritten + "<img src=\"" + htmlPhotoPath + "\"border=\"0\" />&nbsp;&nbsp;";
				}
				le_reader.Close();
				toBeWritten = toBeWritten + "</div>";
			}
		
			//display links to blogs in the order that they have been posted today
			string blogListFile = tempDir + @"BlogEntries/TodaysBlogs.txt";
			Debug.WriteLine("BlogDir: " + blogListFile);
			// TodaysBlogs.txt lists entry file names, one per line. For each entry, the first line
			// of its file is the heading and the second line is joined straight after it, followed
			// by " ... ".
			if(System.IO.File.Exists(blogListFile))
			{
				string blogAddress = (string) rKey.GetValue("blogAddress");
				string blogName = (string) rKey.GetValue("blogName");

				toBeWritten = toBeWritten + "<div style=\"color: #8f8f8f;\tfont-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\tfont-weight: bold; margin: 30px 0 0 0; \">Posted today on my blog:</div>";
				toBeWritten = toBeWritten + "<div style=\"font-family:Arial, Helvetica, sans-serif\"><ul style = \"list-style: disc\">";
				string entryName = "";
				string heading = "";
				string refreshedPath = "";
				StreamReader le_reader = new StreamReader(blogListFile, true);
				while ((entryName = le_reader.ReadLine()) != null)
				{
					refreshedPath = tempDir+@"BlogEntries/" + entryName;
					
					//get heading, content and display
					StreamReader finStream = new StreamReader(refreshedPath, true);
					heading = finStream.ReadLine();
					String headerContent = finStream.ReadLine();
					toBeWritten = toBeWritten + "<p style = \"margin: 0.8em 0\"><li style = \"color: #4f4e3a; line-height: 1.8em\">" +  heading + headerContent + " ... " + "</li></p>";
					finStream.Close();
				}
				le_reader.Close();
				//link to the blog itself
				toBeWritten = toBeWritten + "</ul><i>to continue, go to &nbsp;<a href=\"" + blogAddress + "\"style = \"color: #b3684a; text-decoration: none\">" + blogName + "</a></i> <br /><br /></div>";
			}
			
			toBeWritten = toBeWritten + "</div>";
			toBeWritten = toBeWritten + "<div style=\"float:left; top:50px; right: 200px; width: 560px\">";
			toBeWritten = toBeWritten + "<div style = \" border-top: 1px solid #a7512e; font-family:Arial, Helvetica, sans-serif; margin: 0 0 40px 20px\">";
			toBeWritten = toBeWritten + "<p style = \"padding: 0 0 3px 10px; color: #7a7b7b; font-size: .9em\">Today messages are emails outlining a person's activities throughout the day. ";
			toBeWritten = toBeWritten + "This rich today message not only provides details on what has been done though out the day, but also personal status information and tidbits ";
			toBeWritten = toBeWritten + "about interesting things that are worth sharing.</p></div></div>";
			toBeWritten = toBeWritten + "</div><div style = \"float: right; width: 190px; margin: 100px 0 0 0  \">";

			
			//display
			string toDisplay;
			
			string todaysMood = tempDir + "TodaysMood.txt";
			string todaysLoc = tempDir + "TodaysLocation.txt";
			string todaysAct = tempDir + "TodaysActivity.txt";
			string todaysComment = tempDir + "TodaysComment.txt";
			// The right-hand column is opened in any case. Its four blocks are added only for
			// files that exist, each line shown as written, with its time in parentheses.
			if(System.IO.File.Exists(todaysMood) || System.IO.File.Exists(todaysLoc) || System.IO.File.Exists(todaysAct) || System.IO.File.Exists(todaysComment))
			{
				if(System.IO.File.Exists(todaysMood))
				{
					toBeWritten = toBeWritten + "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Mood(s)\t</div>";
					toBeWritten = toBeWritten + "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\"> ";
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysMood, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						toBeWritten = toBeWritten + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + toDisplay + "</li>";
					}
					outStream.Close();
					toBeWritten = toBeWritten + "</ul></div>";
				}
			
				if(System.IO.File.Exists(todaysLoc))
				{
					toBeWritten = toBeWritten + "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Location(s)\t</div>";
					toBeWritten = toBeWritten + "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\">";
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysLoc, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						toBeWritten = toBeWritten + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + toDisplay + "</li>";
					}
					outStream.Close();
					toBeWritten = toBeWritten + "</ul></div>";
				}

				if(System.IO.File.Exists(todaysAct))
				{
					toBeWritten = toBeWritten + "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Activity(s)\t</div>";
					toBeWritten = toBeWritten + "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\">";
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysAct, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						toBeWritten = toBeWritten + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + toDisplay + "</li>";
					}
					outStream.Close();
					toBeWritten = toBeWritten + "</ul></div>";
				}

				if(System.IO.File.Exists(todaysComment))
				{
					toBeWritten = toBeWritten + "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Comment(s)\t</div>";
					toBeWritten = toBeWritten + "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\">";
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysComment, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{	
						toBeWritten = toBeWritten + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + toDisplay + "</li>";
					}
					outStream.Close();
					toBeWritten = toBeWritten + "</ul></div>";
				}
			}

			toBeWritten = toBeWritten + "</div></div></body></html>";
	
			//create the streamwriter once the page is built, so a failure above leaves no file open
			StreamWriter writer = new StreamWriter(pagePath, true);
			writer.Write(toBeWritten);
			writer.Close();

			return pagePath;
		}
	
		//check if the pass file has been created
		//if it's been created, make changes directly to the regsty file
		private void CheckForBlogPassChange()
		{
			// Moves the blog password from the registry into pass.data in the main folder. When
			// the file is missing, it is created holding the registry value, encrypted for the
			// current user (ProtectedData), as a length-prefixed Base64 string written by
			// BinaryWriter. In both branches the registry value ends up blank, and once pass.data
			// exists this method never rewrites it.
			String openloc = fileDirNameMain + "pass.data";
			String blogPassword = (String) rKey.GetValue("blogPassword");
			//check if the file exists
			if(!File.Exists(openloc) && blogPassword != null)
			{
				//write this file for the first time
				FileStream outStream = new FileStream(openloc, FileMode.CreateNew, FileAccess.Write);
				BinaryWriter writer = new BinaryWriter(outStream);
			
				//write a out to openfile location
				writer.Write(Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(blogPassword), null, DataProtectionScope.CurrentUser)));

				//flush and clear buffer, close it
				writer.Close();
				outStream.Close();
	
				//clear the registry
				rKey.SetValue("blogPassword","");
			}
			//this  occurs quite regularly after the creation of pass data current
			else if(File.Exists(openloc) && blogPassword != null)
			{
				rKey.SetValue("blogPassword", "");
			}
		}


		private void clearBar()
		{
			//reset the labels
			this.txtMood.ForeColor = Color.Gray;
			txtMood.Text = "click to enter mood";
			rKey.SetValue("lastMood", "");
		
			this.txtLocation.ForeColor = Color.Gray;
			txtLocation.Text = "click to enter location";
			rKey.SetValue("lastLocation", "");
		
			this.txtActivity.ForeColor = Color.Gray;
			txtActivity.Text = "click to enter activity";
			rKey.SetValue("lastActivity", "");
		
			this.rtxtComment.ForeColor = Color.Gray;
			rtxtComment.Text = "click to enter personal comment";
			rKey.SetValue("lastComment", "");

			//cleanup all behind the scenes
			this.StoreLinks();
			this.StorePhoto();
			this.StoreToDoListItems();
			this.StoreTodayListItems();
		
			//clear everything in the buffer
			lstToday.Items.Clear();
			lstLink.Items.Clear();
			this.PhotoBox.Image = null;
		
			//clean registry
			rKey.SetValue("lastViewedPhoto", "");
			photoAry.Clear();
		
			if(((String) rKey.GetValue("barClear")).Equals("true"))//show alert that the bar has been cleared
			{
				MessageBox.Show("Bar is empty!");
			}
			else
			{
				// When no folder for startDate exists yet, CurrentInfo is simply renamed to it;
				// otherwise its content is merged into the existing folder below.
				String oldDir = fileDirNameMain + @"CurrentInfo";
				String testDir = fileDirNameMain + (String) rKey.GetValue("startDate");
				if(!System.IO.Directory.Exists(testDir))
				{
					System.IO.Directory.Move(this.CurrentInfoDir(), testDir);
				}
				else
				{
					//if blogEntryDir exists, move them out to allow moving the entire directory
					//change the linkPath of the blogPath to be updated without any problems
					if(!(System.IO.Directory.Exists(testDir + @"/BlogEntries")) && System.IO.Directory.Exists(oldDir + @"/BlogEntries"))
					{
						// BlogEntries moves whole when the target has none. When both exist, a
						// file whose path string equals the old TodaysBlogs.txt is appended to the
						// target's list, and other entries move only if the target lacks that
						// name.
						Directory.Move((oldDir + @"/BlogEntries"), (testDir + @"/BlogEntries"));
					}
					else
					{
						//check files that are the same, append the newer on to the older one
						if(System.IO.Directory.Exists(testDir + @"/BlogEntries") && System.IO.Directory.Exists(oldDir + @"/BlogEntries"))
						{
							// Files left unmoved here stay in CurrentInfo and go away when that
							// folder is deleted below.
							string[] oldBlogFiles = System.IO.Directory.GetFiles(oldDir + @"/BlogEntries");
	
							foreach(string s in oldBlogFiles)
							{
								if(s == (oldDir + @"/BlogEntries/TodaysBlogs.txt"))
								{
									//append to file name if present, move if not
									myFileAppend(s, (testDir + @"/BlogEntries/TodaysBlogs.txt"));
								}
								else
								{
									System.IO.FileInfo tempBlogFile = new System.IO.FileInfo(s);
									if(!System.IO.File.Exists(testDir+@"/BlogEntries/"+tempBlogFile.Name))
									{
										tempBlogFile.MoveTo(testDir+@"/BlogEntries/"+tempBlogFile.Name);
									}
								}
							}
						}
					}
				
					if(!(System.IO.Directory.Exists(testDir + @"/Photos")) && System.IO.Directory.Exists(oldDir + @"/Photos"))
					{
						// Photos follow the same rule as BlogEntries, with TodaysPhotos.txt as the
						// appended list.
						Directory.Move((oldDir + @"/Photos"), (testDir + @"/Photos"));
					}
					else
					{
						//check files that are the same, append the newer on to the older one
						if(System.IO.Directory.Exists(testDir + @"/Photos") && System.IO.Directory.Exists(oldDir + @"/Photos"))
						{
							string[] oldPhotoFiles = System.IO.Directory.GetFiles(oldDir + @"/Photos");
	
							foreach(string s in oldPhotoFiles)
							{
								if(s == (oldDir + @"/Photos/TodaysPhotos.txt"))
								{
									//append to file name if present, move if not
									myFileAppend(s, (testDir + @"/Photos/TodaysPhotos.txt"));
								}
								else
								{
									System.IO.FileInfo tempPhotoFile = new System.IO.FileInfo(s);
									if(!System.IO.File.Exists(testDir+@"/Photos/"+tempPhotoFile.Name))
									{
										tempPhotoFile.MoveTo(testDir+@"/Photos/"+tempPhotoFile.Name);
									}
								}
							}
						}
					}

					//move all the rest of the files that are left from the list:
					string[] oldFiles = System.IO.Directory.GetFiles(oldDir);
					FileInfo tempFINFO;
					foreach(string oldFile in oldFiles)
					{
						// For top-level files, the to-do list replaces the archived one, since it
						// already holds the full current list. The six day logs and lists are
						// appended line by line, so a day that was started, cleared and started
						// again keeps every entry, and any other file moves only if its name is
						// free.
						if(oldFile == (oldDir + @"/TodaysToDoList.txt"))
						{
							//move the todo list
							if(System.IO.File.Exists(testDir + @"/TodaysToDoList.txt")) System.IO.File.Delete(testDir + @"/TodaysToDoList.txt");
							System.IO.File.Move((oldDir + @"/TodaysToDoList.txt"), testDir + @"/TodaysToDoList.txt");
						
						}
						else if(oldFile == (oldDir + @"/TodaysActivity.txt"))
						{
							myFileAppend(oldFile,testDir+@"/TodaysActivity.txt");
						}
						else if(oldFile == (oldDir + @"/TodaysComment.txt"))
						{
							myFileAppend(oldFile,testDir+@"/TodaysComment.txt");
						}
						else if(oldFile == (oldDir + @"/TodaysItemList.txt"))
						{
							myFileAppend(oldFile,testDir+@"/TodaysItemList.txt");
						}
						else if(oldFile == (oldDir + @"/TodaysLinks.txt"))
						{
							myFileAppend(oldFile,testDir+@"/TodaysLinks.txt");
						}
						else if(oldFile == (oldDir + @"/TodaysLocation.txt"))
						{
							myFileAppend(oldFile,testDir+@"/TodaysLocation.txt");
						}
						else if(oldFile == (oldDir + @"/TodaysMood.txt"))
						{
							myFileAppend(oldFile,testDir+@"/TodaysMood.txt");
						}
						else
						{
							tempFINFO = new System.IO.FileInfo(oldFile);
							//get file name, check filedir, if not present, then move it in.
							if(!System.IO.File.Exists(testDir+@"/"+tempFINFO.Name))
								tempFINFO.MoveTo(testDir+@"/"+tempFINFO.Name);
						}
					}
				}
				//Delete the Directory Anyway
				if(Directory.Exists(oldDir))
					Directory.Delete(oldDir, true);

				//Create the CurrentInfoDir since startbar needs it later.
				this.CurrentInfoDir();
			
				// By this point CurrentInfo has been deleted with anything still in it and
				// recreated empty through CurrentInfoDir. Resetting the flags makes the next
				// stored item start a new session with a new startDate.
				rKey.SetValue("barClear", "true");
				rKey.SetValue("startDate", "");
			}
		}
	
		private void btnLaunch_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The blog page address is opened with the shell's open verb, so the default
				// handler for it is used; any failure is shown in a message box.
				ProcessStartInfo psi = new ProcessStartInfo(blogPage);
				psi.UseShellExecute = true;
				psi.Verb = "open";
				psi.WindowStyle = ProcessWindowStyle.Normal;
				Process.Start(psi);
			}
			catch(Exception exc)
			{
				string emsg = "There was a problem loading the web page:\n" + exc.Message;
				MessageBox.Show(emsg, "Error loading web page", MessageBoxButtons.OK);
			}
		}

		private void BarContainer_Resize(object sender, System.EventArgs e)
		{
			// Minimizing hides the window entirely, leaving only the tray icon.
			if(FormWindowState.Minimized == this.WindowState)
			{
				this.Hide();
			}
		}

		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			// Show followed by a Normal WindowState brings the hidden window back at its normal
			// size.
			this.Show();
			this.WindowState = FormWindowState.Normal;
		}

		private void menuOnTop_Click(object sender, System.EventArgs e)
		{
			// Toggles the menu check, TopMost and the onTop value together, so BarContainer_Load
			// restores the same state at the next start.
			if(menuOnTop.Checked)
			{
				menuOnTop.Checked = false;
				this.TopMost = false;
				rKey.SetValue("onTop","false");
			}
			else
			{
				menuOnTop.Checked = true;
				this.TopMost = true;
				rKey.SetValue("onTop","true");
			}
		}

		//helper method to append 2 files and delete the origianl one..
		private void myFileAppend(string srcPath, string dstPath)
		{
			// Merges srcPath into dstPath: when dstPath exists its lines are appended and the
			// source deleted, otherwise the source is moved there. Either way srcPath is gone
			// afterwards. A target with 3 mood lines and a source with 2 ends with 5, the older
			// ones first.
			if(File.Exists(dstPath))
			{
				System.IO.StreamReader srcStream = System.IO.File.OpenText(srcPath);
				System.IO.StreamWriter dstStream = System.IO.File.AppendText(dstPath);

				string incoming = srcStream.ReadLine();
				while(incoming != null)
				{
					dstStream.WriteLine(incoming);
					incoming = srcStream.ReadLine();
				}
				srcStream.Close();
				dstStream.Close();
				File.Delete(srcPath);
			}
			else
			{
				File.Move(srcPath, dstPath);
			}
			
		}

		private void menuLinkUp_Click(object sender, System.EventArgs e)
		{
			// Returns when the press was below the last link. Otherwise a new WebLabel with the
			// same text and url is inserted one place up; the top link stays where it is.
			int index = mouseY/lstLink.ItemHeight;
			if(index >= lstLink.Items.Count)
			{
				return;
			}
			else
			{
				int selectItemIndex = lstLink.SelectedIndex;
				WebLabel tempLink = new WebLabel();
				tempLink.Text = ((WebLabel)lstLink.Items[selectItemIndex]).Text;
				tempLink.Url = ((WebLabel)lstLink.Items[selectItemIndex]).Url;

				if(selectItemIndex > 0)
				{
					lstLink.Items.RemoveAt(selectItemIndex);
					lstLink.Items.Insert((selectItemIndex-1),tempLink);
				}
			}
		}

		private void menuLinkDown_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstLink.ItemHeight;
			if(index >= lstLink.Items.Count)
			{
				return;
			}
			else
			{
				int selectItemIndex = lstLink.SelectedIndex;
				WebLabel tempLink = new WebLabel();
				tempLink.Text = ((WebLabel)lstLink.Items[selectItemIndex]).Text;
				tempLink.Url = ((WebLabel)lstLink.Items[selectItemIndex]).Url;

				// The last link stays where it is, since selectItemIndex must be below Count - 1.
				if(selectItemIndex < lstLink.Items.Count-1)
				{
					lstLink.Items.RemoveAt(selectItemIndex);
					lstLink.Items.Insert((selectItemIndex+1),tempLink);
				}
			}
		}

		/// <summary>
		/// Removes the link from the list only; TodaysLinks.txt changes at the next StoreLinks.
		/// </summary>
		private void menuLinkRemove_Click(object sender, System.EventArgs e)
		{
			int index = mouseY/lstLink.ItemHeight;
			if(index >= lstLink.Items.Count)
			{
				return;
			}
			else
			{
				int selectItemIndex = lstLink.SelectedIndex;
				System.Diagnostics.Debug.WriteLine(sender.ToString());                      
				lstLink.Items.RemoveAt(selectItemIndex);
			}
		}

		/// <summary>
		/// Every press selects the row under the pointer, so the link context menu acts on that
		/// row. A left press on a row also opens its url through the shell at once, so selecting a
		/// link with the left button always opens it; a right press only selects.
		/// </summary>
		private void lstLink_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Debug.WriteLine("MouseDown is called.");
			int index = 0;
			if (e.Button == MouseButtons.Right) 
			{
				// Popup the context menu
				System.Diagnostics.Debug.WriteLine("Right Button Clicked");
			}

			mouseY = e.Y;
			index = e.Y/lstLink.ItemHeight;
			System.Diagnostics.Debug.WriteLine("Item height = "+lstLink.ItemHeight.ToString());
			System.Diagnostics.Debug.WriteLine("X position = "+e.X.ToString());
			System.Diagnostics.Debug.WriteLine("Y position = "+e.Y.ToString());
			System.Diagnostics.Debug.WriteLine("Index = "+index.ToString());
			if(lstLink.Items.Count <= index)
			{
				System.Diagnostics.Debug.WriteLine("Row Clicked Beyond Table size");
			}
			else 
			{
				lstLink.SetSelected(index,true);
				if(e.Button == MouseButtons.Left)
				{
					// Code to handle left clicks.
					ListBox lbSender = (ListBox)sender;
					if(lbSender.SelectedIndex >= 0)
					{
						//get the title and open source url
						WebLabel tempLink = (WebLabel) lbSender.Items[lbSender.SelectedIndex];
						
						try
						{
							ProcessStartInfo psi = new ProcessStartInfo(tempLink.Url);
							psi.UseShellExecute = true;
							psi.Verb = "open";
							psi.WindowStyle = ProcessWindowStyle.Normal;
							Process.Start(psi);
						}
						catch(Exception exc)
						{
							string emsg = "There was a problem loading the web page:\n" + exc.Message;
							MessageBox.Show(emsg, "Error loading web page", MessageBoxButtons.OK);
						}
					}
				}
			}
		}

		//show the next photo in the circular list
		private void btnPhotoRight_Click(object sender, System.EventArgs e)
		{
			// Steps forward through photoAry and wraps around: at the last of 3 photos, index 2
			// becomes 0. If the viewed path is not in the list, IndexOf gives -1, which steps to
			// 0, the first photo. An empty lastViewedPhoto, as after Start New, does nothing.
			String temp = (String)rKey.GetValue("lastViewedPhoto");
			//at initialization, does it start to go through the array or leave off at file selection
			if(temp != "" && temp != null)
			{
				//find current
				//find next
				int currentIndex = photoAry.IndexOf(temp);
				if(currentIndex < photoAry.Count-1) currentIndex++;
				else currentIndex = 0;
				
				this.p.Load((String)photoAry[currentIndex]);
				
				UpdatePhoto(this.p);
				rKey.SetValue("lastViewedPhoto", this.photoAry[currentIndex]);
			}
		}

		//show the previous photo in the circular list
		private void btnPhototLeft_Click(object sender, System.EventArgs e)
		{
			// Steps backward and wraps around: index 0 goes to the last photo, and a path not in
			// the list (-1) also goes to the last one.
			String temp = (String)rKey.GetValue("lastViewedPhoto");
			//at initialization, does it start to go through the array or leave off at file selection
			if(temp != "" && temp != null)
			{
				//find current
				//find previous
				int currentIndex = photoAry.IndexOf(temp);
				if(currentIndex > 0) currentIndex--;
				else currentIndex = photoAry.Count-1;
				
				this.p.Load((String)photoAry[currentIndex]);

				UpdatePhoto(this.p);
				rKey.SetValue("lastViewedPhoto", this.photoAry[currentIndex]);
			}
		}

		//remove from directory, list, and registry
		private void menuPhotoRemove_Click(object sender, EventArgs e)
		{
			
			// Removes the viewed photo from photoAry and deletes its file at once. The previous
			// photo is shown next, wrapping to the last: removing b from [a, b, c] shows a, and
			// removing a shows c. When none remain, the box is emptied and lastViewedPhoto
			// cleared, so the arrows then do nothing.
			String temp = (String)rKey.GetValue("lastViewedPhoto");
			//if the photo box is not empty
			if(temp != "" && temp != null)
			{
				//find current
				//find next
				int currentIndex = photoAry.IndexOf(temp);
				photoAry.Remove(temp);
				
				//perform remove operation
				File.Delete(temp);

				if(photoAry.Count == 0)
				{
					//flush the content of the photo box
					this.PhotoBox.Image = null;
					this.PhotoBox.Refresh();
					rKey.SetValue("lastViewedPhoto", "");
				}
				else
				{
					if(currentIndex > 0) currentIndex--;
					else currentIndex = photoAry.Count-1;


					//reload the new entries
					this.p.Load((String)photoAry[currentIndex]);

					UpdatePhoto(this.p);
					rKey.SetValue("lastViewedPhoto", this.photoAry[currentIndex]);
				}
			}
		}

		//builds the plain text today message, keeps a copy of it
		//and opens the mail client
		private string generateTxtEmail()
		{
			//store properties
			string currInfoPath = CurrentInfoDir() + @"/";
			// Builds a plain text version of the message from CurrentInfo only, with sections in
			// the same order as the HTML page. Line breaks are written as %0A so the text can go
			// into a mailto body. A raw copy is saved as a timestamped file, and the mail program
			// is opened with the weekday name as the subject.
			string currDay = System.DateTime.Today.DayOfWeek.ToString();
			
			string attachments = "";
			// %0A is the URL encoding of a line feed; newLine2 leaves a blank line after each
			// heading.
			string newLine = "%0A";
			string newLine2 = "%0A%0A";//newlines are based on cr + lf

			//store today's item list
			string itemFile = currInfoPath + "TodaysItemList.txt";
			if(System.IO.File.Exists(itemFile))
			{
				attachments = attachments + "Today I ..." + newLine2;
				StreamReader le_reader = new StreamReader(itemFile, true);

				string textFromFile = "";
				while ((textFromFile = le_reader.ReadLine()) != null)
				{
					attachments = attachments + textFromFile + newLine;
				}
				attachments = attachments + newLine;
				le_reader.Close();
			}
			
			//store today's to do
			string todoFile = currInfoPath + "TodaysToDoList.txt";
			if(System.IO.File.Exists(todoFile))
			{
				attachments = attachments + "On my ToDo list ..." + newLine2;
				StreamReader le_reader = new StreamReader(todoFile, true);
				string textFromFile = "";
				
				while ((textFromFile = le_reader.ReadLine()) != null)
				{
					attachments = attachments + textFromFile + newLine;
				}
				attachments = attachments + newLine;
				le_reader.Close();
			}
		
			//display the links in a unic list
			string linkFile = currInfoPath + "TodaysLinks.txt";
			if(System.IO.File.Exists(linkFile))
			{
				attachments = attachments + "Links I thought were interesting:" + newLine2;
				StreamReader le_reader = new StreamReader(linkFile, true);
				
				string textFromFile = "";
				string linkFromFile = "";
				while ((textFromFile = le_reader.ReadLine()) != null)
				{
					linkFromFile = le_reader.ReadLine();
					// Only the url of each pair goes into the text; the title line is read and
					// dropped.
					attachments = attachments + linkFromFile + newLine;
				}
				attachments = attachments + newLine;
				le_reader.Close();
			}
			
			//display links to blogs in the order that they have been posted today		
			string blogListFile = currInfoPath + @"BlogEntries/TodaysBlogs.txt";
			if(System.IO.File.Exists(blogListFile))
			{
				string blogAddress = (string) rKey.GetValue("blogAddress");
				string blogName = (string) rKey.GetValue("blogName");

				attachments = attachments + "Posted today on my blog:" + newLine2;
				
				string entryName = "";
				string heading = "";
				String headerContent = "";
				string refreshedPath = "";

				StreamReader le_reader = new StreamReader(blogListFile, true);
				while ((entryName = le_reader.ReadLine()) != null)
				{
					refreshedPath = currInfoPath+@"BlogEntries/" + entryName;
					
					//get heading, content and display
					StreamReader finStream = new StreamReader(refreshedPath, true);
					// The text version uses only the first line of each entry: it writes the
					// heading, then the heading again followed by " ... " twice.
					heading = finStream.ReadLine();
					headerContent = heading + " ... ";
					
					attachments = attachments + heading + newLine;
					attachments = attachments + headerContent + " ... " + newLine;
					finStream.Close();
				}
				le_reader.Close();

				//link to the blog itself
				attachments = attachments + newLine;
				attachments = attachments + "to continue, go to "+ blogAddress+ newLine2;
			}


			//display
			//Add space for moods.
			string toDisplay;
			
			string todaysMood = currInfoPath + "TodaysMood.txt";
			string todaysLoc = currInfoPath + "TodaysLocation.txt";
			string todaysAct = currInfoPath + "TodaysActivity.txt";
			string todaysComment = currInfoPath + "TodaysComment.txt";

			if(System.IO.File.Exists(todaysMood) || System.IO.File.Exists(todaysLoc) || System.IO.File.Exists(todaysAct) || System.IO.File.Exists(todaysComment))
			{
				if(System.IO.File.Exists(todaysMood))
				{
					// The status headings are added without a line break, so the first entry
					// follows "Mood(s)" directly on the same line.
					attachments = attachments + "Mood(s)";
				
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysMood, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						attachments = attachments + toDisplay + newLine;
					}
					outStream.Close();
				}
			
				if(System.IO.File.Exists(todaysLoc))
				{
					attachments = attachments + "Location(s)";
					
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysLoc, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						attachments = attachments + toDisplay + newLine;
					}
					outStream.Close();
				}

				if(System.IO.File.Exists(todaysAct))
				{
					attachments = attachments + "Activity(s)";
					
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysAct, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						attachments = attachments + toDisplay + newLine;
					}
					outStream.Close();
				}

				if(System.IO.File.Exists(todaysComment))
				{
					attachments = attachments + "Comment(s)";
					
					toDisplay = "";
					StreamReader outStream = new StreamReader(todaysComment, true);
					while ((toDisplay = outStream.ReadLine()) != null)
					{
						attachments = attachments + toDisplay + newLine;
					}
					outStream.Close();
				}
			}

			//grab time string and insert ":" to it. 
			string hrs =  System.DateTime.Now.Hour.ToString();
			string mins = System.DateTime.Now.Minute.ToString();
			string secs =  System.DateTime.Now.Second.ToString();

			// Hours, minutes and seconds are not padded, so 14:05:09 gives
			// tLifeMessageSent_14h-5m-9s.txt. Two sends within the same second use the same name,
			// and the later one replaces the earlier.
			string sentFile = currInfoPath +	 "tLifeMessageSent_" + hrs + "h-" + mins + "m-" + secs +"s.txt";
			//create a document for reference only, storing the raw text in to dir
			//delete the file name if it exists and write again.
			if(System.IO.File.Exists(sentFile)) System.IO.File.Delete(sentFile);
	
			//write the text and create streamwriter
			StreamWriter writer = new StreamWriter(sentFile, true);
			writer.Write(attachments);
			writer.Close();

			string mail2Send = "mailto:" + mailToRecp + "?subject=" + currDay + "&body=" + attachments + "&attachment=\"C:\\DBS.TXT\"";
			// Process.Start with a mailto string hands it to the shell, which opens the default
			// mail program with the subject and body filled in.
			System.Diagnostics.Process.Start(mail2Send);
			// Returns the path of the saved raw copy.
			return sentFile;
		}
	}	
}
