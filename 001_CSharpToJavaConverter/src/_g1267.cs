/// <summary>
/// The _g524 build's name of the user type registry of CodeDetails (_g272.cs); each member calls
/// the existing one: _g1279 whether a name is a type of the converted code.
/// </summary>
internal static class _g1267
{
	internal static bool _g1279(string name) => CodeDetails.IsKnownType(name);
}
