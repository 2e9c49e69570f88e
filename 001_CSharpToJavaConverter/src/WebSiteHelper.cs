/*
 * Builds the addresses of pages on the site at BaseUrl and reads two of those pages: the support
 * page, to extract the latest build date for App.ProductName, and a banned-codes page, to check a
 * code against it. Both reads try the download a second time after a two-second pause, wrap the
 * request in _g1626.Add and _g1626.Remove, and dispose the client in a finally block. If both
 * tries fail, LatestBuildDate returns an empty string and IsCodeBanned goes on with an empty page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;

internal static class WebSiteHelper
{

	/// <summary>
	/// On .NET Framework, Process.Start with a URL hands it to the shell, which opens it with the
	/// registered handler.
	/// </summary>
	internal static void OpenUrl(string url)
	{
		Process.Start(url);
	}

	internal static string BaseUrl
	{
		get
		{
			return "https://www.converter-vendor.example";
		}
	}

	internal static string HelpUrl
	{
		get
		{
			return BaseUrl + "/help/csharp-to-java-help.html";
		}
	}

	internal static string OrderUrl
	{
		get
		{
			return BaseUrl + "/order/order.html";
		}
	}

	internal static string FreeEditionsUrl
	{
		get
		{
			return BaseUrl + "/free_editions.html";
		}
	}

	internal static string SupportUrl
	{
		get
		{
			return BaseUrl + "/support.html";
		}
	}

	internal static string SupportEmailUrl
	{
		get
		{
			return "mailto:support@converter-vendor.example";
		}
	}

	/// <summary>
	/// Returns the date text in long date form, the raw text when it does not parse as a date, or
	/// an empty string when the page cannot be fetched or no marker is found. The date text runs
	/// from just past the marker to the next period, so a date that itself contains a period is cut
	/// short.
	/// </summary>
	internal static string LatestBuildDate
	{
		get
		{
			try
			{
				string page = "";
				_g1626.Add();
				WebClient client = new WebClient();
				// A null proxy sends the request directly, ignoring any system proxy setting.
				client.Proxy = null;
				try
				{
					page = client.DownloadString(SupportUrl);
				}
				catch
				{
					System.Threading.Thread.Sleep(2000);
					try
					{
						page = client.DownloadString(SupportUrl);
					}
					catch
					{
						// The finally block below still runs on this return, so the client is
						// disposed and _g1626.Remove is called.
						return "";
					}
				}
				finally
				{
					client.Dispose();
					_g1626.Remove();
				}

				int start = FindLatestBuildStart(page, App.ProductName);

				if (start > -1)
				{
					int end = page.IndexOf('.', start);

					if (end > -1)
					{
						string buildText = page.Substring(start, end - start);

						try
						{
							return DateTime.Parse(buildText).ToLongDateString();
						}
						catch
						{
							return buildText;
						}
					}
				}
			}
			catch
			{
			}

			return "";
		}
	}

	/// <summary>
	/// Matches the exact product name. Any other name yields an empty string.
	/// </summary>
	internal static string UpgradeOrderUrl
	{
		get
		{
			switch (App.ProductName)
			{
				case "C++ to VB Converter":
					return BaseUrl + "/order/order_upgrade_cplus_to_vb_converter.html";
				case "C++ to C# Converter":
					return BaseUrl + "/order/order_upgrade_cplus_to_csharp_converter.html";
				case "C++ to Java Converter":
					return BaseUrl + "/order/order_upgrade_cplus_to_java_converter.html";
				case "C# to C++ Converter":
					return BaseUrl + "/order/order_upgrade_csharp_to_cplus_converter.html";
				case "VB to C++ Converter":
					return BaseUrl + "/order/order_upgrade_vb_to_cplus_converter.html";
				case "Java to C++ Converter":
					return BaseUrl + "/order/order_upgrade_java_to_cplus_converter.html";
				case "Java to C# Converter":
					return BaseUrl + "/order/order_upgrade_java_to_csharp_converter.html";
				case "Java to VB Converter":
					return BaseUrl + "/order/order_upgrade_java_to_vb_converter.html";
				case "C# to Java Converter":
					return BaseUrl + "/order/order_upgrade_csharp_to_java_converter.html";
				case "VB to Java Converter":
					return BaseUrl + "/order/order_upgrade_vb_to_java_converter.html";
				case "Instant C#":
					return BaseUrl + "/order/order_upgrade_instant_csharp.html";
				case "Instant VB":
					return BaseUrl + "/order/order_upgrade_instant_vb.html";
				default:
					return "";
			}
		}
	}

	internal static string UpdateInfoUrl
	{
		get
		{
			switch (App.ProductName)
			{
				case "C++ to VB Converter":
					return BaseUrl + "/updates/cplus_to_vb_converter_update.html";
				case "C++ to C# Converter":
					return BaseUrl + "/updates/cplus_to_csharp_converter_update.html";
				case "C++ to Java Converter":
					return BaseUrl + "/updates/cplus_to_java_converter_update.html";
				case "C# to C++ Converter":
					return BaseUrl + "/updates/csharp_to_cplus_converter_update.html";
				case "VB to C++ Converter":
					return BaseUrl + "/updates/vb_to_cplus_converter_update.html";
				case "Java to C++ Converter":
					return BaseUrl + "/updates/java_to_cplus_converter_update.html";
				case "Java to C# Converter":
					return BaseUrl + "/updates/java_to_csharp_update.html";
				case "Java to VB Converter":
					return BaseUrl + "/updates/java_to_vb_update.html";
				case "C# to Java Converter":
					return BaseUrl + "/updates/csharp_to_java_update.html";
				case "VB to Java Converter":
					return BaseUrl + "/updates/vb_to_java_update.html";
				case "Instant C#":
					return BaseUrl + "/updates/instant_csharp_update.html";
				case "Instant VB":
					return BaseUrl + "/updates/instant_vb_update.html";
				default:
					return "";
			}
		}
	}

	private static int FindLatestBuildStart(string page, string productName)
	{
		int versionIndex = FindCurrentVersionIndex(page, productName);
		return FindLatestBuildIndex(page, productName, versionIndex);
	}

	/// <summary>
	/// The marker includes the bold tags around the product name, so only that exact markup
	/// matches.
	/// </summary>
	internal static int FindCurrentVersionIndex(string page, string productName)
	{
		string marker = "The current version of <b>" + productName + "</b> is ";
		return _g1451._g1458(page, marker);
	}

	/// <summary>
	/// If the version marker was found, the build phrase is searched for only from that position
	/// onward. Otherwise the product-specific date marker is searched for from the start of the
	/// page. The result is the index just past the matched phrase: a phrase at 100 of length 20
	/// gives 120. A version marker with no build phrase after it returns -1 without trying the
	/// fallback.
	/// </summary>
	internal static int FindLatestBuildIndex(string page, string productName, int versionIndex)
	{
		if (versionIndex > -1)
		{
			int buildIndex = _g1451._g1458(page, "The latest build is ", versionIndex);

			if (buildIndex > -1)
				return buildIndex + "The latest build is ".Length;
		}
		else
		{
			string marker = "The latest build date for <b>" + productName + "</b> is ";
			int dateIndex = _g1451._g1458(page, marker, 0);

			if (dateIndex > -1)
				return dateIndex + marker.Length;
		}

		return -1;
	}

	/// <summary>
	/// Only the first ten characters of code are checked, so code must be at least ten characters
	/// long. The page is searched for prefix-* to match every suffix and for prefix-suffix to match
	/// one. An empty suffix checks only the first form.
	/// </summary>
	[DebuggerHidden]
	internal static bool IsCodeBanned(string code, string suffix)
	{
		string bannedCodesUrl = BaseUrl + "/banned_codes.html";
		string page = "";
		WebClient client = new WebClient();
		client.Proxy = null;

		try
		{
			_g1626.Add();
			page = client.DownloadString(bannedCodesUrl);
		}
		catch
		{
			System.Threading.Thread.Sleep(2000);

			try
			{
				page = client.DownloadString(bannedCodesUrl);
			}
			catch
			{
			}
		}
		finally
		{
			client.Dispose();
			_g1626.Remove();
		}

		string codePrefix = code.Substring(0, 10);

		if (_g1451._g1457(page, codePrefix + "-*") > -1)
			return true;

		if (suffix.Length > 0 && _g1451._g1457(page, codePrefix + "-" + suffix) > -1)
			return true;

		return false;
	}

}
