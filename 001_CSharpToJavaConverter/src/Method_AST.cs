/*
 * Keeps static registries of the members found while C# declarations are read (methods,
 * properties, constructors, fields, locals, events, interfaces, enum constants and generic
 * overloads) and uses them to rewrite each C# line toward Java. The Add* methods fill dictionaries
 * keyed by the current class's full name, taken from ConversionContext.CurrentClassFullName, and,
 * for members that are neither private nor protected, by simple name. The Convert* entry points
 * look up the current class, its enclosing class, the locals and dotted member names, and pass
 * each match to ConvertMethodReference or ConvertFieldReference. Those two edit the code string in
 * place and raise breakSignal when a return-type conversion tells the caller to stop. Members must
 * be registered before the lines that use them are converted; Reset clears every table except the
 * locals, which ClearLocalVariables, RemoveLocalsOutOfScope and RemoveUnscopedLocalVariables
 * manage.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class Method_AST
{
    /// <summary>
    /// Non-private interfaces by simple name, filled by AddInterface and read through IsInterface;
    /// a list is kept because one name can be registered more than once, for example with different
    /// type-parameter counts.
    /// </summary>
    private static Dictionary<string, List<InterfaceData>> interfacesByName = new Dictionary<string, List<InterfaceData>>();
    /// <summary>
    /// Events keyed by the class full name current when AddEvent ran; ConvertEventUsages uses the
    /// current class's list with class-level scope, and only that scope converts an event being
    /// raised.
    /// </summary>
    private static Dictionary<string, List<EventData>> eventsByClass = new Dictionary<string, List<EventData>>();
    /// <summary>
    /// Every event that is not private, protected ones included; each one is also in eventsByClass,
    /// so an event of the current class is examined once with each scope.
    /// </summary>
    private static List<EventData> publicEvents = new List<EventData>();
    /// <summary>
    /// Locals and parameters stored as FieldData with a ScopeDepth; AddField removes an earlier
    /// local of the same name before appending, so the newest declaration wins.
    /// </summary>
    private static List<FieldData> localVariables = new List<FieldData>();
    /// <summary>
    /// Fields of every access level, keyed by the full name of the class that declared them.
    /// </summary>
    private static Dictionary<string, List<FieldData>> fieldsByClass = new Dictionary<string, List<FieldData>>();
    /// <summary>
    /// Fields that are neither private nor protected, plus every enum constant, keyed by simple
    /// name; ConvertQualifiedFieldReferences looks up "obj.Field" here.
    /// </summary>
    private static Dictionary<string, List<FieldData>> fieldsByName = new Dictionary<string, List<FieldData>>();
    /// <summary>
    /// Methods, properties, constructors, indexers and external members keyed by the class full
    /// name current at registration; extension methods are not stored here.
    /// </summary>
    private static Dictionary<string, List<MethodData>> methodsByClass = new Dictionary<string, List<MethodData>>();
    /// <summary>
    /// Members that are neither private nor protected, by simple name; constructors are listed
    /// under the class name, which is how "new T(...)" and "base(...)" calls find their targets.
    /// </summary>
    private static Dictionary<string, List<MethodData>> methodsByName = new Dictionary<string, List<MethodData>>();
    /// <summary>
    /// Extension methods rebuilt without their first parameter, keyed by name and handed as a whole
    /// to ExternalLibraries for conversion.
    /// </summary>
    private static Dictionary<string, List<MethodData>> extensionMethodsByName = new Dictionary<string, List<MethodData>>();
    /// <summary>
    /// Class full name, then the key GenericMethodData.GetKey builds from name and parameters, then
    /// every generic declaration sharing that key; HasGenericOverloads reports more than one.
    /// </summary>
    private static Dictionary<string, Dictionary<string, List<GenericMethodData>>> genericMethodsByClass = new Dictionary<string, Dictionary<string, List<GenericMethodData>>>();
    /// <summary>
    /// Enum name, then the declared value text, then the constants that have that value; values are
    /// compared as text, so "1" and "0x1" count as different values.
    /// </summary>
    private static Dictionary<string, Dictionary<string, List<string>>> enumConstantsByValue = new Dictionary<string, Dictionary<string, List<string>>>();
    /// <summary>
    /// Enum name, then a constant, then every other constant declared with the same value text,
    /// filled in both directions by AddEnumConstant.
    /// </summary>
    private static Dictionary<string, Dictionary<string, List<string>>> enumConstantAliases = new Dictionary<string, Dictionary<string, List<string>>>();

    internal static void RemoveLocalsOutOfScope(int braceLevel)
    {
        // LocalVariables.RemoveOutOfScope decides which locals have left scope, judged against
        // braceLevel, and edits the shared list in place.
        LocalVariables.RemoveOutOfScope(braceLevel, localVariables);
    }

    // line is not examined, only the expression in MethodName
    internal static void GetMethodNameType(string line, string MethodName, out bool noModifiers_Normal, out bool hasModifiers, out bool Normal, out bool isBaseConvertToExpression, out bool isBaseBraceExpression, out bool isThisBraceExpression)
    {
        // Sets at most one classification flag, apart from Normal, which IsMethodInvocation
        // supplies with hasModifiers; all flags start false, so an expression that matches no rule
        // below returns with every flag false.
        noModifiers_Normal = false;
        hasModifiers = false;
        Normal = false;
        isBaseConvertToExpression = false;
        isBaseBraceExpression = false;
        isThisBraceExpression = false;

        // Keywords and literals end the check at once, so "null" or "42" never reach the
        // identifier or invocation tests.
        if (CodeHelpers.IsKeyword(MethodName) || ExpressionHelpers.IsLiteral(MethodName))
        {
            noModifiers_Normal = true;
            return;
        }

        if (IdentifierHelper.IsIdentifier(MethodName))
        {
            // A known variable name never counts as an invocation; only a local that holds a
            // delegate sets a flag, and any other variable returns with all flags false.
            if (IsVariableName(MethodName))
            {
                string name = IdentifierHelper.GetFullName(MethodName); // could be class name or variable name

                if (IsLocalDelegate(name))
                {
                    isBaseBraceExpression = true;
                }
                return;
            }

            hasModifiers = TypeParser.IsMethodInvocation(MethodName, out Normal);
            return;
        }

        // A trailing ']' marks an element or indexer access such as "items[i]", and no further
        // tests run.
        if (StringHelper.EndsWith(MethodName, ']'))
        {
            isThisBraceExpression = true;
            return;
        }

        if (StringHelper.EndsWith(MethodName, ')'))
        {
            // The '(' is the one matching the final ')', so in "a(b)(c)" only "(c)" is taken as
            // the argument list; an unbalanced expression yields -1 and leaves every flag false.
            int braceIndex = BracketHelper.FindOpeningBracket(MethodName, MethodName.Length - 1, BracketType.Round);

            if (braceIndex > -1)
            {
                string MethodNameWithoutParameters = MethodName.Substring(0, braceIndex);

                // For example "Convert.ToInt32(x)" has "Convert.To" before its argument list,
                // which sets isBaseConvertToExpression.
                if (StringHelper.IndexOf(MethodNameWithoutParameters, "Convert.To") > -1)
                {
                    isBaseConvertToExpression = true;
                    return;
                }

                // Registered methods also count as convert-style calls; IsKnownMethod is given the
                // whole text, arguments included.
                if (IsKnownMethod(MethodName))
                {
                    isBaseConvertToExpression = true;
                    return;
                }

                hasModifiers = TypeParser.IsMethodInvocation(MethodName, out Normal);

                if (hasModifiers == false)
                {
                    // When the invocation test fails, a "this."-prefixed call is tried again
                    // without the prefix, e.g. "this.Load(x)" is retested as "Load(x)".
                    string TempMethodNameHolder = IdentifierHelper.GetFullName(MethodNameWithoutParameters);

                    if (StringHelper.StartsWith(TempMethodNameHolder, StaticKeywords.ThisPrefix))
                    {
                        string TempMethodNameWithoutThis = TempMethodNameHolder.Substring(StaticKeywords.ThisPrefix.Length);

                        // string.Replace swaps every occurrence of the full name text inside
                        // MethodName, not only the leading one.
                        hasModifiers = TypeParser.IsMethodInvocation(MethodName.Replace(TempMethodNameHolder, TempMethodNameWithoutThis), out Normal);
                    }
                }
            }
        }
    }

    // methods and constructors of the current class
    internal static void ConvertClassMemberCalls(ref string code, StringBuilder declarations, string className, bool isInSetter, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, Dictionary<string, int> positions, out bool breakSignal, ConversionState origin)
    {
        // Walks the current class's registered members; a member is converted only when its name
        // occurs as a token in code, and conversion stops as soon as a call raises breakSignal.
        breakSignal = false;

        // Nothing has been registered yet, so no lookup is done.
        if (methodsByClass.Count == 0)
        {
            return;
        }

        List<MethodData> methods;
        // The lookup key is the full class name from ConversionContext, while the className
        // argument is what gets passed on for qualifying member access.
        if (methodsByClass.TryGetValue(ConversionContext.CurrentClassFullName, out methods))
        {
            foreach (MethodData method in methods)
            {
                if (method.IsConstructor)
                {
                    // constructor chaining: this(...)
                    if (CodeSearch.FindToken(code, StaticKeywords.ThisKeyword, 0, false, true, false) > -1 && method.Name == className && CodeSearch.FindToken(code, className, 0, false, true, false) == -1)
                    {
                        // A constructor is matched for "this(...)" chaining only when "this"
                        // appears, the constructor name equals className and className itself does
                        // not appear, so "new Foo(...)" inside Foo is not read as chaining.
                        ConvertMethodReference(ref code, method, StaticKeywords.ThisKeyword, MemberScope.ClassLevel, className, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, -1);
                    }
                }
                else if (CodeSearch.FindToken(code, method.Name, 0, false, true, false) > -1)
                {
                    // Members of the same name (overloads) are each tried in turn against the same
                    // code.
                    ConvertMethodReference(ref code, method, method.Name, MemberScope.ClassLevel, className, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, -1);

                    if (breakSignal)
                    {
                        return;
                    }
                }
            }
        }
    }

    // methods of the enclosing class used from a nested class
    internal static void ConvertOuterClassMemberCalls(ref string code, StringBuilder declarations, string className, bool isInSetter, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, Dictionary<string, int> positions, out bool breakSignal, ConversionState origin)
    {
        // Handles a nested class: the enclosing class is the current full name minus its last
        // segment, e.g. "Outer.Inner" gives "Outer", and both the full name and CurrentClassPath
        // must contain a dot.
        breakSignal = false;

        if (methodsByClass.Count == 0)
        {
            return;
        }

        string currentClass = ConversionContext.CurrentClassFullName;

        if (currentClass.IndexOf('.') > -1 && ConversionContext.CurrentClassPath.IndexOf('.') > -1)
        {
            int lastDot = currentClass.LastIndexOf('.');
            string outerClass = currentClass.Substring(0, lastDot);

            List<MethodData> methods;
            if (methodsByClass.TryGetValue(outerClass, out methods))
            {
                foreach (MethodData method in methods)
                {
                    if (method.IsConstructor)
                    {
                        // Constructors of the enclosing class are never called by bare name from
                        // the nested class, so they are skipped.
                        continue;
                    }

                    if (method.IsStatic)
                    {
                        if (CodeSearch.FindToken(code, method.Name, 0, false, true, false) > -1)
                        {
                            // Static members are converted at class level with outerClass as the
                            // class name, so their qualifier resolves to the enclosing class.
                            ConvertMethodReference(ref code, method, method.Name, MemberScope.ClassLevel, outerClass, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, -1);

                            if (breakSignal)
                            {
                                return;
                            }
                        }
                    }
                    else if (method.IsPrivate || method.IsProtected)
                    {
                        if (CodeSearch.FindToken(code, method.Name, 0, false, true, false) > -1)
                        {
                            // Private and protected instance members are converted with global
                            // scope under the nested class's name; public instance members of the
                            // enclosing class are not handled here.
                            ConvertMethodReference(ref code, method, method.Name, MemberScope.Global, className, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, -1);

                            if (breakSignal)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    // base(...) calls, "new Type(...)" expressions and qualified method calls
    internal static void ConvertConstructorAndQualifiedCalls(ref string code, StringBuilder declarations, string baseClassName, string baseDeclaringType, string className, bool isInSetter, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, Dictionary<string, int> positions, out bool breakSignal, ConversionState origin)
    {
        // Runs three passes in order over the same code: "base(...)" constructor calls, each "new
        // Type(...)" expression, then every member name that follows a dot.
        breakSignal = false;

        if (methodsByName.Count == 0)
        {
            return;
        }

        List<MethodData> baseConstructors;
        // Base constructors are looked up by the base class's simple name in methodsByName, so a
        // private or protected base constructor is never matched; the line must contain "base("
        // and must not mention the base class by name.
        if (baseClassName.Length > 0 && methodsByName.TryGetValue(baseClassName, out baseConstructors) && CodeSearch.FindText(code, StaticKeywords.BaseKeyword + "(", 0, false, true, false) > -1 && CodeSearch.FindToken(code, baseClassName, 0, false, true, false) == -1)
        {
            foreach (MethodData constructor in baseConstructors)
            {
                // Only constructors whose DeclaringType equals baseDeclaringType are used, which
                // excludes same-named classes declared elsewhere.
                if (constructor.IsConstructor && constructor.DeclaringType == baseDeclaringType)
                {
                    ConvertMethodReference(ref code, constructor, StaticKeywords.BaseKeyword, MemberScope.ClassLevel, className, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, -1);

                    if (breakSignal)
                    {
                        return;
                    }
                }
            }
        }

        int newPosition = -1;
        // Each search starts one past the previous "new", so a rewrite of an earlier expression
        // does not make the same match repeat.
        while ((newPosition = CodeSearch.FindText(code, StaticKeywords.NewKeyword, newPosition + 1, false, true, false)) > -1)
        {
            int typeStart = newPosition + StaticKeywords.NewKeyword.Length;
            // The type name is read from the text right after the keyword, and RemoveTypeArguments
            // then gives the lookup key, e.g. "List<int>" gives "List".
            string typeName = IdentifierHelper.GetLeadingTypeName(code.Substring(typeStart));

            if (typeName.Length > 0)
            {
                string constructorName = ExpressionHelpers.RemoveTypeArguments(typeName);

                List<MethodData> constructors;
                if (methodsByName.TryGetValue(constructorName, out constructors))
                {
                    foreach (MethodData constructor in constructors)
                    {
                        if (constructor.IsConstructor && constructor.ClassName.Length > 0)
                        {
                            // The search runs back from the end of the type name, so it finds the
                            // name inside this "new" expression and not an earlier use; that
                            // position makes ConvertMethodReference convert this single
                            // occurrence.
                            int namePosition = StringHelper.LastIndexOf(code, constructorName, typeStart + typeName.Length);

                            if (ConvertMethodReference(ref code, constructor, constructor.Name, MemberScope.ClassLevel, className, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, namePosition))
                            {
                                if (breakSignal)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        // With no double quote in the line, FindToken may skip handling of string literals.
        bool noStringLiterals = code.IndexOf('"') == -1;
        int dotPosition = -1;

        while ((dotPosition = CodeSearch.FindToken(code, '.', dotPosition + 1, noStringLiterals)) > -1)
        {
            // A dot at the very end has no member after it, so the whole method returns, not just
            // this loop.
            if (dotPosition == code.Length - 1)
            {
                return;
            }

            int memberStart = dotPosition + 1;
            string memberName = IdentifierHelper.GetLeadingIdentifier(code.Substring(memberStart));

            // Members after "this." or "base." are left to the class-level passes, which know the
            // current class's private members.
            if (memberName.Length != 0 && !CodeSearch.EndsWithToken(code.Substring(0, dotPosition), StaticKeywords.ThisKeyword, false, true) && !CodeSearch.EndsWithToken(code.Substring(0, dotPosition), StaticKeywords.BaseKeyword, false, true))
            {
                List<MethodData> methods;
                if (methodsByName.TryGetValue(memberName, out methods))
                {
                    foreach (MethodData method in methods)
                    {
                        // Each overload with that name is tried at exactly memberStart;
                        // constructors and members without a class name are skipped.
                        if (!method.IsConstructor && method.ClassName.Length > 0 && ConvertMethodReference(ref code, method, method.Name, MemberScope.Global, className, isInSetter, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, false, origin, memberStart))
                        {
                            if (breakSignal)
                            {
                                return;
                            }
                        }
                    }
                }

                // advance past processed member name
                dotPosition += memberName.Length - 1;
            }
        }
    }

    internal static void ConvertExtensionMethodCalls(ref string code, string className, bool isStatic)
    {
        // Extension calls are handed, together with the whole extension table, to
        // ExternalLibraries, which does the rewriting.
        ExternalLibraries.ConvertExtensionMethodCalls(ref code, className, isStatic, extensionMethodsByName);
    }

    /// <summary>
    /// Converts each usage of one registered member that MemberFinder finds: static qualification,
    /// arguments, return-type conversion, property access and setter calls, then renaming, in that
    /// order per usage. BigDecimal, BigInteger and enum setters are handled once after the loop,
    /// and delegate invocations last when convertInvocations is set. A startPosition above -1
    /// limits the work to the usage at that position.
    /// </summary>
    private static bool ConvertMethodReference(ref string code, MethodData method, string name, MemberScope scope, string className, bool isInSetter, bool inStaticContext, StringBuilder declarations, List<string> lines, int lineIndex, ref int braceNum, Dictionary<string, int> positions, out bool breakSignal, bool convertInvocations, ConversionState origin, int startPosition = -1)
    {
        breakSignal = false;

        if (method.IsIndexer)
        {
            // Indexers are never converted here; their accesses are left untouched.
            return false;
        }

        // A cheap check that the name occurs as a token at all, before the more costly usage
        // search.
        if (CodeSearch.FindToken(code, name, 0, false, true, false) == -1)
        {
            return false;
        }

        // Inside a setter, "value" is the implicit setter parameter, not a member with that name.
        if (isInSetter && name == StaticKeywords.ValueKeyword)
        {
            return false;
        }

        int count = 0;
        // Starting one before startPosition lets the search find a usage that begins exactly at
        // startPosition; -1 searches the whole code.
        int position = startPosition > -1 ? startPosition - 1 : -1;
        string qualifier;
        string typeArguments;
        int qualifierStart;
        int memberEnd;

        while ((position = MemberFinder.FindMemberUsage(code, name, scope, position, method.IsStatic, method.DeclaringType, method.IsGenericDeclaringType, method.GenericTypeArguments, method.IsProperty, out qualifier, out typeArguments, className, out qualifierStart, out memberEnd, method.Details, inStaticContext, CodeSource.UserCode)) > -1)
        {
            count = count + 1;

            if (scope == MemberScope.ClassLevel && !method.IsProperty && !method.IsConstructor)
            {
                // Only class-level methods get static qualification; properties and constructors
                // do not, and the ref arguments keep the positions valid after text is inserted.
                MemberAccessConverter.QualifyStaticAccess(ref code, name, method.IsStatic, method.DeclaringType, ref qualifier, ref qualifierStart, ref position, ref memberEnd);
            }

            // arguments
            if (method.Parameters != null && position < code.Length && StringHelper.StartsWith(code.Substring(position), name))
            {
                string unused;
                // Finds the '(' that opens this usage's argument list; the text found between name
                // and '(' is not needed.
                int argumentsStart = ExpressionHelpers.FindArgumentListStart(code, position, name, out unused);

                if (argumentsStart == -1)
                {
                    // With no argument list the member is taken as referenced and the method
                    // returns true, ending work on any later usages.
                    return true;
                }

                int argumentsEnd = BracketHelper.FindClosingBracket(code, argumentsStart, BracketType.Round);

                if (argumentsEnd == -1)
                {
                    return true;
                }

                // The text strictly between the brackets, e.g. "a, b" for "Foo(a, b)".
                string arguments = BracketHelper.GetBracketContents(code, argumentsStart, argumentsEnd);

                if (arguments.Length > 0)
                {
                    int originalLength = arguments.Length;
                    bool declarationInserted;
                    bool codeChanged;
                    bool wrongOverload;

                    string convertedArguments = ConvertArguments(ref code, origin, arguments, method.ParameterCount, method.RequiredParameterCount, name, method.Parameters, declarations, lines, ref braceNum, positions, qualifier, typeArguments, out declarationInserted, out codeChanged, method.HasAmbiguousOverloads, out wrongOverload, method.Details.HasParamsArray);

                    // An empty result without wrongOverload means the argument count did not fit,
                    // e.g. three arguments for a method with two parameters and no params array;
                    // the method then gives up on this member.
                    if (convertedArguments.Length == 0 && !wrongOverload)
                    {
                        return true;
                    }

                    // On a type mismatch the usage is not counted; in whole-code mode the search
                    // moves on, while single-position mode stops so the caller can try the next
                    // overload at that position.
                    if (wrongOverload)
                    {
                        count = count - 1;

                        if (startPosition > -1)
                        {
                            break;
                        }

                        continue;
                    }

                    if (declarationInserted || codeChanged)
                    {
                        // A declaration was inserted or the code rewritten, so the old positions
                        // are stale; the first token occurrence of the name is found again and its
                        // argument bounds are recomputed.
                        position = CodeSearch.FindToken(code, name, 0, false, true, false);

                        if (position == -1)
                        {
                            return true;
                        }

                        argumentsStart = ExpressionHelpers.FindArgumentListStart(code, position, name, out unused);
                        memberEnd = BracketHelper.FindClosingBracket(code, argumentsStart, BracketType.Round) + 1;
                    }

                    // Replaces only the argument text after '(' and shifts memberEnd by the change
                    // in length, e.g. "a, b" (4 characters) becoming "a, b2x" (6) moves memberEnd
                    // two places right.
                    CodeSearch.ReplaceRange(ref code, argumentsStart + 1, originalLength, convertedArguments);
                    memberEnd = memberEnd + (convertedArguments.Length - originalLength);
                }
            }

            // return type dependent conversion (getters, generic returns etc)
            if (method.ReturnType != null)
            {
                // Getter-style conversion applies to methods and to properties with a getter;
                // events, constructors and set-only properties skip it.
                if (method.IsMethod || method.IsProperty && method.HasGetter)
                {
                    if (position < code.Length && StringHelper.StartsWith(code.Substring(position), name))
                    {
                        if (method.IsMethod && typeArguments.Length == 0 && method.ParameterCount > 0)
                        {
                            // For a generic method called without explicit type arguments, the
                            // type arguments are inferred from the call's arguments and parameter
                            // types.
                            typeArguments = GenericsHelper.InferTypeArguments(code, position, memberEnd, method.Parameters);
                        }

                        int previousQualifierStart = qualifierStart;

                        method.ReturnType.ConvertReference(ref code, qualifier, method.IsMethod, ref qualifierStart, ref memberEnd, typeArguments, method.IsStatic, lines, ref braceNum, declarations, out breakSignal);

                        if (breakSignal)
                        {
                            return true;
                        }

                        // ConvertReference may insert text before the qualifier; position moves by
                        // the same amount, e.g. qualifierStart going from 10 to 15 moves position
                        // 5 places right.
                        position = position + (qualifierStart - previousQualifierStart);

                        // When the name is no longer at position, the return-type conversion has
                        // rewritten this usage, so the property and renaming steps are skipped for
                        // it.
                        if (position < code.Length && !StringHelper.StartsWith(code.Substring(position), name))
                        {
                            continue;
                        }
                    }
                }
            }

            // properties
            if (method.IsProperty && !method.IsIndexer)
            {
                // The full type text is the three parts joined, e.g. "List" + "<int>" + "[]".
                string fullTypeName = method.ReturnType.TypeName + method.ReturnType.GenericArguments + method.ReturnType.ArraySuffix;

                AccessorConverter.ConvertPropertyAccess(ref code, origin, name, ref qualifierStart, ref position, ref memberEnd, qualifier, method.ReturnType.OperatorOverloads, lines, ref braceNum, declarations, fullTypeName);

                // Properties typed by a type parameter get assignment conversion only when
                // ConversionSettings.AdjustFrameworkPropertyCalls is set.
                if (!method.ReturnType.IsTypeParameter || ConversionSettings.AdjustFrameworkPropertyCalls)
                {
                    // Rewrites assignments to the property, using the getter and setter flags and
                    // whether the type is numeric; memberEnd is moved to follow the edited text.
                    PropertyAssignmentConverter.ConvertAssignment(ref code, name, position, method.HasGetter, method.HasSetter, method.ReturnType.IsNumeric, ref memberEnd);

                    bool isSetterCall;
                    if (method.HasSetter)
                    {
                        // A setter call is recognised when the text at position starts with
                        // SetterPrefix followed by the property name, which the assignment
                        // conversion produces.
                        isSetterCall = StringHelper.StartsWith(code.Substring(position), StaticKeywords.SetterPrefix + name);
                    }
                    else
                    {
                        isSetterCall = false;
                    }

                    if (isSetterCall)
                    {
                        SetterConverter.ConvertSetterCall(ref code, method.ReturnType, position, ref memberEnd);
                    }
                }
            }

            // renamed members
            if (!method.IsConstructor)
            {
                // Reserved words are escaped with JavaNames.Escape; other members take their
                // ReplacementName, unless SetterConverter.IsPreserved keeps the name unchanged.
                if (method.IsReservedWord || method.HasReplacementName)
                {
                    if (position < code.Length && StringHelper.StartsWith(code.Substring(position), name))
                    {
                        if (method.IsReservedWord)
                        {
                            CodeSearch.ReplaceRange(ref code, position, name.Length, JavaNames.Escape(name));
                        }
                        else if (method.HasReplacementName && !SetterConverter.IsPreserved(name))
                        {
                            CodeSearch.ReplaceRange(ref code, position, name.Length, method.ReplacementName);
                        }
                    }
                }
            }

            // In single-position mode one usage is processed and the loop ends.
            if (startPosition > -1)
            {
                break;
            }
        }

        // A snapshot taken so a change made only by the setter handling below can still count as a
        // conversion.
        string codeBeforeSetterHandling = code;

        if (method.ReturnType != null && method.IsProperty && method.HasSetter)
        {
            string setterName = StaticKeywords.SetterPrefix + name;

            if (method.ReturnType.IsBigDecimal)
            {
                // Only the first "setName(" token in the code is handled, by the BigDecimal
                // increment conversion.
                int setterPosition = CodeSearch.FindToken(code, setterName + "(", 0, false, true, false);

                if (setterPosition > -1)
                {
                    string setterQualifier;
                    if (IdentifierHelper.HasQualifier(code, setterPosition))
                    {
                        // When the setter call is qualified, the expression is widened to start at
                        // that qualifier's last occurrence before the call.
                        setterQualifier = ExpressionHelpers.GetQualifierBefore(code, setterPosition - 1, QualifierKind.None).Trim();
                    }
                    else
                    {
                        setterQualifier = "";
                    }

                    // This '(' is the one that was part of the text searched for, so it belongs to
                    // the setter call itself.
                    int openParen = code.IndexOf('(', setterPosition);
                    int closeParen = BracketHelper.FindClosingBracket(code, openParen, BracketType.Round);

                    if (closeParen > -1)
                    {
                        int expressionStart;
                        if (setterQualifier.Length == 0)
                        {
                            expressionStart = setterPosition;
                        }
                        else
                        {
                            expressionStart = StringHelper.LastIndexOf(code, setterQualifier, setterPosition);
                        }

                        int expressionEnd = closeParen + 1;
                        SetterConverter.ConvertIncrementSetter(ref code, setterName, true, ref expressionStart, ref expressionEnd);
                    }
                }
            }
            else if (method.ReturnType.IsBigInteger)
            {
                // The same steps as the BigDecimal branch above, except that BigInteger setters go
                // to ConvertDecrementSetter.
                int setterPosition = CodeSearch.FindToken(code, setterName + "(", 0, false, true, false);

                if (setterPosition > -1)
                {
                    string setterQualifier;
                    if (IdentifierHelper.HasQualifier(code, setterPosition))
                    {
                        setterQualifier = ExpressionHelpers.GetQualifierBefore(code, setterPosition - 1, QualifierKind.None).Trim();
                    }
                    else
                    {
                        setterQualifier = "";
                    }

                    int openParen = code.IndexOf('(', setterPosition);
                    int closeParen = BracketHelper.FindClosingBracket(code, openParen, BracketType.Round);

                    if (closeParen > -1)
                    {
                        int expressionStart;
                        if (setterQualifier.Length == 0)
                        {
                            expressionStart = setterPosition;
                        }
                        else
                        {
                            expressionStart = StringHelper.LastIndexOf(code, setterQualifier, setterPosition);
                        }

                        int expressionEnd = closeParen + 1;
                        SetterConverter.ConvertDecrementSetter(ref code, setterName, true, ref expressionStart, ref expressionEnd);
                    }
                }
            }
            else if (method.ReturnType.IsEnum)
            {
                // Enum-typed setters are passed to the Java target snippets with the enum's type
                // name.
                Java_Target.TargetSnippets.ConvertEnumConstructorZero(ref code, setterName, method.ReturnType.TypeName);
            }
        }

        if (count == 0 && code != codeBeforeSetterHandling)
        {
            // A member whose only change came from setter handling is counted once.
            count = 1;
        }

        // delegate invocations
        if (convertInvocations)
        {
            // Delegate mode, set only when ConvertFieldReference calls this: usages are searched
            // again as plain members, not as properties.
            position = startPosition > -1 ? startPosition - 1 : -1;

            while ((position = MemberFinder.FindMemberUsage(code, name, scope, position, method.IsStatic, method.DeclaringType, method.IsGenericDeclaringType, method.GenericTypeArguments, false, out qualifier, out typeArguments, className, out qualifierStart, out memberEnd, method.Details, inStaticContext, CodeSource.UserCode)) > -1)
            {
                count = count + 1;

                if (StringHelper.EndsWith(name, ".Invoke"))
                {
                    if (method.ReturnType != null && method.ReturnType.IsBoolean)
                    {
                        // An explicit ".Invoke" is replaced throughout the code: by ".test" for a
                        // delegate whose return type is boolean, otherwise by ".invoke".
                        CodeSearch.ReplaceAll(ref code, ".Invoke", ".test", true, false, true);
                    }
                    else
                    {
                        CodeSearch.ReplaceAll(ref code, ".Invoke", ".invoke", true, false, true);
                    }
                }
                else if (method.ReturnType != null && method.ReturnType.IsBoolean)
                {
                    // A bare call gets the method name inserted after the delegate name, e.g.
                    // "check(x)" becomes "check.test(x)" for a boolean delegate and "run(x)"
                    // becomes "run.invoke(x)" otherwise.
                    code = code.Insert(position + name.Length, ".test");
                }
                else
                {
                    code = code.Insert(position + name.Length, ".invoke");
                }

                if (startPosition > -1)
                {
                    break;
                }
            }
        }

        return count > -1;
    }

    /// <summary>
    /// Converts the argument list text of one call: it checks the argument count against the
    /// parameters, rejects a call whose arguments do not fit an ambiguous overload, applies named
    /// arguments, then converts each argument by its parameter. It returns the converted arguments
    /// joined by ", ", or "" when the call does not fit.
    /// </summary>
    private static string ConvertArguments(ref string code, ConversionState origin, string arguments, int parameterCount, int requiredParameterCount, string methodName, List<ParameterInfo> parameters, StringBuilder declarations, List<string> lines, ref int braceNum, Dictionary<string, int> positions, string qualifier, string typeArguments, out bool declarationInserted, out bool codeChanged, bool hasAmbiguousOverloads, out bool wrongOverload, bool hasParamsArray)
    {
        declarationInserted = false;
        codeChanged = false;
        wrongOverload = false;

        // Splits only at top-level commas, so "f(a, b), c" gives two arguments.
        string[] argumentArray = CodeSearch.SplitTopLevel(arguments, ',');

        if (hasParamsArray)
        {
            // With a params array only the lower bound is checked; otherwise the count must lie
            // between required and total, e.g. with 3 parameters of which 1 is required, 0 or 4
            // arguments return "".
            if (argumentArray.Length < requiredParameterCount)
            {
                return "";
            }
        }
        else if (argumentArray.Length > parameterCount || argumentArray.Length < requiredParameterCount)
        {
            return "";
        }

        // overloads differing only in parameter types: make sure this is the right one
        if (hasAmbiguousOverloads)
        {
            // Checks each argument's type against its parameter; an empty argument is not checked,
            // and with a params array the check stops once the declared parameters run out.
            for (int i = 0; i < argumentArray.Length; i++)
            {
                if (hasParamsArray && i >= parameters.Count)
                {
                    break;
                }

                string argument = argumentArray[i].Trim();

                if (argument.Length > 0 && !ExpressionTypes.ArgumentMatchesParameter(argument, parameters[i]))
                {
                    wrongOverload = true;
                    return "";
                }
            }
        }

        if (AccessorConverter.ApplyNamedArguments(ref arguments, parameterCount, parameters))
        {
            // Named arguments were rearranged into positional order, so the list is split again.
            argumentArray = CodeSearch.SplitTopLevel(arguments, ',');
        }

        string result = "";
        bool hasOptionalParameters = parameterCount > requiredParameterCount;

        for (int i = 0; i < argumentArray.Length; i++)
        {
            if (i > 0)
            {
                result += ", ";
            }

            argumentArray[i] = argumentArray[i].Trim();

            if (hasParamsArray)
            {
                // For a params array, arguments from the first non-required position on are
                // treated as elements, unless there is exactly one there and it already has an
                // array type.
                bool isArrayAlready = false;
                string elementType;
                string genericArguments;
                string arraySuffix;

                // E.g. for M(int a, params string[] rest), the call M(1, names) with names typed
                // string[] is passed through, while in M(1, "x", "y") each element is converted.
                if (i == requiredParameterCount && i == argumentArray.Length - 1 && ExpressionTypes.TryGetExpressionType(argumentArray[i], true, out elementType, out genericArguments, out arraySuffix) && arraySuffix.Length > 0)
                {
                    isArrayAlready = true;
                }

                if (i >= requiredParameterCount)
                {
                    if (!isArrayAlready)
                    {
                        // The element type is the params parameter's type with an empty array
                        // suffix, so each element is converted to the element type.
                        ParameterType paramsType = new ParameterType(parameters[requiredParameterCount].TypeName, parameters[requiredParameterCount].GenericArguments, "");
                        paramsType.ConvertArgument(ref argumentArray[i], typeArguments, true, false);
                    }

                    result += argumentArray[i];
                    continue;
                }
            }
            else if (hasOptionalParameters && argumentArray[i].Length == 0)
            {
                // When the method has optional parameters, an empty argument slot takes the
                // parameter's default value text.
                argumentArray[i] = parameters[i].DefaultValue;
            }

            string originalArgument = argumentArray[i];

            // ref and out arguments are handled here unless they already start with "tempRef_",
            // which marks one converted before.
            if ((parameters[i].IsRef || parameters[i].IsOut) && !StringHelper.StartsWith(argumentArray[i], "tempRef_"))
            {
                // "out Type name" declarations are moved in front of the statement
                if (declarations != null && StringHelper.StartsWith(argumentArray[i], StaticKeywords.OutKeyword + " "))
                {
                    // The argument splits at top-level spaces into exactly three parts, e.g. "out
                    // int count" gives the declaration "int count;" and the argument "out count".
                    string[] parts = CodeSearch.SplitTopLevel(argumentArray[i], ' ');

                    if (parts.Length == 3)
                    {
                        string variableType = parts[1].Trim();

                        if (variableType == "var")
                        {
                            // "var" has no usable type, so the parameter's declared type text is
                            // used, e.g. "Dictionary" + "<string, int>".
                            variableType = parameters[i].TypeName + parameters[i].GenericArguments + parameters[i].ArraySuffix;
                        }

                        string variableName = parts[2].Trim();
                        argumentArray[i] = StaticKeywords.OutKeyword + " " + variableName;

                        InsertionPoint insertionPoint = ExpressionHelpers.GetInsertionPoint(code, origin);
                        string declaration = variableType + " " + variableName + ";";
                        // The declaration is inserted at the point GetInsertionPoint chooses for
                        // this statement, and declarationInserted tells ConvertMethodReference to
                        // locate the call again.
                        ExpressionHelpers.InsertDeclaration(ref code, insertionPoint, declarations, declaration, lines, braceNum, ref declarationInserted, "");
                    }
                }

                bool hasModifier = true;

                if (StringHelper.StartsWith(argumentArray[i], StaticKeywords.RefKeyword + " "))
                {
                    argumentArray[i] = argumentArray[i].Substring(StaticKeywords.RefKeyword.Length + 1);
                }
                else if (StringHelper.StartsWith(argumentArray[i], StaticKeywords.OutKeyword + " "))
                {
                    argumentArray[i] = argumentArray[i].Substring(StaticKeywords.OutKeyword.Length + 1);
                }
                else
                {
                    // An argument passed to a ref or out parameter without the keyword is left as
                    // it is.
                    hasModifier = false;
                }

                if (hasModifier)
                {
                    string typeName = parameters[i].TypeName;
                    string genericPart = parameters[i].GenericArguments;
                    string arrayPart = parameters[i].ArraySuffix;

                    // The parameter's type is resolved against the call's type arguments and
                    // qualifier before the argument is rewritten with it.
                    GenericsHelper.ResolveGenericType(false, typeArguments, parameters[i].TypeReference, qualifier, ref typeName, ref genericPart, ref arrayPart);
                    // ResolveRefArgument receives the bare argument, its original text and the
                    // resolved type name; it may rewrite the surrounding code or add declarations,
                    // and sets the flags that make the caller locate the call again.
                    com.dorbevo.JavaToCSharpConverter.HelperMethods.ResolveRefArgument(ref argumentArray[i], originalArgument, typeName + genericPart + arrayPart, ref code, origin, declarations, lines, ref braceNum, positions, ref declarationInserted, ref codeChanged);
                }
            }
            else
            {
                // Ordinary arguments are converted to the parameter's resolved type; when no type
                // resolves, the argument stays as written.
                ParameterType parameterType = parameters[i].GetResolvedParameterType(qualifier, typeArguments);

                if (parameterType != null)
                {
                    parameterType.ConvertArgument(ref argumentArray[i], typeArguments, true, false);
                }
            }

            result += argumentArray[i];
        }

        return result;
    }

    // flags overloads of the same method whose parameter lists can not be told apart by count alone
    private static void MarkAmbiguousOverloads(MethodData method, Dictionary<string, List<MethodData>> methodsOfClasses)
    {
        // Compares a method being registered with every member of the current class that has the
        // same name and an overlapping argument-count range, flagging both when any shared
        // position differs by ref, out, type or delegate signature. AddMethod calls this before
        // adding the new method, so it is never compared with itself.
        string className = ConversionContext.CurrentClassFullName;

        if (method.Parameters != null && method.Parameters.Count > 0 && methodsOfClasses.ContainsKey(className))
        {
            foreach (MethodData other in methodsOfClasses[className])
            {
                if (other.Parameters == null || other.Parameters.Count == 0)
                {
                    continue;
                }

                // Ranges overlap when neither one lies wholly beyond the other, e.g. a method
                // taking 1 to 3 arguments overlaps one taking exactly 2, but not one taking 4 or
                // 5.
                bool parameterCountsOverlap = other.ParameterCount >= method.RequiredParameterCount && !(other.RequiredParameterCount > method.ParameterCount);

                if (parameterCountsOverlap && other.Name == method.Name)
                {
                    for (int i = 0; i < method.Parameters.Count; i++)
                    {
                        // Only positions both lists have are compared.
                        if (i == other.Parameters.Count)
                        {
                            break;
                        }

                        if (method.Parameters[i].IsRef != other.Parameters[i].IsRef)
                        {
                            other.HasAmbiguousOverloads = true;
                            method.HasAmbiguousOverloads = true;
                        }
                        else if (method.Parameters[i].IsOut != other.Parameters[i].IsOut)
                        {
                            other.HasAmbiguousOverloads = true;
                            method.HasAmbiguousOverloads = true;
                        }

                        ParameterType methodType = method.Parameters[i].GetParameterType();
                        if (methodType == null)
                        {
                            // When a parameter type cannot be determined, the whole marking stops,
                            // leaving later positions and later overloads unexamined.
                            return;
                        }

                        ParameterType otherType = other.Parameters[i].GetParameterType();
                        if (otherType == null)
                        {
                            return;
                        }

                        // Differing type keys also go into AlternativeTypes, so each overload's
                        // parameter records the other's type.
                        if (methodType.TypeKey != otherType.TypeKey)
                        {
                            other.HasAmbiguousOverloads = true;
                            method.HasAmbiguousOverloads = true;
                            other.Parameters[i].AlternativeTypes.Add(methodType.TypeKey);
                            method.Parameters[i].AlternativeTypes.Add(otherType.TypeKey);
                        }
                        else if (methodType.IsDelegate && !otherType.IsDelegate || (!methodType.IsDelegate && otherType.IsDelegate || methodType.IsDelegate && otherType.IsDelegate && !DelegateDeclaration.SignaturesMatch(methodType.Delegate, otherType.Delegate)))
                        {
                            other.HasAmbiguousOverloads = true;
                            method.HasAmbiguousOverloads = true;
                        }
                    }
                }
            }
        }
    }

    internal static void ClearLocalVariables()
    {
        // Empties every local at once, unlike the scope-based removal.
        localVariables.Clear();
    }

    internal static void RemoveUnscopedLocalVariables()
    {
        for (int i = 0; i < localVariables.Count; i++)
        {
            // ScopeDepth -1 marks locals with no scope depth; stepping i back after RemoveAt makes
            // sure the element that shifts into slot i is checked too.
            if (localVariables[i].ScopeDepth == -1)
            {
                localVariables.RemoveAt(i);
                i--;
            }
        }
    }

    internal static void Reset()
    {
        // Clears all member, event, interface and enum tables; localVariables is left alone and
        // cleared by ClearLocalVariables.
        eventsByClass.Clear();
        publicEvents.Clear();
        interfacesByName.Clear();
        fieldsByName.Clear();
        fieldsByClass.Clear();
        methodsByName.Clear();
        methodsByClass.Clear();
        extensionMethodsByName.Clear();
        genericMethodsByClass.Clear();
        enumConstantsByValue.Clear();
        enumConstantAliases.Clear();
    }

    internal static void GetMethodParameters(string declaration, bool isIndexer, out int ParameterCount, out int ExpectedParameterCount, out bool hasParamsArray, out List<ParameterInfo> ParameterListHolder)
    {
        // Parses a declaration's parameter list: a missing or empty list leaves both counts at 0
        // and the list null.
        ParameterCount = 0;
        ExpectedParameterCount = 0;
        hasParamsArray = false;
        ParameterListHolder = null;
        string par = "";

        if (isIndexer)
        {
            // For an indexer the parameters are inside the square brackets after "this", e.g. "int
            // this[int i, string k]" gives "int i, string k".
            int indexerPosition = StringHelper.IndexOf(declaration, "this[");
            if (indexerPosition > -1)
            {
                int bracketPosition = indexerPosition + "this".Length;
                par = BracketHelper.GetBracketContents(declaration, bracketPosition, BracketType.Square).Trim();
            }
        }
        else
        {
            // Otherwise the first '(' in the declaration opens the parameter list.
            int braceIndex = declaration.IndexOf('(');
            if (braceIndex > -1)
            {
                par = BracketHelper.GetBracketContents(declaration, braceIndex, BracketType.Round).Trim();
            }
        }

        if (par.Length > 0)
        {
            // "__arglist" becomes a single required parameter of that name and type.
            if (par == "__arglist")
            {
                ParameterCount = 1;
                ExpectedParameterCount = 1;
                ParameterListHolder = new List<ParameterInfo>();
                ParameterListHolder.Add(new ParameterInfo("__arglist", false, false, "", "__arglist", "", "", new MethodVariable(), false));
                return;
            }

            string[] temp2 = CodeSearch.SplitTopLevel(par, ',');
            // ParameterCount is the number of top-level pieces, e.g. "int a, string b = \"x\",
            // params int[] c" gives 3.
            ParameterCount = temp2.Length;
            ParameterListHolder = new List<ParameterInfo>();

            for (int i = 0; i < temp2.Length; i++)
            {
                if (StringHelper.StartsWith(temp2[i].TrimStart(new char[0]), '['))
                {
                    // Leading attributes such as "[Optional]" are removed before the parameter is
                    // parsed.
                    LocalVariables.RemoveAttributes(ref temp2[i]);
                }

                string modifier;
                string parameterName;
                string typeName;
                string arraySuffix;
                string genericArguments;
                bool isParams;
                bool hasDefaultValue;
                TypeParser.ParseParameter(temp2[i], out modifier, out parameterName, out typeName, out genericArguments, out isParams, out arraySuffix, out hasDefaultValue);

                if (isParams)
                {
                    hasParamsArray = true;
                }

                string defaultValue = "";
                if (hasDefaultValue)
                {
                    int equalsIndex = temp2[i].IndexOf('=');
                    // The default value is the text after the first '=', trimmed, e.g. "int n = 5"
                    // gives "5".
                    defaultValue = temp2[i].Substring(equalsIndex + 1).Trim();
                }

                // optional and params parameters are not expected
                if (!isParams && !hasDefaultValue)
                {
                    // Only parameters with neither params nor a default count as expected, so the
                    // example above gives ExpectedParameterCount 1 and hasParamsArray true.
                    ExpectedParameterCount = ExpectedParameterCount + 1;
                }

                bool isRef = false;
                bool isOut = false;
                // Modifiers other than ref and out set neither flag.
                if (modifier == StaticKeywords.RefKeyword)
                {
                    isRef = true;
                }
                else if (modifier == StaticKeywords.OutKeyword)
                {
                    isOut = true;
                }

                MethodVariable types = new MethodVariable(typeName, arraySuffix);
                ParameterListHolder.Add(new ParameterInfo(parameterName, isRef, isOut, defaultValue, TypeParser.NormalizeTypeName(typeName), genericArguments, arraySuffix, types, isParams));
            }
        }
    }

    internal static void InheritMembers(string className, string baseClassName, string namespaceName)
    {
        // All member and event tables are passed to TypeRegistry, which copies the base class's
        // members to className.
        TypeRegistry.InheritMembers(className, baseClassName, namespaceName, fieldsByClass, fieldsByName, methodsByClass, methodsByName, eventsByClass, publicEvents);
    }

    internal static void InheritInterfaceMembers(string className, string interfaceName, string namespaceName)
    {
        // As InheritMembers, but the members come from the named interface.
        TypeRegistry.InheritInterfaceMembers(className, interfaceName, namespaceName, fieldsByClass, fieldsByName, methodsByClass, methodsByName, eventsByClass, publicEvents);
    }

    internal static void AddMethodDeclaration(string line, bool isInterface, string interfaceName, List<string> lines, int lineIndex, LineKind lineKind)
    {
        // Operator overloads are never registered as methods; a kind other than OpNotConverted is
        // added to the current type's Operators, and nothing is recorded when there is no current
        // type.
        if (MemberDeclaration.IsOperatorOverload(line))
        {
            ConvertedTypeInfo currentType = TypeRegistry.CurrentType;

            if (currentType != null)
            {
                OperatorKind operatorKind = MemberAccessConverter.GetOperatorKind(line);

                if (operatorKind != OperatorKind.OpNotConverted)
                {
                    if (currentType.Operators == null)
                    {
                        currentType.Operators = new List<OperatorInfo>();
                    }

                    currentType.Operators.Add(new OperatorInfo(operatorKind));
                }
            }
            return;
        }

        bool isGeneric;
        string typeParameters;
        // Gives the member name and, for a generic member, the type-parameter text that AddMethod
        // uses to track generic overloads.
        string name = MemberDeclaration.GetMemberName(line, out isGeneric, out typeParameters);

        if (name.Length > 0)
        {
            bool isIndexer = MemberDeclaration.IsIndexer(line);

            if (isInterface)
            {
                // Interface members are registered as bodiless, under the interface's name, and
                // never as constructors.
                AddMethod(MemberDeclaration.GetAccessModifier(line), name, interfaceName, line, false, isIndexer, lines, lineIndex, true, typeParameters);
                return;
            }

            string className = ConversionContext.GetCurrentClassName();

            if (lineKind == LineKind.AbstractMethodHeader)
            {
                // Abstract method headers are bodiless too, so their accessors are read from the
                // declaration line.
                AddMethod(MemberDeclaration.GetAccessModifier(line), name, className, line, false, isIndexer, lines, lineIndex, true, typeParameters);
                return;
            }

            string accessModifier = MemberDeclaration.GetAccessModifier(line);
            bool isConstructor = false;

            // Inside a class, a member named like the class is its constructor, e.g. "Foo" in
            // class Foo.
            if (ConversionContext.ClassNestingLevel > 0 && name == className)
            {
                isConstructor = true;
            }
            else if (className.Length == 0)
            {
                // Without a class name, a line starting "<access> Name(" or "static Name(" is
                // taken as a constructor; AddMethod later drops static constructors.
                if (StringHelper.StartsWith(line.TrimStart(new char[0]), accessModifier + " " + name + "(") || StringHelper.StartsWith(line.TrimStart(new char[0]), StaticKeywords.StaticKeyword + " " + name + "("))
                {
                    isConstructor = true;
                }
            }

            AddMethod(accessModifier, name, className, line, isConstructor, isIndexer, lines, lineIndex, false, typeParameters);
        }
    }

    internal static void AddAbstractMember(string line, List<string> lines, int lineIndex)
    {
        // The name is read without generic information, so abstract members added here are never
        // tracked as generic overloads.
        string name = MemberDeclaration.GetMemberName(line);

        if (name.Length > 0)
        {
            AddMethod(MemberDeclaration.GetAccessModifier(line), name, ConversionContext.GetCurrentClassName(), line, false, false, lines, lineIndex, true, "");
        }
    }

    internal static void AddDelegateDeclaration(string line, string delegateName, List<string> lines, int lineIndex, Dictionary<string, List<DelegateDeclaration>> privateDelegates, Dictionary<string, List<DelegateDeclaration>> delegates)
    {
        DelegateDeclaration declaration;
        // ParseDelegateDeclaration fills in the declaration, then GetMethodParameters writes the
        // counts and parameter list into its fields.
        SetterConverter.ParseDelegateDeclaration(line, delegateName, lines, lineIndex, out declaration);

        bool hasParamsArray;
        GetMethodParameters(line, false, out declaration.ParameterCount, out declaration.RequiredParameterCount, out hasParamsArray, out declaration.ParameterInfos);

        // Private delegates are grouped under the current class full name, all others under the
        // delegate's name; both dictionaries belong to the caller.
        if (MemberDeclaration.GetAccessModifier(line) == StaticKeywords.PrivateKeyword)
        {
            string className = ConversionContext.CurrentClassFullName;

            if (!privateDelegates.ContainsKey(className))
            {
                privateDelegates.Add(className, new List<DelegateDeclaration>());
            }

            privateDelegates[className].Add(declaration);
            return;
        }

        if (!delegates.ContainsKey(delegateName))
        {
            delegates.Add(delegateName, new List<DelegateDeclaration>());
        }

        delegates[delegateName].Add(declaration);
    }

    internal static void AddEvent(string line, string eventName, string delegateType, string declaringType, bool isStatic, bool isPrivate, bool isProtected)
    {
        string delegateName;
        string typeArgumentList;
        // The delegate type is split into name and type arguments, e.g. "EventHandler<MyArgs>"
        // gives "EventHandler" and a count of 1.
        GenericsHelper.SplitGenericType(delegateType, out delegateName, out typeArgumentList);

        int typeArgumentCount;
        if (typeArgumentList.Length > 0)
        {
            typeArgumentCount = GenericsHelper.CountTypeArguments(typeArgumentList);
        }
        else
        {
            typeArgumentCount = 0;
        }

        ListenerSignature listener = null;
        // The signature is looked up in DelegateRegistry first, then in the .NET types, then in
        // the project types; the first one found supplies the listener signature.
        DelegateDeclaration declaration = DelegateRegistry.FindDelegate(delegateName, typeArgumentCount);

        if (declaration != null)
        {
            listener = new ListenerSignature(declaration.TypeParameters, declaration.LambdaParameters, declaration.InvokeSuffix, declaration.ReturnsValue);
        }
        else
        {
            DelegateDeclaration signature = ExternalLibraries.DotNetTypes.FindDelegate(delegateName, typeArgumentCount);

            if (signature != null)
            {
                listener = new ListenerSignature(signature.TypeParameters, signature.LambdaParameters, signature.InvokeSuffix, signature.ReturnsValue);
            }
            else
            {
                signature = ExternalLibraries.ProjectTypes.FindDelegate(delegateName, typeArgumentCount);

                if (signature != null)
                {
                    listener = new ListenerSignature(signature.TypeParameters, signature.LambdaParameters, signature.InvokeSuffix, signature.ReturnsValue);
                }
                else
                {
                    // An event whose delegate is found nowhere is not registered, so its usages
                    // stay unconverted.
                    return;
                }
            }
        }

        EventData eventData = new EventData(eventName, listener, delegateType, declaringType, isStatic, isPrivate, isProtected);
        string className = ConversionContext.CurrentClassFullName;

        if (!eventsByClass.ContainsKey(className))
        {
            eventsByClass.Add(className, new List<EventData>());
        }

        eventsByClass[className].Add(eventData);

        // Protected events also join publicEvents, because only private ones are left out.
        if (!isPrivate)
        {
            publicEvents.Add(eventData);
        }
    }

    internal static void ConvertEventUsages(ref string code, LineKind lineKind, ConversionState origin, List<string> lines, int lineIndex, string className, StringBuilder declarations)
    {
        // With events disabled in EventOptions, no event usage is converted.
        if (!EventOptions.IsEnabled)
        {
            return;
        }

        string currentClass = ConversionContext.CurrentClassFullName;

        if (eventsByClass.ContainsKey(currentClass))
        {
            for (int i = 0; i < eventsByClass[currentClass].Count; i++)
            {
                // Events of the current class go through class-level scope, the only scope in
                // which raising an event is converted.
                ConvertEventUsage(ref code, lineKind, eventsByClass[currentClass][i], MemberScope.ClassLevel, lines, lineIndex, origin, className, declarations);
            }
        }

        for (int i = 0; i < publicEvents.Count; i++)
        {
            // Every non-private event of any class is then checked with global scope for += and
            // -=.
            ConvertEventUsage(ref code, lineKind, publicEvents[i], MemberScope.Global, lines, lineIndex, origin, className, declarations);
        }
    }

    /// <summary>
    /// Rewrites one event's usages in a single line. At class level, a call of the event becomes a
    /// for-each loop over its listeners, written to declarations. Otherwise each "+=" or "-="
    /// becomes addListener or removeListener, with the handler's name as a string key.
    /// </summary>
    private static void ConvertEventUsage(ref string code, LineKind lineKind, EventData eventData, MemberScope scope, List<string> lines, int lineIndex, ConversionState origin, string className, StringBuilder declarations)
    {
        int position = -1;
        int qualifierStart;
        int memberEnd;
        string qualifier;

        // raising the event
        if (scope == MemberScope.ClassLevel)
        {
            string typeArguments;

            // Only the first usage is examined, and it counts as raising only when the character
            // before memberEnd is ')'.
            if ((position = MemberFinder.FindMemberUsage(code, eventData.Name, scope, position, eventData.IsStatic, eventData.DeclaringType, false, "", false, out qualifier, out typeArguments, className, out qualifierStart, out memberEnd, null, false, CodeSource.UserCode)) > -1 && code[memberEnd - 1] == ')')
            {
                int argumentsEnd = memberEnd - 1;
                int argumentsStart = BracketHelper.FindOpeningBracket(code, argumentsEnd, BracketType.Round);

                if (argumentsStart > -1)
                {
                    string arguments = BracketHelper.GetBracketContents(code, argumentsStart, argumentsEnd).Trim();
                    string indentation = CodeSearch.GetIndentation(code);

                    string listenerType;
                    // Plain EventHandler is given a generic argument so the loop variable has a
                    // full type.
                    if (eventData.DelegateType == "EventHandler" || eventData.DelegateType == "System.EventHandler")
                    {
                        listenerType = eventData.DelegateType + "<tangible.EventArgs>";
                    }
                    else
                    {
                        listenerType = eventData.DelegateType;
                    }
                    // The loop is written past the line's own conversion, so its .NET delegate and
                    // types are converted here as the event's declaration is.
                    DelegateConverter.convertSystemDelegates(ref listenerType);
                    DeclarationConverter.ConvertDeclaredTypes(ref listenerType);
                    DelegateConverter.convertSystemDelegates(ref arguments);

                    // E.g. for event "Changed" raised with "this, e", the lines are "for (T
                    // listener : Changed.listeners())", "{", "listener.invoke(this, e);" and "}",
                    // with the body one IndentUnit deeper than the statement.
                    declarations.Append(CodeSearch.NewLine + indentation + "for (" + listenerType + " listener : " + eventData.Name + ".listeners())");
                    declarations.Append(CodeSearch.NewLine + indentation + "{");
                    declarations.Append(CodeSearch.NewLine + indentation + CodeHelpers.IndentUnit + "listener.invoke(" + arguments + ");");
                    declarations.Append(CodeSearch.NewLine + indentation + "}");

                    // The line's own text is replaced by "ignore" and the method returns, so +=
                    // and -= are not checked on this line.
                    code = "ignore";
                    return;
                }
            }
        }

        // subscribing and unsubscribing
        position = -1;

        // Each "+=" or "-=" usage below replaces the whole line with the new statement.
        while ((position = MemberFinder.FindFieldUsage(code, eventData.Name, scope, position, eventData.IsStatic, eventData.DeclaringType, false, "", out qualifier, className, out qualifierStart, out memberEnd, false, CodeSource.UserCode)) > -1)
        {
            if (CodeSearch.StartsWithToken(code.Substring(memberEnd).TrimStart(new char[0]), "+=", false, true))
            {
                string lambdaParameters = eventData.Listener.LambdaParameters;

                // The delegate's type parameters in the lambda parameter text are replaced by the
                // event's type arguments, e.g. "<T>" with "Handler<string>" turns every token T
                // into string; this is done only when the counts match.
                if (eventData.Listener.TypeParameters.Length > 0 && StringHelper.EndsWith(eventData.DelegateType, '>'))
                {
                    // The bracket contents are taken from index 0 to the last character, which
                    // relies on TypeParameters being wrapped in angle brackets.
                    string typeParameterText = BracketHelper.GetBracketContents(eventData.Listener.TypeParameters, 0, eventData.Listener.TypeParameters.Length - 1).Trim();
                    int closeAngle = eventData.DelegateType.Length - 1;
                    int openAngle = BracketHelper.FindOpeningAngleBracket(eventData.DelegateType, closeAngle);

                    if (openAngle > -1)
                    {
                        string typeArgumentText = BracketHelper.GetBracketContents(eventData.DelegateType, openAngle, closeAngle).Trim();
                        string[] typeArgumentArray = CodeSearch.SplitTopLevel(typeArgumentText, ',');
                        string[] typeParameterArray = CodeSearch.SplitTopLevel(typeParameterText, ',');

                        if (typeArgumentArray.Length == typeParameterArray.Length)
                        {
                            for (int i = 0; i < typeParameterArray.Length; i++)
                            {
                                CodeSearch.ReplaceToken(ref lambdaParameters, typeParameterArray[i], typeArgumentArray[i], false, false, true);
                            }
                        }
                    }
                }

                int valueStart = code.IndexOf('=', memberEnd) + 1;
                // The handler is the text after the first '=' following the event name, trimmed,
                // with trailing ';' removed, e.g. "Clicked += OnClick;" gives "OnClick".
                string handler = code.Substring(valueStart).Trim().TrimEnd(new char[] { ';' });

                // A method-group handler's name doubles as its listener key, which a later "-=
                // OnClick" passes to removeListener.
                if (IdentifierHelper.IsIdentifier(handler))
                {
                    // The listener lambda uses the delegate's lambda parameters and invoke suffix,
                    // with a "{ return ...; }" body when the delegate returns a value.
                    code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".addListener(\"" + handler + "\", " + lambdaParameters + " -> " + (eventData.Listener.ReturnsValue ? "{ return " : "") + handler + eventData.Listener.InvokeSuffix + (eventData.Listener.ReturnsValue ? "; }" : "") + ");";
                }
                else if (CodeSearch.StartsWithToken(handler, StaticKeywords.NewKeyword, false, true))
                {
                    // For "new Handler(OnClick);" the name inside the final parentheses is used,
                    // which requires the line to end with ");".
                    if (StringHelper.EndsWith(code, ");"))
                    {
                        int closeParen = code.Length - 2;
                        int openParen = BracketHelper.FindOpeningBracket(code, closeParen, BracketType.Round);

                        if (openParen > -1)
                        {
                            string handlerName = BracketHelper.GetBracketContents(code, openParen, closeParen).Trim();
                            code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".addListener(\"" + handlerName + "\", " + lambdaParameters + " -> " + (eventData.Listener.ReturnsValue ? "{ return " : "") + handlerName + eventData.Listener.InvokeSuffix + (eventData.Listener.ReturnsValue ? "; }" : "") + ");";
                        }
                    }
                }
                else if (CodeSearch.StartsWithToken(handler, "(", false, true))
                {
                    int closeParen = BracketHelper.FindClosingBracket(handler, 0, BracketType.Round);

                    // A parenthesised start with text after it is either a lambda "(s, e) => ..."
                    // or a cast such as "(Handler)OnClick".
                    if (closeParen > -1 && closeParen < handler.Length - 1)
                    {
                        string remainder = handler.Substring(closeParen + 1);

                        if (StringHelper.StartsWith(remainder.TrimStart(new char[0]), "=>"))
                        {
                            int lambdaStart = code.IndexOf('(', valueStart);
                            // A lambda is passed to addListener unchanged and without a key, so it
                            // cannot later be removed by name.
                            code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".addListener(" + code.Substring(lambdaStart).TrimEnd(new char[] { ';' }) + ");";
                        }
                        else if (IdentifierHelper.IsIdentifier(remainder))
                        {
                            // In the cast form the identifier after the parentheses serves as both
                            // listener key and target.
                            code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".addListener(\"" + remainder + "\", " + lambdaParameters + " -> " + (eventData.Listener.ReturnsValue ? "{ return " : "") + remainder + eventData.Listener.InvokeSuffix + (eventData.Listener.ReturnsValue ? "; }" : "") + ");";
                        }
                    }
                }
            }
            else if (CodeSearch.StartsWithToken(code.Substring(memberEnd).TrimStart(new char[0]), "-=", false, true))
            {
                int valueStart = code.IndexOf('=', memberEnd) + 1;
                string handler = code.Substring(valueStart).Trim().TrimEnd(new char[] { ';' });

                if (IdentifierHelper.IsIdentifier(handler))
                {
                    // Removal needs only the key, e.g. "Clicked -= OnClick;" becomes
                    // "Clicked.removeListener(\"OnClick\");".
                    code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".removeListener(\"" + handler + "\");";
                }
                else if (CodeSearch.StartsWithToken(handler, StaticKeywords.NewKeyword, false, true))
                {
                    if (StringHelper.EndsWith(code, ");"))
                    {
                        int closeParen = code.Length - 2;
                        int openParen = BracketHelper.FindOpeningBracket(code, closeParen, BracketType.Round);

                        if (openParen > -1)
                        {
                            string handlerName = BracketHelper.GetBracketContents(code, openParen, closeParen).Trim();
                            code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".removeListener(\"" + handlerName + "\");";
                        }
                    }
                }
                else if (CodeSearch.StartsWithToken(handler, "(", false, true) && !StringHelper.EndsWith(code, "=>"))
                {
                    // Only the cast form with an identifier after it is removed here; a lambda has
                    // no key to remove.
                    int closeParen = BracketHelper.FindClosingBracket(handler, 0, BracketType.Round);

                    if (closeParen > -1 && closeParen < handler.Length - 1)
                    {
                        string remainder = handler.Substring(closeParen + 1);

                        if (IdentifierHelper.IsIdentifier(remainder))
                        {
                            code = CodeSearch.GetIndentation(code) + (qualifier.Length > 0 ? qualifier + "." : "") + eventData.Name + ".removeListener(\"" + remainder + "\");";
                        }
                    }
                }
            }
        }
    }

    internal static void AddInterface(string line, string interfaceName, string baseTypes, bool isGeneric, List<string> typeParameters)
    {
        InterfaceData interfaceData;

        if (MemberDeclaration.GetAccessModifier(line) != StaticKeywords.PrivateKeyword)
        {
            // Non-private interfaces are listed by name with their type-parameter count, which is
            // 0 when not generic.
            interfaceData = new InterfaceData(interfaceName, baseTypes, isGeneric ? typeParameters.Count : 0);

            if (!interfacesByName.ContainsKey(interfaceName))
            {
                interfacesByName.Add(interfaceName, new List<InterfaceData>());
            }

            interfacesByName[interfaceName].Add(interfaceData);
        }

        // Every interface, private ones included, is registered in TypeRegistry and added to the
        // current namespace's project types.
        ConvertedTypeInfo typeInfo = new ConvertedTypeInfo(interfaceName, baseTypes, TypeKind.InterfaceType, typeParameters);
        TypeRegistry.RegisterType(interfaceName, typeInfo);
        ProjectTypes.AddTypeToProject(ConversionContext.CurrentNamespace, interfaceName, "");
    }

    internal static void AddField(string name, string className, bool isClassMember, string accessModifier, string genericArguments, bool isStatic, string arraySuffix, bool holdsDelegate, bool isProtected, string typeName, bool isConstant, int scopeDepth, bool isTypeParameter, SpecialType specialType)
    {
        // An empty name is ignored. Names longer than one character may be renamed, class members
        // go into fieldsByClass and, when neither private nor protected, into fieldsByName, and
        // any other field is stored as a local.
        if (name.Length == 0)
        {
            return;
        }

        bool isPrivate = accessModifier == StaticKeywords.PrivateKeyword;
        bool isRenamed = false;
        string replacementName = "";

        if (name.Length > 1)
        {
            isRenamed = JavaTargetOptions.IsRenamedIdentifier(name);

            if (isRenamed)
            {
                replacementName = JavaTargetOptions.GetRenamedIdentifier(name);
            }
        }

        bool hasConflict = false;
        NameConflict conflict = NameConflict.None;
        FieldData field = new FieldData(name, className, isPrivate, typeName, genericArguments, arraySuffix, isStatic, holdsDelegate, isProtected, isConstant, scopeDepth, isTypeParameter, isRenamed, replacementName, false, hasConflict, conflict, specialType);
        // A variable of a delegate type (looked up as AddEvent looks up an event's) is called
        // through its invoke method: ConvertFieldReference converts its calls as those of a method
        // with the delegate's parameters.
        int typeArgumentCount = genericArguments.Length > 0 ? GenericsHelper.CountTypeArguments(genericArguments) : 0;
        // The delegate is looked up in the same order AddEvent uses: project delegates, then .NET
        // types, then project types.
        DelegateDeclaration delegateType = DelegateRegistry.FindDelegate(typeName, typeArgumentCount) ?? ExternalLibraries.DotNetTypes.FindDelegate(typeName, typeArgumentCount) ?? ExternalLibraries.ProjectTypes.FindDelegate(typeName, typeArgumentCount);
        if (delegateType != null)
        {
            int parameterCount, requiredParameterCount;
            bool hasParamsArray;
            List<ParameterInfo> parameters;
            GetMethodParameters(delegateType.ParameterList, false, out parameterCount, out requiredParameterCount, out hasParamsArray, out parameters);
            // The delegate method is a non-static-property method with no return type, so its
            // invocations get ".invoke", never ".test", and no getter conversion runs.
            field.DelegateMethod = new MethodData(name, className, false, null, isPrivate, isProtected, false, true, false, isStatic, false, false, parameterCount, requiredParameterCount, parameters, hasParamsArray, false, "", false, NameConflict.None);
        }

        if (isClassMember)
        {
            string currentClass = ConversionContext.CurrentClassFullName;

            if (!fieldsByClass.ContainsKey(currentClass))
            {
                fieldsByClass.Add(currentClass, new List<FieldData>());
            }

            fieldsByClass[currentClass].Add(field);

            if (!isPrivate && !isProtected)
            {
                DictionaryHelper.AddToList<FieldData>(fieldsByName, field, name);
            }
        }
        else
        {
            // Declaring a local again, e.g. a second "int i" in a later loop, replaces the earlier
            // entry instead of adding a duplicate.
            if (IsLocalVariable(name))
            {
                LocalVariables.RemoveByName(name, localVariables);
            }

            localVariables.Add(field);
        }
    }

    internal static void AddEnumConstant(string constantName, string value, string enumName)
    {
        if (constantName.Length == 0)
        {
            return;
        }

        // Enum constants are always listed by name, as static constant fields of the enum typed by
        // the enum itself.
        FieldData field = new FieldData(constantName, enumName, false, enumName, "", "", true, false, false, true, 0, false, false, "", true, false, NameConflict.None, SpecialType.None);
        DictionaryHelper.AddToList<FieldData>(fieldsByName, field, constantName);

        // A constant with a null value is only listed by name and takes no part in alias tracking.
        if (value != null)
        {
            if (!enumConstantsByValue.ContainsKey(enumName))
            {
                enumConstantsByValue.Add(enumName, new Dictionary<string, List<string>>());
            }

            // E.g. for enum E { A = 1, B = 1, C = 1 }: B gets [A] and A gets [B]; then C gets [A,
            // B] while A and B each gain C.
            if (enumConstantsByValue[enumName].ContainsKey(value))
            {
                // constants sharing a value are aliases of each other
                if (!enumConstantAliases.ContainsKey(enumName))
                {
                    enumConstantAliases.Add(enumName, new Dictionary<string, List<string>>());
                }

                if (!enumConstantAliases[enumName].ContainsKey(constantName))
                {
                    enumConstantAliases[enumName].Add(constantName, new List<string>());
                }

                foreach (string existingConstant in enumConstantsByValue[enumName][value])
                {
                    enumConstantAliases[enumName][constantName].Add(existingConstant);

                    if (!enumConstantAliases[enumName].ContainsKey(existingConstant))
                    {
                        enumConstantAliases[enumName].Add(existingConstant, new List<string>());
                    }

                    enumConstantAliases[enumName][existingConstant].Add(constantName);
                }
            }
            else
            {
                enumConstantsByValue[enumName].Add(value, new List<string>());
            }

            enumConstantsByValue[enumName][value].Add(constantName);
        }
    }

    internal static List<string> GetEnumConstantAliases(string enumName, string constantName)
    {
        // The exact enum name is tried first, then a short-name match through FindByShortName.
        Dictionary<string, List<string>> aliases = null;

        if (enumConstantAliases.ContainsKey(enumName))
        {
            aliases = enumConstantAliases[enumName];
        }
        else
        {
            aliases = ExpressionTypes.FindByShortName<Dictionary<string, List<string>>>(enumName, enumConstantAliases);
        }

        if (aliases != null && aliases.ContainsKey(constantName))
        {
            // A new list is returned, so a caller changing it does not alter the stored aliases;
            // null means no aliases were found.
            List<string> result = new List<string>();

            foreach (string alias in aliases[constantName])
            {
                result.Add(alias);
            }

            return result;
        }

        return null;
    }

    private static void AddMethod(string accessModifier, string methodName, string className, string declaration, bool isConstructor, bool isIndexer, List<string> lines, int lineIndex, bool hasNoBody, string typeParameters)
    {
        // Registers one declared member: it decides the member's kind, return type, accessors and
        // parameters, records generic overloads, marks ambiguous overloads, then stores the member
        // under the current class (or as an extension method) and, when neither private nor
        // protected, under its name.
        if (methodName.Length == 0)
        {
            return;
        }

        bool isStatic = TypeParser.IsStaticDeclaration(declaration);

        // static constructors are not tracked
        if (isConstructor)
        {
            // Static constructors are dropped, since they are never called by name.
            if (isStatic)
            {
                return;
            }
        }

        bool isPrivate = accessModifier == StaticKeywords.PrivateKeyword;
        // Protected is recognised only from the exact modifier text "protected".
        bool isProtected = !isPrivate && accessModifier == "protected";
        bool isMethod = false;
        bool isProperty = false;
        bool isEvent = false;

        // Constructors and operators are neither methods nor properties, so they get no return
        // type; a declaration with the event keyword is an event.
        if (!isConstructor && CodeSearch.FindText(declaration, StaticKeywords.OperatorKeyword, 0, false, true, false) == -1)
        {
            if (CodeSearch.FindText(declaration, StaticKeywords.EventKeyword, 0, false, true, false) > -1)
            {
                isEvent = true;
            }
            else
            {
                // A member with a parameter list is a method, one without is a property.
                int parameterListStart = MemberDeclaration.GetParameterListStart(declaration);

                if (parameterListStart > -1)
                {
                    isMethod = true;
                    isProperty = false;
                }
                else
                {
                    isMethod = false;
                    isProperty = true;
                }
            }
        }

        bool isRenamed = false;
        string replacementName = "";

        // Only names longer than one character of methods and events are checked for renaming;
        // properties and constructors keep their names.
        if (methodName.Length > 1 && !isProperty && !isConstructor)
        {
            isRenamed = JavaTargetOptions.IsRenamedIdentifier(methodName);

            if (isRenamed)
            {
                replacementName = JavaTargetOptions.GetRenamedIdentifier(methodName);
            }
        }

        string typeName;
        string arraySuffix;
        string genericArguments;

        if (isMethod || isProperty || isEvent)
        {
            string returnType = MemberDeclaration.GetReturnType(declaration);
            ExpressionHelpers.SplitType(returnType, out typeName, out genericArguments, out arraySuffix);
        }
        else
        {
            typeName = "";
            arraySuffix = "";
            genericArguments = "";
        }

        MethodVariable types = new MethodVariable(typeName, genericArguments);

        ReturnTypeInfo returnTypeInfo;
        // Events have a parsed type but get no ReturnTypeInfo, so no getter conversion applies to
        // them.
        if (isMethod || isProperty)
        {
            returnTypeInfo = new ReturnTypeInfo(typeName, genericArguments, arraySuffix, false, types, false, SpecialType.None);
        }
        else
        {
            returnTypeInfo = null;
        }

        bool hasGetter = false;
        bool hasSetter = false;

        // For a bodiless member, accessors are read from the first brace block, e.g. "int X { get;
        // }" gives a getter only (an auto-property's initializer may follow that block). For other
        // properties, the following lines are scanned, and any accessor that is not custom counts
        // as present.
        if (hasNoBody)
        {
            int blockStart = TextSearch.IndexOfCode(declaration, '{', 0);

            if (blockStart > -1)
            {
                int blockEnd = BracketHelper.FindClosingBracket(declaration, blockStart, BracketType.Curly);
                // The block is taken from '{' through its matching '}' inclusive, and only its
                // accessor kinds are read.
                string accessorBlock = declaration.Substring(blockStart, 1 + blockEnd - blockStart);
                MemberDeclaration.GetAccessorKinds(accessorBlock, out hasGetter, out hasSetter);
            }
        }
        else if (isProperty)
        {
            bool setterIsCustom;
            bool getterIsCustom;
            int setterLine;
            int getterLine;
            // Accessors are scanned from the following lines, starting at lineIndex.
            MemberDeclaration.ScanAccessors(lines, lineIndex, out setterIsCustom, out getterIsCustom, out setterLine, out getterLine);

            if (!setterIsCustom)
            {
                hasSetter = true;
            }

            if (!getterIsCustom)
            {
                hasGetter = true;
            }
        }

        int parameterCount = 0;
        int requiredParameterCount = 0;
        bool hasParamsArray = false;
        List<ParameterInfo> parameters = null;

        if (declaration.Length > 0)
        {
            // Parameters are parsed whenever there is declaration text; a property without
            // brackets ends with 0 parameters and a null list.
            GetMethodParameters(declaration, isIndexer, out parameterCount, out requiredParameterCount, out hasParamsArray, out parameters);
        }

        bool isOverloadGroup = false;
        NameConflict conflict = NameConflict.None;

        // generic methods are remembered so that overloads differing only by type parameters can be detected
        if (typeParameters.Length > 0 && conflict == NameConflict.None && !isConstructor && !isIndexer && !isProperty)
        {
            string currentClass = ConversionContext.CurrentClassFullName;

            if (!genericMethodsByClass.ContainsKey(currentClass))
            {
                genericMethodsByClass.Add(currentClass, new Dictionary<string, List<GenericMethodData>>());
            }

            // Generic declarations with the same name and parameters share one key, and
            // HasGenericOverloads later reports when a key holds more than one.
            string key = GenericMethodData.GetKey(methodName, parameters);

            if (!genericMethodsByClass[currentClass].ContainsKey(key))
            {
                genericMethodsByClass[currentClass].Add(key, new List<GenericMethodData>());
            }

            genericMethodsByClass[currentClass][key].Add(new GenericMethodData(methodName, typeParameters, parameters));
        }

        MethodData method = new MethodData(methodName, className, isIndexer, returnTypeInfo, isPrivate, isProtected, isProperty, isMethod, isConstructor, isStatic, hasGetter, hasSetter, parameterCount, requiredParameterCount, parameters, hasParamsArray, isRenamed, replacementName, isOverloadGroup, conflict);
        // Marking runs before the method is added to methodsByClass, so it is compared only with
        // members registered earlier.
        MarkAmbiguousOverloads(method, methodsByClass);

        // An extension method is static and has "(this " in its declaration, e.g. "public static
        // int Count(this string s, char c)".
        bool isExtensionMethod = isStatic && CodeSearch.FindText(declaration, "(" + StaticKeywords.ThisKeyword + " ", 0, false, true, false) > -1;

        if (isExtensionMethod)
        {
            // the first parameter becomes the declaring type
            List<ParameterInfo> extensionParameters = new List<ParameterInfo>();
            extensionParameters.AddRange(parameters);
            extensionParameters.RemoveAt(0);

            // Its class stays the declaring class (kept in OriginalDeclaringType too): a call
            // "s.M()" is rewritten to "DeclaringClass.M(s)".
            MethodData extensionMethod = new MethodData(methodName, className, isIndexer, returnTypeInfo, isPrivate, isProtected, isProperty, isMethod, false, false, hasGetter, hasSetter, parameterCount - 1, requiredParameterCount - 1, extensionParameters, false, isRenamed, replacementName, isOverloadGroup, conflict);
            extensionMethod.OriginalDeclaringType = extensionMethod.DeclaringType;
            extensionMethod.DeclaringType = parameters[0].TypeName;
            // The receiver's array suffix is kept too, so extensions on arrays can be matched.
            extensionMethod.Details.ArraySuffix = parameters[0].ArraySuffix;
            extensionMethod.IsGenericDeclaringType = parameters[0].GenericArguments.Length > 0;

            // The extension entry is stored only in extensionMethodsByName and not in
            // methodsByClass, though the plain method can still enter methodsByName below.
            DictionaryHelper.AddToList<MethodData>(extensionMethodsByName, extensionMethod, methodName);
        }
        else
        {
            string currentClass = ConversionContext.CurrentClassFullName;

            if (!methodsByClass.ContainsKey(currentClass))
            {
                methodsByClass.Add(currentClass, new List<MethodData>());
            }

            methodsByClass[currentClass].Add(method);
        }

        // Private and protected members are reachable only through their class's list, never by
        // name.
        if (!isPrivate && !method.IsProtected)
        {
            DictionaryHelper.AddToList<MethodData>(methodsByName, method, methodName);
        }
    }

    // fields of the current class
    internal static void ConvertClassFieldReferences(ref string code, bool isInSetter, string className, StringBuilder declarations, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, out bool breakSignal, Dictionary<string, int> positions, ConversionState origin)
    {
        // Converts references to every field of the current class, whatever its access, skipping
        // "value" inside a setter; it stops as soon as breakSignal is raised.
        breakSignal = false;

        if (fieldsByClass.Count == 0)
        {
            return;
        }

        List<FieldData> fields;
        if (fieldsByClass.TryGetValue(ConversionContext.CurrentClassFullName, out fields))
        {
            foreach (FieldData field in fields)
            {
                if (CodeSearch.FindToken(code, field.Name, 0, false, true, false) > -1)
                {
                    if (!isInSetter || !(field.Name == StaticKeywords.ValueKeyword))
                    {
                        ConvertFieldReference(ref code, field, MemberScope.ClassLevel, declarations, lines, lineIndex, ref braceNum, className, inStaticContext, out breakSignal, positions, origin, -1);

                        if (breakSignal)
                        {
                            return;
                        }
                    }
                }
            }
        }
    }

    // fields of the enclosing class used from a nested class
    internal static void ConvertOuterClassFieldReferences(ref string code, bool isInSetter, string className, StringBuilder declarations, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, out bool breakSignal, Dictionary<string, int> positions, ConversionState origin)
    {
        // As the method version: static fields of the enclosing class convert at class level under
        // the enclosing class's name, private and protected instance fields convert with global
        // scope, and public instance fields are skipped.
        breakSignal = false;

        if (fieldsByClass.Count == 0)
        {
            return;
        }

        string currentClass = ConversionContext.CurrentClassFullName;

        if (currentClass.Contains(".") && ConversionContext.CurrentClassPath.Contains("."))
        {
            int lastDot = currentClass.LastIndexOf('.');
            string outerClass = currentClass.Substring(0, lastDot);

            List<FieldData> fields;
            if (fieldsByClass.TryGetValue(outerClass, out fields))
            {
                foreach (FieldData field in fields)
                {
                    if (field.IsStatic)
                    {
                        if (CodeSearch.FindToken(code, field.Name, 0, false, true, false) > -1 && !(isInSetter && field.Name == StaticKeywords.ValueKeyword))
                        {
                            ConvertFieldReference(ref code, field, MemberScope.ClassLevel, declarations, lines, lineIndex, ref braceNum, outerClass, inStaticContext, out breakSignal, positions, origin, -1);

                            if (breakSignal)
                            {
                                return;
                            }
                        }
                    }
                    else if (field.IsPrivate || field.IsProtected)
                    {
                        if (CodeSearch.FindToken(code, field.Name, 0, false, true, false) > -1)
                        {
                            if (!isInSetter || !(field.Name == StaticKeywords.ValueKeyword))
                            {
                                ConvertFieldReference(ref code, field, MemberScope.Global, declarations, lines, lineIndex, ref braceNum, className, inStaticContext, out breakSignal, positions, origin, -1);

                                if (breakSignal)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    internal static void ConvertLocalVariableReferences(ref string code, bool isInSetter, string className, StringBuilder declarations, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, out bool breakSignal, Dictionary<string, int> positions, ConversionState origin)
    {
        // Every local whose name occurs as a token is converted with local scope; the setter's
        // "value" is not singled out here.
        breakSignal = false;

        foreach (FieldData variable in localVariables)
        {
            if (CodeSearch.FindToken(code, variable.Name, 0, false, true, false) > -1)
            {
                ConvertFieldReference(ref code, variable, MemberScope.Local, declarations, lines, lineIndex, ref braceNum, className, inStaticContext, out breakSignal, positions, origin, -1);

                if (breakSignal)
                {
                    return;
                }
            }
        }
    }

    // fields accessed through a qualifier, i.e. obj.Field
    internal static void ConvertQualifiedFieldReferences(ref string code, bool isInSetter, string className, StringBuilder declarations, List<string> lines, int lineIndex, ref int braceNum, bool inStaticContext, out bool breakSignal, Dictionary<string, int> positions, ConversionState origin)
    {
        // Scans each dot in the line and converts the member after it when it is a field listed by
        // name, such as a public field or an enum constant, stopping at the first field that
        // converts.
        breakSignal = false;

        if (fieldsByName.Count == 0)
        {
            return;
        }

        bool noStringLiterals = code.IndexOf('"') == -1;
        int dotPosition = -1;

        while ((dotPosition = CodeSearch.FindToken(code, '.', dotPosition + 1, noStringLiterals)) > -1)
        {
            if (dotPosition == code.Length - 1)
            {
                return;
            }

            int memberStart = dotPosition + 1;
            string memberName = IdentifierHelper.GetLeadingIdentifier(code.Substring(memberStart));

            if (memberName.Length != 0 && !CodeSearch.EndsWithToken(code.Substring(0, dotPosition), StaticKeywords.ThisKeyword, false, true) && !CodeSearch.EndsWithToken(code.Substring(0, dotPosition), StaticKeywords.BaseKeyword, false, true))
            {
                // Inside a setter a member named "value" is skipped, and then dotPosition is not
                // advanced past it either.
                if (!isInSetter || !(memberName == StaticKeywords.ValueKeyword))
                {
                    List<FieldData> fields;
                    if (fieldsByName.TryGetValue(memberName, out fields))
                    {
                        foreach (FieldData field in fields)
                        {
                            // Unlike the method pass, the first field that converts ends the
                            // search for this name; a field with no class name is never used.
                            if (field.ClassName.Length > 0 && ConvertFieldReference(ref code, field, MemberScope.Global, declarations, lines, lineIndex, ref braceNum, className, inStaticContext, out breakSignal, positions, origin, memberStart))
                            {
                                if (!breakSignal)
                                {
                                    break;
                                }

                                return;
                            }
                        }
                    }

                    dotPosition += memberName.Length - 1;
                }
            }
        }
    }

    /// <summary>
    /// Converts each usage of one field or local through its type's ConvertReference and renames it
    /// when needed. For a field holding a delegate it then converts calls of it, both
    /// ".Invoke(...)" and bare "name(...)", into Java invocations. It returns true when any usage,
    /// or any delegate field, was handled.
    /// </summary>
    private static bool ConvertFieldReference(ref string code, FieldData field, MemberScope scope, StringBuilder declarations, List<string> lines, int lineIndex, ref int braceNum, string className, bool inStaticContext, out bool breakSignal, Dictionary<string, int> positions, ConversionState origin, int startPosition = -1)
    {
        breakSignal = false;

        int count = 0;
        int position = startPosition > -1 ? startPosition - 1 : -1;
        string qualifier;
        int qualifierStart;
        int memberEnd;

        while ((position = MemberFinder.FindFieldUsage(code, field.Name, scope, position, field.IsStatic, field.DeclaringType, field.IsGenericDeclaringType, field.GenericTypeArguments, out qualifier, className, out qualifierStart, out memberEnd, inStaticContext, CodeSource.UserCode)) > -1)
        {
            count++;

            int previousQualifierStart = qualifierStart;

            // Field references go through the type's conversion as non-method access with no type
            // arguments, which may rewrite text before or after the name.
            field.Type.ConvertReference(ref code, qualifier, false, ref qualifierStart, ref memberEnd, "", field.IsStatic, lines, ref braceNum, declarations, out breakSignal);

            if (breakSignal)
            {
                return true;
            }

            // position follows any text inserted before the qualifier, so the renaming below still
            // finds the name.
            position += qualifierStart - previousQualifierStart;

            if (field.IsReservedWord || field.HasReplacementName)
            {
                if (position < code.Length && StringHelper.StartsWith(code.Substring(position), field.Name))
                {
                    if (field.IsReservedWord)
                    {
                        CodeSearch.ReplaceRange(ref code, position, field.Name.Length, JavaNames.Escape(field.Name));
                    }
                    else if (field.HasReplacementName)
                    {
                        CodeSearch.ReplaceRange(ref code, position, field.Name.Length, field.ReplacementName);
                    }
                }
            }

            if (startPosition > -1)
            {
                break;
            }
        }

        // invocation of a delegate held by the field
        if (field.DelegateMethod != null)
        {
            string indexedTempName = "";
            string indexedExpression = "";

            try
            {
                string invokedName = field.Name;

                // An element of a delegate array is swapped for a temporary name so the invocation
                // search sees a plain name, e.g. "handlers[i](x)" becomes
                // "handlersIndexedTemp(x)", then "handlersIndexedTemp.invoke(x)", then
                // "handlers[i].invoke(x)".
                if (field.Type.IsArray)
                {
                    // Only the first indexed occurrence of the field in the line is swapped.
                    int indexedPosition = CodeSearch.FindToken(code, field.Name + "[", 0, false, true, false);

                    if (indexedPosition > -1)
                    {
                        int openBracket = code.IndexOf('[', indexedPosition);
                        int closeBracket = BracketHelper.FindClosingBracketOutsideStrings(code, openBracket, BracketType.Square);

                        if (closeBracket > -1)
                        {
                            indexedTempName = field.Name + "IndexedTemp";
                            indexedExpression = code.Substring(indexedPosition, 1 + closeBracket - indexedPosition);
                            invokedName = indexedTempName;
                            CodeSearch.ReplaceRange(ref code, indexedPosition, indexedExpression.Length, indexedTempName);
                        }
                    }
                }

                // The explicit ".Invoke" form is converted first, then bare calls; both run in
                // delegate mode.
                ConvertMethodReference(ref code, field.DelegateMethod, invokedName + ".Invoke", scope, className, false, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, true, origin, -1);

                if (breakSignal)
                {
                    return true;
                }

                ConvertMethodReference(ref code, field.DelegateMethod, invokedName, scope, className, false, inStaticContext, declarations, lines, lineIndex, ref braceNum, positions, out breakSignal, true, origin, -1);

                if (breakSignal)
                {
                    return true;
                }
            }
            finally
            {
                // The finally block restores the indexed expression even when breakSignal returns
                // early, and ReplaceAll restores every occurrence of the temporary name.
                if (indexedTempName.Length > 0)
                {
                    CodeSearch.ReplaceAll(ref code, indexedTempName, indexedExpression, false, false, true);
                }
            }

            if (count == 0)
            {
                count = 1;
            }
        }

        return count > 0;
    }

    internal static bool IsInterface(string name)
    {
        // The check is made against the non-private interfaces collected by AddInterface.
        return MemberDeclaration.IsInterfaceName(name, interfacesByName);
    }

    internal static List<OperatorInfo> GetOperators(string typeName, int typeArgumentCount, out bool isClassOrStruct)
    {
        // Only classes and structs report operators; the list is null when none were recorded, and
        // any other kind or unknown type gives false and null.
        ConvertedTypeInfo typeInfo = TypeRegistry.FindType(typeName, typeArgumentCount);

        if (typeInfo != null)
        {
            if (typeInfo.Kind == TypeKind.ClassType || typeInfo.Kind == TypeKind.StructType)
            {
                isClassOrStruct = true;
                return typeInfo.Operators;
            }
        }

        isClassOrStruct = false;
        return null;
    }

    internal static void AddExternalMethod(ExternalMember member, string className, bool isTypeParameter)
    {
        // Builds a MethodData for an externally described member and adds it to the current class,
        // resolving type references that point at a generic parameter through the current generic
        // arguments.
        string typeName;
        string genericArguments;
        string arraySuffix;

        if (member.IsMethod)
        {
            if (member.TypeReference.GenericParameterIndex > -1)
            {
                // A resolved generic argument is split into name, generic and array parts and is
                // no longer a type parameter; when unresolved, the declared type name is kept
                // without generic or array parts.
                string resolvedType = ConversionContext.GetGenericArgument(member.TypeReference.GenericParameterIndex);

                if (resolvedType.Length > 0)
                {
                    ExpressionHelpers.SplitType(resolvedType, out typeName, out genericArguments, out arraySuffix);
                    isTypeParameter = false;
                }
                else
                {
                    typeName = member.ReturnType.TypeName;
                    genericArguments = "";
                    arraySuffix = "";
                }
            }
            else
            {
                typeName = member.ReturnType.TypeName;
                genericArguments = member.ReturnType.GenericArguments;
                arraySuffix = member.ReturnType.ArraySuffix;
            }
        }
        else
        {
            // A member that is not a method gets no return type.
            typeName = "";
            genericArguments = "";
            arraySuffix = "";
        }

        ReturnTypeInfo returnType;
        if (member.IsMethod)
        {
            int typeIndex;
            int genericIndex;
            ConversionContext.ResolveTypeIndices(typeName, genericArguments, out typeIndex, out genericIndex);
            MethodVariable types = new MethodVariable(typeIndex, genericIndex);
            returnType = new ReturnTypeInfo(typeName, genericArguments, arraySuffix, member.ReturnType.IsDelegate, types, isTypeParameter, SpecialType.None);
        }
        else
        {
            returnType = null;
        }

        List<ParameterInfo> parameters;
        if (member.Parameters == null)
        {
            parameters = null;
        }
        else
        {
            parameters = new List<ParameterInfo>();

            foreach (ParameterInfo source in member.Parameters)
            {
                // Each parameter is taken via Copy before its type may be reset to the resolved
                // generic argument.
                ParameterInfo parameter = source.Copy;

                if (parameter.TypeReference.GenericParameterIndex > -1)
                {
                    string resolvedType = ConversionContext.GetGenericArgument(parameter.TypeReference.GenericParameterIndex);

                    if (resolvedType.Length > 0)
                    {
                        string parameterTypeName;
                        string parameterGenericArguments;
                        string parameterArraySuffix;
                        ExpressionHelpers.SplitType(resolvedType, out parameterTypeName, out parameterGenericArguments, out parameterArraySuffix);
                        parameter.SetType(TypeParser.NormalizeTypeName(parameterTypeName), parameterGenericArguments, parameterArraySuffix);
                    }
                }

                parameters.Add(parameter);
            }
        }

        // The required count equals the full count, so external methods never accept fewer
        // arguments; they are registered as not private and without a params array.
        MethodData method = new MethodData(member.Name, className, false, returnType, false, member.IsProtected, false, member.IsMethod, false, member.IsStatic, false, false, member.ParameterCount, member.ParameterCount, parameters, false, false, "", false, NameConflict.None);

        string currentClass = ConversionContext.CurrentClassFullName;

        if (!methodsByClass.ContainsKey(currentClass))
        {
            methodsByClass.Add(currentClass, new List<MethodData>());
        }

        methodsByClass[currentClass].Add(method);

        // Protected members and members declared by Form or Control are not listed by name.
        if (!method.IsProtected && !ExternalLibraries.IsFormOrControl(member.DeclaringType))
        {
            DictionaryHelper.AddToList<MethodData>(methodsByName, method, member.Name);
        }

        List<ClassMemberInfo> classMembers;
        // Static members of types other than Form or Control are also appended to the class's
        // ClassMembers list, when one exists for className.
        if (member.IsStatic && !ExternalLibraries.IsFormOrControl(member.DeclaringType) && ClassMembers.TryGetMembers(className, out classMembers))
        {
            classMembers.Add(new ClassMemberInfo(member.Name, false, false, member.IsMethod, (member.ParameterCount > 0), member.ParameterCount, member.OverloadIndex, false, member.IsMethod ? member.ReturnType.IsArray : false));
        }
    }

    internal static void AddExternalProperty(ExternalMember member, string className, bool isTypeParameter)
    {
        string typeName;
        string genericArguments;
        string arraySuffix;

        // The property's type is resolved from a generic argument the same way as
        // AddExternalMethod resolves a return type.
        if (member.TypeReference.GenericParameterIndex > -1)
        {
            string resolvedType = ConversionContext.GetGenericArgument(member.TypeReference.GenericParameterIndex);

            if (resolvedType.Length > 0)
            {
                ExpressionHelpers.SplitType(resolvedType, out typeName, out genericArguments, out arraySuffix);
                isTypeParameter = false;
            }
            else
            {
                typeName = member.ReturnType.TypeName;
                genericArguments = "";
                arraySuffix = "";
            }
        }
        else
        {
            typeName = member.ReturnType.TypeName;
            genericArguments = member.ReturnType.GenericArguments;
            arraySuffix = member.ReturnType.ArraySuffix;
        }

        int typeIndex;
        int genericIndex;
        ConversionContext.ResolveTypeIndices(typeName, genericArguments, out typeIndex, out genericIndex);
        MethodVariable types = new MethodVariable(typeIndex, genericIndex);
        ReturnTypeInfo returnType = new ReturnTypeInfo(typeName, genericArguments, arraySuffix, member.ReturnType.IsDelegate, types, isTypeParameter, SpecialType.None);

        // External properties get a getter unless write-only and are never given a setter, so the
        // setter branches in ConvertMethodReference do not apply to them.
        MethodData property = new MethodData(member.Name, className, false, returnType, false, member.IsProtected, true, false, false, member.IsStatic, !member.IsWriteOnly, false, 0, 0, null, false, false, "", false, NameConflict.None);

        string currentClass = ConversionContext.CurrentClassFullName;

        if (!methodsByClass.ContainsKey(currentClass))
        {
            methodsByClass.Add(currentClass, new List<MethodData>());
        }

        methodsByClass[currentClass].Add(property);

        if (!property.IsProtected && !ExternalLibraries.IsFormOrControl(member.DeclaringType))
        {
            DictionaryHelper.AddToList<MethodData>(methodsByName, property, property.Name);
        }

        List<ClassMemberInfo> classMembers;
        if (member.IsStatic && !ExternalLibraries.IsFormOrControl(member.DeclaringType) && ClassMembers.TryGetMembers(className, out classMembers))
        {
            // A static property is listed as a property in the class's member list, with the array
            // flag from its type.
            classMembers.Add(new ClassMemberInfo(member.Name, false, true, false, false, 0, 0, false, member.ReturnType.IsArray));
        }
    }

    internal static void AddExternalField(ExternalMember member, string className, bool isTypeParameter)
    {
        string typeName;
        string genericArguments;
        string arraySuffix;

        // The field's type is resolved from a generic argument in the same way as an external
        // method's return type.
        if (member.TypeReference.GenericParameterIndex > -1)
        {
            string resolvedType = ConversionContext.GetGenericArgument(member.TypeReference.GenericParameterIndex);

            if (resolvedType.Length > 0)
            {
                ExpressionHelpers.SplitType(resolvedType, out typeName, out genericArguments, out arraySuffix);
                isTypeParameter = false;
            }
            else
            {
                typeName = member.ReturnType.TypeName;
                genericArguments = "";
                arraySuffix = "";
            }
        }
        else
        {
            typeName = member.ReturnType.TypeName;
            genericArguments = member.ReturnType.GenericArguments;
            arraySuffix = member.ReturnType.ArraySuffix;
        }

        // External fields go through AddField as public or protected class members at scope depth
        // 0, so they are listed by name only when public.
        AddField(member.Name, className, true, member.IsProtected ? "protected" : "public", genericArguments, member.IsStatic, arraySuffix, false, member.IsProtected, typeName, false, 0, isTypeParameter, SpecialType.None);

        List<ClassMemberInfo> classMembers;
        if (member.IsStatic && ClassMembers.TryGetMembers(className, out classMembers))
        {
            // Unlike methods and properties, static fields enter the member list whatever their
            // declaring type.
            classMembers.Add(new ClassMemberInfo(member.Name, true, false, false, false, 0, 0, false, member.ReturnType.IsArray));
        }
    }

    internal static void AddExternalEvent(ExternalEvent externalEvent, string className)
    {
    }

    internal static List<FieldData> CurrentClassFields
    {
        get
        {
            // Returns the stored list itself, not a copy, or null when the current class has no
            // fields.
            if (fieldsByClass.Count > 0)
            {
                string currentClass = ConversionContext.CurrentClassFullName;

                if (fieldsByClass.ContainsKey(currentClass))
                {
                    return fieldsByClass[currentClass];
                }
            }

            return null;
        }
    }

    internal static bool IsPropertyOf(string name, string className)
    {
        // Looks for a property with this name among members listed by name, then among all members
        // of the current class, which also covers private and protected properties.
        if (IdentifierHelper.IsIdentifier(name))
        {
            // Type arguments are removed on both sides, so "List<int>" matches a property of class
            // "List".
            string typeName = ExpressionHelpers.RemoveTypeArguments(className);

            List<MethodData> methods;
            if (methodsByName.TryGetValue(name, out methods))
            {
                foreach (MethodData method in methods)
                {
                    if (method.IsProperty && typeName == ExpressionHelpers.RemoveTypeArguments(method.ClassName))
                    {
                        return true;
                    }
                }
            }

            if (methodsByClass.Count > 0)
            {
                string currentClass = ConversionContext.CurrentClassFullName;

                if (methodsByClass.ContainsKey(currentClass))
                {
                    List<MethodData> classMethods = methodsByClass[currentClass];

                    for (int i = 0; i < classMethods.Count; i++)
                    {
                        if (classMethods[i].IsProperty && typeName == ExpressionHelpers.RemoveTypeArguments(classMethods[i].ClassName) && classMethods[i].Name == name)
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
    /// The lookups below pass these tables to TypeRegistry or DelegateRegistry, which run the
    /// actual search.
    /// </summary>
    internal static bool IsClassMethod(string name)
    {
        return TypeRegistry.IsClassMethod(name, methodsByClass);
    }

    internal static bool IsMethodName(string name)
    {
        return TypeRegistry.IsMethodName(name, methodsByClass, methodsByName);
    }

    internal static bool IsClassMember(string name)
    {
        return TypeRegistry.IsClassMember(name, methodsByClass);
    }

    internal static bool IsMethodName(string name, out bool hasSetter)
    {
        return TypeRegistry.IsMethodName(name, methodsByClass, methodsByName, out hasSetter);
    }

    internal static bool IsMethodName(string name, out bool hasSetter, out string className)
    {
        return TypeRegistry.IsMethodName(name, methodsByClass, methodsByName, out hasSetter, out className);
    }

    private static bool IsKnownMethod(string name)
    {
        return TypeRegistry.IsKnownMethod(name, methodsByClass, methodsByName);
    }

    internal static bool IsStaticMethod(string name)
    {
        return TypeRegistry.IsStaticMethod(name, methodsByClass, methodsByName);
    }

    internal static bool IsInstanceMethod(string name)
    {
        return TypeRegistry.IsInstanceMethod(name, methodsByClass, methodsByName);
    }

    internal static string GetMethodReturnType(string name)
    {
        return TypeRegistry.GetMethodReturnType(name, methodsByClass, methodsByName);
    }

    internal static string GetMethodDeclaringType(string name)
    {
        return TypeRegistry.GetMethodDeclaringType(name, methodsByClass, methodsByName);
    }

    internal static bool IsKnownName(string name)
    {
        return TypeRegistry.IsKnownName(name, methodsByClass, methodsByName, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool TryGetVariableType(string name, out string typeName, out string genericArguments, out string arraySuffix)
    {
        return TypeRegistry.TryGetVariableType(name, out typeName, out genericArguments, out arraySuffix, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool TryGetMethodReturnType(string name, out string typeName, out string genericArguments, out string arraySuffix)
    {
        return TypeRegistry.TryGetMethodReturnType(name, out typeName, out genericArguments, out arraySuffix, methodsByClass, methodsByName);
    }

    internal static bool TryGetVariableJavaType(string name, out string typeName, out string genericArguments, out string arraySuffix)
    {
        return TypeRegistry.TryGetVariableJavaType(name, out typeName, out genericArguments, out arraySuffix, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool TryGetMethodJavaType(string name, out string typeName, out string genericArguments, out string arraySuffix)
    {
        return TypeRegistry.TryGetMethodJavaType(name, out typeName, out genericArguments, out arraySuffix, methodsByClass, methodsByName);
    }

    internal static FieldData FindVariable(string name)
    {
        return TypeRegistry.FindVariable(name, localVariables, fieldsByClass, fieldsByName);
    }

    internal static MethodData FindMethod(string name)
    {
        // Unlike the other lookups, FindMethod also has a fallback for names already in getter
        // form.
        MethodData method = TypeRegistry.FindMethod(name, methodsByClass, methodsByName);
        // As the z_a build's look-up (SharedProjectHelper.ResolveSymbol) does, a property already
        // in getter form ("getTone", "this.getTone") is found under its own name.
        int nameStart = name.Split('(')[0].LastIndexOf('.') + 1;
        if (method == null && StringHelper.StartsWith(name.Substring(nameStart), StaticKeywords.GetterPrefix))
        {
            method = TypeRegistry.FindMethod(name.Remove(nameStart, StaticKeywords.GetterPrefix.Length), methodsByClass, methodsByName);
            // The getter prefix is removed from the original name and the result is accepted only
            // when it is a property.
            return method != null && method.IsProperty ? method : null;
        }
        return method;
    }

    internal static string GetMemberType(string name, int genericIndex)
    {
        return TypeRegistry.GetMemberType(name, localVariables, fieldsByClass, fieldsByName, methodsByClass, methodsByName, genericIndex);
    }

    internal static string GetMemberJavaType(string name, int genericIndex)
    {
        return TypeRegistry.GetMemberJavaType(name, localVariables, fieldsByClass, fieldsByName, methodsByClass, methodsByName, genericIndex);
    }

    internal static bool IsVariableOrDelegate(string name)
    {
        return TypeRegistry.IsVariableOrDelegate(name, localVariables, fieldsByClass, fieldsByName, DelegateRegistry.LocalDelegates, DelegateRegistry.ClassDelegates);
    }

    internal static bool IsLocalDelegateVariable(string name)
    {
        return DelegateRegistry.IsLocalDelegateVariable(name, localVariables);
    }

    internal static void CopyLocalDelegates(string name, List<FieldData> target)
    {
        DelegateRegistry.CopyLocalDelegates(name, localVariables, target);
    }

    internal static bool IsLocalVariable(string name)
    {
        return TypeRegistry.IsLocalVariable(name, localVariables);
    }

    internal static bool IsLocalDelegate(string name)
    {
        // A linear search of the locals that only accepts simple identifiers.
        if (localVariables.Count > 0 && IdentifierHelper.IsIdentifier(name))
        {
            for (int i = 0; i < localVariables.Count; i++)
            {
                if (localVariables[i].Name == name && localVariables[i].HoldsDelegate)
                {
                    return true;
                }
            }
        }

        return false;
    }

    internal static bool IsNonPublicClassField(string name)
    {
        // True only for a private or protected field of the current class with exactly this name.
        if (fieldsByClass.Count > 0 && IdentifierHelper.IsIdentifier(name))
        {
            string currentClass = ConversionContext.CurrentClassFullName;

            if (fieldsByClass.ContainsKey(currentClass))
            {
                List<FieldData> fields = fieldsByClass[currentClass];

                for (int i = 0; i < fields.Count; i++)
                {
                    if (fields[i].IsPrivate || fields[i].IsProtected)
                    {
                        if (fields[i].Name == name)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    internal static string GetVariableTypeName(string name)
    {
        return TypeRegistry.GetVariableTypeName(name, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool IsKnownVariable(string name)
    {
        return TypeRegistry.IsKnownVariable(name, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool IsVariableName(string name)
    {
        return TypeRegistry.IsVariableName(name, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool IsClassField(string name)
    {
        return TypeRegistry.IsClassField(name, fieldsByClass);
    }

    internal static bool IsClassField(string name, out bool isStatic)
    {
        return TypeRegistry.IsClassField(name, out isStatic, fieldsByClass);
    }

    internal static bool IsKnownIdentifier(string name)
    {
        return TypeRegistry.IsKnownIdentifier(name, methodsByClass, methodsByName, localVariables, fieldsByClass, fieldsByName, DelegateRegistry.LocalDelegates, DelegateRegistry.ClassDelegates);
    }

    internal static List<MethodData> GetInterfaceMethods(string name, int typeArgumentCount)
    {
        ConvertedTypeInfo typeInfo;

        // The interface is found by name and type-argument count, and its members are read from
        // methodsByClass under the registered type name.
        if (TypeRegistry.TryFindType(name, typeArgumentCount, out typeInfo) && typeInfo.Kind == TypeKind.InterfaceType && methodsByClass.ContainsKey(typeInfo.Name))
        {
            return methodsByClass[typeInfo.Name];
        }

        return null;
    }

    internal static bool TryGetFieldConflict(string name, out NameConflict conflict)
    {
        return TypeRegistry.TryGetFieldConflict(name, fieldsByClass, out conflict);
    }

    internal static bool TryGetMethodConflict(string methodName, out NameConflict conflict)
    {
        return TypeRegistry.TryGetMethodConflict(methodName, methodsByClass, out conflict);
    }

    internal static void SetConflict(string name, NameConflict conflict)
    {
    }

    internal static bool HasGenericOverloads(string methodName, List<ParameterInfo> parameters, out List<GenericMethodData> overloads)
    {
        // overloads is set whenever the key exists, even with a single entry; the result is true
        // only when two or more generic declarations share the key.
        string currentClass = ConversionContext.CurrentClassFullName;

        if (genericMethodsByClass.ContainsKey(currentClass))
        {
            string key = GenericMethodData.GetKey(methodName, parameters);

            if (genericMethodsByClass[currentClass].ContainsKey(key))
            {
                overloads = genericMethodsByClass[currentClass][key];
                return genericMethodsByClass[currentClass][key].Count > 1;
            }
        }

        overloads = null;
        return false;
    }
}
