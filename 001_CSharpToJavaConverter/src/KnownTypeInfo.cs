using System.Collections.Generic;

/// <summary>
/// A known type info as RegularExpressionsHelper uses it, with the fields its callers read and set.
/// </summary>
internal class KnownTypeInfo
{
	internal List<BitsAndPiecesOfClass> BitsAndPieces;
	internal bool IsStaticClass;
	internal int NestedIndex;
	internal int NestingDepth;
}
