/// <summary>
/// The call and type-name helpers under the names AssemblyInventory uses (the z_a build's
/// ConversionUtilities, z_a779): a call written with a space before its parenthesis, a trailing
/// Java indexer ".get(i)", and the element type of a generic type's arguments. Each member calls
/// ConversionUtilities.
/// </summary>
internal partial class TypeConversion
{
	internal static void PrepareCall(ref string line, string name) => ConversionUtilities.RemoveSpaceBeforeParenthesis(ref line, name);
	internal static bool StripArrayMarker(ref string expression) => ConversionUtilities.RemoveGetCall(ref expression);
	internal static string GetGenericName(string typeArguments) => ConversionUtilities.GetGenericTypeArgument(typeArguments);
}
