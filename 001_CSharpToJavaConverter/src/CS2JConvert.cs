/*
 * Rewrites single lines of C# source text into Java text. By-ref and out arguments become wrapper
 * objects: the declaration goes into precedingLines and a write-back line goes after the current
 * line. It also splits return statements, swaps C# type keywords for Java names, pulls attribute
 * lists out of declarations, turns property accessors into method headers and folds where-clauses
 * into type-parameter bounds. The methods share state through the caller's lines list and its
 * lineIndex, both changed in place. CloseBlocks and CloseBlock pop a Stack<BlockInfo> and report
 * each closed block in a queue. OptionItem pairs an OperatorKind with a name and an enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

static partial class ConversionHelper
{
	/// <summary>
	/// Calls z_a118 on z_a1309, z_a114 and z_a1038, then clears the ids registered in _g462, so no
	/// ids from an earlier run carry into the next one.
	/// </summary>
	internal static void Initialize()
	{
		z_a1309.z_a118();
		z_a114.z_a118();
		z_a1038.z_a118();
		_g462.ClearRegisteredIds();
	}

	/// <summary>
	/// Decides from flags on line and argument whether the argument needs a RefObjectClassName
	/// wrapper; if so it writes the wrapper declaration into precedingLines, queues or embeds the
	/// write-back of the value, and replaces argument with the wrapper variable's name. blockOpened
	/// and tempVarNameCounts are shared by the calls for one line.
	/// </summary>
	internal static void ConvertByRefArgument(ref string argument, string calledMember, string argumentType, ref string line, ref int linePosition, 
		System.Text.StringBuilder precedingLines, List<string> lines, ref int lineIndex, Dictionary<string, int> tempVarNameCounts, 
		string blockIndent, bool canOpenBlock, bool braceAlreadyWritten, ref bool blockOpened, ref bool valueAssignmentAdded)
	{
		// The three mode flags exclude each other by order of precedence: _out is tested only when
		// nullableValueMethod is false, and in_ only when both others are false.
		bool nullableValueMethod = z_a145.z_a179(line);
		bool _out = !nullableValueMethod && z_a145.z_a180(line);
		bool in_ = !nullableValueMethod && !_out && z_a145.z_a181(line);

		// An argument that already ends in "." + ArgValueName reads a wrapper's value, so only
		// that suffix is cut and the wrapper itself is passed; with ArgValueName as V, "x.V"
		// becomes "x".
		if (argument.EndsWith("." + JavaTargetHelperClasses.ArgValueName))
		{
			argument = argument.Substring(0, argument.Length - ("." + JavaTargetHelperClasses.ArgValueName).Length);
			return;
		}
		else if (!nullableValueMethod && !_out && !in_ && z_a65.z_a94(line))
		{
			// With none of the three modes set and z_a65.z_a94 true for the line, the argument is
			// left exactly as given.
			return;
		}

		// Remove trailing .clone().
		if (argument.EndsWith(".clone()"))
		{
			// Removes 1 + 5 + 2 = 8 characters, so "p.clone()" becomes "p".
			argument = argument.Substring(0, argument.Length - (".".Length + "clone".Length + "()".Length));
		}

		bool isIndexer;
		bool isProperty;
		bool isStandardParamName;
		bool isRefParam;
		bool isOutParam;
		bool lineContainsAnonymousMethod;
		// These out flags, together with the three modes and the checked/unchecked test, decide
		// below whether a wrapper is made at all; if none is set, the argument keeps only the
		// clone removal above.
		z_a1309.z_a1341(line, calledMember, out isIndexer, out isProperty, out isStandardParamName, out isRefParam, out isOutParam, out lineContainsAnonymousMethod);

		string origValueExpr;

		bool startsWithUncheckedOrChecked = z_a779.z_a827(argument);

		if (startsWithUncheckedOrChecked || isProperty || isRefParam || isIndexer || isOutParam || (nullableValueMethod || _out || in_))
		{
			// blockOpened is passed by ref so that only the first wrapped argument of a line opens
			// a block. When canOpenBlock is false nothing is written and the flag stays false;
			// when braceAlreadyWritten is true the flag is set but no brace is appended.
			if (!blockOpened)
			{
				if (canOpenBlock)
				{
					if (!braceAlreadyWritten)
					{
						precedingLines.Append(z_a649.z_a654 + z_a779.z_a816(blockIndent + "{"));
					}
					blockOpened = true;
				}
			}

			string indentStr = z_a649.z_a663(line);

			// tempVarNameCounts is handed to z_a392.z_a437 so that several wrappers in one scope
			// can get distinct names.
			string varName = z_a392.z_a437(argument, startsWithUncheckedOrChecked && !isIndexer, tempVarNameCounts);

			// Builds "R<T> n = new R<T>(arg);", with R as RefObjectClassName. In in_ mode it is
			// prefixed with z_a779.z_a814. For argumentType int and argument count this gives
			// "R<int> n = new R<int>(count);".
			string varDeclarationStr = indentStr
				+ (in_ ? z_a779.z_a814 : "")
				+ JavaTargetHelperClasses.RefObjectClassName + "<" + argumentType + "> " + varName + " = new " + JavaTargetHelperClasses.RefObjectClassName + "<" + argumentType + ">(" + argument + ");";
			varDeclarationStr = z_a1082.z_a1083(varDeclarationStr, true, true, null, true, out _, out _);

			if (in_)
			{
				// In in_ mode, z_a145.z_a187 writes to precedingLines before the wrapper
				// declaration is appended.
				z_a145.z_a187(precedingLines, lines, lineIndex, indentStr, z_a989.z_a1018);
			}

			// Every piece added to precedingLines starts with z_a649.z_a654, so the declaration
			// ends up ahead of the converted line.
			precedingLines.Append(z_a649.z_a654 + varDeclarationStr);

			origValueExpr = varName;

			string valueAssignmentValue = "";
			if (isIndexer)
			{
				// Handle the indexed getter/setter by translating the getter expression to a setter expression.

				valueAssignmentAdded = true;

				string getterExprWithoutIndexer = "";
				if (argument.EndsWith(")"))
				{
					// Remove the argument list from the end of the getter call.
					int indexerBeginningIndex = z_a649.z_a711(argument, argument.Length - 1, BracketType.Round);
					// When no matching round bracket is found, getterExprWithoutIndexer stays
					// empty and the setter name below is just the z_a1125.z_a1184 text.
					if (indexerBeginningIndex > -1)
					{
						getterExprWithoutIndexer = argument.Substring(0, indexerBeginningIndex);
					}
				}
				else
				{
					getterExprWithoutIndexer = argument;
				}

				// Split off the qualifier before the last dot.
				int getterPostPackageIndex = getterExprWithoutIndexer.LastIndexOf(".");
				string getterBaseType;
				string getterPackage;
				if (getterPostPackageIndex == -1)
				{
					getterBaseType = getterExprWithoutIndexer;
					getterPackage = "";
				}
				else
				{
					getterBaseType = getterExprWithoutIndexer.Substring(getterPostPackageIndex + 1);
					// The qualifier keeps its trailing dot: "a.b.getX" splits into getterPackage
					// "a.b." and getterBaseType "getX".
					getterPackage = getterExprWithoutIndexer.Substring(0, getterPostPackageIndex + 1);
				}

				// Make sure the "get" becomes a "set".
				string setterMethodName;
				// The z_a1125.z_a1154 prefix is swapped for z_a1125.z_a1184; with G and S as those
				// texts, "a.GItem(i)" gives "a.SItem(n.V)". The index arguments are not carried
				// over, and any other name just gets S put in front.
				if (getterBaseType.StartsWith(z_a1125.z_a1154))
				{
					setterMethodName = getterPackage + z_a1125.z_a1184 + getterBaseType.Substring(z_a1125.z_a1154.Length);
				}
				else
				{
					setterMethodName = getterPackage + z_a1125.z_a1184 + getterBaseType;
				}

				valueAssignmentValue = z_a649.z_a655 + setterMethodName + "(" + varName + "." + JavaTargetHelperClasses.ArgValueName + ")";
			}
			else if (!nullableValueMethod && !in_ && !isProperty)
			{
				valueAssignmentAdded = true;

				// For normal out params, assign end value to the original variable.
				valueAssignmentValue = z_a649.z_a655 + argument + " = " + varName + "." + JavaTargetHelperClasses.ArgValueName;
			}

			if (valueAssignmentValue.Length > 0)
			{
				valueAssignmentValue += ";";

				// Only the cases without a mode place the write-back after the current line. In
				// the three modes it is embedded in the replacement line built below.
				if (!nullableValueMethod && !_out && !in_)
				{
					// Add one line after the current line.
					bool outerDeclarationAlreadyAdded = false;
					// When the line already holds a z_a649.z_a654 segment whose first token passes
					// one of the three z_a145 tests, the write-back is inserted just before that
					// segment, ending in z_a779.z_a814, and no extra line is added.
					int lastOpenedBraceIndex = line.LastIndexOf(z_a649.z_a654);
					if (lastOpenedBraceIndex > -1)
					{
						string firstTokenAfterOpenedBrace = line.Substring(lastOpenedBraceIndex + z_a649.z_a654.Length).TrimStart();
						if (z_a145.z_a179(firstTokenAfterOpenedBrace) || z_a145.z_a180(firstTokenAfterOpenedBrace) || z_a145.z_a181(firstTokenAfterOpenedBrace))
						{
							if (!valueAssignmentValue.EndsWith(z_a779.z_a814))
							{
								valueAssignmentValue += z_a779.z_a814;
							}
							line = line.Insert(lastOpenedBraceIndex, z_a649.z_a654 + z_a649.z_a663(line) + valueAssignmentValue.TrimStart());
							outerDeclarationAlreadyAdded = true;
						}
					}

					if (!outerDeclarationAlreadyAdded)
					{
						// lineIndex is advanced before the insert, so the write-back lands
						// directly after the current line and the caller's index now points at it.
						++lineIndex;
						lines.Insert(lineIndex, valueAssignmentValue);
					}
				}
			}

			// Replaces the whole line with three parts joined by z_a649.z_a654. The first declares
			// a boolean result holding the bracketed expression, the second is the write-back, and
			// the last is z_a1198 (in_) or z_a1156 (otherwise) applied to "(result)". In _out mode
			// each part is prefixed with z_a779.z_a814.
			if (nullableValueMethod || _out || in_)
			{
				// Convert the current line from use of a nullable value to a boolean method call.

				// Find the nullable value property expression.
				int nullableValuePropIndex = line.IndexOf('(');
				// The expression is what z_a649.z_a742 returns for the round brackets at the first
				// '(' of the line. Its start index is taken before the line is replaced, so the
				// shift can be measured afterwards.
				string nullableValueExpr = z_a649.z_a742(line, nullableValuePropIndex, BracketType.Round).Trim();
				int nullableValueExprStartIndex = line.IndexOf(nullableValueExpr, nullableValuePropIndex);
				string resultVarName = z_a779.z_a857;

				string resultDeclaration = resultVarName + " = " + nullableValueExpr + ";";

				string replacementLine;
				if (in_)
				{
					replacementLine =
						indentStr + "boolean " + resultDeclaration + z_a649.z_a654 +
						indentStr + valueAssignmentValue.TrimStart() + z_a649.z_a654 +
						indentStr + z_a1125.z_a1198 + " (" + resultVarName + ")";
				}
				else
				{
					replacementLine =
						indentStr + (_out ? z_a779.z_a814 : "") + "boolean " + resultDeclaration + z_a649.z_a654 +
						indentStr + (_out ? z_a779.z_a814 : "") + valueAssignmentValue + z_a649.z_a654 +
						indentStr + (_out ? z_a779.z_a814 : "") + z_a1125.z_a1156 + " (" + resultVarName + ")";
				}

				line = replacementLine;

				// linePosition moves by the distance the expression travelled, so the caller keeps
				// scanning the same text. If it started at 10 and now sits at 25, linePosition
				// grows by 15.
				int nullableValueExprEndIndex = line.IndexOf(nullableValueExpr);
				if (nullableValueExprEndIndex != nullableValueExprStartIndex)
				{
					linePosition += nullableValueExprEndIndex - nullableValueExprStartIndex;
				}
			}

			// From here on the call passes the wrapper variable instead of the original
			// expression.
			argument = origValueExpr;
		}
	}

	/// <summary>
	/// When the line starts with the z_a1125.z_a1182 keyword and a space, that keyword is replaced
	/// by a typed declaration of a result variable. A new line that applies the keyword to that
	/// variable is then inserted after it. With K as the keyword, "K a + b;" becomes "T r = a + b;"
	/// followed by "K r;".
	/// </summary>
	internal static void ConvertReturnStatement(ref string line, List<string> lines, ref int lineIndex, 
		string returnType)
	{
		if (line.TrimStart().StartsWith(z_a1125.z_a1182 + " "))
		{
			string outReplacementVarName = z_a779.z_a857;

			// lineIndex is advanced first, so the inserted line follows the current one and the
			// caller's index points at it.
			++lineIndex;
			string outVarDataType = z_a989.z_a1024(returnType);
			z_a649.z_a690(ref line, z_a1125.z_a1182, outVarDataType + " " + outReplacementVarName + " =", false, false, true);
			lines.Insert(lineIndex, z_a649.z_a655 + z_a1125.z_a1182 + " " + outReplacementVarName + ";");
		}
	}

	/// <summary>
	/// _g462 renames registered type names first, then C# keywords are mapped, and z_a265.z_a269
	/// runs last on the mapped text. Unsigned types map to the signed Java type of the same width,
	/// and sbyte to byte because Java's byte is signed. decimal becomes the fully qualified
	/// java.math.BigDecimal, so no import is needed.
	/// </summary>
	internal static void ConvertTypeKeywords(ref string text)
	{
		_g462.ReplaceTypeNames(ref text);

		// Replace C# types with their Java equivalents.
		z_a649.z_a692(ref text, "bool", "boolean", true, false, true);
		z_a649.z_a692(ref text, "decimal", "java.math.BigDecimal", true, false, true);
		z_a649.z_a692(ref text, "object", "Object", true, false, true);
		z_a649.z_a692(ref text, "sbyte", "byte", true, false, true);
		z_a649.z_a692(ref text, "string", "String", true, false, true);
		z_a649.z_a692(ref text, "uint", "int", true, false, true);
		z_a649.z_a692(ref text, "ulong", "long", true, false, true);
		z_a649.z_a692(ref text, "ushort", "short", true, false, true);

		z_a265.z_a269(ref text);
	}

	internal static void WarnIfLinqQuery(string line)
	{
		if (ContainsLinqQuery(line))
		{
			z_a513.z_a526(CommentKind.ToDo, "There is no Java equivalent to LINQ queries:");
		}
	}

	/// <summary>
	/// Returns true on either of two tests. The first finds the z_a1125.z_a1153 keyword used other
	/// than as a member qualifier, provided z_a1309 does not report that name through z_a128 or
	/// z_a1323. The second finds a call to one of six ordering or filtering methods.
	/// </summary>
	internal static bool ContainsLinqQuery(string line)
	{
		int varTypePos = z_a649.z_a702(line, z_a1125.z_a1153, 0, false, true);
		if (varTypePos > -1)
		{
			int dotPos = z_a649.z_a702(line, z_a1125.z_a1153 + ".", 0, false, true);
			// If the first match of the keyword is the same as the first match of the keyword plus
			// ".", the text is a qualified name and not a query clause.
			if (dotPos != varTypePos)
			{
				// Both z_a1309 checks get the keyword text itself, not the line.
				if (!z_a1309.z_a128(z_a1125.z_a1153))
				{
					if (!z_a1309.z_a1323(z_a1125.z_a1153))
					{
						return true;
					}
				}
			}
		}

		// Look for a clause method call in a LINQ expression.
		if (z_a649.z_a701(line, ".Where(", 0, false, true) > -1 ||
			z_a649.z_a701(line, ".Distinct(", 0, false, true) > -1 ||
			z_a649.z_a701(line, ".OrderBy(", 0, false, true) > -1 ||
			z_a649.z_a701(line, ".OrderByDescending(", 0, false, true) > -1 ||
			z_a649.z_a701(line, ".ThenBy(", 0, false, true) > -1 ||
			z_a649.z_a701(line, ".ThenByDescending(", 0, false, true) > -1)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Expects the line to hold a bracketed attribute list starting at its first '['. Removes that
	/// list from line and returns the attributes that were kept, in brackets, with Obsolete and
	/// Serializable turned into flags. attributes is empty when nothing is kept.
	/// </summary>
	internal static void ExtractAttributes(ref string line, out string attributes, out bool isObsolete, out bool isSerializable)
	{
		isObsolete = false;
		isSerializable = false;

		string openTag = "[";
		string closeTag = "]";
		BracketType openTagType = BracketType.Square;

		int attrBeginningIndex = line.IndexOf(openTag);
		int attrEndingIndex = z_a649.z_a748(line, attrBeginningIndex, openTagType);
		// The length counts both brackets: "[A]" at index 0 to 2 gives 3.
		int attrLength = 1 + attrEndingIndex - attrBeginningIndex;
		string attrListStr = line.Substring(attrBeginningIndex, attrLength).Trim();

		// Get rid of the space after the attribute list as well.
		if (line.Substring(attrEndingIndex + 1).StartsWith(" "))
		{
			line = line.Remove(attrEndingIndex + 1, 1);
		}

		// string.Replace removes every occurrence of the list text from line.
		line = line.Replace(attrListStr.Trim(), "");

		// Merge adjacent attribute lists, e.g. "][".
		z_a649.z_a690(ref attrListStr, closeTag + openTag, ", ", true);
		z_a649.z_a690(ref attrListStr, closeTag + " " + openTag, ", ", true);

		// Remove [] and split around ",".
		string[] attrListSplit = z_a649.z_a699(attrListStr.Substring(1, attrListStr.Length - 2), ',');

		attributes = "";
		for (int n = 0; n < attrListSplit.Length; ++n)
		{
			string attrName = attrListSplit[n].Trim();

			// When z_a316.z_a320 is set, every attribute is kept as written and neither flag is
			// ever set.
			if (z_a316.z_a320)
			{
				// Include all attributes.
				if (n > 0)
				{
					attributes = attributes + ", ";
				}
				attributes = attributes + attrName;
			}
			else
			{
				string attrBaseName = z_a649.z_a736(attrName);
				// Attributes whose z_a736 base name is one of the Obsolete or Serializable forms
				// only set their flag and are left out of the output text.
				switch (attrBaseName)
				{
					case "Obsolete":
					case "System.Obsolete":
					case "ObsoleteAttribute":
					case "System.ObsoleteAttribute":
						isObsolete = true;
						break;

					case "Serializable":
					case "System.Serializable":
						isSerializable = true;
						break;

					default:
						// The separator is added only when an earlier attribute was kept.
						if (attributes.Length > 0)
						{
							attributes = attributes + ", ";
						}
						attributes = attributes + attrName;
						break;
				}
			}
		}
		
		// With nothing kept, attributes stays "" and the keyword conversion is skipped.
		if (attributes.Length > 0)
		{
			attributes = openTag + attributes + closeTag;
		}
		else
		{
			return;
		}

		// Keyword conversion also covers type names inside the kept attribute arguments.
		ConvertTypeKeywords(ref attributes);
	}

	/// <summary>
	/// The first pass pops the top block whatever its state. Each later pass pops only while the
	/// new top is a WaitingForStatement block that is not a DoWhileBlock, and only as long as the
	/// last CloseBlock reported the block removed. Every out flag reflects only the last block
	/// closed, since each CloseBlock call overwrites them.
	/// </summary>
	internal static void CloseBlocks(Stack<BlockInfo> openBlocks, List<string> lines, int lineIndex, 
		bool partialDump, 
		Queue<ClosedBlock> closedBlockInfos, out bool classClosed, out bool structClosed, out bool methodClosed, out bool enumClosed, 
		out bool interfaceClosed, out bool namespaceClosed,
		ref bool needsStaticBlock, ref bool needsFields)
	{
		classClosed = false;
		structClosed = false;
		methodClosed = false;
		enumClosed = false;
		interfaceClosed = false;
		namespaceClosed = false;

		bool multipleBlocks = true;

		// The queue holds only this call's blocks, enqueued in pop order, innermost first. Each
		// entry is enqueued before CloseBlock fills it.
		closedBlockInfos.Clear();

		while (true)
		{
			if (openBlocks.Count == 0)
			{
				return;
			}
			if (multipleBlocks || (openBlocks.Peek().z_a1063 == HeaderParseState.WaitingForStatement && openBlocks.Peek().z_a1062 != BlockType.DoWhileBlock))
			{
				ClosedBlock si = new ClosedBlock();
				closedBlockInfos.Enqueue(si);

				BlockInfo b = openBlocks.Pop();

				bool isClosing;
				bool blockRemoved;
				// partialDump applies only to the first pop; later pops always pass false.
				CloseBlock(b, lines, lineIndex, 
					(multipleBlocks ? partialDump : false), 
					out isClosing, out blockRemoved, out classClosed, out structClosed, out methodClosed, out enumClosed, out interfaceClosed, out namespaceClosed,
					ref needsStaticBlock, ref needsFields);

				// Save info needed for code generation when closing braces are added.
				si.z_a1057 = isClosing;
				si.z_a1058 = b.z_a1058;
				si.z_a1059 = b.z_a1059;
				si.z_a1056 = b.z_a1065;

				// If CloseBlock reports the block as not removed, the loop stops after recording
				// it.
				if (blockRemoved)
				{
					multipleBlocks = false;
					continue;
				}
			}
			return;
		}
	}

	/// <summary>
	/// Sets the flags for one popped block. hasBraces and blockRemoved start as true and every type
	/// flag as false. Under partialDump, a block that is not WaitingForClosingBrace returns with
	/// those defaults.
	/// </summary>
	private static void CloseBlock(BlockInfo block, List<string> lines, int lineIndex, 
		bool partialDump, 
		out bool hasBraces, out bool blockRemoved, out bool isClass, out bool isStruct, out bool isMethod, 
		out bool isEnum, out bool isInterface, out bool isNamespace,
		ref bool needsStaticBlock, ref bool needsFields)
	{
		isClass = false;
		isStruct = false;
		isMethod = false;
		isEnum = false;
		isInterface = false;
		isNamespace = false;

		hasBraces = true;
		blockRemoved = true;

		if (partialDump && block.z_a1063 != HeaderParseState.WaitingForClosingBrace)
		{
			return;
		}

		switch (block.z_a1062)
		{
			case BlockType.IfBlock:
			case BlockType.ElseIfBlock:
				// For if and else-if blocks, the line that z_a779.z_a840 finds from the next index
				// is checked. If it starts with z_a1125.z_a1141, blockRemoved becomes false and
				// CloseBlocks stops closing further blocks.
				int preProcessIndex = z_a779.z_a840(lines, lineIndex + 1, false, false);
				if (preProcessIndex > -1)
				{
					if (z_a649.z_a659(lines[preProcessIndex].Trim(), z_a1125.z_a1141, false, true))
					{
						blockRemoved = false;
						break;
					}
				}
				break;

			case BlockType.TryBlock:
			case BlockType.CatchBlock:
				// Try and catch blocks are handled the same way, with the following line checked
				// for z_a1125.z_a1133 or z_a1125.z_a1150.
				int nakedTryIndex = z_a779.z_a840(lines, lineIndex + 1, false, false);
				if (nakedTryIndex > -1)
				{
					if (z_a649.z_a659(lines[nakedTryIndex].Trim(), z_a1125.z_a1133, false, true) ||
						z_a649.z_a659(lines[nakedTryIndex].Trim(), z_a1125.z_a1150, false, true))
					{
						blockRemoved = false;
						break;
					}
				}
				break;

			case BlockType.MethodBlock:
			case BlockType.OperatorBlock:
				isMethod = true;
				break;

			case BlockType.EnumBlock:
				// Closing an enum clears the caller's needsStaticBlock, and closing an interface
				// clears needsFields. No other block type touches these ref flags.
				needsStaticBlock = false;

				isEnum = true;
				break;

			case BlockType.InterfaceBlock:
				needsFields = false;

				isInterface = true;
				break;

			case BlockType.ClassBlock:
				isClass = true;
				break;

			case BlockType.StructBlock:
				isStruct = true;
				break;

			case BlockType.NamespaceBlock:
				isNamespace = true;
				hasBraces = false; // no need for braces
				break;

			// These and any other block types keep the defaults: braces are emitted and the block
			// counts as removed.
			case BlockType.UnknownBlock:
			case BlockType.CheckedBlock:
			case BlockType.UncheckedBlock:
			case BlockType.FixedBlock:
			case BlockType.UnsafeBlock:
			case BlockType.LockBlock:
			case BlockType.UsingBlock:
			case BlockType.PropertyBlock:
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Rewrites the accessor lines between propertyLineIndex and the end index from z_a145.z_a156
	/// into method headers. The first bare "{" and the last line become "ignore". Using G and S for
	/// z_a1125.z_a1154 and z_a1125.z_a1184, a public int property Count with no parameters gets
	/// "public int GCount()" and "public V SCount(int W)", where V is z_a1196 and W is z_a1194.
	/// </summary>
	internal static void ConvertPropertyAccessors(List<string> lines, int propertyLineIndex, string propertyName, 
		string propertyType, string parameterList, string accessModifier, string indent, 
		bool isVirtual, bool isSealed, bool isOverride, bool isObsolete, bool isStatic)
	{
		// Note that more than one of the bool params may be true.

		int indexOfLastLine = z_a145.z_a156(lines, propertyLineIndex);
		// When the end index is -1, the loop below never runs because i starts above it.
		if (indexOfLastLine > -1)
		{
			lines[indexOfLastLine] = "ignore";
		}
		int keywordIndentLen = indent.Length;
		int maxAttrIndentLen = 0;
		// Each chosen keyword is followed by a space, in the order static, virtual, sealed,
		// override; with no flag set the text is empty.
		string keywords = (isStatic ? (z_a1125.z_a1185 + " ") : "")
			+ (isVirtual ? (z_a1125.z_a1195 + " ") : "")
			+ (isSealed ? (z_a1125.z_a1183 + " ") : "")
			+ (isOverride ? (z_a1125.z_a1173 + " ") : "");

		bool inTypeDescendantsList = false;
		bool classDeclarationRecorded = false;
		bool itemDeclarationRecorded = false;
		for (int i = (propertyLineIndex + 1); i < indexOfLastLine; ++i)
		{
			string origLine = lines[i].TrimEnd();

			string lineUntrimmed;
			z_a779.z_a828(ref origLine, out lineUntrimmed);

			// Only the first bare "{" line is marked "ignore"; the flag then stays set for the
			// rest of the loop.
			if (!inTypeDescendantsList && origLine.Trim() == "{")
			{
				lines[i] = "ignore";
				inTypeDescendantsList = true;
			}
			else
			{
				bool lineModified = false;

				string newLinePrefix;

				if (!classDeclarationRecorded && origLine.Trim() == z_a1125.z_a1154)
				{
					newLinePrefix =
						indent + accessModifier + " " + keywords + propertyType + " " + z_a1125.z_a1154;
					if (isObsolete)
					{
						// The "[Obsolete()]" marker is put right after the indent, with no space
						// before the rest.
						newLinePrefix = indent + "[Obsolete()]" + newLinePrefix.TrimStart();
					}
					lines[i] = newLinePrefix;
					lineModified = true;
				}
				else if (!classDeclarationRecorded && z_a649.z_a702(origLine, z_a1125.z_a1154, 0, false, true) > -1)
				{
					string lineSansBrace = z_a65.z_a81(origLine);
					newLinePrefix =
						indent + lineSansBrace + " " + keywords + propertyType + " " + z_a1125.z_a1154;
					if (isObsolete)
					{
						newLinePrefix = indent + "[Obsolete()]" + newLinePrefix.TrimStart();
					}
					lines[i] = newLinePrefix;
					lineModified = true;
				}

				if (lineModified)
				{
					classDeclarationRecorded = true;

					// The accessor's own indent is recorded so that later body lines can be moved
					// left to the property's indent.
					maxAttrIndentLen = z_a649.z_a663(origLine).Length;

					// TrimStart('@') removes the C# verbatim-identifier prefix from the property
					// name.
					lines[i] = lines[i] + propertyName.TrimStart('@') + "(" + parameterList + ")";
				}
				else
				{
					bool lineModified2 = false;

					if (!itemDeclarationRecorded && origLine.Trim() == z_a1125.z_a1184)
					{
						newLinePrefix =
							indent + accessModifier + " " + keywords + z_a1125.z_a1196 + " " + z_a1125.z_a1184;
						if (isObsolete)
						{
							newLinePrefix = indent + "[Obsolete()]" + newLinePrefix.TrimStart();
						}
						lines[i] = newLinePrefix;
						lineModified2 = true;
					}
					else if (!itemDeclarationRecorded && z_a649.z_a702(origLine, z_a1125.z_a1184, 0, false, true) > -1)
					{
						string lineSansBrace = z_a65.z_a81(origLine);
						newLinePrefix =
							indent + lineSansBrace + " " + keywords + z_a1125.z_a1196 + " " + z_a1125.z_a1184;
						if (isObsolete)
						{
							newLinePrefix = indent + "[Obsolete()]" + newLinePrefix.TrimStart();
						}
						lines[i] = newLinePrefix;
						lineModified2 = true;
					}

					if (lineModified2)
					{
						itemDeclarationRecorded = true;

						maxAttrIndentLen = z_a649.z_a663(origLine).Length;

						// The setter's parameters are the property's own parameters followed by
						// the value parameter; "int i" gives "(int i, int W)" for an int property.
						lines[i] = lines[i] + propertyName.TrimStart('@') + "("
							+ (parameterList.Length > 0 ? (parameterList + ", ") : "") + propertyType + " " + z_a1125.z_a1194 + ")";
					}
					else if (maxAttrIndentLen > keywordIndentLen)
					{
						// Non-header lines are shifted left by the accessor indent minus the
						// property indent. With indents 4 and 8, a line indented 12 moves to 8. A
						// line with fewer leading spaces than the shift keeps its place, and
						// nothing shifts before the first header is found.
						int indentedLen = origLine.Length - origLine.TrimStart().Length;
						int charsToRemove = maxAttrIndentLen - keywordIndentLen;
						if (indentedLen >= charsToRemove)
						{
							int indentLenNew = indentedLen - charsToRemove;
							lines[i] = "".PadLeft(indentLenNew, ' ') + lines[i].TrimStart();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Folds a where-clause into Java bounds. With K as z_a1197 and E as z_a1125.z_a1146, "&lt;T,
	/// U&gt;" with "K T : A, B K U : C" becomes "&lt;T E A &amp; B, U E C&gt;". If whereClause does
	/// not start with K, typeParameters is left unchanged.
	/// </summary>
	internal static void ConvertTypeParameterConstraints(ref string typeParameters, string whereClause)
	{
		if (!whereClause.StartsWith(z_a1125.z_a1197))
		{
			return;
		}
		string javaTypeVarString = "<";

		string[] typeParamList = z_a649.z_a699(z_a649.z_a742(typeParameters, 0, BracketType.Angle), ',');
		for (int n = 0; n < typeParamList.Length; ++n)
		{
			string csTypeVar = typeParamList[n].Trim();

			if (n > 0)
			{
				javaTypeVarString += ", ";
			}

			// Not all of the type parameters are constrained, so the constraint isn't required.
			javaTypeVarString += csTypeVar;

			int whereKeywordIndex = z_a649.z_a702(whereClause, z_a1125.z_a1197 + " " + csTypeVar, 0, false, true);
			if (whereKeywordIndex > -1)
			{
				// Get the constraint(s) following the colon.
				int postColonIndex = whereClause.IndexOf(":", whereKeywordIndex);
				if (postColonIndex > -1)
				{
					string constraintsStr;

					// A parameter's constraint text runs from its colon to the next K in the
					// clause, or to the end of the clause.
					int nextWhereTypeVarIndex = z_a649.z_a702(whereClause, z_a1125.z_a1197, postColonIndex, false, true);
					if (nextWhereTypeVarIndex > -1)
					{
						constraintsStr = whereClause.Substring(postColonIndex + 1, nextWhereTypeVarIndex - postColonIndex - 1).Trim();
					}
					else
					{
						constraintsStr = whereClause.Substring(postColonIndex + 1).Trim();
					}

					if (constraintsStr.Length > 0)
					{
						string javaConstraintsStr = "";
						string[] constraintsSplit = z_a649.z_a699(constraintsStr, ',');
						for (int n2 = 0; n2 < constraintsSplit.Length; ++n2)
						{
							if (n2 > 0)
							{
								javaConstraintsStr += " & ";
							}
							string csConstraint = constraintsSplit[n2].Trim();
							javaConstraintsStr += csConstraint;

							if (csConstraint == "new()" || csConstraint == "class" || csConstraint == "struct")
							{
								z_a513.z_a526(CommentKind.ToDo, "The C# '" + csConstraint + "' constraint has no equivalent in Java:");
							}
						}

						javaTypeVarString += " " + z_a1125.z_a1146 + " " + javaConstraintsStr;
					}
				}
			}
		}

		javaTypeVarString += ">";

		typeParameters = javaTypeVarString;
	}

    /// <summary>
    /// Strips leading modifiers, then reads the base type, optional generic arguments, an optional
    /// array modifier and the comma-separated names. Fields accept a set of z_a1125 keywords plus
    /// "volatile" as modifiers; locals accept only z_a1125.z_a1149. It returns false on a missing
    /// type, a missing name or a type not followed by a space or brackets. On a false return, the
    /// outs keep whatever was filled before the failing step.
    /// </summary>
    internal static bool ParseVariableDeclaration(string declaration, bool isField,
		out string dataTypeBase, out string dataType, out string arrayModifier, out List<string> variableNames,
		out string typeArguments, out bool isImplicitlyTyped)
	{
		dataTypeBase = "";
		dataType = "";
		arrayModifier = "";
		variableNames = new List<string>();
		typeArguments = "";
		isImplicitlyTyped = false;

		string attrStr = "";
		declaration = declaration.Trim();

		int whitespacePos;

		if (isField)
		{
			// Field declaration

			whitespacePos = -1;
			while ((whitespacePos = z_a649.z_a701(declaration, " ", 0)) > -1)
			{
				string token = declaration.Substring(0, whitespacePos);

				bool isModifierToken = false;
				// A token containing '<' is never treated as a modifier, so a generic type ends
				// the loop.
				if (!token.Contains("<"))
				{
					if ((token == z_a1125.z_a1178) ||
						(token == z_a1125.z_a1176) ||
						(token == z_a1125.z_a1162) ||
						(token == z_a1125.z_a1177) ||
						(token == z_a1125.z_a1149) ||
						(token == z_a1125.z_a1185) ||
						(token == "volatile"))
					{
						isModifierToken = true;
					}
				}

				if (!isModifierToken)
				{
					break;
				}

				if (attrStr.Length == 0)
				{
					attrStr = token;
				}
				else
				{
					attrStr = attrStr + " " + token;
				}

				// The token and the one space after it are cut: "volatile int x;" leaves "int x;",
				// and the next token "int" ends the loop.
				declaration = declaration.Substring(token.Length + 1);
			}
		}
		else
		{
			// Local variable declaration

			whitespacePos = -1;
			while ((whitespacePos = z_a649.z_a701(declaration, " ", 0)) > -1)
			{
				string token = declaration.Substring(0, whitespacePos);

				bool isVarkeywordToken = false;
				if (token == z_a1125.z_a1149)
				{
					isVarkeywordToken = true;
				}

				if (!isVarkeywordToken)
				{
					break;
				}

				if (attrStr.Length == 0)
				{
					attrStr = token;
				}
				else
				{
					attrStr = attrStr + " " + token;
				}

				declaration = declaration.Substring(token.Length + 1);
			}
		}

		dataTypeBase = z_a649.z_a736(declaration);
		if (dataTypeBase.Length == 0)
		{
			// Must start with a valid data type.
			return false;
		}

		string tempString = declaration.Substring(dataTypeBase.Length);

		if (tempString.TrimStart().StartsWith("<"))
		{
			// Found generic type parameter specification.

			int typesStartIndex = z_a649.z_a701(tempString, "<", 0);
			if (typesStartIndex > -1)
			{
				// For the nested example below, typeArguments gets the bracket text plus
				// ".Enumerator". The nested part is cut from tempString before the brackets,
				// because cutting the brackets first would shift the index it uses.
				int typesEndIndex = z_a649.z_a710(tempString, typesStartIndex, BracketType.Angle);
				typeArguments = "<" + z_a649.z_a742(tempString, typesStartIndex, BracketType.Angle) + ">";

				// Take care of "nested classes", e.g. Dictionary<string, List<int>>.Enumerator .
				if (tempString.Length > typesEndIndex + 1 && tempString[typesEndIndex + 1] == '.')
				{
					string nestedClassname = z_a649.z_a736(tempString.Substring(typesEndIndex + 2));
					typeArguments = typeArguments + "." + nestedClassname;
					tempString = tempString.Remove(typesEndIndex + 1, nestedClassname.Length + 1);
				}

				tempString = tempString.Remove(typesStartIndex, 1 + typesEndIndex - typesStartIndex);
			}
			else
			{
				typeArguments = "";
			}
		}

		if (tempString.TrimStart().StartsWith("["))
		{
			// Found array modifier.
			int beginningBracketIndex = tempString.IndexOf("[");
			int endingBracketIndex = z_a649.z_a748(tempString, beginningBracketIndex, BracketType.Square);
			if (endingBracketIndex > -1)
			{
				// The modifier keeps its brackets, for example "[]" or "[,]".
				arrayModifier = tempString.Substring(beginningBracketIndex, 1 + endingBracketIndex - beginningBracketIndex);
				tempString = tempString.Substring(endingBracketIndex + 1);
			}
		}
		else if (!tempString.StartsWith(" "))
		{
			return false;
		}

		if (dataTypeBase == "var")
		{
			isImplicitlyTyped = true;
			dataType = "var";
		}
		else
		{
			// Explicit types go through z_a989.z_a1024; "var" is kept as written.
			dataType = z_a989.z_a1024(dataTypeBase);
		}

		// Determine the names of the original variables.
		string[] varNamesWithInit;
		if (dataType == "var")
		{
			// Don't split up "var" initialization RHS's, e.g. "var x = 1, y = 1;".
			varNamesWithInit = new string[] { tempString };
		}
		else
		{
			varNamesWithInit = z_a649.z_a700(tempString, ',');
		}
		for (int n2 = 0; n2 < varNamesWithInit.Length; ++n2)
		{
			string nameAndInv = varNamesWithInit[n2].Trim();
			// The name is what z_a649.z_a735 reads from the start of each part; an empty result
			// ends parsing with false.
			string name = z_a649.z_a735(nameAndInv);
			if (name.Length == 0)
			{
				// Must start with a valid variable name.
				return false;
			}
			variableNames.Add(name);

			if (dataType == "var")
			{
				string nextStr = nameAndInv.Trim().Substring(name.Length);
				if (nextStr.TrimStart().StartsWith("="))
				{
					int initAssignmentOpIndex = nextStr.IndexOf("=");
					string remainingStr = nextStr.Substring(initAssignmentOpIndex + 1).Trim().TrimEnd(new char[] { ';' });
					string rhsDataType, rhsTypeArguments, rhsArrayModifier;
					z_a218.z_a254(remainingStr, out rhsDataType, out rhsTypeArguments, out rhsArrayModifier);
					if (rhsDataType.Length == 0)
					{
						z_a513.z_a526(CommentKind.ToDo, z_a989.z_a995);
					}
					else
					{
						dataTypeBase = rhsDataType;
						dataType = rhsDataType;
						typeArguments = rhsTypeArguments;
						arrayModifier = rhsArrayModifier;
					}
				}
			}
		}

		return true;
	}
}


/// <summary>
/// Pairs an OperatorKind with a name and an enabled flag. The one-argument constructor uses the
/// enum value's ToString text as the name and starts enabled.
/// </summary>
class OptionItem
{
	internal OperatorKind Option;
	internal string Name;
	internal bool Enabled;

	internal OptionItem(OperatorKind option)
	{
		this.Option = option;
		this.Name = this.Option.ToString();
		this.Enabled = true;
	}

	internal OptionItem(OperatorKind option, string name, bool enabled)
	{
		this.Option = option;
		this.Name = name;
		this.Enabled = enabled;
	}
}
