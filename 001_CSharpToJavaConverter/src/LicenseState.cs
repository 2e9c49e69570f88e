/*
 * Keeps the application's licensing and environment state in one static class. The type
 * initializer reads the demo line limits, works out which .NET Framework versions are present, and
 * notes whether the language pair is C# and C++ in either order. At run time the class enforces
 * snippet, folder and file line limits according to Edition and IsEvaluation. It also loads,
 * checks and saves the registration code and its entry date through TorbeLio user settings and
 * _a962, and it fetches the latest build date from a support page when asked. Edition and
 * IsEvaluation must be set before MainForm is assigned, because the window title is only computed
 * in that setter.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Configuration;


static partial class LicenseState
{
	/// <summary>
	/// Placeholder returned for values that are still unknown. LatestBuildDate also treats it as a
	/// signal to fetch again.
	/// </summary>
	private const string NotAvailable = "<not available>";

	internal static Edition Edition;
	internal static bool IsEvaluation = false;

	static private readonly int demoSnippetLineLimit;
	static private readonly int demoFolderLineLimit;
	static private readonly bool isCSharpCPlusPair;
	/// <summary>
	/// Not readonly, unlike the fields around it, because the IsCommandLine setter can change it
	/// after startup.
	/// </summary>
	static private bool isCommandLine;
	static private string currentVersion = "";
	static private string latestBuildDate = "";
	static private readonly string frameworkDirectory = "";
	static private readonly string clrVersion;
	static private readonly bool hasFramework35;
	static private readonly bool hasFramework4;
	static private Form mainForm;

	static LicenseState()
	{
		// The registry section used by every _a962 call depends on the product name. Instant VB
		// gets its own section, and every other product uses "GUI".
		registrySection = ((Application.ProductName == "Instant VB") ? "Instant VB GUI" : "GUI");

		string versionNumberName = _a1107._a1136("goezWzaotioD");
		string buildNumberName;
		if(_a1352._a1370 == _a0.CPlusCode || _a1352._a1370 == _a0.JavaCode)
		{
			buildNumberName = _a1107._a1136("mPtzjza.tiUf");
		}
		else
		{
			buildNumberName = _a1107._a1136("moeznztzaociop");
		}
		// int.Parse throws on text that is not a number, so a bad value here makes the type
		// initializer fail and the whole class unusable.
		demoSnippetLineLimit = int.Parse(_a1107._a1134(versionNumberName));
		demoFolderLineLimit = int.Parse(_a1107._a1134(buildNumberName));

		// Must run before IsClr4 is read below, because IsClr4 reads clrVersion and would fail on
		// a null field.
		clrVersion = System.Environment.Version.ToString();
		hasFramework4 = false;
		hasFramework35 = false;
		if(IsClr4)
		{
			hasFramework4 = true;
			hasFramework35 = true;
		}

		frameworkDirectory = "";
		try
		{
			// Finds mscorlib among the loaded assemblies and keeps its folder with the trailing
			// separator. FrameworkDirectory stays empty if mscorlib is not found or anything
			// throws.
			foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if(assembly.Location.EndsWith("mscorlib.dll", StringComparison.Ordinal))
				{
					frameworkDirectory = assembly.Location.Substring(0, assembly.Location.Length - "mscorlib.dll".Length);

					// A version 4 mscorlib implies 3.5 support as well, so both flags are set and
					// the search stops.
					if(assembly.FullName.Contains("Version=4."))
					{
						hasFramework4 = true;
						hasFramework35 = true;
						break;
					}

					if(IsClr4)
						break;

					// On an older runtime, looks at the sibling folders of the runtime folder. For
					// example, a runtime folder ending "v2.0.50727\" is trimmed and its parent
					// listed; a sibling named "v3.5" sets only the 3.5 flag, and one starting "v4"
					// sets both.
					DirectoryInfo seek = Directory.GetParent(frameworkDirectory.TrimEnd('\\'));
					foreach(DirectoryInfo dir in seek.GetDirectories())
					{
						if(dir.Name.StartsWith("v3.5"))
							hasFramework35 = true;
						else if(dir.Name.StartsWith("v4"))
						{
							hasFramework4 = true;
							hasFramework35 = true;
						}
					}

					break;
				}
			}
		}
		catch
		{
		}

		// True only when _a1352._a1370 and _a1352._a1369 hold CSharpCode and CPlusCode, in either
		// order.
		if(_a1352._a1370 == _a0.CSharpCode && _a1352._a1369 == _a0.CPlusCode)
			isCSharpCPlusPair = true;
		else if(_a1352._a1370 == _a0.CPlusCode && _a1352._a1369 == _a0.CSharpCode)
			isCSharpCPlusPair = true;
		else
			isCSharpCPlusPair = false;
	}

	internal static bool IsCommandLine
	{
		get
		{
			return isCommandLine;
		}
		// Assigning true calls _a1107._a1118 every time, not only on the first switch to
		// command-line mode.
		set
		{
			isCommandLine = value;
			if(isCommandLine)
				_a1107._a1118();
		}
	}
	/// <summary>
	/// Sends the text to the console in command-line mode. Otherwise it shows an information box
	/// owned by MainForm, which may still be null at that point.
	/// </summary>
	internal static void ShowMessage(string message)
	{
		if(isCommandLine)
			System.Console.WriteLine(message);
		else
			MessageBox.Show(MainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	internal static string CurrentVersion
	{
		get
		{
			return (currentVersion.Length == 0 ? NotAvailable : currentVersion);
		}
		set
		{
			currentVersion = value;
		}
	}
	internal static string LatestBuildDate
	{
		get
		{
			// An empty value or the placeholder both cause a new fetch, so after a failed download
			// each later read tries the network again.
			if(latestBuildDate.Length == 0 || latestBuildDate == NotAvailable)
				FetchLatestBuildDate();

			if(latestBuildDate.Length == 0)
				latestBuildDate = NotAvailable;

			return latestBuildDate;
		}
	}
	private static void FetchLatestBuildDate()
	{
		// _a592.Add is paired with _a592.Remove in the finally block, and that block also runs on
		// the early return when both downloads fail.
		_a592.Add();
		try
		{
			string downloadedStr = "";
			using(WebClient client = new WebClient())
			{
				// A null proxy makes WebClient connect directly without any proxy.
				client.Proxy = null;
				// The page's address is the setting SupportPage of the program's .config.
				string supportPage = ConfigurationManager.AppSettings["SupportPage"];

				try
				{
					downloadedStr = client.DownloadString(supportPage);
				}
				catch
				{
					// One retry after a two-second pause. If the second download also fails,
					// latestBuildDate stays as it was.
					System.Threading.Thread.Sleep(2000);

					try
					{
						downloadedStr = client.DownloadString(supportPage);
					}
					catch
					{
						return;
					}
				}
			}


			string searchPageFor;
			switch(Application.ProductName)
			{
				case               "Instant C#" : searchPageFor = "The current version of <b>Instant C#</b>"; break;
				case                "Instant VB": searchPageFor = "The current version of <b>Instant VB</b>"; break;
				case      "C++ to C# Converter" : searchPageFor = "The current version of <b>C++ to C# Converter</b>"; break;
				case      "C++ to VB Converter" : searchPageFor = "The current version of <b>C++ to VB Converter</b>"; break;
				case    "C++ to Java Converter" : searchPageFor = "The current version of <b>C++ to Java Converter</b>"; break;
				case      "C# to C++ Converter" : searchPageFor = "The current version of <b>C# to C++ Converter</b>"; break;
				case      "VB to C++ Converter" : searchPageFor = "The current version of <b>VB to C++ Converter</b>"; break;
				case    "Java to C++ Converter" : searchPageFor = "The current version of <b>Java to C++ Converter</b>"; break;
				case    "Java to C# Converter"  : searchPageFor = "The current version of <b>Java to C# Converter</b>"; break;
				case     "Java to VB Converter" : searchPageFor = "The current version of <b>Java to VB Converter</b>"; break;
				case     "C# to Java Converter" : searchPageFor = "The current version of <b>C# to Java Converter</b>"; break;
				case     "VB to Java Converter" : searchPageFor = "The current version of <b>VB to Java Converter</b>"; break;
				// An unknown product name leaves the marker empty, so nothing is parsed and the
				// getter falls back to the placeholder.
				default:                searchPageFor = ""; break;
			}

			if(searchPageFor.Length > 0)
			{
				// If the marker is not on the page, findSearch is -1 and the next IndexOf throws.
				// The outer catch absorbs that, leaving the date unset.
				int findSearch = downloadedStr.IndexOf(searchPageFor);

				int lookForStart = downloadedStr.IndexOf("The latest build is ", findSearch);
				if(lookForStart > -1)
				{
					int offset = lookForStart + "The latest build is ".Length;
					int lookForEnd = downloadedStr.IndexOf('.', offset);
					if(lookForEnd > -1)
					{
						// Takes the text between "The latest build is " and the next period.
						// DateTime.Parse reads it with the current culture, and the result is
						// stored as a long date string.
						string buildStr = downloadedStr.Substring(offset, lookForEnd - offset);
						latestBuildDate = DateTime.Parse(buildStr).ToLongDateString();
					}
				}
			}
		}
		catch
		{
		}
		finally
		{
			_a592.Remove();
		}
	}

	internal static string FrameworkDirectory
	{
		get
		{
			return frameworkDirectory;
		}
	}

	internal static int DemoSnippetLineLimit
	{
		get
		{
			return demoSnippetLineLimit;
		}
	}
	internal static int DemoFolderLineLimit
	{
		get
		{
			return demoFolderLineLimit;
		}
	}

	/// <summary>
	/// The three constants below are not used by the limit checks in this class.
	/// </summary>
	internal const int MinLinesForTooBigMessage = 50;

	internal const int SecondaryLineThreshold = 100;

	internal const int EvaluationLineUnit = 500;
	internal const int EvaluationLineThreshold = 1000;

	// Maximum lines when folders are considered.
	internal static int EvaluationFolderLineLimit
	{
		get
		{
			return EvaluationLineUnit * 6;
		}
	}

	// Maximum lines when snippets are considered.
	internal static int EvaluationSnippetLineLimit
	{
		get
		{
			return 600;
		}
	}

	internal static string ClrVersion
	{
		get
		{
			return clrVersion;
		}
	}
	internal static bool IsClr4
	{
		get
		{
			return clrVersion.StartsWith("4");
		}
	}

	internal static bool HasFramework35
	{
		get
		{
			return hasFramework35;
		}
	}

	internal static bool HasFramework4
	{
		get
		{
			return hasFramework4;
		}
	}

	internal static Form MainForm
	{
		get
		{
			return mainForm;
		}
		set
		{
			mainForm = value;

			if(Edition == Edition.Demo)
				mainForm.Text = Application.ProductName + " (Demo Edition)";
			else if(IsEvaluation)
				mainForm.Text = Application.ProductName + " (Evaluation Copy)";
			else
				mainForm.Text = Application.ProductName;
		}
	}

	internal static bool IsCSharpCPlusPair
	{
		get
		{
			return isCSharpCPlusPair;
		}
	}

	/// <summary>
	/// Returns true when the snippet may be converted. Evaluation rules take precedence over the
	/// Demo edition. For example, an evaluation copy with 601 lines fails and 600 passes, because
	/// the comparison is strict.
	/// </summary>
	internal static bool CheckSnippetLineLimit(int lineCount)
	{
		if(IsEvaluation)
		{
			if(EvaluationFolderLineLimit < 10000 && lineCount > EvaluationSnippetLineLimit)
			{
				// The refusal message is passed to a new _a565 before false is returned.
				new _a565("This Evaluation Edition of " + Application.ProductName + " doesn't allow conversion of snippets with more than " + EvaluationSnippetLineLimit.ToString() + " lines at a time.");
				return false;
			}
		}
		else if(Edition == Edition.Demo && lineCount > DemoSnippetLineLimit)
		{
			new _a565("The Demo Edition of " + Application.ProductName + " doesn't allow conversion of snippets with more than " + DemoSnippetLineLimit.ToString() + " lines at a time.");

			return false;
		}

		return true;
	}

	/// <summary>
	/// Only Instant C# and Instant VB also check pageLines, and both counts use the same limit. For
	/// example, an evaluation copy with sourceLines 2500 and pageLines 3200 fails for Instant VB
	/// but passes for other products.
	/// </summary>
	internal static bool CheckFolderLineLimit(int sourceLines, int pageLines)
	{
		if(IsEvaluation)
		{
			if(EvaluationFolderLineLimit < 10000)
			{
				if(Application.ProductName == "Instant C#" || Application.ProductName == "Instant VB")
				{
					if(pageLines > EvaluationFolderLineLimit || sourceLines > EvaluationFolderLineLimit)
					{
						new _a565("The Evaluation Edition of " + Application.ProductName + " doesn't allow folder conversion of more than " + EvaluationFolderLineLimit.ToString() + " lines in ASP.NET pages and " + EvaluationFolderLineLimit.ToString() + " lines in source code files.");

						return false;
					}
				}
				else
				{
					if(sourceLines > EvaluationFolderLineLimit)
					{
						new _a565("The Evaluation Edition of " + Application.ProductName + " doesn't allow folder conversion of more than " + EvaluationFolderLineLimit.ToString() + " lines in source code files.");

						return false;
					}
				}
			}
		}
		else if(Edition == Edition.Demo)
		{
			if(Application.ProductName == "Instant C#" || Application.ProductName == "Instant VB")
			{
				// Uses the field directly; it holds the same value as DemoSnippetLineLimit's
				// sibling property DemoFolderLineLimit.
				if(pageLines > demoFolderLineLimit || sourceLines > demoFolderLineLimit)
				{
					new _a565("The Demo Edition of " + Application.ProductName + " doesn't allow folder conversion of more than " + demoFolderLineLimit.ToString() + " lines in ASP.NET pages and " + demoFolderLineLimit.ToString() + " lines in source code files.");

					return false;
				}
			}
			else
			{
				if(sourceLines > demoFolderLineLimit)
				{
					new _a565("The Demo Edition of " + Application.ProductName + " doesn't allow folder conversion of more than " + demoFolderLineLimit.ToString() + " lines in source code files.");

					return false;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Chooses only the wording of the refusal message in CheckFilesLineLimit.
	/// </summary>
	internal enum ConversionScope
	{
		Projects, Folders, ProjectsOrFolders
	};
	/// <summary>
	/// Reads and counts files only when a limit applies; otherwise it returns true without touching
	/// them. Every file's count is added to one total, which is compared with a single limit.
	/// </summary>
	internal static bool CheckFilesLineLimit(List<string> files, ConversionScope scope)
	{
		if(Edition == Edition.Demo || (IsEvaluation && EvaluationFolderLineLimit < 10000))
		{
			int totalLines = 0;

			for(int i = 0; i < files.Count; i++)
			{
				string contents;
				// _a531._a533 supplies the file text, and _a987._a994 splits it into lines.
				_a531._a533(files[i], out contents);

				string[] lines = _a987._a994(contents);
				int codeLines = 0;
				for(int j = 0; j < lines.Length; j++)
					if(lines[j].Trim().Length > 0 && !lines[j].TrimStart().StartsWith("//"))
						codeLines++;

				totalLines += codeLines;
			}

			string typeStr;
			if(scope == ConversionScope.Folders)
				typeStr = "folders";
			else if(scope == ConversionScope.Projects)
				typeStr = "projects";
			else if(scope == ConversionScope.ProjectsOrFolders)
				typeStr = "projects or folders";
			else
				typeStr = "";

			if(IsEvaluation)
			{
				if(totalLines > EvaluationFolderLineLimit)
				{
					new _a565("The Evaluation Edition of " + Application.ProductName + " doesn't allow conversion of " + typeStr +  " with more than " + EvaluationFolderLineLimit.ToString() + " lines.");
					return false;
				}
			}
			else if(Edition == Edition.Demo)
			{
				if(totalLines > demoFolderLineLimit)
				{
					new _a565("The Demo Edition of " + Application.ProductName + " doesn't allow conversion of " + typeStr + " with more than " + demoFolderLineLimit.ToString() + " lines.");
					return false;
				}
			}
		}

		return true;
	}

	internal static string RegistrationCode
	{
		get
		{
			return registrationCode;
		}
	}

	/// <summary>
	/// Returns true when a valid registration is in place. Saved TorbeLio settings are tried first,
	/// then _a962, and a value found in _a962 is copied into the settings. "missing" is the
	/// sentinel for "no code found".
	/// </summary>
	internal static bool LoadRegistration()
	{
		// Get our registration code
		if(TorbeLio.SettingsFileFoundOnStartup)
		{
			registrationCode = TorbeLio.GetUserValue(RegCodeSettingName, "missing");
			if(registrationCode == "missing")
			{
				registrationCode = _a962._a964(@"C# to Java Converter", registrySection,  RegCodeSettingName, "missing");
				TorbeLio.SetUserValue(RegCodeSettingName,registrationCode);
			}
		}
		else
		{
			registrationCode = _a962._a964(@"C# to Java Converter", registrySection,  RegCodeSettingName, "missing");
			TorbeLio.SetUserValue(RegCodeSettingName,registrationCode);
		}

		bool wasUnregistered = false;

		if(registrationCode == "missing")
		{
			// Didn't find reg code, try to automatically convert from old code for backward compatibility
			bool successfullyConvertedOldReg;
			string oldReg;
			// _a582 reports whether an older registration could be carried over. When it can,
			// _a1107._a1143 derives the code and detail, and wasUnregistered makes
			// ValidateRegistration store them.
			new _a582(out successfullyConvertedOldReg, out oldReg);
			if(successfullyConvertedOldReg)
			{
				_a1107._a1143(oldReg, out registrationCode, out registrationDetail);
				wasUnregistered = true;
			}
			else
			{
				return false;
			}
		}

		// A zero build timestamp is replaced by the current time, so a stored entry date is never
		// zero.
		if(buildDateTicks == 0)
			buildDateTicks = System.DateTime.Now.Ticks;

		bool maxedConversions;
		bool isExpired;
		if(!ValidateRegistration(wasUnregistered, out maxedConversions, out isExpired))
		{
			// The first true flag picks the message: too many conversions, then expired, then a
			// generic invalid code.
			if(maxedConversions)
				_a741._a771(_a741. _a765 + ". " + _a741._a769 + " for a new registration code. " + _a741._a767 + _a741._a772);
			else if(isExpired)
				_a741._a771(_a741._a766 + ". " + _a741._a769 + ". " + _a741._a767 + _a741._a772);
			else
				_a741._a771(_a741._a764 + ". " + _a741._a769 + ". " + _a741._a767 + _a741._a772);

			return false;
		}

		// A carried-over code already got its entry date inside ValidateRegistration, so the
		// stored date is loaded only for a code that was read back.
		if(!wasUnregistered)
			LoadRegCodeEntryDate();

		return true;
	}

	/// <summary>
	/// These names are used as keys in both the TorbeLio settings and the _a962 store.
	/// </summary>
	static private readonly string BuildDateSettingName = @"Build Date on Reg Code Entry";
	static private readonly string RegCodeSettingName = @"Standard Reg Code";
	static private string registrationCode = "";
	static private string registrationDetail = "";

	static private readonly string registrySection;

	// Get registration state
	[DebuggerHidden]
	static private bool ValidateRegistration(bool storeCode, out bool maxedConversions, out bool isExpired)
	{
		maxedConversions = false;
		isExpired = false;

		if(_a1107._a1145(registrationCode))
		{
			if(storeCode)
			{
				_a1107._a1144(registrationCode, registrationDetail, out maxedConversions, out isExpired);
				if(maxedConversions || isExpired)
					return false;

				regCodeEntryTicks = buildDateTicks;
				TorbeLio.SetUserValue(RegCodeSettingName, registrationCode);
				TorbeLio.SetUserValue(BuildDateSettingName, regCodeEntryTicks.ToString());
				// A failure to write through _a962 is ignored; the TorbeLio settings written just
				// above still hold the values.
				try
				{
					_a962._a963(@"C# to Java Converter", registrySection, RegCodeSettingName, registrationCode);
					_a962._a963(@"C# to Java Converter", registrySection, BuildDateSettingName, regCodeEntryTicks.ToString());
				}
				catch
				{
				}
			}

			return true;
		}

		return false;
	}

	static private long buildDateTicks = 634518003440034077;
	/// <summary>
	/// Zero means the entry date has not been loaded or found.
	/// </summary>
	static private long regCodeEntryTicks = 0;
	/// <summary>
	/// Follows the same order as the code lookup: settings first, then _a962, with the result
	/// copied into the settings. _a1107._a1147 turns the text into ticks. If the result is still
	/// zero, buildDateTicks is used and saved in both places.
	/// </summary>
	static private void LoadRegCodeEntryDate()
	{
		// Get when the reg code began
		if(TorbeLio.SettingsFileFoundOnStartup)
		{
			regCodeEntryTicks = _a1107._a1147(TorbeLio.GetUserValue(BuildDateSettingName, "0"));
			if(regCodeEntryTicks == 0)
			{
				regCodeEntryTicks = _a1107._a1147(_a962._a964(@"C# to Java Converter", registrySection,  BuildDateSettingName, "0"));
				TorbeLio.SetUserValue(BuildDateSettingName,regCodeEntryTicks.ToString());
			}
		}
		else
		{
			regCodeEntryTicks = _a1107._a1147(_a962._a964(@"C# to Java Converter", registrySection,  BuildDateSettingName, "0"));
			TorbeLio.SetUserValue(BuildDateSettingName,regCodeEntryTicks.ToString());
		}

		if(regCodeEntryTicks == 0)
		{
			regCodeEntryTicks = buildDateTicks;
			TorbeLio.SetUserValue(BuildDateSettingName,regCodeEntryTicks.ToString());
			try
			{
				_a962._a963(@"C# to Java Converter", registrySection,  BuildDateSettingName, regCodeEntryTicks.ToString());
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Picks the update and upgrade pages for the running product and passes them, with the entry
	/// ticks and code, to a new _a588. An unknown product name returns without showing anything.
	/// </summary>
	internal static void ShowRegistrationInfo()
	{
		string updateUrl, upgradeUrl;
		switch(Application.ProductName)
		{
			case "C++ to VB Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/CPlus_to_VB_Converter_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_CPlus_to_VB_Converter.htm";
				break;

			case "C++ to C# Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/CPlus_to_CSharp_Converter_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_CPlus_to_CSharp_Converter.htm";
				break;

			case "C++ to Java Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/CPlus_to_Java_Converter_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_CPlus_to_Java_Converter.htm";
				break;

			case "C# to C++ Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/CSharp_to_CPlus_Converter_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_CSharp_to_CPlus_Converter.htm";
				break;

			case "VB to C++ Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/VB_to_CPlus_Converter_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_VB_to_CPlus_Converter.htm";
				break;

			case "Java to C++ Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/Java_to_CPlus_Converter_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_Java_to_CPlus_Converter.htm";
				break;

			case "Java to C# Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/Java_to_CSharp_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_Java_to_CSharp_Converter.htm";
				break;

			case "Java to VB Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/Java_to_VB_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_Java_to_VB_Converter.htm";
				break;

			case "C# to Java Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/CSharp_to_Java_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_CSharp_to_Java_Converter.htm";
				break;

			case "VB to Java Converter":
				updateUrl = "http://www.converter-vendor.example/Updates/VB_to_Java_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_VB_to_Java_Converter.htm";
				break;

			case "Instant C#":
				updateUrl = "http://www.converter-vendor.example/Updates/Instant_CSharp_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_Instant_CSharp.htm";
				break;

			case "Instant VB":
				updateUrl = "http://www.converter-vendor.example/Updates/Instant_VB_Update.htm";
				upgradeUrl = "http://www.converter-vendor.example/Order/Order_Upgrade_Instant_VB.htm";
				break;


			default: return;
		}

		new _a588(mainForm, Application.ProductName, regCodeEntryTicks, registrationCode, updateUrl, upgradeUrl);
	}

	/// <summary>
	/// Tries a new code and detail by validating them with storing turned on. On success the info
	/// dialog is shown only if showInfo is set. On failure the previous code is put back and the
	/// matching message is shown.
	/// </summary>
	internal static void Register(string code, string detail, bool showInfo)
	{
		string oldReg = registrationCode;
		registrationCode = code;
		registrationDetail = detail;
		bool maxedConversions, isExpired;
		if(ValidateRegistration(true, out maxedConversions, out isExpired))
		{
			if(showInfo)
				ShowRegistrationInfo();
		}
		else
		{
			registrationCode = oldReg;

			if(maxedConversions)
				_a741._a771(_a741._a765 + ". " + _a741._a769 + " for a new registration code. " + _a741._a767 + _a741._a772);
			else if(isExpired)
				_a741._a771(_a741._a766 + ". " + _a741._a769 + ". " + _a741._a767 + _a741._a772);
			else
				_a741._a771(_a741._a764 + ". " + _a741._a769 + ". " + _a741._a767 + _a741._a772);
		}
	}
}
