// Stand-in for the Atomizer library (an Atom API client that no package registry serves). It
// talks the Atom API over HTTP with Basic authentication: GetServices reads the user's blogs and
// their post links from the endpoint's feed, PostBlogEntry sends an Atom entry to a post link and
// returns the entry that the server created. An HTTP error throws a WebException.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Atomizer
{
	public enum serviceType
	{
		blog
	}

	public class generatorType
	{
		public string url;
		public string Value;
		public string version;
	}

	public class service
	{
		public string name;
		public serviceType srvType;
		public string postURL;
	}

	public class entryType
	{
		public string id;
		public string title;
	}

	public class Atom
	{
		public const string Namespace = "http://purl.org/atom/ns#";
		private Uri endpoint;
		private generatorType generator;
		private string authorization;

		private Atom(Uri endpoint, generatorType generator, string user, string password)
		{
			this.endpoint = endpoint;
			this.generator = generator;
			authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
		}

		public static Atom Create(Uri endpoint, generatorType generator, string user, string password)
		{
			return new Atom(endpoint, generator, user, password);
		}

		/// <summary>
		/// Each link of the feed whose rel is "service.post" is one blog: its title is the blog's
		/// name and its href the address that entries are posted to.
		/// </summary>
		public service[] GetServices()
		{
			XmlDocument feed = Send("GET", endpoint.ToString(), null);
			XmlNamespaceManager ns = new XmlNamespaceManager(feed.NameTable);
			ns.AddNamespace("atom", Namespace);
			XmlNodeList links = feed.SelectNodes("/atom:feed/atom:link[@rel='service.post']", ns);
			service[] services = new service[links.Count];
			for(int i = 0; i < links.Count; i++)
			{
				XmlElement link = (XmlElement)links[i];
				services[i] = new service();
				services[i].name = link.GetAttribute("title");
				services[i].srvType = serviceType.blog;
				services[i].postURL = link.GetAttribute("href");
			}
			return services;
		}

		public entryType PostBlogEntry(string postURL, string title, string content, string category)
		{
			XmlDocument entry = new XmlDocument();
			XmlElement root = entry.CreateElement("entry", Namespace);
			entry.AppendChild(root);
			XmlElement gen = Add(root, "generator", generator.Value);
			gen.SetAttribute("url", generator.url);
			gen.SetAttribute("version", generator.version);
			Add(root, "title", title).SetAttribute("mode", "escaped");
			Add(root, "issued", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"));
			Add(root, "content", content).SetAttribute("mode", "escaped");
			Add(root, "category", "").SetAttribute("term", category);

			XmlDocument created = Send("POST", postURL, entry);
			XmlNamespaceManager ns = new XmlNamespaceManager(created.NameTable);
			ns.AddNamespace("atom", Namespace);
			entryType result = new entryType();
			result.id = Text(created.SelectSingleNode("/atom:entry/atom:id", ns));
			result.title = Text(created.SelectSingleNode("/atom:entry/atom:title", ns));
			return result;
		}

		private static XmlElement Add(XmlElement parent, string name, string text)
		{
			XmlElement child = parent.OwnerDocument.CreateElement(name, Namespace);
			child.InnerText = text;
			parent.AppendChild(child);
			return child;
		}

		private static string Text(XmlNode node)
		{
			return node == null ? null : node.InnerText;
		}

		private XmlDocument Send(string method, string address, XmlDocument body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
			request.Method = method;
			request.Headers["Authorization"] = authorization;
			if(body != null)
			{
				byte[] data = Encoding.UTF8.GetBytes(body.OuterXml);
				request.ContentType = "application/atom+xml";
				request.ContentLength = data.Length;
				using(Stream output = request.GetRequestStream())
					output.Write(data, 0, data.Length);
			}
			using(HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using(Stream input = response.GetResponseStream())
			{
				XmlDocument answer = new XmlDocument();
				answer.Load(input);
				return answer;
			}
		}
	}
}
