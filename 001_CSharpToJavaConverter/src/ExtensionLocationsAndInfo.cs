/// <summary>
/// An extension locations and info as WhereManager uses it, with the fields its callers read and set.
/// </summary>
internal class ExtensionLocationsAndInfo
{
	internal string builderCall;
	internal string DefinedPropName;
	internal string DefinedPropParamString;
	internal object fieldPropMatch;
	internal string FieldPropParamString;
	internal bool IsCallType;
	internal string LocationName;
}
