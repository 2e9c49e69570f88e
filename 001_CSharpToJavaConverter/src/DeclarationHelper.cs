using System.Collections.Generic;

/// <summary>
/// The declaration and block helpers under the name HelperMethods uses; _g1943.cs, the other
/// version of those members, calls the same helpers at the same places through _g336. Each member
/// calls Program (Program.BlockHelpers.cs, _g336 in readable form).
/// </summary>
internal static class DeclarationHelper
{
	internal static void ExtractAttributes(ref string line, out string attributes) => Program.RemoveArrayBrackets(ref line, out attributes);
	internal static int FindBlockEnd(List<string> lines, int startIndex) => Program.GetEndOfStatementIndex(lines, startIndex);
	internal static bool ContainsInScope(List<string> lines, string text, int startIndex, bool exactMatch, bool startsWith, out int index, string excludedText, bool ignoreBlocks) => Program.FindLine(lines, text, startIndex, exactMatch, startsWith, out index, excludedText, ignoreBlocks);
	internal static void SplitForStatement(string line, out string initializer, out string condition, out string iterator) => Program.GetTypes(line, out initializer, out condition, out iterator);
	internal static void SplitDeclaration(string statement, bool hasType, out string variableName, out string typeName, out string value) => Program.GetConvertedType(statement, hasType, out variableName, out typeName, out value);
	internal static string GetTrailingType(string text) => Program.GetTypeAsString(text);
	internal static bool IsCatchFilter(string line) => Program.IfStatement(line);
}
