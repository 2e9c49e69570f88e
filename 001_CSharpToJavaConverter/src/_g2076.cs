/*
 * Exposes Java keyword, literal and reference strings from JavaConstants as read-only static
 * properties for callers that use these member names. Each getter is expression-bodied, so it
 * reads JavaConstants on every access; the class holds no state and its members can be called in
 * any order. Members appear in ascending number order with gaps, and a missing number simply has
 * no member.
 */
using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 2076, the _g, ElvaLin_g and Copyright_LorriVik_g spellings of one number being one member
/// (_g2096 ExtendsKeyword, _g2107 ImplementsKeyword, _g2127 PrivateKeyword, _g2151 SelfReference).
/// </summary>
internal static class _g2076
{
	internal static string _g2079 => JavaConstants.AsKeyword;
	internal static string _g2081 => JavaConstants.BreakKeyword;
	internal static string _g2083 => JavaConstants.CatchKeyword;
	internal static string _g2084 => JavaConstants.ClassKeyword;
	internal static string ElvaLin_g2085 => JavaConstants.ConstKeyword;
	internal static string _g2086 => JavaConstants.ContinueKeyword;
	internal static string _g2089 => JavaConstants.DoKeyword;
	internal static string ElvaLin_g2090 => JavaConstants.EachKeyword;
	internal static string _g2091 => JavaConstants.ElseKeyword;
	internal static string _g2092 => JavaConstants.ElseIfKeyword;
	internal static string _g2093 => JavaConstants.EnumKeyword;
	internal static string ElvaLin_g2095 => JavaConstants.ExplicitKeyword;
	internal static string _g2096 => JavaConstants.ExtendsKeyword;
	/// <summary>
	/// _g2099 reads FinalKeyword and the next member reads FinallyKeyword; the names differ by one
	/// letter, so check which text a call needs.
	/// </summary>
	internal static string _g2099 => JavaConstants.FinalKeyword;
	internal static string ElvaLin_g2100 => JavaConstants.FinallyKeyword;
	internal static string _g2102 => JavaConstants.ForKeyword;
	internal static string _g2104 => JavaConstants.GetKeyword;
	internal static string _g2106 => JavaConstants.IfKeyword;
	/// <summary>
	/// This member and the next both return ImplementsKeyword, so either spelling yields the same
	/// text.
	/// </summary>
	internal static string ElvaLin_g2107 => JavaConstants.ImplementsKeyword;
	internal static string _g2107 => JavaConstants.ImplementsKeyword;
	internal static string _g2108 => JavaConstants.ImplicitKeyword;
	internal static string _g2109 => JavaConstants.InKeyword;
	internal static string ElvaLin_g2110 => JavaConstants.InstanceofKeyword;
	internal static string _g2112 => JavaConstants.InternalKeyword;
	internal static string _g2113 => JavaConstants.IsKeyword;
	internal static string _g2114 => JavaConstants.ItemKeyword;
	internal static string _g2118 => JavaConstants.NewKeyword;
	/// <summary>
	/// _g2119 reads NullKeyword, while _g2149 further down reads NullLiteral; they are separate
	/// JavaConstants fields, so the choice of member decides which text is returned.
	/// </summary>
	internal static string _g2119 => JavaConstants.NullKeyword;
	internal static string _g2121 => JavaConstants.OperatorKeyword;
	internal static string _g2122 => JavaConstants.OutKeyword;
	internal static string _g2123 => JavaConstants.OverrideKeyword;
	internal static string _g2124 => JavaConstants.ParamsKeyword;
	/// <summary>
	/// _g2126 returns PrivateKeyword and _g2127 returns ProtectedKeyword; callers get whichever
	/// field the code reads here.
	/// </summary>
	internal static string _g2126 => JavaConstants.PrivateKeyword;
	internal static string _g2127 => JavaConstants.ProtectedKeyword;
	internal static string _g2128 => JavaConstants.PublicKeyword;
	internal static string _g2129 => JavaConstants.ReadOnlyKeyword;
	internal static string ElvaLin_g2130 => JavaConstants.RefKeyword;
	internal static string _g2132 => JavaConstants.ReturnKeyword;
	internal static string _g2133 => JavaConstants.SealedKeyword;
	internal static string _g2134 => JavaConstants.SetKeyword;
	internal static string ElvaLin_g2135 => JavaConstants.StaticKeyword;
	internal static string _g2136 => JavaConstants.StructKeyword;
	/// <summary>
	/// _g2139 reads ThisKeyword, a field apart from SelfReference, which _g2151 returns near the
	/// end.
	/// </summary>
	internal static string _g2139 => JavaConstants.ThisKeyword;
	/// <summary>
	/// Both spellings of 2140 return ThrowKeyword and can be used interchangeably.
	/// </summary>
	internal static string Copyright_LorriVik_g2140 => JavaConstants.ThrowKeyword;
	internal static string ElvaLin_g2140 => JavaConstants.ThrowKeyword;
	internal static string _g2142 => JavaConstants.TryKeyword;
	internal static string _g2144 => JavaConstants.ValueKeyword;
	internal static string ElvaLin_g2145 => JavaConstants.VirtualKeyword;
	internal static string _g2146 => JavaConstants.VoidKeyword;
	internal static string _g2147 => JavaConstants.WhereKeyword;
	internal static string _g2148 => JavaConstants.WhileKeyword;
	/// <summary>
	/// The last four members read NullLiteral, BaseReference, SelfReference and NewOperator,
	/// following on from 2149 to 2152 without gaps.
	/// </summary>
	internal static string _g2149 => JavaConstants.NullLiteral;
	internal static string Copyright_LorriVik_g2150 => JavaConstants.BaseReference;
	internal static string _g2151 => JavaConstants.SelfReference;
	internal static string _g2152 => JavaConstants.NewOperator;
}
