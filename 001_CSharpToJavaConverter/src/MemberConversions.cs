internal static partial class MemberConversions
{
	/// <summary>
	/// Rewrites a BitArray member access on one line into Java method calls (get, set, flip, clear,
	/// size, and, or, xor). endIndex is the position just past the variable name and must hold the
	/// dot. startIndex and endIndex are recomputed whenever the whole line is rebuilt, so the
	/// caller keeps pointing at the variable.
	/// </summary>
	internal static void ConvertBitArrayMember(ref string line, string variableName, ref int startIndex, ref int endIndex)
	{
		// The name must be followed by at least a dot and one more character, so a name ending at
		// or next to the line end is left alone.
		if (endIndex >= line.Length - 1)
		{
			return;
		}

		if (line[endIndex] != '.')
		{
			return;
		}

		int memberIndex = endIndex + 1;
		// The member name is read from the text right after the dot; it comes back empty when no
		// identifier follows, for example a dot followed by a space or a bracket.
		string memberName = IdentifierParser.GetLeadingIdentifier(line.Substring(memberIndex));

		if (memberName.Length == 0)
		{
			return;
		}

		if (memberName == "getItem")
		{
			MemberReplacer.ReplaceMember(ref line, endIndex, "getItem", "get");
		}
		else if (memberName == "setItem")
		{
			MemberReplacer.ReplaceMember(ref line, endIndex, "setItem", "set");
		}
		else if (memberName == "Get")
		{
			// Get is handed to ReplaceMethod with 1, while the Set branch checks for exactly two
			// arguments itself before passing 2.
			MemberReplacer.ReplaceMethod(ref line, endIndex, memberName, "get", 1);
		}
		else if (memberName == "Not")
		{
			// Not is only converted when it is the whole statement, either x.Not() or x = x.Not().
			// Leading whitespace and trailing semicolons are dropped and then all whitespace is
			// removed, so "x = x.Not();" compares as "x=x.Not()".
			string statement = TextSearch.RemoveWhitespace(line.TrimStart().TrimEnd(';'));
			if (statement == variableName + "." + memberName + "()" || statement == variableName + "=" + variableName + "." + memberName + "()")
			{
				// The line is rebuilt from its indentation alone, flipping bits 0 up to size() in
				// place. This also covers the assignment form, because Not changes the BitArray
				// itself and returns it, so the assignment adds nothing.
				line = LineEditor.GetIndentation(line) + variableName + ".flip(0, " + variableName + ".size());";
				// The rebuilt line has new positions, so the variable is found again and endIndex
				// is set just past it.
				startIndex = LineEditor.FindWholeWord(line, variableName, 0, false, true);
				endIndex = startIndex + variableName.Length;
			}
		}
		else if (memberName == "Set")
		{
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			string arguments = BracketMatcher.GetContents(line, openIndex, BracketType.Round).Trim();
			if (arguments.Length > 0)
			{
				// Only top-level commas split arguments, so Set(i, f(a, b)) counts as two.
				string[] argumentList = LineEditor.SplitOutsideBrackets(arguments, ',');
				if (argumentList.Length == 2)
				{
					MemberReplacer.ReplaceMethod(ref line, endIndex, memberName, "set", 2);
				}
			}
		}
		else if (memberName == "SetAll")
		{
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			string arguments = BracketMatcher.GetContents(line, openIndex, BracketType.Round).Trim();
			if (arguments.Length > 0)
			{
				string[] argumentList = LineEditor.SplitOutsideBrackets(arguments, ',');
				if (argumentList.Length == 1)
				{
					int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);

					// The test is on the trimmed argument text, so only the literal false becomes
					// clear(); any other expression, even one that evaluates to false, takes the
					// set form.
					if (arguments == "false")
					{
						// The range starts at the member's first letter and runs through the
						// closing parenthesis, so the dot stays in place. For example,
						// bits.SetAll(false) becomes bits.clear().
						LineEditor.ReplaceRange(ref line, memberIndex, 1 + closeIndex - memberIndex, "clear()");
					}
					else
					{
						// For example, bits.SetAll(flag) becomes bits.set(0, bits.size(), flag).
						LineEditor.ReplaceRange(ref line, memberIndex, 1 + closeIndex - memberIndex, "set(0, " + variableName + ".size(), " + arguments + ")");
					}
				}
			}
		}
		else if (memberName == "Count")
		{
			MemberReplacer.ReplaceMember(ref line, endIndex, "Count", "size()");
		}
		else if (memberName == "And" || memberName == "Or" || memberName == "Xor")
		{
			// And, Or and Xor are only rewritten when the line begins with x.And( or x = x.And(.
			// These BitArray methods change the receiver and return it, so the assignment form can
			// collapse into a plain call.
			string compactLine = TextSearch.RemoveWhitespace(line);
			if (TextSearch.StartsWith(compactLine, variableName + "." + memberName + "(") || TextSearch.StartsWith(TextSearch.RemoveWhitespace(line), variableName + "=" + variableName + "." + memberName + "("))
			{
				int openIndex = TextSearch.IndexOf(line, '(', endIndex);
				string arguments = BracketMatcher.GetContents(line, openIndex, BracketType.Round).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = LineEditor.SplitOutsideBrackets(arguments, ',');
					if (argumentList.Length == 1)
					{
						// The method name is lowercased (And to and, Xor to xor) and the line is
						// rebuilt as a single call statement. Any text after the call on the
						// original line is dropped.
						line = LineEditor.GetIndentation(line) + variableName + "." + memberName.TrimStart('@').ToLower() + "(" + arguments + ");";
						startIndex = LineEditor.FindWholeWord(line, variableName, 0, false, true);
						endIndex = startIndex + variableName.Length;
					}
				}
			}
		}
	}

	/// <summary>
	/// Renames a reflection SetValue call to set. The open parenthesis in the pattern ties the
	/// match to a call.
	/// </summary>
	internal static void ConvertFieldInfoMember(ref string line, int index)
	{
		MemberReplacer.ReplaceMember(ref line, index, "SetValue(", "set(");
	}

	/// <summary>
	/// Renames a constructor Invoke call to newInstance.
	/// </summary>
	internal static void ConvertConstructorInfoMember(ref string line, int index)
	{
		MemberReplacer.ReplaceMember(ref line, index, "Invoke(", "newInstance(");
	}

	/// <summary>
	/// Inspects the single argument of a call that ConvertTypeMember has already renamed. When that
	/// argument is an OR of BindingFlags members meaning "everything declared on this type", the
	/// whole name and argument list is replaced by declaredMethodName().
	/// </summary>
	private static void ConvertBindingFlagsCall(ref string line, int index, string javaMethodName, string declaredMethodName, bool allowsInstanceAndStatic)
	{
		int openIndex = TextSearch.IndexOf(line, '(', index);
		int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);
		string arguments = BracketMatcher.GetContents(line, openIndex, closeIndex).Trim();
		// Only one argument that contains '|' is considered; a lone flag or several arguments
		// leave the call as it is.
		if (arguments.Length > 0 && TextSearch.IndexOf(arguments, '|') > -1 && LineEditor.SplitOutsideBrackets(arguments, ',').Length == 1)
		{
			string[] flags = LineEditor.SplitOutsideBrackets(arguments, '|');
			bool hasDeclaredOnly = false, hasPublic = false, hasNonPublic = false, hasInstance = false, hasStatic = false;
			// Each flag must be a recognized name, with or without the System.Reflection prefix.
			// An unknown flag, or a flag seen twice, falls through to the return and leaves the
			// call unchanged. When allowsInstanceAndStatic is false, DeclaredOnly, Instance and
			// Static also end the loop there.
			for (int flagIndex = 0; flagIndex < flags.Length; flagIndex++)
			{
				string flag = flags[flagIndex].Trim();
				if (allowsInstanceAndStatic && !hasDeclaredOnly && (TextSearch.StartsWith(flag, "BindingFlags.DeclaredOnly") || TextSearch.StartsWith(flag, "System.Reflection.BindingFlags.DeclaredOnly")))
				{
					hasDeclaredOnly = true;
				}
				else if (allowsInstanceAndStatic && !hasInstance && (TextSearch.StartsWith(flag, "BindingFlags.Instance") || TextSearch.StartsWith(flag, "System.Reflection.BindingFlags.Instance")))
				{
					hasInstance = true;
				}
				else if (allowsInstanceAndStatic && !hasStatic && (TextSearch.StartsWith(flag, "BindingFlags.Static") || TextSearch.StartsWith(flag, "System.Reflection.BindingFlags.Static")))
				{
					hasStatic = true;
				}
				else if (!hasPublic && (TextSearch.StartsWith(flag, "BindingFlags.Public") || TextSearch.StartsWith(flag, "System.Reflection.BindingFlags.Public")))
				{
					hasPublic = true;
				}
				else if (!hasNonPublic && (TextSearch.StartsWith(flag, "BindingFlags.NonPublic") || TextSearch.StartsWith(flag, "System.Reflection.BindingFlags.NonPublic")))
				{
					hasNonPublic = true;
				}
				else
				{
					return;
				}
			}
			if (allowsInstanceAndStatic)
			{
				// All five flags are required here. For example,
				// GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public |
				// BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static) becomes
				// getDeclaredMethods().
				if (hasDeclaredOnly && hasPublic && hasNonPublic && hasInstance && hasStatic)
				{
					// The range runs from index + 1 through closeIndex inclusive, which is
					// closeIndex - index characters: the method name, its parentheses and the
					// flags.
					LineEditor.ReplaceRange(ref line, index + 1, closeIndex - index, declaredMethodName + "()");
				}
			}
			else if (hasPublic && hasNonPublic)
			{
				LineEditor.ReplaceRange(ref line, index + 1, closeIndex - index, declaredMethodName + "()");
			}
		}
	}

	/// <summary>
	/// Maps Type members to their Java Class counterparts. The patterns are tried in turn and the
	/// first one that rewrites the line ends the method.
	/// </summary>
	internal static void ConvertTypeMember(ref string line, int index)
	{
		// The singular pattern includes the parenthesis, so GetField( cannot match GetFields(,
		// where an 's' follows the name. That is why the singular form can safely be tested first.
		if (MemberReplacer.ReplaceMember(ref line, index, "GetField(", "getField("))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "GetFields(", "getFields("))
		{
			// The rename happens after index, so index still marks the same spot when the binding
			// flags are examined.
			ConvertBindingFlagsCall(ref line, index, "getFields", "getDeclaredFields", true);
			return;
		}


		if (MemberReplacer.ReplaceMember(ref line, index, "GetMethod(", "getMethod("))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "GetMethods(", "getMethods("))
		{
			ConvertBindingFlagsCall(ref line, index, "getMethods", "getDeclaredMethods", true);
			return;
		}


		if (MemberReplacer.ReplaceMember(ref line, index, "GetConstructor(", "getConstructor("))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "GetConstructors(", "getConstructors("))
		{
			ConvertBindingFlagsCall(ref line, index, "getConstructors", "getDeclaredConstructors", true);
			return;
		}


		if (MemberReplacer.ReplaceMember(ref line, index, "Name", "getSimpleName()"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "BaseType", "getSuperclass()"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "DeclaringType", "getDeclaringClass()"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "GetElementType()", "getComponentType()"))
		{
			return;
		}


		if (MemberReplacer.ReplaceMember(ref line, index, "GetNestedTypes(", "getClasses("))
		{
			ConvertBindingFlagsCall(ref line, index, "getClasses", "getDeclaredClasses", false);
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "GetInterfaces()", "getInterfaces()"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "IsArray", "isArray()"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "IsAssignableFrom(", "isAssignableFrom("))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "IsEnum", "isEnum()"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "IsInstanceOfType(", "isInstance("))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, index, "IsInterface", "isInterface()"))
		{
			return;
		}
		// This is the last candidate, so its result needs no check.
		MemberReplacer.ReplaceMember(ref line, index, "IsPrimitive", "isPrimitive()");
	}

	/// <summary>
	/// Converts members of a nullable variable in two stages. First, a boxed-primitive nullable
	/// that is not a nullable struct and is used as a bare value gets a warning when an operator is
	/// applied to it. Then HasValue, Value and GetValueOrDefault are rewritten, and any other
	/// member goes to the wrapper conversions.
	/// </summary>
	internal static void ConvertNullableMember(ref string line, string variableName, string declaredType, bool isBoxedPrimitive, bool isNullableStruct, string underlyingType, ref int startIndex, ref int endIndex)
	{
		if (isBoxedPrimitive && !isNullableStruct)
		{
			char nextChar;
			// char.MinValue stands for "nothing follows" when the name ends the line.
			if (endIndex == line.Length)
			{
				nextChar = char.MinValue;
			}
			else
			{
				nextChar = LineEditor.NextNonWhitespaceChar(line, endIndex);
			}

			// A following '.', '(' or '[' means member access, a call or indexing, not a bare
			// operand, so no operator check is needed.
			if (nextChar != '.' && nextChar != '(' && nextChar != '[')
			{
				string textBefore = line.Substring(0, startIndex).TrimEnd();
				bool isBitwise = false, isArithmetic = false, isComparison = false;
				// The operator before the variable is checked first. The logical "&&" and "||" are
				// excluded from the bitwise case.
				if (TextSearch.EndsWith(textBefore, '&') && !TextSearch.EndsWith(textBefore, "&&"))
				{
					isBitwise = true;
				}
				else if (TextSearch.EndsWith(textBefore, '|') && !TextSearch.EndsWith(textBefore, "||"))
				{
					isBitwise = true;
				}
				else if (TextSearch.EndsWith(textBefore, '+') || TextSearch.EndsWith(textBefore, '-') || TextSearch.EndsWith(textBefore, '/') || TextSearch.EndsWith(textBefore, '*'))
				{
					isArithmetic = true;
				}
				else if (TextSearch.EndsWith(textBefore, "==") || TextSearch.EndsWith(textBefore, "!=") || TextSearch.EndsWith(textBefore, ">=") || TextSearch.EndsWith(textBefore, "<=") || TextSearch.EndsWith(textBefore, '<'))
				{
					isComparison = true;
				}
				else if (TextSearch.EndsWith(textBefore, '>'))
				{
					// A '>' before the variable may close a type argument list rather than
					// compare. In "Nullable<int> count" the matching '<' follows "Nullable", so
					// this is a declaration. In "a > count" it is a comparison.
					int greaterIndex = TextSearch.LastIndexOf(line, ">", startIndex);
					int lessIndex = BracketMatcher.FindOpening(line, greaterIndex, BracketType.Angle);
					bool isNullableTypeArgument = false;
					if (lessIndex > -1 && TextSearch.EndsWith(line.Substring(0, lessIndex).TrimEnd(), "Nullable"))
					{
						isNullableTypeArgument = true;
					}

					if (!isNullableTypeArgument)
					{
						isComparison = true;
					}
				}

				// If nothing qualifying precedes the variable, the operator after it is checked.
				// This only happens when the variable is not itself the tail of a member access,
				// index or call (preceded by '.', ']' or ')').
				if (endIndex < line.Length && !isBitwise && !isComparison && !isArithmetic)
				{
					char previousChar;
					if (startIndex == 0)
					{
						previousChar = char.MinValue;
					}
					else
					{
						previousChar = LineEditor.PreviousNonWhitespaceChar(line, startIndex - 1);
					}

					if (previousChar != '.' && previousChar != ']' && previousChar != ')')
					{
						string textAfter = line.Substring(endIndex).TrimStart();
						if (TextSearch.StartsWith(textAfter, '&') && !TextSearch.StartsWith(textAfter, "&&"))
						{
							isBitwise = true;
						}
						else if (TextSearch.StartsWith(textAfter, '|') && !TextSearch.StartsWith(textAfter, "||"))
						{
							isBitwise = true;
						}
						else if (TextSearch.StartsWith(textAfter, '+') || TextSearch.StartsWith(textAfter, '-') || TextSearch.StartsWith(textAfter, '/') || TextSearch.StartsWith(textAfter, '*'))
						{
							isArithmetic = true;
						}
						else
						{
							string comparisonOperator = "";
							// ">=" is tested before ">" and "<=" before "<", so the longer
							// operator wins.
							if (TextSearch.StartsWith(textAfter, "=="))
							{
								comparisonOperator = "==";
							}
							else if (TextSearch.StartsWith(textAfter, "!="))
							{
								comparisonOperator = "!=";
							}
							else if (TextSearch.StartsWith(textAfter, ">="))
							{
								comparisonOperator = ">=";
							}
							else if (TextSearch.StartsWith(textAfter, '>'))
							{
								comparisonOperator = ">";
							}
							else if (TextSearch.StartsWith(textAfter, "<="))
							{
								comparisonOperator = "<=";
							}
							else if (TextSearch.StartsWith(textAfter, '<'))
							{
								comparisonOperator = "<";
							}
							else
							{
								comparisonOperator = "";
							}

							if (comparisonOperator.Length > 0)
							{
								// operatorIndex plus the operator length minus 1 is the operator's
								// last character, and the operand is read from there. A comparison
								// with null, such as x == null, is a plain null test and raises no
								// warning.
								int operatorIndex = TextSearch.IndexOf(line, comparisonOperator, endIndex);
								string operand = ExpressionScanner.GetFollowingExpression(line, operatorIndex + comparisonOperator.Length - 1, ExpressionScanOptions.None).Trim();
								if (operand.Length > 0 && operand != Keywords.NullLiteral)
								{
									isComparison = true;
								}
							}
						}
					}
				}

				// At most one warning is recorded per occurrence: comparison first, then
				// arithmetic, then bitwise.
				if (isComparison)
				{
					ConversionWarnings.Add(ConversionWarning.ComparisonInvolvingNullableTypeInstances);
				}
				else if (isArithmetic)
				{
					ConversionWarnings.Add(ConversionWarning.ArithmeticOperationInvolvingNullableTypeInstances);
				}
				else if (isBitwise)
				{
					ConversionWarnings.Add(ConversionWarning.BitwiseOperationInvolvingNullableTypeInstances);
				}
			}
		}


		// x.HasValue becomes x != null, and !x.HasValue becomes x == null. ".HasValue == true" is
		// first reduced to ".HasValue" across the line.
		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".HasValue"))
		{
			LineEditor.ReplaceAll(ref line, ".HasValue == true", ".HasValue", true, false, true);
			if (startIndex > 0 && LineEditor.PreviousNonWhitespaceChar(line, startIndex - 1) == '!')
			{
				int notIndex = TextSearch.LastIndexOf(line, '!', startIndex);
				// Worked example: in "if (!x.HasValue)", notIndex is at '!' and hasValueEnd is at
				// the final 'e'. The range between them becomes "x == null", giving "if (x ==
				// null)". startIndex moves to where the variable now begins.
				int hasValueEnd = endIndex + ".HasValue".Length - 1;
				LineEditor.ReplaceRange(ref line, notIndex, 1 + hasValueEnd - notIndex, variableName + " == null");
				startIndex = notIndex;
				endIndex = startIndex + variableName.Length;
			}
			else
			{
				LineEditor.ReplaceRange(ref line, endIndex, ".HasValue".Length, " != null");
			}
			return;
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".Value"))
		{
			// A boxed primitive's Value becomes a call to the mapped unboxing method. When the
			// mapper returns nothing, the text is left as is, but the method still returns.
			if (isBoxedPrimitive)
			{
				string unboxingMethod = JavaTypeMapper.GetUnboxingMethod(underlyingType);
				if (unboxingMethod.Length > 0)
				{
					if (TextSearch.StartsWith(line.Substring(endIndex), ".Value.CompareTo("))
					{
						LineEditor.ReplaceRange(ref line, endIndex, ".Value.CompareTo".Length, "." + unboxingMethod + "().compareTo");
					}
					else
					{
						LineEditor.ReplaceRange(ref line, endIndex, ".Value".Length, "." + unboxingMethod + "()");
					}
				}
				return;
			}
			if (isNullableStruct)
			{
				// For a nullable struct the variable is used directly, so ".Value" is simply
				// removed.
				line = line.Remove(endIndex, ".Value".Length);
				return;
			}
			if (MemberReplacer.ReplaceMember(ref line, endIndex, "Value", "getValue()"))
			{
				return;
			}
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".GetValueOrDefault("))
		{
			// An unclosed call leaves the line unchanged.
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);
			if (closeIndex == -1)
			{
				return;
			}

			string unboxingMethod = JavaTypeMapper.GetUnboxingMethod(underlyingType);
			if (unboxingMethod.Length > 0)
			{
				string defaultArgument = BracketMatcher.GetContents(line, openIndex, closeIndex).Trim();
				// With no argument, the default comes from the Java form of the declared type,
				// with "null" when none is known. For example, x.GetValueOrDefault(7) becomes (x
				// == null ? 7 : x.<unboxing>()). RemoveNullableMarker changes only this method's
				// copy of declaredType.
				if (defaultArgument.Length == 0)
				{
					JavaTypeMapper.RemoveNullableMarker(ref declaredType);
					string javaType = JavaTypeConverter.ConvertTypeName(declaredType);
					string defaultValue = JavaTypeMapper.GetDefaultValue(javaType);
					if (defaultValue.Length == 0)
					{
						defaultValue = "null";
					}

					LineEditor.ReplaceRange(ref line, startIndex, 1 + closeIndex - startIndex, "(" + variableName + " == null ? " + defaultValue + " : " + variableName + "." + unboxingMethod + "())");
				}
				else if (LineEditor.SplitOutsideBrackets(defaultArgument, ',').Length == 1)
				{
					LineEditor.ReplaceRange(ref line, startIndex, 1 + closeIndex - startIndex, "(" + variableName + " == null ? " + defaultArgument + " : " + variableName + "." + unboxingMethod + "())");
				}
			}
			return;
		}

		// Any other member goes to the wrapper conversions. Nullable structs are skipped, and
		// boxed primitives only get the Try form.
		if (!isNullableStruct && TryConvertWrapperMember(ref line, variableName, LiteralKind.None, ref startIndex, ref endIndex))
		{
			return;
		}

		if (!isBoxedPrimitive && !isNullableStruct)
		{
			ConvertWrapperMember(ref line, variableName, LiteralKind.None, startIndex, endIndex);
		}
	}

	/// <summary>
	/// Maps List members to their java.util counterparts. A trailing .ToList() is removed first, so
	/// the member after it is examined at the same endIndex. The AddRange, InsertRange, Reverse and
	/// Sort branches do not return, so the checks after them still run on the changed line.
	/// </summary>
	internal static void ConvertListMember(ref string line, string variableName, string declaredType, ref int startIndex, ref int endIndex)
	{
		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".ToList()"))
		{
			line = line.Remove(endIndex, ".ToList()".Length);
		}

		if (MemberReplacer.ReplaceMember(ref line, endIndex, "ForEach(", "forEach("))
		{
			return;
		}

		// SequenceEqual becomes equals, and a warning is recorded because the two are not
		// identical.
		if (MemberReplacer.ReplaceMethod(ref line, endIndex, "SequenceEqual", "equals", 1))
		{
			ConversionWarnings.Add(ConversionWarning.ListEqualsNotIdenticalToSequenceEqual);
			return;
		}

		if (TryConvertLinqMember(ref line, variableName, declaredType, ref startIndex, ref endIndex))
		{
			return;
		}

		if (MemberReplacer.ReplaceMember(ref line, endIndex, "TrimExcess()", "trimToSize()"))
		{
			return;
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".Capacity"))
		{
			string assignmentTarget, assignedValue;
			// endIndex + 1 is where the property name begins. Only an assignment to Capacity is
			// rewritten, into an ensureCapacity call. Reading Capacity is left as is, and the
			// method returns either way.
			if (MemberReplacer.TryGetPropertyAssignment(line, "Capacity", endIndex + 1, out assignmentTarget, out assignedValue))
			{
				MemberReplacer.ConvertPropertyAssignment(ref line, "Capacity", endIndex + 1, assignedValue, assignmentTarget, "ensureCapacity");
			}

			return;
		}

		if (MemberReplacer.ReplaceMember(ref line, endIndex, "getItem(", "get("))
		{
			return;
		}

		if (MemberReplacer.ReplaceMember(ref line, endIndex, "setItem(", "set("))
		{
			return;
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".AddRange("))
		{
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);
			if (closeIndex > -1)
			{
				string argument = BracketMatcher.GetContents(line, openIndex, closeIndex).Trim();
				if (LineEditor.SplitOutsideBrackets(argument, ',').Length == 1)
				{
					string elementType, arraySize, arrayInitializer;
					// The array helper is only used for an array creation with an initializer. Any
					// other argument just has AddRange renamed to addAll.
					if (TypeAnalyzer.TryParseArrayCreation(argument, true, out elementType, out arraySize, out arrayInitializer) && arrayInitializer.Length > 0)
					{
						// Primitive arrays go through a helper class. In Java, Arrays.asList on a
						// primitive array yields a one-element list holding the array, not its
						// elements.
						if (TypeAnalyzer.IsPrimitiveType(elementType))
						{
							PrimitiveArrayKind helperKind;
							string helperClass = JavaTypeMapper.GetArrayHelperClass(elementType, out helperKind);
							if (helperKind != PrimitiveArrayKind.None)
							{
								// The whole call from the variable through ')' becomes a helper
								// call. For example, list.AddRange(new int[] {1, 2}) becomes a
								// helper call with the array first and list second, and the helper
								// kind is registered as required.
								LineEditor.ReplaceRange(ref line, startIndex, 1 + closeIndex - startIndex, helperClass + "." + JavaTargetHelperClasses.AddPrimitiveArrayToListMethodName + "(" + argument + ", " + variableName + ")");
								HelperClassRegistry.Require(helperKind);
								// The variable now sits later in the line, as an argument, so it
								// is searched for again from the old start.
								startIndex = TextSearch.IndexOf(line, variableName, startIndex);
								endIndex = startIndex + variableName.Length;
								return;
							}
						}
						else
						{
							// Reference element types can be wrapped directly, giving
							// .addAll(java.util.Arrays.asList(...)).
							LineEditor.ReplaceRange(ref line, endIndex, 1 + closeIndex - endIndex, ".addAll(java.util.Arrays.asList(" + argument + "))");
						}
					}
					else
					{
						LineEditor.ReplaceRange(ref line, endIndex, ".AddRange".Length, ".addAll");
					}
				}
			}
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".InsertRange("))
		{
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);
			if (closeIndex > -1)
			{
				string arguments = BracketMatcher.GetContents(line, openIndex, closeIndex).Trim();
				string[] argumentList = LineEditor.SplitOutsideBrackets(arguments, ',');
				// InsertRange must have exactly two top-level arguments, the index and the
				// collection. The index is passed on first in each rewritten form.
				if (argumentList.Length == 2)
				{
					string insertIndex = argumentList[0].Trim();
					string collection = argumentList[1].Trim();
					string elementType, arraySize, arrayInitializer;
					if (TypeAnalyzer.TryParseArrayCreation(collection, true, out elementType, out arraySize, out arrayInitializer) && arrayInitializer.Length > 0)
					{
						if (TypeAnalyzer.IsPrimitiveType(elementType))
						{
							PrimitiveArrayKind helperKind;
							string helperClass = JavaTypeMapper.GetArrayHelperClass(elementType, out helperKind);
							if (helperKind != PrimitiveArrayKind.None)
							{
								LineEditor.ReplaceRange(ref line, startIndex, 1 + closeIndex - startIndex, helperClass + "." + JavaTargetHelperClasses.AddPrimitiveArrayToListMethodName + "(" + insertIndex + ", " + collection + ", " + variableName + ")");
								HelperClassRegistry.Require(helperKind);
								startIndex = TextSearch.IndexOf(line, variableName, startIndex);
								endIndex = startIndex + variableName.Length;
								return;
							}
						}
						else
						{
							LineEditor.ReplaceRange(ref line, endIndex, 1 + closeIndex - endIndex, ".addAll(" + insertIndex + ", java.util.Arrays.asList(" + collection + "))");
						}
					}
					else
					{
						LineEditor.ReplaceRange(ref line, endIndex, ".InsertRange".Length, ".addAll");
					}
				}
			}
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".Reverse()"))
		{
			// ".Reverse()" has already matched, so the first ')' after endIndex is its own. For
			// example, x.Reverse() becomes java.util.Collections.reverse(x).
			int closeIndex = TextSearch.IndexOf(line, ')', endIndex);
			LineEditor.ReplaceRange(ref line, startIndex, 1 + closeIndex - startIndex, "java.util.Collections.reverse(" + variableName + ")");
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".Sort("))
		{
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);
			if (closeIndex > -1)
			{
				string replacement = "java.util.Collections.sort(" + variableName;
				string comparer = BracketMatcher.GetContents(line, openIndex, closeIndex).Trim();
				if (comparer.Length > 0)
				{
					replacement += ", ";
				}

				// Only the text up to and including '(' is replaced, so the existing arguments and
				// ')' stay. x.Sort(cmp) becomes java.util.Collections.sort(x, cmp), and x.Sort()
				// becomes java.util.Collections.sort(x).
				LineEditor.ReplaceRange(ref line, startIndex, 1 + openIndex - startIndex, replacement);
			}
		}

		if (MemberReplacer.ReplaceMember(ref line, endIndex, "RemoveAt", "remove"))
		{
			return;
		}

		if (MemberReplacer.ReplaceMember(ref line, endIndex, "Insert", "add"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, endIndex, "IndexOf", "indexOf"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, endIndex, "LastIndexOf", "lastIndexOf"))
		{
			return;
		}
		// First() maps to index 0, and Last() to the variable's size() - 1.
		if (MemberReplacer.ReplaceMember(ref line, endIndex, "First()", "get(0)"))
		{
			return;
		}
		if (MemberReplacer.ReplaceMember(ref line, endIndex, "Last()", "get(" + variableName + ".size() - 1)"))
		{
			return;
		}

		if (endIndex < line.Length && TextSearch.StartsWith(line.Substring(endIndex), ".RemoveRange("))
		{
			int openIndex = TextSearch.IndexOf(line, '(', endIndex);
			string arguments = BracketMatcher.GetContents(line, openIndex, BracketType.Round);
			// An empty argument list, or a count other than two, leaves RemoveRange unchanged.
			if (arguments.Length > 0)
			{
				string[] argumentList = LineEditor.SplitOutsideBrackets(arguments, ',');
				if (argumentList.Length == 2)
				{
					string fromIndex = argumentList[0].Trim();
					string count = argumentList[1].Trim();
					string toIndex;
					LiteralKind fromKind, countKind;
					// RemoveRange takes (start, count) while Java subList takes (from, to), so
					// to = count + start. Two int literals are added up front, e.g. (2, 3) becomes
					// (2, 5); otherwise the sum is written out.
					if (LiteralParser.TryGetLiteralKind(fromIndex, out fromKind) && fromKind == LiteralKind.Int && LiteralParser.TryGetLiteralKind(count, out countKind) && countKind == LiteralKind.Int)
					{
						int toValue = LiteralParser.ParseInt(count) + LiteralParser.ParseInt(fromIndex);
						toIndex = toValue.ToString();
					}
					else
					{
						toIndex = count + " + " + fromIndex;
					}

					string newArguments = fromIndex + ", " + toIndex;
					int closeIndex = BracketMatcher.FindClosing(line, openIndex, BracketType.Round);
					// The whole call from the dot through the closing parenthesis is replaced by a
					// cleared sub-list view over the same range.
					LineEditor.ReplaceRange(ref line, endIndex, 1 + closeIndex - endIndex, ".subList(" + newArguments + ").clear()");
				}
			}
		}
	}
}
