// Stand-in for the maker's licence and update services, on this machine only:
//   POST /LicManager   the licence service (SOAP, SvcRegisterApps): always refuses the activation
//   GET  /update       the update service: the newest version of the program, as given to this
//                      stand-in on its command line (a whole number, 100 for 1.00)
// Usage: services-stand-in.exe <port> <newest version>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ServicesStandIn
{
	public class Services
	{
		private HttpListener listener = new HttpListener();

		private int newestVersion;

		public Services(int port, int newestVersion)
		{
			this.newestVersion = newestVersion;
			this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public static void Main(string[] args)
		{
			new Services(int.Parse(args[0]), int.Parse(args[1])).Run();
		}

		public void Start()
		{
			this.listener.Start();
			Thread thread = new Thread(this.Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Run()
		{
			this.listener.Start();
			this.Serve();
		}

		public void Stop()
		{
			this.listener.Close();
		}

		private void Serve()
		{
			while (this.listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = this.listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				string path = context.Request.Url.AbsolutePath;
				string reply;
				if (path.EndsWith("/update"))
				{
					context.Response.ContentType = "text/plain";
					reply = this.newestVersion.ToString();
				}
				else if (path.EndsWith("/LicManager") && body.Contains("SvcRegisterApps"))
				{
					context.Response.ContentType = "text/xml; charset=utf-8";
					reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
						"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
						"<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" +
						"<ns1:SvcRegisterAppsResponse xmlns:ns1=\"http://www.vendor.example/_wslic/LicManager\">" +
						"<SvcRegisterAppsReturn xsi:type=\"xsd:string\">ERROR: this activation code is not valid</SvcRegisterAppsReturn>" +
						"</ns1:SvcRegisterAppsResponse></soap:Body></soap:Envelope>";
				}
				else
				{
					context.Response.StatusCode = 404;
					reply = "";
				}
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}
	}
}
