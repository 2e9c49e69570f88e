/*
 * Holds program and licensing settings as static state, most of it computed once in the static
 * constructor: a GUI label, line limits read from settings, the CLR version, the framework folder,
 * installed-framework flags and whether the conversion pair is C# and VB. Callers set ParentForm
 * and AskMessageBoxResult so that ShowMessage reaches the right window or the console.
 * LatestBuildDate lazily downloads and parses a support page. CheckLineLimit counts code lines in
 * the input files against the demo or evaluation limit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using System.Xml.Serialization;
using System.ServiceModel;
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Threading;






using System.Net ;




namespace ClassLibraryTest.z_TSLogicClasses
{
static class ProgramInfo
{
private const string BuildDateOnRegCodeEntry = "Build Date on Reg Code Entry";
private const string StandardRegCode = "Standard Reg Code";

private static readonly string GuiName;


private static string mRegistrationString = "";
private static string mSecondRegistrationString = "";
private static long mReferenceTicks = 634180228663553063L;
private static long mBuildTicks;




public static LicenseMode Mode;


/// <summary>
/// When true, CheckLineLimit enforces EvaluationLimit instead of DemoLimit, whatever Mode is.
/// </summary>
public static bool IsDemoSpecificBuild = false;
public const int FEATURE_LIMIT_LOC = 50;
public const int FEATURE_LIMIT_FILES = 100;
public const int FEATURE_LIMIT_FOLDER_LOC = 500;
public const int FEATURE_LIMIT_FOLDER_FILES = 1000;

private static readonly int DEMO_LIMIT_KLOC_RAW;
private static readonly int TRIAL_LIMIT_KLOC;

private static readonly bool ProgramIsCSharp;
private static bool mAskMessageBoxResult;
private static readonly string PathToFrameWorkFolder = "";
private static readonly string Env_CLR_version_as_string;
private static readonly bool DotNet35FrameWorkOrHigherIsInstalled;
private static readonly bool DotNet40FrameWorkOrHigherIsInstalled;
private static Form myParentForm;

static ProgramInfo()
{


if (Application.ProductName == "Instant VB")
GuiName = "Instant VB GUI";
else if (Application.ProductName == "Instant C++ C# Edition")
GuiName = "Instant C++ GUI";
else
GuiName = "GUI";



string limitString;
// Setting keys pass through SharedCode.Unscramble; C++ and Java sources use a different demo-limit
// key than other source languages.
string trialLimitString = SharedCode.Unscramble("goezWzaotioD");
if (CommonCode.SourceLanguage == CodeLanguage.CPlusCode || CommonCode.SourceLanguage == CodeLanguage.JavaCode)
limitString = SharedCode.Unscramble("mPtzjza.tiUf");
else
limitString = SharedCode.Unscramble("moeznztzaociop");

// int.Parse throws on a null or non-numeric setting, and a throw in a static constructor surfaces
// as TypeInitializationException on the first use of ProgramInfo.
TRIAL_LIMIT_KLOC = int.Parse(SharedCode.ReadSetting(trialLimitString));
DEMO_LIMIT_KLOC_RAW = int.Parse(SharedCode.ReadSetting(limitString));

Version ver=System.Environment.Version;



// Must be assigned before IsClr4 is read below, because IsClr4 calls StartsWith on this string and
// would throw on null.
Env_CLR_version_as_string = ver.ToString();



DotNet40FrameWorkOrHigherIsInstalled = false;
DotNet35FrameWorkOrHigherIsInstalled =  false;
// On CLR 4 both flags are set up front; the assembly scan below can only set flags to true.
if (IsClr4)
{
DotNet40FrameWorkOrHigherIsInstalled = true;
DotNet35FrameWorkOrHigherIsInstalled = true;
}



PathToFrameWorkFolder="";
// Any exception during the scan is swallowed, leaving whatever path and flags were set so far.
try
{
// Finds mscorlib.dll among the loaded assemblies; its folder, with the trailing separator kept,
// becomes FrameworkFolderPath.
foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
{
if (a.Location.EndsWith("mscorlib.dll",StringComparison.Ordinal))
{
PathToFrameWorkFolder=a.Location.Substring(0, a.Location.Length - "mscorlib.dll".Length);


// A version-4 mscorlib settles both flags. Otherwise, on an older CLR, sibling folders of the
// framework folder are scanned by name: a "v3.5" folder sets the 3.5 flag, and a "v4" folder sets
// both.
if (a.FullName.Contains("Version=4."))
{
DotNet40FrameWorkOrHigherIsInstalled = true;
DotNet35FrameWorkOrHigherIsInstalled = true;
break;
}
else
{
if (IsClr4)
break;

// Trimming the trailing backslash makes GetParent return the folder holding all framework versions
// rather than the version folder itself.
DirectoryInfo DotNetFramworkDirInfo=Directory.GetParent(PathToFrameWorkFolder.TrimEnd(new char[] { '\\' }));


foreach (DirectoryInfo dir in DotNetFramworkDirInfo.GetDirectories())
{
if (dir.Name.StartsWith("v3.5"))
DotNet35FrameWorkOrHigherIsInstalled = true;
else if (dir.Name.StartsWith("v4"))
{
DotNet40FrameWorkOrHigherIsInstalled = true;
DotNet35FrameWorkOrHigherIsInstalled = true;
}
}



// Only the first mscorlib match is examined.
break;
}
}
}
}
catch
{}




// True only for C# to VB or VB to C#; every other language pairing gives false.
if (CommonCode.SourceLanguage == CodeLanguage.CSharpCode && CommonCode.TargetLanguage == CodeLanguage.VBCode)
ProgramIsCSharp=true;
else if (CommonCode.SourceLanguage == CodeLanguage.VBCode && CommonCode.TargetLanguage == CodeLanguage.CSharpCode)
ProgramIsCSharp=true;
else
ProgramIsCSharp=false;
}

public static bool AskMessageBoxResult
{
get{return mAskMessageBoxResult;}
// Setting true also attaches a console, and ShowMessage then writes there instead of showing a
// message box.
set{mAskMessageBoxResult=value;
if (mAskMessageBoxResult)
SharedCode.AttachConsole();
}
}

public static void ShowMessage(string message)
{
if (mAskMessageBoxResult)
Console.WriteLine(message);
else
{
MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}

private static string mRegCodeBuildDate = "";
public static string RegCodeBuildDate
{
get
{return mRegCodeBuildDate.Length == 0 ? NotAvailable : mRegCodeBuildDate;}
set
{mRegCodeBuildDate = value;}
}

private static string mLatestBuildDate = "";
public static string LatestBuildDate
{
get
{
// A failed earlier lookup leaves the not-available text, so each read after a failure retries the
// download and blocks the caller while it runs.
if (mLatestBuildDate.Length == 0 || mLatestBuildDate == NotAvailable)
LookUpLatestBuildDate();
if (mLatestBuildDate.Length == 0)
mLatestBuildDate = NotAvailable;
return mLatestBuildDate;
}
}
private const string NotAvailable = "<not available>";


private static void LookUpLatestBuildDate()
{
// Paired with Remove in finally, so the indicator is cleared even on the early return after two
// failed downloads.
WaitIndicator.Add();

try
{
try
{
string WebPageString="";


//download support web page
using(WebClient client = new WebClient() )
{
client.Proxy=null;

try
{
WebPageString=client.DownloadString("http://www.vendor-site.example/Support.html");
}
catch
{
// One retry after two seconds; a second failure returns with the date unchanged.
Thread.Sleep(2000);//wait a couple seconds for possibly unreliable download to succeed
try
{
WebPageString=client.DownloadString("http://www.vendor-site.example/Support.html");
}
catch
{
return;
}
}
}


string UpdateDateSearchString;

// Selects the heading that marks this product's section; an unrecognised product name leaves the
// search string empty, and parsing is skipped.
switch (Application.ProductName)
{
case "Instant C#":				UpdateDateSearchString="The current version of <b>Instant C#</b>";break;
case "Instant VB":				UpdateDateSearchString="The current version of <b>Instant VB</b>";break;
case "C++ to C# Converter":		UpdateDateSearchString="The current version of <b>C++ to C# Converter</b>";break;
case "C++ to VB Converter":		UpdateDateSearchString="The current version of <b>C++ to VB Converter</b>";break;
case "C++ to Java Converter":		UpdateDateSearchString="The current version of <b>C++ to Java Converter</b>";break;
case "Instant C++ C# Edition":	UpdateDateSearchString="The current version of <b>Instant C++ (C# Edition)</b>";break;
case "Instant C++ VB Edition":	UpdateDateSearchString="The current version of <b>Instant C++ (VB Edition)</b>";break;
case "Instant C++ Java Edition":	UpdateDateSearchString="The current version of <b>Instant C++ (Java Edition)</b>";break;
case "Java to VB & C# Converter":	UpdateDateSearchString="The current version of <b>Java to VB &amp; C# Converter</b>";break;
case "C# to Java Converter":		UpdateDateSearchString="The current version of <b>C# to Java Converter</b>";break;
case "VB to Java Converter":		UpdateDateSearchString="The current version of <b>VB to Java Converter</b>";break;
default:							UpdateDateSearchString="";break;
}


if (UpdateDateSearchString.Length > 0)
{
// If the heading is missing, linkIndex is -1 and the next IndexOf throws
// ArgumentOutOfRangeException; the catch below absorbs it and the date stays unchanged.
int linkIndex = WebPageString.IndexOf(UpdateDateSearchString) ;
int i = WebPageString.IndexOf("The latest build is ", linkIndex);
if (i > -1)
{
// The build date is the text after the marker up to the next period. DateTime.Parse uses the
// current culture, a parse failure is caught below, and a success is stored as a long date string.
int start = i + "The latest build is ".Length;
int end = WebPageString.IndexOf('.', start) ;

if (end > -1)
{
string ConverterUpdateBuildDateString = WebPageString.Substring(start, end - start);
DateTime ConverterUpdateBuildDate = DateTime.Parse(ConverterUpdateBuildDateString);
mLatestBuildDate= ConverterUpdateBuildDate.ToLongDateString();
}
}
}
}
catch
{
}

}
finally
{
WaitIndicator.Remove();
}
}


public static string FrameworkFolderPath
{
get
{
return PathToFrameWorkFolder;
}
}


public static int TrialLimit
{
get
{
return TRIAL_LIMIT_KLOC;
}
}

public static int DemoLimit
{
get
{
return DEMO_LIMIT_KLOC_RAW;
}
}

public static int EvaluationLimit
{
get
{
return 3000;
}
}

public static int SecondaryLimit
{
get
{
return 600;
}
}

public static string ClrVersion
{
get
{
return Env_CLR_version_as_string;
}
}

public static bool IsClr4
{
get
{
// Compares only the first character of the version string.
return Env_CLR_version_as_string.StartsWith("4");
}
}

public static bool IsDotNet35OrHigherInstalled
{
get{return DotNet35FrameWorkOrHigherIsInstalled;}
}
public static bool IsDotNet40OrHigherInstalled
{
get{return DotNet40FrameWorkOrHigherIsInstalled;}
}

public static Form ParentForm
{
get
{return myParentForm;}
set
{myParentForm = value;}
}


public static bool IsCSharpProgram
{
get
{return ProgramIsCSharp;}
}

public static bool IsFeatureAllowed(int x)
{
return true;
}

public static bool IsFeatureAllowed(int x, int y)
{
return true;
}

/// <summary>
/// Checks only in Demo mode or in a demo-specific build (EvaluationLimit is 3000, always under
/// 10000); otherwise returns true without reading any files. Each file is read whole and its
/// counted lines are summed. For example, files with 2000 and 1500 counted lines give 3500, which
/// exceeds 3000, so a demo-specific build shows the message and returns false.
/// </summary>
public static bool CheckLineLimit(List<string> fileInputList, InputKind inputKind)
{
if (Mode == LicenseMode.Demo || (IsDemoSpecificBuild && EvaluationLimit < 10000))
{
int linesOfCodeSum = 0;

for (int i = 0; i < fileInputList.Count; i++)
{
string TempCodeInputString;
FileReader.ReadFile(fileInputList[i], out TempCodeInputString);
string[] CodeInputFileLines = TextSplitter.SplitLines(TempCodeInputString);

int nonCommentLines=0;

for (int j = 0; j < CodeInputFileLines.Length; j++)
{
// A line counts if it is not blank and does not begin with // after leading whitespace; lines
// inside block comments still count.
if (CodeInputFileLines[j].Trim().Length > 0 && ! CodeInputFileLines[j].TrimStart(new char[] { }).StartsWith("//"))
nonCommentLines++;

}

linesOfCodeSum += nonCommentLines;

}//for (int i = 0; i < fileInputList.Count; i++)

string projectsOrFolders;
// Used only for the message wording; any other InputKind leaves it empty, which gives a double
// space in the text.
if (inputKind == InputKind.Folders)
projectsOrFolders = "folders";
else if (inputKind == InputKind.Projects)
projectsOrFolders = "projects";
else if (inputKind == InputKind.ProjectsOrFolders)
projectsOrFolders = "projects or folders";
else
projectsOrFolders = "";

// A demo-specific build uses EvaluationLimit even in Demo mode; otherwise only Demo mode compares
// against DemoLimit. A sum equal to the limit passes.
if (IsDemoSpecificBuild)
{
if (linesOfCodeSum > EvaluationLimit)
{
new MessageForm("The Evaluation Edition of " + Application.ProductName + " doesn't allow conversion of " + projectsOrFolders + " with more than " + EvaluationLimit.ToString() + " lines.");
return false;
}
}
else
{if ((Mode == LicenseMode.Demo) && (linesOfCodeSum > DEMO_LIMIT_KLOC_RAW))
{
new MessageForm("The Demo Edition of " + Application.ProductName + " doesn't allow conversion of " + projectsOrFolders + " with more than " + DEMO_LIMIT_KLOC_RAW.ToString() + " lines.");
return false;
}
}

}

return true;
}
public static string RegistrationString
{get{return mRegistrationString;}}

public static void ShowRegistrationForm()
{
string displayString = "";
string displaybuttonString = "";

new RegistrationForm(myParentForm,Application.ProductName, mBuildTicks, mRegistrationString,displayString,displaybuttonString);
}

public static void PostResults(string first, string second, bool flag)
{
}

/// <summary>
/// Chooses the noun used in CheckLineLimit's limit message.
/// </summary>
public enum InputKind
{
Projects,
Folders,
ProjectsOrFolders
}
}
}
