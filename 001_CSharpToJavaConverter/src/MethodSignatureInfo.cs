/// <summary>
/// A method, property or field of a library type as the token map knows it, with its Java
/// translation when there is one.
/// </summary>
internal class MethodSignatureInfo
{
	internal string Name = "";
	internal string DeclaringType = "";
	internal string ReturnType = "";
	internal int ParameterCount;
	internal int GenericParameterIndex = -1;
	internal bool IsExactTypeMatch;
	internal MemberTranslation Translation;
}
