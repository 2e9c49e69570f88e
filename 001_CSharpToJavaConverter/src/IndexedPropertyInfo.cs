/// <summary>
/// An indexed property info as MethodConversion_ uses it, with the fields its callers read and set.
/// </summary>
internal class IndexedPropertyInfo
{
	internal string PropertyName;
	internal string SourceName;
	internal string ParameterTypeName;
	internal string ItemTypeName;
	internal string ParameterName;
	internal bool IsReadOnly;

	internal IndexedPropertyInfo(string propertyName, string sourceName, string parameterTypeName, string itemTypeName, string parameterName, bool isReadOnly)
	{
		PropertyName = propertyName;
		SourceName = sourceName;
		ParameterTypeName = parameterTypeName;
		ItemTypeName = itemTypeName;
		ParameterName = parameterName;
		IsReadOnly = isReadOnly;
	}
}
