/*
 * Rewrites member accesses in a C# source string into Java text, with one method per kind of
 * receiver. Each method takes the source by ref and csharpIndex, the position just past a variable
 * name, and tries a fixed list of C#/Java spelling pairs through _g959._g963 or _g959._g964,
 * stopping at the first call that returns true. Several methods first let _g521 handle the member.
 * Some record a ConversionIssue through _g921._g942 when no exact Java form is produced. The ref
 * indexes let callers keep scanning after text lengths change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This class provides the ability to convert C# Method functionality having a direct Java equivalent.
/// </summary>
internal static partial class _g462
{
	/// <summary>
	/// Delegates entirely to _g521 and discards its bool result; the ref indexes pass through, so
	/// any change to them reaches the caller.
	/// </summary>
	internal static void ConvertGeneralMember(ref string csharpSource, string variableName, string typeName, ref int variableIndex, ref int csharpIndex)
	{
		_g521(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex);
	}

	internal static void ConvertExceptionMember(ref string csharpSource, int csharpIndex)
	{
		// The getCause() pairs are tried only when the Message pair does not return true.
		if (_g959._g963(ref csharpSource, csharpIndex, "Message", "getMessage()"))
		{
		}
		else
		{
			// The result is ignored, so both getCause() follow-ups below are still tried. Their C#
			// side starts with getCause(), the Java text of this pair, so they match what this
			// step leaves.
			_g959._g963(ref csharpSource, csharpIndex, "InnerException", "getCause()");

			if (_g959._g963(ref csharpSource, csharpIndex, "getCause().Message", "getCause().getMessage()"))
			{
			}
			else if (_g959._g963(ref csharpSource, csharpIndex, "getCause().InnerException", "getCause().getCause()"))
			{
			}
		}
	}

	/// <summary>
	/// _g521 gets the first chance; the empty branches only stop the chain once a pair returns
	/// true.
	/// </summary>
	internal static void ConvertLinkedListOrQueueMember(ref string csharpSource, string variableName, string typeName, ref int variableIndex, ref int csharpIndex)
	{
		if (_g521(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex))
		{
		}
		else if (_g959._g964(ref csharpSource, csharpIndex, "SequenceEqual", "equals", 1))
		{
			// The equals text is still produced, but the difference in meaning from SequenceEqual
			// is recorded as an issue.
			_g921._g942(ConversionIssue.ListEqualsNotIdenticalToSequenceEqual);
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "AddFirst(", "addFirst("))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "AddLast(", "addLast("))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "First.Value", "getFirst()"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Last.Value", "getLast()"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "RemoveFirst(", "removeFirst("))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "RemoveLast(", "removeLast("))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Peek", "peek"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Enqueue", "offer"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Dequeue", "poll"))
		{
		}
	}

	internal static void ConvertSortedSetMember(ref string csharpSource, string variableName, string typeName, ref int variableIndex, ref int csharpIndex)
	{
		// Min and Max become first() and last(); only a .Reverse() call is rewritten by hand
		// below.
		if (_g521(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Min", "first()"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Max", "last()"))
		{
		}
		else if (csharpIndex < csharpSource.Length && _g1353._g1357(csharpSource.Substring(csharpIndex), ".Reverse()"))
		{
			// The call becomes descendingSet(), which returns a reverse-ordered view without
			// changing the set.
			int endIndex = _g1353._g1361(csharpSource, ')', csharpIndex);

			// The span runs from csharpIndex through endIndex. For "s.Reverse()" with csharpIndex
			// 1 and the ')' at 10, the length is 1+10-1 = 10, exactly ".Reverse()".
			_g1363._g1391(ref csharpSource, csharpIndex, 1 + endIndex - csharpIndex, ".descendingSet()");
		}
	}

	internal static void ConvertCollectionMember(ref string csharpSource, string variableName, string typeName, ref int variableIndex, ref int csharpIndex)
	{
		// Same shape as the linked-list method: _g521 first, then SequenceEqual with an issue,
		// then plain renames to list methods.
		if (_g521(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex))
		{
		}
		else if (_g959._g964(ref csharpSource, csharpIndex, "SequenceEqual", "equals", 1))
		{
			_g921._g942(ConversionIssue.ListEqualsNotIdenticalToSequenceEqual);
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "ClearItems", "clear"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "IndexOf", "indexOf"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "SetItem", "set"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Insert", "add") || _g959._g963(ref csharpSource, csharpIndex, "InsertItem", "add"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "RemoveAt", "remove") || _g959._g963(ref csharpSource, csharpIndex, "RemoveItem", "remove"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "getItem(", "get("))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "setItem(", "set("))
		{
		}
	}

	/// <summary>
	/// Unlike the other collection methods, _g521 is not consulted and the indexes are not ref, so
	/// callers see no index change. "Count == 0" is listed before plain "Count" so it is tried
	/// first. When no pair returns true, _m34 handles the member.
	/// </summary>
	internal static void ConvertStackMember(ref string csharpSource, string variableName, string typeName, int variableIndex, int csharpIndex)
	{
		if (_g959._g964(ref csharpSource, csharpIndex, "SequenceEqual", "equals", 1))
		{
			_g921._g942(ConversionIssue.ListEqualsNotIdenticalToSequenceEqual);
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Peek", "peek"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Pop", "pop"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Push", "push"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Count == 0", "empty()"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Count", "size()"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Clear", "clear"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Contains", "contains"))
		{
		}
		else
		{
			_m34(ref csharpSource, typeName, variableName, variableIndex, csharpIndex);
		}
	}

	/// <summary>
	/// Never edits the text; a MoveNext() or Current access only records that iterators convert
	/// only inside loops.
	/// </summary>
	internal static void ConvertEnumeratorMember(ref string csharpSource, int csharpIndex)
	{
		// The guard keeps the Substring call inside the string.
		if (csharpIndex < csharpSource.Length)
		{
			if (_g1353._g1357(csharpSource.Substring(csharpIndex), ".MoveNext()") || _g1353._g1357(csharpSource.Substring(csharpIndex), ".Current"))
			{
				_g921._g942(ConversionIssue.IteratorsOnlyConvertedWithinLoopContexts);
			}
		}
	}

	internal static void ConvertKeyValuePairMember(ref string csharpSource, string variableName, int variableIndex, int csharpIndex)
	{
		// Key and Value become the Java Map.Entry getters getKey() and getValue().
		if (_g959._g963(ref csharpSource, csharpIndex, "Key", "getKey()"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "Value", "getValue()"))
		{
		}
	}

	/// <summary>
	/// Each check returns as soon as a pair returns true, so the order of the checks decides which
	/// spelling wins.
	/// </summary>
	internal static void ConvertDictionaryMember(ref string csharpSource, string variableName, bool isConcurrent, string typeName, ref int variableIndex, ref int csharpIndex)
	{
		if (_g959._g963(ref csharpSource, csharpIndex, "Add(", "put("))
		{
			return;
		}
		if (_g521(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex)) //needs to come after Add above
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "ContainsKey", "containsKey"))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "ContainsValue", "containsValue"))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "GetEnumerator()", "entrySet().iterator()")) //should come before others
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "Values.GetEnumerator()", "values().iterator()")) //should come before others
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "Values", "values()"))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "getValues()", "values()"))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "Keys.GetEnumerator()", "keySet().iterator()")) //should come before others
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "Keys", "keySet()"))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "getKeys()", "keySet()"))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "getItem(", "get("))
		{
			return;
		}
		if (_g959._g963(ref csharpSource, csharpIndex, "setItem(", "put("))
		{
			return;
		}
		// Members that only concurrent dictionaries have are considered only when a '.' follows
		// the variable name.
		if (isConcurrent && csharpIndex < csharpSource.Length && csharpSource[csharpIndex] == '.')
		{
			if (_g959._g963(ref csharpSource, csharpIndex, "IsEmpty", "isEmpty()"))
			{
				return;
			}
			// GetOrAdd goes through _g964 with an extra argument of 2 and becomes putIfAbsent.
			if (_g959._g964(ref csharpSource, csharpIndex, "GetOrAdd", "putIfAbsent", 2))
			{
				return;
			}
			// These calls are left as they are and only reported.
			if (_g1353._g1357(csharpSource.Substring(csharpIndex), ".AddOrUpdate(") || _g1353._g1357(csharpSource.Substring(csharpIndex), ".TryAdd(") || _g1353._g1357(csharpSource.Substring(csharpIndex), ".TryGetValue(") || _g1353._g1357(csharpSource.Substring(csharpIndex), ".TryRemove(") || _g1353._g1357(csharpSource.Substring(csharpIndex), ".TryUpdate("))
			{
				_g921._g942(ConversionIssue.NoJavaConcurrentHashMapMethodEquivalent);
				return;
			}
		}

		//The C# TryGetValue is a little different than the Java GET with respect to where the out variable is placed -
		//though the if evaluation is the same:

		if (csharpIndex < csharpSource.Length && _g1353._g1357(csharpSource.Substring(csharpIndex), ".TryGetValue("))
		{
			// startIndex is the '(' of the TryGetValue call; endOfCurrentValue is its matching
			// ')', or -1 when none is found.
			int startIndex = _g1353._g1361(csharpSource, '(', csharpIndex);
			int endOfCurrentValue = _g102._g107(csharpSource, startIndex, BracketType.Round);

			if (endOfCurrentValue > -1)
			{
				string parameterString = _g102._g103(csharpSource, startIndex, endOfCurrentValue).Trim();

				if (parameterString.Length > 0)
				{
					// Only a two-argument call (key and target) is rewritten; any other argument
					// count leaves the text as it is.
					string[] components = _g1363._g1397(parameterString, ',');

					if (components.Length == 2)
					{
						string key = components[0].Trim();
						string value = components[1].Trim();

						string strippedValue;
						// When _g1698._g1704 is zero the second argument is used as is. Otherwise
						// it must start with "out ", which is cut off: "out v" gives "v". A
						// missing prefix leaves an empty string, which stops the rewrite.
						if (_g1698._g1704 == 0)
						{
							strippedValue = value;
						}
						else if (_g1353._g1357(value, "out "))
						{
							strippedValue = value.Substring("out".Length + 1);
						}
						else
						{
							strippedValue = "";
						}

						if (strippedValue.Length > 0)
						{
							string newText;

							// A statement that starts with the call only needs the assignment:
							// "d.TryGetValue(k, out v)" becomes "v = d.get(k)".
							if (_g1353._g1357(csharpSource.TrimStart(), variableName + ".TryGetValue("))
							{
								newText = strippedValue + " = " + variableName + ".get(" + key + ")";
							}
							else
							{
								// Inside an expression the boolean result is kept:
								// "d.containsKey(k) ? (v = d.get(k)) == v : false" is false when
								// the key is absent and otherwise assigns v.
								newText = variableName + ".containsKey(" + key + ") ? (" + strippedValue + " = " + variableName + ".get(" + key + ")) == " + strippedValue + " : false";

								// Parentheses are added unless a '(' directly precedes the
								// variable and a ')' directly follows the call. In "if
								// (d.TryGetValue(k, out v))" the if's own parentheses serve.
								if (!(variableIndex > 0 && csharpSource[variableIndex - 1] == '(' && endOfCurrentValue + 1 < csharpSource.Length && csharpSource[endOfCurrentValue + 1] == ')'))
								{
									newText = "(" + newText + ")";
								}
							}

							// Everything from the variable name through the call's closing
							// parenthesis is handed over with the new text.
							_g1363._g1391(ref csharpSource, variableIndex, 1 + endOfCurrentValue - variableIndex, newText);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles a primitive cast next to csharpIndex, either just before it or just after it.
	/// Failing that, it handles a statement that is entirely a Monitor.Wait, Pulse or PulseAll
	/// call.
	/// </summary>
	internal static void ConvertCastOrMonitorCall(ref string csharpSource, bool skipMonitorConversion, ref int csharpIndex, ref int lineIndex)
	{
		// The text before csharpIndex with trailing blanks removed; a cast right before the
		// variable ends this text.
		string typecast = csharpSource.Substring(0, csharpIndex).TrimEnd();

		bool isSimpleCastBefore;
		if (_g1353._g1356(typecast, ')'))
		{
			// The text before must end with ')' and then match one of the Java primitive cast
			// spellings.
			isSimpleCastBefore = _g1353._g1358(typecast, "(boolean)") || _g1353._g1358(typecast, "(byte)") || _g1353._g1358(typecast, "(char)") || _g1353._g1358(typecast, "(double)") || _g1353._g1358(typecast, "(float)") || _g1353._g1358(typecast, "(int)") || _g1353._g1358(typecast, "(long)") || _g1353._g1358(typecast, "(short)");
		}
		else
		{
			isSimpleCastBefore = false;
		}

		bool isSimpleCastAfter;
		if (isSimpleCastBefore)
		{
			// A cast found before the variable makes the check after it unnecessary.
			isSimpleCastAfter = false;
		}
		else
		{
			string remainder = csharpSource.Substring(csharpIndex);
			if (_g1353.Copyright_LorriVik_g1355(remainder, '('))
			{
				isSimpleCastAfter = _g1353._g1357(remainder, "(boolean)") || _g1353._g1357(remainder, "(byte)") || _g1353._g1357(remainder, "(char)") || _g1353._g1357(remainder, "(double)") || _g1353._g1357(remainder, "(float)") || _g1353._g1357(remainder, "(int)") || _g1353._g1357(remainder, "(long)") || _g1353._g1357(remainder, "(short)");
			}
			else
			{
				isSimpleCastAfter = false;
			}
		}

		if (isSimpleCastAfter || isSimpleCastBefore)
		{
			int openParenthesisIndex;
			int closeParenthesisIndex;
			if (isSimpleCastAfter)
			{
				// For a cast after the position, the search runs forward to '(' and then its
				// match; for one before, it runs backward to ')' and then its opening partner.
				openParenthesisIndex = _g1353._g1361(csharpSource, '(', csharpIndex);
				closeParenthesisIndex = _g102._g107(csharpSource, openParenthesisIndex, BracketType.Round);
			}
			else
			{
				closeParenthesisIndex = _g1353._g1362(csharpSource, ')', csharpIndex);
				openParenthesisIndex = _g102._g108(csharpSource, closeParenthesisIndex, BracketType.Round);
			}

			// The type name between the parentheses, such as "int".
			string whichTypeCastIsIt = csharpSource.Substring(openParenthesisIndex + 1, closeParenthesisIndex - openParenthesisIndex - 1).Trim();

			string typeCastReplacement;
			// Only when _g1698._g1704 is zero does the converted name get a fixed prefix.
			if (_g1698._g1704 == 0)
			{
				typeCastReplacement = "TangibleTempFlag_" + _g731.Copyright_LorriVik_g770(whichTypeCastIsIt);
			}
			else
			{
				typeCastReplacement = _g731.Copyright_LorriVik_g770(whichTypeCastIsIt);
			}

			// The whole parenthesized cast is handed over with the converted type name.
			_g1363._g1391(ref csharpSource, openParenthesisIndex, 1 + closeParenthesisIndex - openParenthesisIndex, "(" + typeCastReplacement + ")");

			int previousIndex = csharpIndex;
			// Both indexes shift by the change in the name's length: if "int" (3) becomes a
			// 9-letter name, csharpIndex and lineIndex each grow by 6.
			csharpIndex = csharpIndex + (typeCastReplacement.Length - whichTypeCastIsIt.Length);
			lineIndex = lineIndex + (csharpIndex - previousIndex);
			return;
		}

		// The Monitor rewrite runs only when "Monitor." appears, the caller has not asked to skip
		// it, and the _g102 check on round brackets at csharpIndex passes.
		if (csharpSource.Contains("Monitor.") && !skipMonitorConversion && _g102.Copyright_LorriVik_g110(csharpSource, csharpIndex, BracketType.Round))
		{
			int startIndex = _g102._g104(csharpSource, csharpIndex, BracketType.Round);

			if (startIndex > -1)
			{
				int endIndex = _g102._g107(csharpSource, startIndex, BracketType.Round);

				// The call's ')' must be the last character, or be followed only by ';', so the
				// whole statement is this one call.
				if (endIndex == csharpSource.Length - 1 || (endIndex == csharpSource.Length - 2 && csharpSource[csharpSource.Length - 1] == ';'))
				{
					string parameterString = _g102._g103(csharpSource, startIndex, endIndex).Trim();

					if (parameterString.Length > 0)
					{
						// Both the statement (without ';') and the arguments pass through _g1354,
						// so the comparisons below use text in the same form.
						string functionCall = _g1353._g1354(csharpSource.Trim().TrimEnd(';'));

						string whatsWithinParenthesis = _g1353._g1354(parameterString);

						if (functionCall == "System.Threading.Monitor.Wait(" + whatsWithinParenthesis + ")" || functionCall == "Monitor.Wait(" + whatsWithinParenthesis + ")")
						{
							string[] components = _g1363._g1397(parameterString, ',');

							// One argument becomes obj.wait(). Two become obj.wait(timeout):
							// "Monitor.Wait(lockObj, 100);" yields "lockObj.wait(100)" after the
							// text from _g1363 for the source.
							if (components.Length == 1)
							{
								csharpSource = _g1363.Copyright_LorriVik_g1370(csharpSource) + parameterString + ".wait()";
							}
							else
							{
								csharpSource = _g1363.Copyright_LorriVik_g1370(csharpSource) + components[0].Trim() + ".wait(" + components[1].Trim() + ")";
							}
						}
						else if (_g709._g713(parameterString))
						{
							// Pulse and PulseAll are rewritten only when the argument passes
							// _g709._g713.
							if (functionCall == "System.Threading.Monitor.Pulse(" + whatsWithinParenthesis + ")" || functionCall == "Monitor.Pulse(" + whatsWithinParenthesis + ")")
							{
								csharpSource = _g1363.Copyright_LorriVik_g1370(csharpSource) + parameterString + ".notify()";
							}
							else if (functionCall == "System.Threading.Monitor.PulseAll(" + whatsWithinParenthesis + ")" || functionCall == "Monitor.PulseAll(" + whatsWithinParenthesis + ")")
							{
								csharpSource = _g1363.Copyright_LorriVik_g1370(csharpSource) + parameterString + ".notifyAll()";
							}
						}

						// The rebuilt text no longer has the ';' that was trimmed, so it is added
						// back when _g1698._g1704 is nonzero.
						if (_g1698._g1704 != 0 && !_g1353._g1356(csharpSource, ';'))
						{
							csharpSource += ";";
						}
					}
				}
			}
		}
	}

	internal static void ConvertRandomMember(ref string csharpSource, int csharpIndex)
	{
		// Next and the other members are renamed through _g959._g963 before any argument is
		// inspected.
		if (_g959._g963(ref csharpSource, csharpIndex, "Next", "nextInt"))
		{
			//Random.nextInt(maximum) returns [0, maximum), therefore the two parameter version of Random.Next
			//can only be converted when the lower bound is 0.

			int startIndex = _g1353._g1361(csharpSource, '(', csharpIndex);
			int endOfCurrentValue = _g102._g107(csharpSource, startIndex, BracketType.Round);

			if (endOfCurrentValue > -1)
			{
				string parameterString = _g102._g103(csharpSource, startIndex, endOfCurrentValue).Trim();

				if (parameterString.Length > 0)
				{
					string[] components = _g1363._g1397(parameterString, ',');

					if (components.Length == 2)
					{
						// With a zero lower bound only the upper bound is kept: "r.nextInt(0, 10)"
						// becomes "r.nextInt(10)".
						if (components[0].Trim() == "0")
						{
							string newText = components[1].Trim();

							// Only the text between the parentheses is handed over, so the method
							// name and parentheses stay.
							_g1363._g1391(ref csharpSource, startIndex + 1, endOfCurrentValue - startIndex - 1, newText);
						}
						else
						{
							// Any other lower bound keeps both arguments and is reported.
							_g921._g942(ConversionIssue.NoJavaTwoArgumentVersionOfRandomNextInt);
						}
					}
				}
			}
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "NextDouble", "nextDouble"))
		{
		}
		else if (_g959._g963(ref csharpSource, csharpIndex, "NextBytes", "nextBytes"))
		{
		}
	}

	/// <summary>
	/// Handles a decimal (Java BigDecimal) variable in three steps. It first rewrites a rounding
	/// call whose only argument is the variable. It then wraps a numeric value assigned to it in a
	/// BigDecimal constructor. With no value, it hands over to the string-join, _g510 and _g511
	/// steps.
	/// </summary>
	internal static void ConvertDecimalVariable(ref string csharpSource, string variableName, bool isDeclaration, ref int variableIndex, ref int csharpIndex)
	{
		int startIndex;
		int endIndex;
		string roundMethod;
		// The variable must sit alone inside parentheses: a '(' right before its name and a ')'
		// right after it.
		if (csharpIndex < csharpSource.Length && _g1363._g1413(csharpSource, csharpIndex) == ')' && variableIndex > 0 && _g1363.Copyright_LorriVik_g1415(csharpSource, variableIndex - 1) == '(')
		{
			startIndex = _g1353._g1362(csharpSource, '(', variableIndex);
			endIndex = _g1353._g1361(csharpSource, ')', csharpIndex);

			// roundMethod is the name that _g709 finds before that '(', compared below with three
			// BigDecimal names.
			roundMethod = _g709.Copyright_LorriVik_g715(csharpSource.Substring(0, startIndex));

			if (roundMethod == "java.math.BigDecimal.Floor")
			{
				int methodIndex = _g1353.Copyright_LorriVik_g1360(csharpSource, roundMethod, startIndex);

				// "java.math.BigDecimal.Floor(x)" becomes "x.setScale(0, RoundingMode.FLOOR)", a
				// scale of zero rounded toward negative infinity.
				_g1363._g1391(ref csharpSource, methodIndex, 1 + endIndex - methodIndex, variableName + ".setScale(0, RoundingMode.FLOOR)");
				// variableIndex moves to where the call began and csharpIndex to just after the
				// name, so scanning resumes at ".setScale".
				variableIndex = methodIndex;

				csharpIndex = variableIndex + variableName.Length;
				return;
			}
			else if (roundMethod == "java.math.BigDecimal.Ceiling")
			{
				int methodIndex = _g1353.Copyright_LorriVik_g1360(csharpSource, roundMethod, startIndex);

				// Ceiling uses RoundingMode.CEILING, rounding toward positive infinity.
				_g1363._g1391(ref csharpSource, methodIndex, 1 + endIndex - methodIndex, variableName + ".setScale(0, RoundingMode.CEILING)");
				variableIndex = methodIndex;

				csharpIndex = variableIndex + variableName.Length;
				return;
			}
			else if (roundMethod == "java.math.BigDecimal.Truncate")
			{
				int methodIndex = _g1353.Copyright_LorriVik_g1360(csharpSource, roundMethod, startIndex);

				// Truncate uses RoundingMode.DOWN, which rounds toward zero.
				_g1363._g1391(ref csharpSource, methodIndex, 1 + endIndex - methodIndex, variableName + ".setScale(0, RoundingMode.DOWN)");
				variableIndex = methodIndex;

				csharpIndex = variableIndex + variableName.Length;
				return;
			}
		}

		// True for a declaration whose name starts with _g1806._g1864, or a name containing "."
		// followed by it.
		bool isDorLtypeInitialization = (isDeclaration && _g1353._g1357(variableName, _g1806._g1864)) || variableName.Contains("." + _g1806._g1864);
		string value = "";
		int currentValueIterator = -1;

		if (isDorLtypeInitialization)
		{
			// In that case the value is what lies between the last ')' in the source and its
			// matching '('.
			int endOfInitialization = _g1353._g1362(csharpSource, ')');
			int startOfInitialization = _g102._g108(csharpSource, endOfInitialization, BracketType.Round);

			if (startOfInitialization > -1)
			{
				value = _g102._g103(csharpSource, startOfInitialization, endOfInitialization);

				currentValueIterator = _g1353._g1359(csharpSource, value, startOfInitialization);
			}
		}
		else
		{
			// Otherwise _g1248._g1264 is applied first. A value exists only when " = " follows the
			// name, and then the right-hand expression is read from the '='.
			_g1248._g1264(ref csharpSource, variableName);

			if (_g1353._g1357(csharpSource.Substring(csharpIndex), " = "))
			{
				int startOfCurrentValue = _g1353._g1361(csharpSource, '=', csharpIndex);
				value = _g1248._g1284(csharpSource, startOfCurrentValue, OperatorPrecedence.None).Trim();

				currentValueIterator = _g1353._g1359(csharpSource, value, startOfCurrentValue);
			}
		}

		// Once a value is found, only a numeric literal is wrapped, and the method returns either
		// way.
		if (currentValueIterator > -1)
		{
			bool valueIsNumber = false;
			bool isAdorLnumber = false;
			string stringToParse = value;

			if (_g1442.Copyright_LorriVik_g1455(value))
			{
				valueIsNumber = true;
			}
			else if (_g1008.Copyright_LorriVik_g1015(value))
			{
				isAdorLnumber = true;
				valueIsNumber = true;
			}
			else if (_g1008._g1016(value) && _g1008.Copyright_LorriVik_g1015(value.Substring(0, value.Length - 1)))
			{
				isAdorLnumber = true;
				valueIsNumber = true;
				stringToParse = value.Substring(0, value.Length - 1);
			}

			if (valueIsNumber)
			{
				if (isAdorLnumber)
				{
					double numericValue = _g1008._g1021(stringToParse);

					// Values above the Java long range are quoted so the String constructor is
					// used. Values above the int range get an L suffix: 3000000000 becomes "new
					// java.math.BigDecimal(3000000000L)".
					if (numericValue > 9.223372036854776E+18)
					{
						stringToParse = "\"" + stringToParse + "\"";
					}
					else if (numericValue > 2147483647)
					{
						stringToParse += "L";
					}
				}

				_g1363._g1391(ref csharpSource, currentValueIterator, value.Length, "new java.math.BigDecimal(" + stringToParse + ")");
			}

			return;
		}

		// No value was found, so the variable is passed on as a general Decimal operand.
		if (!isDorLtypeInitialization)
		{
			// A fresh zero counter is passed by ref to _g731._g747 for each call.
			int attemptStringJoinEvenIfNotNecessary = 0;

			_g731._g747(ref csharpSource, variableName, "", _g731.Copyright_LorriVik_g745, null, ref attemptStringJoinEvenIfNotNecessary, ref variableIndex, ref csharpIndex);

			// _g511 runs only when _g510 does not return true.
			if (Copyright_LorriVik_g510(ref csharpSource, variableName, _g1438.Decimal, ref variableIndex, ref csharpIndex))
			{
				return;
			}

			_g511(ref csharpSource, variableName, _g1438.Decimal, variableIndex, csharpIndex);
		}
	}

	/// <summary>
	/// Same flow as the decimal method, without the rounding step. Only values passing the _g1442
	/// test are wrapped, and any non-BigInteger value is passed on with _g1438.None.
	/// </summary>
	internal static void ConvertBigIntegerVariable(ref string csharpSource, string variableName, bool isDeclaration, ref int variableIndex, ref int csharpIndex)
	{
		string value = "";
		int currentValueIterator = -1;

		bool isDorLtypeInitialization = (isDeclaration && _g1353._g1357(variableName, _g1806._g1864)) || variableName.Contains("." + _g1806._g1864);

		if (isDorLtypeInitialization)
		{
			int endOfInitialization = _g1353._g1362(csharpSource, ')');
			int startOfInitialization = _g102._g108(csharpSource, endOfInitialization, BracketType.Round);

			if (startOfInitialization > -1)
			{
				value = _g102._g103(csharpSource, startOfInitialization, endOfInitialization);

				currentValueIterator = _g1353._g1359(csharpSource, value, startOfInitialization);
			}
		}
		else
		{
			_g1248._g1264(ref csharpSource, variableName);

			if (_g1353._g1357(csharpSource.Substring(csharpIndex), " = "))
			{
				int startOfCurrentValue = _g1353._g1361(csharpSource, '=', csharpIndex);
				value = _g1248._g1284(csharpSource, startOfCurrentValue, OperatorPrecedence.None).Trim();

				currentValueIterator = _g1353._g1359(csharpSource, value, startOfCurrentValue);
			}
		}

		if (currentValueIterator > -1)
		{
			if (_g1442.Copyright_LorriVik_g1455(value))
			{
				// When _g1698._g1704 is zero, an '@' directly after the value is deleted before
				// wrapping: "5@" becomes "new java.math.BigInteger(5)".
				if (_g1698._g1704 == 0 && currentValueIterator + value.Length < csharpSource.Length && csharpSource[currentValueIterator + value.Length] == '@')
				{
					csharpSource = csharpSource.Remove(currentValueIterator + value.Length, 1);
				}

				_g1363._g1391(ref csharpSource, currentValueIterator, value.Length, "new java.math.BigInteger(" + value + ")");
			}

			return;
		}

		if (!isDorLtypeInitialization)
		{
			int attemptStringJoinEvenIfNotNecessary = 0;

			// Uses _g731._g746 where the decimal method uses the other _g731 member.
			_g731._g747(ref csharpSource, variableName, "", _g731._g746, null, ref attemptStringJoinEvenIfNotNecessary, ref variableIndex, ref csharpIndex);

			if (Copyright_LorriVik_g510(ref csharpSource, variableName, _g1438.None, ref variableIndex, ref csharpIndex))
			{
				return;
			}

			_g511(ref csharpSource, variableName, _g1438.None, variableIndex, csharpIndex);
		}
	}
}
