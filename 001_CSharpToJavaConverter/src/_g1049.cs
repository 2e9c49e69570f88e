using System.Collections.Generic;
using System.Text;

/// <summary>
/// The increment and decrement of a library property under the name AssemblyReference calls; each
/// call goes to StatementConversionHelper. The caller holds no block state, so a new one stands for
/// it, and the property's type is not known there, so the plain setter form is written.
/// </summary>
internal static class _g1049
{
	internal static void _g1059(ref string line, string propertyName, ref int qualifierStart, ref int nameStart, ref int nameEnd, string qualifier, List<OperatorOverload> operatorOverloads, List<string> lines, ref int lineIndex, StringBuilder output, bool inControlStatement) => StatementConversionHelper.ConvertPropertyIncrementOrDecrement(ref line, new ConversionState(), propertyName, ref qualifierStart, ref nameStart, ref nameEnd, qualifier, operatorOverloads, lines, ref lineIndex, output, "");
}
