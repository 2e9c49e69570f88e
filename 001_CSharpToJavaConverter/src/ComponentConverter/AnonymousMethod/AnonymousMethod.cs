/*
 * Classifies single C# source lines by scanning their text: it decides whether a snippet holds
 * only statements, what kind of declaration or statement a line is, and pulls names, return types,
 * parameter lists, type parameters and base types out of declaration headers. IsStatementSnippet
 * walks a snippet line by line and hands each line to GetRecognizedCSSyntaxType, which tries the
 * Is... predicates in a fixed order where the first match wins. The header helpers build on one
 * another: GetBaseTypes calls ManipulateClassStatement, which relies on
 * GetFirstAccesskeyWordColonIndex to find the colon that starts the base list. The class keeps no
 * mutable state of its own. Lookups go out to DeclaredTypes, ConversionSettings and the known type
 * tables, and ContainsUnsafeCode records a conversion issue as a side effect.
 */
using System;
using System.Collections.Generic;

namespace ComponentConverter.AnonymousMethod
{
    internal static class AnonymousMethod
    {
        /// <summary>
        /// IsEventHandlerAddition and IsEventHandlerRemoval look for this marker at the start of
        /// the handler text after += or -=, and a handler that begins with it counts as a handler.
        /// The test is a prefix match, so any name that merely starts with these characters is
        /// accepted as well.
        /// </summary>
        internal const string AnonymousMethodPrefix = "AnonymousMethod";

        #region Regular Expression Search Methods
        //*********************************************************
        //  Method: IsStatementSnippet
        //  Description: Determines whether the specified CSharp 
        //               code snippet holds only statements and no
        //               type level declarations.
        //
        //  Parameters
        //          strCode: Whole CSharp code snippet.
        //          strDirective: Preprocessor directive that marks the snippet as invalid.
        //  
        //  Returns
        //      true, if the snippet holds statements only; false otherwise.
        //**********************************************************
        internal static bool IsStatementSnippet(string strCode, string strDirective)
        {
            // The lines are kept in a list because CSCodeProcessor.IsTypeLevelLine needs the whole
            // snippet and the current index, not just the line itself, to judge each line.
            List<String> CSharpCodeByLine = new List<string>();
            CSharpCodeByLine.AddRange(CodeStringFunctions.GetLines(strCode));

            // The scan stops at the first line that settles the answer. A rejecting line returns
            // false at once, and a control block statement returns true at once without looking at
            // later lines. Only a snippet whose lines all pass falls out of the loop, and an empty
            // snippet does so trivially.
            for (int nLineCount = 0; nLineCount < CSharpCodeByLine.Count; nLineCount++)
            {
                String strCSharpLineProcessOld;
                // Carriage returns left over from CRLF input are removed before the general Trim,
                // so the length test below sees only the real content.
                String strCSharpLineProcess = CSharpCodeByLine[nLineCount].TrimEnd('\r').Trim();

                // Lines of one character or less, such as a lone brace or an empty line, never
                // decide anything and are skipped.
                if (strCSharpLineProcess.Length > 1)
                {
                    // Preprocessor lines
                    if (strCSharpLineProcess[0] == '#')
                    {
                        // Only the directive passed in marks the snippet as invalid. Other
                        // preprocessor lines, such as #region or #endregion, are ignored. The test
                        // is a prefix match on the trimmed line.
                        if (StringFunctions.StartsWith(strCSharpLineProcess, strDirective))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Attribute lines
                        if (strCSharpLineProcess[0] == '[')
                        {
                            // A line starting with '[' rejects the snippet outright, before the
                            // comment and modifier checks, so an attribute on its own line is
                            // enough to classify the snippet as holding declarations.
                            return false;
                        }
                        // Skip over comment lines
                        if (!StringFunctions.StartsWith(strCSharpLineProcess, "//"))
                        {
                            // Access modifiers are tested before literals are stripped and before
                            // classification. Any line carrying public, protected, internal or
                            // private rejects the snippet, since a local declaration inside a
                            // method body cannot carry one in C#.
                            if (ContainsAccessModifier(strCSharpLineProcess))
                            {
                                return false;
                            }
                            // For example, a first code line 'if (count > 0)' accepts the snippet
                            // here. The control block test runs on the full line, before literals
                            // are removed.
                            if (IsControlBlockStatement(strCSharpLineProcess))
                            {
                                return true;
                            }

                            // Remove all strings and character literals from the input line
                            CodeProcessor.RemoveStringsFromCodeLine(ref strCSharpLineProcess, out strCSharpLineProcessOld);

                            // The class name is passed empty, so a type-level line that reaches
                            // IsMethodHeader skips the constructor comparison there. Member-level
                            // lines go through the assignment and parenthesis analysis instead.
                            RecognizedCSSyntaxEnum recognizedSyntax =
                                        GetRecognizedCSSyntaxType(strCSharpLineProcess,
                                            CSCodeProcessor.IsTypeLevelLine(strCSharpLineProcess, CSharpCodeByLine, nLineCount),
                                            "");

                            // On a line judged not to be at type level, FileLevelDeclaration
                            // stands for a field-like line such as 'int total = 0;', which is
                            // allowed as a local variable. The same line with static, const or
                            // volatile rejects the snippet. Of all the kinds recognized, only
                            // Other and this one let the scan continue.
                            if (recognizedSyntax == RecognizedCSSyntaxEnum.FileLevelDeclaration)
                            {
                                if (CodeStringFunctions.IndexOfWord(strCSharpLineProcess, Keywords.Static, 0, false, true) > -1)
                                {
                                    return false;
                                }
                                if (CodeStringFunctions.IndexOfWord(strCSharpLineProcess, Keywords.Const, 0, false, true) > -1)
                                {
                                    return false;
                                }
                                if (CodeStringFunctions.IndexOfWord(strCSharpLineProcess, "volatile", 0, false, true) > -1)
                                {
                                    return false;
                                }
                            }
                            else if (recognizedSyntax != RecognizedCSSyntaxEnum.Other)
                            {
                                // Any other recognized kind ends the scan with false: a class or
                                // method header, an event, a short property, an extern
                                // declaration, a delegate, or 'using System;'. A 'using (...)'
                                // block never gets here, because the control block test above
                                // already accepted it.
                                return false;
                            }
                        }
                    }
                }
            }

            // Reached only when every line was skipped or passed, including a snippet with no
            // lines at all.
            return true;
        }


        //*********************************************************
        //  Method: GetRecognizedCSSyntaxType
        //  Description: Determine what the syntax type is of the 
        //               string passed in.
        //
        //  Parameters
        //          strCode: string code snippet to be tested.
        //          bIsTypeLevel: true if the line is directly inside a type
        //                        declaration, else look for member declarations.
        //          strClassName: class Name.
        //  
        //  Returns: enumerated syntax type.
        //**********************************************************
        internal static RecognizedCSSyntaxEnum GetRecognizedCSSyntaxType(string strCode, bool bIsTypeLevel, string strClassName)
        {
            // Comments are removed so that words in a trailing comment cannot match a keyword
            // test. The string is reassigned only inside this method, so the caller's text is
            // unchanged.
            CodeEditing.RemoveComments(ref strCode);

            // The two branches test separate sets of patterns, and within each branch the first
            // test that matches wins. Moving a test therefore changes the result for lines that
            // satisfy several tests. For example, a type-level line holding both 'interface' and
            // 'event' is reported as InterfaceHeader.
            if (bIsTypeLevel)
            {
                // Look for Type declaration header type.
                if (IsClassDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.ClassHeader;
                }
                else if (IsStructureDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.StructureHeader;
                }
                else if (IsInterfaceDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.InterfaceHeader;
                }
                else if (IsExplicitEventDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.ExplicitEventHeader;
                }
                // Look for Enum
                else if (IsEnumDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.EnumHeader;
                }
                // Look for namespace
                else if (StringFunctions.StartsWith(strCode.TrimStart(), Keywords.Namespace + " "))
                {
                    return RecognizedCSSyntaxEnum.NamespaceStatement;
                }
                else if (IsMethodHeader(strCode, strClassName))
                {
                    return RecognizedCSSyntaxEnum.MethodHeader;
                }
                // Special case for Expression Lambdas which are defined at Class level
                else if (StringFunctions.EndsWith(strCode, "=>"))
                {
                    // Reached only when IsMethodHeader said no. Take 'Func<int> f = () =>': its
                    // text before the first '(' holds an '=' and no 'operator', so it is not a
                    // method header, and the trailing arrow marks it as a field whose lambda body
                    // follows.
                    return RecognizedCSSyntaxEnum.FileLevelDeclaration;
                }
            }
            else
            {
                // Look for Event
                if (IsExplicitEventDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.EventDeclaration;
                }
                else if (IsAbstractMethodDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.AbstractMethodHeader;
                }
                else if (IsPartialMethodDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.PartialMethodDefinition;
                }
                else if (IsAbbreviatedPropertyDeclaration(strCode))
                {
                    return RecognizedCSSyntaxEnum.ShortHandProperty;
                }
                else if (IsInternalAPIStatement(strCode))
                {
                    return RecognizedCSSyntaxEnum.APIDeclaration;
                }
                // Delegates defined in the class but outside any method.
                else if (IsDelegateDefinition(strCode))
                {
                    // Delegate lines are caught before the assignment analysis, so any
                    // member-level line with the delegate word that got this far is reported here.
                    return RecognizedCSSyntaxEnum.DelegateDeclaration;
                }
                else if (StringFunctions.StartsWith(strCode.TrimStart(), "using "))
                {
                    // Any line starting with 'using ' lands here, whether it is a directive such
                    // as 'using System;' or a statement such as 'using (stream)'.
                    return RecognizedCSSyntaxEnum.UsingStatement;
                }
                else
                {
                    // Look for an assignment - first look outside parameter blocks.
                    int nAssignmentIndex = CodeStringFunctions.IndexOf(strCode, '=', 0);
                    // When the whole text before the first '=' is one name, possibly dotted, the
                    // line is a plain assignment. For 'total = 5;' the left side 'total' is its
                    // own qualified name, so the result is Other. A left side with a type in
                    // front, such as 'int total', does not reduce to itself and falls through.
                    if ((nAssignmentIndex > -1) &&
                        (DeclarationNames.GetQualifiedDeclarationName(strCode.Substring(0, nAssignmentIndex).Trim()) ==
                         strCode.Substring(0, nAssignmentIndex).Trim()))
                    {
                        return RecognizedCSSyntaxEnum.Other;
                    }

                    int nParameterStartIndex = CodeStringFunctions.IndexOf(strCode, '(', 0);
                    // With no '(' at all, a line that is only a name once the trailing ';' and
                    // spaces are removed, such as 'x;' or 'break;', is Other. Anything longer,
                    // such as 'int x;' or 'int x = 5;', is a field-like declaration.
                    if (nParameterStartIndex == -1)
                    {
                        if (DeclarationNames.GetQualifiedDeclarationName(strCode.TrimEnd(';', ' '))
                                            == strCode.Trim().TrimEnd(';', ' '))
                        {
                            return RecognizedCSSyntaxEnum.Other;
                        }
                        return RecognizedCSSyntaxEnum.FileLevelDeclaration;
                    }
                    else if ((nAssignmentIndex > -1) && (nAssignmentIndex < nParameterStartIndex))
                    {
                        // An '=' before the first '(' means the call or constructor belongs to an
                        // initializer, as in 'var list = new List<int>();'. When the '(' comes
                        // first, as in 'Console.WriteLine(x);', the line stays Other.
                        return RecognizedCSSyntaxEnum.FileLevelDeclaration;
                    }
                }
            }

            // This is also the result for a type-level line that matched none of the header tests.
            return RecognizedCSSyntaxEnum.Other;
        }

