// Stand-in for the MSN Messenger client's automation API (MessengerAPI). Messenger itself is a
// host program and is not rebuilt: OptionsPages opens a small window standing in for its options
// page. Its personal-message box is the only control that takes the focus, so the keys that the
// bar sends land there; Enter writes what the box received to standard output.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MessengerAPI
{
	public enum MOPTIONPAGE
	{
		MOPTIONPAGE_GENERAL
	}

	public class Messenger
	{
		/// <summary>
		/// Opens the options window and returns once it is the active window (or after three
		/// seconds, when no window manager makes it active), so keys sent next reach it.
		/// </summary>
		public void OptionsPages(int hwndParent, MOPTIONPAGE page)
		{
			MessengerOptions options = new MessengerOptions(page);
			options.Show();
			DateTime giveUp = DateTime.Now.AddSeconds(3);
			while(Form.ActiveForm != options && DateTime.Now < giveUp)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}

	public class MessengerOptions : Form
	{
		private Label lblPersonalMessage;
		private TextBox txtPersonalMessage;

		public MessengerOptions(MOPTIONPAGE page)
		{
			lblPersonalMessage = new Label();
			txtPersonalMessage = new TextBox();
			lblPersonalMessage.Location = new Point(8, 8);
			lblPersonalMessage.Size = new Size(280, 16);
			lblPersonalMessage.Text = "Type a personal message for your contacts to see:";
			txtPersonalMessage.Location = new Point(8, 28);
			txtPersonalMessage.Size = new Size(280, 20);
			txtPersonalMessage.KeyPress += new KeyPressEventHandler(txtPersonalMessage_KeyPress);
			ClientSize = new Size(296, 60);
			Controls.Add(txtPersonalMessage);
			Controls.Add(lblPersonalMessage);
			Text = "Options - " + page;
		}

		// The typed characters arrive as key presses in order, so the Enter press comes after them.
		private void txtPersonalMessage_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)Keys.Enter)
			{
				Console.WriteLine("Personal message: " + txtPersonalMessage.Text);
				Close();
			}
		}
	}
}
