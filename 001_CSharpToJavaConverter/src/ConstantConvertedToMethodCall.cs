/// <summary>
/// A constant converted to method call as JavaType uses it, with the fields its callers read and set:
/// a member rewritten as get/set calls, MethodCall being its number of index arguments (as _g427 in
/// the _g524 build).
/// </summary>
internal class ConstantConvertedToMethodCall
{
	internal string Name;
	internal int MethodCall;
	internal string Arguments;
	internal string TypeName;
	internal int Position;
	internal string SourceFile;

	internal ConstantConvertedToMethodCall(string name, int methodCall, string arguments, string typeName, int position, string sourceFile)
	{
		Name = name;
		MethodCall = methodCall;
		Arguments = arguments;
		TypeName = typeName;
		Position = position;
		SourceFile = sourceFile;
	}
}
