using System.Collections.Generic;

// The declaration parsing HelperMethods calls, with the stream or reader kind of the declared
// variables.
static partial class ConversionHelper
{
	/// <summary>
	/// Parses the declaration as the overload without lines does. A declared type that has no
	/// direct Java translation may still be a stream or a reader, which the use of each declared
	/// variable in the lines from lineIndex on tells apart; its Java class then becomes the type.
	/// </summary>
	internal static bool ParseVariableDeclaration(string declaration, bool isField, List<string> lines, int lineIndex, out string dataTypeBase, out string dataType, out string arrayModifier, out List<string> variableNames, out string typeArguments, out bool isImplicitlyTyped, out JavaStreamType specialType)
	{
		specialType = JavaStreamType.None;
		if (!ParseVariableDeclaration(declaration, isField, out dataTypeBase, out dataType, out arrayModifier, out variableNames, out typeArguments, out isImplicitlyTyped))
			return false;

		if (!isImplicitlyTyped && dataType == dataTypeBase)
		{
			foreach (string name in variableNames)
			{
				specialType = _g611._g613(dataTypeBase, name, lines, lineIndex);
				if (specialType != JavaStreamType.None)
					dataType = _g611._g612(specialType);
			}
		}
		return true;
	}
}
