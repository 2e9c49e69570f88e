/// <summary>
/// A field definition as DetermineTypes uses it, with the fields its callers read and set.
/// </summary>
internal class FieldDefinition
{
	internal string FullName;
	internal string Name;
	internal int ScopeLevel;
}
