/// <summary>
/// Holds one mapping entry: the name it maps from, flags for COM name, default string, default
/// member, class name and static, and the two variable-arity parameter counts. The constructor
/// copies each argument into the matching public field.
/// </summary>
internal class MemberMappings
{
	internal string TopName;
	internal bool TopBelongsToComName;
	internal bool TopIsDefaultString;
	internal bool TopIsDefaultMember;
	internal bool TopIsVariableArityMethod;
	/// <summary>
	/// MemberMappingsMap.AddMapping sets TopIsVariableArityMethod to true exactly when this count
	/// is above zero.
	/// </summary>
	internal int NumParamsToSendToVariableArityMethod;
	internal int NumParametersWhenNotSendingToAVariableArityMethod;
	internal bool IsClassName;
	internal bool IsStatic;

	internal MemberMappings(string topName, bool topBelongsToComName, bool topIsDefaultString, bool topIsDefaultMember, bool topIsVariableArityMethod, int numParamsToSendToVariableArityMethod, int numParametersWhenNotSendingToAVariableArityMethod, bool isClassName, bool isStatic)
	{
		TopName = topName;
		TopBelongsToComName = topBelongsToComName;
		TopIsDefaultString = topIsDefaultString;
		TopIsDefaultMember = topIsDefaultMember;
		TopIsVariableArityMethod = topIsVariableArityMethod;
		NumParamsToSendToVariableArityMethod = numParamsToSendToVariableArityMethod;
		NumParametersWhenNotSendingToAVariableArityMethod = numParametersWhenNotSendingToAVariableArityMethod;
		IsClassName = isClassName;
		IsStatic = isStatic;
	}
}
