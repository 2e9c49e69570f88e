/// <summary>
/// The operators a type of the converted code overloads. RegisterOperator records the operator an
/// operator declaration line overloads with the type being converted, as the member registry
/// (Method_AST) records it for an operator line; other lines are left to the scans.
/// </summary>
internal static partial class OperatorOverloads
{
    internal static void RegisterOperator(string line)
    {
        if (MemberDeclaration.IsOperatorOverload(line))
        {
            Method_AST.AddMethodDeclaration(line, false, "", null, -1, LineKind.MethodHeader);
        }
    }
}
