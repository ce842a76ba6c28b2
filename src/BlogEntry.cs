/*
 * Provides a window for writing one blog entry, keeping a draft between sessions and posting it
 * through the Atom API. The constructor builds the draft paths from the base folder it is given
 * and opens the per-user settings key, and the Load handler puts any saved draft back into the
 * title box and editor. Save writes both draft files and closes, and Delete removes them. Post
 * calls postToBlog, which checks the text, reads the blog settings and stored password, and sends
 * the entry. Only when that returns true is the entry archived under CurrentInfo/BlogEntries,
 * listed in TodaysBlogs.txt, and the draft removed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Atomizer;
using Microsoft.Win32;

namespace Transients
{
	/// <summary>
	/// Handles blogging within Transient Lifeform
	/// </summary>
	public class BlogEntry : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panBlogBottom;
		private System.Windows.Forms.Button btnBlogSave;
		private System.Windows.Forms.Button btnBlogCancel;
		private System.Windows.Forms.Button btnBlogPost;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblBlogDate;
		private System.Windows.Forms.Label lblBlogInstruct;
		private System.Windows.Forms.RichTextBox rTxtBlog;
		/// <summary>
		/// The draft is kept in this subfolder of the base path as two files: the body as plain
		/// text, and the title as a single line.
		/// </summary>
		private const String blogFolder = "BlogTemp/";
		private const String blogFile = "BlogEntryTemp.txt";
		private const String blogTitleFile = "BlogTitleTemp.txt";
		/// <summary>
		/// This path is relative to HKEY_CURRENT_USER, and postToBlog reads blogUsername, blogType
		/// and blogName from it.
		/// </summary>
		private const String regRoot = "Software\\VB and VBA Program Settings\\PritavikTransients\\User Properties";
		/// <summary>
		/// These are set once in the constructor and never change, so every handler reads and
		/// writes the same draft files.
		/// </summary>
		private String dirFilepath, entryFilepath, titleFilepath;
		private System.Windows.Forms.Label lblBlogTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Button btnBlogDelete;
		private string mfilepath;
		/// <summary>
		/// The key is opened in the constructor and stays open while the form exists, so postToBlog
		/// can read it on each post.
		/// </summary>
		private RegistryKey rKey;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public BlogEntry(String mainfilepath)
		{
			mfilepath = mainfilepath;
			// The paths are joined by plain concatenation, so the base path must end with a
			// separator: "D:/Transients/" gives "D:/Transients/BlogTemp/BlogEntryTemp.txt".
			dirFilepath = mfilepath+blogFolder;
			entryFilepath = dirFilepath+blogFile;
			titleFilepath = dirFilepath+blogTitleFile;
			rKey = Registry.CurrentUser;
			// CreateSubKey opens the key, or creates it if it is absent. Values that are not there
			// later come back as null from GetValue, not as errors.
			rKey = rKey.CreateSubKey(regRoot);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
		private void InitializeComponent ()
		{
			this.panBlogBottom = new System.Windows.Forms.Panel ();
			this.btnBlogDelete = new System.Windows.Forms.Button ();
			this.btnBlogPost = new System.Windows.Forms.Button ();
			this.btnBlogCancel = new System.Windows.Forms.Button ();
			this.btnBlogSave = new System.Windows.Forms.Button ();
			this.panel1 = new System.Windows.Forms.Panel ();
			this.txtTitle = new System.Windows.Forms.TextBox ();
			this.lblBlogTitle = new System.Windows.Forms.Label ();
			this.lblBlogDate = new System.Windows.Forms.Label ();
			this.lblBlogInstruct = new System.Windows.Forms.Label ();
			this.rTxtBlog = new System.Windows.Forms.RichTextBox ();
			// Layout is suspended while the controls are set up and resumed at the end, so docking
			// is worked out once.
			this.panBlogBottom.SuspendLayout ();
			this.panel1.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// panBlogBottom
			// 
			this.panBlogBottom.Controls.Add (this.btnBlogDelete);
			this.panBlogBottom.Controls.Add (this.btnBlogPost);
			this.panBlogBottom.Controls.Add (this.btnBlogCancel);
			this.panBlogBottom.Controls.Add (this.btnBlogSave);
			this.panBlogBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBlogBottom.Location = new System.Drawing.Point (0, 438);
			this.panBlogBottom.Name = "panBlogBottom";
			this.panBlogBottom.Size = new System.Drawing.Size (488, 56);
			this.panBlogBottom.TabIndex = 0;
			// 
			// btnBlogDelete
			// 
			this.btnBlogDelete.Location = new System.Drawing.Point (103, 16);
			this.btnBlogDelete.Name = "btnBlogDelete";
			this.btnBlogDelete.Size = new System.Drawing.Size (104, 23);
			this.btnBlogDelete.TabIndex = 3;
			this.btnBlogDelete.Text = "Delete Forever";
			this.btnBlogDelete.Click += new System.EventHandler (this.btnBlogDelete_Click);
			// 
			// btnBlogPost
			// 
			this.btnBlogPost.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBlogPost.Location = new System.Drawing.Point (367, 16);
			this.btnBlogPost.Name = "btnBlogPost";
			this.btnBlogPost.Size = new System.Drawing.Size (112, 23);
			this.btnBlogPost.TabIndex = 2;
			// A doubled ampersand shows one literal "&" instead of marking a keyboard mnemonic.
			this.btnBlogPost.Text = "Save && Post to Blog";
			this.btnBlogPost.Click += new System.EventHandler (this.btnBlogPost_Click);
			// 
			// btnBlogCancel
			// 
			this.btnBlogCancel.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBlogCancel.Location = new System.Drawing.Point (16, 16);
			this.btnBlogCancel.Name = "btnBlogCancel";
			this.btnBlogCancel.TabIndex = 1;
			this.btnBlogCancel.Text = "Cancel";
			this.btnBlogCancel.Click += new System.EventHandler (this.btnBlogCancel_Click);
			// 
			// btnBlogSave
			// 
			this.btnBlogSave.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBlogSave.Location = new System.Drawing.Point (219, 16);
			this.btnBlogSave.Name = "btnBlogSave";
			this.btnBlogSave.Size = new System.Drawing.Size (136, 23);
			this.btnBlogSave.TabIndex = 0;
			this.btnBlogSave.Text = "Close && Save for Later";
			this.btnBlogSave.Click += new System.EventHandler (this.btnBlogSave_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add (this.txtTitle);
			this.panel1.Controls.Add (this.lblBlogTitle);
			this.panel1.Controls.Add (this.lblBlogDate);
			this.panel1.Controls.Add (this.lblBlogInstruct);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point (0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size (488, 128);
			this.panel1.TabIndex = 1;
			// 
			// txtTitle
			// 
			this.txtTitle.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTitle.Location = new System.Drawing.Point (0, 64);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size (488, 22);
			this.txtTitle.TabIndex = 3;
			this.txtTitle.Text = "";
			// 
			// lblBlogTitle
			// 
			this.lblBlogTitle.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBlogTitle.Location = new System.Drawing.Point (8, 40);
			this.lblBlogTitle.Name = "lblBlogTitle";
			this.lblBlogTitle.Size = new System.Drawing.Size (80, 23);
			this.lblBlogTitle.TabIndex = 2;
			this.lblBlogTitle.Text = "Entry title :";
			this.lblBlogTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBlogDate
			// 
			this.lblBlogDate.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBlogDate.Location = new System.Drawing.Point (328, 8);
			this.lblBlogDate.Name = "lblBlogDate";
			this.lblBlogDate.Size = new System.Drawing.Size (160, 24);
			this.lblBlogDate.TabIndex = 1;
			// BlogEntry_Load overwrites this text with today's date in long format.
			this.lblBlogDate.Text = "Septemner 45, 2993";
			this.lblBlogDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBlogInstruct
			// 
			this.lblBlogInstruct.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBlogInstruct.Location = new System.Drawing.Point (8, 96);
			this.lblBlogInstruct.Name = "lblBlogInstruct";
			this.lblBlogInstruct.Size = new System.Drawing.Size (184, 23);
			this.lblBlogInstruct.TabIndex = 0;
			this.lblBlogInstruct.Text = "Edit entry in space below :";
			this.lblBlogInstruct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rTxtBlog
			// 
			this.rTxtBlog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rTxtBlog.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rTxtBlog.Location = new System.Drawing.Point (0, 128);
			this.rTxtBlog.Name = "rTxtBlog";
			this.rTxtBlog.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.rTxtBlog.Size = new System.Drawing.Size (488, 310);
			this.rTxtBlog.TabIndex = 3;
			this.rTxtBlog.Text = "";
			// 
			// BlogEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.ClientSize = new System.Drawing.Size (488, 494);
			this.Controls.Add (this.rTxtBlog);
			this.Controls.Add (this.panel1);
			this.Controls.Add (this.panBlogBottom);
			this.Name = "BlogEntry";
			this.Text = "BlogEntry";
			this.Load += new System.EventHandler (this.BlogEntry_Load);
			this.panBlogBottom.ResumeLayout (false);
			this.panel1.ResumeLayout (false);
			this.ResumeLayout (false);

		}
		#endregion

		/// <summary>
		/// Saves the editor as plain text, which drops any formatting, and saves the title as one
		/// line, replacing earlier drafts. The form then closes.
		/// </summary>
		private void btnBlogSave_Click(object sender, System.EventArgs e)
		{
			if(!Directory.Exists(dirFilepath))
				Directory.CreateDirectory(dirFilepath);
			rTxtBlog.SaveFile(entryFilepath, RichTextBoxStreamType.PlainText);

			// Passing false overwrites the title file instead of appending to it, so it always
			// holds only the latest title.
			StreamWriter sWriter = new StreamWriter(titleFilepath, false);
			sWriter.WriteLine(txtTitle.Text);
			sWriter.Close();

			this.Close();
		}

		/// <summary>
		/// Closes without touching the draft files, so the last saved draft is still there the next
		/// time the form opens.
		/// </summary>
		private void btnBlogCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Only a successful post archives the entry. On false the form stays open and the draft
		/// files are left as they were.
		/// </summary>
		private void btnBlogPost_Click(object sender, System.EventArgs e)
		{
			if(postToBlog())
			{
				if(!Directory.Exists(dirFilepath))
					Directory.CreateDirectory(dirFilepath);
				// Rewrites the draft file in archive form, replacing any saved draft: the first
				// line is the title followed by ": ", then comes the body.
				StreamWriter sWriter = new StreamWriter(entryFilepath, false);
				sWriter.WriteLine(txtTitle.Text+": ");
				sWriter.WriteLine(rTxtBlog.Text);
				sWriter.Close();

				String year = System.DateTime.Today.Year.ToString();
				String month = System.DateTime.Today.Month.ToString();
				String day = System.DateTime.Today.Day.ToString();

				// The archive folders are created on first use, one level at a time, below the
				// same base path.
				String calendarpath = mfilepath+"CurrentInfo/";
				if(!Directory.Exists(calendarpath))
					Directory.CreateDirectory(calendarpath);
				String dayfilepath = calendarpath+"BlogEntries/";
				if(!Directory.Exists(dayfilepath))
					Directory.CreateDirectory(dayfilepath);
				String datafilepath = dayfilepath+"TodaysBlogs.txt";
				String sec = System.DateTime.Now.Second.ToString();
				String mili = System.DateTime.Now.Millisecond.ToString();
				// The date, hour and minute, second and millisecond name the entry, so 2026-12-14 at
				// 9:05:07.045 gives "BlogEntry_2026-12-14_0905_7_45.txt".
				String newfilename = "BlogEntry_"+year+"-"+month+"-"+day+"_"+System.DateTime.Now.ToString("HHmm")+"_"+sec+"_"+mili+".txt";

				// Moving the file archives the entry and also removes it from BlogTemp.
				File.Move(entryFilepath, dayfilepath+newfilename);

				// Opened with true, so each post appends one file name per line and the index
				// keeps every earlier name.
				StreamWriter sWriter2 = new StreamWriter(datafilepath, true);
				sWriter2.WriteLine(newfilename);
				sWriter2.Close();

				// With the entry file moved and the title file deleted, the next opening of the
				// form starts empty.
				if(File.Exists(titleFilepath))
					File.Delete(titleFilepath);

				this.Close();
			}
			return;
		}

		private void BlogEntry_Load(object sender, System.EventArgs e)
		{
			// The window is placed at a fixed desktop position in pixels, whatever its last
			// position was.
			this.SetDesktopLocation(190,285);
			// Runs after InitializeComponent, so the text loaded here replaces the designer's
			// empty values.
			if(Directory.Exists(dirFilepath))
			{
				if(File.Exists(entryFilepath))
					rTxtBlog.LoadFile(entryFilepath, RichTextBoxStreamType.PlainText);
				if(File.Exists(titleFilepath))
				{
					String titleFile = "";
					// Passing true lets the reader detect the encoding from a byte order mark.
					// Only the first line becomes the title, and an empty file leaves the box
					// blank.
					StreamReader sReader = new StreamReader(titleFilepath, true);
					if((titleFile = sReader.ReadLine()) != null)
					{
						txtTitle.Text = titleFile;
					}
					sReader.Close();
				}
			}
			lblBlogDate.Text = System.DateTime.Today.ToLongDateString();

		}

		/// <summary>
		/// Each box is cleared only when its file exists, and the form closes in every case.
		/// </summary>
		private void btnBlogDelete_Click(object sender, System.EventArgs e)
		{
			if(Directory.Exists(dirFilepath))
			{
				if(File.Exists(entryFilepath))
				{
					rTxtBlog.Clear();
					File.Delete(entryFilepath);
				}
				if(File.Exists(titleFilepath))
				{
					txtTitle.Clear();
					File.Delete(titleFilepath);
				}
			}
			this.Close();
		}

		/// <summary>
		/// Posts the form's current title and body by passing them to the overload.
		/// </summary>
		public bool postToBlog()
		{
			return postToBlog(txtTitle.Text, rTxtBlog.Text);
		}
		/// <summary>
		/// The arguments are copied into the title box and editor first, so the empty check and the
		/// posted text both read from the form.
		/// </summary>
		public bool postToBlog(String blogTitle, String blogTxt)
		{
			txtTitle.Text = blogTitle;
			rTxtBlog.Text = blogTxt;
			// Both the title and the body must be non-empty. For example, a title with an empty
			// body shows a warning and returns false without reading any settings.
			if(!txtTitle.Text.Equals("") && !rTxtBlog.Text.Equals(""))
			{
				String username = "";
				String password = "";
				String blogType = "";
				String blogname = "";
				// A missing registry value leaves that setting empty, and an empty type or name
				// then matches nothing below.
				String load = (String)rKey.GetValue("blogUsername");
				if(load != null)
					username = load;
				load = (String)rKey.GetValue("blogType");
				if(load != null)
					blogType = load;
				load = (String)rKey.GetValue("blogName");
				if(load != null)
					blogname = load;

				// The stored password file sits directly in the base folder, not in BlogTemp.
				String file = mfilepath+"pass.data";
				if(File.Exists(file))
				{
					System.Diagnostics.Debug.WriteLine("File Exists");
					FileStream File1 = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read);
					BinaryReader Reader = new BinaryReader(File1);
					// Every length-prefixed string in the file is read, and only the last one is
					// kept as the password: each holds it encrypted for the current user
					// (ProtectedData), in Base64. A missing or empty file leaves the password empty.
					while(!Reader.PeekChar().Equals(-1))
					{
						password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Reader.ReadString()), null, DataProtectionScope.CurrentUser));
					}
					Reader.Close();
					File1.Close();
				}

				try
				{
					// Any other blog type skips the server entirely, so nothing is posted and, after
					// a warning, false is returned: the caller keeps the entry.
					bool posted = false;
					// The comparison is exact and case-sensitive, so the stored type must equal
					// this text character for character.
					if(blogType.Equals("Blogger (default)"))
					{
						//Blogger Atom server, or the one that TRANSIENTS_ATOM_ENDPOINT names
						String endpoint = Environment.GetEnvironmentVariable("TRANSIENTS_ATOM_ENDPOINT");
						if(endpoint == null || endpoint.Equals(""))
							endpoint = "https://www.blogger.com/atom/";
						Uri blogger = new Uri(endpoint);
						generatorType gen = new generatorType();
						gen.url = "http://atom-sample.example/";
						gen.Value = "Alex's Atom API Sample via Atomizer";
						gen.version = "1.0";
				
						// The connection uses the stored user name and the decrypted password. The
						// services it reports are then filtered by name and type.
						Atom myAtomObj = Atom.Create(blogger, gen, username, password);
						service[] services = myAtomObj.GetServices();
       				
						foreach(service i in services)
						{
							Console.WriteLine("Service: " + i.ToString() + " Type: " + i.srvType);
							// The entry goes to every service whose name matches the stored blog
							// name and whose type is a blog. If none match, nothing is sent and
							// false is returned.
							if(i.name.Equals(blogname) && i.srvType.Equals(serviceType.blog))
							{
								// Each matching service gets the form's title and body, always
								// under the fixed category "Category".
								myAtomObj.PostBlogEntry(i.postURL, txtTitle.Text, rTxtBlog.Text, "Category");
								posted = true;
							}
						}
					}
					if(!posted)
						MessageBox.Show("The entry was not posted: no blog named \""+blogname+"\" was found for the blog type \""+blogType+"\".\n Please check the blog settings in Properties.", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return posted;
				}
				catch(Exception ex)
				{
					// Any exception thrown by the server steps, including a malformed endpoint
					// address, is shown and written to debug output. The method then returns
					// false, so the caller keeps the entry as a draft.
					MessageBox.Show("Problem submitting blog entry to server:\n"+ex.Message+"\n Please try again later.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					System.Diagnostics.Debug.WriteLine(ex);
					return false;
				}
			}
			else
			{
				// Nothing is read or sent here, and the caller keeps the form open for the user to
				// fix the text.
				MessageBox.Show("Entry title or body cannot be empty. Please correct and try again.","Problem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}
	}
}
