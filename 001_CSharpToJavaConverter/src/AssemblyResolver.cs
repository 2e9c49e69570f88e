/*
 * Forwards each call unchanged to AssemblyInfoHelper, so every result is whatever the matching
 * member there returns or sets. Its arguments, including the out flag and the list of unresolved
 * assemblies, are handed straight through.
 */
using System.Collections.Generic;

/// <summary>
/// The name ProjConverter uses for the assembly resolution members of AssemblyInfoHelper; each
/// member calls the existing one.
/// </summary>
internal static class AssemblyResolver
{
    /// <summary>
    /// Reads and writes AssemblyInfoHelper.LastResolutionFolder directly, so a value set under
    /// either name is seen under the other.
    /// </summary>
    internal static string LastAssemblyFolder { get { return AssemblyInfoHelper.LastResolutionFolder; } set { AssemblyInfoHelper.LastResolutionFolder = value; } }
    internal static bool IsIgnorable(string assemblyName) { return AssemblyInfoHelper.IsExcludedAssembly(assemblyName); }
    internal static bool IsFrameworkAssembly(string assemblyName) { return AssemblyInfoHelper.IsFrameworkAssembly(assemblyName); }
    internal static bool IsKnownAssembly(string assemblyName, bool resolveFlag) { return AssemblyInfoHelper.ResolveAssembly(assemblyName, resolveFlag); }
    /// <summary>
    /// fileExists holds whatever the helper assigns to it, and entries added to
    /// unresolvedAssemblies land in the caller's list.
    /// </summary>
    internal static void TryLoadAssembly(string path, string assemblyName, List<SystemReferenceItem> unresolvedAssemblies, out bool fileExists, bool resolveFlag) { AssemblyInfoHelper.ResolveAssemblyFile(path, assemblyName, unresolvedAssemblies, out fileExists, resolveFlag); }
}
