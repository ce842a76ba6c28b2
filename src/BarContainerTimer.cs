using System;
using System.IO;
using Microsoft.Win32;

namespace Transients
{
	/// <summary>
	/// The automatic day-end clear of the bar, and today's links sent to the blog.
	/// </summary>
	public partial class BarContainer
	{
		//set the next change-over time and run the timer when the bar clears automatically
		private void setTimer()
		{
			String autoClear = (String) rKey.GetValue("autoClear");
			if(autoClear != null && autoClear.Equals("true"))
			{
				// The change-over is today at clearHour:00, or tomorrow when that hour has passed.
				startUpTime = DateTime.Now;
				int clearHour = Convert.ToInt32((String) rKey.GetValue("clearHour"));
				changeOverTime = startUpTime.Date.AddHours(clearHour);
				if(changeOverTime <= startUpTime)
				{
					changeOverTime = changeOverTime.AddDays(1);
				}
				timerSwitch.Interval = 60000;
				timerSwitch.Enabled = true;
			}
			else
			{
				timerSwitch.Enabled = false;
			}
		}

		//at the change-over time, archive the bar as Start New does, without the dialog
		private void timerSwitch_Tick(object sender, System.EventArgs e)
		{
			if(DateTime.Now >= changeOverTime)
			{
				// Moved on first, so ticks during a message box of the clear do not clear again.
				changeOverTime = changeOverTime.AddDays(1);

				// The links go to the blog before the clear archives them.
				StoreLinks();
				sendLinksToBlog(fileDirNameMain, "sendLinksClear");
				clearBar();
				rKey.SetValue("linksAreSent", "false");
			}
		}

		/// <summary>
		/// Posts the links of CurrentInfo/TodaysLinks.txt to the blog as one entry, when sendLinks
		/// and the setting named by when ("sendLinksToday" or "sendLinksClear") are "true" and
		/// linksAreSent is not. linksAreSent becomes "true" once they went. A day without links
		/// posts nothing.
		/// </summary>
		internal static void sendLinksToBlog(String mainfilepath, String when)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(regRoot);
			String sendLinks = (String) key.GetValue("sendLinks");
			String sendNow = (String) key.GetValue(when);
			String linksAreSent = (String) key.GetValue("linksAreSent");
			String linkFile = mainfilepath + "CurrentInfo/TodaysLinks.txt";
			if(sendLinks != null && sendLinks.Equals("true") && sendNow != null && sendNow.Equals("true")
				&& !"true".Equals(linksAreSent) && File.Exists(linkFile))
			{
				// Title and URL pairs, as StoreLinks writes them.
				String links = "";
				String title;
				StreamReader reader = new StreamReader(linkFile, true);
				while((title = reader.ReadLine()) != null)
				{
					String url = reader.ReadLine();
					links = links + "<a href=\"" + url + "\">" + title + "</a><br />\n";
				}
				reader.Close();

				if(links != "")
				{
					BlogEntry poster = new BlogEntry(mainfilepath);
					if(poster.postToBlog("Links I thought were interesting, " + DateTime.Today.ToLongDateString(), links))
					{
						key.SetValue("linksAreSent", "true");
					}
					poster.Dispose();
				}
			}
		}
	}
}
