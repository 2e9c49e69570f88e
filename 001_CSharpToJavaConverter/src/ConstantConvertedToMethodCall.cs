/// <summary>
/// A constant converted to method call as JavaType uses it, with the fields its callers read and set.
/// </summary>
internal class ConstantConvertedToMethodCall
{
	internal string Name;
	internal string MethodCall;
	internal string Arguments;
	internal string TypeName;
	internal int Position;
	internal string SourceFile;

	internal ConstantConvertedToMethodCall(string name, string methodCall, string arguments, string typeName, int position, string sourceFile)
	{
		Name = name;
		MethodCall = methodCall;
		Arguments = arguments;
		TypeName = typeName;
		Position = position;
		SourceFile = sourceFile;
	}
}
