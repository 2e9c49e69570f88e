/// <summary>
/// The name ExpressionTypes uses for the type argument helpers of GenericTypeIndexing; each member
/// calls the existing one.
/// </summary>
internal static class Generics
{
    internal static string InnerType(string genericArguments) { return JavaConverter.GenericTypeIndexing.GetTypeArgumentsText(genericArguments); }
}
