using System;

namespace Transients
{
	/// <summary>
	/// One entry of the Cool Links list: the page title shown in the list and the address it
	/// opens.
	/// </summary>
	public class WebLabel
	{
		private String text = "";
		private String url = "";

		public String Text
		{
			get { return text; }
			set { text = value; }
		}

		public String Url
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// The list box shows an item through ToString, so the list shows the title.
		/// </summary>
		public override String ToString()
		{
			return text;
		}
	}
}
