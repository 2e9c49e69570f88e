using System.Collections.Generic;
using System.Text;

// The main pass's steps under the names it uses on ConversionHelper; each calls the existing one
// (ConversionHelpers, ConversionUtilities), or holds the step that the built classes lack.
static partial class ConversionHelper
{
    internal static string SwitchTempVariable { get { return ConversionUtilities.NextTempVariableName; } }
    internal static void ProcessDirective(string directive, List<string> lines, int lineIndex, Stack<ConversionState> savedStates, ref ConversionState state) { ConversionHelpers.TrackPreprocessorState(directive, lines, lineIndex, savedStates, ref state); }

    /// <summary>
    /// Hands each "new" followed by a named call ("new Foo(...)" or "new Foo<T>(...)") to the
    /// conversion of that type's members (JavaType), which rewrites line in place and may write
    /// statements to builder. A "new" followed directly by '(' or '=' is skipped. converted reports
    /// only the last call handled. (The _g build keeps this step in its ConversionUtilities,
    /// _g1781.cs; the built version of that class lacks it.)
    /// </summary>
    internal static void ConvertStatement(ref string line, List<string> names, int index, StringBuilder builder, out bool converted)
    {
        converted = false;
        int newIndex = -1;
        while ((newIndex = StringFunctions.IndexOfUnqualifiedWord(line, Java.Tool.JavaConstants.NewOperator, newIndex + 1, false, true)) > -1)
        {
            int newEnd = newIndex + Java.Tool.JavaConstants.NewOperator.Length;
            if (newEnd == line.Length)
                continue;
            char next = StringFunctions.NextNonWhitespaceChar(line, newEnd);
            if (next == '(' || next == '=')
                continue;
            string typeName = CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(line.Substring(newEnd + 1));
            if (typeName.Length == 0)
                continue;
            int openParenBefore = LorriVik.ExtensionMethods.IndexOf(line, '(', newIndex);
            if (openParenBefore == -1)
                continue;
            int nameStart = LorriVik.ExtensionMethods.IndexOf(line, typeName, newEnd + 1);
            char afterName = StringFunctions.NextNonWhitespaceChar(line, nameStart + typeName.Length);
            string typeArguments;
            int openParenAfter;
            // Type arguments after the name are passed on; the call is handled only when '('
            // follows their closing '>'.
            if (afterName == '<')
            {
                int angleOpen = LorriVik.ExtensionMethods.IndexOf(line, '<', nameStart + typeName.Length);
                int angleClose = StringFunctions.FindGenericClosing(line, angleOpen);
                if (StringFunctions.NextNonWhitespaceChar(line, angleClose + 1) != '(')
                    continue;
                openParenAfter = LorriVik.ExtensionMethods.IndexOf(line, '(', angleClose + 1);
                typeArguments = line.Substring(angleOpen, 1 + angleClose - angleOpen);
            }
            else if (afterName == '(')
            {
                openParenAfter = openParenBefore;
                typeArguments = "";
            }
            else
                continue;

            int wrappedStart, wrappedEnd;
            if (CSharpToJavaConverter.ParsingHelper.WrapOperandForMemberAccess(ref line, ref newIndex, ref openParenAfter, out wrappedStart, out wrappedEnd))
            {
                CSharpToJavaConverter.JavaType createdType = new CSharpToJavaConverter.JavaType(typeName, "", typeArguments, "", false, -1, -1, false);
                int memberStart = wrappedEnd + 1;
                string memberName = CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(line.Substring(memberStart + 1));
                int memberEnd = memberStart + 1 + memberName.Length;
                bool isCall = memberEnd < line.Length && StringFunctions.NextNonWhitespaceChar(line, memberEnd) == '(';
                createdType.SearchForMethodNamesToCorrectAndTokensToInsert(ref line, "", isCall, ref wrappedStart, ref memberStart, "", false, names, ref index, builder, out converted);
            }
        }
    }
}
