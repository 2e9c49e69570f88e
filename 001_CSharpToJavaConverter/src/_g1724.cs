/*
 * Exposes Java keyword and literal strings from JavaConstants as read-only static properties, one
 * getter per member. Each getter is expression-bodied, so it reads JavaConstants on every call;
 * the class keeps no state and its members can be called in any order.
 */
using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 1724, the _g, ElvaLin_g and Copyright_LorriVik_g spellings of one number being one member
/// (_g1760 InternalKeyword, _g1768 ObjectKeyword, _g1794 VoidKeyword, _g1799 SelfReference).
/// </summary>
internal static class _g1724
{
	internal static string _g1729 => JavaConstants.BreakKeyword;
	internal static string _g1733 => JavaConstants.ConstKeyword;
	internal static string _g1734 => JavaConstants.ContinueKeyword;
	internal static string _g1739 => JavaConstants.ElseKeyword;
	/// <summary>
	/// This member and the next both return ElseIfKeyword, so callers using either spelling get the
	/// same text, and any change must be made to both to keep them alike.
	/// </summary>
	internal static string Copyright_LorriVik_g1740 => JavaConstants.ElseIfKeyword;
	internal static string ElvaLin_g1740 => JavaConstants.ElseIfKeyword;
	internal static string _g1742 => JavaConstants.EventKeyword;
	internal static string Copyright_LorriVik_g1750 => JavaConstants.ForKeyword;
	internal static string _g1752 => JavaConstants.GetKeyword;
	internal static string _g1754 => JavaConstants.IfKeyword;
	internal static string ElvaLin_g1760 => JavaConstants.InternalKeyword;
	internal static string _g1764 => JavaConstants.NamespaceKeyword;
	internal static string _g1766 => JavaConstants.NewKeyword;
	internal static string _g1768 => JavaConstants.ObjectKeyword;
	/// <summary>
	/// Both this member and the next return OutKeyword, the second pair of spellings that share one
	/// number.
	/// </summary>
	internal static string Copyright_LorriVik_g1770 => JavaConstants.OutKeyword;
	internal static string ElvaLin_g1770 => JavaConstants.OutKeyword;
	internal static string _g1772 => JavaConstants.ParamsKeyword;
	internal static string _g1774 => JavaConstants.PrivateKeyword;
	internal static string ElvaLin_g1775 => JavaConstants.ProtectedKeyword;
	internal static string _g1776 => JavaConstants.PublicKeyword;
	internal static string _g1778 => JavaConstants.RefKeyword;
	internal static string Copyright_LorriVik_g1780 => JavaConstants.ReturnKeyword;
	internal static string _g1782 => JavaConstants.SetKeyword;
	internal static string _g1783 => JavaConstants.StaticKeyword;
	internal static string _g1788 => JavaConstants.ThrowKeyword;
	internal static string _g1794 => JavaConstants.VoidKeyword;
	internal static string _g1796 => JavaConstants.WhileKeyword;
	/// <summary>
	/// From here the table reads literal and reference fields rather than keyword ones, and the
	/// numbers 1797 to 1800 follow on without gaps.
	/// </summary>
	internal static string _g1797 => JavaConstants.NullLiteral;
	internal static string _g1798 => JavaConstants.BaseReference;
	internal static string _g1799 => JavaConstants.SelfReference;
	internal static string Copyright_LorriVik_g1800 => JavaConstants.NewOperator;
}
