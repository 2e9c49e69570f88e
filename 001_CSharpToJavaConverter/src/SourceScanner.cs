using System.Collections.Generic;

/// <summary>
/// The type scans under the name the engine's main pass uses; each member calls CodeDetails
/// (_g272.cs). A delegate looked up by name alone is taken as one without type parameters.
/// </summary>
internal static class SourceScanner
{
	internal static void Scan(List<string> lines, ScanKind pass, bool startInsideBody, string sourceName) => CodeDetails.AcquireCodeDetails(lines, pass, startInsideBody, sourceName);
	internal static _g2263 FindDelegate(string name, int typeParameterCount) => CodeDetails.GetDelegate(name, typeParameterCount);
	internal static bool IsDelegate(string name) => CodeDetails.IsDelegate(name, 0);
}
