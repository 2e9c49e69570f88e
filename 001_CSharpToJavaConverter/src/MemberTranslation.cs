/// <summary>
/// How a library member is written in Java: its translated name and type, the text that replaces a
/// use of it, whether it has a getter and a setter, and whether it has no Java equivalent at all.
/// </summary>
internal class MemberTranslation
{
	internal string TranslatedName = "";
	internal string TranslatedType = "";
	internal string ReplacementText = "";
	internal bool HasGetter;
	internal bool HasSetter;
	internal bool IsUnsupported;
}
