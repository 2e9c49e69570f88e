/// <summary>
/// The _g524 build's name of the conversion context (CodeContext): the type being converted, its
/// namespace and the namespace levels of indentation; each member calls the existing one.
/// </summary>
internal static class _g1126
{
	internal static int _g1166 => CodeContext.ExtraIndentLevels;
	internal static string _g1169() => CodeContext.CurrentTypeName();
	internal static string _g1174 => CodeContext.Namespace;
}
