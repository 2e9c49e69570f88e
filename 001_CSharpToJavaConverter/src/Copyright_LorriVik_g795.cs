/// <summary>
/// A record of StatementConversion, TypeClasses, with the fields its callers read and set.
/// </summary>
internal class Copyright_LorriVik_g795
{
	internal OperatorKind _g796;
}
