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

    // The look-ups fixEventsAndDelegates and processDelegate make, under names that stand for other
    // things elsewhere (DelegateLookup is DelegateManager's, DelegateRegistry and GenericsHelper
    // are Method_AST's), so they are held here: the declared delegate types of CodeDetails, then
    // the framework and referenced-assembly ones (as _g524.DelegateInstances.cs, the other version of this class,
    // asks _g287._g294, then _g456._g457 and _g458).
    private static class DelegateLookup
    {
        internal static _g2263 getDelegate(string name, int typeArgumentCount) { return CodeDetails.GetDelegate(name, typeArgumentCount); }
    }

    private static class DelegateRegistry
    {
        internal static readonly DelegateTypes LocalDelegates = new DelegateTypes(false);
        internal static readonly DelegateTypes GlobalDelegates = new DelegateTypes(true);
    }

    private sealed class DelegateTypes
    {
        private readonly bool referenced;

        internal DelegateTypes(bool referenced)
        {
            this.referenced = referenced;
        }

        internal _g2263 find(string name, int typeArgumentCount) { return (referenced ? _g456._g458 : _g456._g457)._g71(name, typeArgumentCount); }
    }

    private static class GenericsHelper
    {
        internal static int countTypeArguments(string typeArguments) { return JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments); }
    }

    private static class ParameterHelper
    {
        internal static String getParameterTypes(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
    }

    private static class SourceInfo
    {
        internal static bool importsSystem { get { return ProjectTypes.KnownTypeWasIdentified("System"); } }
    }

    private static class ImportsHelper
    {
        internal static bool isImported(string name, string qualifiedName) { return QualifiedNameMatcher.MatchesTypeName(name, qualifiedName); }
    }
}
