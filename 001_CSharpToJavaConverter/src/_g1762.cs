using System.Collections.Generic;
using System.Text;

/// <summary>
/// The _g524 build's name of the main pass's declaration members (DeclarationConverter); each
/// member calls the existing one: _g1768 the member header.
/// </summary>
internal static class _g1762
{
	internal static void _g1768(ref string line, string methodName, string className, bool insideInterface, bool isAbstract, bool isAutoProperty, bool hasNoBody, List<string> refParameters, out BlockType blockType, StringBuilder output, List<string> lines, int lineIndex, bool registerParameters, bool unusedOption, out bool isStaticConstructor, bool isObsolete, out bool isConstructor, out string returnType, bool isFinal, out ReturnTypeInfo returnTypeInfo) => DeclarationConverter.ConvertMemberHeader(ref line, methodName, className, insideInterface, isAbstract, isAutoProperty, hasNoBody, refParameters, out blockType, output, lines, lineIndex, registerParameters, unusedOption, out isStaticConstructor, isObsolete, out isConstructor, out returnType, isFinal, out returnTypeInfo);
}
