/// <summary>
/// A defined property or extension as WhereManager uses it, with the fields its callers read and set.
/// </summary>
internal class DefinedPropertyOrExtension
{
	internal string DefinedPropName;
	internal bool Value1;
	internal object FieldPropMatch;
	internal string DefinedPropParamString;
	internal string FieldPropParamString;
	internal string BuilderCall;
	internal bool Value6;

	internal DefinedPropertyOrExtension(string definedPropName, bool value1, object fieldPropMatch, string definedPropParamString, string fieldPropParamString, string builderCall, bool value6)
	{
		DefinedPropName = definedPropName;
		Value1 = value1;
		FieldPropMatch = fieldPropMatch;
		DefinedPropParamString = definedPropParamString;
		FieldPropParamString = fieldPropParamString;
		BuilderCall = builderCall;
		Value6 = value6;
	}
}
