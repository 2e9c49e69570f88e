using System;
using System.Collections.Generic;

// The members DelegateConverter.cs uses that no piece of it declares.
internal static partial class DelegateConverter
{
    /// <summary>
    /// The Action parameter counts and Func type-argument counts met while converting, each once,
    /// in the order met; DelegateInterfaces generates one interface for each.
    /// </summary>
    internal static readonly List<int> _m4 = new List<int>();
    internal static readonly List<int> Copyright_LorriVik_m5 = new List<int>();

    private static void _g464(int parameterCount)
    {
        if (!_m4.Contains(parameterCount))
            _m4.Add(parameterCount);
    }

    private static void Copyright_LorriVik_g465(int typeArgumentCount)
    {
        if (!Copyright_LorriVik_m5.Contains(typeArgumentCount))
            Copyright_LorriVik_m5.Add(typeArgumentCount);
    }

    internal static String ActionInterfaceName(int parameterCount) { return getActionInterfaceName(parameterCount); }
    internal static String FuncInterfaceName(int parameterCount) { return getFuncInterfaceName(parameterCount); }

    private static List<string> _m41 { get { return _g524.ListTypes; } }
    private static void _m36(string line, int arrowIndex, out List<string> bodyLines) { _g524._m32(line, arrowIndex, out bodyLines); }
    private static void _m37(string line, int index, out string methodName, out bool requiresConversion, out int openParenthesis, out int closeParenthesis, out bool isLambda) { _g524._m33(line, index, out methodName, out requiresConversion, out openParenthesis, out closeParenthesis, out isLambda); }
}
