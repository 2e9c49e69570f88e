/// <summary>
/// The XML documentation element a block comment can open with, under its _g build name:
/// ElvaLin_g165 the summary element, as in "/* &lt;summary&gt;".
/// </summary>
internal static class _g157
{
	internal const string ElvaLin_g165 = "summary";
}
