internal static partial class _g524
{
	/// <summary>
	/// Rewrites .NET Parse calls in Code into their Java parse forms. It then adjusts the argument
	/// lists of every call whose name is in _m21, and finally turns single-argument DateTime.Parse
	/// calls into Java date parsing. Code is edited in place through the ref parameter. The dot
	/// check below returns early because every pattern searched here contains a '.'.
	/// </summary>
	private static void _m22(ref string Code)
	{
		/* Initial Checks */
		if (Code.IndexOf('.') == -1)
			return;

		/* Replace bool Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "bool.Parse", "Boolean.parseBoolean", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "boolean.Parse", "Boolean.parseBoolean", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Boolean.Parse", "Boolean.parseBoolean", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Boolean.Parse", "Boolean.parseBoolean", true, false, true);

		/* Replace byte Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "byte.Parse", "Byte.parseByte", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Byte.Parse", "Byte.parseByte", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Byte.Parse", "Byte.parseByte", true, false, true);

		/* Replace sbyte Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "sbyte.Parse", "SByte.parseSByte", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "SByte.Parse", "SByte.parseSByte", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.SByte.Parse", "SByte.parseSByte", true, false, true);

		/* Replace double Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "double.Parse", "Double.parseDouble", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Double.Parse", "Double.parseDouble", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Double.Parse", "Double.parseDouble", true, false, true);

		/* Replace int Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "int.Parse", "Integer.parseInt", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Int32.Parse", "Integer.parseInt", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Int32.Parse", "Integer.parseInt", true, false, true);
		// Integer, UInteger, Long, Short and so on are VB.NET type keywords, so these spellings
		// are only rewritten when the source language in App._g36 is VBNet.
		if (App._g36 == _g32.VBNet)
			Copyright_LorriVik_g1460._g1494(ref Code, "Integer.Parse", "Integer.parseInt", true, false, true);

		/* Replace uint Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "uint.Parse", "UInteger.parseUInt", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "UInt32.Parse", "UInteger.parseUInt", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.UInt32.Parse", "UInteger.parseUInt", true, false, true);
		if (App._g36 == _g32.VBNet)
			Copyright_LorriVik_g1460._g1494(ref Code, "UInteger.Parse", "UInteger.parseUInt", true, false, true);

		/* Replace long Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "long.Parse", "Long.parseLong", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Int64.Parse", "Long.parseLong", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Int64.Parse", "Long.parseLong", true, false, true);
		if (App._g36 == _g32.VBNet)
			Copyright_LorriVik_g1460._g1494(ref Code, "Long.Parse", "Long.parseLong", true, false, true);

		/* Replace ulong Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "ulong.Parse", "ULong.parseULong", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "UInt64.Parse", "ULong.parseULong", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.UInt64.Parse", "ULong.parseULong", true, false, true);
		if (App._g36 == _g32.VBNet)
			Copyright_LorriVik_g1460._g1494(ref Code, "ULong.Parse", "ULong.parseULong", true, false, true);

		/* Replace short Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "short.Parse", "Short.parseShort", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Int16.Parse", "Short.parseShort", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Int16.Parse", "Short.parseShort", true, false, true);
		if (App._g36 == _g32.VBNet)
			Copyright_LorriVik_g1460._g1494(ref Code, "Short.Parse", "Short.parseShort", true, false, true);

		/* Replace ushort Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "ushort.Parse", "UShort.parseUShort", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "UInt16.Parse", "UShort.parseUShort", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.UInt16.Parse", "UShort.parseUShort", true, false, true);
		if (App._g36 == _g32.VBNet)
			Copyright_LorriVik_g1460._g1494(ref Code, "UShort.Parse", "UShort.parseUShort", true, false, true);

		/* Replace float Parse */
		Copyright_LorriVik_g1460._g1494(ref Code, "float.Parse", "Float.parseFloat", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "Single.Parse", "Float.parseFloat", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Single.Parse", "Float.parseFloat", true, false, true);

		// These locals are shared by every match of every name in _m21 and are reassigned on each
		// iteration.
		int StartingIndex;
		int OpenParenIndex;
		int CloseParenIndex;
		string Expression;
		string[] ExpressionArr;
		string NumberStyles;
		// Each name in _m21 is searched with "(" appended. StartingIndex starts at -1 so the first
		// search begins at 0, and each later search resumes one past the previous hit.
		foreach (string parseMethod in _m21)
		{
			StartingIndex = -1;
			while ((StartingIndex = Copyright_LorriVik_g1460._g1503(Code, parseMethod + "(", StartingIndex + 1, false, true, false)) > -1)
			{
				// The matching close paren comes from _g127 with the Round bracket kind. A result
				// of -1 skips the call, leaving unbalanced code untouched.
				OpenParenIndex = Code.IndexOf('(', StartingIndex);
				CloseParenIndex = _g122._g127(Code, OpenParenIndex, _g121.Round);
				if (CloseParenIndex > -1)
				{
					Expression = _g122._g123(Code, OpenParenIndex, CloseParenIndex).Trim();
					if (Expression.Length > 0)
					{
						// Only calls that split into exactly two comma-separated arguments are
						// changed; one-argument and three-or-more-argument calls are left as
						// written.
						ExpressionArr = Copyright_LorriVik_g1460._g1498(Expression, ',');
						if (ExpressionArr.Length == 2)
						{
							// Only the hex style is translated, to a radix argument: "s,
							// NumberStyles.HexNumber" becomes "s, 16". Any other NumberStyles
							// value is left unchanged. The replacement covers just the text
							// between the parens, from OpenParenIndex + 1 for CloseParenIndex -
							// OpenParenIndex - 1 characters.
							if (ExpressionArr[1].Contains("NumberStyles"))
							{
								NumberStyles = ExpressionArr[1].Trim();
								if (NumberStyles == "System.Globalization.NumberStyles.HexNumber" || NumberStyles == "NumberStyles.HexNumber")
								{
									Expression = ExpressionArr[0].Trim() + ", 16";
									// When the second argument is not a NumberStyles value and the
									// call has no DateTimeStyles, the two arguments are swapped
									// into a String.Format wrapper: "s, provider" becomes
									// "String.Format(provider, s)".
									Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, OpenParenIndex + 1, CloseParenIndex - OpenParenIndex - 1, Expression);
								}
							}
							else if (!(Expression.Contains("DateTimeStyles")))
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, OpenParenIndex + 1, CloseParenIndex - OpenParenIndex - 1, "String.Format(" + ExpressionArr[1].Trim() + ", " + ExpressionArr[0].Trim() + ")");
						}
					}
				}
			}
		}

