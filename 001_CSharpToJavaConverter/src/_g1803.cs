/// <summary>
/// The _g524 build's name of the user type checks of CodeDetails (_g272.cs); each member calls the
/// existing one: _g64 the enum check.
/// </summary>
internal static class _g1803
{
	internal static bool _g64(string name) => CodeDetails.IsEnum(name);
}
