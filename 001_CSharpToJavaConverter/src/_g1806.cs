/*
 * Exposes a subset of the JavaConstants keyword strings under numbered aliases; each is a
 * read-only static property that forwards straight to its JavaConstants member, so callers using
 * these names see whatever values that table holds.
 */
using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 1806, the _g, ElvaLin_g and Copyright_LorriVik_g spellings of one number being one member
/// (_g1829 FinalKeyword, _g1842 InternalKeyword, _g1858 PublicKeyword, _g1865 StaticKeyword).
/// </summary>
internal static class _g1806
{
	/// <summary>
	/// Expression-bodied getters re-read JavaConstants on every access, so nothing is cached here
	/// and a change in the table reaches every alias.
	/// </summary>
	internal static string _g1813 => JavaConstants.CatchKeyword;
	internal static string _g1821 => JavaConstants.ElseKeyword;
	internal static string _g1826 => JavaConstants.ExtendsKeyword;
	internal static string _g1829 => JavaConstants.FinalKeyword;
	internal static string ElvaLin_g1830 => JavaConstants.FinallyKeyword;
	internal static string _g1834 => JavaConstants.GetKeyword;
	internal static string _g1842 => JavaConstants.InternalKeyword;
	/// <summary>
	/// Distinct from the NewOperator alias at the end; the two forward to separate JavaConstants
	/// members.
	/// </summary>
	internal static string _g1848 => JavaConstants.NewKeyword;
	internal static string _g1851 => JavaConstants.OperatorKeyword;
	internal static string _g1852 => JavaConstants.OutKeyword;
	internal static string _g1853 => JavaConstants.OverrideKeyword;
	internal static string _g1856 => JavaConstants.PrivateKeyword;
	internal static string _g1857 => JavaConstants.ProtectedKeyword;
	internal static string _g1858 => JavaConstants.PublicKeyword;
	internal static string Copyright_LorriVik_g1860 => JavaConstants.RefKeyword;
	internal static string _g1863 => JavaConstants.SealedKeyword;
	internal static string _g1864 => JavaConstants.SetKeyword;
	internal static string Copyright_LorriVik_g1865 => JavaConstants.StaticKeyword;
	/// <summary>
	/// Shares its number with the member above and returns the same StaticKeyword, so either name
	/// can be used interchangeably.
	/// </summary>
	internal static string ElvaLin_g1865 => JavaConstants.StaticKeyword;
	internal static string _g1867 => JavaConstants.SuperKeyword;
	internal static string _g1869 => JavaConstants.ThisKeyword;
	internal static string _g1874 => JavaConstants.ValueKeyword;
	internal static string ElvaLin_g1875 => JavaConstants.VirtualKeyword;
	internal static string _g1876 => JavaConstants.VoidKeyword;
	internal static string _g1877 => JavaConstants.WhereKeyword;
	/// <summary>
	/// The only alias here whose target does not end in Keyword.
	/// </summary>
	internal static string _g1882 => JavaConstants.NewOperator;
}
