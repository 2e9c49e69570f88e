/// <summary>
/// The conversion options under the name the framework type map (_g54.cs) reads them by: _g1973
/// whether the syntax of .NET Framework member calls is adjusted (the option of the misc options
/// dialog). Each member reads the existing one.
/// </summary>
internal static partial class _g1971
{
	internal static bool _g1973 => ConversionSettings.AdjustFrameworkPropertyCalls;
}
