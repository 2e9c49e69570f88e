/*
 * Classifies single lines of C# source text and pulls pieces out of them, using keyword, character
 * and bracket searches rather than a parser. CategorizeStatement is the hub: it first passes the
 * statement through RemoveGenericArguments, then runs an ordered chain of predicates
 * (IsClassHeader, IsShortHandProperty, IsLikelyMethodHeader and others) and returns the first
 * category that matches, so the order of the checks decides overlapping cases.
 * CSharpContainsOnlyProgramElements walks a whole snippet line by line, combining StartsBlock,
 * HasAccessModifier and CategorizeStatement to decide whether it holds plain statements rather
 * than declarations. The remaining helpers take one header or parameter string apart (names, type
 * parameters, base lists, constraints, parameter counts, declared types) or search a stack of open
 * blocks. The class holds no mutable state; several helpers read ConversionContext for the source
 * language and for known delegate and interface types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


/// <summary>
/// All members are static and depend only on their arguments and on ConversionContext, so they can
/// be called in any order.
/// </summary>
internal static class CSharpTests
{
    // This class provides static methods that test C# text.
    #region TestForConvertibleContent

    internal const string AnonymousMethodKeyword = "AnonymousMethod";

    /// <summary>
    /// Scans the lines from the top and returns at the first line that settles the answer, so later
    /// lines are never examined; empty code, or code made only of one-character lines, comments and
    /// other directives, returns true.
    /// </summary>
    internal static bool CSharpContainsOnlyProgramElements(string code, string preprocessorDirective)
    {
        // Returns false when the passed code contains declarations, attributes or the given preprocessor directive.

        List<string> lines = new List<string>();

        // The lines are kept in a list because IsFollowedByBlock needs the current index and the
        // following lines to look ahead.
        lines.AddRange(TextSearch.SplitLines(code));

        for (int i = 0; i < lines.Count; i++)
        {
            // the Trim takes care of the chances that the line could have a carriage return
            string line = lines[i].TrimEnd('\r').Trim();

            // Lines of zero or one character, such as a lone brace, are skipped without any test.
            if (line.Length > 1)
            {
                if (line[0] == '#')
                {
                    // Only the given directive rejects the code; any other line starting with '#'
                    // is ignored.
                    if (StringFunctions.StartsWith(line, preprocessorDirective))
                        return false;
                }
                else
                {
                    // A line that opens with '[' is taken as an attribute, which only appears on
                    // declarations.
                    if (line[0] == '[')
                        return false;
                    if (!StringFunctions.StartsWith(line, "//"))
                    {
                        // Any of the four access keywords anywhere on the line marks a member or
                        // type declaration, even before the line is categorised.
                        if (HasAccessModifier(line))
                            return false;
                        // The first control statement such as "if (x)" or "try" ends the scan with
                        // true, so declarations after it are not looked for.
                        if (StartsBlock(line))
                            return true;
                        string comment;
                        ConversionUtilities.SplitOffComment(ref line, out comment);
                        // The isTypeLevel argument is whether a block follows the line, so
                        // "Foo(x)" followed by a block is sent through the type-level checks and,
                        // with an empty class name, comes back as MethodHeader, which rejects the
                        // code.
                        CSharpStatementCategory category = CategorizeStatement(line, LocalExtensions.IsFollowedByBlock(line, lines, i), "");
                        // A field-like line such as "int count;" reaches this branch and is
                        // tolerated; "static int count;" or any line containing the class keyword
                        // is not.
                        if (category == CSharpStatementCategory.FileLevelDeclaration)
                        {
                            if (TextSearch.IndexOfKeyword(line, Keywords.Static, 0, false, true) > -1)
                                return false;
                            if (TextSearch.IndexOfKeyword(line, Keywords.Class, 0, false, true) > -1)
                                return false;
                        }
                        else if (category != CSharpStatementCategory.Other)
                            return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// isTypeLevel selects one of two check sequences and the first check that matches decides the
    /// category; className is only used to recognise constructors and destructors in
    /// IsLikelyMethodHeader.
    /// </summary>
    internal static CSharpStatementCategory CategorizeStatement(string statement, bool isTypeLevel, string className)
    {
        // The statement is changed by reference here, so every check below sees the text as
        // RemoveGenericArguments left it.
        LocalExtensions.RemoveGenericArguments(ref statement);

        if (isTypeLevel)
        {
            // IsClassHeader and IsStructureHeader ignore the keyword right after a colon, so a
            // constraint such as "where T : class" does not make this a class header.
            if (IsClassHeader(statement))
                return CSharpStatementCategory.ClassHeader;
            if (IsStructureHeader(statement))
                return CSharpStatementCategory.StructureHeader;
            if (IsInterfaceHeader(statement))
                return CSharpStatementCategory.InterfaceHeader;
            // Inside the type-level branch an event line is reported as ExplicitEventHeader, the
            // member-level branch reports the same test as EventDeclaration.
            if (IsEventDeclaration(statement))
                return CSharpStatementCategory.ExplicitEventHeader;
            if (IsEnumHeader(statement))
                return CSharpStatementCategory.EnumHeader;
            if (StringFunctions.StartsWith(statement.TrimStart(), Keywords.Namespace + " "))
                return CSharpStatementCategory.NamespaceStatement;

            // This runs after every type-header test because IsLikelyMethodHeader returns true for
            // almost any line containing a space.
            if (IsLikelyMethodHeader(statement, className))
                return CSharpStatementCategory.MethodHeader;

            // Reached only when IsLikelyMethodHeader has already returned false, for a statement
            // that ends in "=>".
            if (StringFunctions.EndsWith(statement, "=>"))
                return CSharpStatementCategory.FileLevelDeclaration;
        }
        else
        {
            // For "abstract class Shape" IsAbstractMethodHeader returns false because the class
            // keyword is present and not preceded by a colon, so such a line is not taken as an
            // abstract member.
            if (IsAbstractMethodHeader(statement))
                return CSharpStatementCategory.AbstractMethodHeader;
            if (IsPartialMethodDefinition(statement))
                return CSharpStatementCategory.PartialMethodDefinition;
            if (IsShortHandProperty(statement))
                return CSharpStatementCategory.ShortHandProperty;
            if (IsPropertyAPIDeclaration(statement))
                return CSharpStatementCategory.APIDeclaration;
            if (IsEventDeclaration(statement))
                return CSharpStatementCategory.EventDeclaration;
            if (IsDelegateDeclaration(statement))
                return CSharpStatementCategory.DelegateDeclaration;
            if (StringFunctions.StartsWith(statement.TrimStart(), "using "))
                return CSharpStatementCategory.UsingStatement;
            // Compares the text before the first '=' with its last identifier: for "x = Foo()"
            // both are "x" and the line is a plain assignment; for "int x = Foo()" the text "int
            // x" differs and the checks go on.
            int equalsIndex = TextSearch.IndexOfCode(statement, '=', 0);
            if (equalsIndex > -1 && Identifiers.LastIdentifier(statement.Substring(0, equalsIndex).Trim()) == statement.Substring(0, equalsIndex).Trim())
                // a plain assignment to an existing name
                return CSharpStatementCategory.Other;

            int parenIndex = TextSearch.IndexOfCode(statement, '(', 0);
            if (parenIndex == -1)
            {
                // Without parentheses, a lone name such as "x;" is a bare statement; anything with
                // more than one token, e.g. "int count;", is taken as a field declaration.
                if (Identifiers.LastIdentifier(statement.TrimEnd(new char[] { ';', ' ' })) == statement.Trim().TrimEnd(new char[] { ';', ' ' }))
                    // a lone identifier - not a declaration
                    return CSharpStatementCategory.Other;
                else
                    // more than a lone identifier and no parens - likely a field declaration
                    return CSharpStatementCategory.FileLevelDeclaration;
            }

            // An '=' before the first '(' means the call belongs to an initializer, as in "var
            // items = new List()"; with "Foo(a = b)" the paren comes first and the line falls
            // through to Other.
            if (equalsIndex > -1 && equalsIndex < parenIndex)
                return CSharpStatementCategory.FileLevelDeclaration;
        }

        // Method calls and every statement not matched above end up here.
        return CSharpStatementCategory.Other;
    }

    /// <summary>
    /// Only the four type kinds count; ExplicitEventHeader and NamespaceStatement are not type
    /// headers.
    /// </summary>
    internal static bool IsTypeHeader(CSharpStatementCategory category)
    {
        switch (category)
        {
            case CSharpStatementCategory.ClassHeader:
            case CSharpStatementCategory.StructureHeader:
            case CSharpStatementCategory.InterfaceHeader:
            case CSharpStatementCategory.EnumHeader:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// The keyword may sit anywhere in the statement; keywordIndex == 0 short-circuits so
    /// PreviousNonBlankChar is never called with a negative start.
    /// </summary>
    internal static bool IsClassHeader(string statement)
    {
        int keywordIndex = TextSearch.IndexOfKeyword(statement, Keywords.Class, 0, false, true);
        return keywordIndex > -1 && (keywordIndex == 0 || TextSearch.PreviousNonBlankChar(statement, keywordIndex - 1) != ':');
    }

    /// <summary>
    /// Same rule as IsClassHeader, so the constraint "where T : struct" is not a struct header.
    /// </summary>
    internal static bool IsStructureHeader(string statement)
    {
        int keywordIndex = TextSearch.IndexOfKeyword(statement, Keywords.Struct, 0, false, true);
        return keywordIndex > -1 && (keywordIndex == 0 || TextSearch.PreviousNonBlankChar(statement, keywordIndex - 1) != ':');
    }

    internal static bool IsInterfaceHeader(string statement)
    {
        // Any occurrence of the keyword counts, with no check of its position.
        return TextSearch.IndexOfKeyword(statement, Keywords.Interface, 0, false, true) > -1;
    }

    internal static bool IsEnumHeader(string statement)
    {
        return TextSearch.IndexOfKeyword(statement, Keywords.Enum, 0, false, true) > -1;
    }

    internal static bool IsEventDeclaration(string statement)
    {
        // Any occurrence of the keyword counts, so a field and an event with accessors both match.
        return TextSearch.IndexOfKeyword(statement, Keywords.Event, 0, false, true) > -1;
    }

    internal static bool IsDelegateDeclaration(string statement)
    {
        // Any occurrence counts, so a line that contains an anonymous delegate expression also
        // returns true.
        return TextSearch.IndexOfKeyword(statement, Keywords.Delegate, 0, false, true) > -1;
    }

    /// <summary>
    /// True when abstract appears and class is either absent or only present after a colon;
    /// "abstract class Shape" returns false.
    /// </summary>
    internal static bool IsAbstractMethodHeader(string statement)
    {
        if (TextSearch.IndexOfKeyword(statement, Keywords.Abstract, 0, false, true) > -1)
        {
            int keywordIndex = TextSearch.IndexOfKeyword(statement, Keywords.Class, 0, false, true);
            if (keywordIndex == -1 || TextSearch.PreviousNonBlankChar(statement, keywordIndex - 1) == ':')
                return true;
        }
        return false;
    }

    private static bool IsPartialMethodDefinition(string statement)
    {
        // The partial keyword without the class keyword; "partial class X" is left to the header
        // checks.
        if (TextSearch.IndexOfKeyword(statement, Keywords.Partial, 0, false, true) > -1 &&
            TextSearch.IndexOfKeyword(statement, Keywords.Class, 0, false, true) == -1)
            return true;

        return false;
    }

    private static bool IsPropertyAPIDeclaration(string statement)
    {
        // Needs the extern keyword followed later by a '(' found outside strings and comments,
        // e.g. "static extern int GetTickCount();".
        int keywordIndex = TextSearch.IndexOfKeyword(statement, Keywords.Extern, 0, false, true);
        if (keywordIndex > -1)
        {
            int parenIndex = TextSearch.IndexOfCode(statement, '(', keywordIndex);
            if (parenIndex > keywordIndex)
                return true;
        }
        return false;
    }

    /// <summary>
    /// A permissive test: with parentheses it rejects only unclosed lists, block-starting keywords,
    /// "else if", anonymous delegates and assignments; without parentheses it accepts any text that
    /// contains a space.
    /// </summary>
    private static bool IsLikelyMethodHeader(string statement, string className)
    {
        int parenIndex = TextSearch.IndexOfCode(statement, '(', 0);
        if (parenIndex > -1)
        {
            // An unbalanced '(' means the parameter list goes on past this line, so no decision is
            // made here.
            int closeIndex = Brackets.FindClosing(statement, parenIndex, BracketKind.Round);
            if (closeIndex == -1)
                return false; // line continues on to lines below

            string beforeParen = statement.Substring(0, parenIndex).Trim();
            // A single token before the paren is a constructor, destructor or call; every
            // single-word case ends at the return true below except when no class name is given
            // and StartsBlock recognises the statement, e.g. "if (x)" or "while(x)".
            if (StringFunctions.IndexOfChar(beforeParen, ' ') == -1)
            {
                // likely a constructor or destructor for a class or struct
                if (className.Length > 0)
                {
                    if (beforeParen == className || "~" + className == beforeParen || "~ " + className == beforeParen)
                        return true; // It is a method header with the correct class name.
                }
                else
                {
                    if (StringFunctions.StartsWithChar(beforeParen, '~'))
                        return true; // Destructors contain ~ and have no spaces - no other method declarations will line up this way.
                    if (StartsBlock(statement))
                        return false;
                }
                return true;
            }
            else
            {
                // "else if" contains a space, so it is not caught by the single-token branch
                // above.
                if (beforeParen == Keywords.ElseIf)
                    return false;
                if (TextSearch.IndexOfKeyword(beforeParen, Keywords.Delegate, 0, false, true) > -1)
                    // this is an anonymous delegate declaration
                    return false;
                // An '=' before the paren marks an assignment unless the operator keyword is
                // present, so "public static bool operator ==(A a, A b)" is still a method header.
                if (StringFunctions.IndexOfChar(beforeParen, '=') > -1 && StringFunctions.IndexOf(beforeParen, Keywords.Operator) == -1)
                    // an assignment rather than a declaration
                    return false;

                return true;
            }
        }

        // Without parentheses a one-word line is not a method, while "int count;" passes as one;
        // callers reach this only through the type-level branch.
        if (StringFunctions.IndexOfChar(statement.Trim(), ' ') == -1)
            return false;

        return true;
    }

    internal static bool IsIndexerDeclaration(string text)
    {
        // Looks for the this keyword immediately followed by '[', the form every indexer
        // declaration has.
        bool isIndexer = TextSearch.IndexOfKeyword(text, Keywords.This + "[", 0, false, true) > -1;

        return isIndexer;
    }

    internal static bool HasReturnValue(string text)
    {
        // True whenever the void keyword is absent, which also holds for constructors and property
        // lines.
        return TextSearch.IndexOfKeyword(text, Keywords.Void, 0, false, true) == -1;
    }

    /// <summary>
    /// Matches one-line auto-properties; the abstract keyword excludes abstract properties, which
    /// CategorizeStatement checks first anyway.
    /// </summary>
    private static bool IsShortHandProperty(string statement)
    {
        if (TextSearch.IndexOfKeyword(statement, Keywords.Abstract, 0, false, true) == -1 &&
        StringFunctions.IndexOfChar(statement, ';') > -1)
        {
            // Whitespace is removed so spacing does not matter: "public int Count { get; private
            // set; }" becomes "publicintCount{get;privateset;}", which ends with "set;}".
            string compact = StringFunctions.RemoveWhitespace(statement);
            if (StringFunctions.EndsWith(compact, Keywords.Get + ";}") || StringFunctions.EndsWith(compact, Keywords.Set + ";}"))
            {
                return true;
            }
            // Covers auto-properties with an initializer, e.g. "public int X { get; } = 5;"
            // contains "get;}=" after compaction.
            if (StringFunctions.IndexOf(compact, Keywords.Get + ";}=") > -1 ||
                StringFunctions.IndexOf(compact, Keywords.Set + ";}=") > -1)
            {
                return true;
            }
        }

        return false;
    }

    internal static bool IsOperatorDeclaration(string text)
    {
        return TextSearch.IndexOfKeyword(text, Keywords.Operator, 0, false, true) > -1;
    }

    internal static string GetAccessModifier(string statement)
    {
        // Checked in this order, so "protected internal" is returned as the pair before the single
        // words are tried; "private protected" returns protected because protected is tested
        // before private.
        if (TextSearch.IndexOfKeyword(statement, Keywords.Public, 0, false, true) > -1)
            return Keywords.Public;
        if (TextSearch.IndexOfKeyword(statement, Keywords.Protected + " " + Keywords.Internal, 0, false, true) > -1)
            return Keywords.Protected + " " + Keywords.Internal;
        if (TextSearch.IndexOfKeyword(statement, Keywords.Protected, 0, false, true) > -1)
            return Keywords.Protected;
        if (TextSearch.IndexOfKeyword(statement, Keywords.Internal, 0, false, true) > -1)
            return Keywords.Internal;
        if (TextSearch.IndexOfKeyword(statement, Keywords.Private, 0, false, true) > -1)
            return Keywords.Private;

        return "";
    }

    /// <summary>
    /// A statement with no access keyword counts the same as one marked private.
    /// </summary>
    internal static bool IsPrivateOrDefault(string statement)
    {
        string accessModifier = GetAccessModifier(statement);
        if (accessModifier.Length == 0)
            return true;

        if (accessModifier == Keywords.Private)
            return true;

        return false;
    }

    /// <summary>
    /// Walks every ':' from left to right and returns the first one whose identifier before it has
    /// no '.' and is not preceded by the where keyword; in "class A : B where T : C" that is the
    /// first colon, and in "class A&lt;T&gt; where T : C" no colon qualifies and -1 is returned.
    /// </summary>
    internal static int FindBaseListColon(string statement)
    {
        int colonIndex = -1;
        while ((colonIndex = StringFunctions.IndexOfChar(statement, ':', colonIndex + 1)) > -1)
        {
            string identifier = Identifiers.LastIdentifier(statement.Substring(0, colonIndex));
            if (StringFunctions.IndexOfChar(identifier, '.') == -1 &&
                Identifiers.LastQualifiedName(statement.Substring(0, colonIndex - identifier.Length - 1)) != Keywords.Where)
                break;
        }
        return colonIndex;
    }

    internal static string GetDeclaredName(string statement)
    {
        // With an initializer the name is the last qualified name before '=', so "int count = 0;"
        // gives "count"; without one the trailing semicolons are trimmed first.
        int equalsIndex = TextSearch.IndexOfCode(statement, '=', 0);
        if (equalsIndex > -1)
            return Identifiers.LastQualifiedName(statement.Substring(0, equalsIndex));
        statement = statement.TrimEnd(new char[] { ';' });
        return Identifiers.LastQualifiedName(statement);
    }

    internal static string GetClassName(string statement)
    {
        // The keyword is searched with a trailing space, and nameStart skips the keyword and that
        // space; only the first identifier after it is returned, or "" when the keyword is
        // missing.
        if (TextSearch.IndexOfKeyword(statement, Keywords.Class + " ", 0, false, true) > -1)
        {
            int nameStart = TextSearch.IndexOfKeyword(statement, Keywords.Class + " ", 0, false, true) + Keywords.Class.Length + 1;
            return Identifiers.FirstIdentifier(statement.Substring(nameStart));
        }
        return "";
    }

    internal static string GetStructName(string statement)
    {
        // Same pattern as GetClassName, keyed on the struct keyword.
        if (TextSearch.IndexOfKeyword(statement, Keywords.Struct + " ", 0, false, true) > -1)
        {
            int nameStart = TextSearch.IndexOfKeyword(statement, Keywords.Struct + " ", 0, false, true) + Keywords.Struct.Length + 1;
            return Identifiers.FirstIdentifier(statement.Substring(nameStart));
        }
        return "";
    }

    internal static string GetInterfaceName(string statement)
    {
        // Same pattern as GetClassName, keyed on the interface keyword.
        if (TextSearch.IndexOfKeyword(statement, Keywords.Interface + " ", 0, false, true) > -1)
        {
            int nameStart = TextSearch.IndexOfKeyword(statement, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
            return Identifiers.FirstIdentifier(statement.Substring(nameStart));
        }
        return "";
    }

    internal static string GetInterfaceName(string statement, out bool isGeneric)
    {
        if (TextSearch.IndexOfKeyword(statement, Keywords.Interface + " ", 0, false, true) > -1)
        {
            int nameStart = TextSearch.IndexOfKeyword(statement, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
            string name = Identifiers.FirstIdentifier(statement.Substring(nameStart));
            // isGeneric is true when the first non-blank character after the name is '<';
            // isGeneric is false whenever "" is returned.
            if (TextSearch.NextNonBlankChar(statement, nameStart + name.Length) == '<')
            {
                isGeneric = true;
            }
            else
            {
                isGeneric = false;
            }
            return name;
        }
        isGeneric = false;
        return "";
    }

    /// <summary>
    /// Like the previous overload, but also appends each type parameter to the caller's list; the
    /// list is never cleared and is only touched when the interface is generic.
    /// </summary>
    internal static string GetInterfaceName(string statement, out bool isGeneric, List<string> typeParameters)
    {
        if (TextSearch.IndexOfKeyword(statement, Keywords.Interface + " ", 0, false, true) > -1)
        {
            int nameStart = TextSearch.IndexOfKeyword(statement, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
            string name = Identifiers.FirstIdentifier(statement.Substring(nameStart));
            if (TextSearch.NextNonBlankChar(statement, nameStart + name.Length) == '<')
            {
                isGeneric = true;
                int angleStart = StringFunctions.IndexOfChar(statement, '<', nameStart + name.Length);
                string typeParameterList = Brackets.GetContents(statement, angleStart, BracketKind.Angle).Trim();
                if (typeParameterList.Length > 0)
                {
                    // Splitting only outside brackets keeps nested arguments whole, so "IMap<K,
                    // List<V>>" yields "K" and "List<V>".
                    string[] parts = TextSearch.SplitOutsideBrackets(typeParameterList, ',');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        typeParameters.Add(parts[i].Trim());
                    }
                }
            }
            else
            {
                isGeneric = false;
            }
            return name;
        }
        isGeneric = false;
        return "";
    }

    internal static string GetNameBeforeColon(string statement)
    {
        // Takes the last qualified name before the first colon found outside strings and comments,
        // or of the whole text when there is no colon, e.g. "Derived : Base" gives "Derived".
        int colonIndex = TextSearch.IndexOfCode(statement, ':', 0);
        if (colonIndex > -1)
        {
            return Identifiers.LastQualifiedName(statement.Substring(0, colonIndex));
        }
        else
        {
            return Identifiers.LastQualifiedName(statement);
        }
    }

    /// <summary>
    /// The parameter list is taken to be the last parenthesised group: the last ')' is matched back
    /// to its '(' and the identifier before it is returned, or "" when there is no ')'.
    /// </summary>
    internal static string GetMethodName(string statement)
    {
        int closeIndex = StringFunctions.LastIndexOfChar(statement, ')');
        if (closeIndex == -1)
            return "";
        int openIndex = Brackets.FindOpening(statement, closeIndex, BracketKind.Round);
        // A '>' just before the '(' means method type parameters, so they are skipped: in "void
        // Map<T>(T x)" the angle pair is found and the identifier before '<', "Map", is returned.
        if (TextSearch.PreviousNonBlankChar(statement, openIndex - 1) == '>')
        {
            int angleEnd = StringFunctions.LastIndexOfChar(statement, '>', openIndex - 1);
            int angleStart = Brackets.FindOpening(statement, angleEnd, BracketKind.Angle);
            return Identifiers.LastIdentifier(statement.Substring(0, angleStart));
        }

        else
            return Identifiers.LastIdentifier(statement.Substring(0, openIndex));
    }

    /// <summary>
    /// Uses the same navigation as GetMethodName but returns the angle-bracket text itself,
    /// brackets included, e.g. "&lt;T&gt;", or "" when there is none.
    /// </summary>
    internal static string GetMethodTypeParameters(string statement)
    {
        int closeIndex = StringFunctions.LastIndexOfChar(statement, ')');
        if (closeIndex == -1)
            return "";
        int openIndex = Brackets.FindOpening(statement, closeIndex, BracketKind.Round);
        if (TextSearch.PreviousNonBlankChar(statement, openIndex - 1) == '>')
        {
            int angleEnd = StringFunctions.LastIndexOfChar(statement, '>', openIndex - 1);
            int angleStart = Brackets.FindOpening(statement, angleEnd, BracketKind.Angle);
            string typeParameters = statement.Substring(angleStart, 1 + angleEnd - angleStart);
            return typeParameters;
        }
        else
            return "";
    }

    internal static bool HasAccessModifier(string statement)
    {
        // Any of the four keywords anywhere in the statement; unlike GetAccessModifier the order
        // does not matter.
        return (TextSearch.IndexOfKeyword(statement, Keywords.Public, 0, false, true) > -1 ||
            TextSearch.IndexOfKeyword(statement, Keywords.Protected, 0, false, true) > -1 ||
            TextSearch.IndexOfKeyword(statement, Keywords.Internal, 0, false, true) > -1 ||
            TextSearch.IndexOfKeyword(statement, Keywords.Private, 0, false, true) > -1);
    }

    /// <summary>
    /// indent is always assigned: "" when the result is false, otherwise the leading whitespace of
    /// the untrimmed previous code line.
    /// </summary>
    internal static bool PreviousLineStartsBlock(List<string> lines, int lineIndex, out string indent)
    {
        indent = "";
        if (lineIndex > 0)
        {
            // FindPreviousCodeLine starts at the line above, so lineIndex 0 is handled by the
            // guard and never searched.
            int previousIndex = ConversionUtilities.FindPreviousCodeLine(lines, lineIndex - 1);
            if (previousIndex > -1)
            {
                string previousLine = lines[previousIndex].Trim();
                if (previousLine.Length > 1 && StartsBlock(previousLine))
                {
                    indent = TextSearch.LeadingWhitespace(lines[previousIndex]);
                    return true;
                }
            }
        }
        return false;
    }

    internal static bool StartsBlock(string statement)
    {
        // The text before the first '(' must equal one of these keywords exactly after trimming,
        // so "else if" matches only with a single space between the words.
        int parenIndex = StringFunctions.IndexOfChar(statement, '(');
        if (parenIndex > -1)
        {
            string keyword = statement.Substring(0, parenIndex).Trim();
            switch (keyword)
            {
                case "if":
                case "else if":
                case "for":
                case "foreach":
                case "while":
                case "switch":
                case "catch":
                case "using":
                case "lock":
                case "fixed":
                    return true;
            }
        }

        string trimmed = statement.Trim();
        if (trimmed.Length < 2)
            return false;

        // An accessor opens a block unless it is the auto form "get;" or "set;".
        if (TextSearch.StartsWithKeyword(trimmed, Keywords.Get, false, true))
            return !TextSearch.StartsWithKeyword(trimmed, Keywords.Get + ";", false, true);
        if (TextSearch.StartsWithKeyword(trimmed, Keywords.Set, false, true))
            return !TextSearch.StartsWithKeyword(trimmed, Keywords.Set + ";", false, true);

        // These match at the start of the trimmed text; checked, unchecked and unsafe match only
        // when the whole line is that word, and add and remove cover event accessors.
        if (TextSearch.StartsWithKeyword(trimmed, Keywords.Do, false, true) ||
            TextSearch.StartsWithKeyword(trimmed, Keywords.Else, false, true) ||
            TextSearch.StartsWithKeyword(trimmed, Keywords.Try, false, true) ||
            TextSearch.StartsWithKeyword(trimmed, Keywords.Catch, false, true) ||
            TextSearch.StartsWithKeyword(trimmed, Keywords.Finally, false, true) ||
            trimmed == "checked" || trimmed == "unchecked" || trimmed == "unsafe" ||
            TextSearch.StartsWithKeyword(trimmed, Keywords.Add, false, true) ||
            TextSearch.StartsWithKeyword(trimmed, Keywords.Remove, false, true))
            return true;

        return false;
    }

    /// <summary>
    /// Two paths: an explicit "+= new Type(...)" in one of four spacing forms, or a bare handler
    /// after "+="; allowLambda lets a single argument or a plain identifier count as a handler.
    /// </summary>
    internal static bool IsEventSubscription(string statement, bool allowLambda)
    {
        if (TextSearch.IndexOfCode(statement, "+=", 0, false, true) == -1)
            return false;

        // The four searches accept "+= new", "+=new", "+= (new" and "+=(new"; the first one found
        // sets operatorIndex.
        int operatorIndex = TextSearch.IndexOfCode(statement, "+= " + Keywords.NewOperator, 0, false, true);
        if (operatorIndex == -1)
            operatorIndex = TextSearch.IndexOfCode(statement, "+=" + Keywords.NewOperator, 0, false, true);
        if (operatorIndex == -1)
            operatorIndex = TextSearch.IndexOfCode(statement, "+= (" + Keywords.NewOperator, 0, false, true);
        if (operatorIndex == -1)
            operatorIndex = TextSearch.IndexOfCode(statement, "+=(" + Keywords.NewOperator, 0, false, true);

        if (operatorIndex > -1)
        {
            int newIndex = TextSearch.IndexOfKeyword(statement, Keywords.NewOperator, operatorIndex, false, true);
            // The first '(' after new starts the constructor arguments; without one, nothing below
            // applies and the result is false.
            int MethodStart = StringFunctions.IndexOfChar(statement, '(', newIndex);

            if (MethodStart > -1)
            {
                // An argument list that never closes on this line is accepted as a subscription.
                int MethodEnd = Brackets.FindClosing(statement, MethodStart, BracketKind.Round);
                if (MethodEnd == -1)
                    // this is a weird call that luckily doesn't appear to close
                    return true;

                // Empty arguments, as in "+= new MyEventHandler()", fall through to the final
                // return false.
                string arguments = Brackets.GetContents(statement, MethodStart, MethodEnd).Trim();

                // If there are no parameters, ...:  += new MyEventHandler();
                if (arguments.Length > 0)
                {
                    // if there's only one parameter - assume it is a lambda expression
                    if (allowLambda && TextSearch.SplitOutsideBrackets(arguments, ',').Length == 1)
                        return true;
                    int typeStart = newIndex + Keywords.New.Length;
                    string typeName = Identifiers.FirstQualifiedName(statement.Substring(typeStart));
                    string typeArguments = "";
                    int typeIndex = StringFunctions.IndexOf(statement, typeName, typeStart);
                    int afterType = typeIndex + typeName.Length;
                    // Type arguments after the constructed type name, such as "<EventArgs>", are
                    // captured with their angle brackets only when the closing '>' is found;
                    // otherwise they stay "".
                    if (TextSearch.NextNonBlankChar(statement, afterType) == '<')
                    {
                        int angleStart = StringFunctions.IndexOfChar(statement, '<', afterType);
                        int End = Brackets.FindClosingAngle(statement, angleStart);
                        if (End > -1)
                            typeArguments = statement.Substring(angleStart, 1 + End - angleStart);
                    }
                    // The type counts as a delegate when ConversionContext knows it as one for
                    // these type arguments, or when its name ends in "EventHandler".
                    if (ConversionContext.IsDelegateType(typeName, StatementUtil.GetTypeArguments(typeArguments)) || StringFunctions.EndsWith(typeName, "EventHandler"))
                        return true;
                    if (DelegateTests.IsMethodReference(arguments))
                        return true;
                }
                // else there are no parameters - the method obviously accepts no delegate
            }
        }
        else
        {
            // Reached when no explicit new follows the operator; the test below also requires at
            // least one character after "+=".
            operatorIndex = TextSearch.IndexOfCode(statement, "+=", 0, false, true);
            if (operatorIndex > -1 && operatorIndex + 2 < statement.Length)
            {
                // make sure no = comes before the +=
                if (StringFunctions.IndexOfChar(statement, '=') < operatorIndex + 1)
                    return false;

                // no method call instantiating the delegate, just the method name.
                string handler = statement.Substring(operatorIndex + 2).Trim();
                if (allowLambda && Identifiers.IsIdentifier(handler))
                    return true;
                if (StringFunctions.StartsWith(handler, AnonymousMethodKeyword))
                    return true;
                string handlerName = Identifiers.FirstQualifiedName(handler);
                // The handler text, minus trailing ';', ' ' and ')', must be exactly one qualified
                // name that DelegateTests accepts as a method reference and does not report as a
                // variable.
                if (handlerName.Length > 0 && handlerName == handler.TrimEnd(new char[] { ';', ' ', ')' }) && DelegateTests.IsMethodReference(handlerName) && !DelegateTests.IsVariable(handlerName))
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Mirrors IsEventSubscription for "-=", but without the lambda option, the unclosed-list
    /// shortcut or the empty-argument shortcut: the type-name and method-reference tests always run
    /// once a '(' follows new.
    /// </summary>
    internal static bool IsEventUnsubscription(string statement)
    {
        if (TextSearch.IndexOfCode(statement, "-=", 0, false, true) == -1)
            return false;

        int operatorIndex = TextSearch.IndexOfCode(statement, "-= " + Keywords.NewOperator, 0, false, true);
        if (operatorIndex == -1)
            operatorIndex = TextSearch.IndexOfCode(statement, "-=" + Keywords.NewOperator, 0, false, true);
        if (operatorIndex == -1)
            operatorIndex = TextSearch.IndexOfCode(statement, "-= (" + Keywords.NewOperator, 0, false, true);
        if (operatorIndex == -1)
            operatorIndex = TextSearch.IndexOfCode(statement, "-=(" + Keywords.NewOperator, 0, false, true);

        if (operatorIndex > -1)
        {
            int newIndex = TextSearch.IndexOfKeyword(statement, Keywords.NewOperator, operatorIndex, false, true);
            int MethodStart = StringFunctions.IndexOfChar(statement, '(', newIndex);
            if (MethodStart > -1)
            {
                // The arguments are read with the bracket-kind overload of GetContents, which
                // locates the closing paren itself.
                string arguments = Brackets.GetContents(statement, MethodStart, BracketKind.Round);
                int typeStart = newIndex + Keywords.New.Length;
                string typeName = Identifiers.FirstQualifiedName(statement.Substring(typeStart));
                string typeArguments = "";
                int typeIndex = StringFunctions.IndexOf(statement, typeName, typeStart);
                int afterType = typeIndex + typeName.Length;
                if (TextSearch.NextNonBlankChar(statement, afterType) == '<')
                {
                    int angleStart = StringFunctions.IndexOfChar(statement, '<', afterType);
                    int End = Brackets.FindClosingAngle(statement, angleStart);
                    if (End > -1)
                        typeArguments = statement.Substring(angleStart, 1 + End - angleStart);
                }
                if (ConversionContext.IsDelegateType(typeName, StatementUtil.GetTypeArguments(typeArguments)) || StringFunctions.EndsWith(typeName, "EventHandler"))
                    return true;

                if (DelegateTests.IsMethodReference(arguments))
                    return true;
            }
        }
        else
        {
            operatorIndex = TextSearch.IndexOfCode(statement, "-=", 0, false, true);
            if (operatorIndex > -1 && operatorIndex + 2 < statement.Length)
            {
                // make sure no = comes before the -=
                if (StringFunctions.IndexOfChar(statement, '=') < operatorIndex + 1)
                    return false;

                // no method call instantiating the delegate, just the method name.
                string handler = statement.Substring(operatorIndex + 2).Trim();
                // A handler starting with AnonymousMethodKeyword is accepted without checking the
                // rest of the text.
                if (StringFunctions.StartsWith(handler, AnonymousMethodKeyword))
                    return true;
                string handlerName = Identifiers.FirstQualifiedName(handler);
                if (handlerName.Length > 0 && handlerName == handler.TrimEnd(new char[] { ';', ' ', ')' }) && DelegateTests.IsMethodReference(handlerName) && !DelegateTests.IsVariable(handlerName))
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the index of the '(' that opens the parameter list, or -1 when none is found.
    /// </summary>
    internal static int FindParameterListStart(string text)
    {
        // The initializer of an auto-property is cut off, so that its parentheses are not taken
        // for a parameter list.
        if (IsShortHandProperty(text) && StringFunctions.IndexOfChar(text, '=') > -1)
            text = text.Substring(0, StringFunctions.IndexOfChar(text, '=')).TrimEnd();
        // Each pass resumes one character after the last '(' found; for VB a "(Of " list is jumped
        // over to its closing paren, so the next pass starts after the type parameters.
        int parenIndex = -1;
        while ((parenIndex = TextSearch.IndexOfCode(text, '(', parenIndex + 1)) > -1)
        {
            if (ConversionContext.Language == LanguageKind.VB && TextSearch.IndexOfCode(text, "(Of ", parenIndex, false, true) == parenIndex)
            {
                int PostGenericParam = Brackets.FindClosing(text, parenIndex, BracketKind.Round);
                if (PostGenericParam > -1)
                    parenIndex = PostGenericParam;
            }
            else
            {
                // there may be a delegate declared inside the parens for an event declaration
                if (Brackets.IsInside(text, parenIndex, BracketKind.Curly) == false)
                    break;
            }
        }
        return parenIndex;
    }

    /// <summary>
    /// Returns the trimmed text between the parameter-list parens, e.g. "int a, string b" for "void
    /// F(int a, string b)"; "" when there is no list or it is not closed on this line.
    /// </summary>
    internal static string GetParameterList(string text)
    {
        int parenIndex = FindParameterListStart(text);
        if (parenIndex > -1)
        {
            int End = Brackets.FindClosing(text, parenIndex, BracketKind.Round);
            if (End > -1)
                return Brackets.GetContents(text, parenIndex, End).Trim();
        }
        return "";
    }

    /// <summary>
    /// Both counts start at 0 and stay 0 for an empty list; indexers read the square brackets after
    /// "this", other members the first '(' in the text.
    /// </summary>
    internal static void CountParameters(string text, bool isIndexer, out int parameterCount, out int requiredParameterCount)
    {
        parameterCount = 0;
        requiredParameterCount = 0;
        string parameters = "";
        if (isIndexer == true)
        {
            int thisIndex = StringFunctions.IndexOf(text, "this[");
            if (thisIndex > -1)
            {
                int BeforeSquareStart = thisIndex + "this".Length;
                if (BeforeSquareStart > -1)
                {
                    parameters = Brackets.GetContents(text, BeforeSquareStart, BracketKind.Square).Trim();
                }
            }
        }
        else
        {
            int parenIndex = StringFunctions.IndexOfChar(text, '(');
            if (parenIndex > -1)
            {
                parameters = Brackets.GetContents(text, parenIndex, BracketKind.Round).Trim();
            }
        }
        if (parameters.Length > 0)
        {
            // __arglist counts as one required parameter.
            if (parameters == "__arglist")
            {
                parameterCount = 1;
                requiredParameterCount = 1;
            }
            // A single parameter is split into one part and counted like the others.
            else
            {
                // Example: "int a, int b = 2, [Opt] int c = 3" splits into three parts; only "int
                // a" has no '=', so parameterCount is 3 and requiredParameterCount is 1.
                string[] parts = TextSearch.SplitOutsideBrackets(parameters, ',');
                parameterCount = parts.Length;
                for (int i = 0; i < parts.Length; i++)
                {
                    // strip a leading attribute before looking for a default value
                    if (StringFunctions.StartsWithChar(parts[i].TrimStart(), '['))
                    {
                        // The attribute is removed first so an '=' inside its arguments is not
                        // taken for a default value.
                        LocalExtensions.RemoveAttribute(ref parts[i]);
                    }
                    if (StringFunctions.IndexOfChar(parts[i], '=') == -1)
                        requiredParameterCount++;
                }
            }
        }
    }

    /// <summary>
    /// Both searches start on the line after lineIndex; getLine and setLine are whatever
    /// FindLineInBlock reports, and hasGet and hasSet mirror its return values.
    /// </summary>
    internal static void FindAccessors(List<string> lines, int lineIndex, out bool hasGet, out bool hasSet, out int getLine, out int setLine)
    {
        if (LocalExtensions.FindLineInBlock(lines, Keywords.Get, lineIndex + 1, false, false, out getLine, "", false))
            hasGet = true;
        else
            hasGet = false;
        if (LocalExtensions.FindLineInBlock(lines, Keywords.Set, lineIndex + 1, false, false, out setLine, "", false))
            hasSet = true;
        else
            hasSet = false;
    }

    /// <summary>
    /// Determines whether a statement starts with a control statement keyword.
    /// </summary>
    internal static bool StartsWithControlStatement(string statement)
    {
        // Only if, else, while, do and for are recognised, each at the start of the text after
        // leading whitespace; switch, try and using are not.
        if (TextSearch.StartsWithKeyword(statement.TrimStart(), Keywords.If, false, true))
            return true;
        if (TextSearch.StartsWithKeyword(statement.TrimStart(), Keywords.Else, false, true))
            return true;
        if (TextSearch.StartsWithKeyword(statement.TrimStart(), Keywords.While, false, true))
            return true;
        if (TextSearch.StartsWithKeyword(statement.TrimStart(), Keywords.Do, false, true))
            return true;
        if (TextSearch.StartsWithKeyword(statement.TrimStart(), Keywords.For, false, true))
            return true;
        return false;
    }

    /// <summary>
    /// Determines whether the statement has lambda expressions or anonymous methods.
    /// </summary>
    internal static bool HasLambdaExpression(string statement)
    {
        // Any "=>" outside strings and comments counts, including an expression-bodied member.
        if (TextSearch.IndexOfCode(statement, "=>", 0, false, true) > -1)
            return true;

        // Only the first delegate keyword is examined: "delegate (" or "delegate {" is an
        // anonymous method, and a '\0' result from NextNonBlankChar is accepted too.
        if (TextSearch.IndexOfKeyword(statement, Keywords.Delegate, 0, false, true) > -1)
        {
            int delegateIndex = TextSearch.IndexOfKeyword(statement, Keywords.Delegate, 0, false, true);
            char nextChar = TextSearch.NextNonBlankChar(statement, delegateIndex + Keywords.Delegate.Length);

            switch (nextChar)
            {
                case '(': // an anonymous method with parameters
                case '{': // an anonymous method with no parameters
                case '\0':
                    return true;
            }
        }
        return false;
    }
    #endregion TestForConvertibleContent

    #region CreateSomeStatements
    internal static string GetDeclaredType(string statement)
    {
        // Returns the type of a field or property declaration, or "" for methods and constructors
        if (TextSearch.IndexOfKeyword(statement, Keywords.Void, 0, false, true) > -1)
            return "";

        // Leading modifiers are skipped in repeated passes; within one pass several can match in
        // sequence, and the loop ends after a pass that finds none.
        bool modifierFound = true;
        string newKeyword = Keywords.New;
        // order the terms by occurrence
        string[] modifiers = new string[] {Keywords.Public,
            Keywords.Private, Keywords.Internal,
            Keywords.Protected, Keywords.Static,
            Keywords.Virtual, Keywords.Override,
            Keywords.Abstract, Keywords.Sealed, newKeyword};
        int position = TextSearch.LeadingWhitespace(statement).Length;
        while (modifierFound == true)
        {
            modifierFound = false;
            for (int i = 0; i <= modifiers.Length - 1; i++)
            {
                if (StringFunctions.StartsWith(statement.Substring(position), modifiers[i]))
                {
                    // The position moves past the modifier plus exactly one following character,
                    // which is assumed to be a single space.
                    position += modifiers[i].Length + 1;
                    modifierFound = true;
                }
            }
        };

        // A '~' after the modifiers marks a destructor, which has no declared type.
        if (TextSearch.NextNonBlankChar(statement, position) == '~')
        {
            // a destructor
            return "";
        }

        else
        {
            // Example: "public static List<int> Items;" skips both modifiers, finds "List",
            // extends past the matching '>' and returns "List<int>".
            string typeName = Identifiers.FirstQualifiedName(statement.Substring(position));
            int NamePartEnd = StringFunctions.IndexOf(statement, typeName, position);
            int BeforeParenthesisStart = NamePartEnd + typeName.Length;
            if (TextSearch.NextNonBlankChar(statement, BeforeParenthesisStart) == '<')
            {
                int CheckStart = StringFunctions.IndexOfChar(statement, '<', NamePartEnd);
                int FinishWithGenericParams = Brackets.FindClosingAngle(statement, CheckStart);
                if (FinishWithGenericParams > -1)
                {
                    BeforeParenthesisStart = FinishWithGenericParams + 1;
                }
                else
                {
                    // When the generic argument list does not close, only the bare type name is
                    // returned.
                    return statement.Substring(NamePartEnd, BeforeParenthesisStart - NamePartEnd).Trim();
                }
            }

            // For VB source a "(Of ...)" list after the name is part of the type and is skipped to
            // its closing paren.
            if (ConversionContext.Language == LanguageKind.VB && StringFunctions.StartsWith(statement.Substring(BeforeParenthesisStart).TrimStart(), "(Of "))
            {
                int CheckStart = StringFunctions.IndexOf(statement, "(Of ", BeforeParenthesisStart);
                int FinishWithGenericParams = Brackets.FindClosing(statement, CheckStart, BracketKind.Round);
                if (FinishWithGenericParams > -1)
                {
                    BeforeParenthesisStart = FinishWithGenericParams + 1;
                }
                else
                {
                    return statement.Substring(NamePartEnd, BeforeParenthesisStart - NamePartEnd).Trim();
                }
            }
            else if (TextSearch.NextNonBlankChar(statement, BeforeParenthesisStart) == '(')
            {
                // a constructor
                return "";
            }

            // Array brackets after the type are kept, so "int[] values" gives "int[]"; an unclosed
            // '[' returns the text up to the name's end.
            if (StringFunctions.StartsWithChar(statement.Substring(BeforeParenthesisStart).TrimStart(), '['))
            {
                int CheckStart = StringFunctions.IndexOfChar(statement, '[', BeforeParenthesisStart);
                int FinishWithGenericParams = Brackets.FindClosingBracket(statement, CheckStart, BracketKind.Square);
                if (FinishWithGenericParams > -1)
                {
                    BeforeParenthesisStart = FinishWithGenericParams + 1;
                }
                else
                {
                    return statement.Substring(NamePartEnd, BeforeParenthesisStart - NamePartEnd).Trim();
                }
            }

            // The result runs from the start of the type name to the end of its generic or array
            // suffix, trimmed.
            string declaredType = statement.Substring(NamePartEnd, BeforeParenthesisStart - NamePartEnd).Trim();
            return declaredType;
        }
    }

    /// <summary>
    /// Reads the accessors of a one-line auto-property: no "get;" makes it write-only, otherwise no
    /// "set;" makes it read-only; "{ get; private set; }" sets neither flag.
    /// </summary>
    internal static void GetAutoPropertyAccess(string declaration, out bool isReadOnly, out bool isWriteOnly)
    {
        isReadOnly = false;
        isWriteOnly = false;

        string compact = StringFunctions.RemoveWhitespace(declaration);
        if (compact.Contains(Keywords.Get + ";") == false)
        {
            isWriteOnly = true;
        }
        else if (compact.Contains(Keywords.Set + ";") == false)
        {
            isReadOnly = true;
        }
    }

    internal static string GetNamespaceName(string statement)
    {
        // The caller must pass text whose trimmed form starts with the namespace keyword:
        // "namespace A.B" gives "A.B".
        return statement.Trim().Substring(Keywords.Namespace.Length).Trim();
    }

    internal static string GetMemberName(string statement, bool unused)
    {
        bool isQualified;
        // Calls the full overload and discards isQualified.
        return GetMemberName(statement, out isQualified, unused);
    }

    /// <summary>
    /// The cases are tried in order: a '(' before any '{' means a method, a trailing '}' a property
    /// or indexer with accessors, then a shorthand property with initializer, then a trailing ']'
    /// for an indexer, and otherwise the last name of the text.
    /// </summary>
    internal static string GetMemberName(string statement, out bool isQualified, bool unused)
    {
        LocalExtensions.RemoveGenericArguments(ref statement);

        int parenIndex = StringFunctions.IndexOfChar(statement, '(');
        int braceIndex = StringFunctions.IndexOfChar(statement, '{');
        // For an explicit implementation such as "void IDisposable.Dispose()" the qualified name
        // "IDisposable.Dispose" differs from its last identifier, so isQualified is true.
        if (parenIndex > -1 && (braceIndex == -1 || parenIndex < braceIndex))
        {
            string qualifiedName = Identifiers.LastQualifiedName(statement.Substring(0, parenIndex));
            string identifier = Identifiers.LastIdentifier(statement.Substring(0, parenIndex));
            isQualified = qualifiedName != identifier;
            return qualifiedName;
        }

        if (StringFunctions.EndsWithChar(statement, '}'))
        {
            // The '{' matching the final '}' is located; a ']' just before it marks an indexer,
            // which is named with the this keyword.
            int End = Brackets.FindOpening(statement, statement.Length - 1, BracketKind.Curly);
            isQualified = false;
            if (StringFunctions.EndsWithChar(statement.Substring(0, End).TrimEnd(), ']'))
            {
                return Keywords.This;
            }
            else
            {
                return Identifiers.LastQualifiedName(statement.Substring(0, End));
            }
        }

        // A shorthand property without initializer already ends in '}' and is handled above, so
        // this branch sees forms like "int X { get; } = 5;", whose name is read from the text
        // before '{'.
        if (IsShortHandProperty(statement))
        {
            isQualified = false;
            int braceStart = StringFunctions.IndexOfChar(statement, '{');
            int End = Brackets.FindClosing(statement, braceStart, BracketKind.Curly);
            if (End > -1)
            {
                string beforeBrace = statement.Substring(0, braceStart);
                char[] spaces = { ' ' };
                statement = beforeBrace.TrimEnd(spaces);
            }
            return Identifiers.LastQualifiedName(statement);
        }

        if (StringFunctions.EndsWithChar(statement, ']'))
        {
            // An indexer counts as qualified when ".this[" appears, as in an explicit interface
            // implementation.
            isQualified = TextSearch.IndexOfCode(statement, ".this[", 0, true, true) > -1;
            return Keywords.This;
        }

        string name = Identifiers.LastQualifiedName(statement);
        string lastIdentifier = Identifiers.LastIdentifier(statement);
        isQualified = name != lastIdentifier;

        return name;
    }

    #endregion CreateSomeStatements

    #region LocalPropertiesAndProcedures

    /// <summary>
    /// Stack.ToArray lists items from the top of the stack down, so the innermost do, while, for or
    /// foreach block is returned; switch blocks are passed over, matching the blocks a C# continue
    /// can target.
    /// </summary>
    internal static AnonymousStatement GetEnclosingLoop(Stack<AnonymousStatement> blocks)
    {
        // A null or empty stack yields null.
        if (blocks != null && blocks.Count > 0)
        {
            AnonymousStatement[] blockArray = blocks.ToArray();

            for (int i = 0; i < blockArray.Length; i++)
            {
                if (blockArray[i].Kind == CSharpStatementKind.DoWhileBlock
                    || blockArray[i].Kind == CSharpStatementKind.WhileBlock
                    || blockArray[i].Kind == CSharpStatementKind.ForBlock
                    || blockArray[i].Kind == CSharpStatementKind.ForEachBlock)
                    return blockArray[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Like GetEnclosingLoop but a switch block also qualifies, matching the blocks a C# break can
    /// leave.
    /// </summary>
    internal static AnonymousStatement GetEnclosingBreakableBlock(Stack<AnonymousStatement> blocks)
    {
        if (blocks != null && blocks.Count > 0)
        {
            AnonymousStatement[] blockArray = blocks.ToArray();
            for (int i = 0; i < blockArray.Length; i++)
            {
                if (blockArray[i].Kind == CSharpStatementKind.SwitchBlock
                    || blockArray[i].Kind == CSharpStatementKind.DoWhileBlock
                    || blockArray[i].Kind == CSharpStatementKind.WhileBlock
                    || blockArray[i].Kind == CSharpStatementKind.ForBlock
                    || blockArray[i].Kind == CSharpStatementKind.ForEachBlock)
                    return blockArray[i];
            }
        }
        return null;
    }

    #endregion LocalPropertiesAndProcedures

    #region ResourceStatements

    /// <summary>
    /// Example: "class Box&lt;T&gt; : Base, IFoo where T : new()" gives declaration "class Box",
    /// typeParameters "&lt;T&gt;", baseTypes "Base, IFoo" and constraints "where T : new()";
    /// outputs not found stay "" and declaration stays the whole header.
    /// </summary>
    internal static void SplitTypeHeader(string header, out string declaration, out string typeParameters, out string baseTypes, out string constraints)
    {
        declaration = header;
        typeParameters = "";
        baseTypes = "";
        constraints = "";
        // FindBaseListColon skips the colon of a where clause, so a header with constraints but no
        // base list takes the else branch.
        int colonIndex = FindBaseListColon(header);
        if (colonIndex > -1)
        {
            int whereIndex = TextSearch.IndexOfKeyword(header, Keywords.Where, colonIndex, false, true);
            if (whereIndex > -1)
            {
                baseTypes = header.Substring(colonIndex + 1, whereIndex - colonIndex - 1).Trim();
                constraints = header.Substring(whereIndex).Trim();
            }
            else
            {
                baseTypes = header.Substring(colonIndex + 1).Trim();
            }
            // Type parameters are only recognised when '>' is the last non-blank character before
            // the base-list colon.
            if (TextSearch.PreviousNonBlankChar(header, colonIndex - 1) == '>')
            {
                int angleEnd = StringFunctions.LastIndexOfChar(header, '>', colonIndex);
                int angleStart = Brackets.FindOpening(header, angleEnd, BracketKind.Angle);
                if (angleStart > -1)
                {
                    typeParameters = header.Substring(angleStart, 1 + angleEnd - angleStart);
                    declaration = header.Substring(0, angleStart).TrimEnd();
                }
            }
            else
            {
                declaration = header.Substring(0, colonIndex).TrimEnd();
            }
        }
        else
        {
            // no base types
            int angleStart = StringFunctions.IndexOfChar(header, '<');
            if (angleStart > -1)
            {
                int angleEnd = Brackets.FindClosingAngle(header, angleStart);
                if (angleEnd > -1)
                {
                    typeParameters = header.Substring(angleStart, 1 + angleEnd - angleStart);
                    if (angleEnd < header.Length - 1)
                    {
                        declaration = header.Substring(0, angleStart).TrimEnd();
                        constraints = header.Substring(angleEnd + 1).Trim();
                    }
                    else
                    {
                        declaration = header.Substring(0, angleStart);
                    }
                }
            }
        }
    }

    /// <summary>
    /// baseTypes and baseClassTypeArgumentList stay null when the header has no base list; entries
    /// taken as the base class are not added to baseTypes.
    /// </summary>
    internal static void GetBaseTypes(string header, TypeDeclarationKind kind, out string baseClass, out List<BaseTypeInfo> baseTypes, out string baseClassTypeArguments, out List<string> baseClassTypeArgumentList)
    {
        baseClass = "";
        baseTypes = null;
        baseClassTypeArguments = "";
        baseClassTypeArgumentList = null;
        string declaration, typeParameters, baseList, constraints;
        SplitTypeHeader(header, out declaration, out typeParameters, out baseList, out constraints);
        if (baseList.Length > 0)
        {
            baseTypes = new List<BaseTypeInfo>();
            string[] baseListParts = TextSearch.SplitOutsideBrackets(baseList, ',');
            bool IsInterfaceFound = false;
            foreach (string part in baseListParts)
            {
                string baseType = part.Trim();
                // For classes each entry is checked against known interface names until the first
                // interface is found; after that no more lookups happen and every entry goes to
                // baseTypes.
                if (kind == TypeDeclarationKind.ClassType && IsInterfaceFound == false)
                {
                    string lookupName = baseType;
                    if (StringFunctions.EndsWithChar(lookupName, '>'))
                    {
                        int angleStart = Brackets.FindOpening(lookupName, lookupName.Length - 1, BracketKind.Angle);
                        if (angleStart > -1)
                        {
                            baseClassTypeArguments = lookupName.Substring(angleStart);
                            // Generic names are looked up with their arguments removed and a
                            // backtick appended, e.g. "Repository<int>" is looked up as
                            // "Repository`".
                            lookupName = lookupName.Substring(0, angleStart) + "`";
                        }
                    }
                    if (ConversionContext.IsInterfaceName(lookupName) == false)
                    {
                        int angleIndex = StringFunctions.IndexOfChar(baseType, '<');
                        if (angleIndex > -1)
                        {
                            // The base class name is cut at '<' and its type arguments are split
                            // out separately.
                            baseClassTypeArgumentList = GetTypeParameters(baseType);
                            baseClass = baseType.Substring(0, angleIndex).TrimEnd();
                        }
                        else
                        {
                            baseClass = baseType;
                        }
                        continue;
                    }
                    IsInterfaceFound = true;
                }
                string typeArguments, typeName;
                if (StringFunctions.EndsWithChar(baseType, '>'))
                {
                    // For a generic entry the arguments are kept with their brackets and the name
                    // is the last identifier before '<'; a non-generic entry keeps its full text
                    // as the name.
                    int angleStart = Brackets.FindOpening(baseType, baseType.Length - 1, BracketKind.Angle);
                    typeArguments = baseType.Substring(angleStart);
                    typeName = Identifiers.LastIdentifier(baseType.Substring(0, angleStart));
                }
                else
                {
                    typeArguments = "";
                    typeName = baseType;
                }
                // Each entry keeps its original name, a converted name (told whether it had type
                // arguments) and a target name.
                string targetTypeName = StatementUtil.GetTargetTypeName(typeName);
                string convertedTypeName = NameConverter.ConvertTypeName(typeName, (typeArguments.Length > 0));
                BaseTypeInfo baseTypeInfo = new BaseTypeInfo(targetTypeName, typeName, convertedTypeName, typeArguments);
                baseTypes.Add(baseTypeInfo);
            }
        }
    }

    /// <summary>
    /// Splits one parameter into its parts; defaultValue keeps a leading space and the '=' sign,
    /// e.g. " = null", so it can be appended directly after a declaration.
    /// </summary>
    internal static void SplitParameter(string parameter, out string name, out string typeArguments, out string type, out string arraySuffix, out string modifiers, out bool isVoidPointer, out string defaultValue, out bool isArgList)
    {
        int equalsIndex = StringFunctions.IndexOfChar(parameter, '=');
        // An '=' inside round brackets is not taken as the default-value sign.
        if (equalsIndex > -1 && Brackets.IsInside(parameter, equalsIndex, BracketKind.Round) == false)
        {
            defaultValue = " " + parameter.Substring(equalsIndex).Trim();
            parameter = parameter.Substring(0, equalsIndex).TrimEnd();
        }
        else
        {
            defaultValue = "";
        }
        name = Identifiers.LastIdentifier(parameter);
        if (name == "__arglist")
        {
            isArgList = true;
            type = "__arglist";
            typeArguments = "";
            arraySuffix = "";
            modifiers = "";
            isVoidPointer = false;
            return;
        }

        isArgList = false;

        // Everything before the parameter name is the type text, including modifiers such as ref
        // or out.
        string typeText = parameter.Substring(0, parameter.Length - name.Length).Trim();
        bool isPointer;
        // Trailing '*' and spaces are trimmed off here and a single '*' is appended to the type at
        // the end.
        if (StringFunctions.EndsWithChar(typeText, '*'))
        {
            typeText = typeText.TrimEnd(new char[] { '*', ' ' });
            isPointer = true;
        }
        else
        {
            isPointer = false;
        }
        // Generic arguments are moved into typeArguments with their brackets and cut out of the
        // type text, keeping any text after '>', so "List<int>[]" leaves "List[]".
        int angleStart = TextSearch.IndexOfCode(typeText, '<', 0);
        if (angleStart > -1)
        {
            int angleEnd = Brackets.FindClosingAngle(typeText, angleStart);
            typeArguments = typeText.Substring(angleStart, 1 + angleEnd - angleStart);
            if (angleEnd != typeText.Length - 1)
            {
                typeText = typeText.Substring(0, angleStart) + typeText.Substring(angleEnd + 1);
            }
            else
            {
                typeText = typeText.Substring(0, angleStart);
            }
        }
        else
        {
            typeArguments = "";
        }

        // A void pointer is turned into the translated object keyword and reported through
        // isVoidPointer instead of the pointer suffix.
        if (isPointer && typeText == Keywords.Void)
        {
            // a void pointer becomes an object
            isPointer = false;
            type = TextSearch.TranslateKeyword(Keywords.Object);
            arraySuffix = "";
            isVoidPointer = true;
            modifiers = "";
        }
        else
        {
            string baseTypeName = LocalExtensions.GetDeclaredName(typeText);
            // An array suffix is split off the name GetDeclaredName returns: "int[]" gives type
            // "int" and arraySuffix "[]".
            int squareIndex = StringFunctions.IndexOfChar(baseTypeName, '[');
            if (squareIndex > -1)
            {
                arraySuffix = baseTypeName.Substring(squareIndex);
                type = baseTypeName.Substring(0, squareIndex).Trim();
            }
            else
            {
                arraySuffix = "";
                type = baseTypeName;
            }
            isVoidPointer = false;
            // The modifiers are whatever precedes that name in the type text, trimmed.
            modifiers = typeText.Substring(0, typeText.Length - baseTypeName.Length).Trim();
        }
        if (isPointer)
        {
            type = type + "*";
        }
    }

    /// <summary>
    /// Returns null when there is no '&lt;', when the first '&lt;' comes after a colon (generics
    /// only in the base list), or when the angle bracket never closes.
    /// </summary>
    internal static List<string> GetTypeParameters(string declaration)
    {
        int angleStart = TextSearch.IndexOfCode(declaration, '<', 0);
        if (angleStart == -1)
            return null;

        int colonIndex = StringFunctions.IndexOfChar(declaration, ':');
        if (colonIndex > -1 && angleStart > colonIndex)
            return null;

        int angleEnd = Brackets.FindClosingAngle(declaration, angleStart);
        if (angleEnd == -1)
            return null;
        List<string> typeParameters = new List<string>();
        string typeParameterList = Brackets.GetContents(declaration, angleStart, angleEnd);
        foreach (string part in TextSearch.SplitOutsideBrackets(typeParameterList, ','))
        {
            string typeParameter = part.Trim();
            // Variance markers are dropped: "interface IMap<in TKey, out TValue>" yields "TKey"
            // and "TValue".
            if (StringFunctions.StartsWith(typeParameter, "out "))
            {
                typeParameter = typeParameter.Substring("out ".Length);
            }
            else if (StringFunctions.StartsWith(typeParameter, "in "))
            {
                typeParameter = typeParameter.Substring("in ".Length);
            }
            typeParameters.Add(typeParameter);
        }

        return typeParameters;
    }

    /// <summary>
    /// Example: "class C&lt;T, U&gt; where T : IComparable&lt;T&gt;, new() where U : struct" gives
    /// typeParameters T and U and constraints {T: ["IComparable&lt;T&gt;"]}; U gets no entry
    /// because struct is skipped.
    /// </summary>
    internal static void GetTypeParameterConstraints(string declaration, out List<string> typeParameters, out Dictionary<string, List<string>> constraints)
    {
        typeParameters = GetTypeParameters(declaration);
        if (typeParameters == null)
        {
            // Both outputs are null when the declaration has no type parameters.
            constraints = null;
            return;
        }

        constraints = new Dictionary<string, List<string>>();
        foreach (string typeParameter in typeParameters)
        {
            int whereIndex = TextSearch.IndexOfKeyword(declaration, Keywords.Where + " " + typeParameter, 0, false, true);
            if (whereIndex > -1)
            {
                int colonIndex = StringFunctions.IndexOfChar(declaration, ':', whereIndex);
                if (colonIndex > -1)
                {
                    string constraintList;
                    // Each constraint list runs from the colon after "where T" to the next where
                    // keyword or the end of the text.
                    int nextWhereIndex = TextSearch.IndexOfKeyword(declaration, Keywords.Where, colonIndex, false, true);
                    if (nextWhereIndex > -1)
                    {
                        constraintList = declaration.Substring(colonIndex + 1, nextWhereIndex - colonIndex - 1).Trim();
                    }
                    else
                    {
                        constraintList = declaration.Substring(colonIndex + 1).Trim();
                    }
                    if (constraintList.Length > 0)
                    {
                        foreach (string part in TextSearch.SplitOutsideBrackets(constraintList, ','))
                        {
                            string constraint = part.Trim();
                            // The class, struct and new() constraints are skipped, so only type
                            // constraints reach the dictionary and a parameter with only those has
                            // no key.
                            if (constraint != "class" && constraint != "new()" && constraint != "struct")
                            {
                                if (!constraints.ContainsKey(typeParameter))
                                {
                                    constraints.Add(typeParameter, new List<string>());
                                }
                                constraints[typeParameter].Add(constraint);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// awaitIndex must point at the start of the await keyword; the text after it must begin with
    /// an identifier character, as in "await Task.Delay(1)", or with a '(' whose contents start
    /// with "new ".
    /// </summary>
    internal static bool IsAwaitOperator(string statement, int awaitIndex)
    {
        int afterAwait = awaitIndex + "await".Length;
        if (afterAwait < statement.Length)
        {
            char nextChar = TextSearch.NextNonBlankChar(statement, afterAwait);
            if (nextChar == '(')
            {
                int parenIndex = StringFunctions.IndexOfChar(statement, '(', afterAwait);
                // Any other parenthesised text, such as "await(x)", returns false, as does await
                // at the very end of the statement.
                if (parenIndex + 1 < statement.Length && StringFunctions.StartsWith(statement.Substring(parenIndex + 1).TrimStart(), "new "))
                    return true;
            }
            else if (Identifiers.IsIdentifierChar(nextChar))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The statement must contain the in keyword after the parenthesis: "foreach (var item in
    /// items)" returns "var item" and sets inIndex to the position of in.
    /// </summary>
    internal static string GetForeachVariable(string statement, int parenIndex, out int inIndex)
    {
        inIndex = TextSearch.IndexOfKeyword(statement, Keywords.In, parenIndex, false, true);
        int variableStart = parenIndex + 1;
        return statement.Substring(variableStart, inIndex - variableStart).Trim();
    }
    #endregion ResourceStatements
}
