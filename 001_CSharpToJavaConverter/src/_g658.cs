using System.Collections.Generic;

/// <summary>
/// The assembly helpers under the name the framework type map (_g54.cs) uses for them: _g56
/// ExtractFrameworkAssemblies, _g57 PrepareAssemblies, Copyright_LorriVik_g670
/// LoadFrameworkAssembly (by full name), _g714 UsesWpf. Each member calls the existing one in
/// AssemblyInfoHelper.
/// </summary>
internal static partial class _g658
{
	internal static void _g56(List<_g1593> allAssemblies, List<_g1593> loadedAssemblies) => AssemblyInfoHelper.ExtractFrameworkAssemblies(allAssemblies, loadedAssemblies);
	internal static void _g57(List<_g1593> assemblies) => AssemblyInfoHelper.PrepareAssemblies(assemblies);
	internal static System.Reflection.Assembly Copyright_LorriVik_g670(string fullName) => AssemblyInfoHelper.LoadFrameworkAssembly(fullName);
	internal static bool _g714 => AssemblyInfoHelper.UsesWpf;
}
