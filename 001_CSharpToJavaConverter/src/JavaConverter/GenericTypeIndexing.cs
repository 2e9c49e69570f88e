/*
 * Records where generic type parameters appear, as index pairs, and later substitutes concrete
 * type arguments back into type text. GetIndexesFromTypes and GetParameterIndexes find the indexes
 * from reflection Type arrays. GetIndexesFromText and FindTypeParameter find them from declared
 * parameter names. A match is either direct, where the type is the parameter itself, or an element
 * match, where the parameter is the single argument or the second of two arguments of the type's
 * list. ResolveType, InferTypeArguments and the TryGet methods read those indexes back against
 * declaring-type text, method text or call arguments. The other helpers split, strip and convert
 * between the "<...>" and "(Of ...)" forms and share no state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JavaConverter
{
    /// <summary>
    /// Finds and resolves the generic type parameters used by types, parameters and method calls.
    /// </summary>
    internal static class GenericTypeIndexing
    {
        /// <summary>
        /// Gets the indexes of a type within the generic arguments of its declaring type, or else within those of its method.
        /// </summary>
        internal static GenericTypeIndexes GetIndexesFromTypes(Type[] methodGenericArgs, Type[] typeGenericArgs, string typeName, string genericArgs, string typeSuffix)
        {
            int typeIndex;
            int typeArgIndex;
            // The declaring type's arguments are searched first. The method's arguments are
            // searched only when that search finds nothing, so at most one of the four indexes
            // returned is not -1.
            FindIndexes(typeGenericArgs, typeName, genericArgs, typeSuffix, out typeIndex, out typeArgIndex);

            int methodIndex = -1;
            int methodArgIndex = -1;
            if (typeIndex == -1 && typeArgIndex == -1)
                FindIndexes(methodGenericArgs, typeName, genericArgs, typeSuffix, out methodIndex, out methodArgIndex);

            return new GenericTypeIndexes(typeIndex, typeArgIndex, methodIndex, methodArgIndex);
        }

        /// <summary>
        /// Finds the index of a type name, or of the element type of its generic arguments, in a list of generic argument types.
        /// </summary>
        private static bool FindIndexes(Type[] genericArgTypes, string typeName, string genericArgs, string typeSuffix, out int typeIndex, out int argIndex)
        {
            // Both outputs start at -1, so callers that ignore the bool can still tell that
            // nothing matched.
            typeIndex = -1;
            argIndex = -1;
            // A null array, as for a non-generic type or method, simply gives no match.
            if (genericArgTypes == null)
                return false;

            for (int i = 0; i < genericArgTypes.Length; i++)
            {
                // Direct match: a bare name with no generic arguments equal to the parameter's
                // name. For example, "T" against the array [K, T] gives typeIndex 1.
                if (genericArgTypes[i].IsGenericParameter && genericArgs.Length == 0 && typeName == genericArgTypes[i].Name)
                {
                    typeIndex = i;
                    return true;
                }

                // Second chance for entries that contain generic parameters. It covers element
                // matches and names that carry a suffix.
                if (genericArgTypes[i].ContainsGenericParameters)
                {
                    if (genericArgs.Length > 0)
                    {
                        // The element type is the only argument or the second of two. For example,
                        // "<T[]>" gives "T[]", which trims to "T"; "<K, V>" gives "V". Trimming
                        // ',' also reduces "T[,]" to "T".
                        string elementType = GetElementTypeArgument(genericArgs);
                        if (elementType.TrimEnd('[', ']', ',') == genericArgTypes[i].Name)
                        {
                            argIndex = i;
                            return true;
                        }
                    }
                    else if (typeSuffix.Length > 0 && typeName == genericArgTypes[i].Name)
                    {
                        // A name whose suffix is held separately in typeSuffix still counts as a
                        // direct match on its bare name.
                        typeIndex = i;
                        return true;
                    }
                }
            }
            // Both outputs are still -1 here.
            return false;
        }

        /// <summary>
        /// Infers the type arguments of a call from the argument list that ends just before the end index.
        /// </summary>
        internal static string InferTypeArguments(string text, int start, int end, List<ParameterGenericData> parameters)
        {
            // The call text must close its argument list just before end, so end must be at least
            // 1. Any other shape yields no inference.
            if (text[end - 1] == ')')
            {
                // Takes the first '(' at or after start as the opening of the argument list. For
                // example, "M(x, y)" gives the text "x, y" below.
                int openIndex = CharTests.IndexOfChar(text, '(', start);
                if (openIndex > -1)
                {
                    string arguments = BracketUtil.GetInnerText(text, openIndex, end - 1).Trim();
                    // A call with no arguments gives nothing to infer from.
                    if (arguments.Length > 0)
                        return InferTypeArguments(arguments, parameters);
                }
            }
            return "";
        }

        /// <summary>
        /// Infers the type arguments of a call from the types of its arguments, e.g., "&lt;int, string&gt;".
        /// Returns "" if not every type argument could be found.
        /// </summary>
        internal static string InferTypeArguments(string arguments, List<ParameterGenericData> parameters)
        {
            // Only parameters tied to the declaring type's list, through TypeIndex or
            // TypeArgIndex, take part. If none are, the method returns "" before any argument is
            // parsed.
            bool usesTypeIndexes = false;
            foreach (ParameterGenericData parameter in parameters)
            {
                if (parameter.Indexes.TypeIndex > -1 || parameter.Indexes.TypeArgIndex > -1)
                {
                    usesTypeIndexes = true;
                    break;
                }
            }
            if (!usesTypeIndexes)
                return "";

            // Maps each type-list index to the type text bound to it. The first argument that
            // binds an index wins; later ones are ignored.
            Dictionary<int, string> typesByIndex = new Dictionary<int, string>();
            // Splitting only at top-level commas keeps "f(a, b), c" as two arguments. Arguments
            // are then paired with parameters by position.
            string[] argumentArray = TextUtil.SplitAtTopLevel(arguments, ',');
            // The highest index bound so far. It sets how many entries the "<...>" result must
            // have.
            int maxIndex = -1;

            for (int i = 0; i < parameters.Count; i++)
            {
                GenericTypeIndexes indexes = parameters[i].Indexes;
                if (indexes.TypeIndex == -1 && indexes.TypeArgIndex == -1)
                    continue;
                // Parameters with no matching argument, for example when fewer arguments are
                // passed, are skipped.
                if (i >= argumentArray.Length)
                    continue;

                string argumentTypeName, argumentGenericArgs, argumentSuffix;
                // An argument whose type can't be worked out is skipped. Its index may then stay
                // unbound, which makes the whole result "".
                if (!ExpressionTypes.TryGetExpressionType(argumentArray[i].Trim(), true, out argumentTypeName, out argumentGenericArgs, out argumentSuffix))
                    continue;

                string elementType = "";
                if (argumentGenericArgs.Length > 0)
                {
                    // Reduces the argument's element type to its bare name. For example, an
                    // argument of type List<int[]> gives "int[]", and the bracket strip leaves
                    // "int". The VB form "Integer()" is cut at its '(' the same way.
                    elementType = GetElementTypeArgument(argumentGenericArgs);
                    if (CharTests.EndsWithChar(elementType, ']'))
                    {
                        int openIndex = BracketUtil.FindOpeningBracket(elementType, elementType.Length - 1, BracketType.Square);
                        elementType = elementType.Substring(0, openIndex).TrimEnd();
                    }
                    else if (CharTests.EndsWithChar(elementType, ')'))
                    {
                        int openIndex = BracketUtil.FindOpeningBracket(elementType, elementType.Length - 1, BracketType.Round);
                        elementType = elementType.Substring(0, openIndex).TrimEnd();
                    }
                }

                // A direct parameter binds to the whole argument type. For example, argument type
                // "List" with "<int>" binds "List<int>".
                if (indexes.TypeIndex > -1)
                {
                    if (indexes.TypeIndex > maxIndex)
                        maxIndex = indexes.TypeIndex;
                    if (!typesByIndex.ContainsKey(indexes.TypeIndex))
                    {
                        string typeText = argumentGenericArgs.Length > 0 ? argumentTypeName + argumentGenericArgs : argumentTypeName;
                        // The argument's suffix is kept only if the parameter has none of its own.
                        // For example, a parameter "T" with suffix "[]" and an argument "int" with
                        // suffix "[]" binds T to "int".
                        if (parameters[i].TypeSuffix.Length == 0)
                            typeText += argumentSuffix;
                        typesByIndex.Add(indexes.TypeIndex, typeText);
                    }
                }
                else if (indexes.TypeArgIndex > -1)
                {
                    // An element parameter binds to the argument's element type only. For example,
                    // argument generic args "<string>" bind "string".
                    if (indexes.TypeArgIndex > maxIndex)
                        maxIndex = indexes.TypeArgIndex;
                    if (!typesByIndex.ContainsKey(indexes.TypeArgIndex))
                        typesByIndex.Add(indexes.TypeArgIndex, elementType);
                }
            }

            // Builds "<...>" over every index from 0 to maxIndex. If any index in between is
            // unbound, the result is "". For example, bindings {0: int, 1: string} give "<int,
            // string>", while {1: string} alone gives "".
            if (maxIndex > -1)
            {
                string result = "<";
                for (int index = 0; index <= maxIndex; index++)
                {
                    if (!typesByIndex.ContainsKey(index))
                        return "";
                    if (index > 0)
                        result += ", ";
                    result += typesByIndex[index];
                }
                return result + ">";
            }
            return "";
        }

        /// <summary>
        /// Replaces a generic type parameter with the type argument found at its index, either in the
        /// declaring type's type arguments or in the method's type arguments.
        /// </summary>
        internal static bool ResolveType(bool fromInvocation, string typeArgs, GenericTypeIndexes indexes, string methodText, ref string typeName, ref string genericArgs, ref string typeSuffix)
        {
            // Without indexes there is nothing to resolve, and the ref values stay unchanged.
            if (indexes == null)
                return false;

            string resolved = "";
            // Indexes into the declaring type's list take priority. They need typeArgs, the text
            // of that type's argument list such as "<int, string>".
            if (indexes.TypeIndex > -1 || indexes.TypeArgIndex > -1)
            {
                if (typeArgs.Length == 0)
                    return false;

                // TypeIndex 1 with "<int, string>" resolves to "string". A TypeArgIndex instead
                // rebuilds the name around the argument: "List" with "<T>", index 0 and "<int>"
                // give "List<int>".
                if (indexes.TypeIndex > -1)
                    resolved = GetTypeArgument(typeArgs, indexes.TypeIndex);
                else
                    resolved = AddTypeArgument(typeName, GetTypeArgument(typeArgs, indexes.TypeArgIndex), genericArgs);
            }
            else if (methodText.Length > 0)
            {
                // Method indexes are read from methodText. fromInvocation picks
                // MethodTypeArguments.GetInvocationArgument over GetArgument for the lookup.
                if (indexes.MethodTypeIndex > -1)
                {
                    resolved = fromInvocation
                        ? MethodTypeArguments.GetInvocationArgument(methodText, indexes.MethodTypeIndex)
                        : MethodTypeArguments.GetArgument(methodText, indexes.MethodTypeIndex);
                }
                else if (indexes.MethodTypeArgIndex > -1)
                {
                    string argument = fromInvocation
                        ? MethodTypeArguments.GetInvocationArgument(methodText, indexes.MethodTypeArgIndex)
                        : MethodTypeArguments.GetArgument(methodText, indexes.MethodTypeArgIndex);
                    // Stops here so that an empty argument never produces "Name<>".
                    if (argument.Length == 0)
                        return false;
                    resolved = AddTypeArgument(typeName, argument, genericArgs);
                }
                else
                    return false;
            }
            else
                return false;

            // An empty result, as for an index past the end of the list, leaves all ref values
            // unchanged and returns false.
            if (resolved.Length > 0)
            {
                string unusedSuffix;
                // A '(' marks the "(Of ...)" form, so the VB splitter is used. The split suffix is
                // discarded, so the caller's typeSuffix keeps its value.
                if (CharTests.IndexOfChar(resolved, '(') > -1)
                    CSharpToJavaConverter.ParsingHelper.SplitVbTypeName(resolved, out typeName, out genericArgs, out unusedSuffix);
                else
                    CSharpToJavaConverter.ParsingHelper.SplitTypeName(resolved, out typeName, out genericArgs, out unusedSuffix);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds "TypeName&lt;argument&gt;", keeping any array brackets of the original element type.
        /// </summary>
        private static string AddTypeArgument(string typeName, string argument, string genericArgs)
        {
            // Copies a trailing array bracket from the original element type after the new
            // argument. For example, "List", "<T[]>" and "int" give "List<int[]>"; "<T>" gives
            // "List<int>".
            string elementType = GetElementTypeArgument(genericArgs);
            if (genericArgs.Length > 0 && CharTests.EndsWithChar(elementType, ']'))
            {
                int openIndex = BracketUtil.FindOpeningBracket(elementType, elementType.Length - 1, BracketType.Square);
                return string.Concat(typeName, "<", argument, elementType.Substring(openIndex), ">");
            }
            return typeName + "<" + argument + ">";
        }

        /// <summary>
        /// Gets the indexes of a type within a declared type parameter list, or else within the current method's type parameters.
        /// </summary>
        internal static GenericTypeIndexes GetIndexesFromText(string typeParams, string typeName, string genericArgs)
        {
            // Both stay -1 unless the declared list holds the name.
            int typeIndex = -1;
            int typeArgIndex = -1;

            if (typeParams.Length > 0)
            {
                // Reduces text such as "<K, V>" to "K, V" before splitting it into names.
                string inner = GetTypeArgumentsText(typeParams);
                if (inner.Length != 0)
                {
                    string[] paramNames = TextUtil.SplitAtTopLevel(inner, ',');
                    for (int i = 0; i < paramNames.Length; i++)
                    {
                        paramNames[i] = paramNames[i].Trim();
                        // Direct match on a bare name, e.g. "V" in "<K, V>" gives typeIndex 1.
                        if (genericArgs.Length == 0 && typeName == paramNames[i])
                        {
                            typeIndex = i;
                            break;
                        }
                        if (genericArgs.Length > 0)
                        {
                            // Element match, with or without trailing array brackets. For example,
                            // genericArgs "<V[]>" gives "V[]", whose trimmed "V" matches index 1
                            // of "<K, V>".
                            string elementType = GetElementTypeArgument(genericArgs);
                            if (elementType == paramNames[i] || elementType.TrimEnd('[', ']') == paramNames[i])
                            {
                                typeArgIndex = i;
                                break;
                            }
                        }
                    }
                }
            }

            int methodIndex;
            int methodArgIndex;
            // The method's type parameters are consulted only when the declared list gave no
            // match, so at most one index ends up set.
            if (typeIndex == -1 && typeArgIndex == -1)
                MethodTypeParameters.FindIndexes(typeName, genericArgs, out methodIndex, out methodArgIndex);
            else
            {
                methodIndex = -1;
                methodArgIndex = -1;
            }
            return new GenericTypeIndexes(typeIndex, typeArgIndex, methodIndex, methodArgIndex);
        }

        /// <summary>
        /// Gets the indexes of a parameter's type within the generic arguments of the declaring type or of the method.
        /// </summary>
        internal static bool GetParameterIndexes(System.Reflection.ParameterInfo parameter, string typeName, string genericArgs, string typeSuffix, Type[] typeGenericArgs, Type[] methodGenericArgs,
            out int typeIndex, out int typeArgIndex, out int methodTypeIndex, out int methodTypeArgIndex)
        {
            // All four outputs start at -1. At most one of them is set before the method returns.
            typeIndex = -1;
            typeArgIndex = -1;
            methodTypeIndex = -1;
            methodTypeArgIndex = -1;

            // The two lists are searched in order, declaring type then method. listIndex 0 or 1
            // decides which pair of outputs receives the index.
            List<Type[]> argLists = new List<Type[]>();
            argLists.Add(typeGenericArgs);
            argLists.Add(methodGenericArgs);

            for (int listIndex = 0; listIndex < argLists.Count; listIndex++)
            {
                Type[] args = argLists[listIndex];
                // A non-generic type or method supplies a null array, which is skipped.
                if (args == null)
                    continue;

                for (int i = 0; i < args.Length; i++)
                {
                    bool matchesType = false;
                    bool matchesArg = false;

                    // The test is on the parameter's reflection type, while the name being
                    // compared comes from the text form. A direct match needs a parameter type
                    // that is itself a generic parameter and text with no generic arguments.
                    if (parameter.ParameterType.IsGenericParameter && genericArgs.Length == 0 && typeName == args[i].Name)
                        matchesType = true;
                    else if (parameter.ParameterType.ContainsGenericParameters)
                    {
                        // An element match compares the element type, with brackets and commas
                        // trimmed, against the argument's name.
                        if (genericArgs.Length > 0)
                            matchesArg = GetElementTypeArgument(genericArgs).TrimEnd(',', '[', ']') == args[i].Name;
                        else if (typeSuffix.Length > 0)
                            matchesType = typeName == args[i].Name;
                        else
                        {
                            // A ref or out parameter of type T has the reflection type T&, which
                            // is not itself a generic parameter but contains one. Such parameters
                            // are matched on their bare name here.
                            bool isRef, isOut;
                            AssemblyInfoHelper.GetParameterModifiers(parameter, out isRef, out isOut);
                            matchesType = (isRef || isOut) && typeName == args[i].Name;
                        }
                    }

                    // The first match ends the search, so later list entries and the method list
                    // are not examined.
                    if (matchesType)
                    {
                        if (listIndex == 0)
                            typeIndex = i;
                        else
                            methodTypeIndex = i;
                        return true;
                    }
                    if (matchesArg)
                    {
                        if (listIndex == 0)
                            typeArgIndex = i;
                        else
                            methodTypeArgIndex = i;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a type argument that is written explicitly in a method call, like the "int" in "Method&lt;int&gt;(...)".
        /// </summary>
        internal static bool TryGetExplicitTypeArgument(string callText, InvocationGenericData data, out string typeName, out string genericArgs, out string typeSuffix)
        {
            // Outputs start empty so that a false return always leaves "".
            typeName = "";
            genericArgs = "";
            typeSuffix = "";
            // Only a direct index into the call's own type list is looked up here.
            if (data.Indexes.TypeIndex == -1)
                return false;

            string typeArgs = "";
            // The '<' list counts only if it ends right before the '(', ignoring spaces, as in
            // "Method<int>(x)".
            int parenIndex = CharTests.IndexOfChar(callText, '(');
            if (parenIndex > 0 && TextUtil.LastNonSpaceCharAt(callText, parenIndex - 1) == '>')
            {
                int openIndex = CharTests.IndexOfChar(callText, '<');
                if (openIndex > -1)
                {
                    // FindClosingAngle pairs the first '<' with its matching '>', so nested lists
                    // such as "<List<int>, string>" stay whole.
                    int closeIndex = BracketUtil.FindClosingAngle(callText, openIndex);
                    if (closeIndex > -1)
                        typeArgs = callText.Substring(openIndex, 1 + closeIndex - openIndex);
                }
            }

            if (typeArgs.Length > 0)
            {
                // For example, typeArgs "<int, string>" with TypeIndex 0 give "int", which is then
                // split into name, arguments and suffix.
                string argument = GetTypeArgument(typeArgs, data.Indexes.TypeIndex);
                if (argument.Length > 0)
                {
                    CSharpToJavaConverter.ParsingHelper.SplitTypeName(argument, out typeName, out genericArgs, out typeSuffix);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the method's type argument at the given index and splits it into its parts.
        /// </summary>
        internal static bool TryGetMethodTypeArgument(string methodText, int methodTypeIndex, out string typeName, out string genericArgs, out string typeSuffix)
        {
            typeName = "";
            genericArgs = "";
            typeSuffix = "";
            // -1 means the type has no index in the method's list.
            if (methodTypeIndex == -1)
                return false;
            if (methodText.Length == 0)
                return false;

            // An index past the method's type argument list gives "", which returns false.
            string argument = MethodTypeArguments.GetArgument(methodText, methodTypeIndex);
            if (argument.Length == 0)
                return false;

            try
            {
                // The splitter follows the configured source language. If it throws, the whole
                // argument becomes the name with no generic arguments or suffix, and true is still
                // returned.
                if (ConversionSettings.SourceLanguage == SourceLanguageKind.VisualBasic)
                    CSharpToJavaConverter.ParsingHelper.SplitVbTypeName(argument, out typeName, out genericArgs, out typeSuffix);
                else
                    CSharpToJavaConverter.ParsingHelper.SplitTypeName(argument, out typeName, out genericArgs, out typeSuffix);
            }
            catch
            {
                typeName = argument;
                genericArgs = "";
                typeSuffix = "";
            }
            return true;
        }

        /// <summary>
        /// Gets the type argument at an index, e.g., "string" for index 1 of "&lt;int, string&gt;".
        /// </summary>
        internal static string GetTypeArgument(string genericArgs, int index)
        {
            // Empty text or a negative index gives "" rather than an exception.
            if (genericArgs.Length == 0)
                return "";
            if (index < 0)
                return "";

            // Works for both forms. For example, "(Of Integer, String)" gives "Integer, String",
            // so index 1 yields "String".
            string inner = GetTypeArgumentsText(genericArgs);
            if (inner.Length == 0)
                return "";

            string[] args = TextUtil.SplitAtTopLevel(inner, ',');
            // An index past the end of the list gives "".
            if (index < args.Length)
                return args[index].Trim();
            return "";
        }

        /// <summary>
        /// Finds a type name, or the element type of its generic arguments, in a list of type parameter names.
        /// </summary>
        internal static bool FindTypeParameter(List<string> typeParams, string typeName, string genericArgs, out int typeIndex, out int typeArgIndex)
        {
            typeIndex = -1;
            typeArgIndex = -1;
            // A null list means no type parameters are known here.
            if (typeParams == null)
                return false;

            for (int i = 0; i < typeParams.Count; i++)
            {
                // Direct match: a bare name equal to a parameter name, e.g. "T" in ["K", "T"]
                // gives typeIndex 1.
                if (genericArgs.Length == 0 && typeName == typeParams[i])
                {
                    typeIndex = i;
                    return true;
                }
                if (genericArgs.Length > 0)
                {
                    string elementType = GetElementTypeArgument(genericArgs);
                    // An element match accepts the element type as is or with trailing brackets
                    // and commas trimmed. For example, "<T[,]>" gives "T[,]", which trims to "T".
                    if (elementType == typeParams[i] || elementType.TrimEnd('[', ']', ',') == typeParams[i])
                    {
                        typeArgIndex = i;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the number of type arguments in "&lt;...&gt;" or "(Of ...)".
        /// </summary>
        internal static int GetTypeArgumentCount(string genericArgs)
        {
            // Null or empty text, or text in neither generic form, counts as zero arguments.
            if (genericArgs != null && genericArgs.Length > 0)
            {
                if (CharTests.StartsWithChar(genericArgs, '<') || CharTests.StartsWith(genericArgs, "(Of "))
                {
                    // Drops the first and last characters and counts the top-level commas. For
                    // example, "<int, string>" gives "int, string", which is 2. "(Of A, B)" gives
                    // "Of A, B", which also counts 2.
                    string inner = genericArgs.Substring(1, genericArgs.Trim().Length - 2).Trim();
                    return TextUtil.SplitAtTopLevel(inner, ',').Length;
                }
            }
            return 0;
        }

        /// <summary>
        /// Removes everything from the first '&lt;' on.
        /// </summary>
        internal static void RemoveTypeArguments(ref string typeText)
        {
            // Cuts at the first '<', dropping everything after it, including text that follows the
            // closing '>'. For example, "List<int>" gives "List".
            int openIndex = CharTests.IndexOfChar(typeText, '<');
            if (openIndex > -1)
                typeText = typeText.Substring(0, openIndex).TrimEnd();
        }

        /// <summary>
        /// Removes all "&lt;...&gt;" type argument lists.
        /// </summary>
        internal static void RemoveAngleTypeArguments(ref string text)
        {
            int openIndex = -1;
            // Each pass searches from just after the last list's start in the shortened text. The
            // length check stops the loop once that position reaches the last character.
            while (openIndex < text.Length - 1 && (openIndex = TextUtil.Find(text, '<', openIndex + 1)) > -1)
            {
                // A '<' with no matching '>', such as a less-than sign, is left alone and the
                // search moves past it.
                int closeIndex = BracketUtil.FindClosingAngle(text, openIndex);
                if (closeIndex > -1)
                {
                    // The space is inserted before the removal, so the words on either side stay
                    // apart. For example, "Foo<int>bar" gives "Foo bar", while "List<int>.Count"
                    // gives "List.Count".
                    if (NeedsSpaceAfter(text, closeIndex))
                        text = text.Insert(closeIndex + 1, " ");
                    text = text.Remove(openIndex, 1 + closeIndex - openIndex);
                    TextUtil.TidySpaces(ref text);
                }
            }
        }

        /// <summary>
        /// Removes the first "&lt;...&gt;" type argument list and returns it.
        /// </summary>
        internal static void RemoveAngleTypeArguments(ref string text, out string removed)
        {
            // Stays "" when no complete list is found, and the text is then left unchanged.
            removed = "";
            int openIndex = TextUtil.Find(text, '<', 0);
            if (openIndex > -1)
            {
                int closeIndex = BracketUtil.FindClosingAngle(text, openIndex);
                if (closeIndex > -1)
                {
                    if (NeedsSpaceAfter(text, closeIndex))
                        text = text.Insert(closeIndex + 1, " ");
                    int length = 1 + closeIndex - openIndex;
                    // The inserted space sits after closeIndex, so it stays out of removed. For
                    // example, "Foo<int>x" gives removed "<int>" and text "Foo x".
                    removed = text.Substring(openIndex, length);
                    text = text.Remove(openIndex, length);
                    TextUtil.TidySpaces(ref text);
                }
            }
        }

        /// <summary>
        /// Removes all "(Of ...)" type argument lists.
        /// </summary>
        internal static void RemoveOfTypeArguments(ref string text)
        {
            // A text with no '(' can't hold "(Of ", so it returns at once.
            if (CharTests.IndexOfChar(text, '(') == -1)
                return;

            int openIndex = -1;
            while (openIndex < text.Length - 1 && (openIndex = TextUtil.Find(text, "(Of ", openIndex + 1, false, true)) > -1)
            {
                // Each "(Of " is paired with its matching ')' by round-bracket counting. For
                // example, "List(Of Integer)" becomes "List".
                int closeIndex = BracketUtil.FindClosingBracket(text, openIndex, BracketType.Round);
                if (closeIndex > -1)
                {
                    if (NeedsSpaceAfter(text, closeIndex))
                        text = text.Insert(closeIndex + 1, " ");
                    text = text.Remove(openIndex, 1 + closeIndex - openIndex);
                    TextUtil.TidySpaces(ref text);
                }
            }
        }

        /// <summary>
        /// Removes the first "(Of ...)" type argument list and returns it.
        /// </summary>
        internal static void RemoveOfTypeArguments(ref string text, out string removed)
        {
            // Stays "" when no complete "(Of ...)" list is found.
            removed = "";
            if (CharTests.IndexOfChar(text, '(') == -1)
                return;

            int openIndex = TextUtil.Find(text, "(Of ", 0, false, true);
            if (openIndex > -1)
            {
                int closeIndex = BracketUtil.FindClosingBracket(text, openIndex, BracketType.Round);
                if (closeIndex > -1)
                {
                    if (NeedsSpaceAfter(text, closeIndex))
                        text = text.Insert(closeIndex + 1, " ");
                    int length = 1 + closeIndex - openIndex;
                    // For example, "List(Of Integer)x" gives removed "(Of Integer)" and text "List
                    // x".
                    removed = text.Substring(openIndex, length);
                    text = text.Remove(openIndex, length);
                    TextUtil.TidySpaces(ref text);
                }
            }
        }

        /// <summary>
        /// True if a space must be kept after a removed type argument list, so the following word doesn't join the one before.
        /// </summary>
        private static bool NeedsSpaceAfter(string text, int closeIndex)
        {
            // Nothing follows the list at the end of the text, so no space is needed.
            if (closeIndex + 1 >= text.Length)
                return false;

            char next = text[closeIndex + 1];
            // A following space or '.' already keeps the words apart.
            if (next == ' ' || next == '.')
                return false;
            // Any other character gets a space. The exception is C++ code, where '-' and ':' stay
            // attached, so "Foo<int>::Bar" becomes "Foo::Bar" and "p<T>->x" becomes "p->x".
            return ConversionSettings.CodeLanguage != CodeType.CPlusCode || (next != '-' && next != ':');
        }

        /// <summary>
        /// Splits "Name&lt;Args&gt;" into the name and the type argument list.
        /// </summary>
        internal static void SplitTypeName(string typeText, out string typeName, out string genericArgs)
        {
            // Splits only text that ends with '>'. "List<int>[]" therefore stays whole as the
            // name, and a '>' with no '<' also leaves the whole text as the name.
            if (CharTests.EndsWithChar(typeText, '>'))
            {
                int openIndex = CharTests.IndexOfChar(typeText, '<');
                if (openIndex == -1)
                {
                    typeName = typeText;
                    genericArgs = "";
                    return;
                }
                // For example, "Dictionary<int, string>" gives "Dictionary" and "<int, string>".
                typeName = typeText.Substring(0, openIndex).TrimEnd();
                genericArgs = typeText.Substring(openIndex);
                return;
            }
            typeName = typeText;
            genericArgs = "";
        }

        /// <summary>
        /// Converts "&lt;...&gt;" type arguments and "[...]" brackets to the "(Of ...)" and "(...)" form.
        /// </summary>
        internal static string ToVBTypeArguments(string typeText)
        {
            // Plain character replacement with no bracket matching. For example, "List<int[]>"
            // becomes "List(Of int[])" and then "List(Of int())".
            if (typeText.Length > 0)
                return typeText.Replace("<", "(Of ").Replace('>', ')').Replace('[', '(').Replace(']', ')');
            return typeText;
        }

        /// <summary>
        /// Converts "(Of ...)" type arguments to the "&lt;...&gt;" form, and the remaining parentheses to square brackets.
        /// </summary>
        internal static string ToAngleTypeArguments(string typeText)
        {
            if (typeText.Length == 0)
                return typeText;

            string result = typeText;
            int openIndex = -1;
            // Each "(Of " is matched with its closing ')'. The search restarts one past the '<'
            // that has just replaced it.
            while ((openIndex = TextUtil.Find(result, "(Of ", openIndex + 1, false, ConversionSettings.CodeLanguage != CodeType.VBCode)) > -1)
            {
                int closeIndex = BracketUtil.FindClosingBracket(result, openIndex, BracketType.Round);
                // Unbalanced parentheses return the input unchanged rather than a half-converted
                // result.
                if (closeIndex == -1)
                    return typeText;

                // The ')' is replaced first because swapping the four-character "(Of " for "<"
                // shifts every later index by three, which would make closeIndex wrong.
                TextUtil.ReplaceAt(ref result, closeIndex, 1, ">");
                TextUtil.ReplaceAt(ref result, openIndex, "(Of ".Length, "<");
            }
            // The parentheses left over are array brackets. For example, "List(Of Integer())"
            // becomes "List<Integer()>" and then "List<Integer[]>".
            return result.Replace('(', '[').Replace(')', ']');
        }

        /// <summary>
        /// Gets the element type from a type argument list with one or two arguments, e.g., "T" from "&lt;T&gt;"
        /// or "V" from "&lt;K, V&gt;".  Returns "" for other lists.
        /// </summary>
        internal static string GetElementTypeArgument(string genericArgs)
        {
            // Angle form. The text must end with '>', so "<int>[]" gives "".
            if (genericArgs.Length > 0 && genericArgs[0] == '<')
            {
                if (genericArgs[genericArgs.Length - 1] != '>')
                    return "";

                string inner = BracketUtil.GetInnerText(genericArgs, 0, BracketType.Angle).Trim();
                if (inner.Length > 0)
                {
                    string[] args = TextUtil.SplitAtTopLevel(inner, ',');
                    // One argument is returned with any trailing '^' and spaces removed. Three or
                    // more arguments fall through to "".
                    if (args.Length == 1)
                        return args[0].Trim().TrimEnd('^', ' ');
                    // With two arguments the second is the element, e.g. "V" from "<K, V>".
                    if (args.Length == 2)
                        return args[1].Trim().TrimEnd('^', ' ');
                }
            }
            else if (TextUtil.StartsWithText(genericArgs, "(Of ", false, false))
            {
                if (genericArgs[genericArgs.Length - 1] != ')')
                    return "";

                // The inner text still starts with "Of ", e.g. "Of Integer" for "(Of Integer)".
                string inner = BracketUtil.GetInnerText(genericArgs, 0, BracketType.Round).Trim();
                if (inner.Length > 0)
                {
                    string[] args = TextUtil.SplitAtTopLevel(inner, ',');
                    if (args.Length == 1)
                    {
                        // Only a single argument carries the "Of " prefix that has to be stripped.
                        if (TextUtil.StartsWithText(args[0].TrimStart(), "Of ", false, false))
                            return args[0].Trim().Substring("Of ".Length);
                        return args[0].Trim();
                    }
                    // With two arguments "Of " sits on the first piece, so the second, e.g. "V"
                    // from "(Of K, V)", is returned as is.
                    if (args.Length == 2)
                        return args[1].Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Gets the text inside "&lt;...&gt;" or "(Of ...)".
        /// </summary>
        internal static string GetTypeArgumentsText(string genericArgs)
        {
            // Text that is not in either form, or that is not closed at its end, gives "".
            if (genericArgs.Length > 0 && genericArgs[0] == '<')
            {
                if (genericArgs[genericArgs.Length - 1] != '>')
                    return "";
                return BracketUtil.GetInnerText(genericArgs, 0, BracketType.Angle).Trim();
            }
            if (TextUtil.StartsWithText(genericArgs, "(Of ", false, false))
            {
                if (genericArgs[genericArgs.Length - 1] != ')')
                    return "";
                // For example, "(Of A, B)" gives "Of A, B" after trimming and then "A, B".
                return BracketUtil.GetInnerText(genericArgs, 0, BracketType.Round).Trim().Substring("Of ".Length);
            }
            return "";
        }

        /// <summary>
        /// Gets the trimmed type arguments of "&lt;...&gt;", or null if the text doesn't start with '&lt;'.
        /// </summary>
        internal static List<string> GetTypeArgumentList(string genericArgs)
        {
            // Returns null, not an empty list, for text that doesn't start with '<', including
            // "(Of ...)" text.
            if (genericArgs.Length == 0 || genericArgs[0] != '<')
                return null;

            List<string> result = new List<string>();
            string inner = BracketUtil.GetInnerText(genericArgs, 0, BracketType.Angle).Trim();
            // Splits only at top-level commas, so "<List<int>, string>" gives two entries.
            foreach (string arg in TextUtil.SplitAtTopLevel(inner, ','))
                result.Add(arg.Trim());
            return result;
        }

        /// <summary>
        /// Gets the type parameter names of a declaration, without any "in " or "out " variance keyword.
        /// Returns null if the declaration has no type parameter list before its ':'.
        /// </summary>
        internal static List<string> GetTypeParameterNames(string declaration)
        {
            // Only the first '<' of the declaration is considered.
            int openIndex = TextUtil.Find(declaration, '<', 0);
            if (openIndex == -1)
                return null;

            // A '<' after the first ':' belongs to a base type or constraint, e.g. "class Foo :
            // IList<int>", so the declaration has no list of its own.
            int colonIndex = CharTests.IndexOfChar(declaration, ':');
            if (colonIndex > -1 && openIndex > colonIndex)
                return null;

            // An unclosed list gives null.
            int closeIndex = BracketUtil.FindClosingAngle(declaration, openIndex);
            if (closeIndex == -1)
                return null;

            List<string> result = new List<string>();
            string inner = BracketUtil.GetInnerText(declaration, openIndex, closeIndex);
            foreach (string param in TextUtil.SplitAtTopLevel(inner, ','))
            {
                string name = param.Trim();
                // Drops a variance keyword. For example, "interface IFoo<out T, in U>" gives ["T",
                // "U"].
                if (CharTests.StartsWith(name, "out "))
                    name = name.Substring("out ".Length);
                else if (CharTests.StartsWith(name, "in "))
                    name = name.Substring("in ".Length);
                result.Add(name);
            }
            return result;
        }

        /// <summary>
        /// Gets the type parameter names of a declaration and, for each, its type constraints
        /// (the "class", "new()" and "struct" constraints are left out).
        /// </summary>
        internal static void GetTypeParametersAndConstraints(string declaration, out List<string> typeParams, out Dictionary<string, List<string>> constraints)
        {
            // Both outputs are null when there is no type parameter list. Otherwise the dictionary
            // is created even if it stays empty.
            typeParams = GetTypeParameterNames(declaration);
            if (typeParams == null)
            {
                constraints = null;
                return;
            }

            constraints = new Dictionary<string, List<string>>();
            foreach (string typeParam in typeParams)
            {
                // Finds the "where T" clause for this parameter as a whole word. Parameters
                // without a clause get no dictionary entry.
                int whereIndex = TextUtil.FindWord(declaration, ConstraintKeywords.Where + " " + typeParam, 0, false, true);
                if (whereIndex == -1)
                    continue;

                int colonIndex = CharTests.IndexOfChar(declaration, ':', whereIndex);
                if (colonIndex == -1)
                    continue;

                // A clause runs from its ':' to the next "where" or to the end of the declaration.
                // For example, "class C<K, V> where K : IComparable, new() where V : class" gives
                // K the text "IComparable, new()".
                int nextWhereIndex = TextUtil.FindWord(declaration, ConstraintKeywords.Where, colonIndex, false, true);
                string constraintText = nextWhereIndex > -1
                    ? declaration.Substring(colonIndex + 1, nextWhereIndex - colonIndex - 1).Trim()
                    : declaration.Substring(colonIndex + 1).Trim();
                if (constraintText.Length == 0)
                    continue;

                foreach (string item in TextUtil.SplitAtTopLevel(constraintText, ','))
                {
                    string constraint = item.Trim();
                    // These three constraints are skipped. A parameter that has only these, like V
                    // in the example above, gets no dictionary entry.
                    if (constraint == "class" || constraint == "new()" || constraint == "struct")
                        continue;

                    // The list is created on the first kept constraint, so every entry in the
                    // dictionary holds at least one item.
                    if (!constraints.ContainsKey(typeParam))
                        constraints.Add(typeParam, new List<string>());
                    constraints[typeParam].Add(constraint);
                }
            }
        }
    }
}
