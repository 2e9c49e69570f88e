/*
 * Keeps static registries of the declarations seen in the source being converted and uses them to
 * rewrite call sites one line at a time. The Record* methods fill these tables, most of them keyed
 * by ConversionContext.CurrentClassPath: fields, methods, constructors, delegate fields, events,
 * interfaces, operators and a separate table of extension-style methods. The Convert* methods
 * later take a line by ref, look up the entries that apply to the current class, its outer class
 * or the global scope, and hand each one to ReplaceMethodCalls or ReplaceFieldCalls. Those rewrite
 * argument lists, add temporary reference copies and turn delegate add, remove and invoke
 * statements into listener calls. ConversionContext must already point at the right class whenever
 * a Record* or Convert* method runs, and an abortLine result from any step stops the rest of that
 * line's conversion.
 */
using System.Collections.Generic;
using System.Text;

internal static class DelegateManager
{
	/// <summary>
	/// Hands only the global field list and the line index to CodeBlockHelper; the class-level
	/// tables are not touched.
	/// </summary>
	internal static void RemoveFieldsFrom(int lineIndex)
	{
		CodeBlockHelper.RemoveFieldsFrom(lineIndex, globalFields);
	}

	/// <summary>
	/// Sorts an expression into one of several kinds through out flags. Every flag is reset to
	/// false first, so a caller never sees a value left from an earlier call. The branches are
	/// tried in order and the first that fits decides the result. Literal, constant field, indexed
	/// and conversion call each end the method; isStructure and isReference come from the same
	/// ParameterHelper call and can be set together.
	/// </summary>
	internal static void AnalyzeExpression(string statement, string expression, out bool isLiteral, out bool isStructure, out bool isReference, out bool isConversionCall, out bool isConstantField, out bool isIndexed)
	{
		isLiteral = false;
		isStructure = false;
		isReference = false;
		isConversionCall = false;
		isConstantField = false;
		isIndexed = false;

		// Literals are tested first, so a literal never reaches the field or call lookups below.
		if (GenericTypeHelper.IsLiteralExpression(expression) || StatementHelper.IsLiteralValue(expression))
		{
			isLiteral = true;
			return;
		}
		else if (IdentifierHelper.IsIdentifier(expression))
		{
			// A known field is flagged only when it is a constant global field. A known field that
			// is not a constant global leaves every flag false, because only unknown identifiers
			// go on to the structure test.
			if (IsKnownField(expression))
			{
				string dataStructureName;
				dataStructureName = IdentifierHelper.ExtractIdentifier(expression);

				if (IsConstantGlobalField(dataStructureName))
				{
					isConstantField = true;
					return;
				}
			}
			else
			{
				isStructure = ParameterHelper.IsStructureExpression(expression, out isReference);
			}
		}
		else if (StringSearch.EndsWithChar(expression, ']'))
		{
			isIndexed = true;
			return;
		}
		else if (StringSearch.EndsWithChar(expression, ')'))
		{
			// Finds the '(' that matches the trailing ')' so that prefix holds the callee text.
			// For "Convert.ToInt32(x)" the prefix is "Convert.ToInt32", which contains
			// "Convert.To" and marks a conversion call.
			int openParenIndex = BracketHelper.FindOpeningBracket(expression, expression.Length - 1, BracketKind.Round);
			if (openParenIndex > -1)
			{
				string prefix = expression.Substring(0, openParenIndex);

				if (StringSearch.IndexOfText(prefix, "Convert.To") > -1)
				{
					isConversionCall = true;
					return;
				}
				else if (IsConversionMethod(expression))
				{
					isConversionCall = true;
					return;
				}
				else
				{
					// The whole call is tested as a structure expression first. Only when that
					// fails, and the callee name starts with Keywords.GetterPrefix, is the test
					// repeated with the prefix removed. That way a getter call is judged the same
					// way as the field it reads.
					isStructure = ParameterHelper.IsStructureExpression(expression, out isReference);

					if (!isStructure)
					{
						string functionName;
						functionName = IdentifierHelper.ExtractIdentifier(prefix);

						if (StringSearch.StartsWithText(functionName, Keywords.GetterPrefix))
						{
							string fieldName = functionName.Substring(Keywords.GetterPrefix.Length);
							// string.Replace swaps every occurrence of functionName in the
							// expression, not only the callee, before the expression is tested
							// again.
							isStructure = ParameterHelper.IsStructureExpression(expression.Replace(functionName, fieldName), out isReference);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites calls to methods recorded for the current class. Entries are looked up by
	/// ConversionContext.CurrentClassPath. Every non-constructor is processed, and constructors
	/// only when private. Each entry gets its invocation text from DelegateTypeRegistry and is
	/// passed to ReplaceMethodCalls at class level.
	/// </summary>
	internal static void ConvertClassMethodCalls(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipSpecialMember, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string tempPrefix, string nextLine, out bool abortLine)
	{
		abortLine = false;

		if (classMethods.Count > 0)
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			if (classMethods.ContainsKey(currClassNamespace))
			{
				// Shared by every entry in the loop. If any ReplaceMethodCalls call created a
				// temporary reference, one reference copy is added for the whole line after the
				// loop.
				bool needsRefCopyAdded = false;
				SearchLevel searchLevel = SearchLevel.ClassLevel;
				SearchType searchType = SearchType.ClassMethods;

				foreach (MethodDelegateInfo fieldMethodInfo in classMethods[currClassNamespace])
				{
					if (!fieldMethodInfo.IsConstructor || fieldMethodInfo.IsPrivate)
					{
						string removeInvocation = DelegateTypeRegistry.GetInvocationText(line, fieldMethodInfo, className, baseClassName);

						ReplaceMethodCalls(ref line, fieldMethodInfo, removeInvocation, searchType, searchLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
						// Returning here also skips the reference-copy step below, so an aborted
						// line gets no copy.
						if (abortLine)
							return;
					}
				}

				// The copy is added only to return statements. TrimStart with an empty char array
				// removes leading white space, so indented "return x;" lines match.
				if (needsRefCopyAdded && StringSearch.StartsWithText(line.TrimStart(new char[0]), Keywords.Return + " "))
					ReferenceCopyHelper.AddReferenceCopy(ref line, lines, ref currentLineIndex, tempPrefix);
			}
		}
	}

	/// <summary>
	/// Handles calls from a nested class to private or protected instance methods of its outer
	/// class. Both the class path and the class name must contain a '.'. For example, path
	/// "Ns.Outer.Inner" with class name "Outer.Inner" is trimmed to "Ns.Outer", which must be a key
	/// of classMethods. Matching then runs at global search level.
	/// </summary>
	internal static void ConvertOuterClassInstanceMethodCalls(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipSpecialMember, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string tempPrefix, string nextLine, out bool abortLine)
	{
		abortLine = false;

		if (classMethods.Count > 0)
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			if (StringSearch.IndexOfChar(currClassNamespace, '.') > -1 && StringSearch.IndexOfChar(ConversionContext.CurrentClassName, '.') > -1)
			{
				int lastDotIndex = StringSearch.LastIndexOfChar(currClassNamespace, '.');
				currClassNamespace = currClassNamespace.Substring(0, lastDotIndex);

				if (classMethods.ContainsKey(currClassNamespace))
				{
					bool needsRefCopyAdded = false;
					SearchLevel searchLevel = SearchLevel.Global;
					SearchType searchType = SearchType.OuterClassInstanceMethods;

					foreach (MethodDelegateInfo fieldMethodInfo in classMethods[currClassNamespace])
					{
						// Only non-static, non-constructor members that are private or protected
						// qualify. Public outer members are not rewritten by this pass.
						if ((fieldMethodInfo.IsPrivate || fieldMethodInfo.IsProtected) && !fieldMethodInfo.IsStatic && !fieldMethodInfo.IsConstructor)
						{
							string removeInvocation = DelegateTypeRegistry.GetInvocationText(line, fieldMethodInfo, className, baseClassName);

							ReplaceMethodCalls(ref line, fieldMethodInfo, removeInvocation, searchType, searchLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
							if (abortLine)
								return;
						}
					}

					if (needsRefCopyAdded && StringSearch.StartsWithText(line.TrimStart(new char[0]), Keywords.Return + " "))
						ReferenceCopyHelper.AddReferenceCopy(ref line, lines, ref currentLineIndex, tempPrefix);
				}
			}
		}
	}

	/// <summary>
	/// Handles calls from a nested class to static members of its outer class. The class name must
	/// contain a '.', and the outer path is the current path cut at its last '.'.
	/// </summary>
	internal static void ConvertOuterClassStaticMethodCalls(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipSpecialMember, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string tempPrefix, string nextLine, out bool abortLine)
	{
		abortLine = false;

		if (classMethods.Count > 0 && StringSearch.IndexOfChar(ConversionContext.CurrentClassName, '.') > -1)
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			int lastDotIndex = StringSearch.LastIndexOfChar(currClassNamespace, '.');
			string outerClassName = currClassNamespace.Substring(0, lastDotIndex);

			if (classMethods.ContainsKey(outerClassName))
			{
				bool needsRefCopyAdded = false;
				SearchLevel searchLevel = SearchLevel.ClassLevel;
				SearchType searchType = SearchType.OuterClassStaticMethods;
				// className is replaced by the outer path, so ReplaceMethodCalls compares methods
				// against the outer class. With "Ns.Outer" and a method recorded under class name
				// "Outer", the EndsWith test on ".Outer" succeeds.
				className = outerClassName;

				foreach (MethodDelegateInfo fieldMethodInfo in classMethods[outerClassName])
				{
					if (fieldMethodInfo.IsStatic && !fieldMethodInfo.IsConstructor)
					{
						string removeInvocation = DelegateTypeRegistry.GetInvocationText(line, fieldMethodInfo, className, baseClassName);

						ReplaceMethodCalls(ref line, fieldMethodInfo, removeInvocation, searchType, searchLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
						if (abortLine)
							return;
					}
				}

				if (needsRefCopyAdded && StringSearch.StartsWithText(line.TrimStart(new char[0]), Keywords.Return + " "))
					ReferenceCopyHelper.AddReferenceCopy(ref line, lines, ref currentLineIndex, tempPrefix);
			}
		}
	}

	/// <summary>
	/// Runs up to four passes over the line using methodsByName: a this(...) constructor chain, a
	/// base(...) chain, "new T(...)" constructor calls, and calls written after a '.'. Each pass
	/// hands matching entries to ReplaceMethodCalls. An abortLine from any of them returns at once.
	/// </summary>
	internal static void ConvertGlobalMethodCalls(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipSpecialMember, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string tempPrefix, string nextLine, out bool abortLine)
	{
		abortLine = false;
		if (methodsByName.Count == 0)
			return;

		bool needsRefCopyAdded = false;

		SearchLevel searchLevel = SearchLevel.Global;
		SearchType searchType = SearchType.GlobalMethods;

		if (className.Length > 0)
		{
			// Handles a this( call that does not already name the class. Constructors are recorded
			// under the class name, so the lookup key is className and entries are kept only when
			// their ClassName equals it. The search text is the this keyword itself.
			if (CodeStringHelper.IndexOfWord(line, Keywords.This + "(", 0, false, true) > -1 && CodeStringHelper.IndexOfCode(line, className, 0, false, true) == -1)
			{
				var fieldMethodList = methodsByName.Find(className);

				if (fieldMethodList != null)
				{
					foreach (var fieldMethodInfo in fieldMethodList)
					{
						if (fieldMethodInfo.ClassName == className)
						{
							ReplaceMethodCalls(ref line, fieldMethodInfo, Keywords.This, searchType, SearchLevel.ClassLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
							if (abortLine)
								return;
						}
					}
				}
			}
		}

		if (baseClassName.Length > 0)
		{
			// Same as the this( pass, but for a base( call against the base class's constructors.
			if (CodeStringHelper.IndexOfWord(line, Keywords.Base + "(", 0, false, true) > -1 && CodeStringHelper.IndexOfCode(line, baseClassName, 0, false, true) == -1)
			{
				var fieldMethodList = methodsByName.Find(baseClassName);

				if (fieldMethodList != null)
				{
					foreach (var fieldMethodInfo in fieldMethodList)
					{
						if (fieldMethodInfo.ClassName == baseClassName)
						{
							ReplaceMethodCalls(ref line, fieldMethodInfo, Keywords.Base, searchType, SearchLevel.ClassLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
							if (abortLine)
								return;
						}
					}
				}
			}
		}

		// Remembers which type names after "new" have been handled, so a type created twice in one
		// line is converted once. The dictionary is created only when the first name is found.
		Dictionary<string, string> argNameDict = null;
		int extensionLength = Keywords.New.Length;

		int extensionIndex = -1;
		while ((extensionIndex = CodeStringHelper.IndexOfWord(line, Keywords.New, extensionIndex + 1, false, true)) > -1)
		{
			int identifierIndex = extensionIndex + extensionLength;
			// The generic arguments are stripped only for the lookup. For "new List<int>(...)" the
			// key is "List", while NamesMatch compares the full "List<int>" with the entry's
			// TargetTypeName, so only constructors of that exact target are used.
			string argumentName = IdentifierHelper.ReadTypeName(line.Substring(identifierIndex));

			if (argumentName.Length <= 0)
				continue;

			//only need to check each type name one time
			if (argNameDict == null)
			{
				argNameDict = new Dictionary<string, string>();
				argNameDict.Add(argumentName, null);
			}
			else
			{
				if (argNameDict.ContainsKey(argumentName))
					continue;
				argNameDict.Add(argumentName, null);
			}

			string delegateName = StatementHelper.StripGenericArguments(argumentName);

			var fieldMethodList = methodsByName.Find(delegateName);

			if (fieldMethodList != null)
			{
				// Reset for each type name, so the return-statement copy below depends only on the
				// constructor calls for that type.
				needsRefCopyAdded = false;

				foreach (var fieldMethodInfo in fieldMethodList)
				{
					if (fieldMethodInfo.IsConstructor && TypeNameComparer.NamesMatch(argumentName, fieldMethodInfo.TargetTypeName))
					{
						ReplaceMethodCalls(ref line, fieldMethodInfo, fieldMethodInfo.Name, searchType, SearchLevel.ClassLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
						if (abortLine)
							return;
					}
				}

				if (needsRefCopyAdded && StringSearch.StartsWithText(line.TrimStart(new char[0]), Keywords.Return + " "))
					ReferenceCopyHelper.AddReferenceCopy(ref line, lines, ref currentLineIndex, tempPrefix);
			}
		}

		// Second dedup set, for identifiers that follow a '.'. Each distinct member name in the
		// line is looked up in methodsByName once.
		Dictionary<string, string> localNameDict = null;

		int periodIndex = -1;
		while ((periodIndex = CodeStringHelper.IndexOfCode(line, '.', periodIndex + 1)) > -1)
		{
			// A '.' in the last column has no identifier after it, so the rest of the method,
			// including any later passes, is skipped.
			if (periodIndex == line.Length - 1)
				return;

			int identifierIndex = periodIndex + 1;
			string localName = IdentifierHelper.ReadIdentifier(line.Substring(identifierIndex));

			if (localName.Length == 0)
				continue;

			// Only need to check the localName one time.
			if (localNameDict == null)
			{
				localNameDict = new Dictionary<string, string>();
				localNameDict.Add(localName, null);
			}
			else
			{
				if (localNameDict.ContainsKey(localName))
					continue;
				localNameDict.Add(localName, null);
			}

			var fieldMethodList = methodsByName.Find(localName);

			if (fieldMethodList != null)
			{
				needsRefCopyAdded = false;

				foreach (var fieldMethodInfo in fieldMethodList)
				{
					// Constructors are left to the "new" pass above; here only ordinary methods,
					// delegate fields and events are replaced.
					if (!fieldMethodInfo.IsConstructor)
					{
						ReplaceMethodCalls(ref line, fieldMethodInfo, fieldMethodInfo.Name, searchType, searchLevel, className, baseClassName, skipSpecialMember, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, false);
						if (abortLine)
							return;
					}
				}

				if (needsRefCopyAdded && StringSearch.StartsWithText(line.TrimStart(new char[0]), Keywords.Return + " "))
					ReferenceCopyHelper.AddReferenceCopy(ref line, lines, ref currentLineIndex, tempPrefix);
			}

			// Moves the scan past most of the name just read. With a '.' at index 10 and the name
			// "Run" at 11–13, periodIndex becomes 12 and the next search starts at 13.
			periodIndex += localName.Length - 1;
		}
	}


	internal static void ConvertExtensionMethodCalls(ref string line, string className, bool inStaticContext)
	{
		// extensionMethodsByName is filled only by the branch of RecordMethod that splits off the
		// first parameter.
		ExtensionMethodHelper.ConvertExtensionMethodCalls(ref line, className, inStaticContext, extensionMethodsByName);
	}


	/// <summary>
	/// Performs the method replacement.
	/// </summary>
	private static void ReplaceMethodCalls(ref string line, MethodDelegateInfo methodInfo, string searchName, SearchType searchType, SearchLevel searchLevel, string className, string baseClassName, bool skipSpecialMember, bool inStaticContext, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, Dictionary<string, int> tempVariableCounts, ref bool needsRefCopyAdded, out bool abortLine, bool appendInvoke)
	{
		// Rewrites every occurrence of one recorded method or delegate in the line. After some
		// quick rejections it decides whether the entry applies. It then loops over FindMember
		// matches, adding an instance qualifier, inserting a data-structure argument, converting
		// the argument list, applying the delegate call form and renaming. A pass for ref and out
		// delegate calls and an optional ".invoke" pass follow. Positions such as regexIndex,
		// openParenAt and closeParenAt are kept in step with each edit.
		abortLine = false;

		// Indexers are never rewritten here.
		if (methodInfo.IsIndexer)
			return;

		// If the field name is found in the string
		if (CodeStringHelper.IndexOfCode(line, searchName, 0, false, true) == -1)
			return;

		// When asked, the special member name is left unconverted.
		if (skipSpecialMember && searchName == Keywords.SpecialMember)
			return;

		bool searchLevelMatches = false;
		bool isLocalMethodOrDelegate = false;

		// For class and outer-static searches the entry applies when it belongs to className. For
		// outer-static searches className may also end with "." plus the method's class. Failing
		// that, the entry applies when it belongs to the base class in the same way. For example,
		// className "Ns.Outer" matches ClassName "Outer".
		if (searchType == SearchType.ClassMethods || searchType == SearchType.OuterClassStaticMethods)
		{
			if ((searchType == SearchType.ClassMethods && className == methodInfo.ClassName || searchType == SearchType.OuterClassStaticMethods && (className == methodInfo.ClassName || StringSearch.EndsWithText(className, "." + methodInfo.ClassName)))
					|| !(searchType == SearchType.ClassMethods && className == methodInfo.ClassName || searchType == SearchType.OuterClassStaticMethods && (className == methodInfo.ClassName || StringSearch.EndsWithText(className, "." + methodInfo.ClassName)))
						&& (baseClassName == methodInfo.ClassName || StringSearch.EndsWithText(baseClassName, "." + methodInfo.ClassName)))
			{
				searchLevelMatches = true;
			}
		}
		else if (searchType == SearchType.DelegateVariable)
		{
			isLocalMethodOrDelegate = true;
		}
		else if (methodInfo.ClassName.Length > 0)
		{
			isLocalMethodOrDelegate = true;
		}

		if (searchLevelMatches || isLocalMethodOrDelegate)
		{
			int regexIndex = -1;
			string dataStructureName;
			string memberOperator;
			int openParenAt;
			int closeParenAt;
			SearchLevel currLevel;

			// A class match always searches at class level. Otherwise the caller's level is used.
			if (!searchLevelMatches)
				currLevel = searchLevel;
			else
				currLevel = SearchLevel.ClassLevel;

			// Multi-line statements are joined into line before searching. The finally block below
			// restores them even when a return inside the loop leaves early.
			if (methodInfo.SpansMultipleLines)
				StatementHelper.PrepareMultiLineStatement(ref line, lines, lineIndex);

			try
			{
				// Keep looking until no exact matches are found
				while ((regexIndex = MemberSearch.FindMember(line, searchName, currLevel, regexIndex, methodInfo.IsStatic, methodInfo.TargetTypeName, methodInfo.TargetIsArray, methodInfo.TargetIndexExpression, methodInfo.HasDelegateInstance, out dataStructureName, out memberOperator, className, out openParenAt, out closeParenAt, methodInfo.CallerInfo, false, inStaticContext, SearchScope.UserCode)) > -1)
				{
					// For delegate variables and methods found by class name, matches qualified
					// with the this keyword are skipped.
					if (!isLocalMethodOrDelegate || dataStructureName != Keywords.This)
					{
						// Only plain class methods without a delegate instance get an instance
						// qualifier. The helper moves the position variables by ref to follow the
						// inserted text.
						if (searchType == SearchType.ClassMethods && !methodInfo.HasDelegateInstance && !methodInfo.IsConstructor)
						{
							ExpressionConverter.AddInstanceQualifier(ref line, searchName, methodInfo.IsStatic, methodInfo.TargetTypeName, ref dataStructureName, ref openParenAt, ref regexIndex, ref closeParenAt);
						}

						if (methodInfo.HasDelegateInstance && !methodInfo.IsIndexer)
						{
							ParameterInserter.InsertDataStructureArgument(ref line, searchName, ref openParenAt, ref regexIndex, ref closeParenAt, dataStructureName, methodInfo.DelegateInfo.CallStyle, lines, ref currentLineIndex, insertedLines, DeclarationParser.IsStaticContext(line));
							// References are adjusted unless the delegate came from a literal
							// assignment. ConversionOptions.AlwaysAdjustReferences forces the
							// adjustment in every case.
							if (!methodInfo.DelegateInfo.IsLiteralAssignment || ConversionOptions.AlwaysAdjustReferences)
								ReferenceParameterHelper.AdjustReferenceArguments(ref line, searchName, regexIndex, methodInfo.UsesGetter, methodInfo.PassesByReference, methodInfo.DelegateInfo.IsAssignedInline, ref closeParenAt);
						}
						else if (methodInfo.Parameters != null) // Do the replacements for method calls with actual parameters
						{
							// Finds the '(' of this call. If it or its matching ')' cannot be
							// found, the method returns and later matches in the line are left
							// unchanged.
							int startFind = StatementHelper.FindMethodCall(line, regexIndex, searchName, out string methodNameStr);
							if (startFind == -1)
								return;

							int closeParenthesis = BracketHelper.FindClosingBracket(line, startFind, BracketKind.Round);
							if (closeParenthesis == -1)
								return;

							string argsString = BracketHelper.GetBracketContents(line, startFind, closeParenthesis);

							if (argsString.Length > 0)
							{
								int argsStrLength = argsString.Length;

								// An empty result means the argument list could not be converted,
								// for example more arguments than parameters. In that case the
								// method stops without touching the call.
								string replacementStr = ConvertArgumentList(ref line, argsString, methodInfo.TotalParameterCount, methodInfo.RequiredParameterCount, searchName, out int colAndNameInsertionOffset, methodInfo.Parameters, insertedLines, lines, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, dataStructureName, memberOperator);
								if (replacementStr.Length == 0)
									return;

								// ConvertArgumentList may insert text ahead of the call, such as
								// temporary reference declarations. The '(' and name positions
								// move right by that many characters.
								if (colAndNameInsertionOffset != 0)
								{
									startFind = startFind + colAndNameInsertionOffset;
									regexIndex = regexIndex + colAndNameInsertionOffset;
								}

								// startFind is the '(' itself, so the argument text starts one
								// character later. closeParenAt shifts by the change in length:
								// "a,b" (3 chars) becoming "a, b" (4 chars) moves it by +1.
								CodeStringHelper.ReplaceAt(ref line, startFind + 1, argsStrLength, replacementStr);
								closeParenAt += replacementStr.Length - argsStrLength;
							}
						}

						string fullFieldText;

						// With a getter, the text expected at regexIndex is Keywords.GetterPrefix
						// followed by the name, not the bare name.
						if (methodInfo.HasDelegateInstance && methodInfo.UsesGetter)
						{
							fullFieldText = Keywords.GetterPrefix + searchName;
						}
						else
						{
							fullFieldText = searchName;
						}

						// Don't do the replacement if the field/method name isn't in the expected position
						if (regexIndex < line.Length && StringSearch.StartsWithText(line.Substring(regexIndex), fullFieldText))
						{
							if (methodInfo.DelegateInfo != null)
							{
								if (methodInfo.IsFunction || methodInfo.HasDelegateInstance && methodInfo.UsesGetter)
								{
									int oldOpenParenAt = openParenAt;

									// ApplyToCall may rewrite the call and move its '('.
									// regexIndex is moved by the same distance, and if the name is
									// no longer found there the loop goes to the next match
									// without renaming.
									methodInfo.DelegateInfo.ApplyToCall(ref line, dataStructureName, true, ref openParenAt, ref closeParenAt, memberOperator, methodInfo.IsStatic, lines, ref currentLineIndex, insertedLines, out abortLine);
									if (abortLine)
										return;

									regexIndex = regexIndex + (openParenAt - oldOpenParenAt);

									if (regexIndex >= line.Length || !StringSearch.StartsWithText(line.Substring(regexIndex), fullFieldText))
										continue;
								}
							}

							// A name that needs conversion goes through NameConverter. Otherwise a
							// recorded replacement name is used, except for constructors and for
							// search names that are string literals.
							if (methodInfo.RequiresNameConversion)
								CodeStringHelper.ReplaceAt(ref line, regexIndex, searchName.Length, NameConverter.ConvertName(searchName));
							else if (methodInfo.HasReplacementName && !methodInfo.IsConstructor && !DelegateCallConverter.IsStringLiteral(searchName))
							{
								CodeStringHelper.ReplaceAt(ref line, regexIndex, searchName.Length, methodInfo.ReplacementName);
							}
						}
					}
				}
			}
			finally
			{
				if (methodInfo.SpansMultipleLines)
					StatementHelper.RestoreMultiLineStatement(ref line, lines, lineIndex);
			}

			// A second pass for delegate fields that pass by reference. It finds the
			// DelegatePrefix + name + "(" call in the rewritten line. The call is converted for
			// ref arguments, for out arguments, or, when the delegate was assigned inline, by
			// substituting its assigned value.
			if (methodInfo.DelegateInfo != null && methodInfo.HasDelegateInstance && methodInfo.PassesByReference)
			{
				string delegateStr = Keywords.DelegatePrefix + searchName;

				if (methodInfo.DelegateInfo.AdjustsReferenceArguments)
				{
					// Find the method call statement if it exists
					int methodCallIdx = CodeStringHelper.IndexOfCode(line, delegateStr + "(", 0, false, true);
					if (methodCallIdx > -1)
					{
						int argsStartIndex;

						// Get the variable preceding the method call if it exists
						string tempVarStr;

						// If an expression comes before the call, such as the target of an
						// assignment, the range handed to the converter starts there; otherwise it
						// starts at the call.
						if (IdentifierHelper.IsPrecededByExpression(line, methodCallIdx))
							tempVarStr = StatementHelper.GetPrecedingExpression(line, methodCallIdx - 1).Trim();
						else
							tempVarStr = "";

						// Find the argument list for the call
						int openParen = StringSearch.IndexOfChar(line, '(', methodCallIdx);
						int closeParen = BracketHelper.FindClosingBracket(line, openParen, BracketKind.Round);

						if (closeParen > -1)
						{
							if (tempVarStr.Length == 0)
								argsStartIndex = methodCallIdx;
							else
								argsStartIndex = StringSearch.IndexOfTextFrom(line, tempVarStr, methodCallIdx);

							// The range end is exclusive, one past the call's ')'.
							int argsEndIndex = closeParen + 1;

							DelegateCallConverter.ConvertReferenceCall(ref line, delegateStr, true, ref argsStartIndex, ref argsEndIndex);
						}
					}
				}
				else if (methodInfo.DelegateInfo.AdjustsOutArguments)
				{
					// Find the method call statement if it exists
					int methodCallIdx = CodeStringHelper.IndexOfCode(line, delegateStr + "(", 0, false, true);
					if (methodCallIdx > -1)
					{
						int argsStartIndex;

						// Get the variable preceding the method call if it exists
						string tempVarStr;

						if (IdentifierHelper.IsPrecededByExpression(line, methodCallIdx))
							tempVarStr = StatementHelper.GetPrecedingExpression(line, methodCallIdx - 1).Trim();
						else
							tempVarStr = "";

						// Find the argument list for the call
						int openParen = StringSearch.IndexOfChar(line, '(', methodCallIdx);
						int closeParen = BracketHelper.FindClosingBracket(line, openParen, BracketKind.Round);

						if (closeParen > -1)
						{
							if (tempVarStr.Length == 0)
								argsStartIndex = methodCallIdx;
							else
								argsStartIndex = StringSearch.IndexOfTextFrom(line, tempVarStr, methodCallIdx);

							int argsEndIndex = closeParen + 1;

							DelegateCallConverter.ConvertOutCall(ref line, delegateStr, true, ref argsStartIndex, ref argsEndIndex);
						}
					}
				}
				else if (methodInfo.DelegateInfo.IsAssignedInline)
				{
					ExpressionConverter.ConvertDelegateReferences(ref line, delegateStr, methodInfo.DelegateInfo.AssignedValue);
				}
			}

			// Used only for delegate variables from ReplaceFieldCalls. A name ending in ".Invoke"
			// has every ".Invoke" in the line lowercased. Any other name gets ".invoke" inserted
			// after it, so "handler(x)" becomes "handler.invoke(x)".
			if (appendInvoke)
			{
				regexIndex = -1;

				while ((regexIndex = MemberSearch.FindMember(line, searchName, searchLevel, regexIndex, methodInfo.IsStatic, methodInfo.TargetTypeName, methodInfo.TargetIsArray, methodInfo.TargetIndexExpression, false, out dataStructureName, out memberOperator, className, out openParenAt, out closeParenAt, methodInfo.CallerInfo, false, inStaticContext, SearchScope.UserCode)) > -1)
				{
					if (!isLocalMethodOrDelegate || dataStructureName != Keywords.This)
					{
						if (StringSearch.EndsWithText(searchName, ".Invoke"))
							CodeStringHelper.ReplaceAll(ref line, ".Invoke", ".invoke", true, false, true);
						else
							line = line.Insert(regexIndex + searchName.Length, ".invoke");
					}
				}
			}
		}
	}

	/// <summary>
	/// Creates the converted version of the method or delegate argument list.
	/// </summary>
	private static string ConvertArgumentList(ref string line, string argsString, int totalParameterCount, int requiredParameterCount, string methodName, out int insertionOffset, List<ParameterInfo> parameters, StringBuilder insertedLines, List<string> lines, ref int currentLineIndex, Dictionary<string, int> tempVariableCounts, ref bool needsRefCopyAdded, string dataStructureName, string memberOperator)
	{
		// Builds the new text that goes between a call's parentheses. Arguments are split on
		// top-level commas, and omitted trailing ones are filled by DefaultArgumentHelper. Each
		// argument is then trimmed, typed, turned into a temporary reference for ref and out
		// parameters, wrapped in a delegate object where needed, or given a typed null. The pieces
		// are joined with ", ". insertionOffset reports how far text inserted before the call
		// moved it.
		insertionOffset = 0;

		var argsStrArr = CodeStringHelper.SplitArguments(argsString, ',');

		// More arguments than parameters returns an empty string, which makes ReplaceMethodCalls
		// leave the call alone. For example, three arguments to a two-parameter method.
		if (argsStrArr.Length > totalParameterCount)
			return "";

		// When defaults were appended the list is split again, so argsStrArr matches the extended
		// text.
		if (DefaultArgumentHelper.AddDefaultArguments(ref argsString, totalParameterCount, parameters))
		{
			argsStrArr = CodeStringHelper.SplitArguments(argsString, ',');
		}

		string argListString = "";
		// True when at least one parameter has a default. For example, total 3 and required 1
		// means two parameters have defaults.
		bool hasDefaultParam = totalParameterCount > requiredParameterCount;

		for (int i = 0; i < argsStrArr.Length; i++)
		{
			// Trim the element to remove any excess white spaces
			argsStrArr[i] = argsStrArr[i].Trim();

			// Check if a default param is used in the call
			if (hasDefaultParam && argsStrArr[i].Length == 0)
				argsStrArr[i] = parameters[i].DefaultValue;

			string objDataNameTemp = argsStrArr[i];
			string typeNameTemp = parameters[i].TypeName;
			string indexExprTemp = parameters[i].IndexExpression;
			string typecastPrefixStrTemp = parameters[i].TypecastPrefix;

			// Local copies of the parameter's type data are adjusted for generic type arguments
			// known from the call site, so the recorded ParameterInfo is left as it was.
			GenericTypeHelper.AdjustParameterType(false, memberOperator, objDataNameTemp, parameters[i].TypeParameterIndex, dataStructureName, parameters[i].TypeIndex, ref typeNameTemp, ref indexExprTemp, ref typecastPrefixStrTemp);

			bool argumentHandled = false;

			// For converted-array or by-reference parameters, arguments that do not already start
			// with "tempRef_" are handled here. That also keeps them out of the delegate wrapping
			// below, even when they carry no ref or out prefix.
			if (parameters[i].IsConvertedArray || parameters[i].IsByReference)
			{
				if (!StringSearch.StartsWithText(argsStrArr[i], "tempRef_"))
				{
					argumentHandled = true;
					bool isReferenceExpr = true;

					// Removes the "ref " or "out " prefix. Only prefixed arguments are replaced by
					// a temporary reference; others stay as written.
					if (StringSearch.StartsWithText(argsStrArr[i], Keywords.Ref + " "))
						argsStrArr[i] = argsStrArr[i].Substring(Keywords.Ref.Length + 1);
					else if (StringSearch.StartsWithText(argsStrArr[i], Keywords.Out + " "))
						argsStrArr[i] = argsStrArr[i].Substring(Keywords.Out.Length + 1);
					else
						isReferenceExpr = false;

					if (isReferenceExpr)
					{
						string tempVar = argsStrArr[i];
						// The helper may add declarations before the call and raise
						// insertionOffset. It also sets needsRefCopyAdded so return statements get
						// a copy later.
						ReferenceCopyHelper.CreateTemporaryReference(ref tempVar, objDataNameTemp, typeNameTemp + indexExprTemp + typecastPrefixStrTemp, ref line, ref insertionOffset, insertedLines, lines, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded);
						argsStrArr[i] = tempVar;
					}
				}
			}
			// A bare method name or an anonymous "delegate" argument passed to a delegate-typed
			// parameter is wrapped in a constructor call for the delegate type.
			if (!argumentHandled && parameters[i].DelegateDeclaration != null)
			{
				bool addDelegateInitializer = false;

				if (IdentifierHelper.IsIdentifier(argsStrArr[i]))
				{
					// the argument is a reference to a method or delegate

					addDelegateInitializer = true;
				}
				else if (CodeStringHelper.StartsWithToken(argsStrArr[i], "delegate", false, true))
				{
					// the argument is an anonymous method

					addDelegateInitializer = true;
				}

				if (addDelegateInitializer)
				{
					string paramMethodName;
					// The suffix after the type name is the call's member operator when there is
					// one, otherwise the parameter's index expression.
					if (memberOperator == "")
					{
						paramMethodName = parameters[i].IndexExpression;
					}
					else
					{
						paramMethodName = memberOperator;
					}

					// A delegate declared in another class is qualified with its owner. With owner
					// "Outer", type "Callback" and empty suffix, "OnDone" becomes "new
					// Outer.Callback(OnDone)".
					if (parameters[i].DelegateDeclaration.OwnerClassName.Length > 0 && parameters[i].DelegateDeclaration.OwnerClassName != ConversionContext.GetTrimmedClassName())
					{
						argsStrArr[i] = "new " + parameters[i].DelegateDeclaration.OwnerClassName + "." + typeNameTemp + paramMethodName + "(" + argsStrArr[i] + ")";
					}
					else
					{
						argsStrArr[i] = "new " + typeNameTemp + paramMethodName + "(" + argsStrArr[i] + ")";
					}
				}
			}

			// A literal null with no typecast is replaced by a null value built for the
			// parameter's type, so overloads can be told apart.
			if (argsStrArr[i].Equals("null", System.StringComparison.Ordinal) && typecastPrefixStrTemp.Length == 0)
			{
				argsStrArr[i] = ExpressionConverter.CreateNullValue(typeNameTemp, indexExprTemp, false);
			}

			// Add a comma and a space after each actual argument except the last
			if (i == argsStrArr.Length - 1)
			{
				argListString += argsStrArr[i];
			}
			else
			{
				argListString = argListString + argsStrArr[i] + ", ";
			}
		} // End for each actual argument

		return argListString;
	}

	/// <summary>
	/// Makes overloads of the same name in the current class agree on parameter flags. An earlier
	/// entry counts as an overload when its total count is at least the new entry's required count
	/// and its required count is not larger. If the two entries disagree at any position on
	/// converted-array, by-reference or delegate signature, that attribute is turned off in both.
	/// </summary>
	private static void SynchronizeOverloadParameters(MethodDelegateInfo methodInfo, Dictionary<string, List<MethodDelegateInfo>> methodsByClass)
	{
		string currClassNamespace = ConversionContext.CurrentClassPath;

		if (methodInfo.Parameters != null && methodInfo.Parameters.Count > 0 && methodsByClass.ContainsKey(currClassNamespace))
		{
			bool elementsMatch;

			foreach (MethodDelegateInfo possibleMatch in methodsByClass[currClassNamespace])
			{
				if (possibleMatch.Parameters == null || possibleMatch.Parameters.Count <= 0)
				{
					elementsMatch = false;
				}
				else
				{
					// For a new entry needing 2 arguments, an earlier f(a, b, c = 0) has total 3 ≥
					// 2 and required 2 ≤ 2, so the two are compared.
					elementsMatch = possibleMatch.TotalParameterCount >= methodInfo.RequiredParameterCount && !(possibleMatch.RequiredParameterCount > methodInfo.RequiredParameterCount);
				}

				if (elementsMatch && possibleMatch.Name == methodInfo.Name)
				{
					for (int j = 0; j < methodInfo.Parameters.Count; j++)
					{
						// Positions are compared only up to the shorter parameter list.
						if (j == possibleMatch.Parameters.Count)
							break;

						// If the types have been updated for one, update them for both
						if (methodInfo.Parameters[j].IsConvertedArray != possibleMatch.Parameters[j].IsConvertedArray)
						{
							possibleMatch.Parameters[j].IsConvertedArray = false;
							methodInfo.Parameters[j].IsConvertedArray = false;
						}

						// If the reference variable designations have been updated for one, update them for both
						if (methodInfo.Parameters[j].IsByReference != possibleMatch.Parameters[j].IsByReference)
						{
							possibleMatch.Parameters[j].IsByReference = false;
							methodInfo.Parameters[j].IsByReference = false;
						}

						// If one is null and the other not, or they're not both the same
						if (methodInfo.Parameters[j].DelegateDeclaration != null && possibleMatch.Parameters[j].DelegateDeclaration == null || (methodInfo.Parameters[j].DelegateDeclaration == null && possibleMatch.Parameters[j].DelegateDeclaration != null || methodInfo.Parameters[j].DelegateDeclaration != null && possibleMatch.Parameters[j].DelegateDeclaration != null && !DelegateDeclarationInfo.HaveSameSignature(methodInfo.Parameters[j].DelegateDeclaration, possibleMatch.Parameters[j].DelegateDeclaration)))
						{
							possibleMatch.Parameters[j].DelegateDeclaration = null;
							methodInfo.Parameters[j].DelegateDeclaration = null;
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Clears the Global-level Field information.
	/// </summary>
	internal static void ClearGlobalFields()
	{
		// Clears only globalFields; ClearAll does not touch this list.
		globalFields.Clear();
	}

	/// <summary>
	/// Drops global fields whose ConvertedIndex is still -1. x is stepped back after each removal
	/// because RemoveAt shifts later items down: after removing index 2, the next item is now at
	/// index 2.
	/// </summary>
	internal static void RemoveUnconvertedGlobalFields()
	{
		for (int x = 0; x < globalFields.Count; x++)
		{
			if (globalFields[x].ConvertedIndex == -1)
			{
				globalFields.RemoveAt(x);
				x--;
			}
		}
	}


	/// <summary>
	/// Empties every registry except globalFields, which has its own clear and prune methods.
	/// </summary>
	internal static void ClearAll()
	{
		classDelegateFields.Clear();
		globalDelegateFields.Clear();
		interfaceDeclarations.Clear();
		classFieldsByName.Clear();
		classFields.Clear();
		methodsByName.Clear();
		classMethods.Clear();
		extensionMethodsByName.Clear();
	}

	/// <summary>
	/// Parses the parameter list of a method, indexer or delegate declaration into ParameterInfo
	/// objects. All outputs stay zero or null when no list text is found or it is empty. An
	/// indexer's list is the square-bracket group after "this[", and anything else uses the first
	/// round-bracket group. For "(int a, string b = \"x\")" the total is 2 and the required count
	/// is 1.
	/// </summary>
	private static void ParseParameters(string declaration, bool isIndexer, string typeParameters, out int totalParameterCount, out int requiredParameterCount, out List<ParameterInfo> parameters)
	{
		totalParameterCount = 0;
		requiredParameterCount = 0;
		parameters = null;

		string dataStr = "";

		if (isIndexer)
		{
			int indexerDecl = StringSearch.IndexOfText(declaration, "this[");
			if (indexerDecl > -1)
			{
				int openBracket = indexerDecl + "this".Length;
				if (openBracket > -1)
				{
					dataStr = BracketHelper.GetBracketContents(declaration, openBracket, BracketKind.Square).Trim();
				}
			}
		}
		else
		{
			int openParen = StringSearch.IndexOfChar(declaration, '(');
			if (openParen > -1)
			{
				dataStr = BracketHelper.GetBracketContents(declaration, openParen, BracketKind.Round).Trim();
			}
		}

		if (dataStr.Length > 0)
		{
			// "__arglist" becomes one required parameter whose name and type are both "__arglist".
			if (dataStr == "__arglist")
			{
				totalParameterCount = 1;
				requiredParameterCount = 1;
				parameters = new List<ParameterInfo>();
				parameters.Add(new ParameterInfo("__arglist", false, false, "", "__arglist", "", "", -1, -1, null));
				return;
			}

			var strArr = CodeStringHelper.SplitArguments(dataStr, ',');
			totalParameterCount = strArr.Length;
			parameters = new List<ParameterInfo>();

			for (int i = 0; i < strArr.Length; ++i)
			{
				// If the first char is a bracket, it's an attribute tag -- we need to remove the whole attribute including the parentheses,
				// since the parentheses don't mark an argument
				if (StringSearch.StartsWithChar(strArr[i].TrimStart(new char[0]), '['))
					CodeBlockHelper.RemoveAttribute(ref strArr[i]);

				ParameterHelper.ParseParameter(strArr[i], out string refArrayPrefix, out string paramName, out string paramDataType, out string paramIndexExpr, out bool isByReference, out string typeArguments, out bool hasDefaultValue);

				string paramDefaultValueDefinition = "";
				if (hasDefaultValue)
				{
					// The default value is the text after the first '=', trimmed. For "int n = 5"
					// it is "5".
					int assignOpIndex = StringSearch.IndexOfChar(strArr[i], '=');
					paramDefaultValueDefinition = strArr[i].Substring(assignOpIndex + 1).Trim();
				}
				else
				{
					// only count non-default params
					requiredParameterCount = requiredParameterCount + 1;
				}

				bool isRef = false;
				bool isOut = false;

				if (refArrayPrefix == Keywords.Ref)
				{
					isRef = true;
				}
				else if (refArrayPrefix == Keywords.Out)
				{
					isOut = true;
				}

				// If the parameter's type is one of the method's own type parameters, its position
				// there is kept and the local type index is -1. Otherwise the type is looked up in
				// the conversion context.
				int delegateElementIndex = GenericTypeHelper.GetTypeParameterIndex(typeParameters, paramDataType);

				int elementLocalStrIndex;
				if (delegateElementIndex == -1)
					elementLocalStrIndex = ConversionContext.FindTypeIndex(paramDataType);
				else
					elementLocalStrIndex = -1;

				// The delegate declaration is looked up by type name and by the number of type
				// arguments, so "Handler" and "Handler<T>" are different entries.
				parameters.Add(new ParameterInfo(paramName, isRef, isOut, paramDefaultValueDefinition, paramDataType, paramIndexExpr, typeArguments, elementLocalStrIndex, delegateElementIndex, DelegateTypeRegistry.FindDelegateDeclaration(paramDataType, StatementHelper.CountTypeArguments(typeArguments))));
			}
		}
	}

	internal static void RecordTypeName(string typeName, string fullName, string namespaceName)
	{
		// Passes every registry to DelegateLookup so existing entries can be updated for this type
		// name.
		DelegateLookup.RecordTypeName(typeName, fullName, namespaceName, DelegateTypeRegistry.TypeInfoMap, classFields, classFieldsByName, classMethods, methodsByName, classDelegateFields, globalDelegateFields);
	}

	internal static void RecordTypeAlias(string aliasName, string fullName, string namespaceName)
	{
		DelegateLookup.RecordTypeAlias(aliasName, fullName, namespaceName, DelegateTypeRegistry.TypeInfoMap, classFields, classFieldsByName, classMethods, methodsByName, classDelegateFields, globalDelegateFields);
	}

	internal static void RecordMethodDeclaration(string line, bool isGlobal, string typeName, List<string> lines, int lineIndex, LineType lineType, Dictionary<string, List<TypeDeclarationInfo>> typeDeclarations)
	{
		// Operator declarations are not recorded as methods. Their kind is added to the current
		// type's Operators list, which is created on first use, and only kinds that can be
		// converted are kept.
		if (DeclarationParser.IsOperatorDeclaration(line))
		{
			TypeDeclarationInfo interfaceInfo = DelegateLookup.GetCurrentType(typeDeclarations);

			if (interfaceInfo != null)
			{
				OperatorKind opIndicator = ExpressionConverter.GetOperatorKind(line);
				if (opIndicator != OperatorKind.OpNotConverted)
				{
					if (interfaceInfo.Operators == null)
						interfaceInfo.Operators = new List<OperatorInfo>();

					interfaceInfo.Operators.Add(new OperatorInfo(opIndicator));
				}
			}
		}
		else
		{
			string methodName = DeclarationParser.GetMethodName(line, false);

			if (methodName.Length > 0)
			{
				bool isVoidMethod = DeclarationParser.IsVoidMethod(line);

				// Global declarations are recorded under the given type name. Class members are
				// recorded under the trimmed current class name.
				if (isGlobal)
				{
					RecordMethod(DeclarationParser.GetAccessModifier(line), methodName, typeName, line, false, isVoidMethod, lines, lineIndex, true);
				}
				else
				{
					var trimClassName = ConversionContext.GetTrimmedClassName();

					if (lineType == LineType.AbstractMethodHeader)
					{
						RecordMethod(DeclarationParser.GetAccessModifier(line), methodName, trimClassName, line, false, isVoidMethod, lines, lineIndex, true);
					}
					else
					{
						// It's a constructor if it's within a structure
						bool isConstructor = ConversionContext.StructureDepth > 0 && methodName == trimClassName;

						RecordMethod(DeclarationParser.GetAccessModifier(line), methodName, trimClassName, line, isConstructor, isVoidMethod, lines, lineIndex, false);
					}
				}
			}
		}
	}

	internal static void RecordMemberDeclaration(string line, List<string> lines, int lineIndex)
	{
		string methodName = DeclarationParser.GetMethodName(line, false);

		if (methodName.Length > 0)
		{
			// Records a member declaration under the current class, never as a constructor and
			// with the assigned flag set, so RecordMethod reads the last brace group on the line.
			RecordMethod(DeclarationParser.GetAccessModifier(line), methodName, ConversionContext.GetTrimmedClassName(), line, false, false, lines, lineIndex, true);
		}
	}

	internal static void RecordDelegateDeclaration(string line, string ownerName, List<string> lines, int lineIndex, Dictionary<string, List<DelegateDeclarationInfo>> globalDelegates, Dictionary<string, List<DelegateDeclarationInfo>> nestedDelegates)
	{
		DelegateDeclarationInfo delegateInfo;

		DelegateCallConverter.ParseDelegateDeclaration(line, ownerName, lines, lineIndex, out delegateInfo);

		// The parameter counts and list are written straight into the delegateInfo fields.
		ParseParameters(line, false, "", out delegateInfo.TotalParameterCount, out delegateInfo.RequiredParameterCount, out delegateInfo.Parameters);

		// Public delegates are stored under the current class path. All others are stored under
		// the owner name.
		if (DeclarationParser.GetAccessModifier(line) == Keywords.Public)
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			if (!globalDelegates.ContainsKey(currClassNamespace))
			{
				globalDelegates.Add(currClassNamespace, new List<DelegateDeclarationInfo>());
			}

			globalDelegates[currClassNamespace].Add(delegateInfo);
		}
		else
		{
			if (!nestedDelegates.ContainsKey(ownerName))
			{
				nestedDelegates.Add(ownerName, new List<DelegateDeclarationInfo>());
			}

			nestedDelegates[ownerName].Add(delegateInfo);
		}
	}

	/// <summary>
	/// Records a field whose type is a delegate, so that later += and -= statements and invocations
	/// can be rewritten. A signature is taken from a declared delegate matched by name and
	/// type-argument count, or built for Action and Func. Any other type is not recorded. The field
	/// goes into the current class's list, and if it is not private also into the global list.
	/// </summary>
	internal static void RecordDelegateField(string line, string fieldName, string typeName, string targetTypeName, bool isStatic, bool isPrivate, bool isProtected)
	{
		StatementHelper.SplitGenericType(typeName, out string typeStr, out string colArgsStr);
		string typeArgsStr;
		int tempLength;
		if (colArgsStr.Length > 0)
		{
			// For "Func<int, string>", colArgsStr holds the angle-bracket part, typeArgsStr
			// becomes "int, string" and tempLength becomes 2.
			typeArgsStr = BracketHelper.GetBracketContents(colArgsStr, 0, BracketKind.Angle).Trim();
			tempLength = StatementHelper.CountTypeArguments(colArgsStr);
		}
		else
		{
			typeArgsStr = "";
			tempLength = 0;
		}

		DelegateSignature delegateDeclaration = null;
		DelegateDeclarationInfo delegateInfo = DelegateTypeRegistry.FindDelegateDeclaration(typeStr, tempLength);

		if (delegateInfo != null)
			delegateDeclaration = new DelegateSignature(delegateInfo.TypeParameters, delegateInfo.ParameterList, delegateInfo.ArgumentList, delegateInfo.IsFunction);
		else if (typeStr == "Action" || typeStr == "Func")
		{
			bool actionIsFunction = typeStr == "Func";
			string typeParamList;
			string delegateParamList;
			string instanceParamList;

			if (typeArgsStr.Length > 0)
			{
				typeParamList = "<" + typeArgsStr + ">";

				var argsStrArr = CodeStringHelper.SplitArguments(typeArgsStr, ',');

				delegateParamList = "(";
				instanceParamList = "(";

				// For Func the last type argument is the return type, so "Func<int, string>" and
				// "Action<int>" both have one parameter. A single parameter is named "t": "(int
				// t)" with argument list "(t)".
				if ((actionIsFunction && argsStrArr.Length == 2) || (!actionIsFunction && argsStrArr.Length == 1))
				{
					// With only 1 argument element, the arg name created must not contain a number

					delegateParamList = delegateParamList + argsStrArr[0].Trim() + " t";
					instanceParamList += "t";
				}
				else
				{
					// With several parameters, each is named "t" followed by its index; Func
					// leaves out its last type argument.
					for (int i = 0; i < (actionIsFunction ? argsStrArr.Length - 1 : argsStrArr.Length); i++)
					{
						if (i > 0)
						{
							delegateParamList += ", ";
						}

						delegateParamList = delegateParamList + argsStrArr[i].Trim() + " t" + i.ToString();
						instanceParamList += "t" + i.ToString();
					}
				}

				delegateParamList += ")";
				instanceParamList += ")";
			}
			else
			{
				// A non-generic Action or Func gets empty type, parameter and argument lists.
				typeParamList = "";
				delegateParamList = "";
				instanceParamList = "";
			}

			delegateDeclaration = new DelegateSignature(typeParamList, delegateParamList, instanceParamList, actionIsFunction);
		}
		else
		{
			return;
		}

		DelegateFieldInfo newDelegate = new DelegateFieldInfo(fieldName, delegateDeclaration, typeName, targetTypeName, isStatic, isPrivate, isProtected);

		string currClassNamespace = ConversionContext.CurrentClassPath;

		if (!classDelegateFields.ContainsKey(currClassNamespace))
		{
			classDelegateFields.Add(currClassNamespace, new List<DelegateFieldInfo>());
		}

		classDelegateFields[currClassNamespace].Add(newDelegate);

		if (!isPrivate)
		{
			globalDelegateFields.Add(newDelegate);
		}
	}

	/// <summary>
	/// Each delegate field of the current class is tried at class level, then every global delegate
	/// field at global level. A non-private field of the current class is in both lists and so is
	/// tried twice.
	/// </summary>
	internal static void ConvertDelegateFieldUsage(ref string line, LineType lineType, BlockInfo blockInfo, List<string> lines, int lineIndex, string className, StringBuilder insertedLines)
	{
		string currClassNamespace = ConversionContext.CurrentClassPath;

		if (classDelegateFields.ContainsKey(currClassNamespace))
		{
			for (int x = 0; x < classDelegateFields[currClassNamespace].Count; x++)
			{
				ConvertDelegateFieldStatement(ref line, lineType, classDelegateFields[currClassNamespace][x], SearchLevel.ClassLevel, lines, lineIndex, blockInfo, className, insertedLines);
			}
		}

		// Cycle through all global delegate fields

		for (int x = 0; x < globalDelegateFields.Count; x++)
		{
			ConvertDelegateFieldStatement(ref line, lineType, globalDelegateFields[x], SearchLevel.Global, lines, lineIndex, blockInfo, className, insertedLines);
		}
	}

	/// <summary>
	/// Rewrites statements that use one delegate field. At class level, a direct call of the field
	/// is first replaced by a loop over its listeners. Otherwise each access followed by += becomes
	/// addListener and each followed by -= becomes removeListener. The listener key is the
	/// handler's name, or the method name for "new T(method)" and cast forms.
	/// </summary>
	private static void ConvertDelegateFieldStatement(ref string line, LineType lineType, DelegateFieldInfo delegateField, SearchLevel searchLevel, List<string> lines, int lineIndex, BlockInfo blockInfo, string className, StringBuilder insertedLines)
	{
		int delegateCallIdx = -1;
		string dataStructureName;
		string memberOperator;
		int openParenAt;
		int closeParenAt;

		if (searchLevel == SearchLevel.ClassLevel)
		{
			// A class-level direct call is handled only when the character before closeParenAt is
			// ')'. Its contents, found from the matching '(', become the arguments of each
			// listener call.
			if ((delegateCallIdx = MemberSearch.FindMember(line, delegateField.Name, searchLevel, delegateCallIdx, delegateField.IsStatic, delegateField.TargetTypeName, false, "", false, out dataStructureName, out memberOperator, className, out openParenAt, out closeParenAt, null, false, false, SearchScope.UserCode)) > -1 && line[closeParenAt - 1] == ')')
			{
				int openParenIndex = closeParenAt - 1;
				int lastParenthesisIndex = BracketHelper.FindOpeningBracket(line, openParenIndex, BracketKind.Round);
				if (lastParenthesisIndex > -1)
				{
					var invokeArgs = BracketHelper.GetBracketContents(line, lastParenthesisIndex, openParenIndex).Trim();

					string tabStr = CodeStringHelper.GetIndentation(line);
					// For "Changed(a, b);" the inserted text is a for-each over
					// Changed.listeners() whose body calls listener.invoke(a, b). It uses the
					// original line's indentation plus one indent unit.
					insertedLines.Append(CodeStringHelper.NewLine + tabStr + "for (" + delegateField.TypeName + " listener : " + delegateField.Name + ".listeners())");
					insertedLines.Append(CodeStringHelper.NewLine + tabStr + "{");
					insertedLines.Append(CodeStringHelper.NewLine + tabStr + GenericTypeHelper.IndentUnit + "listener.invoke(" + invokeArgs + ");");
					insertedLines.Append(CodeStringHelper.NewLine + tabStr + "}");

					// The line is replaced by the marker "ignore" and the inserted lines carry the
					// converted code. The method returns, so no += or -= handling takes place.
					line = "ignore";
					return;
				}
			}
		}

		delegateCallIdx = -1;

		while ((delegateCallIdx = MemberSearch.FindMemberAccess(line, delegateField.Name, searchLevel, delegateCallIdx, delegateField.IsStatic, delegateField.TargetTypeName, false, "", out dataStructureName, className, out openParenAt, out closeParenAt, false, false, SearchScope.UserCode)) > -1)
		{
			// Found a delegate call that we're trying to map with the addListener() call
			if (CodeStringHelper.StartsWithToken(line.Substring(closeParenAt).TrimStart(new char[0]), "+=", false, true))
			{
				// Typecast the lambda or methodref if necessary
				string toBeTypecasted = delegateField.Signature.ParameterList;
				if (delegateField.Signature.TypeParameters.Length > 0 && StringSearch.EndsWithChar(delegateField.TypeName, '>'))
				{
					string baseTypeStr = BracketHelper.GetBracketContents(delegateField.Signature.TypeParameters, 0, delegateField.Signature.TypeParameters.Length - 1).Trim();
					int ltOperatorIndex = delegateField.TypeName.Length - 1;
					int openAngleBracketIndex = BracketHelper.FindOpeningAngleBracket(delegateField.TypeName, ltOperatorIndex);

					if (openAngleBracketIndex > -1)
					{
						string colArgList = BracketHelper.GetBracketContents(delegateField.TypeName, openAngleBracketIndex, ltOperatorIndex).Trim();

						var colArgArr = CodeStringHelper.SplitArguments(colArgList, ',');
						var baseArgArr = CodeStringHelper.SplitArguments(baseTypeStr, ',');

						if (colArgArr.Length == baseArgArr.Length)
						{
							for (int i = 0; i < baseArgArr.Length; i++)
							{
								CodeStringHelper.ReplaceWord(ref toBeTypecasted, baseArgArr[i], colArgArr[i], false, false, true);
							}
						}
					}
				}

				// Get the text after the '+=' operator
				int valStartIndex = StringSearch.IndexOfChar(line, '=', closeParenAt) + 1;
				string delegateAssigned = line.Substring(valStartIndex).Trim().TrimEnd(';');

				if (IdentifierHelper.IsIdentifier(delegateAssigned))
				{
					// With parameter list "(int t)" and argument list "(t)" this produces
					// Changed.addListener("OnChanged", (int t) -> OnChanged(t)). "return " is
					// added before the call for function delegates, and "obj." is added in front
					// when the field was accessed through an object.
					line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".addListener(\"" + delegateAssigned + "\", " + toBeTypecasted + " -> " + (delegateField.Signature.IsFunction ? "return " : "") + delegateAssigned + delegateField.Signature.ArgumentList + ");";
				}
				else if (CodeStringHelper.StartsWithToken(delegateAssigned, Keywords.New, false, true))
				{
					// For "Changed += new Handler(OnChanged);" the line must end in ");". The last
					// parenthesized group, "OnChanged", is both the listener key and the method
					// called.
					if (StringSearch.EndsWithText(line, ");"))
					{
						int openParenIndex = line.Length - 2;
						int lastParenthesisIndex = BracketHelper.FindOpeningBracket(line, openParenIndex, BracketKind.Round);
						if (lastParenthesisIndex > -1)
						{
							var methodRefName = BracketHelper.GetBracketContents(line, lastParenthesisIndex, openParenIndex).Trim();

							line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".addListener(\"" + methodRefName + "\", " + toBeTypecasted + " -> " + (delegateField.Signature.IsFunction ? "return " : "") + methodRefName + delegateField.Signature.ArgumentList + ");";
						}
					}
				}
				else if (CodeStringHelper.StartsWithToken(delegateAssigned, "(", false, true))
				{
					// A lambda whose "=>" ends the line, with the body starting on the next code
					// line as "{", is passed to addListener as written. The ';' is trimmed from
					// the body's closing line, and a ");" line is inserted after it, which shifts
					// every later index in lines by one.
					if (StringSearch.EndsWithText(line, "=>"))
					{
						int methodBodyStart = StatementHelper.FindNextCodeLine(lines, lineIndex + 1, false);
						if (methodBodyStart > -1 && lines[methodBodyStart].Trim().Equals("{", System.StringComparison.Ordinal))
						{
							int methodBodyEnd = CodeBlockHelper.FindBlockEnd(lines, methodBodyStart);
							if (methodBodyEnd > -1)
							{
								int argumentStart = StringSearch.IndexOfChar(line, '(', valStartIndex);

								line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".addListener(" + line.Substring(argumentStart);
								lines[methodBodyEnd] = lines[methodBodyEnd].TrimEnd(new char[0]).TrimEnd(';');
								lines.Insert(methodBodyEnd + 1, CodeStringHelper.GetIndentation(line) + ");");
							}
						}
					}
					else
					{
						// A value like "(Handler)OnChanged" has a named method after its closing
						// parenthesis, so it is treated like a bare method name. An inline lambda
						// on one line matches no branch and is left as it is.
						int closeParen = BracketHelper.FindClosingBracket(delegateAssigned, 0, BracketKind.Round);

						if (closeParen > -1 && closeParen < delegateAssigned.Length - 1)
						{
							string delegateMethodName = delegateAssigned.Substring(closeParen + 1);

							if (IdentifierHelper.IsIdentifier(delegateMethodName))
							{
								// The method name isn't anonymous

								line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".addListener(\"" + delegateMethodName + "\", " + toBeTypecasted + " -> " + (delegateField.Signature.IsFunction ? "return " : "") + delegateMethodName + delegateField.Signature.ArgumentList + ");";
							}
						}
					}
				}
			}
			// Found a delegate call to remove that we're trying to map with the removeListener() call
			else if (CodeStringHelper.StartsWithToken(line.Substring(closeParenAt).TrimStart(new char[0]), "-=", false, true))
			{
				// Get the text after the '-=' operator
				int valStartIndex = StringSearch.IndexOfChar(line, '=', closeParenAt) + 1;
				string delegateAssigned = line.Substring(valStartIndex).Trim().TrimEnd(';');

				if (IdentifierHelper.IsIdentifier(delegateAssigned))
				{
					// Removal uses only the key string, for example
					// Changed.removeListener("OnChanged"), so the key must equal the one used when
					// the handler was added.
					line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".removeListener(\"" + delegateAssigned + "\");";
				}
				else if (CodeStringHelper.StartsWithToken(delegateAssigned, Keywords.New, false, true))
				{
					if (StringSearch.EndsWithText(line, ");"))
					{
						int openParenIndex = line.Length - 2;
						int lastParenthesisIndex = BracketHelper.FindOpeningBracket(line, openParenIndex, BracketKind.Round);
						if (lastParenthesisIndex > -1)
						{
							var methodRefName = BracketHelper.GetBracketContents(line, lastParenthesisIndex, openParenIndex).Trim();

							line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".removeListener(\"" + methodRefName + "\");";
						}
					}
				}
				else if (CodeStringHelper.StartsWithToken(delegateAssigned, "(", false, true) && !StringSearch.EndsWithText(line, "=>"))
				{
					int closeParen = BracketHelper.FindClosingBracket(delegateAssigned, 0, BracketKind.Round);

					if (closeParen > -1 && closeParen < delegateAssigned.Length - 1)
					{
						string delegateMethodName = delegateAssigned.Substring(closeParen + 1);

						if (IdentifierHelper.IsIdentifier(delegateMethodName))
						{
							// The method name isn't anonymous

							line = CodeStringHelper.GetIndentation(line) + (dataStructureName.Length > 0 ? dataStructureName + "." : "") + delegateField.Name + ".removeListener(\"" + delegateMethodName + "\");";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Non-public interfaces are also kept in interfaceDeclarations for the ConflictsWithUserType
	/// checks. The type-parameter count is stored only when countTypeParameters is set. Every
	/// interface is added to typeDeclarations as an interface kind and registered by name in the
	/// current namespace.
	/// </summary>
	internal static void RecordInterfaceDeclaration(string line, string typeName, string baseTypes, bool countTypeParameters, Dictionary<string, List<TypeDeclarationInfo>> typeDeclarations, List<string> typeParameters)
	{
		if (DeclarationParser.GetAccessModifier(line) != Keywords.Public)
		{
			InterfaceDeclarationInfo interfaceInfo = new InterfaceDeclarationInfo(typeName, baseTypes, countTypeParameters ? typeParameters.Count : 0);

			if (!interfaceDeclarations.ContainsKey(typeName))
			{
				interfaceDeclarations.Add(typeName, new List<InterfaceDeclarationInfo>());
			}

			interfaceDeclarations[typeName].Add(interfaceInfo);
		}

		if (!typeDeclarations.ContainsKey(typeName))
		{
			typeDeclarations.Add(typeName, new List<TypeDeclarationInfo>());
		}

		// Add the interface info to the list
		TypeDeclarationInfo interfaceInfo1 = new TypeDeclarationInfo(typeName, baseTypes, TypeKind.InterfaceType, typeParameters);
		typeDeclarations[typeName].Add(interfaceInfo1);

		TypeNameRegistry.Register(ConversionContext.CurrentNamespace, typeName, "");
	}

	/// <summary>
	/// Records a field under the current class, or in the global list when isClassLevel is false.
	/// Empty names are ignored. The lambda-reference flag is never set for this or base, and
	/// typecast detection runs only for names longer than one character.
	/// </summary>
	internal static void RecordField(string name, string className, bool isClassLevel, string accessModifier, string parameterList, bool isStatic, string parameterNames, bool isConstant, bool isProtected, string instanceTypeName, bool isReadOnly, int elementCount, bool isLiteralAssignment)
	{
		if (name.Length == 0)
			return;

		bool isPublic = accessModifier == Keywords.Public;

		bool isLambdaMethodRef = LambdaHelper.IsLambdaName(name) && name != Keywords.This && name != Keywords.Base;

		bool isTypecastMethod = false;
		string castedTypeStr = "";

		if (name.Length > 1)
		{
			isTypecastMethod = TypecastHelper.IsTypecastMethod(name);

			if (isTypecastMethod)
			{
				castedTypeStr = TypecastHelper.GetCastedType(name);
			}
		}

		var fieldInfo = new StaticFieldInfo(name, className, isPublic, instanceTypeName, parameterList, parameterNames, isStatic, isConstant, isProtected, isReadOnly, elementCount, isLiteralAssignment, isLambdaMethodRef, isTypecastMethod, castedTypeStr);

		if (isClassLevel)
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			if (!classFields.ContainsKey(currClassNamespace))
			{
				classFields.Add(currClassNamespace, new List<StaticFieldInfo>());
			}

			classFields[currClassNamespace].Add(fieldInfo);

			// Only fields that are neither public nor protected go into the by-name index used by
			// ConvertQualifiedFieldCalls and by the field lookups.
			if (!isPublic && !isProtected)
			{
				classFieldsByName.Add(fieldInfo, name);
			}
		}
		else
		{
			// When MustKeepValue reports the name, CodeBlockHelper.RemoveField is given the name
			// and the global list before the new entry is appended.
			if (MustKeepValue(name))
			{
				CodeBlockHelper.RemoveField(name, globalFields);
			}

			globalFields.Add(fieldInfo);
		}
	}

	/// <summary>
	/// Builds a MethodDelegateInfo from a declaration line and adds it to classMethods under the
	/// current class path, or to extensionMethodsByName for the first-parameter "(this " form.
	/// Non-public, non-protected entries are also indexed in methodsByName. Overload flags are
	/// synchronized before the new entry is stored.
	/// </summary>
	private static void RecordMethod(string accessModifier, string memberName, string className, string line, bool isConstructor, bool isIndexer, List<string> lines, int lineIndex, bool isAssigned)
	{
		if (memberName.Length == 0)
			return;

		bool isPublicMethod = accessModifier == Keywords.Public;
		bool isOverrideMethod = ParameterHelper.IsOverrideMethod(line);
		bool isProtectedMethod = !isPublicMethod && accessModifier == "protected";
		bool isExtensionMethod = false;
		bool isAbstractMethod = false;

		// For non-constructors whose line has neither abstract nor extern, a this-parameter sets
		// isExtensionMethod and anything else sets isAbstractMethod. Constructors and abstract or
		// extern lines leave both false.
		if (!isConstructor && CodeStringHelper.IndexOfWord(line, Keywords.Abstract, 0, false, true) == -1 && CodeStringHelper.IndexOfWord(line, Keywords.Extern, 0, false, true) == -1)
		{
			int thisClassIndex = DeclarationParser.FindThisParameter(line);
			if (thisClassIndex > -1)
			{
				isExtensionMethod = true;
				isAbstractMethod = false;
			}
			else
			{
				isExtensionMethod = false;
				isAbstractMethod = true;
			}
		}

		bool isLambdaMethodRef = !isAbstractMethod && LambdaHelper.IsLambdaName(memberName);

		bool isTypecastMethod = false;
		string castedTypeStr = "";

		if (memberName.Length > 1 && !isAbstractMethod && !isConstructor)
		{
			isTypecastMethod = TypecastHelper.IsTypecastMethod(memberName);

			if (isTypecastMethod)
			{
				castedTypeStr = TypecastHelper.GetCastedType(memberName);
			}
		}

		string methodSignature = DeclarationParser.GetSignature(line);
		StatementHelper.SplitMethodSignature(methodSignature, out string methodName, out string methodParamList, out string methodParamNames);

		string methodTypeParams = "";

		if (!isAbstractMethod)
		{
			// Reads a generic method's own type parameters when the first non-space character
			// before '(' is '>'. For "T Max<T>(T a, T b)" this gives "<T>".
			int openParenIndex = StringSearch.IndexOfChar(line, '(');
			if (openParenIndex > -1 && CodeStringHelper.PreviousNonSpaceChar(line, openParenIndex - 1) == '>')
			{
				int lastIndex = StringSearch.LastIndexOfChar(line, '>', openParenIndex - 1);
				int startIndex = BracketHelper.FindOpeningAngleBracket(line, lastIndex);
				if (startIndex > -1)
				{
					methodTypeParams = line.Substring(startIndex, 1 + lastIndex - startIndex);
				}
			}
		}

		int methodTypeParamsIndex;

		if (!isAbstractMethod)
			methodTypeParamsIndex = GenericTypeHelper.GetTypeParameterIndex(methodTypeParams, methodName);
		else
			methodTypeParamsIndex = -1;

		DelegateTypeInfo delegateInfo;
		// Only entries flagged as extension or abstract get a DelegateTypeInfo; all others have
		// none.
		if (isExtensionMethod || isAbstractMethod)
		{
			delegateInfo = new DelegateTypeInfo(methodName, ConversionContext.CurrentNamespace, methodParamList, methodParamNames, false, ConversionContext.FindTypeIndex(methodName), methodTypeParamsIndex, false);
		}
		else
		{
			delegateInfo = null;
		}

		bool isLambdaAssignment = false;
		bool isThreadAssignment = false;
		int openParenAt;
		int closeParenAt;

		// For assigned members, the brace group that ends the line is passed to AnalyzeAssignment,
		// which sets the two assignment flags.
		if (isAssigned)
		{
			openParenAt = BracketHelper.FindOpeningBracket(line, line.Length - 1, BracketKind.Curly);
			if (openParenAt > -1)
			{
				closeParenAt = BracketHelper.FindClosingBracket(line, openParenAt, BracketKind.Curly);
				string assignmentExpr = line.Substring(openParenAt, 1 + closeParenAt - openParenAt);

				DeclarationParser.AnalyzeAssignment(assignmentExpr, out isLambdaAssignment, out isThreadAssignment);
			}
		}
		else if (isAbstractMethod)
		{
			// For abstract-flagged entries the flags come from the method body instead. A non-void
			// body sets isThreadAssignment, and a body without a value return type sets
			// isLambdaAssignment.
			DeclarationParser.AnalyzeMethodBody(lines, lineIndex, out bool isVoidMethod, out bool isValueReturnType, out int startIndex, out int endIndex);

			if (!isVoidMethod)
				isThreadAssignment = true;

			if (!isValueReturnType)
				isLambdaAssignment = true;
		}

		int totalElements = 0;
		int totalDeclaredElements = 0;
		List<ParameterInfo> methodParamInfoList = null;

		if (line.Length > 0)
			ParseParameters(line, isIndexer, methodTypeParams, out totalElements, out totalDeclaredElements, out methodParamInfoList);

		var methodDelegateInfo = new MethodDelegateInfo(memberName, className, isIndexer, delegateInfo, isPublicMethod, isProtectedMethod, isAbstractMethod, isExtensionMethod, isConstructor, isOverrideMethod, isLambdaAssignment, isThreadAssignment, totalElements, totalDeclaredElements, methodParamInfoList, isLambdaMethodRef, isTypecastMethod, castedTypeStr);
		// Runs before the entry is added, so it is compared only with entries recorded earlier for
		// this class.
		SynchronizeOverloadParameters(methodDelegateInfo, classMethods);

		// For an override whose line contains "(this ", a second entry is built without the first
		// parameter, with counts one lower and the first parameter's type as target. For "(this
		// string s, int n)" the entry keeps only n and targets "string". It goes only into
		// extensionMethodsByName, and the full entry is not added to classMethods.
		bool isMainMethod = isOverrideMethod && CodeStringHelper.IndexOfWord(line, "(" + Keywords.This + " ", 0, false, true) > -1;
		if (isMainMethod)
		{
			var paramInfoCopy = new List<ParameterInfo>();
			paramInfoCopy.AddRange(methodParamInfoList);
			paramInfoCopy.RemoveAt(0);

			var noArgsInfo = new MethodDelegateInfo(memberName, methodParamInfoList[0].TypeName, isIndexer, delegateInfo, isPublicMethod, isProtectedMethod, isAbstractMethod, isExtensionMethod, false, false, isLambdaAssignment, isThreadAssignment, totalElements - 1, totalDeclaredElements - 1, paramInfoCopy, isLambdaMethodRef, isTypecastMethod, castedTypeStr);
			noArgsInfo.OriginalTargetTypeName = noArgsInfo.TargetTypeName;
			noArgsInfo.TargetTypeName = methodParamInfoList[0].TypeName;
			noArgsInfo.CallerInfo.TypecastPrefix = methodParamInfoList[0].TypecastPrefix;
			noArgsInfo.TargetIsArray = methodParamInfoList[0].IndexExpression.Length > 0;

			extensionMethodsByName.Add(noArgsInfo, memberName);
		}
		else
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			if (!classMethods.ContainsKey(currClassNamespace))
			{
				classMethods.Add(currClassNamespace, new List<MethodDelegateInfo>());
			}

			classMethods[currClassNamespace].Add(methodDelegateInfo);
		}

		// Runs for both branches, so the full entry is indexed by name whenever it is neither
		// public nor protected.
		if (!isPublicMethod && !methodDelegateInfo.IsProtected)
		{
			methodsByName.Add(methodDelegateInfo, memberName);
		}
	}

	/// <summary>
	/// Rewrites uses of the current class's recorded fields at class level. A field is processed
	/// only when its name occurs as code in the line, and the special member is skipped when asked.
	/// </summary>
	internal static void ConvertClassFieldCalls(ref string line, bool skipSpecialMember, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, out bool abortLine, Dictionary<string, int> tempVariableCounts, string tempPrefix)
	{
		abortLine = false;

		if (classFields.Count == 0)
			return;

		string currClassNamespace = ConversionContext.CurrentClassPath;
		List<StaticFieldInfo> methodInfoList;
		if (classFields.ContainsKey(currClassNamespace))
		{
			methodInfoList = classFields[currClassNamespace];
		}
		else
		{
			return;
		}

		for (int k = 0; k < methodInfoList.Count; ++k)
		{
			if (CodeStringHelper.IndexOfCode(line, methodInfoList[k].Name, 0, false, true) != -1)
			{
				if (!skipSpecialMember || !(methodInfoList[k].Name == Keywords.SpecialMember))
				{
					ReplaceFieldCalls(ref line, methodInfoList[k], SearchLevel.ClassLevel, insertedLines, lines, lineIndex, ref currentLineIndex, className, inStaticContext, out abortLine, tempVariableCounts, tempPrefix);
					if (abortLine)
						return;
				}
			}
		}
	}

	/// <summary>
	/// Rewrites a nested class's uses of private or protected instance fields of its outer class at
	/// global level. The outer path is the current path cut at its last '.', and both the path and
	/// the class name must contain a '.'.
	/// </summary>
	internal static void ConvertOuterClassFieldCalls(ref string line, bool skipSpecialMember, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, out bool abortLine, Dictionary<string, int> tempVariableCounts, string tempPrefix)
	{
		abortLine = false;

		if (classFields.Count == 0)
			return;

		string currClassNamespace;
		List<StaticFieldInfo> methodInfoList;

		if (ConversionContext.CurrentClassPath.Contains(".") && ConversionContext.CurrentClassName.Contains("."))
		{
			int lastDotIndex = StringSearch.LastIndexOfChar(ConversionContext.CurrentClassPath, '.');
			currClassNamespace = ConversionContext.CurrentClassPath.Substring(0, lastDotIndex);
			if (classFields.ContainsKey(currClassNamespace))
			{
				methodInfoList = classFields[currClassNamespace];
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

		for (int k = 0; k < methodInfoList.Count; ++k)
		{
			if ((methodInfoList[k].IsPrivate || methodInfoList[k].IsProtected) && !methodInfoList[k].IsStatic)
			{
				if (CodeStringHelper.IndexOfCode(line, methodInfoList[k].Name, 0, false, true) != -1)
				{
					if (!skipSpecialMember || !(methodInfoList[k].Name == Keywords.SpecialMember))
					{
						ReplaceFieldCalls(ref line, methodInfoList[k], SearchLevel.Global, insertedLines, lines, lineIndex, ref currentLineIndex, className, inStaticContext, out abortLine, tempVariableCounts, tempPrefix);
						if (abortLine)
							return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites a nested class's uses of static fields of its outer class at class level. The outer
	/// path comes from cutting the current path at its last '.'.
	/// </summary>
	internal static void ConvertOuterClassStaticFieldCalls(ref string line, bool skipSpecialMember, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, out bool abortLine, Dictionary<string, int> tempVariableCounts, string tempPrefix)
	{
		abortLine = false;

		if (classFields.Count <= 0 || !ConversionContext.CurrentClassName.Contains("."))
			return;

		string currClassNamespace = ConversionContext.CurrentClassPath;
		int lastDotIndex = StringSearch.LastIndexOfChar(currClassNamespace, '.');
		string outerClassName = currClassNamespace.Substring(0, lastDotIndex);

		if (classFields.ContainsKey(outerClassName))
		{
			var methodInfoList = classFields[outerClassName];

			for (int k = 0; k < methodInfoList.Count; ++k)
			{
				if (methodInfoList[k].IsStatic && CodeStringHelper.IndexOfCode(line, methodInfoList[k].Name, 0, false, true) != -1)
				{
					if (!skipSpecialMember || !(methodInfoList[k].Name == Keywords.SpecialMember))
					{
						ReplaceFieldCalls(ref line, methodInfoList[k], SearchLevel.ClassLevel, insertedLines, lines, lineIndex, ref currentLineIndex, className, inStaticContext, out abortLine, tempVariableCounts, tempPrefix);
						if (abortLine)
							return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Every global field whose name occurs in the line is rewritten at local search level.
	/// </summary>
	internal static void ConvertGlobalFieldCalls(ref string line, bool skipSpecialMember, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, out bool abortLine, Dictionary<string, int> tempVariableCounts, string tempPrefix)
	{
		abortLine = false;

		for (int k = 0; k < globalFields.Count; ++k)
		{
			if (CodeStringHelper.IndexOfCode(line, globalFields[k].Name, 0, false, true) != -1)
			{
				ReplaceFieldCalls(ref line, globalFields[k], SearchLevel.Local, insertedLines, lines, lineIndex, ref currentLineIndex, className, inStaticContext, out abortLine, tempVariableCounts, tempPrefix);
				if (abortLine)
					return;
			}
		}
	}

	/// <summary>
	/// Rewrites "x.name" field accesses using classFieldsByName. Each distinct identifier after a
	/// '.' is looked up once, in the same way as the member pass in ConvertGlobalMethodCalls.
	/// </summary>
	internal static void ConvertQualifiedFieldCalls(ref string line, bool skipSpecialMember, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, bool inStaticContext, out bool abortLine, Dictionary<string, int> tempVariableCounts, string tempPrefix)
	{
		abortLine = false;

		if (classFieldsByName.Count == 0)
			return;

		Dictionary<string, string> methodNameDict = null;

		int periodIndex = -1;
		while ((periodIndex = CodeStringHelper.IndexOfCode(line, '.', periodIndex + 1)) > -1)
		{
			if (periodIndex == line.Length - 1)
				return;

			int identifierIndex = periodIndex + 1;
			string methodName = IdentifierHelper.ReadIdentifier(line.Substring(identifierIndex));

			if (methodName.Length == 0)
				continue;

			//only need to check each method name one time
			if (methodNameDict == null)
			{
				methodNameDict = new Dictionary<string, string>();
				methodNameDict.Add(methodName, null);
			}
			else
			{
				if (methodNameDict.ContainsKey(methodName))
					continue;
				methodNameDict.Add(methodName, null);
			}

			if (skipSpecialMember && methodName == Keywords.SpecialMember)
				continue;

			var methodInfoList = classFieldsByName.Find(methodName);

			if (methodInfoList != null)
			{
				foreach (var methodInfo in methodInfoList)
				{
					ReplaceFieldCalls(ref line, methodInfo, SearchLevel.Global, insertedLines, lines, lineIndex, ref currentLineIndex, className, inStaticContext, out abortLine, tempVariableCounts, tempPrefix);
					if (abortLine)
						return;
				}
			}

			periodIndex += methodName.Length - 1;
		}
	}

	/// <summary>
	/// Rewrites every access to one field. Each access is first passed to the field's delegate info
	/// through ApplyToCall, then renamed if the name is still in place. If the field holds a
	/// delegate method, its invocations are then rewritten as delegate-variable calls.
	/// </summary>
	private static void ReplaceFieldCalls(ref string line, StaticFieldInfo fieldInfo, SearchLevel searchLevel, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int currentLineIndex, string className, bool inStaticContext, out bool abortLine, Dictionary<string, int> tempVariableCounts, string tempPrefix)
	{
		abortLine = false;

		int regexAt = -1;
		int openParenAt;
		int closeParenAt;
		string dataStructureName;
		while ((regexAt = MemberSearch.FindMemberAccess(line, fieldInfo.Name, searchLevel, regexAt, fieldInfo.IsStatic, fieldInfo.TargetTypeName, fieldInfo.TargetIsArray, fieldInfo.TargetIndexExpression, out dataStructureName, className, out openParenAt, out closeParenAt, false, inStaticContext, SearchScope.UserCode)) > -1)
		{
			int regexEndAt = openParenAt;

			fieldInfo.DelegateInfo.ApplyToCall(ref line, dataStructureName, false, ref openParenAt, ref closeParenAt, "", fieldInfo.IsStatic, lines, ref currentLineIndex, insertedLines, out abortLine);

			if (abortLine)
				return;

			// ApplyToCall may move the access's '(' and the name shifts by the same amount. For
			// example, if openParenAt moves from 14 to 19, regexAt moves by 5.
			regexAt += openParenAt - regexEndAt;

			if (regexAt < line.Length && StringSearch.StartsWithText(line.Substring(regexAt), fieldInfo.Name))
			{
				if (fieldInfo.RequiresNameConversion)
					CodeStringHelper.ReplaceAt(ref line, regexAt, fieldInfo.Name.Length, NameConverter.ConvertName(fieldInfo.Name));
				else if (fieldInfo.HasReplacementName)
					CodeStringHelper.ReplaceAt(ref line, regexAt, fieldInfo.Name.Length, fieldInfo.ReplacementName);
			}
		}

		// Runs twice, first for the "name.Invoke" form and then for the bare name, so both
		// "f.Invoke(x)" and "f(x)" get ".invoke". needsRefCopyAdded is shared between the two
		// runs, so a return line gets at most one copy.
		if (fieldInfo.DelegateMethod != null)
		{
			bool needsRefCopyAdded = false;

			ReplaceMethodCalls(ref line, fieldInfo.DelegateMethod, fieldInfo.Name + ".Invoke", SearchType.DelegateVariable, searchLevel, className, "", false, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, true);

			if (abortLine)
				return;

			ReplaceMethodCalls(ref line, fieldInfo.DelegateMethod, fieldInfo.Name, SearchType.DelegateVariable, searchLevel, className, "", false, inStaticContext, insertedLines, lines, lineIndex, ref currentLineIndex, tempVariableCounts, ref needsRefCopyAdded, out abortLine, true);

			if (abortLine)
				return;

			if (needsRefCopyAdded && StringSearch.StartsWithText(line.TrimStart(new char[0]), Keywords.Return + " "))
				ReferenceCopyHelper.AddReferenceCopy(ref line, lines, ref currentLineIndex, tempPrefix);
		}
	}

	internal static bool ConflictsWithUserType(string typeName)
	{
		return DeclarationParser.ConflictsWithUserType(typeName, interfaceDeclarations);
	}

	/// <summary>
	/// found tells "no matching class or struct" apart from "matching type with a null Operators
	/// list". A type gets that list only once an operator was recorded for it. The lookup strips
	/// generic arguments, then accepts an exact full-name match or a NamesMatch against the
	/// namespace and imported namespaces.
	/// </summary>
	internal static List<OperatorInfo> GetOperators(string typeName, string namespaceName, out bool found)
	{
		Dictionary<string, List<TypeDeclarationInfo>> interfacesMap = DelegateTypeRegistry.TypeInfoMap;
		if (interfacesMap != null)
		{
			var lookupName = StatementHelper.StripGenericArguments(typeName);

			if (interfacesMap.ContainsKey(lookupName))
			{
				foreach (TypeDeclarationInfo interfaceInfo in interfacesMap[lookupName])
				{
					if (interfaceInfo.Kind == TypeKind.ClassType || interfaceInfo.Kind == TypeKind.StructType)
					{
						if (typeName == interfaceInfo.FullName || TypeNameComparer.NamesMatch(typeName, interfaceInfo.FullName, namespaceName, TypeNameRegistry.ImportedNamespaces))
						{
							found = true;
							return interfaceInfo.Operators;
						}
					}
				}
			}
		}

		found = false;
		return null;
	}

	internal static void RecordDelegateFieldDeclaration(FieldDeclaration field, string className, bool isLiteralAssignment)
	{
		// Assignment data is used only when the field has delegate info with a non-empty assigned
		// value. Without it, the entry has no DelegateTypeInfo and empty type strings.
		bool useAssignmentData;

		if (field.DelegateInfo == null)
		{
			useAssignmentData = false;
		}
		else if (field.DelegateInfo.AssignedValue.Length > 0)
		{
			useAssignmentData = true;
		}
		else
		{
			useAssignmentData = false;
		}

		string instanceTypeStr;
		string parameterListStr;
		string parameterNamesStr;
		string argTypeStr;
		if (useAssignmentData)
		{
			// When the field refers to a saved local type, that text gives the instance type and
			// parameters, and the assignment is no longer treated as literal. If the saved text is
			// empty, only the instance type is kept and both parameter strings are empty.
			if (field.TypeIndex > -1)
			{
				argTypeStr = ConversionContext.GetLocalTypeText(field.TypeIndex);

				if (argTypeStr.Length > 0)
				{
					// The literal data was saved at a local level, use that instead
					string concatStr = argTypeStr;
					StatementHelper.SplitMethodSignature(concatStr, out instanceTypeStr, out parameterListStr, out parameterNamesStr);
					isLiteralAssignment = false;
				}
				else
				{
					instanceTypeStr = field.DelegateInfo.InstanceTypeName;
					parameterListStr = "";
					parameterNamesStr = "";
				}
			}
			else
			{
				instanceTypeStr = field.DelegateInfo.InstanceTypeName;
				parameterListStr = field.DelegateInfo.ParameterList;
				parameterNamesStr = field.DelegateInfo.ParameterNames;
			}
		}
		else
		{
			instanceTypeStr = "";
			parameterListStr = "";
			parameterNamesStr = "";
		}

		DelegateTypeInfo newDelegateInfo;

		if (useAssignmentData)
		{
			newDelegateInfo = new DelegateTypeInfo(instanceTypeStr, ConversionContext.CurrentNamespace, parameterListStr, parameterNamesStr, field.DelegateInfo.IsFunction, ConversionContext.FindTypeIndex(instanceTypeStr), -1, isLiteralAssignment);
		}
		else
		{
			newDelegateInfo = null;
		}

		var methodInfo = new MethodDelegateInfo(field.Name, className, false, newDelegateInfo, field.IsProtected, field.IsProtected, false, useAssignmentData, false, field.IsStatic, false, false, field.ParameterCount, field.ParameterCount, field.Parameters, false, false, "");

		string currClassNamespace = ConversionContext.CurrentClassPath;

		if (!classMethods.ContainsKey(currClassNamespace))
		{
			classMethods.Add(currClassNamespace, new List<MethodDelegateInfo>());
		}

		classMethods[currClassNamespace].Add(methodInfo);

		// Protected entries and entries whose modifiers ExtensionMethodHelper excludes are not
		// indexed by name.
		if (!methodInfo.IsProtected && !ExtensionMethodHelper.IsExcluded(field.Modifiers))
		{
			methodsByName.Add(methodInfo, field.Name);
		}

		// Static fields are also added to the static-field registry, but only when it already has
		// a parameter list for this class.
		if (field.IsStatic && !ExtensionMethodHelper.IsExcluded(field.Modifiers) && StaticFieldRegistry.TryGetFieldParameters(className, out List<StaticFieldParameter> staticFieldParameters))
		{
			staticFieldParameters.Add(new StaticFieldParameter(field.Name, false, false, useAssignmentData, (field.ParameterCount > 0), field.ParameterCount, field.ParameterCount, false, field.DelegateInfo != null && field.DelegateInfo.IsReadOnly));
		}
	}

	/// <summary>
	/// Records an event the same way as a delegate field, except that a DelegateTypeInfo is always
	/// built from the event's delegate info and no parameter list is stored. An event without an
	/// initializer is marked through the flag derived from !IsInitialized.
	/// </summary>
	internal static void RecordEventDeclaration(FieldDeclaration eventDeclaration, string className, bool isLiteralAssignment)
	{
		string instanceTypeStr;
		string parameterListStr;
		string parameterNamesStr;
		string argTypeStr;
		if (eventDeclaration.TypeIndex > -1)
		{
			argTypeStr = ConversionContext.GetLocalTypeText(eventDeclaration.TypeIndex);

			if (argTypeStr.Length > 0)
			{
				// The literal data was saved at a local level, use that instead
				string concatStr = argTypeStr;
				StatementHelper.SplitMethodSignature(concatStr, out instanceTypeStr, out parameterListStr, out parameterNamesStr);
				isLiteralAssignment = false;
			}
			else
			{
				instanceTypeStr = eventDeclaration.DelegateInfo.InstanceTypeName;
				parameterListStr = "";
				parameterNamesStr = "";
			}
		}
		else
		{
			instanceTypeStr = eventDeclaration.DelegateInfo.InstanceTypeName;
			parameterListStr = eventDeclaration.DelegateInfo.ParameterList;
			parameterNamesStr = eventDeclaration.DelegateInfo.ParameterNames;
		}

		DelegateTypeInfo newDelegateInfo = new DelegateTypeInfo(instanceTypeStr, ConversionContext.CurrentNamespace, parameterListStr, parameterNamesStr, eventDeclaration.DelegateInfo.IsFunction, ConversionContext.FindTypeIndex(instanceTypeStr), -1, isLiteralAssignment);

		var methodInfo = new MethodDelegateInfo(eventDeclaration.Name, className, false, newDelegateInfo, eventDeclaration.IsProtected, eventDeclaration.IsProtected, true, false, false, eventDeclaration.IsStatic, !eventDeclaration.IsInitialized, false, 0, 0, null, false, false, "");

		string currClassNamespace = ConversionContext.CurrentClassPath;

		if (!classMethods.ContainsKey(currClassNamespace))
		{
			classMethods.Add(currClassNamespace, new List<MethodDelegateInfo>());
		}

		classMethods[currClassNamespace].Add(methodInfo);

		if (!methodInfo.IsProtected && !ExtensionMethodHelper.IsExcluded(eventDeclaration.Modifiers))
		{
			methodsByName.Add(methodInfo, methodInfo.Name);
		}

		if (eventDeclaration.IsStatic && !ExtensionMethodHelper.IsExcluded(eventDeclaration.Modifiers) && StaticFieldRegistry.TryGetFieldParameters(className, out List<StaticFieldParameter> staticFieldParameters))
		{
			staticFieldParameters.Add(new StaticFieldParameter(eventDeclaration.Name, false, true, false, false, 0, 0, false, eventDeclaration.DelegateInfo.IsReadOnly));
		}
	}

	/// <summary>
	/// Records a static delegate field as a class-level field rather than as a method. The type
	/// text is chosen the same way as for delegate fields. The access passed is "protected" or
	/// "public", and a protected field stays out of classFieldsByName.
	/// </summary>
	internal static void RecordStaticDelegateField(FieldDeclaration field, string className, bool isLiteralAssignment)
	{
		string instanceTypeStr;
		string parameterListStr;
		string parameterNamesStr;
		string argTypeStr;
		if (field.TypeIndex > -1)
		{
			argTypeStr = ConversionContext.GetLocalTypeText(field.TypeIndex);

			if (argTypeStr.Length > 0)
			{
				// The literal data was saved at a local level, use that instead
				string concatStr = argTypeStr;
				StatementHelper.SplitMethodSignature(concatStr, out instanceTypeStr, out parameterListStr, out parameterNamesStr);
				isLiteralAssignment = false;
			}
			else
			{
				instanceTypeStr = field.DelegateInfo.InstanceTypeName;
				parameterListStr = "";
				parameterNamesStr = "";
			}
		}
		else
		{
			instanceTypeStr = field.DelegateInfo.InstanceTypeName;
			parameterListStr = field.DelegateInfo.ParameterList;
			parameterNamesStr = field.DelegateInfo.ParameterNames;
		}

		RecordField(field.Name, className, true, field.IsProtected ? "protected" : "public", parameterListStr, field.IsStatic, parameterNamesStr, false, field.IsProtected, instanceTypeStr, false, 0, isLiteralAssignment);

		if (field.IsStatic && StaticFieldRegistry.TryGetFieldParameters(className, out List<StaticFieldParameter> staticFieldParameters))
		{
			staticFieldParameters.Add(new StaticFieldParameter(field.Name, true, false, false, false, 0, 0, false, field.DelegateInfo.IsReadOnly));
		}
	}

	/// <summary>
	/// Returns null, not an empty list, when nothing was recorded for the current class path.
	/// </summary>
	internal static List<StaticFieldInfo> CurrentClassFields
	{
		get
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;

			if (classFields.Count > 0 && classFields.ContainsKey(currClassNamespace))
			{
				return classFields[currClassNamespace];
			}

			return null;
		}
	}

	/// <summary>
	/// Find out whether the string name is being used to refer to
	/// a class delegate.
	/// </summary>
	internal static bool IsClassDelegate(string name, string ownerClassName)
	{
		// A name counts as a class delegate when a delegate-instance entry with that name belongs
		// to the owner class. Both class names are compared with generic arguments stripped, so
		// owner "Box<T>" matches entries recorded for "Box". The by-name index is searched first,
		// then the current class's full method list, which also holds public and protected
		// entries.
		if (IdentifierHelper.IsIdentifier(name))
		{
			var sourceName = StatementHelper.StripGenericArguments(ownerClassName);
			List<MethodDelegateInfo> methodInfoList;

			// First check for a method or field name that matches.
			methodInfoList = methodsByName.Find(name);

			if (methodInfoList != null)
			{
				foreach (MethodDelegateInfo method in methodInfoList)
				{
					if (method.HasDelegateInstance && sourceName == StatementHelper.StripGenericArguments(method.ClassName))
						return true;
				}
			}

			string currClassNamespace;

			if (classMethods.Count > 0)
			{
				currClassNamespace = ConversionContext.CurrentClassPath;

				if (classMethods.ContainsKey(currClassNamespace))
				{
					List<MethodDelegateInfo> methodList = classMethods[currClassNamespace];

					for (int i = 0; i < methodList.Count; ++i)
					{
						if (methodList[i].HasDelegateInstance && sourceName == StatementHelper.StripGenericArguments(methodList[i].ClassName) && methodList[i].Name == name)
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}


	internal static bool UpdatesParameterState(string name)
	{
		// These members forward to DelegateLookup or DelegateTypeRegistry, passing the private
		// registries, so callers never touch the tables directly.
		return DelegateLookup.UpdatesParameterState(name, classMethods);
	}

	internal static bool IsReadOnlyField(string expression)
	{
		return DelegateLookup.IsReadOnlyField(expression, classMethods, methodsByName);
	}

	internal static bool IsDelegateMethod(string name)
	{
		return DelegateLookup.IsDelegateMethod(name, classMethods);
	}

	internal static bool IsReadOnlyField(string expression, out bool passesByReference)
	{
		return DelegateLookup.IsReadOnlyField(expression, classMethods, methodsByName, out passesByReference);
	}

	internal static bool IsReadOnlyField(string expression, out bool passesByReference, out string typeName)
	{
		return DelegateLookup.IsReadOnlyField(expression, classMethods, methodsByName, out passesByReference, out typeName);
	}

	private static bool IsConversionMethod(string expression)
	{
		return DelegateLookup.IsConversionMethod(expression, classMethods, methodsByName);
	}

	internal static bool IsStructureMethod(string name)
	{
		return DelegateLookup.IsStructureMethod(name, classMethods, methodsByName);
	}

	internal static bool PassesArraysByReference(string name)
	{
		return DelegateLookup.PassesArraysByReference(name, classMethods, methodsByName);
	}

	internal static string GetFieldTypeName(string expression)
	{
		return DelegateLookup.GetFieldTypeName(expression, classMethods, methodsByName);
	}

	internal static string GetConversionMethodName(string expression)
	{
		return DelegateLookup.GetConversionMethodName(expression, classMethods, methodsByName);
	}

	internal static bool HasOuterClassElementCount(string expression)
	{
		// Passes both the method and the field tables, since an element count can come from either
		// kind of member.
		return DelegateLookup.HasOuterClassElementCount(expression, classMethods, methodsByName, globalFields, classFields, classFieldsByName);
	}

	internal static bool TryGetStructureMethodType(string expression, out string typeName, out string indexExpression, out string typecastPrefix)
	{
		return DelegateLookup.TryGetStructureMethodType(expression, out typeName, out indexExpression, out typecastPrefix, classMethods, methodsByName);
	}

	internal static bool TryGetPrimitiveMethodType(string expression, out string typeName, out string indexExpression, out string typecastPrefix)
	{
		return DelegateLookup.TryGetPrimitiveMethodType(expression, out typeName, out indexExpression, out typecastPrefix, globalFields, classFields, classFieldsByName);
	}

	internal static StaticFieldInfo GetInstanceFieldInfo(string expression)
	{
		return DelegateLookup.GetInstanceFieldInfo(expression, globalFields, classFields, classFieldsByName);
	}

	internal static string GetConvertedMemberName(string expression, int typeIndex)
	{
		return DelegateLookup.GetConvertedMemberName(expression, globalFields, classFields, classFieldsByName, classMethods, methodsByName, typeIndex);
	}

	internal static string GetConvertedMemberType(string expression, int typeIndex)
	{
		return DelegateLookup.GetConvertedMemberType(expression, globalFields, classFields, classFieldsByName, classMethods, methodsByName, typeIndex);
	}

	internal static bool IsKnownMember(string memberName)
	{
		return DelegateLookup.IsKnownMember(memberName, globalFields, classFields, classFieldsByName, DelegateTypeRegistry.KnownTypes, DelegateTypeRegistry.KnownNamespaces);
	}

	internal static bool ContainsGlobalField(string line)
	{
		return DelegateTypeRegistry.ContainsGlobalField(line, globalFields);
	}

	internal static void CollectGlobalFields(string line, List<StaticFieldInfo> foundFields)
	{
		DelegateTypeRegistry.CollectGlobalFields(line, globalFields, foundFields);
	}

	internal static bool MustKeepValue(string name)
	{
		return DelegateLookup.MustKeepValue(name, globalFields);
	}

	internal static bool IsConstantGlobalField(string name)
	{
		// Scans every global field and returns true when any entry with this exact name is
		// constant. A non-identifier name returns false at once.
		if (globalFields.Count > 0 && IdentifierHelper.IsIdentifier(name))
		{
			for (int x = 0; x < globalFields.Count; x++)
			{
				if (globalFields[x].Name == name && globalFields[x].IsConstant)
				{
					return true;
				}
			}
		}
		return false;
	}

	internal static bool IsNonPublicClassField(string name)
	{
		// Looks only at the current class path and counts private or protected fields; public
		// fields return false.
		if (classFields.Count > 0 && IdentifierHelper.IsIdentifier(name))
		{
			string currClassNamespace = ConversionContext.CurrentClassPath;
			if (classFields.ContainsKey(currClassNamespace))
			{
				List<StaticFieldInfo> methodInfoList = classFields[currClassNamespace];

				for (int x = 0; x < methodInfoList.Count; x++)
				{
					if (methodInfoList[x].IsPrivate || methodInfoList[x].IsProtected)
					{
						if (methodInfoList[x].Name == name)
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	internal static string GetFieldName(string expression)
	{
		return DelegateLookup.GetFieldName(expression, globalFields, classFields, classFieldsByName);
	}

	internal static bool IsReadOnlyMember(string expression)
	{
		return DelegateLookup.IsReadOnlyMember(expression, globalFields, classFields, classFieldsByName);
	}

	internal static bool IsKnownField(string expression)
	{
		return DelegateLookup.IsKnownField(expression, globalFields, classFields, classFieldsByName);
	}

	internal static bool IsClassField(string name)
	{
		return DelegateLookup.IsClassField(name, classFields);
	}

	internal static bool IsClassField(string name, out bool isStatic)
	{
		return DelegateLookup.IsClassField(name, out isStatic, classFields);
	}

	internal static bool IsRecordedMember(string expression)
	{
		return DelegateLookup.IsRecordedMember(expression, classMethods, methodsByName, globalFields, classFields, classFieldsByName, DelegateTypeRegistry.KnownTypes, DelegateTypeRegistry.KnownNamespaces);
	}

	internal static bool MatchesDelegateParameter(string typeName, int parameterIndex, bool isReference, string argument, bool isOut)
	{
		return DelegateTypeRegistry.MatchesDelegateParameter(typeName, parameterIndex, isReference, argument, isOut);
	}

	internal static bool IsInterfaceType(string typeName)
	{
		return DelegateTypeRegistry.IsInterfaceType(typeName);
	}

	internal static bool IsInterfaceType(string typeName, out TypeDeclarationInfo typeInfo)
	{
		return DelegateTypeRegistry.IsInterfaceType(typeName, out typeInfo);
	}

	internal static ParameterData GetParameterData(string typeName, int parameterIndex)
	{
		return DelegateTypeRegistry.GetParameterData(typeName, parameterIndex);
	}

	internal static TypeDeclarationInfo GetMethodParameterData(string typeName, int parameterIndex, out string methodName, string callingExpression, List<List<string>> callChains)
	{
		return DelegateTypeRegistry.GetMethodParameterData(typeName, parameterIndex, out methodName, callingExpression, callChains);
	}

	/// <summary>
	/// If the specified data type is an Interface type return its method list.
	/// </summary>
	internal static List<MethodDelegateInfo> GetInterfaceMethods(string dataType)
	{
		// Only true interface kinds are accepted, and their methods are read from classMethods
		// using the interface's FullName as the class-path key. Null means there is no interface
		// or no methods recorded under that key.
		if (IsInterfaceType(dataType, out TypeDeclarationInfo interfaceInfo) && interfaceInfo.Kind == TypeKind.InterfaceType && classMethods.ContainsKey(interfaceInfo.FullName))
		{
			return classMethods[interfaceInfo.FullName];
		}

		return null;
	}

	/// <summary>
	/// Non-public interface declarations by type name, filled by RecordInterfaceDeclaration.
	/// </summary>
	private static Dictionary<string, List<InterfaceDeclarationInfo>> interfaceDeclarations = new Dictionary<string, List<InterfaceDeclarationInfo>>();
	/// <summary>
	/// Delegate fields by class path, used for class-level listener rewrites.
	/// </summary>
	private static Dictionary<string, List<DelegateFieldInfo>> classDelegateFields = new Dictionary<string, List<DelegateFieldInfo>>();
	/// <summary>
	/// Every non-private delegate field of any class, used for global listener rewrites.
	/// </summary>
	private static List<DelegateFieldInfo> globalDelegateFields = new List<DelegateFieldInfo>();
	/// <summary>
	/// Fields recorded outside a class level. Cleared and pruned separately from ClearAll.
	/// </summary>
	private static List<StaticFieldInfo> globalFields = new List<StaticFieldInfo>();
	/// <summary>
	/// Fields by class path, read by the class and outer-class field passes.
	/// </summary>
	private static Dictionary<string, List<StaticFieldInfo>> classFields = new Dictionary<string, List<StaticFieldInfo>>();
	/// <summary>
	/// Class fields that are neither public nor protected, indexed by name.
	/// </summary>
	private static NameLookup<StaticFieldInfo> classFieldsByName = new NameLookup<StaticFieldInfo>();
	/// <summary>
	/// Methods, delegate fields and events by class path. Outer-class passes find their entries by
	/// cutting the path at its last '.'.
	/// </summary>
	private static Dictionary<string, List<MethodDelegateInfo>> classMethods = new Dictionary<string, List<MethodDelegateInfo>>();
	/// <summary>
	/// Non-public, non-protected methods together with delegate fields and events that are neither
	/// protected nor excluded, indexed by member name. Constructors are found here under their
	/// class name.
	/// </summary>
	private static NameLookup<MethodDelegateInfo> methodsByName = new NameLookup<MethodDelegateInfo>();
	/// <summary>
	/// Holds only the first-parameter variants built by RecordMethod, read by
	/// ConvertExtensionMethodCalls.
	/// </summary>
	private static NameLookup<MethodDelegateInfo> extensionMethodsByName = new NameLookup<MethodDelegateInfo>();
}
