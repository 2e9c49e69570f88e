/// <summary>
/// A namespace translator as NamespaceLookupTable uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceTranslator
{
	internal string Value0;
	internal string Value1;
	internal bool Value2;

	internal NamespaceTranslator(string value0, string value1, bool value2)
	{
		Value0 = value0;
		Value1 = value1;
		Value2 = value2;
	}
}
