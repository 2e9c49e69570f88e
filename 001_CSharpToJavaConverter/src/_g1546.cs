/// <summary>
/// The project's references under the name the framework type map (_g54.cs) uses for them:
/// Copyright_LorriVik_g1550 tells an assembly the project references, as AssemblyInventory asks
/// SystemReferencer. Each member calls the existing one.
/// </summary>
internal static class _g1546
{
	internal static bool Copyright_LorriVik_g1550(string assemblyName) => CSharpConverter.SystemReferencer.Contains(assemblyName);
}
