/*
 * Rewrites single lines of converted code for Java output, editing each line in place through a
 * ref string. The delegate pass finds each occurrence of the _g1906._g1948 token and looks the
 * delegate up by name and type-argument count. ParseConstructorArgument then decides between a
 * plain argument and a lambda, and GetLambdaBody pulls out a lambda body. BuildDelegateInstance
 * renders the result as a bare method name, as a Java lambda when the static lambda-mode flag is
 * set, or as an anonymous class overriding the delegate's method, and a lambda that spans two
 * lines is joined into the current line. Other methods emit a functional interface declaration,
 * replace enumerator and key/value collection types with interface types, send primitive TryParse
 * calls to a helper class and append .clone() to values used in assignments or arguments.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

static partial class _g524
{
    /// <summary>
    /// Returns the lambda's body as a one-element list holding its expression with a ';' appended.
    /// The text starts two characters past arrowIndex, which skips the arrow itself. Example: for
    /// "f = new Func&lt;int&gt;(() =&gt; 5);" the enclosing bracket is the constructor's, so the
    /// text up to its match is " 5", and the result is ["5;"].
    /// </summary>
    static void GetLambdaBody(string line, int arrowIndex, out List<string> bodyLines)
    {
        int bodyStart = arrowIndex + 2;

        string body;

        // Bounding the body by the enclosing bracket keeps the constructor's closing parenthesis,
        // and anything after it, out of the body.
        if (_g122.Copyright_LorriVik_g130(line, arrowIndex, _g121.Round))
        {
            int openIndex = _g122._g124(line, arrowIndex, _g121.Round);

            int closeIndex = _g122._g127(line, openIndex, _g121.Round);

            if (closeIndex > -1)
            {
                string enclosed = line.Substring(bodyStart, closeIndex - bodyStart).Trim();

                // Splitting on commas and keeping the first piece leaves only the lambda when more
                // text follows it inside the same brackets, e.g. "5, y" yields "5".
                string[] arguments = Copyright_LorriVik_g1460._g1498(enclosed, ',');

                body = arguments[0];
            }
            else
            {
                string remainder = line.Substring(bodyStart);

                // Without a matching close, everything after the arrow is the body; TrimEnd drops
                // every trailing ';', so " x + 1;;" becomes "x + 1".
                body = remainder.Trim().TrimEnd(new char[] {';'});
            }
        }
        else
        {
            string remainder = line.Substring(bodyStart);

            body = remainder.Trim().TrimEnd(new char[] {';'});
        }

        // In the generated anonymous class a bare this would denote the new instance, so when
        // _g1126._g1169 yields a name, this is qualified with it: with "Outer", "this.Run()"
        // becomes "Outer.this.Run()".
        string outerName = _g1126._g1169();

        if (outerName.Length > 0)
            Copyright_LorriVik_g1460._g1494(ref body, "this", outerName + ".this", true, false, true);

        // This single ';'-terminated line is what BuildDelegateInstance pads and places in the
        // method body; the caller may put "return " in front of it first.
        bodyLines = new List<string>();
        bodyLines.Add(body + ';');
    }

    /// <summary>
    /// Reads the bracketed argument of the constructor expression that starts at newIndex. All
    /// outputs start at their defaults (empty argument, -1 positions, false flags) and keep them on
    /// every early return. The type name after the token is located, an optional '&lt;...&gt;' list
    /// is skipped, and openParen and closeParen get the round brackets that follow. A lambda is
    /// reported through isLambda, either because the argument contains "=&gt;" or because the
    /// brackets do not close on this line but "=&gt;" appears later; otherwise a non-empty argument
    /// is returned with needsWrapper taken from _g2102.
    /// </summary>
    static void ParseConstructorArgument(string line, int newIndex, out string argument, out bool needsWrapper, out int openParen, out int closeParen, out bool isLambda)
    {
        argument = "";
        needsWrapper = false;
        openParen = -1;
        closeParen = -1;
        isLambda = false;

        // typeStart is the first index after the token; the name is read from there and then found
        // in the line, so afterType points just past it.
        int typeStart = newIndex + _g1906._g1948.Length;

        string typeName = Copyright_LorriVik_g775._g784(line.Substring(typeStart));

        int typeIndex = _g1451._g1458(line, typeName, typeStart);

        int afterType = typeIndex + typeName.Length;

        // With nothing usable after the name, the outputs stay at their defaults and the caller
        // leaves the expression unchanged.
        if (afterType == -1 || afterType == line.Length - 1)
            return;

        char nextChar = Copyright_LorriVik_g1460._g1516(line, afterType);

        // For a generic type such as "Func<int, bool>(...)" the matching '>' is found first, and
        // the '(' is accepted only when it is the next character after it.
        if (nextChar == '<')
        {
            int angleOpen = line.IndexOf('<', afterType);

            int angleClose = _g122._g139(line, angleOpen);

            if (angleClose == -1 || angleClose == line.Length - 1)
                return;

            char charAfterArguments = Copyright_LorriVik_g1460._g1516(line, angleClose + 1);

            if (charAfterArguments == '(')
                openParen = line.IndexOf('(', angleClose + 1);
        }
        else if (nextChar == '(')
        {
            openParen = line.IndexOf('(', afterType);
        }

        // openParen is still -1 when neither form matched, so nothing more is read.
        if (openParen > -1)
        {
            closeParen = _g122._g127(line, openParen, _g121.Round);

            // An unclosed bracket means the argument goes on past this line; only a lambda is
            // recognised then, and returning with closeParen still -1 tells the caller to take the
            // body from the next line.
            if (closeParen == -1)
            {
                string remainder = line.Substring(openParen + 1);

                if (Copyright_LorriVik_g1460._g1502(remainder, "=>", 0, false, true, false) > -1)
                {
                    isLambda = true;
                    return;
                }
            }

            string enclosed = _g122._g123(line, openParen, closeParen).Trim();

            // Empty brackets, as in "new Action()", give neither an argument nor a lambda.
            if (enclosed.Length == 0)
                return;

            // Here the brackets close on this line, so a lambda inside them has an expression body
            // that the caller can read from this line alone.
            if (enclosed.Contains("=>"))
            {
                isLambda = true;
                return;
            }

            // needsWrapper decides whether the caller wraps the argument in a generated instance
            // or splices in the bare argument.
            argument = enclosed;
            needsWrapper = _g2102.Copyright_LorriVik_g1325(argument);
        }
    }

    /// <summary>
    /// Replaces delegate constructions on the line, searching for the token from just past the
    /// previous match. For each one, the delegate's name and type arguments are read, and its
    /// signature details come from _g287._g294 or else from the two _g456 tables. The constructor
    /// argument then decides the form: a plain argument is spliced in bare or wrapped, and a lambda
    /// is rebuilt by BuildDelegateInstance from its body. Matches with an unknown delegate, a
    /// rejected argument or no lambda stay as written. lines and lineIndex serve only to reach the
    /// next significant line for a lambda left open.
    /// </summary>
    internal static void Copyright_LorriVik_g590(ref string line, List<string> lines, int lineIndex, StringBuilder builder)
    {
        int newIndex = -1;

        while ((newIndex = Copyright_LorriVik_g1460._g1503(line, _g1906._g1948, newIndex + 1, false, true, false)) > -1)
        {
            int typeStart = newIndex + _g1906._g1948.Length;

            string delegateName = Copyright_LorriVik_g775._g784(line.Substring(typeStart));

            string typeArguments = "";

            int nameIndex = _g1451._g1458(line, delegateName, typeStart);

            int afterName = nameIndex + delegateName.Length;

            // typeArguments keeps its brackets, e.g. "<int, string>", because
            // BuildDelegateInstance strips the first and last character and also appends the text
            // after the name.
            if (Copyright_LorriVik_g1460._g1516(line, afterName) == '<')
            {
                int angleOpen = line.IndexOf('<', afterName);

                int angleClose = _g122._g139(line, angleOpen);

                if (angleClose > -1)
                    typeArguments = line.Substring(angleOpen, 1 + angleClose - angleOpen);
            }
            else if (_g1451.Copyright_LorriVik_g1455(line.Substring(afterName).TrimStart(new char[0]), "(Of "))
            {
                int parenOpen = line.IndexOf('(', afterName);

                int parenClose = _g122._g127(line, parenOpen, _g121.Round);

                if (parenClose > -1)
                    typeArguments = line.Substring(parenOpen, 1 + parenClose - parenOpen);
            }

            // The count goes with the name into every lookup, so delegates sharing a name but
            // differing in type-argument count are looked up separately.
            int typeArgumentCount = _g727._g737(typeArguments);

            bool found = false;
            string typeParameters = null;
            bool returnsValue = false;
            string parameterList = null;
            string methodSignature = null;
            string callArguments = null;

            _g2088 delegateInfo = _g287._g294(delegateName, typeArgumentCount);

            if (delegateInfo != null)
            {
                typeParameters = delegateInfo._g1747;
                returnsValue = delegateInfo._g924;
                parameterList = delegateInfo._g1748;
                methodSignature = delegateInfo.Copyright_LorriVik_g1750;
                callArguments = delegateInfo._g1749;
                found = true;
            }
            else
            {
                // The second table is consulted only when the first yields null; when neither
                // knows the delegate, the match is skipped and its text stays as written.
                _g1746 knownDelegate = _g456._g457._g71(delegateName, typeArgumentCount) ?? _g456._g458._g71(delegateName, typeArgumentCount);

                if (knownDelegate == null)
                    continue;

                typeParameters = knownDelegate._g1747;
                returnsValue = knownDelegate._g924;
                parameterList = knownDelegate._g1748;
                methodSignature = knownDelegate.Copyright_LorriVik_g1750;
                callArguments = knownDelegate._g1749;
                found = true;
            }

            if (found)
            {
                string argument;
                bool needsWrapper;
                int openParen;
                int closeParen;
                bool isLambda;

                ParseConstructorArgument(line, newIndex, out argument, out needsWrapper, out openParen, out closeParen, out isLambda);

                // A non-empty argument is a plain argument rather than a lambda; one that fails
                // the _g775._g779 check is left unchanged.
                if (argument.Length > 0)
                {
                    if (!Copyright_LorriVik_g775._g779(argument))
                        continue;

                    string indent = Copyright_LorriVik_g1460._g1467(line);

                    // The span from newIndex through closeParen, the whole "new D(M)" expression,
                    // is replaced. With a wrapper, BuildDelegateInstance builds a method-reference
                    // body calling M with the delegate's call arguments, and its final ';' is
                    // trimmed because the rest of the line after closeParen is kept with its own
                    // terminator. Without one, "new D(M)" becomes just "M".
                    if (needsWrapper)
                    {
                        string replacement = BuildDelegateInstance(delegateName, typeArguments, indent, typeParameters, returnsValue, parameterList, methodSignature, callArguments, argument, false, true, null);

                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, newIndex, 1 + closeParen - newIndex, replacement.TrimEnd(new char[] {';'}));
                    }
                    else
                    {
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, newIndex, 1 + closeParen - newIndex, argument);
                    }
                }
                else
                {
                    bool isExpressionBody = false;
                    bool hasBody = false;
                    List<string> bodyLines = null;

                    int arrowIndex = -1;

                    // Only lambdas go on; the arrow is searched from openParen, and a closeParen
                    // on this line means the whole lambda, and so its expression body, is here.
                    if (isLambda)
                    {
                        arrowIndex = _g1451._g1458(line, "=>", openParen);

                        if (closeParen > -1)
                            isExpressionBody = true;
                    }
                    else
                        continue;

                    if (arrowIndex > -1)
                    {
                        if (isExpressionBody)
                        {
                            GetLambdaBody(line, arrowIndex, out bodyLines);

                            hasBody = true;
                        }
                        else
                        {
                            // The body of a lambda left open on this line is on the next
                            // significant line, which the join below takes in.
                            int bodyIndex = _g1341._g1369(lines, lineIndex + 1);

                            // The join is used only when the two lines together close the
                            // constructor bracket; otherwise hasBody stays false and the line is
                            // unchanged.
                            if (bodyIndex > -1 && _g122._g127(line + lines[bodyIndex], openParen, _g121.Round) > -1)
                            {
                                GetLambdaBody(line + lines[bodyIndex], arrowIndex, out bodyLines);

                                hasBody = true;
                            }
                        }
                    }

                    if (hasBody)
                    {
                        // A value-returning expression body, on this line or the next, needs the
                        // "return" keyword in the anonymous-class form. Lambda mode and bodies
                        // carrying the lambda token do not get it.
                        if (returnsValue && !Copyright_LorriVik_g1790._g1794 && !_g1451.Copyright_LorriVik_g1455(bodyLines[0], "TangibleLambdaToken"))
                            bodyLines[0] = "return " + bodyLines[0];

                        // The replacement is indented from the current line's leading whitespace
                        // and built from bodyLines, with an empty method name.
                        string indent = Copyright_LorriVik_g1460._g1467(line);

                        string replacement = BuildDelegateInstance(delegateName, typeArguments, indent, typeParameters, returnsValue, parameterList, methodSignature, callArguments, "", false, true, bodyLines);

                        // On one line, the expression from newIndex through closeParen is replaced
                        // and whatever follows it stays; if the bracket ended the line, a ';' is
                        // added to close the statement.
                        if (isExpressionBody)
                        {
                            if (closeParen > -1 && closeParen + 1 < line.Length)
                                line = line.Substring(0, newIndex) + replacement.TrimEnd(new char[] {';'}) + line.Substring(closeParen + 1);
                            else
                                line = line.Substring(0, newIndex) + replacement.TrimEnd(new char[] {';'}) + ';';
                        }
                        else
                        {
                            // For a two-line lambda, the next significant line is appended and the
                            // constructor's closing bracket in the joined text is removed, and
                            // everything from that position on is kept. Example: "x = new
                            // Action(() =>" plus "Foo());" joins to "x = new Action(() =>Foo());",
                            // loses the last ')' and keeps ";" after the replacement. The consumed
                            // entry of lines is overwritten with "ignore".
                            int nextIndex = _g1341._g1369(lines, lineIndex + 1);

                            if (nextIndex > -1)
                            {
                                line = line + lines[nextIndex];

                                closeParen = _g122._g127(line, openParen, _g121.Round);

                                if (closeParen > -1)
                                    line = line.Remove(closeParen, 1);

                                line = line.Substring(0, newIndex) + replacement.TrimEnd(new char[] {';'}) + line.Substring(closeParen);

                                lines[nextIndex] = "ignore";
                            }
                            else
                                line = line.Substring(0, newIndex) + replacement.TrimEnd(new char[] {';'}) + ';';
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renders a delegate instance as text ending in "};" or, in lambda mode, as a lambda. The body
    /// is either one call line built from methodName and callArguments or the given bodyLines; with
    /// neither, the result is an empty string. The delegate's generic parameters in methodSignature
    /// and parameterList are replaced by the construction's type arguments before the output form
    /// is chosen.
    /// </summary>
    static string BuildDelegateInstance(string delegateName, string typeArguments, string indent, string typeParameters, bool returnsValue, string parameterList, string methodSignature, string callArguments, string methodName, bool isDirectCall, bool isMethodReference, List<string> bodyLines, string lambdaParameters = "")
    {
        // Inside the generated class a leading this would denote the new instance, so
        // "this.Handle" is reduced to "Handle".
        if (_g1451.Copyright_LorriVik_g1455(methodName, "this."))
            methodName = methodName.Substring("this.".Length);

        // Members sit one _g1668._g1697 unit deeper than indent, and body lines two units deeper.
        string memberIndent = indent + _g1668._g1697;
        string bodyIndent = memberIndent + _g1668._g1697;

        string body;

        if (methodName.Length > 0)
        {
            // Example: methodName "Handle", callArguments "(sender, e)" and no return value give
            // bodyIndent + "Handle(sender, e);". ".invoke" is added only when neither isDirectCall
            // nor isMethodReference is set, and the _g1906._g1962 keyword leads only when the
            // delegate returns a value.
            body = bodyIndent + (returnsValue ? _g1906._g1962 + " " : "") + methodName + (isDirectCall || isMethodReference ? "" : ".invoke") + callArguments + ';';
        }
        else if (bodyLines != null)
        {
            // The same padding goes before every body line, so lines keep their relative
            // indentation while the first one reaches at least bodyIndent. A first line indented 2
            // against a bodyIndent of 8 gets 6 spaces added to every line; a first line already as
            // deep gets none.
            string firstIndent = Copyright_LorriVik_g1460._g1467(bodyLines[0]);

            string padding = "";

            if (firstIndent.Length < bodyIndent.Length)
                padding = "".PadRight(bodyIndent.Length - firstIndent.Length);

            body = "";

            for (int i = 0; i < bodyLines.Count; ++i)
            {
                if (i > 0)
                    body += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465;

                body += padding + bodyLines[i];
            }
        }
        else
        {
            return "";
        }

        string signature = methodSignature;
        string parameters = parameterList;

        // Substitution runs only when both lists are present and have equally many entries, and
        // each parameter name is replaced by the argument at the same position. Example: "<T>"
        // with "<string>" turns T into string in both the signature and the parameter list.
        if (typeParameters.Length > 0 && typeArguments.Length > 0)
        {
            string typeParameterText = typeParameters.Substring(1, typeParameters.Length - 2).Trim();
            string[] typeParameterNames = Copyright_LorriVik_g1460._g1498(typeParameterText, ',');

            string typeArgumentText = typeArguments.Substring(1, typeArguments.Length - 2).Trim();
            string[] typeArgumentNames = Copyright_LorriVik_g1460._g1498(typeArgumentText, ',');

            if (typeParameterNames.Length == typeArgumentNames.Length)
            {
                for (int i = 0; i < typeParameterNames.Length; ++i)
                {
                    Copyright_LorriVik_g1460._g1494(ref signature, typeParameterNames[i].Trim(), typeArgumentNames[i].Trim(), true, false, true);
                    Copyright_LorriVik_g1460._g1494(ref parameters, typeParameterNames[i].Trim(), typeArgumentNames[i].Trim(), true, false, true);
                }
            }
        }

        // In lambda mode the head is the declared parameter list, unless lambdaParameters supplies
        // names of its own.
        if (Copyright_LorriVik_g1790._g1794)
        {
            string lambdaHead = "";

            if (lambdaParameters.Length > 0)
            {
                // A parenthesized name such as "(x)" is given the type that _g1341 extracts from
                // the declared parameters, producing "(Type x)". When no type is extracted, or the
                // declared list is empty, the declared list is used instead. When the inner text
                // differs from what _g775._g781 returns for it, lambdaParameters is kept as
                // written.
                if (_g1451._g1453(lambdaParameters, '('))
                {
                    string parameterName = lambdaParameters.Substring(1, lambdaParameters.Length - 2).Trim();

                    if (parameterName == Copyright_LorriVik_g775._g781(parameterName))
                    {
                        string parameterText = parameters.Substring(1, parameters.Length - 2).Trim();

                        if (parameterText.Length > 0)
                        {
                            string parameterType = _g1341.Copyright_LorriVik_g1380(parameterText, -1, OperatorPrecedence.None);
                            if (parameterType.Length > 0)
                                lambdaHead = "(" + parameterType + ' ' + parameterName + ')';
                            else
                                lambdaHead = parameters;
                        }
                        else
                            lambdaHead = parameters;
                    }
                    else
                        lambdaHead = lambdaParameters;
                }
                else
                {
                    // An unparenthesized name gets the same typing and the same fallback to the
                    // declared list.
                    string parameterText = parameters.Substring(1, parameters.Length - 2).Trim();
                    string parameterType = _g1341.Copyright_LorriVik_g1380(parameterText, -1, OperatorPrecedence.None);

                    if (parameterType.Length > 0)
                        lambdaHead = "(" + parameterType + ' ' + lambdaParameters + ')';
                    else
                        lambdaHead = parameters;
                }
            }
            else
            {
                lambdaHead = parameters;
            }

            // A body with no line separator becomes an expression lambda with any leading
            // _g1906._g1962 keyword dropped, so that keyword followed by "x;" gives "head -> x;".
            // Longer bodies become a block lambda whose braces sit at memberIndent and which ends
            // in "};".
            if (Copyright_LorriVik_g1460._g1514(body, Copyright_LorriVik_g1460.Copyright_LorriVik_g1465, false) == 0)
            {
                string trimmedBody = body.Trim();

                if (Copyright_LorriVik_g1460._g1472(trimmedBody, _g1906._g1962, false, true))
                    return lambdaHead + " -> " + trimmedBody.Substring(_g1906._g1962.Length).TrimStart(new char[0]);
                else
                    return lambdaHead + " -> " + trimmedBody;
            }
            else
                return lambdaHead + " ->" + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + memberIndent + '{' + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + body + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + memberIndent + "};";
        }

        // A single-line body containing the lambda token marker follows the signature at one
        // deeper indent, with its trailing ';' removed and no braces around it.
        if (_g1451._g1458(body, Copyright_LorriVik_g1460.Copyright_LorriVik_g1465) == -1 && _g1451.Copyright_LorriVik_g1455(body.Trim(), "TangibleLambdaToken"))
        {
            return "new " + delegateName + typeArguments + "()" + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + '{' + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 +
                    memberIndent + "public override " + signature + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + memberIndent + _g1668._g1697 + body.Trim().TrimEnd(new char[] {';'}) + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + "};";
        }

        // Otherwise the full form is built: the delegate name with its type arguments and "()",
        // then a block at indent holding the public override signature and the braced body at
        // memberIndent, closed by "};".
        return "new " + delegateName + typeArguments + "()" + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + '{' + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 +

                memberIndent + "public override " + signature + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + memberIndent + '{' + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + body + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + memberIndent + '}' + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + "};";
    }

    static internal void _g591(string interfaceName, StringBuilder output, string indent, string accessModifier, string methodSignature, string typeParameters)
    {
        if (JavaTargetOptions.Copyright_LorriVik_g885)
            output.Append(Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + "@@FunctionalInterface");

        output.Append(Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + accessModifier + ' ' + _g1906._g1941 + ' ' + interfaceName + typeParameters);

        output.Append(Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + '{');
        output.Append(Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + _g1668._g1697 + methodSignature + ';');
        output.Append(Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + indent + '}');
    }

    /// <summary>
    /// Replaces nested collection types in the line with interface types. Bracket syntax follows
    /// App._g36: VB code uses "(Of " and ")" with round-bracket matching, and other code uses
    /// '&lt;' and '&gt;'. List and dictionary enumerators become IEnumerator of the element type or
    /// of DictionaryEntry. KeyCollection and ValueCollection, with or without ".Enumerator", become
    /// IEnumerator, ISet or ICollection of the key or value type.
    /// </summary>
    internal static void _g592(ref string line)
    {
        string genericOpen = App._g36 == CodeLanguage.VBCode ? "(Of " : "<";
        string genericClose = App._g36 == CodeLanguage.VBCode ? ")" : ">";
        _g121 bracketKind = App._g36 == CodeLanguage.VBCode ? _g121.Round : _g121.Angle;

        // These plain text checks skip the scans when the line cannot hold a list enumerator.
        if (_g1451._g1458(line, "List") > -1 || _g1451._g1458(line, "LinkedList") > -1)
        {
            if (_g1451._g1458(line, ".Enumerator") > -1)
            {
                foreach (string listType in Copyright_LorriVik_m35)
                {
                    int typeIndex = -1;

                    // Each occurrence of the list type name that is followed by a generic list
                    // ending right before ".Enumerator" is replaced from the name through that
                    // suffix: "List<int>.Enumerator e" becomes
                    // "System.Collections.Generic.IEnumerator<int> e".
                    while ((typeIndex = Copyright_LorriVik_g1460._g1503(line, listType, typeIndex + 1, false, true, false)) > -1)
                    {
                        if (_g1451.Copyright_LorriVik_g1455(line.Substring(typeIndex + listType.Length).TrimStart(new char[0]), genericOpen))
                        {
                            int openIndex = _g1451._g1458(line, genericOpen, typeIndex + listType.Length);

                            int closeIndex = App._g36 == CodeLanguage.VBCode ? _g122._g127(line, openIndex, _g121.Round) : _g122._g139(line, openIndex);

                            if (closeIndex > -1 && Copyright_LorriVik_g1460._g1472(line.Substring(closeIndex + 1), ".Enumerator", false, !(App._g36 == CodeLanguage.VBCode)))
                            {
                                // endIndex counts the closing bracket and the eleven characters of
                                // ".Enumerator" from closeIndex, so it points just past the
                                // suffix.
                                int endIndex = closeIndex + ".Enumerator".Length + 1;

                                string typeArguments = line.Substring(openIndex, 1 + closeIndex - openIndex);

                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, typeIndex, endIndex - typeIndex, "System.Collections.Generic.IEnumerator" + typeArguments);
                            }
                        }
                    }
                }
            }
        }

        if (_g1451._g1458(line, "Dictionary") > -1 && _g1451._g1458(line, ".Enumerator") > -1)
        {
            // Dictionary enumerators keep the full argument list inside DictionaryEntry:
            // "Dictionary<string, int>.Enumerator" becomes
            // "System.Collections.Generic.IEnumerator<System.Collections.DictionaryEntry<string,
            // int>>".
            foreach (string dictionaryType in _m36)
            {
                int typeIndex = -1;

                while ((typeIndex = Copyright_LorriVik_g1460._g1503(line, dictionaryType, typeIndex + 1, false, true, false)) > -1)
                {
                    if (_g1451.Copyright_LorriVik_g1455(line.Substring(typeIndex + dictionaryType.Length).TrimStart(new char[0]), genericOpen))
                    {
                        int openIndex = _g1451._g1458(line, genericOpen, typeIndex + dictionaryType.Length);

                        int closeIndex = App._g36 == CodeLanguage.VBCode ? _g122._g127(line, openIndex, _g121.Round) : _g122._g139(line, openIndex);

                        if (closeIndex > -1 && Copyright_LorriVik_g1460._g1472(line.Substring(closeIndex + 1), ".Enumerator", false, !(App._g36 == CodeLanguage.VBCode)))
                        {
                            int endIndex = closeIndex + ".Enumerator".Length + 1;

                            string typeArguments = line.Substring(openIndex, 1 + closeIndex - openIndex);

                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, typeIndex, endIndex - typeIndex, "System.Collections.Generic.IEnumerator" + genericOpen + "System.Collections.DictionaryEntry" + typeArguments + genericClose);
                        }
                    }
                }
            }
        }

        // The ".Enumerator" forms are handled before the bare collection names because the bare
        // search text is a prefix of them; the other order would turn "Dictionary<K,
        // V>.KeyCollection.Enumerator" into "System.Collections.Generic.ISet<K>.Enumerator".
        foreach (string collectionName in new string[] {"KeyCollection", "ValueCollection"})
        {
            int matchIndex = -1;

            // Matching starts at the closing bracket. The opening bracket is found backwards from
            // it, and the type name is taken from the text before that and located again, so the
            // whole "Name<...>.KeyCollection.Enumerator" span can be replaced.
            while ((matchIndex = Copyright_LorriVik_g1460._g1502(line, genericClose + "." + collectionName + ".Enumerator", matchIndex + 1, false, true, false)) > -1)
            {
                int closeIndex = _g1451._g1459(line, genericClose, matchIndex);
                int openIndex = _g122._g128(line, closeIndex, bracketKind);

                if (openIndex > -1)
                {
                    string typeName = Copyright_LorriVik_g775._g781(line.Substring(0, openIndex));

                    if (typeName.Length > 0)
                    {
                        int typeIndex = _g1451._g1459(line, typeName, openIndex);
                        string typeArguments = _g122._g123(line, openIndex, closeIndex).Trim();

                        if (typeArguments.Length > 0)
                        {
                            // VB argument text starts with "Of ", which is cut off before
                            // splitting.
                            if (App._g36 == CodeLanguage.VBCode)
                                typeArguments = typeArguments.Substring("Of ".Length);

                            string[] argumentParts = Copyright_LorriVik_g1460._g1498(typeArguments, ',');

                            // Only a two-argument list is rewritten. KeyCollection takes the first
                            // argument and ValueCollection the second, so "Dictionary<string,
                            // int>.ValueCollection.Enumerator" becomes
                            // "System.Collections.Generic.IEnumerator<int>".
                            if (argumentParts.Length == 2)
                            {
                                string elementType;

                                if (collectionName == "KeyCollection")
                                    elementType = argumentParts[0].Trim();
                                else
                                    elementType = argumentParts[1].Trim();

                                string replacement = "System.Collections.Generic.IEnumerator" + genericOpen + elementType + genericClose;

                                // endIndex is the end of the matched text: closing bracket, dot,
                                // collection name and ".Enumerator".
                                int endIndex = matchIndex + genericClose.Length + 1 + collectionName.Length + ".Enumerator".Length;

                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, typeIndex, endIndex - typeIndex, replacement);
                            }
                        }
                    }
                }
            }
        }

        foreach (string collectionName in new string[] {"KeyCollection", "ValueCollection"})
        {
            int matchIndex = -1;

            while ((matchIndex = Copyright_LorriVik_g1460._g1502(line, genericClose + "." + collectionName, matchIndex + 1, false, true, false)) > -1)
            {
                int closeIndex = _g1451._g1459(line, genericClose, matchIndex);
                int openIndex = _g122._g128(line, closeIndex, bracketKind);

                if (openIndex > -1)
                {
                    string typeName = Copyright_LorriVik_g775._g781(line.Substring(0, openIndex));

                    if (typeName.Length > 0)
                    {
                        int typeIndex = _g1451._g1459(line, typeName, openIndex);
                        string typeArguments = _g122._g123(line, openIndex, closeIndex).Trim();

                        if (typeArguments.Length > 0)
                        {
                            if (App._g36 == CodeLanguage.VBCode)
                                typeArguments = typeArguments.Substring("Of ".Length);

                            string[] argumentParts = Copyright_LorriVik_g1460._g1498(typeArguments, ',');

                            if (argumentParts.Length == 2)
                            {
                                string elementType, interfaceName;

                                // Keys map to ISet and values to ICollection, e.g.
                                // "Dictionary<string, int>.KeyCollection" becomes
                                // "System.Collections.Generic.ISet<string>".
                                if (collectionName == "KeyCollection")
                                {
                                    elementType = argumentParts[0].Trim();

                                    interfaceName = "System.Collections.Generic.ISet";
                                }
                                else
                                {
                                    elementType = argumentParts[1].Trim();

                                    interfaceName = "System.Collections.Generic.ICollection";
                                }

                                string replacement = interfaceName + genericOpen + elementType + genericClose;

                                int endIndex = matchIndex + genericClose.Length + 1 + collectionName.Length;

                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, typeIndex, endIndex - typeIndex, replacement);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the first '(' at or after searchStart. When its matching ')' exists, a new _g1983
    /// built with context runs _g2047 over the line, given position and the index just past ')'.
    /// The index and flag it hands back through ref and out are discarded, and nothing happens when
    /// either bracket is missing.
    /// </summary>
    static void ConvertCallArguments(ref string line, string context, ref int position, int searchStart)
    {
        int openParen = line.IndexOf('(', searchStart);

        if (openParen > -1)
        {
            int closeParen = _g122._g127(line, openParen, _g121.Round);

            if (closeParen > -1)
            {
                int afterParen = closeParen + 1;

                _g1983 converter = new _g1983(context, "", "", false, new GenericTypeIndexes(), false, Copyright_LorriVik_g610.None);

                int unusedIndex = -1;

                bool unusedFlag;

                converter._g2047(ref line, "", true, ref position, ref afterParen, "", false, null, ref unusedIndex, null, out unusedFlag);
            }
        }
    }

    /// <summary>
    /// Rewrites primitive TryParse calls to methods of the TryParse helper class, reached through
    /// its package-qualified name. Unsigned and signed types of the same width share one helper
    /// method, e.g. "uint.TryParse" and "int.TryParse" both become tryParseInt.
    /// </summary>
    static internal void _g593(ref string line)
    {
        string helperPrefix = JavaTargetHelperClasses.HelperClassPackageName + '.' + JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName + '.';

        Copyright_LorriVik_g1460._g1494(ref line, "bool.TryParse", helperPrefix + "tryParseBoolean", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "byte.TryParse", helperPrefix + "tryParseByte", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "sbyte.TryParse", helperPrefix + "tryParseByte", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "int.TryParse", helperPrefix + "tryParseInt", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "uint.TryParse", helperPrefix + "tryParseInt", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "short.TryParse", helperPrefix + "tryParseShort", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "ushort.TryParse", helperPrefix + "tryParseShort", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "long.TryParse", helperPrefix + "tryParseLong", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "ulong.TryParse", helperPrefix + "tryParseLong", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "double.TryParse", helperPrefix + "tryParseDouble", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref line, "float.TryParse", helperPrefix + "tryParseFloat", true, false, true);

        // When the helper name appears in the line, whether from these replacements or already
        // present, the helper class and the RefObject class are both registered through
        // _g758._g766.
        if (_g1451._g1458(line, JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName) > -1)
        {
            _g758._g766(HelperClass.CSharpToJavaTryParseHelper);
            _g758._g766(HelperClass.RefObject);
        }
    }

    /// <summary>
    /// Appends ".clone()" after the text ending at end when the text starting at start is an
    /// assigned value or a whole call argument; skip makes this a no-op. start must be above 1, and
    /// the checks below use the character that _g1518 gives for start - 1.
    /// </summary>
    internal static void _g594(ref string line, bool skip, int start, int end)
    {
        if (skip)
            return;

        if (start - 1 > 0)
        {
            char previousChar = Copyright_LorriVik_g1460._g1518(line, start - 1);

            // A value preceded by '&' is left alone.
            if (previousChar == '&')
                return;

            bool isAssignment = false;
            bool isArgument = false;

            // A '=' counts as assignment only when the character before it is neither '=' nor '!',
            // which rules out == and !=. The value must also be followed by ';', ':' or the end of
            // the line: "a = b;" with start at b gives "a = b.clone();".
            if (previousChar == '=')
            {
                int equalsIndex = line.LastIndexOf('=', start - 1);

                char beforeEquals = Copyright_LorriVik_g1460._g1518(line, equalsIndex - 1);

                if (beforeEquals != '=' && beforeEquals != '!')
                {
                    if (end < line.Length)
                    {
                        char nextChar = Copyright_LorriVik_g1460._g1516(line, end);

                        if (nextChar == ':' || nextChar == ';')
                            isAssignment = true;
                    }
                    else
                        isAssignment = true;
                }
            }
            else
            {
                // Otherwise the value must lie inside round brackets, be preceded by ',' or '('
                // and followed by ',' or ')', and have an opening bracket found by _g122._g124.
                bool insideParens = _g122.Copyright_LorriVik_g130(line, start, _g121.Round);

                if (insideParens)
                {
                    if (previousChar == ',' || previousChar == '(')
                    {
                        if (end < line.Length)
                        {
                            char nextChar = Copyright_LorriVik_g1460._g1516(line, end);

                            if (nextChar == ',' || nextChar == ')')
                            {
                                int openParen = _g122._g124(line, start, _g121.Round);

                                if (openParen > -1)
                                {
                                    isArgument = true;

                                    // When that bracket follows a generic list whose preceding
                                    // text ends in the package-qualified RefObject name, the value
                                    // belongs to that RefObject form and is not cloned.
                                    if (Copyright_LorriVik_g1460._g1518(line, openParen - 1) == '>')
                                    {
                                        int angleClose = line.LastIndexOf('>', openParen);

                                        int angleOpen = _g122._g128(line, angleClose, _g121.Angle);

                                        if (angleOpen > -1 && _g1451._g1456(line.Substring(0, angleOpen).TrimEnd(new char[0]), JavaTargetHelperClasses.RefObjectClassNamePackageQualified))
                                            isArgument = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The text is inserted right after the value, e.g. "f(a, b)" with b marked becomes
            // "f(a, b.clone())".
            if (isAssignment || isArgument)
                line = line.Insert(end, ".clone()");
        }
    }
}
