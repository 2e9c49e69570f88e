/// <summary>
/// The type-name helpers under the name CSharpTests uses: GetTypeArguments counts the arguments of
/// "&lt;...&gt;" (GenericTypeIndexing), GetTargetTypeName is the last name segment without type
/// arguments (ParsingHelper). Each member calls the existing one.
/// </summary>
internal static class StatementUtil
{
	internal static int GetTypeArguments(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
	internal static string GetTargetTypeName(string typeName) => CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(typeName);
}
