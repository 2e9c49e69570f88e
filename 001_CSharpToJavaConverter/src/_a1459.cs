/*
 * Exposes the keyword and reference strings of JavaConstants under numbered names, each as a
 * read-only property that reads the JavaConstants member anew on every access and holds no copy of
 * its own. The using directive for Java.Tool is what lets every getter name JavaConstants
 * unqualified.
 */
using Java.Tool;

/// <summary>
/// Another build's name of the keyword table JavaConstants (Java/Tool): member number = JavaConstants
/// field index + 1460
/// (_a1461 AbstractKeyword, _a1502 NewKeyword, _a1510 PrivateKeyword, _a1523 ThisKeyword).
/// </summary>
internal static class _a1459
{
	/// <summary>
	/// Each property here has only a getter, so no caller can change a keyword through this class.
	/// </summary>
	internal static string _a1461 => JavaConstants.AbstractKeyword;
	internal static string _a1462 => JavaConstants.AddKeyword;
	/// <summary>
	/// _a1464 reads BaseKeyword, a different JavaConstants member from BaseReference, which _a1534
	/// reads.
	/// </summary>
	internal static string _a1464 => JavaConstants.BaseKeyword;
	internal static string _a1466 => JavaConstants.CaseKeyword;
	internal static string _a1467 => JavaConstants.CatchKeyword;
	internal static string _a1468 => JavaConstants.ClassKeyword;
	internal static string _a1469 => JavaConstants.ConstKeyword;
	internal static string _a1471 => JavaConstants.DefaultKeyword;
	internal static string _a1472 => JavaConstants.DelegateKeyword;
	internal static string _a1473 => JavaConstants.DoKeyword;
	/// <summary>
	/// _a1474 reads EachKeyword, which is separate from ForKeyword, read by _a1486.
	/// </summary>
	internal static string _a1474 => JavaConstants.EachKeyword;
	internal static string _a1475 => JavaConstants.ElseKeyword;
	/// <summary>
	/// _a1476 reads ElseIfKeyword, its own member, rather than joining what _a1475 and _a1490
	/// return.
	/// </summary>
	internal static string _a1476 => JavaConstants.ElseIfKeyword;
	internal static string _a1477 => JavaConstants.EnumKeyword;
	internal static string _a1478 => JavaConstants.EventKeyword;
	internal static string _a1481 => JavaConstants.ExternKeyword;
	internal static string _a1484 => JavaConstants.FinallyKeyword;
	internal static string _a1485 => JavaConstants.FixedKeyword;
	internal static string _a1486 => JavaConstants.ForKeyword;
	internal static string _a1487 => JavaConstants.FromKeyword;
	internal static string _a1488 => JavaConstants.GetKeyword;
	internal static string _a1489 => JavaConstants.GotoKeyword;
	internal static string _a1490 => JavaConstants.IfKeyword;
	internal static string _a1495 => JavaConstants.InterfaceKeyword;
	internal static string _a1496 => JavaConstants.InternalKeyword;
	internal static string _a1499 => JavaConstants.LockKeyword;
	internal static string _a1500 => JavaConstants.NamespaceKeyword;
	internal static string _a1502 => JavaConstants.NewKeyword;
	/// <summary>
	/// _a1503 reads NullKeyword; _a1533 reads the distinct member NullLiteral, so a caller must
	/// pick the one its use expects.
	/// </summary>
	internal static string _a1503 => JavaConstants.NullKeyword;
	internal static string _a1504 => JavaConstants.ObjectKeyword;
	internal static string _a1505 => JavaConstants.OperatorKeyword;
	internal static string _a1507 => JavaConstants.OverrideKeyword;
	internal static string _a1509 => JavaConstants.PartialKeyword;
	internal static string _a1510 => JavaConstants.PrivateKeyword;
	internal static string _a1511 => JavaConstants.ProtectedKeyword;
	internal static string _a1512 => JavaConstants.PublicKeyword;
	internal static string _a1513 => JavaConstants.ReadOnlyKeyword;
	internal static string _a1515 => JavaConstants.RemoveKeyword;
	internal static string _a1516 => JavaConstants.ReturnKeyword;
	internal static string _a1517 => JavaConstants.SealedKeyword;
	internal static string _a1518 => JavaConstants.SetKeyword;
	internal static string _a1519 => JavaConstants.StaticKeyword;
	internal static string _a1520 => JavaConstants.StructKeyword;
	/// <summary>
	/// _a1521 reads SuperKeyword, and _a1523 two lines down reads ThisKeyword; _a1534 and _a1535
	/// read BaseReference and SelfReference instead.
	/// </summary>
	internal static string _a1521 => JavaConstants.SuperKeyword;
	internal static string _a1522 => JavaConstants.SwitchKeyword;
	internal static string _a1523 => JavaConstants.ThisKeyword;
	internal static string _a1524 => JavaConstants.ThrowKeyword;
	internal static string _a1526 => JavaConstants.TryKeyword;
	internal static string _a1527 => JavaConstants.UsingKeyword;
	internal static string _a1529 => JavaConstants.VirtualKeyword;
	internal static string _a1530 => JavaConstants.VoidKeyword;
	internal static string _a1531 => JavaConstants.WhereKeyword;
	internal static string _a1532 => JavaConstants.WhileKeyword;
	/// <summary>
	/// The last three properties read JavaConstants members whose names do not end in Keyword:
	/// NullLiteral, BaseReference and SelfReference.
	/// </summary>
	internal static string _a1533 => JavaConstants.NullLiteral;
	internal static string _a1534 => JavaConstants.BaseReference;
	internal static string _a1535 => JavaConstants.SelfReference;
}
