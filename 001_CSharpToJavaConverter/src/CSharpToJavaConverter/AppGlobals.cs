/*
 * Holds process-wide application state as static members: edition and registration state, Free
 * Edition line limits, runtime and framework detection, the DPI class, console mode and the main
 * form. The static constructor runs once, before the first member access. It parses the two
 * free-line limits, finds the runtime folder and framework flags, fixes the language-pair flag
 * from ConversionSettings and formats the build date text. At startup InitRegistration reads or
 * prompts for a registration code, validates it and stamps it with a build date through TorbeLio.
 * TrialExpired later measures from that stamp, and the limit checks count non-blank, non-comment
 * lines against the parsed limits.
 */
namespace CSharpToJavaConverter
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

internal static class AppGlobals
{
	private const string SupportUrl = "http://www.converter-vendor.example/Support.html";
	private const string BuildDateOnRegCodeEntryKey = "Build Date on Reg Code Entry";
	private const string StandardRegCodeKey = "Standard Reg Code";
	/// <summary>
	/// Expected value of FreeVersionNumCodeLinesAllowedAtATime; SnippetWithinFreeLimit refuses
	/// every snippet when the parsed value differs from it.
	/// </summary>
	private const int FreeSnippetLineLimit = 100;
	/// <summary>
	/// Expected value of NumCodeLinesAllowedAllSourceCodeFiles; both file-limit checks refuse
	/// outright when the parsed value differs from it.
	/// </summary>
	private const int FreeFileLineLimit = 1000;
	internal const string NotAvailable = "<not available>";
	internal static bool StartupFlag = false;
	private static string RegCode = "";
	private static string RegCodeSignature = "";
	/// <summary>
	/// Ticks value copied into RegCodeBuildDate whenever a stamp is stored; InitRegistration
	/// replaces it with the current time only when it is zero.
	/// </summary>
	private static long BuildDate = 635618669912863621L;
	/// <summary>
	/// Ticks from which TrialExpired measures; zero means no stamp, and TrialExpired then returns
	/// false.
	/// </summary>
	private static long RegCodeBuildDate;
	internal static Edition CurrentEdition;
	private static readonly int FreeVersionNumCodeLinesAllowedAtATime;
	private static readonly int NumCodeLinesAllowedAllSourceCodeFiles;
	private static readonly bool CSharpLanguagePair;
	private static bool _conversionInProgress;
	private static bool _executingUserCode = false;
	/// <summary>
	/// Time of the first true assignment to ExecutingUserCode since it was last set false; null
	/// while nothing is executing.
	/// </summary>
	private static DateTime? _executingUserCodeTooLongCheckTime = null;
	/// <summary>
	/// Stays regular until DetectDpiSetting is called with the main form.
	/// </summary>
	private static DpiSetting _dpiSetting = DpiSetting.DPIRegular;
	private static bool _isConsoleApplication = false;
	private static string _buildDateText = "";
	private static string _currentReleaseDate = "";
	private static readonly string NETFrameworkFolder = "";
	private static readonly string NETFrameworkVersion;
	private static readonly bool Framework40Used;
	private static readonly bool Framework45Used;
	private static readonly bool Framework46Used;
	private static Form _mainForm;

