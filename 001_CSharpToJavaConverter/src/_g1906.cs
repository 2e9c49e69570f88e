using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 1906, the _g, ElvaLin_g and Copyright_LorriVik_g spellings of one number being one member
/// (_g1922 ElseIfKeyword, _g1936 IfKeyword, _g1948 NewKeyword, _g1962 ReturnKeyword).
/// </summary>
internal static class _g1906
{
	internal static string _g1912 => JavaConstants.CaseKeyword;
	internal static string _g1913 => JavaConstants.CatchKeyword;
	internal static string _g1918 => JavaConstants.DelegateKeyword;
	internal static string _g1919 => JavaConstants.DoKeyword;
	internal static string _g1921 => JavaConstants.ElseKeyword;
	internal static string _g1922 => JavaConstants.ElseIfKeyword;
	internal static string _g1927 => JavaConstants.ExternKeyword;
	internal static string _g1930 => JavaConstants.FinallyKeyword;
	internal static string _g1932 => JavaConstants.ForKeyword;
	internal static string _g1934 => JavaConstants.GetKeyword;
	internal static string _g1936 => JavaConstants.IfKeyword;
	internal static string _g1941 => JavaConstants.InterfaceKeyword;
	internal static string _g1948 => JavaConstants.NewKeyword;
	internal static string _g1949 => JavaConstants.NullKeyword;
	internal static string _g1951 => JavaConstants.OperatorKeyword;
	internal static string _g1952 => JavaConstants.OutKeyword;
	internal static string _g1962 => JavaConstants.ReturnKeyword;
	internal static string _g1964 => JavaConstants.SetKeyword;
	internal static string _g1968 => JavaConstants.SwitchKeyword;
	internal static string _g1972 => JavaConstants.TryKeyword;
	internal static string _g1976 => JavaConstants.VoidKeyword;
	internal static string _g1978 => JavaConstants.WhileKeyword;
	internal static string _g1979 => JavaConstants.NullLiteral;
}
