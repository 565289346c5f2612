// Replacement for the maker's two web services, served on 127.0.0.1: the more-games catalogue
// (GET /catalogue, its image GET /placeholder.png, a blank placeholder) and the marketing click API
// (POST /click: the click is recorded and printed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class PromoServer
{
	public static readonly List<string> Clicks = new List<string>();
	static string address;

	// Starts the server once, on a free port, and answers its address.
	public static string Start()
	{
		if (address != null)
			return address;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(address + "/");
		listener.Start();
		new Thread(() => { while (true) Serve(listener.GetContext()); }) { IsBackground = true }.Start();
		return address;
	}

	static void Serve(HttpListenerContext context)
	{
		string request = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath;
		byte[] body = null;
		if (request == "GET /catalogue")
			body = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(Resource("catalogue.json")).Replace("{server}", address));
		else if (request == "GET /placeholder.png")
			body = Resource("placeholder.png");
		else if (request == "POST /click")
		{
			string click = new StreamReader(context.Request.InputStream).ReadToEnd();
			lock (Clicks)
				Clicks.Add(click);
			Console.WriteLine("Server recorded click: " + click);
			body = Encoding.UTF8.GetBytes("{\"status\":true}");
		}
		else
			context.Response.StatusCode = 404;
		if (body != null)
			context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	static byte[] Resource(string name)
	{
		using (MemoryStream copy = new MemoryStream())
		{
			typeof(PromoServer).Assembly.GetManifestResourceStream(name).CopyTo(copy);
			return copy.ToArray();
		}
	}
}
