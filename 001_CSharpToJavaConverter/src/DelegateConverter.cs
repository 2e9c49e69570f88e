/*
 * Rewrites C# or VB source text toward Java. Event subscriptions that use the event-add operator
 * become method references, anonymous classes or lambdas. System delegate types are remapped to
 * generated helper interfaces, and nested Enumerator and collection types become IEnumerator, ISet
 * or ICollection forms. Every rewrite works on a string passed by ref, with index loops that
 * search again from one past the last hit after each in-place edit. fixEventsAndDelegates resolves
 * a delegate's signature from DelegateLookup, then from the local and then the global registry,
 * and hands it to processDelegate to build the replacement. convertSystemDelegates marks helper
 * classes as used, DelegateInterfaces emits Java interface source for the parameter counts it
 * enumerates, and fixTryParse redirects TryParse calls to a helper class.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class DelegateConverter
{
    /// <summary>
    /// For each event-add operator whose delegate type can be resolved, replaces the span from the
    /// operator through closeParenthesis with a method name, a converted call or a converted
    /// lambda. Occurrences with unknown types, invalid method names or non-lambda handlers are left
    /// unchanged.
    /// </summary>
    internal static void fixEventsAndDelegates(ref String text, List<String> lines, int lineIndex, StringBuilder output)
    {
        int index = -1;

        // Each search starts one past the previous hit. The text may have been rewritten at that
        // position, so the next search can land inside replacement text that was just inserted.
        while ((index = StringHelper.indexOf(text, Keywords.EventAddOperator, index + 1, false, true)) > -1)
        {
            int eventAssignIndex = index + Keywords.EventAddOperator.Length;

            // The first word after the operator is taken as the delegate type name. typeArguments
            // stays empty unless a bracketed argument list follows that name.
            String delegateTypeName = IdentifierHelper.getFirstWord(text.Substring(eventAssignIndex));
            String typeArguments = "";

            // Finds the name again in the text so the code can check whether type arguments follow
            // it.
            int nameIndex = TextSearch.indexOf(text, delegateTypeName, eventAssignIndex);
            int afterNameIndex = nameIndex + delegateTypeName.Length;
            // C#-style generic arguments must follow the name directly. The whole bracketed text
            // is kept, delimiters included, e.g. "<int, string>".
            if (StringHelper.charAt(text, afterNameIndex) == '<')
            {
                int openIndex = TextSearch.indexOfChar(text, '<', afterNameIndex);
                int closeIndex = ParenthesesHelper.findClosingAngleBracket(text, openIndex);
                // Without a matching '>' the arguments stay empty, and the lookups below use
                // whatever count an empty string gives.
                if (closeIndex > -1)
                {
                    typeArguments = text.Substring(openIndex, 1 + closeIndex - openIndex);
                }
            }
            else if (TextSearch.startsWith(text.Substring(afterNameIndex).TrimStart(), "(Of "))
            {
                int openParenthesisIndex = TextSearch.indexOfChar(text, '(', afterNameIndex);
                int closeParenthesisIndex = ParenthesesHelper.findClosingParentheses(text, openParenthesisIndex, BracketType.Round);
                if (closeParenthesisIndex > -1)
                {
                    typeArguments = text.Substring(openParenthesisIndex, 1 + closeParenthesisIndex - openParenthesisIndex);
                }
            }

            // The argument count tells apart delegates that share a name but differ in arity.
            int typeArgumentCount = GenericsHelper.countTypeArguments(typeArguments);

            bool found = false;
            String genericParameters;
            bool hasReturnValue;
            String parameterList, methodSignature, argumentList;

            // The built-in lookup is tried first. The registries are consulted only when it
            // returns null, and the local one before the global, so a local definition shadows a
            // global one with the same name and arity.
            DelegateDetails details = DelegateLookup.getDelegate(delegateTypeName, typeArgumentCount);
            if (details != null)
            {
                genericParameters = details.GenericParameters;
                hasReturnValue = details.HasReturnValue;
                parameterList = details.ParameterList;
                methodSignature = details.MethodSignature;
                argumentList = details.ArgumentList;
                found = true;
            }
            else
            {
                DelegateDefinition definition = DelegateRegistry.LocalDelegates.find(delegateTypeName, typeArgumentCount);
                if (definition == null)
                {
                    definition = DelegateRegistry.GlobalDelegates.find(delegateTypeName, typeArgumentCount);
                }
                if (definition == null)
                {
                    // An unknown delegate type leaves this occurrence untouched and moves on to
                    // the next operator.
                    continue;
                }
                genericParameters = definition.GenericParameters;
                hasReturnValue = definition.HasReturnValue;
                parameterList = definition.ParameterList;
                methodSignature = definition.MethodSignature;
                argumentList = definition.ArgumentList;
                found = true;
            }

            // Every path that reaches this point has set found to true.
            if (found)
            {
                String methodName;
                bool requiresConversion;
                int openParenthesis, closeParenthesis;
                bool isLambda;
                // Fills in the handler's method name, whether it needs wrapping, the parenthesis
                // span and whether it is a lambda. The replacements below use index and
                // closeParenthesis as the span to overwrite.
                _m37(text, index, out methodName, out requiresConversion, out openParenthesis, out closeParenthesis, out isLambda);

                // A non-empty method name means a method-group handler. Each branch ends with
                // continue, so the lambda code below never sees it.
                if (methodName.Length > 0)
                {
                    // A name that is not a valid identifier is left as written rather than partly
                    // converted.
                    if (!IdentifierHelper.isValidIdentifier(methodName))
                    {
                        continue;
                    }
                    String indent = StringHelper.getIndent(text);
                    // Wrapping passes isMethodGroup true, so processDelegate adds no ".invoke".
                    // The trailing ';' is trimmed because the original statement's own terminator
                    // lies after closeParenthesis and is kept.
                    if (requiresConversion)
                    {
                        String convertedMethodCall = processDelegate(delegateTypeName, typeArguments, indent, genericParameters, hasReturnValue, parameterList, methodSignature, argumentList, methodName, false, true, null, "");
                        StringHelper.replaceRange(ref text, index, 1 + closeParenthesis - index, convertedMethodCall.TrimEnd(';'));
                    }
                    else
                    {
                        // With no conversion needed, the span shrinks to the bare method name.
                        StringHelper.replaceRange(ref text, index, 1 + closeParenthesis - index, methodName);
                    }
                    continue;
                }

                bool isComplete = false;
                bool bodyFound = false;
                List<String> bodyLines = null;
                int arrowIndex = -1;
                // Only lambdas are converted past this point. Any other handler shape is skipped
                // unchanged.
                if (isLambda)
                {
                    arrowIndex = TextSearch.indexOf(text, "=>", openParenthesis);
                    // The lambda counts as complete only when its closing parenthesis was found.
                    // The body is extracted only in that case.
                    if (closeParenthesis > -1)
                    {
                        isComplete = true;
                    }
                }
                else
                {
                    continue;
                }

                if (arrowIndex > -1)
                {
                    if (isComplete)
                    {
                        // Collects the body lines from the text after the arrow.
                        _m36(text, arrowIndex, out bodyLines);
                        bodyFound = true;
                    }
                }

                if (bodyFound)
                {
                    // Anonymous-class output needs an explicit return for a value-returning
                    // delegate, e.g. body "x * 2" becomes "return x * 2". Java lambdas don't need
                    // it, and lines starting with TangibleLambdaToken are left as they are.
                    if (hasReturnValue && !JavaOptions.UseLambdas && !TextSearch.startsWith(bodyLines[0], "TangibleLambdaToken"))
                    {
                        bodyLines[0] = "return " + bodyLines[0];
                    }
                    String lambdaIndent = StringHelper.getIndent(text);
                    String convertedLambda = processDelegate(delegateTypeName, typeArguments, lambdaIndent, genericParameters, hasReturnValue, parameterList, methodSignature, argumentList, "", false, true, bodyLines, "");
                    // Text after the closing parenthesis is kept. Otherwise the statement ends
                    // with the converted lambda, so a ';' is appended to terminate it.
                    if (closeParenthesis > -1 && closeParenthesis + 1 < text.Length)
                    {
                        text = text.Substring(0, index) + convertedLambda.TrimEnd(';') + text.Substring(closeParenthesis + 1);
                    }
                    else
                    {
                        text = text.Substring(0, index) + convertedLambda.TrimEnd(';') + ";";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the Action helper name from the parameter count, e.g. 2 gives "Action2Param" and 0
    /// gives "Action0Param".
    /// </summary>
    private static String getActionInterfaceName(int parameterCount)
    {
        return "Action" + parameterCount.ToString() + "Param";
    }

    /// <summary>
    /// The count for Func includes the result type, so the name uses one less: Func&lt;int,
    /// string&gt; has 2 arguments and gives "Func1Param". A count of 0 gives plain "Func".
    /// </summary>
    private static String getFuncInterfaceName(int parameterCount)
    {
        if (parameterCount > 0)
        {
            return "Func" + (parameterCount - 1).ToString() + "Param";
        }
        return "Func";
    }

    /// <summary>
    /// Maps EventArgs, EventHandler, Action and Func to helper-package types and marks the matching
    /// helper classes as used. If nothing was mapped into the helper package, the text is restored
    /// afterwards.
    /// </summary>
    internal static void convertSystemDelegates(ref String text)
    {
        String original = text;
        // Short names are first qualified with "System." so that each later loop only has to
        // search for the qualified form.
        if (SourceInfo.importsSystem || ImportsHelper.isImported("EventHandler", "System.EventHandler"))
        {
            StringHelper.replace(ref text, "EventHandler", "System.EventHandler", true, false, true);
            StringHelper.replace(ref text, "EventArgs", "System.EventArgs", true, false, true);
            StringHelper.replace(ref text, "Action", "System.Action", true, false, true);
            StringHelper.replace(ref text, "Func", "System.Func", true, false, true);
        }

        int eventArgsIndex = -1;
        // Only the "System" prefix is swapped for the helper package name, so "System.EventArgs"
        // keeps its ".EventArgs" tail.
        while ((eventArgsIndex = StringHelper.indexOf(text, "System.EventArgs", eventArgsIndex + 1, false, true)) > -1)
        {
            HelperClassUsage.markUsed(HelperClass.SystemEventArgs);
            StringHelper.replaceRange(ref text, eventArgsIndex, "System".Length, JavaTargetHelperClasses.HelperClassPackageName);
        }

        int eventHandlerIndex = -1;
        while ((eventHandlerIndex = StringHelper.indexOf(text, "System.EventHandler", eventHandlerIndex + 1, false, true)) > -1)
        {
            int afterIndex = eventHandlerIndex + "System.EventHandler".Length;
            // A non-generic EventHandler gets "<tangible.EventArgs>" inserted before its prefix is
            // swapped. A name that ends the text gets no arguments.
            if (afterIndex < text.Length && StringHelper.charAt(text, afterIndex) != '<')
            {
                text = text.Insert(afterIndex, "<tangible.EventArgs>");
            }
            HelperClassUsage.markUsed(HelperClass.SystemEventHandler);
            HelperClassUsage.markUsed(HelperClass.SystemEventArgs);
            StringHelper.replaceRange(ref text, eventHandlerIndex, "System".Length, JavaTargetHelperClasses.HelperClassPackageName);
        }

        // Action is matched with or without '<' because a bare Action takes no arguments. Func is
        // matched only with '<' because it always carries at least a result type.
        if (StringHelper.indexOf(text, "System.Action", 0, false, true) > -1 || StringHelper.indexOf(text, "System.Func<", 0, false, true) > -1)
        {
            HelperClassUsage.markUsed(HelperClass.SystemActionAndFuncDelegates);

            int actionIndex = -1;
            while ((actionIndex = StringHelper.indexOf(text, "System.Action", actionIndex + 1, false, true)) > -1)
            {
                int afterIndex = actionIndex + "System.Action".Length;
                if (StringHelper.charAt(text, afterIndex) == '<')
                {
                    int openIndex = TextSearch.indexOfChar(text, '<', afterIndex);
                    if (openIndex > -1)
                    {
                        int closeIndex = ParenthesesHelper.findClosingAngleBracket(text, openIndex);
                        if (closeIndex > -1)
                        {
                            String typeArgumentText = ParenthesesHelper.getInnerText(text, openIndex, closeIndex).Trim();
                            // The number of comma-split pieces is taken as the parameter count,
                            // e.g. "System.Action<int, string>" gives 2. Only "System.Action" is
                            // replaced, so the name becomes "Action2Param" and the "<int, string>"
                            // arguments stay in place.
                            int parameterCount = StringHelper.split(typeArgumentText, ',').Length;
                            _g464(parameterCount);
                            StringHelper.replaceRange(ref text, actionIndex, "System.Action".Length, JavaTargetHelperClasses.HelperClassPackageName + "." + getActionInterfaceName(parameterCount));
                        }
                    }
                }
                else
                {
                    // A bare System.Action maps to the zero-parameter interface Action0Param.
                    _g464(0);
                    StringHelper.replaceRange(ref text, actionIndex, "System.Action".Length, JavaTargetHelperClasses.HelperClassPackageName + "." + getActionInterfaceName(0));
                }
            }

            int funcIndex = -1;
            while ((funcIndex = StringHelper.indexOf(text, "System.Func<", funcIndex + 1, false, true)) > -1)
            {
                int openIndex = TextSearch.indexOfChar(text, '<', funcIndex);
                int closeIndex = ParenthesesHelper.findClosingAngleBracket(text, openIndex);
                if (closeIndex > -1)
                {
                    String typeArgumentText = ParenthesesHelper.getInnerText(text, openIndex, closeIndex).Trim();
                    // The count includes the result type: "System.Func<int, bool>" gives 2 and
                    // maps to Func1Param. Only "System.Func" is replaced, so "<int, bool>" stays
                    // in place.
                    int parameterCount = StringHelper.split(typeArgumentText, ',').Length;
                    Copyright_LorriVik_g465(parameterCount);
                    StringHelper.replaceRange(ref text, funcIndex, "System.Func".Length, JavaTargetHelperClasses.HelperClassPackageName + "." + getFuncInterfaceName(parameterCount));
                }
            }
        }

        // A changed length with no helper package name in the text means only the earlier
        // "System." qualification took effect. The original text is then put back.
        if (text.Length != original.Length && TextSearch.indexOf(text, JavaTargetHelperClasses.HelperClassPackageName) == -1)
        {
            text = original;
        }
    }

    /// <summary>
    /// Lazily yields one complete Java source string per parameter count, each starting with a
    /// package line. All Action interfaces come first, then all Func interfaces.
    /// </summary>
    internal static IEnumerable<String> DelegateInterfaces
    {
        get
        {
            String packageLine = "package " + JavaTargetHelperClasses.HelperClassPackageName + ";" + StringHelper.NewLine;

            // Each int from _m4 yields one Action interface for that many parameters.
            foreach (int parameterCount in _m4)
            {
                String actionInterface = packageLine;
                if (JavaTargetCommonOptions.AddFunctionalInterfaceAnnotation)
                {
                    actionInterface = actionInterface + StringHelper.NewLine + "@FunctionalInterface";
                }
                actionInterface = actionInterface + StringHelper.NewLine + "public interface " + getActionInterfaceName(parameterCount);
                // With zero parameters no type-parameter list is written, giving "void invoke();".
                if (parameterCount > 0)
                {
                    actionInterface += "<";
                    // A single parameter is named T rather than T1. Two parameters give
                    // "Action2Param<T1, T2>" with "void invoke(T1 t1, T2 t2);".
                    if (parameterCount == 1)
                    {
                        actionInterface += "T";
                    }
                    else
                    {
                        for (int n = 1; n <= parameterCount; n++)
                        {
                            if (n > 1)
                            {
                                actionInterface += ", ";
                            }
                            actionInterface = actionInterface + "T" + n;
                        }
                    }
                    actionInterface += ">";
                }
                actionInterface = actionInterface + StringHelper.NewLine + "{";
                actionInterface = actionInterface + StringHelper.NewLine + IndentHelper.Tab + "void invoke(";
                // For a count of 0 the loop below runs no times, which leaves "invoke()".
                if (parameterCount == 1)
                {
                    actionInterface += "T t";
                }
                else
                {
                    for (int n = 1; n <= parameterCount; n++)
                    {
                        if (n > 1)
                        {
                            actionInterface += ", ";
                        }
                        actionInterface = actionInterface + "T" + n + " t" + n;
                    }
                }
                actionInterface += ");";
                actionInterface = actionInterface + StringHelper.NewLine + "}";
                yield return actionInterface;
            }

            // Each count here includes the result type, matching the counts used when Func names
            // are mapped.
            foreach (int parameterCount in Copyright_LorriVik_m5)
            {
                String funcInterface = packageLine;
                if (JavaTargetCommonOptions.AddFunctionalInterfaceAnnotation)
                {
                    funcInterface = funcInterface + StringHelper.NewLine + "@FunctionalInterface";
                }
                // The last position is always TResult. Count 1 gives "Func<TResult>", 2 gives
                // "Func1Param<T, TResult>" and 3 gives "Func2Param<T1, T2, TResult>".
                funcInterface = funcInterface + StringHelper.NewLine + "public interface " + getFuncInterfaceName(parameterCount) + "<";
                if (parameterCount == 1)
                {
                    funcInterface += "TResult";
                }
                else if (parameterCount == 2)
                {
                    funcInterface += "T, TResult";
                }
                else
                {
                    for (int n = 1; n <= parameterCount; n++)
                    {
                        if (n > 1)
                        {
                            funcInterface += ", ";
                        }
                        if (n < parameterCount)
                        {
                            funcInterface = funcInterface + "T" + n;
                        }
                        else
                        {
                            funcInterface += "TResult";
                        }
                    }
                }
                funcInterface += ">";
                funcInterface = funcInterface + StringHelper.NewLine + "{";
                funcInterface = funcInterface + StringHelper.NewLine + IndentHelper.Tab + "TResult invoke(";
                // invoke takes every position except the last, which is the result. Count 1 gives
                // "invoke()" and count 3 gives "invoke(T1 t1, T2 t2)".
                if (parameterCount == 2)
                {
                    funcInterface += "T t";
                }
                else if (parameterCount > 2)
                {
                    for (int n = 1; n < parameterCount; n++)
                    {
                        if (n > 1)
                        {
                            funcInterface += ", ";
                        }
                        funcInterface = funcInterface + "T" + n + " t" + n;
                    }
                }
                funcInterface += ");";
                funcInterface = funcInterface + StringHelper.NewLine + "}";
                yield return funcInterface;
            }
        }
    }

    /// <summary>
    /// Builds replacement text for one delegate: either an anonymous class overriding
    /// methodSignature or, when Java lambdas are enabled, a lambda. It returns "" when there is
    /// neither a method name nor body lines.
    /// </summary>
    private static String processDelegate(String delegateTypeName, String typeArguments, String indent, String genericParameters, bool hasReturnValue, String parameterList, String methodSignature, String argumentList, String methodName, bool isLocalMethod, bool isMethodGroup, List<String> bodyLines, String lambdaParameters = "")
    {
        // A "this." prefix is dropped so the generated call uses the bare member name.
        if (TextSearch.startsWith(methodName, "this."))
        {
            methodName = methodName.Substring("this.".Length);
        }

        // Members go one tab deeper than the given indent, and method bodies two tabs deeper.
        String memberIndent = indent + IndentHelper.Tab;
        String bodyIndent = memberIndent + IndentHelper.Tab;

        String methodBody;
        if (methodName.Length > 0)
        {
            // The body is a single call, prefixed with the return keyword when the delegate
            // returns a value. ".invoke" is added only when the target is neither a local method
            // nor a method group, that is, a call through a delegate value.
            methodBody = bodyIndent + (hasReturnValue ? Keywords.ReturnKeyword + " " : "") + methodName + (isLocalMethod || isMethodGroup ? "" : ".invoke") + argumentList + ";";
        }
        else if (bodyLines != null)
        {
            // All body lines are shifted right by the same amount so the first one reaches
            // bodyIndent; lines are never shifted left. For example, a first indent of 4
            // characters against a bodyIndent of 8 adds 4 spaces to every line.
            String firstIndent = StringHelper.getIndent(bodyLines[0]);
            String padding = "";
            if (firstIndent.Length < bodyIndent.Length)
            {
                padding = "".PadRight(bodyIndent.Length - firstIndent.Length);
            }
            methodBody = "";
            for (int n = 0; n < bodyLines.Count; n++)
            {
                if (n > 0)
                {
                    methodBody += StringHelper.NewLine;
                }
                methodBody = methodBody + padding + bodyLines[n];
            }
        }
        else
        {
            return "";
        }

        String signature = methodSignature;
        String parameters = parameterList;
        // Both strings are bracketed, so the first and last characters are stripped before
        // splitting. When the counts match, each generic parameter is replaced by its argument,
        // e.g. "<T>" with "<String>" turns T into String in both the signature and the parameters.
        if (genericParameters.Length > 0 && typeArguments.Length > 0)
        {
            String genericParameterText = genericParameters.Substring(1, genericParameters.Length - 2).Trim();
            String[] genericParameterArray = StringHelper.split(genericParameterText, ',');
            String typeArgumentText = typeArguments.Substring(1, typeArguments.Length - 2).Trim();
            String[] typeArgumentArray = StringHelper.split(typeArgumentText, ',');
            if (genericParameterArray.Length == typeArgumentArray.Length)
            {
                for (int n = 0; n < genericParameterArray.Length; n++)
                {
                    StringHelper.replace(ref signature, genericParameterArray[n].Trim(), typeArgumentArray[n].Trim(), true, false, true);
                    StringHelper.replace(ref parameters, genericParameterArray[n].Trim(), typeArgumentArray[n].Trim(), true, false, true);
                }
            }
        }

        if (JavaOptions.UseLambdas)
        {
            // Chooses the lambda's parameter head. The delegate's own parenthesized parameter list
            // is the fallback whenever no type can be found or no lambda parameters were given.
            String lambdaHead = "";
            if (lambdaParameters.Length > 0)
            {
                if (TextSearch.startsWithChar(lambdaParameters, '('))
                {
                    String innerParameters = lambdaParameters.Substring(1, lambdaParameters.Length - 2).Trim();
                    // An inner text equal to its own last word is a single untyped name such as
                    // "(x)". It is given the delegate's parameter type, e.g. "(int x)".
                    if (innerParameters == IdentifierHelper.getLastWord(innerParameters))
                    {
                        String innerParameterList = parameters.Substring(1, parameters.Length - 2).Trim();
                        if (innerParameterList.Length > 0)
                        {
                            String parameterType = ParameterHelper.getParameterTypes(innerParameterList, -1, TypeOptions.None);
                            if (parameterType.Length > 0)
                            {
                                lambdaHead = "(" + parameterType + " " + innerParameters + ")";
                            }
                            else
                            {
                                lambdaHead = parameters;
                            }
                        }
                        else
                        {
                            lambdaHead = parameters;
                        }
                    }
                    else
                    {
                        // Several names, or names that already have types, are kept exactly as
                        // written.
                        lambdaHead = lambdaParameters;
                    }
                }
                else
                {
                    // An unparenthesized single name such as "x" is wrapped and typed as "(int x)"
                    // when a type is found.
                    String innerParameterList = parameters.Substring(1, parameters.Length - 2).Trim();
                    String parameterType = ParameterHelper.getParameterTypes(innerParameterList, -1, TypeOptions.None);
                    if (parameterType.Length > 0)
                    {
                        lambdaHead = "(" + parameterType + " " + lambdaParameters + ")";
                    }
                    else
                    {
                        lambdaHead = parameters;
                    }
                }
            }
            else
            {
                lambdaHead = parameters;
            }

            // A one-line body becomes an expression lambda without the return keyword, e.g.
            // "return a + b;" gives "(int a, int b) -> a + b;". The trailing ';' stays, and the
            // callers above trim it.
            if (StringHelper.countOccurrences(methodBody, StringHelper.NewLine, false) == 0)
            {
                String statement = methodBody.Trim();
                if (StringHelper.startsWith(statement, Keywords.ReturnKeyword, false, true))
                {
                    return lambdaHead + " -> " + statement.Substring(Keywords.ReturnKeyword.Length).TrimStart();
                }
                return lambdaHead + " -> " + statement;
            }
            // A multi-line body becomes a block lambda whose braces sit at memberIndent and which
            // ends with "};".
            return lambdaHead + " ->" + StringHelper.NewLine + memberIndent + "{" + StringHelper.NewLine + methodBody + StringHelper.NewLine + memberIndent + "};";
        }

        // A one-line body that starts with TangibleLambdaToken goes directly after the overridden
        // signature, without its own braces and without the trailing ';'.
        if (TextSearch.indexOf(methodBody, StringHelper.NewLine) == -1 && TextSearch.startsWith(methodBody.Trim(), "TangibleLambdaToken"))
        {
            return "new " + delegateTypeName + typeArguments + "()" + StringHelper.NewLine + indent + "{" + StringHelper.NewLine + memberIndent + "public override " + signature + StringHelper.NewLine + memberIndent + IndentHelper.Tab + methodBody.Trim().TrimEnd(';') + StringHelper.NewLine + indent + "};";
        }
        // The normal anonymous class is "new Type<Args>()" with one overriding method and a braced
        // body. The class ends with "};" at the caller's indent.
        return "new " + delegateTypeName + typeArguments + "()" + StringHelper.NewLine + indent + "{" + StringHelper.NewLine + memberIndent + "public override " + signature + StringHelper.NewLine + memberIndent + "{" + StringHelper.NewLine + methodBody + StringHelper.NewLine + memberIndent + "}" + StringHelper.NewLine + indent + "};";
    }

    /// <summary>
    /// Appends an interface declaration with a single method signature to output. Each piece starts
    /// with a newline, so it continues whatever output already holds.
    /// </summary>
    internal static void appendDelegateInterface(String interfaceName, StringBuilder output, String indent, String accessModifier, String methodSignature, String genericParameters)
    {
        if (JavaTargetCommonOptions.AddFunctionalInterfaceAnnotation)
        {
            output.Append(StringHelper.NewLine + indent + "@@FunctionalInterface");
        }
        output.Append(StringHelper.NewLine + indent + accessModifier + " " + Keywords.InterfaceKeyword + " " + interfaceName + genericParameters);
        output.Append(StringHelper.NewLine + indent + "{");
        output.Append(StringHelper.NewLine + indent + IndentHelper.Tab + methodSignature + ";");
        output.Append(StringHelper.NewLine + indent + "}");
    }

    internal static void convertEnumeratorTypes(ref String text)
    {
        String openBracket, closeBracket;
        BracketType bracketType;
        // VB writes generic arguments as "(Of ...)" with round brackets. The other languages use
        // angle brackets.
        if (ConversionSettings.SourceLanguage == SourceLanguage.VBCode)
        {
            openBracket = "(Of ";
            closeBracket = ")";
            bracketType = BracketType.Round;
        }
        else
        {
            openBracket = "<";
            closeBracket = ">";
            bracketType = BracketType.Angle;
        }

        String separator;
        // C++ separates nested type names with "::". The other languages use ".".
        if (ConversionSettings.SourceLanguage == SourceLanguage.CPlusCode)
        {
            separator = "::";
        }
        else
        {
            separator = ".";
        }

        // A cheap check of the whole text before the scans over every list type name.
        if (TextSearch.indexOf(text, "List") > -1 || TextSearch.indexOf(text, "LinkedList") > -1)
        {
            if (TextSearch.indexOf(text, separator + "Enumerator") > -1)
            {
                // Each name from _m41 is searched for separately.
                foreach (String listType in _m41)
                {
                    int listIndex = -1;
                    while ((listIndex = StringHelper.indexOf(text, listType, listIndex + 1, false, true)) > -1)
                    {
                        // Whitespace may separate the type name from its bracket. ".Enumerator"
                        // must come directly after the closing bracket.
                        if (TextSearch.startsWith(text.Substring(listIndex + listType.Length).TrimStart(), openBracket))
                        {
                            int openIndex = TextSearch.indexOf(text, openBracket, listIndex + listType.Length);
                            int closeIndex;
                            if (ConversionSettings.SourceLanguage == SourceLanguage.VBCode)
                            {
                                closeIndex = ParenthesesHelper.findClosingParentheses(text, openIndex, BracketType.Round);
                            }
                            else
                            {
                                closeIndex = ParenthesesHelper.findClosingAngleBracket(text, openIndex);
                            }
                            if (closeIndex > -1 && StringHelper.startsWith(text.Substring(closeIndex + 1), separator + "Enumerator", false, ConversionSettings.SourceLanguage != SourceLanguage.VBCode))
                            {
                                // Example: for "List<int>.Enumerator" the '>' is at 8, so endIndex
                                // is 8 + 1 + 10 + 1 = 20, the full length. The whole span becomes
                                // "System.Collections.Generic.IEnumerator<int>".
                                int endIndex = closeIndex + separator.Length + "Enumerator".Length + 1;
                                String typeArgumentText = text.Substring(openIndex, 1 + closeIndex - openIndex);
                                StringHelper.replaceRange(ref text, listIndex, endIndex - listIndex, "System.Collections.Generic.IEnumerator" + typeArgumentText);
                            }
                        }
                    }
                }
            }
        }

        if (TextSearch.indexOf(text, "Dictionary") > -1 && TextSearch.indexOf(text, separator + "Enumerator") > -1)
        {
            String[] dictionaryTypes;
            if (ConversionSettings.SourceLanguage == SourceLanguage.CPlusCode)
            {
                // The qualified name comes first so it is replaced as a whole before the short
                // name is searched for.
                dictionaryTypes = new String[] {"System::Collections::Generic::Dictionary", "Dictionary"};
            }
            else
            {
                dictionaryTypes = new String[] {"System.Collections.Generic.Dictionary", "Dictionary"};
            }
            foreach (String dictionaryType in dictionaryTypes)
            {
                int dictionaryIndex = -1;
                while ((dictionaryIndex = StringHelper.indexOf(text, dictionaryType, dictionaryIndex + 1, false, true)) > -1)
                {
                    if (TextSearch.startsWith(text.Substring(dictionaryIndex + dictionaryType.Length).TrimStart(), openBracket))
                    {
                        int openIndex = TextSearch.indexOf(text, openBracket, dictionaryIndex + dictionaryType.Length);
                        int closeIndex;
                        if (ConversionSettings.SourceLanguage == SourceLanguage.VBCode)
                        {
                            closeIndex = ParenthesesHelper.findClosingParentheses(text, openIndex, BracketType.Round);
                        }
                        else
                        {
                            closeIndex = ParenthesesHelper.findClosingAngleBracket(text, openIndex);
                        }
                        if (closeIndex > -1 && StringHelper.startsWith(text.Substring(closeIndex + 1), separator + "Enumerator", false, ConversionSettings.SourceLanguage != SourceLanguage.VBCode))
                        {
                            int endIndex = closeIndex + separator.Length + "Enumerator".Length + 1;
                            String typeArgumentText = text.Substring(openIndex, 1 + closeIndex - openIndex);
                            // A dictionary enumerator yields entries, so the dictionary's own
                            // arguments are wrapped in DictionaryEntry. For example,
                            // "Dictionary<string, int>.Enumerator" gives
                            // "System.Collections.Generic.IEnumerator<System.Collections.DictionaryEntry<string,
                            // int>>".
                            StringHelper.replaceRange(ref text, dictionaryIndex, endIndex - dictionaryIndex, "System.Collections.Generic.IEnumerator" + openBracket + "System.Collections.DictionaryEntry" + typeArgumentText + closeBracket);
                        }
                    }
                }
            }
        }

        // The pattern begins at the closing bracket, so the code works backwards from it to find
        // the opening bracket and the type name.
        String[] collectionTypes = new String[] {"KeyCollection", "ValueCollection"};
        foreach (String collectionType in collectionTypes)
        {
            int enumeratorIndex = -1;
            while ((enumeratorIndex = StringHelper.findIndex(text, closeBracket + separator + collectionType + separator + "Enumerator", enumeratorIndex + 1, false, true)) > -1)
            {
                int closeIndex = TextSearch.lastIndexOf(text, closeBracket, enumeratorIndex);
                int openIndex = ParenthesesHelper.findOpeningParentheses(text, closeIndex, bracketType);
                if (openIndex > -1)
                {
                    // The owning type name is the last word before the opening bracket. The span
                    // to replace starts where that name starts.
                    String typeName = IdentifierHelper.getLastWord(text.Substring(0, openIndex));
                    if (typeName.Length > 0)
                    {
                        int typeIndex = TextSearch.lastIndexOf(text, typeName, openIndex);
                        String typeArgumentText = ParenthesesHelper.getInnerText(text, openIndex, closeIndex).Trim();
                        if (typeArgumentText.Length > 0)
                        {
                            if (ConversionSettings.SourceLanguage == SourceLanguage.VBCode)
                            {
                                // VB inner text begins with "Of ", which is stripped before the
                                // arguments are split.
                                typeArgumentText = typeArgumentText.Substring("Of ".Length);
                            }
                            String[] typeArgumentArray = StringHelper.split(typeArgumentText, ',');
                            // Only two-argument owners are rewritten. Keys take the first argument
                            // and values the second, e.g. "Dictionary<string,
                            // int>.ValueCollection.Enumerator" gives
                            // "System.Collections.Generic.IEnumerator<int>".
                            if (typeArgumentArray.Length == 2)
                            {
                                String elementType;
                                if (collectionType == "KeyCollection")
                                {
                                    elementType = typeArgumentArray[0].Trim();
                                }
                                else
                                {
                                    elementType = typeArgumentArray[1].Trim();
                                }
                                String replacement;
                                if (ConversionSettings.SourceLanguage == SourceLanguage.CPlusCode)
                                {
                                    // C++ element types lose a trailing handle marker, so
                                    // "String^" becomes "String".
                                    replacement = "System.Collections.Generic.IEnumerator" + openBracket + elementType.TrimEnd('^', ' ') + closeBracket;
                                }
                                else
                                {
                                    replacement = "System.Collections.Generic.IEnumerator" + openBracket + elementType + closeBracket;
                                }
                                // The end of the span is the match start plus the length of each
                                // part of the matched pattern.
                                int endIndex = enumeratorIndex + closeBracket.Length + separator.Length + collectionType.Length + separator.Length + "Enumerator".Length;
                                StringHelper.replaceRange(ref text, typeIndex, endIndex - typeIndex, replacement);
                            }
                        }
                    }
                }
            }
        }

        // Plain KeyCollection becomes ISet and ValueCollection becomes ICollection. This pass must
        // run after the Enumerator pass, because its shorter pattern also matches the start of
        // "...KeyCollection.Enumerator" and would leave ".Enumerator" behind.
        foreach (String collectionType in collectionTypes)
        {
            int collectionIndex = -1;
            while ((collectionIndex = StringHelper.findIndex(text, closeBracket + separator + collectionType, collectionIndex + 1, false, true)) > -1)
            {
                int closeIndex = TextSearch.lastIndexOf(text, closeBracket, collectionIndex);
                int openIndex = ParenthesesHelper.findOpeningParentheses(text, closeIndex, bracketType);
                if (openIndex > -1)
                {
                    String typeName = IdentifierHelper.getLastWord(text.Substring(0, openIndex));
                    if (typeName.Length > 0)
                    {
                        int typeIndex = TextSearch.lastIndexOf(text, typeName, openIndex);
                        String typeArgumentText = ParenthesesHelper.getInnerText(text, openIndex, closeIndex).Trim();
                        if (typeArgumentText.Length > 0)
                        {
                            if (ConversionSettings.SourceLanguage == SourceLanguage.VBCode)
                            {
                                typeArgumentText = typeArgumentText.Substring("Of ".Length);
                            }
                            String[] typeArgumentArray = StringHelper.split(typeArgumentText, ',');
                            if (typeArgumentArray.Length == 2)
                            {
                                String elementType, interfaceType;
                                if (collectionType == "KeyCollection")
                                {
                                    elementType = typeArgumentArray[0].Trim();
                                    interfaceType = "System.Collections.Generic.ISet";
                                }
                                else
                                {
                                    elementType = typeArgumentArray[1].Trim();
                                    interfaceType = "System.Collections.Generic.ICollection";
                                }
                                String replacement;
                                if (ConversionSettings.SourceLanguage == SourceLanguage.CPlusCode)
                                {
                                    replacement = interfaceType + openBracket + elementType.TrimEnd('^', ' ') + closeBracket;
                                }
                                else
                                {
                                    replacement = interfaceType + openBracket + elementType + closeBracket;
                                }
                                // The span ends right after the collection name. Any text that
                                // follows it is kept.
                                int endIndex = collectionIndex + closeBracket.Length + separator.Length + collectionType.Length;
                                StringHelper.replaceRange(ref text, typeIndex, endIndex - typeIndex, replacement);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the first '(' at or after startIndex and its matching ')', then runs a
    /// MethodCallConverter on the text. It does nothing when either parenthesis is missing.
    /// </summary>
    private static void convertMethodCallArguments(ref String text, String className, ref int index, int startIndex)
    {
        int openIndex = TextSearch.indexOfChar(text, '(', startIndex);
        if (openIndex > -1)
        {
            int closeIndex = ParenthesesHelper.findClosingParentheses(text, openIndex, BracketType.Round);
            if (closeIndex > -1)
            {
                // Passed by ref as the converter's end position, starting just past the closing
                // parenthesis.
                int afterIndex = closeIndex + 1;
                MethodCallConverter converter = new MethodCallConverter(className, "", "", false, new GenericTypeIndexes(), false, ConversionFlags.None);
                int unusedIndex = -1;
                bool changed;
                converter.convert(ref text, "", true, ref index, ref afterIndex, "", false, null, ref unusedIndex, null, out changed);
            }
        }
    }

    /// <summary>
    /// Redirects primitive TryParse calls to helper methods. Unsigned types share the helper of
    /// their signed counterpart, e.g. "uint.TryParse" becomes
    /// "&lt;package&gt;.&lt;class&gt;.tryParseInt".
    /// </summary>
    internal static void fixTryParse(ref String text)
    {
        String helperMethodsClass = JavaTargetHelperClasses.HelperClassPackageName + "." + JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName + ".";
        StringHelper.replace(ref text, "bool.TryParse", helperMethodsClass + "tryParseBoolean", true, false, true);
        StringHelper.replace(ref text, "byte.TryParse", helperMethodsClass + "tryParseByte", true, false, true);
        StringHelper.replace(ref text, "sbyte.TryParse", helperMethodsClass + "tryParseByte", true, false, true);
        StringHelper.replace(ref text, "int.TryParse", helperMethodsClass + "tryParseInt", true, false, true);
        StringHelper.replace(ref text, "uint.TryParse", helperMethodsClass + "tryParseInt", true, false, true);
        StringHelper.replace(ref text, "short.TryParse", helperMethodsClass + "tryParseShort", true, false, true);
        StringHelper.replace(ref text, "ushort.TryParse", helperMethodsClass + "tryParseShort", true, false, true);
        StringHelper.replace(ref text, "long.TryParse", helperMethodsClass + "tryParseLong", true, false, true);
        StringHelper.replace(ref text, "ulong.TryParse", helperMethodsClass + "tryParseLong", true, false, true);
        StringHelper.replace(ref text, "double.TryParse", helperMethodsClass + "tryParseDouble", true, false, true);
        StringHelper.replace(ref text, "float.TryParse", helperMethodsClass + "tryParseFloat", true, false, true);

        // Any remaining reference to the helper class name marks it as used, together with
        // RefObject.
        if (TextSearch.indexOf(text, JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName) > -1)
        {
            HelperClassUsage.markUsed(HelperClass.CSharpToJavaTryParseHelper);
            HelperClassUsage.markUsed(HelperClass.RefObject);
        }
    }
}