        //*********************************************************
        //  Method: IsTypeHeader
        //  Description: Determines if the syntax type is a class,
        //               structure, interface or enum header.
        //**********************************************************
        internal static bool IsTypeHeader(RecognizedCSSyntaxEnum recognizedSyntax)
        {
            // ExplicitEventHeader and NamespaceStatement, which GetRecognizedCSSyntaxType can also
            // return at type level, do not count as type headers here.
            switch (recognizedSyntax)
            {
                case RecognizedCSSyntaxEnum.ClassHeader:
                case RecognizedCSSyntaxEnum.StructureHeader:
                case RecognizedCSSyntaxEnum.InterfaceHeader:
                case RecognizedCSSyntaxEnum.EnumHeader:
                    return true;
                default:
                    return false;
            }
        }


        //*********************************************************
        //  Method: IsClassDeclaration
        //  Description: Determines if input line is a class declaration
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested
        //  Returns
        //      bool: true: Line is class declaration, false: otherwise
        //**********************************************************
        internal static bool IsClassDeclaration(string strLine)
        {
            int nResultIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Class, 0, false, true);
            if (nResultIndex > -1)
            {
                // A 'class' word right after a colon is the generic constraint in 'where T :
                // class', not a declaration. For that text the previous non-blank character before
                // 'class' is ':', so the line is rejected. The index-zero test avoids asking for
                // the character before position 0.
                if ((nResultIndex == 0) || (CodeStringFunctions.PreviousNonWhiteSpaceChar(strLine, nResultIndex - 1) != ':'))
                {
                    return true;
                }
            }
            return false;
        }


