/// <summary>
/// The _g706 build's name of the helper-class registry (HelperClasses); each member calls the
/// existing one.
/// </summary>
internal static class _g848
{
	internal static void Copyright_LorriVik_g855(HelperClassKind helperClass) { HelperClasses.AddRequired(helperClass); }
}
