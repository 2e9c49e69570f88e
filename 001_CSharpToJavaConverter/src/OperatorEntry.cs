/// <summary>
/// An operator that a type declares.
/// </summary>
internal class OperatorEntry
{
	internal OperatorKind Operator;

	internal OperatorEntry(OperatorKind operatorKind)
	{
		Operator = operatorKind;
	}
}
