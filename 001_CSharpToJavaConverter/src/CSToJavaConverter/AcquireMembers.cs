/*
 * Gathers the types, delegates, fields, methods and properties declared in C# source lines into
 * static lookup tables, then uses those tables to rewrite member references in lines being
 * converted to Java. Acquire walks a file's lines once per ParserLevel. The Types pass records
 * type entries, delegates, indexers, events and base or interface members, the Members pass
 * records methods, properties, operators and imports, and the BaseClassMembers pass copies
 * inherited members. Registration goes through AddField, AddMethod and the *FromDeclaration
 * methods, which file each entry under the current Scope.RelativeName and, unless it is private or
 * hidden, in a name index. The Convert*MethodCalls and Convert*Fields entry points choose which
 * table to consult and pass each candidate to ConvertMethodCalls or ConvertFieldReferences. The
 * many query methods answer lookups for the rest of the converter from the same shared tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CsToJavaConverter
{
    /// <summary>
    /// Every table is static, so all callers share one set of acquired members until Clear or
    /// ClearGlobalFields resets it. The Scope class must point at the right class for the
    /// scope-keyed lookups to find anything.
    /// </summary>
    internal static class AcquireMembers
    {
        //<---------------->
        //remove
        //<---------------->
        static void RemoveGlobalField(string name)
        {
            // Stops at the first matching name. AddField calls this before appending, so a name
            // added through AddField appears at most once in the global list.
            for (int i = 0; i < _globalFields.Count; i++)
            {
                if (_globalFields[i].Name == name)
                {
                    _globalFields.RemoveAt(i);
                    break;
                }
            }
        }

        internal static void RemoveLocalMembersAtBlockLevel(int blockLevel)
        {
            // Gives the global field list to CodeBlocks, which removes the entries belonging to
            // the given block level. After that, those names are no longer seen by IsGlobalField,
            // FindField or ConvertGlobalFields.
            CodeBlocks.RemoveLocalMembersAtBlockLevel(blockLevel, _globalFields);
        }

        /// <summary>
        /// Classifies an expression text by trying cheap checks in order: a known or framework
        /// type, then a plain identifier (field or declared variable), then a trailing indexer or
        /// call. At most one of the flags ends up true. isConstant is only set by the
        /// declared-variable lookups.
        /// </summary>
        internal static void DetermineClassBaseInfo(string scopeText, string className,
            out bool isKnownType, out bool isDefined, out bool isConstant, out bool isMethodCall,
            out bool isConstructedVariable, out bool isIndexer)
        {
            // Every out flag is cleared first, so each early return below leaves the flags it did
            // not set as false.
            isKnownType = false;
            isDefined = false;
            isConstant = false;
            isMethodCall = false;
            isConstructedVariable = false;
            isIndexer = false;
            // A declared or framework type wins over every other interpretation, and nothing else
            // is checked once it matches.
            isKnownType = Syntax.IsKnownType(className, new TypeNameCheck(Declarations.IsDeclaredType)) || Syntax.IsFrameworkType(className);
            if (isKnownType)
            {
                return;
            }
            // For a dotted identifier such as "a.b", the short name is the part the field and
            // variable lookups use, while the full text goes to the declared-variable check.
            if (Syntax.IsIdentifier(className))
            {
                string varName = StringMethods.GetShortName(className);
                // A field that is not a constructed variable falls out of this branch with every
                // flag false. Only names that are not fields reach the declared-variable lookup.
                if (IsField(className))
                {
                    if (IsVariableWithConstructor(varName))
                    {
                        isConstructedVariable = true;
                        return;
                    }
                }
                else
                {
                    isDefined = Declarations.IsDeclaredVariable(varName, className, out isConstant);
                    return;
                }
            }
            else
            {
                // Anything ending in ']' is reported as an indexer access without checking what is
                // being indexed.
                if (className.EndsWith("]", System.StringComparison.Ordinal))
                {
                    isIndexer = true;
                    return;
                }
                else if (className.EndsWith(")", System.StringComparison.Ordinal))
                {
                    //this code handles type names with method calls for creating them surrounded with parentheses; 
                    //example: "(Class)MyClass.Setup(10)"
                    int fromIndex = className.Length - 1;
                    // The search starts at the final ')' and walks back to its matching '('. For
                    // "Convert.ToInt32(x)" this finds the '(' after ToInt32, so cte becomes
                    // "Convert.ToInt32".
                    int foundAtIndex = StringMethods.FindOpeningBracket(className, fromIndex, GroupingCharacter.Round);
                    if (foundAtIndex > -1)
                    {
                        // cte is everything before the final argument list. This is the expression
                        // whose kind decides whether the whole text is a call.
                        string cte = className.Substring(0, foundAtIndex);
                        //check for "Convert.To..." prior to checking for IsMethod
                        //since Convert.To... is a defined method.
                        if (cte.IndexOf("Convert.To") > -1)
                        {
                            // Any text containing "Convert.To" counts as a method call, wherever
                            // it appears in cte.
                            isMethodCall = true;
                            return;
                        }
                        else if (IsMethodCall(cte))
                        {
                            // IsMethodCall is true only when the member lookup finds an entry
                            // whose IsMethod flag is set. Properties and delegates fall to the
                            // variable check below.
                            isMethodCall = true;
                            return;
                        }
                        else
                        {
                            //it may still be a call to a method or delegate but we need to drill down further to the end
                            string varCte = StringMethods.GetShortName(cte);
                            // Checks whether the callee is a declared variable, such as a delegate
                            // held in a variable, using the short name and the full text.
                            isDefined = Declarations.IsDeclaredVariable(varCte, cte, out isConstant);
                            // If that fails and the short name starts with Keywords.GetPrefix, the
                            // prefix is removed from the short name and from the full text, and
                            // the lookup is repeated. This lets an accessor-style name still match
                            // the underlying variable.
                            if (!isDefined && varCte.StartsWith(Keywords.GetPrefix, System.StringComparison.Ordinal))
                            {
                                string varCte2 = varCte.Substring(Keywords.GetPrefix.Length);
                                isDefined = Declarations.IsDeclaredVariable(varCte2, cte.Replace(varCte, varCte2), out isConstant);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts calls to methods declared in the class named by the current Scope.RelativeName.
        /// Each registered method is tried in turn on the same line. If any conversion added
        /// statements before the line and the line is a return statement, ParameterConverter closes
        /// the scope those statements opened.
        /// </summary>
        internal static void ConvertClassMethodCalls(ref string line, StringBuilder output, string baseClassName, 
            string className, bool skipValueKeyword, List<string> fileLines, ref int lineIndex, bool isStatement, 
            Dictionary<string, int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments, 
            out bool converted, string indent, ref bool scopeClosed, string outerClassName, string currentMethodName, out bool abort)
        {
            abort = false;
            converted = false;
            // Nothing is done when no scoped methods have been acquired, or when the current
            // relative scope has none.
            if (_scopedMethods.Count > 0)
            {
                string clLevel = Scope.RelativeName;
                if (_scopedMethods.ContainsKey(clLevel))
                {
                    // fBoo is passed to ConvertMethodCalls as addedStatements and becomes true
                    // once any argument conversion has written extra statements for this line.
                    bool fBoo = false;
                    ScopeLevel flLevel = ScopeLevel.ClassLevel;
                    MethodScope mScope = MethodScope.ClassMethods;
                    List<MethodEntry> scopedMethods = _scopedMethods[clLevel];
                    for (int x = 0; x < scopedMethods.Count; x++)
                    {
                        // The Java name is computed per method from the line and the class names,
                        // and it is the name ConvertMethodCalls searches for.
                        string jMethName = MemberNames.GetJavaMethodName(line, scopedMethods[x], className, baseClassName);
                        ConvertMethodCalls(ref line, scopedMethods[x], jMethName, mScope, flLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                            output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                        // An abort from a reference conversion stops all further work on the line,
                        // including the scope closing below.
                        if (abort)
                        {
                            return;
                        }
                    }
                    // Only a line that begins with "return " after leading whitespace gets the
                    // closing step. Added statements before other lines need no extra scope
                    // handling here.
                    if (fBoo && line.TrimStart(new char[0]).StartsWith(Keywords.ReturnKeyword + " "))
                    {
                        ParameterConverter.CloseScope(ref line, fileLines, ref lineIndex, indent);
                    }
                }
            }
        }
        /// <summary>
        /// Like ConvertClassMethodCalls, but it looks up the methods of the enclosing class by
        /// dropping the last segment of the relative scope name, and it searches at global level
        /// with the outer-instance method scope.
        /// </summary>
        internal static void ConvertOuterClassInstanceMethodCalls(ref string line, StringBuilder output, string baseClassName,
            string className, bool skipValueKeyword, List<string> fileLines, ref int lineIndex, bool isStatement, 
            Dictionary<string, int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments, 
            out bool converted, string indent, ref bool scopeClosed, string outerClassName, string currentMethodName, out bool abort)
        {
            abort = false;
            converted = false;
            if (_scopedMethods.Count > 0)
            {
                string clLevel = Scope.RelativeName;
                // Both the relative and the full scope names must contain a dot. A top-level class
                // has no enclosing class to look in.
                if (clLevel.IndexOf('.') > -1 && Scope.FullName.IndexOf('.') > -1)
                {
                    // For a relative name "Outer.Inner", cutting at the last dot gives "Outer",
                    // which is the key whose methods are tried.
                    int lDot = clLevel.LastIndexOf('.');
                    clLevel = clLevel.Substring(0, lDot);
                    if (_scopedMethods.ContainsKey(clLevel))
                    {
                        bool fBoo = false;
                        ScopeLevel flLevel = ScopeLevel.Global;
                        MethodScope mScope = MethodScope.OuterClassInstanceMethods;
                        List<MethodEntry> scopedMethods = _scopedMethods[clLevel];
                        for (int x = 0; x < scopedMethods.Count; x++)
                        {
                            string jMethName = MemberNames.GetJavaMethodName(line, scopedMethods[x], className, baseClassName);
                            ConvertMethodCalls(ref line, scopedMethods[x], jMethName, mScope, flLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                                output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                            if (abort)
                            {
                                return;
                            }
                        }
                        if (fBoo && line.TrimStart(new char[0]).StartsWith(Keywords.ReturnKeyword + " "))
                        {
                            ParameterConverter.CloseScope(ref line, fileLines, ref lineIndex, indent);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts calls to static methods of the enclosing class. It uses the same parent-key
        /// trimming as the outer-instance variant, but it skips non-static entries and searches at
        /// class level.
        /// </summary>
        internal static void ConvertOuterClassStaticMethodCalls(ref string line, StringBuilder output, string baseClassName,
            string className, bool skipValueKeyword, List<string> fileLines, ref int lineIndex, bool isStatement, 
            Dictionary<string, int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments, 
            out bool converted, string indent, ref bool scopeClosed, string outerClassName, string currentMethodName, out bool abort)
        {
            abort = false;
            converted = false;
            // The dotted-name checks are done before any trimming, so the Substring below always
            // has a dot to cut at.
            if (_scopedMethods.Count > 0 && Scope.FullName.IndexOf('.') > -1 && Scope.RelativeName.IndexOf('.') > -1)
            {
                string clLevel = Scope.RelativeName;
                int lDot = clLevel.LastIndexOf('.');
                string innerClass = clLevel.Substring(0, lDot);
                if (_scopedMethods.ContainsKey(innerClass))
                {
                    bool fBoo = false; 
                    ScopeLevel flLevel = ScopeLevel.ClassLevel; 
                    MethodScope mScope = MethodScope.OuterClassStaticMethods;
                    // className is replaced by the enclosing class key, so the owner comparison in
                    // ConvertMethodCalls matches methods of the outer class.
                    className = innerClass;
                    List<MethodEntry> scopedMethods = _scopedMethods[innerClass];
                    for (int x = 0; x < scopedMethods.Count; x++)
                    {
                        // Instance methods of the outer class are handled by
                        // ConvertOuterClassInstanceMethodCalls, so only static entries are
                        // converted here.
                        if (scopedMethods[x].IsStatic)
                        {
                            string jMethName = MemberNames.GetJavaMethodName(line, scopedMethods[x], className, baseClassName);
                            ConvertMethodCalls(ref line, scopedMethods[x], jMethName, mScope, flLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                                output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                            if (abort)
                            {
                                return;
                            }
                        }
                    }
                    if (fBoo && line.TrimStart(new char[0]).StartsWith(Keywords.ReturnKeyword + " "))
                    {
                        ParameterConverter.CloseScope(ref line, fileLines, ref lineIndex, indent);
                    }
                }
            }
        }
        /// <summary>
        /// Converts calls that reach methods through the public name index. Constructor chaining
        /// through this( and base( is handled first, then constructor calls after each new, and
        /// then member calls after each unquoted dot. The return-scope closing is applied after
        /// each group of conversions.
        /// </summary>
        internal static void ConvertGlobalMethodCalls(ref string line, StringBuilder output, string baseClassName,
            string className, bool skipValueKeyword, List<string> fileLines, ref int lineIndex, bool isStatement, 
            Dictionary<string, int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments, 
            out bool converted, string indent, ref bool scopeClosed, string outerClassName, string currentMethodName, out bool abort)
        {
            abort = false;
            converted = false;
            // When no public methods are indexed there is nothing to match, and the method returns
            // before any scanning.
            if (_publicMethods.Count == 0)
            {
                return;
            }
            bool fBoo = false; 
            ScopeLevel flLevel = ScopeLevel.Global; 
            MethodScope mScope = MethodScope.GlobalMethods;
            // Handles this(...) constructor chaining. It only applies when "this(" appears as a
            // keyword and the class name itself does not appear unquoted, so an explicit
            // ClassName( call is left for the other passes.
            if (className.Length > 0 && StringMethods.IndexOfKeyword(line, Keywords.ThisKeyword + "(", 0, false, true) > -1
                && StringMethods.IndexOfUnquoted(line, className, 0, false, true) == -1)
            {
                // Candidates are the index entries filed under the class name. Only those owned by
                // that class are converted, with the this keyword as the searched name.
                List<MethodEntry> scopedMethods = _publicMethods.Find(className);
                if (scopedMethods != null)
                {
                    foreach (MethodEntry method in scopedMethods)
                    {
                        if (method.OwnerClass == className)
                        {
                            ConvertMethodCalls(ref line, method, Keywords.ThisKeyword, mScope, ScopeLevel.ClassLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                                output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                            if (abort)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            // The same handling for base(...) chaining, using the base class name and the base
            // keyword.
            if (baseClassName.Length > 0 && StringMethods.IndexOfKeyword(line, Keywords.BaseKeyword + "(", 0, false, true) > -1
                && StringMethods.IndexOfUnquoted(line, baseClassName, 0, false, true) == -1)
            {
                List<MethodEntry> scopedMethods = _publicMethods.Find(baseClassName);
                if (scopedMethods != null)
                {
                    foreach (MethodEntry method in scopedMethods)
                    {
                        if (method.OwnerClass == baseClassName)
                        {
                            ConvertMethodCalls(ref line, method, Keywords.BaseKeyword, mScope, ScopeLevel.ClassLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                                output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                            if (abort)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            int fromIndex = -1;
            // Every occurrence of the new keyword is visited in turn. The next search starts one
            // character after the previous match, so the loop always moves forward.
            while ((fromIndex = StringMethods.IndexOfKeyword(line, Keywords.NewKeyword, fromIndex + 1, false, true)) > -1)
            {
                int fInd = fromIndex + Keywords.NewKeyword.Length;
                // Reads the possibly dotted type name after new. For "new Ns.Widget(1)" the last
                // segment "Widget" is the index key used to find its constructors.
                string shortName = StringMethods.ReadQualifiedName(line.Substring(fInd));
                if (shortName.Length > 0)
                {
                    int foundAt = shortName.LastIndexOf('.');
                    string varName;
                    if (foundAt > -1)
                    {
                        varName = shortName.Substring(foundAt + 1);
                    }
                    else
                    {
                        varName = shortName;
                    }
                    List<MethodEntry> scopedMethods = _publicMethods.Find(varName);
                    if (scopedMethods != null)
                    {
                        // fBoo is reset for each type name, so the return-scope closing below
                        // reacts only to statements added by these constructor conversions.
                        fBoo = false;
                        foreach (MethodEntry method in scopedMethods)
                        {
                            // Only constructor entries are converted after new. Ordinary methods
                            // with the same name wait for the dot scan below.
                            if (method.IsConstructor)
                            {
                                ConvertMethodCalls(ref line, method, method.Name, mScope, ScopeLevel.ClassLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                                    output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                                if (abort) 
                                { 
                                    return; 
                                }
                            }
                        }
                        if (fBoo && line.TrimStart(new char[0]).StartsWith(Keywords.ReturnKeyword + " "))
                        {
                            ParameterConverter.CloseScope(ref line, fileLines, ref lineIndex, indent);
                        }
                    }
                }
            }
            // ranVarDict records member names already tried, so a name that follows several dots
            // on the line is converted only once.
            Dictionary<string,string> ranVarDict = new Dictionary<string,string>();
            int fromIndex1 = -1;
            // Scans every unquoted dot. For "x.Run()" the dot at index 1 is found, ReadIdentifier
            // reads "Run", and its index entries are tried.
            while ((fromIndex1 = StringMethods.IndexOfUnquoted(line, '.', fromIndex1 + 1, true)) > -1)
            {
                // A dot at the very end of the line has no member after it and ends the whole
                // method, skipping any dots not yet visited.
                if (fromIndex1 == line.Length-1)
                {
                    return;
                }
                int fInd = fromIndex1 + 1;
                string csVarName = StringMethods.ReadIdentifier(line.Substring(fInd));
                // An empty identifier, such as a dot followed by '(' or a digit, or a name already
                // tried, is skipped without advancing past it.
                if (csVarName.Length == 0 || ranVarDict.ContainsKey(csVarName))
                {
                    continue;
                }
                ranVarDict.Add(csVarName, null);
                List<MethodEntry> scopedMethods = _publicMethods.Find(csVarName);
                if (scopedMethods != null)
                {
                    fBoo = false;
                    foreach (MethodEntry method in scopedMethods)
                    {
                        // Constructors were already handled in the new scan, so only
                        // non-constructor entries are converted after a dot.
                        if (!method.IsConstructor)
                        {
                            ConvertMethodCalls(ref line, method, method.Name, mScope, flLevel, className, baseClassName, outerClassName, skipValueKeyword, isStatement, 
                                output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref fBoo, ref scopeClosed, out abort, false);
                            if (abort)
                            {
                                return;
                            }
                        }
                    }
                    if (fBoo && line.TrimStart(new char[0]).StartsWith(Keywords.ReturnKeyword + " "))
                    {
                        ParameterConverter.CloseScope(ref line, fileLines, ref lineIndex, indent);
                    }
                }
                // Moves the cursor to the last character of the identifier, so the next search
                // begins just after it. For "Run" found after the dot at 1, the cursor goes from 1
                // to 3 and searching resumes at 4.
                fromIndex1 += csVarName.Length-1;
            }
        }

        /// <summary>
        /// Rewrites every call or reference to one method entry in the line. It checks ownership
        /// first, then converts each call's arguments, then rewrites delegate and lambda
        /// invocations, then converts references through the return type, and finally adds
        /// ".invoke" after delegate fields when asked. The addedStatements and converted flags are
        /// set by the argument conversions and read by the callers.
        /// </summary>
        static void ConvertMethodCalls(ref string line, MethodEntry method, 
            string methodName, MethodScope scope, 
            ScopeLevel level, string className, string baseClassName, string outerClassName,
            bool skipValueKeyword, bool isStatement, StringBuilder output, List<string> fileLines, ref int lineIndex,
            Dictionary<string, int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments,
            ref bool converted, ref bool addedStatements, ref bool scopeClosed, out bool abort, bool appendInvoke)
        {
            abort = false;
            // Cheap early exit: if the name does not appear outside quotes, no pass below could
            // match.
            if (StringMethods.IndexOfUnquoted(line, methodName, 0, false, true) == -1)
            {
                return;
            }
            // When the caller is converting a setter body, an entry named with the value keyword
            // is left alone so the implicit setter parameter is not treated as a member.
            if (skipValueKeyword && methodName == Keywords.ValueKeyword)
            {
                return;
            }
            bool fBoo1 = false;
            bool fBoo2 = false;
            // For the None and OuterClassStaticMethods scopes, the entry counts as a class member
            // only when its owner is the current class or the base class. The base class matches
            // when its name equals the owner or ends with "." plus the owner, so a base of
            // "Ns.Base" matches owner "Base".
            if (scope == MethodScope.None || scope == MethodScope.OuterClassStaticMethods)
            {
                bool sFirst = (className == method.OwnerClass);
                bool sSecond;
                if (sFirst)
                {
                    sSecond = false;
                }
                else
                {
                    sSecond = (baseClassName == method.OwnerClass || baseClassName.EndsWith("." + method.OwnerClass));
                }
                if (sFirst || sSecond)
                {
                    fBoo1 = true;
                }
            }
            else if (method.OwnerClass.Length > 0)
            {
                fBoo2 = true;
            }
            // Since && binds tighter than ||, the None scope with appendInvoke set also passes
            // even when the owner did not match. This is how ConvertFieldReferences gets delegate
            // fields handled.
            if (fBoo1 || fBoo2 || scope == MethodScope.None && appendInvoke != false)
            {
                // Member access around the name is normalized before searching, so the finder sees
                // one consistent form.
                Syntax.NormalizeMemberAccess(ref line, methodName);
                // Lambda arguments are hidden while calls are located and then restored
                // afterwards, so commas or parentheses inside a lambda body do not confuse the
                // bracket matching.
                if (method.HasLambdaArguments)
                {
                    DelegateConverter.HideLambdas(ref line, fileLines, lineIndex);
                }
                int foundAt = -1;
                int nRemLen;
                int consumed;
                string word;
                // Class members are searched at class level whatever level was passed in. Each
                // hit's position is fed back as the start of the next search.
                while ((foundAt = MemberFinder.FindMethod(line, methodName,
                    fBoo1 ? ScopeLevel.ClassLevel : level, foundAt,
                    method.IsStatic, method.IsPrivate, method.IsProtected,
                    method.IsDelegate, out word, className, outerClassName, Imports.Usings, out nRemLen, out consumed,
                    method.SearchFlags, false, isStatement, CodeOrigin.UserCode)) > -1)
                {
                    // For outside members, a hit reached through the this keyword is skipped
                    // because it refers to the current instance, not the owner class.
                    if (!fBoo2 || (word != Keywords.ThisKeyword))
                    {
                        ConvertMethodCall(ref line, ref foundAt, methodName, method, fBoo1 || method.IsConstructor, output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments,
                            ref converted, ref addedStatements);
                    }
                }
                if (method.HasLambdaArguments)
                {
                    DelegateConverter.RestoreLambdas(ref line, fileLines, lineIndex);
                }
                // The follow-up passes need the entry's return type, so entries without one, such
                // as abstract or extern declarations, stop after the call conversion.
                if (method.Type != null)
                {
                    if (method.IsDelegate && method.IsLambda)
                    {
                        // Lambda-backed delegates are called through a name made from
                        // Keywords.DelegatePrefix and the method name. Each branch rewrites the
                        // first such call it finds.
                        string pat = Keywords.DelegatePrefix + methodName;
                        if (method.Type.IsAction)
                        {
                            int found1 = StringMethods.IndexOfUnquoted(line, pat + "(", 0, false, true);
                            if (found1 > -1)
                            {
                                string jKeyword;
                                // When the call is preceded by new, the rewrite starts at the word
                                // before the call, so the new expression is replaced as a whole.
                                if (StringMethods.IsPrecededByNew(line, found1))
                                {
                                    jKeyword = StringMethods.GetWordBefore(line, found1 - 1, false).Trim();
                                }
                                else
                                {
                                    jKeyword = "";
                                }
                                // The rewritten span runs from the start position to one past the
                                // matching ')'. If the bracket is unbalanced, close1 is -1 and the
                                // call is left as it is.
                                int open1 = line.IndexOf('(', found1);
                                int close1 = StringMethods.FindClosingBracket(line, open1, GroupingCharacter.Round);
                                if (close1 > -1)
                                {
                                    int start1;
                                    if (jKeyword.Length == 0)
                                    {
                                        start1 = found1;
                                    }
                                    else
                                    {
                                        // The start position is the last occurrence of that
                                        // preceding word before the call.
                                        start1 = line.LastIndexOf(jKeyword, found1);
                                    }
                                    int end1 = close1 + 1;
                                    DelegateConverter.ConvertActionCall(ref line, pat, true, ref start1, ref end1);
                                }
                            }
                        }
                        else if (method.Type.IsFunc)
                        {
                            // Same span logic as the Action case, but it converts through the Func
                            // call form.
                            int found1 = StringMethods.IndexOfUnquoted(line, pat + "(", 0, false, true);
                            if (found1 > -1)
                            {
                                string jKeyword;
                                if (StringMethods.IsPrecededByNew(line, found1))
                                {
                                    jKeyword = StringMethods.GetWordBefore(line, found1 - 1, false).Trim();
                                }
                                else
                                {
                                    jKeyword = "";
                                }
                                int open1 = line.IndexOf('(', found1);
                                int close1 = StringMethods.FindClosingBracket(line, open1, GroupingCharacter.Round);
                                if (close1 > -1)
                                {
                                    int start1;
                                    if (jKeyword.Length == 0)
                                    {
                                        start1 = found1;
                                    }
                                    else
                                    {
                                        start1 = line.LastIndexOf(jKeyword, found1);
                                    }
                                    int end1 = close1 + 1;
                                    DelegateConverter.ConvertFuncCall(ref line, pat, true, ref start1, ref end1);
                                }
                            }
                        }
                        else if (method.Type.IsFieldBacked)
                        {
                            // A field-backed lambda is rewritten as a field access on its
                            // anonymous class name instead of a call.
                            TypeConversion.ConvertFieldAccess(ref line, pat, method.Type.AnonymousClassName);
                        }
                    }

                    // A second search converts what follows a method or delegate property through
                    // its return type. A property is found by its accessor name,
                    // Keywords.GetPrefix plus the name, because the first pass has already
                    // rewritten it.
                    if (method.IsMethod || (method.IsDelegate && method.IsProperty))
                    {
                        string searchName;
                        if (method.IsProperty)
                        {
                            searchName = Keywords.GetPrefix + methodName;
                        }
                        else
                        {
                            searchName = methodName;
                        }

                        foundAt = -1;
                        // These search flags are built from the entry itself, with the parameter
                        // count and required count, instead of using the entry's stored
                        // SearchFlags.
                        SearchFlags cFlags = new SearchFlags(method.IsMethod || method.IsDelegate,
                                            method.IsConstructor,
                                            false,
                                            method.ParameterCount > 0,
                                            method.ParameterCount,
                                            method.RequiredParameterCount);
                        while ((foundAt = MemberFinder.FindMethod(line, searchName,
                            fBoo1 ? ScopeLevel.ClassLevel : level, foundAt,
                            method.IsStatic, method.IsPrivate, method.IsProtected, false, out word, className, outerClassName, Imports.Usings,
                            out nRemLen, out consumed, cFlags,
                                false, isStatement, CodeOrigin.UserCode)) > -1)
                        {
                            // ConvertReference may lengthen or shorten the remaining text. The
                            // search position moves by the change in nRemLen: a change from 5 to 9
                            // moves foundAt forward by 4, so the next search skips the inserted
                            // text.
                            int previousRemLen = nRemLen;
                            method.Type.ConvertReference(ref line, word, true, ref nRemLen, ref consumed, method.IsStatic, fileLines, lineIndex, output, ref scopeClosed, out abort);
                            if (abort)
                            {
                                return;
                            }
                            foundAt += nRemLen - previousRemLen;
                        }
                    }
                }
                // Used for delegate fields. Every matching name gets ".invoke" inserted right
                // after it, so a call f(x) becomes f.invoke(x).
                if (appendInvoke)
                {
                    foundAt = -1;
                    while ((foundAt = MemberFinder.FindMethod(line, methodName, level, foundAt,
                        method.IsStatic, method.IsPrivate, method.IsProtected, false, out word, className, outerClassName, Imports.Usings,
                        out nRemLen, out consumed, method.SearchFlags,
                            false, isStatement, CodeOrigin.UserCode)) > -1)
                    {
                        if (!fBoo2 || (word != Keywords.ThisKeyword))
                        {
                            line = line.Insert(foundAt + methodName.Length, ".invoke");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts one located call at foundAt. A delegate that is not direct is routed to
        /// accessor, temp-ref or getter rewriting. Any other call has its argument list rewritten
        /// in place. foundAt is moved when earlier text was inserted, so the caller's next search
        /// starts from the right place.
        /// </summary>
        static void ConvertMethodCall(ref string line, ref int foundAt, string methodName, MethodEntry method, bool isClassMember,
            StringBuilder output, List<string> fileLines, ref int lineIndex, Dictionary<string,int> tempRefCounters,
            string methodCallerPrefix, //responsible for "new" prefix to Constructor method style
            bool convertRefArguments, bool convertOutArguments, ref bool converted, ref bool addedStatements)
        {
            // Records whether new comes just before the name. The accessor conversion needs this
            // to know it is rewriting a construction.
            bool previousIsNew = StringMethods.IsPrecededByNew(line, foundAt);
            string prefix;
            if (previousIsNew)
            {
                prefix = StringMethods.GetShortName(line.Substring(0, foundAt - 1));
                StringMethods.MatchesAt(line, prefix + ".", foundAt);
            }
            else
            {
                prefix = "";
            }
            // A delegate that is not direct is accessed as a variable, not called directly, so its
            // use is rewritten through the accessor kind of its type.
            if (method.IsDelegate && !method.IsDirect)
            {
                //method to variable
                bool noFurtherMods;
                TypeConversion.ConvertToAccessor(ref line, methodName, ref foundAt, method.Type.AccessorKind, previousIsNew, fileLines, ref lineIndex, output, LineParser.IsFlagEnclosed(line), out noFurtherMods);
                // noFurtherMods means the accessor conversion has fully rewritten this use, so
                // nothing else may touch it.
                if (noFurtherMods)
                {
                    return;
                }
                else
                {
                    string ctoName, tempRefName;
                    // If a temporary reference stands in for the name at this position, a lambda
                    // used outside curly braces is redirected to the delegate-prefixed name, and
                    // conversion of this use ends.
                    if (TempRefs.TryGetTempRef(line, methodName, foundAt, out ctoName, out tempRefName))
                    {
                        if (method.IsLambda && !StringMethods.IsInsideGroup(line, foundAt, GroupingCharacter.Curly))
                        {
                            TempRefs.ReplaceTempRef(ref line, methodName, foundAt, tempRefName, ctoName, Keywords.DelegatePrefix + methodName);
                            return;
                        }
                    }
                    else
                    {
                        // A property whose name does not already contain the get prefix as a word
                        // becomes a getter call. A field-backed property is only left alone when
                        // the use is an assignment target.
                        if (method.IsProperty && !StringMethods.ContainsWord(methodName, Keywords.GetPrefix, false, true))
                        {
                            bool isField = method.Type.IsFieldBacked ? !TypeConversion.IsAssignmentTarget(line, methodName, foundAt) : false;
                            if (!isField)
                            {
                                //add the getter method invocation
                                string jName = Keywords.GetPrefix + methodName;
                                // The bare name is replaced by Keywords.GetPrefix plus the name
                                // plus "()", so a read of Count becomes a call of the prefixed
                                // Count with no arguments.
                                StringMethods.ReplaceAt(ref line, foundAt, methodName.Length, jName + "()");
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // The first '(' at or after the name must come right after it. For a name "Run" at
                // index 4 it must be at index 7. Otherwise this is a reference, not a call, and
                // the line is left unchanged.
                int openAt = line.IndexOf("(", foundAt);
                if (openAt != foundAt + methodName.Length)
                {
                    return;
                }
                // An unbalanced argument list is left untouched, because the replacement below
                // needs both ends.
                int closeAt = StringMethods.FindClosingBracket(line, openAt, GroupingCharacter.Round);
                if (closeAt == -1)
                {
                    return;
                }
                // A call with no arguments has nothing to convert, so only non-empty argument text
                // goes on.
                string args = StringMethods.GetEnclosedText(line, openAt, closeAt);
                if (args.Length > 0)
                {
                    // The original argument length is saved because ConvertArguments may change
                    // line itself, and the replacement must remove exactly the old text.
                    int fmLen = args.Length;
                    int newPos;
                    string nArgs = ConvertArguments(ref line, args, method.ParameterCount, method.RequiredParameterCount, methodName, out newPos, method.Parameters,
                            output, StringMethods.GetIndentation(line), fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref addedStatements);
                    // An empty result means the call did not fit the entry, for example it had too
                    // many arguments. The original call text is then kept.
                    if (nArgs.Length == 0)
                    {
                        return;
                    }
                    // newPos is the number of characters inserted before the call by ref or out
                    // handling. Both the bracket position and the caller's search position move by
                    // that amount.
                    if (newPos != 0)
                    {
                        openAt += newPos;
                        foundAt = foundAt + newPos;
                    }
                    // The converted arguments replace the old text just inside the opening
                    // parenthesis.
                    StringMethods.ReplaceAt(ref line, openAt + 1, fmLen, nArgs);
                }
            }
        }
        /// <summary>
        /// Builds the Java argument list for one call against the method's parameter list. It fills
        /// defaults, turns ref and out arguments into boxing statements, wraps delegate arguments
        /// in constructors and replaces null for value types. It returns an empty string when there
        /// are more arguments than parameters.
        /// </summary>
        static string ConvertArguments(ref string line, string argText, int parameterCount, int requiredCount, string methodName, out int newPos,
            List<ParameterEntry> parameters,
            StringBuilder output, string indent,
            List<string> fileLines, ref int lineIndex, Dictionary<string, int> tempRefCounters,
            string methodCallerPrefix, //responsible for "new" prefix to Constructor method style
            bool convertRefArguments, bool convertOutArguments, ref bool converted, ref bool addedStatements)
        {
            //note: the variable line is changed (passed as reference - during this method)
            newPos = 0;
            // Splitting happens only on top-level commas, so "f(a, b), c" gives two arguments,
            // "f(a, b)" and "c".
            string[] args = StringMethods.SplitOutsideGroups(argText, ',');
            // More arguments than parameters means this entry is not the called overload. The
            // empty result makes the caller keep the call. Any non-empty argument text against a
            // parameterless method also ends here.
            if (args.Length > parameterCount)
            {
                //invalid method call
                return "";
            }
            List<int> li;
            // If default arguments were expanded into the text, the split is redone so args lines
            // up with the parameter list.
            if (Statements.ExpandDefaultArguments(ref argText, parameterCount, parameters, out li))
            {
                args = StringMethods.SplitOutsideGroups(argText, ',');
            }
            string nArgs = "";
            // Only methods with optional parameters fill empty argument slots from the parameter's
            // declared default value.
            bool isDefVals = parameterCount > requiredCount;
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = args[i].Trim();
                if (isDefVals && args[i].Length == 0)
                {
                    args[i] = parameters[i].DefaultValue;
                }
                string arg = args[i];
                // Arguments already rewritten to a tempRef_ name are skipped, so running the
                // conversion again does not box them twice.
                if ((parameters[i].IsRef || parameters[i].IsOut) && !args[i].StartsWith("tempRef_"))
                {
                    //Convert ref and out arguments into Java-friendly boxing/setting statements.
                    bool found = true;
                    // The ref or out keyword and its following space are removed. An argument for
                    // a ref or out parameter that lacks the keyword is passed on unchanged.
                    if (args[i].StartsWith(Keywords.RefKeyword + " "))
                    {
                        args[i] = args[i].Substring(Keywords.RefKeyword.Length + 1);
                    }
                    else if (args[i].StartsWith(Keywords.OutKeyword + " "))
                    {
                        args[i] = args[i].Substring(Keywords.OutKeyword.Length + 1);
                    }
                    else
                    {
                        found = false;
                    }
                    // ConvertRefArgument gets the stripped argument, the original text and the
                    // full parameter type, which is the type name plus its generic and array
                    // suffixes. It may insert statements into the output and change line,
                    // reporting the shift through newPos.
                    if (found)
                    {
                        string refArg = args[i];
                        ParameterConverter.ConvertRefArgument(ref refArg, arg, parameters[i].TypeName + parameters[i].GenericSuffix + parameters[i].ArraySuffix, 
                            ref line, ref newPos, output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments,
                            ref converted, ref addedStatements);
                        args[i] = refArg;
                    }
                }
                else if (parameters[i].DelegateType != null)
                {
                    // A delegate parameter's argument is wrapped when it is a plain identifier (a
                    // method group), an anonymous delegate, or a lambda.
                    bool delChk = false;
                    if (Syntax.IsIdentifier(args[i]))
                    {
                        delChk = true;
                    }
                    else if (StringMethods.ContainsWord(args[i], "delegate", false, true))
                    {
                        delChk = true;
                    }
                    else if (args[i].Contains("=>"))
                    {
                        // A lambda with a parenthesized parameter list is accepted at once.
                        // Otherwise the text before "=>" must be a single identifier, as in "x =>
                        // x + 1".
                        if (args[i].StartsWith("("))
                        {
                            delChk = true;
                        }
                        else
                        {
                            int pos = args[i].IndexOf("=>");
                            if (Syntax.IsIdentifier(args[i].Substring(0, pos).TrimEnd(new char[0])))
                            {
                                delChk = true;
                            }
                        }
                    }

                    if (delChk)
                    {
                        // The delegate type is qualified by its owner class unless it is owned by
                        // the current class. For parameter type "Handler" in the current class, "x
                        // => x + 1" becomes "new Handler(x => x + 1)".
                        if (parameters[i].DelegateType.OwnerClass.Length > 0 && parameters[i].DelegateType.OwnerClass != Scope.CurrentClassName())
                        {
                            args[i] = "new " + parameters[i].DelegateType.OwnerClass + "." + parameters[i].TypeName + "(" + args[i] + ")";
                        }
                        else
                        {
                            args[i] = "new " + parameters[i].TypeName + "(" + args[i] + ")";
                        }
                    }
                }
                // A null argument for a non-array parameter is replaced by the parameter type's
                // default value, since a Java primitive parameter cannot take null.
                if (args[i] == "null" && parameters[i].ArraySuffix.Length == 0)
                {
                    args[i] = TypeConversion.GetDefaultValue(parameters[i].TypeName, parameters[i].GenericSuffix, false);
                }
                // Arguments are joined with ", " and no separator after the last one.
                if (i == args.Length - 1)
                {
                    nArgs = nArgs + args[i];
                }
                else
                {
                    nArgs = nArgs + args[i] + ", ";
                }
            }
            return nArgs;
        }
        /// <summary>
        /// Global fields are kept separately from the per-type tables and are reset only here, not
        /// by Clear.
        /// </summary>
        internal static void ClearGlobalFields()
        {
            _globalFields.Clear();
        }
        /// <summary>
        /// Resets every type, delegate, field and method table except the global field list.
        /// </summary>
        internal static void Clear()
        {
            _typeEntries.Clear();
            _typeScopes.Clear();
            _interfaces.Clear();
            _publicFields.Clear();
            _scopedFields.Clear();
            _delegates.Clear();
            _privateDelegates.Clear();
            _delegateNames.Clear();
            _publicMethods.Clear();
            _scopedMethods.Clear();
        }
        /// <summary>
        /// Looks the name up in the short-name-to-scopes table filled during the Types pass.
        /// </summary>
        internal static bool IsTypeName(string name)
        {
            return MemberLookup.IsTypeName(name, _typeScopes);
        }
        //<-------------------------->
        static void ParseParameters(string line, bool isProperty, bool isIndexer, out int parameterCount, out int requiredCount, out List<ParameterEntry> parameters)
        {
            // Outputs stay zero and parameters stays null when the declaration has no enclosed
            // parameter text.
            parameterCount = 0;
            requiredCount = 0;
            parameters = null;
            string l = "";
            // Indexer parameters are read from the first square brackets, and all others from the
            // first round brackets on the line.
            if (isIndexer)
            {
                int pOpen = line.IndexOf("[");
                if (pOpen > -1)
                {
                    l = StringMethods.GetEnclosedText(line, pOpen, GroupingCharacter.Square).Trim();
                }
            }
            else
            {
                int pOpen = line.IndexOf("(");
                if (pOpen > -1)
                {
                    l = StringMethods.GetEnclosedText(line, pOpen, GroupingCharacter.Round).Trim();
                }
            }
            if (l.Length > 0)
            {
                // An __arglist parameter list is recorded as one required parameter of that name
                // and type with empty suffixes.
                if (l == "__arglist")
                {
                    parameterCount = 1;
                    requiredCount = 1;
                    parameters = new List<ParameterEntry>();
                    parameters.Add(new ParameterEntry());
                    parameters[0].ArraySuffix = "";
                    parameters[0].GenericSuffix = "";
                    parameters[0].Name = "__arglist";
                    parameters[0].TypeName = "__arglist";
                }
                else if (StringMethods.IsList(l, ","))
                {
                    // Each parameter is split out at commas and parsed into name, type, array
                    // suffix, generic suffix and modifier. parameterCount is the number of pieces.
                    string[] args = StringMethods.SplitArguments(l, ',');
                    parameterCount = args.Length;
                    parameters = new List<ParameterEntry>();
                    for (int i = 0; i < args.Length; i++)
                    {
                        parameters.Add(new ParameterEntry());
                        string found = "";
                        bool lFBoo;
                        bool tFBoo;
                        // Attributes in front of a parameter are removed before parsing, so the
                        // parameter text starts with its modifier or type.
                        if (args[i].Trim().StartsWith("["))
                        {
                            ParameterConverter.StripAttributes(ref args[i], out found, out lFBoo, out tFBoo);
                        }
                        string url, pref, varType, dValue, optTag;
                        bool retFLag, outFlag;
                        Declarations.ParseParameter(args[i], out url, out pref, out varType, out dValue, out retFLag, out optTag, out outFlag);
                        // When the last flag from ParseParameter is set, the default value is
                        // taken as the text after the first '='. Otherwise the parameter is
                        // counted as required. So requiredCount counts the parameters that have no
                        // default.
                        if (outFlag)
                        {
                            int equalsPos = args[i].IndexOf("=");
                            parameters[i].DefaultValue = args[i].Substring(equalsPos + 1).Trim();
                        }
                        else
                        {
                            requiredCount = requiredCount + 1;
                        }
                        parameters[i].Name = pref;
                        parameters[i].TypeName = varType;
                        parameters[i].IsPrimitive = TypeConversion.IsPrimitiveType(varType);
                        // Only non-primitive parameter types are looked up as delegates.
                        // ConvertArguments later uses a non-null DelegateType to wrap matching
                        // arguments.
                        if (!parameters[i].IsPrimitive)
                        {
                            parameters[i].DelegateType = GetDelegate(varType);
                        }
                        parameters[i].ArraySuffix = dValue;
                        parameters[i].GenericSuffix = optTag;
                        // The leading modifier decides whether the parameter is ref or out.
                        // ConvertArguments uses these flags to rewrite the matching arguments.
                        if (url == Keywords.RefKeyword)
                        {
                            parameters[i].IsRef = true;
                        }
                        else if (url == Keywords.OutKeyword)
                        {
                            parameters[i].IsOut = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the lines once, keeping brace depths for classes, namespaces, interfaces and
        /// member bodies, and records what the level asks for. Types records type entries,
        /// delegates, indexers, events and struct or enum names and parses base and interface
        /// members. Members records methods, properties, operators, file-level declarations and
        /// imports. BaseClassMembers copies inherited members. Operators are only attached to type
        /// entries that already exist, so a Types pass must come first for them to be recorded.
        /// </summary>
        internal static void Acquire(List<string> fileLines, ParserLevel level, bool startsInBody)
        {
            // pref stays empty unless pass logging is on. It then names a text file beside the
            // executable, one per level, which gets every line read and is deleted once the pass
            // ends.
            string pref = "";
            if (Options.LogAcquirePasses)
            {
                pref = Application.ExecutablePath + " AcquireMembersPass (" + level.ToString() + ").txt";
            }
            // The scope is reset and marked as acquiring, so class and namespace pushes start from
            // the top level for this file.
            Scope.Reset();
            Scope.IsAcquiring = true;
            // Each class or struct header pushes a ClassBlock whose BraceDepth counts its open
            // braces. When the depth falls back to zero the class is popped. Namespaces use the
            // same pattern.
            Stack<ClassBlock> clsStack = new Stack<ClassBlock>();
            Stack<NamespaceBlock> nsStack = new Stack<NamespaceBlock>();
            // innerBase counts braces inside an interface body, and the interface scope is popped
            // when it returns to zero.
            int innerBase = 0;
            // cliRegion counts braces inside a member body. When the walk starts inside a body,
            // the count starts at 1 and inCls is true, so lines are skipped until a closing brace
            // brings the count to 0.
            int cliRegion;
            if (startsInBody)
            {
                cliRegion = 1;
            }
            else
            {
                cliRegion = 0;
            }
            // Filled from using-alias statements and applied to every later line through
            // QualifyTypeNames.
            Dictionary<string, string> usingAliasDict = new Dictionary<string, string>();
            int ln = fileLines.Count;
            // Maps each class name with a base type to that base type, so that when a nested class
            // ends, lastPrimary can be set back to the enclosing class's base.
            Dictionary<string, string> defDict = new Dictionary<string, string>();
            // The base type of the most recent class header. It is passed to AddMethod as the base
            // reference of members declared after it.
            string lastPrimary = "";
            bool inCls = startsInBody;
            bool inIfaceCheck = false;
            string ifaceCheck = "";
            bool inEnumCheck = false;
            // Set when a delegate declaration line ends with "=>". The body is then skipped like a
            // method body.
            bool sFirstLine = false;
            // Marks the conversion state as acquiring for the whole walk. It is cleared again
            // after the loop.
            ConversionState.IsAcquiringMembers = true;
            Imports.Reset();
            for (int ci = 0; ci < ln; ci++)
            {
                // Per-line conversion state is reset and the current line is recorded only in the
                // Members pass.
                if (level == ParserLevel.Members)
                {
                    ConversionState.ResetLine();
                }
                // An exception thrown while handling a line is caught, and the walk goes on with
                // the next line, so one line that cannot be parsed does not end the pass.
                try
                {
                    string fLine1 = fileLines[ci];
                    // Lines set to the literal "ignore" are skipped before any other processing.
                    if (fLine1 == "ignore")
                    {
                        continue;
                    }
                    //remove whitespace only
                    fLine1 = fLine1.TrimEnd(new char[0]);
                    if (Options.LogAcquirePasses)
                    {
                        //log file-lines
                        Logger.AddLogLine(pref, fLine1);
                    }
                    // Blank lines and lines starting with the declaration comment prefix carry no
                    // members.
                    if (fLine1.Trim().Length == 0 || fLine1.Trim().StartsWith(Declarations.CommentPrefix))
                    {
                        continue;
                    }
                    string remain;
                    // After the trailing comment is removed, a line made only of ')' and ';'
                    // characters, such as ");", trims to nothing and is skipped.
                    Syntax.StripTrailingComment(ref fLine1, out remain);
                    string fTypes = fLine1.Trim();
                    if (fTypes.Trim(new char[] { ')', ';' }).Length == 0)
                    {
                        continue;
                    }
                    if (level == ParserLevel.Members)
                    {
                        ConversionState.CurrentLine = fLine1;
                    }
                    string ctLine;
                    bool acF, inCmToken;
                    // Attributes are removed from the line's start. A line that held only
                    // attributes has nothing left to classify.
                    if (fTypes.StartsWith("["))
                    {
                        ParameterConverter.StripAttributes(ref fLine1, out ctLine, out acF, out inCmToken);
                        fTypes = fLine1.Trim();
                        if (fTypes.Length == 0)
                        {
                            //entire line was just an attribute - ignore the code
                            continue;
                        }
                    }
                    else if (fTypes.StartsWith("#"))
                    {
                        //Skipping preprocessor directive
                        continue;
                    }
                    // A line holding only "{" deepens every counter that is active: the innermost
                    // class, the member body, the interface and the innermost namespace.
                    if (fTypes == "{")
                    {
                        if (clsStack.Count > 0)
                        {
                            ++clsStack.Peek().BraceDepth;
                        }
                        if (inCls)
                        {
                            ++cliRegion;
                        }
                        if (inIfaceCheck)
                        {
                            ++innerBase;
                        }
                        if (nsStack.Count > 0)
                        {
                            ++nsStack.Peek().BraceDepth;
                        }
                        continue;
                    }
                    else if (CodeBlocks.IsBlockEnd(fTypes))
                    {
                        // Any block end finishes an enum's member list, so enum lines are skipped
                        // only up to the first closing brace.
                        if (inEnumCheck)
                        {
                            //ending a list of enums
                            inEnumCheck = false;
                        }
                        // The innermost class loses one level. At zero its base-type record is
                        // dropped, the class leaves both stacks, and lastPrimary returns to the
                        // enclosing class's base if that class recorded one.
                        if (clsStack.Count > 0)
                        {
                            clsStack.Peek().BraceDepth--;
                            if (clsStack.Peek().BraceDepth == 0)
                            {
                                string keyName = Scope.CurrentClassName();
                                if (defDict.ContainsKey(keyName))
                                {
                                    defDict.Remove(keyName);
                                }
                                //class scope has ended, remove the class from the stack context
                                clsStack.Pop();
                                Scope.PopClass();
                                if (Scope.ClassDepth > 0)
                                {
                                    string outerLevelClass = Scope.CurrentClassName();
                                    if (defDict.ContainsKey(outerLevelClass))
                                    {
                                        lastPrimary = defDict[outerLevelClass];
                                    }
                                }
                            }
                        }
                        // When the member-body count reaches zero, the body is over and later
                        // lines are classified again.
                        if (inCls)
                        {
                            --cliRegion;
                            if (cliRegion == 0)
                            {
                                inCls = false;
                                sFirstLine = false;
                            }
                        }
                        // Interfaces are pushed on Scope but not on the class stack, so their
                        // scope is popped here when their own brace count reaches zero.
                        if (inIfaceCheck)
                        {
                            --innerBase;
                            if (innerBase == 0)
                            {
                                inIfaceCheck = false;
                                ifaceCheck = "";
                                Scope.PopClass();
                            }
                        }

                        // The namespace stack is checked through Scope.NamespaceDepth, so the two
                        // must stay in step. Both are pushed together by namespace statements.
                        if (Scope.NamespaceDepth > 0)
                        {
                            --nsStack.Peek().BraceDepth;
                            if (nsStack.Peek().BraceDepth == 0)
                            {
                                Scope.PopNamespace();
                                nsStack.Pop();
                            }
                        }
                        continue;
                    }
                    //<---------------->
                    MemberLookup.QualifyTypeNames(ref fLine1, usingAliasDict);
                    // Type names are qualified through the using aliases before multi-line
                    // statements are joined. Both steps run even for lines that the enum and body
                    // checks below then skip.
                    MultiLineStatements.Join(ref fLine1, fileLines, ci);
                    //<---------------->
                    if (inEnumCheck)
                    {
                        // Enum members and lines inside member bodies are not declarations to
                        // record.
                        continue;
                    }
                    if (inCls)
                    {
                        continue;
                    }
                    // The access modifier read from the line decides the private checks below.
                    string type = LineParser.GetAccessModifier(fLine1);
                    // A line using the implicit-private keyword is rewritten to carry the private
                    // keyword in front of it and is treated as private.
                    if (StringMethods.ContainsWord(fTypes, Keywords.ImplicitPrivateKeyword, true, true))
                    {
                        StringMethods.ReplaceWord(ref fLine1, Keywords.ImplicitPrivateKeyword, Keywords.PrivateKeyword + " " + Keywords.ImplicitPrivateKeyword, false, false, true);
                        type = Keywords.PrivateKeyword;
                    }
                    LineKind lineKind;
                    // Inside an interface, every line that is not a property declaration is taken
                    // as a method header. Property lines become Other, which no case below
                    // handles.
                    if (inIfaceCheck)
                    {
                        if (!LineParser.IsPropertyDeclaration(fLine1))
                        {
                            lineKind = LineKind.MethodHeader;
                        }
                        else
                        {
                            lineKind = LineKind.Other;
                        }
                    }
                    else
                    {
                        // A delegate declaration whose line ends with "=>" has its body on the
                        // following lines. It is recorded as a file-level declaration, and the
                        // body count starts at zero.
                        bool isDelg = CodeBlocks.IsDelegateDeclaration(fLine1, fileLines, ci);
                        sFirstLine = isDelg && fLine1.EndsWith("=>");
                        if (sFirstLine)
                        {
                            lineKind = LineKind.FileLevelDeclaration;
                            inCls = true;
                            cliRegion = 0;
                        }
                        else
                        {
                            lineKind = LineParser.Classify(fLine1, isDelg, Scope.CurrentClassName());
                        }
                    }
                    switch (lineKind)
                    {
                        case LineKind.ShortHandProperty:
                            // Expression-bodied or short-hand properties are registered only in
                            // the Members pass, as a method entry of the current class with its
                            // body taken from the same line.
                            if (level == ParserLevel.Members)
                            {
                                string bFix = LineParser.GetMemberName(fLine1, new RemoveGenericListMethod(CodeBlocks.RemoveGenericList));
                                if (bFix.Length > 0)
                                {
                                    string img = Scope.CurrentClassName();
                                    AddMethod(type, bFix, img, fLine1, false, lastPrimary, false, fileLines, ci, true);
                                }
                            }
                            break;
                        case LineKind.DelegateDeclaration:
                            // Delegates are registered in the Types pass. Their parameters are
                            // parsed into the entry so that calls through the delegate can be
                            // matched by ConvertArguments.
                            if (level == ParserLevel.Types)
                            {
                                string mName = LineParser.GetDelegateName(fLine1);
                                if (mName.Length > 0)
                                {
                                    DelegateEntry fMBucket;
                                    DelegateConverter.CreateDelegate(fLine1, mName, fileLines, ci, out fMBucket);
                                    ParseParameters(fLine1, false, false, out fMBucket.ParameterCount, out fMBucket.RequiredParameterCount, out fMBucket.Parameters);
                                    // Private delegates are filed under the current relative scope
                                    // and visible only there. Duplicate names in one scope keep
                                    // the first entry.
                                    if (type == Keywords.PrivateKeyword)
                                    {
                                        string fJName = Scope.RelativeName;
                                        if (!_privateDelegates.ContainsKey(fJName))
                                        {
                                            _privateDelegates.Add(fJName, new Dictionary<string, DelegateEntry>());
                                        }
                                        if (!_privateDelegates[fJName].ContainsKey(mName))
                                        {
                                            _privateDelegates[fJName].Add(mName, fMBucket);
                                        }
                                    }
                                    else
                                    {
                                        // Non-private delegates record their owner class and are
                                        // keyed by the relative scope plus the name, or by the
                                        // bare name at top level. The Add here has no duplicate
                                        // check.
                                        fMBucket.OwnerClass = Scope.CurrentClassName();
                                        string rel = Scope.RelativeName;
                                        if (rel.Length > 0)
                                        {
                                            _delegates.Add(rel + "." + mName, fMBucket);
                                        }
                                        else
                                        {
                                            _delegates.Add(mName, fMBucket);
                                        }
                                    }
                                    // _delegateNames holds short names only and works as a quick
                                    // filter for IsDelegateType and GetDelegate.
                                    if (!_delegateNames.ContainsKey(mName))
                                    {
                                        _delegateNames.Add(mName, null);
                                    }
                                }
                            }
                            break;
                        case LineKind.AbstractMethodHeader:
                        case LineKind.MethodHeader:
                            // A method header outside an interface has a body, so the following
                            // lines are skipped until its braces close. Abstract headers and
                            // interface members have no body to skip.
                            if (lineKind == LineKind.MethodHeader && !inIfaceCheck)
                            {
                                inCls = true;
                                cliRegion = 0;
                            }
                            if (level != ParserLevel.BaseClassMembers)
                            {
                                if (LineParser.IsOperator(fLine1))
                                {
                                    // An operator is attached to the current type's entry only in
                                    // the Members pass, and only if the Types pass created that
                                    // entry. Operators that cannot be converted are not recorded.
                                    if (level == ParserLevel.Members && _typeEntries.ContainsKey(Scope.RelativeName))
                                    {
                                        OperatorKind op = TypeConversion.GetOperator(fLine1);
                                        if (op != OperatorKind.OpNotConverted)
                                        {
                                            if (_typeEntries[Scope.RelativeName].TargetOperators == null)
                                            {
                                                _typeEntries[Scope.RelativeName].TargetOperators = new List<OperatorEntry>();
                                            }
                                            _typeEntries[Scope.RelativeName].TargetOperators.Add(new OperatorEntry(op));
                                        }
                                    }
                                }
                                else
                                {
                                    string mName = LineParser.GetMemberName(fLine1, new RemoveGenericListMethod(CodeBlocks.RemoveGenericList));
                                    if (level == ParserLevel.Types)
                                    {
                                        // In the Types pass, a non-private indexer named by the
                                        // this keyword is given an identifier form of
                                        // Keywords.IndexerName. It is registered only when it
                                        // takes one or two index parameters.
                                        if (type != Keywords.PrivateKeyword && LineParser.IsIndexer(fLine1))
                                        {
                                            if (mName == Keywords.ThisKeyword)
                                            {
                                                mName = StringMethods.ToIdentifier(Keywords.IndexerName);
                                            }
                                            int indexerOpen = fLine1.IndexOf("[");
                                            string indexerArgs = StringMethods.GetEnclosedText(fLine1, indexerOpen, GroupingCharacter.Square);
                                            int indexerArgCount = StringMethods.SplitOutsideGroups(indexerArgs, ',').Length;
                                            if (indexerArgCount <= 2)
                                            {
                                                string indexerDefinition = LineParser.GetDefinition(fLine1);
                                                IndexerConversion.RegisterIndexer(indexerArgCount, mName, indexerDefinition);
                                            }
                                        }
                                    }
                                    else if (level == ParserLevel.Members && mName.Length > 0)
                                    {
                                        // The indexer flag decides whether AddMethod reads
                                        // parameters from square or round brackets.
                                        bool wChk = LineParser.IsIndexer(fLine1);
                                        if (inIfaceCheck)
                                        {
                                            // Interface members are owned by the interface name
                                            // and are parsed as members whose definition is on the
                                            // header line.
                                            AddMethod(type, mName, ifaceCheck, fLine1, false, lastPrimary, wChk, fileLines, ci, true);
                                        }
                                        else
                                        {
                                            string pCar = Scope.CurrentClassName();
                                            if (lineKind == LineKind.AbstractMethodHeader)
                                            {
                                                AddMethod(type, mName, pCar, fLine1, false, lastPrimary, wChk, fileLines, ci, true);
                                            }
                                            else
                                            {
                                                // dBoo marks a constructor: a method inside a class
                                                // whose name equals the current class name. These
                                                // members are parsed with their body on the
                                                // following lines.
                                                bool dBoo = Scope.ClassDepth > 0 && mName == pCar;
                                                AddMethod(type, mName, pCar, fLine1, dBoo, lastPrimary, wChk, fileLines, ci, false);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case LineKind.ClassHeader:
                            // The class is pushed before its base type is read, so members
                            // acquired afterwards are filed under the class's relative scope.
                            string cn = LineParser.GetClassName(fLine1);
                            clsStack.Push(new ClassBlock());
                            Scope.PushClass(cn, LineParser.GetTypeParameters(fLine1));
                            lastPrimary = LineParser.GetBaseType(fLine1, out List<string> iiList);
                            Scope.BaseTypeName = lastPrimary;
                            if (cn.Length > 0)
                            {
                                if (lastPrimary.Length > 0)
                                {
                                    if (!defDict.ContainsKey(cn))
                                    {
                                        defDict.Add(cn, lastPrimary);
                                    }
                                    string cn1 = StringMethods.GetShortName(lastPrimary);
                                    // In the BaseClassMembers pass, the base type's members are
                                    // copied into the class's tables unless the short base name
                                    // equals the class name. A failure is caught and ignored.
                                    if (level == ParserLevel.BaseClassMembers)
                                    {
                                        try
                                        {
                                            if (cn != cn1)
                                            {
                                                MemberLookup.InheritMembers(cn, lastPrimary, cn1, _typeEntries, _scopedFields, _publicFields, _scopedMethods, _publicMethods);
                                            }
                                        }
                                        catch
                                        {  
                                        }
                                    }
                                    else if (level == ParserLevel.Types)
                                    {
                                        // In the Types pass, the base class and interfaces are
                                        // parsed for members, with the interface list stored on
                                        // Scope first. Failures are caught and ignored.
                                        try
                                        {
                                            Scope.Interfaces = iiList;
                                            Declarations.BaseClassParser.ParseMembers(lastPrimary, cn1, cn, Scope.Namespace);
                                            Declarations.InterfaceParser.ParseMembers(lastPrimary, cn1, cn, Scope.Namespace);
                                        }
                                        catch
                                        {
                                        }                                    
                                    }
                                }
                                // The Types pass creates one type entry per relative scope and
                                // records that scope under the short class name, so lookups by
                                // short name can find every nesting that uses it.
                                if (level == ParserLevel.Types)
                                {
                                    string innerRegion = Scope.RelativeName;
                                    if (!_typeEntries.ContainsKey(innerRegion))
                                    {
                                        _typeEntries.Add(innerRegion, new TypeEntry(cn, TypeKind.ClassType));
                                        if (!_typeScopes.ContainsKey(cn))
                                        {
                                            _typeScopes.Add(cn, new List<string>());
                                        }
                                        _typeScopes[cn].Add(innerRegion);
                                    }

                                    // A class with a base type gets a default constructor
                                    // reference to that base, resolved against the namespace and
                                    // type aliases.
                                    if (lastPrimary.Length > 0)
                                    {
                                        _typeEntries[innerRegion].DefaultConstructor = new TypeReference(StringMethods.GetShortName(lastPrimary),
                                            lastPrimary,
                                            Scope.Namespace,
                                            Imports.TypeAliases);
                                    }
                                }
                                else if (level == ParserLevel.Members)
                                {
                                    // The Members pass registers the class as an importable type
                                    // in the current namespace.
                                    Imports.AddType(Scope.Namespace, cn, "");
                                }
                            }
                            break;
                        case LineKind.StructureHeader:
                            string regionText = LineParser.GetStructName(fLine1);
                            if (regionText.Length > 0)
                            {
                                if (level == ParserLevel.Types)
                                {
                                    // A struct that is not private and is either top level or
                                    // static is recorded as a static struct. Any other struct is
                                    // recorded as an inner struct.
                                    if ((StringMethods.IndexOfKeyword(fLine1, Keywords.PrivateKeyword, 0) == -1 && (clsStack.Count == 0 || LineParser.IsStaticType(fLine1))))
                                    {
                                        MemberNames.AddStaticStruct(regionText);
                                    }
                                    else
                                    {
                                        MemberNames.AddInnerStruct(regionText);
                                    }
                                    string rel = Scope.RelativeName;
                                    // The struct is keyed by the enclosing relative scope plus its
                                    // name, because it is pushed on Scope only after registration.
                                    string inner = (rel.Length > 0 ? rel + "." : "") + regionText;
                                    if (!_typeEntries.ContainsKey(inner))
                                    {
                                        _typeEntries.Add(inner, new TypeEntry(regionText, TypeKind.StructType));
                                        if (!_typeScopes.ContainsKey(regionText))
                                        {
                                            _typeScopes.Add(regionText, new List<string>());
                                        }
                                        _typeScopes[regionText].Add(inner);
                                    }
                                }
                                else if (level == ParserLevel.Members)
                                {
                                    Imports.AddType(Scope.Namespace, regionText, "");
                                }
                                // Structs are pushed on the class stack after registration, so
                                // their braces are counted and they are popped like classes.
                                clsStack.Push(new ClassBlock());
                                Scope.PushClass(regionText, LineParser.GetTypeParameters(fLine1));
                            }
                            break;
                        case LineKind.InterfaceHeader:
                            // Entering an interface routes its member lines to the interface
                            // branch above until innerBase falls back to zero.
                            inIfaceCheck = true;
                            ifaceCheck = LineParser.GetInterfaceName(fLine1);
                            if (ifaceCheck.Length > 0)
                            {
                                string rel = Scope.RelativeName;
                                string inner = (rel.Length > 0 ? rel + "." : "") + ifaceCheck;
                                if (level == ParserLevel.Types)
                                {
                                    // Only non-private interfaces go into _interfaces, but every
                                    // interface gets a type entry and a short-name scope record.
                                    if (type != Keywords.PrivateKeyword && !_interfaces.ContainsKey(inner))
                                    {
                                        _interfaces.Add(inner, ifaceCheck);
                                    }
                                    if (!_typeEntries.ContainsKey(inner))
                                    {
                                        _typeEntries.Add(inner, new TypeEntry(ifaceCheck, TypeKind.InterfaceType));
                                        if (!_typeScopes.ContainsKey(ifaceCheck))
                                        {
                                            _typeScopes.Add(ifaceCheck, new List<string>());
                                        }
                                        _typeScopes[ifaceCheck].Add(inner);
                                    }
                                }
                                Scope.PushClass(ifaceCheck, LineParser.GetTypeParameters(fLine1));
                                if (level == ParserLevel.BaseClassMembers || level == ParserLevel.Types)
                                {
                                    // Inherited interfaces are listed after the header's colon.
                                    // Each is split at commas and handled by its short and full
                                    // names.
                                    LineParser.ParseInheritance(fLine1, out string imp, out string ws, out string fnp, out string drt);
                                    if (fnp.Length > 0)
                                    {
                                        //get the members of the inherited interfaces too
                                        string[] innerClsStringsFromEnu = StringMethods.SplitArguments(fnp, ',');
                                        foreach (string clsEnu in innerClsStringsFromEnu)
                                        {
                                            string builderC = clsEnu.Trim();
                                            if (builderC.Length > 0)
                                            {
                                                string usesClass = StringMethods.GetShortName(builderC);
                                                // In the BaseClassMembers pass, each parent
                                                // interface's members are copied into this interface
                                                // unless the names match. The continue skips the
                                                // Types handling for the same name.
                                                if (level == ParserLevel.BaseClassMembers)
                                                {
                                                    try
                                                    {
                                                        if (ifaceCheck != usesClass)
                                                        {
                                                            MemberLookup.InheritMembers(ifaceCheck, builderC, usesClass, _typeEntries, _scopedFields, _publicFields, _scopedMethods, _publicMethods);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    continue;
                                                }
                                                if (level == ParserLevel.Types)
                                                {
                                                    // In the Types pass, each parent interface is added
                                                    // to this interface's entry and its members are
                                                    // parsed. This relies on the entry created just
                                                    // above for the same key.
                                                    TypeReference bmBase = new TypeReference(usesClass, builderC, Scope.Namespace, Imports.TypeAliases);
                                                    _typeEntries[inner].Interfaces.Add(bmBase);
                                                    try
                                                    {
                                                        Declarations.InterfaceParser.ParseMembers(builderC, usesClass, ifaceCheck, Scope.Namespace);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (level == ParserLevel.Members)
                                {
                                    Imports.AddType(Scope.Namespace, ifaceCheck, "");
                                }
                            }
                            break;
                        case LineKind.EnumHeader:
                            // Enum member lines are skipped from here until the next closing
                            // brace.
                            inEnumCheck = true;
                            string enumName = LineParser.GetEnumName(fLine1);
                            if (enumName.Length > 0)
                            {
                                if (level == ParserLevel.Types)
                                {
                                    // The same static or inner rule as for structs decides how the
                                    // enum name is recorded.
                                    if ((StringMethods.IndexOfKeyword(fLine1, Keywords.PrivateKeyword, 0) == -1 && (clsStack.Count == 0 || LineParser.IsStaticType(fLine1))))
                                    {
                                        MemberNames.AddStaticEnum(enumName);
                                    }
                                    else
                                    {
                                        MemberNames.AddInnerEnum(enumName);
                                    }
                                }
                                else if (level == ParserLevel.Members)
                                {
                                    Imports.AddType(Scope.Namespace, enumName, "");
                                }
                            }
                            break;
                        case LineKind.EventDeclaration:
                        case LineKind.ExplicitEventHeader:
                            // An explicit event header has accessor bodies, which are skipped like
                            // a method body.
                            if (lineKind == LineKind.ExplicitEventHeader)
                            {
                                inCls = true;
                                cliRegion = 0;
                            }
                            if (level == ParserLevel.Types)
                            {
                                string rName;
                                // An event is owned by the interface being read, if there is one,
                                // and otherwise by the current class.
                                if (ifaceCheck.Length > 0)
                                {
                                    rName = ifaceCheck;
                                }
                                else
                                {
                                    rName = Scope.CurrentClassName();
                                }
                                string eventName, eventType;
                                Declarations.ParseEvent(fLine1, out eventName, out eventType);
                                // Events are stored as class-scope fields with the event flag set,
                                // and are static only when the static keyword appears on the line.
                                AddField(eventName, rName, true, Declarations.GetAccessModifier(type), "", (StringMethods.IndexOfKeyword(fLine1, Keywords.StaticKeyword, 0, false, true) > -1), 
                                    "", false, false, eventType, false, true, 0, false);
                            }
                            break;
                        case LineKind.FileLevelDeclaration:
                            if (level == ParserLevel.Members)
                            {
                                // File-level declarations are converted only in the Members pass,
                                // for the current class.
                                Statements.ConvertFileLevelDeclaration(ref fLine1, true, Scope.CurrentClassName(), true, false, fileLines, ci, 0);
                            }
                            break;
                        case LineKind.NamespaceStatement:
                            // A namespace pushes both the scope name and a brace counter, which
                            // the block-end handling pops together.
                            string ns = LineParser.GetNamespaceName(fLine1);
                            Scope.PushNamespace(ns);
                            nsStack.Push(new NamespaceBlock());
                            break;
                        case LineKind.UsingStatement:
                            // An aliased using goes into the alias table used to qualify later
                            // lines. A plain using is added to the import list.
                            Statements.ParseUsing(ref fLine1, out string cs1, out string aliasS, out bool imP);
                            if (aliasS.Length > 0)
                            {
                                if (!usingAliasDict.ContainsKey(aliasS))
                                {
                                    usingAliasDict.Add(aliasS, cs1);
                                }
                            }
                            else
                            {
                                Imports.AddUsing(cs1);
                            }
                            break;
                    }
                }
                catch
                {
                }
            }
            // Acquisition flags are cleared only after the whole walk. Any log file written for
            // this pass is deleted here.
            ConversionState.IsAcquiringMembers = false;
            if (Options.LogAcquirePasses)
            {
                File.Delete(pref);
            }
            Scope.IsAcquiring = false;
        }

        internal static void AddField(string name, string ownerClass, bool isClassScope, 
            string accessModifier, string memberTypeName, bool isStatic,
            string tag, bool isReadOnly, bool isProtected, string typeName, 
            bool isConstant, bool isEvent, int arrayRank, bool isGenericParameter)
        {
            // Only an access modifier equal to the private keyword makes the field private.
            bool pvt = accessModifier == Keywords.PrivateKeyword;
            FieldEntry nVar = new FieldEntry(name, ownerClass, pvt, typeName, memberTypeName, tag, isStatic, isReadOnly, isProtected, isConstant, isEvent, arrayRank, isGenericParameter);
            // Class-scope fields are filed under the current relative scope, and those neither
            // private nor protected are also indexed by name for dotted access from other classes.
            if (isClassScope)
            {
                string key = Scope.RelativeName;
                if (!_scopedFields.ContainsKey(key))
                {
                    _scopedFields.Add(key, new List<FieldEntry>());
                }
                _scopedFields[key].Add(nVar);
                if (!pvt && !isProtected)
                {
                    _publicFields.Add(nVar, name);
                }
            }
            else
            {
                // A non-class field replaces any earlier global field of the same name, so the
                // latest declaration is the one found.
                if (IsGlobalField(name))
                {
                    RemoveGlobalField(name);
                }
                _globalFields.Add(nVar);
            }
        }
        static void AddMethod(string accessMod, string name, string pc, string fLine, 
            bool debFlag, string primRef, bool isWith,
            List<string> fileLines, int lix, bool withBody)
        {
            // Flags come from the declaration line: private only for the private keyword, and
            // protected only for the literal "protected".
            bool priv = accessMod == Keywords.PrivateKeyword;
            bool isStatic = Declarations.IsStaticDeclaration(fLine);
            bool isProt = accessMod == "protected";
            bool isMPtr = false;
            bool isCt = false;
            // Abstract and extern members leave both flags false. Otherwise a line ending in ")"
            // once trailing ';' are trimmed is a method, and anything else is a property-style
            // member.
            if (StringMethods.IndexOfKeyword(fLine, Keywords.AbstractKeyword, 0, false, true) == -1
                && StringMethods.IndexOfKeyword(fLine, Keywords.ExternKeyword, 0, false, true) == -1)
            {
                string f = fLine;
                char[] t = new char[1]; t[0] = ';';
                if (f.TrimEnd(t).EndsWith(")"))
                {
                    isMPtr = true;
                }
                else
                {
                    isCt = true;
                }
            }
            // The definition is parsed into return type, name and tag. Generic arguments are
            // removed from the name before it is used as the type's member name.
            string definition = LineParser.GetDefinition(fLine);
            string returnType, name2, tag;
            Syntax.ParseDefinition(definition, out returnType, out name2, out tag);
            ParameterConverter.StripGenericArguments(ref name2);
            string @ref = name2;
            MemberType srWs;
            // Only members classified above get a MemberType, so abstract and extern entries carry
            // a null type, which ConvertMethodCalls treats as having no return-type follow-up.
            if (isMPtr || isCt)
            {
                srWs = new MemberType(returnType, Scope.Namespace, @ref, tag, false, Scope.IsTypeParameter(returnType), false);
            }
            else
            {
                srWs = null;
            }

            bool isVoidLen = false;
            bool isInf = false;
            // With the body on the same line, the text from the last opening curly brace is
            // parsed. A property-style member without it has its body read from the following file
            // lines, with the two results inverted into the flags.
            if (withBody)
            {
                int replAt = StringMethods.FindOpeningBracket(fLine, fLine.Length - 1, GroupingCharacter.Curly);
                if (replAt > -1)
                {
                    string bodyRep = fLine.Substring(replAt);
                    LineParser.ParseBody(bodyRep, out isVoidLen, out isInf);
                }
            }
            else if (isCt)
            {
                LineParser.ParsePropertyBody(fileLines, lix, out bool isInf1, out bool isVoidLen1, out int st, out int tr);
                if (!isInf1)
                {
                    isInf = true;
                }
                if (!isVoidLen1)
                {
                    isVoidLen = true;
                }
            }
            int argSz = 0;
            int reqSz = 0;
            List<ParameterEntry> aL = null;
            // Parameters are read from square brackets for indexers and round brackets otherwise,
            // with properties flagged so their parsing can differ.
            if (fLine.Length > 0)
            {
                ParseParameters(fLine, isCt, isWith, out argSz, out reqSz, out aL);
            }
            MethodEntry mtStr = new MethodEntry(name, pc, isWith, srWs, priv, 
                isProt, isCt, isMPtr, debFlag, isStatic, isVoidLen, isInf, argSz, reqSz, aL);
            // Every member is filed under the current relative scope. Only non-private, non-hidden
            // members are added to the public name index used by ConvertGlobalMethodCalls.
            string relTo = Scope.RelativeName;
            if (!_scopedMethods.ContainsKey(relTo))
            {
                _scopedMethods.Add(relTo, new List<MethodEntry>());
            }
            _scopedMethods[relTo].Add(mtStr);
            if (!priv && !mtStr.IsHidden)
            {
                _publicMethods.Add(mtStr, name);
            }
        }
        //<-------------------------->
        internal static void ConvertClassFields(ref string line, bool skipValueKeyword, string className, string outerClassName,
            StringBuilder output, List<string> fileLines, ref int lineIndex, ref bool scopeClosed, bool isStatement,
            out bool abort, Dictionary<string,int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments,
            out bool converted, string indent)
        {
            // Converts references to fields of the class named by the current relative scope. Each
            // field whose name appears unquoted is passed to ConvertFieldReferences at class
            // level, and the first abort stops the rest.
            abort = false;
            converted = false;
            if (_scopedFields.Count == 0)
            {
                return;
            }
            string relFl = Scope.RelativeName;
            List<FieldEntry> fields = null;
            if (_scopedFields.ContainsKey(relFl))
            {
                fields = _scopedFields[relFl];
            }
            else
            {
                return;
            }                
            for (int ix = 0; ix < fields.Count; ix++)
            {
                if (StringMethods.IndexOfUnquoted(line, fields[ix].Name, 0) != -1)
                {
                    // When a setter body is being converted, a field named with the value keyword
                    // is skipped so the setter parameter keeps its meaning.
                    if (!skipValueKeyword || (fields[ix].Name != Keywords.ValueKeyword))
                    {
                        ConvertFieldReferences(ref line, fields[ix], ScopeLevel.ClassLevel, output, fileLines, ref lineIndex, className, outerClassName, ref scopeClosed, isStatement, out abort, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, out converted, indent);
                        if (abort)
                        {
                            return;
                        }
                    }
                }
            }
        }
        internal static void ConvertOuterClassFields(ref string line, bool skipValueKeyword, string className, string outerClassName,
            StringBuilder output, List<string> fileLines, ref int lineIndex, ref bool scopeClosed, bool isStatement, 
            out bool abort, Dictionary<string,int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments,
            out bool converted, string indent)
        {
            // Converts references to instance fields of the enclosing class. Dropping the last
            // segment of the relative scope turns "Outer.Inner" into the key "Outer", and fields
            // are searched at global level.
            abort = false;
            converted = false;
            if (_scopedFields.Count == 0)
            {
                return;
            }
            string relFl = Scope.RelativeName;
            List<FieldEntry> fields = null;
            // Both scope names must be dotted. Otherwise there is no enclosing class and nothing
            // is converted.
            if (relFl.Contains(".") && Scope.FullName.Contains("."))
            {
                int lDot = relFl.LastIndexOf('.');
                relFl = relFl.Substring(0, lDot);
                if (_scopedFields.ContainsKey(relFl))
                {
                    fields = _scopedFields[relFl];
                }
                else
                {
                   return;
                }
            }
            else
            {
                return;
            }
            
            for (int ix = 0; ix < fields.Count; ix++)
            {
                if (StringMethods.IndexOfUnquoted(line, fields[ix].Name, 0) != -1)
                {
                    if (!skipValueKeyword || (fields[ix].Name != Keywords.ValueKeyword))
                    {
                        ConvertFieldReferences(ref line, fields[ix], ScopeLevel.Global, output, fileLines, ref lineIndex, className, outerClassName, ref scopeClosed, isStatement, out abort, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, out converted, indent);
                        if (abort)
                        {
                            return;
                        }
                    }
                }
            }
        }
        internal static void ConvertOuterClassStaticFields(ref string line, bool skipValueKeyword, string className, string outerClassName,
            StringBuilder output, List<string> fileLines, ref int lineIndex, ref bool scopeClosed, bool isStatement, 
            out bool abort, Dictionary<string,int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments,
            out bool converted, string indent)
        {
            // Converts references to static fields of the enclosing class at class level, using
            // the same parent-key trimming but skipping instance fields.
            abort = false;
            converted = false;
            if (_scopedFields.Count > 0 && Scope.FullName.Contains(".") && Scope.RelativeName.Contains("."))
            {
                string relFl = Scope.RelativeName;
                int lDot = relFl.LastIndexOf('.');
                string innCls = relFl.Substring(0, lDot);
                if (_scopedFields.ContainsKey(innCls))
                {
                    List<FieldEntry> fields = _scopedFields[innCls];
                    for (int ix = 0; ix < fields.Count; ix++)
                    {
                        if (fields[ix].IsStatic && (StringMethods.IndexOfUnquoted(line, fields[ix].Name, 0) != -1))
                        {
                            if (!skipValueKeyword || (fields[ix].Name != Keywords.ValueKeyword))
                            {
                                ConvertFieldReferences(ref line, fields[ix], ScopeLevel.ClassLevel, output, fileLines, ref lineIndex,
                                    className, outerClassName, ref scopeClosed, isStatement, out abort, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments,
                                    out converted, indent);
                                if (abort)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        internal static void ConvertGlobalFields(ref string line, bool skipValueKeyword, string className, string outerClassName,
            StringBuilder output, List<string> fileLines, ref int lineIndex, ref bool scopeClosed, bool isStatement, 
            out bool abort, Dictionary<string,int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments,
            out bool converted, string indent)
        {
            // Every global field whose name appears unquoted is converted at local level. Unlike
            // the class variants, no value-keyword skip is applied.
            abort = false;
            converted = false;
            for (int ix = 0; ix < _globalFields.Count; ix++)
            {
                if (StringMethods.IndexOfUnquoted(line, _globalFields[ix].Name, 0) != -1)
                {
                    ConvertFieldReferences(ref line, _globalFields[ix], ScopeLevel.Local, output, fileLines, ref lineIndex, 
                        className, outerClassName, ref scopeClosed, isStatement, out abort, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, out converted, indent);
                    if (abort)
                    {
                        return;
                    }
                }
            }
        }
        internal static void ConvertPublicFields(ref string line, bool skipValueKeyword, string className, string outerClassName,
            StringBuilder output, List<string> fileLines, ref int lineIndex, ref bool scopeClosed, bool isStatement, 
            out bool abort, Dictionary<string,int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments, 
            out bool converted, string indent)
        {
            // Converts dotted references to public fields, such as "obj.Count". It uses the same
            // unquoted-dot scan and one-try-per-name rule as the method pass in
            // ConvertGlobalMethodCalls.
            abort = false;
            converted = false;
            if (_publicFields.Count == 0)
            {
                return;
            }
            Dictionary<string, string> ranVarDict = new Dictionary<string,string>();
            int fromIndex1 = -1;
            while ((fromIndex1 = StringMethods.IndexOfUnquoted(line, '.', fromIndex1 + 1, true)) > -1)
            {
                // A trailing dot has nothing after it and ends the scan.
                if (fromIndex1 == line.Length-1)
                {
                    return;
                }
                int fInd = fromIndex1 + 1;
                string csVarName = StringMethods.ReadIdentifier(line.Substring(fInd));
                if (csVarName.Length == 0 || ranVarDict.ContainsKey(csVarName))
                {
                    continue;
                }
                ranVarDict.Add(csVarName, null);
                if (!skipValueKeyword || (csVarName != Keywords.ValueKeyword))
                {
                    List<FieldEntry> fields = _publicFields.Find(csVarName);
                    if (fields != null)
                    {
                        foreach (FieldEntry field in fields)
                        {
                            ConvertFieldReferences(ref line, field, ScopeLevel.Global, output, fileLines, ref lineIndex, 
                                className, outerClassName, ref scopeClosed, isStatement, out abort, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, out converted, indent);
                            if (abort)
                            {
                                return;
                            }
                        }
                    }
                    // The cursor moves to the end of the identifier only when it was looked up. A
                    // skipped value keyword is passed over one dot at a time.
                    fromIndex1 += csVarName.Length-1;
                }
            }
        }
        static void ConvertFieldReferences(ref string line, FieldEntry field, ScopeLevel level, StringBuilder output, List<string> fileLines, ref int lineIndex,
            string className, string outerClassName, ref bool scopeClosed, bool isStatement,
            out bool abort, Dictionary<string,int> tempRefCounters, string methodCallerPrefix, bool convertRefArguments, bool convertOutArguments, 
            out bool converted, string indent)
        {
            // Converts each occurrence of one field through its type, then, for a field holding a
            // delegate, converts calls through it and adds ".invoke".
            abort = false;
            converted = false;
            int foundAt = -1, nRemLen, consumed;
            string word;
            // Each hit is converted through the field's type, and the search position is shifted
            // by the change in nRemLen so that inserted text is not searched again.
            while ((foundAt = MemberFinder.FindField(line, field.Name, level, foundAt, field.IsStatic,
                field.IsPrivate, field.IsProtected, out word, className, outerClassName, Imports.Usings, out nRemLen, out consumed,
                false, isStatement, CodeOrigin.UserCode)) > -1)
            {
                int previousRemLen = nRemLen;
                field.Type.ConvertReference(ref line, word, false, ref nRemLen, ref consumed, field.IsStatic, fileLines, lineIndex,
                    output, ref scopeClosed, out abort);
                if (abort)
                {
                    return;
                }
                foundAt += nRemLen - previousRemLen;
            }
            // A delegate field is also run through ConvertMethodCalls with the None scope and
            // appendInvoke set. That combination passes the ownership gate even with an empty base
            // class name, so calls like f(x) get their arguments converted and become f.invoke(x).
            if (field.DelegateMethod != null)
            {
                bool imFl = false;
                ConvertMethodCalls(ref line, field.DelegateMethod, field.Name, MethodScope.None, level, className, "", outerClassName, false, isStatement, output, fileLines, ref lineIndex, tempRefCounters, methodCallerPrefix, convertRefArguments, convertOutArguments, ref converted, ref imFl, ref scopeClosed, out abort, true);
                if (abort)
                {
                    return;
                }
                // As in the method passes, statements added before a return line make
                // ParameterConverter close the scope they opened.
                if (imFl && line.TrimStart(new char[0]).StartsWith(Keywords.ReturnKeyword + " "))
                {
                    ParameterConverter.CloseScope(ref line, fileLines, ref lineIndex, indent);
                }
            }
        }
        internal static bool IsDelegateType(string typeName)
        {
            // The short-name set is checked first, so unknown names are rejected without scanning
            // the delegate tables.
            string varNm = StringMethods.GetShortName(typeName);
            if (!_delegateNames.ContainsKey(varNm))
            {
                return false;
            }

            // A private delegate of the current relative scope matches by short name.
            if (_privateDelegates.Count > 0)
            {
                string flR = Scope.RelativeName;
                if (_privateDelegates.ContainsKey(flR) && _privateDelegates[flR].ContainsKey(varNm))
                {
                    return true;
                }
            }

            if (_delegates.ContainsKey(typeName))
            {
                return true;
            }
            // If no key matches exactly, the first key in enumeration order that StructureExplorer
            // relates to the name through an outer class, given the current namespace and usings,
            // is accepted.
            foreach (string nm in _delegates.Keys)
            {
                if (StructureExplorer.OuterClassRelationship(typeName, nm, Scope.Namespace, Imports.Usings))
                {
                    return true;
                }
            }
            return false;
        }

        internal static DelegateEntry GetDelegate(string typeName)
        {
            // Uses the same lookup order as IsDelegateType, private delegates of the current scope
            // first and then an exact key and then an outer-class match, but returns the entry.
            // Null means the name is not a known delegate.
            string varNm = StringMethods.GetShortName(typeName);
            if (!_delegateNames.ContainsKey(varNm))
            {
                return null;
            }

            if (_privateDelegates.Count > 0)
            {
                string flR = Scope.RelativeName;
                if (_privateDelegates.ContainsKey(flR) && _privateDelegates[flR].ContainsKey(varNm))
                {
                    return _privateDelegates[flR][varNm];
                }
            }

            if (_delegates.ContainsKey(typeName))
            {
                return _delegates[typeName];
            }
            else
            {
                foreach (string nm in _delegates.Keys)
                {
                    if (StructureExplorer.OuterClassRelationship(typeName, nm, Scope.Namespace, Imports.Usings))
                    {
                        return _delegates[nm];
                    }
                }
            }
            return null;
        }
        internal static bool IsInterface(string name)
        {
            //is it an interface name?
            if (_interfaces.ContainsKey(name))
            {
                return true;
            }
            foreach (string key in _interfaces.Keys)
            {
                if (StructureExplorer.OuterClassRelationship(name, key, Scope.Namespace, Imports.Usings))
                {
                    return true;
                }
            }
            return false;
        }
        internal static List<OperatorEntry> GetOperators(string typeName, string namespaceName, out bool found)
        {
            // An exact key is used only if it names a class or struct. An exact key naming an
            // interface returns not found without scanning. found may be true while the list is
            // null, because operator lists are only created when the Members pass records an
            // operator.
            if (_typeEntries != null)
            {
                if (_typeEntries.ContainsKey(typeName))
                {
                    if (_typeEntries[typeName].TypeOf == TypeKind.ClassType || _typeEntries[typeName].TypeOf == TypeKind.StructType)
                    {
                        found = true;
                        return _typeEntries[typeName].TargetOperators;
                    }
                }
                else
                {
                    // Without an exact key, the first class or struct entry related to the type
                    // through an outer class in the given namespace supplies the operators.
                    foreach (string bla in _typeEntries.Keys)
                    {
                        if (_typeEntries[bla].TypeOf == TypeKind.ClassType || _typeEntries[bla].TypeOf == TypeKind.StructType)
                        {
                            if (StructureExplorer.OuterClassRelationship(typeName, bla, namespaceName, Imports.Usings))
                            {
                                found = true;
                                return _typeEntries[bla].TargetOperators;
                            }
                        }
                    }
                }
            }
            found = false;
            return null;
        }
        //<-------------------------->
        internal static void AddMethodFromDeclaration(MemberDeclaration declaration, string ownerClass, bool isGenericParameter)
        {
            // A declaration counts as typed only when it has a type with a non-empty anonymous
            // class name. Untyped declarations get no MemberType.
            bool hasType;
            if (declaration.Type == null)
            {
                hasType = false;
            }
            else if (declaration.Type.AnonymousClassName.Length > 0)
            {
                hasType = true;
            }
            else
            {
                hasType = false;
            }
            string nClass, memberName, tag;
            if (hasType)
            {
                nClass = declaration.Type.TypeName;
                // A member typed by a generic parameter of its owner is resolved to the current
                // scope's argument at that index. When one is found, the member is no longer
                // marked as generic.
                if (declaration.GenericParameterIndex > -1)
                {
                    string gClass = Scope.GetTypeParameter(declaration.GenericParameterIndex);
                    if (gClass.Length > 0)
                    {
                        nClass = gClass;
                        isGenericParameter = false;
                    }
                }
                memberName = declaration.Type.MemberName;
                tag = declaration.Type.Tag;
            }
            else
            {
                nClass = "";
                memberName = "";
                tag = "";
            }
            MemberType iStr;
            if (hasType)
            {
                iStr = new MemberType(nClass, Scope.Namespace, memberName, tag, declaration.Type.IsGeneric, Scope.IsTypeParameter(nClass), isGenericParameter);
            }
            else
            {
                iStr = null;
            }
            // The entry takes the parameter count as both total and required, and it passes
            // IsProtected in both the private and the protected positions.
            MethodEntry iBuc = new MethodEntry(
                declaration.Name,
                ownerClass,
                false,
                iStr,
                declaration.IsProtected,
                declaration.IsProtected,
                false,
                hasType,
                false,
                declaration.IsStatic,
                false,
                false,
                declaration.ParameterCount,
                declaration.ParameterCount,
                declaration.Parameters
                );
            string ix = Scope.RelativeName;
            if (!_scopedMethods.ContainsKey(ix))
            {
                _scopedMethods.Add(ix, new List<MethodEntry>());
            }
            _scopedMethods[ix].Add(iBuc);
            // The entry is filed under the current relative scope and is publicly indexed unless
            // the entry or its attributes mark it hidden.
            if (!iBuc.IsHidden && !AttributeRules.IsHidden(declaration.Attributes))
            {
                _publicMethods.Add(iBuc, declaration.Name);
            }
        }
        internal static void AddPropertyFromDeclaration(MemberDeclaration declaration, string ownerClass, bool isGenericParameter)
        {
            // Properties resolve generic parameter types the same way as methods, but the
            // declaration's type is read without a null check.
            string tStr = declaration.Type.TypeName;
            if (declaration.GenericParameterIndex > -1)
            {
                string c1 = Scope.GetTypeParameter(declaration.GenericParameterIndex);
                if (c1.Length > 0)
                {
                    tStr = c1;
                    isGenericParameter = false;
                }
            }
            MemberType xStr = new MemberType(tStr,
                Scope.Namespace,
                declaration.Type.MemberName,
                declaration.Type.Tag,
                declaration.Type.IsGeneric,
                Scope.IsTypeParameter(tStr),
                isGenericParameter);
            // Properties are stored as method entries with no parameters. The position that
            // AddMethod fills from isVoidLen receives the negation of IsReadOnly.
            MethodEntry gBucket = new MethodEntry(
            declaration.Name,
            ownerClass,
            false,
            xStr,
            declaration.IsProtected,
            declaration.IsProtected,
            true,
            false,
            false,
            declaration.IsStatic,
            !declaration.IsReadOnly,
            false,
            0,
            0,
            null
            );
            // Filed under the current relative scope. The public index uses the entry's own name.
            string clRef = Scope.RelativeName;
            if (!_scopedMethods.ContainsKey(clRef))
            {
                _scopedMethods.Add(clRef, new List<MethodEntry>());
            }
            _scopedMethods[clRef].Add(gBucket);
            if (!gBucket.IsHidden && !AttributeRules.IsHidden(declaration.Attributes))
            {
                _publicMethods.Add(gBucket, gBucket.Name);
            }
        }
        internal static void AddFieldFromDeclaration(MemberDeclaration declaration, string ownerClass, bool isGenericParameter)
        {
            // A generic parameter type is resolved to the current scope's argument when one
            // exists.
            string nClass = declaration.Type.TypeName;
            if (declaration.GenericParameterIndex > -1)
            {
                string gClass = Scope.GetTypeParameter(declaration.GenericParameterIndex);
                if (gClass.Length > 0)
                {
                    nClass = gClass;
                    isGenericParameter = false;
                }
            }
            // Declared fields are class-scope, never private and never read-only or constant.
            // Protected ones stay out of the public index through AddField's protected check.
            AddField(declaration.Name,
                ownerClass,
                true,
                declaration.IsProtected ? "protected" : "public",
                declaration.Type.MemberName,
                declaration.IsStatic,
                declaration.Type.Tag,
                false,
                declaration.IsProtected,
                nClass,
                false,
                false,
                0,
                isGenericParameter);
        }
        //<-------------------------->
        internal static bool IsTypeInScope(string typeName, string scopeName)
        {
            // Uses both the relative-key type entries and the short-name scope lists built in the
            // Types pass.
            return MemberLookup.IsTypeInScope(typeName, scopeName, _typeEntries, _typeScopes);
        }

        internal static string GetTypeScope(string typeName)
        {
            return MemberLookup.GetTypeScope(typeName, _typeEntries, _typeScopes);
        }

        internal static List<FieldEntry> CurrentScopeFields
        {
            get
            {
                // Returns the field list of the current relative scope, or null when that scope
                // has none. Callers must check for null.
                if (_scopedFields.Count > 0)
                {
                    string relScope = Scope.RelativeName;
                    if (_scopedFields.ContainsKey(relScope))
                    {
                        return _scopedFields[relScope];
                    }
                }
                return null;
            }
        }

        internal static bool IsDelegateFieldOfType(string name, string typeName)
        {
            // Only plain identifiers are checked. The type is compared by short name with each
            // delegate entry's owner class.
            if (Syntax.IsIdentifier(name))
            {
                string eTyp = StringMethods.GetShortName(typeName);
                // Public entries found under the name are checked first, then the current scope's
                // entries, which also need the exact name.
                List<MethodEntry> methods = _publicMethods.Find(name);
                if (methods != null)
                {
                    foreach (MethodEntry n in methods)
                    {
                        if (n.IsDelegate && (eTyp == StringMethods.GetShortName(n.OwnerClass)))
                        {
                            return true;
                        }
                    }
                }
                if (_scopedMethods.Count > 0)
                {
                    string relScope = Scope.RelativeName;
                    if (_scopedMethods.ContainsKey(relScope))
                    {
                        List<MethodEntry> scoped = _scopedMethods[relScope];
                        for (int ix = 0; ix < scoped.Count; ix++)
                        {
                            if (scoped[ix].IsDelegate && eTyp == StringMethods.GetShortName(scoped[ix].OwnerClass))
                            {
                                if (scoped[ix].Name == name)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        internal static bool IsScopedMethod(string name)
        {
            return MemberLookup.IsScopedMethod(name, _scopedMethods);
        }
        internal static bool IsDelegateMethod(string name)
        {
            // Each of these overloads finds the entry through the shared member lookup and reports
            // false, with empty outs, when it is missing.
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null)
            {
                return method.IsDelegate;
            }
            return false;
        }
        internal static bool IsDelegateMethod(string name, out bool isLambda)
        {
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null)
            {
                isLambda = method.IsLambda;
                return method.IsDelegate;
            }
            isLambda = false;
            return false;
        }
        internal static bool IsDelegateMethod(string name, out bool isLambda, out string anonymousClassName)
        {
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            // The anonymous class name is only available when the entry has a type. Entries
            // without one report false.
            if (method != null && method.Type != null)
            {
                isLambda = method.IsLambda;
                anonymousClassName = method.Type.AnonymousClassName;//name used to create anon class
                return method.IsDelegate;
            }
            isLambda = false;
            anonymousClassName = "";
            return false;
        }
        internal static bool IsMethod(string name)
        {
            return MemberLookup.IsMethod(name, _scopedMethods, _publicMethods);
        }
        static bool IsMethodCall(string name)
        {
            // True only for entries flagged as methods. Delegates and properties are reported
            // false, which DetermineClassBaseInfo depends on.
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null)
            {
                return method.IsMethod;
            }
            return false;
        }
        internal static bool IsNonMethodMember(string name)
        {
            // Reports members that are neither methods nor delegates, such as properties. A name
            // not yet acquired gives false.
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null)
            {
                return (!method.IsMethod && !method.IsDelegate);
            }
            //not a method that is known yet.
            return false;
        }
        internal static bool IsMethodReturningPrimitive(string name)
        {
            // Entries without a type, such as abstract or extern members from AddMethod, report
            // false.
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null && method.Type != null)
            {
                return method.Type.IsPrimitive;
            }
            return false;
        }
        internal static string GetMethodReturnType(string name)
        {
            return MemberLookup.GetMethodReturnType(name, _scopedMethods, _publicMethods);
        }
        internal static string GetMethodJavaType(string name)
        {
            // Returns the Java type name of the entry's type, or an empty string when there is no
            // entry or no type.
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null && method.Type != null)
            {
                return method.Type.JavaTypeName;
            }
            return "";
        }
        internal static bool IsMethodReturningInstance(string name)
        {
            // True only for instance results whose type is not static.
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null && method.Type != null)
            {
                return method.Type.IsInstance && !method.Type.IsStatic;
            }
            return false;
        }
        internal static bool FindMethod(string name, out string cls, 
            out string rTp, out string fNm)
        {
            return MemberLookup.FindMethod(name, out cls, out rTp, out fNm, _scopedMethods, _publicMethods);
        }

        internal static bool FindField(string name, out string owner, out string retTyp, out string fieldName)
        {
            return MemberLookup.FindField(name, out owner, out retTyp, out fieldName, _globalFields, _scopedFields, _publicFields);
        }
        internal static string GetMemberType(string name, int position)
        {
            return MemberLookup.GetMemberType(name, _globalFields, _scopedFields, _publicFields, _scopedMethods, _publicMethods, position);            
        }

        internal static string GetIndexerType(string name, int position)
        {
            return IndexerConversion.GetIndexerType(name, _globalFields, _scopedFields, _publicFields, _scopedMethods, _publicMethods, position);
        }
        internal static bool FindFieldOwner(string name, out string owner, out string retTyp)
        {
            return MemberLookup.FindFieldOwner(name, out owner, out retTyp, _globalFields, _scopedFields, _publicFields);
        }
        internal static bool FindMethodOwner(string name, out string owner, out string retTyp)
        {
            return MemberLookup.FindMethodOwner(name, out owner, out retTyp, _scopedMethods, _publicMethods);
        }
        /// <summary>
        /// Besides the field tables, enum and struct names recorded in the Types pass count as
        /// defined members.
        /// </summary>
        internal static bool IsDefinedMember(string name)
        {
            return MemberLookup.IsDefinedMember(name, _globalFields, _scopedFields, _publicFields, MemberNames.EnumNames, MemberNames.StructNames);
        }

        internal static bool IsGlobalFieldDefined(string name)
        {
            return MemberNames.IsFieldDefined(name, _globalFields);
        }

        internal static void CopyGlobalFields(string name,
            List<FieldEntry> fields)
        {
            MemberNames.CopyFields(name, _globalFields, fields);
        }

        internal static bool IsFieldOfClass(string name, string className)
        {
            return MemberLookup.IsFieldOfClass(name, className, _scopedFields);
        }

        internal static bool IsGlobalField(string name)
        {
            return MemberLookup.IsGlobalField(name, _globalFields);
        }
        internal static bool IsVariableWithConstructor(string name)
        {
            // Only plain identifiers are checked, and only against the global list. A scoped or
            // public field is never reported.
            if (_globalFields.Count > 0 && Syntax.IsIdentifier(name))
            {
                for (int ix = 0; ix < _globalFields.Count; ix++)
                {
                    if (_globalFields[ix].Name == name)
                    {
                        if (_globalFields[ix].HasConstructor)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        internal static bool IsReadOnlyField(string name)
        {
            // Only fields of the current relative scope are checked. Hidden fields are reported as
            // read-only as well.
            if (_scopedFields.Count > 0 && Syntax.IsIdentifier(name))
            {
                string rLevel = Scope.RelativeName;
                if (_scopedFields.ContainsKey(rLevel))
                {
                    List<FieldEntry> fields = _scopedFields[rLevel];
                    for (int ix = 0; ix < fields.Count; ix++)
                    {
                        if (fields[ix].IsReadOnly || fields[ix].IsHidden)
                        {
                            if (fields[ix].Name == name)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        
        internal static string GetGlobalFieldType(string name)
        {
            return MemberLookup.GetGlobalFieldType(name, _globalFields);
        }
        internal static string GetFieldType(string name)
        {
            return MemberLookup.GetFieldType(name, _globalFields, _scopedFields, _publicFields);
        }
        
        internal static bool IsFieldPrimitive(string name)
        {
            FieldEntry field = MemberLookup.FindFieldEntry(name, _globalFields, _scopedFields, _publicFields);
            if (field != null && field.Type != null)
            {
                return field.Type.IsPrimitive;
            }
            return false;
        }
        internal static string GetFieldTypeName(string name)
        {
            return MemberLookup.GetFieldTypeName(name, _globalFields, _scopedFields, _publicFields);
        }
        internal static string GetScopedFieldType(string name)
        {
            return MemberLookup.GetScopedFieldType(name, _scopedFields);
        }

        internal static bool IsEventField(string name)
        {
            // A leading this prefix is removed so "this.Changed" is looked up as "Changed".
            Syntax.StripThisPrefix(ref name);
            FieldEntry field = MemberLookup.FindFieldEntry(name, _globalFields, _scopedFields, _publicFields);
            if (field != null && field.Type.IsEvent)
            {
                return true;
            }
            return false;
        }
        internal static bool IsEventMethod(string name)
        {
            // True only when the method entry has a type flagged as an event.
            Syntax.StripThisPrefix(ref name);
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null)
            {
                if (method.Type != null)
                {
                    if (method.Type.IsEvent)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        internal static bool IsFieldReturningInstance(string name)
        {
            FieldEntry field = MemberLookup.FindFieldEntry(name, _globalFields, _scopedFields, _publicFields);
            if (field != null)
            {
                return field.Type.IsInstance;
            }
            return false;
        }

        internal static bool IsField(string name)
        {
            return MemberLookup.IsField(name, _globalFields, _scopedFields, _publicFields);
        }
        internal static bool IsScopedField(string name)
        {
            return MemberLookup.IsScopedField(name, _scopedFields);
        }
        internal static bool IsScopedField(string name, out bool isStatic)
        {
            return MemberLookup.IsScopedField(name, out isStatic, _scopedFields);
        }

        /// <summary>
        /// isDelegate is meaningful only when the method returns true. Otherwise it is false.
        /// </summary>
        internal static bool IsFieldBackedMethod(string name, out bool isDelegate)
        {
            MethodEntry method = MemberLookup.FindMethodEntry(name, _scopedMethods, _publicMethods);
            if (method != null && method.Type != null)
            {
                if (method.Type.IsFieldBacked)
                {
                    isDelegate = method.IsDelegate;
                    return true;
                }
            }
            isDelegate = false;
            return false;
        }
        internal static bool IsFieldBackedField(string name)
        {
            // The public index is passed as null, so only global and scoped fields are searched.
            FieldEntry field = MemberLookup.FindFieldEntry(name, _globalFields, _scopedFields, null);
            if (field != null)
            {
                return field.Type.IsFieldBacked;
            }
            return false;
        }
        /// <summary>
        /// Type entries keyed by relative scope names, each holding the kind, interfaces, default
        /// constructor and operator list.
        /// </summary>
        private static Dictionary<string, TypeEntry> _typeEntries = new Dictionary<string, TypeEntry>();
        /// <summary>
        /// Short type name to every relative scope key registered under it, so nested types sharing
        /// a name can all be found.
        /// </summary>
        private static Dictionary<string, List<string>> _typeScopes = new Dictionary<string, List<string>>();
        /// <summary>
        /// Relative interface key to short interface name, for non-private interfaces only.
        /// </summary>
        private static Dictionary<string, string> _interfaces = new Dictionary<string, string>();
        /// <summary>
        /// Non-private delegates keyed by relative scope plus name, or by the bare name at top
        /// level.
        /// </summary>
        private static Dictionary<string, DelegateEntry> _delegates = new Dictionary<string, DelegateEntry>();
        /// <summary>
        /// Private delegates grouped by the relative scope that declared them, and then by name.
        /// </summary>
        private static Dictionary<string, Dictionary<string, DelegateEntry>> _privateDelegates = new Dictionary<string, Dictionary<string, DelegateEntry>>();
        /// <summary>
        /// Set of short delegate names, with null values, used as a quick filter before the slower
        /// delegate lookups.
        /// </summary>
        private static Dictionary<string, string> _delegateNames = new Dictionary<string, string>();
        /// <summary>
        /// Fields outside class scope, at most one per name when added through AddField. Entries
        /// are dropped by block level and by ClearGlobalFields but not by Clear.
        /// </summary>
        private static List<FieldEntry> _globalFields = new List<FieldEntry>();
        /// <summary>
        /// Class-scope fields grouped by the relative scope they were declared in.
        /// </summary>
        private static Dictionary<string, List<FieldEntry>> _scopedFields = new Dictionary<string, List<FieldEntry>>();
        /// <summary>
        /// Name index of class-scope fields that are neither private nor protected, used for dotted
        /// access from other classes.
        /// </summary>
        private static NameIndex<FieldEntry> _publicFields = new NameIndex<FieldEntry>();
        /// <summary>
        /// Methods, properties and delegates grouped by the relative scope that declared them.
        /// </summary>
        private static Dictionary<string, List<MethodEntry>> _scopedMethods = new Dictionary<string, List<MethodEntry>>();
        /// <summary>
        /// Name index of non-private, non-hidden methods, used by ConvertGlobalMethodCalls and the
        /// name-based lookups.
        /// </summary>
        private static NameIndex<MethodEntry> _publicMethods = new NameIndex<MethodEntry>();
    }
}
