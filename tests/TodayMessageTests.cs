/*
 * Tests sending today's page by mail through a local netDumbster SMTP server. FilledBar writes the
 * mail settings, starts the bar and fills both lists, a mood and one link. Send fires the bar's
 * send handler, finds the Viewer and clicks its Send button with the given address. A success
 * closes the Viewer with no message box and delivers one HTML message; a failure raises a box and
 * leaves the Viewer open, so it can be retried. DayEndTests reuse both helpers.
 */
using System.Windows.Forms;
using netDumbster.smtp;
using Xunit;
using static Transients.Tests.Harness;

namespace Transients.Tests
{
	/// <summary>Send Today Message as HTML: the Viewer shows the page and mails it.</summary>
	public class TodayMessageTests
	{
		/// <summary>A bar with two items in each list, a mood and a link, and the mail settings.</summary>
		public static BarContainer FilledBar(Harness h, int smtpPort)
		{
			// The settings are written before the bar starts, so they are in place from the first
			// send.
			Set("smtp=127.0.0.1", "port=" + smtpPort, "name=Ann", "email=ann@home.test");
			BarContainer bar = h.StartBar();
			AddItem(bar, "txtToday", "walked");
			AddItem(bar, "txtToday", "cooked");
			AddItem(bar, "txtToDo", "shop");
			AddItem(bar, "txtToDo", "read");
			Log(bar, "txtMood", "sunny");
			// Dropped link text is the URL, a newline, and then the title that becomes the anchor
			// text.
			DropLink(bar, "http://a.example/\nAlpha");
			return bar;
		}

		/// <summary>Send Today Message, then Send in the Viewer to the given address.</summary>
		public static Viewer Send(BarContainer bar, string to)
		{
			Fire(bar, "btnSendToday_Click");
			// The Viewer overload lets a caller retry on a Viewer that is already open.
			return Send(Open<Viewer>(), to);
		}

		public static Viewer Send(Viewer viewer, string to)
		{
			Field<TextBox>(viewer, "txtTo").Text = to;
			Click(viewer, "btnSend");
			return viewer;
		}

		[Fact]
		public void SendMailsThePageAsOneHtmlMessage()
		{
			int port = FreePort();
			using(SimpleSmtpServer smtp = SimpleSmtpServer.Start(port))
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = FilledBar(h, port);
				Fire(bar, "btnSendToday_Click");
				Viewer viewer = Open<Viewer>();
				string shown = Field<AxSHDocVw.AxWebBrowser>(viewer, "axViewBrowser").Text;
				Assert.Contains(">Alpha</a>", shown);
				Send(viewer, "bob@friends.test");

				Assert.Empty(h.Messages);
				Assert.True(viewer.IsDisposed);
				Assert.Equal(1, smtp.ReceivedEmailCount);
				SmtpMessage mail = smtp.ReceivedEmail[0];
				Assert.Equal("bob@friends.test", mail.ToAddresses[0].Address);
				Assert.Contains("ann@home.test", mail.Headers["From"]);
				// The subject is the weekday name.
				Assert.Equal(System.DateTime.Today.DayOfWeek.ToString(), mail.Headers["Subject"]);
				Assert.Contains("Content-Type: text/html", mail.Data);
				// The HTML body is in the first MIME part.
				string body = mail.MessageParts[0].BodyData;
				foreach(string part in new string[] { "Today I ...", " walked", " cooked", "On my ToDo list ...", " shop", " read", ">Alpha</a>", "Mood(s)", "sunny" })
					Assert.Contains(part, body);
			}
		}

		[Fact]
		public void FailedSendWarnsKeepsTheViewerAndDeliversNothing()
		{
			int port = FreePort();
			using(SimpleSmtpServer smtp = SimpleSmtpServer.Start(port))
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = FilledBar(h, port);
				// An empty address makes the send fail before anything is delivered.
				Viewer viewer = Send(bar, "");
				Assert.StartsWith("Problem sending the Today message:", h.Messages[0]);
				Assert.False(viewer.IsDisposed);
				Assert.Equal(0, smtp.ReceivedEmailCount);

				// No server on the port.
				smtp.Stop();
				Send(viewer, "bob@friends.test");
				Assert.Equal(2, h.Messages.Count);
				Assert.False(viewer.IsDisposed);
			}
		}
	}
}
