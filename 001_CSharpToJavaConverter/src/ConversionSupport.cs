/*
 * Static helpers that rewrite C# source text into Java source text, plus calls that reset or
 * finish the shared static state of the other converter components. ConvertRefArgument turns a ref
 * or out argument into a wrapper-object temporary. It emits the declaration into the caller's
 * StringBuilder, adds a write-back statement to the enclosing statement text, and reports through
 * ref parameters how far text shifted. PopCompletedBlocks pops a brace stack and asks CheckBlock,
 * for each popped block, whether it chains into a following else, catch or finally. The remaining
 * methods rewrite property accessors, attributes, generic constraints and return statements, and
 * parse declarations, working on strings passed by ref or on line lists changed in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

internal static class ConversionSupport
{
	/// <summary>
	/// Resets the static state of eight components in a fixed order. Nothing here depends on a
	/// previous conversion having run.
	/// </summary>
	internal static void Initialize()
	{
		ConversionContext.Reset();
		MethodDeclarationConverter.Reset();
		TypeNameTracker.Reset();
		FileLinePositions.Reset();
		UnsupportedFeatures.Reset();
		SourceCode.Initialize();
		ExceptionMessage.ClearAll();
		ConverterTextReport.ResetReport();
	}
	internal static void ReportUnsupportedFeatures()
	{
		UnsupportedFeatures.Report();
	}
	/// <summary>
	/// Empties the method tracker, the class tracker and the generated members, then adds the
	/// helper classes back and completes them. After this call the generated members therefore hold
	/// the helper classes again rather than being empty.
	/// </summary>
	internal static void Clear()
	{
		JavaHelpers.MethodTracker.Clear();
		JavaHelpers.ClassTracker.Clear();
		GeneratedMembers.Clear();
		JavaHelpers.AddHelperClasses();
		GeneratedMembers.Complete();
	}
	/// <summary>
	/// Per-file wrap-up. ResetNames makes the temporary variable names returned by
	/// TemporaryVariables.NextName start over for the next file. Helper classes are then added and
	/// the generated members completed, as in Clear.
	/// </summary>
	internal static void FinishFile()
	{
		MethodDeclarationConverter.CompleteFile();
		TemporaryVariables.ResetNames();
		JavaHelpers.AddHelperClasses();
		GeneratedMembers.Complete();
	}
	internal static void ConvertRefArgument(ref string argument, string parameterName, string typeName, ref string tempValueExpression, ref int characterIndex, StringBuilder result, List<string> results, ref int lineIndex, Dictionary<string, int> methodNameIndexTracker, ref bool refKeywordFound)
	{
		// The three statement classifications are mutually exclusive because of the short-circuit
		// negations. A declaration expression wins over a variable or field declaration, which
		// wins over a for-header declaration.
		bool isDeclarationExpression = StatementConverter.IsDeclarationExpression(tempValueExpression);
		bool isVariableOrFieldDeclaration = !isDeclarationExpression && StatementConverter.IsVariableOrFieldDeclaration(tempValueExpression);
		bool isForHeaderDeclaration = !isDeclarationExpression && !isVariableOrFieldDeclaration && StatementConverter.IsForHeaderDeclaration(tempValueExpression);

		// The argument already reads the value field of a wrapper object, so the wrapper itself is
		// passed by dropping that suffix (e.g. "w." plus the field name becomes "w"). No temporary
		// is created.
		if (StringHelper.EndsWithText(argument, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName)) // If the "ref" argument was a constructed "RefObject" wrapper object.
		{
			argument = argument.Substring(0, argument.Length - ("." + JavaTargetHelperClasses.RefObjectArgValueFieldName).Length);
			return;
		}

		// An ordinary statement that KeywordConverter reports as unconvertible leaves the argument
		// untouched.
		if (!isDeclarationExpression && !isVariableOrFieldDeclaration && !isForHeaderDeclaration && KeywordConverter.IsUnconvertible(tempValueExpression))
		{
			return;
		}

		if (StringHelper.EndsWithText(argument, ".clone()"))
		{
			// The removed length is that of ".clone()", 8 characters, so "a.clone()" becomes "a"
			// before it is wrapped.
			argument = argument.Substring(0, argument.Length - ("." + "clone" + "()").Length);
		}

		bool usesLocalKeyword;
		bool usesParameterKeyword;
		bool usesRefKeyword;
		bool usesOutKeyword;
		bool usesOutKeywordAsRefKeyword;
		bool usesImplicitParameterKeyword;
		// The usage flags decide below whether a temporary is created and what kind of write-back
		// follows it.
		MethodDeclarationConverter.AnalyzeArgumentUsage(tempValueExpression, parameterName, out usesLocalKeyword, out usesParameterKeyword, out usesRefKeyword, out usesOutKeyword, out usesOutKeywordAsRefKeyword, out usesImplicitParameterKeyword);

		bool endsWithMemberAccess = IdentifierHelper.EndsWithAnyMemberAccessOperator(argument);

		// A temporary is created only when the argument ends with a member-access operator or one
		// of these five flags is set. usesRefKeyword alone does not trigger it; it only chooses
		// the write-back form inside.
		if (endsWithMemberAccess || usesLocalKeyword || usesParameterKeyword || usesOutKeyword || usesOutKeywordAsRefKeyword || usesImplicitParameterKeyword)
		{
			string indentation = TextHelper.GetIndentation(tempValueExpression);

			string tempValueVariableName = VariableAndFieldNames.CreateTemporaryName(argument, endsWithMemberAccess && !usesParameterKeyword, methodNameIndexTracker);

			// Builds "<wrapper><T> tmp = new <wrapper><T>(argument);" at the statement's
			// indentation. Extra indentation is added when the statement is a variable or field
			// declaration.
			string declarationStatement = indentation + (isVariableOrFieldDeclaration ? TemporaryVariables.ExtraIndentation : "") + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + typeName + "> " + tempValueVariableName + " = new " + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + typeName + ">(" + argument + ");";

			// Any compound assignment inside the argument text is rewritten in the emitted
			// declaration line as well.
			declarationStatement = AssignmentConverter.ReplaceCompoundAssignments(declarationStatement, true, false, null, true, "");

			if (isVariableOrFieldDeclaration)
			{
				StatementConverter.PrepareDeclarationLine(result, results, lineIndex, indentation);
			}

			// The declaration is appended to the caller's output ahead of the statement that uses
			// it, so the call can pass the temporary name instead of the original argument.
			result.Append(TextHelper.NewLine + declarationStatement);
			string newArgument = tempValueVariableName;

			string startOfFollowingStatement = "";

			if (usesRefKeyword)
			{
				// A write-back is being generated. The flag is passed back to the caller.
				refKeywordFound = true;

				string exp = "";

				// For a call such as "obj.getter(x)", only "obj.getter" is kept, so the setter
				// name can be derived from it.
				if (StringHelper.EndsWithChar(argument, ')')) // Method invocation - trim arguments and text that appears to be preceding them.
				{
					int parenthIndex = BracketHelper.FindOpeningBracket(argument, argument.Length - 1, BracketType.Round);
					if (parenthIndex > -1)
					{
						exp = argument.Substring(0, parenthIndex);
					}
				}
				else
				{
					exp = argument;
				}

				int lastIndexOfPeriod = StringHelper.LastIndexOfChar(exp, '.');
				string methodName;
				string identifierPrecedingMethodName;

				if (lastIndexOfPeriod == -1)
				{
					methodName = exp;
					identifierPrecedingMethodName = "";
				}
				else
				{
					methodName = exp.Substring(lastIndexOfPeriod + 1);
					identifierPrecedingMethodName = exp.Substring(0, lastIndexOfPeriod + 1);
				}

				string newMethodName;

				// Example: "obj." followed by Keywords.Get and "Count" becomes "obj." followed by
				// Keywords.Set and "Count". A name without the Get prefix just gets Keywords.Set
				// prepended. The call receives the wrapper's value field.
				if (StringHelper.StartsWithText(methodName, Keywords.Get))
				{
					newMethodName = identifierPrecedingMethodName + Keywords.Set + methodName.Substring(Keywords.Get.Length);
				}
				else
				{
					newMethodName = identifierPrecedingMethodName + Keywords.Set + methodName;
				}

				startOfFollowingStatement = TextHelper.Indent + newMethodName + "(" + tempValueVariableName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName + ")";
			}
			else if (!usesLocalKeyword && !usesOutKeyword && !usesParameterKeyword)
			{
				// This branch runs only when the local, out and parameter flags are all false. The
				// argument is assigned back from the wrapper's value field.
				refKeywordFound = true;
				startOfFollowingStatement = TextHelper.Indent + argument + " = " + tempValueVariableName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName;
			}

			if (startOfFollowingStatement.Length > 0)
			{
				startOfFollowingStatement += ";";

				// For an ordinary statement, the write-back goes right after the statement's first
				// line when the text after the first newline is itself a declaration. Otherwise it
				// is appended at the end.
				if (!isDeclarationExpression && !isVariableOrFieldDeclaration && !isForHeaderDeclaration)
				{
					bool handled = false;
					int tempValueExpressionIndex = StringHelper.IndexOfOrdinal(tempValueExpression, TextHelper.NewLine);

					if (tempValueExpressionIndex > -1)
					{
						string followingText = tempValueExpression.Substring(tempValueExpressionIndex + TextHelper.NewLine.Length).TrimStart();

						if (StatementConverter.IsDeclarationExpression(followingText) || StatementConverter.IsVariableOrFieldDeclaration(followingText) || StatementConverter.IsForHeaderDeclaration(followingText))
						{
							if (!StringHelper.EndsWithChar(startOfFollowingStatement, ';'))
							{
								startOfFollowingStatement += ";";
							}

							// Inserting at the first newline places the write-back between the
							// first line and the following declaration, at the indentation of the
							// whole expression.
							tempValueExpression = tempValueExpression.Insert(tempValueExpressionIndex, TextHelper.NewLine + TextHelper.GetIndentation(tempValueExpression) + startOfFollowingStatement.TrimStart());
							handled = true;
						}
					}

					if ( ! handled ) // handle the general case
					{
						tempValueExpression = tempValueExpression + TextHelper.NewLine + TextHelper.GetIndentation(tempValueExpression) + startOfFollowingStatement.TrimStart();
					}
				}
			}

			// A declaration or for header cannot hold a statement between its parts. So the text
			// is rebuilt: the contents of its first parentheses are evaluated into a boolean
			// temporary, the write-back follows, and the construct becomes "while (t)" or "if
			// (t)".
			if (isDeclarationExpression || isVariableOrFieldDeclaration || isForHeaderDeclaration)
			{
				// Despite its name, endOfParen is the index of the first '(' in the statement.
				// leftOperand is the text inside that pair of parentheses.
				int endOfParen = StringHelper.IndexOfChar(tempValueExpression, '(');
				string leftOperand = BracketHelper.GetBracketContents(tempValueExpression, endOfParen, BracketType.Round).Trim();

				// k records where the operand sat in the old text. It is compared with its new
				// position below.
				int k = StringHelper.IndexOfText(tempValueExpression, leftOperand, endOfParen);

				string tempVariableName = TemporaryVariables.NextName;
				string returnAndDecrement = tempVariableName + " = " + leftOperand + ";";

				if (isForHeaderDeclaration)
				{
					// Example: operand "f(tmp)" gives "boolean t = f(tmp);", then the write-back
					// line, then "while (t)".
					tempValueExpression = indentation + "boolean " + returnAndDecrement + TextHelper.NewLine + startOfFollowingStatement + TextHelper.NewLine + indentation + Keywords.While + " (" + tempVariableName + ")";

					// The re-evaluation "t = operand;" is also inserted into the loop's expression
					// statement, so the condition is recomputed each iteration. A blockless body
					// is wrapped: "{" goes at the found index, the original statement moves to
					// index+1, the assignment goes at index+2 and "}" at index+3.
					int exprStmtIndex = StatementConverter.FindExpressionStatementIndex(results, lineIndex, out bool isBlocklessStatementBody);

					if (exprStmtIndex > -1)
					{
						if (isBlocklessStatementBody)
						{
							results.Insert(exprStmtIndex, TextHelper.Indent + "{");
							results.Insert(exprStmtIndex + 2, TextHelper.Indent + TemporaryVariables.ExtraIndentation + returnAndDecrement);
							results.Insert(exprStmtIndex + 3, TextHelper.Indent + "}");
						}
						else
						{
							results.Insert(exprStmtIndex, TextHelper.Indent + TemporaryVariables.ExtraIndentation + returnAndDecrement);
						}
					}
				}
				else
				{
					tempValueExpression = indentation + (isVariableOrFieldDeclaration ? TemporaryVariables.ExtraIndentation : "") + "boolean " + returnAndDecrement + TextHelper.NewLine + (isVariableOrFieldDeclaration ? TemporaryVariables.ExtraIndentation : "") + startOfFollowingStatement + TextHelper.NewLine + indentation + (isVariableOrFieldDeclaration ? TemporaryVariables.ExtraIndentation : "") + Keywords.If + " (" + tempVariableName + ")";
				}
				
				// Keeps the caller's scan position on the operand. If it sat at 10 before and at
				// 25 after rebuilding, characterIndex grows by 15.
				int index = StringHelper.IndexOfText(tempValueExpression, leftOperand);
				if (index != k)
				{
					characterIndex = characterIndex + (index - k);
				}
			}

			// The caller's argument becomes the temporary's name. Only this branch changes it,
			// apart from the early suffix strips.
			argument = newArgument;
		}
	}
	/// <summary>
	/// Splits "return expr;" into a typed temporary declaration and a following "return t;".
	/// Example: "return f(x);" with declaration type int becomes "int t = f(x);" and then "return
	/// t;". The caller's j is advanced to the inserted return line. Other statements are left
	/// alone.
	/// </summary>
	internal static void ConvertReturnStatement(ref string statement, List<string> results, ref int j, string variableOrFieldDeclaration)
	{
		if (StringHelper.StartsWithText(statement.TrimStart(), Keywords.Return + " "))
		{
			string tempVarName = TemporaryVariables.NextName;

			j++;

			LineHelper.SplitDeclaration(variableOrFieldDeclaration, out string typeName, out string typeArguments, out string arraySuffix);

			// The declaration is split into base type, type arguments and array suffix. Only the
			// base type goes through ConvertTypeName before the parts are rejoined.
			TextHelper.ReplaceFirstKeyword(ref statement, Keywords.Return, LanguageConversionHelper.ConvertTypeName(typeName) + typeArguments + arraySuffix + " " + tempVarName + " =", false, false, true);

			results.Insert(j, TextHelper.Indent + Keywords.Return + " " + tempVarName + ";");
		}
	}
	/// <summary>
	/// After the report-specific conversion, C# built-in type keywords inside attribute text are
	/// renamed. For example "[A(typeof(string))]" becomes "[A(typeof(String))]", and decimal
	/// becomes java.math.BigDecimal.
	/// </summary>
	internal static void ConvertAttributeTypeNames(ref string attributes)
	{
		ConverterTextReport.ConvertAttributes(ref attributes);

		TextHelper.ReplaceKeyword(ref attributes, "bool", "boolean", true, false, true);
		TextHelper.ReplaceKeyword(ref attributes, "decimal", "java.math.BigDecimal", true, false, true);
		TextHelper.ReplaceKeyword(ref attributes, "object", "Object", true, false, true);
		TextHelper.ReplaceKeyword(ref attributes, "string", "String", true, false, true);
	}
	/// <summary>
	/// Removes the attribute text from the line and splits it at top-level commas. Unless
	/// PreserveAllAttributes is set, the Flags, Obsolete, Serializable and NonSerialized
	/// attributes, under the spellings listed, are dropped and reported through the out flags.
	/// Example: "[Serializable, Foo(1)]" gives serializable = true and attributes "[Foo(1)]". When
	/// nothing remains, attributes is "" with no brackets.
	/// </summary>
	internal static void ProcessAttributes(ref string line, out string attributes, out bool obsolete, out bool serializable, out bool nonSerialized, out bool flags)
	{
		obsolete = false;
		serializable = false;
		nonSerialized = false;
		flags = false;

		StatementConverter.ExtractAttributes(ref line, out string attributesText);
		string[] attributeNames = TextHelper.SplitOutsideBrackets(attributesText, ',');

		attributes = "";
		// Separate the C# Flags, Obsolete, NonSerialized, and Serializable attributes out - for separate handling.
		for (int i = 0; i < attributeNames.Length; i++)
		{
			string attributeName = attributeNames[i].Trim();

			// In preserve mode every attribute is kept, the separator depends on position, and all
			// four flags stay false.
			if (ConversionOptions.PreserveAllAttributes)
			{
				if (i > 0)
				{
					attributes += ", ";
				}

				attributes += attributeName;
				continue;
			}

			// Matching uses the attribute's leading type term, so an attribute with arguments,
			// such as "Obsolete(\"x\")", still matches by name.
			string testValue = IdentifierHelper.GetLeadingTypeTerm(attributeName);
			if (testValue == "Flags" || testValue == "System.Flags" || testValue == "FlagsAttribute" || testValue == "System.FlagsAttribute")
			{
				flags = true;
				continue;
			}

			if (testValue == "Obsolete" || testValue == "System.Obsolete" || testValue == "ObsoleteAttribute" || testValue == "System.ObsoleteAttribute")
			{
				obsolete = true;
				continue;
			}

			if (testValue == "Serializable" || testValue == "System.Serializable")
			{
				serializable = true;
				continue;
			}

			if (testValue == "NonSerialized" || testValue == "System.NonSerialized")
			{
				nonSerialized = true;
				continue;
			}

			// The separator depends on how many attributes were kept, so filtered attributes do
			// not leave a leading ", ".
			if (attributes.Length > 0)
			{
				attributes += ", ";
			}

			attributes += attributeName;
		}

		if (attributes.Length <= 0)
		{
			return;
		}

		// The kept attributes are re-bracketed as one list before their type names are converted.
		attributes = "[" + attributes + "]";
		ConvertAttributeTypeNames(ref attributes);
	}
	/// <summary>
	/// Pops the blocks closed at lineIndex into completedBlocks, in pop order. The first pop always
	/// happens. After that, popping continues only while the top brace is still waiting for its
	/// single statement and is not a do-while block. It stops early when CheckBlock reports that
	/// the popped block continues with else, catch or finally. The out flags describe only the last
	/// popped block, because CheckBlock resets them on every call.
	/// </summary>
	internal static void PopCompletedBlocks(Stack<BraceInfo> braces, List<string> lines, int lineIndex, bool checkClosingBrace, Queue<BlockInfo> completedBlocks, out bool classBlockFound, out bool structBlockFound, out bool methodBlockFound, out bool enumBlockFound, out bool interfaceBlockFound, out bool namespaceBlockFound, ref bool inEnum, ref bool inInterface)
	{
		classBlockFound = false;
		structBlockFound = false;
		methodBlockFound = false;
		enumBlockFound = false;
		interfaceBlockFound = false;
		namespaceBlockFound = false;

		bool mustLookForStackBlockStart = true;

		// The queue is cleared, so it holds only the blocks popped by this call.
		completedBlocks.Clear();

		while (true)
		{
			if (braces.Count == 0)
			{
				return;
			}

			// The && binds tighter than ||, so after the first pop only braces waiting for a
			// statement, other than do-while blocks, are popped.
			if (mustLookForStackBlockStart || braces.Peek().State == BraceState.WaitingForStatement && braces.Peek().Kind != BlockKind.DoWhileBlock)
			{
				BlockInfo blockInfo = new BlockInfo();
				completedBlocks.Enqueue(blockInfo);

				BraceInfo braceInfo = braces.Pop();

				// The closing-brace check applies only to the first pop. The blockless parents
				// popped afterwards are checked with it disabled.
				CheckBlock(braceInfo, lines, lineIndex, mustLookForStackBlockStart ? checkClosingBrace : false, out bool hasStackBlock, out classBlockFound, out structBlockFound, out methodBlockFound, out enumBlockFound, out interfaceBlockFound, out namespaceBlockFound, ref inEnum, ref inInterface);

				blockInfo.Kind = braceInfo.Kind;
				blockInfo.StartLine = braceInfo.OpeningLine;
				blockInfo.Header = braceInfo.Header;
				blockInfo.Name = braceInfo.Name;

				// A block that chains into else, catch or finally ends the loop, but it has
				// already been popped and recorded.
				if (hasStackBlock)
				{
					mustLookForStackBlockStart = false;
					continue;
				}
			}

			break;
		}
	}
	/// <summary>
	/// Classifies one popped brace. hasStackBlock defaults to true, meaning the block really ends
	/// here. It is set false when the next code line after lineIndex continues the same construct:
	/// else after an if or else-if block, catch or finally after a try or catch block. Enum and
	/// interface blocks also clear the caller's inEnum or inInterface state.
	/// </summary>
	private static void CheckBlock(BraceInfo braceInfo, List<string> lines, int lineIndex, bool checkClosingBrace, out bool hasStackBlock, out bool hasClassBlock, out bool hasStructBlock, out bool hasMethodBlock, out bool hasEnumBlock, out bool hasInterfaceBlock, out bool hasNamespaceBlock, ref bool inEnum, ref bool inInterface)
	{
		hasClassBlock = false;
		hasStructBlock = false;
		hasMethodBlock = false;
		hasEnumBlock = false;
		hasInterfaceBlock = false;
		hasNamespaceBlock = false;

		hasStackBlock = true;

		// When the brace has not reached its closing brace, the method returns with every kind
		// flag false and hasStackBlock true.
		if (checkClosingBrace && braceInfo.State != BraceState.WaitingForClosingBrace)
		{
			return;
		}

		switch (braceInfo.Kind)
		{
			case BlockKind.IfBlock:
			case BlockKind.ElseIfBlock:
				int index = LineHelper.FindNextCodeLine(lines, lineIndex + 1, false);
				if (index > -1 && TextHelper.StartsWithKeyword(lines[index].Trim(), Keywords.Else, false, true))
				{
					hasStackBlock = false; // Set the "return value."
					return;
				}
				break;
			case BlockKind.TryBlock:
			case BlockKind.CatchBlock:
				index = LineHelper.FindNextCodeLine(lines, lineIndex + 1, false);
				if (index > -1 && (TextHelper.StartsWithKeyword(lines[index].Trim(), Keywords.Catch, false, true) || TextHelper.StartsWithKeyword(lines[index].Trim(), Keywords.Finally, false, true)))
				{
					hasStackBlock = false; // Set the "return value."
					return;
				}
				break;
			case BlockKind.MethodBlock:
			case BlockKind.OperatorBlock:
				hasMethodBlock = true; // Set the "return value."
				break;
			case BlockKind.EnumBlock:
				inEnum = false;
				hasEnumBlock = true; // Set the "return value."
				break;
			case BlockKind.InterfaceBlock:
				inInterface = false;
				hasInterfaceBlock = true; // Set the "return value."
				break;
			case BlockKind.ClassBlock:
				hasClassBlock = true; // Set the "return value."
				break;
			case BlockKind.StructBlock:
				hasStructBlock = true; // Set the "return value."
				break;
			case BlockKind.NamespaceBlock:
				hasNamespaceBlock = true; // Set the "return value."
				break;
		}
	}
	/// <summary>
	/// Rewrites a property's accessor lines in place into Java-style methods. The getter becomes
	/// "&lt;modifiers&gt; &lt;type&gt; " followed by Keywords.Get and the property name with its
	/// parameters. The setter becomes a void method named with Keywords.Set that takes the
	/// parameters plus "&lt;type&gt; value". The property's closing brace and first opening brace
	/// become "ignore" lines. Only the first getter and the first setter are converted.
	/// </summary>
	internal static void ConvertPropertyAccessors(List<string> lines, int propertyLineIndex, string propertyName, string typeName, string parameters, string accessModifiers, string indentation, bool isVirtual, bool isSealed, bool isOverride, bool obsolete, bool isStatic)
	{
		int index = StatementConverter.FindClosingBraceIndex(lines, propertyLineIndex);
		if (index > -1)
		{
			// When no closing brace is found, index stays -1 and the loop below does not run.
			lines[index] = "ignore";
		}

		int originalLength = indentation.Length;
		int newLength = 0;

		// Each modifier keyword that applies is written with a trailing space, so the type name
		// can follow directly.
		string newModifiers = (isStatic ? Keywords.Static + " " : "") + (isVirtual ? Keywords.Virtual + " " : "") + (isSealed ? Keywords.Sealed + " " : "") + (isOverride ? Keywords.Override + " " : "");
		bool becameProperty = false;
		bool getterConverted = false;
		bool setterConverted = false;

		for (int i = propertyLineIndex + 1; i < index; i++)
		{
			string line = lines[i].TrimEnd();

			LineHelper.RemoveTrailingComment(ref line, out string comment);

			if (!becameProperty && line.Trim() == "{")
			{
				lines[i] = "ignore";
				becameProperty = true;
				continue;
			}

			bool didConvert = false;
			if (!getterConverted && line.Trim() == Keywords.Get) // A C# get accessor.
			{
				string getLine = indentation + accessModifiers + " " + newModifiers + typeName + " " + Keywords.Get;

				if (obsolete)
				{
					getLine = indentation + "[Obsolete()]" + getLine.TrimStart();
				}

				lines[i] = getLine;

				didConvert = true;
			}
			else if (!getterConverted && TextHelper.IndexOfKeyword(line, Keywords.Get, 0, false, true) > -1) // A C# get accessor with other text on the same line.
			{
				string accessorModifiers = KeywordConverter.GetAccessModifiers(line);

				string getLine = indentation + accessorModifiers + " " + newModifiers + typeName + " " + Keywords.Get;

				if (obsolete)
				{
					getLine = indentation + "[Obsolete()]" + getLine.TrimStart();
				}

				lines[i] = getLine;

				didConvert = true;
			}

			if (didConvert)
			{
				getterConverted = true;
				// The indentation of the converted accessor line is recorded. It drives the dedent
				// of the body lines that follow.
				newLength = TextHelper.GetIndentation(line).Length;

				// A leading '@' is removed from the name, so "@class" yields a method name ending
				// in "class".
				lines[i] = lines[i] + propertyName.TrimStart('@') + "(" + parameters + ")";
			}
			else
			{
				bool didConvertSetter = false;
				if (!setterConverted && line.Trim() == Keywords.Set) // Set accessor.
				{
					string setLine = indentation + accessModifiers + " " + newModifiers + Keywords.Void + " " + Keywords.Set;

					if (obsolete)
					{
						setLine = indentation + "[Obsolete()]" + setLine.TrimStart();
					}

					lines[i] = setLine;

					didConvertSetter = true;
				}
				else if (!setterConverted && TextHelper.IndexOfKeyword(line, Keywords.Set, 0, false, true) > -1) // Set accessor with other text on the same line.
				{
					string accessorModifiers = KeywordConverter.GetAccessModifiers(line);

					string setLine = indentation + accessorModifiers + " " + newModifiers + Keywords.Void + " " + Keywords.Set;

					if (obsolete)
					{
						setLine = indentation + "[Obsolete()]" + setLine.TrimStart();
					}

					lines[i] = setLine;

					didConvertSetter = true;
				}

				if (didConvertSetter)
				{
					setterConverted = true;
					newLength = TextHelper.GetIndentation(line).Length;

					// Example: property Item with parameter "int i" and type T gives a setter
					// parameter list of "int i, T value". With no parameters it is just "T value".
					lines[i] = lines[i] + propertyName.TrimStart('@') + "(" + (parameters.Length > 0 ? parameters + ", " : "") + typeName + " " + Keywords.Value + ")";
				}
				else if (newLength > originalLength)
				{
					// Body lines are shifted left by how much deeper the accessor sits than the
					// property. With the property at 4 spaces and the accessor at 8, a body line
					// at 12 spaces becomes 8. A line with less leading whitespace than that is
					// left alone.
					int originalIndentation = line.Length - line.TrimStart().Length;
					int difference = newLength - originalLength;
					if (originalIndentation >= difference)
					{
						int keepIndentation = originalIndentation - difference;
						lines[i] = new string (' ', keepIndentation) + lines[i].TrimStart();
					}
				}
			}
		}
	}
	/// <summary>
	/// Turns C# where-clauses into Java bounds on the type parameter list and replaces typeName
	/// with the rebuilt list. Example: "&lt;T, U&gt;" with "where T : class, IComparable&lt;T&gt;,
	/// ICloneable" becomes "&lt;T extends IComparable&lt;T&gt; &amp; ICloneable, U&gt;". Text not
	/// starting with Keywords.Where leaves typeName unchanged.
	/// </summary>
	internal static void ConvertTypeConstraints(ref string typeName, string subTypeNameAndTypeConstraints)
	{
		if (!StringHelper.StartsWithText(subTypeNameAndTypeConstraints, Keywords.Where))
		{
			return;
		}

		string returnNames = "<";
		string[] elementNames = TextHelper.SplitOutsideBrackets(BracketHelper.GetBracketContents(typeName, 0, BracketType.Angle), ',');
		for (int i = 0; i < elementNames.Length; i++)
		{
			string name = elementNames[i].Trim();

			if (i > 0)
			{
				returnNames += ", ";
			}
			returnNames += name;

			// A parameter with no where-clause, colon or constraint text is kept without a bound.
			int index = TextHelper.IndexOfKeyword(subTypeNameAndTypeConstraints, Keywords.Where + " " + name, 0, false, true);
			if (index <= -1)
			{
				continue;
			}
			int indexOfColon = StringHelper.IndexOfText(subTypeNameAndTypeConstraints, ":", index);
			if (indexOfColon <= -1)
			{
				continue;
			}
			string constraintsText;
			// A constraint list ends at the next where keyword after the colon, or at the end of
			// the text.
			int indexOfWhere = TextHelper.IndexOfKeyword(subTypeNameAndTypeConstraints, Keywords.Where, indexOfColon, false, true);
			if (indexOfWhere > -1)
			{
				constraintsText = subTypeNameAndTypeConstraints.Substring(indexOfColon + 1, indexOfWhere - indexOfColon - 1).Trim(); // Just grab constraints for this generic type.
			}
			else
			{
				constraintsText = subTypeNameAndTypeConstraints.Substring(indexOfColon + 1).Trim(); // Get all remaining constraint text.
			}
			if (constraintsText.Length <= 0)
			{
				continue;
			}
			string javaConstraints = "";
			string[] constraints = TextHelper.SplitOutsideBrackets(constraintsText, ',');
			int addIndex = 0;
			for (int j = 0; j < constraints.Length; j++)
			{
				string constraint = constraints[j].Trim();
				// The "class" constraint is dropped. addIndex counts only the kept constraints, so
				// " & " never leads the list.
				if (constraint == "class")
				{
					continue;
				}
				addIndex++;
				if (constraint == "new()" || constraint == "struct")
				{
					// new() and struct are still copied into the bound. A to-do note is recorded
					// for each.
					ConversionNotes.Add(NoteCategory.ToDo, "The C# '" + constraint + "' constraint has no equivalent in Java:");
				}
				if (addIndex > 1)
				{
					javaConstraints += " & ";
				}
				javaConstraints += constraint;
			}
			if (javaConstraints.Length > 0)
			{
				returnNames += " " + Keywords.Extends + " " + javaConstraints;
			}
		}
		returnNames += ">";
		typeName = returnNames;
	}
	/// <summary>
	/// Splits a declaration into its type parts and variable names, returning false when the text
	/// does not look like a declaration. Fields lose leading access, final, static and volatile
	/// modifiers; locals lose only Keywords.Final. For var, the type may be inferred from the
	/// initializer. Names collected before a false return stay in variableOrFieldNames.
	/// </summary>
	internal static bool ParseVariableOrFieldDeclaration(string declarationText, bool isField, out string typeTerm, out string typeName, out string arrayAccessText, out List<string> variableOrFieldNames, out string genericTypeArgsText, out bool typeIsVar)
	{
		typeTerm = "";
		typeName = "";
		arrayAccessText = "";
		variableOrFieldNames = new List<string>();
		genericTypeArgsText = "";
		typeIsVar = false;

		declarationText = declarationText.Trim();

		if (isField)
		{
			int index;
			while ((index = TextHelper.IndexOfOutsideBrackets(declarationText, ' ', 0)) > -1)
			{
				string testWord = declarationText.Substring(0, index);
				bool foundModifier = false;
				// A word containing '<' is taken as part of a generic type, never as a modifier.
				if ( ! testWord.Contains("<") ) // Avoid confusion with comparison characters in a type declaration.
				{
					if (testWord == Keywords.Public || testWord == Keywords.Private || testWord == Keywords.Internal || testWord == Keywords.Protected || testWord == Keywords.Final || testWord == Keywords.Static || testWord == "volatile")
					{
						foundModifier = true;
					}
				}

				if (!foundModifier)
				{
					break;
				}

				declarationText = declarationText.Substring(testWord.Length + 1);
			}
		}
		else
		{
			int index;
			while ((index = TextHelper.IndexOfOutsideBrackets(declarationText, ' ', 0)) > -1)
			{
				string testWord = declarationText.Substring(0, index);
				bool foundModifier = false;
				if (testWord == Keywords.Final)
				{
					foundModifier = true;
				}

				if (!foundModifier)
				{
					break;
				}

				declarationText = declarationText.Substring(testWord.Length + 1);
			}
		}

		typeTerm = IdentifierHelper.GetLeadingTypeTerm(declarationText); // Extract a leading type term.
		if (typeTerm.Length == 0)
		{
			return false;
		}

		string fieldNamesText = declarationText.Substring(typeTerm.Length);

		// When the type term stops before '<', the type arguments are moved into
		// genericTypeArgsText. Example: "List<int> a, b" gives "<int>" and leaves " a, b".
		if (StringHelper.StartsWithChar(fieldNamesText.TrimStart(), '<'))
		{
			int startIndex = TextHelper.IndexOfOutsideBrackets(fieldNamesText, '<', 0);
			if (startIndex > -1)
			{
				int endIndex = BracketHelper.FindClosingAngleBracket(fieldNamesText, startIndex);
				genericTypeArgsText = "<" + BracketHelper.GetBracketContents(fieldNamesText, startIndex, endIndex) + ">";

				// For a nested type after the closing '>', e.g. ">.Inner", ".Inner" is appended to
				// the type arguments and removed from the names text.
				if (fieldNamesText.Length > endIndex + 1 && fieldNamesText[endIndex + 1] == '.') // inner type name
				{
					string subTypeName = IdentifierHelper.GetLeadingTypeTerm(fieldNamesText.Substring(endIndex + 2));
					genericTypeArgsText = genericTypeArgsText + "." + subTypeName;
					fieldNamesText = fieldNamesText.Remove(endIndex + 1, subTypeName.Length + 1);
				}

				fieldNamesText = fieldNamesText.Remove(startIndex, 1 + endIndex - startIndex);
			}
			else
			{
				genericTypeArgsText = "";
			}
		}

		// Extract array brackets - they will be appended to the type name.
		if (StringHelper.StartsWithChar(fieldNamesText.TrimStart(), '['))
		{
			int startIndex = StringHelper.IndexOfText(fieldNamesText, "[");
			int endIndex = BracketHelper.FindClosingBracket(fieldNamesText, startIndex, BracketType.Square);
			if (endIndex > -1)
			{
				arrayAccessText = fieldNamesText.Substring(startIndex, 1 + endIndex - startIndex);
				fieldNamesText = fieldNamesText.Substring(endIndex + 1);
			}
		}
		else if ( ! StringHelper.StartsWithChar(fieldNamesText, ' ')) // Nothing separates the type term from what follows, so it is not a declaration.
		{
			return false;
		}

		// var is kept as the type name unless inference below replaces it.
		if (typeTerm == "var")
		{
			typeIsVar = true;
			typeName = "var";
		}
		else
		{
			typeName = LanguageConversionHelper.ConvertTypeName(typeTerm);
		}

		// A var declaration is not split at commas; the whole remainder is treated as one
		// declaration.
		string[] declarations = typeName == "var" ? new string[] {fieldNamesText} : TextHelper.SplitOutsideBrackets(fieldNamesText, ',');

		for (int i = 0; i < declarations.Length; i++)
		{
			string declaration = declarations[i].Trim();

			string fieldOrVariableName = IdentifierHelper.GetLeadingIdentifier(declaration);
			if (fieldOrVariableName.Length == 0)
			{
				return false;
			}

			variableOrFieldNames.Add(fieldOrVariableName);
			if (typeName == "var")
			{
				string remainder = declaration.Trim().Substring(fieldOrVariableName.Length);
				if (StringHelper.StartsWithChar(remainder.TrimStart(), '='))
				{
					int index = StringHelper.IndexOfText(remainder, "=");
					string initValExpression = remainder.Substring(index + 1).Trim().TrimEnd(';');

					// With an initializer after '=', inference may replace the type term, the type
					// name, the type arguments and the array text. When it fails, an
					// implicit-typing note is recorded instead.
					if (TypeInference.TryInferType(initValExpression, true, out string mainType, out string javaTypeArgs, out string bracketsAfter))
					{
						typeTerm = mainType;
						typeName = mainType;
						genericTypeArgsText = javaTypeArgs;
						arrayAccessText = bracketsAfter;
					}
					else
					{
						ConversionNotes.Add(NoteKind.ImplicitTyping);
					}
				}
			}
		}

		return true;
	}
}
