using System.Collections.Generic;

/// <summary>
/// A parsed code as CodeElement uses it, with the fields its callers read and set.
/// </summary>
internal class ParsedCode
{
	internal string Code;
	internal string DeclaringType;
	internal string Prefix;
	internal string Suffix;
	internal bool Value4;
	internal CodeContext Context;
	internal bool ParseOption;
	internal List<CodeElement> Blocks;

	internal ParsedCode(string code, string declaringType, string prefix, string suffix, bool value4, CodeContext context, bool parseOption)
	{
		Code = code;
		DeclaringType = declaringType;
		Prefix = prefix;
		Suffix = suffix;
		Value4 = value4;
		Context = context;
		ParseOption = parseOption;
	}
}