	static AppGlobals()
	{
		// int.Parse throws on non-numeric text, and an exception here makes every later access to
		// the class fail with TypeInitializationException.
		FreeVersionNumCodeLinesAllowedAtATime = int.Parse(Helper.Decode(Helper.Unscramble("goezWzaotioD")));
		NumCodeLinesAllowedAllSourceCodeFiles = int.Parse(Helper.Decode(Helper.Unscramble("moeznztzaociop")));
		// Environment.Version gives the CLR version, so on a 4.x runtime the string starts with
		// "4" and IsFramework4 is true.
		NETFrameworkVersion = System.Environment.Version.ToString();
		// IsFramework4 reads NETFrameworkVersion, so that field must be assigned first.
		if (IsFramework4)
		{
			Framework40Used = true;
		}
		else
		{
			Framework40Used = false;
		}

		NETFrameworkFolder = "";

		// Any exception in the scan is swallowed, leaving the folder and flags as far as the scan
		// got, with unset flags false.
		try
		{
			DirectoryInfo parentFolder;
			// The runtime folder is taken from the location of the loaded mscorlib.dll; cutting
			// off only the file name keeps the trailing separator.
			foreach (Assembly assemblyFile in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (StringFunctions.EndsWith(assemblyFile.Location, "mscorlib.dll"))
				{
					NETFrameworkFolder = assemblyFile.Location.Substring(0, assemblyFile.Location.Length - "mscorlib.dll".Length);

					// On a version-4 runtime the loop stops once the folder is recorded, so the
					// 4.5 and 4.6 flags stay false; the version checks below run only for other
					// runtimes.
					if (IsFramework4)
					{
						break;
					}
					if (assemblyFile.FullName.Contains("Version=4.6"))
					{
						Framework46Used = true;
						break;
					}
					if (assemblyFile.FullName.Contains("Version=4.5"))
					{
						Framework45Used = true;
						break;
					}
					if (assemblyFile.FullName.Contains("Version=4."))
					{
						Framework40Used = true;
						break;
					}

					// Otherwise sibling folders of the runtime folder are inspected. The prefixes
					// are tested longest first because "v4" also matches "v4.5" and "v4.6". With
					// no break inside this loop, one folder of each kind sets each of the three
					// flags.
					parentFolder = Directory.GetParent(NETFrameworkFolder.TrimEnd('\\'));
					foreach (DirectoryInfo folder in parentFolder.GetDirectories())
					{
						if (StringFunctions.StartsWith(folder.Name, "v4.6"))
						{
							Framework46Used = true;
						}
						else if (StringFunctions.StartsWith(folder.Name, "v4.5"))
						{
							Framework45Used = true;
						}
						else if (StringFunctions.StartsWith(folder.Name, "v4"))
						{
							Framework40Used = true;
						}
					}
					break;
				}
			}
		}
		catch
		{
		}

		// True when source and target are CSharpCode and CPlus in either order; fixed once here,
		// since the field is readonly.
		if (ConversionSettings.SourceLanguage == theLanguage.CSharpCode && ConversionSettings.TargetLanguage == theLanguage.CPlus)
		{
			CSharpLanguagePair = true;
		}
		else if (ConversionSettings.SourceLanguage == theLanguage.CPlus && ConversionSettings.TargetLanguage == theLanguage.CSharpCode)
		{
			CSharpLanguagePair = true;
		}
		else
		{
			CSharpLanguagePair = false;
		}

		{
			long parsedDate = 5247304940340251525L;
			string BuildDateAsString;
			{
				// The stored value is decoded with DateTime.FromBinary and shifted back eight
				// hours before formatting; any failure gives NotAvailable, which BuildDateText
				// also returns for empty text.
				try
				{
						DateTime dateTime = DateTime.FromBinary(parsedDate);
	BuildDateAsString = dateTime.AddHours(-8d).ToLongDateString();
				}
				catch
				{
					BuildDateAsString = NotAvailable;
				}
			}
			_buildDateText = BuildDateAsString;
		}
	}

