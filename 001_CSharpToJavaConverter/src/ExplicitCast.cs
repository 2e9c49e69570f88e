/// <summary>
/// An explicit cast as TangibleTypeConversion uses it, with the fields its callers read and set.
/// </summary>
internal class ExplicitCast
{
	internal int ConvertedExpression;
	internal string Expression;
	internal bool IsConverted;
	internal bool IsSkipped;
	internal int LineIndex;
}
