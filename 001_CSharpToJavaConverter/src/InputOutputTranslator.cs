/// <summary>
/// An input output translator as ExtractTypesFromAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class InputOutputTranslator
{
	internal string _arrayFullTypeName;
	internal string _arrayTranslatedType;
	internal bool _cInt;
	internal bool _isByRef;
	internal bool _isOut;
	internal string _name;
	internal string _translatedType;

	internal InputOutputTranslator()
	{
	}
}
