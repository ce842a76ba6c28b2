using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Transients.Tests
{
	/// <summary>
	/// One test's world: the settings key cleared and set, a fresh working folder (the data
	/// folder lies under it), and a timer that closes message boxes, recording their text, and
	/// answers the dialogs a test names while their modal loops run.
	/// </summary>
	public class Harness : IDisposable
	{
		public const string RegRoot = @"Software\VB and VBA Program Settings\PritavikTransients\User Properties";
		public readonly string Work;
		public readonly List<string> Messages = new List<string>();
		private readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
		private readonly Timer pump = new Timer();

		public Harness(params string[] settings)
		{
			Registry.CurrentUser.DeleteSubKeyTree(RegRoot, false);
			Set(settings);
			Work = Path.Combine(Path.GetTempPath(), "tlife-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Work);
			Environment.CurrentDirectory = Work;
			pump.Interval = 50;
			pump.Tick += delegate { Answer(); };
			pump.Start();
		}

		public string Data
		{
			get { return "C:/Documents and Settings/" + Environment.UserName + "/My Documents/Transients/"; }
		}

		public string Info
		{
			get { return Data + "CurrentInfo/"; }
		}

		public static string Today
		{
			get { DateTime d = DateTime.Today; return d.Year + "-" + d.Month + "-" + d.Day; }
		}

		/// <summary>Settings as "name=value".</summary>
		public static void Set(params string[] settings)
		{
			// Keys are left open: under Mono, closing one closes the program's keys of that path.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(RegRoot);
			foreach(string s in settings)
				key.SetValue(s.Substring(0, s.IndexOf('=')), s.Substring(s.IndexOf('=') + 1));
		}

		public static string Get(string name)
		{
			return (string)Registry.CurrentUser.CreateSubKey(RegRoot).GetValue(name);
		}

		/// <summary>The next form of type T that shows is handed to act.</summary>
		public void On<T>(Action<T> act) where T : Form
		{
			answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
		}

		private void Answer()
		{
			foreach(Form f in new ArrayList(Application.OpenForms))
			{
				if(f.GetType().Name == "MessageBoxForm")
				{
					Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
					f.Close();
					continue;
				}
				int i = answers.FindIndex(a => a.Key == f.GetType());
				if(i >= 0 && f.Visible)
				{
					Action<Form> act = answers[i].Value;
					answers.RemoveAt(i);
					act(f);
				}
			}
		}

		/// <summary>The bar as Main starts it: created, then shown, which runs its Load.</summary>
		public BarContainer StartBar()
		{
			BarContainer bar = new BarContainer();
			bar.Show();
			Pump(100);
			return bar;
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			do
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			while(DateTime.Now < end);
		}

		public static object Call(object target, string method, params object[] args)
		{
			try
			{
				return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
			}
			catch(TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>Calls a designer-wired handler with empty event arguments.</summary>
		public static void Fire(object target, string handler)
		{
			Call(target, handler, target, EventArgs.Empty);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		public static void Click(Form form, string button)
		{
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>A press on a list row, for the row's context menu.</summary>
		public static MouseEventArgs Row(ListBox list, int row)
		{
			return new MouseEventArgs(MouseButtons.Right, 1, 5, row * list.ItemHeight + 1, 0);
		}

		public static KeyEventArgs Enter
		{
			get { return new KeyEventArgs(Keys.Enter); }
		}

		public static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		}

		/// <summary>Types value into a box of the bar and leaves it, as the user does.</summary>
		public static void Log(BarContainer bar, string box, string value)
		{
			Field<TextBoxBase>(bar, box).Text = value;
			Fire(bar, box + "_Leave");
		}

		/// <summary>Types an item into the today or to-do box and presses Enter.</summary>
		public static void AddItem(BarContainer bar, string box, string item)
		{
			Field<TextBox>(bar, box).Text = item;
			Call(bar, box + "_KeyDown", bar, Enter);
		}

		public static void Drop(BarContainer bar, string handler, string format, object data)
		{
			DataObject dropped = new DataObject(format, data);
			Call(bar, handler, bar, new DragEventArgs(dropped, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		public static void DropLink(BarContainer bar, string text)
		{
			Drop(bar, "LinkDragDrop", DataFormats.UnicodeText, text);
		}

		/// <summary>Writes a PNG of the given size under the working folder and drops it.</summary>
		public string DropPhoto(BarContainer bar, string name, int width, int height)
		{
			string path = Path.Combine(Work, name);
			using(System.Drawing.Bitmap image = new System.Drawing.Bitmap(width, height))
				image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			Drop(bar, "PhotoDragDrop", DataFormats.FileDrop, new string[] { path });
			return path;
		}

		public static int FreePort()
		{
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// Starts the Atom server stand-in (user "ann", password "right", blogs "Other" and
		/// "Life"), points the program at it and saves blog settings for "Life" with the given
		/// password in pass.data. Entries land under BlogServer/.
		/// </summary>
		public Atomizer.AtomServer StartBlog(string password, params string[] settings)
		{
			Atomizer.AtomServer server = new Atomizer.AtomServer(FreePort(), "ann", "right", Path.Combine(Work, "BlogServer"), new string[] { "Other", "Life" });
			server.Start();
			Environment.SetEnvironmentVariable("TRANSIENTS_ATOM_ENDPOINT", server.Endpoint);
			Set("blogType=Blogger (default)", "blogUsername=ann", "blogName=Life");
			Set(settings);
			SavePassword(password);
			return server;
		}

		/// <summary>Saves the blog password in pass.data as Properties does: encrypted, in Base64.</summary>
		public void SavePassword(string password)
		{
			Directory.CreateDirectory(Data);
			byte[] secret = System.Security.Cryptography.ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(password), null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
			using(BinaryWriter pass = new BinaryWriter(File.Create(Data + "pass.data")))
				pass.Write(Convert.ToBase64String(secret));
		}

		public string[] Posted(string blog)
		{
			string folder = Path.Combine(Work, "BlogServer", blog);
			return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
		}

		public static T Open<T>() where T : Form
		{
			foreach(Form f in Application.OpenForms)
				if(f is T) return (T)f;
			return null;
		}

		public void Dispose()
		{
			pump.Stop();
			foreach(Form f in new ArrayList(Application.OpenForms))
				f.Dispose();
			Environment.CurrentDirectory = Path.GetTempPath();
			try
			{
				Directory.Delete(Work, true);
			}
			catch(IOException)
			{
			}
		}
	}
}
