using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebExampleHost
{
	/// <summary>What the site answered to one request; it crosses from the site's AppDomain to the listener.</summary>
	[Serializable]
	public class Reply
	{
		public int Status = 200;
		public List<string[]> Headers = new List<string[]>();
		public byte[] Body = new byte[0];
	}

	/// <summary>One GET request handed to ASP.NET; keeps the status, headers and bytes it sends back.</summary>
	class Worker : SimpleWorkerRequest
	{
		private readonly Reply reply;
		private readonly MemoryStream body = new MemoryStream();
		private readonly ManualResetEvent done = new ManualResetEvent(false);

		public Worker(string page, string query, Reply reply) : base(page, query, TextWriter.Null)
		{
			this.reply = reply;
		}

		public override void SendStatus(int statusCode, string statusDescription) { reply.Status = statusCode; }
		public override void SendKnownResponseHeader(int index, string value) { reply.Headers.Add(new[] { GetKnownResponseHeaderName(index), value }); }
		public override void SendUnknownResponseHeader(string name, string value) { reply.Headers.Add(new[] { name, value }); }
		public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }
		public override void EndOfRequest() { reply.Body = body.ToArray(); done.Set(); }

		public void Wait() { done.WaitOne(); }
	}

	/// <summary>Lives in the site's AppDomain (made by ApplicationHost) and runs requests there.</summary>
	public class AppHost : MarshalByRefObject
	{
		public override object InitializeLifetimeService() { return null; }

		public Reply Process(string page, string query)
		{
			Reply reply = new Reply();
			Worker worker = new Worker(page, query, reply);
			HttpRuntime.ProcessRequest(worker);
			worker.Wait();
			return reply;
		}
	}

	static class Program
	{
		/// <summary>Usage: WebExampleHost.exe port. The site is the folder above this exe's bin/.</summary>
		static void Main(string[] args)
		{
			int port = int.Parse(args[0]);
			string site = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location)));
			AppHost host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", site);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Serving " + site + " on http://127.0.0.1:" + port + "/Default.aspx");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string page = context.Request.Url.AbsolutePath.TrimStart('/');
				Reply reply = host.Process(page == "" ? "Default.aspx" : page, context.Request.Url.Query.TrimStart('?'));
				context.Response.StatusCode = reply.Status;
				foreach (string[] header in reply.Headers)
				{
					if (header[0] == "Content-Type")
						context.Response.ContentType = header[1];
					else if (header[0] != "Content-Length")
						context.Response.AddHeader(header[0], header[1]);
				}
				context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
				context.Response.Close();
			}
		}
	}
}
