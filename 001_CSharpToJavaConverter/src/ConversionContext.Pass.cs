/// <summary>
/// The file being converted and the source scan under way, as the driver
/// (ConvertCSharpToJava.CSToJavaBackgroundWorker_DoWork) sets them before each scan: PassNumber is
/// the ScanKind, so 0 is the first scan, the one that registers types and packages.
/// </summary>
internal partial class ConversionContext
{
	internal static int PassNumber;
	internal static string CurrentFileName = "";
}
