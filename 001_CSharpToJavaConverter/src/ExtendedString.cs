/// <summary>
/// Pairs a TextKey with text, flagging whether the text is a default.
/// </summary>
internal class ExtendedString
{
	internal TextKey Key;
	internal string Text;
	internal bool IsDefaultText;

	internal ExtendedString(TextKey key)
	{
		Key = key;
		// Default text is the key's ToString result.
		Text = ((object)Key).ToString();
		IsDefaultText = true;
	}

	internal ExtendedString(TextKey key, string text, bool isDefaultText)
	{
		Key = key;
		Text = text;
		IsDefaultText = isDefaultText;
	}
}
