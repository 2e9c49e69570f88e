/*
 * Forwards C# statement tests to CSharpTests, one static method per test. Each passes its
 * arguments through unchanged and returns the result from CSharpTests, adding no checks and
 * keeping no state, so the methods may be called in any order. Several split a header or parameter
 * text into pieces through out parameters, which C# assigns before a normal return. The using
 * directive covers the List and Dictionary types those signatures carry.
 */
using System.Collections.Generic;

/// <summary>
/// The C# statement tests under a _g build name (CSharpTests order); each member calls CSharpTests.
/// </summary>
internal static class _g214
{
    /// <summary>
    /// isTypeLevel and className reach CategorizeStatement as given; the wrapper does not derive
    /// them from the statement.
    /// </summary>
    internal static CSharpStatementCategory _g217(string statement, bool isTypeLevel, string className) { return CSharpTests.CategorizeStatement(statement, isTypeLevel, className); }
    internal static bool _g223(string statement) { return CSharpTests.IsEventDeclaration(statement); }
    // The scans' indexer record tests a header for an indexer here, as the other version of the scans (CodeDetails.cs) does.
    internal static bool Copyright_LorriVik_g225(string statement) { return CSharpTests.IsIndexerDeclaration(statement); }
    internal static string _g228(string statement) { return CSharpTests.GetAccessModifier(statement); }
    internal static bool _g229(string statement) { return CSharpTests.IsPrivateOrDefault(statement); }
    internal static string _g231(string statement) { return CSharpTests.GetDeclaredName(statement); }
    internal static string _g232(string statement) { return CSharpTests.GetClassName(statement); }
    internal static string _g233(string statement) { return CSharpTests.GetStructName(statement); }
    internal static string _g234(string statement) { return CSharpTests.GetInterfaceName(statement); }
    internal static string _g237(string statement) { return CSharpTests.GetNameBeforeColon(statement); }
    internal static string _g238(string statement) { return CSharpTests.GetMethodName(statement); }
    internal static bool Copyright_LorriVik_g240(string statement) { return CSharpTests.HasAccessModifier(statement); }
    internal static bool _g242(string statement) { return CSharpTests.StartsBlock(statement); }
    internal static int ElvaLin_g245(string text) { return CSharpTests.FindParameterListStart(text); }
    /// <summary>
    /// Both counts come back through out parameters, and the isIndexer flag is passed on so
    /// CountParameters is told whether the text belongs to an indexer.
    /// </summary>
    internal static void _g247(string text, bool isIndexer, out int parameterCount, out int requiredParameterCount) { CSharpTests.CountParameters(text, isIndexer, out parameterCount, out requiredParameterCount); }
    internal static string _g251(string statement) { return CSharpTests.GetDeclaredType(statement); }
    internal static void _g252(string declaration, out bool isReadOnly, out bool isWriteOnly) { CSharpTests.GetAutoPropertyAccess(declaration, out isReadOnly, out isWriteOnly); }
    internal static string _g253(string statement) { return CSharpTests.GetNamespaceName(statement); }
    /// <summary>
    /// The second argument is passed on as it stands, even though its name says unused.
    /// </summary>
    internal static string _g254(string statement, bool unused) { return CSharpTests.GetMemberName(statement, unused); }
    /// <summary>
    /// One header yields four strings through out parameters: the declaration, the type parameters,
    /// the base types and the constraints.
    /// </summary>
    internal static void _g258(string header, out string declaration, out string typeParameters, out string baseTypes, out string constraints) { CSharpTests.SplitTypeHeader(header, out declaration, out typeParameters, out baseTypes, out constraints); }
    internal static void _g259(string header, TypeKind kind, out string baseClass, out List<BaseTypeInfo> baseTypes, out string baseClassTypeArguments, out List<string> baseClassTypeArgumentList) { CSharpTests.GetBaseTypes(header, kind, out baseClass, out baseTypes, out baseClassTypeArguments, out baseClassTypeArgumentList); }
    /// <summary>
    /// One parameter text yields nine outputs, from its name and type parts to its modifiers, its
    /// default value and two flags.
    /// </summary>
    internal static void ElvaLin_g260(string parameter, out string name, out string typeArguments, out string type, out string arraySuffix, out string modifiers, out bool isVoidPointer, out string defaultValue, out bool isArgList) { CSharpTests.SplitParameter(parameter, out name, out typeArguments, out type, out arraySuffix, out modifiers, out isVoidPointer, out defaultValue, out isArgList); }
    internal static List<string> _g261(string declaration) { return CSharpTests.GetTypeParameters(declaration); }
    internal static void _g262(string declaration, out List<string> typeParameters, out Dictionary<string, List<string>> constraints) { CSharpTests.GetTypeParameterConstraints(declaration, out typeParameters, out constraints); }
    /// <summary>
    /// Returns the text CSharpTests gives for a foreach variable and passes back inIndex, starting
    /// from the parenthesis index the caller supplies.
    /// </summary>
    internal static string _g273(string statement, int parenIndex, out int inIndex) { return CSharpTests.GetForeachVariable(statement, parenIndex, out inIndex); }
}
