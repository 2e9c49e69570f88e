/// <summary>
/// Set while a project conversion runs its passes after the first; the inventory of the referenced
/// assemblies answers only then.
/// </summary>
internal partial class ConversionState
{
	internal static bool IsSecondPass;
}
