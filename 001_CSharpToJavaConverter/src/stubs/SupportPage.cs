using System;
using System.Net;
using System.Text;
using System.Threading;

/// <summary>
/// Stand-in for the maker's support page (http://www.converter-vendor.example/Support.html), from
/// which LicenseState.FetchLatestBuildDate reads the latest build date after "The current version
/// of &lt;b&gt;C# to Java Converter&lt;/b&gt;". It is no part of the program's build; it serves on
/// http://localhost:PORT/ a page naming the date it was started with as the latest build:
///     mcs -out:/tmp/SupportPage.exe 001_CSharpToJavaConverter/src/stubs/SupportPage.cs
///     mono /tmp/SupportPage.exe PORT DATE
/// </summary>
internal static class SupportPage
{
	private static void Main(string[] args)
	{
		Start(int.Parse(args[0]), args[1]);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Serves the page until the listener is closed.</summary>
	internal static HttpListener Start(int port, string latestBuild)
	{
		byte[] page = Encoding.UTF8.GetBytes("<html><body><p>The current version of <b>C# to Java Converter</b></p><p>The latest build is " + latestBuild + ".</p></body></html>");
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					context.Response.ContentType = "text/html";
					context.Response.OutputStream.Write(page, 0, page.Length);
					context.Response.Close();
				}
			}
			catch (Exception) when (!listener.IsListening)
			{
				// Closing the listener ends the wait for the next request.
			}
		}) { IsBackground = true }.Start();
		return listener;
	}
}