	/// <summary>
	/// The getter has a side effect: while a conversion runs it shows a wait message before
	/// returning true, so callers use it as a guard. The setter only stores the flag.
	/// </summary>
	internal static bool ConversionInProgress
	{
		get
		{
			if (_conversionInProgress)
			{
				if (ConversionState.IsSnippetConversion)
				{
				MessageBox.Show(MainForm, "Code is being converted - please wait ...", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
				MessageBox.Show(MainForm, "Files are being converted - please wait ...", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		set
		{
			_conversionInProgress = value;
		}
	}

	/// <summary>
	/// Each true assignment pumps UI events through FormHelper.ProcessEvents. The first one records
	/// the start time, and setting false clears it so the next run starts fresh.
	/// </summary>
	public static bool ExecutingUserCode
	{
		get
		{
			return _executingUserCode;
		}
		set
		{
			_executingUserCode = value;
			if (_executingUserCode)
			{
				if (!_executingUserCodeTooLongCheckTime.HasValue)
				{
					_executingUserCodeTooLongCheckTime = DateTime.Now;
				}
				else
				{
					// Example: set true at 0 s, again at 3 s with no message, again at 7 s and the
					// not-responding message shows; it repeats on every later true assignment.
					if ((System.DateTime.Now - _executingUserCodeTooLongCheckTime.Value).TotalSeconds > 5)
					{
						MessageBox.Show(MainForm, "The converter is not responding - use the Task Manager to shut down the converter and contact Dorbevo Software Solutions", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}

				FormHelper.ProcessEvents();
			}
			else
			{
				_executingUserCodeTooLongCheckTime = null;
			}
		}
	}

	internal static DpiSetting CurrentDpiSetting
	{
		get
		{
			return _dpiSetting;
		}
	}

	/// <summary>
	/// Only horizontal DPI picks the class. Up to 110 is regular and above 130 is extra large, so
	/// 96 gives regular, 120 large and 144 extra large.
	/// </summary>
	internal static void DetectDpiSetting(frmMain mainForm)
	{
	using (var Form_Graphics = mainForm.CreateGraphics())
	{
		// Detect Display Settings for High DPI Resolution Screens
		float dpiX = Form_Graphics.DpiX;
		float dpiY = Form_Graphics.DpiY;

		if (dpiX <= 110)
		{
			_dpiSetting = DpiSetting.DPIRegular;
		}
		else if (dpiX <= 130)
		{
			_dpiSetting = DpiSetting.DPILarge;
		}
		else
		{
			_dpiSetting = DpiSetting.DPIExtraLarge;
		}
	}
	}

	/// <summary>
	/// Setting true opens a console through Helper.OpenConsole, and setting false does not close
	/// it. ShowMessage and TrialExpired read this flag.
	/// </summary>
	internal static bool IsConsoleApplication
	{
		get
		{
			return _isConsoleApplication;
		}
		set
		{
			_isConsoleApplication = value;
			if (_isConsoleApplication == true)
			{
				Helper.OpenConsole();
			}
		}
	}

	/// <summary>
	/// The option stores reload before the form applies them, so ApplyOptions sees the new values.
	/// </summary>
	internal static void ReloadOptions(frmMain mainForm)
	{
		ConversionOptions.Reload();
		FormattingOptions.Reload();
		MiscellaneousOptions.Reload();
		mainForm.ApplyOptions();
	}

	internal static void ShowMessage(string message)
	{
		if (_isConsoleApplication)
		{
			Console.WriteLine(message);
		}
		else
		{
		MessageBox.Show(MainForm, message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	internal static string BuildDateText
	{
		get
		{
			if (_buildDateText.Length == 0)
			{
				return NotAvailable;
			}
			else
			{
				return _buildDateText;
			}
		}
	}

	/// <summary>
	/// An empty or NotAvailable value triggers a download, so every read after a failure tries the
	/// network again. Text still empty afterwards becomes NotAvailable.
	/// </summary>
	internal static string CurrentReleaseDate
	{
		get
		{
			if (_currentReleaseDate.Length == 0 || _currentReleaseDate == NotAvailable)
			{
				DownloadCurrentReleaseDate();
			}

			if (_currentReleaseDate.Length == 0)
			{
				_currentReleaseDate = NotAvailable;
			}

			return _currentReleaseDate;
		}
	}

	/// <summary>
	/// Fetches the support page, finds the product name with Helper.FindTextStart and takes the
	/// text from that position up to, but not including, the next '.'. Text that parses as a date
	/// is reformatted as a long date; otherwise the raw text is kept. If the fetch or search fails,
	/// _currentReleaseDate is left unchanged.
	/// </summary>
	private static void DownloadCurrentReleaseDate()
	{
		try
		{
			// The string starts empty, so the download block always runs.
			string pageToDloadSource = "";
			if (pageToDloadSource.Length == 0)
			{
				// BusyCounter.Add is balanced by Remove in the finally block, even when the retry
				// path returns from inside the try.
				BusyCounter.Add();
				System.Net.WebClient wc = new System.Net.WebClient();
				// A null Proxy makes WebClient connect directly, without proxy lookup.
				wc.Proxy = null;

				try
				{
					try
					{
						pageToDloadSource = wc.DownloadString(SupportUrl);
					}
					catch
					{
						// One retry after two seconds; a second failure returns with the date
						// unchanged, and the finally block still disposes the client.
						Thread.Sleep(2000);
						try
						{
							pageToDloadSource = wc.DownloadString(SupportUrl);
						}
						catch
						{
							return;
						}
					}
				}
				finally
				{
					wc.Dispose(); BusyCounter.Remove();
				}
			}

			int start = Helper.FindTextStart(pageToDloadSource, System.Windows.Forms.Application.ProductName);
			if (start > -1)
			{
				int end = StringFunctions.IndexOf(pageToDloadSource, '.', start);
				if (end > -1)
				{
					string dateAsString = pageToDloadSource.Substring(start, end - start);
					try
					{
						_currentReleaseDate = DateTime.Parse(dateAsString).ToLongDateString();
					}
					catch
					{
						_currentReleaseDate = dateAsString;
					}
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Returns the runtime folder found in the static constructor, not the process working
	/// directory; it is empty when no mscorlib location matched.
	/// </summary>
	internal static string WorkingDirectory
	{
		get
		{
			return NETFrameworkFolder;
		}
	}

	internal static string FrameworkVersion
	{
		get
		{
			return NETFrameworkVersion;
		}
	}

	/// <summary>
	/// True for any CLR version string beginning with "4".
	/// </summary>
	internal static bool IsFramework4
	{
		get
		{
			return StringFunctions.StartsWith(NETFrameworkVersion, "4");
		}
	}

	internal static bool AlwaysEnabled
	{
		get
		{
			return true;
		}
	}

	internal static bool UsesFramework40
	{
		get
		{
			return Framework40Used;
		}
	}

	internal static bool UsesFramework45
	{
		get
		{
			return Framework45Used;
		}
	}

	internal static bool UsesFramework46
	{
		get
		{
			return Framework46Used;
		}
	}

	/// <summary>
	/// The title is chosen only at assignment, so CurrentEdition must be set before MainForm is
	/// assigned for the Free Edition suffix to appear.
	/// </summary>
	internal static Form MainForm
	{
		get
		{
			return _mainForm;
		}
		set
		{
			_mainForm = value;
			if (CurrentEdition == Edition.Free)
			{
				_mainForm.Text = System.Windows.Forms.Application.ProductName + " (Free Edition)";
			}
			else
			{
				_mainForm.Text = System.Windows.Forms.Application.ProductName;
			}
		}
	}

	internal static bool IsCSharpLanguagePair
	{
		get
		{
			return CSharpLanguagePair;
		}
	}

	/// <summary>
	/// Non-Free editions always pass, and a null list passes. Lines that are blank, or start with
	/// "//" after leading whitespace, are not counted. With a limit of 100, the 101st counted line
	/// opens the limit dialog and returns false.
	/// </summary>
	internal static bool SnippetWithinFreeLimit(List<string> lines)
	{
		if (CurrentEdition == Edition.Free)
		{
			// A parsed limit that differs from the constant refuses the snippet before any line is
			// looked at.
			if (FreeVersionNumCodeLinesAllowedAtATime != FreeSnippetLineLimit)
			{
				Messages.Show(Messages.FreeEditionTampered);
				return false;
			}
			if (lines == null)
			{
				return true;
			}
			int codeLineCount = 0;
			for (int i = 0; i < lines.Count; i++)
			{
				if (lines[i].Trim().Length > 0 && !StringFunctions.StartsWith(lines[i].TrimStart(), "//"))
				{
					codeLineCount++;
					if (codeLineCount > FreeVersionNumCodeLinesAllowedAtATime)
					{
						new FreeEditionLimitDialog("The Free Edition of " + System.Windows.Forms.Application.ProductName + " doesn't allow conversion of snippets with more than " + FreeVersionNumCodeLinesAllowedAtATime.ToString() + " lines at a time.");
						return false;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Compares a total counted by the caller; a total equal to the limit still passes.
	/// </summary>
	internal static bool FileLinesWithinFreeLimit(int lineCount, int fileCount)
	{
		if (CurrentEdition == Edition.Free)
		{
			if (NumCodeLinesAllowedAllSourceCodeFiles != FreeFileLineLimit)
			{
				Messages.Show(Messages.FreeEditionTampered);
				return false;
			}
			if (lineCount > NumCodeLinesAllowedAllSourceCodeFiles)
			{
				new FreeEditionLimitDialog("The Free Edition of " + System.Windows.Forms.Application.ProductName + " doesn't allow folder conversion of more than " + NumCodeLinesAllowedAllSourceCodeFiles.ToString() + " lines in source code files.");
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Reads each file through FileReader, splits it with LineSplitter and counts code lines across
	/// all files together. The first line over the limit stops the scan. An empty list passes.
	/// </summary>
	internal static bool FilesWithinFreeLimit(List<string> files, ConversionKind kind)
	{
		if (CurrentEdition == Edition.Free)
		{
			if (NumCodeLinesAllowedAllSourceCodeFiles != FreeFileLineLimit)
			{
				Messages.Show(Messages.FreeEditionTampered);
				return false;
			}
			int codeLineCount = 0;
			for (int i = 0; i < files.Count; i++)
			{
				string fileText;
				FileReader.ReadFile(files[i], out fileText);
				string[] fileLines = LineSplitter.SplitLines(fileText);
				for (int j = 0; j < fileLines.Length; j++)
				{
					if (fileLines[j].Trim().Length > 0 && !StringFunctions.StartsWith(fileLines[j].TrimStart(), "//"))
					{
						codeLineCount++;
						if (codeLineCount > NumCodeLinesAllowedAllSourceCodeFiles)
						{
							// The kind only shapes the message text; any other kind leaves the
							// text empty.
							string kindText;
							if (kind == ConversionKind.Folders)
							{
								kindText = "folders";
							}
							else if (kind == ConversionKind.Projects)
							{
								kindText = "projects";
							}
							else if (kind == ConversionKind.ProjectsOrFolders)
							{
								kindText = "projects or folders";
							}
							else
							{
								kindText = "";
							}
							new FreeEditionLimitDialog("The Free Edition of " + System.Windows.Forms.Application.ProductName + " doesn't allow conversion of " + kindText + " with more than " + NumCodeLinesAllowedAllSourceCodeFiles.ToString() + " lines.");
							return false;
						}
					}
				}
			}
		}
		return true;
	}

	internal static string RegistrationCode
	{
		get
		{
			return RegCode;
		}
	}

	/// <summary>
	/// Returns false when no code is entered or validation fails. A new code is split into code and
	/// signature and validated with state change, which saves it and stamps the build date. A
	/// stored code is only checked by Helper.IsValidRegCode and then has its stored stamp loaded.
	/// </summary>
	internal static bool InitRegistration()
	{
		//This routine gets the reg code at the start of the App

		if (TorbeLio.SettingsFileFoundOnStartup)
		{
			// The "missing" default doubles as the sentinel tested below, and it is also used when
			// no settings file was found.
			RegCode = TorbeLio.GetUserValue(StandardRegCodeKey, "missing");
		}
		else
		{
			RegCode = "missing";
		}

		bool newRegCodeEntered = false;
		bool codeEntered;
		string enteredText;
		if (RegCode == "missing")
		{
			new RegistrationDialog(false, out codeEntered, out enteredText); // Prompt the user for the reg code
			if (codeEntered)
			{
				Helper.SplitRegCode(enteredText, out RegCode, out RegCodeSignature);
				newRegCodeEntered = true;
			}
			else
			{
				return false; // No reg code was entered so exit Init
			}
		}

		if (BuildDate == 0)
		{
			BuildDate = DateTime.Now.Ticks;
		}

		bool illegalESchema_status;
		bool illegalHT_status;
		if (!ValidateRegCode(newRegCodeEntered, out illegalESchema_status, out illegalHT_status))
		{
			if (illegalESchema_status)
			{
				Messages.Show(Messages.RegCodeRevoked + ". " + Messages.ContactSupport + " for a new registration code. " + Messages.OrderInfo + Messages.SupportInfo);
			}
			else if (illegalHT_status)
			{
				Messages.Show(Messages.RegCodeTampered + ". " + Messages.ContactSupport + ". " + Messages.OrderInfo + Messages.SupportInfo);
			}
			else
			{
				Messages.Show(Messages.RegCodeInvalid + ". " + Messages.ContactSupport + ". " + Messages.OrderInfo + Messages.SupportInfo);
			}
			return false;
		}

		// Only a stored code needs its stamp loaded; a new code got its stamp inside
		// ValidateRegCode.
		if (!newRegCodeEntered)
		{
			LoadRegCodeBuildDate();
		}

		return true;
	}

	/// <summary>
	/// Helper.IsValidRegCode must pass first. Only with _makeStateChange is Helper.CheckRegCode run
	/// with the signature; if that passes, BuildDate becomes the stamp and the code and stamp are
	/// saved. A false result with both out flags false means IsValidRegCode rejected the code.
	/// </summary>
	[System.Diagnostics.DebuggerHidden()]
	private static bool ValidateRegCode(bool _makeStateChange, out bool illegalESchema_status, out bool illegalHT_status)
	{
		illegalESchema_status = false;
		illegalHT_status = false;

		if (Helper.IsValidRegCode(RegCode))
		{
			if (_makeStateChange == true)
			{
				Helper.CheckRegCode(RegCode, RegCodeSignature, out illegalESchema_status, out illegalHT_status);
				if (illegalESchema_status || illegalHT_status)
				{
					return false;
				}

				RegCodeBuildDate = BuildDate;
				TorbeLio.SetUserValue(StandardRegCodeKey, RegCode);
				TorbeLio.SetUserValue(BuildDateOnRegCodeEntryKey, RegCodeBuildDate.ToString());
			}

			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// A missing or zero stored stamp is replaced by BuildDate and saved, so later starts read the
	/// same value.
	/// </summary>
	private static void LoadRegCodeBuildDate()
	{
		if (TorbeLio.SettingsFileFoundOnStartup)
		{
			RegCodeBuildDate = General.ToLong(TorbeLio.GetUserValue(BuildDateOnRegCodeEntryKey, "0"));
		}
		else
		{
			RegCodeBuildDate = 0;
		}

		if (RegCodeBuildDate == 0)
		{
			RegCodeBuildDate = BuildDate;
			TorbeLio.SetUserValue(BuildDateOnRegCodeEntryKey, RegCodeBuildDate.ToString());
		}
	}

	/// <summary>
	/// Chosen by Application.ProductName; an unlisted product name gives an empty string.
	/// </summary>
	internal static string UpdatesPage
	{
		get
		{
			switch (System.Windows.Forms.Application.ProductName)
			{
				case "C++ to VB Converter":
					return "http://www.converter-vendor.example/Updates/CPlus_to_VB_Converter_Update.htm";
				case "C++ to C# Converter":
					return "http://www.converter-vendor.example/Updates/CPlus_to_CSharp_Converter_Update.htm";
				case "C++ to Java Converter":
					return "http://www.converter-vendor.example/Updates/CPlus_to_Java_Converter_Update.htm";
				case "C# to C++ Converter":
					return "http://www.converter-vendor.example/Updates/CSharp_to_CPlus_Converter_Update.htm";
				case "VB to C++ Converter":
					return "http://www.converter-vendor.example/Updates/VB_to_CPlus_Converter_Update.htm";
				case "Java to C++ Converter":
					return "http://www.converter-vendor.example/Updates/Java_to_CPlus_Converter_Update.htm";
				case "Java to C# Converter":
					return "http://www.converter-vendor.example/Updates/Java_to_CSharp_Update.htm";
				case "Java to VB Converter":
					return "http://www.converter-vendor.example/Updates/Java_to_VB_Update.htm";
				case "C# to Java Converter":
					return "http://www.converter-vendor.example/Updates/CSharp_to_Java_Update.htm";
				case "VB to Java Converter":
					return "http://www.converter-vendor.example/Updates/VB_to_Java_Update.htm";
				case "Instant C#":
					return "http://www.converter-vendor.example/Updates/Instant_CSharp_Update.htm";
				case "Instant VB":
					return "http://www.converter-vendor.example/Updates/Instant_VB_Update.htm";
				default:
					return "";
			}
		}
	}

	/// <summary>
	/// An unlisted product name returns without showing the dialog; otherwise the dialog gets the
	/// current TrialExpired result and RegCode.
	/// </summary>
	internal static void ShowUpgradeDialog(bool showPurchaseOptions)
	{
		string webpage = "";
		switch (System.Windows.Forms.Application.ProductName)
		{
			case "C++ to VB Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_CPlus_to_VB_Converter.htm";
					break;
				}

			case "C++ to C# Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_CPlus_to_CSharp_Converter.htm";
					break;
				}

			case "C++ to Java Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_CPlus_to_Java_Converter.htm";
					break;
				}

			case "C# to C++ Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_CSharp_to_CPlus_Converter.htm";
					break;
				}

			case "VB to C++ Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_VB_to_CPlus_Converter.htm";
					break;
				}

			case "Java to C++ Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_Java_to_CPlus_Converter.htm";
					break;
				}

			case "Java to C# Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_Java_to_CSharp_Converter.htm";
					break;
				}

			case "Java to VB Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_Java_to_VB_Converter.htm";
					break;
				}

			case "C# to Java Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_CSharp_to_Java_Converter.htm";
					break;
				}

			case "VB to Java Converter":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_VB_to_Java_Converter.htm";
					break;
				}

			case "Instant C#":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_Instant_CSharp.htm";
					break;
				}

			case "Instant VB":
				{
					webpage = "http://www.converter-vendor.example/Order/Order_Upgrade_Instant_VB.htm";
					break;
				}

			default:
				{
					return;
				}
		}

		new UpgradeDialog(_mainForm, System.Windows.Forms.Application.ProductName, TrialExpired, RegCode, webpage, showPurchaseOptions);
	}

	/// <summary>
	/// Applies only in the windowed app, to non-Free editions with a nonzero stamp. The limit is
	/// one calendar year plus seven days, in ticks measured from now, so a span with 29 February
	/// counts 366 days. Example: stamped at T, expired once now is past T plus 372 or 373 days.
	/// </summary>
	internal static bool TrialExpired
	{
		get
		{
			if (!_isConsoleApplication && CurrentEdition != Edition.Free && RegCodeBuildDate > 0)
			{
				long currentTime = DateTime.Now.Ticks;
				long daysPerYear = DateTime.Now.AddYears(1).Ticks - currentTime;
				long gracePeriod = DateTime.Now.AddDays(7d).Ticks - currentTime;
				return currentTime > RegCodeBuildDate + daysPerYear + gracePeriod;
			}
			else
			{
				return false;
			}
		}
	}

	internal static void CheckTrialExpired()
	{
		// TestingOptions.NoPurchasePopUps suppresses the dialog even after expiry.
		if (TrialExpired && !TestingOptions.NoPurchasePopUps)
		{
			ShowUpgradeDialog(true);
		}
	}

	/// <summary>
	/// Validation runs with state change, so a passing code is saved and stamped at once. On
	/// failure RegCode reverts to its previous value and the reason is shown.
	/// </summary>
	internal static void ApplyNewRegCode(string newRegCode, string newRegCodeSignature, bool showUpgradeDialog)
	{
		//This routine is for testing with a new reg code before it's saved
		string oldRegCode = RegCode;

		RegCode = newRegCode;
		RegCodeSignature = newRegCodeSignature;

		bool illegalESchema_status;
		bool illegalHT_status;
		if (ValidateRegCode(true, out illegalESchema_status, out illegalHT_status) == true)
		{
			if (showUpgradeDialog)
			{
				ShowUpgradeDialog(false);
			}
		}
		else
		{
			RegCode = oldRegCode;
			if (illegalESchema_status == true)
			{
				Messages.Show(Messages.RegCodeRevoked + ". " + Messages.ContactSupport + " for a new registration code. " + Messages.OrderInfo + Messages.SupportInfo);
			}
			else if (illegalHT_status == true)
			{
				Messages.Show(Messages.RegCodeTampered + ". " + Messages.ContactSupport + ". " + Messages.OrderInfo + Messages.SupportInfo);
			}
			else
			{
				Messages.Show(Messages.RegCodeInvalid + ". " + Messages.ContactSupport + ". " + Messages.OrderInfo + Messages.SupportInfo);
			}
		}
	}

	internal static string OrderPage
	{
		get
		{
			return "www.converter-vendor.example/Order/Order.htm";
		}
	}

	internal static string Website
	{
		get
		{
			return "www.converter-vendor.example";
		}
	}

	internal static string DemoPage
	{
		get
		{
			return "www.converter-vendor.example/Demo.htm";
		}
	}
}
}
