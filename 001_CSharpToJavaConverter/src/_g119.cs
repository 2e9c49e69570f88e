/// <summary>
/// A _g build's name of TargetLanguage (z_a989.cs) for its two assembly inventories, as _a1352 and
/// z_a989 name them in the other builds: the framework types first, then the referenced types.
/// </summary>
internal static class _g119
{
	internal static AssemblyTypes Copyright_LorriVik_g120 => TargetLanguage.FrameworkTypes;
	internal static AssemblyTypes ElvaLin_g120 => TargetLanguage.FrameworkTypes;
	internal static AssemblyTypes _g121 => TargetLanguage.ReferencedTypes;
}
