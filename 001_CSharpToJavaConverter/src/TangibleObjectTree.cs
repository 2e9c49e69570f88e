/// <summary>
/// A tangible object tree as TangibleMemberReplacements uses it, with the fields its callers read and set.
/// </summary>
internal class TangibleObjectTree
{
	internal bool Value0;
	internal bool Value1;
	internal bool Value2;
	internal bool Value3;
	internal int Member1ArgumentCount;
	internal int Member1ArgumentCount5;

	internal TangibleObjectTree(bool value0, bool value1, bool value2, bool value3, int member1ArgumentCount, int member1ArgumentCount5)
	{
		Value0 = value0;
		Value1 = value1;
		Value2 = value2;
		Value3 = value3;
		Member1ArgumentCount = member1ArgumentCount;
		Member1ArgumentCount5 = member1ArgumentCount5;
	}
}
