/// <summary>
/// Holds a CSharpVariableType together with a fully qualified name and a struct-or-enum flag. The
/// one-argument constructor takes the name from the type's ToString() and always sets the flag to
/// true.
/// </summary>
internal class CSharpVariableClass
{
    internal CSharpVariableType VariableCSharpTokenNode;
    internal string VariableFullyQualifiedCSharpName;
    internal bool IsStructOrEnum;

    internal CSharpVariableClass(CSharpVariableType type)
    {
        VariableCSharpTokenNode = type;
        VariableFullyQualifiedCSharpName = VariableCSharpTokenNode.ToString();
        IsStructOrEnum = true;
    }

    internal CSharpVariableClass(CSharpVariableType type, string fullName, bool isStructOrEnum)
    {
        VariableCSharpTokenNode = type;
        VariableFullyQualifiedCSharpName = fullName;
        IsStructOrEnum = isStructOrEnum;
    }
}
