/// <summary>
/// The members of the type scan state MethodReference (CSharpToJavaConverter/MethodClasses.cs) and
/// ExpressionInfo read: Copyright_LorriVik_g1150 the file being converted, _g1128 whether a method
/// is being read, _g1134 the number of the scan under way. Each member reads the existing one.
/// </summary>
internal static partial class _g1112
{
	internal static string Copyright_LorriVik_g1150 => ConversionContext.CurrentFileName;
	internal static bool _g1128 => TypeInfo_2.CurrentMember.Length > 0;
	internal static int _g1134 => ConversionContext.PassNumber;
}
