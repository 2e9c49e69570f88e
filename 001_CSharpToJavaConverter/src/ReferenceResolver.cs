/*
 * Pass-through wrappers over AssemblyInfoHelper; each result, out value and side effect comes from
 * the member called.
 */
using System.Collections.Generic;

/// <summary>
/// The name SystemReferencer uses for the assembly resolution members of AssemblyInfoHelper; each
/// member calls the existing one.
/// </summary>
internal static class ReferenceResolver
{
    /// <summary>
    /// Reads and writes the helper's own value, so a folder set here is the one every other user of
    /// LastResolutionFolder sees.
    /// </summary>
    internal static string DllFolder { get { return AssemblyInfoHelper.LastResolutionFolder; } set { AssemblyInfoHelper.LastResolutionFolder = value; } }
    internal static bool IsFrameworkAssembly(string assemblyName) { return AssemblyInfoHelper.IsFrameworkAssembly(assemblyName); }
    internal static bool IsStrongName(string assemblyName) { return AssemblyInfoHelper.IsFullAssemblyName(assemblyName); }
    internal static bool IsSystemAssembly(string assemblyName, bool resolveFlag) { return AssemblyInfoHelper.ResolveAssembly(assemblyName, resolveFlag); }
    /// <summary>
    /// The list is passed as the same object, so any items the callee adds reach the caller.
    /// </summary>
    internal static void AddSystemAssemblyPath(string path, string assemblyName, List<SystemReferenceItem> unresolvedAssemblies, out bool fileExists, bool resolveFlag) { AssemblyInfoHelper.ResolveAssemblyFile(path, assemblyName, unresolvedAssemblies, out fileExists, resolveFlag); }
}
