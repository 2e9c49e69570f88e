internal static partial class ReplacementUtil
{
    /// <summary>
    /// Rewrites C# library calls in the code string into Java forms, in a fixed sequence of passes.
    /// Each pass searches the whole current text again, so later passes see what earlier ones
    /// wrote. Settings decide what runs: in limited conversion only the enabled equality and string
    /// passes and the Boolean pass run, and everything after the early return below is skipped.
    /// </summary>
    internal static void Convert(ref string code)
    {               
        // Every pattern searched in this block contains a '.', so text without one is skipped
        // before any scanning.
        if (!ConversionSettings.IsLimitedConversion || ConversionSettings.ConvertEqualityMethods)
            if (StringSearch.IndexOf(code, '.') > -1)
            {
                var index = -1;
                // Turns a two-argument ReferenceEquals call into a Java reference comparison; for
                // example, object.ReferenceEquals(a, b) becomes a == b. Each search restarts one
                // character past the last hit, so a hit that is not rewritten is stepped over
                // rather than found again.
                while ((index = StringHelper.IndexOf(code, ".ReferenceEquals(", index + 1, false, true)) > -1)
                {
                    var openingParenthesisIndex = StringSearch.IndexOf(code, '(', index);
                    var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                    if (closingParenthesisIndex > -1)
                    {
                        var argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                        if (argument.Length > 0)
                        {
                            var arguments = StringHelper.Split(argument, ',');
                            if (arguments.Length == 2)
                            {
                                // The qualifier is the expression before the dot, such as object.
                                // The rewrite replaces from its start through the closing
                                // parenthesis, so a call with no qualifier is left as it is.
                                var expression = ExpressionHelper.GetQualifier(code, index, QualifierOptions.None);
                                if (expression.Length > 0)
                                {
                                    var qualifierStart = StringSearch.LastIndexOf(code, expression, index);
                                    // A '!' before the qualifier, with whitespace allowed in
                                    // between, is folded into the result:
                                    // !object.ReferenceEquals(a, b) becomes a != b, and the
                                    // replaced span starts at the '!'.
                                    if (qualifierStart > 0 && StringHelper.PrecedingNonWhitespaceChar(code, qualifierStart - 1) == '!')
                                    {
                                        var negation = StringSearch.LastIndexOf(code, '!', qualifierStart - 1);
                                        StringHelper.Replace(ref code, negation, closingParenthesisIndex + 1 - negation, arguments[0].Trim() + " != " + arguments[1].Trim());
                                    }
                                    else
                                    {
                                        StringHelper.Replace(ref code, qualifierStart, closingParenthesisIndex + 1 - qualifierStart, arguments[0].Trim() + " == " + arguments[1].Trim());
                                    }
                                }
                            }
                        }
                    }
                }
                var index1 = -1;
                // Handles the two-argument form X.Equals(a, b). The text .ReferenceEquals( does
                // not contain .Equals(, so this search does not pick up ReferenceEquals calls.
                while ((index1 = StringHelper.IndexOf(code, ".Equals(", index1 + 1, false, true)) > -1)
                {
                    var openingParenthesisIndex = StringSearch.IndexOf(code, '(', index1);
                    var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                    if (closingParenthesisIndex > -1)
                    {
                        var argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                        if (argument.Length > 0)
                        {
                            var arguments = StringHelper.Split(argument, ',');
                            if (arguments.Length == 2)
                            {
                                var expression =
                  ExpressionHelper.GetQualifier(code, index1, QualifierOptions.None);
                                string receiverType, receiverPrefix, receiverSuffix;
                                // Only a qualifier that is not a variable, such as a type name,
                                // marks the static two-argument form. When the qualifier is a
                                // variable, the call is left unchanged.
                                if (expression.Length > 0 && !VariableHelper.IsVariable(expression, true, out receiverType, out receiverPrefix, out receiverSuffix))
                                {                        
                                    var qualifierStart = StringSearch.LastIndexOf(code, expression, index1);
                                    var qualifier = arguments[0].Trim();
                                    var argument0 = arguments[1].Trim();
                                    // Example: object.Equals(x, y) becomes x.equals(y), and
                                    // qualifierStart is where x now begins.
                                    StringHelper.Replace(ref code, qualifierStart, closingParenthesisIndex + 1 - qualifierStart, qualifier + ".equals(" + argument0 + ")");

                                    string typeName, prefix, suffix;
                                    // When the new receiver is a plain variable of array type,
                                    // with no prefix or suffix text around the name, it is handed
                                    // to ArrayMethodConverter.Convert together with its helper
                                    // class name, object name and instance flag.
                                    if (VariableHelper.IsVariable(qualifier, true, out typeName, out prefix, out suffix) && prefix.Length == 0 && suffix.Length == 0 && VariableHelper.IsArray(typeName))
                                    {
                                        bool converted;
                                        // beginIndex points just past the receiver name, at the
                                        // '.' of the .equals( call written above.
                                        var beginIndex = qualifierStart + qualifier.Length;
                                        var type = ArrayMethodConverter.GetHelperClassName(typeName);
                                        var objectName = GetObjectName(typeName);
                                        var isInstanceMethod = VariableHelper.IsInstanceType(typeName);
                                        ArrayMethodConverter.Convert(ref code, qualifier, false, ref qualifierStart, ref beginIndex, objectName, type, isInstanceMethod, out converted);
                                    }
                                }
                            }
                        }                                                    
                    }
                }
            }
        //Strings
        if (!ConversionSettings.IsLimitedConversion || ConversionSettings.ConvertStringMethods)
        {
            // As with the equality block, the string passes run only when the text contains a dot,
            // since every pattern below has one.
            if (StringSearch.IndexOf(code, '.') > -1)
            {
                ConvertUnaryStringMethods(ref code);            
                ConvertBinaryStringMethods(ref code);
                // Both longer spellings are first reduced to String.IsNullOrEmpty, so the loop
                // below has a single pattern to find.
                StringHelper.Replace(ref code, @"System.String.IsNullOrEmpty", @"String.IsNullOrEmpty", true, false, true);
                StringHelper.Replace(ref code, @"string.IsNullOrEmpty", @"String.IsNullOrEmpty", true, false, true);
                var index = -1;
                int openingParenthesisIndex, closingParenthesisIndex;
                string argument;
                // Only calls with exactly one argument are rewritten. Only the name before the '('
                // is replaced, so the argument list stays as written, and the helper class is
                // recorded in HelperClassUsage. Example: String.IsNullOrEmpty(s) becomes the
                // helper's isNullOrEmpty(s).
                while ((index = StringHelper.IndexOfWholeWord(code, @"String.IsNullOrEmpty(", index + 1, false, true)) > -1)
                {
                    openingParenthesisIndex = StringSearch.IndexOf(code, '(', index);
                    closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                    if (closingParenthesisIndex > -1)
                    {
                        argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                        if (argument.Length > 0 && StringHelper.Split(argument, ',').Length == 1)
                        {
                            HelperClassUsage.Add(HelperClass.DotNetToJavaStringHelper);                                                                                    
                            StringHelper.Replace(ref code, index, openingParenthesisIndex - index, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + @".isNullOrEmpty");
                        }
                    }
                }
                StringHelper.Replace(ref code, @"System.String.IsNullOrWhiteSpace", @"String.IsNullOrWhiteSpace", true, false, true);
                StringHelper.Replace(ref code, @"string.IsNullOrWhiteSpace", @"String.IsNullOrWhiteSpace", true, false, true);
                index = -1;
                // Follows the same scheme as IsNullOrEmpty: one-argument calls get the helper's
                // isNullOrWhiteSpace name and register the helper class.
                while ((index = StringHelper.IndexOfWholeWord(code, @"String.IsNullOrWhiteSpace(", index + 1, false, true)) > -1)
                {
                    openingParenthesisIndex = StringSearch.IndexOf(code, '(', index);
                    closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                    if (closingParenthesisIndex > -1)
                    {
                        argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                        if (argument.Length > 0 && StringHelper.Split(argument, ',').Length == 1)
                        {
                            HelperClassUsage.Add(HelperClass.DotNetToJavaStringHelper);
                            StringHelper.Replace(ref code, index, openingParenthesisIndex - index, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + @".isNullOrWhiteSpace");
                        }
                    }
                }
                //String.Join
                StringHelper.Replace(ref code, @"System.String.Join", @"String.Join", true, false, true);
                StringHelper.Replace(ref code, @"string.Join", @"String.Join", true, false, true);
                index = -1;
                // Only two-argument Join calls are redirected to the helper's join. Calls with any
                // other number of arguments keep the C# name.
                while ((index = StringHelper.IndexOfWholeWord(code, @"String.Join(", index + 1, false, true)) > -1)
                {
                    openingParenthesisIndex = StringSearch.IndexOf(code, '(', index);
                    closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                    if (closingParenthesisIndex > -1)
                    {
                        argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                        if (argument.Length > 0)
                        {
                            var arguments = StringHelper.Split(argument, ',');
                            if (arguments.Length == 2)
                            {
                                HelperClassUsage.Add(HelperClass.DotNetToJavaStringHelper);
                                StringHelper.Replace(ref code, index, openingParenthesisIndex - index, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + @".join");
                            }
                        }
                    }
                }
                // Every spelling of String.Empty becomes the empty string literal.
                StringHelper.Replace(ref code, @"System.String.Empty", @"""""", true, false, true);
                StringHelper.Replace(ref code, @"String.Empty", @"""""", true, false, true);
                StringHelper.Replace(ref code, @"string.Empty", @"""""", true, false, true);
            }
        }
        //Boolean
        if (StringSearch.IndexOf(code, '.') > -1)
        {            
            // Java has no TrueString or FalseString, so the Boolean constants are turned into text
            // with toString(). This pass sits before the limited-conversion return, so it runs in
            // both modes.
            StringHelper.Replace(ref code, @"Boolean.TrueString", @"Boolean.TRUE.toString()", true, false, true);
            StringHelper.Replace(ref code, @"Boolean.FalseString", @"Boolean.FALSE.toString()", true, false, true);            
        }
        // Everything below runs only in full conversion.
        if (ConversionSettings.IsLimitedConversion)
            return;

        //GC
        StringHelper.Replace(ref code, @"System.GC.Collect()", @"System.gc()", true, false, true);
        StringHelper.Replace(ref code, @"GC.Collect()", @"System.gc()", true, false, true);
        StringHelper.Replace(ref code, @"System.GC.WaitForPendingFinalizers()", @"System.runFinalization()", true, false, true);
        StringHelper.Replace(ref code, @"GC.WaitForPendingFinalizers()", @"System.runFinalization()", true, false, true);
        //BigInteger and BigDecimal
        ConvertBigInteger(ref code);
        ConvertBigDecimal(ref code);
        if (StringSearch.IndexOf(code, '.') > -1)
        {                        
            StringHelper.Replace(ref code, @"java.math.BigDecimal.Zero", @"java.math.BigDecimal.ZERO", true, false, true);
            StringHelper.Replace(ref code, @"java.math.BigDecimal.One", @"java.math.BigDecimal.ONE", true, false, true);
            var index = -1;
            // Parse is rewritten only when its first argument is a compile-time constant. One
            // argument gives new java.math.BigInteger(s). A second argument of
            // NumberStyles.Integer adds radix 10 and NumberStyles.HexNumber adds radix 16, so
            // Parse("1A", NumberStyles.HexNumber) becomes new java.math.BigInteger("1A", 16).
            // Other styles leave the call unchanged.
            while ((index = StringHelper.IndexOfWholeWord(code, @"java.math.BigInteger.Parse(", index + 1, false, true)) > -1)
            {
                var openingParenthesisIndex = StringSearch.IndexOf(code, '(', index);
                var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                // An unmatched parenthesis or an empty argument list returns from Convert itself.
                // In that case the Byte, DayOfWeek, date, thread, environment and array passes
                // below do not run for this text.
                if (closingParenthesisIndex == -1)
                    return;
                var argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                if (argument.Length == 0)
                    return;
                var arguments = StringHelper.Split(argument, ',');
                if (StringHelper.IsCompilationTimeConstant(arguments[0].Trim()))
                {
                    if (arguments.Length == 1)
                        StringHelper.Replace(ref code, index, closingParenthesisIndex + 1 - index, @"new java.math.BigInteger(" + arguments[0].Trim() + ")");
                    else if (arguments.Length == 2)
                    {
                        if (arguments[1].Trim() == @"System.Globalization.NumberStyles.Integer" || arguments[1].Trim() == @"NumberStyles.Integer")
                            StringHelper.Replace(ref code, index, closingParenthesisIndex + 1 - index, @"new java.math.BigInteger(" + arguments[0].Trim() + @", 10)");
                        else if (arguments[1].Trim() == @"System.Globalization.NumberStyles.HexNumber" || arguments[1].Trim() == @"NumberStyles.HexNumber")
                            StringHelper.Replace(ref code, index, closingParenthesisIndex + 1 - index, @"new java.math.BigInteger(" + arguments[0].Trim() + @", 16)");
                    }
                }
            }
        }
        ConvertByte(ref code);                     
        if (StringSearch.IndexOf(code, '.') > -1)
        {            
            //DayOfWeek
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Sunday", @"java.time.DayOfWeek.SUNDAY", true, false, true);
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Monday", @"java.time.DayOfWeek.MONDAY", true, false, true);
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Tuesday", @"java.time.DayOfWeek.TUESDAY", true, false, true);
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Wednesday", @"java.time.DayOfWeek.WEDNESDAY", true, false, true);
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Thursday", @"java.time.DayOfWeek.THURSDAY", true, false, true);
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Friday", @"java.time.DayOfWeek.FRIDAY", true, false, true);
            StringHelper.Replace(ref code, @"java.time.DayOfWeek.Saturday", @"java.time.DayOfWeek.SATURDAY", true, false, true);                      
        }

        if (StringSearch.IndexOf(code, '.') > -1)
        {
            if (TargetOptions.UseJavaTimeApi)
            {
                // Order matters: the parameterless constructor must become LocalDateTime.MIN
                // before the next line turns every remaining new java.time.LocalDateTime( into the
                // LocalDateTime.of( call. Otherwise it would end up as LocalDateTime.of().
                StringHelper.Replace(ref code, @"new java.time.LocalDateTime()", @"java.time.LocalDateTime.MIN", true, false, true);
                StringHelper.Replace(ref code, @"new java.time.LocalDateTime(", @"java.time.LocalDateTime.of(", true, false, true);
                StringHelper.Replace(ref code, @"java.time.LocalDateTime.Now", @"java.time.LocalDateTime.now()", true, false, true);
                var index = -1;
                // For each now() call, nextIndex points at the '(' right after now.
                // ConvertStaticCall receives index by reference, so the next search starts from
                // wherever it leaves index.
                while ((index = StringHelper.IndexOfWholeWord(code, @"java.time.LocalDateTime.now()", index + 1, false, true)) > -1)
                {
                    var nextIndex = index + @"java.time.LocalDateTime.now".Length;
                    ConvertStaticCall(ref code, "System.DateTime", ref index, nextIndex);
                }
                StringHelper.Replace(ref code, @"java.time.LocalDateTime.MinValue", @"java.time.LocalDateTime.MIN", true, false, true);
                StringHelper.Replace(ref code, @"java.time.LocalDateTime.MaxValue", @"java.time.LocalDateTime.MAX", true, false, true);
            }
            else
            {
                // Order matters here too. The parameterless constructor becomes new
                // java.util.Date(0) before Now is turned into new java.util.Date(), so the Date()
                // that Now produces is not changed to Date(0).
                StringHelper.Replace(ref code, @"new java.util.Date()", @"new java.util.Date(0)", true, false, true);
                StringHelper.Replace(ref code, @"java.util.Date.MinValue", @"new java.util.Date(0)", true, false, true);
                StringHelper.Replace(ref code, @"java.util.Date.Now", @"new java.util.Date()", true, false, true);                
            }
                        
            if (!TargetOptions.UseJavaTimeApi)
            {
                // The date helper class is registered only when a match exists, so text without
                // DaysInMonth or Today adds no helper usage.
                if (StringHelper.IndexOf(code, @"java.util.Date.DaysInMonth", 0, false, true) > -1)
                {
                    StringHelper.Replace(ref code, @"java.util.Date.DaysInMonth", JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + @".daysInMonth", true, false, true);
                    HelperClassUsage.Add(HelperClass.DotNetToJavaDateHelper);                    
                }
                if (StringHelper.IndexOf(code, @"java.util.Date.Today", 0, false, true) > -1)
                {
                    StringHelper.Replace(ref code, @"java.util.Date.Today", JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + @".today()", true, false, true);
                    HelperClassUsage.Add(HelperClass.DotNetToJavaDateHelper);                    
                }
                var index = -1;
                // Qualifying constructor calls go to the date helper with their argument text
                // copied unchanged; for example, new java.util.Date(y, m, d) becomes the helper's
                // dateForYMD(y, m, d). One-argument forms, including the Date(0) written above,
                // are left as they are.
                while ((index = StringHelper.IndexOfWholeWord(code, @"new java.util.Date(", index + 1, false, true)) > -1)
                {
                    var openingParenthesisIndex = StringSearch.IndexOf(code, '(', index);
                    var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
                    if (closingParenthesisIndex > -1)
                    {
                        var argument = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
                        if (argument.Length > 0)
                        {
                            var arguments = StringHelper.Split(argument, ',');
                            // Three arguments mean year, month and day; six are treated as the
                            // date-and-time form. Other counts are left unchanged.
                            if (arguments.Length == 3)
                                StringHelper.Replace(ref code, index, closingParenthesisIndex + 1 - index, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + @".dateForYMD(" + argument + @")");
                            else if (arguments.Length == 6)
                                StringHelper.Replace(ref code, index, closingParenthesisIndex + 1 - index, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + @".dateForYMDHMS(" + argument + @")");
                        }
                    }
                }
            }
        }
        //Thread
        if (StringSearch.IndexOf(code, '.') > -1)
        {            
            StringHelper.Replace(ref code, @"System.Threading.Thread.Sleep", @"Thread.sleep", true, false, true);
            StringHelper.Replace(ref code, @"Thread.Sleep", @"Thread.sleep", true, false, true);
            // In the default sleep mode, Sleep called through CurrentThread is also reduced to the
            // static Thread.sleep. These two replacements must come before the next two, which
            // rewrite Thread.CurrentThread into Thread.currentThread() and would remove the text
            // they look for.
            if (ConverterOptions.CurrentThreadSleepMode == CurrentThreadSleepMode.Default)
            {
                StringHelper.ReplaceQualified(ref code, @"System.Threading.Thread.CurrentThread.Sleep", @"Thread.sleep", false, false, true);
                StringHelper.ReplaceQualified(ref code, @"Thread.CurrentThread.Sleep", @"Thread.sleep", false, false, true);
            }
            StringHelper.Replace(ref code, @"System.Threading.Thread.CurrentThread", @"Thread.currentThread()", true, false, true);
            StringHelper.Replace(ref code, @"Thread.CurrentThread", @"Thread.currentThread()", true, false, true);
            //Environment                   
            MemberConversion.ReplaceStaticMethod(ref code, @"System.Environment.Exit", @"System.exit", 1);
            MemberConversion.ReplaceStaticMethod(ref code, @"Environment.Exit", @"System.exit", 1);
            StringHelper.Replace(ref code, @"System.Environment.NewLine", @"System.lineSeparator()", true, false, true);
            StringHelper.Replace(ref code, @"Environment.NewLine", @"System.lineSeparator()", true, false, true);
            //Arrays
            StringHelper.Replace(ref code, "System.Array.CreateInstance", "java.lang.reflect.Array.newInstance", true, false, true);
            StringHelper.Replace(ref code, "Array.CreateInstance", "java.lang.reflect.Array.newInstance", true, false, true);
            StringHelper.Replace(ref code, "System.Array.Sort", "Arrays.sort", true, false, true);
            StringHelper.Replace(ref code, "Array.Sort", "Arrays.sort", true, false, true);
            StringHelper.Replace(ref code, "System.Array.BinarySearch", "Arrays.binarySearch", true, false, true);
            StringHelper.Replace(ref code, "Array.BinarySearch", "Arrays.binarySearch", true, false, true);
            StringHelper.Replace(ref code, "System.Array.Copy", "System.arraycopy", true, false, true);
            StringHelper.Replace(ref code, "Array.Copy", "System.arraycopy", true, false, true);                                
            //arraycopy
            var index = -1;
            // Java's arraycopy takes source, source offset, target, target offset and length. The
            // three-argument C# form therefore gets a 0 offset after each of its first two
            // arguments: System.arraycopy(a, b, n) becomes System.arraycopy(a, 0, b, 0, n). Calls
            // with any other argument count, including the five-argument form, are left as they
            // are.
            while ((index = StringHelper.IndexOfWholeWord(code, @"System.arraycopy", index + 1, false, true)) > -1)
            {        
                // Only a name directly followed by '(' is treated as a call; other occurrences are
                // skipped.
                if (StringHelper.CharAt(code, index + @"System.arraycopy".Length) == '(')
                {
                    var parenthesisIndex = StringSearch.IndexOf(code, '(', index);
                    var argument = ParenthesesHelper.GetContents(code, parenthesisIndex, ParenthesesType.Round).Trim();
                    if (argument.Length > 0)
                    {
                        var arguments = StringHelper.Split(argument, ',');                    
                        if (arguments.Length == 3)
                        {
                            var argumentForTerget = @"";
                            for (var x = 0; x < arguments.Length; x++)
                            {
                                if (x > 0)
                                    argumentForTerget += ", ";                            
                                argumentForTerget += arguments[x].Trim();                             
                                if (x == 0 || x == 1)
                                    argumentForTerget += ", 0";
                            }
                            // Only the text between the parentheses is replaced, so the name and
                            // the parentheses stay in place.
                            StringHelper.Replace(ref code, parenthesisIndex + 1, ParenthesesHelper.GetClosingIndex(code, parenthesisIndex, ParenthesesType.Round) - parenthesisIndex - 1, argumentForTerget);
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Converts the member access that follows an array expression. argument is the array
    /// expression text, beginIndex is where it starts, nextIndex is just past it, and dimensions is
    /// its rank. At most one member is handled per call, and each branch returns once it has
    /// matched. The SequenceEqual and CopyTo branches move beginIndex and nextIndex to the array
    /// expression in the rewritten text, so the caller can carry on from there.
    /// </summary>
    internal static void Convert(ref string code, string argument, int dimensions, ref int beginIndex, ref int nextIndex)
    {        
        if (nextIndex < code.Length && StringSearch.StartsWith(code.Substring(nextIndex), ".SequenceEqual("))
            {
            	// The support statement is recorded as soon as SequenceEqual is seen, whether or
            	// not the call is rewritten. A one-argument call a.SequenceEqual(b) becomes
            	// Arrays.equals(a, b).
            	SupportStatements.Add(SupportStatement.ArrayEqualsNotIdenticalToSequenceEqual);            
        		var openingParenthesisIndex = StringSearch.IndexOf(code, '(', nextIndex);
            	var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
            	if (closingParenthesisIndex > -1)
            	{
            		var argument0 = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
            		if (argument0.Length > 0 && StringHelper.Split(argument0, ',').Length == 1)
            		{
                		StringHelper.Replace(ref code, beginIndex, 1 + closingParenthesisIndex - beginIndex, @"Arrays.equals(" + argument + @", " + argument0 + ")");
						// The array expression now sits inside Arrays.equals(, so it is searched
						// for again from the old start to give the caller its new position.
						beginIndex = StringHelper.IndexOfWholeWord(code, argument, beginIndex, false, true);
						nextIndex = beginIndex + argument.Length;
            		}
            	}                
            	return;
            }        
        // a.CopyTo(dest, i) becomes System.arraycopy(a, 0, dest, i, a.length), which copies all of
        // a into dest starting at index i. A call with a different argument count is left
        // unchanged but still ends the method.
        if (nextIndex < code.Length && StringSearch.StartsWith(code.Substring(nextIndex), ".CopyTo("))
		    {
		        var openingParenthesisIndex = StringSearch.IndexOf(code, '(', nextIndex);
	            var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
		        var argument0 = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
		        var arguments = StringHelper.Split(argument0, ',');
		        if (arguments.Length == 2)
		        {
		            var replacement = @"System.arraycopy(" + argument + @", 0, " + arguments[0].Trim() + @", " + arguments[1].Trim() + @", " + argument + @".length)";
		            StringHelper.Replace(ref code, beginIndex, 1 + closingParenthesisIndex - beginIndex, replacement);
		            beginIndex = StringHelper.IndexOfWholeWord(code, argument, beginIndex, false, true);
		            nextIndex = beginIndex + argument.Length;
		        }          
		        return;  
		    }
		    //.Length
		    if (MemberConversion.ConvertProperty(ref code, nextIndex, @"Length", @"length"))
		        return;
		    // Length and Clone are tried in turn; when either call returns true, the method stops.
		    if (MemberConversion.ConvertMethod(ref code, nextIndex, @"Clone", _g463, 0))
		        return;
		    //GetUpperBound and GetLength	    	    
		    var methodNames = new string[] {@"GetUpperBound", @"GetLength"};
		    // GetUpperBound(d) and GetLength(d) are converted only when d is an integer literal.
		    // Dimension 0 uses the array itself, and dimension d reaches the nested array by d
		    // steps of [0]. Example: a.GetUpperBound(2) becomes a[0][0].length - 1, and
		    // a.GetLength(0) becomes a.length.
		    foreach (var methodName in methodNames)
		    {
		        if (nextIndex < code.Length && StringSearch.StartsWith(code.Substring(nextIndex), @"." + methodName))
		        {
		            if (StringHelper.CharAt(code, nextIndex + @".".Length + methodName.Length) == '(')
		            {
		                var openingParenthesisIndex = StringSearch.IndexOf(code, '(', nextIndex);
		                var closingParenthesisIndex = ParenthesesHelper.GetClosingIndex(code, openingParenthesisIndex, ParenthesesType.Round);
		                if (closingParenthesisIndex > -1)
		                {
		                    var argument0 = ParenthesesHelper.GetContents(code, openingParenthesisIndex, closingParenthesisIndex).Trim();
		                    if (argument0.Length > 0 && StringHelper.Split(argument0, ',').Length == 1)
		                    {
		                        var replacement = @"";
		                        if (argument0 == @"0")
		                        {
		                            if (methodName == @"GetUpperBound")		                            
		                                replacement = @".length - 1";		                                		                        
		                            else
		                                replacement = @".length";
		                        }
		                        else if (NumericHelper.IsInteger(argument0))
		                        {                                                    
		                            var value = NumericHelper.ToInt32(argument0);                            
		                            if (value > 0)
		                            {
		                                if (methodName == @"GetUpperBound")		                                    
		                                    replacement = StringHelper.Repeat(value, @"[0]") + @".length - 1";		                                		                            
		                                else		                                    
		                                    replacement = StringHelper.Repeat(value, @"[0]") + @".length";		                            		                            
		                            }
		                        }
		                        // Any argument that produced no replacement, such as a variable,
		                        // leaves the call as written and records a support statement
		                        // naming the method.
		                        if (replacement.Length > 0)
		                        {		                            
		                            StringHelper.Replace(ref code, nextIndex, 1 + closingParenthesisIndex - nextIndex, replacement);
		                        }
		                        else
		                        {
		                            SupportStatements.Add(SupportStatement.UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral, methodName);
		                        }
			                }		            
		                }	                		            
		            }
		            // Once .GetUpperBound or .GetLength text is found, the method ends here, even
		            // if no '(' follows or nothing was rewritten.
		            return;
		        }
		    }	    	    
		    // GetLowerBound has no Java counterpart, so only a support statement is recorded and
		    // the text is left unchanged.
		    if (nextIndex < code.Length && StringSearch.StartsWith(code.Substring(nextIndex), ".GetLowerBound"))
		        SupportStatements.Add(SupportStatement.NoEquivalentToGetLowerBound);		    		
	    	else
	    		//array[][].Length
	            if (dimensions > 1 && code.Contains(@".Length"))
	            {
	                // Handles indexed access into a multi-dimensional array that ends in .Length.
	                // When the bracket count ParenthesesHelper.Count gives for the bracketed text
	                // is below dimensions, the Length belongs to a sub-array and becomes length.
	                // Example: with dimensions 3, a[i].Length counts as one bracket group, fewer
	                // than 3, so it becomes a[i].length.
	                var openingCharacter = '[';
	                var closingCharacter = ']';
	                var parentheses = ParenthesesType.Square;
	                if (code.Contains(closingCharacter + @".Length") && StringHelper.CharAt(code, nextIndex) == openingCharacter)
	                {		                
		                var openingIndex = StringSearch.IndexOf(code, openingCharacter, nextIndex);
		                var closingIndex = ParenthesesHelper.FindClosingIndex(code, openingIndex, parentheses);
		                // The bracketed text must be followed directly by .Length. Only those
		                // characters are replaced, so the indexes stay as written.
		                if (closingIndex > -1 && closingIndex + 1 < code.Length && StringHelper.StartsWith(code.Substring(closingIndex + 1), @".Length", false, true))
		                {
		                    var bracketed = code.Substring(openingIndex, 1 + closingIndex - openingIndex);
		                    if (ParenthesesHelper.Count(bracketed, parentheses) < dimensions)
		                    {		                    
		                        StringHelper.Replace(ref code, closingIndex + 1, @".Length".Length, @".length");
		                    }
		                }
		            }
	            }
	}
}
