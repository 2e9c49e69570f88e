/// <summary>
/// Decides whether a type name or an expression, both given as plain source text, fits a target
/// type. IsTypeMismatch combines the other methods: direct name comparison, keyword and framework
/// alias pairs from GetTypeAlias, namespace-qualified matching through TypeNamesMatch and
/// MatchesInNamespace, and cast syntax through CastTargetMatches. When those fail it looks up the
/// type of the value expression, and as a last step it asks the memberReturnsType delegate about
/// the member name that GetLastMemberName extracts. Every branch reads the language settings
/// z_a989.z_a1006 and z_a989.z_a1007 at call time rather than taking them as arguments.
/// GetQualifiedName separately joins a stack of name parts into a dotted name.
/// </summary>
static class TypeMatching
{
    /// <summary>
    /// Taken once from z_a989.z_a1033 when the class is first used. When it is null, IsTypeMismatch
    /// reports a mismatch for an unresolved value instead of asking the delegate.
    /// </summary>
    private static AssemblyMemberReturnsType memberReturnsType;
    static TypeMatching()
    {
        memberReturnsType = z_a989.z_a1033;
    }
    /// <summary>
    /// Joins the stack's entries with dots, bottom of the stack first. Stack.CopyTo writes items in
    /// pop order, so the loop runs from the last slot back: pushing "A", "B", "C" gives the array
    /// ["C","B","A"] and the result "A.B.C". A null or empty stack gives "".
    /// </summary>
    internal static string GetQualifiedName(System.Collections.Generic.Stack<string> names)
    {
        if (names != null && names.Count > 0)
        {
            string[] parts = new string[names.Count];
            names.CopyTo(parts, 0);
            string result = "";
            for (int index = parts.Length - 1; index > -1; index--)
            {
                // While the result is still empty, any part is taken as is, even an empty one, so
                // leading empty entries drop out and no leading dot appears. Later empty parts are
                // skipped.
                if (result.Length == 0)
                {
                    result = parts[index];
                }
                else if (parts[index].Length > 0)
                {
                    result = result + "." + parts[index];
                }
            }
            return result;
        }
        return "";
    }
    /// <summary>
    /// Returns true when typeName, which may be partly qualified, can denote fullTypeName. It
    /// matches by exact equality, or by qualifying typeName with the current namespace or with any
    /// imported namespace. When z_a1006 is C++, both names first have "::" and "-&gt;" rewritten to
    /// dots.
    /// </summary>
    internal static bool TypeNamesMatch(string typeName, string fullTypeName, string currentNamespace, System.Collections.Generic.List<System.Collections.Generic.List<string>> importedNamespaces)
    {
        if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            typeName = typeName.Replace("::", ".");
            typeName = typeName.Replace("->", ".");
            fullTypeName = fullTypeName.Replace("::", ".");
            fullTypeName = fullTypeName.Replace("->", ".");
        }
        // A short name can never be longer than the full name it denotes, so this rejects, e.g.,
        // "A.B.C" against "B.C" before any namespace work.
        if (fullTypeName.Length < typeName.Length)
        {
            return false;
        }
        // For VB the equality test goes through z_a649.z_a658 instead of ==. The same split is
        // used for every comparison in this class.
        if (z_a989.z_a1007 == CodeLanguage.VBCode)
        {
            if (z_a649.z_a658(typeName, fullTypeName))
            {
                return true;
            }
        }
        else
        {
            if (typeName == fullTypeName)
            {
                return true;
            }
        }
        if (MatchesInNamespace(typeName, fullTypeName, currentNamespace))
        {
            return true;
        }
        // Imported namespaces come as a list of lists. The first namespace, in any inner list,
        // that qualifies typeName ends the search with true.
        if (importedNamespaces != null)
        {
            foreach (System.Collections.Generic.List<string> namespaceList in importedNamespaces)
            {
                foreach (string namespaceName in namespaceList)
                {
                    if (MatchesInNamespace(typeName, fullTypeName, namespaceName))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Checks whether typeName, read relative to namespaceName, names fullTypeName. parentName is
    /// fullTypeName without its last segment, or the whole name when it has no dot; for "A.B.C" it
    /// is "A.B".
    /// </summary>
    private static bool MatchesInNamespace(string typeName, string fullTypeName, string namespaceName)
    {
        int dotIndex = fullTypeName.LastIndexOf(".");
        string parentName;
        if (dotIndex > -1)
        {
            parentName = fullTypeName.Substring(0, dotIndex);
        }
        else
        {
            parentName = fullTypeName;
        }
        // An empty typeName matches when the namespace is the parent itself or is nested in it.
        // For full "A.B.C", namespaces "A.B" and "A.B.X" match, but "A.BX" does not, because a dot
        // is appended to the parent before StartsWith.
        if (typeName.Length == 0)
        {
            if (z_a989.z_a1007 == CodeLanguage.VBCode)
            {
                if (z_a649.z_a658(namespaceName, parentName) || z_a649.z_a659(namespaceName, parentName + "."))
                {
                    return true;
                }
            }
            else
            {
                if (namespaceName == parentName || namespaceName.StartsWith(parentName + "."))
                {
                    return true;
                }
            }
        }
        else
        {
            // An empty namespace never qualifies a non-empty name; exact equality was already
            // tested by TypeNamesMatch.
            if (namespaceName.Length > 0)
            {
                bool endsWithName = false;
                if (z_a989.z_a1007 == CodeLanguage.VBCode)
                {
                    endsWithName = z_a649.z_a661(fullTypeName, "." + typeName);
                }
                else
                {
                    endsWithName = fullTypeName.EndsWith("." + typeName);
                }
                // Only a typeName that forms whole trailing segments of fullTypeName can match, so
                // "C" fits "A.B.C" but not "A.BC".
                if (endsWithName)
                {
                    // The VB branch makes the same two tests as the branch below, using z_a649
                    // helpers in place of StartsWith and ==.
                    if (z_a989.z_a1007 == CodeLanguage.VBCode)
                    {
                        if (z_a649.z_a659(namespaceName, parentName + ".") || z_a649.z_a658(namespaceName, parentName))
                        {
                            return true;
                        }
                        if (z_a649.z_a659(fullTypeName, namespaceName + ".") && namespaceName.Replace(".", "").Length + typeName.Replace(".", "").Length >= fullTypeName.Replace(".", "").Length)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // First case: the namespace is the type's parent or lies inside it. For
                        // example, typeName "C" with full name "A.B.C" matches in namespace "A.B"
                        // or "A.B.Sub".
                        if (namespaceName.StartsWith(parentName + ".") || namespaceName == parentName)
                        {
                            return true;
                        }
                        // Second case handles a partly qualified typeName. The namespace must be a
                        // dotted prefix of the full name, and, with dots removed, namespace plus
                        // typeName must cover the full name. For namespace "A.B", typeName "C.D"
                        // and full name "A.B.C.D" that is 2 + 2 >= 4, so it matches.
                        if (fullTypeName.StartsWith(namespaceName + ".") && namespaceName.Replace(".", "").Length + typeName.Replace(".", "").Length >= fullTypeName.Replace(".", "").Length)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Reports whether expression is a cast whose target type matches fullTypeName. For VB, the
    /// CType, DirectCast and TryCast forms are split on commas from the bracketed text z_a742
    /// returns. Only exactly two arguments count, and the second is taken as the cast type.
    /// </summary>
    private static bool CastTargetMatches(string expression, string fullTypeName, string currentNamespace, System.Collections.Generic.List<System.Collections.Generic.List<string>> importedNamespaces)
    {
        if (z_a989.z_a1007 == CodeLanguage.VBCode)
        {
            if (expression.StartsWith("CType(") || expression.StartsWith("DirectCast(") || expression.StartsWith("TryCast("))
            {
                int openIndex = expression.IndexOf('(');
                string inner = z_a649.z_a742(expression, openIndex, BracketType.Round).Trim();
                string[] arguments = z_a649.z_a699(inner, ',');
                // Any other argument count returns false straight away, without trying the
                // parenthesis test below.
                if (arguments.Length == 2)
                {
                    string castType = arguments[1].Trim();
                    if (TypeNamesMatch(castType, fullTypeName, currentNamespace, importedNamespaces))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }
        // For the parenthesis form, text starting with "((" uses the bracket at index 1, as in
        // "((Foo)x).Bar", and otherwise the one at index 0, as in "(Foo)x". The text z_a742
        // returns for that bracket is then compared as a type name.
        if (expression.TrimStart(new char[0]).StartsWith("((") || expression.TrimStart(new char[0]).StartsWith("("))
        {
            int startIndex;
            if (expression.TrimStart(new char[0]).StartsWith("(("))
            {
                startIndex = 1;
            }
            else
            {
                startIndex = 0;
            }
            string castType = z_a649.z_a742(expression, startIndex, BracketType.Round).Trim();
            if (TypeNamesMatch(castType, fullTypeName, currentNamespace, importedNamespaces))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns true when expression does not fit targetType and false when it does. isTypeName says
    /// whether expression is itself a type name or a value expression. assemblyKind chooses which
    /// z_a989 lookup resolves a value's type.
    /// </summary>
    internal static bool IsTypeMismatch(VariableScope scope, string targetType, bool isTypeName, string expression, string contextType, string currentNamespace, System.Collections.Generic.List<System.Collections.Generic.List<string>> importedNamespaces, CodeOrigin assemblyKind)
    {
        // At class level only a short test is made. Type names go through TypeNamesMatch. Values
        // are accepted when they equal z_a1125.z_a1201 or z_a1125.z_a1200, or when z_a1309.z_a1327
        // of the expression equals contextType.
        if (scope == VariableScope.ClassLevel)
        {
            if (isTypeName)
            {
                if (TypeNamesMatch(expression, targetType, currentNamespace, importedNamespaces))
                {
                    return false;
                }
                // The two z_a1125 values are also accepted as type names, but only when z_a1007 is
                // VB.
                if (z_a989.z_a1007 == CodeLanguage.VBCode)
                {
                    if (expression == z_a1125.z_a1201 || expression == z_a1125.z_a1200)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                if (expression == z_a1125.z_a1201 || expression == z_a1125.z_a1200)
                {
                    return false;
                }
                if (z_a1309.z_a1327(expression) == contextType)
                {
                    return false;
                }
                return true;
            }
        }
        // Outside class level, the target and the expression are both passed through z_a649.z_a739
        // before they are compared directly.
        string targetName = z_a649.z_a739(targetType);
        string expressionTypeName;
        string alias;
        if (isTypeName)
        {
            expressionTypeName = z_a649.z_a739(expression);
            if (z_a989.z_a1007 == CodeLanguage.VBCode)
            {
                if (z_a649.z_a658(expressionTypeName, targetName))
                {
                    return false;
                }
            }
            else
            {
                if (expressionTypeName == targetName)
                {
                    return false;
                }
            }
            // Alias check: when GetTypeAlias uses its C# table, target "Int32" also accepts
            // expression "int", and the reverse. GetTypeAlias picks its table from z_a1006, while
            // this gate reads z_a1007.
            if (z_a989.z_a1007 == CodeLanguage.CSharpCode || z_a989.z_a1007 == CodeLanguage.VBCode)
            {
                alias = GetTypeAlias(targetName);
                // GetTypeAlias returns "" when it knows no pair, so the Length test skips names
                // without an alias.
                if (alias.Length > 0 && alias != targetName)
                {
                    if (z_a989.z_a1007 == CodeLanguage.VBCode)
                    {
                        if (z_a649.z_a658(expressionTypeName, alias))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (expressionTypeName == alias)
                        {
                            return false;
                        }
                    }
                }
            }
            if (TypeNamesMatch(expression, targetType, currentNamespace, importedNamespaces))
            {
                return false;
            }
            if (z_a1309.z_a1372(expression, targetType))
            {
                return false;
            }
            // Outside VB, a type name that failed every test above is a mismatch. VB type names
            // continue into the cast and value checks below.
            if (z_a989.z_a1007 != CodeLanguage.VBCode)
            {
                return true;
            }
        }
        // Value path: after the cast test, the expression is reduced to the value being converted
        // so that its type can be looked up.
        if (!isTypeName || z_a989.z_a1007 == CodeLanguage.VBCode)
        {
            if (CastTargetMatches(expression, targetType, currentNamespace, importedNamespaces))
            {
                return false;
            }
            string valueExpression;
            // Outer brackets that wrap the whole text are removed, so "(a + b)" becomes "a + b".
            // The bracket matched from index 0 must close on the last character, so "(a) + (b)" is
            // left unchanged here.
            if (expression.StartsWith("(") && z_a649.z_a710(expression, 0, BracketType.Round) == expression.Length - 1)
            {
                expression = expression.Substring(1, expression.Length - 2).Trim();
            }
            // A remaining leading bracket group is treated as a cast prefix and dropped:
            // "(Foo)bar" gives "bar", and "(Foo)(x.y)" gives "x.y". If the group has no match or
            // reaches the end, the text is kept whole.
            if (expression.StartsWith("("))
            {
                int closeIndex = z_a649.z_a710(expression, 0, BracketType.Round);
                if (closeIndex > -1 && closeIndex < expression.Length - 1)
                {
                    valueExpression = expression.Substring(closeIndex + 1).TrimStart(new char[0]);
                }
                else
                {
                    valueExpression = expression;
                }
                if (valueExpression.StartsWith("(") && z_a649.z_a710(valueExpression, 0, BracketType.Round) == valueExpression.Length - 1)
                {
                    valueExpression = valueExpression.Substring(1, valueExpression.Length - 2).Trim();
                }
            }
            else
            {
                valueExpression = expression;
            }
            bool endsWithCall;
            // For a Java target, text starting with z_a1125.z_a1154 is not treated as ending in a
            // call, even when it ends with ")".
            if (z_a989.z_a1006 == CodeLanguage.JavaCode)
            {
                endsWithCall = valueExpression.EndsWith(")", System.StringComparison.Ordinal) && !expression.StartsWith(z_a1125.z_a1154);
            }
            else
            {
                endsWithCall = valueExpression.EndsWith(")", System.StringComparison.Ordinal);
            }
            if (endsWithCall)
            {
                if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1007 == CodeLanguage.CSharpCode)
                {
                    // A String target accepts a parameterless call such as value.M() without a
                    // type lookup, as long as M is one of the names in z_a779.z_a785.
                    if (valueExpression.EndsWith("()"))
                    {
                        if (targetType == "String" || targetType == "System.String" || targetType == "string")
                        {
                            foreach (string methodName in z_a779.z_a785)
                            {
                                if (valueExpression.EndsWith(methodName + "()"))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // For Java targets a trailing ".argvalue" is removed, so "x.argvalue" is looked up as
            // "x".
            if (z_a989.z_a1006 == CodeLanguage.JavaCode)
            {
                if (valueExpression.EndsWith(".argvalue"))
                {
                    int dotIndex = valueExpression.LastIndexOf(".");
                    valueExpression = valueExpression.Substring(0, dotIndex);
                }
            }
            string expressionType;
            // The value's type comes from z_a989.z_a264 for SystemAssemblyCode and from
            // z_a989.z_a263 otherwise. An empty result means the type could not be resolved.
            if (assemblyKind == CodeOrigin.SystemAssemblyCode)
            {
                expressionType = z_a989.z_a264(valueExpression);
            }
            else
            {
                expressionType = z_a989.z_a263(valueExpression);
            }
            // A resolved type matches when, after z_a649.z_a739, it or its alias equals
            // targetName. Any other resolved type is a mismatch.
            if (expressionType.Length > 0)
            {
                if (z_a649.z_a739(expressionType) == targetName)
                {
                    return false;
                }
                if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1007 == CodeLanguage.CSharpCode)
                {
                    if (z_a649.z_a739(GetTypeAlias(expressionType)) == targetName)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // An unresolved value falls back to the member at the end of the expression, and
                // memberReturnsType is asked whether that member returns targetName. Without the
                // delegate, or on a negative answer, the result is a mismatch.
                if (memberReturnsType != null)
                {
                    string memberName = GetLastMemberName(valueExpression);
                    // For a Java target, a name made of z_a1154 followed by "X()" is cut to "X":
                    // both the prefix and the empty brackets are removed.
                    if (z_a989.z_a1006 == CodeLanguage.JavaCode)
                    {
                        if (memberName.EndsWith("()"))
                        {
                            if (memberName.StartsWith(z_a1125.z_a1154))
                            {
                                memberName = memberName.Substring(0, memberName.Length - 2);
                                memberName = memberName.Substring(z_a1125.z_a1154.Length);
                            }
                        }
                    }
                    // Arguments are cut from a trailing call at the bracket index z_a711 returns,
                    // so "Find(a, b)" becomes "Find".
                    if (memberName.EndsWith(")"))
                    {
                        int openIndex = z_a649.z_a711(memberName, memberName.Length - 1, BracketType.Round);
                        if (openIndex > -1)
                        {
                            memberName = memberName.Substring(0, openIndex).TrimEnd(new char[0]);
                        }
                    }
                    if (memberReturnsType(memberName, targetName))
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Maps a type name to its counterpart in the table chosen by z_a989.z_a1006, such as framework
    /// name to keyword and back for C# ("Int32" to "int", "int" to "Int32"). A name with no entry
    /// gives "". The switch compares exactly, so case matters.
    /// </summary>
    private static string GetTypeAlias(string typeName)
    {
        // The VB table pairs framework names with VB keywords, e.g. "Int64" with "Long" and
        // "DateTime" with "Date".
        if (z_a989.z_a1006 == CodeLanguage.VBCode)
        {
            string vbName = typeName;
            switch (vbName)
            {
                case "Int16":
                    return "Short";
                case "Short":
                    return "Int16";
                case "Int32":
                    return "Integer";
                case "Integer":
                    return "Int32";
                case "Int64":
                    return "Long";
                case "Long":
                    return "Int64";
                case "DateTime":
                    return "Date";
                case "Date":
                    return "DateTime";
                case "UInt16":
                    return "UShort";
                case "UShort":
                    return "UInt16";
                case "UInt32":
                    return "UInteger";
                case "UInteger":
                    return "UInt32";
                case "UInt64":
                    return "ULong";
                case "ULong":
                    return "UInt64";
            }
        }
        else
        {
            if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
            {
                string csName = typeName;
                switch (csName)
                {
                    case "Int16":
                        return "short";
                    case "short":
                        return "Int16";
                    case "Int32":
                        return "int";
                    case "int":
                        return "Int32";
                    case "Int64":
                        return "long";
                    case "long":
                        return "Int64";
                    case "String":
                        return "string";
                    case "string":
                        return "String";
                    case "Double":
                        return "double";
                    case "double":
                        return "Double";
                    case "Single":
                        return "float";
                    case "float":
                        return "Single";
                    case "Boolean":
                        return "bool";
                    case "bool":
                        return "Boolean";
                    case "Decimal":
                        return "decimal";
                    case "decimal":
                        return "Decimal";
                    case "Byte":
                        return "byte";
                    case "byte":
                        return "Byte";
                    case "SByte":
                        return "sbyte";
                    case "sbyte":
                        return "SByte";
                    case "Char":
                        return "char";
                    case "char":
                        return "Char";
                    case "UInt16":
                        return "ushort";
                    case "ushort":
                        return "UInt16";
                    case "UInt32":
                        return "uint";
                    case "uint":
                        return "UInt32";
                    case "UInt64":
                        return "ulong";
                    case "ulong":
                        return "UInt64";
                    case "Object":
                        return "object";
                    case "object":
                        return "Object";
                }
            }
            else
            {
                if (z_a989.z_a1006 == CodeLanguage.JavaCode)
                {
                    // Some Java entries map one way only. "SByte" and "Byte" both give "byte", but
                    // "byte" gives back "Byte", and the unsigned names give signed Java keywords
                    // with no reverse entry.
                    string javaName = typeName;
                    switch (javaName)
                    {
                        case "Int16":
                            return "short";
                        case "short":
                            return "Int16";
                        case "Int32":
                            return "int";
                        case "int":
                            return "Int32";
                        case "Int64":
                            return "long";
                        case "long":
                            return "Int64";
                        case "Double":
                            return "double";
                        case "double":
                            return "Double";
                        case "Single":
                            return "float";
                        case "float":
                            return "Single";
                        case "Boolean":
                            return "boolean";
                        case "boolean":
                            return "Boolean";
                        case "DateTime":
                            return "Date";
                        case "Date":
                            return "DateTime";
                        case "Decimal":
                            return "BigDecimal";
                        case "BigDecimal":
                            return "Decimal";
                        case "Byte":
                            return "byte";
                        case "byte":
                            return "Byte";
                        case "SByte":
                            return "byte";
                        case "Char":
                            return "char";
                        case "char":
                            return "Char";
                        case "UInt16":
                            return "short";
                        case "UInt32":
                            return "int";
                        case "UInt64":
                            return "long";
                    }
                }
                else
                {
                    if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
                    {
                        // The C++ table covers only Int16, Int32, Double, Single and Boolean with
                        // their keywords; any other name gives "".
                        string cppName = typeName;
                        switch (cppName)
                        {
                            case "Int16":
                                return "short";
                            case "short":
                                return "Int16";
                            case "Int32":
                                return "int";
                            case "int":
                                return "Int32";
                            case "Double":
                                return "double";
                            case "double":
                                return "Double";
                            case "Single":
                                return "float";
                            case "float":
                                return "Single";
                            case "Boolean":
                                return "bool";
                            case "bool":
                                return "Boolean";
                        }
                    }
                }
            }
        }
        return "";
    }
    /// <summary>
    /// Returns the last member segment of an expression: the text after the final '.' outside round
    /// or square brackets, or after ':' or '&gt;' when either language setting is C++. A bracket
    /// group is skipped by jumping to the index z_a711 returns for its closing bracket, so
    /// "a.Get(x.y)" gives "Get(x.y)" and "a.b[c.d].e" gives "e". With no separator the whole
    /// expression is returned, and null gives "".
    /// </summary>
    internal static string GetLastMemberName(string expression)
    {
        if (expression == null)
        {
            return "";
        }
        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        int index;
        for (index = expression.Length - 1; index >= 0; index--)
        {
            if (expression[index] == ')')
            {
                index = z_a649.z_a711(expression, index, BracketType.Round);
            }
            else
            {
                if (expression[index] == ']')
                {
                    index = z_a649.z_a711(expression, index, BracketType.Square);
                }
                else
                {
                    if (expression[index] == '.')
                    {
                        return expression.Substring(index + 1);
                    }
                    else
                    {
                        if (isCPlus)
                        {
                            // With C++ the scan stops at the second character of "::" or "->", so
                            // "p->name" gives "name" and "ns::f" gives "f".
                            if (expression[index] == ':' || expression[index] == '>')
                            {
                                return expression.Substring(index + 1);
                            }
                        }
                    }
                }
            }
        }
        return expression;
    }
}
