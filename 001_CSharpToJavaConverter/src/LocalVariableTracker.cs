using System.Collections.Generic;
using System.Text;

/// <summary>
/// The name the main pass uses for the member and local registry of Method_AST; each member calls
/// the member of the same place and shape there. (The statement conversions are in
/// LocalVariableTracker.Expressions.cs.)
/// </summary>
internal static partial class LocalVariableTracker
{
    internal static void ExitScope(int braceLevel) { Method_AST.RemoveLocalsOutOfScope(braceLevel); }
    internal static void ConvertDeclarations(ref string code, string className, bool isStatic) { Method_AST.ConvertExtensionMethodCalls(ref code, className, isStatic); }
    internal static void ParseParameters(string declaration, bool isIndexer, out int parameterCount, out int expectedParameterCount, out bool hasParamsArray, out List<ParameterInfo> parameters) { Method_AST.GetMethodParameters(declaration, isIndexer, out parameterCount, out expectedParameterCount, out hasParamsArray, out parameters); }
    internal static bool TryGetExplicitImplementations(string methodName, List<ParameterInfo> parameters, out List<GenericMethodData> overloads) { return Method_AST.HasGenericOverloads(methodName, parameters, out overloads); }
    internal static bool TryGetExtensionMethod(string methodName, out NameConflict conflict) { return Method_AST.TryGetMethodConflict(methodName, out conflict); }
    internal static void RegisterExtensionMethod(string name, NameConflict conflict) { Method_AST.SetConflict(name, conflict); }
    internal static void AddVariable(string name, string className, bool isClassMember, string accessModifier, string genericArguments, bool isStatic, string arraySuffix, bool holdsDelegate, bool isProtected, string typeName, bool isConstant, int scopeDepth, bool isTypeParameter, SpecialType specialType) { Method_AST.AddField(name, className, isClassMember, accessModifier, genericArguments, isStatic, arraySuffix, holdsDelegate, isProtected, typeName, isConstant, scopeDepth, isTypeParameter, specialType); }
    internal static List<string> GetEnumCaseValues(string enumName, string constantName) { return Method_AST.GetEnumConstantAliases(enumName, constantName); }
    internal static bool IsLocalVariable(string name) { return Method_AST.IsLocalVariable(name); }
    internal static bool IsSimpleVariable(string name) { return Method_AST.IsVariableName(name); }
    internal static bool IsParameter(string name) { return Method_AST.IsNonPublicClassField(name); }

    /// <summary>
    /// True for a method or variable whose type has an indexer, so that indexing its value is a
    /// call of the indexer's get method.
    /// </summary>
    internal static bool IsIndexedVariable(string name)
    {
        string typeName = Method_AST.GetMethodReturnType(name);
        if (string.IsNullOrEmpty(typeName))
        {
            typeName = Method_AST.GetVariableTypeName(name);
        }
        if (string.IsNullOrEmpty(typeName))
        {
            return false;
        }
        List<IndexerInfo> indexers = TargetLanguage.GetIndexers(typeName);
        return indexers != null && indexers.Count > 0;
    }
}
