/*
 * Holds process-wide application state in static fields: the current edition and its free-edition
 * line limits, the converting and busy flags, the detected DPI level, command-line mode, the main
 * form, and build, framework and support-page information. The static constructor fills the line
 * limits, framework version and build date once, before the class is first used. Each line-limit
 * check first compares its limit field with the matching free-edition constant and calls
 * IntegrityGuard.Fail on a mismatch, and only then counts lines. ShowMessage,
 * IsConversionInProgress and IsBusy show message boxes owned by MainForm, so MainForm should be
 * set before they run in windowed mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

internal static class ProgramState
{
	private const string BuildDateOnRegCodeEntryKey = "Build Date on Reg Code Entry";
	private const string StandardRegCodeKey = "Standard Reg Code";
	internal const string NotAvailable = "<not available>";
	internal static bool StartupFlag = false;

	private static string registeredOrganization = "";

	private static long releaseTicks = 635908603318527098;

	/// <summary>
	/// Stays 0 within this class, and IsSubscriptionExpired only tests for expiry when this is
	/// greater than 0.
	/// </summary>
	private static long registrationTicks = 0;

	private const int FreeSnippetLineLimit = 100;
	private const int FreeFileLineLimit = 1000;
	internal static Edition CurrentEdition;
	/// <summary>
	/// Assigned only in the static constructor; in the free edition the Check methods require it to
	/// equal FreeSnippetLineLimit.
	/// </summary>
	private static readonly int snippetLineLimit;
	private static readonly int fileLineLimit;

	private static bool isConverting = false;

	private static bool isBusy = false;

	/// <summary>
	/// Records when IsBusy first became true in the current busy stretch; it is null whenever the
	/// flag is off.
	/// </summary>
	private static DateTime? busySince = null;

	private static DpiLevel dpiLevel = DpiLevel.DPIRegular;

	private static bool isCommandLineMode = false;
	private static string buildDate = "";
	private static string supportPageDate = "";
	private static readonly string latestVersion = "";
	private static readonly string frameworkVersion;
	private static Form mainForm;
	#region "Constructor"

	static ProgramState()
	{
		// Both limits go through int.Parse, so a decoded value that is not an integer throws
		// inside the static constructor, and the first use of the class then fails with a
		// TypeInitializationException.
		snippetLineLimit = int.Parse(TextUtility.Decode(TextUtility.Unscramble("goezWzaotioD")));
		fileLineLimit = int.Parse(TextUtility.Decode(TextUtility.Unscramble("moeznztzaociop")));
		frameworkVersion = Environment.Version.ToString();

		const long buildDateBinary = 5247594909745915002;
		string buildDateString;

		try
		{
			// DateTime.FromBinary can throw on an out-of-range value, and the catch turns any
			// failure into NotAvailable.
			DateTime buildDateTime = DateTime.FromBinary(buildDateBinary);
			// change time by same number of hours as time zone for this machine to get time on server
			buildDateString = buildDateTime.AddHours(-8).ToLongDateString();
		}
		catch
		{
			buildDateString = NotAvailable;
		}

		buildDate = buildDateString;
	}
	#endregion

	#region "Properties"

	/// <summary>
	/// Reading this property has a side effect: while a conversion runs, each read shows a
	/// please-wait box before returning true. ConversionState.IsSnippetMode chooses the wording.
	/// </summary>
	internal static bool IsConversionInProgress
	{
		get
		{
			if (isConverting)
			{
				if (ConversionState.IsSnippetMode)
					MessageBox.Show(MainForm, "Code is being converted - please wait ...", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				else
					MessageBox.Show(MainForm, "Files are being converted - please wait ...", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return true;
			}
			else
				return false;
		}
		set
		{
			isConverting = value;
		}
	}

	public static bool IsBusy
	{
		get
		{
			return isBusy;
		}
		// Repeated true sets act as a watchdog. The first one stores busySince, and any later one
		// more than 5 seconds after it shows the not-responding box; every true set also runs
		// MessagePump.Process. Example: sets at 0s and 3s show nothing, and a set at 7s shows the
		// box. Setting false clears busySince, so the next busy stretch starts a new timer.
		set
		{
			isBusy = value;

			if (isBusy)
			{
				if (!busySince.HasValue)
					busySince = DateTime.Now;
				else
				{
					if ((DateTime.Now - busySince.Value).TotalSeconds > 5)
						MessageBox.Show(MainForm, "The converter is not responding - use the Task Manager to shut down the converter and contact Brightway Tools", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				MessagePump.Process();
			}
			else
				busySince = null;
		}
	}
	internal static DpiLevel Dpi
	{
		get
		{
			return dpiLevel;
		}
	}
	internal static void DetectDpi(frmMain mainWindow)
	{
		// Only the horizontal DPI picks the level: up to 110 is regular, above 110 up to 130 is
		// large, and anything higher is extra large. For example, 96 gives regular, 120 gives
		// large and 144 gives extra large.
		using (Graphics graphics = mainWindow.CreateGraphics())
		{
			float horizontalDPI = graphics.DpiX;
            float verticalDPI = graphics.DpiY;

			if (horizontalDPI <= 110f)
				dpiLevel = DpiLevel.DPIRegular;
			else if (horizontalDPI <= 130f)
				dpiLevel = DpiLevel.DPILarge;
			else
				dpiLevel = DpiLevel.DPIExtraLarge;
		}
	}
	internal static bool IsCommandLineMode
	{
		get
		{
			return isCommandLineMode;
		}
		// Turning the mode on also initializes the console through TextUtility; turning it off
		// only stores the flag.
		set
		{
			isCommandLineMode = value;

			if (isCommandLineMode)
				TextUtility.InitializeConsole();
		}
	}

	#endregion "Properties"

	#region "Methods"

	/// <summary>
	/// The three replacement tables are reloaded first, and only then is the main window asked to
	/// refresh.
	/// </summary>
	internal static void ReloadSettings(frmMain mainWindow)
	{
		TypeReplacements.Reload();
		MemberReplacements.Reload();
		NamespaceReplacements.Reload();
		mainWindow.RefreshSettings();
	}

	internal static void ShowMessage(string message)
	{
		if (isCommandLineMode)
			Console.WriteLine(message);
		else
			MessageBox.Show(MainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}

	#region "Build Date"

	internal static string BuildDate
	{
		get
		{
			if (buildDate.Length == 0)
				return NotAvailable;
			else
				return buildDate;
		}
	}

	#endregion "Build Date"

	#region "Support Page Info"

	/// <summary>
	/// Loads lazily. The page is fetched while the cached value is empty or NotAvailable, so a
	/// failed fetch is retried on the next read. An empty result after loading is stored as
	/// NotAvailable.
	/// </summary>
	internal static string LastUpdated
	{
		get
		{
			if (supportPageDate.Length == 0 || supportPageDate == ProgramState.NotAvailable)
				LoadSupportPageInfo();

			if (supportPageDate.Length == 0)
				supportPageDate = ProgramState.NotAvailable;

			return supportPageDate;
		}
	}

	/// <summary>
	/// Downloads a support page, takes the text from the position TextUtility.IndexAfter returns
	/// for the product name up to the next '.', and stores it as a long date string if it parses as
	/// a date, or as the raw slice otherwise. Every failure is swallowed and leaves supportPageDate
	/// unchanged.
	/// </summary>
	private static void LoadSupportPageInfo()
	{
		try
		{
			string webPageText = "";

			if (webPageText.Length == 0)
			{
				// Paired with Remove in the finally block, so the cursor is restored even on the
				// early return from the nested catch.
				WaitCursor.Add();

				try
				{
					using (WebClient webClient = new WebClient())
					{
						// A null proxy makes the request go out directly, without using a proxy.
						webClient.Proxy = null;

						try
						{
							webPageText = webClient.DownloadString("http://www.brightway.example/Support.html");
						}
						catch
						{
							// let the thread sleep in case of a short-term internet disconnection
							System.Threading.Thread.Sleep(2000);

							try
							{
								webPageText = webClient.DownloadString("http://www.brightway.example/Support.html");
							}
							catch { return; }
						}
					}
				}
				finally
				{
					WaitCursor.Remove();
				}
			}

			int foundAt = TextUtility.IndexAfter(webPageText, Application.ProductName);

			if (foundAt > -1)
			{
				// Despite its name, this is the index of the first '.' after the product name; the
				// slice between foundAt and it becomes the date text.
				int quoteMarkIndex = StringHelper.IndexOf(webPageText, '.', foundAt);

				if (quoteMarkIndex > -1)
				{
					string webDescText = webPageText.Substring(foundAt, quoteMarkIndex - foundAt);

					try
					{
						string webText = DateTime.Parse(webDescText).ToLongDateString();
						supportPageDate = webText;
					}
					catch
					{
						supportPageDate = webDescText;
					}
				}
			}
		}
		catch { }
	}

	internal static string LatestVersion
	{
		get
		{
			return latestVersion;
		}
	}

	#endregion "Support Page Info"

	#region "Framework Version"

	internal static string FrameworkVersion
	{
		get
		{
			return frameworkVersion;
		}
	}

	/// <summary>
	/// Tests only the leading character of the Environment.Version text, so any version string
	/// starting with "4" counts.
	/// </summary>
	internal static bool IsFramework4
	{
		get
		{
			return StringHelper.StartsWithOrdinal(frameworkVersion, "4");
		}
	}

	#endregion "Framework Version"

	internal static Form MainForm
	{
		get
		{
			return mainForm;
		}
		// Setting the form also sets its caption, with a free-edition suffix when CurrentEdition
		// is FreeNoCode; the value must not be null because Text is assigned on it.
		set
		{
			mainForm = value;

			if (CurrentEdition == Edition.FreeNoCode)
				mainForm.Text = Application.ProductName + " (Free Edition)";
			else
				mainForm.Text = Application.ProductName;
		}
	}
	internal static bool IsBeta
	{
		get
		{
			return false;
		}
	}
	/// <summary>
	/// Counts only lines that are non-blank and do not start with "//" after leading whitespace. It
	/// stops at the first code line past the limit and shows FreeEditionLimitDialog; for example,
	/// the 101st code line fails no matter how many comment lines there are. Non-free editions and
	/// a null list return true.
	/// </summary>
	[DebuggerHidden]
	internal static bool CheckSnippetLineLimit(List<string> lines)
	{
		if (CurrentEdition == Edition.FreeNoCode)
		{
			if (snippetLineLimit != FreeSnippetLineLimit)
			{
				IntegrityGuard.Fail(IntegrityGuard.TamperMessage);
				return false;
			}

			if (lines != null)
			{
				int convertibleCodeLineCount = 0;

				for (int i = 0; i < lines.Count; i++)
				{
					if (lines[i].Trim().Length > 0 && !StringHelper.StartsWithOrdinal(lines[i].TrimStart(), "//"))
					{
						convertibleCodeLineCount++;

						if (convertibleCodeLineCount > snippetLineLimit)
						{
							string message = "The Free Edition of " + Application.ProductName + " doesn't allow conversion of snippets with more than " + snippetLineLimit + " lines at a time.";
							new FreeEditionLimitDialog(message);
							return false;
						}
					}
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Compares the caller-supplied lineCount with the limit as is, without the blank and comment
	/// filtering the other checks apply.
	/// </summary>
	[DebuggerHidden]
	internal static bool CheckFolderLineCount(int lineCount, int fileCount)
	{
		if (CurrentEdition == Edition.FreeNoCode)
		{
			if (fileLineLimit != FreeFileLineLimit)
			{
				IntegrityGuard.Fail(IntegrityGuard.TamperMessage);
				return false;
			}

			if (lineCount > fileLineLimit)
			{
				string filesKindAndAllowedLineCount = "The Free Edition of " + Application.ProductName + " doesn't allow folder conversion of more than " + fileLineLimit + " lines in source code files.";
				new FreeEditionLimitDialog(filesKindAndAllowedLineCount);
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Reads every file and counts code lines with the same filter as CheckSnippetLineLimit, so the
	/// limit applies to the total across all files, not to each file. The scope only picks the
	/// message wording, and a scope outside the three named values leaves that word empty.
	/// </summary>
	[DebuggerHidden]
	internal static bool CheckFilesLineLimit(List<string> filePaths, ConversionScope scope)
	{
		if (CurrentEdition == Edition.FreeNoCode)
		{
			if (fileLineLimit != FreeFileLineLimit)
			{
				IntegrityGuard.Fail(IntegrityGuard.TamperMessage);
				return false;
			}

			int convertibleCodeLineCount = 0;

			for (int i = 0; i < filePaths.Count; i++)
			{
				FileHelper.ReadAllText(filePaths[i], out string fileText);

				// performance note: for loops are faster than foreach
				string[] convertFileLines = LineSplitter.Split(fileText);

				for (int j = 0; j < convertFileLines.Length; j++)
				{
					if (convertFileLines[j].Trim().Length > 0 && !StringHelper.StartsWithOrdinal(convertFileLines[j].TrimStart(), "//"))
					{
						convertibleCodeLineCount++;

						if (convertibleCodeLineCount > fileLineLimit)
						{
							string filesKind;

							if (scope == ConversionScope.Folders)
								filesKind = "folders";
							else if (scope == ConversionScope.Project)
								filesKind = "projects";
							else if (scope == ConversionScope.ProjectsOrFolders)
								filesKind = "projects or folders";
							else
								filesKind = "";

							string filesKindAndAllowedLineCount = "The Free Edition of " + Application.ProductName + " doesn't allow conversion of " + filesKind + " with more than " + fileLineLimit + " lines.";
							new FreeEditionLimitDialog(filesKindAndAllowedLineCount);
							return false;
						}
					}
				}
			}
		}

		return true;
	}

	internal static string RegisteredOrganization
	{
		get
		{
			return registeredOrganization;
		}
	}

	internal static long ReleaseTicks
	{
		get
		{
			return releaseTicks;
		}
	}

	internal static string LicenseKey
	{
		get
		{
			return "";
		}
	}

	internal static void ShowRegistration(bool isReminder)
	{
		string regCode = "";

		new RegistrationDialog(mainForm, Application.ProductName, IsSubscriptionExpired, registeredOrganization, regCode, isReminder);
	}

	/// <summary>
	/// Checked only in windowed mode, for non-free editions that have a registration time. Expiry
	/// means now is past the registration time plus one year plus seven days. Both durations are
	/// measured from now, so the year follows the calendar (365 or 366 days).
	/// </summary>
	internal static bool IsSubscriptionExpired
	{
		get
		{
			if (!isCommandLineMode && CurrentEdition != Edition.FreeNoCode && registrationTicks > 0)
			{
				long now = DateTime.Now.Ticks;
				long time1Year = DateTime.Now.AddYears(1).Ticks - now;
				long time7Days = DateTime.Now.AddDays(7).Ticks - now;

				return now > registrationTicks + time1Year + time7Days;
			}

			return false;
		}
	}

	/// <summary>
	/// Shows the reminder only when the subscription is expired and the user has not chosen to skip
	/// renewal reminders.
	/// </summary>
	internal static void CheckSubscription()
	{
		if (IsSubscriptionExpired && !UserOptions.SkipRenewalReminder)
		{
			ShowRegistration(true);
		}
	}
	[DebuggerHidden]
	internal static void LogDiagnostic(string message, bool flag)
	{
	}

	internal static string OrderPageUrl
	{
		get
		{
			return "www.brightway.example/Order/Order.html";
		}
	}

	internal static string HomePageUrl
	{
		get
		{
			return "www.brightway.example";
		}
	}

	internal static string FreeEditionsPageUrl
	{
		get
		{
			return "www.brightway.example/Free_Editions.html";
		}
	}

	/// <summary>
	/// Collects matching files in the folder (.h and .cpp for C++ source, otherwise the configured
	/// source extension) and lists them in FolderFilesDialog. A missing folder produces a warning
	/// box instead.
	/// </summary>
	internal static void ShowFolderFiles(string folderPath)
	{
		if (Directory.Exists(folderPath))
		{
			WaitCursor.Add();

			try
			{
				List<string> filePaths = new List<string>();

				if (ConversionOptions.SourceLanguage == CodeKind.CPlusCode)
				{
					FileHelper.AddFiles(folderPath, "*.h", filePaths);
					FileHelper.AddFiles(folderPath, "*.cpp", filePaths);
				}
				else
					FileHelper.AddFiles(folderPath, "*" + ConversionOptions.SourceFileExtension, filePaths);

				new FolderFilesDialog(MainForm, filePaths);
			}
			finally
			{
				WaitCursor.Remove();
			}
		}
		else
			MessageBox.Show(MainForm, "The path " + folderPath + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	}

	#endregion "Methods"
}
