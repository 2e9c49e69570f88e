/// <summary>
/// How a declared type is written: its notation, its generic decorations and the text that creates
/// an array of it.
/// </summary>
internal class TypeUse
{
	internal string ToNotation = "";
	internal string Decorations = "";
	internal string ArrayCreate = "";
	internal bool IsArray;
	internal bool IsGenericType;
}
