using System.Collections.Generic;

/// <summary>
/// A c sharp to java replacements map as ClassNamespaceAssemblyTracker uses it, with the fields its callers read and set.
/// </summary>
internal class CSharpToJavaReplacementsMap
{
	internal string ClassPortion;
	internal string ClassName;
	internal object Value2;
	internal string namespaceAlteration;
	internal string namespaceKey;
	internal List<ReplacementPath> replacements;

	internal CSharpToJavaReplacementsMap(string classPortion, string className, object value2)
	{
		ClassPortion = classPortion;
		ClassName = className;
		Value2 = value2;
	}
}
