/// <summary>
/// A field descriptor as Tangible_CsToJavaConverter uses it, with the fields its callers read and set.
/// </summary>
internal class FieldDescriptor
{
	internal string FieldType;
	internal bool IsStatic;
	internal string Name;
}
