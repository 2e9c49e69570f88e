using System.Collections.Generic;

/// <summary>
/// The type scans under a _g build name (Program.cs and the _g passes): _g307 the scan pass, _g293
/// and _g294 the delegate look-ups, _g64 and _g67 the struct and enum checks; each member calls
/// CodeDetails (_g272.cs).
/// </summary>
internal static class _g287
{
	internal static bool _g64(string name) => CodeDetails.IsStruct(name);
	internal static bool _g67(string name) => CodeDetails.IsEnum(name);
	internal static bool _g293(string name, int parameterCount) => CodeDetails.IsDelegate(name, parameterCount);
	internal static _g2263 _g294(string name, int parameterCount) => CodeDetails.GetDelegate(name, parameterCount);
	internal static void _g307(List<string> lines, Copyright_LorriVik_g1235 pass, bool startInsideBody, string sourceName) => CodeDetails.AcquireCodeDetails(lines, pass, startInsideBody, sourceName);
}
