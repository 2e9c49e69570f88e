/// <summary>
/// Finds a method call inside the arguments of the call that spans start to end, so JavaType can
/// convert the inner call first, as in "f1(f2(x), y)", where the inner call is "f2(x)".
/// </summary>
internal static class JavaPositionHelper
{
    /// <summary>
    /// On success, openPosition is where the inner call's name begins and closePosition is its
    /// closing parenthesis; both lie inside the outer call's argument list.
    /// </summary>
    internal static bool GetMethodCallStartEndPositions(string code, int startPosition, int endPosition, out int openPosition, out int closePosition)
    {
        openPosition = -1;
        closePosition = -1;
        int argumentsOpen = StringHelper.IndexOfChar(code, '(', startPosition);
        if (argumentsOpen < 0 || argumentsOpen >= endPosition)
            return false;
        for (int index = argumentsOpen + 1; index < endPosition; index++)
        {
            if (code[index] == '"' || code[index] == '\'')
            {
                // Skips a literal, so a parenthesis inside a string is not taken as a call.
                int literalEnd = code.IndexOf(code[index], index + 1);
                if (literalEnd < 0)
                    return false;
                index = literalEnd;
                continue;
            }
            if (code[index] == '(' && IsNameChar(code[index - 1]))
            {
                int nameStart = index - 1;
                while (nameStart > argumentsOpen + 1 && (IsNameChar(code[nameStart - 1]) || code[nameStart - 1] == '.'))
                    nameStart--;
                int callClose = BracketHelper.FindMatchingBracket(code, index, BracketType.Round);
                if (callClose < 0 || callClose >= endPosition)
                    return false;
                openPosition = nameStart;
                closePosition = callClose;
                return true;
            }
        }
        return false;
    }

    private static bool IsNameChar(char character)
    {
        return char.IsLetterOrDigit(character) || character == '_';
    }
}
