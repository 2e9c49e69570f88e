using System.Collections.Generic;

/// <summary>
/// A assembly resolution failure message as ConvertProjectOrDirectory uses it, with the fields its callers read and set.
/// </summary>
internal class AssemblyResolutionFailureMessage
{
	internal Windows.Forms.Form Instance;
	internal string CsPathSource;
	internal string Value2;
	internal List<AssemblyResolutionFailure> UnresolvedAssemblies;
	internal ref bool ContinueWithUnconvertedReferences;
	internal string Value5;

	internal AssemblyResolutionFailureMessage(Windows.Forms.Form instance, string csPathSource, string value2, List<AssemblyResolutionFailure> unresolvedAssemblies, ref bool continueWithUnconvertedReferences, string value5)
	{
		Instance = instance;
		CsPathSource = csPathSource;
		Value2 = value2;
		UnresolvedAssemblies = unresolvedAssemblies;
		ContinueWithUnconvertedReferences = continueWithUnconvertedReferences;
		Value5 = value5;
	}
}
