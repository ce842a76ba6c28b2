// Stand-in for Blogger's Atom endpoint, for this machine only. It lists one user's blogs with
// their post links, stores each posted entry as one file under <folder>/<blog name>/ and answers
// with the stored entry; a wrong user or password gets 401.
// Start: mono Stubs.exe <port> <user> <password> <folder> <blog name> [<blog name> ...]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Atomizer
{
	public class AtomServer
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string user, password, folder;
		private readonly string[] blogs;
		private readonly string root;
		private Thread worker;

		public AtomServer(int port, string user, string password, string folder, string[] blogs)
		{
			this.user = user;
			this.password = password;
			this.folder = folder;
			this.blogs = blogs;
			root = "http://127.0.0.1:" + port + "/atom/";
			listener.Prefixes.Add(root);
		}

		/// <summary>
		/// The address to give the client as its endpoint.
		/// </summary>
		public string Endpoint
		{
			get { return root; }
		}

		public void Start()
		{
			listener.Start();
			worker = new Thread(Serve);
			worker.IsBackground = true;
			worker.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		public static void Main(string[] args)
		{
			if(args.Length < 5)
			{
				Console.Error.WriteLine("usage: Stubs.exe <port> <user> <password> <folder> <blog name> [<blog name> ...]");
				Environment.Exit(2);
			}
			string[] blogs = new string[args.Length - 4];
			Array.Copy(args, 4, blogs, 0, blogs.Length);
			AtomServer server = new AtomServer(int.Parse(args[0]), args[1], args[2], args[3], blogs);
			server.Start();
			Console.WriteLine("Atom endpoint: " + server.Endpoint);
			Thread.Sleep(Timeout.Infinite);
		}

		private void Serve()
		{
			while(listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch(Exception)
				{
					return;
				}
				try
				{
					Answer(context);
				}
				catch(Exception e)
				{
					Reply(context.Response, 400, e.Message);
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
			if(request.Headers["Authorization"] != expected)
			{
				context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Atom\"");
				Reply(context.Response, 401, "Unauthorized");
				return;
			}
			string path = request.Url.AbsolutePath.TrimEnd('/') + "/";
			if(request.HttpMethod == "GET" && path == "/atom/")
			{
				XmlDocument feed = new XmlDocument();
				XmlElement top = feed.CreateElement("feed", Atom.Namespace);
				feed.AppendChild(top);
				for(int i = 0; i < blogs.Length; i++)
				{
					XmlElement link = feed.CreateElement("link", Atom.Namespace);
					link.SetAttribute("rel", "service.post");
					link.SetAttribute("type", "application/atom+xml");
					link.SetAttribute("href", root + i);
					link.SetAttribute("title", blogs[i]);
					top.AppendChild(link);
				}
				Reply(context.Response, 200, feed.OuterXml);
				return;
			}
			int index;
			if(request.HttpMethod == "POST" && int.TryParse(path.Substring(6).TrimEnd('/'), out index) && index >= 0 && index < blogs.Length)
			{
				XmlDocument entry = new XmlDocument();
				entry.Load(request.InputStream);
				if(entry.DocumentElement == null || entry.DocumentElement.LocalName != "entry")
					throw new InvalidDataException("the body is not an Atom entry");
				string blogFolder = Path.Combine(folder, blogs[index]);
				Directory.CreateDirectory(blogFolder);
				int number = Directory.GetFiles(blogFolder, "entry-*.xml").Length + 1;
				XmlElement id = entry.CreateElement("id", Atom.Namespace);
				id.InnerText = root + index + "/" + number;
				entry.DocumentElement.AppendChild(id);
				entry.Save(Path.Combine(blogFolder, "entry-" + number + ".xml"));
				Reply(context.Response, 201, entry.OuterXml);
				return;
			}
			Reply(context.Response, 404, "Not found");
		}

		private static void Reply(HttpListenerResponse response, int status, string body)
		{
			byte[] data = Encoding.UTF8.GetBytes(body);
			response.StatusCode = status;
			response.ContentType = "application/atom+xml";
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}
	}
}
