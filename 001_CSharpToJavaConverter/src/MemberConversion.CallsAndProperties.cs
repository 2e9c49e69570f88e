/*
 * Rewrites references to methods, properties, indexers, cast functions and created objects inside
 * one fragment of source text, editing the string in place through `ref`. The predicates
 * `IsTypeReferenceContext`, `IsConvertibleReference`, `IsAssignment` and `IsIndexerAssignment`
 * look at the characters around a name to decide whether it is a type use, a read or a write. The
 * rewriting methods then splice in getter or setter calls, function calls, subscripts, assignments
 * or casts. `ConvertToSetter` is the shared back end for property writes and indexer writes. Most
 * rewriters search repeatedly from one past the last hit, so each search runs on text already
 * changed by earlier replacements. Many decisions also depend on the global `ConversionSettings`
 * source and target languages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class MemberConversion
{
    /// <summary>
    /// Sentinel class name: `ConvertPropertyReferences` and `ConvertInstanceMethodToFunction` then
    /// match any ".name" occurrence instead of requiring "Class.name".
    /// </summary>
    internal const string AnyClass = "<any>";

    /// <summary>
    /// Returns true when the name at nameIndex sits where VB syntax uses a type. That covers a name
    /// followed by "(Of ", a name after " As ", "New ", "(Of " or "GetType(", the type after
    /// "TypeOf x Is" or "IsNot", and the second argument of CType, CTypeDynamic, TryCast or
    /// DirectCast. Example: in "y = CType(x,Foo)" with nameIndex on Foo, the preceding char is ',',
    /// the enclosing '(' follows "CType", so the result is true.
    /// </summary>
    internal static bool IsTypeReferenceContext(string code, int nameIndex, string name)
    {
        int afterMethod = nameIndex + name.Length;
        if (afterMethod < code.Length)
        {
            // TrimStart lets whitespace sit between the name and "(Of ", so both "List(Of T)" and
            // "List (Of T)" count as a generic type.
            if (StringHelper.StartsWithOrdinal(code.Substring(afterMethod).TrimStart(), "(Of "))
                return true;
        }

        if (nameIndex > 0)
        {
            string before = code.Substring(0, nameIndex);
            if (TextSearch.EndsWithText(before, " As ", false, false) || TextSearch.EndsWithText(before, "New ", false, false) || TextSearch.EndsWithText(before, "(Of ", false, true) || TextSearch.EndsWithText(before, "GetType(", false, false))
                return true;

            // The " Is " / " IsNot " endings only count when the word TypeOf appears earlier in
            // the text, so a plain "a Is b" comparison is not taken as a type use.
            if (TextSearch.IndexOfWord(before, "TypeOf", 0, false, false) > -1)
            {
                if (TextSearch.EndsWithText(before, " Is ", false, false) || TextSearch.EndsWithText(before, " IsNot ", false, false))
                    return true;
            }
        }

        // Only a comma immediately before the name qualifies; "CType(x, Foo)" with a space after
        // the comma does not reach this branch.
        if (nameIndex > 0 && TextSearch.CharAtOrDefault(code, nameIndex - 1) == ',' && BracketHelper.IsInsideBrackets(code, nameIndex, BracketType.Round))
        {
            // It might be in a cast function.
            int castFunctionIndex = BracketHelper.IndexOfEnclosingOpenBracket(code, nameIndex, BracketType.Round);
            if (castFunctionIndex > -1)
            {
                // The enclosing bracket opens a generic argument list such as "Dictionary(Of
                // String,Foo)", so Foo is a type argument.
                if (TextSearch.StartsWithText(code.Substring(castFunctionIndex), "(Of ", false, false))
                    return true;

                // Trimmed so that "CType (x,Foo)", with a space before the bracket, also matches
                // the cast keywords.
                string before = code.Substring(0, castFunctionIndex).TrimEnd();
                if (TextSearch.EndsWithText(before, "CType", false, false) || TextSearch.EndsWithText(before, "CTypeDynamic", false, false) || TextSearch.EndsWithText(before, "TryCast", false, false) || TextSearch.EndsWithText(before, "DirectCast", false, false))
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Decides whether the occurrence of methodName at nameIndex may be rewritten. It returns false
    /// for uses as an arithmetic operand, for constructor-like calls not preceded by new, for
    /// declarations ("x As", a repeated name, or after class/struct/interface/enum/delegate), and
    /// for other excluded shapes. isNullConditional becomes true only for a '.' directly after the
    /// name, a propertyName ending in '?', and a VB or C# target.
    /// </summary>
    internal static bool IsConvertibleReference(string code, int nameIndex, string methodName, string propertyName, out bool isNullConditional)
    {
        isNullConditional = false;

        // The '(Of' object creation constructs don't apply to method calls.
        // The '(Of' cast functions don't apply to method calls.
        // Don't change a method call into a property if it's passed as a delegate.
        if ((ConversionSettings.SourceLanguage == CodeLanguage.VBCode || ConversionSettings.TargetLanguage == CodeLanguage.VBCode) && IsTypeReferenceContext(code, nameIndex, methodName))
            return true;

        string before = code.Substring(0, nameIndex);
        int afterName = nameIndex + methodName.Length;
        if (afterName < code.Length)
        {
            // The character directly after the name is inspected with no whitespace skipped, so
            // "Foo-1" is caught below but "Foo - 1" is not.
            char afterMethodNameChar = TextSearch.CharAt(code, afterName);

            if (afterMethodNameChar == '-')  // Subtraction, and also negative numbers.
                return false;

            // Because && binds tighter than ||, the "||" exemption applies only to '|'. '+' and
            // '/' after the name always return false, while a single '|' returns false but a
            // following "||" does not.
            if (afterMethodNameChar == '+' || afterMethodNameChar == '/' || afterMethodNameChar == '|' && !StringHelper.StartsWithOrdinal(code.Substring(afterName).TrimStart(), "||"))
                return false;

            // '*' and a single '&' return false unless C++ is the source or target. In that case
            // the branch falls through to the "As" and preceding-character checks.
            if (afterMethodNameChar == '*' || (afterMethodNameChar == '&' && !StringHelper.StartsWithOrdinal(code.Substring(afterName).TrimStart(), "&&")))
            {
                if (ConversionSettings.SourceLanguage != CodeLanguage.CPlusCode && ConversionSettings.TargetLanguage != CodeLanguage.CPlusCode)
                    return false;
            }
            else if (afterMethodNameChar == '(')  // New object construtor.
            {
                // In C++ mode a call-like "Name(" stays convertible only after "new ", a return or
                // throw form, or a directly adjacent '='. For example, "return Foo(1)" passes but
                // "Bar(Foo(1))" returns false.
                if (ConversionSettings.SourceLanguage == CodeLanguage.CPlusCode || ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                {
                    if (!StringHelper.EndsWithOrdinal(before, Keywords.NewKeyword + " ") && !StringHelper.EndsWithOrdinal(before, "return ") && !StringHelper.EndsWithOrdinal(before, "return (") && !StringHelper.EndsWithOrdinal(before, "return(") && !StringHelper.EndsWithOrdinal(before, "throw ") && !StringHelper.EndsWithOrdinal(before, "throw (") && !StringHelper.EndsWithOrdinal(before, "throw(") && (nameIndex <= 0 || TextSearch.CharAtOrDefault(code, nameIndex - 1) != '='))
                        return false;
                }
                else
                {
                    // In other languages a name followed by '(' counts only as an object creation,
                    // so it must be preceded by the new keyword and a space.
                    if (!TextSearch.EndsWithText(before, Keywords.NewKeyword + " ", false, true))
                        return false;
                }
            }
            else if (afterMethodNameChar == '<')
            {
                // index is the '<' at afterName. When its matching '>' is immediately followed by
                // '(', as in "Foo<int>(", the same new-keyword rule as a plain '(' applies.
                int index = StringHelper.IndexOfChar(code, '<', afterName);
                int end = BracketHelper.IndexOfMatchingAngleBracket(code, index);
                if (end > -1 && end + 1 < code.Length && TextSearch.CharAt(code, end + 1) == '(')
                {
                    if (!TextSearch.EndsWithText(before, Keywords.NewKeyword + " ", false, true))
                        return false;
                }
            }
            else
            {
                if (afterMethodNameChar == '.' && (ConversionSettings.TargetLanguage == CodeLanguage.VBCode || ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode))
                {
                    if (StringHelper.EndsWithChar(propertyName, '?'))
                    {
                        isNullConditional = true;
                        return true;
                    }
                }

                // An '=' glued to the name is allowed for VB only when the name starts the text or
                // follows " As ". For other language pairs it means a comparison or assignment
                // shape that is rejected.
                if (afterMethodNameChar == '=')
                {
                    if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
                    {
                        if (nameIndex > 0 && !TextSearch.EndsWithText(before, " As ", false, false))
                            return false;
                    }
                    else if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
                    {
                        if (nameIndex > 0 && !StringHelper.EndsWithOrdinal(before, " As "))
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (afterMethodNameChar == '!')
                        return false;
                    // A '[' after the name, when not part of a new-array expression, is accepted
                    // only after start-of-text, '<', '(', '.', or an identifier character. A space
                    // or operator before the name returns false.
                    if (afterMethodNameChar == '[' && nameIndex > 0 && !StringHelper.EndsWithOrdinal(before.TrimEnd(), Keywords.NewKeyword))
                    {
                        char beforeNameChar = TextSearch.CharAtOrDefault(code, nameIndex - 1);
                        switch (beforeNameChar)
                        {
                            case '\0':
                            case '<':
                            case '(':
                            case '.':
                                break;
                            default:
                            {
                                if (!(CharacterHelper.IsLetterChar(beforeNameChar) || char.IsDigit(beforeNameChar) || beforeNameChar == '_'))
                                    return false;
                                break;
                            }
                        }
                    }
                }
            }

            if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
            {
                // "Name As ..." is a VB declaration of the name itself, so it is not rewritten.
                if (TextSearch.StartsWithText(code.Substring(afterName), " As ", false, false))
                    return false;
            }
            else if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode && StringHelper.StartsWithOrdinal(code.Substring(afterName), " As "))
            {
                return false;
            }
        }

        if (nameIndex > 0)
        {
            char beforeMethodNameChar = TextSearch.CharAtOrDefault(code, nameIndex - 1);
            // In C++ mode a name directly preceded by '^', '%', '*' or '&' is excluded.
            if (beforeMethodNameChar == '^' || beforeMethodNameChar == '%' || beforeMethodNameChar == '*' || beforeMethodNameChar == '&')
            {
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode || ConversionSettings.SourceLanguage == CodeLanguage.CPlusCode)
                    return false;
            }
            else if (beforeMethodNameChar == '>')
            {
                // The name follows a closing '>'. The matching '<' is found, and if the text
                // before it ends with the method or property name, the occurrence is excluded.
                int index = StringHelper.LastIndexOfChar(code, '>', nameIndex - 1);
                int start = BracketHelper.IndexOfMatchingOpenBracket(code, index, BracketType.Angle);
                if (start > -1)
                {
                    string beforeIndex = code.Substring(0, start).TrimEnd();
                    if (StringHelper.EndsWithOrdinal(beforeIndex, methodName) || StringHelper.EndsWithOrdinal(beforeIndex, propertyName))
                        return false;
                }
            }
            else
            {
                // A repeated name such as "Foo Foo" (the same name followed by a space just before
                // this occurrence) is treated as a declaration and excluded.
                if (StringHelper.EndsWithOrdinal(before, methodName + " ") || StringHelper.EndsWithOrdinal(before, propertyName + " "))
                    return false;
                if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
                {
                    // the names of classes, interfaces, delegates, etc. aren't changed even if the same name is also a method name.
                    if (TextSearch.EndsWithText(before.TrimEnd(), "Class", false, false) || TextSearch.EndsWithText(before.TrimEnd(), "Structure", false, true) || TextSearch.EndsWithText(before.TrimEnd(), "struct", false, true) || TextSearch.EndsWithText(before.TrimEnd(), "Interface", false, false) || TextSearch.EndsWithText(before.TrimEnd(), "Enum", false, false) || TextSearch.EndsWithText(before.TrimEnd(), "Delegate", false, false))
                        return false;
                }
                else
                {
                    // the names of classes, interfaces, delegates, etc. aren't changed even if the same name is also a method name.
                    if (TextSearch.EndsWithText(before.TrimEnd(), "class", false, true) || TextSearch.EndsWithText(before.TrimEnd(), "struct", false, true) || TextSearch.EndsWithText(before.TrimEnd(), "interface", false, true) || TextSearch.EndsWithText(before.TrimEnd(), "enum", false, true) || TextSearch.EndsWithText(before.TrimEnd(), "delegate", false, true))
                        return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Renames a method reference used without a call, such as a delegate argument. It acts only
    /// when the text at index begins with "." + oldName, and it returns whether a replacement was
    /// made.
    /// </summary>
    internal static bool ReplaceDelegateMember(ref string code, int index, string oldName, string newName)
    {
        // The method is passed as a delegate.
        if (index < code.Length && TextSearch.StartsWithText(code.Substring(index), "." + oldName, false, true))
        {
            // index + 1 skips the dot so only the name itself is replaced.
            TextSearch.ReplaceAt(ref code, index + 1, oldName.Length, newName);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Renames ".oldName(" at index only when the call's argument count equals argumentCount.
    /// Arguments are split on commas outside brackets, so ".Add(a, Max(b, c))" counts as 2
    /// arguments. It returns false on any mismatch.
    /// </summary>
    internal static bool ReplaceMethodName(ref string code, int index, string oldName, string newName, int argumentCount)
    {
        if (StringHelper.IndexOfChar(code, '(') > -1 && index < code.Length && TextSearch.StartsWithText(code.Substring(index), "." + oldName + "(", false, true))
        {
            // The first '(' at or after index is the one that follows oldName, because the prefix
            // check above just matched ".oldName(".
            int parenStart = StringHelper.IndexOfChar(code, '(', index);
            string args = BracketHelper.GetBracketContents(code, parenStart, BracketType.Round).Trim();
            // An empty argument list never matches a positive count, and a non-empty list never
            // matches zero.
            if (args.Length == 0 && argumentCount > 0)
                return false;
            if (args.Length > 0 && argumentCount == 0)
                return false;
            if (args.Length == 0 && argumentCount == 0 || TextSearch.SplitOutsideBrackets(args, ',').Length == argumentCount)
            {
                TextSearch.ReplaceAt(ref code, index + 1, oldName.Length, newName);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Turns a subscript after index into a method call. A read such as "a[1]" becomes
    /// "a.getterName(1)". A write becomes a setter call through `ConvertToSetter`. It acts only
    /// when the number of comma-separated subscripts equals dimensionCount, and an empty "[]" is
    /// left alone.
    /// </summary>
    internal static void ConvertIndexerToMethodCall(ref string code, int index, int dimensionCount, string getterName, string setterName)
    {
        int i;
        if (index < code.Length && StringHelper.StartsWithChar(code.Substring(index).TrimStart(), '['))
        {
            i = StringHelper.IndexOfChar(code, '[', index);
            // A single space before '[' is removed so that "a [1]" becomes "a[1]" and i keeps
            // pointing at the bracket. The i != index test keeps the removal from reaching before
            // index.
            if (i != index && code[i - 1] == ' ')
            {
                code = code.Remove(i - 1, 1);
                --i;
            }
        }
        else
            return;

        string arraySubscriptValue = BracketHelper.GetBracketContents(code, i, BracketType.Square);

        if (arraySubscriptValue.Trim().Length > 0 && dimensionCount == TextSearch.SplitOutsideBrackets(arraySubscriptValue, ',').Length)
        {
            int iArraySubscriptEnd = BracketHelper.IndexOfMatchingCloseBracket(code, i, BracketType.Square);

            if (iArraySubscriptEnd > -1)
            {
                string assignedValue;
                string assignmentOperator;
                // The assignment is detected before the brackets are replaced, because
                // `IsIndexerAssignment` needs the matching ']' to find the operator.
                bool isAssignment = IsIndexerAssignment(code, i, out assignedValue, out assignmentOperator);

                // Replacing each bracket with a same-length parenthesis keeps iArraySubscriptEnd
                // valid. Both replacements must happen before the Insert below, which shifts
                // positions.
                TextSearch.ReplaceAt(ref code, i, 1, "(");
                TextSearch.ReplaceAt(ref code, iArraySubscriptEnd, 1, ")");

                if (isAssignment)
                {
                    // The inserted setterName plus its argument list is handed to
                    // `ConvertToSetter` as if it were a property with arguments. Example with
                    // setter "set" and getter "get": "a[1] += 5;" becomes "a.set(1) += 5;" and
                    // then "a.set(1, a.get(1) + 5);".
                    code = code.Insert(i, "." + setterName);
                    ConvertToSetter(ref code, setterName, i + 1, assignmentOperator, assignedValue, setterName);
                }
                else
                    code = code.Insert(i, "." + getterName);
            }
        }
    }

    /// <summary>
    /// If "." + memberName follows index, the span from start through the member name is replaced
    /// with functionName(argument). start is then advanced past "functionName(". Example: code
    /// "s.Length", argument "s", start 0, index 1, functionName "len" gives "len(s)" with start 4.
    /// A member followed by '(' is left unchanged.
    /// </summary>
    internal static void WrapMemberAccess(ref string code, string argument, string memberName, string functionName, ref int start, ref int index)
    {
        if (index >= code.Length)
            return;

        if (StringHelper.StartsWithOrdinal(code.Substring(index).TrimStart(), "." + memberName))
        {
            // The length assumes the dot sits exactly at index; the TrimStart above only affects
            // the test, not this arithmetic.
            int length = index + 1 + memberName.Length - start;
            int i = index + 1 + memberName.Length;
            if (i < code.Length && TextSearch.CharAt(code, i) == '(')
                return; // There's no need to change it.
            TextSearch.ReplaceAt(ref code, start, length, functionName + "(" + argument + ")");
            start += functionName.Length + 1;
        }
    }

    /// <summary>
    /// Rewrites every reference to propertyName in code. Writes become setter calls and reads
    /// become getter calls. A qualified class form, the AnyClass ".name" form, or a bare-name form
    /// is matched depending on className. An empty setterName or getterName disables that
    /// direction.
    /// </summary>
    internal static void ConvertPropertyReferences(ref string code, string className, string propertyName, string setterName, string getterName, bool caseSensitive)
    {
        string match;
        if (className == AnyClass)
            match = "." + propertyName;
        else if (className.Length == 0)
            match = propertyName;
        else
            match = className + "." + propertyName;

        int i = -1;
        while ((i = TextSearch.IndexOfText(code, match, i + 1, false, caseSensitive)) > -1)
        {
            int nameIndex;
            if (className == AnyClass)
            {
                // With AnyClass, a dot preceded by a space is skipped.
                if (i > 0 && code[i - 1] == ' ')
                    continue;
                nameIndex = i + 1;  // Move past the '.'
            }
            else if (className.Length > 0)
            {
                // For "Class.Prop", the name starts after the class name and its dot.
                nameIndex = i + className.Length + 1;   // Move past the '.'
            }
            else
            {
                // A bare name that is only part of a longer identifier is skipped.
                if (CharacterHelper.IsInsideWord(code, i))
                    continue;
                nameIndex = i;
            }

            string value;
            string assignmentOperator;
            // Is it being set or read.
            if (IsAssignment(code, propertyName, nameIndex, out value, out assignmentOperator))
            {
                // set
                if (setterName.Length > 0)
                {
                    bool hadSemicolonOnEnd;
                    // A trailing ';' is stripped from both the line and the value, and restored
                    // after `ConvertToSetter`, so the value passed into the setter call carries no
                    // semicolon.
                    if (StringHelper.EndsWithChar(code, ';'))
                    {
                        code = code.TrimEnd(';');
                        value = value.TrimEnd(';');
                        hadSemicolonOnEnd = true;
                    }
                    else
                        hadSemicolonOnEnd = false;

                    ConvertToSetter(ref code, propertyName, nameIndex, assignmentOperator, value, setterName);
                    if (hadSemicolonOnEnd)
                        code += ";";
                }
            }
            else if (getterName.Length > 0)
            {
                // get
                int afterMethod = nameIndex + propertyName.Length;
                // A read already followed by '(' is left alone. Otherwise, for example, "x =
                // obj.Count" with getter "getCount" becomes "x = obj.getCount()".
                if (afterMethod == code.Length || TextSearch.CharAt(code, afterMethod) != '(')
                    TextSearch.ReplaceAt(ref code, nameIndex, propertyName.Length, getterName + "()");
            }
        }
    }

    /// <summary>
    /// Convenience overload: a getter or setter is considered present when its name is non-empty,
    /// and no `SyntaxChecks` reference test is made.
    /// </summary>
    internal static void ConvertPropertyAccess(ref string code, string propertyName, string setterName, string getterName, int nameIndex)
    {
        int afterName = nameIndex + propertyName.Length;

        ConvertPropertyAccess(ref code, propertyName, nameIndex, getterName.Length > 0, setterName.Length > 0, getterName, setterName, false, ref afterName);
    }

    /// <summary>
    /// Builds the accessor names from the keyword prefixes plus propertyName. afterName is updated
    /// by the core method when a getter call is inserted.
    /// </summary>
    internal static void ConvertPropertyAccess(ref string code, string propertyName, int nameIndex, bool hasGetter, bool hasSetter, bool checkReference, ref int afterName)
    {
        string getterName = Keywords.GetterPrefix + propertyName;
        string setterName = Keywords.SetterPrefix + propertyName;

        ConvertPropertyAccess(ref code, propertyName, nameIndex, hasGetter, hasSetter, getterName, setterName, checkReference, ref afterName);
    }

    /// <summary>
    /// Core of property access conversion at a known nameIndex. A write becomes a setter call via
    /// `ConvertToSetter`. A read becomes "getterName()" and afterName is moved to the end of the
    /// inserted text, so a caller scanning forward continues past it.
    /// </summary>
    private static void ConvertPropertyAccess(ref string code, string propertyName, int nameIndex, bool hasGetter, bool hasSetter, string getterName, string setterName, bool checkReference, ref int afterName)
    {
        string value;
        string assignmentOperator;
        // Is it being set or read.
        if (IsAssignment(code, propertyName, nameIndex, out value, out assignmentOperator))
        {
            // set
            if (hasSetter)
            {
                if (ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode || ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
                {
                    // For C# and VB sources, a property write inside curly braces is taken as an
                    // array or collection initializer and left unchanged.
                    if (BracketHelper.IsInsideBrackets(code, nameIndex, BracketType.Curly))
                        return; // This is an array initializer.
                }

                bool hadSemicolonOnEnd;
                if (StringHelper.EndsWithChar(code, ';'))
                {
                    code = code.TrimEnd(';');
                    value = value.TrimEnd(';');
                    hadSemicolonOnEnd = true;
                }
                else
                    hadSemicolonOnEnd = false;

                ConvertToSetter(ref code, propertyName, nameIndex, assignmentOperator, value, setterName);
                if (hadSemicolonOnEnd)
                    code += ";";
            }
        }
        else if (hasGetter)
        {
            // get
            if (afterName == code.Length || TextSearch.CharAt(code, afterName) != '(')
            {
                // With checkReference set, `SyntaxChecks.IsPropertyReference` must confirm the
                // occurrence before it is replaced.
                if (checkReference && !SyntaxChecks.IsPropertyReference(code, propertyName, nameIndex))
                    return;

                TextSearch.ReplaceAt(ref code, nameIndex, propertyName.Length, getterName + "()");
                // Example: "Count" becoming "getCount()" adds 8 - 5 + 2 = 5 characters, so
                // afterName ends up just past the "()".
                afterName += getterName.Length - propertyName.Length + "()".Length;
            }
        }
    }

    /// <summary>
    /// Replaces an assignment to the name at nameIndex with a setter call that takes the assigned
    /// value. It requires the operator to occur after the name (after any argument list), as
    /// established by `IsAssignment` or `IsIndexerAssignment`. Everything from the operator onward
    /// is dropped and rebuilt, so "Total = 3;" with setter "setTotal" becomes "setTotal(3);".
    /// </summary>
    internal static void ConvertToSetter(ref string code, string propertyName, int nameIndex, string assignmentOperator, string value, string setterName)
    {
        bool hadSemicolonOnEnd;
        if (StringHelper.EndsWithChar(code, ';'))
        {
            code = code.TrimEnd(';');
            value = value.TrimEnd(';');
            hadSemicolonOnEnd = true;
        }
        else
            hadSemicolonOnEnd = false;

        int nameEnd = nameIndex + propertyName.Length;
        int operatorIndex;
        // When the name is followed by an argument list, the operator search starts after the
        // closing bracket so an '=' inside the arguments is not taken as the operator.
        if (TextSearch.CharAt(code, nameEnd) == '(')
        {
            // Skip the arguments after the name.
            int startOfArguments = StringHelper.IndexOfChar(code, '(', nameEnd);
            int endOfArguments = BracketHelper.IndexOfMatchingCloseBracket(code, startOfArguments, BracketType.Round);
            if (endOfArguments > -1)
                operatorIndex = TextSearch.IndexOfText(code, assignmentOperator, endOfArguments, false, true);
            else
                operatorIndex = TextSearch.IndexOfText(code, assignmentOperator, nameEnd, false, true);
        }
        else
            operatorIndex = TextSearch.IndexOfText(code, assignmentOperator, nameEnd, false, true);

        // code now holds only the left-hand side, for example "obj.Total" or "a.set(1)".
        code = code.Substring(0, operatorIndex).TrimEnd();

        string currentValue = code;
        // currentValue is the left-hand side read back for compound operators. A name starting
        // with "set" gets its first letter swapped to 'g', so "a.set(1)" reads as "a.get(1)".
        // Other names are read back unchanged.
        if (StringHelper.StartsWithOrdinal(currentValue.Substring(nameIndex), "set"))
            TextSearch.ReplaceAt(ref currentValue, nameIndex, 1, "g");
        currentValue = currentValue.TrimStart();

        string indexer;
        // A left side ending in ')' carries arguments, such as an indexer. They are removed from
        // the name and passed first in the setter call, followed by ", " and the value.
        if (code[code.Length - 1] == ')')
        {
            int rightParenthesisIndex = code.Length - 1;
            int indexOfBeginningParenthesis = BracketHelper.IndexOfMatchingOpenBracket(code, rightParenthesisIndex, BracketType.Round);
            // Remove the arguments from the name, and pass them before the value.
            string arguments = BracketHelper.GetBracketContents(code, indexOfBeginningParenthesis, rightParenthesisIndex).Trim();
            if (arguments.Length > 0)
                indexer = arguments + ", ";
            else
                indexer = "";
            code = code.Remove(indexOfBeginningParenthesis, 1 + rightParenthesisIndex - indexOfBeginningParenthesis);
        }
        else
            indexer = "";

        string valueToUse;
        switch (assignmentOperator)
        {
            case "=":
                valueToUse = setterName + "(" + indexer + value + ")";
                break;
            case "+=":
            case "-=":
            case "*=":
            case "/=":
            case "&=":
            case "|=":
            case "^=":
                // Compound operators expand to read-modify-write with the operator's first
                // character. Example: "Total += 2" with setter "setTotal" gives "setTotal(Total +
                // 2)".
                char operatorChar = assignmentOperator[0];
                valueToUse = setterName + "(" + indexer + currentValue + " " + operatorChar + " " + value + ")";
                break;
            default:
                return;
        }
        // Arguments and operator are already gone, so the name at nameIndex is the tail of code
        // and is replaced by the full setter call.
        TextSearch.ReplaceAt(ref code, nameIndex, propertyName.Length, valueToUse);
        if (hadSemicolonOnEnd)
            code += ";";
    }

    /// <summary>
    /// Reports whether the name at nameIndex is the target of "=" or one of the seven compound
    /// operators, returning the operator and the trimmed text after it as value. The operator must
    /// follow the name after optional whitespace. "==" is not taken as assignment.
    /// </summary>
    internal static bool IsAssignment(string code, string name, int nameIndex, out string value, out string assignmentOperator)
    {
        value = "";
        assignmentOperator = "";

        string objectInstance = ExpressionHelper.GetObjectInstance(code, nameIndex + name.Length);

        if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
        {
            // For VB source, where '=' is also comparison, an assignment counts only when nothing
            // but the qualifying object instance precedes the name. The slice stops
            // objectInstance.Length - name.Length characters before nameIndex.
            if (code.Substring(0, nameIndex - (objectInstance.Length - name.Length)).Trim().Length != 0)
                return false;
        }

        if (StringHelper.StartsWithChar(code.Substring(nameIndex + name.Length).TrimStart(), '=') && !StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "=="))
            assignmentOperator = "=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "+="))
            assignmentOperator = "+=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "-="))
            assignmentOperator = "-=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "*="))
            assignmentOperator = "*=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "/="))
            assignmentOperator = "/=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "&="))
            assignmentOperator = "&=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "|="))
            assignmentOperator = "|=";
        else if (StringHelper.StartsWithOrdinal(code.Substring(nameIndex + name.Length).TrimStart(), "^="))
            assignmentOperator = "^=";

        if (assignmentOperator.Length > 0)
        {
            // The first occurrence of the operator after the name is used. value is everything
            // after it, including a trailing ';' that callers strip.
            int equal_index = StringHelper.IndexOfOrdinal(code, assignmentOperator, (nameIndex + name.Length));
            if (ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode)
            {
                // For a C# source, an '=' inside curly braces yields an empty value but still
                // reports an assignment.
                if (assignmentOperator == "=" && BracketHelper.IsInsideBrackets(code, equal_index, BracketType.Curly))
                    value = ""; // This is an array initializer.
                else
                    value = code.Substring(equal_index + assignmentOperator.Length).Trim();
            }
            else
            {
                value = code.Substring(equal_index + assignmentOperator.Length).Trim();
            }

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Same operator detection as `IsAssignment`, but applied after the ']' matching the '[' at
    /// bracketIndex. It returns false when there is no matching ']' or no assignment operator
    /// follows.
    /// </summary>
    internal static bool IsIndexerAssignment(string code, int bracketIndex, out string value, out string assignmentOperator)
    {
        value = "";
        assignmentOperator = "";
        string objectInstance = ExpressionHelper.GetObjectInstance(code, bracketIndex);

        if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
        {
            // In VB, returns false unless the text before the bracket is exactly the object
            // instance.
            if (code.Substring(0, bracketIndex).Trim() != objectInstance)
                return false;
        }

        int numArray = BracketHelper.IndexOfMatchingCloseBracket(code, bracketIndex, BracketType.Square);
        if (numArray > -1)
        {
            if (StringHelper.StartsWithChar(code.Substring(numArray + 1).TrimStart(), '=') && !StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "=="))
                assignmentOperator = "=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "+="))
                assignmentOperator = "+=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "-="))
                assignmentOperator = "-=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "*="))
                assignmentOperator = "*=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "/="))
                assignmentOperator = "/=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "&="))
                assignmentOperator = "&=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "|="))
                assignmentOperator = "|=";
            else if (StringHelper.StartsWithOrdinal(code.Substring(numArray + 1).TrimStart(), "^="))
                assignmentOperator = "^=";
            if (assignmentOperator.Length > 0)
            {
                int equal_index = StringHelper.IndexOfOrdinal(code, assignmentOperator, (numArray + 1));
                value = code.Substring(equal_index + assignmentOperator.Length).Trim();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Turns every whole-word call "functionName(x)" with exactly one argument into member access
    /// on that argument. Example: "Len(s)" becomes "s.Length", while "Len(a + b)" becomes "(a +
    /// b).Length", because a non-identifier argument is parenthesized. addParentheses appends "()".
    /// Calls with zero or several arguments are left unchanged.
    /// </summary>
    internal static void ConvertFunctionToMember(ref string code, string functionName, string memberName, bool addParentheses)
    {
        int i = -1;
        while ((i = TextSearch.IndexOfWord(code, functionName, i + 1, true, true)) > -1)
        {
            string qualifier;
            int index1 = ExpressionHelper.IndexOfArguments(code, i, functionName, out qualifier);
            if (index1 > -1)
            {
                string args = BracketHelper.GetBracketContents(code, index1, BracketType.Round).Trim();
                if (args.Length > 0)
                {
                    string[] split = TextSearch.SplitOutsideBrackets(args, ',');
                    if (split.Length == 1)
                    {
                        int index2 = BracketHelper.IndexOfMatchingCloseBracket(code, index1, BracketType.Round);
                        if (CharacterHelper.IsIdentifier(args))
                        {
                            // The replaced span runs from the function name through the closing
                            // bracket, index2 inclusive.
                            TextSearch.ReplaceAt(ref code, i, 1 + (index2) - (i), args + "." + memberName + (addParentheses ? "()" : ""));
                        }
                        else
                            TextSearch.ReplaceAt(ref code, i, 1 + (index2) - (i), "(" + args + ")." + memberName + (addParentheses ? "()" : ""));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renames every whole-word call to oldName whose argument count equals argumentCount, and
    /// returns whether any call was renamed. The nested tests skip empty argument lists when a
    /// positive count is expected, and non-empty lists when zero is expected.
    /// </summary>
    internal static bool ReplaceMethodCall(ref string code, string oldName, string newName, int argumentCount)
    {
        bool found = false;
        int i = -1;
        while ((i = TextSearch.IndexOfWord(code, oldName, i + 1, false, true)) > -1)
        {
            string qualifier;
            int index1 = ExpressionHelper.IndexOfArguments(code, i, oldName, out qualifier);
            if (index1 > -1)
            {
                string args = BracketHelper.GetBracketContents(code, index1, BracketType.Round).Trim();
                if (args.Length != 0 || argumentCount <= 0)
                {
                    if (args.Length <= 0 || argumentCount != 0)
                    {
                        if (args.Length == 0 && argumentCount == 0 || TextSearch.SplitOutsideBrackets(args, ',').Length == argumentCount)
                        {
                            TextSearch.ReplaceAt(ref code, i, oldName.Length, newName);
                            found = true;
                        }
                    }
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Turns "obj.Method" into "functionName(obj)". With an empty className it does nothing. With
    /// ObjectMatch.Exact and a concrete class, the instance text must equal className. For a non-VB
    /// source, an occurrence followed by '(' is skipped. Example: "s.Length" with AnyClass and
    /// "len" becomes "len(s)".
    /// </summary>
    internal static void ConvertInstanceMethodToFunction(ref string code, string className, string methodName, string functionName, ObjectMatch memberKind)
    {
        string match;
        if (className == AnyClass)
            match = "." + methodName;
        else if (className.Length > 0)
            match = className + "." + methodName;
        else
            return; // The class name is unknown, thus don't do anything.

        int i = -1;
        while ((i = TextSearch.IndexOfText(code, match, i + 1, false, true)) > -1)
        {
            int objectInstanceIndex = StringHelper.IndexOfChar(code, '.', i);

            if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode || TextSearch.CharAt(code, objectInstanceIndex + 1 + methodName.Length) != '(')
            {
                string oldObjectInstance = ExpressionHelper.GetObjectInstance(code, objectInstanceIndex).Trim();

                if (oldObjectInstance.Length > 0)
                {
                    // If the object instance doesn't match the class of the function, and the function is an instance member, don't change it.
                    // However, if the function is marked static or shared, then it will get changed.
                    if (memberKind != ObjectMatch.Exact || className == AnyClass || oldObjectInstance == className)
                    {
                        int oldObjectInstanceStart = StringHelper.IndexOfWordStart(code, oldObjectInstance, objectInstanceIndex);
                        // This is the index of the method name's last character, hence the "1 +"
                        // when computing the replaced length from the instance start.
                        int ContainererEndOfFunction = objectInstanceIndex + methodName.Length;
                        TextSearch.ReplaceAt(ref code, oldObjectInstanceStart, 1 + ContainererEndOfFunction - oldObjectInstanceStart, functionName + "(" + oldObjectInstance.Trim() + ")");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces "Class.Member" with "Class.getterName()", keeping the qualifier. For a non-VB
    /// source, a member already followed by '(' is left alone, and with ObjectMatch.Exact the
    /// instance text must equal className.
    /// </summary>
    internal static void ConvertStaticMemberToGetter(ref string code, string className, string memberName, string getterName, ObjectMatch memberKind)
    {
        int i = -1;
        while ((i = TextSearch.IndexOfText(code, className + "." + memberName, i + 1, false, true)) > -1)
        {
            int objectInstanceIndex = StringHelper.IndexOfChar(code, '.', i);
            string oldObjectInstance = ExpressionHelper.GetObjectInstance(code, objectInstanceIndex).Trim();

            if (memberKind != ObjectMatch.Exact || oldObjectInstance == className)
            {
                if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode || TextSearch.CharAt(code, objectInstanceIndex + 1 + memberName.Length) != '(')
                {
                    TextSearch.ReplaceAt(ref code, objectInstanceIndex + 1, memberName.Length, getterName + "()");
                }
            }
        }
    }

    /// <summary>
    /// Turns "obj.Method()" into "functionName(obj)" for every empty-argument call on an object,
    /// and also "ptr-&gt;Method()" when the target is C++. Example: "list.Count()" with "len"
    /// becomes "len(list)". It returns whether anything was converted.
    /// </summary>
    internal static bool ConvertParameterlessMethodToFunction(ref string code, string methodName, string functionName)
    {
        bool converted = false;

        // For each object method ...
        int i = -1;
        while ((i = TextSearch.IndexOfText(code, "." + methodName + "()", i + 1, false, true)) > -1)
        {
            string oldObjectInstance = ExpressionHelper.GetObjectInstance(code, i).Trim();
            if (oldObjectInstance.Length > 0)
            {
                int oldObjectInstanceStart = StringHelper.IndexOfWordStart(code, oldObjectInstance, i);
                // Index of the ')' in the first "()" after the match, so the replaced span covers
                // instance, name and both brackets.
                int ContainererEndOfFunction = StringHelper.IndexOfOrdinal(code, "()", i) + 1;
                TextSearch.ReplaceAt(ref code, oldObjectInstanceStart, 1 + ContainererEndOfFunction - oldObjectInstanceStart, functionName + "(" + oldObjectInstance.Trim() + ")");
                converted = true;
            }
        }

        if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
        {
            // For each pointer method ...
            i = -1;
            while ((i = TextSearch.IndexOfText(code, "->" + methodName + "()", i + 1, false, true)) > -1)
            {
                string oldObjectInstance = ExpressionHelper.GetObjectInstance(code, i).Trim();
                if (oldObjectInstance.Length > 0)
                {
                    int oldObjectInstanceStart = StringHelper.IndexOfWordStart(code, oldObjectInstance, i);
                    int ContainererEndOfFunction = StringHelper.IndexOfOrdinal(code, "()", i) + 1;
                    TextSearch.ReplaceAt(ref code, oldObjectInstanceStart, 1 + ContainererEndOfFunction - oldObjectInstanceStart, functionName + "(" + oldObjectInstance.Trim() + ")");
                    converted = true;
                }
            }
        }

        return converted;
    }

    /// <summary>
    /// Replaces every whole-word empty-argument call "functionName()" with the bare newName and
    /// returns whether any was replaced. Calls with arguments are left alone.
    /// </summary>
    internal static bool ConvertParameterlessFunctionToName(ref string code, string functionName, string newName)
    {
        bool converted = false;

        // For each global function ...
        int i = -1;
        while ((i = TextSearch.IndexOfWord(code, functionName, i + 1, false, true)) > -1)
        {
            string qualifier;
            int index1 = ExpressionHelper.IndexOfArguments(code, i, functionName, out qualifier);
            if (index1 > -1)
            {
                string args = BracketHelper.GetBracketContents(code, index1, BracketType.Round).Trim();
                if (args.Length == 0)
                {
                    int index2 = BracketHelper.IndexOfMatchingCloseBracket(code, index1, BracketType.Round);
                    if (index2 > -1)
                    {
                        // The closing bracket is removed before the opening one so index1 stays
                        // valid. Both lie after the name, so i is unaffected when the name is
                        // replaced next.
                        code = code.Remove(index2, 1);
                        code = code.Remove(index1, 1);
                    }
                    TextSearch.ReplaceAt(ref code, i, functionName.Length, newName);
                    converted = true;
                }
            }
        }
        return converted;
    }

    /// <summary>
    /// Turns "objectName.methodName(k)" at index into "objectName[k]", or "objectName(k)" for a VB
    /// target. It returns true whenever the prefix matches, even when zero or several arguments
    /// leave the text unchanged.
    /// </summary>
    internal static bool ConvertIndexerMethodCall(ref string code, string objectName, int index, string methodName)
    {
        if (StringHelper.StartsWithOrdinal(code.Substring(index), objectName + "." + methodName + "("))
        {
            int start = StringHelper.IndexOfChar(code, '(', index + objectName.Length + 1 + methodName.Length);
            int end = BracketHelper.IndexOfMatchingCloseBracket(code, start, BracketType.Round);
            if (end > -1)
            {
                // Get the parameters.
                string parameters = BracketHelper.GetBracketContents(code, start, end).Trim();
                if (parameters.Length > 0)
                {
                    string[] arguments = TextSearch.SplitOutsideBrackets(parameters, ',');
                    if (arguments.Length == 1)
                    {
                        if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
                            TextSearch.ReplaceAt(ref code, index, 1 + end - index, objectName + "(" + arguments[0].Trim() + ")");
                        else
                            TextSearch.ReplaceAt(ref code, index, 1 + end - index, objectName + "[" + arguments[0].Trim() + "]");
                    }
                }
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Turns a one-argument setter call that forms the whole statement into an assignment. Example:
    /// "p.setX(3);" becomes "p.X = 3;". With an empty objectName and no qualified match, a
    /// statement starting with a bare "setX(" becomes "X = 3". The call must start the trimmed
    /// statement.
    /// </summary>
    internal static bool ConvertSetterCallToAssignment(ref string code, string objectName, string setterName, string propertyName)
    {
        int startOfSub = TextSearch.IndexOfText(code, objectName + "." + setterName + "(", 0, false, true);

        bool namesWithPeriod;
        if (startOfSub == -1 && objectName.Length == 0)
        {
            // It's a global method call.
            if (!StringHelper.StartsWithOrdinal(code.TrimStart(), setterName + "("))
                return false;

            startOfSub = TextSearch.IndexOfText(code, setterName + "(", 0, false, true);
            namesWithPeriod = false;
        }
        else
        {
            if (objectName.Length > 0)
            {
                if (!StringHelper.StartsWithOrdinal(code.TrimStart(), objectName + "." + setterName + "("))
                    return false;
            }
            else
            {
                // With no object name given but a ".setterName(" match, the instance before the
                // dot must start the statement. It is kept in place, because the replacement
                // begins at the dot.
                string prefix = ExpressionHelper.GetObjectInstance(code, startOfSub);
                if (prefix.Length > 0)
                {
                    if (!StringHelper.StartsWithOrdinal(code.TrimStart(), prefix + "." + setterName + "("))
                        return false;
                }
            }
            namesWithPeriod = true;
        }

        if (startOfSub > -1)
        {
            int start;
            if (namesWithPeriod)
                start = StringHelper.IndexOfChar(code, '(', startOfSub + objectName.Length + 1 + setterName.Length);
            else
                start = StringHelper.IndexOfChar(code, '(', startOfSub + setterName.Length);
            int end = BracketHelper.IndexOfMatchingCloseBracket(code, start, BracketType.Round);
            if (end > -1)
            {
                // Get the parameters.
                string parameters = BracketHelper.GetBracketContents(code, start, end).Trim();
                if (parameters.Length > 0)
                {
                    string[] arguments = TextSearch.SplitOutsideBrackets(parameters, ',');
                    if (arguments.Length == 1)
                    {
                        bool method_is_last_line;
                        // The call must end the line. A VB target may have its ')' as the last
                        // character. Otherwise exactly one trailing character, typically ';', is
                        // allowed after it.
                        if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode && end == code.Length - 1)
                            method_is_last_line = true;
                        else if (end == code.Length - 2)
                            method_is_last_line = true;
                        else
                            method_is_last_line = false;
                        if (method_is_last_line)
                        {
                            if (namesWithPeriod)
                                TextSearch.ReplaceAt(ref code, startOfSub, 1 + end - startOfSub, objectName + "." + propertyName + " = " + parameters);
                            else
                                TextSearch.ReplaceAt(ref code, startOfSub, 1 + end - startOfSub, propertyName + " = " + parameters);
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Turns "objectName.setterName(k, v)" ending the statement into "objectName[k] = v", or
    /// "objectName(k) = v" for a VB target. It returns true whenever the call text is found, even
    /// if the two-argument and end-of-line conditions leave it unchanged.
    /// </summary>
    internal static bool ConvertIndexerSetterCall(ref string code, string objectName, string setterName)
    {
        int startOfSub = TextSearch.IndexOfText(code, objectName + "." + setterName + "(", 0, false, true);
        if (startOfSub > -1)
        {
            int start = StringHelper.IndexOfChar(code, '(', startOfSub + objectName.Length + 1 + setterName.Length);
            int end = BracketHelper.IndexOfMatchingCloseBracket(code, start, BracketType.Round);
            if (end > -1)
            {
                // Get the parameters.
                string parameters = BracketHelper.GetBracketContents(code, start, end).Trim();
                if (parameters.Length > 0)
                {
                    string[] arguments = TextSearch.SplitOutsideBrackets(parameters, ',');
                    if (arguments.Length == 2)
                    {
                        bool method_is_last_line;
                        if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode && end == code.Length - 1)
                            method_is_last_line = true;
                        else if (end == code.Length - 2)
                            method_is_last_line = true;
                        else
                            method_is_last_line = false;
                        if (method_is_last_line)
                        {
                            if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
                            {
                                TextSearch.ReplaceAt(ref code, startOfSub, 1 + end - startOfSub, objectName + "(" + arguments[0].Trim() + ") = " + arguments[1].Trim());
                            }
                            else
                            {
                                TextSearch.ReplaceAt(ref code, startOfSub, 1 + end - startOfSub, objectName + "[" + arguments[0].Trim() + "] = " + arguments[1].Trim());
                            }
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes every whole-word call "methodName(...)" with exactly argumentCount arguments,
    /// keeping only the trimmed argument text. Example: "Wrap(a)" with count 1 becomes "a", and
    /// "F(a, b)" with count 2 becomes "a, b".
    /// </summary>
    internal static void RemoveMethodCall(ref string code, string methodName, int argumentCount, bool caseSensitive)
    {
        if (StringHelper.IndexOfChar(code, '(') > -1)
        {
            int i = -1;
            while ((i = TextSearch.IndexOfWord(code, methodName + "(", i + 1, false, caseSensitive)) > -1)
            {
                int start = StringHelper.IndexOfChar(code, '(', i);
                int end = BracketHelper.IndexOfMatchingCloseBracket(code, start, BracketType.Round);
                if (end > -1)
                {
                    // Get the parameters.
                    string args = BracketHelper.GetBracketContents(code, start, end).Trim();
                    if ((args.Length == 0 && argumentCount == 0) || TextSearch.SplitOutsideBrackets(args, ',').Length == argumentCount)
                    {
                        TextSearch.ReplaceAt(ref code, i, 1 + end - i, args); // Keep only the arguments.
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites calls to castFunction into casts, scanning right to left so later edits do not move
    /// earlier matches. For a non-C++ target, "CInt(x)" becomes "(int)x". For a C++ target it
    /// becomes "safe_cast&lt;int&gt;(x)". When the cast result is followed by '.', as in
    /// "CInt(x).T", the whole call is wrapped first, giving "((int)(x)).T".
    /// </summary>
    internal static void ConvertCastFunction(ref string code, string castFunction, string typeName)
    {
        if (StringHelper.IndexOfChar(code, '(') > -1)
        {
            int i = code.Length;
            // Each search starts at i - 1, moving leftward. Once a match at position 0 is handled,
            // the i > 0 test ends the loop.
            while (i > 0 && (i = TextSearch.LastIndexOfText(code, castFunction + "(", i - 1, false, ConversionSettings.SourceLanguage != CodeLanguage.VBCode)) > -1)  // i - 1 for right to left.
            {
                int startPeren = StringHelper.IndexOfChar(code, '(', i);
                int endPeren = BracketHelper.IndexOfMatchingCloseBracket(code, startPeren, BracketType.Round);
                if (endPeren > -1 && code.Length > endPeren + 1 && code[endPeren + 1] == '.')
                {
                    // Inserting ')' at endPeren and '(' at i wraps the call. i++ then points back
                    // at the function name.
                    code = code.Insert(endPeren, ")");
                    code = code.Insert(i, "(");
                    i++;
                }
                else if (ConversionSettings.TargetLanguage != CodeLanguage.CPlusCode)
                {
                    // Get the parameters.
                    string parameters = BracketHelper.GetBracketContents(code, startPeren, endPeren).Trim();

                    // Parentheses around a simple argument are dropped, closing one first so
                    // startPeren stays valid.
                    if (!ExpressionHelper.NeedsParentheses(parameters))
                    {
                        // Remove the parenthesis around the argument.
                        code = code.Remove(endPeren, 1);
                        code = code.Remove(startPeren, 1);
                    }
                }

                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                {
                    TextSearch.ReplaceAt(ref code, i, castFunction.Length, "safe_cast<" + typeName + ">");
                }
                else
                {
                    TextSearch.ReplaceAt(ref code, i, castFunction.Length, "(" + typeName + ")");
                }
            }
        }
    }

    /// <summary>
    /// Turns a whole-word call "oldName(args)" into "(new className(args)).memberName" when the
    /// argument count matches. An argumentCount of zero or less accepts an empty list.
    /// </summary>
    internal static void ConvertObjectCreationToMember(ref string code, string oldName, string memberName, string className, int argumentCount)
    {
        if (StringHelper.IndexOfChar(code, '(') > -1)
        {
            int i = -1;
            while ((i = TextSearch.IndexOfWord(code, oldName + "(", i + 1, false, true)) > -1)
            {
                int start = StringHelper.IndexOfChar(code, '(', i);
                int end = BracketHelper.IndexOfMatchingCloseBracket(code, start, BracketType.Round);
                if (end != -1)
                {
                    // Get the parameters.
                    string args = BracketHelper.GetBracketContents(code, start, end).Trim();
                    if ((args.Length == 0 && argumentCount <= 0) || (args.Length > 0 && TextSearch.SplitOutsideBrackets(args, ',').Length == argumentCount))
                    {
                        TextSearch.ReplaceAt(ref code, i, 1 + end - i, "(" + Keywords.NewKeyword + " " + className + "(" + args + "))." + memberName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns "new className(args).memberName", or the parenthesized form "(new
    /// className(args)).memberName", into "functionName(args)" when the argument count matches. Any
    /// other member, or none, is left alone.
    /// </summary>
    internal static void ConvertCreatedObjectMemberToFunction(ref string code, string memberName, string functionName, string className, int argumentCount)
    {
        if (StringHelper.IndexOfChar(code, '(') > -1)
        {
            int i = -1;
            while ((i = TextSearch.IndexOfWord(code, Keywords.NewKeyword + " " + className + "(", i + 1, false, false)) > -1)
            {
                int index = StringHelper.IndexOfChar(code, '(', i);
                int end = BracketHelper.IndexOfMatchingCloseBracket(code, index, BracketType.Round);
                if (end != -1 && end + 1 < code.Length)
                {
                    int replaceStart;
                    if (StringHelper.StartsWithOrdinal(code.Substring(end + 1), "." + memberName))
                        replaceStart = i;
                    else if (StringHelper.StartsWithOrdinal(code.Substring(end + 1), ")." + memberName) && TextSearch.CharAtOrDefault(code, i - 1) == '(')
                        replaceStart = StringHelper.LastIndexOfChar(code, '(', i);
                    else
                        continue;

                    // End of the first occurrence of memberName after the constructor's closing
                    // bracket.
                    int nameEnd = StringHelper.IndexOfOrdinal(code, memberName, end) + memberName.Length;
                    string args = BracketHelper.GetBracketContents(code, index, BracketType.Round).Trim();
                    if ((args.Length == 0 && argumentCount <= 0) || (args.Length > 0 && TextSearch.SplitOutsideBrackets(args, ',').Length == argumentCount))
                    {
                        TextSearch.ReplaceAt(ref code, replaceStart, nameEnd - replaceStart, functionName + "(" + args + ")");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renames both the class and the member in "new className(args).memberName" or "(new
    /// className(args)).memberName" when the argument count matches. Example: "new A(x).M" becomes
    /// "new B(x).N".
    /// </summary>
    internal static void ReplaceCreatedObjectMember(ref string code, string className, string memberName, string newClassName, string newMemberName, int argumentCount)
    {
        if (StringHelper.IndexOfChar(code, '(') > -1)
        {
            int i = -1;
            while ((i = TextSearch.IndexOfWord(code, Keywords.NewKeyword + " " + className + "(", i + 1, false, false)) > -1)
            {
                int index = StringHelper.IndexOfChar(code, '(', i);
                int end = BracketHelper.IndexOfMatchingCloseBracket(code, index, BracketType.Round);
                if (end != -1 && end + 1 < code.Length)
                {
                    string args = BracketHelper.GetBracketContents(code, index, end).Trim();
                    if ((args.Length == 0 && argumentCount <= 0) || (args.Length > 0 && TextSearch.SplitOutsideBrackets(args, ',').Length == argumentCount))
                    {
                        int attributeIndex;
                        // The member starts two characters after the closing bracket for ".M" and
                        // three for ").M".
                        if (StringHelper.StartsWithOrdinal(code.Substring(end + 1), "." + memberName))
                            attributeIndex = end + 2;
                        else if (StringHelper.StartsWithOrdinal(code.Substring(end + 1), ")." + memberName))
                            attributeIndex = end + 3;
                        else  // No member
                            continue;

                        // The member is renamed first because it lies after the class name, so i
                        // and index stay valid for the class replacement. That replacement covers
                        // everything from "new" up to the '('.
                        TextSearch.ReplaceAt(ref code, attributeIndex, memberName.Length, newMemberName);
                        TextSearch.ReplaceAt(ref code, i, index - i, Keywords.NewKeyword + " " + newClassName);
                    }
                }
            }
        }
    }
}
