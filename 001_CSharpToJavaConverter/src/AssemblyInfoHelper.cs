/*
 * Builds and caches .NET assembly information, and rewrites reflection type names and source text
 * while code is converted. The static constructor fills a cache of loaded assemblies keyed by full
 * name. The loader methods read that cache first and add what they load.
 * ExtractFrameworkAssemblies fills a set of lower-cased framework short names that
 * IsFrameworkAssembly reads, so the extraction has to run before that check gives useful answers
 * for "System." names. The remaining methods turn backtick, plus-sign and bracket type names into
 * angle-bracket forms, write generated type files, format parameter defaults, and rewrite
 * Marshal.SizeOf, nameof and interpolated strings for the current language settings.
 */
using System;
using System.Collections.Generic;

using System.Linq;
#pragma warning disable 109


internal static class AssemblyInfoHelper
{

		internal const string ExtractionCaption = "Extracting .NET Framework Type Information...";
		internal const string ExtractionMessage = "Please wait for the extraction of .NET framework type information";
		/// <summary>
		/// Key under which LastResolutionFolder stores its per-user value.
		/// </summary>
		private const string LastResolutionFolderKey = "Last Assembly Resolution Folder";
		/// <summary>
		/// Key under which BypassResolutionDialogs stores its option value as lower-case "true" or
		/// "false".
		/// </summary>
		private const string BypassResolutionDialogsKey = "Bypass assembly resolution dialogs";

		/// <summary>
		/// Set in the finally block of ExtractFrameworkAssemblies, so it becomes true even when
		/// extraction throws partway through and the lists are only partly filled.
		/// </summary>
		internal static bool ExtractionCompleted = false;
		internal static readonly HashSet<string> CloneMethodNames = new HashSet<string>(new []
		{
			"Clone",
			"GetObject",
			"MemberwiseClone"
		});

		/// <summary>
		/// When no folder has been stored yet, the getter returns the empty string passed as the
		/// default.
		/// </summary>
		internal static string LastResolutionFolder
		{
			get
			{
				return TorbeLio.GetUserValue(LastResolutionFolderKey, "");
			}
			set
			{
				TorbeLio.SetUserValue(LastResolutionFolderKey, value);
			}
		}

		/// <summary>
		/// True only when the search helper returns -1 for the "&lt;VisualStudioProject" marker
		/// starting at offset 0, meaning the marker is absent from the given text.
		/// </summary>
		internal static bool LacksVisualStudioProjectTag(string fileContents)
		{
			return _g1378._g1413(fileContents, "<VisualStudioProject", 0, true, false) == -1;
		}

		/// <summary>
		/// Two separate passes: _g1603 runs on every entry before _g1604 runs on any entry, so the
		/// second step can rely on the first having finished for the whole list. A null or empty
		/// list is left untouched.
		/// </summary>
		internal static void PrepareAssemblies(List<_g1593> assemblies)
		{
			if (assemblies != null && assemblies.Count > 0)
			{
				foreach (_g1593 assemblyInfo in assemblies)
				{
					assemblyInfo._g1603();
				}

				foreach (_g1593 assemblyInfo in assemblies)
				{
					assemblyInfo._g1604();
				}
			}
		}

		/// <summary>
		/// Keys are whatever string an assembly was registered under. The static constructor and
		/// LoadFrameworkAssembly use full names, while LoadAssembly uses the requested text, which
		/// may be a short name or a path, so one assembly can sit under several keys.
		/// </summary>
		private static Dictionary<string, System.Reflection.Assembly> LoadedAssemblies = new Dictionary<string, System.Reflection.Assembly>();
		/// <summary>
		/// Lower-cased short names, filled only at the end of ExtractFrameworkAssemblies. Until
		/// then it is empty, and IsFrameworkAssembly returns false for every "System." name.
		/// </summary>
		private static HashSet<string> FrameworkAssemblyNames = new HashSet<string>();

