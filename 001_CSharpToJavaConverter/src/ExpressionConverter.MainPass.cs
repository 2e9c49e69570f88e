using System.Collections.Generic;

// The expression steps the main pass runs on a line before it is classified, and the argument
// modifiers it drops; the first three call the thread, ThreadStart and Guid constructions of
// _g462, which the main pass runs in this order.
static partial class ExpressionConverter
{
    internal static void ConvertLambdaBodies(ref string line, List<string> lines, int lineIndex) { _g462.ConvertThreadConstruction(ref line, lines, lineIndex); }
    internal static void ConvertAnonymousMethods(ref string line, List<string> lines, int lineIndex) { _g462.ConvertThreadStartConstruction(ref line, lines, lineIndex); }
    internal static void ConvertLambdas(ref string line) { _g462.ConvertGuidConstruction(ref line); }

    /// <summary>
    /// Java passes no argument by reference, so a "ref" or "out" left before an argument, as in
    /// "Increment(ref count)", is dropped; the arguments of the code's own methods were wrapped
    /// before this step.
    /// </summary>
    internal static void ConvertParameterModifiers(ref string line)
    {
        foreach (string modifier in new string[] { Java.Tool.JavaConstants.RefKeyword, Java.Tool.JavaConstants.OutKeyword })
        {
            int index = -1;
            while ((index = StringFunctions.IndexOfUnqualifiedWord(line, modifier, index + 1, false, true)) > -1)
            {
                char before = StringFunctions.PreviousNonWhitespaceChar(line, index - 1);
                if ((before == '(' || before == ',') && index + modifier.Length < line.Length && line[index + modifier.Length] == ' ')
                {
                    StringFunctions.ReplaceAt(ref line, index, modifier.Length + 1, "");
                }
            }
        }
    }
}
