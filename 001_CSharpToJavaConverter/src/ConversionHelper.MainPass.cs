using System.Collections.Generic;
using System.Text;

// The main pass's steps under the names it uses on ConversionHelper; each calls the existing one
// (ConversionHelpers, ConversionUtilities), or holds the step that the built classes lack.
static partial class ConversionHelper
{
    internal static string SwitchTempVariable { get { return ConversionUtilities.NextTempVariableName; } }
    internal static void ProcessDirective(string directive, List<string> lines, int lineIndex, Stack<ConversionState> savedStates, ref ConversionState state) { ConversionHelpers.TrackPreprocessorState(directive, lines, lineIndex, savedStates, ref state); }

    /// <summary>
    /// Hands each call the _g2076._g2152 token introduces to the type conversion of its name
    /// (_g2153._g2221), which rewrites the line in place; a token followed directly by '(' or '='
    /// is skipped, and converted reports only the last call handled. This is the step of _g1781,
    /// the other build's copy of ConversionUtilities, which nothing built holds.
    /// </summary>
    internal static void ConvertStatement(ref string line, List<string> names, int index, StringBuilder builder, out bool converted)
    {
        converted = false;
        int foundTemplateInstanceIdx = -1;
        while ((foundTemplateInstanceIdx = Copyright_LorriVik_g1615._g1658(line, _g2076._g2152, foundTemplateInstanceIdx + 1, false, true)) > -1)
        {
            int templateInstanceEnd = foundTemplateInstanceIdx + _g2076._g2152.Length;
            if (templateInstanceEnd != line.Length)
            {
                char callFuncChar = Copyright_LorriVik_g1615._g1679(line, templateInstanceEnd);
                switch (callFuncChar)
                {
                    case '(':
                    case '=':
                        continue;
                }

                string explicitCallFuncName = _g887._g897(line.Substring(templateInstanceEnd + 1));
                if (explicitCallFuncName.Length != 0)
                {
                    int openParenBeforeTokenPos = _g1599.Copyright_LorriVik_g1610(line, '(', foundTemplateInstanceIdx);
                    if (openParenBeforeTokenPos != -1)
                    {
                        int endFnc = _g1599.Copyright_LorriVik_g1605(line, explicitCallFuncName, templateInstanceEnd + 1);

                        char charAfterFnc = Copyright_LorriVik_g1615._g1679(line, endFnc + explicitCallFuncName.Length);
                        string templateParams;
                        int openParenAfterTokenPos;
                        // If the function name is followed by <...>, those type arguments are
                        // passed on. The call is only handled when '(' comes right after the
                        // closing '>'.
                        if (charAfterFnc == '<')
                        {
                            int templateStart = _g1599.Copyright_LorriVik_g1610(line, '<', endFnc + explicitCallFuncName.Length);
                            int templateEnd = _g144._g163(line, templateStart);

                            if (Copyright_LorriVik_g1615._g1679(line, templateEnd + 1) != '(')
                            { continue; }

                            openParenAfterTokenPos = _g1599.Copyright_LorriVik_g1610(line, '(', templateEnd + 1);
                            templateParams = line.Substring(templateStart, (1 + templateEnd) - templateStart);
                        }
                        else if (charAfterFnc == '(')
                        {
                            openParenAfterTokenPos = openParenBeforeTokenPos;
                            templateParams = "";
                        }
                        else
                        { continue; }

                        int closeParenBeforePos;
                        int closeParenAfterPos;
                        if (_g1477._g1514(ref line, ref foundTemplateInstanceIdx, ref openParenAfterTokenPos, out closeParenBeforePos, out closeParenAfterPos))
                        {
                            _g2153 funcCall = new _g2153(explicitCallFuncName, "", templateParams, "", false, -1, -1, false);
                            int possibleParamParenBeforePos = closeParenAfterPos + 1;
                            string possibleExplicitCallFuncName = _g887._g897(line.Substring(possibleParamParenBeforePos + 1));
                            int endPossibleExplicitFnc = (possibleParamParenBeforePos + 1) + possibleExplicitCallFuncName.Length;
                            bool followedByParenthesis = (endPossibleExplicitFnc < line.Length && Copyright_LorriVik_g1615._g1679(line, endPossibleExplicitFnc) == '(');
                            funcCall._g2221(ref line, "", followedByParenthesis, ref closeParenBeforePos, ref possibleParamParenBeforePos, "", false, names, ref index, builder, out converted);
                        }
                    }
                }
            }
        }
    }
}
