/*
 * Drives the bar end to end through the handlers its designer code wires, each looked up by name.
 * Every test opens a Harness with starting settings given as name=value, starts the bar, and
 * answers any dialog it expects through On. It then checks the saved settings read back by Get,
 * the day's files under Info, the archived days under Data, and the windows and messages that
 * appeared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Transients.Tests.Harness;

namespace Transients.Tests
{
	/// <summary>The bar's own jobs, through the handlers that its designer code wires.</summary>
	public class BarJobsTests
	{
		/// <summary>
		/// On a first start, when accessed is not set, the bar asks for properties through Intro
		/// before it shows itself. OK then sets accessed to "true".
		/// </summary>
		[Fact]
		public void FirstStartOpensPropertiesAndOkOpensTheBar()
		{
			using(Harness h = new Harness())
			{
				bool asked = false;
				// The handler is registered before StartBar because the Intro dialog opens during
				// the start.
				h.On<Intro>(f => { asked = true; Click(f, "btnOK"); });
				BarContainer bar = h.StartBar();
				Assert.True(asked);
				Assert.Equal("true", Get("accessed"));
				Assert.True(bar.Visible);
			}
		}

		/// <summary>
		/// Cancelling the first-start properties quits the bar and leaves accessed unset, so the
		/// next start asks again.
		/// </summary>
		[Fact]
		public void FirstStartCancelQuits()
		{
			using(Harness h = new Harness())
			{
				h.On<Intro>(f => Click(f, "btnCancel"));
				BarContainer bar = h.StartBar();
				Pump(300);
				Assert.True(bar.IsDisposed);
				Assert.Null(Get("accessed"));
			}
		}

		/// <summary>
		/// Properties reopen through the profile menu showing the saved values. OK stores the
		/// changed name, keeps settings that were not touched, and keeps the password outside the
		/// registry.
		/// </summary>
		[Fact]
		public void PropertiesShowWhatWasSavedAndOkSavesChangesAndPassword()
		{
			// A password left in the registry by an older start moves into pass.data as the bar loads.
			using(Harness h = new Harness("accessed=true", "name=Ann", "smtp=mail.test", "blogPassword=old"))
			{
				BarContainer bar = h.StartBar();
				string shown = null, password = null;
				h.On<Intro>(f =>
				{
					shown = Field<TextBox>(f, "txtName").Text;
					password = Field<TextBox>(f, "txtPasswrd").Text;
					Field<TextBox>(f, "txtName").Text = "Bea";
					// Setting Text does not raise Leave, so each Leave handler is fired by hand
					// after the change.
					Fire(f, "txtName_Leave");
					Field<TextBox>(f, "txtPasswrd").Text = "s3cret";
					Fire(f, "txtPasswrd_Leave");
					Click(f, "btnOK");
				});
				Fire(bar, "menuProfile_Click");
				Assert.Equal("Ann", shown);
				Assert.Equal("old", password);
				Assert.Equal("Bea", Get("name"));
				Assert.Equal("mail.test", Get("smtp"));
				// The old registry password is emptied once it has been moved into pass.data.
				Assert.Equal("", Get("blogPassword"));
				// The password is kept encrypted, and reads back in Properties.
				Assert.DoesNotContain("s3cret", File.ReadAllText(h.Data + "pass.data"));
				// A second opening, cancelled at once, shows that the stored password reads back
				// as typed.
				h.On<Intro>(f => { password = Field<TextBox>(f, "txtPasswrd").Text; Click(f, "btnCancel"); });
				Fire(bar, "menuProfile_Click");
				Assert.Equal("s3cret", password);
			}
		}

		/// <summary>
		/// Each logged field appends a line of the form value, two tabs, a space and the time in
		/// parentheses, such as "sunny\t\t (9:41 AM)". A restart shows the last logged value again.
		/// </summary>
		[Fact]
		public void FieldsAreLoggedWithTheTimeAndBackAfterRestart()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				Log(bar, "txtMood", "sunny");
				Log(bar, "txtLocation", "home");
				Log(bar, "txtActivity", "coding");
				Log(bar, "rtxtComment", "all good");
				Assert.Matches("^sunny\t\t \\(\\d+:\\d\\d.*\\)$", File.ReadAllLines(h.Info + "TodaysMood.txt")[0]);
				Assert.StartsWith("home\t\t (", File.ReadAllText(h.Info + "TodaysLocation.txt"));
				Assert.StartsWith("coding\t\t (", File.ReadAllText(h.Info + "TodaysActivity.txt"));
				Assert.StartsWith("all good\t\t (", File.ReadAllText(h.Info + "TodaysComment.txt"));
				bar.Close();

				BarContainer again = h.StartBar();
				Assert.Equal("sunny", Field<TextBox>(again, "txtMood").Text);
				Assert.Equal("home", Field<TextBox>(again, "txtLocation").Text);
				Assert.Equal("coding", Field<TextBox>(again, "txtActivity").Text);
				Assert.Equal("all good", Field<RichTextBox>(again, "rtxtComment").Text);
			}
		}

		/// <summary>
		/// Leaving a box that still shows its prompt writes nothing, and logging the same value
		/// twice in a row writes one line.
		/// </summary>
		[Fact]
		public void PromptsAndRepeatedValuesAreNotLogged()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				Fire(bar, "rtxtComment_Leave");
				Fire(bar, "txtMood_Leave");
				Assert.False(File.Exists(h.Info + "TodaysComment.txt"));
				Assert.False(File.Exists(h.Info + "TodaysMood.txt"));
				Log(bar, "txtMood", "sunny");
				Log(bar, "txtMood", "sunny");
				Assert.Single(File.ReadAllLines(h.Info + "TodaysMood.txt"));
				// Leaving the box empty forgets the last value, so the same value counts again.
				Log(bar, "txtMood", "");
				Log(bar, "txtMood", "sunny");
				Assert.Equal(2, File.ReadAllLines(h.Info + "TodaysMood.txt").Length);
			}
		}

		/// <summary>
		/// With haveMSN set, only the field named by pushToIM, Location here, opens the Messenger
		/// options window when it is stored.
		/// </summary>
		[Fact]
		public void StoringTheChosenFieldOpensMessengerAndOthersDoNot()
		{
			using(Harness h = new Harness("accessed=true", "haveMSN=true", "pushToIM=Location"))
			{
				BarContainer bar = h.StartBar();
				Log(bar, "txtMood", "sunny");
				Assert.Null(Open<MessengerAPI.MessengerOptions>());
				Log(bar, "txtLocation", "home");
				Assert.NotNull(Open<MessengerAPI.MessengerOptions>());
			}
		}

		[Fact]
		public void TodayAndToDoListsEditAndAreKeptAcrossRestartAndStartNew()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				ListBox today = Field<ListBox>(bar, "lstToday");
				ListBox todo = Field<ListBox>(bar, "lstToDo");
				AddItem(bar, "txtToday", "first");
				AddItem(bar, "txtToday", "second");
				AddItem(bar, "txtToday", "third");
				Assert.Equal(new object[] { " third", " second", " first" }, new ArrayListOf(today.Items).Items);

				// MouseDown on a row selects it before the menu command. Here "first" moves up,
				// giving [third, first, second], and then "third" moves down, giving [first,
				// third, second].
				Call(bar, "lstToday_MouseDown", today, Row(today, 2));
				Fire(bar, "menuUp_Click");
				Call(bar, "lstToday_MouseDown", today, Row(today, 0));
				Fire(bar, "menuDown_Click");
				Assert.Equal(new object[] { " first", " third", " second" }, new ArrayListOf(today.Items).Items);
				Call(bar, "lstToday_MouseDown", today, Row(today, 2));
				// Removing row 2 drops "second". Edit then takes "third" out into the box, and
				// Enter adds it back on top, giving [third, first].
				Fire(bar, "menuRemove_Click");
				Call(bar, "lstToday_MouseDown", today, Row(today, 1));
				Fire(bar, "menuEdit_Click");
				Assert.Equal("third", Field<TextBox>(bar, "txtToday").Text);
				Call(bar, "txtToday_KeyDown", bar, Enter);
				Assert.Equal(new object[] { " third", " first" }, new ArrayListOf(today.Items).Items);

				AddItem(bar, "txtToDo", "buy milk");
				AddItem(bar, "txtToDo", "call mom");
				Call(bar, "lstToDo_MouseDown", todo, Row(todo, 0));
				// Moving a task takes the selected to-do, "call mom", to the top of the Today
				// list.
				Fire(bar, "menuMoveTask_Click");
				Assert.Equal(" call mom", today.Items[0]);
				Assert.Equal(new object[] { " buy milk" }, new ArrayListOf(todo.Items).Items);
				bar.Close();

				BarContainer again = h.StartBar();
				Assert.Equal(new object[] { " call mom", " third", " first" }, new ArrayListOf(Field<ListBox>(again, "lstToday").Items).Items);
				h.On<Archive>(f => Click(f, "btnArchiveOK"));
				Fire(again, "menuClearBar_Click");
				Assert.Empty(Field<ListBox>(again, "lstToday").Items);
				again.Close();

				BarContainer third = h.StartBar();
				Assert.Empty(Field<ListBox>(third, "lstToday").Items);
				Assert.Equal(new object[] { " buy milk" }, new ArrayListOf(Field<ListBox>(third, "lstToDo").Items).Items);
			}
		}

		/// <summary>
		/// A dropped link takes its title from the text after the first line break, whether that
		/// break is \n or \r\n. With no title, the URL itself is shown. New links go on top.
		/// </summary>
		[Fact]
		public void DroppedLinksGoOnTopMoveAndAreKept()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				ListBox links = Field<ListBox>(bar, "lstLink");
				DropLink(bar, "http://a.example/\nAlpha");
				DropLink(bar, "http://b.example/\r\nBeta");
				DropLink(bar, "http://c.example/");
				Assert.Equal(new object[] { "http://c.example/", "Beta", "Alpha" }, Titles(links));

				// "Alpha" moves up to give [c, Alpha, Beta]. Then "c" moves down to give [Alpha,
				// c, Beta], and removing row 0 leaves [c, Beta].
				Call(bar, "lstLink_MouseDown", links, Row(links, 2));
				Fire(bar, "menuLinkUp_Click");
				Call(bar, "lstLink_MouseDown", links, Row(links, 0));
				Fire(bar, "menuLinkDown_Click");
				Call(bar, "lstLink_MouseDown", links, Row(links, 0));
				Fire(bar, "menuLinkRemove_Click");
				Assert.Equal(new object[] { "http://c.example/", "Beta" }, Titles(links));
				bar.Close();
				// The stored title and URL lines carry no carriage return from the dropped \r\n
				// text.
				Assert.DoesNotContain("\r", File.ReadAllText(h.Info + "TodaysLinks.txt"));

				ListBox again = Field<ListBox>(h.StartBar(), "lstLink");
				Assert.Equal(new object[] { "http://c.example/", "Beta" }, Titles(again));
				// After the restart the items are WebLabel objects again, each with its URL.
				Assert.Equal("http://b.example/", ((WebLabel)again.Items[1]).Url);
			}
		}

		/// <summary>
		/// A 2048 by 1536 photo is saved at 1024 by 768, half size with the same proportions. The
		/// shown copy fits the box and fills it along at least one side.
		/// </summary>
		[Fact]
		public void DroppedPhotoIsLimitedSavedShownAndBackAfterRestart()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				h.DropPhoto(bar, "wide.png", 2048, 1536);
				using(System.Drawing.Image saved = System.Drawing.Image.FromFile(h.Info + "Photos/wide.png"))
					Assert.Equal(new System.Drawing.Size(1024, 768), saved.Size);
				PictureBox box = Field<PictureBox>(bar, "PhotoBox");
				Assert.NotNull(box.Image);
				Assert.True(box.Image.Width <= box.Width && box.Image.Height <= box.Height);
				Assert.True(box.Image.Width == box.Width || box.Image.Height == box.Height);
				bar.Close();

				BarContainer again = h.StartBar();
				Assert.NotNull(Field<PictureBox>(again, "PhotoBox").Image);
				Assert.Equal(h.Info + "Photos/wide.png", Get("lastViewedPhoto"));
			}
		}

		/// <summary>
		/// The arrows wrap around: right from the last photo, c, shows the first, a, and left from
		/// a shows c again.
		/// </summary>
		[Fact]
		public void PhotoArrowsWrapRoundAndRemoveShowsThePreviousOne()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				h.DropPhoto(bar, "a.png", 40, 30);
				h.DropPhoto(bar, "b.png", 40, 30);
				h.DropPhoto(bar, "c.png", 40, 30);
				Assert.Equal(h.Info + "Photos/c.png", Get("lastViewedPhoto"));
				Fire(bar, "btnPhotoRight_Click");
				Assert.Equal(h.Info + "Photos/a.png", Get("lastViewedPhoto"));
				Fire(bar, "btnPhototLeft_Click");
				Assert.Equal(h.Info + "Photos/c.png", Get("lastViewedPhoto"));
				Fire(bar, "btnPhototLeft_Click");
				// Removing b shows the photo before it, a. Removing a wraps back to c, and
				// removing the last photo clears both the setting and the box.
				Fire(bar, "menuPhotoRemove_Click");
				Assert.False(File.Exists(h.Info + "Photos/b.png"));
				Assert.Equal(h.Info + "Photos/a.png", Get("lastViewedPhoto"));
				Fire(bar, "menuPhotoRemove_Click");
				Assert.Equal(h.Info + "Photos/c.png", Get("lastViewedPhoto"));
				Fire(bar, "menuPhotoRemove_Click");
				Assert.Equal("", Get("lastViewedPhoto"));
				Assert.Null(Field<PictureBox>(bar, "PhotoBox").Image);
			}
		}

		/// <summary>
		/// Start New on an empty bar only reports "Bar is empty!". Cancel keeps the day's files. OK
		/// moves them into the Today folder under Data, empties Info and restores the prompts.
		/// </summary>
		[Fact]
		public void StartNewArchivesIntoTheDayFolderOnOkOnly()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				h.On<Archive>(f => Click(f, "btnArchiveOK"));
				Fire(bar, "menuClearBar_Click");
				Assert.Contains("Bar is empty!", h.Messages);

				Log(bar, "txtMood", "sunny");
				h.On<Archive>(f => Click(f, "btnArchiveCancel"));
				Fire(bar, "menuClearBar_Click");
				Assert.True(File.Exists(h.Info + "TodaysMood.txt"));
				Assert.False(Directory.Exists(h.Data + Today));

				h.On<Archive>(f => Click(f, "btnArchiveOK"));
				Fire(bar, "menuClearBar_Click");
				Assert.StartsWith("sunny", File.ReadAllText(h.Data + Today + "/TodaysMood.txt"));
				Assert.Empty(Directory.GetFileSystemEntries(h.Info));
				Assert.Equal("click to enter mood", Field<TextBox>(bar, "txtMood").Text);
			}
		}

		/// <summary>
		/// Archiving twice on one day appends to the same day folder. Mood lines, items in archive
		/// order, title and URL pairs, and photos with their list all come from both rounds.
		/// </summary>
		[Fact]
		public void SecondStartNewOnTheSameDayMergesIntoTheArchive()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				for(int round = 1; round <= 2; round++)
				{
					Log(bar, "txtMood", "mood " + round);
					AddItem(bar, "txtToday", "item " + round);
					DropLink(bar, "http://" + round + ".example/\nLink " + round);
					h.DropPhoto(bar, "p" + round + ".png", 40, 30);
					h.On<Archive>(f => Click(f, "btnArchiveOK"));
					Fire(bar, "menuClearBar_Click");
				}
				string day = h.Data + Today + "/";
				Assert.Equal(2, File.ReadAllLines(day + "TodaysMood.txt").Length);
				Assert.Equal(new string[] { " item 1", " item 2" }, File.ReadAllLines(day + "TodaysItemList.txt"));
				Assert.Equal(new string[] { "Link 1", "http://1.example/", "Link 2", "http://2.example/" }, File.ReadAllLines(day + "TodaysLinks.txt"));
				Assert.True(File.Exists(day + "Photos/p1.png") && File.Exists(day + "Photos/p2.png"));
				Assert.Equal(2, File.ReadAllLines(day + "Photos/TodaysPhotos.txt").Length);
			}
		}

		/// <summary>
		/// Days with entries are bolded in the calendar. Selecting an archived day opens a
		/// CalendarViewer page that holds the items, links, mood and a 240 by 180 copy of the 400
		/// by 300 photo under Photos/ForHTML. A day with no folder gives a message instead.
		/// </summary>
		[Fact]
		public void HistoryCalendarShowsAnArchivedDayAndSaysWhenADayIsEmpty()
		{
			using(Harness h = new Harness("accessed=true", "name=Ann"))
			{
				BarContainer bar = h.StartBar();
				Log(bar, "txtMood", "sunny");
				AddItem(bar, "txtToday", "walked");
				DropLink(bar, "http://a.example/\nAlpha");
				h.DropPhoto(bar, "a.png", 400, 300);
				Assert.Contains(DateTime.Today, Field<MonthCalendar>(bar, "historyCalendar").BoldedDates);
				h.On<Archive>(f => Click(f, "btnArchiveOK"));
				Fire(bar, "menuClearBar_Click");

				Call(bar, "historyCalendar_DateSelected", bar, new DateRangeEventArgs(DateTime.Today, DateTime.Today));
				CalendarViewer viewer = Open<CalendarViewer>();
				Assert.NotNull(viewer);
				string page = Field<AxSHDocVw.AxWebBrowser>(viewer, "axCalBrowser").Text;
				Assert.Contains(" walked", page);
				Assert.Contains(">Alpha</a>", page);
				Assert.Contains("sunny", page);
				string photo = h.Data + Today + "/Photos/ForHTML/a.png";
				Assert.Contains("<img src=\"" + photo + "\"", page);
				using(System.Drawing.Image small = System.Drawing.Image.FromFile(photo))
					Assert.Equal(new System.Drawing.Size(240, 180), small.Size);

				Call(bar, "historyCalendar_DateSelected", bar, new DateRangeEventArgs(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-3)));
				Assert.Contains("No entries were made on this date.\n Dates with entries are bolded.", h.Messages);
			}
		}

		[Fact]
		public void TodayMessageAsTextKeepsTheSectionsAndHandsThemToTheMailClient()
		{
			using(Harness h = new Harness("accessed=true", "emailHTML=false", "emailText=true"))
			{
				BarContainer bar = h.StartBar();
				AddItem(bar, "txtToday", "walked");
				AddItem(bar, "txtToDo", "shop");
				Log(bar, "txtMood", "sunny");
				string body = "Today I ...%0A%0A walked%0A%0AOn my ToDo list ...%0A%0A shop%0A%0AMood(s)" + File.ReadAllLines(h.Info + "TodaysMood.txt")[0] + "%0A";
				// Mono cannot hand a mailto on to a mail client, so Process.Start throws.
				Assert.IsType<System.ComponentModel.Win32Exception>(Record.Exception(() => Fire(bar, "btnSendToday_Click")));
				// The body is saved to a tLifeMessageSent_ file before the mail client is called,
				// so the file exists even though the call throws.
				Assert.Equal(body, File.ReadAllText(Directory.GetFiles(h.Info, "tLifeMessageSent_*.txt")[0]));
			}
		}

		/// <summary>
		/// Unticking On Top saves onTop as "false", which a later start honours. Exit saves the
		/// lists before the bar is disposed.
		/// </summary>
		[Fact]
		public void OnTopAboutMinimizeAndExit()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				Assert.True(bar.TopMost);
				Fire(bar, "menuOnTop_Click");
				Assert.False(bar.TopMost);
				Assert.Equal("false", Get("onTop"));

				bool about = false;
				h.On<About>(f => { about = true; Click(f, "btnAboutOK"); });
				Fire(bar, "menuAbout_Click");
				Assert.True(about);

				// Without a window manager nothing minimizes: the tray icon is checked on a hidden bar.
				bar.Hide();
				Fire(bar, "notifyIcon1_DoubleClick");
				Assert.True(bar.Visible);
				Assert.Equal(FormWindowState.Normal, bar.WindowState);

				AddItem(bar, "txtToday", "walked");
				Fire(bar, "menuExit_Click");
				Pump(200);
				Assert.True(bar.IsDisposed);
				Assert.Equal(" walked", File.ReadAllText(h.Info + "TodaysItemList.txt").TrimEnd());
				Assert.False(h.StartBar().TopMost);
			}
		}

		/// <summary>
		/// The titles of the link list in shown order, for comparing against an expected array.
		/// </summary>
		private static object[] Titles(ListBox links)
		{
			object[] titles = new object[links.Items.Count];
			for(int i = 0; i < titles.Length; i++)
				titles[i] = ((WebLabel)links.Items[i]).Text;
			return titles;
		}

		/// <summary>
		/// Copies a ListBox's items into an array so that Assert.Equal compares them element by
		/// element.
		/// </summary>
		private class ArrayListOf
		{
			public readonly object[] Items;

			public ArrayListOf(ListBox.ObjectCollection items)
			{
				Items = new object[items.Count];
				items.CopyTo(Items, 0);
			}
		}
	}
}
