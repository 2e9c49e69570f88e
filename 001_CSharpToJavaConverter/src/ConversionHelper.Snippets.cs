using System.Collections.Generic;

// The main pass's registration of a snippet's names (ConvertCSharpToJava.ConvertLine, for
// CodeContext.IsSnippet only). A snippet has no enclosing class, so the type scans that a file's
// conversion runs first have registered none of its variables and methods; these steps register
// them from the line in the member registry Method_AST, where the type-driven steps that follow
// (stream constructors, expression types, method groups) look them up.
static partial class ConversionHelper
{
    /// <summary>
    /// Registers the variable a plain assignment ("name = value;") sets, when the variable is not
    /// known yet and the value's type can be told, e.g. "count = 0;" registers count as int.
    /// Compound assignments and comparisons are not assignments here. A name the scans know as a
    /// member (a property such as "Name = name;" in a constructor) is no new variable.
    /// </summary>
    internal static void TrackAssignments(string line)
    {
        string statement = line.Trim();
        int equalsIndex = statement.IndexOf('=');
        if (equalsIndex < 1 || StringFunctions.IsInStringLiteral(statement, equalsIndex) || "=>".IndexOf(StringFunctions.NextNonWhitespaceChar(statement, equalsIndex + 1)) > -1 || "=!<>+-*/%&|^?".IndexOf(statement[equalsIndex - 1]) > -1)
            return;

        string name = statement.Substring(0, equalsIndex).Trim();
        string typeName, typeArguments, arraySuffix;
        if (Identifiers.IsIdentifier(name) && !Method_AST.IsKnownName(name) && ExpressionTypes.TryGetExpressionType(statement.Substring(equalsIndex + 1).TrimEnd(';', ' '), true, out typeName, out typeArguments, out arraySuffix))
            VariableRegistry.RegisterVariable(name, "", false, "", typeArguments, false, arraySuffix, false, false, typeName, false, 0, false, SpecialType.None);
    }

    /// <summary>
    /// Registers the variables the line declares that are not known yet, with their declared
    /// type. The field form of the parse passes over the modifiers of a snippet's field; the rest
    /// must be a declaration as the main pass tells one (not "return x;").
    /// </summary>
    internal static void TrackDeclarations(string line)
    {
        string typeName, javaType, arraySuffix, typeArguments;
        List<string> names;
        bool isImplicitlyTyped, isMemberPointer;
        if (!ParseVariableDeclaration(line, true, out typeName, out javaType, out arraySuffix, out names, out typeArguments, out isImplicitlyTyped))
            return;

        int typeIndex = isImplicitlyTyped ? 0 : StringFunctions.IndexOfWord(line, typeName, 0);
        if (typeIndex == -1 || !LineHelper.IsLocalDeclaration(line.Substring(typeIndex), out isMemberPointer))
            return;

        foreach (string name in names)
        {
            if (VariableRegistry.GetVariable(name) == null)
                VariableRegistry.RegisterVariable(name, "", false, "", typeArguments, false, arraySuffix, false, false, typeName, false, 0, false, SpecialType.None);
        }
    }

    /// <summary>
    /// Registers each method the line calls by its bare name ("Name(...)", not "x.Name(...)" or
    /// "new Name(...)") that is not a keyword or a known name, as a method of the snippet with no
    /// known return type, so that later uses of the name read as a method and not a variable.
    /// </summary>
    internal static void TrackInvocations(string line)
    {
        int parenIndex = -1;
        while ((parenIndex = line.IndexOf('(', parenIndex + 1)) > -1)
        {
            string beforeParen = line.Substring(0, parenIndex).TrimEnd();
            string name = StringFunctions.GetTrailingIdentifier(beforeParen);
            int nameIndex = beforeParen.Length - name.Length;
            if (name.Length == 0 || nameIndex < 0 || StringFunctions.IsInStringLiteral(line, nameIndex) || StringFunctions.IsInCharLiteral(line, nameIndex))
                continue;
            // nameof is an operator, which the final pass converts unless a method has the name.
            if (JavaKeywords.IsKeyword(name) || CSharpToJavaConverter.Utility.Identifier.IsAdditionalCSharpReservedWord(name) || name == "nameof" || Method_AST.IsKnownName(name))
                continue;
            if (StringFunctions.PreviousNonWhitespaceChar(line, nameIndex - 1) == '.' || StringFunctions.EndsWithWord(line.Substring(0, nameIndex).TrimEnd(), "new"))
                continue;

            Method_AST.AddMethodDeclaration("void " + name + "()", false, "", null, -1, LineKind.MethodHeader);
        }
    }
}
