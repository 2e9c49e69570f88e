using System.Collections.Generic;

/// <summary>
/// An extension definition as WhereManager uses it, with the fields its callers read and set.
/// </summary>
internal class ExtensionDefinition
{
	internal string TheClass;
	internal string PropNameForField;
	internal object Value2;
	internal List<string> Value3;
	internal string PotentialPackagClassName;
	internal string ClassName;
	internal List<string> Locations_I;
	internal string Name_I;
	internal string ParamString_I;
	internal List<ExtensionLocationsAndInfo> UnprocessedNonModuleLocations_I;

	internal ExtensionDefinition(string theClass, string propNameForField, object value2, List<string> value3, string potentialPackagClassName)
	{
		TheClass = theClass;
		PropNameForField = propNameForField;
		Value2 = value2;
		Value3 = value3;
		PotentialPackagClassName = potentialPackagClassName;
	}
}
