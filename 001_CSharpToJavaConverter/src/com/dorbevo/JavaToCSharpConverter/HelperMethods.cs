/*
 * Rewrites single lines of C# source text into Java by string editing, with most methods taking
 * the line by ref and changing it in place. Several methods also read or update shared converter
 * state. They register declared variables and look up their types in VariableRegistry, queue to-do
 * notes in JavaConversionStatistics, and insert generated lines into the caller's line list or
 * output block. Ref and out arguments and the as operator rely on ResolveRefArgument and
 * TypeParser's insert helpers to place a declaration before the current statement and a copy-back
 * after it, so the caller's block list and current line number must stay in step with those
 * insertions. KeywordReplacements lets ReplaceKeywords and RestoreKeywords swap keywords in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace com.dorbevo.JavaToCSharpConverter
{
    // The converter's state, which this version of the class calls its context.
    using ConversionContext = ConversionState;
    // The kind of control statement a line is, which this version calls its block type.
    using BlockType = ControlBlockType;

    /// <summary>
    /// Contains methods that perform C# to Java conversion.
    /// </summary>
    internal static class HelperMethods
    {
        /// <summary>
        /// ReplaceKeywords maps each key to its value and RestoreKeywords maps each value back to
        /// its key. Entries therefore need to be one-to-one for a line to survive the round trip
        /// unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> KeywordReplacements = new Dictionary<string, string>() { { "base", "super" } };

        /// <summary>
        /// Converts indexing of strings into charAt calls.
        /// </summary>
        internal static void ReplaceArrayIndexes(ref string line)
        {
            // bracketStart starts at -1 so the first search begins at index 0; each later search
            // resumes one character past the previous hit.
            int bracketStart = -1;
            int insideIndex, bracketEnd;
            // The first pass handles indexing straight into a string literal: a closing quote
            // followed by '['. For example "abc"[i] becomes "abc".charAt(i).
            while ((bracketStart = StringFunctions.IndexOf(line, "\"[", bracketStart + 1)) > -1)
            {
                // insideIndex is the position of the '[' that follows the quote.
                insideIndex = bracketStart + 1;
                // Hits whose '[' itself lies within a quoted string are skipped, because that text
                // is literal content and not an indexer.
                if (!CodeStringHelper.IsInsideQuotes(line, insideIndex))
                {
                    // bracketEnd is the matching ']', or -1 when the brackets are unbalanced; in
                    // that case the line is left as it is.
                    bracketEnd = StringHelperClass.StringBetweenFinish(line, insideIndex, StringHelperClass.StringBetweenType.Square);

                    if (bracketEnd > -1)
                    {
                        // Both bracket swaps replace one character with one character, so
                        // bracketEnd stays valid after the first swap. The insertion comes last,
                        // at the old '[' position, so it does not shift either bracket index
                        // before it is used.
                        CodeStringHelper.ReplaceAt(ref line, insideIndex, 1, "(");
                        CodeStringHelper.ReplaceAt(ref line, bracketEnd, 1, ")");
                        line = line.Insert(insideIndex, ".charAt");
                    }
                }
            }

            // The second pass covers each method name in arrayMethodsUsingSquareBracket that is
            // called with an empty argument list and then indexed. For example name()[i] becomes
            // name().charAt(i).
            int nextSearchStart, parentesisStart;
            foreach (string methodCall in AllArrayNames.arrayMethodsUsingSquareBracket)
            {
                nextSearchStart = -1;
                // Each search resumes one past the previous match. Because the rewrite only adds
                // text after the match, the next hit is always further along the line.
                while ((nextSearchStart = CodeStringHelper.IndexOfCode(line, methodCall + "(", nextSearchStart + 1, false, true, false)) > -1)
                {
                    // Only positions that IdentifierHelper.LocationUsageValid accepts are
                    // rewritten; other matches are stepped over.
                    if (IdentifierHelper.LocationUsageValid(line, nextSearchStart))
                    {
                        parentesisStart = line.IndexOf('(', nextSearchStart);
                        int parenthesisEnd = StringHelperClass.StringBetweenFinish(line, parentesisStart, StringHelperClass.StringBetweenType.Round);
                        // The rewrite needs four things: a balanced ')', an argument list that is
                        // blank after trimming, at least one character after ')', and '[' as the
                        // next non-space character.
                        if (parenthesisEnd > -1 && StringHelperClass.StringBetween(line, parentesisStart, parenthesisEnd).Trim().Length == 0 && parenthesisEnd + 1 < line.Length && CodeStringHelper.NextNonSpaceChar(line, parenthesisEnd + 1) == '[')
                        {
                            // Because NextNonSpaceChar reported '[', the first '[' after the ')'
                            // is that same indexer bracket.
                            int squareStart = line.IndexOf('[', parenthesisEnd + 1);
                            int squareEnd = StringHelperClass.StringBetweenFinish(line, squareStart, StringHelperClass.StringBetweenType.Square);
                            // An empty index such as name()[] is not rewritten; only a non-blank
                            // index expression becomes a charAt argument.
                            if (squareEnd > -1 && StringHelperClass.StringBetween(line, squareStart, squareEnd).Trim().Length > 0)
                            {
                                CodeStringHelper.ReplaceAt(ref line, squareStart, 1, "(");
                                CodeStringHelper.ReplaceAt(ref line, squareEnd, 1, ")");
                                line = line.Insert(squareStart, ".charAt");
                            }
                        }
                    }
                }
            }

            // The third pass is the mirror of the second for names in
            // arrayMethodsUsingRoundBracket. It requires a non-empty argument list, as in
            // name(arg)[i], which becomes name(arg).charAt(i).
            foreach (string methodCall in AllArrayNames.arrayMethodsUsingRoundBracket)
            {
                nextSearchStart = -1;
                while ((nextSearchStart = CodeStringHelper.IndexOfCode(line, methodCall + "(", nextSearchStart + 1, false, true, false)) > -1)
                {
                    if (IdentifierHelper.LocationUsageValid(line, nextSearchStart))
                    {
                        parentesisStart = line.IndexOf('(', nextSearchStart);
                        int parenthesisEnd = StringHelperClass.StringBetweenFinish(line, parentesisStart, StringHelperClass.StringBetweenType.Round);
                        if (parenthesisEnd > -1 && StringHelperClass.StringBetween(line, parentesisStart, parenthesisEnd).Trim().Length > 0 && parenthesisEnd + 1 < line.Length && CodeStringHelper.NextNonSpaceChar(line, parenthesisEnd + 1) == '[')
                        {
                            int squareStart = line.IndexOf('[', parenthesisEnd + 1);
                            int squareEnd = StringHelperClass.StringBetweenFinish(line, squareStart, StringHelperClass.StringBetweenType.Square);
                            if (squareEnd > -1 && StringHelperClass.StringBetween(line, squareStart, squareEnd).Trim().Length > 0)
                            {
                                CodeStringHelper.ReplaceAt(ref line, squareStart, 1, "(");
                                CodeStringHelper.ReplaceAt(ref line, squareEnd, 1, ")");
                                line = line.Insert(squareStart, ".charAt");
                            }
                        }
                    }
                }
            }

            // The fourth pass covers each name in standardArrays followed directly by '[', as in
            // name[i], which becomes name.charAt(i). Here the variables named for parentheses hold
            // the square-bracket positions.
            foreach (string methodCall in AllArrayNames.standardArrays)
            {
                nextSearchStart = -1;
                while ((nextSearchStart = CodeStringHelper.IndexOfCode(line, methodCall + "[", nextSearchStart + 1, false, true, false)) > -1)
                {
                    if (IdentifierHelper.LocationUsageValid(line, nextSearchStart))
                    {
                        parentesisStart = line.IndexOf('[', nextSearchStart);
                        int parenthesisEnd = StringHelperClass.StringBetweenFinish(line, parentesisStart, StringHelperClass.StringBetweenType.Square);
                        if (parenthesisEnd > -1 && StringHelperClass.StringBetween(line, parentesisStart, parenthesisEnd).Trim().Length > 0)
                        {
                            CodeStringHelper.ReplaceAt(ref line, parentesisStart, 1, "(");
                            CodeStringHelper.ReplaceAt(ref line, parenthesisEnd, 1, ")");
                            line = line.Insert(parentesisStart, ".charAt");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts out or ref arguments of method calls into RefObject dummy variables.
        /// </summary>
        internal static void ConvertOutOrRefMethodCallArgs(ref string line, ConversionContext context, StringBuilder lastBlock, List<string> blocksList, ref int currentLineNum, Dictionary<string, int> indexesOfDummyVariables)
        {
            // The out keyword is processed in a full pass over the line before ref. Each pass
            // searches the line as the previous pass left it.
            string[] refOrOut = new string[] { "out", "ref" };
            for (int i = 0; i < refOrOut.Length; i++)
            {
                // This flag is per keyword and reset for each pass, so at most one to-do is queued
                // per keyword after its scan.
                bool unresolvedKeywordFound = false;
                int keywordIndex = -1;
                while ((keywordIndex = CodeStringHelper.FindWholeWord(line, refOrOut[i], keywordIndex + 1, false, true, false)) > -1)
                {
                    // Only occurrences inside round brackets are argument candidates; a keyword
                    // elsewhere on the line is ignored.
                    if (StringHelperClass.IsInsideBrackets(line, keywordIndex, StringHelperClass.StringBetweenType.Round))
                    {
                        char prevChar = CodeStringHelper.PreviousNonSpaceChar(line, keywordIndex - 1);
                        // The keyword must start an argument, directly after '(' or ',' with only
                        // spaces between.
                        if (prevChar == '(' || prevChar == ',')
                        {
                            int openParenthesis = StringHelperClass.FindEnclosingStart(line, keywordIndex, StringHelperClass.StringBetweenType.Round);
                            if (openParenthesis > -1)
                            {
                                int closeParentesis = StringHelperClass.StringBetweenFinish(line, openParenthesis, StringHelperClass.StringBetweenType.Round);
                                if (closeParentesis > -1)
                                {
                                    // If ')' is followed by "=>", the bracketed list is a lambda's
                                    // parameter list and not a call. A to-do is queued and the
                                    // list is left unconverted.
                                    if (closeParentesis + 1 < line.Length && StringFunctions.StartsWith(line.Substring(closeParentesis + 1).TrimStart(new char[0]), "=>"))
                                    {
                                        JavaConversionStatistics.AddToDoItem(ToDoItemKind.ToDo, "The following lambda contained an unresolved '" + refOrOut[i] + "' keyword - these are not converted by " + App.ProductName + ":");
                                    }
                                    else
                                    {
                                        // The full argument text is split only on top-level
                                        // commas, so commas inside nested calls or generic type
                                        // arguments stay within one argument.
                                        string methodArguments = StringHelperClass.StringBetween(line, openParenthesis, closeParentesis).Trim();
                                        if (methodArguments.Length > 0)
                                        {
                                            string[] arguments = StringFunctions.SplitOutsideGroupsAndAngles(methodArguments, ',');

                                            // newArguments rebuilds the whole list, joining
                                            // arguments with ", ". Untouched arguments are
                                            // therefore re-spaced as well.
                                            string newArguments = "";

                                            for (int a = 0; a < arguments.Length; a++)
                                            {
                                                if (a > 0)
                                                    newArguments += ", ";

                                                string arg = arguments[a].Trim();
                                                if (StringFunctions.StartsWith(arg, KeywordNames.Ref + " ") || StringFunctions.StartsWith(arg, KeywordNames.Out + " "))
                                                {
                                                    // Substring(4) drops the three-letter keyword and
                                                    // the space after it; it works for both ref and out
                                                    // because both are three letters long.
                                                    string innerArg = arg.Substring(4);
                                                    string varName = IdentifierHelper.GetLeadingQualifiedName(innerArg);
                                                    // An argument that already ends with the RefObject
                                                    // value field (a by-reference parameter being passed
                                                    // on) is looked up by its bare name.
                                                    if (StringFunctions.EndsWith(varName, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName))
                                                    {
                                                        varName = varName.Substring(0, varName.Length - ("." + JavaTargetHelperClasses.RefObjectArgValueFieldName).Length);
                                                    }
                                                    string varType, varTypeArguments, varArraySuffix;
                                                    VariableRegistry.LookupVariableType(varName, out varType, out varTypeArguments, out varArraySuffix);
                                                    // With no known type a RefObject<type> cannot be
                                                    // declared. The argument is copied as written,
                                                    // keyword included, and flagged for the to-do at the
                                                    // end of the pass.
                                                    if (varType.Length > 0)
                                                    {
                                                        string newArg = innerArg;
                                                        bool alreadyDeclared = false;
                                                        bool lastBlockChanged = false;
                                                        // ResolveRefArgument may insert a declaration before
                                                        // the statement and rewrite line. newArg starts as
                                                        // the argument with its keyword removed and is
                                                        // replaced by the dummy variable name when one is
                                                        // created.
                                                        ResolveRefArgument(ref newArg, arg, varType + varTypeArguments, ref line, context, lastBlock, blocksList, ref currentLineNum, indexesOfDummyVariables, ref alreadyDeclared, ref lastBlockChanged);

                                                        // When ResolveRefArgument changed the line or the
                                                        // block, the saved bracket indexes may be stale, so
                                                        // both are found again from keywordIndex. If no
                                                        // enclosing '(' remains, the method returns with the
                                                        // line as it now stands.
                                                        if (alreadyDeclared || lastBlockChanged)
                                                        {
                                                            openParenthesis = StringHelperClass.FindEnclosingStart(line, keywordIndex, StringHelperClass.StringBetweenType.Round);
                                                            if (openParenthesis == -1)
                                                                return;
                                                            closeParentesis = StringHelperClass.StringBetweenFinish(line, openParenthesis, StringHelperClass.StringBetweenType.Round);
                                                        }

                                                        newArguments += newArg;
                                                    }
                                                    else
                                                    {
                                                        newArguments += arg;
                                                        unresolvedKeywordFound = true;
                                                    }
                                                }
                                                else
                                                {
                                                    newArguments += arg;
                                                }
                                            }
                                            // ReplaceAt swaps everything strictly between the
                                            // brackets. For example, with "f(ref x, 2)"
                                            // openParenthesis is 1 and closeParentesis is 10, so
                                            // the 8 characters "ref x, 2" are replaced.
                                            CodeStringHelper.ReplaceAt(ref line, openParenthesis + 1, closeParentesis - openParenthesis - 1, newArguments);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // One to-do per keyword covers all calls on the line whose ref or out arguments
                // had no known variable type.
                if (unresolvedKeywordFound)
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemKind.ToDo, "The following method call contained an unresolved '" + refOrOut[i] + "' keyword - these cannot be converted using the 'RefObject' helper class unless the method is within the code being modified:");
                }
            }
        }

        internal static void ConvertUndefineDirective(ref string line)
        {
            line = TypeParser.StripComment(line);
            CodeStringHelper.ReplaceText(ref line, "#undef", "#undefine", true, false, true);
        }

        /// <summary>
        /// Gives a declaration with no access modifier an explicit one when addDefault is set. When
        /// a modifier is already present, it narrows the two-word C# combinations to one Java
        /// modifier. With no modifier and addDefault false, the line is not changed.
        /// </summary>
        internal static void ConvertAccessModifier(ref string codeLineInProgress, bool isTopLevel, bool addDefault)
        {
            if (SignatureHelper.GetAccessModifier(codeLineInProgress).Length == 0)
            {
                if (addDefault)
                {
                    if (isTopLevel)
                    {
                        // The indent is kept and the default modifier goes in front of the trimmed
                        // text. For example "    class A" becomes "    internal class A" at top
                        // level, and a nested declaration gets private instead.
                        codeLineInProgress = CodeStringHelper.GetIndent(codeLineInProgress) + KeywordNames.Internal + " " + codeLineInProgress.TrimStart(new char[0]);
                        return;
                    }
                    codeLineInProgress = CodeStringHelper.GetIndent(codeLineInProgress) + KeywordNames.Private + " " + codeLineInProgress.TrimStart(new char[0]);
                    return;
                }
            }
            else
            {
                // "protected internal" becomes plain protected. The early return means the private
                // protected check below is not reached for this line.
                if (CodeStringHelper.FindWholeWord(codeLineInProgress, KeywordNames.Protected + " " + KeywordNames.Internal, 0, false, true, false) > -1)
                {
                    CodeStringHelper.ReplaceWholeWord(ref codeLineInProgress, KeywordNames.Protected + " " + KeywordNames.Internal, KeywordNames.Protected, false, false, true);
                    return;
                }
                // "private protected" is also reduced to protected, and a to-do from the
                // PrivateProtectedAccess group is queued for it.
                if (CodeStringHelper.FindWholeWord(codeLineInProgress, KeywordNames.Private + " " + KeywordNames.Protected, 0, false, true, false) > -1)
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.PrivateProtectedAccess);
                    CodeStringHelper.ReplaceWholeWord(ref codeLineInProgress, KeywordNames.Private + " " + KeywordNames.Protected, KeywordNames.Protected, false, false, true);
                }
            }
        }

        internal static void ConvertCatch(ref string line, ref int countEndBlocks, int currentLineIndex, List<string> allLines, int index)
        {
            // Only the first '(' on the line is used; a bare catch with no parentheses is left
            // untouched.
            int parenthesisStart = line.IndexOf('(');
            if (parenthesisStart > -1)
            {
                // A space inside the brackets means the clause names both a type and a variable,
                // as in "Exception ex"; without one, only a type was given.
                string prospectiveType = StringHelperClass.StringBetween(line, parenthesisStart, StringHelperClass.StringBetweenType.Round).Trim();
                if (prospectiveType.Contains(" "))
                {
                    // The variable is the last identifier and the type is everything before the
                    // last space. The type is split into base, type arguments and array suffix and
                    // registered so body lines can resolve the variable.
                    string name = IdentifierHelper.GetLastIdentifier(prospectiveType);
                    int lastSpace = prospectiveType.LastIndexOf(' ');
                    string typeWithGenerics = prospectiveType.Substring(0, lastSpace).TrimEnd(new char[0]);
                    string type, typeArguments, arraySuffix;
                    TypeParser.SplitType(typeWithGenerics, out type, out typeArguments, out arraySuffix);
                    VariableRegistry.RegisterVariable(name, "", false, "", typeArguments, false, arraySuffix, false, false, type, false, currentLineIndex, false, SpecialVariableKind.None);

                    // An exception filter written on the next code line is merged into this line.
                    // This covers lines that start with "when (" or "when(", or that
                    // DeclarationHelper.IsCatchFilter accepts. The source line is overwritten with
                    // "ignore" so it is not converted a second time, and a CatchFilter to-do is
                    // queued.
                    int nextLine = TypeParser.NextCodeLineIndex(allLines, index + 1);
                    if (nextLine > -1)
                    {
                        string closeLine = allLines[nextLine].Trim();
                        if (StringFunctions.StartsWith(closeLine.TrimStart(new char[0]), "when (") || StringFunctions.StartsWith(closeLine.TrimStart(new char[0]), "when("))
                        {
                            line = line + " " + closeLine;
                            allLines[nextLine] = "ignore";
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.CatchFilter);
                            return;
                        }
                        if (DeclarationHelper.IsCatchFilter(closeLine))
                        {
                            line = line + " " + closeLine;
                            allLines[nextLine] = "ignore";
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.CatchFilter);
                            return;
                        }
                    }
                }
                else
                {
                    // A type-only clause such as "catch (IOException)" gets a variable name, since
                    // a Java catch clause needs one. The caller's countEndBlocks numbers these, so
                    // the first gets e, the second e2, the third e3. The line is rebuilt from its
                    // indent, so anything after the original ')' is not kept.
                    string dummyException = "e";
                    line = CodeStringHelper.GetIndent(line) + KeywordNames.Catch + " (" + prospectiveType + " " + dummyException;
                    countEndBlocks++;
                    if (countEndBlocks > 1)
                        line = line + countEndBlocks.ToString();
                    line = line + ")";
                }
            }
        }

        /// <summary>
        /// Converts a method, property, indexer or operator declaration.
        /// </summary>
        internal static void ConvertMethodDeclaration(ref string line, string methodName, string className, bool insideInterface, bool isAbstract, bool isAutoProperty, bool hasNoBody, List<string> refParameters, out BlockKind blockKind, StringBuilder extraLines, List<string> codeLines, int lineIndex, bool registerParameters, bool unusedOption, out bool isStaticConstructor, bool isObsolete, out bool isConstructor, out string returnType, bool isFinal, out ReturnTypeInfo returnTypeInfo)
        {
            // Every output is reset first, so the early returns for static constructors and
            // properties still leave defined values. refParameters collects the names of ref and
            // out parameters for the caller.
            refParameters.Clear();
            isStaticConstructor = false;
            isConstructor = false;
            returnType = "";
            returnTypeInfo = null;
            // The async modifier is removed before any parsing so it is not taken for part of the
            // signature.
            StatementConversionHelper.RemoveAsyncModifier(ref line);
            bool isStatic = TypeTranslator.IsStaticDeclaration(line);
            bool isOperator = CodeStringHelper.FindWholeWord(line, KeywordNames.Operator, 0, false, true, false) > -1;
            // A constructor is recognised when methodName equals the class name, that name occurs
            // as a whole word, and the line is not an operator.
            if (className.Length > 0 && CodeStringHelper.FindWholeWord(line, className, 0, false, true, false) > -1 && !isOperator && className == methodName)
            {
                isConstructor = true;
                isStaticConstructor = isStatic;
            }
            else if (isStatic && className.Length == 0)
            {
                int parenthesisIndex = line.IndexOf('(');
                // Without a class context, a static declaration whose text before '(' has exactly
                // two space-separated parts (such as "static Foo") counts as a static constructor
                // outside a type.
                if (parenthesisIndex > -1 && CodeStringHelper.SplitOutsideBrackets(line.Substring(0, parenthesisIndex).Trim(), ' ').Length == 2)
                {
                    isConstructor = true;
                    isStaticConstructor = true;
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.ConstructorDeclaredOutsideOfType);
                }
            }
            // Static constructors leave here. Only async removal has been applied to the line, and
            // the block kind is MethodBlock.
            if (isStaticConstructor)
            {
                blockKind = BlockKind.MethodBlock;
                return;
            }

            // The ternary binds last: interface members, abstract members and auto-properties
            // always take a semicolon, and anything else only when hasNoBody. The semicolon is
            // appended after the signature is rebuilt.
            bool addSemicolon = insideInterface || isAbstract || isAutoProperty ? true : hasNoBody;
            // The declared type is read before any rewriting; returnType reports it in its C#
            // form.
            string declaredType = SignatureHelper.GetDeclaredType(line);
            returnType = declaredType;
            // sealed and override are recorded before sealed is rewritten to final, because
            // ConvertPropertyAccessors receives them as separate flags.
            bool isSealed = CodeStringHelper.FindWholeWord(line, KeywordNames.Sealed, 0, false, true, false) > -1;
            bool isOverride = CodeStringHelper.FindWholeWord(line, KeywordNames.Override, 0, false, true, false) > -1;
            CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Sealed + " ", KeywordNames.Final + " ", false, false, true);

            bool isMain;
            // A static, non-interface Main that returns void or int becomes main. isMain then
            // stops a default private modifier being added to it, both here and in
            // ConvertAccessModifier.
            if (isStatic && !insideInterface && methodName == "Main" && (CodeStringHelper.FindWholeWord(line, "void Main", 0, false, true, false) > -1 || CodeStringHelper.FindWholeWord(line, "int Main", 0, false, true, false) > -1))
            {
                CodeStringHelper.ReplaceWholeWord(ref line, "Main", "main", false, false, true);
                methodName = "main";
                isMain = true;
            }
            else
            {
                isMain = false;
            }

            // accessModifier is kept for generated accessors and backing-field registration. It
            // falls back to private except inside interfaces and for main.
            string accessModifier = SignatureHelper.GetAccessModifier(line);
            if (accessModifier.Length == 0 && !insideInterface && !isMain)
            {
                accessModifier = KeywordNames.Private;
            }
            if (!insideInterface)
            {
                ConvertAccessModifier(ref line, false, !isMain);
            }

            string typeParameters = "";
            string typeParametersWithConstraints = "";
            // parameterListStart of -1 means there is no parameter list, which is the property and
            // indexer case.
            int parameterListStart = SignatureHelper.GetParameterListStart(line);
            int genericsEnd;
            // Method type parameters are located by the last '>' before the parameter list.
            // Without a parameter list, the last '>' before a property's accessor block (so not
            // one in an auto-property's initializer), or else on the line, is used.
            if (parameterListStart == -1)
            {
                genericsEnd = CodeStringHelper.LastIndexOfCode(line, '>', line.IndexOf('{') > -1 ? line.IndexOf('{') : line.Length - 1);
            }
            else
            {
                genericsEnd = CodeStringHelper.LastIndexOfCode(line, '>', parameterListStart);
            }
            int genericsStart;
            if (genericsEnd > -1)
            {
                // genericsStart is the '<' matching the '>' found above, or -1 when that '>' has
                // no match.
                genericsStart = StringHelperClass.StringBetweenStart(line, genericsEnd, StringHelperClass.StringBetweenType.Angle);
            }
            else
            {
                genericsStart = -1;
            }

            if (genericsStart > -1)
            {
                int genericsClose = StringHelperClass.FindGenericsEnd(line, genericsStart);
                if (genericsClose > -1)
                {
                    // The angle group counts as the method's own type parameter list only when it
                    // ends the line (no parameter list) or sits right before '(' with at most one
                    // space between. For example, in "void Swap<T>(T a)" genericsClose is
                    // parameterListStart - 1, so "<T>" is cut out and kept in typeParameters.
                    if (parameterListStart == -1 && genericsClose == line.Length - 1 || parameterListStart > -1 && (genericsClose == parameterListStart - 1 || genericsClose == parameterListStart - 2))
                    {
                        typeParameters = line.Substring(genericsStart, 1 + genericsClose - genericsStart);
                        if (genericsClose != line.Length - 1)
                        {
                            line = line.Substring(0, genericsStart) + line.Substring(genericsClose + 1);
                        }
                        else
                        {
                            line = line.Substring(0, genericsStart);
                        }
                        typeParametersWithConstraints = typeParameters;
                        // A where clause after the signature is turned into Java bounds on
                        // typeParametersWithConstraints and cut off the line. A bodyless
                        // declaration's ';' is trimmed first so it does not end up in the last
                        // bound.
                        int whereIndex = CodeStringHelper.FindWholeWord(line, KeywordNames.Where, 0, false, true, false);
                        if (whereIndex > -1)
                        {
                            string constraints = line.Substring(whereIndex).Trim();
                            if (addSemicolon)
                            {
                                constraints = constraints.TrimEnd(new char[] { ';' });
                            }
                            ConvertGenericConstraints(ref typeParametersWithConstraints, constraints);
                            line = line.Substring(0, whereIndex).TrimEnd(new char[0]);
                        }
                    }
                    else if (genericsClose + 1 < line.Length && line[genericsClose + 1] != ' ')
                    {
                        char nextChar = CodeStringHelper.NextNonSpaceChar(line, genericsClose + 1);
                        if (nextChar == '.')
                        {
                            line = line.Substring(0, genericsStart) + line.Substring(genericsClose + 1);
                        }
                        else if (nextChar != '[')
                        {
                            line = line.Insert(genericsClose + 1, " ");
                        }
                    }
                }
            }

            // The first generic group on the line gets a space after its closing '>', so
            // "List<int>Items" becomes "List<int> Items" and the type and name split into separate
            // words. Here a following '[' also gets a space, giving "List<int> []".
            if (line.IndexOf('<') > 0)
            {
                int angleStart = line.IndexOf('<');
                int angleEnd = StringHelperClass.FindGenericsEnd(line, angleStart);
                if (angleEnd > -1 && angleEnd + 1 < line.Length && line[angleEnd + 1] != ' ')
                {
                    line = line.Insert(angleEnd + 1, " ");
                }
            }

            bool isProperty;
            // A declaration is taken as a property when it is not an operator, contains no void,
            // and has no parameter list once the type parameters are removed. Indexers qualify
            // because they use '[' instead of '('.
            if (!isOperator && CodeStringHelper.FindWholeWord(line, KeywordNames.Void, 0, false, true, false) == -1)
            {
                isProperty = SignatureHelper.GetParameterListStart(line) == -1;
            }
            else
            {
                isProperty = false;
            }

            string indent = CodeStringHelper.GetIndent(line);
            if (isProperty)
            {
                blockKind = BlockKind.PropertyBlock;
                bool treatAsMethod = false;
                // A '{' on the declaration line means the accessor block is on the same line, as
                // in "int X { get; set; }".
                int braceStart = line.IndexOf('{');
                if (braceStart > -1)
                {
                    int braceEnd = StringHelperClass.StringBetweenFinish(line, braceStart, StringHelperClass.StringBetweenType.Curly);
                    if (braceEnd > -1)
                    {
                        string accessorBlock = line.Substring(braceStart, 1 + braceEnd - braceStart);
                        bool setterMissing, getterMissing;
                        SignatureHelper.AnalyzeAccessors(accessorBlock, out setterMissing, out getterMissing);
                        string initializer = "";
                        // An auto-property initializer after the closing brace is kept with its
                        // leading space. For example "... } = 5;" yields the initializer " = 5",
                        // and the line is cut to end at '}'.
                        if (isAutoProperty && braceEnd < line.Length - 1)
                        {
                            initializer = line.Substring(braceEnd + 1).TrimEnd(new char[] { ';', ' ' });
                            line = line.Substring(0, braceEnd + 1).TrimEnd(new char[] { ' ' });
                        }

                        // A ']' just before '{' marks an indexer, as in "this[int i] { get; set;
                        // }".
                        if (CodeStringHelper.PreviousNonSpaceChar(line, braceStart - 1) == ']')
                        {
                            int bracketEnd = StringFunctions.LastIndexOf(line, "]", braceStart);
                            int bracketStart = StringHelperClass.StringBetweenStart(line, bracketEnd, StringHelperClass.StringBetweenType.Square);
                            if (bracketStart > -1)
                            {
                                string indexerName = IdentifierHelper.GetLastWord(line.Substring(0, bracketStart));
                                // The name only has to end with the This keyword, so a qualified
                                // "IList.this" is accepted too. Any other bracketed name is handed
                                // on to method conversion.
                                if (StringFunctions.EndsWith(indexerName, KeywordNames.This))
                                {
                                    // Generated declarations go straight after the declaration
                                    // line in the order getter then setter, and insertIndex moves
                                    // forward with each insertion.
                                    int insertIndex = lineIndex;
                                    int nameIndex = StringFunctions.LastIndexOf(line, indexerName, bracketStart);
                                    string indexerParameters = StringHelperClass.StringBetween(line, bracketStart, StringHelperClass.StringBetweenType.Square).Trim();
                                    if (!getterMissing)
                                    {
                                        // The getter keeps the original modifiers and type (the
                                        // text before the name), is named from the Get keyword
                                        // plus the capitalised Item keyword, and ends in ';' as a
                                        // declaration with no body.
                                        string getter = CodeStringHelper.CurrentIndent + line.Substring(0, nameIndex).TrimStart(new char[0]) + KeywordNames.Get + CodeStringHelper.Capitalize(KeywordNames.Item) + "(" + indexerParameters + ");";
                                        if (isObsolete)
                                        {
                                            getter = CodeStringHelper.CurrentIndent + "[Obsolete()]" + getter.TrimStart(new char[0]);
                                        }
                                        insertIndex++;
                                        codeLines.Insert(insertIndex, getter);
                                    }
                                    if (!setterMissing)
                                    {
                                        // The setter keeps only the text before the declared type
                                        // and adds void, with the indexer parameters followed by a
                                        // value parameter. When the type cannot be found before
                                        // the name, the whole prefix up to the name is kept
                                        // instead.
                                        int typeIndex = StringFunctions.LastIndexOf(line, declaredType, nameIndex);
                                        string setter;
                                        if (typeIndex > -1)
                                        {
                                            setter = CodeStringHelper.CurrentIndent + line.Substring(0, typeIndex).TrimStart(new char[0]) + KeywordNames.Void + " " + KeywordNames.Set + CodeStringHelper.Capitalize(KeywordNames.Item) + "(" + indexerParameters + ", " + declaredType + " " + KeywordNames.Value + ");";
                                        }
                                        else
                                        {
                                            setter = line.Substring(0, nameIndex) + KeywordNames.Void + " " + KeywordNames.Set + CodeStringHelper.Capitalize(KeywordNames.Item) + "(" + indexerParameters + ", " + declaredType + " " + KeywordNames.Value + ");";
                                        }
                                        if (isObsolete)
                                        {
                                            setter = CodeStringHelper.CurrentIndent + "[Obsolete()]" + setter.TrimStart(new char[0]);
                                        }
                                        insertIndex++;
                                        codeLines.Insert(insertIndex, setter);
                                    }
                                }
                                else
                                {
                                    // An indexer-shaped declaration whose name is not this
                                    // continues through method conversion with MethodBlock as its
                                    // kind.
                                    treatAsMethod = true;
                                }
                            }
                        }
                        else
                        {
                            // The property name is the last word before '{'. A qualified explicit
                            // implementation name such as "IFoo.Bar" is reduced to "Bar"
                            // everywhere on the line.
                            string propertyName = IdentifierHelper.GetLastWord(line.Substring(0, braceStart));
                            if (propertyName.IndexOf('.') > 0)
                            {
                                string simpleName = IdentifierHelper.GetLastIdentifier(propertyName);
                                CodeStringHelper.ReplaceWholeWord(ref line, propertyName, simpleName, false, false, true);
                                propertyName = simpleName;
                            }
                            int insertIndex = lineIndex;
                            string backingField = "";
                            // An auto-property gets a private (and static, if the property is)
                            // backing field inserted right after the declaration and carrying any
                            // initializer. Its name is a fixed prefix plus the property name
                            // without '@'. It is registered as a field of className so later lines
                            // can resolve its type.
                            if (isAutoProperty)
                            {
                                backingField = "tempDorbevoPrivatePrefix" + propertyName.TrimStart(new char[] { '@' });
                                insertIndex++;
                                codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + KeywordNames.Private + " " + (isStatic ? KeywordNames.Static + " " : "") + declaredType + " " + backingField + initializer + ";");
                                string fieldType, fieldTypeArguments, fieldArraySuffix;
                                TypeParser.SplitType(declaredType, out fieldType, out fieldTypeArguments, out fieldArraySuffix);
                                VariableRegistry.RegisterVariable(backingField, className, true, "private", fieldTypeArguments, isStatic, fieldArraySuffix, false, accessModifier == "protected", fieldType, false, 0, false, SpecialVariableKind.None);
                            }
                            // nameIndex is the last occurrence of the name before '{', so
                            // everything before it is the modifiers and type.
                            int nameIndex = StringFunctions.LastIndexOf(line, propertyName, braceStart);
                            if (!getterMissing)
                            {
                                // The getter header is the modifiers and type, then "get" plus the
                                // name without '@', then "()". For example "public int Count {
                                // get; set; }" gives "public int getCount()".
                                string getter = CodeStringHelper.CurrentIndent + line.Substring(0, nameIndex).TrimStart(new char[0]) + KeywordNames.Get + propertyName.TrimStart(new char[] { '@' }) + "()";
                                if (isAutoProperty)
                                {
                                    // These checks need the exact text "private get;" or
                                    // "protected get;" somewhere on the line. A restricted
                                    // auto-property getter then gets the narrower access. A
                                    // non-auto getter instead ends with ';' as a bodyless
                                    // declaration.
                                    if (line.Contains("private get;"))
                                    {
                                        CodeStringHelper.ReplaceWholeWord(ref getter, KeywordNames.Public, KeywordNames.Private, false, false, true);
                                        CodeStringHelper.ReplaceWholeWord(ref getter, KeywordNames.Protected, KeywordNames.Private, false, false, true);
                                    }
                                    else if (line.Contains("protected get;"))
                                    {
                                        CodeStringHelper.ReplaceWholeWord(ref getter, KeywordNames.Public, KeywordNames.Protected, false, false, true);
                                    }
                                }
                                else
                                {
                                    getter += ";";
                                }
                                if (isObsolete)
                                {
                                    getter = CodeStringHelper.CurrentIndent + "[Obsolete()]" + getter.TrimStart(new char[0]);
                                }
                                insertIndex++;
                                codeLines.Insert(insertIndex, getter);
                                // The auto-property getter body is three inserted lines that
                                // return the backing field.
                                if (isAutoProperty)
                                {
                                    insertIndex++;
                                    codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + "{");
                                    insertIndex++;
                                    codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + CodeGeneration.IndentUnit + KeywordNames.Return + " " + backingField + ";");
                                    insertIndex++;
                                    codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + "}");
                                }
                            }
                            if (!setterMissing)
                            {
                                int typeIndex = StringFunctions.LastIndexOf(line, declaredType, nameIndex);
                                // If the type is not found and it is generic, the search is
                                // retried with "> [" spacing, because the space insertion at the
                                // first generic group may have split "List<int>[]" into "List<int>
                                // []".
                                if (typeIndex == -1 && declaredType.IndexOf('>') > -1)
                                {
                                    typeIndex = StringFunctions.LastIndexOf(line, declaredType.Replace(">[", "> ["), nameIndex);
                                }
                                string setter;
                                if (typeIndex > -1)
                                {
                                    // The setter header is the modifiers without the type, then
                                    // void, "set" plus the name, and one value parameter. For
                                    // example it gives "public void setCount(int value)", with
                                    // access narrowed for "private set;" or "protected set;".
                                    setter = CodeStringHelper.CurrentIndent + line.Substring(0, typeIndex).TrimStart(new char[0]) + KeywordNames.Void + " " + KeywordNames.Set + propertyName.TrimStart(new char[] { '@' }) + "(" + declaredType + " " + KeywordNames.Value + ")";
                                    if (isAutoProperty)
                                    {
                                        if (line.Contains("private set;"))
                                        {
                                            CodeStringHelper.ReplaceWholeWord(ref setter, KeywordNames.Public, KeywordNames.Private, false, false, true);
                                            CodeStringHelper.ReplaceWholeWord(ref setter, KeywordNames.Protected, KeywordNames.Private, false, false, true);
                                        }
                                        else if (line.Contains("protected set;"))
                                        {
                                            CodeStringHelper.ReplaceWholeWord(ref setter, KeywordNames.Public, KeywordNames.Protected, false, false, true);
                                        }
                                    }
                                    else
                                    {
                                        setter += ";";
                                    }
                                }
                                else
                                {
                                    // Fallback when the type is not located: the prefix up to the
                                    // name is kept whole and the setter ends with ';'.
                                    setter = line.Substring(0, nameIndex) + KeywordNames.Void + " " + KeywordNames.Set + propertyName + "(" + declaredType + " " + KeywordNames.Value + ");";
                                }
                                if (isObsolete)
                                {
                                    setter = CodeStringHelper.CurrentIndent + "[Obsolete()]" + setter.TrimStart(new char[0]);
                                }
                                insertIndex++;
                                codeLines.Insert(insertIndex, setter);
                                if (isAutoProperty)
                                {
                                    insertIndex++;
                                    codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + "{");
                                    insertIndex++;
                                    // The auto-property setter body is three inserted lines that
                                    // assign value to the backing field.
                                    codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + CodeGeneration.IndentUnit + backingField + " = " + KeywordNames.Value + ";");
                                    insertIndex++;
                                    codeLines.Insert(insertIndex, CodeStringHelper.CurrentIndent + "}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    bool isVirtual = CodeStringHelper.FindWholeWord(line, KeywordNames.Virtual, 0, false, true, false) > -1;
                    // With no '{' on the declaration line, the accessors are on the following
                    // lines and ConvertPropertyAccessors rewrites them in place. "this [" is
                    // closed up first so one search finds the indexer.
                    CodeStringHelper.ReplaceText(ref line, KeywordNames.This + " [", KeywordNames.This + "[", false, false, true);
                    if (CodeStringHelper.IndexOfCode(line, KeywordNames.This + "[", 0, false, true, false) > -1)
                    {
                        // bracketStart is the '[' directly after this, which StringBetween uses to
                        // read the indexer parameters.
                        int bracketStart = CodeStringHelper.IndexOfCode(line, KeywordNames.This + "[", 0, false, true, false) + KeywordNames.This.Length;
                        string indexerParameters = StringHelperClass.StringBetween(line, bracketStart, StringHelperClass.StringBetweenType.Square);
                        // Indexers get accessor methods based on the fixed name "Item"; ordinary
                        // properties use methodName.
                        ConvertPropertyAccessors(codeLines, lineIndex, "Item", declaredType, indexerParameters, accessModifier, CodeStringHelper.CurrentIndent, isVirtual, isSealed, isOverride, isObsolete, isStatic);
                    }
                    else
                    {
                        ConvertPropertyAccessors(codeLines, lineIndex, methodName, declaredType, "", accessModifier, CodeStringHelper.CurrentIndent, isVirtual, isSealed, isOverride, isObsolete, isStatic);
                    }
                }
                // Properties end here. Only an indexer-shaped declaration without this goes on, as
                // a method.
                if (treatAsMethod)
                {
                    blockKind = BlockKind.MethodBlock;
                }
                else
                {
                    return;
                }
            }
            else if (isOperator)
            {
                blockKind = BlockKind.OperatorBlock;
                string operatorName = methodName;
                // Operators true and false and implicit and explicit conversions get only a to-do.
                // Every other operator is rewritten by SyntaxHelper.ConvertOperatorDeclaration,
                // and its name is read again from the result.
                if (operatorName == "true" || operatorName == "false" || CodeStringHelper.FindWholeWord(line, KeywordNames.Implicit, 0, false, true, false) > -1 || CodeStringHelper.FindWholeWord(line, KeywordNames.Explicit, 0, false, true, false) > -1)
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.OperatorOverloadNotConverted);
                }
                else
                {
                    SyntaxHelper.ConvertOperatorDeclaration(ref line);
                    methodName = SignatureHelper.GetMethodName(line);
                }
            }
            else
            {
                blockKind = BlockKind.MethodBlock;
            }

            // The hiding modifier new is removed from methods and operators alike.
            RemoveShadowsModifier(ref line);
            string[] parameters = null;
            string[] parameterNames = null;
            string[] defaultValues = null;
            int optionalCount = 0;
            List<string> classTypeParameters;
            // Java static methods cannot use their class's type parameters. For a static method of
            // a generic non-interface class, the class type parameters used in its return and
            // parameter types are collected and later declared on the method itself.
            if (isStatic && CurrentClass.IsGeneric && !CurrentClass.IsInterface)
            {
                classTypeParameters = new List<string>();
            }
            else
            {
                classTypeParameters = null;
            }

            // The parameter list is located again, since the generic and operator rewrites above
            // may have moved it.
            int paramStart = SignatureHelper.GetParameterListStart(line);
            if (paramStart > -1)
            {
                string signature = line.Substring(0, paramStart).TrimEnd(new char[0]).TrimStart(new char[0]);
                string declaredName = IdentifierHelper.GetLastWord(signature);
                // When the last word before '(' differs from methodName (for instance a qualified
                // name), private is replaced by public, the name is replaced, and the list start
                // and signature are recomputed.
                if (declaredName != methodName)
                {
                    CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Private, KeywordNames.Public, false, false, true);
                    CodeStringHelper.ReplaceText(ref line, declaredName, methodName, false, false, true);
                    paramStart = SignatureHelper.GetParameterListStart(line);
                    signature = line.Substring(0, paramStart).Trim();
                }
                bool constructorOutsideType = false;
                // With no class context, a lone name, or two words forming a static constructor
                // signature, is treated as a constructor declared outside a type.
                int wordCount = CodeStringHelper.SplitOutsideBrackets(signature, ' ').Length;
                if (className.Length == 0 && wordCount <= 2)
                {
                    if (wordCount == 2)
                    {
                        if (SyntaxHelper.IsStaticConstructorSignature(line))
                        {
                            constructorOutsideType = true;
                        }
                    }
                    else if (wordCount == 1)
                    {
                        constructorOutsideType = true;
                    }
                    if (constructorOutsideType)
                    {
                        JavaConversionStatistics.AddToDoItem(ToDoItemGroup.ConstructorDeclaredOutsideOfType);
                        isConstructor = true;
                    }
                }

                // beforeName is everything before the method name. For example, in "public static
                // int Sum(...)" beforeName is "public static int", the trailing type is "int" and
                // the modifiers are "public static".
                string beforeName = signature.Substring(0, signature.Length - methodName.Length).Trim();
                string modifiers;
                if (isConstructor)
                {
                    declaredType = "";
                    modifiers = beforeName;
                }
                else
                {
                    declaredType = DeclarationHelper.GetTrailingType(beforeName);
                    modifiers = beforeName.Substring(0, beforeName.Length - declaredType.Length).Trim();
                    // A return type that is a class type parameter is collected first, so it leads
                    // the method's own type parameter list.
                    if (classTypeParameters != null && CurrentClass.IsTypeParameter(declaredType))
                    {
                        classTypeParameters.Add(declaredType);
                    }
                }
                // A declaration with no modifiers at all, outside an interface, gets private.
                if (modifiers.Length == 0 && !insideInterface)
                {
                    modifiers = KeywordNames.Private;
                }

                string newParameters = "";
                string parameterList = StringHelperClass.StringBetween(line, paramStart, StringHelperClass.StringBetweenType.Round).Trim();
                if (parameterList.Length > 0)
                {
                    bool isExtension = StringFunctions.StartsWith(parameterList, KeywordNames.This + " ");
                    if (isExtension)
                    {
                        // An extension method's leading this is dropped, so its first parameter
                        // becomes an ordinary one.
                        parameterList = parameterList.Substring(KeywordNames.This.Length + 1);
                    }
                    parameters = StringFunctions.SplitOutsideGroupsAndAngles(parameterList, ',');
                    int parameterCount = parameters.Length;
                    parameterNames = new string[parameterCount];
                    defaultValues = new string[parameterCount];
                    for (int p = 0; p < parameterCount; p++)
                    {
                        parameters[p] = parameters[p].Trim();
                        string paramName, paramTypeArguments, paramType, paramArraySuffix, paramModifiers, defaultValue;
                        bool parameterFlag, isArgList;
                        SignatureHelper.ParseParameter(parameters[p], out paramName, out paramTypeArguments, out paramType, out paramArraySuffix, out paramModifiers, out parameterFlag, out defaultValue, out isArgList);
                        if (classTypeParameters != null && CurrentClass.IsTypeParameter(paramType))
                        {
                            classTypeParameters.Add(paramType);
                        }
                        parameterNames[p] = paramName;
                        // An __arglist parameter stops parsing: the whole Java list becomes
                        // "__arglist" and later parameters are not processed.
                        if (isArgList)
                        {
                            newParameters = "__arglist";
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.ArgListKeyword);
                            break;
                        }
                        if (paramType == "dynamic")
                        {
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.DynamicKeyword);
                        }
                        // For a parameter with a default, optionalCount grows, the text after '='
                        // is kept for generated overloads, and the parameter is cut at '='. An
                        // integer default for byte, sbyte, short or ushort is cast, so "short s =
                        // 5" stores "(short)5", because Java does not narrow an int literal passed
                        // as a method argument.
                        if (defaultValue.Length > 0)
                        {
                            int equalsIndex = parameters[p].IndexOf('=');
                            optionalCount++;
                            string value = parameters[p].Substring(equalsIndex + 1).Trim();
                            if (ConversionUtilities.IsIntegerLiteral(value))
                            {
                                if (paramType == "byte" || paramType == "sbyte" || paramType == "short" || paramType == "ushort")
                                {
                                    value = "(" + paramType + ")" + value;
                                }
                            }
                            defaultValues[p] = value;
                            parameters[p] = parameters[p].Substring(0, equalsIndex).TrimEnd(new char[0]);
                        }

                        string javaType = TypeTranslator.TranslateType(paramType);
                        SpecialVariableKind specialKind = SpecialVariableKind.None;
                        // When TranslateType returns the name unchanged, the kind from _g611._g613
                        // is consulted. If that kind is not None, the Java type comes from
                        // _g611._g612.
                        if (javaType == paramType)
                        {
                            specialKind = _g611._g613(paramType, paramName, codeLines, lineIndex);
                            if (specialKind != SpecialVariableKind.None)
                            {
                                javaType = _g611._g612(specialKind);
                            }
                        }

                        bool byReference;
                        // out is by-reference only as a modifier. An [Out] or InteropServices Out
                        // attribute on the parameter is not taken as the out modifier. Either
                        // keyword is removed and the remaining modifiers are re-spaced.
                        if (CodeStringHelper.FindWholeWord(paramModifiers, KeywordNames.Out, 0, false, true, false) > -1 && !CodeStringHelper.StartsWithWord(paramModifiers, "[Out", false, true) && !CodeStringHelper.StartsWithWord(paramModifiers, "[System.Runtime.InteropServices.Out", false, true))
                        {
                            byReference = true;
                            CodeStringHelper.ReplaceWholeWord(ref paramModifiers, KeywordNames.Out, "", false, false, true);
                            CodeStringHelper.CollapseSpaces(ref paramModifiers);
                        }
                        else if (CodeStringHelper.FindWholeWord(paramModifiers, KeywordNames.Ref, 0, false, true, false) > -1)
                        {
                            byReference = true;
                            CodeStringHelper.ReplaceWholeWord(ref paramModifiers, KeywordNames.Ref, "", false, false, true);
                            CodeStringHelper.CollapseSpaces(ref paramModifiers);
                        }
                        else
                        {
                            byReference = false;
                        }

                        // Parameter attributes are taken out of the modifiers by ConvertAttributes
                        // and an Attributes to-do is queued for them.
                        if (StringFunctions.StartsWith(paramModifiers, '['))
                        {
                            string attributes;
                            bool attributeObsolete, attributeSerializable, attributeNonSerialized, attributeFlags;
                            ConvertAttributes(ref paramModifiers, out attributes, out attributeObsolete, out attributeSerializable, out attributeNonSerialized, out attributeFlags);
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.Attributes);
                        }

                        bool isParams;
                        // params is removed from the modifiers and turned into Java varargs below.
                        if (CodeStringHelper.FindWholeWord(paramModifiers, KeywordNames.Params, 0, false, true, false) > -1)
                        {
                            CodeStringHelper.ReplaceWholeWord(ref paramModifiers, KeywordNames.Params, "", false, false, true);
                            isParams = true;
                        }
                        else
                        {
                            isParams = false;
                        }

                        if (registerParameters)
                        {
                            // Parameters are registered under their C# names and types so lines in
                            // the method body can resolve them.
                            VariableRegistry.RegisterVariable(paramName, "", false, "", paramTypeArguments, false, paramArraySuffix, false, false, paramType, false, 0, false, specialKind);
                        }

                        string javaName;
                        if (JavaTargetOptions.ShouldConvertToIdiomaticName(paramName))
                        {
                            javaName = JavaTargetOptions.LowerFirstCharacter(paramName);
                        }
                        else
                        {
                            javaName = paramName;
                        }

                        string newParameter;
                        // A params array becomes varargs without its outer brackets. For "int[][]"
                        // the "][" is at index 1, so Substring(2) keeps "[]" and the result is
                        // "int[]... x"; a plain "int[]" gives "int... x". Modifiers are not
                        // carried into a varargs parameter.
                        if (isParams)
                        {
                            int jaggedIndex = StringFunctions.IndexOf(paramArraySuffix, "][");
                            if (jaggedIndex > -1)
                            {
                                newParameter = javaType + paramTypeArguments + paramArraySuffix.Substring(jaggedIndex + 1) + "... " + javaName;
                            }
                            else
                            {
                                newParameter = javaType + paramTypeArguments + "... " + javaName;
                            }
                        }
                        else if (byReference)
                        {
                            // A by-reference parameter is wrapped in RefObject<type>. Its name
                            // plus the value field is also registered, so expressions that go
                            // through the wrapper resolve to the parameter's type.
                            refParameters.Add(paramName);
                            newParameter = (paramModifiers.Length > 0 ? paramModifiers + " " : "") + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + javaType + paramTypeArguments + paramArraySuffix + "> " + javaName;
                            VariableRegistry.RegisterVariable(paramName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, "", false, "", paramTypeArguments, false, paramArraySuffix, false, false, paramType, false, 0, false, SpecialVariableKind.None);
                        }
                        else
                        {
                            newParameter = (paramModifiers.Length > 0 ? paramModifiers + " " : "") + javaType + paramTypeArguments + paramArraySuffix + " " + javaName;
                        }

                        if (p == 0)
                        {
                            newParameters = newParameter;
                        }
                        else
                        {
                            newParameters = newParameters + ", " + newParameter;
                        }
                    }
                }

                if (isConstructor)
                {
                    blockKind = BlockKind.MethodBlock;
                    // Constructors have no return type. Each branch rebuilds the line from the
                    // indent, modifiers, type, name and new parameter list, so text after the
                    // original ')' is not part of it.
                    line = indent + (modifiers.Length > 0 ? modifiers + " " : "") + methodName + "(" + newParameters + ")";
                }
                else if (declaredType == KeywordNames.Void)
                {
                    blockKind = BlockKind.MethodBlock;
                    line = indent + (modifiers.Length > 0 ? modifiers + " " : "") + KeywordNames.Void + " " + methodName + "(" + newParameters + ")";
                    if (typeParametersWithConstraints.Length > 0)
                    {
                        int voidIndex = CodeStringHelper.FindWholeWord(line, KeywordNames.Void, 0, false, true, false);
                        if (voidIndex > -1)
                        {
                            // Method type parameters go in front of the return type in Java order,
                            // for example "<T extends X> void name(...)".
                            line = line.Insert(voidIndex, typeParametersWithConstraints + " ");
                        }
                    }
                }
                else
                {
                    string returnBaseType, returnTypeArguments, returnArraySuffix;
                    TypeParser.SplitType(declaredType, out returnBaseType, out returnTypeArguments, out returnArraySuffix);
                    // returnTypeInfo is only set for methods with a non-void return type; it stays
                    // null for constructors and void methods.
                    returnTypeInfo = new ReturnTypeInfo(returnBaseType, returnTypeArguments, returnArraySuffix);
                    string javaReturnBaseType = TypeTranslator.TranslateType(returnBaseType);
                    string javaReturnType = javaReturnBaseType + returnTypeArguments + returnArraySuffix;
                    blockKind = BlockKind.MethodBlock;
                    line = indent + (modifiers.Length > 0 ? modifiers + " " : "") + javaReturnType + " " + methodName + "(" + newParameters + ")";
                    if (typeParametersWithConstraints.Length > 0)
                    {
                        int typeIndex = CodeStringHelper.FindWholeWord(line, javaReturnType, 0, false, true, false);
                        if (typeIndex > -1)
                        {
                            line = line.Insert(typeIndex, typeParametersWithConstraints + " ");
                        }
                    }
                }
                if (addSemicolon)
                {
                    line = line + ";";
                }
            }

            if (classTypeParameters != null && classTypeParameters.Count > 0)
            {
                string typeParameterList = "<";
                for (int t = 0; t < classTypeParameters.Count; t++)
                {
                    if (t > 0)
                    {
                        typeParameterList += ", ";
                    }
                    typeParameterList += classTypeParameters[t];
                }
                typeParameterList += ">";
                // The collected class type parameters are declared after static. For example, in
                // class Map<K, V> the declaration "static V Get(K key)" collects V from the return
                // type and then K, giving "static <V, K> V ...".
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Static, KeywordNames.Static + " " + typeParameterList, false, false, true);
            }

            if (!isConstructor && !isOperator && JavaTargetOptions.ShouldConvertToIdiomaticName(methodName))
            {
                // When the naming option applies, the first letter of the method name is lowered
                // wherever "name(" occurs, except for constructors and operators.
                CodeStringHelper.ReplaceWholeWord(ref line, methodName + "(", JavaTargetOptions.LowerFirstCharacter(methodName) + "(", false, false, true);
            }

            // Optional parameters either become generated overloads when the setting is on or get
            // a to-do. Overloads also need a parameter list found after index 0.
            if (optionalCount > 0)
            {
                if (ConverterSettings.CreateOverloadsForOptionalParameters)
                {
                    int overloadParamStart = SignatureHelper.GetParameterListStart(line);
                    if (overloadParamStart > 0)
                    {
                        JavaConversionStatistics.AddToDoItem(ToDoItemGroup.OverloadedMethodsCreated);
                        string overloadIndent = CodeStringHelper.GetIndent(line);
                        string overloadSignatureStart = line.Substring(0, overloadParamStart).TrimEnd(new char[0]);
                        extraLines.Append(CodeStringHelper.NewLine);
                        // One overload is made per omitted count, keeping the leading parameters
                        // and calling the full method with their names plus the dropped defaults.
                        // For "void f(int a, int b = 1, int c = 2)", omitting 1 gives f(a, b, 2)
                        // and omitting 2 gives f(a, 1, 2).
                        for (int omitted = 1; omitted <= optionalCount; omitted++)
                        {
                            CodeGeneration.ResetTempNames();
                            string overloadParameters = "";
                            string callArguments = "";
                            int keptCount = parameters.Length - omitted;
                            for (int k = 0; k < keptCount; k++)
                            {
                                string parameter = parameters[k].Trim();
                                // Kept parameters are still in their C# form, so a ref or out
                                // parameter is rewritten as RefObject<type> name here. Ref.Length
                                // serves for out as well because both keywords are three letters.
                                if (StringFunctions.StartsWith(parameter, KeywordNames.Ref + " ") || StringFunctions.StartsWith(parameter, KeywordNames.Out + " "))
                                {
                                    string name = IdentifierHelper.GetLastWord(parameter);
                                    if (name.Length > 0)
                                    {
                                        string afterModifier = parameter.Substring(KeywordNames.Ref.Length + 1);
                                        string type = afterModifier.Substring(0, afterModifier.Length - name.Length).Trim();
                                        parameter = JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + type + "> " + name;
                                    }
                                }
                                if (k == 0)
                                {
                                    overloadParameters += parameter;
                                    callArguments += parameterNames[k];
                                }
                                else
                                {
                                    overloadParameters = overloadParameters + ", " + parameter;
                                    callArguments = callArguments + ", " + parameterNames[k];
                                }
                            }
                            for (int d = keptCount; d < parameters.Length; d++)
                            {
                                // d is 0 only when every parameter is optional and all are
                                // omitted, so the call's argument list then starts without a
                                // comma.
                                if (d == 0)
                                {
                                    callArguments += defaultValues[d];
                                }
                                else
                                {
                                    callArguments = callArguments + ", " + defaultValues[d];
                                }
                            }

                            // The overload reuses the converted line up to '(', so it carries the
                            // Java modifiers, type parameters and any renamed method name.
                            string overloadSignature = overloadSignatureStart + "(" + overloadParameters + ")";
                            // isFinal is passed together with isAbstract, so abstract members
                            // never get final added to their overloads.
                            AddFinalModifier(ref overloadSignature, isStatic, isConstructor, isFinal || isAbstract);
                            ReplaceTypeNames(ref overloadSignature);
                            // Interface and abstract overloads are declarations ending with ';'.
                            // Other overloads get a body holding a single forwarding call.
                            if (insideInterface || isAbstract)
                            {
                                extraLines.Append(CodeStringHelper.NewLine + overloadSignature + ";");
                            }
                            else
                            {
                                extraLines.Append(CodeStringHelper.NewLine + overloadSignature);
                                extraLines.Append(CodeStringHelper.NewLine + overloadIndent + "{");
                            }

                            if (!insideInterface && !isAbstract)
                            {
                                string call;
                                // The forwarding call is this(...) for constructors, a plain call
                                // when the converted line contains " void ", and a returned call
                                // otherwise.
                                if (isConstructor)
                                {
                                    call = KeywordNames.This + "(" + callArguments + ");";
                                }
                                else if (StringFunctions.IndexOf(line, " " + KeywordNames.Void + " ", 0) >= 0)
                                {
                                    call = methodName + "(" + callArguments + ");";
                                }
                                else
                                {
                                    call = KeywordNames.Return + " " + methodName + "(" + callArguments + ");";
                                }
                                extraLines.Append(CodeStringHelper.NewLine + overloadIndent + CodeGeneration.IndentUnit + call);
                                extraLines.Append(CodeStringHelper.NewLine + overloadIndent + "}" + CodeStringHelper.NewLine);
                            }
                        }
                        return;
                    }
                }
                else
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.NoEquivalentToOptionalParameters);
                }
            }
        }

        /// <summary>
        /// Marks non-virtual methods as final.
        /// </summary>
        internal static void AddFinalModifier(ref string line, bool isStatic, bool isConstructor, bool isFinal)
        {
            // Constructors, static methods and members already known to be final are left as they
            // are.
            if (isConstructor || isFinal || isStatic)
            {
                return;
            }
            if (!JavaTargetOptions.OmitFinalMethods)
            {
                bool isVirtual = CodeStringHelper.FindWholeWord(line, KeywordNames.Virtual, 0, false, true, false) > -1;
                bool isOverride = CodeStringHelper.FindWholeWord(line, KeywordNames.Override, 0, false, true, false) > -1;
                bool hasFinal = CodeStringHelper.FindWholeWord(line, KeywordNames.Final, 0, false, true, false) > -1;
                // Unless OmitFinalMethods is set, a method with no virtual, override or final gets
                // final after its access modifier, so "public void f()" becomes "public final void
                // f()". Private methods and methods with no access modifier are not changed.
                if (!isVirtual && !isOverride && !hasFinal)
                {
                    string accessModifier = SyntaxHelper.GetAccessModifierText(line);
                    if (accessModifier.Length > 0 && accessModifier != "private")
                    {
                        CodeStringHelper.ReplaceWholeWord(ref line, accessModifier, accessModifier + " " + KeywordNames.Final, false, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a using directive into an import statement.
        /// </summary>
        internal static void ConvertUsing(ref string codeLine, out bool usingBlock, out string typeAlias, out string usingType, out bool typeAliasConversionToDo)
        {
            usingBlock = false;
            typeAlias = "";
            typeAliasConversionToDo = false;
            // The trailing ';' is removed here and added back at the end on the paths that produce
            // a finished import.
            codeLine = codeLine.TrimEnd(new char[] { ';' });

            CodeStringHelper.ReplaceText(ref codeLine, "using ", "import ", false, false, true);

            // An '=' marks an alias directive. For example "using Foo = Bar.Foo" yields typeAlias
            // "Bar.Foo" (the target) and usingType "Foo" (the alias).
            int equalsIndex = codeLine.IndexOf('=');
            bool typeAliasCase = equalsIndex > -1;
            if (typeAliasCase)
            {
                typeAlias = codeLine.Substring(equalsIndex + 1).Trim();
                usingType = codeLine.Substring(0, equalsIndex).Trim().Substring("import".Length + 1).Trim();
            }
            else
            {
                // Without an alias, the last word is the imported namespace or type.
                typeAlias = IdentifierHelper.GetLastWord(codeLine);
                usingType = "";
            }

            bool isIgnored, isType;
            string details;
            // ProjectTypes.StoreTypeName records the name and reports whether it is a type or
            // should be ignored.
            ProjectTypes.StoreTypeName(typeAlias, typeAliasCase, out isIgnored, out isType, out details);
            if (isType)
            {
                if (typeAliasCase)
                {
                    // An alias that merely repeats the target's last identifier becomes an
                    // ordinary single-type import. Any other type alias is commented out with a
                    // to-do.
                    if (usingType == IdentifierHelper.GetLastIdentifier(typeAlias))
                    {
                        codeLine = CodeStringHelper.GetIndent(codeLine) + "import " + typeAlias + ";";
                        return;
                    }
                    codeLine = TypeParser.CommentOut(JavaConversionStatistics.CurrentLine);
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.TypeAliases);
                    typeAliasConversionToDo = true;
                    return;
                }
                // A non-alias using of a type becomes a static wildcard import of its members.
                codeLine = CodeStringHelper.GetIndent(codeLine) + "import static " + typeAlias + ".*";
            }
            else
            {
                // An ignored name returns with usingBlock set and the line left without its
                // closing ';'.
                if (isIgnored)
                {
                    usingBlock = true;
                    return;
                }
                if (typeAliasCase)
                {
                    // Namespace aliases cannot be expressed as imports, so the current source line
                    // is commented out and a to-do is queued.
                    codeLine = TypeParser.CommentOut(JavaConversionStatistics.CurrentLine);
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.NamespaceAliases);
                    typeAliasConversionToDo = true;
                    return;
                }
                // A namespace directive becomes a wildcard import of the package.
                codeLine = CodeStringHelper.GetIndent(codeLine) + "import " + typeAlias + ".*";
            }
            codeLine = codeLine + ";";
        }

        /// <summary>
        /// Converts the 'as' operator into a conditional cast.
        /// </summary>
        internal static void ConvertAsOperator(ref string line, StringBuilder lastBlock, List<string> blocksList, int currentLineNum, ConversionContext context)
        {
            int asIndex = -1;
            // Each pass replaces the as expression it found, so the next search from asIndex + 1
            // moves on to the next one.
            while ((asIndex = CodeStringHelper.FindWholeWord(line, KeywordNames.As, asIndex + 1, false, true, false)) > -1)
            {
                string expression = TypeParser.GetExpressionBefore(line, asIndex, ExpressionScanOptions.None).Trim();
                // asIndex + 2 is the first character after the keyword.
                string targetType = TypeParser.GetExpressionAfter(line, asIndex + 2, ExpressionScanOptions.None).Trim();
                string typeName, typeArguments, arraySuffix;
                TypeParser.SplitType(targetType, out typeName, out typeArguments, out arraySuffix);
                string javaType = TypeTranslator.TranslateType(typeName);
                // A class or method type parameter cannot be tested with instanceof in Java, so
                // that target gets a plain cast with no null fallback.
                bool plainCast = CurrentClass.IsTypeParameter(javaType) || CurrentClass.IsMethodTypeParameter(javaType);
                string operand;
                bool usedTempVariable = false;
                if (plainCast)
                {
                    operand = expression;
                }
                else
                {
                    // The non-plain replacement names the operand twice. A temporary can be
                    // declared before the statement so the expression is evaluated once, but only
                    // under these parent block kinds.
                    BlockType parentBlock = TypeParser.GetParentBlockType(line, context);
                    if (parentBlock == BlockType.None || parentBlock == BlockType.IfBlock || parentBlock == BlockType.ElseIfBlock || parentBlock == BlockType.ForBlock || parentBlock == BlockType.WhileBlock || parentBlock == BlockType.SwitchBlock)
                    {
                        // A line written as "x as T != null" gets no temporary, because it
                        // collapses to an instanceof test further down.
                        if (!line.Contains(expression + " " + KeywordNames.As + " " + targetType + " != null"))
                        {
                            string compactExpression = StringFunctions.RemoveSpaces(expression);
                            // Expressions starting with typeof( or an Enum.Parse(typeof( call are
                            // used directly as the operand.
                            if (StringFunctions.StartsWith(compactExpression, "typeof(") || StringFunctions.StartsWith(compactExpression, "Enum.Parse(typeof(") || StringFunctions.StartsWith(compactExpression, "System.Enum.Parse(typeof("))
                            {
                                operand = expression;
                            }
                            else
                            {
                                // When the registry has no type for the expression, a call ending
                                // in ')' is typed as Object. Otherwise
                                // LanguageSettings.IsKnownMember may supply a type, and if it does
                                // not, the expression is used directly.
                                string expressionType = VariableRegistry.GetExpressionType(expression);
                                if (expressionType.Length == 0)
                                {
                                    if (StringFunctions.EndsWith(expression, ')'))
                                    {
                                        expressionType = "Object";
                                    }
                                    else
                                    {
                                        bool inferredFlag;
                                        string inferredType;
                                        if (LanguageSettings.IsKnownMember(expression, out inferredFlag, out inferredType))
                                        {
                                            expressionType = inferredType;
                                        }
                                    }
                                }
                                if (expressionType.Length > 0)
                                {
                                    usedTempVariable = true;
                                    // The temporary holds the expression after conversion by
                                    // LineConverter.
                                    operand = CodeGeneration.NextTempVariableName;
                                    string convertedExpression = LineConverter.ConvertLine(expression + ";", true, false, null, true, "").Trim();
                                    // The declaration is written to the output ahead of the line's own type
                                    // conversion, so the tracked (C#) type is converted here as the line's is.
                                    ReplaceTypeNames(ref expressionType);
                                    string declaration = expressionType + " " + operand + " = " + convertedExpression;
                                    string assignment = operand + " = " + convertedExpression;
                                    bool lastBlockChanged = false;
                                    // Both the declaration and the plain assignment are handed
                                    // over, and TypeParser.InsertBeforeStatement decides which one
                                    // to place before the statement.
                                    TypeParser.InsertBeforeStatement(ref line, parentBlock, lastBlock, declaration, blocksList, currentLineNum, ref lastBlockChanged, assignment);
                                }
                                else
                                {
                                    operand = expression;
                                }
                            }
                        }
                        else
                        {
                            operand = expression;
                        }
                    }
                    else
                    {
                        operand = expression;
                    }
                }

                string fullType = javaType + typeArguments + arraySuffix;
                string replacement;
                if (plainCast)
                {
                    // An operand that might be a compound expression is parenthesised, so "a + b
                    // as T" becomes (T)(a + b) while a simple name gives (T)x.
                    if (CSharpToJavaConverter.ParsingHelper.MightBeExpression(operand))
                    {
                        replacement = "(" + fullType + ")(" + operand + ")";
                    }
                    else
                    {
                        replacement = "(" + fullType + ")" + operand;
                    }
                }
                else
                {
                    // The checked form keeps the null-on-failure meaning of as: for example "o as
                    // String" becomes "(String)((o instanceof String) ? o : null)".
                    replacement = "(" + fullType + ")((" + operand + " " + KeywordNames.InstanceOf + " " + fullType + ") ? " + operand + " : null)";
                }
                // The replacement matches the exact text "expression as targetType" with single
                // spaces, which is how GetExpressionBefore and GetExpressionAfter returned it
                // trimmed.
                CodeStringHelper.ReplaceText(ref line, expression + " " + KeywordNames.As + " " + targetType, replacement, false, false, true);
                if (!usedTempVariable)
                {
                    // Spacing around "!=" is made uniform first, so "x as T != null" written with
                    // any spacing collapses to "x instanceof T". For example "if (o as String !=
                    // null)" ends as "if (o instanceof String)".
                    CodeStringHelper.ReplaceText(ref line, " !=" + KeywordNames.Null, " != " + KeywordNames.Null, true, false, true);
                    CodeStringHelper.ReplaceText(ref line, "!=" + KeywordNames.Null, " != " + KeywordNames.Null, true, false, true);
                    CodeStringHelper.ReplaceText(ref line, replacement + " != " + KeywordNames.Null, expression + " instanceof " + fullType, false, false, true);
                }
            }
        }

        /// <summary>
        /// Detects lines consisting of a single statement keyword or brace.
        /// </summary>
        internal static void IsSimpleStatement(string line, out bool isSimple, ref bool isTry, ref bool isCatch, ref bool isFinally, ref bool isElse, ref bool isDo, ref bool isChecked, ref bool isUnchecked, ref bool isUnsafe, ref bool isOpenBrace, ref bool isCloseBrace, ref bool isBreak)
        {
            // Trailing semicolons and spaces are trimmed, so "break;" and "break" both match.
            // Matching is exact, so "return x;" is not simple.
            string trimmed = line.TrimEnd(new char[] { ';', ' ' }).Trim();
            // The ref flags are only ever set to true here, so the caller must clear them before
            // each call. return, continue and throw count as simple without setting any flag.
            isSimple = true;
            if (trimmed == "{")
            {
                isOpenBrace = true;
                return;
            }
            if (trimmed == "}")
            {
                isCloseBrace = true;
                return;
            }
            if (trimmed == KeywordNames.Else)
            {
                isElse = true;
                return;
            }
            if (trimmed == KeywordNames.Return)
            {
                return;
            }
            if (trimmed == KeywordNames.Try)
            {
                isTry = true;
                return;
            }
            if (trimmed == KeywordNames.Catch)
            {
                isCatch = true;
                return;
            }
            if (trimmed == KeywordNames.Finally)
            {
                isFinally = true;
                return;
            }
            if (trimmed == KeywordNames.Do)
            {
                isDo = true;
                return;
            }
            if (trimmed == KeywordNames.Break)
            {
                isBreak = true;
                return;
            }
            if (trimmed == KeywordNames.Continue)
            {
                return;
            }
            if (trimmed == KeywordNames.Throw)
            {
                return;
            }
            if (trimmed == "checked")
            {
                isChecked = true;
                return;
            }
            if (trimmed == "unchecked")
            {
                isUnchecked = true;
                return;
            }
            if (trimmed == "unsafe")
            {
                isUnsafe = true;
                return;
            }
            isSimple = false;
        }

        internal static void ReplaceKeywords(ref string line)
        {
            // Each key is replaced by its value as a whole word, for example the C# base becomes
            // the Java super.
            foreach (string keyword in KeywordReplacements.Keys)
            {
                CodeStringHelper.ReplaceWholeWord(ref line, keyword, KeywordReplacements[keyword], true, false, true);
            }
            // "global::" qualifiers are removed with and without the space, and TypeNameConverter
            // handles the remaining forms.
            CodeStringHelper.ReplaceWholeWord(ref line, "global::", "", true, false, true);
            CodeStringHelper.ReplaceWholeWord(ref line, "global ::", "", true, false, true);
            TypeNameConverter.RemoveGlobalQualifiers(ref line);
        }

        internal static void RestoreKeywords(ref string line)
        {
            foreach (KeyValuePair<string, string> keyword in KeywordReplacements)
            {
                // This is the reverse mapping, turning each replacement value back into its key.
                CodeStringHelper.ReplaceWholeWord(ref line, keyword.Value, keyword.Key, true, false, true);
            }
        }

        private static void RemoveShadowsModifier(ref string line)
        {
            int newIndex = CodeStringHelper.FindWholeWord(line, KeywordNames.New, 0, false, true, false);
            // The first whole-word new is taken as the hiding modifier unless it follows ':' or is
            // directly followed by '(', as in a new() constraint. The modifier is then removed
            // with a to-do.
            if (newIndex > -1 && CodeStringHelper.PreviousNonSpaceChar(line, newIndex - 1) != ':' && CodeStringHelper.NextNonSpaceChar(line, newIndex + KeywordNames.New.Length) != '(')
            {
                JavaConversionStatistics.AddToDoItem(ToDoItemGroup.NoEquivalentToShadows);
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.New + " ", "", false, false, true);
            }
        }

        /// <summary>
        /// Shared by class, struct and interface conversion. It normalises the modifiers, splits
        /// the declaration into name, type parameters, base list and constraints, and rebuilds it
        /// with Java extends and implements clauses.
        /// </summary>
        private static void ConvertTypeDeclaration(ref string line, string className, bool isClass, bool isInterface, bool isTopLevel, out string baseClass, out int baseClassTypeArgumentCount, out bool hasInterfaces, out bool isFinal, out List<string> interfaces)
        {
            baseClass = "";
            baseClassTypeArgumentCount = 0;
            hasInterfaces = false;
            isFinal = false;
            interfaces = new List<string>();
            TypeDeclarationHelper.ConvertTypeModifiers(ref line, className);
            ConvertAccessModifier(ref line, isTopLevel, true);
            RemoveShadowsModifier(ref line);
            if (isClass)
            {
                // A top-level static class becomes final, because Java top-level classes cannot be
                // static. sealed also becomes final, and both set isFinal.
                if (isTopLevel)
                {
                    if (CodeStringHelper.FindWholeWord(line, KeywordNames.Static, 0, false, true, false) > -1)
                    {
                        CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Static + " ", KeywordNames.Final + " ", false, false, true);
                        isFinal = true;
                    }
                }
                if (CodeStringHelper.FindWholeWord(line, KeywordNames.Sealed, 0, false, true, false) > -1)
                {
                    CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Sealed, KeywordNames.Final, false, false, true);
                    isFinal = true;
                }
            }

            string declaration, typeParameters, baseTypes, constraints;
            // The line is reduced to the declaration part here and rebuilt with the type
            // parameters and inheritance clause at the end.
            SignatureHelper.SplitTypeDeclaration(line, out declaration, out typeParameters, out baseTypes, out constraints);
            line = declaration;
            if (typeParameters.Length > 0)
            {
                // C# variance markers on type parameters are removed with a to-do.
                if (CodeStringHelper.FindWholeWord(typeParameters, "out ", 0, false, true, false) > -1 || CodeStringHelper.FindWholeWord(typeParameters, "in ", 0, false, true, false) > -1)
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.GenericCovarianceContravariance);
                    CodeStringHelper.ReplaceWholeWord(ref typeParameters, "out ", "", true, false, true);
                    CodeStringHelper.ReplaceWholeWord(ref typeParameters, "in ", "", true, false, true);
                }
                if (constraints.Length > 0)
                {
                    ConvertGenericConstraints(ref typeParameters, constraints);
                }
            }

            string inheritance = "";
            if (baseTypes.Length > 0)
            {
                if (isClass)
                {
                    // For a class, the first base type decides. If SignatureHelper.IsInterfaceName
                    // accepts it, every base goes after implements. Otherwise it becomes the
                    // extends target and the rest are implemented.
                    string[] baseTypeList = StringFunctions.SplitOutsideGroupsAndAngles(baseTypes, ',');
                    string firstBase = baseTypeList[0].Trim();
                    string firstBaseName;
                    int typeArgumentCount = 0;
                    if (StringFunctions.EndsWith(firstBase, '>'))
                    {
                        int angleStart = StringHelperClass.StringBetweenStart(firstBase, firstBase.Length - 1, StringHelperClass.StringBetweenType.Angle);
                        if (angleStart > -1)
                        {
                            string typeArguments = firstBase.Substring(angleStart);
                            // Only the first base's type arguments are counted. For example
                            // "Base<int>" gives firstBaseName "Base" and a count of 1.
                            typeArgumentCount = JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
                            firstBaseName = firstBase.Substring(0, angleStart).TrimEnd(new char[0]);
                        }
                        else
                        {
                            firstBaseName = firstBase;
                        }
                    }
                    else
                    {
                        firstBaseName = firstBase;
                    }

                    if (SignatureHelper.IsInterfaceName(firstBaseName))
                    {
                        hasInterfaces = true;
                        inheritance = " " + KeywordNames.Implements + " " + baseTypes;
                        interfaces.Add(firstBase);
                        for (int b = 1; b < baseTypeList.Length; b++)
                        {
                            interfaces.Add(baseTypeList[b].Trim());
                        }
                    }
                    else
                    {
                        hasInterfaces = baseTypeList.Length > 1;
                        // Example: "A : Base<int>, IFoo, IBar" gives " extends Base<int>
                        // implements IFoo, IBar", baseClass "Base<int>" and interfaces IFoo and
                        // IBar.
                        baseClass = firstBase;
                        baseClassTypeArgumentCount = typeArgumentCount;
                        inheritance = " " + KeywordNames.Extends + " " + baseClass;
                        if (hasInterfaces)
                        {
                            inheritance = inheritance + " " + KeywordNames.Implements + " ";
                            for (int b = 1; b < baseTypeList.Length; b++)
                            {
                                if (b > 1)
                                {
                                    inheritance += ", ";
                                }
                                inheritance += baseTypeList[b].Trim();
                                interfaces.Add(baseTypeList[b].Trim());
                            }
                        }
                    }
                }
                else
                {
                    // Interfaces extend their base interfaces, and struct base lists become
                    // implements. In both cases hasInterfaces is true and the base list text is
                    // used as written.
                    if (isInterface)
                    {
                        inheritance = " " + KeywordNames.Extends + " " + baseTypes;
                    }
                    else
                    {
                        inheritance = " " + KeywordNames.Implements + " " + baseTypes;
                    }
                    hasInterfaces = true;
                }
            }
            line = line + typeParameters + inheritance;
            CodeStringHelper.CollapseSpaces(ref line);
        }

        /// <summary>
        /// Converts the accessor lines of a property block into getter and setter methods.
        /// </summary>
        private static void ConvertPropertyAccessors(List<string> codeLines, int lineIndex, string propertyName, string propertyType, string indexerParameters, string accessModifier, string indent, bool isVirtual, bool isSealed, bool isOverride, bool isObsolete, bool isStatic)
        {
            // The property's closing line is overwritten with "ignore", the same marker used
            // elsewhere in this class for replaced lines, because each accessor becomes a method
            // of its own.
            int blockEnd = DeclarationHelper.FindBlockEnd(codeLines, lineIndex);
            if (blockEnd > -1)
            {
                codeLines[blockEnd] = "ignore";
            }
            int baseIndentLength = indent.Length;
            int accessorIndentLength = 0;
            // Each flag adds its keyword with a trailing space, so the result can sit directly in
            // front of the property type.
            string modifiers = (isStatic ? KeywordNames.Static + " " : "") + (isVirtual ? KeywordNames.Virtual + " " : "") + (isSealed ? KeywordNames.Sealed + " " : "") + (isOverride ? KeywordNames.Override + " " : "");
            bool openBraceRemoved = false;
            bool getterFound = false;
            bool setterFound = false;
            for (int i = lineIndex + 1; i < blockEnd; i++)
            {
                string accessorLine = codeLines[i].TrimEnd(new char[0]);
                string comment;
                TypeParser.SplitTrailingComment(ref accessorLine, out comment);
                // Only the first lone '{' after the declaration, the property's own opening brace,
                // is dropped.
                if (!openBraceRemoved && accessorLine.Trim() == "{")
                {
                    codeLines[i] = "ignore";
                    openBraceRemoved = true;
                }
                else
                {
                    // An accessor's expression body gets the block of its long form first.
                    if (BlockHelper.ConvertExpressionBodiedAccessor(ref accessorLine, codeLines, i))
                    {
                        // The scan end moves by three to match the lines added by the expansion,
                        // so it still stops at the property's closing line.
                        blockEnd += 3;
                    }
                    bool isGetter = false;
                    // A bare get accessor takes the property's access modifier. A get with its own
                    // modifier, such as "private get", keeps that one. Only the first getter found
                    // is converted.
                    if (!getterFound && accessorLine.Trim() == KeywordNames.Get)
                    {
                        string getter = indent + accessModifier + " " + modifiers + propertyType + " " + KeywordNames.Get;
                        if (isObsolete)
                        {
                            getter = indent + "[Obsolete()]" + getter.TrimStart(new char[0]);
                        }
                        codeLines[i] = getter;
                        isGetter = true;
                    }
                    else if (!getterFound && CodeStringHelper.FindWholeWord(accessorLine, KeywordNames.Get, 0, false, true, false) > -1)
                    {
                        string getterAccess = SignatureHelper.GetAccessModifier(accessorLine);
                        string getter = indent + getterAccess + " " + modifiers + propertyType + " " + KeywordNames.Get;
                        if (isObsolete)
                        {
                            getter = indent + "[Obsolete()]" + getter.TrimStart(new char[0]);
                        }
                        codeLines[i] = getter;
                        isGetter = true;
                    }

                    if (isGetter)
                    {
                        getterFound = true;
                        // The accessor's indent is saved so the body lines after it can be shifted
                        // left.
                        accessorIndentLength = CodeStringHelper.GetIndent(accessorLine).Length;
                        // The header gets the name and any indexer parameters, giving for example
                        // "public int getCount()" or "public String getItem(int i)".
                        codeLines[i] = codeLines[i] + propertyName.TrimStart(new char[] { '@' }) + "(" + indexerParameters + ")";
                    }
                    else
                    {
                        bool isSetter = false;
                        if (!setterFound && accessorLine.Trim() == KeywordNames.Set)
                        {
                            string setter = indent + accessModifier + " " + modifiers + KeywordNames.Void + " " + KeywordNames.Set;
                            if (isObsolete)
                            {
                                setter = indent + "[Obsolete()]" + setter.TrimStart(new char[0]);
                            }
                            codeLines[i] = setter;
                            isSetter = true;
                        }
                        else if (!setterFound && CodeStringHelper.FindWholeWord(accessorLine, KeywordNames.Set, 0, false, true, false) > -1)
                        {
                            string setterAccess = SignatureHelper.GetAccessModifier(accessorLine);
                            string setter = indent + setterAccess + " " + modifiers + KeywordNames.Void + " " + KeywordNames.Set;
                            if (isObsolete)
                            {
                                setter = indent + "[Obsolete()]" + setter.TrimStart(new char[0]);
                            }
                            codeLines[i] = setter;
                            isSetter = true;
                        }

                        if (isSetter)
                        {
                            setterFound = true;
                            accessorIndentLength = CodeStringHelper.GetIndent(accessorLine).Length;
                            // The setter adds a value parameter after any indexer parameters, as
                            // in "public void setItem(int i, String value)".
                            codeLines[i] = codeLines[i] + propertyName.TrimStart(new char[] { '@' }) + "(" + (indexerParameters.Length > 0 ? indexerParameters + ", " : "") + propertyType + " " + KeywordNames.Value + ")";
                        }
                        else if (accessorIndentLength > baseIndentLength)
                        {
                            int leadingSpaces = accessorLine.Length - accessorLine.TrimStart(new char[0]).Length;
                            int excessIndent = accessorIndentLength - baseIndentLength;
                            if (leadingSpaces >= excessIndent)
                            {
                                int newIndent = leadingSpaces - excessIndent;
                                codeLines[i] = new string(' ', newIndent) + codeLines[i].TrimStart(new char[0]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts C# 'where' constraints into Java type parameter bounds.
        /// </summary>
        private static void ConvertGenericConstraints(ref string typeParameters, string constraints)
        {
            // The constraint text must start with where; otherwise the type parameters are left
            // unchanged.
            if (!StringFunctions.StartsWith(constraints, KeywordNames.Where))
            {
                return;
            }
            string result = "<";
            // Names are read from between the angle brackets, so "<K, V>" yields K and V, and each
            // is copied to the result in its original order.
            string[] names = CodeStringHelper.SplitOutsideBrackets(StringHelperClass.StringBetween(typeParameters, 0, StringHelperClass.StringBetweenType.Angle), ',');
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i].Trim();
                if (i > 0)
                {
                    result += ", ";
                }
                result += name;
                // For each name, the constraint list runs from the ':' after "where NAME" to the
                // next where, or to the end of the text.
                int whereIndex = CodeStringHelper.FindWholeWord(constraints, KeywordNames.Where + " " + name, 0, false, true, false);
                if (whereIndex > -1)
                {
                    int colonIndex = StringFunctions.IndexOf(constraints, ":", whereIndex);
                    if (colonIndex > -1)
                    {
                        string constraintList;
                        int nextWhere = CodeStringHelper.FindWholeWord(constraints, KeywordNames.Where, colonIndex, false, true, false);
                        if (nextWhere > -1)
                        {
                            constraintList = constraints.Substring(colonIndex + 1, nextWhere - colonIndex - 1).Trim();
                        }
                        else
                        {
                            constraintList = constraints.Substring(colonIndex + 1).Trim();
                        }
                        if (constraintList.Length > 0)
                        {
                            string bounds = "";
                            string[] parts = CodeStringHelper.SplitOutsideBrackets(constraintList, ',');
                            int boundCount = 0;
                            for (int p = 0; p < parts.Length; p++)
                            {
                                string part = parts[p].Trim();
                                // class is dropped without a note, and new() and struct each get a
                                // to-do. Every other constraint becomes a bound joined with " & ".
                                // For example "where T : class, IComparable<T>, new()" on "<T>"
                                // gives "<T extends IComparable<T>>".
                                if (!(part == "class"))
                                {
                                    if (part == "new()" || part == "struct")
                                    {
                                        JavaConversionStatistics.AddToDoItem(ToDoItemKind.ToDo, "The C# '" + part + "' constraint has no equivalent in Java:");
                                        JavaConversionStatistics.CompleteToDoItem();
                                    }
                                    else
                                    {
                                        boundCount++;
                                        if (boundCount > 1)
                                        {
                                            bounds += " & ";
                                        }
                                        bounds += part;
                                    }
                                }
                            }
                            if (bounds.Length > 0)
                            {
                                result = result + " " + KeywordNames.Extends + " " + bounds;
                            }
                        }
                    }
                }
            }
            result += ">";
            typeParameters = result;
        }

        internal static void ConvertStructDeclaration(ref string line, string structName, bool isTopLevel, out bool hasInterfaces, out List<string> interfaces)
        {
            // readonly and ref struct modifiers are removed with their own to-dos. The struct
            // keyword then becomes "final class", since a struct cannot be extended.
            if (CodeStringHelper.FindWholeWord(line, KeywordNames.ReadOnly, 0, false, true, false) > -1)
            {
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.ReadOnly + " ", "", false, false, true);
                JavaConversionStatistics.AddToDoItem(ToDoItemGroup.ReadOnlyStruct);
            }
            if (CodeStringHelper.FindWholeWord(line, KeywordNames.Ref, 0, false, true, false) > -1)
            {
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Ref + " ", "", false, false, true);
                JavaConversionStatistics.AddToDoItem(ToDoItemGroup.RefStruct);
            }
            CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Struct + " ", KeywordNames.Final + " " + KeywordNames.Class + " ", false, false, true);
            string baseClass;
            bool isFinal;
            int baseClassTypeArgumentCount;
            ConvertTypeDeclaration(ref line, structName, false, false, isTopLevel, out baseClass, out baseClassTypeArgumentCount, out hasInterfaces, out isFinal, out interfaces);
            // A nested struct, and likewise a nested class below, is made static, so in Java it
            // does not need an enclosing instance.
            if (!isTopLevel && CodeStringHelper.FindWholeWord(line, KeywordNames.Static, 0, false, true, false) == -1)
            {
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Class, KeywordNames.Static + " " + KeywordNames.Class, false, false, true);
            }
        }

        internal static void ConvertClassDeclaration(ref string line, string className, bool isTopLevel, out string baseClass, out int baseClassTypeArgumentCount, out bool hasInterfaces, out bool isFinal, out List<string> interfaces)
        {
            ConvertTypeDeclaration(ref line, className, true, false, isTopLevel, out baseClass, out baseClassTypeArgumentCount, out hasInterfaces, out isFinal, out interfaces);
            if (!isTopLevel && CodeStringHelper.FindWholeWord(line, KeywordNames.Static, 0, false, true, false) == -1)
            {
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Class, KeywordNames.Static + " " + KeywordNames.Class, false, false, true);
            }
        }

        internal static void ConvertEnumDeclaration(ref string line, bool isTopLevel, bool asClass, out string underlyingType)
        {
            ConvertAccessModifier(ref line, isTopLevel, true);
            // The enum's underlying type after ':' is passed to
            // SyntaxHelper.NoteUnsupportedSyntax, returned to the caller, and cut from the line.
            int colonIndex = line.IndexOf(':');
            if (colonIndex > -1)
            {
                underlyingType = line.Substring(colonIndex + 1).Trim();
                SyntaxHelper.NoteUnsupportedSyntax(underlyingType);
                line = line.Substring(0, colonIndex);
            }
            else
            {
                underlyingType = "";
            }
            RemoveShadowsModifier(ref line);
            // When the enum is to be emitted as a class, the enum keyword is replaced by class.
            if (asClass)
            {
                CodeStringHelper.ReplaceWholeWord(ref line, KeywordNames.Enum, KeywordNames.Class, false, false, true);
            }
        }

        internal static void ConvertInterfaceDeclaration(ref string line, string interfaceName, bool isTopLevel, out List<string> interfaces)
        {
            string baseClass;
            bool hasInterfaces, isFinal;
            int baseClassTypeArgumentCount;
            ConvertTypeDeclaration(ref line, interfaceName, false, true, isTopLevel, out baseClass, out baseClassTypeArgumentCount, out hasInterfaces, out isFinal, out interfaces);
        }

        /// <summary>
        /// Converts the 'is' operator into 'instanceof'.
        /// </summary>
        internal static void ConvertIsOperator(ref string line)
        {
            int isIndex = -1;
            while ((isIndex = CodeStringHelper.FindWholeWord(line, KeywordNames.Is, isIndex + 1, false, true, false)) > -1)
            {
                int afterIs = isIndex + KeywordNames.Is.Length;
                // The type operand is read from just after the keyword and then located in the
                // line from that point.
                string type = TypeParser.GetExpressionAfter(line, afterIs, ExpressionScanOptions.None);
                if (type.Length > 0)
                {
                    int typeIndex = StringFunctions.IndexOf(line, type, afterIs);
                    int afterType = typeIndex + type.Length;
                    if (afterType < line.Length)
                    {
                        // An identifier after the type means a pattern variable, as in "x is Foo
                        // f". It is left in place and only a to-do is queued.
                        string patternVariable = IdentifierHelper.GetLeadingQualifiedName(line.Substring(afterType));
                        if (patternVariable.Length > 0 && !TargetLanguage.KeywordCheck(patternVariable))
                        {
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.IsOperatorPatternVariable);
                        }
                    }
                    // instanceof needs a reference type, so a primitive operand is swapped for the
                    // boxed type that SyntaxHelper.GetBoxedType returns.
                    if (AllArrayNames.IsPrimitiveType(type))
                    {
                        CodeStringHelper.ReplaceAt(ref line, typeIndex, type.Length, SyntaxHelper.GetBoxedType(type));
                    }
                }
                // The keyword is replaced last: the type lies after it, so changing the type first
                // keeps isIndex valid.
                CodeStringHelper.ReplaceAt(ref line, isIndex, KeywordNames.Is.Length, KeywordNames.InstanceOf);
            }
        }

        /// <summary>
        /// Converts typeof(X) into X.class.
        /// </summary>
        internal static void ConvertTypeOf(ref string line)
        {
            int typeOfIndex = -1;
            while ((typeOfIndex = CodeStringHelper.FindWholeWord(line, "typeof(", typeOfIndex + 1, false, true, false)) > -1)
            {
                int parenthesisStart = line.IndexOf('(', typeOfIndex);
                int parenthesisEnd = StringHelperClass.StringBetweenFinish(line, parenthesisStart, StringHelperClass.StringBetweenType.Round);
                if (parenthesisEnd > -1)
                {
                    string type = StringHelperClass.StringBetween(line, parenthesisStart, parenthesisEnd);
                    // The replaced span runs from the 't' of typeof through the matching ')', so
                    // "typeof(Foo)" becomes "Foo.class". Unbalanced brackets are left alone.
                    CodeStringHelper.ReplaceAt(ref line, typeOfIndex, 1 + parenthesisEnd - typeOfIndex, type + ".class");
                }
            }
        }

        /// <summary>
        /// Performs field or local variable declaration conversion.
        /// </summary>
        internal static void ConvertFieldDeclaration(ref string codeLine, bool isField, string className, bool registerField, bool unusedOption, List<string> codeLines, int lineIndex, int declarationLineIndex, bool isNonSerialized)
        {
            string accessModifier;
            // A field with no access modifier is treated as private. A non-serialized field gets
            // transient, but only when registerField is false.
            if (isField)
            {
                accessModifier = SignatureHelper.GetAccessModifier(codeLine);
                if (accessModifier.Length == 0)
                {
                    accessModifier = KeywordNames.Private;
                    if (isNonSerialized && !registerField)
                    {
                        codeLine = CodeStringHelper.GetIndent(codeLine) + "transient " + codeLine.TrimStart(new char[0]);
                    }
                }
                else if (isNonSerialized && !registerField)
                {
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, accessModifier, accessModifier + " transient", false, false, true);
                }
                ConvertAccessModifier(ref codeLine, false, true);
            }
            else
            {
                accessModifier = "";
            }

            bool isConst = CodeStringHelper.FindWholeWord(codeLine, KeywordNames.Const, 0, false, true, false) > -1;
            if (isField)
            {
                if (isConst)
                {
                    // A const field becomes static final. A readonly field with an initializer
                    // becomes final, and one without an initializer loses the modifier.
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, KeywordNames.Const, KeywordNames.Static + " " + KeywordNames.Final, false, false, true);
                }
                if (CodeStringHelper.FindWholeWord(codeLine, KeywordNames.ReadOnly, 0, false, true, false) > -1)
                {
                    if (CodeStringHelper.IndexOfCode(codeLine, '=', 0, false) > -1)
                    {
                        CodeStringHelper.ReplaceWholeWord(ref codeLine, KeywordNames.ReadOnly, KeywordNames.Final, false, false, true);
                    }
                    else
                    {
                        CodeStringHelper.ReplaceWholeWord(ref codeLine, KeywordNames.ReadOnly + " ", "", false, false, true);
                    }
                }
                int newIndex = CodeStringHelper.FindWholeWord(codeLine, KeywordNames.New, 0, false, true, false);
                // For a field, new is the hiding modifier only when it is not after '=', not after
                // throw, and not inside braces or round brackets.
                if (newIndex > -1 && (newIndex == 0 || CodeStringHelper.PreviousNonSpaceChar(codeLine, newIndex - 1) != '=') && (newIndex <= 0 || !CodeStringHelper.EndsWithWord(codeLine.Substring(0, newIndex).TrimEnd(new char[0]), KeywordNames.Throw, false, true)) && (!StringHelperClass.IsInsideBrackets(codeLine, newIndex, StringHelperClass.StringBetweenType.Curly) && !StringHelperClass.IsInsideBrackets(codeLine, newIndex, StringHelperClass.StringBetweenType.Round)))
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.NoEquivalentToShadows);
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, KeywordNames.New + " ", "", false, false, true);
                }
            }
            else if (isConst)
            {
                // A local const becomes final.
                CodeStringHelper.ReplaceWholeWord(ref codeLine, KeywordNames.Const, KeywordNames.Final, false, false, true);
            }

            bool isStatic = CodeStringHelper.FindWholeWord(codeLine, KeywordNames.Static, 0, false, true, false) > -1;
            string typeName, javaType, arraySuffix, typeArguments;
            List<string> names;
            bool isVar;
            SpecialVariableKind specialKind;
            // Nothing below runs unless ParseVariableDeclaration recognises the line as a
            // declaration.
            if (ConversionHelper.ParseVariableDeclaration(codeLine, isField, codeLines, lineIndex, out typeName, out javaType, out arraySuffix, out names, out typeArguments, out isVar, out specialKind))
            {
                string readerName = "";
                int readLineIndex;
                // A single local FileReader whose ReadLine() is called later in scope gets a
                // BufferedReader wrapper declared on the next line. It is named after the reader
                // with "BufferedReader" appended and recorded on the variable below.
                if (specialKind == SpecialVariableKind.FileReader && !isField && names.Count == 1 && DeclarationHelper.ContainsInScope(codeLines, names[0] + ".ReadLine()", lineIndex + 1, false, false, out readLineIndex, "", false))
                {
                    readerName = names[0] + "BufferedReader";
                    codeLines.Insert(lineIndex + 1, CodeStringHelper.GetIndent(codeLine) + "java.io.BufferedReader " + readerName + " = new java.io.BufferedReader(" + names[0] + ");");
                }
                if (typeName == "dynamic")
                {
                    JavaConversionStatistics.AddToDoItem(ToDoItemGroup.DynamicKeyword);
                }

                // Uninitialised scalars may get a value. Struct types get their default, since a
                // C# struct variable always holds one. Enum fields get their first constant, as in
                // "MyEnum e = MyEnum.values()[0];". A local later passed as "out name" gets its
                // default too, because ResolveRefArgument wraps its current value in a RefObject.
                if (!isConst && !codeLine.Contains("=") && arraySuffix.Length == 0)
                {
                    bool needsDefaultValue = false;
                    int outUsageIndex;
                    if (TypeDeclarationHelper.IsStructType(javaType))
                    {
                        needsDefaultValue = true;
                    }
                    else if (isField)
                    {
                        if (TargetLanguage.IsEnum(typeName))
                        {
                            codeLine = codeLine.TrimEnd(new char[] { ';' }) + " = " + javaType + ".values()[0];";
                        }
                    }
                    else if (DeclarationHelper.ContainsInScope(codeLines, "out " + names[0], lineIndex + 1, false, false, out outUsageIndex, "", false))
                    {
                        needsDefaultValue = true;
                    }
                    if (needsDefaultValue)
                    {
                        codeLine = codeLine.TrimEnd(new char[] { ';' }) + " = " + SyntaxHelper.GetDefaultValue(javaType, typeArguments, false) + ";";
                    }
                }

                bool register;
                // Locals are always registered. Fields are registered only when registerField is
                // set; otherwise an existing entry is refreshed.
                if (registerField || !isField)
                {
                    register = true;
                }
                else
                {
                    register = false;
                }

                for (int n = 0; n < names.Count; n++)
                {
                    if (register)
                    {
                        VariableRegistry.RegisterVariable(names[n], className, isField, accessModifier, typeArguments, isStatic, arraySuffix, false, accessModifier == "protected", typeName, isConst, declarationLineIndex, false, specialKind);
                        if (n == 0 && !isField && specialKind == SpecialVariableKind.FileReader && readerName.Length > 0)
                        {
                            FieldData variable = VariableRegistry.GetVariable(names[n]);
                            if (variable != null && variable.Reader != null)
                            {
                                variable.Reader.BufferedReaderName = readerName;
                            }
                        }
                        if (isField)
                        {
                            if (isStatic)
                            {
                                bool isPrivate = CodeStringHelper.FindWholeWord(codeLine, KeywordNames.Private + " ", 0, false, true, false) > -1;
                                // Static fields are also added to MemberMappingsMap under the
                                // current class, with their private and array flags.
                                MemberMappingsMap.AddMapping(names[n], CurrentClass.Name, true, false, false, 0, 0, isPrivate, arraySuffix.Length > 0);
                            }
                        }
                    }
                    else
                    {
                        FieldData existingVariable;
                        if (isField && VariableRegistry.TryGetVariable(names[n], out existingVariable))
                        {
                            VariableRegistry.RefreshVariable(names[n], existingVariable);
                        }
                    }
                }

                if (isVar)
                {
                    // var is replaced by the inferred Java type with its type arguments and array
                    // suffix.
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, "var", javaType + typeArguments + arraySuffix, true, false, true);
                }
                else
                {
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, typeName, javaType, false, false, true);
                    // After the type name is replaced, these two fix-ups put typeName back where
                    // it stood as the declared variable name, either right after the converted
                    // type or right after a closing '>'.
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, javaType + " " + javaType, javaType + " " + typeName, false, false, true);
                    CodeStringHelper.ReplaceWholeWord(ref codeLine, "> " + javaType, "> " + typeName, false, false, true);
                    if (codeLine.Contains("="))
                    {
                        SyntaxHelper.ConvertInitializer(ref codeLine, typeArguments);
                    }
                }

                int equalsIndex = codeLine.IndexOf('=');
                // A brace initializer after '=' on an array declaration is rewritten by
                // CodeGeneration.ConvertArrayInitializer.
                if (arraySuffix.Length > 0 && equalsIndex > -1 && CodeStringHelper.NextNonSpaceChar(codeLine, equalsIndex + 1) == '{')
                {
                    int braceStart = codeLine.IndexOf('{', equalsIndex + 1);
                    int braceEnd = StringHelperClass.StringBetweenFinish(codeLine, braceStart, StringHelperClass.StringBetweenType.Curly);
                    CodeGeneration.ConvertArrayInitializer(ref codeLine, javaType, InitializerKind.ArrayType, braceStart, ref braceEnd);
                }
            }
        }

        /// <summary>
        /// Registers and converts the variable declared in a for statement.
        /// </summary>
        internal static void ConvertForStatement(ref string codeLine, int currentLineNum)
        {
            string initializer, condition, iterator;
            DeclarationHelper.SplitForStatement(codeLine, out initializer, out condition, out iterator);
            string variableName, variableType, value;
            // Only an initializer that declares a typed variable is handled. For example "for (int
            // i = 0; ...)" registers i as int from the next line on and converts the type in
            // place.
            DeclarationHelper.SplitDeclaration(initializer, true, out variableName, out variableType, out value);
            if (variableType.Length > 0)
            {
                string typeName, typeArguments, arraySuffix;
                TypeParser.SplitType(variableType, out typeName, out typeArguments, out arraySuffix);
                string javaType = TypeTranslator.TranslateType(typeName);
                VariableRegistry.RegisterVariable(variableName, "", false, "", typeArguments, false, arraySuffix, false, false, typeName, false, currentLineNum + 1, false, SpecialVariableKind.None);
                CodeStringHelper.ReplaceWholeWord(ref codeLine, variableType, javaType + typeArguments + arraySuffix, false, false, true);
            }
        }

        /// <summary>
        /// Perform conversion of a foreach statement to a Java enhanced for statement.
        /// </summary>
        internal static void ConvertForEachStatement(ref string codeLine, List<string> codeLines, int lineIndex, out string extraCode, int scopeLineIndex)
        {
            extraCode = "";
            int parenthesisStart = codeLine.IndexOf('(');
            int inIndex;
            // The collection is the text after in minus its last character, which is taken to be
            // the header's closing ')'. So "foreach (var x in items)" yields "items".
            string declaration = SignatureHelper.GetForEachDeclaration(codeLine, parenthesisStart, out inIndex);
            string afterIn = codeLine.Substring(inIndex + KeywordNames.In.Length).Trim();
            string collection = afterIn.Substring(0, afterIn.Length - 1);
            string typeName, javaType, arraySuffix, typeArguments;
            List<string> names;
            bool isVar;
            SpecialVariableKind specialKind;
            if (ConversionHelper.ParseVariableDeclaration(declaration, false, codeLines, lineIndex, out typeName, out javaType, out arraySuffix, out names, out typeArguments, out isVar, out specialKind))
            {
                // A Map.Entry loop variable iterates entrySet(). It is inserted only when the
                // header's closing ')' is the last character of the line.
                if (javaType == "java.util.Map.Entry")
                {
                    int parenthesisEnd = StringHelperClass.StringBetweenFinish(codeLine, parenthesisStart, StringHelperClass.StringBetweenType.Round);
                    if (parenthesisEnd == codeLine.Length - 1)
                    {
                        codeLine = codeLine.Insert(parenthesisEnd, ".entrySet()");
                    }
                }
                // For var, the element type is inferred from the collection. Arrays use their
                // element type, dictionaries become Map.Entry over entrySet(), and strings become
                // char. Anything else uses the type inferred for collection[0], and a to-do is
                // queued when nothing can be inferred.
                if (isVar)
                {
                    string inferredType, inferredTypeArguments, inferredArraySuffix;
                    if (AllArrayNames.TryInferType(collection, true, out inferredType, out inferredTypeArguments, out inferredArraySuffix, true))
                    {
                        if (inferredArraySuffix.Length > 0)
                        {
                            typeName = inferredType;
                            javaType = TypeTranslator.TranslateType(typeName);
                            typeArguments = inferredTypeArguments;
                            CodeStringHelper.ReplaceWholeWord(ref codeLine, "var", javaType, false, false, true);
                        }
                        else if (inferredTypeArguments.Length > 0 && TypeDeclarationHelper.IsDictionaryType(inferredType))
                        {
                            int parenthesisEnd = StringHelperClass.StringBetweenFinish(codeLine, parenthesisStart, StringHelperClass.StringBetweenType.Round);
                            if (parenthesisEnd == codeLine.Length - 1)
                            {
                                codeLine = codeLine.Insert(parenthesisEnd, ".entrySet()");
                            }
                            typeName = "KeyValuePair";
                            javaType = "java.util.Map.Entry";
                            typeArguments = inferredTypeArguments;
                            CodeStringHelper.ReplaceWholeWord(ref codeLine, "var", javaType + inferredTypeArguments, false, false, true);
                        }
                        else if (inferredTypeArguments.Length == 0 && AllArrayNames.GetTypeCategory(inferredType) == TypeCategory.String)
                        {
                            typeName = "char";
                            javaType = "char";
                            CodeStringHelper.ReplaceWholeWord(ref codeLine, "var", javaType, false, false, true);
                        }
                        else
                        {
                            string elementType, elementTypeArguments, elementArraySuffix;
                            if (AllArrayNames.TryInferType(collection + "[0]", true, out elementType, out elementTypeArguments, out elementArraySuffix, true))
                            {
                                typeName = elementType;
                                javaType = TypeTranslator.TranslateType(typeName);
                                typeArguments = elementTypeArguments;
                                arraySuffix = elementArraySuffix;
                                CodeStringHelper.ReplaceWholeWord(ref codeLine, "var", javaType + elementTypeArguments + elementArraySuffix, false, false, true);
                            }
                            else
                            {
                                JavaConversionStatistics.AddToDoItem(ToDoItemGroup.ImplicitTyping);
                            }
                        }
                    }
                    else
                    {
                        JavaConversionStatistics.AddToDoItem(ToDoItemGroup.ImplicitTyping);
                    }
                }
                // The loop variable is registered from the line after scopeLineIndex.
                VariableRegistry.RegisterVariable(names[0], "", false, "", typeArguments, false, arraySuffix, true, false, typeName, false, scopeLineIndex + 1, false, SpecialVariableKind.None);
            }
            // "foreach" becomes "for" and " in " becomes " : ", giving the Java enhanced for form.
            CodeStringHelper.ReplaceText(ref codeLine, KeywordNames.For + KeywordNames.Each, KeywordNames.For, false, false, true);
            CodeStringHelper.ReplaceText(ref codeLine, " " + KeywordNames.In + " ", " : ", false, false, true);
        }

        internal static void ConvertLockStatement(ref string codeLine)
        {
            CodeStringHelper.ReplaceWholeWord(ref codeLine, "lock", "synchronized", false, false, true);
        }

        /// <summary>
        /// Converts a using block into try-with-resources or into a try/finally block with close calls.
        /// </summary>
        internal static void ConvertUsingBlockStatement(ref string codeLine, bool addOpeningBrace, bool useTryWithResources, out string usingStatement, out string codesToAdd)
        {
            codesToAdd = "";
            // In try-with-resources mode the header becomes "try (...)". Otherwise the original
            // line is commented out into usingStatement, resource declarations follow it, and a
            // to-do is queued.
            if (useTryWithResources)
            {
                usingStatement = "";
            }
            else
            {
                usingStatement = CodeStringHelper.NewLine + TypeParser.CommentOut(codeLine);
                JavaConversionStatistics.AddToDoItem(ToDoItemGroup.UsingBlock);
            }

            int startParen = codeLine.IndexOf('(');
            if (startParen > -1)
            {
                string indent = CodeStringHelper.GetIndent(codeLine);
                if (!useTryWithResources)
                {
                    // codesToAdd starts by closing the try and opening a finally block, and a
                    // close() call per named resource is added to it below.
                    codesToAdd = CodeStringHelper.NewLine + indent + "}" + CodeStringHelper.NewLine + indent + KeywordNames.Finally + CodeStringHelper.NewLine + indent + "{";
                }
                string resources = StringHelperClass.StringBetween(codeLine, startParen, StringHelperClass.StringBetweenType.Round).Trim();
                // Resources are split on top-level commas. lastType carries a declared type to
                // later declarators, so in "Stream a = x, b = y" the second part is converted as
                // "Stream b = y".
                string[] args = CodeStringHelper.SplitOutsideBrackets(resources, ',');
                string lastType = "";
                string resourceArgs = "";
                for (int i = 0; i < args.Length; i++)
                {
                    if (useTryWithResources && i > 0)
                    {
                        resourceArgs += "; ";
                    }
                    string arg = args[i].Trim();
                    string argname = "";
                    string leadingName = IdentifierHelper.GetLeadingQualifiedName(arg);
                    // A bare name is an existing variable; it is listed as a resource or closed in
                    // the finally block.
                    if (arg == leadingName)
                    {
                        argname = leadingName;
                        if (useTryWithResources)
                        {
                            resourceArgs += argname;
                        }
                    }
                    else if (StringFunctions.StartsWith(StringFunctions.RemoveSpaces(arg), leadingName + "="))
                    {
                        argname = leadingName;
                        string converted;
                        if (lastType.Length > 0)
                        {
                            converted = LineConverter.ConvertLine(indent + lastType + " " + arg + ";", true, false, null, true, "");
                        }
                        else
                        {
                            converted = LineConverter.ConvertLine(indent + arg + ";", true, false, null, true, "");
                        }
                        if (useTryWithResources)
                        {
                            resourceArgs += converted.TrimStart(new char[0]).TrimEnd(new char[] { ';' });
                        }
                        else
                        {
                            usingStatement = usingStatement + CodeStringHelper.NewLine + converted;
                        }
                    }
                    else
                    {
                        string declaration;
                        // An unnamed "new X(...)" resource gets a temporary variable declared with
                        // type X, so it can be closed.
                        if (CodeStringHelper.StartsWithWord(arg, KeywordNames.New, false, true))
                        {
                            leadingName = IdentifierHelper.GetLeadingQualifiedName(arg.Substring(KeywordNames.New.Length));
                            argname = CodeGeneration.NextTempVariableName;
                            declaration = indent + leadingName + " " + argname + " = " + arg + ";";
                        }
                        else
                        {
                            declaration = indent + arg + ";";
                            // For a generic type, the variable name is read after the closing '>'
                            // and the full generic type is kept in lastType.
                            if (StringFunctions.StartsWith(arg, leadingName + "<"))
                            {
                                int angleStart = arg.IndexOf('<');
                                int angleEnd = StringHelperClass.FindGenericsEnd(arg, angleStart);
                                if (angleEnd > -1)
                                {
                                    argname = IdentifierHelper.GetLeadingName(arg.Substring(angleEnd + 1));
                                    lastType = leadingName + arg.Substring(angleStart, 1 + angleEnd - angleStart);
                                }
                                else
                                {
                                    argname = "";
                                    lastType = leadingName;
                                }
                            }
                            else
                            {
                                argname = IdentifierHelper.GetLeadingName(arg.Substring(leadingName.Length));
                                lastType = leadingName;
                            }
                        }
                        string convertedDeclaration = LineConverter.ConvertLine(declaration, true, false, null, true, "");
                        if (useTryWithResources)
                        {
                            // In resource mode each converted declaration loses its trailing ';'
                            // and resources are joined with "; ".
                            resourceArgs += convertedDeclaration.TrimStart(new char[0]).TrimEnd(new char[] { ';' });
                        }
                        else
                        {
                            usingStatement = usingStatement + CodeStringHelper.NewLine + convertedDeclaration;
                        }
                    }

                    if (argname.Length > 0 && !useTryWithResources)
                    {
                        // Each named resource gets a close() call one indent deeper inside the
                        // finally block, in declaration order.
                        codesToAdd = codesToAdd + CodeStringHelper.NewLine + indent + CodeGeneration.IndentUnit + argname + ".close();";
                    }
                }

                if (useTryWithResources)
                {
                    // Try-with-resources replaces the line and returns. In the finally form
                    // codeLine itself stays as it is, and the caller gets usingStatement and
                    // codesToAdd.
                    codeLine = indent + "try (" + resourceArgs + ")";
                    return;
                }
                usingStatement = usingStatement + CodeStringHelper.NewLine + indent + KeywordNames.Try;
                if (addOpeningBrace)
                {
                    usingStatement = usingStatement + CodeStringHelper.NewLine + indent + "{";
                }
            }
        }

        /// <summary>
        /// Converts a line of enum members.
        /// </summary>
        internal static void ConvertEnumMemberLine(ref string codeLine, ConversionContext context, StringBuilder lastBlock, List<string> blocksList, int currentLine, ref bool insideComment, ref string commentText, ref bool isObsolete, ref bool isSerializable, ref string trailingComment, out bool handled)
        {
            handled = false;
            // Blank lines and lone braces are not handled. context carries EnumValue,
            // EnumValueAssigned and EnumValues across calls, so member lines must be passed in
            // source order.
            if (codeLine.Trim().Length > 0 && codeLine.Trim() != "{" && codeLine.Trim() != "}")
            {
                string indent = CodeStringHelper.GetIndent(codeLine);
                SyntaxHelper.NoteUnsupportedSyntax(codeLine);
                JavaConversionStatistics.FlushToDoItems(lastBlock);
                // A line counts as having assigned values when it contains '='. If it ends with
                // ',', a later line with '=' before the next line containing '}' also counts.
                bool hasAssignedValues = codeLine.Contains("=");
                if (!hasAssignedValues && StringFunctions.EndsWith(codeLine, ','))
                {
                    for (int i = currentLine + 1; i < blocksList.Count; i++)
                    {
                        if (blocksList[i].TrimStart(new char[0]).Contains("}"))
                        {
                            break;
                        }
                        if (blocksList[i].Contains("="))
                        {
                            hasAssignedValues = true;
                            break;
                        }
                    }
                }

                bool isLastLine = false;
                // A line ending with ',' is the last member line when the next code line starts
                // with '}', and its trailing comma is trimmed. A line without a trailing comma is
                // always treated as last.
                if (StringFunctions.EndsWith(codeLine, ','))
                {
                    int nextLineIndex = TypeParser.NextCodeLineIndex(blocksList, currentLine + 1);
                    if (nextLineIndex > -1 && StringFunctions.StartsWith(blocksList[nextLineIndex].TrimStart(new char[0]), '}'))
                    {
                        codeLine = codeLine.TrimEnd(new char[] { ',' });
                        isLastLine = true;
                    }
                }
                else
                {
                    isLastLine = true;
                }

                ConvertCSharpToJava.WriteAttributeWarning(codeLine, lastBlock, ref commentText, ref insideComment);
                bool preprocessFlag;
                StatementConversionHelper.RemoveCheckedExpressions(ref codeLine, out preprocessFlag);
                // Members are split on top-level commas, and empty pieces are skipped.
                string[] members = CodeStringHelper.SplitOutsideBrackets(codeLine, ',');
                for (int m = 0; m < members.Length; m++)
                {
                    string member = members[m].Trim();
                    if (member.Length != 0)
                    {
                        string attributes;
                        bool isNonSerialized, isFlags;
                        if (StringFunctions.StartsWith(member, '['))
                        {
                            // Obsolete and Serializable flags found on a member are written back
                            // through the caller's ref flags.
                            ConvertAttributes(ref member, out attributes, out isObsolete, out isSerializable, out isNonSerialized, out isFlags);
                        }
                        else
                        {
                            attributes = "";
                        }
                        string memberName = IdentifierHelper.GetLeadingName(member);
                        if (attributes.Length > 0)
                        {
                            JavaConversionStatistics.AddToDoItem(ToDoItemGroup.Attributes);
                            JavaConversionStatistics.FlushToDoItems(lastBlock);
                        }

                        string convertedMember;
                        int equalsIndex = member.IndexOf('=');
                        if (equalsIndex > -1)
                        {
                            // In an explicit value, earlier member names are replaced by their
                            // recorded values, so "B = A | 4" with A recorded as 1 gives "1 | 4".
                            // A value of the form "Prev + 1" is computed with
                            // ConversionUtilities.AddOne from Prev's value.
                            context.EnumValue = member.Substring(equalsIndex + 1).TrimStart(new char[0]);
                            foreach (string previousMember in context.EnumValues.Keys)
                            {
                                if (context.EnumValue == previousMember + " + 1" || context.EnumValue == previousMember + "+1")
                                {
                                    context.EnumValue = ConversionUtilities.AddOne(context.EnumValues[previousMember]);
                                }
                                else
                                {
                                    CodeStringHelper.ReplaceWholeWord(ref context.EnumValue, previousMember, context.EnumValues[previousMember], true, false, true);
                                }
                            }
                            ReplaceTypeNames(ref context.EnumValue);
                            if (context.EnumAsClass)
                            {
                                // In class form each member becomes a constant holding a new
                                // instance, for example "public static final E A = new E(1)".
                                convertedMember = "public static final " + context.EnumName + " " + member.Substring(0, equalsIndex).Trim() + " = new " + context.EnumName + "(" + context.EnumValue + ")";
                            }
                            else
                            {
                                if (context.EnumUnderlyingType.Length > 0)
                                {
                                    // For a Java enum the member becomes "Name(value)". When an
                                    // underlying type was declared, the value is adjusted to it
                                    // through TargetType.AdjustValue.
                                    TargetType cast = new TargetType(context.EnumUnderlyingType, "", "");
                                    cast.AdjustValue(ref context.EnumValue, "", true, false);
                                }
                                convertedMember = member.Substring(0, equalsIndex).TrimEnd(new char[0]) + "(" + context.EnumValue + ")";
                            }
                            context.EnumValueAssigned = true;
                        }
                        else if (hasAssignedValues && !context.EnumValueAssigned)
                        {
                            // The first unvalued member of an enum that assigns values elsewhere
                            // gets 0, so every constant passes a constructor argument.
                            context.EnumValue = "0";
                            convertedMember = member + "(0)";
                            context.EnumValueAssigned = true;
                        }
                        else if (context.EnumValue.Length > 0)
                        {
                            // Later unvalued members continue from the last value via AddOne, so
                            // "A = 5, B, C" gives B the value after 5 and C the value after that.
                            string nextValue = ConversionUtilities.AddOne(context.EnumValue);
                            convertedMember = member + "(" + nextValue + ")";
                            context.EnumValue = nextValue;
                        }
                        else
                        {
                            // In an enum with no values anywhere, the member is written as its
                            // bare name.
                            convertedMember = member;
                        }

                        // Only the first value recorded under a name is kept; a repeated name does
                        // not overwrite it.
                        if (!context.EnumValues.ContainsKey(memberName))
                        {
                            context.EnumValues.Add(memberName, context.EnumValue);
                        }

                        // Class form writes one statement per member. Enum form separates members
                        // with commas, and the last member of the last line is followed by ';'.
                        if (context.EnumAsClass)
                        {
                            lastBlock.Append(CodeStringHelper.NewLine + indent + convertedMember + ";");
                        }
                        else if (m < members.Length - 1)
                        {
                            lastBlock.Append(CodeStringHelper.NewLine + indent + convertedMember + ",");
                        }
                        else
                        {
                            lastBlock.Append(CodeStringHelper.NewLine + indent + convertedMember);
                        }
                    }
                }
                if (isLastLine && !context.EnumAsClass)
                {
                    lastBlock.Append(";");
                }
                if (trailingComment.Length > 0)
                {
                    // The trailing comment is written after the members and then cleared so it is
                    // not written twice.
                    lastBlock.Append(" //" + trailingComment);
                    trailingComment = "";
                }
                handled = true;
            }
        }

        /// <summary>
        /// Converts member access on a cast expression - e.g. ((Type)x).Member.
        /// </summary>
        internal static void ConvertCastMemberAccess(ref string codeLine, List<string> blocksList, ref int currentLineNum, StringBuilder lastBlock, out bool lastBlockChanged)
        {
            lastBlockChanged = false;
            // A line without '(' cannot contain a cast and is skipped.
            if (codeLine.IndexOf('(') == -1)
            {
                return;
            }
            int castStart = -1;
            // Each "((" is tried as the start of a parenthesised cast. For example, in
            // "((Foo)x).Bar()" castStart is 0, the matching ')' is just after x, and the next
            // non-space character is '.'.
            while ((castStart = CodeStringHelper.IndexOfCode(codeLine, "((", castStart + 1, false, true, false)) > -1)
            {
                int castEnd = StringHelperClass.StringBetweenFinish(codeLine, castStart, StringHelperClass.StringBetweenType.Round);
                if (castEnd == -1)
                {
                    return;
                }
                int afterCast = castEnd + 1;
                // The member access must follow the cast directly. A '=>' after the brackets marks
                // a lambda and is skipped.
                if (!StringFunctions.StartsWith(codeLine.Substring(afterCast).TrimStart(new char[0]), "=>") && CodeStringHelper.NextNonSpaceChar(codeLine, afterCast) == '.')
                {
                    // castType is the text between the inner brackets, "Foo" in the example above.
                    // An empty type stops the whole scan.
                    string castType = StringHelperClass.StringBetween(codeLine, castStart + 1, StringHelperClass.StringBetweenType.Round).Trim();
                    if (castType.Length == 0)
                    {
                        return;
                    }
                    string typeName, typeArguments, arraySuffix;
                    TypeParser.SplitType(castType, out typeName, out typeArguments, out arraySuffix);
                    // Only a plain identifier type is converted. If CastExpression changed the
                    // output block, the method returns so the caller can work from the new state.
                    if (typeName.Length > 0 && IdentifierHelper.IsIdentifier(typeName))
                    {
                        CastExpression cast = new CastExpression(typeName, typeArguments, arraySuffix, false, new TypeArgumentList(), false, SpecialVariableKind.None);
                        cast.ConvertMemberAccess(ref codeLine, "", false, ref castStart, ref afterCast, "", false, blocksList, ref currentLineNum, lastBlock, out lastBlockChanged);
                        if (lastBlockChanged)
                        {
                            return;
                        }
                    }
                }
            }
        }

        internal static void ReplaceTypeNames(ref string text)
        {
            // After _g462.ReplaceTypeNames, one replacement table is applied whole-word.
            // ConverterSettings.UseQualifiedTypeNames selects the qualified or the short names.
            _g462.ReplaceTypeNames(ref text);
            if (ConverterSettings.UseQualifiedTypeNames)
            {
                foreach (string typeName in TypeTranslator.QualifiedTypeReplacements.Keys)
                {
                    CodeStringHelper.ReplaceWholeWord(ref text, typeName, TypeTranslator.QualifiedTypeReplacements[typeName], true, false, true);
                }
            }
            else
            {
                foreach (string typeName in TypeTranslator.TypeReplacements.Keys)
                {
                    CodeStringHelper.ReplaceWholeWord(ref text, typeName, TypeTranslator.TypeReplacements[typeName], true, false, true);
                }
            }
        }

        /// <summary>
        /// Extracts attributes, recording the ones that map to Java modifiers or annotations.
        /// </summary>
        internal static void ConvertAttributes(ref string codeLine, out string attributes, out bool isObsolete, out bool isSerializable, out bool isNonSerialized, out bool isFlags)
        {
            attributes = "";
            isObsolete = false;
            isSerializable = false;
            isNonSerialized = false;
            isFlags = false;
            string attributeText;
            // The attribute text is taken out of codeLine, leaving the rest of the line for the
            // caller.
            DeclarationHelper.ExtractAttributes(ref codeLine, out attributeText);
            string[] attributeList = CodeStringHelper.SplitOutsideBrackets(attributeText, ',');
            for (int i = 0; i < attributeList.Length; i++)
            {
                string attribute = attributeList[i].Trim();
                // With the bypass setting every attribute is kept verbatim and comma-joined.
                if (ConversionSettings.BypassAttributeConversion)
                {
                    if (i > 0)
                    {
                        attributes = attributes + ", ";
                    }
                    attributes = attributes + attribute;
                }
                else
                {
                    // The four known attributes match with or without the Attribute suffix and the
                    // System prefix, and arguments are ignored. Each sets its flag and is left out
                    // of the output.
                    switch (IdentifierHelper.GetLeadingQualifiedName(attribute))
                    {
                        case "Flags":
                        case "FlagsAttribute":
                        case "System.Flags":
                        case "System.FlagsAttribute":
                            isFlags = true;
                            continue;
                        case "Obsolete":
                        case "ObsoleteAttribute":
                        case "System.Obsolete":
                        case "System.ObsoleteAttribute":
                            isObsolete = true;
                            continue;
                        case "Serializable":
                        case "SerializableAttribute":
                        case "System.Serializable":
                        case "System.SerializableAttribute":
                            isSerializable = true;
                            continue;
                        case "NonSerialized":
                        case "NonSerializedAttribute":
                        case "System.NonSerialized":
                        case "System.NonSerializedAttribute":
                            isNonSerialized = true;
                            continue;
                    }
                    // Other attributes are kept, with their type names converted unless the
                    // current class preserves attributes.
                    if (!CurrentClass.PreserveAttributes)
                    {
                        ReplaceTypeNames(ref attribute);
                    }
                    if (attributes.Length > 0)
                    {
                        attributes = attributes + ", ";
                    }
                    attributes = attributes + attribute;
                }
            }
            // The kept attributes are wrapped in one bracket pair, so "[Serializable, Foo(1)]"
            // gives "[Foo(1)]". If nothing is kept, the result is empty.
            if (attributes.Length > 0)
            {
                attributes = "[" + attributes + "]";
            }
        }

        /// <summary>
        /// Replaces a ref or out argument by a RefObject dummy variable declared before the statement,
        /// with the value copied back after the statement where possible.
        /// </summary>
        internal static void ResolveRefArgument(ref string argument, string originalArgument, string typeWithArguments, ref string startingLine, ConversionContext context, StringBuilder lastBlock, List<string> blocksList, ref int currentLineNum, Dictionary<string, int> indexesOfDummyVariables, ref bool alreadyDeclared, ref bool lastBlockChanged)
        {
            BlockType parentBlock = TypeParser.GetParentBlockType(startingLine, context);
            // An argument ending in the RefObject value field is already a wrapped by-reference
            // parameter. The suffix is removed so the wrapper itself is passed, and nothing is
            // inserted.
            if (StringFunctions.EndsWith(argument, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName))
            {
                argument = argument.Substring(0, argument.Length - ("." + JavaTargetHelperClasses.RefObjectArgValueFieldName).Length);
                return;
            }
            // A dummy is only made where lines can be placed before the statement. Under any other
            // parent block the argument is returned unchanged.
            if (parentBlock == BlockType.None || parentBlock == BlockType.IfBlock || parentBlock == BlockType.ElseIfBlock || parentBlock == BlockType.ForBlock || parentBlock == BlockType.WhileBlock)
            {
                if (StringFunctions.EndsWith(argument, ".clone()"))
                {
                    // A ".clone()" suffix is removed so the dummy wraps the original variable and
                    // the copy-back assigns to it.
                    argument = argument.Substring(0, argument.Length - ".clone()".Length);
                }
                bool inRef, inArray, isGetterCall, inParams, inOut, isFileReader;
                VariableRegistry.AnalyzeArgumentUsage(startingLine, originalArgument, out inRef, out inArray, out isGetterCall, out inParams, out inOut, out isFileReader);
                bool isIdentifier = IdentifierHelper.IsIdentifier(argument);
                // Dummies are made for plain identifiers and for arguments that
                // AnalyzeArgumentUsage flags. indexesOfDummyVariables is shared across calls for
                // naming them.
                if (isIdentifier || inRef || inArray || inParams || inOut || isFileReader)
                {
                    string dummyVarName = SyntaxHelper.GetDummyVariableName(argument, isIdentifier && !inArray, indexesOfDummyVariables);
                    // The declaration wraps the current value, as in "RefObject<int> d = new
                    // RefObject<int>(x);", and is converted by LineConverter.
                    string dummyDeclaration = JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + typeWithArguments + "> " + dummyVarName + " = new " + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + typeWithArguments + ">(" + argument + ");";
                    dummyDeclaration = LineConverter.ConvertLine(dummyDeclaration, true, false, null, true, "");
                    string newArgument = dummyVarName;
                    string dummyVarAssignment = "";
                    // For a getter call the copy-back calls the matching setter. For example
                    // "obj.getFoo()" gives qualifier "obj." and member "getFoo", so the copy-back
                    // is "obj.setFoo(d.<value field>)". A name without the Get prefix just has Set
                    // put in front.
                    if (isGetterCall)
                    {
                        string getterName = "";
                        if (StringFunctions.EndsWith(argument, ')'))
                        {
                            int lastOpenParenthesis = StringHelperClass.StringBetweenStart(argument, argument.Length - 1, StringHelperClass.StringBetweenType.Round);
                            if (lastOpenParenthesis > -1)
                            {
                                getterName = argument.Substring(0, lastOpenParenthesis);
                            }
                        }
                        else
                        {
                            getterName = argument;
                        }
                        int lastDot = getterName.LastIndexOf('.');
                        string memberName, qualifier;
                        if (lastDot == -1)
                        {
                            memberName = getterName;
                            qualifier = "";
                        }
                        else
                        {
                            memberName = getterName.Substring(lastDot + 1);
                            qualifier = getterName.Substring(0, lastDot + 1);
                        }
                        string setterName;
                        if (StringFunctions.StartsWith(memberName, KeywordNames.Get))
                        {
                            setterName = qualifier + KeywordNames.Set + memberName.Substring(KeywordNames.Get.Length);
                        }
                        else
                        {
                            setterName = qualifier + KeywordNames.Set + memberName;
                        }
                        dummyVarAssignment = setterName + "(" + dummyVarName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName + ");";
                    }
                    else if (!inRef && !inParams && !inArray)
                    {
                        dummyVarAssignment = argument + " = " + dummyVarName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName + ";";
                    }

                    // alreadyDeclared is set through TypeParser.InsertBeforeStatement when the
                    // declaration is placed.
                    TypeParser.InsertBeforeStatement(ref startingLine, parentBlock, lastBlock, dummyDeclaration, blocksList, currentLineNum, ref alreadyDeclared, "");
                    if (dummyVarAssignment.Length > 0)
                    {
                        string assignmentType;
                        // When an assignment type is active, it is converted to Java form (base
                        // type, type arguments, normalised array suffix) and passed with the
                        // copy-back to TypeParser.InsertAfterStatement.
                        if (context.CurrentAssignmentType.Length > 0)
                        {
                            string assignmentBaseType, assignmentTypeArguments, assignmentArraySuffix;
                            TypeParser.SplitType(context.CurrentAssignmentType, out assignmentBaseType, out assignmentTypeArguments, out assignmentArraySuffix);
                            string javaBaseType = TypeTranslator.TranslateType(assignmentBaseType);
                            string javaTypeArguments = TypeArgumentHelper.ConvertTypeArguments(assignmentTypeArguments);
                            string javaArraySuffix = assignmentArraySuffix;
                            TypeNameParser.NormalizeArraySuffix(ref javaArraySuffix);
                            assignmentType = javaBaseType + javaTypeArguments + javaArraySuffix;
                        }
                        else
                        {
                            assignmentType = "";
                        }
                        TypeParser.InsertAfterStatement(ref startingLine, parentBlock, blocksList, currentLineNum, dummyVarAssignment, assignmentType, ref lastBlockChanged, true);
                    }
                    // The argument becomes the dummy's name, which the caller puts into the
                    // rebuilt argument list.
                    argument = newArgument;
                }
            }
        }
    }
}
