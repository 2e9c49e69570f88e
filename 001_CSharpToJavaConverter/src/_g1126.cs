/// <summary>
/// The _g524 build's name of the conversion context (TypeInfo_2, through CodeContext): whether a
/// type scan is running (as _g1228's Copyright_LorriVik_g1240), the type being converted, its
/// namespace and the namespace levels of indentation; each member calls the existing one.
/// </summary>
internal static class _g1126
{
	internal static bool Copyright_LorriVik_g1135 => TypeInfo_2.IsActive;
	internal static int _g1166 => CodeContext.ExtraIndentLevels;
	internal static string _g1169() => CodeContext.CurrentTypeName();
	internal static string _g1174 => CodeContext.Namespace;
}
