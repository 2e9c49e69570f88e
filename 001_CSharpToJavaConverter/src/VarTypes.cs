using System.Collections.Generic;

/// <summary>
/// The name JavaHelperFunctions uses for the variable registry of Method_AST; each member calls
/// the existing one.
/// </summary>
internal static class VarTypes
{
    internal static List<CSVariable> ClassDataTypes { get { return Method_AST.CurrentClassFields; } }

    /// <summary>
    /// The type arguments of the variable's declared type, or "" when the variable is unknown.
    /// </summary>
    internal static string GetGenericArguments(string name)
    {
        string typeName, genericArguments, arraySuffix;
        if (Method_AST.TryGetVariableType(name, out typeName, out genericArguments, out arraySuffix))
        {
            return genericArguments;
        }
        return "";
    }
}
