/*
 * Describes one code element by its kind, name, modifiers, type and parameters, and parses its
 * code only on first use. The constructor stores the raw code with its prefix, suffix and parse
 * option. Parsed builds a ParsedCode from them once, caches it and fills FirstBlockName.
 */
using System.Collections.Generic;
using System.Windows.Forms;

class CodeElement
{
	internal ElementKind Kind;
	internal string Name;
	internal bool IsStatic;
	internal bool IsOverride;
	internal string TypeName;
	internal bool IsGeneric;
	internal string DeclaringType;
	internal bool IsPublic;
	internal int ParameterCount;
	internal List<CodeParameter> Parameters;
	/// <summary>
	/// Filled only when Parsed is first read. Until then it stays null.
	/// </summary>
	internal string FirstBlockName;
	internal CodeContext Context;
	internal bool HasSuffix;
	internal MethodSignature Signature;
	private ParsedCode parsedCode;
	private bool parsed;
	private string code;
	private string prefix;
	private string suffix;
	private bool parseOption;
	internal CodeElement(ElementKind kind, string name, string elementCode, bool isStatic, bool isOverride, string typeName, bool isGeneric, bool isPublic, string declaringType, string codePrefix, string codeSuffix, List<CodeParameter> parameters, CodeContext context, bool isExtensionMethod, bool option)
	{
		Kind = kind;
		Name = name;
		IsStatic = isStatic;
		IsOverride = isOverride;
		TypeName = typeName;
		IsGeneric = isGeneric;
		DeclaringType = declaringType;
		IsPublic = isPublic;

		Parameters = parameters;

		// With null parameters, ParameterCount stays 0.
		if (parameters != null)
		{
			ParameterCount = parameters.Count;
		}

		Context = context;

		if (Kind == ElementKind.Methods)
		{
			// Only method elements get a signature, built from the extension flag and the
			// parameter count. For example, 2 parameters give 2 for both counts and true for
			// having parameters.
			Signature = new MethodSignature(isExtensionMethod, false, false, (ParameterCount > 0), ParameterCount, ParameterCount, false);
		}

		code = elementCode;
		parseOption = option;
		prefix = codePrefix;
		suffix = codeSuffix;

		// codeSuffix must not be null, because its Length is read here.
		HasSuffix = suffix.Length > 0;
	}

	internal ParsedCode Parsed
	{
		get
		{
			// Parses only once. Empty code caches null and an empty block name, and no parse is
			// tried again later.
			if (!parsed)
			{
				if (code.Length > 0)
				{
					parsedCode = new ParsedCode(code, DeclaringType, prefix, suffix, false, Context, parseOption);

					if (parsedCode.Blocks != null && parsedCode.Blocks.Count > 0)
					{
						FirstBlockName = parsedCode.Blocks[0].Name;
					}
					else
					{
						FirstBlockName = "";
					}
				}
				else
				{
					parsedCode = null;
					FirstBlockName = "";
				}

				parsed = true;
			}

			return parsedCode;
		}
	}
}
