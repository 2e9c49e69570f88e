/// <summary>
/// A name that is a reserved word in Java gets a leading underscore, as the conversion writes an
/// escaped keyword ("@class" becomes "_class", Identifier.FixAtCharThatPrecedesIdentifier).
/// </summary>
internal static class JavaNames
{
	internal static string Escape(string name) => "_" + name;
}
