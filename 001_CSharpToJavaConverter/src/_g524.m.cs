internal static partial class _g524
{
	/// <summary>
	/// Rewrites one C# array member access that begins at index (the character after the array
	/// name) into its Java form. tokenStart is where the array name starts, and rank is the array's
	/// rank. Only the first branch whose suffix matches runs, and most branches return even when
	/// they leave the line unchanged. Because line, tokenStart and index are passed by ref, the
	/// caller sees the edited text and the positions to resume from.
	/// </summary>
	internal static void _g558(ref string line, string arrayName, int rank, ref int tokenStart, ref int index)
	{
		if (index < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(index), ".SequenceEqual("))
		{
			// This notice is raised as soon as the suffix matches, even if the argument checks
			// below then skip the rewrite.
			_g996._g1012(_g994.ArrayEqualsNotIdenticalToSequenceEqual);
			int openParen = line.IndexOf('(', index);
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1)
			{
				string otherArray = _g122._g123(line, openParen, closeParen).Trim();
				if (otherArray.Length > 0 && Copyright_LorriVik_g1460._g1498(otherArray, ',').Length == 1)
				{
					// The span from the array name through closeParen becomes one call. For
					// "a.SequenceEqual(b)" with tokenStart 0 and closeParen 17, all 18 characters
					// become "Arrays.equals(a, b)". The rewrite is done only when there is exactly
					// one argument.
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, tokenStart, (1 + closeParen) - tokenStart, "Arrays.equals(" + arrayName + ", " + otherArray + ")");
					// The old positions are stale after the rewrite. tokenStart becomes the
					// position _g1503 gives for arrayName at or after the old start, which now
					// falls inside the replacement, and index is set just past that name.
					tokenStart = Copyright_LorriVik_g1460._g1503(line, arrayName, tokenStart, false, true, false);
					index = tokenStart + arrayName.Length;
				}
			}
			return;
		}
		else if (index < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(index), ".CopyTo("))
		{
			int openParen = line.IndexOf('(', index);
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			var arguments = _g122._g123(line, openParen, closeParen).Trim();
			var argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
			if (argumentList.Length == 2)
			{
				// C# CopyTo(destination, destinationIndex) copies the whole source array, so the
				// source offset is 0 and the count is the source length. "a.CopyTo(b, 2)" becomes
				// "System.arraycopy(a, 0, b, 2, a.length)".
				var replacement = "System.arraycopy(" + arrayName + ", 0, " + argumentList[0].Trim() + ", " + argumentList[1].Trim() + ", " + arrayName + ".length)";
				Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, tokenStart, (1 + closeParen) - tokenStart, replacement);
				tokenStart = Copyright_LorriVik_g1460._g1503(line, arrayName, tokenStart, false, true, false);
				index = tokenStart + arrayName.Length;
			}
			return;
		}

		// A true result means Length was handled here, and nothing else is tried for this access.
		if (Copyright_LorriVik_g1030._g1034(ref line, index, "Length", "length"))
		{
			return;
		}

		if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, index, "Clone", Copyright_LorriVik_g525, 0))
		{
			return;
		}
		string[] boundMethods = { "GetUpperBound", "GetLength" };
		foreach (string boundMethod in boundMethods)
		{
			if (index < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(index), "." + boundMethod))
			{
				// The method name must be followed by '(', so a longer member name that merely
				// starts with the same text is not treated as a call.
				if (Copyright_LorriVik_g1460._g1516(line, index + ".".Length + boundMethod.Length) == '(')
				{
					int openParen = line.IndexOf('(', index);
					int closeParen = _g122._g127(line, openParen, _g121.Round);
					if (closeParen > -1)
					{
						var dimensionArgument = _g122._g123(line, openParen, closeParen).Trim();
						if (dimensionArgument.Length > 0)
						{
							string[] dimensionArguments = Copyright_LorriVik_g1460._g1498(dimensionArgument, ',');
							if (dimensionArguments.Length == 1)
							{
								string replacement = "";
								// Dimension "0" is checked as text before the general numeric test
								// because it needs no element prefix, only ".length" or ".length -
								// 1".
								if (dimensionArgument == "0")
								{
									if (boundMethod == "GetUpperBound")
									{
										replacement = ".length - 1";
									}
									else
									{
										replacement = ".length";
									}
								}
								else if (Copyright_LorriVik_g1080._g1082(dimensionArgument))
								{
									var dimension = Copyright_LorriVik_g1080._g1089(dimensionArgument);
									// For a positive dimension, the prefix comes from _g1524 given
									// the dimension and "[0]". A zero or negative result leaves
									// replacement empty, and that falls through to the notice
									// below.
									if (dimension > 0)
									{
										if (boundMethod == "GetUpperBound")
										{
											replacement = Copyright_LorriVik_g1460._g1524(dimension, "[0]") + ".length - 1";
										}
										else
										{
											replacement = Copyright_LorriVik_g1460._g1524(dimension, "[0]") + ".length";
										}
									}
								}

								if (replacement.Length > 0)
								{
									// The replacement starts at index, so the array name stays in
									// place. For "a.GetLength(0)" with index 1 and closeParen 13,
									// the 13 characters ".GetLength(0)" become ".length".
									Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, index, (1 + closeParen) - index, replacement);
								}
								else
								{
									// Reached when the argument is neither "0" nor a positive
									// integer accepted above. The call is left unchanged and the
									// method name is reported.
									_g996._g1012(_g994.UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral, boundMethod);
								}
							}
						}
					}
				}
				// The return sits outside the inner checks, so a matched bound method ends
				// processing even when no rewrite happened.
				return;
			}
		}

		if (index < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(index), ".GetLowerBound"))
		{
			// No rewrite is attempted here. Only the notice is raised, and the text stays as
			// written.
			_g996._g1012(_g994.NoEquivalentToGetLowerBound);
			return;
		}

		// Handles an indexed element of a multi-rank array whose Length is read, such as
		// "a[i].Length".
		if (rank > 1 && line.Contains(".Length"))
		{
			char openBracket = '[';
			char closeBracket = ']';
			_g121 bracketType = _g121.Square;
			if (line.Contains(closeBracket + ".Length") && Copyright_LorriVik_g1460._g1516(line, index) == openBracket)
			{
				int openPos = line.IndexOf(openBracket, index);
				int closePos = _g122._g138(line, openPos, bracketType);
				// The text just after the closing ']' must begin with ".Length". Otherwise this
				// access is left alone.
				if (closePos > -1 && closePos + 1 < line.Length && Copyright_LorriVik_g1460._g1472(line.Substring(closePos + 1), ".Length", false, true))
				{
					string indexer = line.Substring(openPos, 1 + (closePos - openPos));
					// Only when the value _g131 gives for the indexer is below rank are the seven
					// characters of ".Length" replaced. For rank 2, "a[i].Length" becomes
					// "a[i].length".
					if (_g122._g131(indexer, bracketType) < rank)
					{
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, closePos + 1, ".Length".Length, ".length");
					}
				}
			}
		}
	}
	/// <summary>
	/// Converts Enum.GetValues, Enum.GetName and Enum.Parse calls on the line, in that order. Each
	/// family is first shortened from its System-qualified form so that a single search pattern
	/// finds every call.
	/// </summary>
	private static void Copyright_LorriVik_m15(ref string line)
	{
		//Enum:
		Copyright_LorriVik_g1460._g1494(ref line, "System.Enum.GetValues", "Enum.GetValues", true, false, true);
		int getValuesPos = -1;
		// Each search starts one past the previous hit. A rewritten call no longer contains the
		// pattern, so the loop moves forward until no match is left.
		while ((getValuesPos = Copyright_LorriVik_g1460._g1503(line, "Enum.GetValues(", getValuesPos + 1, false, true, false)) > -1)
		{
			int openParen = line.IndexOf('(', getValuesPos);
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1)
			{
				string argument = _g122._g123(line, openParen, closeParen).Trim();
				if (argument.Length > 0 && Copyright_LorriVik_g1460._g1498(argument, ',').Length == 1)
				{
					// Only an argument ending in ".class" is rewritten. The type name is the text
					// before it, and "Enum.GetValues(Color.class)" becomes "Color.values()".
					if (_g1451._g1456(argument, ".class"))
					{
						int classPos = _g1451._g1459(argument, ".class");
						string enumType = argument.Substring(0, classPos).TrimStart();
						if (Copyright_LorriVik_g775._g779(enumType))
						{
							Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, getValuesPos, (1 + closeParen) - getValuesPos, enumType + ".values()");
						}
					}
				}
			}
		}
		Copyright_LorriVik_g1460._g1494(ref line, "System.Enum.GetName", "Enum.GetName", true, false, true);
		int getNamePos = -1;
		while ((getNamePos = Copyright_LorriVik_g1460._g1503(line, "Enum.GetName(", getNamePos + 1, false, true, false)) > -1)
		{
			int openParen = line.IndexOf('(', getNamePos);
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					if (argumentList.Length == 2 && _g1451._g1456(argumentList[0].TrimEnd(), ".class"))
					{
						int classPos = _g1451._g1459(argumentList[0], ".class");
						string enumType = argumentList[0].Substring(0, classPos).TrimStart();
						if (Copyright_LorriVik_g775._g779(enumType))
						{
							// The type worked out for the second argument decides the form. A
							// value already of the enum type becomes "c.name()", while any other
							// value goes through forValue, as in "Color.forValue(2).name()".
							string valueType = _g1543.Copyright_LorriVik_g1285(argumentList[1].Trim(), true);
							if (valueType == enumType || valueType == _g1126._g1174 + "." + enumType)
							{
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, getNamePos, (1 + closeParen) - getNamePos, argumentList[1].Trim() + ".name()");
							}
							else
							{
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, getNamePos, (1 + closeParen) - getNamePos, enumType + ".forValue(" + argumentList[1].Trim() + ").name()");
							}
						}
					}
				}
			}
		}

		Copyright_LorriVik_g1460._g1494(ref line, "System.Enum.Parse", "Enum.Parse", true, false, true);
		int parsePos = -1;
		while ((parsePos = Copyright_LorriVik_g1460._g1503(line, "Enum.Parse(", parsePos + 1, false, true, false)) > -1)
		{
			int openParen = line.IndexOf('(', parsePos);
			// No closing position is taken before the arguments are read here. closeParen is found
			// later, once the enum type is known.
			string arguments = _g122._g123(line, openParen, _g121.Round).Trim();
			if (arguments.Length > 0) {
				string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
				if (argumentList.Length == 2 || argumentList.Length == 3)
				{
					var typeArgument = argumentList[0].Trim();
					string enumType;
					if (_g1451._g1456(typeArgument, ".class"))
					{
						// With a "Color.class" first argument, the type is that text with the 6
						// characters of ".class" dropped.
						enumType = typeArgument.Substring(0, (typeArgument.Length - ".class".Length));
					}
					else
					{
						// Otherwise the type must come from a cast just before the call, as in
						// "(Color)Enum.Parse(...)". If no ')' sits right before the call, this
						// match is skipped and left as it is.
						if (Copyright_LorriVik_g1460._g1518(line, parsePos - 1) != ')')
                        {
							continue;
						}
						int castClose = line.LastIndexOf(')', parsePos);
						int castOpen = _g122._g128(line, castClose, _g121.Round);
						if (castOpen > -1)
						{
							string castType = _g122._g123(line, castOpen, castClose).Trim();
							// A cast to Enum itself names no concrete type, so it is skipped.
							// Other cast types must be accepted by _g1803._g64.
							if (castType != "Enum" && castType != "System.Enum" && _g1803._g64(castType))
							{
								enumType = castType;
							}
							else
							{
								continue;
							}
						}
						else
						{
							continue;
						}
                    }
					string value = argumentList[1].Trim();
					int closeParen = _g122._g127(line, openParen, _g121.Round);
					// When _g1477 accepts the value and _g1084 accepts it without its first and
					// last characters, that inner text goes to forValue. Any other value is passed
					// whole to valueOf.
					if (Copyright_LorriVik_g1460._g1477(value) && Copyright_LorriVik_g1080._g1084(value.Substring(1, value.Length - 2)))
					{
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, parsePos, (1 + closeParen) - parsePos, enumType + ".forValue(" + value.Substring(1, value.Length - 2) + ")");
					}
					else
					{
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, parsePos, (1 + closeParen) - parsePos, enumType + ".valueOf(" + value + ")");
					}
					// The new call already yields the enum type, so a preceding "(Color)" or
					// "(Color)(" cast is removed. Searching back from parsePos - 1 finds the
					// cast's ')' in both shapes.
					if (_g1451._g1456(_g1451._g1452(line.Substring(0, parsePos)), "(" + enumType + ")") || _g1451._g1456(_g1451._g1452(line.Substring(0, parsePos)), "(" + enumType + ")("))
					{
						int castEnd = line.LastIndexOf(')', parsePos - 1);
						int castStart = _g122._g128(line, castEnd, _g121.Round);
						if (castStart > -1)
						{
							line = line.Remove(castStart,  (1 + castEnd) - castStart);
						}
					}

					if (argumentList.Length == 3)//a 3rd parameter indicates Ignore Case
                    {
						_g996._g1012(_g994.NoIgnoreCaseParameterForEnumValueOf);
					}
				}
			}
		}
	}
	internal static void _g559(ref string line)
	{
		bool convertTypeMembers = !Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 || Copyright_LorriVik_g1790._g1796;

		if (convertTypeMembers)
		{
			//Reflection:
			Copyright_LorriVik_g1460._g1494(ref line, "Activator.CreateInstance", "System.Activator.CreateInstance", true, false, true);
			int createPos = -1;
			while ((createPos = Copyright_LorriVik_g1460._g1503(line, "System.Activator.CreateInstance(", createPos + 1, false, true, false)) > -1)
			{
				int openParen = line.IndexOf('(', createPos);
				int closeParen = _g122._g127(line, openParen, _g121.Round);
				if (closeParen > -1)
				{
					string typeArgument = _g122._g123(line, openParen, closeParen).Trim();
					if (typeArgument.Length > 0)
					{
						string[] argumentList = Copyright_LorriVik_g1460._g1498(typeArgument, ',');
						if (argumentList.Length == 1)
						{
							// A single type argument becomes "t.newInstance()". Calls with
							// constructor arguments are left unchanged.
							Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, createPos, (1 + closeParen) - createPos, typeArgument + ".newInstance()");
						}
					}
				}
			}

			Copyright_LorriVik_g1460._g1494(ref line, "GetType()", "this.getClass()", true,false,true);
			Copyright_LorriVik_g1460._g1491(ref line, ".GetType()", ".getClass()", true, false, true);
			// This relies on the line above having already produced ".getClass()".
			// ".getClass().FullName" becomes ".getClass().getName()".
			Copyright_LorriVik_g1460._g1491(ref line, ".getClass().FullName", ".getClass().getName()", true, false, true);

			int getClassPos = -1;
			while ((getClassPos = Copyright_LorriVik_g1460._g1502(line, ".getClass()", getClassPos + 1, false, true, false)) > -1)
            {
				int openParen = line.IndexOf('(', getClassPos);
				int closeParen = _g122._g127(line, openParen, _g121.Round);
				if (closeParen > -1)
                {
					// A "System.Type" type description is built so that _g2047 can go on
					// converting the text that follows the call, from closeParen + 1, with the
					// qualifier start passed by ref.
					_g1983 typeInfo = new _g1983("System.Type", "", "", false, new GenericTypeIndexes(), false, Copyright_LorriVik_g610.None);
					var qualifier = _g1341._g1379(line, getClassPos, OperatorPrecedence.None);
					// With no qualifier found, this call is skipped.
					if (qualifier.Length > 0)
					{
						int startPosOfToken = _g1451._g1459(line, qualifier, getClassPos);
						int startIndex = closeParen + 1;
						int argsToRemove = 0;
						bool handled;
						typeInfo._g2047(ref line, "", true, ref startPosOfToken, ref startIndex, "", false, null, ref argsToRemove, null, out handled);
					}
				}
			}
		}

		if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795) { return; }
        //~~~~~~~~~~~~~~~~~~~~~~
        //Java reflection only.
        //~~~~~~~~~~~~~~~~~~~~~~

        Copyright_LorriVik_g1460._g1491(ref line, ".class.Assembly", ".class.getPackage()", true, false, true);
        // This runs after the ".class.Assembly" rewrite, so "Foo.class.Assembly.GetName().Name"
        // ends as "Foo.class.getPackage().getName()".
        Copyright_LorriVik_g1460._g1491(ref line,  ".class.getPackage().GetName().Name", ".class.getPackage().getName()", true, false, true);

        Copyright_LorriVik_g1030._g1038(ref line, "<any>", "BaseType", "", "getSuperclass", true);

        Copyright_LorriVik_g1460._g1494(ref line, "java.lang.Class.GetType(", "java.lang.Class.forName(", true, false, true);

        int assignablePos = -1;
        while ((assignablePos = Copyright_LorriVik_g1460._g1502(line, ".IsAssignableFrom(", assignablePos + 1, false, true, false)) > -1)
        {
            int openParen = line.IndexOf('(', assignablePos);
            int closeParen = _g122._g127(line, openParen, _g121.Round);
            if (closeParen > -1)
            {
                string argument = _g122._g123(line, openParen, closeParen).Trim();
                string qualifier = _g1341._g1379(line, assignablePos, OperatorPrecedence.None).Trim();
				int qualifierPos = _g1451._g1459(line, qualifier, assignablePos);
                // The whole span from the qualifier through closeParen is rebuilt, so the
                // qualifier is written back trimmed before the lower-cased call.
                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, qualifierPos, (1 + closeParen) - qualifierPos, qualifier + ".isAssignableFrom(" + argument + ")");
            }
        }

        int attributesPos = -1;
        while ((attributesPos = Copyright_LorriVik_g1460._g1502(line, ".GetCustomAttributes(", attributesPos + 1, false, true, false)) > -1)
        {
            int openParen = line.IndexOf('(', attributesPos);
            int closeParen = _g122._g127(line, openParen, _g121.Round);
            if (closeParen > -1)
            {
                string inherit = _g122._g123(line, openParen, closeParen).Trim();
                if (inherit.Length > 0 && Copyright_LorriVik_g1460._g1498(inherit, ',').Length == 1)
                {
                    // A literal flag maps straight to one Java call. Only the member name is
                    // replaced, from attributesPos, so the qualifier stays in place.
                    if (inherit == "true")
					{
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, attributesPos, (1 + closeParen) - attributesPos, ".getAnnotations()");
                    }
                    else if (inherit == "false")
					{
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, attributesPos, (1 + closeParen) - attributesPos, ".getDeclaredAnnotations()");
                    }
                    else
                    {
                        var qualifier = _g1341._g1379(line, attributesPos, OperatorPrecedence.None).Trim();
						if (qualifier.Length > 0)
						{
							int startPosOfToken = _g1451._g1459(line, qualifier, attributesPos);
							// For a non-literal flag, both calls are needed.
							// "t.GetCustomAttributes(flag)" becomes "(flag ? t.getAnnotations() :
							// t.getDeclaredAnnotations())", replaced from the qualifier's start.
							string replacement = "(" + inherit + " ? " + qualifier + ".getAnnotations()" + " : " + qualifier + ".getDeclaredAnnotations()" + ")";
							Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, startPosOfToken, (1 + closeParen) - startPosOfToken, replacement);
						}
                    }
                }
            }
        }
    }
	/// <summary>
	/// Converts a statement that is only a Debug.Assert call. System-qualified calls are shortened
	/// first so that they match too.
	/// </summary>
	private static void _m16(ref string line)
	{
		Copyright_LorriVik_g1460._g1494(ref line, "System.Diagnostics.Debug.Assert", "Debug.Assert", false, false, true);

		//Debug.Assert is replaced with an assert statement.
		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Debug.Assert("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			// The closing parenthesis must be second to last, leaving room only for the ';'. In
			// "Debug.Assert(x > 0);" of length 20, ')' is at 18.
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string condition = _g122._g123(line, openParen, closeParen).Trim();
				// Only the one-argument form is converted. A message argument leaves the line
				// unchanged.
				if (condition.Length > 0 && Copyright_LorriVik_g1460._g1498(condition, ',').Length == 1)
				{
					// The statement is rebuilt from what _g1467 returns for the original line,
					// followed by the Java assert.
					line = Copyright_LorriVik_g1460._g1467(line) + "assert " + condition + ";";
				}
			}
		}
	}
	/// <summary>
	/// Turns whole-statement unit-test assertions into Java assert statements, using the same
	/// end-of-line parenthesis check as Debug.Assert. Once one check rewrites the line, it starts
	/// with "assert", so the later prefix checks no longer match.
	/// </summary>
	private static void _m17(ref string line)
	{
		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Assert.AreEqual("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					// Only the two-argument form is converted, comparing with ==. A third message
					// argument leaves the line as it is.
					if (argumentList.Length == 2)
					{
						line = Copyright_LorriVik_g1460._g1467(line) + "assert " + argumentList[0].Trim() + " == " + argumentList[1].Trim() + ";";
					}
				}
			}
		}

		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Assert.AreNotEqual("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					if (argumentList.Length == 2)
					{
						line = Copyright_LorriVik_g1460._g1467(line) + "assert " + argumentList[0].Trim() + " != " + argumentList[1].Trim() + ";";
					}
				}
			}
		}

		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Assert.IsTrue("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					if (argumentList.Length == 1)
					{
						line = Copyright_LorriVik_g1460._g1467(line) + "assert " + argumentList[0].Trim() + ";";
					}
				}
			}
		}

		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Assert.IsFalse("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if(arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					if (argumentList.Length == 1)
					{
						// The condition is wrapped in parentheses so the negation covers all of
						// it. "a || b" becomes "assert !(a || b);" rather than "!a || b".
						line = Copyright_LorriVik_g1460._g1467(line) + "assert !(" + argumentList[0].Trim() + ");";
					}
				}
			}
		}

		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Assert.IsNull("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					if(argumentList.Length == 1)
					{
						// "Assert.IsNull(x);" becomes "assert x == null;", keeping the prefix that
						// _g1467 takes from the line.
						line = Copyright_LorriVik_g1460._g1467(line) + "assert " + argumentList[0].Trim() + " == null;";
					}
				}
			}
		}

		if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "Assert.IsNotNull("))
		{
			int openParen = line.IndexOf('(');
			int closeParen = _g122._g127(line, openParen, _g121.Round);
			if (closeParen > -1 && closeParen == line.Length - 2)
			{
				string arguments = _g122._g123(line, openParen, closeParen).Trim();
				if (arguments.Length > 0)
				{
					string[] argumentList = Copyright_LorriVik_g1460._g1498(arguments, ',');
					if (argumentList.Length == 1)
					{
						line = Copyright_LorriVik_g1460._g1467(line) + "assert " + argumentList[0].Trim() + " != null;";
					}
				}
			}
		}
	}
}
