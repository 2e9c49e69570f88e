using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 2050, the _g, ElvaLin_g and Copyright_LorriVik_g spellings of one number being one member
/// (_g2086 InternalKeyword, _g2093 NullKeyword, _g2102 PublicKeyword, _g2120 VoidKeyword).
/// </summary>
internal static class Copyright_LorriVik_g2050
{
	internal static string _g2068 => JavaConstants.EventKeyword;
	internal static string ElvaLin_g2085 => JavaConstants.InterfaceKeyword;
	internal static string _g2086 => JavaConstants.InternalKeyword;
	internal static string _g2088 => JavaConstants.ItemKeyword;
	internal static string _g2093 => JavaConstants.NullKeyword;
	internal static string _g2094 => JavaConstants.ObjectKeyword;
	internal static string _g2096 => JavaConstants.OutKeyword;
	internal static string _g2098 => JavaConstants.ParamsKeyword;
	internal static string Copyright_LorriVik_g2100 => JavaConstants.PrivateKeyword;
	internal static string _g2101 => JavaConstants.ProtectedKeyword;
	internal static string _g2102 => JavaConstants.PublicKeyword;
	internal static string _g2104 => JavaConstants.RefKeyword;
	internal static string _g2106 => JavaConstants.ReturnKeyword;
	internal static string _g2109 => JavaConstants.StaticKeyword;
	internal static string _g2111 => JavaConstants.SuperKeyword;
	internal static string _g2113 => JavaConstants.ThisKeyword;
	internal static string Copyright_LorriVik_g2120 => JavaConstants.VoidKeyword;
}
