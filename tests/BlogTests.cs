/*
 * Exercises the blog entry form opened from the bar, posting to a local Atom server that the
 * harness starts with a matching or wrong password. OpenEntry opens and fills the form, and each
 * test then clicks its buttons and checks files on disk. A successful post stores one entry under
 * the configured blog, closes the form and lists the entry in the BlogEntries archive that the
 * today page reads. Failures are read back from the message boxes the harness closes, which it
 * records in Messages in the order they appear. Drafts live in BlogTemp under the data folder.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Transients.Tests.Harness;

namespace Transients.Tests
{
	/// <summary>Create Blog Entry, posting through the Atom stand-ins.</summary>
	public class BlogTests
	{
		/// <summary>
		/// Fires the bar's handler directly and then finds the form among the open forms; Open
		/// returns null when none is open, so a missing form fails at the first Field call.
		/// </summary>
		private static BlogEntry OpenEntry(BarContainer bar, string title, string body)
		{
			Fire(bar, "btnEntry_Click");
			BlogEntry entry = Open<BlogEntry>();
			Field<TextBox>(entry, "txtTitle").Text = title;
			Field<RichTextBox>(entry, "rTxtBlog").Text = body;
			return entry;
		}

		[Fact]
		public void PostedEntryIsStoredUnderTheNamedBlogAndArchivedForTheTodayPage()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				// The password saved here matches the server's, so the post authenticates.
				Atomizer.AtomServer server = h.StartBlog("right");
				BarContainer bar = h.StartBar();
				BlogEntry entry = OpenEntry(bar, "Hello", "A fine day");
				Click(entry, "btnBlogPost");
				server.Stop();

				// Posted returns an empty array when the blog folder was never created, so the
				// empty "Other" proves that blogName chose the target.
				string[] posted = h.Posted("Life");
				Assert.Single(posted);
				Assert.Empty(h.Posted("Other"));
				string stored = File.ReadAllText(posted[0]);
				Assert.Contains("Hello</title>", stored);
				Assert.Contains("A fine day</content>", stored);
				Assert.True(entry.IsDisposed);

				// The list holds one file name per posted entry, and that file's first line is the
				// title followed by ": ".
				string[] listed = File.ReadAllLines(h.Info + "BlogEntries/TodaysBlogs.txt");
				Assert.Single(listed);
				Assert.Equal("Hello: ", File.ReadAllLines(h.Info + "BlogEntries/" + listed[0])[0]);
				// GenerateHTML takes today's folder name and returns the page path; the page joins
				// title and body with " ... " after them.
				string page = File.ReadAllText((string)Call(bar, "GenerateHTML", Today, "today", true));
				Assert.Contains("Hello: A fine day ... ", page);
			}
		}

		[Fact]
		public void RefusedOrEmptyEntryPostsNothingAndKeepsTheDraftAndForm()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				// The wrong password makes the server refuse the post with 401.
				Atomizer.AtomServer server = h.StartBlog("wrong");
				BarContainer bar = h.StartBar();
				// A draft is saved first, so the end of the test can show that failed posts leave
				// it as it was.
				Click(OpenEntry(bar, "Draft", "Body text"), "btnBlogSave");

				BlogEntry entry = OpenEntry(bar, "Draft", "Body text");
				Click(entry, "btnBlogPost");
				// Messages counts boxes in the order they appeared, so each failed attempt must
				// raise exactly one box.
				Assert.StartsWith("Problem submitting blog entry to server:", h.Messages[0]);
				Assert.Contains("401", h.Messages[0]);

				Field<TextBox>(entry, "txtTitle").Text = "";
				Click(entry, "btnBlogPost");
				Assert.Equal("Entry title or body cannot be empty. Please correct and try again.", h.Messages[1]);

				// Signed in, but no blog of that name, or a blog type that has no server.
				Field<TextBox>(entry, "txtTitle").Text = "Draft";
				// This overwrites pass.data with the right password, so the next two failures come
				// only from the blog name and the blog type.
				h.SavePassword("right");
				Set("blogName=Nope");
				Click(entry, "btnBlogPost");
				Assert.StartsWith("The entry was not posted: no blog named \"Nope\"", h.Messages[2]);
				Set("blogName=Life", "blogType=TypePad (not yet implemented)");
				Click(entry, "btnBlogPost");
				Assert.StartsWith("The entry was not posted:", h.Messages[3]);
				server.Stop();

				Assert.Empty(h.Posted("Life"));
				Assert.False(entry.IsDisposed);
				// No BlogEntries folder means no failed post was archived.
				Assert.False(Directory.Exists(h.Info + "BlogEntries"));
				// TrimEnd drops trailing line ends that the saved file may carry.
				Assert.Equal("Body text", File.ReadAllText(h.Data + "BlogTemp/BlogEntryTemp.txt").TrimEnd());
			}
		}

		[Fact]
		public void SavedDraftReloadsAndDeleteForeverRemovesIt()
		{
			using(Harness h = new Harness("accessed=true"))
			{
				BarContainer bar = h.StartBar();
				// Saving and then reopening the form must reload both the title and the body from
				// BlogTemp.
				Click(OpenEntry(bar, "Later", "Think about it"), "btnBlogSave");
				Fire(bar, "btnEntry_Click");
				BlogEntry entry = Open<BlogEntry>();
				Assert.Equal("Later", Field<TextBox>(entry, "txtTitle").Text);
				Assert.Equal("Think about it", Field<RichTextBox>(entry, "rTxtBlog").Text.TrimEnd());
				Click(entry, "btnBlogCancel");
				Assert.True(entry.IsDisposed);

				Fire(bar, "btnEntry_Click");
				// Delete Forever must remove both temp files, not just the body.
				Click(Open<BlogEntry>(), "btnBlogDelete");
				Assert.False(File.Exists(h.Data + "BlogTemp/BlogEntryTemp.txt"));
				Assert.False(File.Exists(h.Data + "BlogTemp/BlogTitleTemp.txt"));
			}
		}
	}
}
