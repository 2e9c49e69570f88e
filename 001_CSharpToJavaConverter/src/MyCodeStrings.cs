using Java.Tool;

/// <summary>
/// The target language's keywords under the name SharedProjectHelper uses (z_a1125's in the z_a
/// build); AccessorPrefix is the "get" of a property's getter method. Each member reads
/// JavaConstants.
/// </summary>
internal static class MyCodeStrings
{
	internal static string AccessorPrefix => JavaConstants.GetKeyword;
	internal static string NamespaceKeyword => JavaConstants.NamespaceKeyword;
	internal static string Null => JavaConstants.NullKeyword;
	internal static string ThisKeyword => JavaConstants.ThisKeyword;
}
