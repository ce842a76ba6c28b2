// Stand-in for the ActiveX web browser control (AxSHDocVw.AxWebBrowser). A web renderer is not
// rebuilt here: this read-only text box shows the text of the file that Navigate was given.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : TextBox, ISupportInitialize
	{
		private AxHost.State ocxState;

		public AxWebBrowser()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Both;
		}

		/// <summary>
		/// The saved state of the control; the stand-in has none and keeps what it is given.
		/// </summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Shows the text of the file at url (a path or a file: address).
		/// </summary>
		public void Navigate(string url)
		{
			string path = url;
			if(url.StartsWith("file:"))
				path = new Uri(url).LocalPath;
			Text = File.ReadAllText(path);
		}
	}
}
