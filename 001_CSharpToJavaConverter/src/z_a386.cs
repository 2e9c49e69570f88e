/// <summary>
/// A record of TypeInfo, z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a386
{
	internal OperatorKind OperatorKind;

	internal z_a386(OperatorKind operatorKind)
	{
		OperatorKind = operatorKind;
	}
}