		/// <summary>
		/// Takes a snapshot of the app domain at type initialization. Assemblies loaded afterwards
		/// reach the cache only through the loader methods below.
		/// </summary>
		static AssemblyInfoHelper()
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				LoadedAssemblies.Add(assembly.FullName, assembly);
			}
		}

		/// <summary>
		/// Registers each non-excluded loaded assembly in both lists. Then it appends a fixed
		/// catalogue of framework assemblies to allAssemblies only, and finally records the
		/// lower-cased short name of every entry in FrameworkAssemblyNames.
		/// </summary>
		internal static void ExtractFrameworkAssemblies(List<_g1593> allAssemblies, List<_g1593> loadedAssemblies)
		{
			try
			{
				// Records which of these four assemblies are already loaded, so the fixed
				// catalogue below skips them instead of listing them twice.
				bool core = false, deployment = false, configuration = false, xml = false;
				foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (IsExcludedAssembly(assembly.FullName))
					{
						continue;
					}

					// The other three tests use StartsWith with a trailing comma, so "System.Xml,"
					// matches "System.Xml, Version=…" but not "System.Xml.Linq, Version=…".
					if (_g1368._g1372(assembly.FullName, "System.Core,"))
					{
						core = true;
					}
					else if (assembly.FullName.StartsWith("System.Deployment,"))
					{
						deployment = true;
					}
					else if (assembly.FullName.StartsWith("System.Configuration,"))
					{
						configuration = true;
					}
					else if (assembly.FullName.StartsWith("System.Xml,"))
					{
						xml = true;
					}

					// Loaded assemblies go into both lists; the catalogue entries added further
					// down go only into allAssemblies.
					_g1593 assemblyInfo = new _g1593(assembly.GetName().Name, assembly.FullName);
					allAssemblies.Add(assemblyInfo);
					loadedAssemblies.Add(assemblyInfo);

					// Only these loaded entries receive the live Assembly object; catalogue
					// entries carry just a short name and a full name.
					assemblyInfo._g1599(assembly);
				}

				string vs2010FrameworkVersion;
				string vs2012FrameworkVersion;
				string vs2013FrameworkVersion;
				if (_g22._g37)
				{
					vs2010FrameworkVersion = "4.0.0.0";
					vs2012FrameworkVersion = "4.0.0.0";
					vs2013FrameworkVersion = "4.0.0.0";
				}
				else
				{
					vs2010FrameworkVersion = "2.0.0.0";
					vs2012FrameworkVersion = "3.5.0.0";
					vs2013FrameworkVersion = "3.0.0.0";
				}

				// Added only when no loaded assembly matched the "System.Deployment," prefix
				// above; configuration and xml work the same way.
				if (!deployment)
				{
					allAssemblies.Add(new _g1593("System.Deployment", "System.Deployment, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				}
				if (!configuration)
				{
					allAssemblies.Add(new _g1593("System.Configuration", "System.Configuration, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				}
				if (!xml)
				{
					allAssemblies.Add(new _g1593("System.Xml", "System.Xml, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				}
				// From here on, entries are added whether or not the same assembly was loaded, so
				// allAssemblies can hold two entries for one name. The name set built at the end
				// stores that name once.
				allAssemblies.Add(new _g1593("System.Configuration.Install", "System.Configuration.Install, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Data", "System.Data, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.SqlXml", "System.Data.SqlXml, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Design", "System.Design, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.DirectoryServices", "System.DirectoryServices, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.DirectoryServices.Protocols", "System.DirectoryServices.Protocols, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Drawing.Design", "System.Drawing.Design, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.EnterpriseServices", "System.EnterpriseServices, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Management", "System.Management, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Messaging", "System.Messaging, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Runtime.Remoting", "System.Runtime.Remoting, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Runtime.Serialization.Formatters.Soap", "System.Runtime.Serialization.Formatters.Soap, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Security", "System.Security, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.ServiceProcess", "System.ServiceProcess, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Transactions", "System.Transactions, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Web", "System.Web, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Web.Mobile", "System.Web.Mobile, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Web.RegularExpressions", "System.Web.RegularExpressions, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Web.Services", "System.Web.Services, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));

				allAssemblies.Add(new _g1593("System.AddIn", "System.AddIn, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.AddIn.Contract", "System.AddIn.Contract, Version=" + vs2010FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.ComponentModel.DataAnnotations", "System.ComponentModel.DataAnnotations, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				// System.Core is the fourth conditional entry, skipped when the helper check on
				// "System.Core," matched a loaded assembly.
				if (!core)
				{
					allAssemblies.Add(new _g1593("System.Core", "System.Core, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				}
				allAssemblies.Add(new _g1593("System.Data.DataSetExtensions", "System.Data.DataSetExtensions, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.Entity", "System.Data.Entity, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.Entity.Design", "System.Data.Entity.Design, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.Linq", "System.Data.Linq, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.OracleClient", "System.Data.OracleClient, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.Services", "System.Data.Services, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.Services.Client", "System.Data.Services.Client, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Data.Services.Design", "System.Data.Services.Design, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.DirectoryServices.AccountManagement", "System.DirectoryServices.AccountManagement, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.IdentityModel", "System.IdentityModel, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.IdentityModel.Selectors", "System.IdentityModel.Selectors, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.IO.Log", "System.IO.Log, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Management.Instrumentation", "System.Management.Instrumentation, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Net", "System.Net, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
				allAssemblies.Add(new _g1593("System.Runtime.Serialization", "System.Runtime.Serialization, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.ServiceModel", "System.ServiceModel, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.ServiceModel.Web", "System.ServiceModel.Web, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Web.Abstractions", "System.Web.Abstractions, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Web.Entity", "System.Web.Entity, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Web.Entity.Design", "System.Web.Entity.Design, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("System.Web.Extensions", "System.Web.Extensions, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Web.Extensions.Design", "System.Web.Extensions.Design, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Web.Routing", "System.Web.Routing, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Workflow.Activities", "System.Workflow.Activities, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Workflow.ComponentModel", "System.Workflow.ComponentModel, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Workflow.Runtime", "System.Workflow.Runtime, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.WorkflowServices", "System.WorkflowServices, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Xml.Linq", "System.Xml.Linq, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				allAssemblies.Add(new _g1593("WindowsBase", "WindowsBase, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("PresentationCore", "PresentationCore, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("PresentationFramework", "PresentationFramework, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Printing", "System.Printing, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Speech", "System.Speech, Version=" + vs2013FrameworkVersion + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
				allAssemblies.Add(new _g1593("System.Windows.Presentation", "System.Windows.Presentation, Version=" + vs2012FrameworkVersion + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));

				if (_g22._g37)
				{
					allAssemblies.Add(new _g1593("System.Activities", "System.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Activities.Core.Presentation", "System.Activities.Core.Presentation, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Activities.DurableInstancing", "System.Activities.DurableInstancing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Activities.Presentation", "System.Activities.Presentation, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.ComponentModel.Composition", "System.ComponentModel.Composition, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.Device", "System.Device, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.IO.Compression", "System.IO.Compression, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.IO.Compression.FileSystem", "System.IO.Compression.FileSystem, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.Net.Http", "System.Net.Http, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
					allAssemblies.Add(new _g1593("System.Net.Http.WebRequest", "System.Net.Http.WebRequest, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
					allAssemblies.Add(new _g1593("System.Numerics", "System.Numerics, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.Reflection.Context", "System.Reflection.Context, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.Runtime.Caching", "System.Runtime.Caching, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
					allAssemblies.Add(new _g1593("System.Runtime.DurableInstancing", "System.Runtime.DurableInstancing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.ServiceModel.Activation", "System.ServiceModel.Activation, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.ServiceModel.Activities", "System.ServiceModel.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.ServiceModel.Channels", "System.ServiceModel.Channels, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.ServiceModel.Discovery", "System.ServiceModel.Discovery, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.ServiceModel.Routing", "System.ServiceModel.Routing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Web.ApplicationServices", "System.Web.ApplicationServices, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Web.DataVisualization", "System.Web.DataVisualization, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Windows.Forms.DataVisualization", "System.Windows.Forms.DataVisualization, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
					allAssemblies.Add(new _g1593("System.Windows.Input.Manipulations", "System.Windows.Input.Manipulations, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
					allAssemblies.Add(new _g1593("System.Xaml", "System.Xaml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
				}

				// Takes names from both loaded and catalogue entries and lower-cases them, so
				// IsFrameworkAssembly can compare a lower-cased short name case-insensitively. A
				// name that appears twice is stored once.
				foreach (_g1593 assemblyInfo in allAssemblies)
				{
					if (!FrameworkAssemblyNames.Contains(assemblyInfo._g1601.ToLower()))
					{
						FrameworkAssemblyNames.Add(assemblyInfo._g1601.ToLower());
					}
				}
			}
			finally
			{
				// Runs whether or not the loop above threw, so ExtractionCompleted cannot stay
				// false after a failure.
				ExtractionCompleted = true;
			}
		}

		/// <summary>
		/// ObjectMembers hands out this same instance, so any change a caller makes is seen by
		/// every other caller.
		/// </summary>
		private static readonly HashSet<string> ObjectMemberNames = new HashSet<string>(new []
		{
			"GetType",
			"GetHashCode",
			"ToString",
			"ReferenceEquals",
			"Equals",
			"MemberwiseClone"
		});

		/// <summary>
		/// Membership is an exact, case-sensitive match on full type names without generic
		/// arguments.
		/// </summary>
		private static readonly HashSet<string> XmlCollectionTypeNames = new HashSet<string>(new []
		{
			"System.Xml.XmlAttributeCollection",
			"System.Xml.XmlNodeList",
			"System.Security.Cryptography.Xml.ReferenceList",
			"System.Security.Cryptography.Xml.EncryptionPropertyCollection"
		});

		/// <summary>
		/// Excluded when the helper check on any of the four fixed texts matches, the fourth being
		/// this program's own product name from Windows Forms, or when the full name contains
		/// "CSharp" anywhere, case-sensitively.
		/// </summary>
		internal static bool IsExcludedAssembly(string fullName)
		{
			return _g1368._g1372(fullName, "Microsoft.VisualStudio") || _g1368._g1372(fullName, "vshost") || _g1368._g1372(fullName, "Microsoft.Build") || _g1368._g1372(fullName, System.Windows.Forms.Application.ProductName) || fullName.Contains("CSharp");
		}

		/// <summary>
		/// Lookup only: it never loads anything and returns null instead of throwing when the exact
		/// key is missing.
		/// </summary>
		internal static System.Reflection.Assembly GetCachedAssembly(string fullName)
		{
			if (LoadedAssemblies.ContainsKey(fullName))
			{
				return LoadedAssemblies[fullName];
			}

			return null;
		}

		/// <summary>
		/// Tries Assembly.Load with the given name and ignores any failure. If that fails and a
		/// framework folder is configured, it retries from a DLL in that folder. Results are cached
		/// under their FullName, so a later call with a short name only hits the cache if that
		/// short name happens to be a key.
		/// </summary>
		internal static System.Reflection.Assembly LoadFrameworkAssembly(string assemblyName)
		{
			// An empty name returns null without touching the cache; Length means a null name
			// throws here.
			if (assemblyName.Length == 0)
			{
				return null;
			}

			if (LoadedAssemblies.ContainsKey(assemblyName))
			{
				return LoadedAssemblies[assemblyName];
			}

			System.Reflection.Assembly result = null;

			try
			{
				result = System.Reflection.Assembly.Load(assemblyName);
			}
			catch (Exception)
			{
			}

			// The (object) cast makes the null test a plain reference comparison instead of going
			// through the Assembly equality operator.
			if ((object) result == null && _g22.Copyright_LorriVik_g35.Length > 0)
			{
				// Try to load the framework assembly from the configured framework folder.

				int commaIndex = _g1368._g1376(assemblyName, ',');
				string assemblyShortName;
				if (commaIndex > - 1)
				{
					assemblyShortName = assemblyName.Substring(0, commaIndex).Trim();
				}
				else
				{
					assemblyShortName = assemblyName;
				}

				string path = _g22.Copyright_LorriVik_g35 + assemblyShortName + ".dll";
				if (System.IO.File.Exists(path))
				{
					try
					{
						// GetAssemblyName reads the identity from the file without loading it. The
						// load then goes through normal binding by that full name, not from the
						// file path.
						var name = System.Reflection.AssemblyName.GetAssemblyName(path);
						if (name != null)
						{
							result = System.Reflection.Assembly.Load(name.FullName);
						}
					}
					catch (Exception)
					{
					}

					// Second fallback inside the folder branch: if the full-name load failed or
					// threw, it tries a partial-name load of the short name. Any exception here is
					// ignored as well.
					try
					{
						if ((object) result == null)
						{
							result = System.Reflection.Assembly.LoadWithPartialName(assemblyShortName);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			// Stores the result under its own FullName, and only when that key is not already
			// present, so Dictionary.Add cannot throw on a duplicate.
			if ((object) result != null && !LoadedAssemblies.ContainsKey(result.FullName))
			{
				LoadedAssemblies.Add(result.FullName, result);
			}

			return result;
		}

		/// <summary>
		/// Picks a strategy from the form of the text: full display name, file path, "System."
		/// short name, or any other short name. Exceptions that escape a strategy are reported
		/// unless dialogs are bypassed, and a non-null result is cached under the exact requested
		/// text.
		/// </summary>
		internal static System.Reflection.Assembly LoadAssembly(string assemblyName)
		{
			if (assemblyName.Length == 0)
			{
				return null;
			}

			if (LoadedAssemblies.ContainsKey(assemblyName))
			{
				return LoadedAssemblies[assemblyName];
			}

			System.Reflection.Assembly result = null;

			try
			{
				// NOTE: If assembly is not found, Assembly.Load will throw an exception.
				// Sometimes loading with the FullName doesn't work so instead try loading with the ShortName.

				if (IsFullAssemblyName(assemblyName))
				{
					try
					{
						result = System.Reflection.Assembly.Load(assemblyName);
					}
					catch
					{
					}

					if ((object) result == null)
					{
						int index = _g1368._g1376(assemblyName, ',');
						if (index > -1)
						{
							string shortName = assemblyName.Substring(0, index).Trim();

							result = System.Reflection.Assembly.LoadWithPartialName(shortName);
						}
					}
				}
				else if (assemblyName.Contains("\\") || assemblyName.Contains("/"))
				{
					// Anything with a slash or backslash is treated as a path. A missing file
					// leaves the result null without any message.
					if (System.IO.File.Exists(assemblyName))
					{
						result = System.Reflection.Assembly.LoadFrom(assemblyName);
					}
				}
				else if (_g1368._g1372(assemblyName, "System."))
				{
					// "System." short names are loaded only from the configured framework folder,
					// via the file's full name. With no folder configured, or no such file, the
					// result stays null and no partial-name load is tried.
					if (_g22.Copyright_LorriVik_g35.Length > 0)
					{
						// Try to load the framework assembly from the configured framework folder.

						string path = _g22.Copyright_LorriVik_g35 + assemblyName + ".dll";
						if (System.IO.File.Exists(path))
						{
							try
							{
								var name = System.Reflection.AssemblyName.GetAssemblyName(path);
								if (name != null)
								{
									result = System.Reflection.Assembly.Load(name.FullName);
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
				else
				{
					// Any other plain name goes straight to a partial-name load.
					result = System.Reflection.Assembly.LoadWithPartialName(assemblyName);
				}
			}
			catch (Exception ex)
			{
				// Only failures that escape a branch get here; the inner catch blocks above have
				// already absorbed errors from the exact Load and from the folder lookup.
				if (!BypassResolutionDialogs)
				{
					_g22._g31("Assembly loading failed for " + assemblyName + " with exception: " + ex.Message);
				}
			}

			// Cached under the requested text rather than result.FullName, so a repeated call with
			// the same path or short name returns at once from the cache.
			if ((object) result != null && !LoadedAssemblies.ContainsKey(assemblyName))
			{
				LoadedAssemblies.Add(assemblyName, result);
			}

			return result;
		}

		internal static bool IsFrameworkAssembly(string assemblyName)
		{
			if (_g1368._g1372(assemblyName.ToUpper(), "SYSTEM."))
			{
				string shortName;
				int index = _g1368._g1376(assemblyName, ',');
				if (index > -1)
				{
					shortName = assemblyName.Substring(0, index).Trim().ToLower();
				}
				else
				{
					shortName = assemblyName.ToLower();
				}

				if (FrameworkAssemblyNames.Contains(shortName))
				{
					return true;
				}

				return false;
			}
			else if (_g1368._g1372(assemblyName.ToUpper(), "MICROSOFT.VISUALBASIC") || _g1368._g1372(assemblyName.ToUpper(), "MICROSOFT.CSHARP"))
			{
				return true;
			}
			else if (assemblyName.Contains(",")) // full version
			{
				// "System, Version=…" lands here, because "SYSTEM," lacks the dot the first branch
				// needs. MSCORLIB and SYSTEM are compared upper-cased, but the three WPF names are
				// case-sensitive.
				if (_g1368._g1372(assemblyName.ToUpper(), "MSCORLIB,") || _g1368._g1372(assemblyName.ToUpper(), "SYSTEM,") || _g1368._g1372(assemblyName, "WindowsBase,") || _g1368._g1372(assemblyName, "PresentationCore,") || _g1368._g1372(assemblyName, "PresentationFramework,"))
				{
					return true;
				}

				return false;
			}
			else // short name
			{
				// Short names must match exactly: mscorlib and System in any case, the other three
				// in the case shown.
				if (assemblyName.ToUpper() == "MSCORLIB" || assemblyName.ToUpper() == "SYSTEM" || assemblyName == "WindowsBase" || assemblyName == "PresentationCore" || assemblyName == "PresentationFramework")
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns whatever _g62 on the shared _g119 object reports for this name and flag.
		/// </summary>
		internal static bool ResolveAssembly(string assemblyName, bool resolveFlag)
		{
			if (_g119.Copyright_LorriVik_g120._g62(assemblyName, resolveFlag))
			{
				return true;
			}

			return false;
		}

		internal static void ResolveAssemblyFile(string path, string assemblyName, List<SystemReferenceItem> unresolvedAssemblies, out bool fileExists, bool resolveFlag)
		{
			// When the file is missing, fileExists is false, nothing is resolved and the list is
			// left unchanged. When the file exists but _g62 rejects the path, an item holding the
			// caller's assemblyName, not the path, is appended to unresolvedAssemblies.
			if (System.IO.File.Exists(path))
			{
				fileExists = true;
				if (!_g119.Copyright_LorriVik_g120._g62(path, resolveFlag))
				{
					SystemReferenceItem unresolvedAssembly = new SystemReferenceItem();
					unresolvedAssembly._g1319 = assemblyName;
					unresolvedAssemblies.Add(unresolvedAssembly);
				}
			}
			else
			{
				fileExists = false;
			}
		}

		/// <summary>
		/// Case-sensitive substring tests only: any text containing all three words, in any order
		/// and anywhere, counts as a full name.
		/// </summary>
		internal static bool IsFullAssemblyName(string assemblyName)
		{
			return assemblyName.Contains("Version") && assemblyName.Contains("Culture") && assemblyName.Contains("PublicKeyToken");
		}

		/// <summary>
		/// Cuts the name at the first backtick and turns '+' into '.'.
		/// "System.Collections.Generic.List`1[System.Int32]" gives
		/// "System.Collections.Generic.List". If a '+' or '.' follows the backtick, whether before
		/// the '[' or with no '[' at all, the arity belongs to an enclosing type and "" is
		/// returned; for example "Outer`1+Inner" gives "". Null gives "".
		/// </summary>
		internal static string GetNonGenericName(string typeName)
		{
			try
			{
				if (typeName == null)
				{
					return "";
				}

				int idx = _g1368._g1376(typeName, '`');
				if (idx > -1)
				{
					int idx2 = _g1368._g1376(typeName, '[', idx);
					if (idx2 > -1)
					{
						string genericParameterCountString = typeName.Substring(idx + 1, idx2 - idx - 1);
						if (_g1368._g1376(genericParameterCountString, '+') > -1 || _g1368._g1376(genericParameterCountString, '.') > -1)
						{
							return "";
						}
					}
					else if (_g1368._g1376(typeName.Substring(idx), '+') > -1 || _g1368._g1376(typeName.Substring(idx), '.') > -1)
					{
						return "";
					}

					return typeName.Substring(0, idx).TrimEnd().Replace('+', '.');
				}
				else
				{
					return typeName.Replace('+', '.');
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// All three outputs start empty, so callers get "", "" and 0 when nothing applies. Without
		/// '[', baseName is the name with '+' turned into '.'. With '[' but no backtick, baseName
		/// is the name unchanged, plus signs included.
		/// </summary>
		private static void SplitGenericTypeName(string fullTypeName, out string baseName, out string genericArguments, out int genericArgumentCount)
		{
			baseName = "";
			genericArguments = "";
			genericArgumentCount = 0;

			try
			{
				int index = _g1368._g1376(fullTypeName, '[');
				if (index > -1)
				{
					int idx = _g1368._g1376(fullTypeName, '`');
					if (idx > -1)
					{
						// For "System.Collections.Generic.Dictionary`2[[System.String,
						// mscorlib],[System.Int32, mscorlib]]", baseName becomes
						// "System.Collections.Generic.Dictionary". BuildGenericTypeName returns
						// "System.Collections.Generic.Dictionary<System.String, System.Int32>"
						// with a count of 2, and genericArguments takes the text from '<' on.
						baseName = fullTypeName.Substring(0, idx).TrimEnd();
						string fullName = BuildGenericTypeName(fullTypeName, out genericArgumentCount);
						int idx2 = _g1368._g1376(fullName, '<');
						if (idx2 > -1)
						{
							genericArguments = fullName.Substring(idx2);
						}
					}
					else
					{
						baseName = fullTypeName;
					}
				}
				else
				{
					baseName = fullTypeName.Replace('+', '.');
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Recursively rewrites a reflection name into angle-bracket form. The head before the
		/// first '[' gives the base name and arity. The first bracket group supplies the arguments,
		/// and each argument drops its assembly qualification before recursing. A name without '['
		/// is returned with '+' turned into '.'.
		/// </summary>
		private static string BuildGenericTypeName(string fullTypeName, out int genericArgumentCount)
		{
			string result = "";
			genericArgumentCount = 0;

			int index = _g1368._g1376(fullTypeName, '[');
			if (index > -1)
			{
				result = fullTypeName.Substring(0, index).TrimEnd().Replace('+', '.');

				int idx = _g1368._g1376(result, '`');
				if (idx > -1)
				{
					// The arity is the text after the backtick up to the first '.', so
					// "List`1.Enumerator", which came from "List`1+Enumerator", still yields 1.
					// Convert.ToInt32 throws on any non-numeric text.
					string idxString = result.Substring(idx + 1);
					int idx2 = _g1368._g1376(idxString, '.');
					if (idx2 > -1)
					{
						genericArgumentCount = Convert.ToInt32(idxString.Substring(0, idx2));
					}
					else
					{
						genericArgumentCount = Convert.ToInt32(idxString);
					}

					result = result.Substring(0, idx).TrimEnd();
					result += '<';

					// The argument list is the first square-bracket group that starts at the '['
					// found above, as returned by the bracket helper.
					string genericTypeArgument = Copyright_LorriVik_g125._g126(fullTypeName, index, _g124.Square).Trim();
					string[] genericTypeArgumentArray = _g1378._g1411(genericTypeArgument, ',');

					for (int i = 0; i < genericTypeArgumentArray.Length; i++)
					{
						if (i > 0)
						{
							result += ", ";
						}

						string typeName = genericTypeArgumentArray[i].Trim();
						string innerTypeName;
						// Assembly-qualified arguments arrive wrapped as "[Type, Assembly, …]".
						// The wrapper is removed first, and only the part before the first comma
						// is kept for recursion, so assembly details never reach the output.
						if (typeName[0] == '[')
						{
							innerTypeName = Copyright_LorriVik_g125._g126(typeName, 0, _g124.Square).Trim();
						}
						else
						{
							innerTypeName = typeName;
						}
						string[] typeNameArray = _g1378._g1411(innerTypeName, ',');

						int param;
						// The recursion's own arity is thrown away; only the outer type's count is
						// returned to the caller.
						string baseName = BuildGenericTypeName(typeNameArray[0].Trim(), out param);

						result += baseName;
					}

					result += '>';
				}
			}
			else
			{
				return fullTypeName.Replace('+', '.');
			}

			return result;
		}

		/// <summary>
		/// Only for interfaces whose name passes the _g1368 check with '_'. The short name loses
		/// its first character, and the full name is rebuilt as the text before the dot position
		/// from _g1377, then a dot, then that short name. If there is no such dot, the stripped
		/// full name is "". In every other case both outputs are "" and the method returns false.
		/// </summary>
		internal static bool TryStripInterfacePrefix(Type type, string typeName, string fullTypeName, out string strippedName, out string strippedFullName)
		{
			if (type.IsInterface && _g1368.Copyright_LorriVik_g1370(typeName, '_'))
			{
				// Strip underscore that is added to name.
				strippedName = typeName.Substring(1);

				int index = _g1368._g1377(fullTypeName, '.');
				if (index > -1)
				{
					strippedFullName = fullTypeName.Substring(0, index) + "." + strippedName;
				}
				else
				{
					strippedFullName = "";
				}
				return true;
			}

			strippedName = "";
			strippedFullName = "";
			return false;
		}

		internal static void GetTypeNameParts(Type type, out string typeName, out string genericArguments, out string arraySuffix)
		{
			// These two outputs start empty, so a type without generic arguments or array brackets
			// leaves them as "".
			genericArguments = "";
			arraySuffix = "";

			if (type.IsGenericType)
			{
				string fullName;
				int genericArgumentCount;
				if (type.FullName != null)
				{
					// FullName can be null for some generic types, which is why ToString is used
					// as the source in that case.
					SplitGenericTypeName(type.FullName, out fullName, out genericArguments, out genericArgumentCount);
				}
				else
				{
					SplitGenericTypeName(type.ToString(), out fullName, out genericArguments, out genericArgumentCount);
				}

				if (genericArgumentCount > 0 && genericArguments.Length > 0 && type.ContainsGenericParameters)
				{
					// Because the full generic type name might have messed-up generic type arguments, if the type 
					// contains generic parameters, i.e. T, then use the generic type arguments of the type, if available.

					Type[] genericTypeArgs = type.GetGenericArguments();

					if (genericTypeArgs != null && genericTypeArgs.Length > 0)
					{
						string temp = _g739._g756(genericArguments);
						string[] genericParamsFromFullName = _g1378._g1411(temp, ','); // Get the generic parameters from the full type name arg.

						// The rebuild happens only when the argument count parsed from the name
						// matches reflection's count. Each slot keeps the name text, and a
						// trailing bracket group from reflection's argument is appended unless the
						// _g1399 test on "[]," holds for it.
						if (genericParamsFromFullName.Length == genericTypeArgs.Length)
						{
							string newArgs = "<";
							for (int i = 0; i < genericParamsFromFullName.Length; i++) // This will replace any generic parameters (T).
							{
								string genericType = genericParamsFromFullName[i];
								if (i > 0)
								{
									newArgs += ", ";
								}

								string typeArg = genericTypeArgs[i].ToString();
						
								if (_g1368._g1371(typeArg, ']'))
								{
									int bracket1 = Copyright_LorriVik_g125._g132(typeArg, typeArg.Length - 1, _g124.Square);
									if (bracket1 > -1)
									{
										string temp2 = typeArg.Substring(bracket1);
										if (!_g1378._g1399(temp2, "[],"))
										{
											genericType += temp2;
										}
									}
								}

								newArgs += genericType;
							}
							newArgs += ">";

							genericArguments = newArgs;
						}
					}
				}

				// The base name loses its arity through GetNonGenericName. A trailing '&', which
				// reflection uses for by-ref types, is trimmed.
				typeName = GetNonGenericName(fullName).TrimEnd('&');
			}
			else
			{
				// Non-generic path: nested '+' becomes '.' and the by-ref '&' is dropped before
				// the array check.
				string result = type.ToString().Replace('+', '.').TrimEnd('&');

				// A name ending in ']' is split at the position _g131 returns for that last
				// bracket: everything from there becomes arraySuffix, and the part before it is
				// cleaned as a type name. The indexer assumes the name is not empty.
				if (result[result.Length - 1] == ']')
				{
					int bracket1 = Copyright_LorriVik_g125._g131(result, result.Length - 1, _g124.Square);
					if (bracket1 > -1)
					{
						arraySuffix = result.Substring(bracket1);

						string temp = result.Substring(0, bracket1).TrimEnd();
						if (type.IsGenericType)
						{
							typeName = temp;
							return;
						}
						else
						{
							// The element part goes through SplitGenericTypeName and
							// GetNonGenericName, so any backtick arity in the element name is
							// removed from typeName.
							string fullName = result;
							int genericArgumentCount;
							SplitGenericTypeName(temp, out fullName, out genericArguments, out genericArgumentCount);
							typeName = GetNonGenericName(fullName);
							return;
						}
					}
					else
					{
						typeName = result;
					}
				}
				else
				{
					typeName = result;
				}
			}
		}

		internal static bool StartsWithHighCharacter(string typeName)
		{
			// 122 is the code of 'z', so this is true for a leading '{', '|', '}' or '~' and for
			// any character beyond ASCII. An empty name gives false.
			if (typeName.Length > 0 && Convert.ToInt32(typeName[0]) > 122)
			{
				return true;
			}

			return false;
		}

		internal static void RemovePartialKeyword(ref string code, string currentTypeName)
		{
			// Removes every "partial " through the _g1378 replace helper with an empty
			// replacement. The last flag is true for every language except VB.
			_g1378._g1407(ref code, "partial ", "", false, false, Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 != CodeLanguage.VBCode);
		}

		/// <summary>
		/// For each entry it assembles header comments, namespace openings, using lines, the type
		/// header, base list, attributes and closings into one text. It writes that text under a
		/// file name not already in writtenFileNames and then records the name. The namespace stack
		/// of each entry is popped empty here.
		/// </summary>
		internal static void WriteTypeFiles(Dictionary<string, EmptyConstructorInfo> typeFiles, List<string> writtenFileNames)
		{
			foreach (string fileName in typeFiles.Keys)
			{
				// The count is taken before the stack is popped below, because the closing loop
				// needs it after the stack is empty.
				int namespaceCount = typeFiles[fileName].Copyright_LorriVik_g540.Count;
				var sb = new System.Text.StringBuilder();

				foreach (string headerComment in typeFiles[fileName].Copyright_LorriVik_g535)
				{
					sb.Append(_g1378._g1383 + headerComment);
				}

				int namespaceTabs = 0;
				// Popping means the last pushed namespace is written first and outermost. The
				// first level has no indent and each deeper level gets _g1437(depth - 1); with two
				// namespaces the indents are "" and then _g1437(1).
				while (typeFiles[fileName].Copyright_LorriVik_g540.Count > 0)
				{
					string namespaceName = typeFiles[fileName].Copyright_LorriVik_g540.Pop();

					namespaceTabs++;
					string tabStr;
					if (namespaceTabs == 1)
					{
						tabStr = "";
					}
					else
					{
						tabStr = _g1378._g1437(namespaceTabs - 1);
					}

					if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)
					{
						// VB writes the namespace keyword through _g1397 and opens no brace; the
						// C#-style branch adds a "{" line at the same indent.
						sb.Append(_g1378._g1383 + tabStr + _g1378._g1397(_g1724._g1764) + " " + namespaceName);
					}
					else
					{
						sb.Append(_g1378._g1383 + tabStr + _g1724._g1764 + " " + namespaceName);
						sb.Append(_g1378._g1383 + tabStr + "{");
					}
				}

				if (typeFiles[fileName]._g536.Count > 0)
				{
					// An extra line prefix is appended before the using lines only when headers
					// exist and the last header is non-empty.
					if (typeFiles[fileName].Copyright_LorriVik_g535.Count > 0 && typeFiles[fileName].Copyright_LorriVik_g535[typeFiles[fileName].Copyright_LorriVik_g535.Count - 1].Length > 0)
					{
						sb.Append(_g1378._g1383);
					}
					foreach (string usingString in typeFiles[fileName]._g536)
					{
						sb.Append(_g1378._g1383 + usingString);
					}
				}

				sb.Append(_g1378._g1383 + typeFiles[fileName]._g532);
				sb.Append(typeFiles[fileName]._g533);

				// memberTabs is derived from _g532, so the type's braces or End line match the
				// indent of its declaration line.
				string memberTabs = _g1378.Copyright_LorriVik_g1385(typeFiles[fileName]._g532);
				if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode)
				{
					if (typeFiles[fileName]._g538.Count > 0)
					{
						// C# puts the base list on the declaration line, as in ": Base, IFoo",
						// then appends _g534 and opens the type body.
						sb.Append(": ");

						for (int i = 0; i < typeFiles[fileName]._g538.Count; i++)
						{
							if (i > 0)
							{
								sb.Append(", ");
							}
							sb.Append(typeFiles[fileName]._g538[i]);
						}
					}

					sb.Append(typeFiles[fileName]._g534);
					sb.Append(_g1378._g1383 + memberTabs + "{");
				}
				else if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)
				{
					// VB writes separate Inherits and Implements lines indented with memberTabs
					// plus _g1514._g1544, and opens no brace.
					if (typeFiles[fileName]._g537.Length > 0)
					{
						sb.Append(_g1378._g1383 + memberTabs + _g1514._g1544 + "Inherits " + typeFiles[fileName]._g537);
					}

					if (typeFiles[fileName]._g538.Count > 0)
					{
						sb.Append(_g1378._g1383 + memberTabs + _g1514._g1544 + "Implements ");

						for (int i = 0; i < typeFiles[fileName]._g538.Count; i++)
						{
							if (i > 0)
							{
								sb.Append(", ");
							}
							sb.Append(typeFiles[fileName]._g538[i]);
						}
					}
				}

				foreach (string customAttrString in typeFiles[fileName]._g539)
				{
					sb.Append(_g1378._g1383 + customAttrString);
				}

				if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode)
				{
					sb.Append(_g1378._g1383 + memberTabs + "}");
				}
				else if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)
				{
					string typeStr;
					// Any kind other than class or struct closes as Interface.
					switch (typeFiles[fileName]._g541)
					{
						case TypeKind.ClassType:
							typeStr = "Class";
							break;
						case TypeKind.StructType:
							typeStr = "Structure";
							break;
						default:
							typeStr = "Interface";
							break;
					}

					sb.Append(_g1378._g1383 + memberTabs + "End " + typeStr);
				}

				// Closings run innermost first: i=1 gets _g1437(namespaceCount - 1) and the last
				// gets no indent, mirroring the opening indents in reverse order.
				for (int i = 1; i <= namespaceCount; i++)
				{
					string tabStr;
					if (i == namespaceCount)
					{
						tabStr = "";
					}
					else
					{
						tabStr = _g1378._g1437(namespaceCount - i);
					}

					if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode)
					{
						sb.Append(_g1378._g1383 + tabStr + "}");
					}
					else if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)
					{
						sb.Append(_g1378._g1383 + tabStr + "End Namespace");
					}
				}

				string extension;
				// The extension comes from a different language field than the one that picked C#
				// or VB syntax above. For any language other than Java or C++ it is "", so the
				// path ends in a bare ".".
				if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.JavaCode)
				{
					extension = "java";
				}
				else if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CPlusCode)
				{
					extension = "h";
				}
				else
				{
					extension = "";
				}

				string memberFileName = typeFiles[fileName]._g542 + @"\" + fileName + "." + extension;
				int suffix = 1;
				// Name clashes get " - 2", " - 3" and so on. If "Out\Foo.java" has already been
				// written, the next one becomes "Out\Foo - 2.java". The list is supplied by the
				// caller, so clashes are avoided across calls too.
				while (writtenFileNames.Contains(memberFileName))
				{
					suffix++;
					memberFileName = typeFiles[fileName]._g542 + @"\" + fileName + " - " + suffix + "." + extension;
				}

				writtenFileNames.Add(memberFileName);

				CommonUtility.WriteTextFile(memberFileName, sb.ToString(), typeFiles[fileName]._g543);
			}
		}

		/// <summary>
		/// Turns a reflection default value into source text for the current target language. A
		/// null default, or any exception along the way, yields _g1724._g1797.
		/// </summary>
		internal static string GetDefaultValueText(System.Reflection.ParameterInfo parameter)
		{
			try
			{
				if (parameter.DefaultValue == null)
				{
					return _g1724._g1797;
				}

				string paramTypeStr;
				if (parameter.ParameterType.IsGenericType)
				{
					paramTypeStr = GetNonGenericName(parameter.ParameterType.ToString().Replace('+', '.')).TrimEnd('&');
				}
				else
				{
					paramTypeStr = parameter.ParameterType.ToString().Replace('+', '.').TrimEnd('&');
				}

				// String and Char defaults are both wrapped in double quotes, and the value's text
				// is inserted without escaping.
				if (paramTypeStr == "System.String" || paramTypeStr == "System.Char")
				{
					return "\"" + parameter.DefaultValue.ToString() + "\"";
				}
				else if (parameter.DefaultValue.ToString() == "System.Reflection.Missing")
				{
					if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CPlusCode)
					{
						return "System::Reflection::Missing.Value";
					}
					else if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CSharpCode)
					{
						return "System.Reflection.Missing.Value";
					}
					else
					{
						return _g1724._g1797;
					}
				}
				else if (Copyright_LorriVik_g1650._g1654 != CodeLanguage.JavaCode && paramTypeStr == "System.DateTime")
				{
					if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CPlusCode)
					{
						return "System::DateTime::Parse(\"" + parameter.DefaultValue.ToString() + "\")";
					}
					else if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CSharpCode)
					{
						return "System.DateTime.Parse(\"" + parameter.DefaultValue.ToString() + "\")";
					}
					else
					{
						return "\"" + parameter.DefaultValue.ToString() + "\"";
					}
				}

				string paramValStr = parameter.DefaultValue.ToString();

				// The capitalised True/False from bool.ToString are lowered to the source
				// keywords.
				if (paramValStr == "True")
				{
					paramValStr = "true";
				}
				else if (paramValStr == "False")
				{
					paramValStr = "false";
				}
				else if (parameter.ParameterType.BaseType != null && parameter.ParameterType.BaseType.FullName == "System.Enum")
				{
					if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CPlusCode)
					{
						paramValStr = parameter.ParameterType.FullName.Replace('+', '.') + "::" + paramValStr;
					}
					else
					{
						paramValStr = parameter.ParameterType.FullName.Replace('+', '.') + "." + paramValStr;
					}
				}

				return paramValStr;
			}
			catch
			{
				return _g1724._g1797;
			}
		}

		internal static bool BypassResolutionDialogs
		{
			get
			{
				// Convert.ToBoolean reads "true" or "false" in any case; any other stored text
				// throws FormatException.
				return Convert.ToBoolean(TorbeLio.GetOptionValue(BypassResolutionDialogsKey, "false"));
			}
			set
			{
				TorbeLio.SetOptionValue(BypassResolutionDialogsKey, value.ToString().ToLower());
			}
		}

		internal static void ReportUnresolvedAssemblies(List<SystemReferenceItem> unresolvedAssemblies)
		{
			// Messages are printed only when _g22._g29 is set. The short assembly name is
			// preferred; the project name is used only when it is empty, and items with both names
			// empty are skipped.
			if (_g22._g29)
			{
				foreach (var unresolvedAssembly in unresolvedAssemblies)
				{
					if (unresolvedAssembly._g1319.Length > 0)
					{
						Console.WriteLine("The " + unresolvedAssembly._g1319 + " assembly could not be resolved.");
					}
					else if (unresolvedAssembly.Copyright_LorriVik_g1320.Length > 0)
					{
						Console.WriteLine("The " + unresolvedAssembly.Copyright_LorriVik_g1320 + " project assembly could not be resolved.");
					}
				}
			}
		}

		internal static HashSet<string> ObjectMembers
		{
			get
			{
				// Returns the shared set itself, not a copy.
				return ObjectMemberNames;
			}
		}

		internal static bool IsDictionaryType(string typeName)
		{
			// Only exact names without type arguments match, so "Dictionary<string, int>" must
			// have its arguments removed first.
			switch (typeName)
			{
				case "Dictionary":
				case "System.Collections.Generic.Dictionary":
				case "IDictionary":
				case "System.Collections.Generic.IDictionary":
				case "SortedDictionary":
				case "System.Collections.Generic.SortedDictionary":
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// A readable property returns its getter, or null when that getter is private or internal;
		/// the setter is then not tried. Only a write-only property is judged by its setter.
		/// Protected accessors pass, because only private and assembly visibility are rejected.
		/// </summary>
		internal static System.Reflection.MethodInfo GetAccessibleAccessor(System.Reflection.PropertyInfo property)
		{
			if (property.CanRead)
			{
				var mi = property.GetGetMethod(true);
				if ((object) mi == null || IsNonPublicMethod(mi)) // This could be null
				{
					return null;
				}

				return mi;
			}
			else if (property.CanWrite)
			{
				var mi = property.GetSetMethod(true);
				if ((object) mi == null || IsNonPublicMethod(mi)) // This could be null
				{
					return null;
				}

				return mi;
			}

			return null;
		}

		internal static System.Reflection.BindingFlags AllMembersBindingFlags
		{
			get
			{
				// FlattenHierarchy adds public and protected static members inherited from base
				// classes; private statics of base classes remain excluded.
				return System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy;
			}
		}

		internal static System.Reflection.BindingFlags InstanceMembersBindingFlags
		{
			get
			{
				// Same as AllMembersBindingFlags without Static, so only instance members are
				// returned.
				return System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy;
			}
		}

		internal static System.Reflection.BindingFlags AnyAccessBindingFlags
		{
			get
			{
				// Only visibility bits are set, so reflection lookups that use these flags alone
				// return no members until Instance or Static is added.
				return System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			}
		}

		internal static bool IsNonPublicNestedType(Type type)
		{
			// Only private and internal nesting count, so protected internal and private protected
			// types are treated as non-private here. The same rule applies to the method and field
			// checks below.
			return type.IsNestedPrivate || type.IsNestedAssembly;
		}

		internal static bool IsNonPublicMethod(System.Reflection.MethodInfo method)
		{
			return method.IsPrivate || method.IsAssembly;
		}

		internal static bool IsNonPublicField(System.Reflection.FieldInfo field)
		{
			return field.IsPrivate || field.IsAssembly;
		}

		internal static void GetExplicitInterfaceParts(string code, int startIndex, out string firstPart, out string secondPart, out string thirdPart)
		{
			firstPart = "";
			secondPart = "";
			thirdPart = "";

			// Takes the curly-brace group that starts at startIndex. If it is non-empty, only the
			// text before its first comma goes to _g1453._g116 to fill the three parts; otherwise
			// all three stay "".
			string explicitInterfacePart = Copyright_LorriVik_g125._g126(code, startIndex, _g124.Curly).Trim();
			if (explicitInterfacePart.Length > 0)
			{
				string[] partsArray = _g1378._g1411(explicitInterfacePart, ',');
				_g1453._g116(partsArray[0].Trim(), true, out firstPart, out secondPart, out thirdPart);
			}
		}

		internal static void GetTypeNames(Type type, out string name, out string fullName)
		{
			if (type.IsGenericType)
			{
				// For generics the '+' is replaced before GetNonGenericName runs. "Outer`1+Inner"
				// becomes "Outer`1.Inner", which GetNonGenericName turns into "". Non-generic
				// types reach FullName directly, so a null FullName throws here.
				name = GetNonGenericName(type.Name);
				fullName = GetNonGenericName(type.FullName.Replace('+', '.'));
			}
			else
			{
				name = type.Name;
				fullName = type.FullName.Replace('+', '.');
			}
		}

		internal static void GetBaseTypeNames(Type type, out string baseName, out string baseFullName)
		{
			// Object and interfaces have no BaseType, so both outputs become "".
			if (type.BaseType != null)
			{
				if (type.BaseType.IsGenericType)
				{
					baseName = GetNonGenericName(type.BaseType.Name);
				}
				else
				{
					baseName = type.BaseType.Name;
				}

				// A base type without a FullName falls back to the short name just computed.
				if (type.BaseType.FullName == null)
				{
					baseFullName = baseName;
				}
				else if (type.BaseType.IsGenericType)
				{
					baseFullName = GetNonGenericName(type.BaseType.FullName.Replace('+', '.'));
				}
				else
				{
					baseFullName = type.BaseType.FullName.Replace('+', '.');
				}
			}
			else
			{
				baseName = "";
				baseFullName = "";
			}
		}

		internal static bool IsXmlCollectionType(string typeName)
		{
			return XmlCollectionTypeNames.Contains(typeName);
		}

		internal static bool IsFormOrControl(string typeName)
		{
			return typeName == "System.Windows.Forms.Form" || typeName == "System.Windows.Forms.Control";
		}

		internal static bool ImplementsGenericEnumerable(Type type)
		{
			// Matches on the bare name "IEnumerable`1" whatever its namespace. GetInterfaces
			// includes interfaces inherited through base types and other interfaces.
			foreach (System.Type interfaceType in type.GetInterfaces())
			{
				if (interfaceType.IsGenericType && interfaceType.Name == "IEnumerable`1")
				{
					return true;
				}
			}

			return false;
		}

		internal static bool ImplementsGenericCollection(Type type)
		{
			foreach (System.Type interfaceType in type.GetInterfaces())
			{
				if (interfaceType.IsGenericType && interfaceType.Name == "ICollection`1")
				{
					return true;
				}
			}

			return false;
		}

		internal static bool ImplementsCollection(Type type)
		{
			foreach (Type interfaceType in type.GetInterfaces())
			{
				// Unlike the two generic checks, this one compares the full, non-generic name.
				if (interfaceType.FullName != null && interfaceType.FullName == "System.Collections.ICollection")
				{
					return true;
				}
			}

			return false;
		}

		internal static bool IsKnownIdentifier(string name)
		{
			// The four lookups run in order and stop at the first that recognises the name.
			if (_g608.Copyright_LorriVik_g665(name))
			{
				return true;
			}
			else if (_g249._g84(name))
			{
				return true;
			}
			else if (_g119._g121._g84(name))
			{
				return true;
			}
			else if (_g119.Copyright_LorriVik_g120._g84(name))
			{
				return true;
			}

			return false;
		}

		internal static void QualifyContainerMembers(string code, string innerClassNames)
		{
			// Fix a code in which the parent class does not qualify the wrapper class's static member 
			// because the wrapper class is nested within the parent class and, for example, the 
			// wrapper class contains a member with the same name.

			List<IndexerInfo> containerNames = _g799._g73(code);

			// Each entry's type name is used as is, unless the entry carries a generic parameter
			// position and innerClassNames is non-empty. In that case the name at that position in
			// the list from _g739._g759 replaces it, provided the position is in range. The result
			// is passed to _g702 with the entry's parameter counts, name and param-array flag.
			if (containerNames != null)
			{
				foreach (var item in containerNames)
				{
					string fullClassName = item.TypeName;

					if (item.GenericParameterPosition > -1 && innerClassNames.Length > 0)
					{
						var innerClassArray = _g739._g759(innerClassNames);

						if (innerClassArray.Count > item.GenericParameterPosition)
						{
							fullClassName = innerClassArray[item.GenericParameterPosition];
						}
					}

					Copyright_LorriVik_g700._g702(item.RequiredParameterCount, item.ParameterCount, item.Name, fullClassName, item.IsParamArray);
				}
			}
		}

		internal static void GetParameterModifiers(System.Reflection.ParameterInfo parameter, out bool isByRef, out bool isOut)
		{
			// A C# out parameter has IsOut set and IsIn clear, so it reports isOut true and
			// isByRef false, even though its type is by-ref. A ref parameter, or one marked both
			// In and Out, reports isByRef from the type.
			if (parameter.IsOut && !parameter.IsIn)
			{
				isOut = true;
				isByRef = false;
			}
			else
			{
				isOut = false;
				isByRef = parameter.ParameterType.IsByRef;
			}
		}

		/// <summary>
		/// Walks every '.' in the code and takes the identifier after it. For each distinct
		/// identifier that names a known instance method, it rewrites each call the _g908 search
		/// reports into a static-style call on the declaring class, with the old qualifier passed
		/// as the first argument.
		/// </summary>
		internal static void QualifyInstanceMethodCalls(ref string code, string currentClassName, bool checkLambdaBoundary, _g1443<_g1881> instanceMethods)
		{
			// If the class doesn't have any instance methods then return.

			if (instanceMethods.Copyright_LorriVik_g1445 == 0)
			{
				return;
			}

			HashSet<string> methodsInvoked = null;

			// This code will fix up a static call to an instance method that is qualifying the class name.  
			// The instance method can, for example, be an extension method.

			// Get position of methodname.  If it is already qualified, get position of first dot.
			int idx = -1;
			while ((idx = _g1378._g1413(code, '.', idx + 1)) > -1)
			{
				// A dot in the last position has nothing after it, so the whole scan stops there.
				if (idx == code.Length - 1)
				{
					return;
				}

				int idx2 = idx + 1;
				string methodInvoked = _g782.Copyright_LorriVik_g790(code.Substring(idx2));

				if (methodInvoked.Length == 0)
				{
					continue;
				}

				// The set is created on first use. Each method name is processed once per call,
				// because the inner search already covers every occurrence of that name.
				if (methodsInvoked == null)
				{
					methodsInvoked = new HashSet<string>();
					methodsInvoked.Add(methodInvoked);
				}
				else
				{
					if (methodsInvoked.Contains(methodInvoked))
					{
						continue;
					}

					methodsInvoked.Add(methodInvoked);
				}

				var methods = instanceMethods._g1447(methodInvoked);
				if (methods != null)
				{
					foreach (var method in methods)
					{
						int startIdx = -1;
						string qualifier, newQualifier;
						int callPos, operationType;
						// Get index to star and then find where matching parenthesis exists.
						// Compare qualifier with the class name.
						while ((startIdx = _g908._g909(code, method._g524, VariableScope.Global, startIdx, false, method.DeclaringType, method.IsGenericDeclaringType, method.GenericTypeArguments, method.IsProperty, out qualifier, out newQualifier, currentClassName, out callPos, out operationType, method.Details, false, checkLambdaBoundary, CodeOrigin.UserCode)) > -1)
						{
							int parenIdx = _g1368._g1376(code, '(', startIdx);

							if (parenIdx > -1)
							{
								string parenthesizedArgs = Copyright_LorriVik_g125._g126(code, parenIdx, _g124.Round).Trim();

								if (parenthesizedArgs.Length > 0)
								{
									// Suppose the search reports qualifier "obj" at callPos for
									// "obj.Foo(x)" and the class name is "Ext". The insert gives
									// "obj.Foo(obj, x)", and the replacement below gives
									// "Ext.Foo(obj, x)". Empty parentheses receive "obj" with no
									// comma.
									code = code.Insert(parenIdx + 1, qualifier + ", ");
								}
								else
								{
									code = code.Insert(parenIdx + 1, qualifier);
								}

								// The qualifier text at callPos is replaced with the name of the
								// class declaring the method. This keeps the same call from
								// matching again on the next search.
								_g1378.Copyright_LorriVik_g1405(ref code, callPos, qualifier.Length, method.ClassName); // Prepare for next iteration.
							}
						}
					}
				}

				// Skips past the identifier just read; the loop adds one more when it searches for
				// the next dot.
				idx += methodInvoked.Length - 1;
			}
		}

		internal static void ConvertMarshalSizeOf(ref string code)
		{
			// Code without both a '.' and a '(' cannot hold a SizeOf call, so it returns at once.
			if (_g1368._g1376(code, '.') == -1 || _g1368._g1376(code, '(') == -1)
			{
				return;
			}

			if (Copyright_LorriVik_g1155._g1159("Marshal", "System.Runtime.InteropServices.Marshal"))
			{
				// The short form is expanded first, so the single search pattern below also finds
				// calls written through the imported Marshal name.
				_g1378._g1407(ref code, "Marshal.SizeOf", "System.Runtime.InteropServices.Marshal.SizeOf", true, false, true);
			}

			int idx = -1;
			while ((idx = _g1378._g1414(code, "System.Runtime.InteropServices.Marshal.SizeOf(", idx + 1, false, true)) > -1)
			{
				int idx2 = _g1368._g1376(code, '(', idx);
				int idx3 = Copyright_LorriVik_g125.Copyright_LorriVik_g130(code, idx2, _g124.Round);

				if (idx3 > -1)
				{
					string param = Copyright_LorriVik_g125._g126(code, idx2, idx3).Trim();

					// The argument is mapped straight through _g1488. If that gives None, the part
					// _g1225 extracts from it is tried. Calls whose argument maps to nothing stay
					// unchanged.
					_g1449 typeEnum = _g1449.None;

					// First try converting the param to the Enum.
					_g1449 converted = _g1453._g1488(param);

					if (converted != _g1449.None)
					{
						typeEnum = converted;
					}
					else
					{
						string dotOrTypeof = _g1453.Copyright_LorriVik_g1225(param, true);
						if (dotOrTypeof.Length > 0)
						{
							// If there's a dot or Type, try converting that to the Enum.
							_g1449 converted2 = _g1453._g1488(dotOrTypeof);

							if (converted2 != _g1449.None)
							{
								typeEnum = converted2;
							}
						}
					}

					if (typeEnum != _g1449.None)
					{
						if (_g1453.Copyright_LorriVik_g1480(typeEnum) && typeEnum != _g1449.Decimal || typeEnum == _g1449.Char) // For a decimal or char, use the default CLR size, not the serialization size.
						{
							string sizeStr = _g799._g838(typeEnum);
							if (sizeStr.Length > 0)
							{
								// Replaces the text from the start of the call through the closing
								// parenthesis, which is 1 + idx3 - idx characters, with the _g838
								// name plus ".SIZE". The new text no longer contains the search
								// pattern, so it is not matched again.
								_g1378.Copyright_LorriVik_g1405(ref code, idx, 1 + idx3 - idx, sizeStr + ".SIZE");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles each "nameof(" call with a single, non-empty argument, unless the _g1908 check
		/// on "nameof" is true. VB gets the "NameOf" spelling and C# keeps the call. Other
		/// languages get the call replaced by the quoted text _g1288 returns, and an empty result
		/// leaves the call unchanged.
		/// </summary>
		internal static void ConvertNameOf(ref string code)
		{
			if (_g1368._g1376(code, '(') == -1)
			{
				return;
			}

			int idx = -1;
			while ((idx = _g1378._g1414(code, "nameof(", idx + 1, false, true)) > -1)
			{
				int idx2 = _g1368._g1376(code, '(', idx);
				int idx3 = Copyright_LorriVik_g125.Copyright_LorriVik_g130(code, idx2, _g124.Round);

				if (idx3 > -1)
				{
					string param = Copyright_LorriVik_g125._g126(code, idx2, idx3).Trim();

					if (param.Length > 0 && _g1378._g1411(param, ',').Length == 1 && !_g1908.Copyright_LorriVik_g1230("nameof"))
					{
						if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.VBCode)
						{
							// The replacement has the same length as "nameof", so positions later
							// in the text stay valid for the next search.
							_g1378.Copyright_LorriVik_g1405(ref code, idx, "nameof".Length, "NameOf");
						}
						else if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CSharpCode)
						{
							_g1378.Copyright_LorriVik_g1405(ref code, idx, "nameof".Length, "nameof");
						}
						else
						{
							string paramValueOnly = Copyright_LorriVik_g1270._g1288(param);

							if (paramValueOnly.Length > 0)
							{
								_g1378.Copyright_LorriVik_g1405(ref code, idx, 1 + idx3 - idx, "\"" + paramValueOnly + "\"");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rewrites each $"…" literal into a Format call. $"Hi {name}, {count:D2}" becomes
		/// string.Format("Hi {0}, {1:D2}", name, count) for C#. Holes are numbered from 0 in order
		/// of appearance, and "{{" is skipped as an escaped brace.
		/// </summary>
		internal static void ConvertInterpolatedStrings(ref string code)
		{
			int startIdx = -1;
			while ((startIdx = _g1378._g1413(code, "$\"", startIdx + 1, false, true)) > -1)
			{
				int idx = startIdx + 1;
				// idx points at the opening quote, just after the '$'. _g1423 returns the closing
				// quote index, or -1 for an unterminated literal, in which case conversion stops.
				int endQuoteIdx = _g1378._g1423(code, idx);

				if (endQuoteIdx == -1)
				{
					return; // in case of invalid code.
				}

				int curlyBraceIdx = -1;
				var curlyBraceContents = new List<string>();

				int curly1, curly2;
				int parenTypeIdx = startIdx;
				// This scan stops at the closing quote, which is found again on each pass because
				// the hole rewrites shift the text.
				while ((parenTypeIdx = _g1368._g1376(code, '{', parenTypeIdx + 1)) > -1 && parenTypeIdx < _g1378._g1423(code, idx))
				{
					// For "{{", the extra increment makes the next search start after both braces,
					// so no hole is recorded.
					if (code[parenTypeIdx + 1] == '{')
					{
						// Skip.
						parenTypeIdx++;
					}
					else
					{
						curly1 = _g1368._g1376(code, '}', parenTypeIdx + 1);

						if (curly1 == -1)
						{
							return; // in case of invalid code.
						}

						curlyBraceIdx++;

						// Remove exp. argument and replace with matching index number.
						string parenExp = Copyright_LorriVik_g125._g126(code, parenTypeIdx, curly1).Trim(); // contains the curly braces.
						string[] parenExpArray = _g1378._g1411(parenExp, ','); // Split on comma.

						string currentExpArg;
						string currentIdxString;
						// The expression is the text before a comma (alignment) or, failing that,
						// a colon (format). The rest is kept after the number: "count:D2" as hole
						// 1 becomes "1:D2", and "x,5" as hole 0 becomes "0,5".
						if (parenExpArray.Length == 1)
						{
							string[] parenExpArray2 = _g1378._g1411(parenExp, ':'); // Split on colon, which is used to format the number.
							if (parenExpArray2.Length == 1)
							{
								currentExpArg = parenExp;
								currentIdxString = curlyBraceIdx.ToString();
							}
							else
							{
								currentExpArg = parenExpArray2[0].Trim();
								currentIdxString = curlyBraceIdx.ToString() + parenExp.Substring(currentExpArg.Length).TrimStart();
							}
						}
						else
						{
							currentExpArg = parenExpArray[0].Trim();
							currentIdxString = curlyBraceIdx.ToString() + parenExp.Substring(currentExpArg.Length).TrimStart();
						}

						// Replace the curly brace values with just index numbers.
						_g1378.Copyright_LorriVik_g1405(ref code, parenTypeIdx + 1, curly1 - parenTypeIdx - 1, currentIdxString);
						// The hole text has just changed length, so the closing brace is located
						// again before the scan moves on.
						curly2 = _g1368._g1376(code, '}', parenTypeIdx + 1);
						parenTypeIdx = curly2;

						curlyBraceContents.Add(currentExpArg);
					}
				}

				// Add exp. argument to the end argument list.
				string expArgList = "";
				foreach (string arg in curlyBraceContents)
				{
					expArgList = expArgList + ", " + arg;
				}

				endQuoteIdx = _g1378._g1423(code, idx); // recompute ending quote index

				// The argument list and ')' go in after the closing quote first, then the call
				// name goes in before the opening quote. The '$' is removed last, so each earlier
				// index is still correct when it is used.
				code = code.Insert(endQuoteIdx + 1, expArgList + ")");

				if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode)
				{
					code = code.Insert(idx, "string.Format(");
				}
				else
				{
					code = code.Insert(idx, "String.Format(");
				}
				code = code.Remove(startIdx, 1); // Remove $ sign.
			}
		}

		/// <summary>
		/// For a snippet, the result comes from the last DetectWpf scan; otherwise from whether the
		/// project references the WPF assemblies.
		/// </summary>
		internal static bool UsesWpf
		{
			get
			{
				if (CodeContext.IsSnippet)
				{
					return CodeUsesWpf;
				}

				return CSharpConverter.SystemReferencer._xamlLibrary;
			}
		}

		/// <summary>
		/// Written only by DetectWpf and read by UsesWpf when working on a snippet; it keeps the
		/// result of the most recent scan.
		/// </summary>
		internal static bool CodeUsesWpf = false;
		internal static void DetectWpf(string code)
		{
			// The cheap "System." test is passed along so ContainsWpfNamespace can skip its scan
			// when the text cannot contain the namespace.
			bool hasSystem = code.Contains("System.");
			CodeUsesWpf = ContainsWpfNamespace(code, hasSystem);
		}

		/// <summary>
		/// Any "System.Windows" occurrence that is not the start of "System.Windows.Forms" counts.
		/// "System.Windows.Media" or a bare "System.Windows;" returns true, while code that
		/// mentions only Forms returns false after every occurrence has been checked. With
		/// hasSystem false it returns false without scanning.
		/// </summary>
		internal static bool ContainsWpfNamespace(string code, bool hasSystem)
		{
			if (hasSystem)
			{
				int idx = -1;
				while ((idx = _g1378._g1414(code, "System.Windows", idx + 1, false, true)) > -1)
				{
					if (!_g1368._g1372(code.Substring(idx), "System.Windows.Forms"))
					{
						return true;
					}
				}
			}

			return false;
		}
}
