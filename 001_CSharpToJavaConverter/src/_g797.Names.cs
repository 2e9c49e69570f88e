using System.Collections.Generic;

// The private members _g797.2.cs reads that no piece of _g797 declares: the operator characters
// that, just before an operand, make it part of a larger expression (Program.2.cs holds the same
// lists as OperatorChars and OperatorCharsWithoutAngleBrackets).
internal static partial class _g797
{
    private static readonly List<char> Copyright_LorriVik_m0 = new List<char> { '+', '-', '!', '~', '*', '/', '%', '<', '>' };
    private static readonly List<char> _m1 = new List<char> { '+', '-', '!', '~', '*', '/', '%' };
}
