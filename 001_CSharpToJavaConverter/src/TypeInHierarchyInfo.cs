using System.Collections.Generic;

/// <summary>
/// A type in hierarchy info as SharedProjectHelper uses it, with the fields its callers read and set.
/// </summary>
internal class TypeInHierarchyInfo
{
	internal List<object> BaseTypes;
	internal char Components;
	internal char Curlies;
	internal string Definition;
	internal string ExtendsClassName;
	internal List<string> IncludePackagesNeeded;
	internal List<string> Members;
	internal string NamespaceName;
	internal Stack<string> Nesting;
	internal string SourceFileName;
	internal object TypeDef;
}