        //*********************************************************
        //  Method: IsStructureDeclaration
        //  Description: Determines if input line is a structure 
        //               declaration
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested
        //  Returns
        //      bool: true: Line is structure declaration, false: otherwise
        //**********************************************************
        internal static bool IsStructureDeclaration(String strLine)
        {
            int nResultIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Struct, 0, false, true);
            if (nResultIndex > -1)
            {
                // Same colon rule as for classes, here excluding the 'where T : struct'
                // constraint.
                if ((nResultIndex == 0) || (CodeStringFunctions.PreviousNonWhiteSpaceChar(strLine, nResultIndex - 1) != ':'))
                {
                    return true;
                }
            }
            return false;
        }


        //*********************************************************
        //  Method: IsInterfaceDeclaration
        //  Description: Determines if input line is a interface 
        //               declaration.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //  Returns
        //      bool: true: Line is interface declaration, false: otherwise.
        //**********************************************************
        internal static bool IsInterfaceDeclaration(String strLine)
        {
            // Unlike the class and struct tests, there is no colon check here: any occurrence of
            // the keyword counts.
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface, 0, false, true) > -1)
            {
                return true;
            }
            return false;
        }


        //*********************************************************
        //  Method: IsEnumDeclaration
        //  Description: Determines if input line is an enum 
        //               declaration.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //  Returns
        //      bool: true: Line is enum declaration, false: otherwise.
        //**********************************************************
        internal static bool IsEnumDeclaration(String strLine)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Enum, 0, false, true) > -1)
            {
                return true;
            }
            return false;
        }


        //*********************************************************
        //  Method: IsExplicitEventDeclaration
        //  Description: Determines if input line is an event  
        //               declaration.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //  Returns
        //      bool: true: Line is an event declaration, false: otherwise.
        //**********************************************************
        internal static bool IsExplicitEventDeclaration(String strLine)
        {
            // Both branches of GetRecognizedCSSyntaxType use this test. A match maps to
            // ExplicitEventHeader at type level and to EventDeclaration otherwise.
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Event, 0, false, true) > -1)
            {
                return true;
            }
            return false;
        }


        //*********************************************************
        //  Method: IsDelegateDefinition
        //  Description: Determines if input line defines a delegate.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //  Returns
        //      bool: true: Line is a delegate definition, false: otherwise.
        //**********************************************************
        internal static bool IsDelegateDefinition(String strLine)
        {
            // Any occurrence of the keyword counts, so an anonymous method expression such as
            // 'delegate (int x) { ... }' matches as well as a delegate type declaration.
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Delegate, 0, false, true) > -1)
            {
                return true;
            }
            return false;
        }


        //*********************************************************
        //  Method: IsAbstractMethodDeclaration
        //  Description: Determines if input line is an Abstract Method declaration.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //  Returns
        //      bool: true: Line is an Abstract Method declaration, false: otherwise
        //**********************************************************
        private static bool IsAbstractMethodDeclaration(string strLine)
        {
            // An abstract line is a member declaration unless it declares a class. 'public
            // abstract void Run();' has no class word and returns true, while 'public abstract
            // class Shape' returns false. A class word that follows a colon, as in a constraint,
            // still leaves the line counted as a member.
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Abstract, 0, false, true) > -1)
            {
                int nClassIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Class, 0, false, true);
                if ((nClassIndex == -1) || CodeStringFunctions.PreviousNonWhiteSpaceChar(strLine, nClassIndex - 1) == ':')
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsPartialMethodDeclaration(string strLine)
        {
            // A partial line counts as a partial method only when it has no class word, so 'public
            // partial class Form1' is left to the type header tests.
            if ((CodeStringFunctions.IndexOfWord(strLine, Keywords.Partial, 0, false, true) > -1) &&
                (CodeStringFunctions.IndexOfWord(strLine, Keywords.Class, 0, false, true) == -1))
            {
                return true;
            }

            return false;
        }

        //*********************************************************
        //  Method: IsInternalAPIStatement
        //  Description: Determines if input line shows declaration 
        //               of an external API method.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //  Returns
        //      bool: true: Line is declaration of an external API, false: otherwise.
        //**********************************************************
        private static bool IsInternalAPIStatement(string strLine)
        {
            // The '(' must come after the extern word. 'static extern int GetTickCount();' returns
            // true, while 'extern alias Lib;' has no parameter list and returns false.
            int nResultIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Extern, 0, false, true);
            if (nResultIndex > -1)
            {
                int nOpenParenthIndex = CodeStringFunctions.IndexOf(strLine, '(', nResultIndex);
                if (nOpenParenthIndex > nResultIndex)
                {
                    return true;
                }
            }
            return false;
        }


        //*********************************************************
        //  Method: IsMethodHeader
        //  Description: Determines if input line is a method
        //               declaration.
        //
        //  Parameters
        //          strLine: line of CSharp code to be tested.
        //          strClassName: string name of class being processed for 
        //               constructors
        //  Returns
        //      bool: true: Line is a method declaration, false: otherwise.
        //**********************************************************
        private static bool IsMethodHeader(String strLine, string strClassName)
        {
            int nParameterStartIndex = CodeStringFunctions.IndexOf(strLine, '(', 0);
            if (nParameterStartIndex > -1)
            {
                // A parameter list whose ')' is missing from this line is never treated as a
                // method header here.
                int nEndIndex = BracketMatcher.FindClosing(strLine, nParameterStartIndex, ParenthesisCategoryEnum.Round);
                if (nEndIndex == -1)
                {
                    return false;
                }

                // The operand is everything before the first '(', such as 'public static int
                // Parse', or just 'Foo' for a constructor or a call.
                string strOperand = strLine.Substring(0, nParameterStartIndex).Trim();

                // Check for constructors or destructors
                if (StringFunctions.IndexOf(strOperand, ' ') == -1)
                {
                    // A single-token operand always ends in true when a class name is given,
                    // whether or not it matches the class. Without a class name it is true unless
                    // the line is a control statement: 'if(x)' and 'while (ok)' return false,
                    // while 'Foo(1)' and '~Foo()' return true.
                    if (strClassName.Length > 0)
                    {
                        if (strOperand == strClassName)
                        {
                            return true;
                        }
                        // Handle default destructor
                        if ((strOperand == "~" + strClassName) || (strOperand == "~ " + strClassName))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (StringFunctions.StartsWith(strOperand, '~'))
                        {
                            return true;
                        }
                        if (IsControlBlockStatement(strLine))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                // 'else if (x)' has a space in its operand, so it needs its own exclusion here.
                if (strOperand == Keywords.ElseIf)
                {
                    return false;
                }

                // Filter out delegates
                if (CodeStringFunctions.IndexOfWord(strOperand, Keywords.Delegate, 0, false, true) > -1)
                {
                    return false;
                }
                // Filter out assignments that are not operator declarations.
                if ((StringFunctions.IndexOf(strOperand, '=') > -1)
                          && (StringFunctions.IndexOf(strOperand, Keywords.Operator) == -1))
                {
                    // An '=' before the parenthesis means a field initializer such as 'int x =
                    // Compute(1)', which is rejected. The exception is an operand holding
                    // 'operator', as in 'public static bool operator ==(A a, A b)', whose '=='
                    // would otherwise reject it. The operator test is a plain substring search.
                    return false;
                }
                return true;
            }

            // Without a parenthesis, any line with an inner space counts, which covers property
            // and field headers such as 'public int Count'. A single word such as 'get' or '{'
            // does not.
            if (StringFunctions.IndexOf(strLine.Trim(), ' ') == -1)
            {
                return false;
            }
            return true;
        }

        internal static bool IsIndexerDeclaration(string strLine)
        {
            // True for indexer headers such as 'public int this[int i]', found by searching for
            // the combined text 'this['.
            bool result = CodeStringFunctions.IndexOfWord(strLine, Keywords.This + "[", 0, false, true) > -1;
            return result;
        }

        internal static bool IsNonVoidDeclaration(string strLine)
        {
            // Also true for constructors and properties, since only the void word is looked for.
            return CodeStringFunctions.IndexOfWord(strLine, Keywords.Void, 0, false, true) == -1;
        }

        private static bool IsAbbreviatedPropertyDeclaration(string strCode)
        {
            // Abstract lines are never short properties here, so 'public abstract int X { get; }'
            // is left to IsAbstractMethodDeclaration. Whitespace is removed so that '{ get; set;
            // }' becomes '{get;set;}'. 'public int X { get; private set; } = 5;' compacts to text
            // containing 'set;}=', which is the initializer form.
            if ((CodeStringFunctions.IndexOfWord(strCode, Keywords.Abstract, 0, false, true) == -1) &&
                (StringFunctions.IndexOf(strCode, ';') > -1))
            {
                String strLine = StringFunctions.RemoveWhiteSpace(strCode);
                if (StringFunctions.EndsWith(strLine, Keywords.Get + ";}") ||
                    StringFunctions.EndsWith(strLine, Keywords.Set + ";}"))
                {
                    return true;
                }
                // Auto implemented property with an initial value
                if ((StringFunctions.IndexOf(strLine, Keywords.Get + ";}=") > -1) ||
                    (StringFunctions.IndexOf(strLine, Keywords.Set + ";}=") > -1))
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool IsOperatorDeclaration(string strLine)
        {
            return CodeStringFunctions.IndexOfWord(strLine, Keywords.Operator, 0, false, true) > -1;
        }


        //**********************************************************************
        // Method:  GetAccessKeyword
        // Description:  Returns the access keyword (public, private, ... etc.)
        //               found in the input string.
        //
        // Parameters
        // strLine: input String
        // Returns:
        //     access keyword or empty string
        //**********************************************************************
        internal static String GetAccessKeyword(string strLine)
        {
            // Public is tested first and wins over anything else on the line. The combined
            // 'protected internal' is tried before 'protected' alone, so it is returned whole.
            // Because protected is tested before private, 'private protected' yields 'protected'.
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Public, 0, false, true) > -1)
            {
                return Keywords.Public;
            }
            else if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Protected + " " + Keywords.Internal, 0, false, true) > -1)
            {
                return Keywords.Protected + " " + Keywords.Internal;
            }
            else if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Protected, 0, false, true) > -1)
            {
                return Keywords.Protected;
            }
            else if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Internal, 0, false, true) > -1)
            {
                return Keywords.Internal;
            }
            else if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Private, 0, false, true) > -1)
            {
                return Keywords.Private;
            }

            return "";
        }

        internal static bool IsPrivateAccess(string strLine)
        {
            string strAccess = GetAccessKeyword(strLine);
            // A C# member with no access keyword is private by default, so an empty result is
            // treated as private.
            if (strAccess.Length == 0)
            {
                return true;
            }
            if (strAccess == Keywords.Private)
            {
                return true;
            }
            return false;
        }

        //*********************************************************
        //  Method: GetFirstAccesskeyWordColonIndex
        //  Description: Get the index of the colon that starts the
        //               base type list of a type declaration.
        //
        //  Parameters
        //          strLine: line of code to be evaluated.
        //  Returns
        //          index of the colon or -1.
        //**********************************************************
        internal static int GetFirstAccesskeyWordColonIndex(string strLine)
        {
            // Walks each ':' in turn and stops at the first one that starts a base type list. A
            // colon is skipped when the name in front of it has a dot, or when the word before
            // that name is 'where', so the constraint colon in 'where T : IComparable' is passed
            // over. When no colon qualifies, the loop ends with the -1 from IndexOf, and that is
            // returned.
            int nCurIndex = -1;
            while ((nCurIndex = CodeStringFunctions.IndexOf(strLine, ':', nCurIndex + 1)) > -1)
            {
                String strName = DeclarationNames.GetQualifiedDeclarationName(strLine.Substring(0, nCurIndex));
                if ((StringFunctions.IndexOf(strName, '.') == -1) &&
                        DeclarationNames.GetDeclarationName(strLine.Substring(0, nCurIndex - strName.Length - 1)) != Keywords.Where)
                {
                    break;
                }
            }

            return nCurIndex;
        }

        internal static String GetPropertyName(string strLine)
        {
            // The name is taken from the text before the first '=', so 'public int Count = 0;' is
            // read from 'public int Count'. Without an initializer, only a trailing ';' is removed
            // first.
            int nIndex = CodeStringFunctions.IndexOf(strLine, '=', 0);
            if (nIndex > -1)
            {
                return DeclarationNames.GetDeclarationName(strLine.Substring(0, nIndex));
            }

            strLine = strLine.TrimEnd(';');
            return DeclarationNames.GetDeclarationName(strLine);
        }

        internal static String GetClassName(String strLine)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Class + " ", 0, false, true) > -1)
            {
                // The name starts one character past the keyword, skipping 'class' and the single
                // space matched with it. From 'public sealed class Foo : Bar', the leading
                // identifier of 'Foo : Bar' is taken.
                int nNameIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Class + " ", 0, false, true) + Keywords.Class.Length + 1;
                return DeclarationNames.GetLeadingIdentifier(strLine.Substring(nNameIndex));
            }
            return "";
        }

        internal static String GetStructName(String strLine)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Struct + " ", 0, false, true) > -1)
            {
                int nNameIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Struct + " ", 0, false, true) + Keywords.Struct.Length + 1;
                return DeclarationNames.GetLeadingIdentifier(strLine.Substring(nNameIndex));
            }
            return "";
        }

        internal static String GetInterfaceName(String strLine)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface + " ", 0, false, true) > -1)
            {
                int nNameIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
                return DeclarationNames.GetLeadingIdentifier(strLine.Substring(nNameIndex));
            }
            return "";
        }

        internal static String GetInterfaceName(String strLine, out bool bIsGeneric)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface + " ", 0, false, true) > -1)
            {
                int nNameIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
                string strName = DeclarationNames.GetLeadingIdentifier(strLine.Substring(nNameIndex));
                // bIsGeneric depends only on whether the next non-blank character after the name
                // is '<', as in 'interface IList<T>'.
                if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nNameIndex + strName.Length) == '<')
                {
                    bIsGeneric = true;
                }
                else
                {
                    bIsGeneric = false;
                }
                return strName;
            }
            bIsGeneric = false;
            return "";
        }

        internal static String GetInterfaceName(String strLine, out bool bIsGeneric, List<string> typeParameters)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface + " ", 0, false, true) > -1)
            {
                int nNameIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
                string strName = DeclarationNames.GetLeadingIdentifier(strLine.Substring(nNameIndex));
                if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nNameIndex + strName.Length) == '<')
                {
                    bIsGeneric = true;
                    // The type parameters are appended to the caller's list, which must exist and
                    // is not cleared first. For 'interface IMap<TKey, out TValue>' the text inside
                    // the angle brackets is split on commas, and 'TKey' and 'out TValue' are
                    // added, each trimmed but keeping any variance word.
                    int nAngleIndex = StringFunctions.IndexOf(strLine, '<', nNameIndex + strName.Length);
                    string strTypeParameters = BracketMatcher.GetEnclosedText(strLine, nAngleIndex, ParenthesisCategoryEnum.Angle).Trim();
                    if (strTypeParameters.Length > 0)
                    {
                        string[] typeParameterList = CodeStringFunctions.Split(strTypeParameters, ',');
                        for (int i = 0; i < typeParameterList.Length; i++)
                        {
                            typeParameters.Add(typeParameterList[i].Trim());
                        }
                    }
                }
                else
                {
                    bIsGeneric = false;
                }
                return strName;
            }
            bIsGeneric = false;
            return "";
        }

        internal static String GetEnumName(String strLine)
        {
            // A ':' marks an underlying type. For 'enum Color : byte' the name comes from 'enum
            // Color' and the underlying type is ignored.
            int nColonIndex = CodeStringFunctions.IndexOf(strLine, ':', 0);
            if (nColonIndex > -1)
            {
                return DeclarationNames.GetDeclarationName(strLine.Substring(0, nColonIndex));
            }
            return DeclarationNames.GetDeclarationName(strLine);
        }

        internal static String GetMethodName(String strLine)
        {
            // The last ')' and its matching '(' are used, so the name is the one in front of the
            // last parenthesized list on the line. For 'public T Get<T>(int i)' the character
            // before '(' is '>', so the method's type parameter list '<T>' is stepped over and the
            // name is taken from 'public T Get'. A qualified name such as 'IFoo.Bar' is kept
            // whole.
            int nCloseIndex = StringFunctions.LastIndexOf(strLine, ')');
            if (nCloseIndex == -1)
            {
                return "";
            }
            int nOpenIndex = BracketMatcher.FindOpening(strLine, nCloseIndex, ParenthesisCategoryEnum.Round);
            if (CodeStringFunctions.PreviousNonWhiteSpaceChar(strLine, nOpenIndex - 1) == '>')
            {
                int nAngleCloseIndex = StringFunctions.LastIndexOf(strLine, '>', nOpenIndex - 1);
                int nAngleOpenIndex = BracketMatcher.FindOpening(strLine, nAngleCloseIndex, ParenthesisCategoryEnum.Angle);
                return DeclarationNames.GetQualifiedDeclarationName(strLine.Substring(0, nAngleOpenIndex));
            }
            return DeclarationNames.GetQualifiedDeclarationName(strLine.Substring(0, nOpenIndex));
        }

        internal static String GetMethodTypeParameters(String strLine)
        {
            int nCloseIndex = StringFunctions.LastIndexOf(strLine, ')');
            if (nCloseIndex == -1)
            {
                return "";
            }
            int nOpenIndex = BracketMatcher.FindOpening(strLine, nCloseIndex, ParenthesisCategoryEnum.Round);
            if (CodeStringFunctions.PreviousNonWhiteSpaceChar(strLine, nOpenIndex - 1) == '>')
            {
                int nAngleCloseIndex = StringFunctions.LastIndexOf(strLine, '>', nOpenIndex - 1);
                int nAngleOpenIndex = BracketMatcher.FindOpening(strLine, nAngleCloseIndex, ParenthesisCategoryEnum.Angle);
                // Returns the angle brackets together with their contents, for example '<T, U>'
                // for 'void Map<T, U>(T t)'. A non-generic method gives an empty string.
                string strTypeParameters = strLine.Substring(nAngleOpenIndex, 1 + nAngleCloseIndex - nAngleOpenIndex);
                return strTypeParameters;
            }
            return "";
        }

        internal static bool ContainsAccessModifier(string strLine)
        {
            // Unlike GetAccessKeyword, this only reports whether any of the four keywords is
            // present, with no order of preference.
            return CodeStringFunctions.IndexOfWord(strLine, Keywords.Public, 0, false, true) > -1 ||
                   CodeStringFunctions.IndexOfWord(strLine, Keywords.Protected, 0, false, true) > -1 ||
                   CodeStringFunctions.IndexOfWord(strLine, Keywords.Internal, 0, false, true) > -1 ||
                   CodeStringFunctions.IndexOfWord(strLine, Keywords.Private, 0, false, true) > -1;
        }

        internal static bool IsPrecededByControlBlock(List<string> lines, int nLineIndex, out string strIndentation)
        {
            strIndentation = "";
            if (nLineIndex > 0)
            {
                // The line tested is the previous code line that GetPreviousCodeLineIndex finds,
                // searching from one line above. Its indentation is returned through
                // strIndentation, which stays empty whenever the result is false.
                int nPreviousIndex = CodeProcessor.GetPreviousCodeLineIndex(lines, nLineIndex - 1);
                if (nPreviousIndex > -1)
                {
                    string strPreviousLine = lines[nPreviousIndex].Trim();
                    if (strPreviousLine.Length > 1 && IsControlBlockStatement(strPreviousLine))
                    {
                        strIndentation = CodeStringFunctions.GetIndentation(lines[nPreviousIndex]);
                        return true;
                    }
                }
            }
            return false;
        }

        //*********************************************************
        //  Method: IsControlBlockStatement
        //  Description: Determines if input CSharp statement starts 
        //               a control block or an accessor block.
        //
        //  Parameters
        //          strStatement: CSharp statement line of code to be tested.
        //  Returns
        //      bool: true: A control block statement is found, 
        //            false: otherwise.
        //**********************************************************
        internal static bool IsControlBlockStatement(string strStatement)
        {
            int nIndex = StringFunctions.IndexOf(strStatement, '(');
            if (nIndex > -1)
            {
                string Operand = strStatement.Substring(0, nIndex).Trim();
                // Only the text before the first '(' is compared, and after trimming it must equal
                // one of the listed words exactly. So 'if (x)' and 'foreach (var i in a)' match
                // while 'Check(x)' does not, and 'else if' matches only with a single space
                // between the words.
                switch (Operand)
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

            string strLine = strStatement.Trim();

            // Shorter lines, such as a lone '{', are never control statements.
            if (strLine.Length < 2)
            {
                return false;
            }

            if (CodeStringFunctions.StartsWithWord(strLine, Keywords.Get, false, true))
            {
                // A line starting with get is decided here. 'get { return x; }' starts an accessor
                // block and returns true, while the auto accessor 'get;' returns false. The set
                // test below follows the same rule.
                return !CodeStringFunctions.StartsWithWord(strLine, Keywords.Get + ";", false, true);
            }
            if (CodeStringFunctions.StartsWithWord(strLine, Keywords.Set, false, true))
            {
                return !CodeStringFunctions.StartsWithWord(strLine, Keywords.Set + ";", false, true);
            }
            // do, else, try, catch, finally and the event accessors add and remove count when they
            // start the line. checked, unchecked and unsafe count only when they stand alone, so
            // 'unchecked(x + 1)' is not a block start.
            if (CodeStringFunctions.StartsWithWord(strLine, Keywords.Do, false, true) ||
                CodeStringFunctions.StartsWithWord(strLine, Keywords.Else, false, true) ||
                CodeStringFunctions.StartsWithWord(strLine, Keywords.Try, false, true) ||
                CodeStringFunctions.StartsWithWord(strLine, Keywords.Catch, false, true) ||
                CodeStringFunctions.StartsWithWord(strLine, Keywords.Finally, false, true) ||
                strLine == "checked" ||
                strLine == "unchecked" ||
                strLine == "unsafe" ||
                CodeStringFunctions.StartsWithWord(strLine, Keywords.Add, false, true) ||
                CodeStringFunctions.StartsWithWord(strLine, Keywords.Remove, false, true))
            {
                return true;
            }

            return false;
        }

        //*********************************************************
        //  Method: IsEventHandlerAddition
        //  Description: Determines if the statement adds a handler
        //               to an event with "+=".
        //**********************************************************
        internal static bool IsEventHandlerAddition(string strLine, bool bAcceptSingleArgument)
        {
            // Lines without '+=' are rejected at once, before any of the searches below.
            if (CodeStringFunctions.IndexOf(strLine, "+=", 0, false, true) == -1)
            {
                return false;
            }

            // '+=' followed by Keywords.NewOperator is tried in four spellings, with and without a
            // space and with and without an opening parenthesis, in turn. nOperatorIndex ends as
            // the position of '+=' in the first spelling that matches, or -1.
            int nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "+= " + Keywords.NewOperator, 0, false, true);
            if (nOperatorIndex == -1)
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "+=" + Keywords.NewOperator, 0, false, true);
            }
            if (nOperatorIndex == -1)
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "+= (" + Keywords.NewOperator, 0, false, true);
            }
            if (nOperatorIndex == -1)
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "+=(" + Keywords.NewOperator, 0, false, true);
            }

            if (nOperatorIndex > -1)
            {
                // nOpenIndex is the first '(' after the new word, which is the constructor's
                // argument list, as in 'button.Click += new EventHandler(OnClick);'.
                int nNewIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.NewOperator, nOperatorIndex, false, true);
                int nOpenIndex = StringFunctions.IndexOf(strLine, '(', nNewIndex);
                if (nOpenIndex > -1)
                {
                    int nCloseIndex = BracketMatcher.FindClosing(strLine, nOpenIndex, ParenthesisCategoryEnum.Round);
                    // An argument list that does not close on this line is taken as a handler
                    // without further checks.
                    if (nCloseIndex == -1)
                    {
                        return true;
                    }
                    string strArguments = BracketMatcher.GetEnclosedText(strLine, nOpenIndex, nCloseIndex).Trim();
                    if (strArguments.Length > 0)
                    {
                        // With bAcceptSingleArgument set, one argument is enough, so 'OnClick' in
                        // the example above returns true here.
                        if (bAcceptSingleArgument && CodeStringFunctions.Split(strArguments, ',').Length == 1)
                        {
                            return true;
                        }

                        // The type after new is isolated, together with any '<...>' type
                        // arguments, so that ConversionSettings.IsDelegateType can judge generic
                        // delegate types such as 'Action<int>'. Adding Keywords.New.Length steps
                        // past the keyword.
                        int nTypeStartIndex = nNewIndex + Keywords.New.Length;
                        string strTypeName = DeclarationNames.GetLeadingTypeName(strLine.Substring(nTypeStartIndex));
                        string strTypeArguments = "";
                        int nTypeIndex = StringFunctions.IndexOf(strLine, strTypeName, nTypeStartIndex);
                        int nTypeEndIndex = nTypeIndex + strTypeName.Length;
                        if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nTypeEndIndex) == '<')
                        {
                            int nAngleOpenIndex = StringFunctions.IndexOf(strLine, '<', nTypeEndIndex);
                            int nAngleCloseIndex = BracketMatcher.FindClosingAngle(strLine, nAngleOpenIndex);
                            if (nAngleCloseIndex > -1)
                            {
                                strTypeArguments = strLine.Substring(nAngleOpenIndex, 1 + nAngleCloseIndex - nAngleOpenIndex);
                            }
                        }

                        // A known delegate type, or any type name ending in 'EventHandler',
                        // accepts the line. In the example, 'EventHandler' is accepted here even
                        // without bAcceptSingleArgument.
                        if (ConversionSettings.IsDelegateType(strTypeName, CodeEditing.GetTypeArguments(strTypeArguments)) ||
                            StringFunctions.EndsWith(strTypeName, "EventHandler"))
                        {
                            return true;
                        }
                        // Failing that, two more tests can accept the line. The first is arguments
                        // that name a method DeclaredTypes knows. The second is arguments ending
                        // with the name of the target being assigned, as in 'x.Changed += new
                        // Hook(owner.Changed);', whose arguments end with 'Changed'.
                        if (DeclaredTypes.IsMethod(strArguments))
                        {
                            return true;
                        }
                        string strTarget = strLine.Substring(0, nOperatorIndex).Trim();
                        string strTargetName = DeclarationNames.GetDeclarationName(strTarget);
                        if (StringFunctions.EndsWith(strArguments, strTargetName))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                // Without new, the handler is the plain text after '+=', and at least one
                // character must follow the operator.
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "+=", 0, false, true);
                if (nOperatorIndex > -1 && nOperatorIndex + 2 < strLine.Length)
                {
                    // An '=' earlier than the one inside '+=' means the line is an ordinary
                    // assignment that merely contains '+=', for example 'a = b += c;', which is
                    // rejected.
                    if (StringFunctions.IndexOf(strLine, '=') < nOperatorIndex + 1)
                    {
                        return false;
                    }
                    string strHandler = strLine.Substring(nOperatorIndex + 2).Trim();
                    // The tests below each work on the handler text. It is accepted as a bare
                    // identifier when bAcceptSingleArgument is set, or when it begins with
                    // AnonymousMethodPrefix. Otherwise its name, once ';', spaces and ')' are
                    // trimmed, must be a method DeclaredTypes knows and not a field. 'timer.Tick
                    // += OnTick;' passes the last test when OnTick is a declared method, while
                    // 'count += 1;' fails them all.
                    if (bAcceptSingleArgument && DeclarationNames.IsIdentifier(strHandler))
                    {
                        return true;
                    }
                    if (StringFunctions.StartsWith(strHandler, AnonymousMethodPrefix))
                    {
                        return true;
                    }
                    string strHandlerName = DeclarationNames.GetLeadingTypeName(strHandler);
                    if (strHandlerName.Length > 0)
                    {
                        if (strHandlerName == strHandler.TrimEnd(';', ' ', ')') &&
                            DeclaredTypes.IsMethod(strHandlerName) && !DeclaredTypes.IsField(strHandlerName))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        //*********************************************************
        //  Method: IsEventHandlerRemoval
        //  Description: Determines if the statement removes a handler
        //               from an event with "-=".
        //**********************************************************
        internal static bool IsEventHandlerRemoval(string strLine)
        {
            // Mirrors IsEventHandlerAddition for '-=', with three differences. There is no
            // bAcceptSingleArgument option, an argument list that does not close is not accepted
            // early, and a bare identifier after '-=' counts only when it is a declared method
            // that is not a field.
            if (CodeStringFunctions.IndexOf(strLine, "-=", 0, false, true) == -1)
            {
                return false;
            }

            int nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "-= " + Keywords.NewOperator, 0, false, true);
            if (nOperatorIndex == -1)
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "-=" + Keywords.NewOperator, 0, false, true);
            }
            if (nOperatorIndex == -1)
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "-= (" + Keywords.NewOperator, 0, false, true);
            }
            if (nOperatorIndex == -1)
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "-=(" + Keywords.NewOperator, 0, false, true);
            }

            if (nOperatorIndex > -1)
            {
                int nNewIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.NewOperator, nOperatorIndex, false, true);
                int nOpenIndex = StringFunctions.IndexOf(strLine, '(', nNewIndex);
                if (nOpenIndex > -1)
                {
                    string strArguments = BracketMatcher.GetEnclosedText(strLine, nOpenIndex, ParenthesisCategoryEnum.Round).Trim();
                    if (strArguments.Length > 0)
                    {
                        int nTypeStartIndex = nNewIndex + Keywords.New.Length;
                        string strTypeName = DeclarationNames.GetLeadingTypeName(strLine.Substring(nTypeStartIndex));
                        string strTypeArguments = "";
                        int nTypeIndex = StringFunctions.IndexOf(strLine, strTypeName, nTypeStartIndex);
                        int nTypeEndIndex = nTypeIndex + strTypeName.Length;
                        if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nTypeEndIndex) == '<')
                        {
                            int nAngleOpenIndex = StringFunctions.IndexOf(strLine, '<', nTypeEndIndex);
                            int nAngleCloseIndex = BracketMatcher.FindClosingAngle(strLine, nAngleOpenIndex);
                            if (nAngleCloseIndex > -1)
                            {
                                strTypeArguments = strLine.Substring(nAngleOpenIndex, 1 + nAngleCloseIndex - nAngleOpenIndex);
                            }
                        }

                        if (ConversionSettings.IsDelegateType(strTypeName, CodeEditing.GetTypeArguments(strTypeArguments)) ||
                            StringFunctions.EndsWith(strTypeName, "EventHandler"))
                        {
                            return true;
                        }
                        if (DeclaredTypes.IsMethod(strArguments))
                        {
                            return true;
                        }
                        string strTarget = strLine.Substring(0, nOperatorIndex).Trim();
                        string strTargetName = DeclarationNames.GetDeclarationName(strTarget);
                        if (StringFunctions.EndsWith(strArguments, strTargetName))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                nOperatorIndex = CodeStringFunctions.IndexOf(strLine, "-=", 0, false, true);
                if (nOperatorIndex > -1 && nOperatorIndex + 2 < strLine.Length)
                {
                    // As in the addition test, an earlier '=' marks an ordinary assignment such as
                    // 'a = b -= c;'.
                    if (StringFunctions.IndexOf(strLine, '=') < nOperatorIndex + 1)
                    {
                        return false;
                    }
                    string strHandler = strLine.Substring(nOperatorIndex + 2).Trim();
                    if (StringFunctions.StartsWith(strHandler, AnonymousMethodPrefix))
                    {
                        return true;
                    }
                    string strHandlerName = DeclarationNames.GetLeadingTypeName(strHandler);
                    if (strHandlerName.Length > 0)
                    {
                        if (strHandlerName == strHandler.TrimEnd(';', ' ', ')') &&
                            DeclaredTypes.IsMethod(strHandlerName) && !DeclaredTypes.IsField(strHandlerName))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        internal static int GetParameterListStartIndex(string strLine)
        {
            // For a short property with an initializer, the text from '=' onward is dropped, so a
            // call in the initializer is not taken for a parameter list. 'public List<int> Items {
            // get; } = Create();' is cut to 'public List<int> Items { get; }' and yields -1.
            if (IsAbbreviatedPropertyDeclaration(strLine))
            {
                int nAssignmentIndex = StringFunctions.IndexOf(strLine, '=');
                if (nAssignmentIndex > -1)
                {
                    strLine = strLine.Substring(0, nAssignmentIndex).TrimEnd();
                }
            }

            int nIndex = -1;
            // The first '(' outside any curly braces wins, so parentheses inside an accessor body
            // on the same line are passed over.
            while ((nIndex = CodeStringFunctions.IndexOf(strLine, '(', nIndex + 1)) > -1)
            {
                // For Visual Basic sources, a type argument list '(Of T)' is stepped over as a
                // whole. In 'Sub Map(Of T)(x As T)' the search resumes after its ')' and stops at
                // '(x As T)'. An '(Of' list that does not close ends the search with -1.
                if (ConversionSettings.SourceLanguage == SourceLanguageEnum.VisualBasic &&
                    CodeStringFunctions.IndexOf(strLine, "(Of ", nIndex, false, true) == nIndex)
                {
                    int nCloseIndex = BracketMatcher.FindClosing(strLine, nIndex, ParenthesisCategoryEnum.Round);
                    nIndex = nCloseIndex;
                    if (nIndex == -1)
                    {
                        break;
                    }
                }
                else if (!BracketMatcher.IsEnclosed(strLine, nIndex, ParenthesisCategoryEnum.Curly))
                {
                    break;
                }
            }
            return nIndex;
        }

        internal static string GetParameterList(string strLine)
        {
            // The result is empty when there is no parameter list or its ')' is missing. The text
            // between the parentheses is trimmed, so '( int a, int b )' gives 'int a, int b'.
            int nOpenIndex = GetParameterListStartIndex(strLine);
            if (nOpenIndex > -1)
            {
                int nCloseIndex = BracketMatcher.FindClosing(strLine, nOpenIndex, ParenthesisCategoryEnum.Round);
                if (nCloseIndex > -1)
                {
                    return BracketMatcher.GetEnclosedText(strLine, nOpenIndex, nCloseIndex).Trim();
                }
            }
            return "";
        }

        internal static void GetIndexerParameters(string strLine, bool bIsIndexer, out int nParameterCount, out int nRequiredParameterCount)
        {
            nParameterCount = 0;
            nRequiredParameterCount = 0;
            string strParameterLine = "";

            if (bIsIndexer) // Indexer Type
            {
                // Indexers are found through the literal text 'this['. nStartIndex lands on the
                // '[' right after 'this', and the bracketed text is read from there.
                int nIndex = StringFunctions.IndexOf(strLine, "this[");
                if (nIndex > -1)
                {
                    int nStartIndex = nIndex + "this".Length;
                    if (nStartIndex > -1)
                    {
                        strParameterLine = BracketMatcher.GetEnclosedText(strLine, nStartIndex, ParenthesisCategoryEnum.Square).Trim();
                    }
                }
            }
            else
            {
                // For other members the first '(' on the line is used, unlike GetParameterList,
                // which skips parentheses inside braces.
                int nIndex = StringFunctions.IndexOf(strLine, '(');
                if (nIndex > -1)
                {
                    strParameterLine = BracketMatcher.GetEnclosedText(strLine, nIndex, ParenthesisCategoryEnum.Round).Trim();
                }
            }

            if (strParameterLine.Length > 0)
            {
                // An '__arglist' list counts as one required parameter.
                if (strParameterLine == "__arglist")
                {
                    nParameterCount = 1;
                    nRequiredParameterCount = 1;
                    return;
                }

                // Counts are set for every non-empty list. An empty list leaves both counts at
                // zero.
                if (strParameterLine.Length > 0)
                {
                    string[] ParamList = CodeStringFunctions.Split(strParameterLine, ',');
                    nParameterCount = ParamList.Length;
                    for (int i = 0; i < ParamList.Length; i++)
                    {
                        if (StringFunctions.StartsWith(ParamList[i].TrimStart(), '['))
                        {
                            // Attributes are removed before looking for '=' because named
                            // attribute arguments contain '=' too. Without this, the second
                            // parameter of 'int this[int i, [Opt(Level = 1)] int j]' would count
                            // as optional. For 'int this[int i, int j = 0]' the counts come out as
                            // 2 and 1.
                            CSCodeProcessor.RemoveAttributes(ref ParamList[i]);
                        }
                        if (StringFunctions.IndexOf(ParamList[i], '=') == -1)
                        {
                            nRequiredParameterCount++;
                        }
                    }
                }
            }
        }

        internal static void GetStartEndIndex(List<String> lines, int nLineIndex, out bool bHasGet, out bool bHasSet, out int nGetIndex, out int nSetIndex)
        {
            // Both searches start on the line after the declaration and run independently, so
            // either flag can be set without the other. nGetIndex and nSetIndex receive whatever
            // line index FindKeywordInLines reports.
            if (CSCodeProcessor.FindKeywordInLines(lines, Keywords.Get, nLineIndex + 1, false, false, out nGetIndex, "", false) == true)
            {
                bHasGet = true;
            }
            else
            {
                bHasGet = false;
            }

            if (CSCodeProcessor.FindKeywordInLines(lines, Keywords.Set, nLineIndex + 1, false, false, out nSetIndex, "", false) == true)
            {
                bHasSet = true;
            }
            else
            {
                bHasSet = false;
            }
        }

        internal static bool StartsWithControlKeyword(string strLine)
        {
            // These are whole word tests, so an identifier such as "Done" or "format" does not
            // match.
            if (CodeStringFunctions.StartsWithWord(strLine.TrimStart(), Keywords.If, false, true))
            {
                return true;
            }
            if (CodeStringFunctions.StartsWithWord(strLine.TrimStart(), Keywords.Else, false, true))
            {
                return true;
            }
            if (CodeStringFunctions.StartsWithWord(strLine.TrimStart(), Keywords.While, false, true))
            {
                return true;
            }
            if (CodeStringFunctions.StartsWithWord(strLine.TrimStart(), Keywords.Do, false, true))
            {
                return true;
            }
            if (CodeStringFunctions.StartsWithWord(strLine.TrimStart(), Keywords.For, false, true))
            {
                return true;
            }
            // A line starting with any other keyword, such as foreach, switch or try, returns
            // false. 'else if' is covered by the else test.
            return false;
        }

        internal static bool IsLambdaOrAnonymousMethod(string strLine)
        {
            // Any '=>' counts, so expression-bodied members such as 'int Count => items.Length;'
            // match as well as lambdas.
            if (CodeStringFunctions.IndexOf(strLine, "=>", 0, false, true) > -1)
            {
                return true;
            }
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Delegate, 0, false, true) > -1)
            {
                int nDelegateIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Delegate, 0, false, true);
                // After the delegate word, '(' or '{' marks an anonymous method, as in 'delegate
                // (int x) { }' or 'delegate { }', and a '\0' result is accepted too. A delegate
                // type declaration such as 'delegate void Handler();' has 'v' next and is
                // rejected.
                char chNext = CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nDelegateIndex + Keywords.Delegate.Length);
                if (chNext == '(' || chNext == '{' || chNext == '\0')
                {
                    return true;
                }
            }
            return false;
        }

        //*********************************************************
        //  Method: GetReturnType
        //  Description: Returns the return type of a member
        //               declaration, or an empty string for void
        //               members, constructors and destructors.
        //**********************************************************
        internal static string GetReturnType(string strLine)
        {
            if (CodeStringFunctions.IndexOfWord(strLine, Keywords.Void, 0, false, true) > -1)
            {
                return "";
            }

            bool bSearching = true;
            string strNewKeyword = Keywords.New;
            // Only these ten modifiers are skipped. Any other leading word, such as async,
            // readonly or extern, is read as the start of the type.
            string[] modifiers = new string[]
            {
                Keywords.Public,
                Keywords.Private,
                Keywords.Internal,
                Keywords.Protected,
                Keywords.Static,
                Keywords.Virtual,
                Keywords.Override,
                Keywords.Abstract,
                Keywords.Sealed,
                strNewKeyword
            };

            // Skip over the modifiers
            int nIndex = CodeStringFunctions.GetIndentation(strLine).Length;
            // Each pass tries every modifier in array order and steps past a match plus one
            // following character, which is assumed to be a single space. Passes repeat until none
            // matches, so the modifiers may appear in any order. The matching is a prefix test on
            // the remaining text.
            while (bSearching)
            {
                bool bFound = false;
                for (int i = 0; i < modifiers.Length; i++)
                {
                    if (StringFunctions.StartsWith(strLine.Substring(nIndex), modifiers[i]))
                    {
                        nIndex += modifiers[i].Length + 1;
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    bSearching = false;
                }
            }

            // A '~' after the modifiers marks a destructor, which has no return type.
            if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nIndex) == '~')
            {
                return "";
            }

            // For 'public static List<int> Load()', the modifiers leave nIndex at 14 and the
            // leading type name 'List' ends at 18. Its type arguments '<int>' close at 22, so
            // nIndex becomes 23, and the result is the substring from 14 of length 9, 'List<int>'.
            string strTypeName = DeclarationNames.GetLeadingTypeName(strLine.Substring(nIndex));
            int nTypeIndex = StringFunctions.IndexOf(strLine, strTypeName, nIndex);
            nIndex = nTypeIndex + strTypeName.Length;

            if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nIndex) == '<')
            {
                int nAngleOpenIndex = StringFunctions.IndexOf(strLine, '<', nTypeIndex);
                int nAngleCloseIndex = BracketMatcher.FindClosingAngle(strLine, nAngleOpenIndex);
                if (nAngleCloseIndex > -1)
                {
                    nIndex = nAngleCloseIndex + 1;
                }
                else
                {
                    // When the angle brackets do not close, the bare type name is returned.
                    return strLine.Substring(nTypeIndex, nIndex - nTypeIndex).Trim();
                }
            }

            // Visual Basic '(Of T)' type arguments are stepped over like C# angle brackets. In C#,
            // a '(' right after the first name instead means a constructor such as 'public Foo(int
            // x)', which returns empty.
            if (ConversionSettings.SourceLanguage == SourceLanguageEnum.VisualBasic &&
                StringFunctions.StartsWith(strLine.Substring(nIndex).TrimStart(), "(Of "))
            {
                int nOfIndex = StringFunctions.IndexOf(strLine, "(Of ", nIndex);
                int nCloseIndex = BracketMatcher.FindClosing(strLine, nOfIndex, ParenthesisCategoryEnum.Round);
                if (nCloseIndex > -1)
                {
                    nIndex = nCloseIndex + 1;
                }
                else
                {
                    return strLine.Substring(nTypeIndex, nIndex - nTypeIndex).Trim();
                }
            }
            else if (CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nIndex) == '(')
            {
                // Constructor
                return "";
            }

            // An array rank directly after the type is included, so 'int[] GetAll()' gives
            // 'int[]'. A '[' that does not close leaves the type returned without it.
            if (StringFunctions.StartsWith(strLine.Substring(nIndex).TrimStart(), '['))
            {
                int nSquareOpenIndex = StringFunctions.IndexOf(strLine, '[', nIndex);
                int nSquareCloseIndex = BracketMatcher.FindMatching(strLine, nSquareOpenIndex, ParenthesisCategoryEnum.Square);
                if (nSquareCloseIndex > -1)
                {
                    nIndex = nSquareCloseIndex + 1;
                }
                else
                {
                    return strLine.Substring(nTypeIndex, nIndex - nTypeIndex).Trim();
                }
            }

            string strReturnType = strLine.Substring(nTypeIndex, nIndex - nTypeIndex).Trim();
            return strReturnType;
        }

        internal static void GetNonAutoAccessors(string strLine, out bool bSetIsNotAuto, out bool bGetIsNotAuto)
        {
            bSetIsNotAuto = false;
            bGetIsNotAuto = false;
            // Whitespace is removed so that 'get ;' and 'get;' compare alike. At most one flag
            // ends up true. For '{ get; set { v = value; } }' the compact text has 'get;' but no
            // 'set;', so only bSetIsNotAuto is set. A get with a body returns before set is
            // examined.
            string strCompactLine = StringFunctions.RemoveWhiteSpace(strLine);
            if (!strCompactLine.Contains(Keywords.Get + ";"))
            {
                bGetIsNotAuto = true;
                return;
            }
            if (!strCompactLine.Contains(Keywords.Set + ";"))
            {
                bSetIsNotAuto = true;
            }
        }

        internal static string GetNamespaceName(string strLine)
        {
            // Assumes the trimmed line starts with the keyword: 'namespace Foo.Bar' gives
            // 'Foo.Bar'.
            return strLine.Trim().Substring(Keywords.Namespace.Length).Trim();
        }

        internal static string GetMemberName(string strLine, bool bIsDeclaration)
        {
            bool bIsExplicitImplementation;
            return GetMemberName(strLine, out bIsExplicitImplementation, bIsDeclaration);
        }

        internal static string GetMemberName(string strLine, out bool bIsExplicitImplementation, bool bIsDeclaration)
        {
            CodeEditing.RemoveComments(ref strLine);
            int nParenIndex = StringFunctions.IndexOf(strLine, '(');
            int nCurlyIndex = StringFunctions.IndexOf(strLine, '{');
            // A '(' before any '{' marks a method or constructor. The member is an explicit
            // interface implementation when its plain name differs from its qualified name, as in
            // 'void IDisposable.Dispose()', where 'Dispose' and 'IDisposable.Dispose' differ.
            if (nParenIndex > -1)
            {
                if (nCurlyIndex == -1 || nParenIndex < nCurlyIndex)
                {
                    string strName = DeclarationNames.GetDeclarationName(strLine.Substring(0, nParenIndex));
                    string strFullName = DeclarationNames.GetQualifiedDeclarationName(strLine.Substring(0, nParenIndex));
                    bIsExplicitImplementation = strName != strFullName;
                    return strName;
                }
            }

            // A line ending in '}' holds its body or accessors inline. The '{' matching the final
            // '}' splits the header from the body, and a header ending in ']' is an indexer,
            // reported as 'this'.
            if (StringFunctions.EndsWith(strLine, '}'))
            {
                int nOpenIndex = BracketMatcher.FindOpening(strLine, strLine.Length - 1, ParenthesisCategoryEnum.Curly);
                bIsExplicitImplementation = false;
                if (StringFunctions.EndsWith(strLine.Substring(0, nOpenIndex).TrimEnd(), ']'))
                {
                    return Keywords.This;
                }
                return DeclarationNames.GetDeclarationName(strLine.Substring(0, nOpenIndex));
            }

            // Lines ending in '}' were handled above, so this branch is reached by short
            // properties with an initializer after the braces, such as 'public int X { get; set; }
            // = 1;'. The name comes from the text before '{'.
            if (IsAbbreviatedPropertyDeclaration(strLine))
            {
                bIsExplicitImplementation = false;
                int nCurlyStartIndex = StringFunctions.IndexOf(strLine, '{');
                int nCurlyEndIndex = BracketMatcher.FindClosing(strLine, nCurlyStartIndex, ParenthesisCategoryEnum.Curly);
                if (nCurlyEndIndex > -1)
                {
                    strLine = strLine.Substring(0, nCurlyStartIndex).TrimEnd(' ');
                }
                return DeclarationNames.GetDeclarationName(strLine);
            }

            // An indexer header without a body, such as 'int IList.this[int i]', ends with ']'. It
            // is explicit when '.this[' appears.
            if (StringFunctions.EndsWith(strLine, ']'))
            {
                bIsExplicitImplementation = CodeStringFunctions.IndexOf(strLine, ".this[", 0, true, true) > -1;
                return Keywords.This;
            }

            // Anything else is a field, event or property header without braces, and the explicit
            // test again compares the plain and qualified names.
            string strMemberName = DeclarationNames.GetDeclarationName(strLine);
            string strMemberFullName = DeclarationNames.GetQualifiedDeclarationName(strLine);
            bIsExplicitImplementation = strMemberName != strMemberFullName;
            return strMemberName;
        }

        internal static CodeBlock GetInnermostLoopBlock(Stack<CodeBlock> blocks)
        {
            if (blocks != null && blocks.Count > 0)
            {
                // Stack<T>.ToArray returns items in pop order, so index 0 is the top of the stack
                // and the scan runs from the innermost block outward. A null or empty stack gives
                // null.
                CodeBlock[] blockArray = blocks.ToArray();
                for (int i = 0; i < blockArray.Length; i++)
                {
                    switch (blockArray[i].BlockType)
                    {
                        case CodeBlockTypeEnum.DoWhileBlock:
                        case CodeBlockTypeEnum.WhileBlock:
                        case CodeBlockTypeEnum.ForBlock:
                        case CodeBlockTypeEnum.ForEachBlock:
                            return blockArray[i];
                    }
                }
            }
            return null;
        }

        internal static CodeBlock GetInnermostBreakableBlock(Stack<CodeBlock> blocks)
        {
            if (blocks != null && blocks.Count > 0)
            {
                // Same innermost-first scan as GetInnermostLoopBlock, but a switch block also
                // counts. This matches C#, where break leaves a switch or a loop while continue
                // applies only to loops.
                CodeBlock[] blockArray = blocks.ToArray();
                for (int i = 0; i < blockArray.Length; i++)
                {
                    switch (blockArray[i].BlockType)
                    {
                        case CodeBlockTypeEnum.SwitchBlock:
                        case CodeBlockTypeEnum.DoWhileBlock:
                        case CodeBlockTypeEnum.WhileBlock:
                        case CodeBlockTypeEnum.ForBlock:
                        case CodeBlockTypeEnum.ForEachBlock:
                            return blockArray[i];
                    }
                }
            }
            return null;
        }

        #endregion Regular Expression Search Methods
        #region Code Manipultion Methods
        //*********************************************************
        //  Method: ManipulateClassStatement
        //  Description: Split a type header into type name, type 
        //               parameters, base type list and constraints.
        //
        //  Parameters
        //          strHeader: line of CSharp code to be split.
        //          strTypeName: type name.
        //          strTypeParameters: generic type parameters.
        //          strBaseList: base type list.
        //          strConstraints: generic constraint clauses.
        //**********************************************************
        internal static void ManipulateClassStatement(String strHeader,
                                        out String strTypeName, out String strTypeParameters, out String strBaseList, out String strConstraints)
        {
            // The outputs default to the whole header as the name with empty parts, so a header
            // with neither a base list nor '<' comes back unchanged as strTypeName.
            strTypeName = strHeader;
            strTypeParameters = "";
            strBaseList = "";
            strConstraints = "";
            int nClassColonIndex = GetFirstAccesskeyWordColonIndex(strHeader);
            if (nClassColonIndex > -1)
            {
                // Constraint clauses are searched for only after the base list colon. For 'Foo<T>
                // : Base<T>, IBar where T : new()' the base list is 'Base<T>, IBar' and the
                // constraints are 'where T : new()'.
                int idx = CodeStringFunctions.IndexOfWord(strHeader, Keywords.Where, nClassColonIndex, false, true);
                if (idx > -1)
                {
                    strBaseList = strHeader.Substring(nClassColonIndex + 1, idx - nClassColonIndex - 1).Trim();
                    strConstraints = strHeader.Substring(idx).Trim();
                }
                else
                {
                    strBaseList = strHeader.Substring(nClassColonIndex + 1).Trim();
                }

                // A '>' just before the colon means the type has its own parameter list, here
                // '<T>'. The text before that list becomes strTypeName, 'Foo' in the example.
                // strTypeName keeps whatever precedes the name in the header, such as modifiers.
                if (CodeStringFunctions.PreviousNonWhiteSpaceChar(strHeader, nClassColonIndex - 1) == '>')
                {
                    int EndTemplateIndex = StringFunctions.LastIndexOf(strHeader, '>', nClassColonIndex);

                    int nStartTemplateIndex = BracketMatcher.FindOpening(strHeader, EndTemplateIndex, ParenthesisCategoryEnum.Angle);
                    if (nStartTemplateIndex > -1)
                    {
                        strTypeParameters = strHeader.Substring(nStartTemplateIndex, 1 + EndTemplateIndex - nStartTemplateIndex);
                        strTypeName = strHeader.Substring(0, nStartTemplateIndex).TrimEnd();
                    }
                }
                else
                {
                    strTypeName = strHeader.Substring(0, nClassColonIndex).TrimEnd();
                }
            }
            else
            {
                // A header with no base list colon, such as 'Foo<T> where T : class', is still
                // split. GetFirstAccesskeyWordColonIndex skipped the constraint colon, the first
                // '<...>' gives '<T>', and whatever follows the '>' becomes the constraints. If
                // the '>' is missing, strTypeName stays the whole header.
                int nConstraintIndex = StringFunctions.IndexOf(strHeader, '<');

                if (nConstraintIndex > -1)
                {
                    int nEndCollectionIndex = BracketMatcher.FindClosingAngle(strHeader, nConstraintIndex);
                    if (nEndCollectionIndex > -1)
                    {
                        strTypeParameters = strHeader.Substring(nConstraintIndex, 1 + nEndCollectionIndex - nConstraintIndex);

                        if (nEndCollectionIndex < strHeader.Length - 1)
                        {
                            strTypeName = strHeader.Substring(0, nConstraintIndex).TrimEnd();
                            strConstraints = strHeader.Substring(nEndCollectionIndex + 1).Trim();
                        }
                        else
                        {
                            strTypeName = strHeader.Substring(0, nConstraintIndex);
                        }
                    }
                }
            }
        }


        //*********************************************************
        //  Method: GetBaseTypes
        //  Description: Determines the base class and the 
        //               implemented interfaces of a type header.
        //  
        //  Parameters
        //          strHeader: type header line of CSharp code.
        //          typeKind: kind of the type being declared.
        //          strBaseClass: base class name.
        //          interfaces: implemented interfaces.
        //          strBaseClassTypeArguments: type arguments of the first base type.
        //          baseClassTemplateInfo: template information of the base class.
        //          interfaceDeclarations: interface declarations as written.
        //**********************************************************
        internal static void GetBaseTypes(String strHeader, TypeKindEnum typeKind, out String strBaseClass,
                                         out List<BaseTypeInfo> interfaces, out String strBaseClassTypeArguments, out List<string> baseClassTemplateInfo,
                                         out List<String> interfaceDeclarations)
        {
            // The lists stay null, not empty, when the header has no base list, so callers must
            // test them before use.
            strBaseClass = "";
            interfaces = null;
            strBaseClassTypeArguments = "";
            baseClassTemplateInfo = null;
            interfaceDeclarations = null;

            String strTypeName, strTypeParameters, strBaseList, strConstraints;
            ManipulateClassStatement(strHeader, out strTypeName, out strTypeParameters, out strBaseList, out strConstraints);

            if (strBaseList.Length > 0)
            {
                interfaces = new List<BaseTypeInfo>();
                interfaceDeclarations = new List<string>();
                // Each comma-separated entry becomes one interface record unless it is taken as
                // the base class.
                string[] baseTypeList = CodeStringFunctions.Split(strBaseList, ',');
                bool bBaseClassProcessed = false;
                foreach (string eachBaseType in baseTypeList)
                {
                    string strBaseType = eachBaseType.Trim();

                    // For a class, the first base type, if it is not judged an interface, becomes
                    // the base class and is left out of the interface lists. bBaseClassProcessed is
                    // set once the first entry is seen, so after that no later entry can become
                    // the base class.
                    if ((typeKind == TypeKindEnum.Class) && (bBaseClassProcessed == false))
                    {
                        bBaseClassProcessed = true;
                        string strCheckType = strBaseType;
                        // For the interface test, trailing type arguments are split off. In 'class
                        // Foo : Base<int>, IDisposable', the first entry 'Base<int>' sets
                        // strBaseClassTypeArguments to '<int>' and is checked as 'Base'.
                        if (StringFunctions.EndsWith(strCheckType, '>'))
                        {
                            int nAngleIndex = BracketMatcher.FindOpening(strCheckType, strCheckType.Length - 1, ParenthesisCategoryEnum.Angle);

                            if (nAngleIndex > -1)
                            {
                                strBaseClassTypeArguments = strCheckType.Substring(nAngleIndex);
                                strCheckType = strCheckType.Substring(0, nAngleIndex);
                            }
                        }

                        if (!IsInterface(strCheckType))
                        {
                            // When 'Base' is not judged an interface, the entry becomes the base
                            // class. strBaseClass is 'Base', its template details come from
                            // ExtractTemplateInformation, and the loop moves on, so only
                            // 'IDisposable' lands in the interface lists.
                            string strClassDeclaration = strBaseType;
                            // Look for generic type arguments
                            int nConstraintIndex = StringFunctions.IndexOf(strClassDeclaration, '<');
                            if (nConstraintIndex > -1)
                            {
                                baseClassTemplateInfo = CodeEditing.ExtractTemplateInformation(strClassDeclaration);
                                strBaseClass = strClassDeclaration.Substring(0, nConstraintIndex).TrimEnd();
                                continue;
                            }
                            strBaseClass = strClassDeclaration;
                            continue;
                        }
                        bBaseClassProcessed = true;
                    }

                    String strInterfaceName;
                    String strInterfaceTypeArguments;

                    // Each interface is recorded four ways: its unqualified name, the name as
                    // written, the name translated by TypeTranslator with its type arguments, and
                    // the type arguments themselves. The raw entry goes to interfaceDeclarations
                    // at the same position.
                    CodeEditing.SplitTypeAndTypeArguments(strBaseType, out strInterfaceName, out strInterfaceTypeArguments);
                    String strSimpleName = CodeProcessor.GetUnqualifiedName(strInterfaceName);
                    String strTranslatedName = TypeTranslator.TranslateTypeName(strInterfaceName, CodeEditing.GetTypeArguments(strInterfaceTypeArguments));
                    BaseTypeInfo baseTypeInfo = new BaseTypeInfo(strSimpleName, strInterfaceName, strTranslatedName, strInterfaceTypeArguments);

                    interfaces.Add(baseTypeInfo);
                    interfaceDeclarations.Add(strBaseType);
                }
            }
        }

        //*********************************************************
        //  Method: ParseParameter
        //  Description: Split a formal parameter into its name,
        //               type, type arguments, array rank, modifiers
        //               and default value.
        //**********************************************************
        internal static void ParseParameter(string strParameter, out string strName, out string strTypeArguments, out string strType,
                                            out string strArrayRank, out string strModifiers, out bool bIsVoidPointer,
                                            out string strDefaultValue, out bool bIsArgList)
        {
            // A default value counts only when its '=' is not inside parentheses. It keeps the '='
            // and gets a leading space, so 'int n = 5' gives ' = 5', and the rest of the parsing
            // sees only 'int n'.
            int nAssignmentIndex = StringFunctions.IndexOf(strParameter, '=');
            if (nAssignmentIndex > -1 && !BracketMatcher.IsEnclosed(strParameter, nAssignmentIndex, ParenthesisCategoryEnum.Round))
            {
                strDefaultValue = " " + strParameter.Substring(nAssignmentIndex).Trim();
                strParameter = strParameter.Substring(0, nAssignmentIndex).TrimEnd();
            }
            else
            {
                strDefaultValue = "";
            }

            strName = DeclarationNames.GetQualifiedDeclarationName(strParameter);
            // An '__arglist' parameter fills every output with fixed values and skips the type
            // parsing.
            if (strName == "__arglist")
            {
                bIsArgList = true;
                strType = "__arglist";
                strTypeArguments = "";
                strArrayRank = "";
                strModifiers = "";
                bIsVoidPointer = false;
                return;
            }

            bIsArgList = false;
            // The type part is all the text before the name, including modifiers such as ref or
            // params.
            string strTypePart = strParameter.Substring(0, strParameter.Length - strName.Length).Trim();
            bool bIsPointer;
            // A trailing '*' is removed for parsing and added back at the end, except for 'void*',
            // which is mapped instead.
            if (StringFunctions.EndsWith(strTypePart, '*'))
            {
                strTypePart = strTypePart.TrimEnd('*', ' ');
                bIsPointer = true;
            }
            else
            {
                bIsPointer = false;
            }

            // Type arguments are lifted out of the type part, so an array rank after them stays
            // attached. For 'ref List<int>[] items = null' the arguments are '<int>' and the type
            // part becomes 'ref List[]'.
            int nAngleOpenIndex = CodeStringFunctions.IndexOf(strTypePart, '<', 0);
            if (nAngleOpenIndex > -1)
            {
                int nAngleCloseIndex = BracketMatcher.FindClosingAngle(strTypePart, nAngleOpenIndex);
                strTypeArguments = strTypePart.Substring(nAngleOpenIndex, 1 + nAngleCloseIndex - nAngleOpenIndex);
                if (nAngleCloseIndex != strTypePart.Length - 1)
                {
                    strTypePart = strTypePart.Substring(0, nAngleOpenIndex) + strTypePart.Substring(nAngleCloseIndex + 1);
                }
                else
                {
                    strTypePart = strTypePart.Substring(0, nAngleOpenIndex);
                }
            }
            else
            {
                strTypeArguments = "";
            }

            // 'void*' becomes the mapped IntPtr type with bIsVoidPointer set, and the pointer flag
            // is cleared so that no '*' is appended.
            if (bIsPointer && strTypePart == Keywords.Void)
            {
                bIsPointer = false;
                strType = CodeStringFunctions.MapTypeName(Keywords.IntPtr);
                strArrayRank = "";
                bIsVoidPointer = true;
                strModifiers = "";
            }
            else
            {
                // The modifiers are taken as the leading text whose length is the difference
                // between the type part and the bare type, so the bare type must be a suffix of
                // the type part. A '[' in the bare type starts the array rank: 'List[]' gives
                // strType 'List' and strArrayRank '[]'.
                string strBareType = CSCodeProcessor.StripParameterModifiers(strTypePart);
                int nSquareIndex = StringFunctions.IndexOf(strBareType, '[');
                if (nSquareIndex > -1)
                {
                    strArrayRank = strBareType.Substring(nSquareIndex);
                    strType = strBareType.Substring(0, nSquareIndex).Trim();
                }
                else
                {
                    strArrayRank = "";
                    strType = strBareType;
                }
                bIsVoidPointer = false;
                strModifiers = strTypePart.Substring(0, strTypePart.Length - strBareType.Length).Trim();
            }

            if (bIsPointer)
            {
                strType = strType + "*";
            }
        }

        internal static MemberInfo FindMember(string strName, int nParameterCount, Dictionary<string, List<MemberInfo>> members)
        {
            // Members are grouped by unqualified name, so the lookup key drops any qualifier while
            // the comparison inside the group still uses the full name. The first member in list
            // order with the same parameter count and the exact name is returned, or null if none.
            string strKey = CodeProcessor.GetUnqualifiedName(strName);
            if (members.ContainsKey(strKey))
            {
                foreach (MemberInfo member in members[strKey])
                {
                    if (member.ParameterCount == nParameterCount && member.Name == strName)
                    {
                        return member;
                    }
                }
            }
            return null;
        }

        internal static MemberInfo FindMatchingMember(string strName, int nParameterCount, Dictionary<string, List<MemberInfo>> members)
        {
            // Like FindMember, but a name that TypeNameComparer.AreEquivalent treats as the same
            // also matches.
            string strKey = CodeProcessor.GetUnqualifiedName(strName);
            if (members.ContainsKey(strKey))
            {
                foreach (MemberInfo member in members[strKey])
                {
                    if (member.ParameterCount == nParameterCount)
                    {
                        if (member.Name == strName || TypeNameComparer.AreEquivalent(strName, member.Name))
                        {
                            return member;
                        }
                    }
                }
            }
            return null;
        }

        internal static bool ContainsMatchingMember(string strName, Dictionary<string, List<MemberInfo>> members)
        {
            // Parameter counts are ignored. Any member in the group whose name matches exactly or
            // is equivalent is enough.
            string strKey = CodeProcessor.GetUnqualifiedName(strName);
            if (members.ContainsKey(strKey))
            {
                foreach (MemberInfo member in members[strKey])
                {
                    if (member.Name == strName || TypeNameComparer.AreEquivalent(strName, member.Name))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static bool ContainsMember(string strName, Dictionary<string, List<MemberInfo>> members)
        {
            // Exact-name counterpart of ContainsMatchingMember, again ignoring parameter counts.
            string strKey = CodeProcessor.GetUnqualifiedName(strName);
            if (members.ContainsKey(strKey))
            {
                foreach (MemberInfo member in members[strKey])
                {
                    if (member.Name == strName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static bool IsAwaitExpression(string strLine, int nAwaitIndex)
        {
            // nAwaitIndex is where the caller found 'await', and the character after it decides.
            // 'await Task.Delay(1)' has 'T' next and is an await expression. 'await (new
            // Foo()).Run()' qualifies through its '(' followed by 'new '. 'await (x)', or an
            // 'await' at the very end of the line, does not.
            int nIndex = nAwaitIndex + "await".Length;
            if (nIndex < strLine.Length)
            {
                char chNext = CodeStringFunctions.NextNonWhiteSpaceChar(strLine, nIndex);
                if (chNext == '(')
                {
                    int nParenIndex = StringFunctions.IndexOf(strLine, '(', nIndex);
                    if (nParenIndex + 1 < strLine.Length && StringFunctions.StartsWith(strLine.Substring(nParenIndex + 1).TrimStart(), "new "))
                    {
                        return true;
                    }
                }
                else if (DeclarationNames.IsIdentifierCharacter(chNext))
                {
                    return true;
                }
            }
            return false;
        }

        internal static string GetForEachVariable(string strLine, int nOpenParenIndex, out int nInIndex)
        {
            // The loop variable is the text between the '(' and the 'in' keyword, so 'foreach (var
            // item in list)' gives 'var item'. nInIndex returns the position of 'in'.
            nInIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.In, nOpenParenIndex, false, true);
            int nStartIndex = nOpenParenIndex + 1;
            return strLine.Substring(nStartIndex, nInIndex - nStartIndex).Trim();
        }

        internal static bool ContainsUnsafeCode(string strLine)
        {
            // Besides giving the answer, every call that finds the keyword records
            // CSharpUnsafeCode in ConversionIssues.
            if (CodeStringFunctions.IndexOfWord(strLine, "unsafe", 0, false, true) > -1)
            {
                ConversionIssues.Add(ConversionIssueEnum.CSharpUnsafeCode);
                return true;
            }
            return false;
        }

        internal static void GetEventNameAndType(string strLine, out string strName, out string strType)
        {
            // The name comes from GetPropertyName, and the type is the text between the event
            // keyword and the last occurrence of that name. Using LastIndexOf keeps a type that
            // contains the name, as in 'event ChangedHandler Changed;', from being cut short.
            // 'public event EventHandler<Args> Changed;' gives 'EventHandler<Args>'.
            strName = GetPropertyName(strLine);
            strType = "";
            if (strName.Length > 0)
            {
                int nEventIndex = CodeStringFunctions.IndexOfWord(strLine, Keywords.Event, 0, false, true);
                if (nEventIndex > -1)
                {
                    int nNameIndex = StringFunctions.LastIndexOf(strLine, strName);
                    int nTypeStartIndex = nEventIndex + Keywords.Event.Length;
                    strType = strLine.Substring(nTypeStartIndex, nNameIndex - nTypeStartIndex).Trim();
                }
            }
        }

        internal static bool IsInterface(string strTypeName)
        {
            // Project declarations are consulted first, and a declared class ends the search with
            // false before the framework and Java tables are asked.
            if (DeclaredTypes.IsInterface(strTypeName))
            {
                return true;
            }
            if (DeclaredTypes.IsClass(strTypeName))
            {
                return false;
            }
            if (KnownTypes.Framework.IsInterface(strTypeName))
            {
                return true;
            }
            if (KnownTypes.Java.IsInterface(strTypeName))
            {
                return true;
            }
            // Interface naming convention: I followed by an upper case letter
            string strName = CodeProcessor.GetUnqualifiedName(strTypeName);
            // The naming rule also needs a third character that is not upper case. 'IList'
            // qualifies, 'IO' is too short, and 'IPAddress' fails because 'A' is upper case.
            if (strName.Length > 2 && StringFunctions.StartsWith(strName, 'I') && char.IsUpper(strName[1]) && !char.IsUpper(strName[2]))
            {
                return true;
            }
            return false;
        }
        #endregion Code Manipultion Methods
    }
}
