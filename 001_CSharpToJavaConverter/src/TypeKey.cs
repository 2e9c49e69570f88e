/// <summary>
/// A type key as MethodReferenceConverter uses it, with the fields its callers read and set.
/// </summary>
internal class TypeKey
{
	internal string DelegateName;
	internal int TypeParameterCount;

	internal TypeKey(string delegateName, int typeParameterCount)
	{
		DelegateName = delegateName;
		TypeParameterCount = typeParameterCount;
	}
}
