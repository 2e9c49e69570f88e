using System.Collections.Generic;
using System.Text;

/// <summary>
/// The by-reference argument conversion of ConversionHelper under the _g build name
/// AssemblyReference uses (_g1609 there is ConvertReturnStatement). The _g build's form takes no
/// block arguments: it opens no block, and its last argument tells whether an assignment of the
/// value was added.
/// </summary>
internal static class Copyright_LorriVik_g1605
{
	internal static void _g1608(ref string argument, string calledMember, string argumentType, ref string line, ref int linePosition, StringBuilder precedingLines, List<string> lines, ref int lineIndex, Dictionary<string, int> tempVarNameCounts, ref bool valueAssignmentAdded)
	{
		bool blockOpened = false;
		ConversionHelper.ConvertByRefArgument(ref argument, calledMember, argumentType, ref line, ref linePosition, precedingLines, lines, ref lineIndex, tempVarNameCounts, "", false, false, ref blockOpened, ref valueAssignmentAdded);
	}
}
