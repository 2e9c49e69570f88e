/*
 * Rewrites one line of C# source, passed by ref, into Java-style text for one kind of member
 * access at a time: primitive casts around a name, Monitor wait and pulse calls, Random calls,
 * assignments to decimal and integer big-number variables, bit-array members and reflection
 * members. Callers pass the index where the name of interest sits, and some methods also take ref
 * start and end indexes that they shift or reset after an edit so they still point at that name.
 * Most rewrites go through a shared rename helper that takes the C# and Java member names. Where
 * calls to it are chained, each chain stops at the first call that returns true.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

internal static partial class _g524
{
	internal static void _g544(ref string line, bool isSubExpression, ref int position, ref int endPosition)
	{
		// The trimmed text before the position is tested against the eight Java primitive cast
		// spellings. A cast found here takes precedence, so the text after the position is
		// examined only when none is found before it.
		string pre = line.Substring(0, position).TrimEnd();
		bool startsWithCast = _g1451._g1454(pre, ')') && (_g1451._g1456(pre, "(boolean)") || _g1451._g1456(pre, "(byte)") || _g1451._g1456(pre, "(char)") || _g1451._g1456(pre, "(double)") || _g1451._g1456(pre, "(float)") || _g1451._g1456(pre, "(int)") || _g1451._g1456(pre, "(long)") || _g1451._g1456(pre, "(short)"));
		bool endsWithCast;
		if (startsWithCast)
		{
			endsWithCast = false;
		}
		else
		{
			string post = line.Substring(position);
			endsWithCast = _g1451._g1453(post, '(') && (_g1451.Copyright_LorriVik_g1455(post, "(boolean)") || _g1451.Copyright_LorriVik_g1455(post, "(byte)") || _g1451.Copyright_LorriVik_g1455(post, "(char)") || _g1451.Copyright_LorriVik_g1455(post, "(double)") || _g1451.Copyright_LorriVik_g1455(post, "(float)") || _g1451.Copyright_LorriVik_g1455(post, "(int)") || _g1451.Copyright_LorriVik_g1455(post, "(long)") || _g1451.Copyright_LorriVik_g1455(post, "(short)"));
		}
		// With a cast on either side, the parenthesised group nearest the position is the target.
		// That is the first group at or after the position when the cast follows, and the group
		// closing at or before the position when the cast precedes.
		if (endsWithCast || startsWithCast)
		{
			int left, right;
			if (endsWithCast)
			{
				left = line.IndexOf('(', position);
				right = _g122._g127(line, left, _g121.Round);
			}
			else
			{
				right = line.LastIndexOf(')', position);
				left = _g122._g128(line, right, _g121.Round);
			}

			// The group's inner text, trimmed, is the name that gets converted; the surrounding
			// parentheses are kept when it is put back.
			string tempFlagName = line.Substring(left + 1, right - left - 1).Trim();
			string originalName;
			// Only in the MainForm_Organize mode does the converted name get a fixed prefix; in
			// every other mode it is used bare.
			if (App._g36 == CodeSubject.MainForm_Organize)
			{
				originalName = "TangibleTempFlag_" + _g797._g838(tempFlagName);
			}
			else
			{
				originalName = _g797._g838(tempFlagName);
			}
			// The replaced span runs from the opening to the closing parenthesis inclusive, hence
			// the length 1 + right - left.
			Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, left, 1 + right - left, "(" + originalName + ")");

			// Both indexes shift by the change in name length so the caller's offsets stay
			// aligned: a 2-character name becoming 5 characters moves position and endPosition
			// forward by 3.
			int originalPos = position;
			position += originalName.Length - tempFlagName.Length;
			endPosition += position - originalPos;
		}
		else if (line.Contains("Monitor.") && !isSubExpression && _g122.Copyright_LorriVik_g130(line, position, _g121.Round))
		{
			// This branch runs only when no cast was found, the line mentions Monitor., the line
			// is not a subexpression and the bracket check at the position passes. A result of -1
			// means nothing usable was found.
			int dot = _g122._g124(line, position, _g121.Round);
			if (dot > -1)
			{
				int rightParen = _g122._g127(line, dot, _g121.Round);
				// The call must close the line, optionally followed by one semicolon:
				// "Monitor.Wait(o);" qualifies, but "Monitor.Wait(o) && x" does not.
				if (rightParen == line.Length - 1 || (rightParen == line.Length - 2 && line[line.Length - 1] == ';'))
				{
					string paramList = _g122._g123(line, dot, rightParen).Trim();
					if (paramList.Length > 0)
					{
						// The trimmed line, without trailing semicolons, and the argument list go
						// through the same helper, so the comparisons below match only a whole
						// statement, either fully qualified or starting at Monitor.
						string noSpacesIn = _g1451._g1452(line.Trim().TrimEnd(';'));
						string paramListNoSpacesIn = _g1451._g1452(paramList);

						if (noSpacesIn == "System.Threading.Monitor.Wait(" + paramListNoSpacesIn + ")" || noSpacesIn == "Monitor.Wait(" + paramListNoSpacesIn + ")")
						{
							// Wait(o) becomes o.wait(); Wait(o, t) becomes o.wait(t). The rebuilt
							// line begins with whatever the helper derives from the original line.
							string[] parameters = Copyright_LorriVik_g1460._g1498(paramList, ',');
							if (parameters.Length == 1) // only one parameter
							{
								line = Copyright_LorriVik_g1460._g1467(line) + paramList + ".wait()";
							}
							else
							{
								line = Copyright_LorriVik_g1460._g1467(line) + parameters[0].Trim() + ".wait(" + parameters[1].Trim() + ")";
							}
						}
						else if (Copyright_LorriVik_g775._g779(paramList))
						{
							// Pulse and PulseAll are rewritten only when the argument list passes
							// the helper check. They become notify() and notifyAll() called on
							// that argument.
							if (noSpacesIn == "System.Threading.Monitor.Pulse(" + paramListNoSpacesIn + ")" || noSpacesIn == "Monitor.Pulse(" + paramListNoSpacesIn + ")")
							{
								line = Copyright_LorriVik_g1460._g1467(line) + paramList + ".notify()";
							}
							else if (noSpacesIn == "System.Threading.Monitor.PulseAll(" + paramListNoSpacesIn + ")" || noSpacesIn == "Monitor.PulseAll(" + paramListNoSpacesIn + ")")
							{
								line = Copyright_LorriVik_g1460._g1467(line) + paramList + ".notifyAll()";
							}
						}

						// The rebuilt statements above end without a semicolon, so one is added
						// outside the MainForm_Organize mode when the line lacks it.
						if (App._g36 != CodeSubject.MainForm_Organize && !_g1451._g1454(line, ';'))
						{
							line = line + ";";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Next is renamed to nextInt, and a two-argument call with a zero lower bound is narrowed to
	/// the upper bound alone. NextDouble and NextBytes are plain renames, tried in that order.
	/// </summary>
	internal static void Copyright_LorriVik_g545(ref string line, int position)
	{
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Next", "nextInt"))
		{
			// if 0 lower bound
			int left = line.IndexOf('(', position);
			// An unmatched parenthesis leaves right at -1, and the rename then stands without
			// touching the arguments.
			int right = _g122._g127(line, left, _g121.Round);
			if (right > -1)
			{
				string numbers = _g122._g123(line, left, right).Trim();
				if (numbers.Length > 0)
				{
					string[] parameters = Copyright_LorriVik_g1460._g1498(numbers, ',');
					if (parameters.Length == 2)
					{
						if (parameters[0].Trim() == "0")
						{
							string upper = parameters[1].Trim();
							// Only the text between the parentheses is replaced, so Next(0, 10)
							// ends as nextInt(10). A non-zero lower bound is kept as written, and
							// a notice is passed to the helper instead.
							Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, left + 1, right - left - 1, upper);
						}
						else
						{
							_g996._g1012(_g994.NoJavaTwoArgumentVersionOfRandomNextInt);
						}
					}
				}
			}
		}
		else if (Copyright_LorriVik_g1030._g1034(ref line, position, "NextDouble", "nextDouble"))
		{
			return;
		}
		else
		{
			Copyright_LorriVik_g1030._g1034(ref line, position, "NextBytes", "nextBytes");
		}
	}

	internal static void _g546(ref string line, string variableName, bool isForeachVariable, ref int startPos, ref int endPos)
	{
		// BigDecimal
		int pos, dot;
		string functionName;
		// This branch fires when the variable sits directly inside a call's parentheses, such as
		// Floor(x). The function name is then read from the text before the opening parenthesis,
		// and dot actually holds the index of the closing parenthesis.
		if (endPos < line.Length && Copyright_LorriVik_g1460._g1516(line, endPos) == ')' && startPos > 0 && Copyright_LorriVik_g1460._g1518(line, startPos - 1) == '(')
		{ // checking explicit conversion - but don't need to know where the start of the expression is
			pos = line.LastIndexOf('(', startPos);
			dot = line.IndexOf(')', endPos);
			functionName = Copyright_LorriVik_g775._g781(line.Substring(0, pos));
			switch (functionName)
			{
				// "java.math.BigDecimal.Floor(x)" is replaced from the start of the call through
				// its closing parenthesis by "x.setScale(0, RoundingMode.FLOOR)". startPos moves
				// to where the call began, and endPos to just past the variable name.
				case "java.math.BigDecimal.Floor":
					int floorPos = _g1451._g1459(line, functionName, pos);
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, floorPos, 1 + dot - floorPos, variableName + ".setScale(0, RoundingMode.FLOOR)");
					startPos = floorPos;
					endPos = startPos + variableName.Length;
					return;
				case "java.math.BigDecimal.Ceiling":
					int ceilingPos = _g1451._g1459(line, functionName, pos);
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, ceilingPos, 1 + dot - ceilingPos, variableName + ".setScale(0, RoundingMode.CEILING)");
					startPos = ceilingPos;
					endPos = startPos + variableName.Length;
					return;
				case "java.math.BigDecimal.Truncate":
					int truncatePos = _g1451._g1459(line, functionName, pos);
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, truncatePos, 1 + dot - truncatePos, variableName + ".setScale(0, RoundingMode.DOWN)");
					startPos = truncatePos;
					endPos = startPos + variableName.Length;
					return;
			}
		}

		// Because && binds tighter than ||, a variable name containing "." followed by that member
		// counts as a yield target even when it is not a foreach variable.
		bool foreachYield = isForeachVariable && _g1451.Copyright_LorriVik_g1455(variableName, _g1906._g1964) || variableName.Contains("." + _g1906._g1964);

		string val = "";
		int equalsPos = -1;
		if (foreachYield)
		{
			// For such targets, the value is the content of the last parenthesised group on the
			// line.
			int rightParenPos = line.LastIndexOf(')');
			int leftParenPos = _g122._g128(line, rightParenPos, _g121.Round);
			if (leftParenPos > -1)
			{
				val = _g122._g123(line, leftParenPos, rightParenPos);
				equalsPos = _g1451._g1458(line, val, leftParenPos);
			}
		}
		else
		{
			// Otherwise an assignment is recognised from the text after the name. The value is the
			// whole expression after '=' at the lowest precedence, and equalsPos is where that
			// text is found from the '=' onward.
			_g1341.Copyright_LorriVik_g1360(ref line, variableName);
			if (_g1451.Copyright_LorriVik_g1455(line.Substring(endPos), " = "))
			{ // declaration assignment or regular assignment
				int equalsSignPos = line.IndexOf('=', endPos);
				val = _g1341.Copyright_LorriVik_g1380(line, equalsSignPos, OperatorPrecedence.None).Trim();
				equalsPos = _g1451._g1458(line, val, equalsSignPos);
			}
		}

		if (equalsPos > -1)
		{
			// check if the integer value could be treated as a long
			bool isInteger = false;
			bool longLegal = false;
			string newValueWithoutLongSuffix = val;
			// Values passing the first check are wrapped as they are. Long-parsable values, either
			// plain or with their last character stripped as a suffix, are also checked against
			// the long and int ranges.
			if (_g1543._g1556(val))
			{
				isInteger = true;
			}
			else if (Copyright_LorriVik_g1080._g1087(val))
			{
				longLegal = true;
				isInteger = true;
			}
			else if (Copyright_LorriVik_g1080._g1088(val) && Copyright_LorriVik_g1080._g1087(val.Substring(0, val.Length - 1)))
			{
				longLegal = true;
				isInteger = true;
				newValueWithoutLongSuffix = val.Substring(0, val.Length - 1);
			}
			if (isInteger)
			{
				if (longLegal)
				{
					// The value is compared as a double. For example, 3000000000 exceeds the int
					// range and becomes new java.math.BigDecimal(3000000000L), while anything
					// above the long range is quoted so the string constructor is used.
					double parsedLong = Copyright_LorriVik_g1080._g1093(newValueWithoutLongSuffix);
					if (parsedLong > 9223372036854775807L)
					{
						newValueWithoutLongSuffix = "\"" + newValueWithoutLongSuffix + "\""; // string constructor accepts values that won't fit in long
					}
					else if (parsedLong > 2147483647)
					{
						newValueWithoutLongSuffix += "L";
					}
				}
				Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, equalsPos, val.Length, "new java.math.BigDecimal(" + newValueWithoutLongSuffix + ")");
			}

			// Once an assignment is found, the method ends here even when the value is not an
			// integer literal, so the general handling below never sees assignment lines.
			return;
		}

		if (!foreachYield)
		{
			int startWhere = 0;
			// Lines without an assignment go through the shared helpers with the decimal marker. A
			// true result from the first check ends the work before the final call.
			_g797._g814(ref line, variableName, "", _g797._g812, null, ref startWhere, ref startPos, ref endPos);
			if (_g797.Copyright_LorriVik_g870(ref line, variableName, PrimitiveType.Decimal, false, ref startPos, ref endPos))
			{
				return;
			}

			_g797._g871(ref line, variableName, PrimitiveType.Decimal, startPos, endPos);
		}
	}

	/// <summary>
	/// Follows the same assignment flow as the decimal method, but without long-suffix handling,
	/// and with the none marker and a different member table for the general helpers.
	/// </summary>
	internal static void _g547(ref string line, string variableName, bool isForeachVariable, ref int startPos, ref int endPos)
	{
		// BigInteger
		string val = "";
		int equalsPos = -1;

		// ToByteArray and ToString are tried first as plain renames. A successful rename skips all
		// assignment handling.
		if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, endPos, "ToByteArray", "toByteArray", 0))
		{
			return;
		}

		if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, endPos, "ToString", "toString", 0))
		{
			return;
		}

		bool foreachYield = isForeachVariable && _g1451.Copyright_LorriVik_g1455(variableName, _g1906._g1964) || variableName.Contains("." + _g1906._g1964);
		if (foreachYield)
		{
			int rightParenPos = line.LastIndexOf(')');
			int leftParenPos = _g122._g128(line, rightParenPos, _g121.Round);
			if (leftParenPos > -1)
			{
				val = _g122._g123(line, leftParenPos, rightParenPos);
				equalsPos = _g1451._g1458(line, val, leftParenPos);
			}
		}
		else
		{
			_g1341.Copyright_LorriVik_g1360(ref line, variableName);
			if (_g1451.Copyright_LorriVik_g1455(line.Substring(endPos), " = "))
			{ // declaration assignment or regular assignment
				int equalsSignPos = line.IndexOf('=', endPos);
				val = _g1341.Copyright_LorriVik_g1380(line, equalsSignPos, OperatorPrecedence.None).Trim();
				equalsPos = _g1451._g1458(line, val, equalsSignPos);
			}
		}

		if (equalsPos > -1)
		{
			// set value
			if (_g1543._g1556(val))
			{
				// In the MainForm_Organize mode, an '@' directly after the value is removed first.
				// This happens before the replacement, whose length is based on the value alone.
				if (App._g36 == CodeSubject.MainForm_Organize && equalsPos + val.Length < line.Length && line[equalsPos + val.Length] == '@')
				{
					line = line.Remove(equalsPos + val.Length, 1);
				}
				Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, equalsPos, val.Length, "new java.math.BigInteger(" + val + ")");
			}
			return;
		}

		if (!foreachYield)
		{
			int startWhere = 0;
			_g797._g814(ref line, variableName, "", _g797._g813, null, ref startWhere, ref startPos, ref endPos);
			if (_g797.Copyright_LorriVik_g870(ref line, variableName, PrimitiveType.None, false, ref startPos, ref endPos))
			{
				return;
			}
			_g797._g871(ref line, variableName, PrimitiveType.None, startPos, endPos);
		}
	}

	internal static void _g548(ref string line, string variableName, ref int startPos, ref int endPos)
	{
		// The method needs a '.' right after the name and at least one more character, so a name
		// at or near the end of the line is left alone.
		if (endPos >= (line.Length - 1))
		{
			return;
		}

		if (line[endPos] != '.')
		{
			return;
		}

		int pos = endPos + 1;
		string functionName = Copyright_LorriVik_g775._g783(line.Substring(pos));
		if (functionName.Length == 0)
		{
			return;
		}

		// Most members are handled and returned inside the switch. And, Or and Xor break out to
		// the shared tail below, and unknown members fall to default and are left untouched.
		switch (functionName)
		{
			case "getItem":
				Copyright_LorriVik_g1030._g1034(ref line, endPos, "getItem", "get");
				return;
			case "setItem":
				Copyright_LorriVik_g1030._g1034(ref line, endPos, "setItem", "set");
				return;
			case "And":
			case "Or":
			case "Xor":
				break;
			case "Get":
				Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, endPos, functionName, "get", 1);
				return;
			case "Not":
				// Not is rewritten only as a whole statement, either "v.Not()" or "v = v.Not()",
				// and becomes v.flip(0, v.size()). startPos is then searched again from the start
				// of the rebuilt line.
				if (_g1451._g1452(line.TrimStart().TrimEnd(';')) == variableName + "." + functionName + "()" || _g1451._g1452(line.TrimStart().TrimEnd(';')) == variableName + "=" + variableName + "." + functionName + "()")
				{
					line = Copyright_LorriVik_g1460._g1467(line) + variableName + ".flip(0, " + variableName + ".size());";
					startPos = Copyright_LorriVik_g1460._g1503(line, variableName, 0, false, true, false);
					endPos = startPos + variableName.Length;
				}
				return;
			case "Set":
				int leftParen = line.IndexOf('(', endPos);
				string paramList = _g122._g123(line, leftParen, _g121.Round).Trim();
				if (paramList.Length > 0)
				{
					string[] parameters = Copyright_LorriVik_g1460._g1498(paramList, ',');
					// Set is renamed only when it has exactly two arguments; other counts leave
					// the line unchanged.
					if (parameters.Length == 2)
					{
						Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, endPos, functionName, "set", 2);
					}
				}
				return;
			case "SetAll":
				int leftParen2 = line.IndexOf('(', endPos);
				string paramList2 = _g122._g123(line, leftParen2, _g121.Round).Trim();
				if (paramList2.Length > 0)
				{
					string[] parameters = Copyright_LorriVik_g1460._g1498(paramList2, ',');
					if (parameters.Length == 1)
					{
						int rightEnd = _g122._g127(line, leftParen2, _g121.Round);
						// SetAll(false) becomes clear(), and any other single argument becomes
						// set(0, v.size(), arg). pos is the index after the dot, so the span
						// covers the member name through its closing parenthesis.
						if (paramList2 == "false")
						{
							// clear() is equivalent of flip of all bits to false
							Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, pos, 1 + rightEnd - pos, "clear()");
						}
						else
						{
							Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, pos, 1 + rightEnd - pos, "set(0, " + variableName + ".size(), " + paramList2 + ")");
						}
					}
				}
				return;
			case "Count":
				Copyright_LorriVik_g1030._g1034(ref line, endPos, functionName, "size()");
				return;
			default:
				return;
		}

		// And, Or and Xor are rewritten only when the normalised line starts with "v.Op(" or
		// "v=v.Op(".
		if (!_g1451.Copyright_LorriVik_g1455(_g1451._g1452(line), variableName + "." + functionName + "(") && !_g1451.Copyright_LorriVik_g1455(_g1451._g1452(line), variableName + "=" + variableName + "." + functionName + "("))
		{
			return;
		}

		int leftParenPos = line.IndexOf('(', endPos);
		string paramList3 = _g122._g123(line, leftParenPos, _g121.Round).Trim();
		if (paramList3.Length > 0)
		{
			string[] params2 = Copyright_LorriVik_g1460._g1498(paramList3, ',');
			if (params2.Length == 1)
			{
				// A single argument rebuilds the line as v.op(arg), lower-cased with any leading
				// '@' stripped. For example, "a = a.Xor(b);" becomes "a.xor(b);", so the
				// assignment form collapses to the bare call.
				line = Copyright_LorriVik_g1460._g1467(line) + variableName + "." + functionName.TrimStart('@').ToLower() + "(" + paramList3 + ");";
				startPos = Copyright_LorriVik_g1460._g1503(line, variableName, 0, false, true, false);
				endPos = startPos + variableName.Length;
			}
		}
	}

	internal static void _g549(ref string line, int position)
	{
		// Only the SetValue call form is renamed, because the pattern includes the opening
		// parenthesis.
		Copyright_LorriVik_g1030._g1034(ref line, position, "SetValue(", "set(");
	}

	internal static void Copyright_LorriVik_g550(ref string line, int position)
	{
		// Only the Invoke call form is renamed, again because the pattern includes the opening
		// parenthesis.
		Copyright_LorriVik_g1030._g1034(ref line, position, "Invoke(", "newInstance(");
	}

	/// <summary>
	/// This runs after a rename, on a single argument made of flags joined by '|'. Each part must
	/// match a distinct recognised flag, bare or namespace-qualified. An unknown part, or a repeat
	/// of a flag already seen, falls through to the return and leaves the call unchanged.
	/// </summary>
	private static void ReplaceWithDeclaredMembers(ref string line, int position, string publicMethod, string declaredMethod, bool checkInstanceAndStatic)
	{
		int leftParen = line.IndexOf('(', position);
		int rightEnd = _g122._g127(line, leftParen, _g121.Round);
		string paramList = _g122._g123(line, leftParen, rightEnd).Trim();
		if (paramList.Length > 0 && paramList.IndexOf('|') > -1 && Copyright_LorriVik_g1460._g1498(paramList, ',').Length == 1)
		{
			string[] parameters = Copyright_LorriVik_g1460._g1498(paramList, '|');

			bool containsDeclaredOnly = false;
			bool containsPublic = false;
			bool containsNonPublic = false;
			bool containsInstance = false;
			bool containsStatic = false;
			for (int i = 0; i < parameters.Length; i++)
			{
				string parameter = parameters[i].Trim();
				if (checkInstanceAndStatic && !containsDeclaredOnly)
				{
					if (_g1451.Copyright_LorriVik_g1455(parameter, "BindingFlags.DeclaredOnly") || _g1451.Copyright_LorriVik_g1455(parameter, "System.Reflection.BindingFlags.DeclaredOnly"))
					{
						containsDeclaredOnly = true;
						continue;
					}
				}
				if (checkInstanceAndStatic && !containsInstance)
				{
					if (_g1451.Copyright_LorriVik_g1455(parameter, "BindingFlags.Instance") || _g1451.Copyright_LorriVik_g1455(parameter, "System.Reflection.BindingFlags.Instance"))
					{
						containsInstance = true;
						continue;
					}
				}
				if (checkInstanceAndStatic && !containsStatic)
				{
					if (_g1451.Copyright_LorriVik_g1455(parameter, "BindingFlags.Static") || _g1451.Copyright_LorriVik_g1455(parameter, "System.Reflection.BindingFlags.Static"))
					{
						containsStatic = true;
						continue;
					}
				}
				if (!containsPublic)
				{
					if (_g1451.Copyright_LorriVik_g1455(parameter, "BindingFlags.Public") || _g1451.Copyright_LorriVik_g1455(parameter, "System.Reflection.BindingFlags.Public"))
					{
						containsPublic = true;
						continue;
					}
				}
				if (!containsNonPublic)
				{
					if (_g1451.Copyright_LorriVik_g1455(parameter, "BindingFlags.NonPublic") || _g1451.Copyright_LorriVik_g1455(parameter, "System.Reflection.BindingFlags.NonPublic"))
					{
						containsNonPublic = true;
						continue;
					}
				}

				return;
			}
			// With the instance and static check on, all five flags are required; otherwise Public
			// plus NonPublic suffices. The replacement runs from position + 1 through the closing
			// parenthesis, so position must be the index just before the member name.
			if (checkInstanceAndStatic)
			{
				if (containsDeclaredOnly && containsPublic && containsNonPublic && containsInstance && containsStatic)
				{
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, position + 1, rightEnd - position, declaredMethod + "()");
				}
			}
			else
			{
				if (containsPublic && containsNonPublic)
				{
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, position + 1, rightEnd - position, declaredMethod + "()");
				}
			}
		}
	}

	internal static void _g551(ref string line, int position)
	{
		// Each rename is tried in turn, and the first success ends the method. The trailing "(" in
		// "GetField(" keeps it from matching GetFields, so the singular and plural forms never
		// overlap.
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetField(", "getField("))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetFields(", "getFields("))
		{
			// After the plural rename, a full binding-flag argument turns the call into
			// getDeclaredFields(). The methods and constructors cases below work the same way.
			ReplaceWithDeclaredMembers(ref line, position, "getFields", "getDeclaredFields", true);
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetMethod(", "getMethod("))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetMethods(", "getMethods("))
		{
			ReplaceWithDeclaredMembers(ref line, position, "getMethods", "getDeclaredMethods", true);
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetConstructor(", "getConstructor("))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetConstructors(", "getConstructors("))
		{
			ReplaceWithDeclaredMembers(ref line, position, "getConstructors", "getDeclaredConstructors", true);
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Name", "getSimpleName()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "BaseType", "getSuperclass()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "DeclaringType", "getDeclaringClass()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetElementType()", "getComponentType()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetNestedTypes(", "getClasses("))
		{
			// Nested types use the Public-plus-NonPublic rule alone, without the instance, static
			// and declared-only flags.
			ReplaceWithDeclaredMembers(ref line, position, "getClasses", "getDeclaredClasses", false);
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "GetInterfaces()", "getInterfaces()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "IsArray", "isArray()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "IsAssignableFrom(", "isAssignableFrom("))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "IsEnum", "isEnum()"))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "IsInstanceOfType(", "isInstance("))
		{
			return;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "IsInterface", "isInterface()"))
		{
			return;
		}
		// IsPrimitive is the last candidate, and its result is not checked because no steps follow
		// it.
		Copyright_LorriVik_g1030._g1034(ref line, position, "IsPrimitive", "isPrimitive()");
	}
}
