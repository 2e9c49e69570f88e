/// <summary>
/// Pairs a token kind with its text; the one-argument constructor uses the kind's enum name as the
/// text and marks it as default text.
/// </summary>
class TokenEntry
{
    internal TokenKind Kind;
    internal string Text;
    internal bool IsDefaultText;

    internal TokenEntry(TokenKind kind)
    {
        Kind = kind;
        Text = Kind.ToString();
        IsDefaultText = true;
    }

    internal TokenEntry(TokenKind kind, string text, bool isDefaultText)
    {
        Kind = kind;
        Text = text;
        IsDefaultText = isDefaultText;
    }
}
