/// <summary>
/// A class layout info as RegularExpressionsHelper uses it, with the fields its callers read and set.
/// </summary>
internal class ClassLayoutInfo
{
	internal bool IsStaticClass;
	internal bool IsPartial;
	internal bool IsClassStaticSplit;
	internal bool Value3;
	internal int NestingDepth;
	internal int NestedIndex;
	internal bool IsNested;
	internal ClassLayoutInfo CreateCopy;

	internal ClassLayoutInfo(bool isStaticClass, bool isPartial, bool isClassStaticSplit, bool value3, int nestingDepth, int nestedIndex, bool isNested)
	{
		IsStaticClass = isStaticClass;
		IsPartial = isPartial;
		IsClassStaticSplit = isClassStaticSplit;
		Value3 = value3;
		NestingDepth = nestingDepth;
		NestedIndex = nestedIndex;
		IsNested = isNested;
	}
}
