using System;

internal static partial class _g462
{
	private static void _m26(ref string source)
	{
		if (_g1353._g1361(source, '.') == -1)
		{
			return;
		}
		{
			// Each block pairs one C# spelling (keyword, short type name or System-qualified name)
			// with its Java form, and every call passes the same true, false, true flags to
			// _g1363._g1393.
			String oldName = "bool.Parse";
			String newName = "Boolean.parseBoolean";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "boolean.Parse";
			String newName = "Boolean.parseBoolean";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Boolean.Parse";
			String newName = "Boolean.parseBoolean";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Boolean.Parse";
			String newName = "Boolean.parseBoolean";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}

		{
			String oldName = "byte.Parse";
			String newName = "Byte.parseByte";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Byte.Parse";
			String newName = "Byte.parseByte";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Byte.Parse";
			String newName = "Byte.parseByte";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}

		{
			String oldName = "sbyte.Parse";
			String newName = "SByte.parseSByte";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "SByte.Parse";
			String newName = "SByte.parseSByte";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.SByte.Parse";
			String newName = "SByte.parseSByte";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}

		{
			String oldName = "double.Parse";
			String newName = "Double.parseDouble";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Double.Parse";
			String newName = "Double.parseDouble";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Double.Parse";
			String newName = "Double.parseDouble";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}

		{
			String oldName = "int.Parse";
			String newName = "Integer.parseInt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Int32.Parse";
			String newName = "Integer.parseInt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Int32.Parse";
			String newName = "Integer.parseInt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		// The spellings such as Integer.Parse are mapped only when _g1698._g1704 equals
		// _g1628._g1629; otherwise they are left as written.
		if (_g1698._g1704 == _g1628._g1629)
		{
			{
				String oldName = "Integer.Parse";
				String newName = "Integer.parseInt";
				_g1363._g1393(ref source, oldName, newName, true, false, true);
			}
		}

		{
			String oldName = "uint.Parse";
			String newName = "UInteger.parseUInt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "UInt32.Parse";
			String newName = "UInteger.parseUInt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.UInt32.Parse";
			String newName = "UInteger.parseUInt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		if (_g1698._g1704 == _g1628._g1629)
		{
			{
				String oldName = "UInteger.Parse";
				String newName = "UInteger.parseUInt";
				_g1363._g1393(ref source, oldName, newName, true, false, true);
			}
		}

		{
			String oldName = "long.Parse";
			String newName = "Long.parseLong";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Int64.Parse";
			String newName = "Long.parseLong";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Int64.Parse";
			String newName = "Long.parseLong";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		if (_g1698._g1704 == _g1628._g1629)
		{
			{
				String oldName = "Long.Parse";
				String newName = "Long.parseLong";
				_g1363._g1393(ref source, oldName, newName, true, false, true);
			}
		}

		{
			String oldName = "ulong.Parse";
			String newName = "ULong.parseULong";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "UInt64.Parse";
			String newName = "ULong.parseULong";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.UInt64.Parse";
			String newName = "ULong.parseULong";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		if (_g1698._g1704 == _g1628._g1629)
		{
			{
				String oldName = "ULong.Parse";
				String newName = "ULong.parseULong";
				_g1363._g1393(ref source, oldName, newName, true, false, true);
			}
		}

		{
			String oldName = "short.Parse";
			String newName = "Short.parseShort";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Int16.Parse";
			String newName = "Short.parseShort";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Int16.Parse";
			String newName = "Short.parseShort";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		if (_g1698._g1704 == _g1628._g1629)
		{
			{
				String oldName = "Short.Parse";
				String newName = "Short.parseShort";
				_g1363._g1393(ref source, oldName, newName, true, false, true);
			}
		}

		{
			String oldName = "ushort.Parse";
			String newName = "UShort.parseUShort";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "UInt16.Parse";
			String newName = "UShort.parseUShort";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.UInt16.Parse";
			String newName = "UShort.parseUShort";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		if (_g1698._g1704 == _g1628._g1629)
		{
			{
				String oldName = "UShort.Parse";
				String newName = "UShort.parseUShort";
				_g1363._g1393(ref source, oldName, newName, true, false, true);
			}
		}

		{
			String oldName = "float.Parse";
			String newName = "Float.parseFloat";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Single.Parse";
			String newName = "Float.parseFloat";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "System.Single.Parse";
			String newName = "Float.parseFloat";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}

		foreach (string parseCall in Copyright_LorriVik_m25)
		{
			int position = -1;
			while ((position = _g1363.Copyright_LorriVik_g1400(source, parseCall + "(", position + 1, false, true)) > -1)
			{
				int openParen = _g1353._g1361(source, '(', position);
				// _g102._g107 gives the matching ')' for the '(' at openParen, or -1 when there is
				// none; in that case the call is left untouched and the scan moves on.
				int closeParen = _g102._g107(source, openParen, BracketType.Round);
				if (closeParen > -1)
				{
					string arguments = _g102._g103(source, openParen, closeParen).Trim();
					if (arguments.Length > 0)
					{
						// _g1363._g1397 splits the argument text at commas. Only calls with
						// exactly two arguments are changed.
						string[] argumentParts = _g1363._g1397(arguments, ',');
						if (argumentParts.Length == 2)
						{
							if (argumentParts[1].Contains("NumberStyles"))
							{
								string styleArgument = argumentParts[1].Trim();
								// Only the hexadecimal style is mapped: the style argument becomes
								// a radix of 16, so (s, NumberStyles.HexNumber) becomes (s, 16).
								// Any other NumberStyles value leaves the call as written.
								if (styleArgument == "System.Globalization.NumberStyles.HexNumber" || styleArgument == "NumberStyles.HexNumber")
								{
									arguments = argumentParts[0].Trim() + ", 16";
									_g1363._g1391(ref source, openParen + 1, closeParen - openParen - 1, arguments);
								}
							}
							else if (!arguments.Contains("DateTimeStyles"))
							{
								// When the second argument is neither a NumberStyles nor a
								// DateTimeStyles value, both arguments are folded into one
								// String.Format call with their order swapped, so (text, culture)
								// becomes (String.Format(culture, text)).
								_g1363._g1391(ref source, openParen + 1, closeParen - openParen - 1, "String.Format(" + argumentParts[1].Trim() + ", " + argumentParts[0].Trim() + ")");
							}
						}
					}
				}
			}
		}

		if (!_g1686.Copyright_LorriVik_g1690)
		{
			if (_g544._g548)
			{
				_g1363._g1393(ref source, "java.time.LocalDateTime.Parse", "DateTime.Parse", true, false, true);
			}
			else
			{
				_g1363._g1393(ref source, "java.util.Date.Parse", "DateTime.Parse", true, false, true);
			}
		}
		if (!_g1686.Copyright_LorriVik_g1690)
		{
			int position = -1;
			while ((position = _g1363.Copyright_LorriVik_g1400(source, "DateTime.Parse(", position + 1, false, true)) > -1)
			{
				int openParen = _g1353._g1361(source, '(', position);
				int closeParen = _g102._g107(source, openParen, BracketType.Round);
				if (closeParen > -1)
				{
					string arguments = _g102._g103(source, openParen, closeParen).Trim();
					if (arguments.Length > 0)
					{
						string[] argumentParts = _g1363._g1397(arguments, ',');
						// Only one-argument calls are expanded. The span from the start of the
						// name to the closing parenthesis is replaced, so DateTime.Parse(s)
						// becomes java.time.LocalDateTime.parse(s) when _g544._g548 is set, and
						// new java.util.Date(java.util.Date.parse(s)) otherwise.
						if (argumentParts.Length == 1)
						{
							if (_g544._g548)
							{
								_g1363._g1391(ref source, position, 1 + closeParen - position, "java.time.LocalDateTime.parse(" + arguments + ")");
							}
							else
							{
								_g1363._g1391(ref source, position, 1 + closeParen - position, "new java.util.Date(java.util.Date.parse(" + arguments + "))");
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Exits early when no '.' occurs, then passes the Math name pairs to _g1363._g1393 and finally
	/// rewrites Math.Round calls according to their argument count.
	/// </summary>
	private static void _m27(ref string source)
	{
		if (_g1353._g1361(source, '.') == -1)
		{
			return;
		}
		{
			// The System. prefix is handled first, before the pairs below that all start with
			// Math.
			String oldName = "System.Math.";
			String newName = "Math.";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Abs";
			String newName = "Math.abs";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Acos";
			String newName = "Math.acos";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Asin";
			String newName = "Math.asin";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Atan";
			String newName = "Math.atan";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Atan2";
			String newName = "Math.atan2";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Ceiling";
			String newName = "Math.ceil";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Cos";
			String newName = "Math.cos";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Cosh";
			String newName = "Math.cosh";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Exp";
			String newName = "Math.exp";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Floor";
			String newName = "Math.floor";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.IEEERemainder";
			String newName = "Math.IEEEremainder";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Log";
			String newName = "Math.log";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Log10";
			String newName = "Math.log10";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Max";
			String newName = "Math.max";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Min";
			String newName = "Math.min";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Pow";
			String newName = "Math.pow";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			// C# Math.Sign returns an int while Java's Math.signum returns a floating value, so
			// the Java name carries an (int) cast.
			String oldName = "Math.Sign";
			String newName = "(int)Math.signum";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Sin";
			String newName = "Math.sin";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Sinh";
			String newName = "Math.sinh";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Sqrt";
			String newName = "Math.sqrt";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Tan";
			String newName = "Math.tan";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			String oldName = "Math.Tanh";
			String newName = "Math.tanh";
			_g1363._g1393(ref source, oldName, newName, true, false, true);
		}
		{
			// Math.Round is handled one call at a time because its Java form depends on the
			// arguments. One argument gives Math.round, a MidpointRounding argument is reported
			// and left alone, and two arguments give a scaled round.
			int position = -1;
			while ((position = _g1363.Copyright_LorriVik_g1400(source, "Math.Round", position + 1, false, true)) > -1)
			{
				// Acts only when the character _g1363._g1413 reports after the name is '(', so
				// uses of Math.Round that are not calls are skipped.
				if (_g1363._g1413(source, position + "Math.Round".Length) == '(')
				{
					int openParen = _g1353._g1361(source, '(', position);
					string arguments = _g102._g103(source, openParen, BracketType.Round).Trim();
					if (arguments.Length > 0)
					{
						string[] argumentParts = _g1363._g1397(arguments, ',');
						if (argumentParts.Length == 1)
						{
							_g1363._g1391(ref source, position, "Math.Round".Length, "Math.round");
						}
						else if (arguments.Contains("MidpointRounding"))
						{
							// Records ConversionIssue.NoEquivalentToMidpointRounding through
							// _g921._g942; the call text itself is not changed.
							_g921._g942(ConversionIssue.NoEquivalentToMidpointRounding);
						}
						else if (argumentParts.Length == 2)
						{
							int closeParen = _g102._g107(source, openParen, BracketType.Round);
							// The digits argument becomes a power of ten, used both to scale the
							// value up before rounding and to scale it back down afterwards.
							string factor = "Math.pow(10, " + argumentParts[1].Trim() + ")";
							bool needsParentheses = false;
							// The value gets its own parentheses unless it is a single operand. A
							// value starting with '(' needs them only when that bracket closes
							// before the end, as in (a) + b. Any other value containing '(' or an
							// operator also gets them.
							if (_g1353.Copyright_LorriVik_g1355(argumentParts[0].TrimStart(new char[] { }), '('))
							{
								int innerClose = _g102._g107(argumentParts[0].Trim(), 0, BracketType.Round);
								if (innerClose != argumentParts[0].Trim().Length - 1)
								{
									needsParentheses = true;
								}
							}
							else if (argumentParts[0].IndexOfAny(new char[] { '(', '-', '+', '*', '/', '^', '%', '&', '|' }) > -1)
							{
								needsParentheses = true;
							}
							string value;
							if (needsParentheses)
							{
								value = "(" + argumentParts[0].Trim() + ")";
							}
							else
							{
								value = argumentParts[0].Trim();
							}
							// Example: Math.Round(a + b, 2) becomes Math.round((a + b) *
							// Math.pow(10, 2)) / Math.pow(10, 2).
							_g1363._g1391(ref source, position, 1 + closeParen - position, "Math.round(" + value + " * " + factor + ") / " + factor);
						}
					}
				}
			}
		}
	}

	internal static bool Copyright_LorriVik_g505(string methodName)
	{
		if (_g1686.Copyright_LorriVik_g1690)
		{
			return _g1686._g1691 && _m28.ContainsKey(methodName);
		}
		return _m28.ContainsKey(methodName);
	}

	/// <summary>
	/// With simpleReplace, every _m28 key followed by '(' is swapped for its mapped name and the
	/// member pass is skipped. Without it, only the keys named in the switch below are rewritten,
	/// each with its own argument and type checks.
	/// </summary>
	internal static void _g506(ref string source, bool simpleReplace)
	{
		bool replaceMethods = !_g1686.Copyright_LorriVik_g1690 || _g1686._g1691;
		bool replaceMembers = !_g1686.Copyright_LorriVik_g1690 || _g1686._g1692;
		if (replaceMethods)
		{
			foreach (string methodName in _m28.Keys)
			{
				if (simpleReplace)
				{
					_g1363._g1393(ref source, methodName + "(", _m28[methodName] + "(", false, false, true);
				}
				else
				{
					// With simpleReplace false, any _m28 key other than Equals, ToString and
					// GetHashCode matches no case and is left untouched.
					switch (methodName)
					{
						case "Equals":
							{
								int position = -1;
								// The name is searched after a dot, so only member calls such as
								// a.Equals(b) match; nameStart skips past that dot.
								while ((position = _g1363._g1399(source, "." + methodName + "(", position + 1, false, true)) > -1)
								{
									int nameStart = position + 1;
									int openParen = _g1353._g1361(source, '(', nameStart);
									int closeParen = _g102._g107(source, openParen, BracketType.Round);
									if (closeParen > -1)
									{
										string arguments = _g102._g103(source, openParen, closeParen).Trim();
										if (arguments.Length > 0)
										{
											string[] argumentParts = _g1363._g1397(arguments, ',');
											if (argumentParts.Length > 1)
											{
												// A trailing StringComparison.Ordinal argument is
												// dropped and the rest are rejoined with ", ", so
												// a.Equals(b, StringComparison.Ordinal) keeps only
												// b. The argument span lies after the name, so
												// nameStart is still valid for the rename below.
												if (argumentParts[argumentParts.Length - 1].Trim() == "StringComparison.Ordinal" || argumentParts[argumentParts.Length - 1].Trim() == "System.StringComparison.Ordinal")
												{
													string remainingArguments = "";
													for (int index = 0; index < argumentParts.Length - 1; index++)
													{
														if (index > 0)
														{
															remainingArguments += ", ";
														}
														remainingArguments += argumentParts[index].Trim();
													}
													_g1363._g1391(ref source, openParen + 1, closeParen - openParen - 1, remainingArguments);
												}
											}
											// The rename happens for every call with at least one
											// argument, whether or not an Ordinal argument was
											// removed.
											_g1363._g1391(ref source, nameStart, methodName.Length, _m28[methodName]);
										}
									}
								}
							}
							break;

						case "ToString":
						case "GetHashCode":
							// The name is first mapped where it is followed by '('. When
							// _g1698._g1704 equals _g1628._g1629, remaining bare uses of the name
							// also get the mapped name plus an empty argument list.
							_g1363._g1392(ref source, methodName + "(", _m28[methodName] + "(", true, false, true);
							if (_g1698._g1704 == _g1628._g1629)
							{
								_g1363._g1392(ref source, methodName, _m28[methodName] + "()", true, false, true);
							}
							if (_g1686.Copyright_LorriVik_g1690 && methodName == "ToString")
							{
								_g1363._g1393(ref source, "System.Convert.toString", "System.Convert.ToString", true, false, true);
								_g1363._g1393(ref source, "Convert.toString", "Convert.ToString", true, false, true);
							}
							break;
					}
				}
			}
		}
		// The member pass runs only when simpleReplace is false, because it has to resolve the
		// type of the expression before each member.
		if (!simpleReplace)
		{
			if (replaceMembers)
			{
				foreach (string memberName in _m29.Keys)
				{
					switch (memberName)
					{
						case "IndexOf":
						case "LastIndexOf":
						case "StartsWith":
						case "EndsWith":
							{
								int position = -1;
								while ((position = _g1363._g1399(source, "." + memberName + "(", position + 1, false, true)) > -1)
								{
									int nameStart = position + 1;
									int openParen = _g1353._g1361(source, '(', nameStart);
									int closeParen = _g102._g107(source, openParen, BracketType.Round);
									if (closeParen > -1)
									{
										string arguments = _g102._g103(source, openParen, closeParen).Trim();
										if (arguments.Length > 0)
										{
											string[] argumentParts = _g1363._g1397(arguments, ',');
											if (argumentParts.Length > 1)
											{
												// As for Equals, a trailing StringComparison.Ordinal
												// argument is removed before the type check.
												if (argumentParts[argumentParts.Length - 1].Trim() == "StringComparison.Ordinal" || argumentParts[argumentParts.Length - 1].Trim() == "System.StringComparison.Ordinal")
												{
													string remainingArguments = "";
													for (int index = 0; index < argumentParts.Length - 1; index++)
													{
														if (index > 0)
														{
															remainingArguments += ", ";
														}
														remainingArguments += argumentParts[index].Trim();
													}
													_g1363._g1391(ref source, openParen + 1, closeParen - openParen - 1, remainingArguments);
												}
											}
											// _g1341._g1398 gives the qualifier text before the
											// member, and _g1442._g97 resolves it into a type
											// name, generic arguments and an array suffix.
											string qualifier = _g1341._g1398(source, nameStart);
											bool isKnown = _g1442._g97(qualifier, true, out string typeName, out string genericArguments, out string arraySuffix);
											// A resolved type is renamed only if it is a plain
											// string kind, or for IndexOf a plain ArrayList, or
											// for IndexOf with generic arguments an ArrayList or
											// AbstractList. Array types are never renamed, and a
											// qualifier that cannot be resolved is renamed anyway.
											if (isKnown)
											{
												if (arraySuffix.Length == 0)
												{
													if (genericArguments.Length == 0)
													{
														_g1438 typeKind = _g1442.Copyright_LorriVik_g1480(typeName);
														if (typeKind == _g1438.String || (memberName == "IndexOf" && typeName == "java.util.ArrayList"))
														{
															_g1363._g1391(ref source, nameStart, memberName.Length, _m29[memberName]);
														}
													}
													else if (memberName == "IndexOf" && (typeName == "java.util.ArrayList" || typeName == "java.util.AbstractList"))
													{
														_g1363._g1391(ref source, nameStart, memberName.Length, _m29[memberName]);
													}
												}
											}
											else
											{
												_g1363._g1391(ref source, nameStart, memberName.Length, _m29[memberName]);
											}
										}
									}
								}
							}
							break;
						default:
							{
								// Other _m29 keys are matched by the name after a dot with no '('
								// required, so member uses without parentheses are found as well.
								int position = -1;
								while ((position = _g1363._g1399(source, "." + memberName, position + 1, false, true)) > -1)
								{
									int nameStart = position + 1;
									// When _g1698._g1704 equals _g1628._g1629, "()" is added after
									// the name unless a '(' already follows it: by concatenation
									// at the end of the source, by insertion elsewhere. This runs
									// before the type check, so it also applies where the name is
									// not renamed.
									if (_g1698._g1704 == _g1628._g1629)
									{
										int afterName = nameStart + memberName.Length;
										if (afterName == source.Length)
										{
											source += "()";
										}
										else if (!_g1353.Copyright_LorriVik_g1355(source.Substring(afterName), '('))
										{
											source = source.Insert(afterName, "()");
										}
									}
									string qualifier = _g1341._g1398(source, nameStart);
									// The name is replaced only when the qualifier resolves to a
									// plain string kind with no generics or array suffix, or when
									// it cannot be resolved at all.
									if (_g1442._g97(qualifier, true, out string typeName, out string genericArguments, out string arraySuffix))
									{
										if (genericArguments.Length == 0 && arraySuffix.Length == 0)
										{
											_g1438 typeKind = _g1442.Copyright_LorriVik_g1480(typeName);
											if (typeKind == _g1438.String)
											{
												_g1363._g1391(ref source, nameStart, memberName.Length, _m29[memberName]);
											}
										}
									}
									else
									{
										_g1363._g1391(ref source, nameStart, memberName.Length, _m29[memberName]);
									}
								}
							}
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// First shortens the qualified Regex.Split name, then visits every .Split( call. Static
	/// Regex.Split(input, pattern) calls become input.split(pattern). Other calls keep their name
	/// and get a Java regex argument built from their separators.
	/// </summary>
	private static void Copyright_LorriVik_m30(ref string source)
	{
		_g1363._g1393(ref source, "System.Text.RegularExpressions.Regex.Split", "Regex.Split", true, false, true);
		// The Split rewrite is skipped only when _g1698._g1704 equals _g1628._g1629 and the source
		// contains VisualBasic.
		if (_g1698._g1704 != _g1628._g1629 || !source.Contains("VisualBasic"))
		{
			int position = -1;
			while ((position = _g1363._g1399(source, ".Split(", position + 1, false, true)) > -1)
			{
				int openParen = _g1353._g1361(source, '(', position);
				int closeParen = _g102._g107(source, openParen, BracketType.Round);
				if (closeParen > -1)
				{
					string arguments = _g102._g103(source, openParen, closeParen).Trim();
					if (arguments.Length > 0)
					{
						// The expression before .Split is typed with _g1442._g1198. If it is a
						// Regex instance the call is skipped, because its arguments are not
						// separators.
						string target = _g709.Copyright_LorriVik_g715(source.Substring(0, position));
						if (target.Length > 0)
						{
							string targetType = _g1442._g1198(target, true);
							if (targetType.Length > 0)
							{
								if (targetType == "Regex" || targetType == "System.Text.RegularExpressions.Regex")
								{
									continue;
								}
							}
						}
						string[] argumentParts = _g1363._g1397(arguments, ',');
						// Text before the dot that ends in Regex, as tested by _g1353._g1358,
						// marks the static two-argument form.
						if (_g1353._g1358(source.Substring(0, position), "Regex"))
						{
							if (argumentParts.Length == 2)
							{
								// The replacement starts at the Regex name, so Regex.Split(line,
								// pat) becomes line.split(pat).
								int regexStart = _g1353.Copyright_LorriVik_g1360(source, "Regex", position);
								string replacement = argumentParts[0].Trim() + ".split(" + argumentParts[1].Trim() + ")";
								_g1363._g1391(ref source, regexStart, 1 + closeParen - regexStart, replacement);
								// In the new text the dot before split sits the input length minus
								// five characters past the old position. Moving position there
								// makes the next search start after the rewritten call; with a
								// shorter input the old position is already past it.
								if (argumentParts[0].Trim().Length > "Regex".Length)
								{
									position = position + argumentParts[0].Trim().Length - "Regex".Length;
								}
							}
						}
						else
						{
							string separator = "";
							bool allChars = true;
							bool charArray = false;
							string pattern = "\"[";
							// On this path every argument must be a character literal. When
							// _g1698._g1704 equals _g1628._g1629, each is checked with
							// _g1363._g1378 and a trailing c or C is trimmed; otherwise it must
							// begin and end with a single quote. The inner text joins a character
							// class with backslashes doubled, so s.Split(',', ';') gets "[,;]".
							for (int index = 0; index < argumentParts.Length; index++)
							{
								string part = argumentParts[index].Trim();
								if (_g1698._g1704 == _g1628._g1629)
								{
									if (_g1363._g1378(part))
									{
										part = part.TrimEnd(new char[] { 'c', 'C' });
									}
									else
									{
										allChars = false;
										break;
									}
								}
								else if (!_g1353.Copyright_LorriVik_g1355(part, '\'') || !_g1353._g1356(part, '\''))
								{
									allChars = false;
									break;
								}
								string character = part.Substring(1, part.Length - 2);
								pattern += character.Replace("\\", "\\\\");
							}
							if (allChars)
							{
								pattern += "]\"";
								separator = pattern;
							}
							else if (argumentParts.Length == 1)
							{
								// A single non-literal argument is turned into a separator by its
								// form: a new char array, a .ToCharArray() string, a (char) cast,
								// a Convert.ToChar call, a string literal, or text that is already
								// a string. Anything else gets .toString() appended.
								string argument = argumentParts[0].Trim();
								if (_g1353._g1357(arguments, "new char"))
								{
									int braceOpen = _g1363._g1399(argument, '{', 0);
									if (braceOpen > -1)
									{
										int braceClose = _g102._g107(argument, braceOpen, BracketType.Curly);
										if (braceClose > -1)
										{
											string elements = _g102._g103(argument, braceOpen, braceClose).Trim();
											if (elements.Length > 0)
											{
												separator = "\"[";
												charArray = true;
												// Each array element goes through the same literal
												// checks. One non-literal element sets charArray
												// false, and continue then leaves the call's
												// arguments unchanged.
												foreach (string element in _g1363._g1397(elements, ','))
												{
													string item = element.Trim();
													if (_g1698._g1704 == _g1628._g1629)
													{
														if (_g1363._g1378(item))
														{
															if (_g1353._g1356(item, 'c') || _g1353._g1356(item, 'C'))
															{
																item = item.TrimEnd(new char[] { 'c', 'C' }).TrimEnd(new char[] { });
															}
														}
														else
														{
															charArray = false;
															break;
														}
													}
													else if (!_g1353.Copyright_LorriVik_g1355(item, '\'') || !_g1353._g1356(item, '\''))
													{
														charArray = false;
														break;
													}
													string elementChar = item.Substring(1, item.Length - 2);
													separator += elementChar.Replace("\\", "\\\\");
												}
												if (!charArray)
												{
													continue;
												}
												separator += "]\"";
											}
										}
									}
								}
								else if (_g1353._g1358(argument, ".ToCharArray()"))
								{
									separator = argument.Substring(0, argument.Length - ".ToCharArray()".Length);
								}
								else if (_g1353._g1357(argument, "(char)"))
								{
									separator = argument.Substring("(char)".Length);
								}
								else if (_g1353._g1357(argument, "Convert.ToChar(") || _g1353._g1357(argument, "System.Convert.ToChar("))
								{
									int convertOpen = _g1353._g1361(argument, '(');
									int convertClose = _g102._g107(argument, convertOpen, BracketType.Round);
									if (convertClose > -1 && convertClose == argument.Length - 1)
									{
										separator = _g102._g103(argument, convertOpen, convertClose).Trim();
									}
								}
								else if (_g1353._g1357(argument, "\""))
								{
									separator = argument;
								}
								else if (_g1353._g1358(argument, ".ToString()") || _g1353._g1358(argument, ".toString()") || _g1353._g1358(argument, ".Text") || _g1353._g1357(argument, "new String") || argument == "null")
								{
									separator = argument;
								}
								else
								{
									separator = argument + ".toString()";
								}
							}
							if (separator.Length > 0)
							{
								// A separator not built as a character class is wrapped in
								// java.util.regex.Pattern.quote, so its text matches literally and
								// not as a regex.
								if (!allChars && !charArray)
								{
									separator = "java.util.regex.Pattern.quote(" + separator + ")";
								}
								// A one-argument split gets a limit of -1, because Java's
								// String.split drops trailing empty strings unless the limit is
								// negative. For example, s.Split(',') becomes s.Split("[,]", -1).
								if (argumentParts.Length == 1)
								{
									separator += ", -1";
								}
								_g1363._g1391(ref source, openParen + 1, closeParen - openParen - 1, separator);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// With _g544._g548 set, the DateTime and DayOfWeek entries of _m3 are pointed at java.time
	/// types. With it clear, DateTime maps to java.util.Date and the DayOfWeek entries are not set.
	/// </summary>
	internal static void _g507()
	{
		if (_g544._g548)
		{
			_m3["System.DateTime"] = "java.time.LocalDateTime";
			_m3["DateTime"] = "java.time.LocalDateTime";
			_m3["System.DayOfWeek"] = "java.time.DayOfWeek";
			_m3["DayOfWeek"] = "java.time.DayOfWeek";
		}
		else
		{
			_m3["System.DateTime"] = "java.util.Date";
			_m3["DateTime"] = "java.util.Date";
		}
	}
}
