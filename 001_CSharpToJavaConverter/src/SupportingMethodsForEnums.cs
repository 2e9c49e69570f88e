/*
 * Rewrites one line of translated C# text at a time into Java forms, editing the string in place
 * through a ref parameter. The methods cover collection initializers, casts from numbers to enums,
 * casts from enums to numbers, and a parenthesized cast pattern that is turned into a constructor
 * call. Each method scans with an index-based loop that restarts just past the last match on the
 * already edited line. Edits are made from right to left so that indices found earlier stay valid.
 * Only supportingEnumConversions adds whole lines, inserting them into convertedLines after
 * position i and moving i forward.
 */
using System;
using System.Collections.Generic;

internal static partial class SupportingMethodsForEnums
{
    /// <summary>
    /// For each collection type name in the iterated list, finds every "new &lt;type&gt;" in the
    /// line and rewrites its constructor and initializer into Java. Map initializers in an
    /// assignment can become extra put lines inserted into convertedLines after index i. Each
    /// insert first increments i, so the lines stay in order and i ends on the last line added. An
    /// unmatched bracket ends the whole method through return, so collection types later in the
    /// list are not examined for that line.
    /// </summary>
    internal static void supportingEnumConversions(ref string line, List<string> convertedLines, ref int i)
    {
    foreach (string collectionType in Copyright_LorriVik_m0)
    {
        string equals = "new " + collectionType;

        int newArrayCreateIntIndex = -1;

        // Each search starts one past the previous match and runs on the line as it stands after
        // earlier rewrites, so text inserted after the match is scanned again.
        while ((newArrayCreateIntIndex = CodeStringMethods.IndexOfWholeWord(line, equals, newArrayCreateIntIndex + 1, false, true)) > -1)
        {
        int curlyCloseBrace;
        int typeArgsStartI;
        string templateArg;

        // A '<' right after the type name means generic arguments follow. typeArgsStartI then
        // points past the closing '>', and templateArg holds the trimmed text between the
        // brackets. With no '<', templateArg is empty.
        if (CodeStringMethods.GetChar(line, newArrayCreateIntIndex + equals.Length) == '<')
        {
            int templateBegin = StringMethods.IndexOf(line, '<', newArrayCreateIntIndex);
            int templateClose = ParenthesesMethods.IndexOfClosingAngleBracket(line, templateBegin);

            if (templateClose == -1)
            {
                return;
            }
            typeArgsStartI = templateClose + 1;

                templateArg = ParenthesesMethods.SubstringWithin(line, templateBegin, templateClose).Trim();

            }
            else
            {
                typeArgsStartI = newArrayCreateIntIndex + equals.Length;
                templateArg = "";
            }

            // An initializer with no constructor call, such as "new T{1, 2}", gets "()" inserted.
            // The '(' check just below then matches the inserted text, so both forms take the same
            // path.
            if (CodeStringMethods.GetChar(line, typeArgsStartI) == '{')
            {
                line = line.Insert(typeArgsStartI, "()");
            }

            if (CodeStringMethods.GetChar(line, typeArgsStartI) == '(')
            {
                int argumentsOpenParenthI = StringMethods.IndexOf(line, '(', typeArgsStartI);
                int argumentsCloseParenthI = ParenthesesMethods.IndexOfCorrespondingParenth(line, argumentsOpenParenthI, ParenthesesType.Round);

                if (argumentsCloseParenthI == -1)
                {
                    return;
                }
                string arguments = ParenthesesMethods.SubstringWithin(line, argumentsOpenParenthI, argumentsCloseParenthI).Trim();

                // A single constructor argument that is itself a "new" expression is wrapped in
                // java.util.Arrays.asList. For example, "(new int[]{1, 2})" becomes
                // "(java.util.Arrays.asList(new int[]{1, 2}))".
                if (StringMethods.StartsWith(arguments, "new "))
                {
                    if (CodeStringMethods.Split(arguments, ',').Length == 1)
                    {
                            // The extra ")" goes in first, at the old closing index. The type-name
                            // replacement and the asList insert that follow all lie after
                            // argumentsOpenParenthI, so that index still points at the same
                            // parenthesis.
                            line = line.Insert(argumentsCloseParenthI, ")");
                    int typeIndex = StringMethods.IndexOf(line, "new ", argumentsOpenParenthI);
                    string someFormOfIdentifier = IdentifierMethods.GetLeadingIdentifier(line.Substring(typeIndex + "new ".Length));
                    if (TypeMethods.IsPredefinedType(someFormOfIdentifier))
                    {
                        string replacementen = TypeConversion.ConvertTypeName(someFormOfIdentifier);
                        if (replacementen.Length > 0)
                        {
                            int someFormOfIdentifierI = StringMethods.IndexOf(line, someFormOfIdentifier, typeIndex);
                            CodeStringMethods.Replace(ref line, someFormOfIdentifierI, someFormOfIdentifier.Length, replacementen);
                        }
                    }
                    line = line.Insert(argumentsOpenParenthI + 1, "java.util.Arrays.asList(");
                        }
                }
                else
                {
                    // A brace initializer follows the constructor call. Any constructor arguments,
                    // such as a capacity in "(10)", are dropped so the parentheses become empty
                    // and argumentsCloseParenthI moves to the character just after '('.
                    bool curlyBraceChar = CodeStringMethods.GetChar(line, argumentsCloseParenthI + 1) == '{';

                    if (curlyBraceChar)
                    {
                        if (arguments.Length > 0)
                        {
                            line = line.Remove(argumentsOpenParenthI + 1, argumentsCloseParenthI - argumentsOpenParenthI - 1);
                            argumentsCloseParenthI = argumentsOpenParenthI + 1;
                        }

                        int curlyOpenBrace = StringMethods.IndexOf(line, '{', argumentsCloseParenthI);

                        curlyCloseBrace = ParenthesesMethods.IndexOfCorrespondingParenth(line, curlyOpenBrace, ParenthesesType.Curly);

                        if (curlyCloseBrace == -1)
                        {
                            return;
                        }

                        string collect = collectionType;
                    switch (collect)
                    {
                        case "java.util.ArrayList":
                        case "java.util.List":
                        case "java.util.Collection":
                        if (templateArg.Length > 0)
                        {
                                // This helper may change the initializer text. It receives
                                // curlyCloseBrace by ref so the closing index stays correct for
                                // the inserts below.
                                CollectionInitializers.ConvertArrayElementInitToObjectInitializer(ref line, templateArg, JavaCollectionTypes.ListType, curlyOpenBrace, ref curlyCloseBrace);
                        }

                        // The element type of the generated array is the converted predefined
                        // type, the generic argument as written, or "Object" when no generic
                        // argument was given.
                        string objectTypeAfterConversion = "";

                        if (templateArg.Length > 0)
                        {
                            if (TypeMethods.IsPredefinedType(templateArg))
                            {
                                objectTypeAfterConversion = TypeConversion.ConvertTypeName(templateArg);
                            }
                            else
                            {
                                objectTypeAfterConversion = templateArg;
                            }
                        }
                        else
                        {
                            objectTypeAfterConversion = "Object";
                        }
                        if (objectTypeAfterConversion.Length > 0)
                        {
                                // Edits go right to left: "))" after '}', then the now-unneeded
                                // ")" is removed, then the prefix goes after '('. For example,
                                // "(){1, 2};" with element type Integer becomes
                                // "(java.util.Arrays.asList(new Integer[]{1, 2}));".
                                line = line.Insert(curlyCloseBrace + 1, "))");
                                    line = line.Remove(argumentsCloseParenthI, 1);
                                line = line.Insert(argumentsOpenParenthI + 1, "java.util.Arrays.asList(new " + objectTypeAfterConversion + "[]");
                            }
                            break;
                        case "java.util.Map":
                        case "java.util.HashMap":
                        case "java.util.Hashtable":
                        case "java.util.TreeMap":
                        if (templateArg.Length > 0)
                        {
                            // Only a generic argument list that splits into exactly two parts lets
                            // the value type, the second part, be passed to the initializer
                            // conversion.
                            string[] templateArgs = CodeStringMethods.Split(templateArg, ',');
                            if (templateArgs.Length == 2)
                            {
                                CollectionInitializers.ConvertArrayElementInitToObjectInitializer(ref line, templateArgs[1].Trim(), JavaCollectionTypes.DictionaryType, curlyOpenBrace, ref curlyCloseBrace);
                            }
                        }

                            string elementsList = ParenthesesMethods.SubstringWithin(line, curlyOpenBrace, ParenthesesType.Curly).Trim();

                        // Map initializers are moved out of the line only when the creation is the
                        // right-hand side of an assignment. The assigned variable's name is then
                        // taken from just before the '=' sign.
                        if (elementsList.Length > 0 && StringMethods.EndsWith(line.Substring(0, newArrayCreateIntIndex).TrimEnd(), '='))
                        {
                            string spacesX = CodeStringMethods.IndentSpaces;
                            int equalsSignCharI = StringMethods.LastIndexOf(line, '=', newArrayCreateIntIndex);
                            string variableName = IdentifierMethods.GetTrailingIdentifier(line.Substring(0, equalsSignCharI).TrimEnd());
                            if (variableName.Length != 0 && IdentifierMethods.IsIdentifier(variableName))
                            {
                                    string[] pairs = CodeStringMethods.Split(elementsList, ',');
                                    bool unsupportedFormatInMapInit = false;
                                    foreach (string pair in pairs)
                                    {
                                        // Every element must be a braced pair such as "{k, v}". If
                                        // any element is not, the line is left with its
                                        // initializer untouched.
                                        if (!StringMethods.StartsWith(pair.TrimStart(), '{') || !StringMethods.EndsWith(pair.TrimEnd(), '}'))
                                        {
                                            unsupportedFormatInMapInit = true;
                                            break;
                                        }
                                    }

                                if (!unsupportedFormatInMapInit)
                                {
                                    // A field counts as static if the whole word "static" appears
                                    // anywhere in the line. Such fields get a "static {" block
                                    // opened on the lines after the declaration.
                                    bool isStaticField = CodeStringMethods.IndexOfWholeWord(line, JavaKeywords.Static, 0, false, true) > -1;

                                    bool putWithTwoParams = false;
                                        if (isStaticField)
                                        {
                                            putWithTwoParams = false;
                                            i++;
                                            convertedLines.Insert(i, spacesX + JavaKeywords.Static);
                                            i++;
                                            convertedLines.Insert(i, spacesX + "{");
                                        }
                                        else if (CodeStringMethods.IndexOfWholeWord(line, JavaKeywords.Private, 0, false, true) > -1 || CodeStringMethods.IndexOfWholeWord(line, JavaKeywords.Public, 0, false, true) > -1 || CodeStringMethods.IndexOfWholeWord(line, JavaKeywords.Protected, 0, false, true) > -1)
                                        {
                                            putWithTwoParams = false;
                                        }
                                        else
                                        {
                                            putWithTwoParams = true;
                                        }
                                        if (isStaticField || putWithTwoParams)
                                        {
                                            for (int j = 0; j < pairs.Length; j++)
                                            {
                                                string thePair = pairs[j].Trim();
                                                // The outer braces of each pair are stripped so the
                                                // pair's contents become the put arguments. For
                                                // example, {"a", 1} becomes m.put("a", 1); on its
                                                // own line.
                                                thePair = thePair.Substring(1, thePair.Length - 2).Trim();
                                                if (isStaticField)
                                                {
                                                    i++;
                                                    convertedLines.Insert(i, spacesX + CollectionInitializers.BlockIndent + variableName + ".put(" + thePair + ");");
                                                }
                                                else if (putWithTwoParams)
                                                {
                                                    i++;
                                                    convertedLines.Insert(i, spacesX + variableName + ".put(" + thePair + ");");
                                                }
                                            }
                                            if (isStaticField)
                                            {
                                                i++;
                                                convertedLines.Insert(i, spacesX + "}");
                                            }

                                            // Removing the braced initializer can leave "() ;" at
                                            // the end of the line, so the space before the
                                            // semicolon is also removed.
                                            line = line.Remove(curlyOpenBrace, 1 + curlyCloseBrace - curlyOpenBrace).TrimEnd();
                                            if (StringMethods.EndsWith(line, " ;"))
                                            {
                                                line = line.Substring(0, line.Length - 2) + ";";
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
    }

    /// <summary>
    /// Finds "(E)" casts where E is an enum type declared in the source and rewrites the cast
    /// operand into a call to E.forValue. A comparison against a constant of the same enum is
    /// handled separately and is instead rewritten to compare with that constant's getValue().
    /// Operands that start with Enum.Parse or System.Enum.Parse are not changed.
    /// </summary>
    internal static void supportsForValueOfStringParam(ref string line)
    {
        int openParenthI = -1;
        while ((openParenthI = CodeStringMethods.IndexOf(line, "(", openParenthI + 1, false, true)) > -1)
        {
            int closeParenthI = ParenthesesMethods.IndexOfCorrespondingParenth(line, openParenthI, ParenthesesType.Round);
            if (closeParenthI > -1)
            {
                string enumTypeName = ParenthesesMethods.SubstringWithin(line, openParenthI, closeParenthI).Trim();
                if (IdentifierMethods.IsIdentifier(enumTypeName) && CSharpToJavaConverter.IsEnumTypeInSource(enumTypeName))
                {
                    int enumConstCommaListBeginI = closeParenthI + 1;
                    int enumConstCommaListEndI;
                    string switchExpression, switchExpressionResult;
                    int switchExprBeginI, switchExprEndI;
                    char nextChar;
                    string @operator;
                    int operatorIndex;
                    int switchExprOperandBeginI;
                    // A second cast to int, short or long right after the enum cast is kept inside
                    // the call. For example, "(E)(int)x" becomes "E.forValue((int)x)". The loop
                    // then continues past the start of the replacement.
                    if (CodeStringMethods.GetChar(line, enumConstCommaListBeginI) == '(')
                    {
                        int enumConstCommaListBeginParenthI = StringMethods.IndexOf(line, '(', enumConstCommaListBeginI);
                        enumConstCommaListEndI = ParenthesesMethods.IndexOfCorrespondingParenth(line, enumConstCommaListBeginParenthI, ParenthesesType.Round);
                        if (enumConstCommaListEndI > -1)
                        {
                            switchExpression = ParenthesesMethods.SubstringWithin(line, enumConstCommaListBeginParenthI, enumConstCommaListEndI).Trim();

                            if (switchExpression == "int" || switchExpression == "short" || switchExpression == "long")
                            {
                                switchExpressionResult = ExpressionMethods.GetOperandAfter(line, enumConstCommaListEndI, OperandTrim.None);
                                if (switchExpressionResult.Length > 0)
                                {
                                    // The operand's start is searched from the cast's closing
                                    // parenthesis so that an identical text earlier in the line is
                                    // not picked up.
                                    switchExprBeginI = StringMethods.IndexOf(line, switchExpressionResult, enumConstCommaListEndI);
                                    switchExprEndI = switchExprBeginI + switchExpressionResult.Length;

                                    CodeStringMethods.Replace(ref line, openParenthI, switchExprEndI - openParenthI, enumTypeName + ".forValue((" + switchExpression + ")" + switchExpressionResult.Trim() + ")");
                                    continue;
                                }
                            }
                        }
                    }

                    switchExpressionResult = ExpressionMethods.GetOperandAfter(line, closeParenthI, OperandTrim.None);
                    string processed = switchExpressionResult.Trim();
                    if (processed.Length > 0)
                    {
                        switchExprEndI = StringMethods.IndexOf(line, switchExpressionResult, closeParenthI) + switchExpressionResult.Length;
                        // One layer of parentheses around the operand is removed. The forms
                        // written below add their own parentheses where the operand is compound.
                        if (ExpressionMethods.IsEnclosedInParentheses(processed))
                        {
                            processed = processed.Substring(1, processed.Length - 2).Trim();
                        }
                        if (!StringMethods.StartsWith(processed, "Enum.Parse") && !StringMethods.StartsWith(processed, "System.Enum.Parse"))
                        {
                            nextChar = CodeStringMethods.GetChar(line, switchExprEndI);

                            // For "(E)x == E.C" or "(E)x != E.C", the cast is dropped and the
                            // constant is read as a number. For example, "(E)x == E.A;" becomes "x
                            // == E.A.getValue();".
                            if ((nextChar == '!' && StringMethods.StartsWith(line.Substring(switchExprEndI).TrimStart(), "!=")) || (nextChar == '=' && StringMethods.StartsWith(line.Substring(switchExprEndI).TrimStart(), "==")))
                            {
                                int castOpenParenthI = ParenthesesMethods.IndexOfOpeningParenth(line, closeParenthI, ParenthesesType.Round);
                                if (castOpenParenthI > -1)
                                {
                                    if (nextChar == '!')
                                    {
                                        @operator = "!=";
                                    }
                                    else
                                    {
                                        @operator = "==";
                                    }
                                    operatorIndex = StringMethods.IndexOf(line, @operator, switchExprEndI);
                                    switchExprOperandBeginI = operatorIndex + @operator.Length;
                                    if (switchExprOperandBeginI < line.Length && StringMethods.StartsWith(line.Substring(switchExprOperandBeginI).TrimStart(), enumTypeName))
                                    {
                                        int presumedEnumTypeNameSameAsBeforEqualsSignI = StringMethods.IndexOf(line, enumTypeName, switchExprOperandBeginI);
                                        int enumConstantI = presumedEnumTypeNameSameAsBeforEqualsSignI + enumTypeName.Length;
                                        if (enumConstantI < line.Length && line[enumConstantI] == '.')
                                        {
                                            int enumConstPrecedingDotI = StringMethods.IndexOf(line, '.', enumConstantI);
                                            string enumConst = IdentifierMethods.GetLeadingIdentifier(line.Substring(enumConstPrecedingDotI + 1));
                                            if (enumConst.Length > 0)
                                            {
                                                int enumConstBeginI = StringMethods.IndexOf(line, enumConst, enumConstPrecedingDotI + 1);
                                                int enumConstEndI = enumConstBeginI + enumConst.Length;
                                                bool enumConstLastInStatement = false;
                                                // The constant must end the comparison. In a snippet
                                                // that can be the end of the line; otherwise it must
                                                // be followed by ';', ')' or ','. If not, the
                                                // general forValue rewrite below is used.
                                                if (enumConstEndI == line.Length && CSharpToJavaConverter.SourceCodeType == CodeType.Snippet)
                                                {
                                                    enumConstLastInStatement = true;
                                                }
                                                else if (CodeStringMethods.GetChar(line, enumConstEndI) == ';' || CodeStringMethods.GetChar(line, enumConstEndI) == ')' || CodeStringMethods.GetChar(line, enumConstEndI) == ',')
                                                {
                                                    enumConstLastInStatement = true;
                                                }
                                                if (enumConstLastInStatement)
                                                {
                                                    CodeStringMethods.Replace(ref line, castOpenParenthI, enumConstEndI - castOpenParenthI, switchExpressionResult + " " + @operator + " " + enumTypeName + "." + enumConst + ".getValue()");
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // When the operand's type is detected as Object, it is cast before the
                            // call: to the Java name of the enum's underlying type if that type is
                            // known, or to Integer otherwise. A compound operand is put in
                            // parentheses first, as in "E.forValue((Integer)(a + b))".
                            if (TypeMethods.GetDataType(processed) == DataType.Object)
                            {
                                DataType converterType = CSharpToJavaConverter.GetEnumUnderlyingType(enumTypeName);
                                if (converterType != DataType.None)
                                {
                                    string enumForValueParam = TypeConversion.GetJavaTypeName(converterType);
                                    if (ExpressionMethods.IsCompoundExpression(processed))
                                    {
                                        CodeStringMethods.Replace(ref line, openParenthI, switchExprEndI - openParenthI, enumTypeName + ".forValue((" + enumForValueParam + ")(" + processed + "))");
                                    }
                                    else
                                    {
                                        CodeStringMethods.Replace(ref line, openParenthI, switchExprEndI - openParenthI, enumTypeName + ".forValue((" + enumForValueParam + ")" + processed + ")");
                                    }
                                }
                                else if (ExpressionMethods.IsCompoundExpression(processed))
                                {
                                    CodeStringMethods.Replace(ref line, openParenthI, switchExprEndI - openParenthI, enumTypeName + ".forValue((Integer)(" + processed + "))");
                                }
                                else
                                {
                                    CodeStringMethods.Replace(ref line, openParenthI, switchExprEndI - openParenthI, enumTypeName + ".forValue((Integer)" + processed + ")");
                                }
                            }
                            else
                            {
                                DataType converterType = CSharpToJavaConverter.GetEnumUnderlyingType(enumTypeName);
                                if (converterType != DataType.None)
                                {
                                    // For an operand of another type, the resolver works against
                                    // the enum's underlying type name and may rewrite processed in
                                    // place before it is wrapped in the forValue call.
                                    ExpressionTypeResolver enumTypeOfSwitchExpr = new ExpressionTypeResolver(TypeMethods.GetTypeName(converterType), "", "");
                                    bool nullable;
                                    enumTypeOfSwitchExpr.ResolveType(ref processed, "", false, out nullable);
                                }
                                CodeStringMethods.Replace(ref line, openParenthI, switchExprEndI - openParenthI, enumTypeName + ".forValue(" + processed + ")");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites casts from enums to numbers, going through each cast text in _m18 in turn. When the
    /// cast is followed by "(E)x", x is wrapped and getValue() is called on it. When the cast is
    /// followed by enum constants, whether single or joined by '|', each constant gets
    /// ".getValue()" appended. The cast text itself is removed only for the int, long and nullable
    /// int or long forms.
    /// </summary>
    internal static void supportsImplicitEnumCastToNumericType(ref string line)
    {
    for (int i = 0; i < _m18.Length; i++)
    {
        int typeCast = -1;
        while ((typeCast = CodeStringMethods.IndexOf(line, _m18[i], typeCast + 1, false, true)) > -1)
        {
            int afterCastI = typeCast + _m18[i].Length;
            char nextCharAfterCast = CodeStringMethods.GetChar(line, afterCastI);
            if (nextCharAfterCast == '(')
            {
                int castOpenParenthI = StringMethods.IndexOf(line, '(', afterCastI);
                bool extraPair = false;
                // A doubled parenthesis such as "(int)((E)x)" moves the index to the inner '('.
                // extraPair records this so the leftover outer pair can be removed later.
                if (castOpenParenthI + 1 < line.Length && line[castOpenParenthI + 1] == '(')
                {
                        castOpenParenthI++;
                    extraPair = true;
                }
                int castCloseParenthI = ParenthesesMethods.IndexOfCorrespondingParenth(line, castOpenParenthI, ParenthesesType.Round);
                if (castCloseParenthI > -1)
                {
                    string expression = ParenthesesMethods.SubstringWithin(line, castOpenParenthI, castCloseParenthI).Trim();
                    if (IdentifierMethods.IsIdentifier(expression) && CSharpToJavaConverter.IsEnumTypeInSource(expression))
                    {
                        string numericTypeRefToExpr = ExpressionMethods.GetOperandAfter(line, castCloseParenthI, OperandTrim.None);
                        if (numericTypeRefToExpr.Length > 0)
                        {
                            int integerRefI = StringMethods.IndexOf(line, numericTypeRefToExpr, castCloseParenthI);
                            int secondCloseParenthI = integerRefI + numericTypeRefToExpr.Length;

                            char charBeforeCast;
                            // The character before the cast decides the form of the wrapping.
                            // After '=', '(', ',' or '[' one pair of parentheses is enough.
                            // Anywhere else an extra pair keeps the result together, as in "a +
                            // (int)(E)x", which becomes "a + (((E)x).getValue())" once the cast is
                            // removed.
                            if (typeCast - 1 > 0)
                            {
                                charBeforeCast = CodeStringMethods.PreviousNonWhitespaceChar(line, typeCast - 1);
                            }
                            else
                            {
                                charBeforeCast = '\0';
                            }

                            if (charBeforeCast == '=' || charBeforeCast == '(' || charBeforeCast == ',' || charBeforeCast == '[')
                            {
                                // Insert order matters. The text after the operand goes in before
                                // the '(' at castOpenParenthI, so the lower index is still valid
                                // for the second insert. For example, "y = (int)(E)x;" becomes "y
                                // = ((E)x).getValue();".
                                line = line.Insert(secondCloseParenthI, ").getValue()");
                                line = line.Insert(castOpenParenthI, "(");
                            }
                            else
                            {
                                line = line.Insert(secondCloseParenthI, ").getValue())");
                                line = line.Insert(castOpenParenthI, "((");
                            }

                            if (_m18[i] == "(int)" || _m18[i] == "(long)" || _m18[i] == "(Nullable<int>)" || _m18[i] == "(Nullable<long>)")
                            {
                                line = line.Remove(typeCast, _m18[i].Length);
                            }

                            // With the doubled form, the outer pair left at the cast position is
                            // removed only when it closes at the very end of the statement. In C#
                            // code that is just before the final character; in a snippet it is the
                            // last character.
                            if (extraPair && CodeStringMethods.GetChar(line, typeCast) == '(')
                            {
                                int newSecondCastOpenParenthI = StringMethods.IndexOf(line, '(', typeCast);
                                int newCastCloseParenthI = ParenthesesMethods.IndexOfCorrespondingParenth(line, newSecondCastOpenParenthI, ParenthesesType.Round);
                                if ((CSharpToJavaConverter.SourceCodeType == CodeType.CSharpCode && newCastCloseParenthI == line.Length - 2) || (CSharpToJavaConverter.SourceCodeType == CodeType.Snippet && newCastCloseParenthI == line.Length - 1))
                                {
                                    line = line.Remove(newCastCloseParenthI, 1);
                                    line = line.Remove(newSecondCastOpenParenthI, 1);
                                }
                            }
                            continue;
                        }
                    }
                }
                // After a cast to an enum type that was not rewritten, the enum-constant check
                // below starts at the parenthesis just examined.
                afterCastI = castOpenParenthI + 1;
            }
            bool enumTypeCast = false;
            if (nextCharAfterCast == '(')
            {
                int paren1I = StringMethods.IndexOf(line, '(', afterCastI - 1);
                // Splits an or-combination of enum constants. For example, "(int)(A.X | A.Y)"
                // becomes "(A.X.getValue() | A.Y.getValue())". A single part that is not an enum
                // constant cancels the whole rewrite.
                string[] orEnumConstTypes = CodeStringMethods.Split(ParenthesesMethods.SubstringWithin(line, paren1I, ParenthesesType.Round).Trim(), '|');
                string newEnumTypeCast = "";
                bool orEnumTypes = true;

                for (int j = 0; j < orEnumConstTypes.Length; j++)
                {
                    string EnumType = orEnumConstTypes[j].Trim();
                    if (j > 0)
                    {
                        newEnumTypeCast += " | ";
                    }
                    if (CSharpToJavaConverter.IsEnumConstantInSource(EnumType))
                    {
                        newEnumTypeCast = newEnumTypeCast + EnumType + ".getValue()";
                    }
                    else
                    {
                        orEnumTypes = false;
                            break;
                    }
                }
                if (orEnumTypes)
                {
                    int closeParenI = ParenthesesMethods.IndexOfCorrespondingParenth(line, paren1I, ParenthesesType.Round);
                    if (closeParenI > -1)
                    {
                        // For an (int) cast the parentheses are rewritten around the new content. For
                        // other casts the content is replaced and the parentheses stay.
                        if (_m18[i] == "(int)")
                        {
                            CodeStringMethods.Replace(ref line, paren1I, 1 + closeParenI - paren1I, "(" + newEnumTypeCast + ")");
                        }
                        else
                        {
                            CodeStringMethods.Replace(ref line, paren1I + 1, closeParenI - paren1I - 1, newEnumTypeCast);
                        }
                        enumTypeCast = true;
                    }
                }
            }
            else
            {
                // Without a following parenthesis, the single operand after the cast is checked.
                // For example, "(int)A.X" becomes "A.X.getValue()", while a cast in _m18 outside
                // the int and long forms stays in front of the rewritten constant.
                string operand = ExpressionMethods.GetOperandAfter(line, afterCastI - 1, OperandTrim.None).Trim();
                if (operand.Length > 0 && CSharpToJavaConverter.IsEnumConstantInSource(operand))
                {
                    int operandI = StringMethods.IndexOf(line, operand, afterCastI);
                    line = line.Insert(operandI + operand.Length, ".getValue()");
                    enumTypeCast = true;
                }
            }
            if (enumTypeCast)
            {
                // The cast text is still at typeCast, because every insert above happened after
                // it.
                if (_m18[i] == "(int)" || _m18[i] == "(long)" || _m18[i] == "(Nullable<int>)" || _m18[i] == "(Nullable<long>)")
                {
                        line = line.Remove(typeCast, _m18[i].Length);
                }
            }
        }
    }
}

    /// <summary>
    /// Turns "((T)args).member" into "(new T(args)).member" when T is a type name. For example,
    /// "((Foo)(x)).Bar" becomes "(new Foo(x)).Bar". An unmatched parenthesis stops the scan of the
    /// rest of the line.
    /// </summary>
    internal static void javaCodeActionsForObjectCreation(ref string line)
    {
        int objectCreationI = -1;
        while ((objectCreationI = CodeStringMethods.IndexOf(line, "((", objectCreationI + 1, false, true)) > -1)
        {
            int castCloseParenthI = ParenthesesMethods.IndexOfCorrespondingParenth(line, objectCreationI, ParenthesesType.Round);
            if (castCloseParenthI == -1)
            {
                return;
            }

            // Only an outer pair followed by '.' is rewritten. Other "((" pairs are skipped, and
            // the search resumes one character later.
            if (castCloseParenthI + 1 < line.Length && CodeStringMethods.GetChar(line, castCloseParenthI + 1) == '.')
            {
                int secondParenthI = objectCreationI + 1;
                int constructorCloseParenthI = ParenthesesMethods.IndexOfCorrespondingParenth(line, secondParenthI, ParenthesesType.Round);

                if (constructorCloseParenthI == -1)
                {
                    return;
                }

                // The inner parentheses hold the type name. Everything after them, up to the outer
                // closing parenthesis, becomes the constructor arguments.
                string typeName = ParenthesesMethods.SubstringWithin(line, secondParenthI, constructorCloseParenthI).Trim();

                if (TypeMethods.IsTypeName(typeName))
                {
                    string someFormOfIdTypeName = TypeConversion.ConvertTypeName(typeName);

                    string arguments = line.Substring(constructorCloseParenthI + 1, castCloseParenthI - constructorCloseParenthI - 1).Trim();

                    if (StringMethods.StartsWith(arguments, '('))
                    {
                        int secondArgumentsCloseParentheses = ParenthesesMethods.IndexOfCorrespondingParenth(arguments, 0, ParenthesesType.Round);

                        // One enclosing pair is stripped only when the first '(' closes at the end
                        // of the arguments. Text such as "(a) + (b)" is therefore kept whole.
                        if (secondArgumentsCloseParentheses == arguments.Length - 1)
                        {
                            arguments = arguments.Substring(1, arguments.Length - 2).Trim();
                        }
                    }
                    // The replacement covers the text from the inner '(' up to, but not including,
                    // the outer ')'. That outer ')' and the outer '(' stay around the new
                    // expression.
                    CodeStringMethods.Replace(ref line, secondParenthI, castCloseParenthI - secondParenthI, "new " + someFormOfIdTypeName + "(" + arguments + ")");
                }
            }
        }
    }
}
