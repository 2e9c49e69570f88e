using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The statement steps the main pass calls under this name; the version of this class in
/// SpecialCases.cs, which nothing built calls, holds the same steps, and their logic is moved
/// here onto the helpers of this build. The implicitly typed array step is ConversionHelpers'.
/// </summary>
internal static class PropertyConverter
{
    /// <summary>
    /// A member line ending in a brace block, as an auto-property "int Count { get; set; }", is cut
    /// before the block and becomes a field declaration ending in ';'. A dotted name before the
    /// block, or the name of a member of one of the listed interfaces, keeps its body.
    /// </summary>
    internal static void ConvertAutoProperty(ref string line, ref LineType lineType, List<string> typeDeclarations)
    {
        if (!StringFunctions.EndsWithChar(line, '}'))
            return;
        int blockStart = StringFunctions.FindOpeningBracket(line, line.Length - 1, BracketType.Curly);
        if (blockStart == -1)
            return;
        string name = StringFunctions.GetTrailingQualifiedIdentifier(line.Substring(0, blockStart).TrimEnd());
        if (name.IndexOf('.') > -1)
            return;
        if (typeDeclarations != null)
        {
            foreach (string declaration in typeDeclarations)
            {
                string typeName, typeArguments;
                GenericHelper.SplitGenericName(declaration, out typeName, out typeArguments);
                List<MethodData> members = Method_AST.GetInterfaceMethods(typeName, GenericHelper.TypeParameterCount(typeArguments));
                if (members != null)
                {
                    foreach (MethodData member in members)
                    {
                        if (member.Name == name)
                            return;
                    }
                }
            }
        }
        line = line.Substring(0, blockStart).TrimEnd() + ";";
        lineType = LineType.FieldDeclaration;
    }

    /// <summary>
    /// A statement that awaits gets the note that Java has no 'await'; the first real 'await' of
    /// the line raises it once.
    /// </summary>
    internal static void ConvertPropertyAccess(ref string line, LineType lineType)
    {
        if (lineType != LineType.Other)
            return;
        int awaitIndex = -1;
        while ((awaitIndex = StringFunctions.IndexOfUnqualifiedWord(line, "await", awaitIndex + 1, false, true)) > -1)
        {
            if (CSharpTests.IsAwaitOperator(line, awaitIndex))
            {
                Warnings.Add(Warning.NoEquivalentToAwait);
                return;
            }
        }
    }

    internal static void ConvertIndexerAccess(ref string line) { ConversionHelpers.ConvertImplicitArrayCreation(ref line); }

    /// <summary>
    /// Each "left ?? right" becomes "(left != null) ? left : right"; a left side holding operators
    /// is tested in parentheses. A "??" without a right side is left with its note, and so are the
    /// operators after it on the line.
    /// </summary>
    internal static void ConvertPropertyAssignments(ref string line, ConversionState state, StringBuilder output, List<string> lines, int lineIndex)
    {
        int operatorIndex = -2;
        while ((operatorIndex = StringFunctions.IndexOfWord(line, "??", operatorIndex + 2, true, true)) > -1)
        {
            string leftOperand = CSharpToJavaConverter.ParsingHelper.GetOperandBefore(line, operatorIndex).Trim();
            string rightOperand = CSharpToJavaConverter.ParsingHelper.GetOperandAfter(line, operatorIndex + 1).Trim();
            if (rightOperand.Length == 0 || operatorIndex == 0)
            {
                Warnings.Add(Warning.CoalesceOperator);
                return;
            }
            // The operator is given a space on each side, so the text below matches.
            if (operatorIndex + 2 < line.Length && line[operatorIndex + 2] != ' ')
                line = line.Insert(operatorIndex + 2, " ");
            if (line[operatorIndex - 1] != ' ')
                line = line.Insert(operatorIndex, " ");
            string testedOperand = CSharpToJavaConverter.ParsingHelper.ContainsSymbols(leftOperand) ? "(" + leftOperand + ")" : leftOperand;
            StringFunctions.ReplaceWord(ref line, leftOperand + " ?? " + rightOperand, "(" + testedOperand + " != null) ? " + leftOperand + " : " + rightOperand, false, false, true);
        }
    }
}
