/// <summary>
/// Whether referenced assemblies are consulted, under the name TargetLanguage (z_a989.cs) uses.
/// </summary>
internal static class ReferenceSettings
{
	internal static bool UseReferences => SharedProjectHelper.UseVSReferences;
}
