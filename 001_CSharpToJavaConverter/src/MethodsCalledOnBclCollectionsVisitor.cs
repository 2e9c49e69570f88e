using System;
using System.Collections.Generic;
using System.Text;

internal static partial class MethodsCalledOnBclCollectionsVisitor
{
	/// <summary>
	/// indexOfMethodNameStart points at the '.' before the member name, and indexOfInvocation at
	/// the start of the receiver. Only AppendFormat rewrites from indexOfInvocation, replacing the
	/// receiver with variableName. Insert, the Append forms and Remove then run
	/// DetermineIfJavaStringVariableNeedsToBecomeStringBuilder, passing indexOfInvocation by ref so
	/// that helper can update it. Clear and the read-only members do not run it.
	/// </summary>
	internal static void ConvertStringBuilderMethods(ref string codeAsString, string variableName, int indexOfInvocation, int indexOfMethodNameStart)
	{
		// StringBuilder methods
		if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Clear()", "setLength(0)"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Insert", "insert"))
		{
			DetermineIfJavaStringVariableNeedsToBecomeStringBuilder(ref codeAsString, "System.Text.StringBuilder", ref indexOfInvocation, indexOfMethodNameStart);
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "AppendLine()", "append(\"\\r\\n\")"))
		{
			// A parameterless AppendLine becomes an append of a hard-coded "\r\n", whatever the
			// platform's line separator is.
			DetermineIfJavaStringVariableNeedsToBecomeStringBuilder(ref codeAsString, "System.Text.StringBuilder", ref indexOfInvocation, indexOfMethodNameStart);
			return;
		}
		// StringBuilder methods with arguments:
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".AppendLine("))
		{
			// Turns sb.AppendLine(x) into sb.append(x + "\r\n"). The replaced span runs from the
			// dot through the matching closing parenthesis, so nested calls inside x are kept
			// whole.
			int indexOfLeftParen = codeAsString.IndexOf('(', indexOfMethodNameStart);
			int indexOfRightParen = BracketMatching.MFindClosingParen(codeAsString, indexOfLeftParen, RoundOrSquare.Round);
			// If no matching parenthesis is found, the text is left unchanged but the method still
			// returns, so no later pattern is tried.
			if (indexOfRightParen > -1)
			{
				string content = BracketMatching.GetTextBetween(codeAsString, indexOfLeftParen, indexOfRightParen).Trim();
				TokenConverter.ReplaceTokens(ref codeAsString, indexOfMethodNameStart, (indexOfRightParen + 1) - indexOfMethodNameStart, ".append(" + content + " + \"\\r\\n\")");
				DetermineIfJavaStringVariableNeedsToBecomeStringBuilder(ref codeAsString, "System.Text.StringBuilder", ref indexOfInvocation, indexOfMethodNameStart);
			}
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Append", "append"))
		{
			DetermineIfJavaStringVariableNeedsToBecomeStringBuilder(ref codeAsString, "System.Text.StringBuilder", ref indexOfInvocation, indexOfMethodNameStart);
			return;
		}
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".AppendFormat("))
		{
			int indexOfLeftParen = codeAsString.IndexOf('(', indexOfMethodNameStart);
			int indexOfRightParen = BracketMatching.MFindClosingParen(codeAsString, indexOfLeftParen, RoundOrSquare.Round);
			if (indexOfRightParen > -1)
			{
				string content = BracketMatching.GetTextBetween(codeAsString, indexOfLeftParen, indexOfRightParen);

				// An empty argument list is left untouched.
				if (content.Length == 0) // if not a valid invocation
					return;

				string[] args = content.SplitWhenNotNestedSkipStringLiterals(',');
				// With only a format string there is nothing to substitute, so only the method
				// name is renamed and the literal is kept as it is.
				if (args.Length == 1) // if insuffienct number of arguments were given
				{
					TokenConverter.ReplaceTokens(ref codeAsString, indexOfMethodNameStart, ".AppendFormat".Length, ".append");
					return;
				}

				string formatString = args[0].Trim();

				// Only a quoted literal can be rewritten. A format held in a variable or built by
				// an expression leaves the whole call unconverted.
				if (!StringHelperMethods.StartsWith(formatString, "\"") || !StringHelperMethods.EndsWith(formatString, "\""))
					return;

				// The extra ')' closes the String.format( opened below, so that append( and
				// format( each get a closing parenthesis. It is inserted before any edit earlier
				// in the string, while indexOfRightParen still points at the right place.
				codeAsString = codeAsString.Insert(indexOfRightParen, ")");
				string javaFormatSpecifier = ConvertFormatStringToJava(formatString);

				// Replaces the C# literal with its Java format form. This changes the length only
				// after indexOfLeftParen, so the prefix rewrite that follows can still use
				// indexOfInvocation and indexOfLeftParen.
				TokenConverter.ReplaceSubstringWithinStrings(ref codeAsString, formatString, javaFormatSpecifier, false, false, true);

				// Replaces everything from the receiver through the '(' of AppendFormat, giving
				// variableName.append(String.format(<converted literal>, args)).
				TokenConverter.ReplaceTokens(ref codeAsString, indexOfInvocation, (indexOfLeftParen + 1) - indexOfInvocation, variableName + ".append(String.format(");
			}
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getChars(", "charAt("))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "setChars(", "setCharAt("))
			return;
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".Capacity"))
		{
			string value;
			string fullVariableName;
			// The +1 skips the dot. An assignment such as sb.Capacity = n becomes an
			// ensureCapacity call, while a read becomes capacity().
			if (CodeAnalysisUtility.PropertyHasImmediateVariableAssigned(codeAsString, "Capacity", indexOfMethodNameStart + 1, out value, out fullVariableName))
				CodeAnalysisUtility.ReplaceAssignmentsForPropertyHavingImmediateVariableAssigned(ref codeAsString, "Capacity", indexOfMethodNameStart + 1, fullVariableName, value, "ensureCapacity");
			else
				CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Capacity", "capacity()");

			return;
		}
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".EnsureCapacity("))
		{
			// Converted only when the statement itself starts with the call. Java's ensureCapacity
			// returns void, whereas the C# method returns a value, so a use inside an expression
			// is left as it is.
			if (StringHelperMethods.StartsWith(codeAsString.TrimStart(), variableName + ".EnsureCapacity("))
				CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "EnsureCapacity", "ensureCapacity");
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "ToString().IndexOf", "indexOf"))
			return;
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".Length"))
		{
			string value;
			string fullVariableName;
			// sb.Length = n becomes a setLength call, and any other use of Length becomes
			// length().
			if (CodeAnalysisUtility.PropertyHasImmediateVariableAssigned(codeAsString, "Length", indexOfMethodNameStart + 1, out value, out fullVariableName))
				CodeAnalysisUtility.ReplaceAssignmentsForPropertyHavingImmediateVariableAssigned(ref codeAsString, "Length", indexOfMethodNameStart + 1, fullVariableName, value, "setLength");
			else
				CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Length", "length()");

			return;
		}
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".Remove("))
		{
			int indexOfLeftParen = codeAsString.IndexOf('(', indexOfMethodNameStart);
			int indexOfRightParen = BracketMatching.MFindClosingParen(codeAsString, indexOfLeftParen, RoundOrSquare.Round);
			if (indexOfRightParen > -1)
			{
				string argument = BracketMatching.GetTextBetween(codeAsString, indexOfLeftParen, indexOfRightParen);
				if (argument.Length > 0)
				{
					string[] arguments = argument.SplitWhenNotNestedSkipStringLiterals(',');
					// Remove(i, 1) deletes exactly one character, so it maps to deleteCharAt(i).
					if (arguments.Length == 2 && arguments[1].Trim() == "1")
					{
						string deleteParameter = arguments[0].Trim();
						TokenConverter.ReplaceTokens(ref codeAsString, indexOfMethodNameStart, (indexOfRightParen + 1) - indexOfMethodNameStart, ".deleteCharAt(" + deleteParameter + ")");
					}
					else if (arguments.Length == 2)
					{
						// Java delete takes an exclusive end index rather than a length, so end =
						// start + length.
						string endParameter;
						LiteralType startIndexType;
						LiteralType lengthType;

						// When both arguments are int literals, the end is computed now: Remove(2,
						// 3) becomes delete(2, 5).
						if (NumericLiterals.TryGetLiteralType(arguments[0].Trim(), out startIndexType) && startIndexType == LiteralType.Int && NumericLiterals.TryGetLiteralType(arguments[1].Trim(), out lengthType) && lengthType == LiteralType.Int)
						{
							int result = NumericLiterals.ToInt(arguments[0].Trim()) + NumericLiterals.ToInt(arguments[1].Trim());
							endParameter = result.ToString();
						}
						else if (arguments[0].Trim() == "0")
							endParameter = arguments[1].Trim();
						else if (arguments[1].Trim() == "0")
							endParameter = arguments[0].Trim();
						else
							endParameter = arguments[0].Trim() + " + " + arguments[1].Trim();

						TokenConverter.ReplaceTokens(ref codeAsString, indexOfMethodNameStart, (indexOfRightParen + 1) - indexOfMethodNameStart, ".delete(" + arguments[0].Trim() + ", " + endParameter + ")");
					}

					// This runs for any non-empty argument list, including argument counts that
					// were not rewritten above.
					DetermineIfJavaStringVariableNeedsToBecomeStringBuilder(ref codeAsString, "System.Text.StringBuilder", ref indexOfInvocation, indexOfMethodNameStart);
				}
			}
		}
	}
	internal static void ConvertHashSetMethods(ref string codeAsString, string collectionVariableName, string collectionType, ref int indexOfInvocation, ref int indexOfMethodNameStart)
	{
		// HashSet members are mapped only through the shared collection conversions.
		ConvertCommonCollectionMethods(ref codeAsString, collectionVariableName, collectionType, ref indexOfInvocation, ref indexOfMethodNameStart);
	}
	internal static void ConvertExceptionMethods(ref string codeAsString, int indexOfMethodNameStart)
	{
		// Exception members
		if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Message", "getMessage()"))
			return;

		// InnerException is rewritten first and unconditionally. If the text then reads
		// getCause().Message or getCause().InnerException, a second pass converts the chained
		// member: ex.InnerException.Message becomes ex.getCause().getMessage().
		CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "InnerException", "getCause()");
		if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getCause().Message", "getCause().getMessage()"))
			return;

		CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getCause().InnerException", "getCause().getCause()");
	}
	internal static void ConvertLinkedListMethods(ref string codeAsString, string collectionVariableName, string collectionType, ref int indexOfInvocation, ref int indexOfMethodNameStart)
	{
		// Shared collection members are tried first. After them come the list-style comparison,
		// the LinkedList node accessors, and finally the queue-style Peek, Enqueue and Dequeue,
		// which become peek, offer and poll.
		if (ConvertCommonCollectionMethods(ref codeAsString, collectionVariableName, collectionType, ref indexOfInvocation, ref indexOfMethodNameStart))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObjectWithArgumentCount(ref codeAsString, indexOfMethodNameStart, "SequenceEqual", "equals", 1))
		{
			TodoList.AddTodo(TodoType.ListEqualsNotIdenticalToSequenceEqual);
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "AddFirst(", "addFirst("))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "AddLast(", "addLast("))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "First.Value", "getFirst()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Last.Value", "getLast()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "RemoveFirst(", "removeFirst("))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "RemoveLast(", "removeLast("))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Peek", "peek"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Enqueue", "offer"))
			return;
		else
			CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Dequeue", "poll");
	}
	internal static void ConvertSortedSetMethods(ref string codeAsString, string collectionVariableName, string collectionType, ref int indexOfInvocation, ref int indexOfMethodNameStart)
	{
		if (ConvertCommonCollectionMethods(ref codeAsString, collectionVariableName, collectionType, ref indexOfInvocation, ref indexOfMethodNameStart))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Min", "first()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Max", "last()"))
			return;
		else if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".Reverse()"))
		{
			// Because the text starts with ".Reverse()", the first ')' after the dot is the one of
			// the empty argument list, so no bracket matching is needed.
			int indexOfRightParen = codeAsString.IndexOf(')', indexOfMethodNameStart);
			// The call becomes descendingSet(), which returns a reverse-ordered view without
			// changing the set.
			TokenConverter.ReplaceTokens(ref codeAsString, indexOfMethodNameStart, (indexOfRightParen + 1) - indexOfMethodNameStart, ".descendingSet()");
		}
	}
	internal static void ConvertCollectionMethods(ref string codeAsString, string collectionVariableName, string collectionType, ref int indexOfInvocation, ref int indexOfMethodNameStart)
	{
		// Shared collection members are tried first. ClearItems, SetItem, InsertItem and
		// RemoveItem are mapped alongside the public list methods.
		if (ConvertCommonCollectionMethods(ref codeAsString, collectionVariableName, collectionType, ref indexOfInvocation, ref indexOfMethodNameStart))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObjectWithArgumentCount(ref codeAsString, indexOfMethodNameStart, "SequenceEqual", "equals", 1))
		{
			TodoList.AddTodo(TodoType.ListEqualsNotIdenticalToSequenceEqual);
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "ClearItems", "clear"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "IndexOf", "indexOf"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "SetItem", "set"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Insert", "add") || CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "InsertItem", "add"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "RemoveAt", "remove") || CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "RemoveItem", "remove"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getItem(", "get("))
			return;
		else
			CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "setItem(", "set(");
	}
	/// <summary>
	/// Dictionary Add is matched before the shared collection members, so a dictionary Add always
	/// becomes put. Enumerators over the dictionary, its keys and its values become iterator()
	/// calls on entrySet(), keySet() and values().
	/// </summary>
	internal static void ConvertDictionaryMethods(ref string codeAsString, string dictionaryVariableName, bool isConcurrentDictionary, string dictionaryVariableType, ref int indexOfInvocation, ref int indexOfMethodNameStart)
	{
		// Dictionary methods
		if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Add(", "put("))
			return;
		else if (ConvertCommonCollectionMethods(ref codeAsString, dictionaryVariableName, dictionaryVariableType, ref indexOfInvocation, ref indexOfMethodNameStart))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "ContainsKey", "containsKey"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "ContainsValue", "containsValue"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "GetEnumerator()", "entrySet().iterator()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Values.GetEnumerator()", "values().iterator()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Values", "values()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getValues()", "values()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Keys.GetEnumerator()", "keySet().iterator()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Keys", "keySet()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getKeys()", "keySet()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "getItem(", "get("))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "setItem(", "put("))
			return;

		// ConcurrentDictionary methods
		if (isConcurrentDictionary && indexOfMethodNameStart < codeAsString.Length && codeAsString[indexOfMethodNameStart] == '.')
		{
			if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "IsEmpty", "isEmpty()"))
				return;
			else if (CodeAnalysisUtility.ReplaceMethodCalledOnObjectWithArgumentCount(ref codeAsString, indexOfMethodNameStart, "GetOrAdd", "putIfAbsent", 2))
				return;
			else if (StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".AddOrUpdate(") || StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".TryAdd(") || StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".TryGetValue(") || StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".TryRemove(") || StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".TryUpdate("))
			{
				TodoList.AddTodo(TodoType.NoJavaConcurrentHashMapMethodEquivalent);
				return;
			}
		}

		if (indexOfMethodNameStart < codeAsString.Length && StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".TryGetValue("))
		{
			int indexOfLeftParen = codeAsString.IndexOf('(', indexOfMethodNameStart);
			int indexOfRightParen = BracketMatching.MFindClosingParen(codeAsString, indexOfLeftParen, RoundOrSquare.Round);
			if (indexOfRightParen > -1)
			{
				string content = BracketMatching.GetTextBetween(codeAsString, indexOfLeftParen, indexOfRightParen).Trim();
				if (content.Length > 0)
				{
					string[] arguments = content.SplitWhenNotNestedSkipStringLiterals(',');
					// Only the two-argument form, a key and an out target, is rewritten.
					if (arguments.Length == 2)
					{
						string keyArgument = arguments[0].Trim();
						string valueArgument = arguments[1].Trim();
						string outVariable;
						// VB has no out keyword, so the second argument is the target as written.
						// In C# the "out " prefix is removed, and without it the call is left
						// unchanged.
						if (App.SourceLanguage == SourceLanguage.VBCode)
							outVariable = valueArgument;
						else if (StringHelperMethods.StartsWith(valueArgument, "out "))
							outVariable = valueArgument.Substring("out".Length + 1);
						else
							outVariable = "";

						if (outVariable.Length > 0)
						{
							string replacement;
							// When the call is the whole statement, its bool result is unused:
							// d.TryGetValue(k, out v) becomes v = d.get(k).
							if (StringHelperMethods.StartsWith(codeAsString.TrimStart(), dictionaryVariableName + ".TryGetValue("))
								replacement = outVariable + " = " + dictionaryVariableName + ".get(" + keyArgument + ")";
							else
							{
								// Inside an expression the bool must be kept: d.containsKey(k) ?
								// (v = d.get(k)) == v : false gives true after assigning v, and
								// false without touching v.
								replacement = dictionaryVariableName + ".containsKey(" + keyArgument + ") ? (" + outVariable + " = " + dictionaryVariableName + ".get(" + keyArgument + ")) == " + outVariable + " : false";
								// Parentheses are added unless the call already sits directly
								// between '(' and ')', as in if (d.TryGetValue(k, out v)), where
								// the if's own parentheses already group the conditional.
								if (indexOfInvocation <= 0 || codeAsString[indexOfInvocation - 1] != '(' || indexOfRightParen + 1 >= codeAsString.Length || codeAsString[indexOfRightParen + 1] != ')')
									replacement = "(" + replacement + ")";
							}

							// The replaced span starts at the receiver, not at the dot, because
							// the replacement writes the dictionary name itself.
							TokenConverter.ReplaceTokens(ref codeAsString, indexOfInvocation, (indexOfRightParen + 1) - indexOfInvocation, replacement);
						}
					}
				}
			}
		}
	}
	internal static void ConvertStackMethods(ref string codeAsString, string stackVariableName, string stackVariableType, int indexOfInvocation, int indexOfMethodNameStart)
	{
		// Stack methods
		if (CodeAnalysisUtility.ReplaceMethodCalledOnObjectWithArgumentCount(ref codeAsString, indexOfMethodNameStart, "SequenceEqual", "equals", 1))
		{
			TodoList.AddTodo(TodoType.ListEqualsNotIdenticalToSequenceEqual);
			return;
		}
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Peek", "peek"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Pop", "pop"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Push", "push"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Count == 0", "empty()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Count", "size()"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Clear", "clear"))
			return;
		else if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Contains", "contains"))
			return;
		else
			ConvertBclCollectionMethodsNotEquivalentToJava(ref codeAsString, stackVariableType, stackVariableName, indexOfInvocation, indexOfMethodNameStart);
	}
	internal static void ConvertEnumeratorMethods(ref string codeAsString, int indexOfMethodNameStart)
	{
		if (indexOfMethodNameStart < codeAsString.Length)
		{
			if (StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".MoveNext()") || StringHelperMethods.StartsWith(codeAsString.Substring(indexOfMethodNameStart), ".Current"))
				TodoList.AddTodo(TodoType.IteratorsOnlyConvertedWithinLoopContexts);
		}
	}
	internal static void ConvertKeyValuePairMethods(ref string codeAsString, string variableName, int indexOfInvocation, int indexOfMethodNameStart)
	{
		// KeyValuePair methods
		if (CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Key", "getKey()"))
			return;
		else
			CodeAnalysisUtility.ReplaceMethodCalledOnObject(ref codeAsString, indexOfMethodNameStart, "Value", "getValue()");
	}
}
