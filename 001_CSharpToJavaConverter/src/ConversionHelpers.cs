/*
 * Helpers for a line-based C#-to-Java converter: static setup and per-run or per-file resets,
 * rewriting ref arguments into a wrapper object plus write-back assignments, splitting return
 * statements, mapping built-in type names, filtering attributes, closing finished blocks, turning
 * property accessors into get/set methods, translating generic constraints into Java bounds, and
 * parsing variable declarations. Most methods edit the current line through a ref string and
 * insert entries into the shared lines list, so callers must keep their lineIndex and scan
 * position in step with those edits. Temporary names come from TempVariables, which
 * ResetForNextFile clears between files.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class ConversionHelpers
{
	/// <summary>
	/// Runs each static table initializer in this fixed order; the type mapping table and line
	/// formatter patterns are loaded last.
	/// </summary>
	internal static void InitializeStatics()
	{
		KeywordTables.Initialize();
		RefArgumentAnalyzer.Initialize();
		OperatorTables.Initialize();
		LambdaTables.Initialize();
		ConverterOptions.Initialize();
		KnownTypes.InitializeStatics();
		TypeMappingTable.Load();
		LineFormatter.LoadPatterns();
	}

	internal static void ApplyOptions()
	{
		ConverterOptions.Apply();
	}

	/// <summary>
	/// Full reset for a new run: unlike ResetForNextFile it also empties the import list, the note
	/// list and the output buffers.
	/// </summary>
	internal static void Reset()
	{
		ConversionState.ImportList.Clear();
		ConversionState.NoteList.Clear();
		OutputBuffers.Clear();
		ConversionState.ResetCounters();
		OutputBuffers.ResetState();
	}

	/// <summary>
	/// Per-file reset: keeps imports and notes but clears ref-argument analysis and
	/// temporary-variable state, so temp names start over for each file.
	/// </summary>
	internal static void ResetForNextFile()
	{
		RefArgumentAnalyzer.Reset();
		TempVariables.Reset();
		ConversionState.ResetCounters();
		OutputBuffers.ResetState();
	}

	/// <summary>
	/// Rewrites one ref argument as a wrapper object declared in precedingLines, then assigns the
	/// wrapper's value back to the original target after the call. On the paths that change it,
	/// argument ends up holding the wrapper's temp name. For if, else if and while lines, the
	/// condition is moved into a boolean temp so the write-back can run before the test.
	/// </summary>
	internal static void ConvertRefArgument(ref string argument, string calledMethod, string argumentType, ref string line, ref int position, StringBuilder precedingLines, List<string> lines, ref int lineIndex, Dictionary<string, int> tempNameCounts, ref bool addedAssignment)
	{
		bool isIf = StatementHelper.IsIfStatement(line);
		bool isElseIf = !isIf && StatementHelper.IsElseIfStatement(line);
		bool isWhile = !isIf && !isElseIf && StatementHelper.IsWhileStatement(line);

		// An argument that already reads a wrapper's value field, such as "x." plus that field
		// name, is reduced to "x" so the existing wrapper is passed directly and no new one is
		// made.
		if (StringSearch.EndsWithOrdinal(argument, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName))
		{
			argument = argument.Substring(0, argument.Length - (".".Length + JavaTargetHelperClasses.RefObjectArgValueFieldName.Length));
			return;
		}

		// A declaration line that is not a control statement is left untouched and the argument
		// keeps its text.
		if (!isIf && !isElseIf && !isWhile && ModifierHelper.IsDeclarationLine(line))
		{
			return;
		}

		// A trailing ".clone()" is removed so the wrapper starts from, and writes back to, the
		// original variable rather than a copy.
		if (StringSearch.EndsWithOrdinal(argument, ".clone()"))
		{
			argument = argument.Substring(0, argument.Length - ".clone()".Length);
		}

		bool isReadOnly, isTemporary, isPropertyGetter, isConstant, requiresWrapper, isArrayElement;
		RefArgumentAnalyzer.Analyze(line, calledMethod, out isReadOnly, out isTemporary, out isPropertyGetter, out isConstant, out requiresWrapper, out isArrayElement);

		bool isExpression = IdentifierReader.IsExpression(argument);
		// A plain variable that the analyzer marks with none of these flags is returned unchanged,
		// so no wrapper is created.
		if (!(isExpression || isReadOnly || isTemporary || isConstant || requiresWrapper || isArrayElement))
		{
			return;
		}

		string indentation = TextUtils.GetIndentation(line);
		string tempName = TempNames.CreateRefVariableName(argument, isExpression && !isTemporary, tempNameCounts);
		// An else-if is rewritten into an else block that holds the hoisted declarations, so
		// everything placed inside it gets one extra indent level.
		string extraIndent = isElseIf ? TempVariables.ExtraIndent : "";

		string declaration = indentation + extraIndent + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + argumentType + "> " + tempName + " = new " + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + argumentType + ">(" + argument + ");";
		declaration = StatementFormatter.Format(declaration, true, false, null, true, "");
		if (isElseIf)
		{
			StatementHelper.OpenElseBlock(precedingLines, lines, lineIndex, indentation);
		}
		precedingLines.Append(TextUtils.NewLine + declaration);

		string assignment = "";
		// A property getter has no storage to assign to, so the write-back calls the matching
		// setter. The qualifier up to the last dot is kept, and a leading Get keyword in the name
		// is replaced by the Set keyword; otherwise Set is prefixed to the name.
		if (isPropertyGetter)
		{
			addedAssignment = true;
			string getterCall = "";
			if (StringSearch.EndsWithChar(argument, ')'))
			{
				int openIndex = BracketUtils.FindOpeningBracket(argument, argument.Length - 1, BracketKind.Round);
				if (openIndex > -1)
				{
					getterCall = argument.Substring(0, openIndex);
				}
			}
			else
			{
				getterCall = argument;
			}

			int dotIndex = StringSearch.LastIndexOfChar(getterCall, '.');
			string getterName;
			string qualifier;
			if (dotIndex == -1)
			{
				getterName = getterCall;
				qualifier = "";
			}
			else
			{
				getterName = getterCall.Substring(dotIndex + 1);
				qualifier = getterCall.Substring(0, dotIndex + 1);
			}

			string setterCall;
			if (StringSearch.StartsWithOrdinal(getterName, Keywords.Get))
			{
				setterCall = qualifier + Keywords.Set + getterName.Substring(Keywords.Get.Length);
			}
			else
			{
				setterCall = qualifier + Keywords.Set + getterName;
			}

			assignment = TextUtils.IndentUnit + setterCall + "(" + tempName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName + ")";
		}
		else if (!isReadOnly && !isConstant && !isTemporary)
		{
			addedAssignment = true;
			assignment = TextUtils.IndentUnit + argument + " = " + tempName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName;
		}

		if (assignment.Length > 0)
		{
			assignment += ";";
			// For an ordinary statement the write-back goes after the line. If the line holds
			// several newline-joined statements and the last one is an if, else if or while, the
			// write-back is inserted before that last statement so it runs before the test.
			if (!isIf && !isElseIf && !isWhile)
			{
				bool inserted = false;
				int newLineIndex = StringSearch.LastIndexOfOrdinal(line, TextUtils.NewLine);
				if (newLineIndex > -1)
				{
					string lastStatement = line.Substring(newLineIndex + TextUtils.NewLine.Length).TrimStart();
					if (StatementHelper.IsIfStatement(lastStatement) || StatementHelper.IsElseIfStatement(lastStatement) || StatementHelper.IsWhileStatement(lastStatement))
					{
						if (!StringSearch.EndsWithChar(assignment, ';'))
						{
							assignment += ";";
						}
						line = line.Insert(newLineIndex, TextUtils.NewLine + TextUtils.GetIndentation(line) + assignment.TrimStart());
						inserted = true;
					}
				}
				if (!inserted)
				{
					line = line + TextUtils.NewLine + TextUtils.GetIndentation(line) + assignment.TrimStart();
				}
			}
		}

		// The condition is evaluated once into a boolean temp, then the write-back runs, then the
		// control statement tests only the temp. For example, "if (f(x))" becomes a boolean temp
		// assigned f(x), the write-back, and "if (temp)".
		if (isIf || isElseIf || isWhile)
		{
			int parenIndex = StringSearch.IndexOfChar(line, '(');
			string condition = BracketUtils.GetBracketContents(line, parenIndex, BracketKind.Round).Trim();
			int oldConditionIndex = StringSearch.IndexOfOrdinal(line, condition, parenIndex);
			string conditionName = TempVariables.NextName;
			string conditionAssignment = conditionName + " = " + condition + ";";

			if (isWhile)
			{
				line = indentation + "boolean " + conditionAssignment + TextUtils.NewLine + assignment + TextUtils.NewLine + indentation + Keywords.While + " (" + conditionName + ")";

				bool needsBraces;
				// A while condition must be re-evaluated on each pass, so its assignment is also
				// added at the end of the loop body. A body without braces has braces inserted
				// around its single statement: "{" at that index, the assignment after the
				// statement, and "}" after that.
				int loopBodyEnd = StatementHelper.FindLoopBodyEnd(lines, lineIndex, out needsBraces);
				if (loopBodyEnd > -1)
				{
					if (needsBraces)
					{
						lines.Insert(loopBodyEnd, TextUtils.IndentUnit + "{");
						lines.Insert(loopBodyEnd + 2, TextUtils.IndentUnit + TempVariables.ExtraIndent + conditionAssignment);
						lines.Insert(loopBodyEnd + 3, TextUtils.IndentUnit + "}");
					}
					else
					{
						lines.Insert(loopBodyEnd, TextUtils.IndentUnit + TempVariables.ExtraIndent + conditionAssignment);
					}
				}
			}
			else
			{
				line = indentation + extraIndent + "boolean " + conditionAssignment + TextUtils.NewLine + extraIndent + assignment + TextUtils.NewLine + indentation + extraIndent + Keywords.If + " (" + conditionName + ")";
			}

			// The caller scans the line by position, so position moves by the distance the
			// condition text shifted. For example, a condition that moved from index 4 to 20 adds
			// 16.
			int newConditionIndex = StringSearch.IndexOfOrdinal(line, condition);
			if (newConditionIndex != oldConditionIndex)
			{
				position = position + (newConditionIndex - oldConditionIndex);
			}
		}

		argument = tempName;
	}

	/// <summary>
	/// Turns "return expr;" into a declaration of a temp of the mapped return type initialised with
	/// expr, and inserts "return temp;" on the next line. lineIndex is advanced to point at that
	/// inserted line.
	/// </summary>
	internal static void SplitReturnStatement(ref string line, List<string> lines, ref int lineIndex, string returnType)
	{
		if (!StringSearch.StartsWithOrdinal(line.TrimStart(), Keywords.Return + " "))
		{
			return;
		}

		string tempName = TempVariables.NextName;
		lineIndex = lineIndex + 1;

		string typeName, genericArguments, arraySuffix;
		LineUtils.SplitTypeName(returnType, out typeName, out genericArguments, out arraySuffix);

		TextUtils.ReplaceWord(ref line, Keywords.Return, TypeMapper.MapTypeName(typeName) + genericArguments + arraySuffix + " " + tempName + " =", false, false, true);
		lines.Insert(lineIndex, TextUtils.IndentUnit + Keywords.Return + " " + tempName + ";");
	}

	/// <summary>
	/// Spacing is normalised first so each C# built-in keyword can be matched and replaced by its
	/// Java type name.
	/// </summary>
	internal static void ConvertBuiltInTypeNames(ref string text)
	{
		LineFormatter.NormalizeSpacing(ref text);
		TextUtils.ReplaceKeyword(ref text, "bool", "boolean", true, false, true);
		TextUtils.ReplaceKeyword(ref text, "decimal", "java.math.BigDecimal", true, false, true);
		TextUtils.ReplaceKeyword(ref text, "object", "Object", true, false, true);
		TextUtils.ReplaceKeyword(ref text, "string", "String", true, false, true);
	}

	/// <summary>
	/// Splits the attribute list outside brackets. Unless PreserveAttributes is set, it removes
	/// Flags, Obsolete, Serializable and NonSerialized in their short, Attribute-suffixed or
	/// System-qualified spellings, and reports each through its flag. For example, "[Serializable,
	/// Foo(1)]" sets isSerializable and leaves "[Foo(1)]". If nothing remains, attributes stays an
	/// empty string with no brackets.
	/// </summary>
	internal static void ExtractAttributes(ref string line, out string attributes, out bool isObsolete, out bool isSerializable, out bool isNonSerialized, out bool isFlags)
	{
		isObsolete = false;
		isSerializable = false;
		isNonSerialized = false;
		isFlags = false;

		string attributeText;
		StatementHelper.ExtractAttributeText(ref line, out attributeText);
		string[] attributeList = TextUtils.SplitOutsideBrackets(attributeText, ',');

		attributes = "";
		for (int i = 0; i < attributeList.Length; i++)
		{
			string attribute = attributeList[i].Trim();
			if (!ConversionOptions.PreserveAttributes)
			{
				switch (IdentifierReader.ReadQualifiedName(attribute))
				{
					case "Flags":
					case "System.Flags":
					case "FlagsAttribute":
					case "System.FlagsAttribute":
						isFlags = true;
						continue;
					case "Obsolete":
					case "System.Obsolete":
					case "ObsoleteAttribute":
					case "System.ObsoleteAttribute":
						isObsolete = true;
						continue;
					case "Serializable":
					case "System.Serializable":
						isSerializable = true;
						continue;
					case "NonSerialized":
					case "System.NonSerialized":
						isNonSerialized = true;
						continue;
				}
			}

			// This uses the output length, not the original position, so a dropped first
			// attribute leaves no leading ", " in front of the next one.
			if (attributes.Length > 0)
			{
				attributes = attributes + ", ";
			}
			attributes = attributes + attribute;
		}

		if (attributes.Length == 0)
		{
			return;
		}

		attributes = "[" + attributes + "]";
		ConvertBuiltInTypeNames(ref attributes);
	}

	/// <summary>
	/// Always pops the top block. It keeps popping only while the next block is waiting for a
	/// statement and is not a do-while, which covers nested braceless bodies ended by the same
	/// statement. Each popped block is recorded in closedBlocks. CloseBlock resets every out flag
	/// on each call, so the flags describe only the last block it closed.
	/// </summary>
	internal static void PopCompletedBlocks(Stack<BlockInfo> openBlocks, List<string> lines, int lineIndex, bool atClosingBrace, Queue<ClosedBlock> closedBlocks, out bool closedClass, out bool closedStruct, out bool closedMethod, out bool closedEnum, out bool closedInterface, out bool closedNamespace, ref bool inEnum, ref bool inInterface)
	{
		closedClass = false;
		closedStruct = false;
		closedMethod = false;
		closedEnum = false;
		closedInterface = false;
		closedNamespace = false;

		bool first = true;
		closedBlocks.Clear();
		while (openBlocks.Count > 0)
		{
			if (!first && (openBlocks.Peek().State != BlockState.WaitingForStatement || openBlocks.Peek().Type == BlockType.DoWhileBlock))
			{
				return;
			}

			ClosedBlock closed = new ClosedBlock();
			closedBlocks.Enqueue(closed);
			BlockInfo block = openBlocks.Pop();

			bool keepClosing;
			// Only the first popped block is treated as the one ended by the closing brace; the
			// outer braceless blocks it ends are not.
			CloseBlock(block, lines, lineIndex, first && atClosingBrace, out keepClosing, out closedClass, out closedStruct, out closedMethod, out closedEnum, out closedInterface, out closedNamespace, ref inEnum, ref inInterface);

			closed.Type = block.Type;
			closed.StartLine = block.StartLine;
			closed.Name = block.Name;
			closed.Header = block.Header;

			if (!keepClosing)
			{
				return;
			}
			first = false;
		}
	}

	private static void CloseBlock(BlockInfo block, List<string> lines, int lineIndex, bool atClosingBrace, out bool keepClosing, out bool closedClass, out bool closedStruct, out bool closedMethod, out bool closedEnum, out bool closedInterface, out bool closedNamespace, ref bool inEnum, ref bool inInterface)
	{
		closedClass = false;
		closedStruct = false;
		closedMethod = false;
		closedEnum = false;
		closedInterface = false;
		closedNamespace = false;
		keepClosing = true;

		// At a closing brace, a block that was not waiting for one gets no type handling and sets
		// no flags, and closing continues with the next block.
		if (atClosingBrace && block.State != BlockState.WaitingForClosingBrace)
		{
			return;
		}

		int nextLine;
		switch (block.Type)
		{
			case BlockType.IfBlock:
			case BlockType.ElseIfBlock:
				// An if followed by else, or a try or catch followed by catch or finally,
				// continues the same statement. Closing stops there so the enclosing braceless
				// blocks stay open for it.
				nextLine = LineUtils.FindNextCodeLine(lines, lineIndex + 1, false);
				if (nextLine > -1 && TextUtils.StartsWithWord(lines[nextLine].Trim(), Keywords.Else, false, true))
				{
					keepClosing = false;
				}
				break;
			case BlockType.TryBlock:
			case BlockType.CatchBlock:
				nextLine = LineUtils.FindNextCodeLine(lines, lineIndex + 1, false);
				if (nextLine > -1 && (TextUtils.StartsWithWord(lines[nextLine].Trim(), Keywords.Catch, false, true) || TextUtils.StartsWithWord(lines[nextLine].Trim(), Keywords.Finally, false, true)))
				{
					keepClosing = false;
				}
				break;
			case BlockType.MethodBlock:
			case BlockType.OperatorBlock:
				closedMethod = true;
				break;
			case BlockType.EnumBlock:
				inEnum = false;
				closedEnum = true;
				break;
			case BlockType.InterfaceBlock:
				inInterface = false;
				closedInterface = true;
				break;
			case BlockType.ClassBlock:
				closedClass = true;
				break;
			case BlockType.StructBlock:
				closedStruct = true;
				break;
			case BlockType.NamespaceBlock:
				closedNamespace = true;
				break;
		}
	}

	/// <summary>
	/// Rewrites a property block in place as accessor methods. The getter header becomes the access
	/// modifier, the other modifiers, the type, and the Get keyword joined to the name with the
	/// parameters. The setter becomes a void method taking the parameters plus a value of the
	/// property type. The property's closing brace and first opening brace are replaced by the
	/// marker "ignore".
	/// </summary>
	internal static void ConvertPropertyToMethods(List<string> lines, int propertyLine, string propertyName, string propertyType, string parameters, string accessModifier, string indentation, bool isVirtual, bool isSealed, bool isOverride, bool isObsolete, bool isStatic)
	{
		int closingLine = StatementHelper.FindClosingBraceLine(lines, propertyLine);
		if (closingLine > -1)
		{
			lines[closingLine] = "ignore";
		}

		int baseIndentLength = indentation.Length;
		int accessorIndentLength = 0;
		string modifiers = (isStatic ? Keywords.Static + " " : "") + (isVirtual ? Keywords.Virtual + " " : "") + (isSealed ? Keywords.Sealed + " " : "") + (isOverride ? Keywords.Override + " " : "");
		bool openingBraceRemoved = false;
		bool getterDone = false;
		bool setterDone = false;

		for (int i = propertyLine + 1; i < closingLine; i++)
		{
			string code = lines[i].TrimEnd();
			string comment;
			LineUtils.RemoveTrailingComment(ref code, out comment);

			if (!openingBraceRemoved && code.Trim() == "{")
			{
				lines[i] = "ignore";
				openingBraceRemoved = true;
				continue;
			}

			// Only the first line mentioning the get keyword becomes the getter, and likewise for
			// set. A bare accessor keyword takes the property's access modifier, while a line such
			// as "private set" uses its own.
			if (!getterDone && (code.Trim() == Keywords.Get || TextUtils.IndexOfWord(code, Keywords.Get, 0, false, true) > -1))
			{
				string access = code.Trim() == Keywords.Get ? accessModifier : ModifierHelper.GetAccessModifier(code);
				string header = indentation + access + " " + modifiers + propertyType + " " + Keywords.Get;
				if (isObsolete)
				{
					header = indentation + "[Obsolete()]" + header.TrimStart();
				}
				// A leading '@' verbatim-identifier prefix is removed before the name is joined to
				// the accessor keyword.
				lines[i] = header + propertyName.TrimStart('@') + "(" + parameters + ")";
				getterDone = true;
				accessorIndentLength = TextUtils.GetIndentation(code).Length;
			}
			else if (!setterDone && (code.Trim() == Keywords.Set || TextUtils.IndexOfWord(code, Keywords.Set, 0, false, true) > -1))
			{
				string access = code.Trim() == Keywords.Set ? accessModifier : ModifierHelper.GetAccessModifier(code);
				string header = indentation + access + " " + modifiers + Keywords.Void + " " + Keywords.Set;
				if (isObsolete)
				{
					header = indentation + "[Obsolete()]" + header.TrimStart();
				}
				lines[i] = header + propertyName.TrimStart('@') + "(" + (parameters.Length > 0 ? parameters + ", " : "") + propertyType + " " + Keywords.Value + ")";
				setterDone = true;
				accessorIndentLength = TextUtils.GetIndentation(code).Length;
			}
			else if (accessorIndentLength > baseIndentLength)
			{
				int leadingSpaces = code.Length - code.TrimStart().Length;
				int excess = accessorIndentLength - baseIndentLength;
				if (leadingSpaces >= excess)
				{
					lines[i] = new string(' ', leadingSpaces - excess) + lines[i].TrimStart();
				}
			}
		}
	}

	/// <summary>
	/// Only acts when the clause starts with the where keyword. Each generic parameter gets its
	/// constraints as Java bounds joined with " &amp; ", and "class" is dropped. For example,
	/// "&lt;T, U&gt;" with "where T : IComparable&lt;T&gt;, ICloneable where U : class" gives
	/// "&lt;T extends IComparable&lt;T&gt; &amp; ICloneable, U&gt;".
	/// </summary>
	internal static void AppendGenericConstraints(ref string genericParameters, string constraintClause)
	{
		if (!StringSearch.StartsWithOrdinal(constraintClause, Keywords.Where))
		{
			return;
		}

		string result = "<";
		string[] parameterNames = TextUtils.SplitOutsideBrackets(BracketUtils.GetBracketContents(genericParameters, 0, BracketKind.Angle), ',');
		for (int i = 0; i < parameterNames.Length; i++)
		{
			string parameterName = parameterNames[i].Trim();
			if (i > 0)
			{
				result += ", ";
			}
			result += parameterName;

			int whereIndex = TextUtils.IndexOfWord(constraintClause, Keywords.Where + " " + parameterName, 0, false, true);
			if (whereIndex == -1)
			{
				continue;
			}

			int colonIndex = StringSearch.IndexOfOrdinal(constraintClause, ":", whereIndex);
			if (colonIndex == -1)
			{
				continue;
			}

			string constraintText;
			// The constraint text for one parameter ends at the next where keyword, or at the end
			// of the clause.
			int nextWhereIndex = TextUtils.IndexOfWord(constraintClause, Keywords.Where, colonIndex, false, true);
			if (nextWhereIndex > -1)
			{
				constraintText = constraintClause.Substring(colonIndex + 1, nextWhereIndex - colonIndex - 1).Trim();
			}
			else
			{
				constraintText = constraintClause.Substring(colonIndex + 1).Trim();
			}

			if (constraintText.Length == 0)
			{
				continue;
			}

			string bounds = "";
			string[] constraints = TextUtils.SplitOutsideBrackets(constraintText, ',');
			int boundCount = 0;
			for (int j = 0; j < constraints.Length; j++)
			{
				string constraint = constraints[j].Trim();
				if (constraint == "class")
				{
					continue;
				}

				boundCount++;
				if (constraint == "new()" || constraint == "struct")
				{
					ConversionNotes.Add(NoteCategory.ToDo, "The C# '" + constraint + "' constraint has no equivalent in Java:");
				}
				if (boundCount > 1)
				{
					bounds += " & ";
				}
				bounds += constraint;
			}

			if (bounds.Length > 0)
			{
				result = result + " " + Keywords.Extends + " " + bounds;
			}
		}

		result += ">";
		genericParameters = result;
	}

	/// <summary>
	/// Strips leading modifiers, then reads the type name, generic arguments, array suffix and
	/// declarator names, mapping the type to Java unless it is var. Returns false if no type name
	/// is found, if the type is not followed by generics, brackets or a space, or if a declarator
	/// has no identifier.
	/// </summary>
	internal static bool ParseVariableDeclaration(string declaration, bool isField, out string typeName, out string javaTypeName, out string arraySuffix, out List<string> variableNames, out string genericArguments, out bool isImplicitlyTyped)
	{
		typeName = "";
		javaTypeName = "";
		arraySuffix = "";
		variableNames = new List<string>();
		genericArguments = "";
		isImplicitlyTyped = false;

		declaration = declaration.Trim();

		int spaceIndex;
		while ((spaceIndex = TextUtils.IndexOfCharOutsideStrings(declaration, ' ', 0)) > -1)
		{
			string word = declaration.Substring(0, spaceIndex);
			bool isModifier;
			if (isField)
			{
				// For fields, access modifiers, final, static and volatile are skipped, and a word
				// containing '<' is never treated as a modifier. For locals only final is skipped.
				isModifier = !word.Contains("<") && (word == Keywords.Public || word == Keywords.Private || word == Keywords.Internal || word == Keywords.Protected || word == Keywords.Final || word == Keywords.Static || word == "volatile");
			}
			else
			{
				isModifier = word == Keywords.Final;
			}

			if (!isModifier)
			{
				break;
			}
			declaration = declaration.Substring(word.Length + 1);
		}

		typeName = IdentifierReader.ReadQualifiedName(declaration);
		if (typeName.Length == 0)
		{
			return false;
		}

		string rest = declaration.Substring(typeName.Length);

		if (StringSearch.StartsWithChar(rest.TrimStart(), '<'))
		{
			int openIndex = TextUtils.IndexOfCharOutsideStrings(rest, '<', 0);
			if (openIndex > -1)
			{
				int closeIndex = BracketUtils.FindClosingAngleBracket(rest, openIndex);
				genericArguments = "<" + BracketUtils.GetBracketContents(rest, openIndex, closeIndex) + ">";
				// A nested type after the generic arguments is folded into genericArguments. For
				// example, "Outer<K,V>.Inner e" gives typeName "Outer", genericArguments
				// "<K,V>.Inner" and rest " e".
				if (rest.Length > closeIndex + 1 && rest[closeIndex + 1] == '.')
				{
					string nestedName = IdentifierReader.ReadQualifiedName(rest.Substring(closeIndex + 2));
					genericArguments = genericArguments + "." + nestedName;
					rest = rest.Remove(closeIndex + 1, nestedName.Length + 1);
				}
				rest = rest.Remove(openIndex, 1 + closeIndex - openIndex);
			}
			else
			{
				genericArguments = "";
			}
		}

		if (StringSearch.StartsWithChar(rest.TrimStart(), '['))
		{
			int openIndex = StringSearch.IndexOfOrdinal(rest, "[");
			int closeIndex = BracketUtils.FindClosingBracket(rest, openIndex, BracketKind.Square);
			if (closeIndex > -1)
			{
				arraySuffix = rest.Substring(openIndex, 1 + closeIndex - openIndex);
				rest = rest.Substring(closeIndex + 1);
			}
		}
		else if (!StringSearch.StartsWithChar(rest, ' '))
		{
			return false;
		}

		if (typeName == "var")
		{
			isImplicitlyTyped = true;
			javaTypeName = "var";
		}
		else
		{
			javaTypeName = TypeMapper.MapTypeName(typeName);
		}

		string[] declarators;
		// A var declaration is kept as one declarator, so commas inside its initializer are never
		// split.
		if (javaTypeName == "var")
		{
			declarators = new string[] { rest };
		}
		else
		{
			declarators = TextUtils.SplitOutsideBrackets(rest, ',');
		}

		for (int i = 0; i < declarators.Length; i++)
		{
			string declarator = declarators[i].Trim();
			string variableName = IdentifierReader.ReadIdentifier(declarator);
			if (variableName.Length == 0)
			{
				return false;
			}
			variableNames.Add(variableName);

			if (javaTypeName == "var")
			{
				string afterName = declarator.Trim().Substring(variableName.Length);
				if (StringSearch.StartsWithChar(afterName.TrimStart(), '='))
				{
					int equalsIndex = StringSearch.IndexOfOrdinal(afterName, "=");
					string initializer = afterName.Substring(equalsIndex + 1).Trim().TrimEnd(';');

					string inferredType, inferredGenericArguments, inferredArraySuffix;
					// When the initializer's type can be inferred, it replaces var in every type
					// output. Otherwise an implicit-typing note is added and var remains.
					if (TypeInference.TryInferType(initializer, true, out inferredType, out inferredGenericArguments, out inferredArraySuffix))
					{
						typeName = inferredType;
						javaTypeName = inferredType;
						genericArguments = inferredGenericArguments;
						arraySuffix = inferredArraySuffix;
					}
					else
					{
						ConversionNotes.Add(NoteTopic.ImplicitTyping);
					}
				}
			}
		}

		return true;
	}
}
