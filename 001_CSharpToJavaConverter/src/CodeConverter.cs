/*
 * Rewrites C# source text toward Java, one string at a time, mostly by editing a `ref string` at
 * found indices. When `JavaTargetOptions.JavaTargetSubstringUnsigned` is set, `ConvertSubstring`,
 * `safeCastAddUnsignedMask` and `correctCastingUnsignedSubstring` wrap values as "(expr & mask)",
 * all taking the mask text from `getUnsignedMask`. Several lookup methods map type names or
 * `LangDataType` values to Java box classes, parse methods, unboxing accessors and default-value
 * literals; `primitiveNumericDataType` is the shared source of defaults. The other methods rewrite
 * string comparisons, generic argument placement, hex and unicode escapes, and library loading.
 * Where callers pass indices by ref, each insertion shifts them so they keep pointing at the same
 * text.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class CodeConverter
{
    internal static void ConvertSubstring(ref string line, StringLengthOption piSubstringLengthOption, string psSourceAfterSubstringCall, ref int piStartingIndex, ref int piEndIndex)
    {
        // Set when the span from piStartingIndex to piEndIndex is the target of an assignment or
        // an increment or decrement, so it is never wrapped in a mask. A line whose text before
        // the span trims to "--" or "++" also sets it.
        bool negativeStartIndexExists = false;
        if (piEndIndex < line.Length)
        {
            char nextChar = line.GetChar(piEndIndex);
            if (nextChar == '=')
            {
                // "x = 5" counts as an assignment, but "x == 5" does not, because there the '=' is
                // followed by a second '='.
                int equalCharIndex = line.IndexOf('=', piEndIndex);
                if (equalCharIndex + 1 >= line.Length || line[equalCharIndex + 1] != '=')
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '+')
            {
                // Only a compound or increment operator marks a write; a plain '+' or '-' after
                // the span leaves the flag false.
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "++") || StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "+="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '-')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "--") || StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "-="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '*')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "*="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '/')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "/="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '|')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "|="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '&')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "&="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '%')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "%="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '<')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), "<<="))
                    negativeStartIndexExists = true;
            }
            else if (nextChar == '>')
            {
                if (StringHelper.StartsWith(line.Substring(piEndIndex).TrimStart(), ">>="))
                    negativeStartIndexExists = true;
            }
            else if (line.Substring(0, piStartingIndex).Trim() == "--" || line.Substring(0, piStartingIndex).Trim() == "++")
                negativeStartIndexExists = true;

        }

        // Masking applies only when the unsigned option is on, the length option is not
        // UnsignedLong, the span is not written to, and it does not start the line.
        if (JavaTargetOptions.JavaTargetSubstringUnsigned && piSubstringLengthOption != StringLengthOption.UnsignedLong && !negativeStartIndexExists && piStartingIndex > 0)
        {
            // A span directly followed by '&' is left unchanged, so it is not wrapped inside
            // another & operation.
            if (piEndIndex < line.Length && line.GetChar(piEndIndex) == '&')
                return;

            // A line made of the keyword in ForKeywordString followed by just this expression,
            // bare or in parentheses and with an optional trailing ';', is left alone.
            if (ScopeFinder.StartsWithWord(line.TrimStart(), SourceParsingClass.ForKeywordString, false, true))
            {
                string controlVariableName = line.TrimStart().Substring(SourceParsingClass.ForKeywordString.Length).Trim().TrimEnd(';');
                if (controlVariableName == psSourceAfterSubstringCall || controlVariableName == "(" + psSourceAfterSubstringCall + ")")
                    return;
            }

            // The character before the span, as GetPreviousChar reports it, decides below whether
            // the span is a list element, a block start or a call argument.
            char previousChar = line.GetPreviousChar(piStartingIndex - 1);
            // No mask is added when the text before the span matches a "byte ", "ushort " or "uint
            // " prefix, as IsEquals compares it.
            if
            (
                !line.Substring(0, piStartingIndex).IsEquals("byte ", false, true)
                && !line.Substring(0, piStartingIndex).IsEquals("ushort ", false, true)
                && !line.Substring(0, piStartingIndex).IsEquals("uint ", false, true)
            )
            {
                // A span after ',' is processed only inside round method parentheses. The next
                // check also requires curly ones, and a span right after '{' is skipped.
                if (previousChar != ',' || SourceFormatHandling.InMethodParentheses(line, piStartingIndex, ClosingParenthesisChar.Round))
                {
                    if (previousChar != '{' && (previousChar != ',' || SourceFormatHandling.InMethodParentheses(line, piStartingIndex, ClosingParenthesisChar.Curly)))
                    {
                        // No mask is added when the text before the span matches a RefObject
                        // constructor prefix for byte, ushort or uint.
                        if
                        (
                            !line.Substring(0, piStartingIndex).IsEquals("RefObject<byte>(", false, true)
                            && !line.Substring(0, piStartingIndex).IsEquals("RefObject<ushort>(", false, true)
                            && !line.Substring(0, piStartingIndex).IsEquals("RefObject<uint>(", false, true)
                        )
                        {
                            bool referenceToShortVariableExists = false;
                            string typedElementString;
                            // When a type element is found at the span, it must scan as a bare
                            // data type, with no variable name and no initializer, to steer the
                            // choice below.
                            if (TypedVariableList.contains(line, piStartingIndex, out typedElementString))
                            {
                                string dataType;
                                string typedVariableName;
                                string initValue;
                                if (CSToJavaConverter.ScanDataTypeDeclarationElement(typedElementString, true, out dataType, out typedVariableName, out initValue, false) && typedVariableName.Length == 0 && initValue.Length == 0)
                                {
                                    LangDataType instVarDataType = CSToJavaConverter.getLangDataTypeFromString(dataType);
                                    // A byte value going into a short or ushort gets the mask plus
                                    // a (short) cast. A value whose length option already matches
                                    // the type found (byte, ushort or uint) needs no mask, so the
                                    // method returns.
                                    if (piSubstringLengthOption == StringLengthOption.UnsignedByte && (instVarDataType == LangDataType.Short || instVarDataType == LangDataType.UnsignedShort))
                                        referenceToShortVariableExists = true;
                                    else if (piSubstringLengthOption == StringLengthOption.UnsignedByte && instVarDataType == LangDataType.Byte)
                                        return;
                                    else if (piSubstringLengthOption == StringLengthOption.UnsignedShort && instVarDataType == LangDataType.UnsignedShort)
                                        return;
                                    else if (piSubstringLengthOption == StringLengthOption.UnsignedInt && instVarDataType == LangDataType.UnsignedInt)
                                        return;
                                }
                            }
                            else
                            {
                                // With no type element, a span after ',' is left alone. A span
                                // after '(' is masked only when it is the sole or last argument
                                // and the call it belongs to passes
                                // isMethodAcceptingLengthFunctionParameter.
                                if (previousChar == ',')
                                    return;
                                else if (previousChar == '(')
                                {
                                    char nextChar = line.GetChar(piEndIndex);
                                    if (nextChar == ',')
                                        return;

                                    // index > 0 keeps index - 1 inside the line when the character
                                    // before that '(' is read.
                                    int index = line.LastIndexOf('(', piStartingIndex - 1);
                                    if (index > 0)
                                    {
                                        char previousPrevChar = line.GetPreviousChar(index - 1);
                                        if (NameScanner.isVariableCharacter(previousPrevChar))
                                        {
                                            // The name right before the '(' is taken as the called
                                            // function. An empty name, for example a plain
                                            // grouping parenthesis, does not cause a return.
                                            string functionName = NameScanner.TrimToNearestScope(line.Substring(0, index));
                                            if (functionName.Length > 0 && !FileConverterHandling.isMethodAcceptingLengthFunctionParameter(functionName))
                                                return;
                                        }
                                    }
                                }
                            }

                            string unsignedMask = getUnsignedMask(piSubstringLengthOption);
                            if (referenceToShortVariableExists)
                            {
                                // Example: with UnsignedByte, span "b" becomes "(short)(b &
                                // 0xFF)". Both indices move by the 8 characters of "(short)(", so
                                // when the span held exactly psSourceAfterSubstringCall they still
                                // cover it.
                                ScopeFinder.safeStringReplace(ref line, piStartingIndex, piEndIndex - piStartingIndex, "(short)(" + psSourceAfterSubstringCall + " & " + unsignedMask + ")");
                                piStartingIndex = piStartingIndex + "(short)(".Length;
                                piEndIndex = piEndIndex + "(short)(".Length;
                            }
                            else
                            {
                                // Example: "b" becomes "(b & 0xFF)". The indices move by one for
                                // the opening parenthesis.
                                ScopeFinder.safeStringReplace(ref line, piStartingIndex, piEndIndex - piStartingIndex, "(" + psSourceAfterSubstringCall + " & " + unsignedMask + ")");
                                piStartingIndex = piStartingIndex + 1;
                                piEndIndex = piEndIndex + 1;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Returns Java hex literals: "0xFF", "0xFFFF", or "0xFFFFFFFFL" for uint. The uint mask is a
    /// long literal because in Java the int 0xFFFFFFFF is -1 and would not clear sign extension. It
    /// returns an empty string when the option is off or for any other length option, and callers
    /// treat an empty mask as "do nothing".
    /// </summary>
    internal static string getUnsignedMask(StringLengthOption byteLengthOption)
    {
        if (JavaTargetOptions.JavaTargetSubstringUnsigned)
        {
            switch (byteLengthOption)
            {
                case StringLengthOption.UnsignedByte:
                    return "0xFF";
                case StringLengthOption.UnsignedShort:
                    return "0xFFFF";
                case StringLengthOption.UnsignedInt:
                    return "0xFFFFFFFFL";
                default:
                    return "";
            }
        }
        return "";
    }
    
    internal static bool safeCastAddUnsignedMask(LangDataType dataTypeCastLeft, string dataTypeCastMiddle, string dataTypeCastRight, ref string value)
    {
        // Works only for a plain cast to short, int or long, with no middle or right cast parts,
        // and only while the unsigned option is on.
        if (JavaTargetOptions.JavaTargetSubstringUnsigned && dataTypeCastMiddle.Length == 0 && dataTypeCastRight.Length == 0 && (dataTypeCastLeft == LangDataType.Short || dataTypeCastLeft == LangDataType.Int || dataTypeCastLeft == LangDataType.Long))
        {
            string leftCastDataTypeString;
            string leftCastVariableName;
            string leftCastInitValue;
            // value must contain no '&' and no leading unary operator, and must scan as a bare
            // data type with no name or initializer. That data type decides the mask.
            if (value.IndexOf('&') == -1 && !UnaryOps.startsWithUnaryOperator(value) && CSToJavaConverter.ScanDataTypeDeclarationElement(value, true, out leftCastDataTypeString, out leftCastVariableName, out leftCastInitValue, false) && leftCastVariableName.Length == 0 && leftCastInitValue.Length == 0)
            {
                LangDataType rightCastDataType = CSToJavaConverter.getLangDataTypeFromString(leftCastDataTypeString);
                string unsignedMask_Renamed = "";
                // byte is masked for any of the three targets. ushort is masked only for int or
                // long, because short cannot hold 65535. uint is masked only for long.
                if (rightCastDataType == LangDataType.Byte)
                    unsignedMask_Renamed = CodeConverter.getUnsignedMask(StringLengthOption.UnsignedByte);
                else if (rightCastDataType == LangDataType.UnsignedShort)
                {
                    if (dataTypeCastLeft == LangDataType.Int || dataTypeCastLeft == LangDataType.Long)
                        unsignedMask_Renamed = CodeConverter.getUnsignedMask(StringLengthOption.UnsignedShort);
                }
                else if (rightCastDataType == LangDataType.UnsignedInt && dataTypeCastLeft == LangDataType.Long)
                    unsignedMask_Renamed = CodeConverter.getUnsignedMask(StringLengthOption.UnsignedInt);

                if (unsignedMask_Renamed.Length > 0)
                {
                    // The & result is an int in Java, so a short target gets an explicit (short)
                    // cast around it. Example: byte value v becomes "(short)(v & 0xFF)".
                    if (dataTypeCastLeft == LangDataType.Short)
                        value = "(short)(" + value + " & " + unsignedMask_Renamed + ")";
                    else
                        value = "(" + value + " & " + unsignedMask_Renamed + ")";

                    // true tells the caller that value was rewritten. false means it was left
                    // unchanged.
                    return true;
                }
            }
        }
        return false;
    }
    internal static void correctCastingUnsignedSubstring(ref string text)
    {
        if (JavaTargetOptions.JavaTargetSubstringUnsigned)
        {
            // Each key of _m18 is searched for as text in its own right, and its value in _m18
            // picks the mask.
            foreach (string unsignedTypeString in _m18.Keys)
            {
                // The search restarts one past each match, so every occurrence is visited,
                // including ones moved by the inserts below.
                int startingIndex = -1;
                while ((startingIndex = ScopeFinder.FindNonVariableCharacter(text, unsignedTypeString, startingIndex + 1, false, true, false)) > -1)
                {
                    int endIndex = startingIndex + unsignedTypeString.Length;
                    string cast = SecondaryExpressionGetter.GetFollowingExpression(text, endIndex - 1, SecondaryExpressionOption.UnaryOps);
                    if (cast.Length > 0)
                    {
                        string byteLengthString = getUnsignedMask(_m18[unsignedTypeString]);
                        // An expression that already reads as the mask followed by ')' is skipped,
                        // so text that is already masked is not wrapped twice.
                        if (!ScopeFinder.IsEquals(cast, byteLengthString + ")", false, false) && !ScopeFinder.IsEquals(cast, byteLengthString + " )", false, false))
                        {
                            int castStartIndex = StringHelper.findFirstIndexOf(text, cast, endIndex);
                            int castEndIndex = castStartIndex + cast.Length;
                            // The closing text is inserted before the opening '(' so that
                            // castStartIndex is still valid for the second insert. Example:
                            // expression "x" becomes "(x & 0xFF)".
                            text = text.Insert(castEndIndex, " & " + byteLengthString + ")");
                            text = text.Insert(castStartIndex, "(");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lines with no '(' or no '.' cannot hold a cast over a field access, so they are returned
    /// unchanged at once.
    /// </summary>
    internal static void correctCastingUnsignedArrayAccess(ref string line)
    {
        if (line.IndexOf('(') == -1 || line.IndexOf('.') == -1)
            return;

        int startingIndex = -1;
        // Each match is the field named by JavaTargetHelperClasses.RefObjectArgValueFieldName,
        // read through a '.'. The expression before it is what may carry a cast.
        while ((startingIndex = ScopeFinder.FindNonVariableCharacter(line, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, startingIndex + 1, false, true, false)) > -1)
        {
            string arrayExpression = NameScanner.TrimToNearestScope(line.Substring(0, startingIndex));
            if (arrayExpression.Length > 0)
            {
                int arrayVarIndex = StringHelper.findLastIndexOf(line, arrayExpression, startingIndex);

                string castDataTypeString = line.Substring(0, arrayVarIndex).TrimEnd();
                // Only text ending in ')' right before the expression can be a cast such as
                // "(int)".
                if (StringHelper.EndsWith(castDataTypeString, ')'))
                {
                    bool isCastTypeDouble = StringHelper.EndsWith(castDataTypeString, "(double)");
                    bool isCastTypeFloat = StringHelper.EndsWith(castDataTypeString, "(float)");

                    string arrayAccessMethod;
                    // Signed and unsigned casts share one Java accessor, so "(uint)" and "(int)"
                    // both give intValue. A cast with no listed type leaves the line unchanged.
                    if (StringHelper.EndsWith(castDataTypeString, "(byte)") || StringHelper.EndsWith(castDataTypeString, "(sbyte)"))
                        arrayAccessMethod = "byteValue";
                    else if (StringHelper.EndsWith(castDataTypeString, "(short)") || StringHelper.EndsWith(castDataTypeString, "(ushort)"))
                        arrayAccessMethod = "shortValue";
                    else if (StringHelper.EndsWith(castDataTypeString, "(int)") || StringHelper.EndsWith(castDataTypeString, "(uint)"))
                        arrayAccessMethod = "intValue";
                    else if (StringHelper.EndsWith(castDataTypeString, "(long)") || StringHelper.EndsWith(castDataTypeString, "(ulong)"))
                        arrayAccessMethod = "longValue";
                    else if (isCastTypeDouble)
                        arrayAccessMethod = "doubleValue";
                    else if (isCastTypeFloat)
                        arrayAccessMethod = "floatValue";
                    else
                        arrayAccessMethod = "";

                    if (arrayAccessMethod.Length > 0)
                    {
                        int arrayAccessMethodInsertIndex = startingIndex + 1 + JavaTargetHelperClasses.RefObjectArgValueFieldName.Length;
                        // The accessor call is added after the field unless it is already there.
                        // Doing this insert first keeps arrayVarIndex valid, because it lies to
                        // the right of the cast.
                        if (!StringHelper.StartsWith(line.Substring(arrayAccessMethodInsertIndex), "." + arrayAccessMethod))
                            line = line.Insert(arrayAccessMethodInsertIndex, "." + arrayAccessMethod + "()");

                        // This removes from the cast's '(' up to the expression. Example:
                        // "(int)x.F" with F as the field name becomes "x.F.intValue()".
                        int startReplacingIndex = line.LastIndexOf('(', arrayVarIndex - 1);
                        line = line.Remove(startReplacingIndex, arrayVarIndex - startReplacingIndex);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Maps primitive type names to box class names, unsigned ones to the names beginning with U.
    /// Any other name gives an empty string, and the LangDataType overload below must keep the same
    /// mapping.
    /// </summary>
    internal static string getBoxPrimitiveDataType(string PrimitiveDataType)
    {
        switch (PrimitiveDataType)
        {
            case "float":
                return "Float";
            case "boolean":
                return "Boolean";
            case "double":
                return "Double";
            case "byte":
                return "Byte";
            case "sbyte":
                return "SByte";
            case "char":
                return "Character";
            case "short":
                return "Short";
            case "ushort":
                return "UShort";
            case "int":
                return "Integer";
            case "uint":
                return "UInteger";
            case "long":
                return "Long";
            case "ulong":
                return "ULong";
            default:
                return "";
        }
    }
    internal static string getBoxPrimitiveDataType(LangDataType langDataType)
    {
        switch (langDataType)
        {
            case LangDataType.Float:
                return "Float";
            case LangDataType.Boolean:
                return "Boolean";
            case LangDataType.Double:
                return "Double";
            case LangDataType.Byte:
                return "Byte";
            case LangDataType.SByte:
                return "SByte";
            case LangDataType.Char:
                return "Character";
            case LangDataType.Short:
                return "Short";
            case LangDataType.UnsignedShort:
                return "UShort";
            case LangDataType.Int:
                return "Integer";
            case LangDataType.UnsignedInt:
                return "UInteger";
            case LangDataType.Long:
                return "Long";
            case LangDataType.UnsignedLong:
                return "ULong";
            default:
                return "";
        }
    }

    /// <summary>
    /// Signed and unsigned types share the signed Java parse method. Char and any unlisted type
    /// give an empty string.
    /// </summary>
    internal static string getParsePrimitiveMethod(LangDataType langDataType)
    {
        switch (langDataType)
        {
            case LangDataType.Float:
                return "Float.parseFloat";
            case LangDataType.Boolean:
                return "Boolean.parseBoolean";
            case LangDataType.Double:
                return "Double.parseDouble";
            case LangDataType.Byte:
            case LangDataType.SByte:
                return "Byte.parseByte";
            case LangDataType.Short:
            case LangDataType.UnsignedShort:
                return "Short.parseShort";
            case LangDataType.Int:
            case LangDataType.UnsignedInt:
                return "Integer.parseInt";
            case LangDataType.Long:
            case LangDataType.UnsignedLong:
                return "Long.parseLong";
            default:
                return "";
        }
    }


    /// <summary>
    /// Returns the default-value literal that primitiveNumericDataType gives for the type behind a
    /// box class name. Unsigned names share the signed type, and an unknown name gives an empty
    /// string.
    /// </summary>
    internal static string JavaPrimitiveBoxedValuesToCSNetEquivalent(string PrimitiveDataType)
    {
        switch (PrimitiveDataType)
        {
            case "Float":
                return primitiveNumericDataType(LangDataType.Float);
            case "Boolean":
                return primitiveNumericDataType(LangDataType.Boolean);
            case "Double":
                return primitiveNumericDataType(LangDataType.Double);
            case "Byte":
            case "SByte":
                return primitiveNumericDataType(LangDataType.Byte);
            case "Character":
                return primitiveNumericDataType(LangDataType.Char);
            case "Short":
            case "UShort":
                return primitiveNumericDataType(LangDataType.Short);
            case "Integer":
            case "UInteger":
                return primitiveNumericDataType(LangDataType.Int);
            case "Long":
            case "ULong":
                return primitiveNumericDataType(LangDataType.Long);
            default:
                return "";
        }
    }

    /// <summary>
    /// Gives the unboxing accessor name for a box class name; for example "UInteger" gives
    /// "intValue". Unknown names give an empty string.
    /// </summary>
    internal static string getValueOfMethod(string value)
    {
        switch (value)
        {
            case "Float":
                return "floatValue";
            case "Boolean":
                return "booleanValue";
            case "Double":
                return "doubleValue";
            case "Byte":
            case "SByte":
                return "byteValue";
            case "Character":
                return "charValue";
            case "Short":
            case "UShort":
                return "shortValue";
            case "Integer":
            case "UInteger":
                return "intValue";
            case "Long":
            case "ULong":
                return "longValue";
            default:
                return "";
        }
    }
    
    internal static bool isAnonymousType(string methodStart)
    {
        // Leading whitespace is ignored, and each keyword must be followed by a space, so a longer
        // word that only begins with one of them does not match.
        if (StringHelper.StartsWith(methodStart.TrimStart(), SourceParsingClass.AnonymousTypeKeyword + " ") || StringHelper.StartsWith(methodStart.TrimStart(), SourceParsingClass.ObjectDataType + " ") || StringHelper.StartsWith(methodStart.TrimStart(), SourceParsingClass.AnonymousTypeKeyword2 + " ") || StringHelper.StartsWith(methodStart.TrimStart(), SourceParsingClass.AnonymousTypeJavaString + " "))
            return true;
        return false;
    }


    internal static string getCSNETAnonymousDataType(string code)
    {
        // The order matters. The two-word form is checked before AnonymousTypeJavaString and
        // AnonymousTypeKeyword2 alone, so the combination is returned whole instead of one of its
        // parts.
        if (ScopeFinder.FindWholeWord(code, SourceParsingClass.ObjectDataType, 0, false, true, false) > -1)
            return SourceParsingClass.ObjectDataType;
        if (ScopeFinder.FindWholeWord(code, SourceParsingClass.AnonymousTypeKeyword, 0, false, true, false) > -1)
            return SourceParsingClass.AnonymousTypeKeyword;
        if (ScopeFinder.FindWholeWord(code, SourceParsingClass.AnonymousTypeKeyword2 + " " + SourceParsingClass.AnonymousTypeJavaString, 0, false, true, false) > -1)
            return SourceParsingClass.AnonymousTypeKeyword2 + " " + SourceParsingClass.AnonymousTypeJavaString;
        if (ScopeFinder.FindWholeWord(code, SourceParsingClass.AnonymousTypeJavaString, 0, false, true, false) > -1)
            return SourceParsingClass.AnonymousTypeJavaString;
        if (ScopeFinder.FindWholeWord(code, SourceParsingClass.AnonymousTypeKeyword2, 0, false, true, false) > -1)
            return SourceParsingClass.AnonymousTypeKeyword2;

        // An empty string means none of the words occurs as a whole word.
        return "";
    }

    internal static void ConvertIsLiteralApostrophe(ref string text, List<string> csApostropheStrings)
    {
        foreach (string csApostropheString in csApostropheStrings)
        {
            // Each listed string gets "." plus RefObjectArgValueFieldName appended wherever
            // ScopeFinder.Replace finds it.
            ScopeFinder.Replace(ref text, csApostropheString, csApostropheString + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, true, false, true);
        }
    }
    internal static void ConvertIsLiteralQuote(ref string text, List<string> csEscapedQuoteStrings)
    {
        foreach (string csEscapedQuoteString in csEscapedQuoteStrings)
        {
            // Removes a ".clone()" that directly follows any of the listed strings.
            ScopeFinder.Replace(ref text, csEscapedQuoteString + ".clone()", csEscapedQuoteString, true, false, true);
        }
    }
    internal static void ConvertEscapedUnicodeHexAsterisk(ref string text)
    {
        char[] ConversionTypes = new char[] {'x', 'u'};
        for (int j = 0; j < ConversionTypes.Length; j++)
        {
            int startingIndex = -1;
            while (startingIndex + 1 < text.Length && ((startingIndex = StringHelper.findFirstIndexOf(text, "" + '\\' + ConversionTypes[j], startingIndex + 1)) > 0))
            {
                if (text.Length < startingIndex + 2)
                    return;

                // Only escapes where ScopeFinder reports a variable character at the backslash, in
                // the current or the original state, are changed.
                if (ScopeFinder.isVariableCharacter(text, startingIndex) || ScopeFinder.isVariableCharacterOriginalState(text, startingIndex))
                {
                    int numDigitsAfterEscapeChar = UnaryOps.countNumDigitsAfterEscapedBackSlash(text, startingIndex + 1);
                    if (numDigitsAfterEscapeChar > 0)
                    {
                        if (ConversionTypes[j] == 'x' && text.Length > startingIndex + 2)
                        {
                            ScopeFinder.safeStringReplace(ref text, startingIndex + 1, 1, "u");
                        }
                        if (numDigitsAfterEscapeChar < 4)
                        {
                            text = text.Insert(startingIndex + 1 + 1, new string('0', 4 - numDigitsAfterEscapeChar));
                        }
                    }
                }
            }
        }
    }

    internal static void ThisClassParamName(ref string text, string mathodName, bool isStatic, string className, ref string textBeforeConversion, ref int originalIndex, ref int castDataTypeStartingIndex, ref int castDataTypeEndIndex)
    {
        // Acts only when the cast starts exactly where the name does and the name is followed at
        // once by '<'.
        if (castDataTypeStartingIndex == originalIndex)
        {
            int nextCharIndex = originalIndex + mathodName.Length;
            if (nextCharIndex < text.Length)
            {
                char nextChar = text.GetChar(nextCharIndex);
                if (nextChar == '<')
                {
                    // A static member is qualified with className and an instance member with
                    // "this". The qualifier chosen is also passed back through
                    // textBeforeConversion.
                    if (isStatic)
                        textBeforeConversion = className;
                    else
                        textBeforeConversion = "this";
                    text = text.Insert(originalIndex, textBeforeConversion + ".");

                    // The qualifier plus its dot shifts everything after originalIndex. Example:
                    // "this." adds 5, and all three indices move by 5.
                    int difference = textBeforeConversion.Length + 1;
                    originalIndex = originalIndex + difference;
                    castDataTypeStartingIndex = castDataTypeStartingIndex + difference;
                    castDataTypeEndIndex = castDataTypeEndIndex + difference;
                }
            }
        }
    }

    internal static void correctNestedClassCreation(ref string text)
    {
        // Text with no '.' cannot hold a qualified name, so it is returned unchanged.
        if (text.IndexOf('.') == -1)
            return;
        int startingIndex = -1;
        while ((startingIndex = ScopeFinder.FindNonVariableCharacter(text, '>', startingIndex + 1, false)) > -1)
        {
            // Only a '>' followed at once by '(' is considered, which marks a generic argument
            // list before a call.
            if (text.GetChar(startingIndex + 1) == '(')
            {
                // The index matchingParenthesSearch returns for the '>' is taken as the start of
                // the argument list.
                int openCurlyIndex = SourceFormatHandling.matchingParenthesSearch(text, startingIndex);
                if (openCurlyIndex > -1)
                {
                    string outerClassCreatorName = NameScanner.TrimToNearestScope(text.Substring(0, openCurlyIndex));
                    if (outerClassCreatorName.Length > 0 && outerClassCreatorName.LastIndexOf('.') > -1)
                    {
                        int nameStartIndex = StringHelper.findLastIndexOf(text, outerClassCreatorName, openCurlyIndex);
                        // A name before the list that is RefObjectKeyword is left as it is.
                        if (NameScanner.TrimToNearestScope(text.Substring(0, nameStartIndex)) != SourceParsingClass.RefObjectKeyword)
                        {
                            // The last '.' lies before the list, so removing the list first does
                            // not shift it. Example: "Outer.Inner<T>(" becomes "Outer.<T>Inner(".
                            int lastDotIndex = text.LastIndexOf('.', openCurlyIndex);
                            string textSubstring_openCurlyIndex__closeCurlyIndex_minus_openCurlyIndex = text.Substring(openCurlyIndex, (1 + startingIndex) - openCurlyIndex);
                            text = text.Remove(openCurlyIndex, (1 + startingIndex) - openCurlyIndex);
                            text = text.Insert(lastDotIndex + 1, textSubstring_openCurlyIndex__closeCurlyIndex_minus_openCurlyIndex);
                        }
                    }
                }
            }
        }
    }

    internal static void correctStringComparison(ref string text)
    {
        int startingIndex = -1;
        // Each '"' opens a literal. The search then resumes after that literal's closing quote, or
        // after the literal inside the rewritten ".equals(...)".
        while ((startingIndex = StringHelper.findFirstIndexOf(text, "\"", startingIndex + 1)) > -1)
        {
            bool isEquals = StringHelper.EndsWith(text.Substring(0, startingIndex).TrimEnd(), "==");
            bool isNotEquals;
            if (isEquals)
                isNotEquals = false;
            else
                isNotEquals = StringHelper.EndsWith(text.Substring(0, startingIndex).TrimEnd(), "!=");
            int nextQuoteIndex = ScopeFinder.FindClosingQuote(text, startingIndex);
            // An unterminated literal stops the scan, and the rest of the text is left unchanged.
            if (nextQuoteIndex <= -1)
                break;

            if (isEquals || isNotEquals)
            {
                char nextChar = (nextQuoteIndex + 1 == text.Length) ? '\0' : text.GetChar(nextQuoteIndex + 1);
                // A literal followed by '.', '(' or '[' is used further in its own expression, so
                // the comparison is not rewritten.
                if (nextChar == '.' || nextChar == '(' || nextChar == '[')
                    startingIndex = nextQuoteIndex;
                else
                {
                    // The last '=' before the literal belongs to "==" or "!=". leftSide holds the
                    // operand after it, the quoted literal.
                    int assignerEqualsIndex = text.LastIndexOf('=', startingIndex);
                    string leftSide = SecondaryExpressionGetter.GetFollowingExpression(text, assignerEqualsIndex, SecondaryExpressionOption.None);

                    int leftSideStartIndex = StringHelper.findFirstIndexOf(text, leftSide, assignerEqualsIndex);
                    int rightSideStartIndex = leftSideStartIndex + leftSide.Length;
                    if (isEquals)
                    {
                        int equalsStartIndex = StringHelper.findLastIndexOf(text, "==", startingIndex);

                        // Example: "a == \"x\"" becomes "a.equals(\"x\")". The operator is
                        // dropped, along with the whitespace before it.
                        text = text.Substring(0, equalsStartIndex).TrimEnd() + ".equals(" + leftSide.Trim() + ")" + text.Substring(rightSideStartIndex);

                        startingIndex = StringHelper.findFirstIndexOf(text, "\"", equalsStartIndex);
                        startingIndex = ScopeFinder.FindClosingQuote(text, startingIndex);
                    }
                    else
                    {
                        int startNotEqualsStartIndex = StringHelper.findLastIndexOf(text, "!=", startingIndex);
                        // rightSide holds the operand before "!=". If it is empty, nothing is
                        // rewritten.
                        string rightSide = SecondaryExpressionGetter.GetPrecedingExpression(text, startNotEqualsStartIndex, SecondaryExpressionOption.None).Trim();
                        if (rightSide.Length > 0)
                        {
                            text = text.Substring(0, startNotEqualsStartIndex).TrimEnd() + ".equals(" + leftSide.Trim() + ")" + text.Substring(rightSideStartIndex);
                            int rightSideEqualEndIndex = StringHelper.findLastIndexOf(text, rightSide, startNotEqualsStartIndex);
                            // " ! " is inserted where the operand before the operator starts.
                            // Example: "b = a != \"x\"" becomes "b = ! a.equals(\"x\")" once the
                            // double space is collapsed by the next step.
                            text = text.Insert(rightSideEqualEndIndex, " ! ");
                            // This accounts for the 3 inserted characters, so the next quote
                            // search starts at or before the rewritten literal.
                            startNotEqualsStartIndex = startNotEqualsStartIndex + 3;

                            ScopeFinder.safeStringDelete(ref text, "  ! ", " ! ", false, false, true);

                            startingIndex = StringHelper.findFirstIndexOf(text, "\"", startNotEqualsStartIndex);
                            startingIndex = ScopeFinder.FindClosingQuote(text, startingIndex);
                        }
                        else
                            startingIndex = nextQuoteIndex;
                    }
                }
            }
            else
                startingIndex = nextQuoteIndex;
        }
    }

    internal static void CreateLibraryLoading(string lineText, string fileNameNoExtension, HashSet<string> processedLoadLibraries, StringBuilder resultText)
    {
        // The set ensures each library is loaded by only one static block per processed output,
        // however often it is requested.
        if (!processedLoadLibraries.Contains(fileNameNoExtension))
        {
            processedLoadLibraries.Add(fileNameNoExtension);
            string betweenLinesString_Renamed = ScopeFinder.getBetweenLinesWhitespace(lineText);
            resultText.Append(ScopeFinder.LineTerminatorCharacterVariable + betweenLinesString_Renamed + SourceParsingClass.StaticInitializerKeyword);
            resultText.Append(ScopeFinder.LineTerminatorCharacterVariable + betweenLinesString_Renamed + "{");
            // fileNameNoExtension is inserted as it is, so it must already be a valid Java
            // argument, such as a quoted name. Each emitted line copies the whitespace that
            // getBetweenLinesWhitespace takes from lineText.
            resultText.Append(ScopeFinder.LineTerminatorCharacterVariable + betweenLinesString_Renamed + FormattingOptions.IndentString + "System.loadLibrary(" + fileNameNoExtension + ");");
            resultText.Append(ScopeFinder.LineTerminatorCharacterVariable + betweenLinesString_Renamed + "}");
        }
    }

    internal static string primitiveNumericDataType(LangDataType langDataType)
    {
        // Any type that isNumericDataType reports as numeric returns "0" before the switch is
        // reached.
        if (CSToJavaConverter.isNumericDataType(langDataType))
        {
            return "0";
        }
        switch (langDataType)
        {
        case LangDataType.String:
            return SourceParsingClass.NullKeyword;
        case LangDataType.Double:
            return "0";
        case LangDataType.Float:
            return "0";
        case LangDataType.Boolean:
            return "false";
        case LangDataType.Object:
            return SourceParsingClass.NullKeyword;
        case LangDataType.Char:
            return "'\\0'";
        case LangDataType.Decimal:
            return "new java.math.BigDecimal(0)";
        case LangDataType.Date:
            // The Date default depends on ConversionSettings.UseJavaTimeLocalDateTime: either
            // LocalDateTime.MIN or the Date at epoch 0.
            if (ConversionSettings.UseJavaTimeLocalDateTime)
                return "java.time.LocalDateTime.MIN";
            return "new java.util.Date(0)";
        case LangDataType.IntPtr:
            return "System.IntPtr.Zero";
        case LangDataType.UIntPtr:
            return "System.UIntPtr.Zero";
        default:
            // Any type not listed defaults to the null keyword.
            return SourceParsingClass.NullKeyword;
        }
    }

    internal static string primitiveNumericDataType(string StringLangDataType, string dims, bool ReturnNullOtherwise)
    {
        // Numeric names return "0" at once. The known names below route through the LangDataType
        // overload, so both overloads give the same defaults.
        if (CSToJavaConverter.isNumericDataType(StringLangDataType))
        {
            return "0";
        }
        switch (StringLangDataType)
        {
            case "String":
                return primitiveNumericDataType(LangDataType.String);
            case "boolean":
                return primitiveNumericDataType(LangDataType.Boolean);
            case "double":
                return primitiveNumericDataType(LangDataType.Double);
            case "Object":
                return primitiveNumericDataType(LangDataType.Object);
            case "float":
                return primitiveNumericDataType(LangDataType.Float);
            case "char":
                return primitiveNumericDataType(LangDataType.Char);
            case "java.math.BigDecimal":
                return primitiveNumericDataType(LangDataType.Decimal);
            case "java.math.BigInteger":
                return "java.math.BigInteger.ZERO";
            case "java.time.LocalDateTime":
            case "java.util.Date":
                return primitiveNumericDataType(LangDataType.Date);
            case "IntPtr":
            case "System.IntPtr":
                return primitiveNumericDataType(LangDataType.IntPtr);
            case "UIntPtr":
            case "System.UIntPtr":
                return primitiveNumericDataType(LangDataType.UIntPtr);
            default:
                // With ReturnNullOtherwise set, an unknown name returns null at once, skipping the
                // Nullable, enum and struct checks.
                if (ReturnNullOtherwise)
                    return SourceParsingClass.NullKeyword;

                break;
        }
        if (StringLangDataType == "Nullable" || StringLangDataType == "System.Nullable")
        {
            // A Nullable with array dimensions defaults to null. Without dims it falls through to
            // the enum and struct checks.
            if (dims.Length > 0)
            {
                return SourceParsingClass.NullKeyword;
            }
        }
        if (EnumHandling.IsEnum(StringLangDataType))
        {
            // An enum default is built as a constructor call, with dims written between the type
            // name and "()".
            return "new " + StringLangDataType + dims + "()";
        }
        if (StructHandling.IsStruct(StringLangDataType))
        {
            // A struct type defaults to "0".
            return "0";
        }

        return SourceParsingClass.NullKeyword;
    }
}
