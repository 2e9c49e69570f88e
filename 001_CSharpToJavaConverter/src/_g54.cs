/*
 * Keeps a master list of AssemblyReference objects and a working subset that _g59 rebuilds from an
 * imports string. Lookups ask each working assembly in list order and return the first hit.
 * Assemblies that _g59 newly picks have their information extracted on a separate thread.
 * Meanwhile the caller waits in a 200 ms polling loop or behind a modal wait dialog. Lookup
 * results are kept in several dictionaries that _g61 clears, and assemblyByTypeName remembers
 * which assembly answered a full type name. The line-editing methods walk every dot in a line and
 * let the first assembly that handles the following identifier rewrite the line in place.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// .NET Framework Types
/// </summary>
class _g54
{
    // for use in finding namespaces
    static private readonly System.Collections.Generic.Dictionary<string, string> defaultAssemblies = new System.Collections.Generic.Dictionary<string, string>() {
		{"System.Configuration", null},
		{"System.Data", null},
		{"System.Drawing", null},
		{"System.Web", null},
		{"System.Xml", null}
		};

    /// <summary>
    /// Keys only, used as a set through ContainsKey. _g59 consults it only when checkUsage is false
    /// and includeExtendedDefaults is true. Compared with defaultAssemblies it adds
    /// System.EnterpriseServices, System.Web.Mobile and System.Web.Services.
    /// </summary>
    static private readonly System.Collections.Generic.Dictionary<string, string> extendedDefaultAssemblies = new System.Collections.Generic.Dictionary<string, string>() {
		{"System.Configuration", null},
		{"System.Data", null},
		{"System.Drawing", null},
        {"System.EnterpriseServices", null},
		{"System.Web", null},
		{"System.Web.Mobile", null},
		{"System.Web.Services", null},
		{"System.Xml", null}
		
		};

    /// <summary>
    /// Set once by the constructor. When false, _g59 returns at once and leaves the working list as
    /// it was. The four line-editing methods return early only when this is true and _g1971._g1973
    /// is false.
    /// </summary>
    private bool useFrameworkTypes = false;
	/// <summary>
	/// Handed to the worker thread through this field rather than as a Start argument, so it must
	/// be assigned before Thread.Start. _g59 puts null here when there is nothing new to extract.
	/// </summary>
	private System.Collections.Generic.List<AssemblyReference> assembliesToExtract = null;  // set with value right before starting thread; thread level
	private bool extractionDone = false;  // has value written to it within thread; main thread level

	/// <summary>
	/// Master list. _g59 only reads it, _g62 adds to it, and _g56 passes it on to _g658._g56.
	/// </summary>
	private System.Collections.Generic.List<AssemblyReference> allAssemblies = new System.Collections.Generic.List<AssemblyReference>();  // all stored and valid AssemblyReference types
	/// <summary>
	/// Working list searched in order by every lookup, so an earlier assembly wins when several
	/// could answer. _g59 clears it and refills it from allAssemblies.
	/// </summary>
	private System.Collections.Generic.List<AssemblyReference> loadedAssemblies = new System.Collections.Generic.List<AssemblyReference>();  // just currently loaded and valid AssemblyReference types

    /// <summary>
    /// The five result caches below are cleared together by _g61. None of them is keyed on which
    /// assemblies are loaded, so a result cached before _g59 changes the working list is still
    /// returned until _g61 runs.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, bool> typeCheckCache = new System.Collections.Generic.Dictionary<string, bool>();  // used to store values returned from _g133
    private System.Collections.Generic.Dictionary<string, bool> memberCheckCache = new System.Collections.Generic.Dictionary<string, bool>();  // used to store values returned from _g83 and _g84
    private System.Collections.Generic.Dictionary<string, bool> typeMemberCheckCache = new System.Collections.Generic.Dictionary<string, bool>();  // used to store values returned from _g86 and _g87
    private System.Collections.Generic.Dictionary<string, string> typeNameCache = new System.Collections.Generic.Dictionary<string, string>();  // used to store values returned from _g109
    private System.Collections.Generic.Dictionary<string, bool> invalidTypeCache = new System.Collections.Generic.Dictionary<string, bool>();  // used to store values returned from _g94

    // used to speed up finding the type - if a type was found previously in some assembly, it's stored here as a key
    // so the next time a function is called with the .net type full string as a parameter, that assembly can be checked directly
    private System.Collections.Generic.Dictionary<string, AssemblyReference> assemblyByTypeName = new System.Collections.Generic.Dictionary<string, AssemblyReference>();

    /// <summary>
    /// The flag cannot be changed after construction.
    /// </summary>
    internal _g54(bool enabled)
    {
        useFrameworkTypes = enabled;
    }

    /// <summary>
    /// Both lists are passed as object references, so whatever _g658._g56 does to them is seen by
    /// this object's later lookups.
    /// </summary>
    internal void _g56()
    {
        _g658._g56(allAssemblies, loadedAssemblies);
    }

    /// <summary>
    /// Only the working list is passed; allAssemblies is not touched here.
    /// </summary>
    internal void _g57()
    {
        _g658._g57(loadedAssemblies);
    }

    /// <summary>
    /// Returns null when no assembly has been recorded for the exact name. Matching uses the
    /// dictionary's default comparer, which is case-sensitive and ordinal for strings.
    /// </summary>
    private AssemblyReference FindCachedAssembly(string fullTypeName)
    {
        if (assemblyByTypeName.ContainsKey(fullTypeName))
        {
            return assemblyByTypeName[fullTypeName];
        }
        return null;
    }

    /// <summary>
    /// The first assembly recorded for a name is kept. A later call with the same name leaves it
    /// unchanged instead of throwing from Add.
    /// </summary>
    private void CacheAssembly(string fullTypeName, AssemblyReference assembly)
    {
        if (!assemblyByTypeName.ContainsKey(fullTypeName))
            assemblyByTypeName.Add(fullTypeName, assembly);
    }

    internal void _g59(bool checkUsage, string imports, bool includeExtendedDefaults)
    {
        /* loadedAssemblies is used for all searches and allAssemblies is a storage place for items that aren't used
         * every time because loadedAssemblies is switched out when languages/files change
         */
        if (!useFrameworkTypes)
            return;

        // Computed once for the switch below, where nearly every case needs it. It is a plain
        // substring test, so any text containing "System." counts, wherever it appears in the
        // string.
        bool hasSystemImports = imports.Contains("System.");

        // The list is rebuilt on every call. An assembly added earlier by _g62 stays loaded only
        // if it is mscorlib or System or passes the rules below again.
        loadedAssemblies.Clear();

        // Collects just the kept assemblies that still need extraction; the worker thread
        // processes exactly this list.
        System.Collections.Generic.List<AssemblyReference> newAssemblies = new System.Collections.Generic.List<AssemblyReference>();
        foreach (AssemblyReference assembly in allAssemblies)
        {
			// These two are added and the loop continues before any _g1898 check. This method
			// therefore never queues them for extraction or calls _g1897 on them.
			if (assembly._g1899 == "mscorlib" || assembly._g1899 == "System")
			{
				loadedAssemblies.Add(assembly);
				continue;
			}

            // checkUsage chooses between the imports-based rules here and the fixed name rules in
            // the else branches further down.
            if (checkUsage)
            {
                // Stays false unless System.Core, a default name or a matching switch case sets
                // it.
                bool isUsed = false;

                if (assembly._g1899 == "System.Core")
                {
                    // Under checkUsage, System.Core is picked whatever the imports text holds.
                    isUsed = true;
                }
                else if (defaultAssemblies.ContainsKey(assembly._g1899))
                {
                    // The defaultAssemblies names are also picked whatever the imports hold, and
                    // before the dot test below.
                    isUsed = true;
                }
                else
                {
                    if (_g1599.Copyright_LorriVik_g1610(imports, '.') == -1)
                        continue;

                    // Each case is a substring test on the whole imports string, so one import can
                    // select several assemblies. Imports containing "System.IO.Compression" make
                    // hasSystemImports true and match the System.IO.Compression and
                    // System.IO.Compression.FileSystem cases. Because that text also contains
                    // "System.IO", they match the System.ServiceModel and WindowsBase cases too.
                    switch (assembly._g1899)
                    {
                        case "PresentationCore":
                            // PresentationCore, PresentationFramework and WindowsBase are also
                            // selected whenever _g658._g714 is true. That holds even with no
                            // matching import and without hasSystemImports.
                            if (hasSystemImports && imports.Contains("System.IO.Packaging"))
                                isUsed = true;
                            else if (_g658._g714)
                                isUsed = true;
                            break;

                        case "PresentationFramework":
                            // A Microsoft.Win32 import alone is enough here, because that branch
                            // does not require hasSystemImports.
                            if (hasSystemImports && imports.Contains("System.ComponentModel"))
                                isUsed = true;
                            else if (imports.Contains("Microsoft.Win32"))
                                isUsed = true;
                            else if (_g658._g714)
                                isUsed = true;
                            break;

                        case "System.AddIn":
                            if (hasSystemImports && imports.Contains("System.AddIn"))
                                isUsed = true;
                            break;

                        case "System.Activities":
                            if (hasSystemImports && imports.Contains("System.Activities"))
                                isUsed = true;
                            break;

                        case "System.Activities.Core.Presentation":
                            if (hasSystemImports && (imports.Contains("System.Activities.Core.Presentation") || imports.Contains("System.Activities.Presentation") || imports.Contains("System.ServiceModel.Activities.Presentation")))
                                isUsed = true;
                            break;

                        case "System.Activities.Presentation":
                            if (hasSystemImports && imports.Contains("System.Activities.Presentation"))
                                isUsed = true;
                            break;

                        case "System.Activities.DurableInstancing":
                            if (hasSystemImports && imports.Contains("System.Activities.DurableInstancing"))
                                isUsed = true;
                            break;

                        case "System.AddIn.Contract":
                            if (hasSystemImports && (imports.Contains("System.AddIn.Contract") || imports.Contains("System.AddIn.Pipeline")))
                                isUsed = true;
                            break;

                        case "System.ComponentModel.Composition":
                            if (hasSystemImports && imports.Contains("System.ComponentModel.Composition"))
                                isUsed = true;
                            break;

                        case "System.ComponentModel.DataAnnotations":
                            if (hasSystemImports && imports.Contains("System.ComponentModel.DataAnnotations"))
                                isUsed = true;
                            break;

                        case "System.Configuration":
                            if (hasSystemImports && imports.Contains("System.Configuration"))
                                isUsed = true;
                            break;

                        case "System.Configuration.Install":
                            if (hasSystemImports && (imports.Contains("System.Configuration.Install") || imports.Contains("System.Diagnostics")))
                                isUsed = true;
                            break;

                        case "System.Data":
                            if (hasSystemImports && (imports.Contains("System.Data") || imports.Contains("System.Xml")))
                                isUsed = true;
                            else if (imports.Contains("Microsoft.SqlServer.Server"))
                                isUsed = true;
                            break;

                        // Stacked case labels share one test, so both assemblies are picked by any
                        // text containing "System.Data".
                        case "System.Data.DataSetExtensions":
                        case "System.Data.Entity":
                            if (hasSystemImports && imports.Contains("System.Data"))
                                isUsed = true;
                            break;

                        case "System.Data.Entity.Design":
                            if (hasSystemImports && imports.Contains("System.Data.Entity.Design"))
                                isUsed = true;
                            break;

                        case "System.Data.Linq":
                            if (hasSystemImports && imports.Contains("System.Data.Linq"))
                                isUsed = true;
                            break;

                        case "System.Data.Services":
                            if (hasSystemImports && imports.Contains("System.Data.Services"))
                                isUsed = true;
                            break;

                        case "System.Data.Services.Client":
                            if (hasSystemImports && (imports.Contains("System.Data.Services.Client") || imports.Contains("System.Data.Services.Common")))
                                isUsed = true;
                            break;

                        case "System.Data.Services.Design":
                            if (hasSystemImports && (imports.Contains("System.Data.Services.Design") || imports.Contains("System.Data.Services.BuildProvider")))
                                isUsed = true;
                            break;

                        case "System.Data.SqlXml":
                            if (hasSystemImports && imports.Contains("System.Xml.Xsl.Runtime"))
                                isUsed = true;
                            break;

                        case "System.Deployment":
                            if (hasSystemImports && imports.Contains("System.Deployment.Application"))
                                isUsed = true;
                            break;

                        case "System.Design":
                            if (hasSystemImports && (imports.Contains("System.ComponentModel.Design") || imports.Contains("System.Data.Design") || imports.Contains("System.Diagnostics.Design") || imports.Contains("System.Messaging.Design") || imports.Contains("System.Resources.Tools") || imports.Contains("System.ServiceProcess.Design") || imports.Contains("System.Web.UI.Design") || imports.Contains("System.Windows.Forms.Design")))
                                isUsed = true;
                            break;

                        case "System.Device":
                            if (hasSystemImports && imports.Contains("System.Device.Location"))
                                isUsed = true;
                            break;

                        case "System.DirectoryServices":
                            if (hasSystemImports && imports.Contains("System.DirectoryServices"))
                                isUsed = true;
                            break;

                        case "System.DirectoryServices.Protocols":
                            if (hasSystemImports && imports.Contains("System.DirectoryServices.Protocols"))
                                isUsed = true;
                            break;

                        case "System.DirectoryServices.AccountManagement":
                            if (hasSystemImports && imports.Contains("System.DirectoryServices.AccountManagement"))
                                isUsed = true;
                            break;

                        case "System.Drawing":
                            if (hasSystemImports && imports.Contains("System.Drawing"))
                                isUsed = true;
                            break;

                        case "System.Drawing.Design":
                            if (hasSystemImports && imports.Contains("System.Drawing.Design"))
                                isUsed = true;
                            break;

                        case "System.EnterpriseServices":
                            if (hasSystemImports && imports.Contains("System.EnterpriseServices"))
                                isUsed = true;
                            break;

                        case "System.IdentityModel":
                            if (hasSystemImports && imports.Contains("System.IdentityModel.Policy"))
                                isUsed = true;
                            break;

                        case "System.IdentityModel.Selectors":
                            if (hasSystemImports && imports.Contains("System.IdentityModel.Selectors"))
                                isUsed = true;
                            break;

                        case "System.IO.Compression":
                            if (hasSystemImports && imports.Contains("System.IO.Compression"))
                                isUsed = true;
                            break;

                        case "System.IO.Compression.FileSystem":
                            if (hasSystemImports && imports.Contains("System.IO.Compression"))
                                isUsed = true;
                            break;

                        case "System.IO.Log":
                            if (hasSystemImports && imports.Contains("System.IO.Log"))
                                isUsed = true;
                            break;

                        case "System.Management":
                            if (hasSystemImports && imports.Contains("System.Management"))
                                isUsed = true;
                            break;

                        case "System.Management.Instrumentation":
                            if (hasSystemImports && imports.Contains("System.Management.Instrumentation"))
                                isUsed = true;
                            break;

                        case "System.Messaging":
                            if (hasSystemImports && imports.Contains("System.Messaging"))
                                isUsed = true;
                            break;

                        case "System.Net":
                            if (hasSystemImports && imports.Contains("System.Net"))
                                isUsed = true;
                            break;

                        // Both assemblies use the same test, so an import of System.Net.Http loads
                        // the WebRequest assembly as well. The same text also satisfies the
                        // System.Net case above.
                        case "System.Net.Http":
                        case "System.Net.Http.WebRequest":
                            if (hasSystemImports && imports.Contains("System.Net.Http"))
                                isUsed = true;
                            break;

                        case "System.Numerics":
                            if (hasSystemImports && imports.Contains("System.Numerics"))
                                isUsed = true;
                            break;

                        case "System.Printing":
                            if (hasSystemImports && (imports.Contains("System.Printing") || imports.Contains("System.Windows.Xps")))
                                isUsed = true;
                            break;

                        case "System.Reflection.Context":
                            if (hasSystemImports && imports.Contains("System.Reflection.Context"))
                                isUsed = true;
                            break;

                        case "System.Runtime.Caching":
                            if (hasSystemImports && imports.Contains("System.Runtime.Caching"))
                                isUsed = true;
                            break;

                        case "System.Runtime.DurableInstancing":
                            if (hasSystemImports && imports.Contains("System.Runtime.DurableInstancing"))
                                isUsed = true;
                            break;

                        case "System.Runtime.Remoting":
                            if (hasSystemImports && imports.Contains("System.Runtime.Remoting"))
                                isUsed = true;
                            break;

                        case "System.Runtime.Serialization":
                            if (hasSystemImports && (imports.Contains("System.Runtime.Serialization") || imports.Contains("System.Xml")))
                                isUsed = true;
                            break;

                        case "System.Runtime.Serialization.Formatters.Soap":
                            if (hasSystemImports && imports.Contains("System.Runtime.Serialization.Formatters.Soap"))
                                isUsed = true;
                            break;

                        case "System.Security":
                            if (hasSystemImports && (imports.Contains("System.Security.Cryptography") || imports.Contains("System.Security.Permissions")))
                                isUsed = true;
                            break;

                        case "System.ServiceModel":
                            // Very common namespaces select this assembly: imports text containing
                            // "System.Collections.Generic" or "System.IO" is enough.
                            if (hasSystemImports && (imports.Contains("System.Collections.Generic") || imports.Contains("System.IO") || imports.Contains("System.ServiceModel")))
                                isUsed = true;
                            break;

                        case "System.ServiceModel.Activation":
                        case "System.ServiceModel.Activities":
                        case "System.ServiceModel.Channels":
                            if (hasSystemImports && imports.Contains("System.ServiceModel"))
                                isUsed = true;
                            break;

                        case "System.ServiceModel.Discovery":
                            if (hasSystemImports && imports.Contains("System.ServiceModel.Discovery"))
                                isUsed = true;
                            break;

                        case "System.ServiceModel.Routing":
                            if (hasSystemImports && (imports.Contains("System.ServiceModel.Routing") || imports.Contains("System.ServiceModel.Dispatcher")))
                                isUsed = true;
                            break;

                        case "System.ServiceModel.Web":
                            if (hasSystemImports && (imports.Contains("System.Runtime.Serialization.Json") || imports.Contains("System.ServiceModel")))
                                isUsed = true;
                            break;

                        case "System.ServiceProcess":
                            if (hasSystemImports && imports.Contains("System.ServiceProcess"))
                                isUsed = true;
                            break;

                        case "System.Speech":
                            if (hasSystemImports && imports.Contains("System.Speech"))
                                isUsed = true;
                            break;

                        case "System.Transactions":
                            if (hasSystemImports && imports.Contains("System.Transactions"))
                                isUsed = true;
                            break;

                        case "System.Web":
                        case "System.Web.Abstractions":
                            if (hasSystemImports && imports.Contains("System.Web"))
                                isUsed = true;
                            break;

                        case "System.Web.ApplicationServices":
                            if (hasSystemImports && (imports.Contains("System.Web.Configuration") || imports.Contains("System.Web.Security")))
                                isUsed = true;
                            break;

                        case "System.Web.DataVisualization":
                            if (hasSystemImports && imports.Contains("System.Web.UI.DataVisualization.Charting"))
                                isUsed = true;
                            break;

                        case "System.Web.Entity":
                            if (hasSystemImports && imports.Contains("System.Web.UI.WebControls"))
                                isUsed = true;
                            break;

                        case "System.Web.Entity.Design":
                            if (hasSystemImports && imports.Contains("System.Web.UI.Design.WebControls"))
                                isUsed = true;
                            break;

                        case "System.Web.Extensions":
                            if (hasSystemImports && (imports.Contains("System.Web.ApplicationServices") || imports.Contains("System.Web.ClientServices") || imports.Contains("System.Web.Compilation") || imports.Contains("System.Web.Configuration") || imports.Contains("System.Web.DynamicData") || imports.Contains("System.Web.Handlers") || imports.Contains("System.Web.Management") || imports.Contains("System.Web.Query.Dynamic") || imports.Contains("System.Web.Script") || imports.Contains("System.Web.UI")))
                                isUsed = true;
                            break;

                        case "System.Web.Extensions.Design":
                            if (hasSystemImports && imports.Contains("System.Web.UI.Design"))
                                isUsed = true;
                            break;

                        case "System.Web.Mobile":
                            if (hasSystemImports && (imports.Contains("System.Web.Mobile") || imports.Contains("System.Web.UI.Design.MobileControls") || imports.Contains("System.Web.UI.MobileControls")))
                                isUsed = true;
                            break;

                        case "System.Web.RegularExpressions":
                            if (hasSystemImports && imports.Contains("System.Web.RegularExpressions"))
                                isUsed = true;
                            break;

                        case "System.Web.Routing":
                            if (hasSystemImports && imports.Contains("System.Web.Routing"))
                                isUsed = true;
                            break;

                        case "System.Web.Services":
                            if (hasSystemImports && imports.Contains("System.Web.Services"))
                                isUsed = true;
                            break;

                        case "System.Windows.Forms":
                            if (hasSystemImports && (imports.Contains("System.Resources") || imports.Contains("System.Windows.Forms")))
                                isUsed = true;
                            break;

                        case "System.Windows.Forms.DataVisualization":
                            if (hasSystemImports && imports.Contains("System.Windows.Forms.DataVisualization.Charting"))
                                isUsed = true;
                            break;

                        case "System.Windows.Input.Manipulations":
                            if (hasSystemImports && imports.Contains("System.Windows.Input.Manipulations"))
                                isUsed = true;
                            break;

                        case "System.Windows.Presentation":
                            if (hasSystemImports && (imports.Contains("System.AddIn.Pipeline") || imports.Contains("System.Windows.Threading")))
                                isUsed = true;
                            break;

                        case "System.Workflow.Activities":
                            if (hasSystemImports && imports.Contains("System.Workflow.Activities"))
                                isUsed = true;
                            break;

                        case "System.Workflow.ComponentModel":
                            if (hasSystemImports && imports.Contains("System.Workflow.ComponentModel"))
                                isUsed = true;
                            break;

                        case "System.Workflow.Runtime":
                            if (hasSystemImports && (imports.Contains("System.Activities") || imports.Contains("System.Workflow.Runtime")))
                                isUsed = true;
                            break;

                        case "System.WorkflowServices":
                            if (hasSystemImports && (imports.Contains("System.ServiceModel") || imports.Contains("System.Workflow.Activities") || imports.Contains("System.Workflow.Runtime.Hosting")))
                                isUsed = true;
                            break;

                        case "System.Xaml":
                            if (hasSystemImports && (imports.Contains("System.Windows.Markup") || imports.Contains("System.Xaml")))
                                isUsed = true;
                            break;

                        case "System.Xml":
                            if (hasSystemImports && imports.Contains("System.Xml"))
                                isUsed = true;
                            break;

                        case "System.Xml.Linq":
                            if (hasSystemImports && (imports.Contains("System.Xml.Linq") || imports.Contains("System.Xml.Schema") || imports.Contains("System.Xml.XPath")))
                                isUsed = true;
                            break;

                        case "WindowsBase":
                            if (hasSystemImports && (imports.Contains("System.Collections.ObjectModel") || imports.Contains("System.Collections.Specialized") || imports.Contains("System.ComponentModel") || imports.Contains("System.Diagnostics") || imports.Contains("System.IO") || imports.Contains("System.Security.Permissions") || imports.Contains("System.Security.RightsManagement")))
                                isUsed = true;
                            else if (_g658._g714)
                                isUsed = true;
                            break;

                        // Names without a case stay unused under checkUsage, so they are neither
                        // loaded nor extracted.
                        default:
                            break;
                    }
                }

                if (isUsed)
                {
                    loadedAssemblies.Add(assembly);
                    if (!assembly._g1898)
                    {
                        newAssemblies.Add(assembly);
                        assembly._g1897(_g658.Copyright_LorriVik_g670(assembly.Copyright_LorriVik_g1900));
                    }
                }
            }
            else if (includeExtendedDefaults && extendedDefaultAssemblies.ContainsKey(assembly._g1899))
            {
                // Reached only when checkUsage is false, includeExtendedDefaults is set and the
                // name is in the extended list. Loading and queueing follow the same pattern as
                // the checkUsage branch.
                loadedAssemblies.Add(assembly);
                if (!assembly._g1898)
                {
                    newAssemblies.Add(assembly);
                    assembly._g1897(_g658.Copyright_LorriVik_g670(assembly.Copyright_LorriVik_g1900));
                }
            }
            else if (_g1546.Copyright_LorriVik_g1550(assembly._g1899))
            {
                loadedAssemblies.Add(assembly);
                if (!assembly._g1898)
                {
                    newAssemblies.Add(assembly);
                    assembly._g1897(_g658.Copyright_LorriVik_g670(assembly.Copyright_LorriVik_g1900));
                }
            }
        }   // assembly

        // extract type information of newly loaded assemblies
        if (newAssemblies != null && newAssemblies.Count > 0)
        {
            // this is set ahead of time, rather than at thread end, so the check won't see a stale value
            extractionDone = false;

            // set value for thread to reference
            assembliesToExtract = newAssemblies;
            // A new thread is started for each batch and is never joined. Completion is seen only
            // through extractionDone.
            Thread extractionThread = new Thread(ExtractAssemblies);
            extractionThread.Start();

            if (_g21._g28)
            {
                // no user interaction, so wait until it's all done
                while (!Copyright_LorriVik_g60())
                {
                    // Up to about 200 ms may pass after the worker finishes before the loop sees
                    // the flag.
                    System.Threading.Thread.Sleep(200);
                }
            }
            else
            {
                // show waitform meanwhile
                CSharpToVBConverter.frmWait waitForm = new CSharpToVBConverter.frmWait("Extracting .NET Framework Type Information...", "Please wait for the extraction of .NET framework type information", new CheckHandler(Copyright_LorriVik_g60));
                // This is modal and owned by AppUI.MainForm, so the method returns only after the
                // dialog closes.
                waitForm.ShowDialog(AppUI.MainForm);
            }
        }
        else
            assembliesToExtract = null;
    }

    /// <summary>
    /// Worker-thread entry that processes the batch _g59 left in assembliesToExtract. It runs
    /// _g1901 on every queued assembly before it calls _g1902 on any of them.
    /// </summary>
    void ExtractAssemblies()
    {
        try
        {
            // Returning here still runs the finally block, so a null or empty batch also marks
            // extraction done.
            if (assembliesToExtract == null || assembliesToExtract.Count == 0)
                return;

            // start extracting
            foreach (AssemblyReference assembly in assembliesToExtract)
            {
                assembly._g1901();  // extract assembly info
            }

            // extract types
            foreach (AssemblyReference assembly in assembliesToExtract)
            {
                assembly._g1902();
            }
        }
        finally
        {
            // Set in finally so the flag becomes true even when a step throws. Without it the
            // polling loop in _g59 would never end.
            extractionDone = true;
        }
    }

    /// <summary>
    /// Polled by the wait loop in _g59 and given to the wait form as its CheckHandler. It only
    /// reads the flag and changes nothing.
    /// </summary>
    internal bool Copyright_LorriVik_g60()
    {
        return extractionDone;
    }

    /// <summary>
    /// Clears the five result caches but not assemblyByTypeName, so the assembly recorded for a
    /// full type name is reused across projects. The loaded assemblies are left as they are.
    /// </summary>
    internal void _g61()
    {
        // per loaded project
        typeCheckCache.Clear();
        memberCheckCache.Clear();
        typeMemberCheckCache.Clear();
        typeNameCache.Clear();
        invalidTypeCache.Clear();
    }

    /// <summary>
    /// This adds a single assembly by name outside the usage rules. It returns false and stores
    /// nothing when the AssemblyReference constructor reports the assembly as invalid.
    /// </summary>
    internal bool _g62(string assemblyName, bool isReference)
    {
        bool isValid;
        AssemblyReference assembly = new AssemblyReference(assemblyName, isReference, out isValid);
        // Contains uses AssemblyReference's equality. A new object built for an already stored
        // name is therefore added again unless that type overrides Equals.
        if (isValid && assembly != null)
        {
            // add to both of them
            if (!allAssemblies.Contains(assembly))
                allAssemblies.Add(assembly);

            // The assembly is loaded right away but not extracted here; _g63 and _g64 do that
            // step. The next _g59 call drops it from the working list unless its rules pick it.
            if (!loadedAssemblies.Contains(assembly))
                loadedAssemblies.Add(assembly);

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Runs _g1901 on each loaded assembly on the calling thread, including ones already extracted.
    /// Call it before _g64 to keep the order that ExtractAssemblies uses.
    /// </summary>
    internal void _g63()
    {
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            assembly._g1901();
        }
    }	// _g63

    /// <summary>
    /// Second extraction step for each loaded assembly, run on the calling thread.
    /// </summary>
    internal void _g64()
    {
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            assembly._g1902();
        }
    }	// _g64

    /// <summary>
    /// The type name is reduced once by _g1477._g1501, and that form goes to each assembly. Nothing
    /// is cached, so every call searches again.
    /// </summary>
    internal bool _g68(string memberName, string typeName)
    {
        string simpleTypeName = _g1477._g1501(typeName);
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g68(memberName, simpleTypeName))
                return true;
        }
        return false;
    }	// _g68

    /// <summary>
    /// Unlike _g68, the type name is passed unchanged, and no cache is used.
    /// </summary>
    internal bool _g72(string name, string typeName)
    {
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g72(name, typeName))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first non-null list, so an assembly earlier in the working list hides matches in
    /// later ones. Null means that no assembly answered.
    /// </summary>
    internal System.Collections.Generic.List<Copyright_LorriVik_g625> _g73(string name, string typeName)
    {
        System.Collections.Generic.List<Copyright_LorriVik_g625> members;

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            members = assembly._g73(name, typeName);
            if (members != null)
                return members;
        }
        return null;
    }	// _g73

    /// <summary>
    /// When an assembly is on record for this name, only that assembly is asked, and a null from it
    /// makes the method return null without trying the others. Otherwise the first assembly that
    /// answers is recorded for next time. The member lists themselves are not cached.
    /// </summary>
    internal System.Collections.Generic.List<Copyright_LorriVik_g625> _g74(string fullTypeName)
    {
        AssemblyReference cachedAssembly = FindCachedAssembly(fullTypeName);

        System.Collections.Generic.List<Copyright_LorriVik_g625> members;

        if (cachedAssembly != null)
        {
            members = cachedAssembly._g74(fullTypeName);
            if (members != null)
                return members;
        }
        else
        {
            // loop through all types, but this doesn't check if the type is used in this file
            foreach (AssemblyReference assembly in loadedAssemblies)
            {
                System.Collections.Generic.List<Copyright_LorriVik_g625> foundMembers = assembly._g74(fullTypeName);
                if (foundMembers != null)
                {
                    CacheAssembly(fullTypeName, assembly);
                    return foundMembers;
                }
            }
        }

        return null;
    }	// _g74

    internal bool _g81(string expression)
    {
        // this function is for checking things like 'IDataRecord.Load', to more quickly determine if something may be part of a .net type, and the list isn't going to check for a member's full name without the type name

        if (_g1599.Copyright_LorriVik_g1610(expression, '.') == -1)
            return false;

        // The leading part is trimmed, and an empty result means there is nothing to look up.
        string leadingPart = _g1477.Copyright_LorriVik_g1520(expression, -1).Trim();
        if (leadingPart.Length == 0)
            return false;

        // When the leading part stops short of the end of the expression, the character right
        // after it must be '|'; otherwise the expression is rejected.
        if (leadingPart.Length < expression.Length)
        {
            int nextIndex = leadingPart.Length;
            char nextChar = Copyright_LorriVik_g1615._g1679(expression, nextIndex);
            if (nextChar != '|')
                return false;
        }

        // A -1 from _g1599._g1613 means the leading part holds no dot, so there is no type part to
        // check.
        int dotIndex = _g1599._g1613(leadingPart, '.');
        if (dotIndex == -1)
            return false;
        // For a leading part "IDataRecord.Load" with the dot found at 11, Substring(0, 11) gives
        // "IDataRecord", which _g1477._g1501 reduces before it goes to _g82.
        string typeName = _g1477._g1501(leadingPart.Substring(0, dotIndex));
        if (typeName.Length == 0)
            return false;

        // now we're ready to check if it's a valid type

        if (_g82(typeName))
            return true;
        else
            return false;
    }	// _g81

    /// <summary>
    /// Uncached: every call asks each loaded assembly until one returns true.
    /// </summary>
    internal bool _g82(string name)
    {
        // checks the name as if it were a type
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g82(name))
                return true;
        }
        return false;
    }	// _g82

    /// <summary>
    /// Shares memberCheckCache with _g84, so a string cached by either method is answered from the
    /// cache by both. Misses are cached as false too, so a name is searched at most once until _g61
    /// runs. Each assembly receives both the full name and its _g1477._g1501 form.
    /// </summary>
    internal bool _g83(string name)
    {
        if (memberCheckCache.ContainsKey(name))
            return memberCheckCache[name];

        string simpleName = _g1477._g1501(name);
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g83(name, simpleName))
            {
                // Add cannot meet an existing key here, because the key was checked absent at the
                // top of the method.
                memberCheckCache.Add(name, true);
                return true;
            }
        }

        memberCheckCache.Add(name, false);
        return false;
    }	// _g83

    /// <summary>
    /// Caches both outcomes in memberCheckCache. When an assembly is on record for the name, only
    /// it is asked, and if it says no, false is cached without trying the others.
    /// </summary>
    internal bool _g84(string fullTypeName)
    {
        if (memberCheckCache.ContainsKey(fullTypeName))
            return memberCheckCache[fullTypeName];

        AssemblyReference cachedAssembly = FindCachedAssembly(fullTypeName);

        if (cachedAssembly != null)
        {
            if (cachedAssembly._g84(fullTypeName))
            {
                memberCheckCache.Add(fullTypeName, true);
                return true;
            }
        }
        else
        {
            // loop through all types
            foreach (AssemblyReference assembly in loadedAssemblies)
            {
                if (assembly._g84(fullTypeName))
                {
                    memberCheckCache.Add(fullTypeName, true);
                    CacheAssembly(fullTypeName, assembly);
                    return true;
                }
            }
        }

        memberCheckCache.Add(fullTypeName, false);
        return false;
    }	// _g84

    /// <summary>
    /// Same pattern as _g83, but with typeMemberCheckCache, which _g87 also reads and writes.
    /// </summary>
    internal bool _g86(string name)
    {
        if (typeMemberCheckCache.ContainsKey(name))
            return typeMemberCheckCache[name];

        string simpleName = _g1477._g1501(name);
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g86(name, simpleName))
            {
                typeMemberCheckCache.Add(name, true);
                return true;
            }
        }

        typeMemberCheckCache.Add(name, false);
        return false;
    }	// _g86

    /// <summary>
    /// Same pattern as _g84: the recorded assembly, if there is one, is the only one asked. Either
    /// outcome is cached in typeMemberCheckCache.
    /// </summary>
    internal bool _g87(string fullTypeName)
    {
        if (typeMemberCheckCache.ContainsKey(fullTypeName))
            return typeMemberCheckCache[fullTypeName];

        AssemblyReference cachedAssembly = FindCachedAssembly(fullTypeName);

        if (cachedAssembly != null)
        {
            if (cachedAssembly._g87(fullTypeName))
            {
                typeMemberCheckCache.Add(fullTypeName, true);
                return true;
            }
        }
        else
        {
            // loop through all types
            foreach (AssemblyReference assembly in loadedAssemblies)
            {
                if (assembly._g87(fullTypeName))
                {
                    typeMemberCheckCache.Add(fullTypeName, true);
                    CacheAssembly(fullTypeName, assembly);
                    return true;
                }
            }
        }

        typeMemberCheckCache.Add(fullTypeName, false);
        return false;
    }	// _g87

    /// <summary>
    /// Uncached; returns true as soon as any loaded assembly accepts the name.
    /// </summary>
    internal bool _g89(string name)
    {
        // things like System, System.Data, System.IO, System.Windows, etc.
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g89(name))
                return true;
        }
        return false;
    }	// _g89

    /// <summary>
    /// One result is cached per exact name, including false, until _g61 clears invalidTypeCache.
    /// </summary>
    internal bool _g94(string name)
    {
        // things like value as Integer - spaces in the type name, and may be generic collection with more than one type - are not valid but we need to check it, to know to just not call the .net-type-based conversion

        if (invalidTypeCache.ContainsKey(name))
            return invalidTypeCache[name];

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g94(name))
            {
                invalidTypeCache.Add(name, true);
                return true;
            }
        }

        invalidTypeCache.Add(name, false);
        return false;
    }	// _g94

    /// <summary>
    /// _g1022._g1026 splits the expression and may rewrite it through ref, so the assemblies
    /// receive the rewritten text along with its qualifier and member name. An invalid split, an
    /// empty qualifier or a qualifier-only expression returns false with isStatic false.
    /// </summary>
    internal bool _g106(string expression, out bool isStatic)
    {
        isStatic = false;

        // check if static
        string qualifier;
        bool isValid;
        string memberName;
        bool isQualifierOnly;
        _g1022._g1026(ref expression, out qualifier, out memberName, out isValid, out isQualifierOnly);
        if (!isValid || qualifier.Length == 0)
            return false;

        if (isQualifierOnly)
            return false;

        string mappedNamespace = null;     // only used for mapped Visual Basic namespaces

        // mappedNamespace is passed by ref through the whole loop, so a value one assembly sets is
        // what the next one receives. Each call reassigns isStatic, so after a full miss it holds
        // what the last assembly wrote, or false when no assembly is loaded.
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g106(expression, memberName, ref mappedNamespace, qualifier, out isStatic))
                return true;
        }

        return false;
    }	// _g106

    /// <summary>
    /// Overload that also reports the type name. typeName follows the same rule as isStatic and
    /// starts as an empty string.
    /// </summary>
    internal bool _g106(string expression, out bool isStatic, out string typeName)
    {
        isStatic = false;
        typeName = "";

        // check if static
        string qualifier;
        bool isValid;
        string memberName;
        bool isQualifierOnly;
        _g1022._g1026(ref expression, out qualifier, out memberName, out isValid, out isQualifierOnly);
        if (!isValid || qualifier.Length == 0)
            return false;

        if (isQualifierOnly)
            return false;

        string mappedNamespace = null;     // only used for mapped Visual Basic namespaces

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g106(expression, memberName, ref mappedNamespace, qualifier, out isStatic, out typeName))
                return true;
        }

        return false;
    }	// _g106

    /// <summary>
    /// Unlike _g106, a qualifier-only expression is not rejected; the flag is passed on and each
    /// assembly decides. Empty input and input with no dot return false before the split.
    /// </summary>
    internal bool _g108(string expression)
    {
        if (expression.Length == 0)
            return false;

        if (_g1599.Copyright_LorriVik_g1610(expression, '.') == -1)
            return false;

        // check if static
        string qualifier;
        bool isValid;
        string memberName;
        bool isQualifierOnly;
        _g1022._g1026(ref expression, out qualifier, out memberName, out isValid, out isQualifierOnly);
        if (!isValid || qualifier.Length == 0)
            return false;

        string mappedNamespace = null;     // only used for mapped Visual Basic namespaces

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g108(expression, memberName, ref mappedNamespace, qualifier, isQualifierOnly))
                return true;
        }

        return false;
    }	// _g108

    /// <summary>
    /// The cache key is the name alone, so a later call with the same name and a different kind
    /// gets the first call's answer. Not-found is stored as an empty string, which is also what
    /// callers receive.
    /// </summary>
    internal string _g109(string name, int kind)
    {        
        if (typeNameCache.ContainsKey(name))
            return typeNameCache[name];

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            string result = assembly._g109(name, kind);
                        
            // An assembly signals a miss with an empty string, and the first non-empty answer
            // wins.
            if (result.Length > 0)
            {
                typeNameCache.Add(name, result);
                return result;
            }
        }
                       
        typeNameCache.Add(name, "");
        return "";
    }	// _g109

    /// <summary>
    /// Uses assemblyByTypeName but no result cache. If the recorded assembly fails, the others are
    /// not tried, and members is reset to null at the end even though that call assigned it.
    /// </summary>
    internal bool _g111(string fullTypeName, int kind, out System.Collections.Generic.List<_g1362> members)
    {
        AssemblyReference cachedAssembly = FindCachedAssembly(fullTypeName);

        if (cachedAssembly != null)
        {
            if (cachedAssembly._g111(fullTypeName, kind, out members))
                return true;
        }

        else
        {
            foreach (AssemblyReference assembly in loadedAssemblies)
            {
                if (assembly._g111(fullTypeName, kind, out members))
                {
                    CacheAssembly(fullTypeName, assembly);
                    return true;
                }
            }
        }

        members = null;
        return false;
    }	// _g111

    /// <summary>
    /// Builds a new list on every read by joining each loaded assembly's non-null _g112 in list
    /// order. Duplicates across assemblies are kept.
    /// </summary>
    internal System.Collections.Generic.List<string> _g112
    {
        get
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (AssemblyReference assembly in loadedAssemblies)
            {
                if (assembly._g112 != null)
                    names.AddRange(assembly._g112);
            }
            return names;
        }
    }	// _g112

    /// <summary>
    /// Walks every dot in the line, reads the identifier that follows it, and offers each loaded
    /// assembly in turn the chance to rewrite the line. The first one that returns true ends the
    /// search for that dot. Lines without '(' are left alone.
    /// </summary>
    internal void _g119(ref string line, System.Text.StringBuilder builder, System.Collections.Generic.List<string> usings, ref int index, bool option, string fileName, System.Collections.Generic.Dictionary<string, int> usageCounts, string context)
    {
        // removes unused imports

        if (useFrameworkTypes && !_g1971._g1973)
            return;

        if (_g1599.Copyright_LorriVik_g1610(line, '(') == -1)
            return;

        // checked by all types
        System.Collections.Generic.Dictionary<string, string> attempted;

        // we're always going to check again from the start of the line
        // it is faster to use a dictionary for this - for larger lines only
        if (line.Length > 400)
            attempted = new System.Collections.Generic.Dictionary<string, string>();
        else
            attempted = null;

        int dotPosition = -1;
        // Each search starts one past the previous dot. Because the line is passed by ref, later
        // dots are found in the possibly rewritten text.
        while ((dotPosition = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, '.', dotPosition+1)) > -1)
        {
            // A dot in the last position has no identifier after it, and the scan of the whole
            // line stops there, not just that dot.
            if (dotPosition == line.Length - 1)
                return;

            // Only the text after the dot is given to _g887._g896, and an empty result skips this
            // dot.
            string identifier = _g887._g896(line.Substring(dotPosition + 1));

            if (identifier.Length != 0)
            {
                // dictionaries are used as cache when it is worth the trouble (slightly faster)

                string key, prefix;

                if (attempted != null)
                {
                    // For lines over 400 characters, the key is the string _g1477._g1519 returns
                    // for this dot's position plus the identifier. A key no assembly handled
                    // earlier is skipped, so repeated unhandled occurrences in a long line are
                    // tried only once.
                    prefix = _g1477._g1519(line, dotPosition);
                    key = prefix + identifier;
                    
                    // was attempted on the match - just go back and try the next one
                    if (attempted.ContainsKey(key))
                        continue;
                }
                else
                    key = null;

                bool handled = false;
                foreach (AssemblyReference assembly in loadedAssemblies)
                {
                    // The assembly receives dotPosition + 1, where the identifier starts, and may
                    // change line, builder, usings and index.
                    if (assembly._g119(ref line, builder, usings, ref index, option, fileName, usageCounts, context, identifier, dotPosition + 1))
                    {
                        handled = true;
                        break;
                    }
                }

                // Only unhandled keys are remembered, so a handled key is tried again at its next
                // occurrence.
                if (attempted != null && !handled)
                    attempted.Add(key, null);

            }   // not empty
        }
    }	// _g119

    /// <summary>
    /// Same dot scan as _g119, but calling each assembly's _g122. Unlike _g119, a line without '('
    /// is still scanned.
    /// </summary>
    internal void _g122(ref string line, bool option, string fileName, System.Text.StringBuilder builder, System.Collections.Generic.List<string> usings, ref int index)
    {
        // adds parentheses for used default member functions

        if (useFrameworkTypes && !_g1971._g1973)
            return;

        // see notes in _g119
        System.Collections.Generic.Dictionary<string, string> attempted;

        if (line.Length > 400)
            attempted = new System.Collections.Generic.Dictionary<string, string>();
        else
            attempted = null;

        int dotPosition = -1;
        while ((dotPosition = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, '.', dotPosition+1)) > -1)
        {
            // As in _g119, a trailing dot ends the scan for the whole line.
            if (dotPosition == line.Length - 1)
                return;

            string identifier = _g887._g896(line.Substring(dotPosition + 1));

            if (identifier.Length != 0)
            {
                string key, prefix;

                if (attempted != null)
                {
                    prefix = _g1477._g1519(line, dotPosition);
                    key = prefix + identifier;

                    // was attempted on the match - just go back and try the next one
                    if (attempted.ContainsKey(key))
                        continue;
                }
                else
                    key = null;

                bool handled = false;
                foreach (AssemblyReference assembly in loadedAssemblies)
                {
                    // Stops at the first assembly that reports it handled this identifier.
                    if (assembly._g122(ref line, option, fileName, builder, usings, ref index, identifier, dotPosition + 1))
                    {
                        handled = true;
                        break;
                    }
                }

                if (attempted != null && !handled)
                    attempted.Add(key, null);
            }   // identifier.Length != 0
        }
    }	// _g122

    /// <summary>
    /// Same dot scan as _g119, using each assembly's _g123, and again without the '(' precondition.
    /// </summary>
    internal void _g123(ref string line, bool option, string fileName, System.Text.StringBuilder builder, System.Collections.Generic.List<string> usings, ref int index)
    {
        // adds missing parentheses function calls, as well as indexer arguments

        if (useFrameworkTypes && !_g1971._g1973)
            return;

        // see notes in _g119
        System.Collections.Generic.Dictionary<string, string> attempted;

        if (line.Length > 400)
            attempted = new System.Collections.Generic.Dictionary<string, string>();
        else
            attempted = null;

        int dotPosition = -1;
        while ((dotPosition = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, '.', dotPosition+1)) > -1)
        {
            if (dotPosition == line.Length - 1)
                return;

            string identifier = _g887._g896(line.Substring(dotPosition + 1));

            if (identifier.Length != 0)
            {
                string key, prefix;

                if (attempted != null)
                {
                    prefix = _g1477._g1519(line, dotPosition);
                    key = prefix + identifier;

                    // was attempted on the match - just go back and try the next one
                    if (attempted.ContainsKey(key))
                        continue;
                }
                else
                    key = null;

                bool handled = false;
                foreach (AssemblyReference assembly in loadedAssemblies)
                {
                    // A true return also prevents the key from being added to attempted.
                    if (assembly._g123(ref line, option, fileName, builder, usings, ref index, identifier, dotPosition + 1))
                    {
                        handled = true;
                        break;
                    }
                }

                if (attempted != null && !handled)
                    attempted.Add(key, null);
            }   // identifier.Length != 0
        }
    }	// _g123

    /// <summary>
    /// Same dot scan, asking each assembly's ConvertFieldAccess. The first true for a dot ends the
    /// search for that dot.
    /// </summary>
    internal void Copyright_LorriVik_g125(ref string line, bool option, string fileName, System.Text.StringBuilder builder, System.Collections.Generic.List<string> usings, ref int index)
    {
        // convert value-types and string usage with == and !=

        if (useFrameworkTypes && !_g1971._g1973)
            return;

        // see notes in _g119
        System.Collections.Generic.Dictionary<string, string> attempted;

        if (line.Length > 400)
            attempted = new System.Collections.Generic.Dictionary<string, string>();
        else
            attempted = null;

        int dotPosition = -1;
        while ((dotPosition = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, '.', dotPosition+1)) > -1)
        {
            if (dotPosition == line.Length - 1)
                return;

            string identifier = _g887._g896(line.Substring(dotPosition + 1));

            if (identifier.Length != 0)
            {
                string key, prefix;

                if (attempted != null)
                {
                    prefix = _g1477._g1519(line, dotPosition);
                    key = prefix + identifier;

                    // was attempted on the match - just go back and try the next one
                    if (attempted.ContainsKey(key))
                        continue;
                }
                else
                    key = null;

                bool handled = false;
                foreach (AssemblyReference assembly in loadedAssemblies)
                {
                    if (assembly.ConvertFieldAccess(ref line, option, fileName, builder, usings, ref index, identifier, dotPosition + 1))
                    {
                        handled = true;
                        break;
                    }
                }

                if (attempted != null && !handled)
                    attempted.Add(key, null);
            }   // identifier.Length != 0
        }
    }	// Copyright_LorriVik_g125

    /// <summary>
    /// Same validation as _g108, then each assembly's _g128 is called with the qualifier-only flag
    /// passed on rather than rejected.
    /// </summary>
    internal bool _g128(string expression)
    {
        // for checking items that don't match a currently loaded type, but start with System.
        if (expression.Length == 0)
            return false;

        if (_g1599.Copyright_LorriVik_g1610(expression, '.') == -1)
            return false;

        string qualifier;
        bool isValid;
        string memberName;
        bool isQualifierOnly;
        _g1022._g1026(ref expression, out qualifier, out memberName, out isValid, out isQualifierOnly);
        if (!isValid || qualifier.Length == 0)
            return false;

        string mappedNamespace = null;     // only used for mapped Visual Basic namespaces

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            // The argument order differs from _g108: here the qualifier comes before
            // mappedNamespace.
            if (assembly._g128(expression, memberName, qualifier, ref mappedNamespace, isQualifierOnly))
                return true;
        }

        return false;
    }	// _g128

    /// <summary>
    /// Offers the value to each loaded assembly until one accepts it. The method returns nothing,
    /// so the caller cannot tell whether any assembly did.
    /// </summary>
    internal void _g129(string typeName, string memberName, string value)
    {
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g129(typeName, memberName, value))
                return;
        }
    }	// _g129

    /// <summary>
    /// Returns the first non-empty string an assembly produces. An invalid split, an empty
    /// qualifier or no match gives an empty string. Qualifier-only expressions are passed on.
    /// </summary>
    internal string Copyright_LorriVik_g130(string expression)
    {
        string qualifier;
        bool isValid;
        string memberName;
        bool isQualifierOnly;
        _g1022._g1026(ref expression, out qualifier, out memberName, out isValid, out isQualifierOnly);
        if (!isValid || qualifier.Length == 0)
            return "";

        string mappedNamespace = null;     // only used for mapped Visual Basic namespaces

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            string result = assembly.Copyright_LorriVik_g130(expression, memberName, ref mappedNamespace, qualifier, isQualifierOnly);
            if (result.Length > 0)
                return result;
        }
        return "";
    }	// Copyright_LorriVik_g130

    /// <summary>
    /// All three outputs start empty and are reassigned by each assembly call. After a full miss
    /// they hold the last assembly's values, or stay empty when no assembly is loaded or the split
    /// fails.
    /// </summary>
    internal bool _g131(string expression, out string firstResult, out string secondResult, out string thirdResult)
    {
        firstResult = "";
        secondResult = "";
        thirdResult = "";

        string qualifier;
        bool isValid;
        string memberName;
        bool isQualifierOnly;
        _g1022._g1026(ref expression, out qualifier, out memberName, out isValid, out isQualifierOnly);
        if (!isValid || qualifier.Length == 0)
            return false;

        string mappedNamespace = null;     // only used for mapped Visual Basic namespaces

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g131(expression, memberName, ref mappedNamespace, qualifier, out firstResult, out secondResult, out thirdResult, isQualifierOnly))
                return true;
        }

        return false;
    }	// _g131

    /// <summary>
    /// When ExpressionTypes.ToSystemTypeName returns a non-empty name, that name replaces the input
    /// for both the search and the cache entry, so the original form is never stored as a key and
    /// goes through ToSystemTypeName again on each call.
    /// </summary>
    internal bool _g133(string name, int kind)
    {
        // The raw name is looked up first, then its ToSystemTypeName form. The cache ignores kind,
        // so a result found for one kind is returned for any other.
        if (typeCheckCache.ContainsKey(name))
            return typeCheckCache[name];

        // for things like List(Of ...), we don't want to use the full type name

        string baseName = ExpressionTypes.ToSystemTypeName(name);
        // A non-empty base name replaces the input from here on, and a result already cached for
        // it is returned without a search.
        if (baseName.Length > 0)
        {
            // return result from prior check
            if (typeCheckCache.ContainsKey(baseName))
                return typeCheckCache[baseName];

            name = baseName;
        }

        string simpleName = _g1477._g1501(name);

        // A false from every loaded assembly is cached as well.
        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g133(name, kind))
            {
                typeCheckCache.Add(name, true);
                return true;
            }
        }

        typeCheckCache.Add(name, false);
        return false;
    }	// _g133

    /// <summary>
    /// Shares typeCheckCache with the other overload. matchedName is the key on a cache hit, the
    /// assembly's reported name on a fresh hit and empty on a fresh miss. A cached false therefore
    /// reports the key as matchedName, while a fresh false reports an empty string.
    /// </summary>
    internal bool _g133(string name, int kind, out string matchedName)
    {
        if (typeCheckCache.ContainsKey(name))
        {
            matchedName = name;
            return typeCheckCache[name];
        }

        // for things like List(Of ...), we don't want to use the full type name

        string baseName = ExpressionTypes.ToSystemTypeName(name);
        if (baseName.Length > 0)
        {
            // return result from prior check
            if (typeCheckCache.ContainsKey(baseName))
            {
                matchedName = baseName;
                return typeCheckCache[baseName];
            }

            // From here on the base name serves as both the search term and the cache key.
            name = baseName;
        }

        foreach (AssemblyReference assembly in loadedAssemblies)
        {
            if (assembly._g133(name, kind, out matchedName))
            {
                typeCheckCache.Add(name, true);
                return true;
            }
        }

        typeCheckCache.Add(name, false);
        // Overwrites whatever the last assembly call put in the out parameter, so a fresh miss
        // ends with an empty name.
        matchedName = "";
        return false;
    }	// _g133
}
