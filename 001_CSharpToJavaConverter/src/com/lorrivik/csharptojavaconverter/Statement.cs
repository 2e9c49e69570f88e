/*
 * Rewrites single C# constructs as Java text: collection member calls, XML doc comments, ToString
 * formatting, properties and lambda or method-group assignments to events and delegates. Most
 * methods take the line or text by ref and edit it in place with the TextUtils, StringSearch and
 * Brackets helpers, and several return a bool that tells the caller whether a rewrite was made.
 * Shared static state in ConversionSettings, ConverterState and ClassNesting steers the output, so
 * results depend on the source language, the minimal-conversion setting and the current class
 * nesting depth. NewLambdaMethod uses GetInfo and GetLambdaBody to take the assigned expression
 * apart, then queues a generated method in a list the caller supplies. A few switch tables answer
 * name lookups for .NET value types and their static members.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.lorrivik.csharptojavaconverter
{
    internal static partial class Statement
    {

        /// <summary>
        /// Maps one member access on a collection to its Java form. Here i is where the collection
        /// expression starts in line and test is where its member access begins. Checks run in a
        /// fixed order and the first one that matches returns true, so the more specific patterns
        /// ("Count == 0", "Count()") must come before the bare "Count". Both indexes are passed by
        /// ref because text inserted in front of them moves them forward.
        /// </summary>
        internal static bool ConvertCollectionMember(ref string line, string collection, string collectionType, ref int i, ref int test)
        {

            // Looping helpers are tried first; if they handle the member, nothing below runs.
            if (CommonLoopingMethods(ref line, collectionType, collection, i, test))
                return true;

            if (MemberMapping.ReplaceMember(ref line, test, "Count == 0", "isEmpty()"))
                return true;

            // Java has no direct not-empty test, so "Count != 0" and "Count > 0" both become
            // isEmpty(), and the result is negated below.
            if (MemberMapping.ReplaceMember(ref line, test, "Count != 0", "isEmpty()") ||
                MemberMapping.ReplaceMember(ref line, test, "Count > 0", "isEmpty()"))
            {
                // The negation goes in front of the collection, so "list.Count > 0" becomes "!
                // list.isEmpty()". The two added characters push i and test right by one each, but
                // only one is added to each.
                line = line.Insert(i, "! ");
                i++;
                test++;
                return true;
            }

            if (MemberMapping.ReplaceMember(ref line, test, "Count()", "size()"))
                return true;

            if (MemberMapping.ReplaceMember(ref line, test, "Count", "size()"))
                return true;

            if (MemberMapping.ReplaceMember(ref line, test, "getCount()", "size()"))
                return true;

            // Inside this branch, when the Add call is the right side of an assignment such as
            // "idx = list.Add(item);", the assigned value becomes the index of the new element.
            if (MemberMapping.ReplaceMember(ref line, test, "Add", "add"))
            {
                // The character before the collection must be '='. Checking the character in front
                // of that '=' rules out the comparisons "==" and "!=". A match inside round
                // brackets is also skipped, so an Add inside a condition or an argument list is
                // not split.
                if (i > 2 && TextUtils.PreviousNonSpaceChar(line, i - 1) == '=')
                {
                    int equalsPos = StringSearch.LastIndexOfChar(line, '=', i);
                    if (line[equalsPos - 1] != '=' &&
                        line[equalsPos - 1] != '!' &&
                        !Brackets.IsInside(line, equalsPos, BracketType.Round))
                    {
                        // The left side is kept and given the last index. For "    idx =
                        // list.Add(item);" the output is two lines: "    list.add(item);" and then
                        // "    idx = list.size() - 1;".
                        string rightSide = line.Substring(0, i) + collection + ".size() - 1";
                        if (ConversionSettings.SourceLanguage != LanguageKind.VisualBasic)
                            rightSide += ";";
                        // Visual Basic lines have no semicolon, so one is added to the add
                        // statement. The C# statement already keeps its own semicolon from
                        // line.Substring(i), which is why only the non-VB right side got one
                        // above.
                        line = TextUtils.GetIndentation(line) + line.Substring(i) + (ConversionSettings.SourceLanguage == LanguageKind.VisualBasic ? ";" : "")
                            + TextUtils.NewLine + rightSide;
                    }
                }
                return true;
            }

            if (MemberMapping.ReplaceMember(ref line, test, "Clear", "clear"))
                return true;

            if (MemberMapping.ReplaceMember(ref line, test, "Contains", "contains"))
                return true;

            // When Remove takes one argument and the element type is an integral value type, the
            // argument is cast to the boxed Java type. Java then calls remove(Object) and not
            // remove(int index), so "nums.Remove(5)" on a List<int> removes the value 5 and not
            // the element at position 5. This branch does not return, so control goes on to the
            // Min and Max checks.
            if (test < line.Length && StringSearch.StartsWith(line.Substring(test), ".Remove("))
            {
                int openPar = StringSearch.IndexOfChar(line, '(', test);
                int closePar = Brackets.FindClosing(line, openPar, BracketType.Round);
                if (closePar > -1)
                {
                    string listOfParams = Brackets.GetContents(line, openPar, closePar).Trim();
                    if (TextUtils.SplitArguments(listOfParams, ',').Length == 1)
                    {
                        // The generic argument text is compared with its angle brackets included,
                        // so "List<int>" gives "<int>". Unsigned types get the same box as their
                        // signed counterparts.
                        string pluralClassStr = StringSearch.GetGenericArguments(collectionType);

                        if (pluralClassStr == "<int>" || pluralClassStr == "<uint>")
                            TextUtils.ReplaceRange(ref line, openPar + 1, closePar - openPar - 1, "(Integer)" + listOfParams);
                        else if (pluralClassStr == "<short>" || pluralClassStr == "<ushort>")
                            TextUtils.ReplaceRange(ref line, openPar + 1, closePar - openPar - 1, "(Short)" + listOfParams);
                        else if (pluralClassStr == "<long>" || pluralClassStr == "<ulong>")
                            TextUtils.ReplaceRange(ref line, openPar + 1, closePar - openPar - 1, "(Long)" + listOfParams);

                        // Starting at test + 1 skips the dot, so only the method name is
                        // lowercased.
                        TextUtils.ReplaceRange(ref line, test + 1, ("Remove").Length, "remove");
                    }

                }
            }

            // The span from the collection start through the closing parenthesis is replaced, so
            // "list.Min()" becomes "java.util.Collections.min(list)". Max below works the same
            // way.
            if (test < line.Length && StringSearch.StartsWith(line.Substring(test), ".Min()"))
            {
                int end = StringSearch.IndexOfChar(line, ')', test);
                TextUtils.ReplaceRange(ref line, i, 1 + end - i, "java.util.Collections.min(" + collection + ")");
                return true;
            }

            if (test < line.Length && StringSearch.StartsWith(line.Substring(test), ".Max()"))
            {
                int end = StringSearch.IndexOfChar(line, ')', test);
                TextUtils.ReplaceRange(ref line, i, 1 + end - i, "java.util.Collections.max(" + collection + ")");
                return true;
            }

            return false;
        }

        internal static void SetupComments(ref string text)
        {
            if (ConversionSettings.SourceLanguage == LanguageKind.VisualBasic)
                TextUtils.ReplaceTokens(ref text, "'''", "///", false, false, true);
            TextUtils.ReplaceTokens(ref text, "<summary>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "<remarks>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "<para>", "<p>", false, false, true);
            TextUtils.ReplaceTokens(ref text, "<returns>", "@return ", false, false, true);


            // Closing tags are removed before the attribute loop. That way a converted param or
            // exception tag keeps only its name and description, with no trailing close tag.
            TextUtils.ReplaceTokens(ref text, "</summary>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "</remarks>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "</exception>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "</param>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "</returns>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "</seealso>", "", false, false, true);
            TextUtils.ReplaceTokens(ref text, "</para>", "</p>", false, false, true);

            // The two arrays are matched by index: exception cref becomes @exception, param name
            // becomes @param and seealso cref becomes @see.
            string[] replacedTags = new string[] { "exception cref", "param name", "seealso cref" };
            string[] replacementTags = new string[] { "@exception", "@param", "@see" };

            for (int i = 0; i < replacedTags.Length; i++)
            {
                string replacedTag = replacedTags[i];
                int tagStart = -1;
                // Each pass starts the search one character after the last match, because the
                // edits below shorten the text but leave tagStart in place.
                while ((tagStart = TextUtils.IndexOfToken(text, "<" + replacedTag, tagStart + 1, false, true)) > -1)
                {
                    int tagEnd = Brackets.FindTagEnd(text, tagStart);
                    if (tagEnd > -1)
                    {
                        // This is the closing quote of the attribute value, the last quote before
                        // the tag's '>'.
                        int quote = StringSearch.LastIndexOfString(text, "\"", tagEnd);
                        if (quote > -1)
                        {

                            string newTag;

                            // A self-closing seealso becomes an inline link. Its '/' turns into
                            // '}', so `<seealso cref="Foo"/>` ends up as "{@link Foo}" once the
                            // steps below have run.
                            if (text[tagEnd - 1] == '/' && replacedTags[i] == "seealso cref")
                            {
                                StringSearch.IndexOfString(text, "/>", quote);
                                newTag = "{@link";
                                TextUtils.ReplaceRange(ref text, tagEnd - 1, 1, "}");
                            }
                            else
                                newTag = replacementTags[i];

                            // quote2 is the opening quote of the same attribute value. It is found
                            // before any removal, so its index still points to the right place.
                            int quote2 = TextUtils.IndexOfStringStart(text.Substring(0, quote + 1));

                            // Removals go from right to left ('>', then the closing quote, then
                            // the opening quote). Each removed character lies after the positions
                            // still needed, so they stay valid. A space is added so that the
                            // description does not run into the name.
                            text = text.Remove(tagEnd, 1);
                            if (tagEnd < text.Length && text[tagEnd] != ' ')
                                text = text.Insert(tagEnd, " ");
                            text = text.Remove(quote, 1);
                            text = text.Remove(quote2, 1);

                            // Only an '=' in front of the value's opening quote is the attribute's
                            // own. In that case everything from '<' to '=' is replaced with the
                            // Javadoc tag. Example: `<param name="x">Width` becomes "@param x
                            // Width".
                            int next = StringSearch.IndexOfString(text, "=", tagStart);
                            if (next < quote2)
                                TextUtils.ReplaceRange(ref text, tagStart, 1 + next - tagStart, newTag + " ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether a type name is in a fixed set of value-like types, some written with
        /// their Java names and some with their .NET names, each .NET type in both the short and
        /// the System-qualified form. Any other name gives false.
        /// </summary>
        internal static bool ConvertFormTypeToComponentType(string typeName)
        {
            switch (typeName)
            {
                case "java.math.BigDecimal":
                case "java.math.BigInteger":
                case "java.util.Date":
                case "java.time.LocalDateTime":
                case "Guid":
                case "System.Guid":
                case "TimeSpan":
                case "System.TimeSpan":
                case "IntPtr":
                case "System.IntPtr":
                case "UIntPtr":
                case "System.UIntPtr":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for seven method names that come from System.Object or the value-type
        /// interfaces, and false for any other name.
        /// </summary>
        internal static bool StructContainsClassMethod(string methodName)
        {
            switch (methodName)
            {
                case "CompareTo":
                case "Equals":
                case "GetHashCode":
                case "GetType":
                case "GetTypeCode":
                case "ToString":
                case "MemberwiseClone":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks whether memberName is a static member of a .NET primitive type given by its full
        /// System name, such as Int32.MaxValue or Char.IsDigit. Each inner switch that finds no
        /// match breaks out to the final false. Type names not listed here, including the Decimal,
        /// String and Object names produced by the next method, also give false.
        /// </summary>
        internal static bool IsStaticTypeMember(string memberName, string typeName)
        {
            switch (typeName)
            {
                case "System.Boolean":
                    switch (memberName)
                    {
                        case "Parse":
                        case "TryParse":
                        case "TrueString":
                        case "FalseString":
                            return true;
                    }
                    break;
                case "System.Byte":
                case "System.SByte":
                case "System.Int16":
                case "System.UInt16":
                case "System.Int32":
                case "System.UInt32":
                case "System.Int64":
                case "System.UInt64":
                    switch (memberName)
                    {
                        case "Parse":
                        case "TryParse":
                        case "MaxValue":
                        case "MinValue":
                            return true;
                    }
                    break;
                case "System.Double":
                case "System.Single":
                    switch (memberName)
                    {
                        case "Parse":
                        case "TryParse":
                        case "Epsilon":
                        case "IsInfinity":
                        case "IsNaN":
                        case "IsNegativeInfinity":
                        case "IsPositiveInfinity":
                        case "MaxValue":
                        case "MinValue":
                        case "NaN":
                        case "NegativeInfinity":
                        case "PositiveInfinity":
                            return true;
                    }
                    break;
                case "System.Char":
                    switch (memberName)
                    {
                        case "Parse":
                        case "GetNumericValue":
                        case "GetUnicodeCategory":
                        case "IsControl":
                        case "IsDigit":
                        case "IsLetter":
                        case "IsLetterOrDigit":
                        case "IsLower":
                        case "IsNumber":
                        case "IsPunctuation":
                        case "IsSeparator":
                        case "IsSurrogate":
                        case "IsSymbol":
                        case "IsUpper":
                        case "IsWhiteSpace":
                        case "ToLower":
                        case "ToUpper":
                        case "MaxValue":
                        case "MinValue":
                            return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Maps a primitive keyword or a Java class name to the full .NET type name, for example
        /// "int" to "System.Int32", "boolean" to "System.Boolean" and "java.math.BigDecimal" to
        /// "System.Decimal". Any unlisted name gives an empty string, which callers can test by
        /// length.
        /// </summary>
        internal static string csharpStructConvertToJava(string typeName)
        {
            switch (typeName)
            {
                case "float": return "System.Single";
                case "double": return "System.Double";
                case "boolean": return "System.Boolean";
                case "byte": return "System.Byte";
                case "sbyte": return "System.SByte";
                case "short": return "System.Int16";
                case "ushort": return "System.UInt16";
                case "int": return "System.Int32";
                case "uint": return "System.UInt32";
                case "long": return "System.Int64";
                case "ulong": return "System.UInt64";
                case "char": return "System.Char";
                case "java.math.BigDecimal": return "System.Decimal";
                case "java.math.BigInteger": return "System.Numerics.BigInteger";
                case "String": return "System.String";
                case "Object": return "System.Object";
                default: return "";
            }
        }

        /// <summary>
        /// Runs the ToString and formatting rewrites on one line in a fixed order. Numeric format
        /// fixes run unless minimal conversion is on; they also run when ToString format conversion
        /// is requested explicitly. The char, standard and hex ToString fixes always run. Minimal
        /// conversion stops after those, so the passes below it never run in that mode.
        /// </summary>
        internal static void FixToStrings(ref string line, TranslationFlags flags)
        {
            if (!ConverterState.MinimalConversion || ConverterState.ConvertToStringFormats)
            {
                FixPropertiesFormatForDoublesAndInts(ref line);
                ConvertRepresentationToDoubledashFollowedByD(ref line);
            }
            ReplaceCCharWithCSharpChar(ref line);
            FixToStringCStandard(ref line);
            FixHexToStrings(ref line);

            if (ConverterState.MinimalConversion)
                return;

            FixStringJavaIsEmptySize(ref line);

            // Records in the shared flags that the line refers to JOptionPane, so that code
            // elsewhere can act on the use after the line is converted.
            if (TextUtils.IndexOfKeyword(line, "JOptionPane", 0, false, true) > -1)
                flags.joptionpaneUsed = true;

            FixStringcomparetoequalsequals(ref line);

            ReplaceTypesWithSizes(ref line);

            UseConstantsInsteadOfMinAndMaxValue(ref line, flags);

            EnsureOutputDeleteErrIsNotADirectory(ref line, flags);
        }

        /// <summary>
        /// Replaces ".ToString("x")" on an int or long expression with Integer.toHexString or
        /// Long.toHexString. The "X" form gets .toUpperCase() added. Example: for an int n,
        /// `n.ToString("X")` becomes "Integer.toHexString(n).toUpperCase()". When the expression's
        /// integral kind is neither Int nor Long, the line is left unchanged and the search moves
        /// on one character.
        /// </summary>
        private static void FixHexToStrings(ref string line)
        {
            int start = -1;
            while ((start = TextUtils.IndexOfToken(line, ".ToString(\"x\")", start + 1, false, true)) > -1)
            {
                string prop = ExpressionParser.GetPrecedingExpression(line, start, ExpressionOptions.None);
                IntegralKind Int_Or_Long = TypeInference.GetIntegralKind(prop.Trim());
                // The expression is found again by searching backwards from the token, which gives
                // the index where the replacement starts.
                int propStart = StringSearch.LastIndexOfString(line, prop, start);
                // The first ')' after the token closes the ToString call, because the format
                // string holds no parenthesis. The replaced span therefore runs from the
                // expression start through that ')'.
                int close = StringSearch.IndexOfChar(line, ')', start);

                if (Int_Or_Long == IntegralKind.Int)
                    TextUtils.ReplaceRange(ref line, propStart, 1 + close - propStart, "Integer.toHexString(" + prop + ")");
                else if (Int_Or_Long == IntegralKind.Long)
                    TextUtils.ReplaceRange(ref line, propStart, 1 + close - propStart, "Long.toHexString(" + prop + ")");
            }

            start = -1;
            while ((start = TextUtils.IndexOfToken(line, ".ToString(\"X\")", start + 1, false, true)) > -1)
            {
                string prop = ExpressionParser.GetPrecedingExpression(line, start, ExpressionOptions.None);
                IntegralKind Int_Or_Long = TypeInference.GetIntegralKind(prop.Trim());
                int propStart = StringSearch.LastIndexOfString(line, prop, start);
                int close = StringSearch.IndexOfChar(line, ')', start);

                if (Int_Or_Long == IntegralKind.Int)
                    TextUtils.ReplaceRange(ref line, propStart, 1 + close - propStart, "Integer.toHexString(" + prop + ").toUpperCase()");
                else if (Int_Or_Long == IntegralKind.Long)
                    TextUtils.ReplaceRange(ref line, propStart, 1 + close - propStart, "Long.toHexString(" + prop + ").toUpperCase()");
            }
        }

        /// <summary>
        /// Builds a Property from a declaration line, taking the text after the get keyword. Any
        /// type parameter list is removed from that text and kept separately as annotations. Type
        /// checking then rewrites the rest, occurrences of varType become "invoke", and each
        /// argument is converted from lambda syntax to an anonymous form.
        /// </summary>
        internal static void ConvertProperty(string line, string varType, List<string> extraClassText, int lineIndex, out Property prop)
        {
            int getStart = TextUtils.IndexOfKeyword(line, Keywords.Get, 0, false, true);
            string rhs = line.Substring(getStart + Keywords.Get.Length).Trim();
            string rhs3;

            string initValue = TypeParameterParser.GetTypeParameterList(line);
            if (initValue.Length > 0)
                rhs3 = rhs.Replace(initValue, "");
            else
                rhs3 = rhs;

            string annotations;
            // Java generics have no in or out variance modifiers, so every spelling of them is
            // removed from the type parameter list. Example: "<in T, out R>" becomes "<T, R>".
            if (initValue.Length > 0)
            {
                annotations = initValue;
                annotations = annotations.Replace("<in ", "<");
                annotations = annotations.Replace("< in ", "<");
                annotations = annotations.Replace(", in ", ", ");
                annotations = annotations.Replace(",in ", ", ");
                annotations = annotations.Replace("<out ", "<");
                annotations = annotations.Replace("< out ", "<");
                annotations = annotations.Replace(", out ", ", ");
                annotations = annotations.Replace(",out ", ", ");
            }
            else
                annotations = "";

            List<string> lambdaTranslations = new List<string>();
            bool isProperty;
            bool invokedMethodIsLambda;
            string methodType;
            ResolvedType resolvedType;
            TypeMatch typeMatch;
            // The type check edits rhs3 in place. Of its outputs, only the edited text is used
            // afterwards.
            TypeChecker.CheckType(ref rhs3, varType, "", true, false, false, false, lambdaTranslations, out resolvedType, null, extraClassText, lineIndex, false, false, out isProperty, false, out invokedMethodIsLambda, out methodType, false, null, out typeMatch);
            TextUtils.ReplaceWord(ref rhs3, varType, "invoke", false, false, true);


            int typeParameterCount;
            if (initValue.Length > 0)
                typeParameterCount = GenericArity.Count(initValue);
            else
                typeParameterCount = 0;

            // Only the first parenthesised group in rhs3 is treated as the argument list. Its raw
            // text and its converted text are both passed to Property.
            int paren = StringSearch.IndexOfChar(rhs3, '(');
            string arguments = Brackets.GetContents(rhs3, paren, BracketType.Round);
            string[] parameters = TextUtils.SplitArguments(arguments, ',');
            string convertedPars = "";

            for (int i = 0; i < parameters.Length; i++)
            {
                if (i > 0)
                    convertedPars += ", ";

                string currPar = parameters[i];

                currPar = currPar.Trim();
                string convertedPar = LambdaConversion.ConvertLambdaToAnonymous(currPar);

                convertedPars += convertedPar;
            }

            // The last boolean is true when no set keyword is left in rhs3. The trailing semicolon
            // is removed from the stored expression.
            prop = new Property(varType, typeParameterCount, ClassNesting.GetOuterClassName(), rhs3.TrimEnd(new char[] { ';' }), "(" + arguments + ")", "(" + convertedPars + ")",
 TextUtils.IndexOfKeyword(rhs3, Keywords.Set, 0, false, true) == -1, annotations);

        }

        /// <summary>
        /// Handles an assignment to the event or delegate member described by jStruct when the
        /// assigned value is a lambda, a method name or a lambda-token call. In those cases it
        /// generates a method with MakeALambdaMethod, inserts it into lambdaMethods after
        /// lineIndex, sets lambdasAlreadyMerged and returns true. In every other case it returns
        /// false and changes nothing, since line is never reassigned.
        /// </summary>
        internal static bool NewLambdaMethod(ref string line, int beforeEquals, int start, Structure jStruct, List<string> lambdaMethods, int lineIndex, ref bool lambdasAlreadyMerged)
        {
            if (start >= line.Length)
                return false;

            bool returnsValue;
            string returnType;
            string parameterList;
            string argumentList;
            string signatureName;

            // An event signature takes precedence over a delegate signature. Without either one
            // there is no return type or parameter list to build a method from.
            if (jStruct.EventSignature != null)
            {
                returnsValue = jStruct.EventSignature.ReturnsValue;
                returnType = jStruct.EventSignature.ReturnType;
                parameterList = jStruct.EventSignature.ParameterList;
                argumentList = jStruct.EventSignature.ArgumentList;
                signatureName = jStruct.EventSignature.Name;
            }
            else if (jStruct.DelegateSignature != null)
            {
                returnsValue = jStruct.DelegateSignature.ReturnsValue;
                returnType = jStruct.DelegateSignature.ReturnType;
                parameterList = jStruct.DelegateSignature.ParameterList;
                argumentList = jStruct.DelegateSignature.ArgumentList;
                signatureName = jStruct.DelegateSignature.Name;
            }
            else
                return false;

            char start_char = TextUtils.NextNonSpaceChar(line, start);

            // The first non-space character at start must be an assignment '='. A following '='
            // means an equality comparison, which is rejected.
            if (start_char == '=')
            {
                int equals = StringSearch.IndexOfChar(line, '=', start);
                if (equals + 1 >= line.Length || line[equals + 1] == '=') //if "==", not lambda
                    return false;
                // Any text before beforeEquals has to be exactly the member itself, its qualifier
                // plus name. This stops an assignment to some other target from being converted.
                if (line.Substring(0, beforeEquals).Trim().Length > 0 && line.Substring(0, beforeEquals).Trim() != jStruct.Qualifier + jStruct.MemberName)
                    return false;

                string firstWord = LambdaConversion.ReadIdentifier(line.Substring(equals + 1));
                int arrow = -1;
                bool isTokenCall = false;
                string lambdaParameters = "";
                bool hasBody = false;
                bool convert = false;
                string methodReference = "";
                bool isSimpleReference = false;
                List<string> bodyLines = null;

                // Lambda-token form: GetInfo either finds a plain method reference inside the
                // call, which is converted directly, or reports a lambda inside it. In the lambda
                // case the arrow is found after the opening parenthesis.
                if (firstWord == Keywords.LambdaToken)
                {
                    isTokenCall = true;
                    int tokenStart = StringSearch.IndexOfString(line, Keywords.LambdaToken, equals + 1);
                    bool tokenIsSimple;
                    int openParen;
                    int closeParen;
                    bool containsLambda;
                    GetInfo(line, tokenStart, out methodReference, out tokenIsSimple, out openParen, out closeParen, out containsLambda);
                    if (methodReference.Length > 0)
                        convert = true;
                    else if (containsLambda)
                    {
                        arrow = StringSearch.IndexOfString(line, "=>", openParen);
                        if (closeParen > -1)
                            hasBody = true;
                    }
                    else
                        return false;
                }
                else if (methodReference.Length == 0)
                {
                    if (firstWord.Length == 0)
                    {
                        if (TextUtils.NextNonSpaceChar(line, equals + 1) == '(')
                        {
                            int open = StringSearch.IndexOfChar(line, '(', equals + 1);
                            int close = Brackets.FindClosing(line, open, BracketType.Round);
                            if (close > -1 && close < line.Length - 1)
                            {
                                if (StringSearch.StartsWith(line.Substring(close + 1).TrimStart(), "=>"))
                                {
                                    arrow = StringSearch.IndexOfString(line, "=>", close + 1);
                                    // A body counts as present only if at least two characters
                                    // follow "=>". "h = x => x + 1;" qualifies, but a line that
                                    // ends at the arrow does not.
                                    hasBody = arrow + 2 < line.Length - 1;
                                    lambdaParameters = line.Substring(open, 1 + close - open);
                                }
                                else
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        int wordStart = StringSearch.IndexOfString(line, firstWord, equals + 1);
                        int wordEnd = wordStart + firstWord.Length;
                        if (StringSearch.StartsWith(line.Substring(wordEnd).TrimStart(), "=>"))
                        {
                            arrow = StringSearch.IndexOfString(line, "=>", wordEnd);
                            hasBody = arrow + 2 < line.Length - 1;
                            lambdaParameters = firstWord;
                        }
                    }

                    // With no arrow, an identifier that ends the right-hand side is taken as a
                    // method group. For example "handler = OnClick;" gives the reference
                    // "OnClick". The literal null is excluded, so clearing a handler with "handler
                    // = null" is not converted.
                    if (arrow == -1)
                    {
                        if (firstWord != "null" && StringSearch.EndsWith(line.Substring(equals + 1).TrimEnd(new char[] { ';', ' ' }), firstWord))
                        {
                            methodReference = firstWord;
                            convert = true;
                            isSimpleReference = NameUtils.IsSimpleName(methodReference);
                        }
                    }
                }

                if (arrow > -1)
                {
                    if (hasBody)
                    {
                        GetLambdaBody(line, arrow, out bodyLines);
                        convert = true;
                    }
                }

                if (convert)
                {
                    // An expression body returns its value only when the signature returns one.
                    // The "return " prefix is left out when expression bodies are kept or when the
                    // body starts with the lambda marker text.
                    if (hasBody)
                    {
                        if (returnsValue && !ConverterState.KeepExpressionBodies && !StringSearch.StartsWith(bodyLines[0], "TangibleLambdaToken"))
                            bodyLines[0] = "return " + bodyLines[0];
                    }

                    string lambdaTranslation = line.Substring(0, equals + 1) + " " +
                        MakeALambdaMethod(jStruct.ClassName, jStruct.MemberName, TextUtils.GetIndentation(line), returnType, returnsValue, parameterList,
                        argumentList, signatureName, methodReference, isSimpleReference, isTokenCall, bodyLines, lambdaParameters);

                    // Inside nested classes, the generated text gets one indentation step per
                    // nesting level so that it lines up with the enclosing class.
                    if (ClassNesting.Depth > 0)
                        lambdaMethods.Insert(lineIndex + 1, (TextUtils.Repeat(ClassNesting.Depth, Indentation.Step) + lambdaTranslation));
                    else
                        lambdaMethods.Insert(lineIndex + 1, lambdaTranslation);

                    lambdasAlreadyMerged = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Extracts the lambda body that follows the arrow as a single statement line. When the
        /// arrow sits inside parentheses, for example as a call argument, the body stops at the
        /// enclosing closing parenthesis and only its first comma-separated piece is kept.
        /// Otherwise the body is the rest of the line with trailing semicolons removed.
        /// </summary>
        private static void GetLambdaBody(string line, int arrow, out List<string> bodyLines)
        {
            int bodyStart = arrow + 2;
            string body;
            int open, close;
            string instr;
            string[] subsubstr;

            if (Brackets.IsInside(line, arrow, BracketType.Round))
            {
                open = Brackets.FindEnclosingOpen(line, arrow, BracketType.Round);
                close = Brackets.FindClosing(line, open, BracketType.Round);
                if (close > -1)
                {
                    instr = line.Substring(bodyStart, close - bodyStart).Trim();
                    subsubstr = TextUtils.SplitArguments(instr, ',');
                    body = subsubstr[0];
                }
                else
                    body = line.Substring(bodyStart).Trim().TrimEnd(new char[] { ';' });

            }
            else
                body = line.Substring(bodyStart).Trim().TrimEnd(new char[] { ';' });
            // In a nested class, "this" becomes "Outer.this". Java uses that qualified form to
            // reach the enclosing instance from the generated method.
            string outerClass = ClassNesting.GetOuterClassName();
            if (outerClass.Length > 0)
                TextUtils.ReplaceWord(ref body, "this", outerClass + ".this", true, false, true);
            bodyLines = new List<string>();
            bodyLines.Add(body + ";");

        }

        /// <summary>
        /// Reads the call that follows a lambda token: an identifier, optional generic arguments in
        /// angle brackets, then a parenthesised group. If that group holds "=&gt;", or is left
        /// unclosed with "=&gt;" after it, containsLambda is set. If it holds any other non-empty
        /// text, that text is returned as a method reference, so "Wrap(OnClick)" after the token
        /// gives "OnClick". The out values start as empty or -1 so that every early return leaves
        /// them defined.
        /// </summary>
        private static void GetInfo(string line, int tokenStart, out string methodReference, out bool isSimpleReference, out int openParen, out int closeParen, out bool containsLambda)
        {
            methodReference = "";
            isSimpleReference = false;
            openParen = -1;
            closeParen = -1;
            containsLambda = false;

            int afterToken = tokenStart + Keywords.LambdaToken.Length;
            string word = LambdaConversion.ReadIdentifier(line.Substring(afterToken));
            int wordStart = StringSearch.IndexOfString(line, word, afterToken);
            int wordEnd = wordStart + word.Length;

            if (wordEnd == -1 || wordEnd == line.Length - 1)
                return;

            char nextChar = TextUtils.NextNonSpaceChar(line, wordEnd);
            // Generic arguments are skipped by matching the closing angle bracket. The call's
            // parenthesis is only looked for after that bracket.
            if (nextChar == '<')
            {
                int lessThan = StringSearch.IndexOfChar(line, '<', wordEnd);
                int greaterThan = Brackets.FindClosingAngle(line, lessThan);
                if (greaterThan == -1 || greaterThan == line.Length - 1)
                    return;
                char afterGeneric = TextUtils.NextNonSpaceChar(line, greaterThan + 1);
                if (afterGeneric == '(')
                    openParen = StringSearch.IndexOfChar(line, '(', greaterThan + 1);
            }
            else if (nextChar == '(')
                openParen = StringSearch.IndexOfChar(line, '(', wordEnd);

            if (openParen > -1)
            {
                closeParen = Brackets.FindClosing(line, openParen, BracketType.Round);
                // When the parenthesis is unclosed but an arrow follows it, the lambda probably
                // continues on later lines. It is reported as a lambda without reading its
                // contents.
                if (closeParen == -1 && TextUtils.IndexOfToken(line.Substring(openParen + 1), "=>", 0, false, true) > -1)
                {
                    containsLambda = true;
                    return;
                }

                string contents = Brackets.GetContents(line, openParen, closeParen).Trim();
                if (contents.Length == 0)
                    return;
                if (contents.Contains("=>"))
                {
                    containsLambda = true;
                    return;
                }

                methodReference = contents;
                isSimpleReference = NameUtils.IsSimpleName(methodReference);
            }
        }

    }
}