		if (!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
		{
			if (_g602._g606)
			{
				Copyright_LorriVik_g1460._g1494(ref Code, "java.time.LocalDateTime.Parse", "DateTime.Parse", true, false, true);
			}
			else
				Copyright_LorriVik_g1460._g1494(ref Code, "java.util.Date.Parse", "DateTime.Parse", true, false, true);
		}

		if (!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
		{
			int DateParseIndex = -1;
			// Each DateTime.Parse call with exactly one argument is replaced as a whole, from the
			// start of the name through the close paren (length 1 + close - start).
			// "DateTime.Parse(s)" becomes "java.time.LocalDateTime.parse(s)" when _g602._g606 is
			// set, otherwise "new java.util.Date(java.util.Date.parse(s))". Calls with more
			// arguments are left alone.
			while ((DateParseIndex = Copyright_LorriVik_g1460._g1503(Code, "DateTime.Parse(", DateParseIndex + 1, false, true, false)) > -1)
			{
				int DateOpenParenIndex = Code.IndexOf('(', DateParseIndex);
				int DateCloseParenIndex = _g122._g127(Code, DateOpenParenIndex, _g121.Round);
				if (DateCloseParenIndex > -1)
				{
					string DateExpression = _g122._g123(Code, DateOpenParenIndex, DateCloseParenIndex).Trim();
					if (DateExpression.Length > 0)
					{
						string[] DateExpressionArr = Copyright_LorriVik_g1460._g1498(DateExpression, ',');
						if (DateExpressionArr.Length == 1)
						{
							if (_g602._g606)
							{
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, DateParseIndex, 1 + DateCloseParenIndex - DateParseIndex, "java.time.LocalDateTime.parse(" + DateExpression + ")");
							}
							else
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, DateParseIndex, 1 + DateCloseParenIndex - DateParseIndex, "new java.util.Date(java.util.Date.parse(" + DateExpression + "))");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps System.Math calls onto java.lang.Math names in place. "System." is stripped first so
	/// every later pattern only needs the "Math." prefix. Math.Sign gains an (int) cast because
	/// Java's signum returns a floating value. Math.Round is handled last because its two-argument
	/// form has no direct Java counterpart.
	/// </summary>
	private static void _m23(ref string Code)
	{
		/* Initial Checks */
		if (Code.IndexOf('.') == -1)
			return;

		/* Remove System. from System.Math.X */
		Copyright_LorriVik_g1460._g1494(ref Code, "System.Math.", "Math.", true, false, true);

		/* Replace .Abs with Math.abs */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Abs", "Math.abs", true, false, true);

		/* Replace .ACos with Math.acos */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Acos", "Math.acos", true, false, true);

		/* Replace .Asin with Math.asin */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Asin", "Math.asin", true, false, true);

		/* Replace .Atan with Math.atan */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Atan", "Math.atan", true, false, true);

		/* Replace .Atan2 with Math.atan2 */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Atan2", "Math.atan2", true, false, true);

		/* Replace .Ceiling with Math.ceil  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Ceiling", "Math.ceil", true, false, true);

		/* Replace .Cos with Math.cos  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Cos", "Math.cos", true, false, true);

		/* Replace .Cosh with Math.cosh  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Cosh", "Math.cosh", true, false, true);

		/* Replace .Exp with Math.exp  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Exp", "Math.exp", true, false, true);

		/* Replace .Floor with Math.floor  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Floor", "Math.floor", true, false, true);

		/* Replace .IEEERemainder with Math.IEEEremainder  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.IEEERemainder", "Math.IEEEremainder", true, false, true);

		/* Replace .Log with Math.log  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Log", "Math.log", true, false, true);

		/* Replace .Log10 with Math.log10  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Log10", "Math.log10", true, false, true);

		/* Replace .Max with Math.max  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Max", "Math.max", true, false, true);

		/* Replace .Min with Math.min  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Min", "Math.min", true, false, true);

		/* Replace .Pow with Math.pow  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Pow", "Math.pow", true, false, true);

		/* Replace .Sign with (int)Math.signum  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Sign", "(int)Math.signum", true, false, true);

		/* Replace .Sin with Math.sin  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Sin", "Math.sin", true, false, true);

		/* Replace .Sinh with Math.sinh  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Sinh", "Math.sinh", true, false, true);

		/* Replace .Sqrt with Math.sqrt  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Sqrt", "Math.sqrt", true, false, true);

		/* Replace .Tan with Math.tan  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Tan", "Math.tan", true, false, true);

		/* Replace .Tanh with Math.tanh  */
		Copyright_LorriVik_g1460._g1494(ref Code, "Math.Tanh", "Math.tanh", true, false, true);

		// Math.Round is only rewritten when _g1516 yields '(' at the position right after the
		// name. A bare reference without a call is skipped.
		int StartingIndex = -1;
		while ((StartingIndex = Copyright_LorriVik_g1460._g1503(Code, "Math.Round", StartingIndex + 1,
false, true, false)) > -1)
		{
			if (Copyright_LorriVik_g1460._g1516(Code, StartingIndex + "Math.Round".Length) ==
'(')
			{
				int OpenParenIndex = Code.IndexOf('(', StartingIndex);
				// The whole argument text inside the parens is taken, so a nested comma can be
				// told apart from a top-level one when it is split below.
				string Expression = _g122._g123(Code, OpenParenIndex, _g121.Round).Trim();
				if (Expression.Length > 0)
				{
					string[] ExpressionArr = Copyright_LorriVik_g1460._g1498(Expression, ',');
					// The single-argument form only needs the lowercase Java name; the argument
					// list is kept as it is.
					if (ExpressionArr.Length == 1)
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StartingIndex, "Math.Round".Length, "Math.round");
					else if (Expression.Contains("MidpointRounding"))
						_g996._g1012(_g994.NoEquivalentToMidpointRounding);
					else if (ExpressionArr.Length == 2)
					{
						// Rounding to a number of digits is emulated by scaling. "Math.Round(a +
						// b, 2)" becomes "Math.round((a + b) * Math.pow(10, 2)) / Math.pow(10,
						// 2)", replacing everything from the name through the close paren.
						int CloseParenIndex = _g122._g127(Code, OpenParenIndex, _g121.Round);
						string Operand = "Math.pow(10, " + ExpressionArr[1].Trim() + ")";
						bool NeedToWrapParens = false;
						// The value must be wrapped in parens when multiplying it could bind
						// wrongly. If the argument opens with '(' but its matching paren is not
						// the last character, as in "(a) + b", it is wrapped. If it is fully
						// enclosed, as in "(a + b)", it is not. Otherwise any '(' or operator
						// character triggers wrapping, so "f(x)" and "-x" are wrapped too.
						if (_g1451._g1453(ExpressionArr[0].TrimStart(), '('))
						{
							int NewCloseParenIndex = _g122._g127(ExpressionArr[0].Trim(), 0, _g121.Round);
							if (NewCloseParenIndex != ExpressionArr[0].Trim().Length - 1)
								NeedToWrapParens = true;
						}
						else if (ExpressionArr[0].IndexOfAny(new char[] {'(', '-', '+', '*', '/', '^', '%', '&', '|'}) > -1)
							NeedToWrapParens = true;
						string NewExpression;
						if (NeedToWrapParens)
							NewExpression = "(" + ExpressionArr[0].Trim() + ")";
						else
							NewExpression = ExpressionArr[0].Trim();
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StartingIndex, CloseParenIndex - StartingIndex + 1, "Math.round(" + NewExpression + " * " + Operand + ") / " + Operand);
					}
				}
			}
		}
	}

	internal static bool _g566(string MethodName)
	{
		if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
			return Copyright_LorriVik_g1790._g1796 &&
_m24.ContainsKey(MethodName);
		else
			return _m24.ContainsKey(MethodName);
	}

	internal static void _g567(ref string Code, bool SimpleReplace)
	{
		bool ReplaceMethodNames =
!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 ||
Copyright_LorriVik_g1790._g1796;
		bool ReplaceStringMethods =
!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 ||
Copyright_LorriVik_g1790._g1797;
		if (ReplaceMethodNames)
		{
			foreach (string key in _m24.Keys)
			{
				if (SimpleReplace)
					Copyright_LorriVik_g1460._g1494(ref Code, key + "(", _m24[key] + "(", false, false, true);
				else
				{
					switch (key)
					{
						// For each ".Equals(" match, MethodNameIndex skips the dot. A trailing
						// Ordinal comparison is dropped first: "a.Equals(b,
						// StringComparison.Ordinal)" keeps only "b". The argument edit lies after
						// the name, so MethodNameIndex stays valid for the rename. Renaming first
						// would shift the paren indices. Calls with empty parens are not renamed.
						case "Equals":
							int EqualsIndex = -1;
							while ((EqualsIndex =
Copyright_LorriVik_g1460._g1502(Code, "." +
key + "(", EqualsIndex + 1, false, true, false)) > -1)
							{
								int MethodNameIndex =
EqualsIndex + 1;
								int OpenParenIndex = Code.IndexOf('(', MethodNameIndex);
								int CloseParenIndex = _g122._g127(Code, OpenParenIndex, _g121.Round);
								if (CloseParenIndex > -1)
								{
									string Expression = _g122._g123(Code, OpenParenIndex, CloseParenIndex).Trim();
									if (Expression.Length > 0)
									{
										string[] ExpressionArr = Copyright_LorriVik_g1460._g1498(Expression, ',');
										if (ExpressionArr.Length > 1)
										{
											if (ExpressionArr[ExpressionArr.Length - 1].Trim() == "StringComparison.Ordinal"
												|| ExpressionArr[ExpressionArr.Length - 1].Trim() == "System.StringComparison.Ordinal")
											{
												string NewExpression = "";
												for (int i = 0; i < ExpressionArr.Length - 1; i++)
												{
													if (i > 0)
														NewExpression += ", ";
													NewExpression += ExpressionArr[i].Trim();
												}
												Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, OpenParenIndex + 1, CloseParenIndex - OpenParenIndex - 1, NewExpression);
											}
										}
										Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, MethodNameIndex, key.Length, _m24[key]);
									}
								}
							}
							break;

						// VB.NET lets a method be called without parens, so in VB the bare name is
						// also mapped and given "()".
						case "ToString":
							Copyright_LorriVik_g1460._g1491(ref Code, key + "(",
_m24[key] + "(", true, false, true);
							if (App._g36 == _g32.VBNet)
								Copyright_LorriVik_g1460._g1491(ref Code,
key, _m24[key] + "()", true, false, true);

							// Restores Convert.ToString, which the preceding "ToString("
							// replacement may have lowercased, so Convert calls keep their .NET
							// name in this mode.
							if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 && key == "ToString")
							{
								Copyright_LorriVik_g1460._g1494(ref Code, "System.Convert.toString", "System.Convert.ToString", true, false, true);
								Copyright_LorriVik_g1460._g1494(ref Code, "Convert.toString", "Convert.ToString", true, false, true);
							}
							break;

						case "GetHashCode":
							Copyright_LorriVik_g1460._g1491(ref Code, key + "(",
_m24[key] + "(", true, false, true);
							if (App._g36 == _g32.VBNet)
								Copyright_LorriVik_g1460._g1491(ref Code,
key, _m24[key] + "()", true, false, true);
							break;
						default:
							break;
					}
				}
			}
		}

		// String method names are only mapped in the full, non-simple mode.
		if (!SimpleReplace)
		{
		if
(ReplaceStringMethods)
		{
			foreach (string key in Copyright_LorriVik_m25.Keys)
			{
				switch (key)
				{
					// These methods can take a trailing Ordinal comparison, dropped as in the
					// Equals case. The rename then depends on the receiver type resolved by _g103
					// from the code before the name. A plain String is renamed, and so is IndexOf
					// on java.util.ArrayList. IndexOf on a generic ArrayList or AbstractList is
					// renamed too. Array receivers never are, and unresolved receivers are always
					// renamed.
					case "IndexOf":
					case "LastIndexOf":
					case "StartsWith":
					case "EndsWith":
						int StartingIndex2 = -1;
						while ((StartingIndex2 = Copyright_LorriVik_g1460._g1502(Code, "." + key + "(", StartingIndex2 + 1, false, true, false)) > -1)
						{
							int StringComparerIndex2 = StartingIndex2 + 1;
							int OpenParenIndex = Code.IndexOf('(', StringComparerIndex2);
							int CloseParenIndex = _g122._g127(Code, OpenParenIndex, _g121.Round);
							if (CloseParenIndex > -1)
							{
								string Expression = _g122._g123(Code, OpenParenIndex, CloseParenIndex).Trim();
								if (Expression.Length > 0)
								{
									string[] ExpressionArr = Copyright_LorriVik_g1460._g1498(Expression, ',');
									if (ExpressionArr.Length > 1)
									{
										if (ExpressionArr[ExpressionArr.Length - 1].Trim() == "StringComparison.Ordinal"
											|| ExpressionArr[ExpressionArr.Length - 1].Trim() == "System.StringComparison.Ordinal")
										{
											string NewExpression = "";
											for (int i = 0; i < ExpressionArr.Length - 1; i++)
											{
												if (i > 0)
													NewExpression += ", ";
												NewExpression += ExpressionArr[i].Trim();
											}
											Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, OpenParenIndex + 1, CloseParenIndex - OpenParenIndex - 1, NewExpression);
										}
									}
									string PreviousCodeToCurrentSpot = _g1341._g1398(Code, StringComparerIndex2);
									string ObjectType;
									string GenericType;
									string ArrayType;
									if
(_g1543._g103(PreviousCodeToCurrentSpot,
 true, out ObjectType, out GenericType, out ArrayType, false))
									{
										if (ArrayType.Length == 0)
										{
											if (GenericType.Length == 0)
											{
												PrimitiveType ObjectTypeType =
_g1543._g1583(ObjectType);
												if
(ObjectTypeType ==
PrimitiveType.String || (key == "IndexOf" && ObjectType == "java.util.ArrayList"))
												{
													Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StringComparerIndex2, key.Length, Copyright_LorriVik_m25[key]);
												}
											}
											else if (key == "IndexOf"
&& (ObjectType == "java.util.ArrayList" || ObjectType == "java.util.AbstractList"))
												Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StringComparerIndex2,
key.Length, Copyright_LorriVik_m25[key]);
										}
									}
									else
										Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StringComparerIndex2,
key.Length, Copyright_LorriVik_m25[key]);
								}
							}
						}
						break;
					default:
						// Other keys are searched as "." + key without a paren, so property-style
						// uses also match.
						int StartingIndex = -1;
						while ((StartingIndex = Copyright_LorriVik_g1460._g1502(Code, "." + key, StartingIndex + 1, false, true, false)) > -1)
						{
							// In VB.NET, "()" is appended when the name ends the code or is not
							// followed by '(', so "s.K" becomes "s.K()" for a key K. This happens
							// before the type check, so it applies even when the name is not
							// renamed below.
							if (App._g36 == _g32.VBNet)
							{
								int StringComparerIndex3 = StartingIndex + 1;
								int AfterMethodNameIndex = StringComparerIndex3 + key.Length;
								if (AfterMethodNameIndex == Code.Length)
									Code = Code + "()";
								else if (!_g1451._g1453(Code.Substring(AfterMethodNameIndex), '('))
									Code = Code.Insert(AfterMethodNameIndex, "()");
							}
							// The rename happens only when the receiver resolves to a plain String
							// with no generic or array part, or when no type can be resolved.
							string PreviousCode = _g1341._g1398(Code, StartingIndex + 1);
							string ObjectType,
GenericType,
ArrayType;
							if (_g1543._g103(PreviousCode, true, out ObjectType, out GenericType, out ArrayType, false))
							{
								if (ArrayType.Length == 0 && GenericType.Length == 0)
								{
									PrimitiveType ObjectTypeType = _g1543._g1583(ObjectType);
									if (ObjectTypeType == PrimitiveType.String)
									{
										Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StartingIndex + 1, key.Length, Copyright_LorriVik_m25[key]);
									}
								}
							}
							else
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref Code, StartingIndex + 1, key.Length, Copyright_LorriVik_m25[key]);
						}
						break;
				}
			}
		}
		}
	}
}
