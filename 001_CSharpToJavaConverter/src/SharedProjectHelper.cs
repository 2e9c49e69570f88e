/*
 * Supports project conversion with shared static state and helpers. The static constructor
 * restores remembered folder paths from user settings and builds the framework assembly reference
 * lists and a table of collection type names, using the conversion options in effect at first use.
 * LoadUsingAssemblies, LoadAssembly and TryLoadAssembly load assemblies by name or path into the
 * loadedAssemblies cache. Type-name helpers turn reflection names such as List`1[[...]] into
 * source notation. Resolution methods look symbols up in method, type and file declaration lists,
 * keyed by ConversionContext's current type. WriteClassesFromSyntaxHierarchy writes one output
 * file per collected type, and MergeInPartialStubTypes copies partial-stub members between types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable 0162, 0164, 0219, 0414, 0618

/// <summary>
/// All state lives in static fields, so the reference lists and listTypeNames are built once per
/// AppDomain from the options read at that moment. Options changed later do not rebuild them.
/// </summary>
internal static class SharedProjectHelper
{
	/// <summary>
	/// Keys under which the three folders are persisted; the matching property setters write
	/// through to these keys.
	/// </summary>
	private const string KLastAssemblyResFolder = "Last Assembly Resolution Folder";
	private const string KLastSrcFolder = "Last source folder";
	private const string KLastTgtFolder = "Last target folder";

	/// <summary>
	/// Cached copies of the persisted values. The properties below keep each field and its stored
	/// user value in step.
	/// </summary>
	private static string lastAssemblyResFolder;
	private static string lastFromFolder;
	private static string lastToFolder;

	internal static bool UseVSReferences = false;
	/// <summary>
	/// Filled on pass 1 of the static constructor with the 2.0/3.0/3.5-style versions. It is loaded
	/// on its own unless VSVersion2010 is set, and is otherwise searched by Name as a fallback.
	/// </summary>
	private static List<AssemblyReference> defaultReferences = new List<AssemblyReference>();
	private static List<AssemblyReference> vs2010References = new List<AssemblyReference>();
	/// <summary>
	/// Bare and namespace-qualified collection names without type arguments, extended with Java or
	/// C++ container names depending on the target. UnknownTypeCanBeList does exact, case-sensitive
	/// lookups in it.
	/// </summary>
	private static List<string> listTypeNames = new List<string>();
	/// <summary>
	/// Cache keyed by whatever string found the assembly. The constructor and LoadAssembly use full
	/// display names, but TryLoadAssembly uses the caller's raw name or path, so one assembly can
	/// appear under several keys.
	/// </summary>
	private static Dictionary<string, Assembly> loadedAssemblies = new Dictionary<string, Assembly>();
	/// <summary>
	/// The five public instance method names every type inherits from System.Object, exposed
	/// through VarDeclNamesToIgnoreInSearch.
	/// </summary>
	private static List<string> _VarDeclNamesToIgnoreInSearch = new List<string>() { "GetType", "GetHashCode", "ToString", "ReferenceEquals", "Equals" };

	/// <summary>
	/// Runs once before the class is first used. It reads MyProgramCode.CodeType and
	/// TargetCodeType, so those must be set before anything touches this class; otherwise the VB
	/// compatibility reference and the target container names are chosen from whatever values they
	/// hold then.
	/// </summary>
	static SharedProjectHelper()
	{
		// An empty default stands for a value that was never stored, and the check below relies on
		// that.
		lastAssemblyResFolder = TorbeLio.GetUserValue(KLastAssemblyResFolder, "");
		lastFromFolder = TorbeLio.GetUserValue(KLastSrcFolder, "");
		lastToFolder = TorbeLio.GetUserValue(KLastTgtFolder, "");
		// The product-specific keys are consulted only when both general keys are empty. If either
		// general key was saved, those keys are not read at all, even though the other folder
		// stays empty.
		if (lastFromFolder.Length == 0 && lastToFolder.Length == 0)
		{
			// Application.ProductName selects which pair of product-specific keys to read. For any
			// other product name both folders stay empty.
			if (Application.ProductName == "Instant C#")
			{
				lastFromFolder = TorbeLio.GetUserValue("Last VB Dir", "");
				lastToFolder = TorbeLio.GetUserValue("Last CSharp Dir", "");
			}
			else if (Application.ProductName == "Instant VB")
			{
				lastFromFolder = TorbeLio.GetUserValue("Last C# Dir", "");
				lastToFolder = TorbeLio.GetUserValue("Last VB Dir", "");
			}
			else if (Application.ProductName == "Instant C++ C# Edition")
			{
				lastFromFolder = TorbeLio.GetUserValue("Last C# Dir", "");
				lastToFolder = TorbeLio.GetUserValue("Last C++ Dir", "");
			}
			else if (Application.ProductName == "Instant C++ VB Edition")
			{
				lastFromFolder = TorbeLio.GetUserValue("Last VB Dir", "");
				lastToFolder = TorbeLio.GetUserValue("Last CPlus Dir", "");
			}
		}
		// Captured once so that both passes and the combined 2008/2010 check below see the same
		// value.
		bool VS2010 = ProgramOptions.VSVersion2010;
		// Seeds the cache with the assemblies already loaded in the AppDomain, keyed by FullName,
		// so TryLoadAssembly can return them by full name without loading again.
		foreach (Assembly loaded in System.AppDomain.CurrentDomain.GetAssemblies())
		{
			loadedAssemblies.Add(loaded.FullName, loaded);
		}
		for (int pass = 1; pass <= 2; pass++)
		{
			List<AssemblyReference> references;
			// version feeds the base assemblies, version2 and version3 feed the groups added under
			// the 2008/2010 check, and version4 is used only by the compatibility reference for VB
			// source.
			string version, version2, version3, version4;
			if (pass == 1)
			{
				references = defaultReferences;
				version = "2.0.0.0";
				version2 = "3.0.0.0";
				version3 = "3.5.0.0";
				version4 = "8.0.0.0";
			}
			else
			{
				if (!VS2010)
				{
					break;
				}
				references = vs2010References;
				version = "4.0.0.0";
				version2 = "4.0.0.0";
				version3 = "4.0.0.0";
				version4 = "10.0.0.0";
			}
			references.Add(new AssemblyReference("System.Configuration", "System.Configuration, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Configuration.Install", "System.Configuration.Install, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Data", "System.Data, Version=" + version + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
			references.Add(new AssemblyReference("System.Data.SqlXml", "System.Data.SqlXml, Version=" + version + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
			references.Add(new AssemblyReference("System.Design", "System.Design, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.DirectoryServices", "System.DirectoryServices, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Drawing.Design", "System.Drawing.Design, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.EnterpriseServices", "System.EnterpriseServices, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Management", "System.Management, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Messaging", "System.Messaging, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Runtime.Remoting", "System.Runtime.Remoting, Version=" + version + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
			references.Add(new AssemblyReference("System.Runtime.Serialization.Formatters.Soap", "System.Runtime.Serialization.Formatters.Soap, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Security", "System.Security, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.ServiceProcess", "System.ServiceProcess, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Transactions", "System.Transactions, Version=" + version + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
			references.Add(new AssemblyReference("System.Web", "System.Web, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Web.Mobile", "System.Web.Mobile, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Web.RegularExpressions", "System.Web.RegularExpressions, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Web.Services", "System.Web.Services, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			references.Add(new AssemblyReference("System.Xml", "System.Xml, Version=" + version + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
			// The compatibility reference is added only when the source language is VB.
			if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
			{
				references.Add(new AssemblyReference("Microsoft.VisualBasic.Compatibility", "Microsoft.VisualBasic.Compatibility, Version=" + version4 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
			}
			if (ProgramOptions.VSVersion2008 || VS2010)
			{
				references.Add(new AssemblyReference("WindowsBase", "WindowsBase, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("PresentationCore", "PresentationCore, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("PresentationFramework", "PresentationFramework, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.AddIn", "System.AddIn, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.AddIn.Contract", "System.AddIn.Contract, Version=" + version + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				references.Add(new AssemblyReference("System.ComponentModel.DataAnnotations", "System.ComponentModel.DataAnnotations, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Core", "System.Core, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.DataSetExtensions", "System.Data.DataSetExtensions, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.Entity", "System.Data.Entity, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.Entity.Design", "System.Data.Entity.Design, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.Linq", "System.Data.Linq, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.Services", "System.Data.Services, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.Services.Client", "System.Data.Services.Client, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Data.Services.Design", "System.Data.Services.Design, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.IdentityModel", "System.IdentityModel, Version=" + version2 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.IdentityModel.Selectors", "System.IdentityModel.Selectors, Version=" + version2 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.IO.Log", "System.IO.Log, Version=" + version2 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				references.Add(new AssemblyReference("System.Management.Instrumentation", "System.Management.Instrumentation, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Net", "System.Net, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				references.Add(new AssemblyReference("System.Printing", "System.Printing, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Runtime.Serialization", "System.Runtime.Serialization, Version=" + version2 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.ServiceModel", "System.ServiceModel, Version=" + version2 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.ServiceModel.Web", "System.ServiceModel.Web, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Speech", "System.Speech, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Web.Abstractions", "System.Web.Abstractions, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Web.DynamicData", "System.Web.DynamicData, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Web.DynamicData.Design", "System.Web.DynamicData.Design, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Web.Entity", "System.Web.Entity, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Web.Entity.Design", "System.Web.Entity.Design, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Web.Extensions", "System.Web.Extensions, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Web.Extensions.Design", "System.Web.Extensions.Design, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Web.Routing", "System.Web.Routing, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Windows.Presentation", "System.Windows.Presentation, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				references.Add(new AssemblyReference("System.Workflow.Activities", "System.Workflow.Activities, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Workflow.ComponentModel", "System.Workflow.ComponentModel, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Workflow.Runtime", "System.Workflow.Runtime, Version=" + version2 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.WorkflowServices", "System.WorkflowServices, Version=" + version3 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				references.Add(new AssemblyReference("System.Xml.Linq", "System.Xml.Linq, Version=" + version3 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
			}
			if (VS2010)
			{
				references.Add(new AssemblyReference("System.Web.ApplicationServices", "System.Web.ApplicationServices, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
			}
		}

		// Names are stored without generic arguments, so callers must strip arguments before
		// asking UnknownTypeCanBeList.
		listTypeNames.Add("List");
		listTypeNames.Add("System.Collections.Generic.List");
		listTypeNames.Add("IList");
		listTypeNames.Add("System.Collections.Generic.IList");
		listTypeNames.Add("Dictionary");
		listTypeNames.Add("System.Collections.Generic.Dictionary");
		listTypeNames.Add("IDictionary");
		listTypeNames.Add("System.Collections.Generic.IDictionary");
		listTypeNames.Add("SortedDictionary");
		listTypeNames.Add("System.Collections.Generic.SortedDictionary");
		// Target-language container names are appended so that type names already written in
		// target form also count as list-like.
		if (MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode)
		{
			listTypeNames.Add("java.util.ArrayList");
			listTypeNames.Add("java.util.List");
			listTypeNames.Add("java.util.HashSet");
			listTypeNames.Add("java.util.Collection");
			listTypeNames.Add("java.util.Map");
			listTypeNames.Add("java.util.HashMap");
			listTypeNames.Add("java.util.Hashtable");
			listTypeNames.Add("java.util.TreeMap");
		}
		else if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
		{
			listTypeNames.Add("std::map");
			listTypeNames.Add("std::vector");
		}
	}

	/// <summary>
	/// The setter writes through to user settings on every assignment, even when the value is
	/// unchanged. The getter returns only the cached field.
	/// </summary>
	internal static string LastAssemblyResFolder
	{
		get
		{
			return lastAssemblyResFolder;
		}
		set
		{
			lastAssemblyResFolder = value;
			TorbeLio.SetUserValue(KLastAssemblyResFolder, value);
		}
	}

	/// <summary>
	/// Same write-through pattern as LastAssemblyResFolder, under the source-folder key.
	/// </summary>
	internal static string LastFromFolder
	{
		get
		{
			return lastFromFolder;
		}
		set
		{
			lastFromFolder = value;
			TorbeLio.SetUserValue(KLastSrcFolder, value);
		}
	}

	/// <summary>
	/// Same write-through pattern, under the target-folder key.
	/// </summary>
	internal static string LastToFolder
	{
		get
		{
			return lastToFolder;
		}
		set
		{
			lastToFolder = value;
			TorbeLio.SetUserValue(KLastTgtFolder, value);
		}
	}

	/// <summary>
	/// Returns true when the project text does not contain the &lt;VisualStudioProject marker
	/// (FindText gives -1), and false for any project text that contains it.
	/// </summary>
	internal static bool UseOfAsImportant(string projectText)
	{
		return (TangibleGlobal.FindText(projectText, "<VisualStudioProject", 0, true, false) == -1);
	}

	/// <summary>
	/// The prefix tests are case-sensitive. The last test is a substring match, so any assembly
	/// whose name contains CSharp anywhere is ignored, as is one whose name starts with the running
	/// application's product name.
	/// </summary>
	internal static bool IsIgnoredAssemblyName(string assemblyName)
	{
		return assemblyName.StartsWith("Microsoft.VisualStudio") || assemblyName.StartsWith("vshost") || assemblyName.StartsWith("Microsoft.Build") || assemblyName.StartsWith(Application.ProductName) || assemblyName.Contains("CSharp");
	}

	/// <summary>
	/// Loads every reference from the list chosen by the current option and discards the results.
	/// Its only effect is to fill loadedAssemblies through LoadAssembly.
	/// </summary>
	internal static void LoadUsingAssemblies()
	{
		if (ProgramOptions.VSVersion2010)
		{
			foreach (AssemblyReference reference in SharedProjectHelper.vs2010References)
			{
				Assembly loaded = LoadAssembly(reference.FullName);
				if (loaded == null)
				{
					foreach (AssemblyReference olderReference in SharedProjectHelper.defaultReferences)
					{
						if (olderReference.Name == reference.Name)
						{
							LoadAssembly(olderReference.FullName);
							break;
						}
					}
				}
			}
		}
		else
		{
			foreach (AssemblyReference reference in SharedProjectHelper.defaultReferences)
			{
				LoadAssembly(reference.FullName);
			}
		}
	}

	/// <summary>
	/// Tries Assembly.Load on the full display name first. If that fails and CSharpAssemblyPath is
	/// set, it looks for a DLL named after the short name in that folder. Every exception is
	/// swallowed, so the result is null when nothing works. Successful loads are cached under the
	/// assembly's real FullName, which may differ from the requested name.
	/// </summary>
	private static Assembly LoadAssembly(string name)
	{
		Assembly resultAssembly = null;
		try
		{
			resultAssembly = System.Reflection.Assembly.Load(name);
		}
		catch (Exception)
		{
		}
		if ((resultAssembly == null) && ProgramOptions.CSharpAssemblyPath.Length > 0)
		{
			int pos = name.IndexOf(',');
			String shortName;
			if (pos > -1)
			{
				shortName = name.Substring(0, pos).Trim();
			}
			else
			{
				shortName = name;
			}
			String assemblyPath = ProgramOptions.CSharpAssemblyPath + shortName + ".dll";
			if (File.Exists(assemblyPath))
			{
				try
				{
					// GetAssemblyName reads the identity stored in the file without loading it, so
					// the following Load asks for the file's own version instead of the requested
					// one.
					System.Reflection.AssemblyName asmName = System.Reflection.AssemblyName.GetAssemblyName(assemblyPath);
					if (asmName != null)
					{
						resultAssembly = System.Reflection.Assembly.Load(asmName.FullName);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					// This is the last resort, tried only when the identity-based load produced
					// nothing.
					if (resultAssembly == null)
					{
						resultAssembly = System.Reflection.Assembly.LoadWithPartialName(shortName);
					}
				}
				catch (Exception)
				{
				}
			}
		}
		// Guarded because the same assembly can come back for several different requested names.
		if ((resultAssembly != null) && !loadedAssemblies.ContainsKey(resultAssembly.FullName))
		{
			loadedAssemblies.Add(resultAssembly.FullName, resultAssembly);
		}
		return resultAssembly;
	}

	/// <summary>
	/// Picks a loading strategy from the shape of the string. A full display name (see
	/// IsFullAssemblyName) goes to Assembly.Load. Text containing a slash or backslash is treated
	/// as a path and loaded with LoadFrom, but only if the file exists. Any other text uses
	/// LoadWithPartialName. Exceptions give null, and null results are not cached, so a failing
	/// name is attempted again on every call.
	/// </summary>
	internal static Assembly TryLoadAssembly(String assemblyNameOrPath)
	{
		// The cache is checked by the exact input string, so 'System.Xml' and its full display
		// name are looked up and stored as separate keys.
		if (loadedAssemblies.ContainsKey(assemblyNameOrPath))
		{
			return loadedAssemblies[assemblyNameOrPath];
		}
		Assembly resultAssembly = null;
		try
		{
			if (IsFullAssemblyName(assemblyNameOrPath))
			{
				resultAssembly = System.Reflection.Assembly.Load(assemblyNameOrPath);
			}
			else if (assemblyNameOrPath.Contains("\\") || assemblyNameOrPath.Contains("/"))
			{
				if (File.Exists(assemblyNameOrPath))
				{
					resultAssembly = System.Reflection.Assembly.LoadFrom(assemblyNameOrPath);
				}
			}
			else
			{
				resultAssembly = System.Reflection.Assembly.LoadWithPartialName(assemblyNameOrPath);
			}
		}
		catch (Exception)
		{
		}
		if ((resultAssembly != null) && !loadedAssemblies.ContainsKey(assemblyNameOrPath))
		{
			loadedAssemblies.Add(assemblyNameOrPath, resultAssembly);
		}

		return resultAssembly;
	}

	/// <summary>
	/// Delegates to VSAssemblyFiles.Contains, passing checkVersion through unchanged.
	/// </summary>
	internal static bool IsVSAssemblyFile(string filePath, bool checkVersion)
	{
		if (MyProgramCode.VSAssemblyFiles.Contains(filePath, checkVersion))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Records a failure under refName only for a file that exists but is not already known to
	/// VSAssemblyFiles. A missing file just sets fileExists to false and adds nothing, leaving the
	/// caller to decide what that means. failures must be non-null whenever the file exists.
	/// </summary>
	internal static void CheckAssemblyFile(string filePath, string refName, List<AssemblyResolutionFailure> failures, out bool fileExists, bool checkVersion)
	{
		if (File.Exists(filePath))
		{
			fileExists = true;
			if (!MyProgramCode.VSAssemblyFiles.Contains(filePath, checkVersion))
			{
				AssemblyResolutionFailure failure = new AssemblyResolutionFailure();
				failure.AssemblyName = refName;
				failures.Add(failure);
			}
		}
		else
		{
			fileExists = false;
		}
	}

	/// <summary>
	/// The mscorlib, System and Microsoft.VisualBasic tests are case-insensitive through ToUpper,
	/// while the three presentation assembly names are matched case-sensitively. Equality or a
	/// 'Name,' prefix accepts both a bare name and a display name, so 'System' and 'System,
	/// Version=...' match while 'Systemic' does not. Any 'System.' prefix also matches.
	/// </summary>
	internal static bool IsFrameworkAssembly(string FNSpec)
	{
		if (FNSpec.ToUpper() == "MSCORLIB" || FNSpec.ToUpper().StartsWith("MSCORLIB,") || FNSpec.ToUpper() == "SYSTEM" || FNSpec.ToUpper().StartsWith("SYSTEM,") || FNSpec.ToUpper().StartsWith("SYSTEM.") || FNSpec.ToUpper().StartsWith("MICROSOFT.VISUALBASIC") ||
			FNSpec == "WindowsBase" || FNSpec.StartsWith("WindowsBase,") ||
			FNSpec == "PresentationCore" || FNSpec.StartsWith("PresentationCore,") ||
			FNSpec == "PresentationFramework" || FNSpec.StartsWith("PresentationFramework,"))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Plain substring checks for all three keywords, case-sensitive and in any order. Any text
	/// containing the three words passes, whatever its structure.
	/// </summary>
	internal static bool IsFullAssemblyName(string FNSpec)
	{
		return (FNSpec.Contains("Version") && FNSpec.Contains("Culture") && FNSpec.Contains("PublicKeyToken"));
	}

	/// <summary>
	/// Cuts a reflection type name at the backtick arity marker and turns nested-type '+'
	/// separators into dots. For example, 'System.Collections.Generic.List`1[[System.Int32, ...]]'
	/// gives 'System.Collections.Generic.List'. It returns empty for null input, and also when '+'
	/// or '.' appears between the backtick and the first '[' (or anywhere after the backtick when
	/// there is no '['); for example, 'Outer`1+Inner' gives ''.
	/// </summary>
	internal static String GetNameWithoutArgumentsOrSpaces(String TypeName)
	{
		try
		{
			if (TypeName == null)
			{
				return "";
			}
			int pos = TypeName.IndexOf('`');
			int pos2;
			string txtInBetween;
			if (pos > -1)
			{
				pos2 = TypeName.IndexOf('[', pos);
				if (pos2 > -1)
				{
					txtInBetween = TypeName.Substring(pos + 1, pos2 - pos - 1);
					if (txtInBetween.IndexOf('+') > -1 || txtInBetween.IndexOf('.') > -1)
					{
						return "";
					}
				}
				else if (TypeName.Substring(pos).IndexOf('+') > -1 || TypeName.Substring(pos).IndexOf('.') > -1)
				{
					return "";
				}
				return TypeName.Substring(0, pos).TrimEnd().Replace("+", ".");
			}
			return TypeName.Replace("+", ".");
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Splits a reflection type name into its base name and a source-style argument list. Arguments
	/// are produced only when the name contains both '[' and a backtick: pName is then the text
	/// before the backtick, and pTypeArgs is the '&lt;...&gt;' tail of convertToUse's output. A '['
	/// with no backtick, as in 'System.Int32[]', leaves pName untouched, '+' included. With no '['
	/// at all, '+' becomes '.'.
	/// </summary>
	internal static void GetNameAndTypeArgsSeparate(string TypeName, out string pName, out string pTypeArgs)
	{
		pTypeArgs = "";

		try
		{
			int pos = TypeName.IndexOf('[');
			if (pos > -1)
			{
				int pos2 = TypeName.IndexOf('`');
				if (pos2 > -1)
				{
					pName = TypeName.Substring(0, pos2).TrimEnd();

					String type = convertToUse(TypeName);

					int pos3 = type.IndexOf("<");
					if (pos3 > -1)
					{
						pTypeArgs = type.Substring(pos3);
					}
				}
				else
				{
					pName = TypeName;
				}
			}
			else
			{
				pName = TypeName.Replace("+", ".");
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Recursively builds 'Name&lt;Arg1, Arg2&gt;' from a reflection name. It takes the text before
	/// '[' (with '+' as '.'), cuts it at the backtick, then converts each top-level argument inside
	/// the square brackets. A name with '[' but no backtick returns only the part before '[', which
	/// drops array brackets. A name with no '[' only has '+' replaced.
	/// </summary>
	private static String convertToUse(String TypeName)
	{
		String type = "";
		int pos = TypeName.IndexOf('[');
		if (pos > -1)
		{
			type = TypeName.Substring(0, pos).TrimEnd().Replace("+", ".");
			int pos2 = type.IndexOf('`');
			if (pos2 > -1)
			{
				type = type.Substring(0, pos2).TrimEnd();

				type += "<";
				String argsStr = TangibleGlobal.GetBracketedString(TypeName, pos, Brackets.Square).Trim();

				String[] pArgs = TangibleGlobal.SplitTypeArguments(argsStr, ',');
				for (int i = 0; i < pArgs.Length; i++)
				{
					if (i > 0)
					{
						type += ", ";
					}
					String argTxt = pArgs[i].Trim();
					String argTxt2;
					// Each argument may be wrapped in its own brackets and be assembly-qualified.
					// Only its first comma-separated part is converted again, so '[System.String,
					// mscorlib, ...]' contributes 'System.String', and a nested generic argument
					// becomes a nested '<...>'.
					if (argTxt.StartsWith("["))
					{
						argTxt2 = TangibleGlobal.GetBracketedString(argTxt, 0, Brackets.Square).Trim();
					}
					else
					{
						argTxt2 = argTxt;
					}
					String[] pArgs2 = TangibleGlobal.SplitTypeArguments(argTxt2, ',');
					string gtName = convertToUse(pArgs2[0].Trim());

					type += gtName;
				}
				type += ">";
			}
		}
		else
			return TypeName.Replace("+", ".");

		return type;
	}

	/// <summary>
	/// Produces three parts for a reflection type: pResult is the base name in source notation,
	/// pDecorations is the '&lt;...&gt;' argument list for generic types, and pArrayCreate is a
	/// trailing bracket group. For example, System.Int32[] gives 'System.Int32' and '[]', and
	/// List&lt;int&gt; gives 'System.Collections.Generic.List', '&lt;System.Int32&gt;' and ''.
	/// FullName can be null for generic types built on unbound parameters, hence the ToString
	/// fallback.
	/// </summary>
	internal static void GetTypeNotation(Type pType, out string pResult, out string pDecorations, out string pArrayCreate)
	{
		string typeName;

		if (pType.IsGenericType)
		{
			if (pType.FullName != null)
			{
				GetNameAndTypeArgsSeparate(pType.FullName, out typeName, out pDecorations);
			}
			else
			{
				GetNameAndTypeArgsSeparate(pType.ToString(), out typeName, out pDecorations);
			}
			typeName = GetNameWithoutArgumentsOrSpaces(typeName);
		}
		else
		{
			typeName = pType.ToString().Replace("+", ".");
			pDecorations = "";
		}
		// Only a bracket group at the very end is split off as the array suffix. The non-generic
		// remainder is then run through both name helpers to strip any arity marker and turn '+'
		// into '.'.
		if (typeName.EndsWith("]"))
		{
			int pos = TangibleGlobal.FindOpeningBracket(typeName, typeName.Length - 1, Brackets.Square);
			if (pos > -1)
			{
				pArrayCreate = typeName.Substring(pos);
				String notArr = typeName.Substring(0, pos).TrimEnd();
				if (pType.IsGenericType)
				{
					pResult = notArr;
				}
				else
				{
					string name, typeArgs;
					GetNameAndTypeArgsSeparate(notArr, out name, out typeArgs);
					pResult = GetNameWithoutArgumentsOrSpaces(name);
				}
			}
			else
			{
				pArrayCreate = "";
				pResult = typeName;
			}
		}
		else
		{
			pArrayCreate = "";
			pResult = typeName;
		}
	}

	/// <summary>
	/// True when the first character's code is above 122 ('z'). Any non-ASCII character counts, and
	/// so do '{', '|', '}' and '~'. An empty string gives false.
	/// </summary>
	internal static bool StartsWithExtendedChar(string pTypeName)
	{
		if (pTypeName.Length > 0 && Convert.ToInt32(pTypeName[0]) > 122)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// First a cheap textual check for a trailing call to one of six parameterless string-returning
	/// methods, ordinal and case-sensitive: 'name.Trim()' is true, but a Trim call with an argument
	/// is not. Otherwise it falls back to GetSymbolTypeName and accepts the three spellings of the
	/// string type.
	/// </summary>
	internal static bool IsStringExpression(string pCheck)
	{
		if (pCheck.EndsWith(".ToString()", StringComparison.Ordinal) || pCheck.EndsWith(".Trim()", StringComparison.Ordinal) || pCheck.EndsWith(".TrimEnd()", StringComparison.Ordinal) || pCheck.EndsWith(".TrimStart()", StringComparison.Ordinal) || pCheck.EndsWith(".ToLower()", StringComparison.Ordinal) || pCheck.EndsWith(".ToUpper()", StringComparison.Ordinal))
		{
			return true;
		}
		string typeName = GetSymbolTypeName(pCheck);
		return (typeName.Length > 0 && (typeName == "System.String" || typeName == "String" || typeName == "string"));
	}

	/// <summary>
	/// Removes the word 'partial ' together with its trailing space. The final ReplaceWord flag is
	/// true for every source language except VB.
	/// </summary>
	internal static void RemovePartialKeyword(ref string code, string kPartialFullDecl)
	{
		TangibleGlobal.ReplaceWord(ref code, "partial ", "", false, false, MyProgramCode.CodeType != SupportedCodeType.VBCode);
	}

	/// <summary>
	/// Writes one output file per entry in pTypesHierarchy. For each type it emits the include
	/// lines, opens each namespace level popped from Nesting, then writes the definition, the
	/// base-type list or Inherits/Implements lines, the members, and closing text for the type and
	/// each namespace. Nesting is popped until empty, so each hierarchy can be written only once.
	/// pWrittenFileNames is both read and extended to keep file names unique.
	/// </summary>
	internal static void WriteClassesFromSyntaxHierarchy(Dictionary<string, TypeInHierarchyInfo> pTypesHierarchy, List<string> pWrittenFileNames)
	{
		foreach (var key in pTypesHierarchy.Keys)
		{
			// Captured before the popping loop below empties the stack, because it drives the
			// closing loop.
			int nestingCount = pTypesHierarchy[key].Nesting.Count;
			StringBuilder sb = new StringBuilder();
			foreach (string include in pTypesHierarchy[key].IncludePackagesNeeded)
			{
				sb.Append(TangibleGlobal.NewLine + include);
			}
			int i = 0;
			while (pTypesHierarchy[key].Nesting.Count > 0)
			{
				i++;
				string namespaceName = pTypesHierarchy[key].Nesting.Pop();
				string indent;
				// The first popped namespace is unindented and each later one gets i-1 indent
				// levels, so three levels are indented 0, 1 and 2.
				if (i == 1)
				{
					indent = "";
				}
				else
				{
					indent = CodeUtils.GetIndent(i - 1);
				}
				// VB opens a namespace with the keyword line only. The curly-brace form also needs
				// an opening brace on its own line.
				if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
				{
					sb.Append(TangibleGlobal.NewLine + indent + TangibleGlobal.ToVBKeyword(MyCodeStrings.NamespaceKeyword) + " " + namespaceName);
				}
				else
				{
					sb.Append(TangibleGlobal.NewLine + indent + MyCodeStrings.NamespaceKeyword + " " + namespaceName);
					sb.Append(TangibleGlobal.NewLine + indent + "{");
				}
			}

			sb.Append(TangibleGlobal.NewLine + pTypesHierarchy[key].Definition);
			sb.Append(pTypesHierarchy[key].Components);
			string definitionIndent = TangibleGlobal.GetIndentation(pTypesHierarchy[key].Definition);
			// For C# source, base types are joined after ': ', followed by Curlies and an opening
			// brace at the definition's own indentation.
			if (MyProgramCode.CodeType == SupportedCodeType.CSharpCode)
			{
				if (pTypesHierarchy[key].BaseTypes.Count > 0)
				{
					sb.Append(": ");
					for (int j = 0; j < pTypesHierarchy[key].BaseTypes.Count; j++)
					{
						if (j > 0)
						{
							sb.Append(", ");
						}
						sb.Append(pTypesHierarchy[key].BaseTypes[j]);
					}
				}
				sb.Append(pTypesHierarchy[key].Curlies);
				sb.Append(TangibleGlobal.NewLine + definitionIndent + "{");
			}
			else if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
			{
				// VB puts Inherits and Implements on separate lines, one indent unit deeper than
				// the definition.
				if (pTypesHierarchy[key].ExtendsClassName.Length > 0)
				{
					sb.Append(TangibleGlobal.NewLine + definitionIndent + CodeUtils.IndentUnit + "Inherits " + pTypesHierarchy[key].ExtendsClassName);
				}
				if (pTypesHierarchy[key].BaseTypes.Count > 0)
				{
					sb.Append(TangibleGlobal.NewLine + definitionIndent + CodeUtils.IndentUnit + "Implements ");
					for (int j = 0; j < pTypesHierarchy[key].BaseTypes.Count; j++)
					{
						if (j > 0)
						{
							sb.Append(", ");
						}
						sb.Append(pTypesHierarchy[key].BaseTypes[j]);
					}
				}
			}
			foreach (string member in pTypesHierarchy[key].Members)
			{
				sb.Append(TangibleGlobal.NewLine + member);
			}
			if (MyProgramCode.CodeType == SupportedCodeType.CSharpCode)
			{
				sb.Append(TangibleGlobal.NewLine + definitionIndent + "}");
			}
			else if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
			{
				// Any TypeDef other than class or struct is closed as an Interface.
				String s;
				switch (pTypesHierarchy[key].TypeDef)
				{
					case TypeType.ClassType:
						s = "Class";
						break;
					case TypeType.StructType:
						s = "Structure";
						break;
					default:
						s = "Interface";
						break;
				}
				sb.Append(TangibleGlobal.NewLine + definitionIndent + "End " + s);
			}
			// Closes namespace levels from the innermost outward, mirroring the opening loop: with
			// nestingCount 3 the indents are 2, 1 and then 0.
			for (int level = 1; level <= nestingCount; level++)
			{
				string indent;
				if (level == nestingCount)
				{
					indent = "";
				}
				else
				{
					indent = CodeUtils.GetIndent(nestingCount - level);
				}

				if (MyProgramCode.CodeType == SupportedCodeType.CSharpCode)
				{
					sb.Append(TangibleGlobal.NewLine + indent + "}");
				}
				else if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
				{
					sb.Append(TangibleGlobal.NewLine + indent + "End Namespace");
				}
			}
			String fileType;
			// The extension depends on the target language. Any other target gets an empty
			// extension, so the file name ends in a bare '.'.
			if (MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode)
			{
				fileType = "java";
			}
			else if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
			{
				fileType = "h";
			}
			else
			{
				fileType = "";
			}
			// The path is the namespace folder plus the type key. On a clash, ' - 2', ' - 3' and
			// so on are inserted before the extension, so a second Foo in Ns becomes 'Ns\Foo -
			// 2.java' for a Java target.
			string filePath = pTypesHierarchy[key].NamespaceName + "\\" + key + "." + fileType;
			int fileNumber = 1;
			while (pWrittenFileNames.Contains(filePath))
			{
				++fileNumber;
				filePath = pTypesHierarchy[key].NamespaceName + "\\" + key + " - " + fileNumber.ToString() + "." + fileType;
			}
			pWrittenFileNames.Add(filePath);
			OutputFiles.Write(filePath, sb.ToString(), pTypesHierarchy[key].SourceFileName);
		}
	}

	/// <summary>
	/// Renders a parameter's default value as target-language text, checking in this order. A null
	/// default gives the null literal. String and char types are wrapped in double quotes without
	/// escaping. Missing maps to a target-specific Missing.Value or null. DateTime, for any target
	/// but Java, becomes a Parse call around its ToString text. Booleans are lowercased. Enum
	/// values are prefixed with the enum's type name. Any exception gives the null literal.
	/// </summary>
	internal static string GetNameWithDefCommaSeparated(System.Reflection.ParameterInfo pParameterInfo, string pTypeName)
	{
		try
		{
			if (pParameterInfo.DefaultValue == null)
			{
				return MyCodeStrings.Null;
			}
			else if (pTypeName == "System.String" || pTypeName == "System.Char")
			{
				return '"' + pParameterInfo.DefaultValue.ToString() + '"';
			}
			else if (pParameterInfo.DefaultValue.ToString() == "System.Reflection.Missing")
			{
				if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
				{
					return "System::Reflection::Missing.Value";
				}
				else if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
				{
					return "System.Reflection.Missing.Value";
				}
				else
				{
					return MyCodeStrings.Null;
				}
			}
			else if (MyProgramCode.TargetCodeType != SupportedCodeType.JavaCode && pTypeName == "System.DateTime")
			{
				if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
				{
					return "DateTime::Parse(\"" + pParameterInfo.DefaultValue.ToString() + "\")";
				}
				else if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
				{
					return "DateTime.Parse(\"" + pParameterInfo.DefaultValue.ToString() + "\")";
				}
				else
				{
					return '"' + pParameterInfo.DefaultValue.ToString() + '"';
				}
			}
			var xx = pParameterInfo.DefaultValue.ToString();

			// A Boolean's ToString gives 'True' or 'False'; both are lowercased for every target.
			if (xx == "True")
			{
				xx = "true";
			}
			else if (xx == "False")
			{
				xx = "false";
			}
			else if (pParameterInfo.ParameterType.BaseType != null && pParameterInfo.ParameterType.BaseType.FullName == "System.Enum")
			{
				if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
				{
					xx = pParameterInfo.ParameterType.FullName.Replace("+", ".") + "::" + xx;
				}
				else
				{
					xx = pParameterInfo.ParameterType.FullName.Replace("+", ".") + "." + xx;
				}
			}

			return xx;
		}
		catch
		{
			return MyCodeStrings.Null;
		}
	}

	/// <summary>
	/// AssemblyName takes precedence over ProjectName, and a failure with both empty prints
	/// nothing. Whichever field is reached is read through Length, so it must be non-null.
	/// </summary>
	internal static void WriteAssemblyResolutionFailures(List<AssemblyResolutionFailure> failures)
	{
		foreach (var failure in failures)
		{
			if (failure.AssemblyName.Length > 0)
			{
				Console.WriteLine("The " + failure.AssemblyName + " assembly could not be resolved.");
			}
			else if (failure.ProjectName.Length > 0)
			{
				Console.WriteLine("The " + failure.ProjectName + " project assembly could not be resolved.");
			}
		}
	}

	/// <summary>
	/// Copies members declared on pRefSource onto toHierarchyName, then climbs outward through
	/// containing types. Each round scans pTypes for a non-struct whose ContainingTypeName equals
	/// the current refSource and whose key TypeNameResolver matches. On a match it copies members,
	/// and it repeats with the containing type's name, namespace, initial name and usings when that
	/// containing type differs from refSource. It returns at once when the target and source names
	/// are equal.
	/// </summary>
	internal static void MergeInPartialStubTypes(String toHierarchyName, String pInitialName, string pInitialNamespace, String pRefSource, Dictionary<String, TypeDeclInHierarchInfo> pTypes, List<VariableDeclInfo> pVariables, Dictionary<String, List<VariableDeclInfo>> pVariablesByType, List<MethodDeclInfo> pMethods, Dictionary<String, List<MethodDeclInfo>> pMethodsByType)
	{
		if (toHierarchyName == pRefSource)
		{
			return;
		}
		String refSource = pRefSource;
		String currentNamespace = pInitialNamespace;
		String initialName = pInitialName;
		// Starts from the ambient usings and is replaced by each containing type's own usings as
		// the walk climbs.
		List<List<string>> usings = UsingContext.CurrentUsings;
		bool searchAgain = true;

		while (searchAgain)
		{
			searchAgain = false;
			foreach (String typeKey in pTypes.Keys)
			{
				if (pTypes[typeKey].TypeDef != TypeType.StructType && pTypes[typeKey].ContainingTypeName == refSource && TypeNameResolver.IsMatch(currentNamespace, typeKey, initialName, usings))
				{
					CopyPartialStubMembers(currentNamespace, refSource, toHierarchyName, pInitialName, pVariables, pVariablesByType, pMethods, pMethodsByType);
					if (pTypes[typeKey].ContainingType == null || pTypes[typeKey].ContainingType.ClassName == refSource)
					{
						// There is no further containing type to climb, so the walk ends with
						// searchAgain still false.
						break;
					}
					searchAgain = true;

					refSource = pTypes[typeKey].ContainingType.ClassName;
					currentNamespace = pTypes[typeKey].ContainingType.NamespaceName;
					initialName = pTypes[typeKey].ContainingType.InitialName;
					usings = pTypes[typeKey].ContainingType.Usings;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Duplicates variables and methods whose ContainingTypeName equals pRefSource
	/// (case-insensitively for VB source) and re-homes the copies on toHierarchyName.
	/// FullContainingTypeName becomes 'pInitialName.toHierarchyName', or just toHierarchyName when
	/// the initial name is empty. Copies go into the by-type dictionaries under
	/// ConversionContext.CurrentTypeKey rather than under toHierarchyName, so the current
	/// conversion context decides which entry receives them. Nothing happens unless SymbolTable
	/// knows pNamespace.
	/// </summary>
	private static void CopyPartialStubMembers(string pNamespace, string pRefSource, string toHierarchyName, string pInitialName, List<VariableDeclInfo> pVariables, Dictionary<string, List<VariableDeclInfo>> pVariablesByType, List<MethodDeclInfo> pMethods, Dictionary<string, List<MethodDeclInfo>> pMethodsByType)
	{
		if (!SymbolTable.IsKnownNamespace(pNamespace))
		{
			return;
		}
		// Matches are collected first and copied afterwards because pVariables is appended to in
		// the copy loop, and adding to a List while enumerating it throws.
		List<VariableDeclInfo> matchingVariables = new List<VariableDeclInfo>();
		foreach (VariableDeclInfo variable in pVariables)
		{
			if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
			{
				if (TangibleGlobal.EqualsIgnoreCase(variable.ContainingTypeName, pRefSource))
				{
					matchingVariables.Add(variable);
				}
			}
			else if (variable.ContainingTypeName == pRefSource)
			{
				matchingVariables.Add(variable);
			}
		}
		foreach (VariableDeclInfo variable in matchingVariables)
		{
			VariableDeclInfo copy = variable.Duplicate;
			copy.ContainingTypeName = toHierarchyName;
			copy.InitialName = pInitialName;
			if (pInitialName.Length > 0)
			{
				copy.FullContainingTypeName = pInitialName + "." + toHierarchyName;
			}
			else
			{
				copy.FullContainingTypeName = toHierarchyName;
			}
			String typeKey = ConversionContext.CurrentTypeKey;
			if (!pVariablesByType.ContainsKey(typeKey))
			{
				pVariablesByType.Add(typeKey, new List<VariableDeclInfo>());
			}
			// Both the by-type list and the flat list are guarded with Contains, so a repeated
			// merge adds no entry that already compares equal.
			if (!pVariablesByType[typeKey].Contains(copy))
			{
				pVariablesByType[typeKey].Add(copy);
			}

			if (!pVariables.Contains(copy))
			{
				pVariables.Add(copy);
			}
		}
		{
			// Second pass over the by-type dictionary. The first key equal to pNamespace or ending
			// in '.' + pNamespace is searched for IsPartialStub entries belonging to pRefSource;
			// for example, 'Utils' matches keys 'Utils' and 'App.Utils' but not 'MyUtils'. The
			// break limits the search to that one key and leaves the enumeration before any key is
			// added. These copies go into pVariablesByType only, not into pVariables.
			List<VariableDeclInfo> partialVariables = new List<VariableDeclInfo>();
			foreach (var extendTypeName in pVariablesByType.Keys)
			{
				if (extendTypeName == pNamespace || extendTypeName.EndsWith("." + pNamespace))
				{
					var variables = pVariablesByType[extendTypeName];
					foreach (VariableDeclInfo variable in variables)
					{
						if (variable.IsPartialStub)
						{
							if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
							{
								if (TangibleGlobal.EqualsIgnoreCase(variable.ContainingTypeName, pRefSource))
								{
									partialVariables.Add(variable);
								}
							}
							else if (variable.ContainingTypeName == pRefSource)
							{
								partialVariables.Add(variable);
							}
						}
					}
					break;
				}
			}
			foreach (VariableDeclInfo variable in partialVariables)
			{
				VariableDeclInfo copy = variable.Duplicate;
				copy.ContainingTypeName = toHierarchyName;
				copy.InitialName = pInitialName;
				if (pInitialName.Length > 0)
				{
					copy.FullContainingTypeName = pInitialName + "." + toHierarchyName;
				}
				else
				{
					copy.FullContainingTypeName = toHierarchyName;
				}
				String typeKey = ConversionContext.CurrentTypeKey;
				if (!pVariablesByType.ContainsKey(typeKey))
				{
					pVariablesByType.Add(typeKey, new List<VariableDeclInfo>());
				}
				if (!pVariablesByType[typeKey].Contains(copy))
				{
					pVariablesByType[typeKey].Add(copy);
				}
			}
			{
				// The same two-step copy for methods: direct matches go into both pMethodsByType
				// and pMethods, while partial-stub matches from the namespace-named key go into
				// pMethodsByType only.
				List<MethodDeclInfo> matchingMethods = new List<MethodDeclInfo>();
				foreach (MethodDeclInfo method in pMethods)
				{
					if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
					{
						if (TangibleGlobal.EqualsIgnoreCase(method.ContainingTypeName, pRefSource))
						{
							matchingMethods.Add(method);
						}
					}
					else if (method.ContainingTypeName == pRefSource)
					{
						matchingMethods.Add(method);
					}
				}
				foreach (MethodDeclInfo method in matchingMethods)
				{
					MethodDeclInfo copy = method.Duplicate;
					copy.ContainingTypeName = toHierarchyName;
					copy.InitialName = pInitialName;
					if (pInitialName.Length > 0)
					{
						copy.FullContainingTypeName = pInitialName + "." + toHierarchyName;
					}
					else
					{
						copy.FullContainingTypeName = toHierarchyName;
					}
					String typeKey = ConversionContext.CurrentTypeKey;
					if (!pMethodsByType.ContainsKey(typeKey))
					{
						pMethodsByType.Add(typeKey, new List<MethodDeclInfo>());
					}
					if (!pMethodsByType[typeKey].Contains(copy))
					{
						pMethodsByType[typeKey].Add(copy);
					}
					if (!pMethods.Contains(copy))
					{
						pMethods.Add(copy);
					}
				}
				{
					List<MethodDeclInfo> partialMethods = new List<MethodDeclInfo>();
					foreach (var extendTypeName in pMethodsByType.Keys)
					{
						if (extendTypeName == pNamespace || extendTypeName.EndsWith("." + pNamespace))
						{
							var methods = pMethodsByType[extendTypeName];
							foreach (MethodDeclInfo method in methods)
							{
								if (method.IsPartialStub)
								{
									if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
									{
										if (TangibleGlobal.EqualsIgnoreCase(method.ContainingTypeName, pRefSource))
										{
											partialMethods.Add(method);
										}
									}
									else if (method.ContainingTypeName == pRefSource)
									{
										partialMethods.Add(method);
									}
								}
							}
							break;
						}
					}
					foreach (MethodDeclInfo method in partialMethods)
					{
						MethodDeclInfo copy = method.Duplicate;
						copy.ContainingTypeName = toHierarchyName;
						copy.InitialName = pInitialName;
						if (pInitialName.Length > 0)
						{
							copy.FullContainingTypeName = pInitialName + "." + toHierarchyName;
						}
						else
						{
							copy.FullContainingTypeName = toHierarchyName;
						}
						String typeKey = ConversionContext.CurrentTypeKey;
						if (!pMethodsByType.ContainsKey(typeKey))
						{
							pMethodsByType.Add(typeKey, new List<MethodDeclInfo>());
						}
						if (!pMethodsByType[typeKey].Contains(copy))
						{
							pMethodsByType[typeKey].Add(copy);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the shared list itself, so a caller that adds to it changes it for every later
	/// caller.
	/// </summary>
	internal static List<String> VarDeclNamesToIgnoreInSearch
	{
		get
		{
			return _VarDeclNamesToIgnoreInSearch;
		}
	}

	/// <summary>
	/// Exact, case-sensitive match against a fixed set of list, dictionary, hashtable and
	/// StringBuilder names, bare or namespace-qualified. Arguments must already be stripped: 'List'
	/// is true, but 'List&lt;int&gt;' and 'list' are false. Unlike listTypeNames, this set includes
	/// ArrayList, Hashtable, StringBuilder and the non-generic IList, and has no target-language
	/// names.
	/// </summary>
	internal static bool IsArrayList(String pTypeName)
	{
		string pName = pTypeName;
		switch (pName)
		{
			case "List":
			case "System.Collections.Generic.List":
			case "IList":
			case "System.Collections.IList":
			case "System.Collections.Generic.IList":
			case "ArrayList":
			case "System.Collections.ArrayList":
			case "Dictionary":
			case "System.Collections.Generic.Dictionary":
			case "IDictionary":
			case "System.Collections.Generic.IDictionary":
			case "SortedDictionary":
			case "System.Collections.Generic.SortedDictionary":
			case "Hashtable":
			case "System.Collections.Hashtable":
			case "StringBuilder":
			case "System.Text.StringBuilder":
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// Exact match against listTypeNames as the static constructor built it. The target language in
	/// effect at that time decides whether Java or C++ container names count.
	/// </summary>
	internal static bool UnknownTypeCanBeList(string pUnresolvedName)
	{
		return listTypeNames.Contains(pUnresolvedName);
	}

	/// <summary>
	/// Returns the getter when the property is readable, otherwise the setter. Private, internal or
	/// private-protected accessors give null. A readable property with a private getter returns
	/// null even when its setter is public, because the setter is tried only when CanRead is false.
	/// </summary>
	internal static MethodInfo GetMethod(PropertyInfo ii)
	{
		if (ii.CanRead)
		{
			MethodInfo getMethod = ii.GetGetMethod(true);
			if (getMethod == null || SharedProjectHelper.IsGetOrSetMethodPrivate(getMethod))
			{
				return null;
			}
			return getMethod;
		}
		else if (ii.CanWrite)
		{
			MethodInfo setMethod = ii.GetSetMethod(true);
			if (setMethod == null || SharedProjectHelper.IsGetOrSetMethodPrivate(setMethod))
			{
				return null;
			}
			return setMethod;
		}
		return null;
	}

	internal static BindingFlags GetPublicStaticBindingFlags
	{
		get
		{
			return ((BindingFlags.Public | BindingFlags.Static));
		}
	}

	/// <summary>
	/// Includes NonPublic as well as Public, so private members are returned too. FlattenHierarchy
	/// adds inherited public and protected static members.
	/// </summary>
	internal static BindingFlags GetPublicProtectedBindingFlags
	{
		get
		{
			return (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
		}
	}

	/// <summary>
	/// Carries no Instance or Static flag, so reflection lookups that need one must combine it with
	/// those flags.
	/// </summary>
	internal static BindingFlags GetPublicNonPublicBindingFlags
	{
		get
		{
			return (BindingFlags.Public | BindingFlags.NonPublic);
		}
	}

	/// <summary>
	/// Nested types that are private, internal or private protected count as hidden. Protected and
	/// protected-internal nested types do not.
	/// </summary>
	internal static bool IsNestedPrivate(Type pType)
	{
		return (pType.IsNestedPrivate || pType.IsNestedAssembly || pType.IsNestedFamANDAssem);
	}

	/// <summary>
	/// Same visibility rule as IsNestedPrivate, applied to an accessor method.
	/// </summary>
	internal static bool IsGetOrSetMethodPrivate(MethodInfo currentGet)
	{
		return (currentGet.IsPrivate || currentGet.IsAssembly || currentGet.IsFamilyAndAssembly);
	}

	/// <summary>
	/// Same visibility rule, applied to a field.
	/// </summary>
	internal static bool IsFieldPrivate(FieldInfo field)
	{
		return (field.IsPrivate || field.IsAssembly || field.IsFamilyAndAssembly);
	}

	/// <summary>
	/// Guesses an argument expression's type from its text. It fills pTypeName, pInitCode (generic
	/// arguments such as '&lt;int&gt;' or '(Of Integer)') and pCreateArrayCode (an array suffix).
	/// It tries, in order: a creation expression, a boolean literal, string-like text, a char
	/// literal, a number literal, an array initializer, and finally symbol-table lookups plus a few
	/// LINQ call shapes. All outputs start empty, so an unrecognized expression leaves pTypeName
	/// empty.
	/// </summary>
	internal static void InferTypeFromExpression(String pArgumentCode, out String pTypeName, out String pInitCode, out String pCreateArrayCode)
	{
		pTypeName = "";
		pInitCode = "";
		pCreateArrayCode = "";

		String newKeyword;
		// The keyword choice follows the target language, while several later VB branches test the
		// source language instead.
		if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
		{
			newKeyword = "New";
		}
		else
		{
			newKeyword = "new";
		}
		pArgumentCode = pArgumentCode.TrimStart();
		// 'New With' is excluded because it starts an anonymous-type initializer rather than
		// naming a type.
		if (pArgumentCode.StartsWith(newKeyword + " ") && !pArgumentCode.StartsWith(newKeyword + " With"))
		{
			pTypeName = TangibleGlobal.GetLeadingTypeName(pArgumentCode.Substring(newKeyword.Length + 1));
			if (pTypeName.Length > 0)
			{
				// The search starts at the keyword's length, so it finds the type name after
				// 'new', and afterTypePos is the index just past that name.
				int afterTypePos = pArgumentCode.IndexOf(pTypeName, newKeyword.Length) + pTypeName.Length;
				if (afterTypePos < pArgumentCode.Length)
				{
					int nextPos = -1;

					// Generic arguments are copied verbatim, brackets included, into pInitCode. If
					// the closing bracket is not found, nextPos stays -1 and no array check
					// follows.
					if (pArgumentCode.Substring(afterTypePos).TrimStart().StartsWith("(Of "))
					{
						int pOpenPos = pArgumentCode.IndexOf("(", afterTypePos);
						int closePos = TangibleGlobal.FindClosingBracket(pArgumentCode, pOpenPos, Brackets.Round);
						if (closePos > -1)
						{
							pInitCode = pArgumentCode.Substring(pOpenPos, (closePos + 1) - pOpenPos);
							nextPos = closePos + 1;
						}
					}
					else if (pArgumentCode.Substring(afterTypePos).TrimStart().StartsWith("<"))
					{
						int pOpenPos = pArgumentCode.IndexOf("<", afterTypePos);
						int closePos = TangibleGlobal.FindClosingBracket(pArgumentCode, pOpenPos, Brackets.Angle);
						if (closePos > -1)
						{
							pInitCode = pArgumentCode.Substring(pOpenPos, (closePos + 1) - pOpenPos);
							nextPos = closePos + 1;
						}
					}
					else
					{
						nextPos = afterTypePos;
					}
					if (nextPos > -1 && nextPos < pArgumentCode.Length)
					{
						// A square-bracket group after the type marks an array creation. The
						// bracketed dimension text goes through RemoveBracketContents, and the
						// method returns at once, keeping any pInitCode found above.
						if (pArgumentCode.Substring(nextPos).TrimStart().StartsWith("["))
						{
							int openPos = pArgumentCode.IndexOf('[', nextPos);
							int closePos = TangibleGlobal.FindMatchingBracket(pArgumentCode, openPos, Brackets.Square);
							String bracketed = pArgumentCode.Substring(openPos, (closePos + 1) - openPos);
							pCreateArrayCode = TangibleGlobal.RemoveBracketContents(bracketed, "[],");
							return;
						}
						else if (MyProgramCode.CodeType == SupportedCodeType.VBCode && pArgumentCode.Substring(nextPos).TrimStart().StartsWith("("))
						{
							int openPos = pArgumentCode.IndexOf('(', nextPos);
							int closePos = TangibleGlobal.FindMatchingBracket(pArgumentCode, openPos, Brackets.Round);
							if (closePos + 1 < pArgumentCode.Length && TangibleGlobal.CharAt(pArgumentCode, closePos + 1) == '{')
							{
								String bracketed = pArgumentCode.Substring(openPos, (closePos + 1) - openPos);
								pCreateArrayCode = TangibleGlobal.RemoveBracketContents(bracketed, "(),");
								return;
							}
						}
					}
				}
			}
		}
		else if (TangibleGlobal.IsBooleanLiteral(pArgumentCode))
		{
			// Any target other than the four listed leaves pTypeName empty and falls out of the
			// method.
			if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
			{
				pTypeName = "Boolean";
				return;
			}
			else if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
			{
				pTypeName = "bool";
				return;
			}
			else if (MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode)
			{
				pTypeName = "boolean";
				return;
			}
			else if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
			{
				pTypeName = "bool";
				return;
			}
		}
		else
		{
			// String detection is textual: a literal, a member ending in .Text or .Name, or a call
			// recognized by IsStringFunctionCall. Only a C# target gets lowercase 'string'.
			if (TangibleGlobal.IsStringLiteral(pArgumentCode) || TangibleGlobal.EndsWithMember(pArgumentCode, ".Text") || TangibleGlobal.EndsWithMember(pArgumentCode, ".Name") || IsStringFunctionCall(pArgumentCode))
			{
				if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
				{
					pTypeName = "string";
				}
				else
				{
					pTypeName = "String";
				}
				return;
			}
			// VB char literals are checked when either the source or the target is VB. VB and C++
			// targets get 'Char', others 'char'.
			if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode || MyProgramCode.CodeType == SupportedCodeType.VBCode)
			{
				if (TangibleGlobal.IsVBCharLiteral(pArgumentCode))
				{
					if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode || MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
					{
						pTypeName = "Char";
						return;
					}
					else
					{
						pTypeName = "char";
						return;
					}
				}
			}
			// C++ targets get 'Char' here as well; Java and C# targets get 'char'.
			if (MyProgramCode.TargetCodeType != SupportedCodeType.VBCode && TangibleGlobal.IsCharLiteral(pArgumentCode))
			{
				if (MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
				{
					pTypeName = "Char";
					return;
				}
				else
				{
					pTypeName = "char";
					return;
				}
			}
			if (CodeUtils.IsNumberLiteral(pArgumentCode))
			{
				// When GetNumberLength exceeds GetIntegerPartLength, meaning something follows the
				// integer digits, the literal is typed as double; otherwise it is typed as an
				// integer.
				if (CodeUtils.GetNumberLength(pArgumentCode) > CodeUtils.GetIntegerPartLength(pArgumentCode))
				{
					if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
					{
						pTypeName = "Double";
						return;
					}
					else
					{
						pTypeName = "double";
						return;
					}
				}
				else
				{
					if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
					{
						pTypeName = "Integer";
						return;
					}
					else
					{
						pTypeName = "int";
						return;
					}
				}
			}
			// Array initializers: a VB '{...}' literal, or a C# 'new[]' followed by braces, with
			// spaces ignored in the prefix test. For C#, the text after the matching ']' must
			// start with '{', otherwise nothing is inferred.
			if (MyProgramCode.CodeType == SupportedCodeType.VBCode && pArgumentCode.StartsWith("{") || MyProgramCode.CodeType == SupportedCodeType.CSharpCode && pArgumentCode.Replace(" ", "").StartsWith("new["))
			{
				String initializer;
				int openPos, closePos;
				if (MyProgramCode.CodeType == SupportedCodeType.CSharpCode)
				{
					openPos = pArgumentCode.IndexOf('[');
					closePos = TangibleGlobal.FindClosingBracket(pArgumentCode, openPos, Brackets.Square);
					if (closePos == -1)
					{
						return;
					}
					initializer = pArgumentCode.Substring(closePos + 1).TrimStart();
					if (!initializer.StartsWith("{"))
					{
						return;
					}
				}
				else
				{
					initializer = pArgumentCode;
				}
				// The rank is counted from consecutive '{' characters after the first, skipping
				// whitespace. '{{1, 2}, {3, 4}}' gives rank 2 with innerPos at the second '{', so
				// the first inner row supplies the sample element.
				int innerPos = 0;
				int rank = 1;
				for (int i = 1; i < initializer.Length; i++)
				{
					if (!Char.IsWhiteSpace(initializer[i]))
					{
						if (initializer[i] != '{')
						{
							break;
						}
						innerPos = i;
						++rank;
					}
				}
				// The element type comes from a recursive call on the first element only, and
				// defaults to object/Object when unknown. An empty initializer such as '{}' infers
				// nothing. The rank suffix style follows the source language: rank 2 gives '(,)'
				// for VB source and '[,]' otherwise.
				String elements = TangibleGlobal.GetBracketedString(initializer, innerPos, Brackets.Curly).Trim();
				if (elements.Length > 0)
				{
					String[] elementList = TangibleGlobal.SplitArguments(elements, ',');
					String firstElement = elementList[0].Trim();
					String elementType;
					String elementInit;
					String elementArray;
					InferTypeFromExpression(firstElement, out elementType, out elementInit, out elementArray);
					if (elementType.Length > 0)
					{
						pTypeName = elementType;
						pInitCode = elementInit;
						pCreateArrayCode = elementArray;
					}
					else if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
					{
						pTypeName = "object";
					}
					else
					{
						pTypeName = "Object";
					}
					if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
					{
						pCreateArrayCode = pCreateArrayCode + "(" + TangibleGlobal.Repeat(rank - 1, ",") + ")";
						return;
					}
					else
					{
						pCreateArrayCode = pCreateArrayCode + "[" + TangibleGlobal.Repeat(rank - 1, ",") + "]";
						return;
					}
				}
			}
			else
			{
				// Fallback for other expressions. Member calls try query-expression typing first,
				// then general expression typing. If both fail and the text ends in a call, the
				// callee's name decides the type.
				if (CodeUtils.IsMemberCall(pArgumentCode))
				{
					SymbolTable.GetQueryExpressionType(pArgumentCode, out pTypeName, out pInitCode, out pCreateArrayCode);
				}
				if (pTypeName.Length == 0)
				{
					SymbolTable.GetExpressionType(pArgumentCode, out pTypeName, out pInitCode, out pCreateArrayCode);
				}
				if (pTypeName.Length == 0 && pArgumentCode.EndsWith(")"))
				{
					int openPos = TangibleGlobal.FindOpeningBracket(pArgumentCode, pArgumentCode.Length - 1, Brackets.Round);
					if (openPos > -1)
					{
						String callee = pArgumentCode.Substring(0, openPos).Trim();
						if (CodeUtils.IsMemberCall(callee))
						{
							if (callee.EndsWith(".ToDictionary"))
							{
								// The LINQ conversions get placeholder object arguments because
								// the element types are not known here. ToDictionary gives
								// '<object, object>' for C#, '(Of Object, Object)' for VB and
								// '<Object, Object>' otherwise.
								pTypeName = "Dictionary";
								if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
								{
									pInitCode = "<object, object>";
								}
								else if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
								{
									pInitCode = "(Of Object, Object)";
								}
								else
								{
									pInitCode = "<Object, Object>";
								}
								return;
							}
							else if (callee.EndsWith(".ToList"))
							{
								pTypeName = "List";
								if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
								{
									pInitCode = "<object>";
								}
								else if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
								{
									pInitCode = "(Of Object)";
								}
								else
								{
									pInitCode = "<Object>";
								}
								return;
							}
							else if (callee.EndsWith(".ToArray"))
							{
								// ToArray yields object elements plus an empty array suffix, '()'
								// for a VB target and '[]' otherwise.
								if (MyProgramCode.TargetCodeType == SupportedCodeType.CSharpCode)
								{
									pTypeName = "object";
								}
								else
								{
									pTypeName = "Object";
								}
								if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode)
								{
									pCreateArrayCode = "()";
									return;
								}
								else
								{
									pCreateArrayCode = "[]";
									return;
								}
							}
							else if (TangibleGlobal.EndsWithMember(callee, ".Text") || TangibleGlobal.EndsWithMember(callee, ".Name") || IsStringFunctionCall(callee) || TangibleGlobal.EqualsIgnoreCase(SymbolTable.GetLocalTypeName(callee), "String"))
							{
								// A call on a string-like callee, such as VB 'name.Text(0)', is
								// treated as indexing one character.
								if (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode || MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode)
								{
									pTypeName = "Char";
									return;
								}
								else
								{
									pTypeName = "char";
									return;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Textual test for a string-returning call: the code ends in '.F()' for some F in
	/// BuiltInFunctionCallEndsWith, or its last argument list belongs to Substring, Trim, TrimEnd
	/// or TrimStart, as in 's.Substring(1, 2)'. For VB source, a trailing '.F' without parentheses
	/// also counts, since VB allows parameterless calls without them.
	/// </summary>
	private static bool IsStringFunctionCall(string code)
	{
		if (code.EndsWith(")"))
		{
			foreach (String functionName in CodeUtils.BuiltInFunctionCallEndsWith)
			{
				if (code.EndsWith("." + functionName + "()"))
				{
					return true;
				}
			}
			int pPos = TangibleGlobal.FindOpeningBracket(code, code.Length - 1, Brackets.Round);
			if (pPos > -1)
			{
				String callee = code.Substring(0, pPos).TrimEnd();
				if (callee.EndsWith(".Substring") || callee.EndsWith(".Trim") || callee.EndsWith(".TrimEnd") || callee.EndsWith(".TrimStart"))
				{
					return true;
				}
			}
		}
		else if (MyProgramCode.CodeType == SupportedCodeType.VBCode)
		{
			foreach (String functionName in CodeUtils.BuiltInFunctionCallEndsWith)
			{
				if (code.EndsWith("." + functionName))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Finds the MethodDeclInfo that pArgumentCode names. Unqualified names, and names qualified by
	/// this, by Me (for a VB target only) or by the current type's name, are looked up only in the
	/// current type's list and never fall through to the file list. Other qualified names search
	/// pMethodsForFiles. Names match exactly for C# source and case-insensitively otherwise. For
	/// Java or C++ targets, the accessor-prefixed form of a method name also matches. The first
	/// match wins.
	/// </summary>
	internal static MethodDeclInfo ResolveSymbol(string pArgumentCode, Dictionary<string, List<MethodDeclInfo>> pMethodsForType, List<MethodDeclInfo> pMethodsForFiles)
	{
		String name;
		bool isQualified;
		String qualifier;
		TangibleGlobal.SplitQualifiedName(pArgumentCode, out name, out qualifier, out isQualified);
		if (name.Length == 0)
		{
			return null;
		}
		bool pIsCSharp = MyProgramCode.CodeType == SupportedCodeType.CSharpCode;
		bool isCurlyTarget = MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode || MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode;

		String currentTypeName = ConversionContext.CurrentTypeName;

		if (pMethodsForType != null && (!isQualified || qualifier == MyCodeStrings.ThisKeyword || (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode && qualifier == "Me") || qualifier == currentTypeName))
		{
			if (pMethodsForType.Count > 0)
			{
				String typeKey = ConversionContext.CurrentTypeKey;
				if (pMethodsForType.ContainsKey(typeKey))
				{
					var methods = pMethodsForType[typeKey];
					for (int i = 0; i < methods.Count; i++)
					{
						if (pIsCSharp && methods[i].Name == name ||
							!pIsCSharp && TangibleGlobal.EqualsIgnoreCase(methods[i].Name, name) ||
							isCurlyTarget && methods[i].IsMethod && MyCodeStrings.AccessorPrefix + methods[i].Name == name)
						{
							// When the qualifier is the current type's name, only instance members
							// are returned; static ones are skipped and the search continues.
							if (qualifier.Length > 0 && qualifier == currentTypeName)
							{
								if (methods[i].IsNonStatic)
								{
									return methods[i];
								}
							}
							else
							{
								return methods[i];
							}
						}
					}
				}
			}
			return null;
		}
		if (isQualified && pMethodsForFiles != null)
		{
			for (int i = 0; i < pMethodsForFiles.Count; i++)
			{
				if (pIsCSharp && pMethodsForFiles[i].Name == name || !pIsCSharp && TangibleGlobal.EqualsIgnoreCase(pMethodsForFiles[i].Name, name) || isCurlyTarget && pMethodsForFiles[i].IsMethod && MyCodeStrings.AccessorPrefix + pMethodsForFiles[i].Name == name)
				{
					// For file-wide matches, an instance member is accepted when the qualifier
					// itself matches its containing type. A static member, or any member for VB
					// source, is also accepted when the qualifier's local symbol type matches, as
					// for 'x.Foo' where x is declared as that type.
					if (pMethodsForFiles[i].IsNonStatic && TypeNameResolver.IsMatch(qualifier, pMethodsForFiles[i].FullContainingTypeName, ConversionContext.CurrentInitialName, UsingContext.CurrentUsings))
					{
						return pMethodsForFiles[i];
					}
					if (!pMethodsForFiles[i].IsNonStatic || MyProgramCode.CodeType == SupportedCodeType.VBCode)
					{
						String qualifierType = GetLocalSymbolTypeName(qualifier);
						if (qualifierType.Length > 0 && TypeNameResolver.IsMatch(qualifierType, pMethodsForFiles[i].FullContainingTypeName, ConversionContext.CurrentInitialName, UsingContext.CurrentUsings))
						{
							return pMethodsForFiles[i];
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Variable counterpart of ResolveSymbol with an extra first tier: unqualified names search the
	/// method's locals before the type's fields. Text ending in ')' is rejected for non-VB source,
	/// because there it is a call, whereas VB also uses parentheses for indexing.
	/// </summary>
	internal static VariableDeclInfo ResolveVariableSymbol(string pArgumentCode, List<VariableDeclInfo> pMethodVars, Dictionary<string, List<VariableDeclInfo>> pTypeVars, List<VariableDeclInfo> pFileVars)
	{
		if (pArgumentCode.EndsWith(")") && MyProgramCode.CodeType != SupportedCodeType.VBCode)
		{
			return null;
		}
		String name, qualifier;
		bool isQualified;
		TangibleGlobal.SplitQualifiedName(pArgumentCode, out name, out qualifier, out isQualified);
		if (name.Length == 0)
		{
			return null;
		}
		bool pIsCSharp = MyProgramCode.CodeType == SupportedCodeType.CSharpCode;
		// For Java targets, a one-dot expression ending in '.argvalue' is treated as one
		// unqualified name, so 'x.argvalue' is looked up as a variable named exactly 'x.argvalue'.
		if (MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode && name == "argvalue" && TangibleGlobal.CountOccurrences(pArgumentCode, ".", false) == 1)
		{
			name = qualifier + ".argvalue";
			qualifier = "";
			isQualified = false;
		}
		int i;
		if (isQualified == false && pMethodVars != null)
		{
			for (i = 0; i < pMethodVars.Count; i++)
			{
				if (pIsCSharp)
				{
					if (pMethodVars[i].Name == name)
					{
						return pMethodVars[i];
					}
				}
				else if (TangibleGlobal.EqualsIgnoreCase(pMethodVars[i].Name, name))
				{
					return pMethodVars[i];
				}
			}
		}
		String currentTypeName = ConversionContext.CurrentTypeName;
		// The type tier uses the same qualifier rules as ResolveSymbol. A qualified name matching
		// none of them skips to the file tier, and otherwise the search ends here.
		if (pTypeVars != null && (!isQualified || qualifier == MyCodeStrings.ThisKeyword || (MyProgramCode.TargetCodeType == SupportedCodeType.VBCode && qualifier == "Me") || qualifier == currentTypeName))
		{
			if (pTypeVars.Count > 0)
			{
				String typeKey = ConversionContext.CurrentTypeKey;
				if (pTypeVars.ContainsKey(typeKey))
				{
					var variables = pTypeVars[typeKey];
					for (int j = 0; j < variables.Count; j++)
					{
						if (pIsCSharp)
						{
							if (variables[j].Name == name)
							{
								if (qualifier.Length > 0 && qualifier == currentTypeName)
								{
									if (variables[j].IsNonStatic)
									{
										return variables[j];
									}
								}
								else
								{
									return variables[j];
								}
							}
						}
						else if (TangibleGlobal.EqualsIgnoreCase(variables[j].Name, name))
						{
							if (qualifier.Length > 0 && qualifier == currentTypeName)
							{
								if (variables[j].IsNonStatic)
								{
									return variables[j];
								}
							}
							else
							{
								return variables[j];
							}
						}
					}
				}
			}
			return null;
		}
		if (isQualified && pFileVars != null)
		{
			for (i = 0; i < pFileVars.Count; i++)
			{
				if (pIsCSharp && pFileVars[i].Name == name || !pIsCSharp && TangibleGlobal.EqualsIgnoreCase(pFileVars[i].Name, name))
				{
					if (pFileVars[i].IsNonStatic && TypeNameResolver.IsMatch(qualifier, pFileVars[i].FullContainingTypeName, ConversionContext.CurrentInitialName, UsingContext.CurrentUsings))
					{
						return pFileVars[i];
					}
					if (!pFileVars[i].IsNonStatic || MyProgramCode.CodeType == SupportedCodeType.VBCode)
					{
						String qualifierType = GetLocalSymbolTypeName(qualifier);
						if (qualifierType.Length > 0 && TypeNameResolver.IsMatch(qualifierType, pFileVars[i].FullContainingTypeName, ConversionContext.CurrentInitialName, UsingContext.CurrentUsings))
						{
							return pFileVars[i];
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Resolves the method through ResolveSymbol and copies the return type's three notation parts.
	/// With no match, all outputs are empty and the result is false. ReturnType is dereferenced
	/// without a null check, unlike in GetSymbolBaseTypeName.
	/// </summary>
	internal static bool TryGetMethodReturnType(string pArgumentCode, out string pResult, out string pDecorations, out string pArrayCreate, Dictionary<string, List<MethodDeclInfo>> pMethodsForType, List<MethodDeclInfo> pMethodsForFilesOrStringTypes)
	{
		MethodDeclInfo method = ResolveSymbol(pArgumentCode, pMethodsForType, pMethodsForFilesOrStringTypes);
		if (method != null)
		{
			pResult = method.ReturnType.ToNotation;
			pDecorations = method.ReturnType.Decorations;
			pArrayCreate = method.ReturnType.ArrayCreate;
			return true;
		}
		pResult = "";
		pDecorations = "";
		pArrayCreate = "";
		return false;
	}

	/// <summary>
	/// Same contract as TryGetMethodReturnType, resolving through ResolveVariableSymbol and reading
	/// TypeUse.
	/// </summary>
	internal static bool TryGetVariableType(string pArgumentCode, out string pResult, out string pDecorations, out string pArrayCreate, List<VariableDeclInfo> pVarsForMethod, Dictionary<string, List<VariableDeclInfo>> pVarsForTypeOrStringType, List<VariableDeclInfo> pVarsForFiles)
	{
		VariableDeclInfo variable = ResolveVariableSymbol(pArgumentCode, pVarsForMethod, pVarsForTypeOrStringType, pVarsForFiles);
		if (variable != null)
		{
			pResult = variable.TypeUse.ToNotation;
			pDecorations = variable.TypeUse.Decorations;
			pArrayCreate = variable.TypeUse.ArrayCreate;
			return true;
		}
		pResult = "";
		pDecorations = "";
		pArrayCreate = "";
		return false;
	}

	/// <summary>
	/// Returns the resolved method's return type, or the element type for indexed access. For Java
	/// targets a trailing indexer is stripped first and remembered in isIndexed; for other targets
	/// only a literal trailing ']' marks indexing. Arrays return their notation unchanged. For
	/// generic types the element type comes from the decorations with its own arguments stripped:
	/// if GetElementType returns 'List&lt;String&gt;', the result is 'List'.
	/// </summary>
	internal static string GetSymbolBaseTypeName(string pArgumentCode, Dictionary<string, List<MethodDeclInfo>> pMethodsForType, List<MethodDeclInfo> pMethodsForFiles)
	{
		bool isIndexed;
		if (MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode)
		{
			isIndexed = CodeUtils.RemoveIndexer(ref pArgumentCode);
		}
		else
		{
			isIndexed = false;
		}
		MethodDeclInfo ii = ResolveSymbol(pArgumentCode, pMethodsForType, pMethodsForFiles);
		if (ii != null && ii.ReturnType != null && ii.ReturnType.ToNotation.Length > 0)
		{
			if (isIndexed || pArgumentCode.EndsWith("]"))
			{
				if (ii.ReturnType.IsArray)
				{
					return ii.ReturnType.ToNotation;
				}
				else if (ii.ReturnType.IsGenericType && ii.ReturnType.Decorations.Length > 0)
				{
					String elementType = CodeUtils.GetElementType(ii.ReturnType.Decorations);
					if (elementType.Length > 0)
					{
						int pos = elementType.IndexOf('<');
						if (pos > -1)
						{
							return elementType.Substring(0, pos).Trim();
						}
						else
						{
							return elementType;
						}
					}
				}
			}
			return ii.ReturnType.ToNotation;
		}
		return "";
	}

	/// <summary>
	/// Variable counterpart of GetSymbolBaseTypeName, with the same indexing rules applied to
	/// TypeUse.
	/// </summary>
	internal static string GetVariableBaseTypeName(string pArgumentCode, List<VariableDeclInfo> pMethodVars, Dictionary<string, List<VariableDeclInfo>> pTypeVars, List<VariableDeclInfo> pFileVars)
	{
		bool isIndexed;
		if (MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode)
		{
			isIndexed = CodeUtils.RemoveIndexer(ref pArgumentCode);
		}
		else
		{
			isIndexed = false;
		}
		VariableDeclInfo ii = ResolveVariableSymbol(pArgumentCode, pMethodVars, pTypeVars, pFileVars);
		if (ii != null)
		{
			if (isIndexed || pArgumentCode.EndsWith("]"))
			{
				if (ii.TypeUse.IsArray)
				{
					return ii.TypeUse.ToNotation;
				}
				else if (ii.TypeUse.IsGenericType && ii.TypeUse.Decorations.Length > 0)
				{
					String elementType = CodeUtils.GetElementType(ii.TypeUse.Decorations);
					if (elementType.Length > 0)
					{
						int pos = elementType.IndexOf('<');
						if (pos > -1)
						{
							return elementType.Substring(0, pos).Trim();
						}
						else
						{
							return elementType;
						}
					}
				}
			}
			return ii.TypeUse.ToNotation;
		}
		return "";
	}

	/// <summary>
	/// Records a type's default-member indexers, meaning properties with index parameters, under
	/// pTypeKey, and also under pFullTypeKey when pIndexersByFullName is given. Each entry stores
	/// the name, the parameter count and whether the property type is System.Object; for example,
	/// ArrayList's Item gives true and List&lt;int&gt;'s gives false. Default members that are not
	/// properties, or properties without index parameters, are not recorded.
	/// </summary>
	internal static void AddDefaultIndexers(Type pType, string pTypeKey, string pFullTypeKey, Dictionary<string, List<IndexerInfo>> pIndexers, Dictionary<string, List<IndexerInfo>> pIndexersByFullName)
	{
		System.Reflection.MemberInfo[] defaultMembers = pType.GetDefaultMembers();
		if (defaultMembers == null || defaultMembers.Length == 0)
		{
			return;
		}
		if (defaultMembers.Length == 1)
		{
			if (defaultMembers[0].MemberType != MemberTypes.Property)
			{
				return;
			}
			PropertyInfo property = null;
			try
			{
				// GetProperty by name throws when several properties share it, such as overloaded
				// indexers, and the catch then skips the type.
				property = pType.GetProperty(defaultMembers[0].Name);
			}
			catch
			{
				return;
			}
			System.Reflection.ParameterInfo[] parameters = property.GetIndexParameters();
			if (parameters.Length > 0)
			{
				if (!pIndexers.ContainsKey(pTypeKey))
				{
					pIndexers.Add(pTypeKey, new List<IndexerInfo>());
				}
				bool returnsObject = property.PropertyType.FullName == "System.Object";
				pIndexers[pTypeKey].Add(new IndexerInfo(property.Name, parameters.Length, returnsObject));
				if (pIndexersByFullName != null)
				{
					if (!pIndexersByFullName.ContainsKey(pFullTypeKey))
					{
						pIndexersByFullName.Add(pFullTypeKey, new List<IndexerInfo>());
					}
					pIndexersByFullName[pFullTypeKey].Add(new IndexerInfo(property.Name, parameters.Length, returnsObject));
				}
			}
		}
		else
		{
			// With several default members, every property is checked against their names.
			// handledCount counts the default members accounted for, and the method returns once
			// it reaches their total; until then the inner break moves on to the next property.
			int handledCount = 0;
			foreach (PropertyInfo property in pType.GetProperties(GetPublicProtectedBindingFlags))
			{
				for (int i = 0; i < defaultMembers.Length; i++)
				{
					if (defaultMembers[i].MemberType != MemberTypes.Property)
					{
						handledCount++;
						if (handledCount != defaultMembers.Length)
						{
							break;
						}
						return;
					}
					if (defaultMembers[i].Name == property.Name)
					{
						System.Reflection.ParameterInfo[] parameters = property.GetIndexParameters();
						if (parameters.Length > 0)
						{
							if (!pIndexers.ContainsKey(pTypeKey))
							{
								pIndexers.Add(pTypeKey, new List<IndexerInfo>());
							}
							bool returnsObject = property.PropertyType.FullName == "System.Object";
							pIndexers[pTypeKey].Add(new IndexerInfo(property.Name, parameters.Length, returnsObject));
							if (pIndexersByFullName != null)
							{
								if (!pIndexersByFullName.ContainsKey(pFullTypeKey))
								{
									pIndexersByFullName.Add(pFullTypeKey, new List<IndexerInfo>());
								}
								pIndexersByFullName[pFullTypeKey].Add(new IndexerInfo(property.Name, parameters.Length, returnsObject));
							}
						}
						handledCount++;
						if (handledCount != defaultMembers.Length)
						{
							break;
						}
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// True when the qualifier's resolved type (through GetSymbolTypeName) matches pTypeName under
	/// the current initial name and usings. A qualifier that cannot be resolved gives false.
	/// </summary>
	private static bool IsSymbolAParent(string searchThru, string pTypeName)
	{
		string typeName = GetSymbolTypeName(searchThru);
		if (typeName.Length > 0 && TypeNameResolver.IsMatch(typeName, pTypeName, ConversionContext.CurrentInitialName, UsingContext.CurrentUsings))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Resolves only qualified text containing a dot against a flat member list, with no
	/// current-type tier. Name and static/instance rules follow the file tier of ResolveSymbol, but
	/// the qualifier type comes from the broader GetSymbolTypeName, and the accessor-prefix form
	/// matches any member, not just methods.
	/// </summary>
	internal static MemberDeclInfo ResolveMemberSymbol(string pArgumentCode, List<MemberDeclInfo> pMembers)
	{
		if (!pArgumentCode.Contains("."))
		{
			return null;
		}
		if (pMembers == null || pMembers.Count == 0)
		{
			return null;
		}
		String name;
		bool isQualified;
		String qualifier;
		TangibleGlobal.SplitQualifiedName(pArgumentCode, out name, out qualifier, out isQualified);
		if (!isQualified || name.Length == 0)
		{
			return null;
		}
		bool pIsCSharp = MyProgramCode.CodeType == SupportedCodeType.CSharpCode;
		bool isCurlyTarget = MyProgramCode.TargetCodeType == SupportedCodeType.JavaCode || MyProgramCode.TargetCodeType == SupportedCodeType.CPlusCode;
		for (int i = 0; i < pMembers.Count; i++)
		{
			if (pIsCSharp && pMembers[i].Name == name || !pIsCSharp && TangibleGlobal.EqualsIgnoreCase(pMembers[i].Name, name) || isCurlyTarget && MyCodeStrings.AccessorPrefix + pMembers[i].Name == name)
			{
				if (pMembers[i].IsNonStatic && TypeNameResolver.IsMatch(qualifier, pMembers[i].ContainingTypeFullName, ConversionContext.CurrentInitialName, UsingContext.CurrentUsings))
				{
					return pMembers[i];
				}
				if (!pMembers[i].IsNonStatic || MyProgramCode.CodeType == SupportedCodeType.VBCode)
				{
					if (IsSymbolAParent(qualifier, pMembers[i].ContainingTypeFullName))
					{
						return pMembers[i];
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Local declarations take precedence over members. An empty result means neither lookup knew
	/// the text.
	/// </summary>
	internal static string GetLocalSymbolTypeName(string pArgumentCode)
	{
		string typeName = SymbolTable.GetLocalTypeName(pArgumentCode);
		if (typeName.Length > 0)
		{
			return typeName;
		}
		typeName = SymbolTable.GetMemberTypeName(pArgumentCode);
		if (typeName.Length > 0)
		{
			return typeName;
		}
		return "";
	}

	/// <summary>
	/// Extends GetLocalSymbolTypeName with VSAssemblyFiles lookups for properties, then fields,
	/// then method return types, returning the first non-empty name. The order decides the result
	/// when a name exists as more than one kind.
	/// </summary>
	internal static string GetSymbolTypeName(string pArgumentCode)
	{
		string typeName = GetLocalSymbolTypeName(pArgumentCode);
		if (typeName.Length > 0)
		{
			return typeName;
		}
		typeName = MyProgramCode.VSAssemblyFiles.GetPropertyTypeName(pArgumentCode);
		if (typeName.Length > 0)
		{
			return typeName;
		}
		typeName = MyProgramCode.VSAssemblyFiles.GetFieldTypeName(pArgumentCode);
		if (typeName.Length > 0)
		{
			return typeName;
		}
		typeName = MyProgramCode.VSAssemblyFiles.GetMethodReturnTypeName(pArgumentCode);
		if (typeName.Length > 0)
		{
			return typeName;
		}
		return "";
	}

	/// <summary>
	/// Pairs a simple assembly name with its full display name. LoadUsingAssemblies compares Name
	/// when falling back from the 2010 list to the default list, and loads FullName.
	/// </summary>
	private class AssemblyReference
	{
		internal string Name;
		internal string FullName;

		internal AssemblyReference(string name, string fullName)
		{
			Name = name;
			FullName = fullName;
		}
	}
}
