/*
 * A plain data record for a member read from an assembly. The constructor fills the first eleven
 * fields and _skipStrictExtension. The other underscore fields keep their defaults (null, false or
 * 0) until callers set them.
 */
using System.Collections.Generic;

/// <summary>
/// A readable member as ExtractTypesFromAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class ReadableMember
{
	internal string Name;
	internal string TranslatedType;
	internal bool IsProtected;
	internal bool IsStatic;
	internal string FullTypeName;
	internal bool CanWrite;
	internal string TypeNamespace;
	internal string ArrayTranslatedType;
	internal string ArrayFullTypeName;
	internal List<InputOutputTranslator> Value9;
	internal int Value10;
	internal bool _skipStrictExtension;
	/// <summary>
	/// This is separate from CanWrite; the constructor sets only CanWrite, so this stays false
	/// until something sets it directly.
	/// </summary>
	internal bool _canWrite;
	internal object _externalDelegate;
	internal string _method_fullTypeName;
	internal object _method_isStatic;
	internal string _name;
	internal int _parameterCount;

	internal ReadableMember(string name, string translatedType, bool isProtected, bool isStatic, string fullTypeName, bool canWrite, string typeNamespace, string arrayTranslatedType, string arrayFullTypeName, List<InputOutputTranslator> value9, int value10, bool _skipStrictExtension)
	{
		Name = name;
		TranslatedType = translatedType;
		IsProtected = isProtected;
		IsStatic = isStatic;
		FullTypeName = fullTypeName;
		CanWrite = canWrite;
		TypeNamespace = typeNamespace;
		ArrayTranslatedType = arrayTranslatedType;
		ArrayFullTypeName = arrayFullTypeName;
		Value9 = value9;
		Value10 = value10;
		// The this. prefix is needed because the parameter has the same name as the field; without
		// it the parameter would be assigned to itself and the field would stay false.
		this._skipStrictExtension = _skipStrictExtension;
	}
}
