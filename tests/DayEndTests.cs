/*
 * Tests the bar's day-end timer: setTimer derives changeOverTime from the autoClear and clearHour
 * settings, and timerSwitch_Tick, once that time has passed, archives CurrentInfo files into
 * today's dated folder without an Archive dialog. The tests force a clear by setting the private
 * changeOverTime a minute in the past and firing the tick handler. Posting links to the blog
 * depends on sendLinks, sendLinksClear, sendLinksToday and linksAreSent, which are read back from
 * the registry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using netDumbster.smtp;
using Xunit;
using static Transients.Tests.Harness;

namespace Transients.Tests
{
	/// <summary>The automatic day-end clear, and today's links sent to the blog.</summary>
	public class DayEndTests
	{
		[Fact]
		public void ChangeOverIsTheNextClearHourAndTheTimerRunsOnlyWithAutoClear()
		{
			// With clearHour 0, the next change-over is always tomorrow's midnight, whatever the
			// time today.
			using(Harness h = new Harness("accessed=true", "autoClear=true", "clearHour=0"))
			{
				BarContainer bar = h.StartBar();
				Timer timer = Field<Timer>(bar, "timerSwitch");
				Assert.True(timer.Enabled);
				Assert.Equal(DateTime.Today.AddDays(1), Field<DateTime>(bar, "changeOverTime"));
				// Hour 23 lies later today only before 23:00, so the check is skipped inside that
				// hour.
				if(DateTime.Now.Hour < 23)
				{
					Set("clearHour=23");
					Call(bar, "setTimer");
					Assert.Equal(DateTime.Today.AddHours(23), Field<DateTime>(bar, "changeOverTime"));
				}
				Set("autoClear=false");
				Call(bar, "setTimer");
				Assert.False(timer.Enabled);
			}
		}

		[Fact]
		public void TickAtTheChangeOverArchivesWithoutDialogAndMovesOnADay()
		{
			using(Harness h = new Harness("accessed=true", "autoClear=true", "clearHour=0"))
			{
				BarContainer bar = h.StartBar();
				// Leaving the mood box writes TodaysMood.txt into CurrentInfo; a tick before the
				// change-over must leave it there.
				Log(bar, "txtMood", "sunny");
				Fire(bar, "timerSwitch_Tick");
				Assert.True(File.Exists(h.Info + "TodaysMood.txt"));

				DateTime due = DateTime.Now.AddMinutes(-1);
				// After the clear the time must be exactly due plus one day, not a value
				// recomputed from the clock.
				SetField(bar, "changeOverTime", due);
				bool asked = false;
				// The handler records whether an Archive dialog appeared, and cancels it if one
				// does so that the test cannot block.
				h.On<Archive>(f => { asked = true; Click(f, "btnArchiveCancel"); });
				Fire(bar, "timerSwitch_Tick");
				Assert.False(asked);
				Assert.StartsWith("sunny", File.ReadAllText(h.Data + Today + "/TodaysMood.txt"));
				Assert.False(File.Exists(h.Info + "TodaysMood.txt"));
				Assert.Equal(due.AddDays(1), Field<DateTime>(bar, "changeOverTime"));
			}
		}

		[Fact]
		public void DayEndClearPostsTheLinksOnceBeforeArchiving()
		{
			// Links go only at the day-end clear, not with the Today message.
			using(Harness h = new Harness("accessed=true", "sendLinks=true", "sendLinksClear=true", "sendLinksToday=false"))
			{
				Atomizer.AtomServer server = h.StartBlog("right");
				BarContainer bar = h.StartBar();
				DropLink(bar, "http://a.example/\nAlpha");
				DropLink(bar, "http://b.example/\nBeta");
				SetField(bar, "changeOverTime", DateTime.Now.AddMinutes(-1));
				Fire(bar, "timerSwitch_Tick");
				string[] posted = h.Posted("Life");
				Assert.Single(posted);
				string entry = File.ReadAllText(posted[0]);
				Assert.Contains("http://a.example/", entry);
				Assert.Contains("Beta", entry);
				Assert.True(File.Exists(h.Data + Today + "/TodaysLinks.txt"));
				// After a clear, linksAreSent is set back to "false" for the next day.
				Assert.Equal("false", Get("linksAreSent"));

				// With linksAreSent already true, the next clear posts nothing, so the count stays
				// at one.
				Set("linksAreSent=true");
				DropLink(bar, "http://c.example/\nGamma");
				SetField(bar, "changeOverTime", DateTime.Now.AddMinutes(-1));
				Fire(bar, "timerSwitch_Tick");
				server.Stop();
				Assert.Single(h.Posted("Life"));
			}
		}

		[Fact]
		public void FirstSuccessfulTodayMessagePostsTheLinksAndLaterOnesDoNot()
		{
			int port = FreePort();
			using(SimpleSmtpServer smtp = SimpleSmtpServer.Start(port))
			using(Harness h = new Harness("accessed=true", "sendLinks=true", "sendLinksToday=true", "sendLinksClear=false"))
			{
				Atomizer.AtomServer server = h.StartBlog("right");
				BarContainer bar = TodayMessageTests.FilledBar(h, port);
				// A send to an empty address fails and posts nothing; only the first success posts
				// the links and sets linksAreSent, and the third send mails the page without
				// posting, giving two emails.
				TodayMessageTests.Send(bar, "");
				Assert.Empty(h.Posted("Life"));
				TodayMessageTests.Send(bar, "bob@friends.test");
				Assert.Single(h.Posted("Life"));
				Assert.Equal("true", Get("linksAreSent"));
				TodayMessageTests.Send(bar, "bob@friends.test");
				server.Stop();
				Assert.Single(h.Posted("Life"));
				Assert.Equal(2, smtp.ReceivedEmailCount);
			}
		}
	}
}
