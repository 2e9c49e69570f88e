/*
 * Rewrites C# or VB source text, passed by reference, into Java equivalents for file and path
 * members and for Convert, Parse, Math and string method calls. Most loops share one pattern. Each
 * finds the next call name, locates its opening parenthesis and the matching closing one, and
 * takes the argument text between them. It then splices a replacement over the whole span and
 * searches again from one past the start of the match. Fully qualified System forms are shortened
 * first, so the later loops only have to match the short names.
 */
using System;
using System.Collections.Generic;

internal static partial class _g706
{
	/// <summary>
	/// Rewrites the member that begins at memberStart and returns after the first rule that
	/// applies. expressionStart is where the whole expression begins, and both indices are moved by
	/// ref when text is added or removed ahead of them.
	/// </summary>
	internal static void _g742(ref string code, string objectName, ref int expressionStart, ref int memberStart)
	{
		if (_g1128._g1132(ref code, memberStart, "MoveTo", "renameTo"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Name", "getName()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "FullName", "getPath()"))
			return;
		// DirectoryName is tried before Directory, and Parent.FullName before Parent, so each
		// longer member is tested ahead of the shorter name it begins with.
		if (_g1128._g1132(ref code, memberStart, "DirectoryName", "getParent()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Directory", "getParentFile()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Parent.FullName", "getParent()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Parent", "getParentFile()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Exists", "exists()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Delete()", "delete()"))
			return;
		if (_g1128._g1132(ref code, memberStart, "Length", "length()"))
			return;
		// IsReadOnly needs more than a rename: an assignment of true becomes setReadOnly(), and a
		// read becomes the negation of canWrite().
		if (memberStart < code.Length && _g1567._g1571(code.Substring(memberStart), ".IsReadOnly"))
		{
			if (_g1128._g1132(ref code, memberStart, "IsReadOnly = true", "setReadOnly()"))
			{
				return;
			}
			string value_Renamed;
			string index_Renamed;
			// When _g1141 returns false the member is handled as a read, so it is renamed and its
			// meaning is inverted by toggling a '!' in front of the expression.
			if (!_g1128._g1141(code, "IsReadOnly", expressionStart, out value_Renamed, out index_Renamed))
			{
				_g1128._g1132(ref code, memberStart, "IsReadOnly", "canWrite()");
				// An existing '!' before the expression is removed instead of adding a second one,
				// so "!f.IsReadOnly" becomes "f.canWrite()".
				if (expressionStart > 0 && _g1583._g1649(code, expressionStart - 1) == '!')
				{
					int bangIndex = _g1567._g1581(code, '!', expressionStart - 1);
					code = code.Remove(bangIndex, 1);
					// When the '!' sits two characters back, the character that followed it is at
					// bangIndex after the first removal. A second Remove at the same index deletes
					// it, and both indices move back by two; otherwise only the '!' goes and they
					// move back by one.
					if (bangIndex == expressionStart - 2)
					{
						code = code.Remove(bangIndex, 1);
						expressionStart = expressionStart - 2;
						memberStart = memberStart - 2;
					}
					else
					{
						expressionStart = expressionStart - 1;
						memberStart = memberStart - 1;
					}
					return;
				}

				// No '!' was present, so "f.IsReadOnly" becomes "! f.canWrite()". The two inserted
				// characters push both indices forward by two.
				code = code.Insert(expressionStart, "! ");
				expressionStart = expressionStart + 2;
				memberStart = memberStart + 2;

				return;
			}
		}
	}

	/// <summary>
	/// Converts static path, file and directory helpers into calls on java.io.File objects,
	/// stripping each System.IO prefix before handling the short form.
	/// </summary>
	private static void _m22(ref string code)
	{
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Path.DirectorySeparatorChar", "java.io.File.separatorChar", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Path.DirectorySeparatorChar", "java.io.File.separatorChar", true, false, true);

		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Path.PathSeparator", "java.io.File.pathSeparatorChar", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Path.PathSeparator", "java.io.File.pathSeparatorChar", true, false, true);

	//File.Exists(fileName) --> (new java.io.File(fileName)).isFile()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.File.Exists", "File.Exists", true, false, true);
		_g1128._g1158(ref code, "File.Exists", "isFile()", "java.io.File", 1);

	//Directory.Exists(dirName) --> (new java.io.File(dirName)).isDirectory()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Directory.Exists", "Directory.Exists", true, false, true);
		_g1128._g1158(ref code, "Directory.Exists", "isDirectory()", "java.io.File", 1);

	//File.Delete(fileName) --> (new java.io.File(fileName)).delete()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.File.Delete", "File.Delete", true, false, true);
		_g1128._g1158(ref code, "File.Delete", "delete()", "java.io.File", 1);

	//Directory.CreateDirectory(dirName) --> (new java.io.File(dirName)).mkdir()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Directory.CreateDirectory", "Directory.CreateDirectory", true, false, true);
		_g1128._g1158(ref code, "Directory.CreateDirectory", "mkdir()", "java.io.File", 1);

	//Path.GetFullPath(path) --> (new java.io.File(path)).getAbsolutePath()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Path.GetFullPath", "Path.GetFullPath", true, false, true);
		// i starts at -1 so the first search begins at 0. Each later search starts one past the
		// last match, so a call that is left alone is not found again.
		int i = -1;
		while ((i = _g1583._g1626(code, "Path.GetFullPath(", i + 1, false, true)) > -1)
		{
			int t = _g1567._g1578(code, '(', i);
			// x is the index of the parenthesis matching the one at t; -1 means the call is not
			// closed, and the loop stops instead of searching on.
			int x = _g148._g153(code, t, _g147.Round);
			if (x == -1)
				break;
			string y = _g148._g149(code, t, x).Trim();
			if (y.Length > 0)
			{
				// The span from the call name to the closing parenthesis is replaced. For
				// "Path.GetFullPath(p)" at i = 0, t = 16 and x = 18, so 19 characters become "(new
				// java.io.File(p)).getAbsolutePath()". Calls with empty arguments are skipped.
				_g1583._g1612(ref code, i, 1 + (x) - i, "(new java.io.File(" + y + ")).getAbsolutePath()");
			}
		}

	//Path.GetFileName(fileName) --> (new java.io.File(fileName)).getName()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Path.GetFileName", "Path.GetFileName", true, false, true);
		i = -1;
		while ((i = _g1583._g1626(code, "Path.GetFileName(", i + 1, false, true)) > -1)
		{
			int t = _g1567._g1578(code, '(', i);
			int x = _g148._g153(code, t, _g147.Round);
			if (x == -1)
				break;
			string y = _g148._g149(code, t, x).Trim();
			if (y.Length > 0)
			{
				_g1583._g1612(ref code, i, 1 + (x) - i, "(new java.io.File(" + y + ")).getName()");
			}
		}

	//Path.GetDirectoryName(path) --> (new java.io.File(path)).getParent()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Path.GetDirectoryName", "Path.GetDirectoryName", true, false, true);
		i = -1;
		while ((i = _g1583._g1626(code, "Path.GetDirectoryName(", i + 1, false, true)) > -1)
		{
			int t = _g1567._g1578(code, '(', i);
			int x = _g148._g153(code, t, _g147.Round);
			if (x == -1)
				break;
			string y = _g148._g149(code, t, x).Trim();
			if (y.Length > 0)
			{
				_g1583._g1612(ref code, i, 1 + (x) - i, "(new java.io.File(" + y + ")).getParent()");
			}
		}

	//Directory.GetParent(dirPath) --> (new java.io.File(dirPath)).getParent()
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO.Directory.GetParent", "Directory.GetParent", true, false, true);
		i = -1;
		while ((i = _g1583._g1626(code, "Directory.GetParent(", i + 1, false, true)) > -1)
		{
			int t = _g1567._g1578(code, '(', i);
			int x = _g148._g153(code, t, _g147.Round);
			if (x == -1)
				break;
			// Only a call followed by .FullName is converted; any other use of Directory.GetParent
			// stays as it is.
			if (x + 1 < code.Length && _g1567._g1571(code.Substring(x + 1), ".FullName"))
			{
				// The later text is edited first so that i still points at the call name.
				// "Directory.GetParent(d).FullName" becomes "(new java.io.File(d)).getParent()".
				_g1583._g1612(ref code, x + 1, ".FullName".Length, ").getParent()");
				_g1583._g1612(ref code, i, ("Directory.GetParent").Length, "(new java.io.File");
			}
		}

	//Directory.Delete(dirPath) --> (new java.io.File(dirPath)).delete()
		const string deleteMethod = "Directory.Delete";
		_g1583.Copyright_LorriVik_g1615(ref code, "System.IO." + deleteMethod, deleteMethod, true, false, true);
		i = -1;
		while ((i = _g1583._g1626(code, deleteMethod + "(", i + 1, false, true)) > -1)
		{
			int t = _g1567._g1578(code, '(', i);
			int x = _g148._g153(code, t, _g147.Round);
			if (x == -1)
				break;
			string y = _g148._g149(code, t, x).Trim();
			if (y.Length == 0)
				continue;
			string[] args = _g1583._g1621(y, ',');
			// Only the single-argument form is converted. Calls with a second argument, including
			// a recursive Directory.Delete(p, true), are left unconverted, because File.delete()
			// cannot remove a non-empty directory.
			if ((args.Length > 2) || (args.Length == 2))
				continue;
			_g1583._g1612(ref code, i, 1 + (x) - i, "(new java.io.File(" + y + ")).delete()");
		}
	}

	/// <summary>
	/// Rewrites Convert calls into Java. ToString, ToChar, ToDateTime and ToDecimal are handled by
	/// name, and the entries of _m24 become casts, with rounding when the argument is floating
	/// point.
	/// </summary>
	internal static void _g747(ref string code)
	{
		// VB source is matched without regard to case; C# matching is case-sensitive.
		bool isCaseSensitive = !((CodeLanguage.VBCode == _g1957._g1963));

		// The System prefix is stripped only when "System." occurs somewhere in the text, which
		// skips every per-entry pass otherwise.
		if (_g1583._g1626(code, "System.", 0, false, true) > -1)
		{
			foreach (_g746 typeConversion in _m24)
			{
				_g1583.Copyright_LorriVik_g1615(ref code, "System." + typeConversion._g743, typeConversion._g743, true, false, isCaseSensitive);
			}

			_g1583.Copyright_LorriVik_g1615(ref code, "System.Convert.ToString", "Convert.ToString", true, false, isCaseSensitive);
			_g1583.Copyright_LorriVik_g1615(ref code, "System.Convert.ToChar", "Convert.ToChar", true, false, isCaseSensitive);
			_g1583.Copyright_LorriVik_g1615(ref code, "System.Convert.ToDateTime", "Convert.ToDateTime", true, false, isCaseSensitive);
			_g1583.Copyright_LorriVik_g1615(ref code, "System.Convert.ToDecimal", "Convert.ToDecimal", true, false, isCaseSensitive);
		}

		_g1583.Copyright_LorriVik_g1615(ref code, "Convert.ToString", "String.valueOf", true, false, isCaseSensitive);

		// The date target depends on _g776._g779: java.time.LocalDateTime when it is set,
		// java.util.Date otherwise. The same flag picks the forms used for DateTime.Parse.
		_g1128._g1156(ref code, "Convert.ToChar", "char");
		if (_g776._g779)
			_g1128._g1156(ref code, "Convert.ToDateTime", "java.time.LocalDateTime");
		else
			_g1128._g1156(ref code, "Convert.ToDateTime", "java.util.Date");
		_g1128._g1156(ref code, "Convert.ToDecimal", "java.math.BigDecimal");

		// The cast loop runs only when "Convert." appears somewhere in the text.
		if (_g1583._g1626(code, "Convert.", 0, false, isCaseSensitive) > -1)
		{
			foreach (_g746 typeConversion in _m24)
			{
				int i = -1;
				while ((i = _g1583._g1626(code, typeConversion._g743 + "(", i + 1, false, isCaseSensitive)) > -1)
				{
					int t = _g1567._g1578(code, '(', i);
					string x = _g148._g149(code, t, _g147.Round).Trim();
					// When _g1699 accepts the argument, only the call name is swapped for the
					// entry's replacement name, and the argument list is left in place.
					if (Copyright_LorriVik_g1690._g1699(x))
					{
						_g1583._g1612(ref code, i, typeConversion._g743.Length, typeConversion.Copyright_LorriVik_g745);
						continue;
					}

					string expr = "";
					switch (typeConversion._g743)
					{
						case "Convert.ToInt32":
						case "Convert.ToInt16":
						case "Convert.ToInt64":
						case "Convert.ToUInt32":
						case "Convert.ToUInt16":
						case "Convert.ToUInt64":
						case "Convert.ToByte":
						case "Convert.ToSByte":
							// A plain Java cast truncates, so for integer targets a double or
							// float argument, as judged by _g1733, goes through
							// java.lang.Math.round instead. For example, Convert.ToInt16(d) with a
							// double d becomes "(short)java.lang.Math.round(d)".
							switch (Copyright_LorriVik_g1690._g1733(x))
							{
								case PrimitiveType.Double:
									if ((typeConversion._g743 == "Convert.ToInt64" || typeConversion._g743 == "Convert.ToUInt64"))
										expr = "java.lang.Math.round(" + x + ")";
									else if ((typeConversion._g743 == "Convert.ToInt32" || typeConversion._g743 == "Convert.ToUInt32"))
										expr = "(int)java.lang.Math.round(" + x + ")";
									else if ((typeConversion._g743 == "Convert.ToInt16" || typeConversion._g743 == "Convert.ToUInt16"))
										expr = "(short)java.lang.Math.round(" + x + ")";
									else if ((typeConversion._g743 == "Convert.ToByte" || typeConversion._g743 == "Convert.ToSByte"))
										expr = "(byte)java.lang.Math.round(" + x + ")";
									break;
								// For a float argument java.lang.Math.round already yields an int,
								// so the 32-bit and 64-bit targets need no cast; only short and
								// byte are narrowed.
								case PrimitiveType.Float:
									if ((typeConversion._g743 == "Convert.ToInt64" || typeConversion._g743 == "Convert.ToUInt64"))
										expr = "java.lang.Math.round(" + x + ")";
									else if ((typeConversion._g743 == "Convert.ToInt32" || typeConversion._g743 == "Convert.ToUInt32"))
										expr = "java.lang.Math.round(" + x + ")";
									else if ((typeConversion._g743 == "Convert.ToInt16" || typeConversion._g743 == "Convert.ToUInt16"))
										expr = "(short)java.lang.Math.round(" + x + ")";
									else if ((typeConversion._g743 == "Convert.ToByte" || typeConversion._g743 == "Convert.ToSByte"))
										expr = "(byte)java.lang.Math.round(" + x + ")";
									break;
							}

							break;
					}

					// Any other target or argument type falls back to a plain cast of the
					// argument, wrapped in its own parentheses when _g1504 holds for it.
					if (expr.Length == 0) //there was no special handling for floating point types
					{
						if (Copyright_LorriVik_g1450._g1504(x))
							expr = "(" + typeConversion._g744 + ")(" + x + ")";
						else
							expr = "(" + typeConversion._g744 + ")" + x;
					}

					int j = _g148._g153(code, t, _g147.Round);
					// If a member access follows the call, the whole cast is wrapped, because in
					// Java a cast binds more loosely than '.'. So "Convert.ToInt32(x).ToString()"
					// must become "((int)x).ToString()".
					if (j > -1 && code.Length > j + 1 && code[j + 1] == '.')
						expr = "(" + expr + ")";

					// The whole call from its name to j is replaced. The next search starts at i +
					// 1, inside the replacement.
					_g1583._g1612(ref code, i, 1 + (j) - i, expr);
				}
			}
		}
	}

	/// <summary>
	/// Renames the Parse methods of the primitive types to their Java parse names, then adjusts
	/// two-argument parses and DateTime.Parse.
	/// </summary>
	private static void _m26(ref string code)
	{
	//Bool.Parse(s) --> Boolean.parseBoolean(s)

		_g1583.Copyright_LorriVik_g1615(ref code, "bool.Parse", "Boolean.parseBoolean", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "boolean.Parse", "Boolean.parseBoolean", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Boolean.Parse", "Boolean.parseBoolean", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Boolean.Parse", "Boolean.parseBoolean", true, false, true);

	//Byte.Parse(s) --> Byte.parseByte(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "byte.Parse", "Byte.parseByte", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Byte.Parse", "Byte.parseByte", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Byte.Parse", "Byte.parseByte", true, false, true);

	//SByte.Parse(s) --> SByte.parseSByte(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "sbyte.Parse", "SByte.parseSByte", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "SByte.Parse", "SByte.parseSByte", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.SByte.Parse", "SByte.parseSByte", true, false, true);

	//Double.Parse(s) --> Double.parseDouble(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "double.Parse", "Double.parseDouble", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Double.Parse", "Double.parseDouble", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Double.Parse", "Double.parseDouble", true, false, true);

	//Int32.Parse(s) --> Integer.parseInt(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "int.Parse", "Integer.parseInt", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Int32.Parse", "Integer.parseInt", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Int32.Parse", "Integer.parseInt", true, false, true);
		// The Integer, UInteger, Long, ULong, Short and UShort spellings of Parse are converted
		// only when the source is VB.
		if ((CodeLanguage.VBCode == _g1957._g1963))
			_g1583.Copyright_LorriVik_g1615(ref code, "Integer.Parse", "Integer.parseInt", true, false, true);

	//UInt32.Parse(s) --> UInteger.parseUInt(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "uint.Parse", "UInteger.parseUInt", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "UInt32.Parse", "UInteger.parseUInt", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.UInt32.Parse", "UInteger.parseUInt", true, false, true);
		if ((CodeLanguage.VBCode == _g1957._g1963))
			_g1583.Copyright_LorriVik_g1615(ref code, "UInteger.Parse", "UInteger.parseUInt", true, false, true);

	//Int64.Parse(s) --> Long.parseLong(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "long.Parse", "Long.parseLong", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Int64.Parse", "Long.parseLong", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Int64.Parse", "Long.parseLong", true, false, true);
		if ((CodeLanguage.VBCode == _g1957._g1963))
			_g1583.Copyright_LorriVik_g1615(ref code, "Long.Parse", "Long.parseLong", true, false, true);

	//UInt64.Parse(s) --> ULong.parseULong(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "ulong.Parse", "ULong.parseULong", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "UInt64.Parse", "ULong.parseULong", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.UInt64.Parse", "ULong.parseULong", true, false, true);
		if ((CodeLanguage.VBCode == _g1957._g1963))
			_g1583.Copyright_LorriVik_g1615(ref code, "ULong.Parse", "ULong.parseULong", true, false, true);

	//Int16.Parse(s) --> Short.parseShort(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "short.Parse", "Short.parseShort", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Int16.Parse", "Short.parseShort", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Int16.Parse", "Short.parseShort", true, false, true);
		if ((CodeLanguage.VBCode == _g1957._g1963))
			_g1583.Copyright_LorriVik_g1615(ref code, "Short.Parse", "Short.parseShort", true, false, true);

	//UInt16.Parse(s) --> UShort.parseUShort(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "ushort.Parse", "UShort.parseUShort", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "UInt16.Parse", "UShort.parseUShort", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.UInt16.Parse", "UShort.parseUShort", true, false, true);
		if ((CodeLanguage.VBCode == _g1957._g1963))
			_g1583.Copyright_LorriVik_g1615(ref code, "UShort.Parse", "UShort.parseUShort", true, false, true);

	//Single.Parse(s) --> Float.parseFloat(s)
		_g1583.Copyright_LorriVik_g1615(ref code, "float.Parse", "Float.parseFloat", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Single.Parse", "Float.parseFloat", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Single.Parse", "Float.parseFloat", true, false, true);

		// For each parse name in the list, a two-argument call that mentions neither NumberStyles
		// nor DateTimeStyles has its argument list rewritten in place; the call name itself is
		// kept.
		foreach (string parseMethod in Copyright_LorriVik_m25)
		{
			int i = -1;
			while ((i = _g1583._g1626(code, parseMethod + "(", i + 1, false, true)) > -1)
			{
				int t = _g1567._g1578(code, '(', i);
				int x = _g148._g153(code, t, _g147.Round);
				if (x > -1)
				{
					string y = _g148._g149(code, t, x).Trim();
					if (y.Length > 0 && !y.Contains("NumberStyles") && !y.Contains("DateTimeStyles"))
					{
						string[] args = _g1583._g1621(y, ',');
						if (args.Length == 2)
						{
							// Only the text between the parentheses is replaced, with the two
							// arguments swapped into a String.Format call: "(s, p)" becomes
							// "(String.Format(p, s))".
							_g1583._g1612(ref code, t + 1, (x) - t - 1, "String.Format(" + args[1].Trim() + ", " + args[0].Trim() + ")");
						}
					}
				}
			}
		}

	//DateTime.Parse(s) --> LocalDateTime.parse(s)
		if (_g776._g779)
			_g1583.Copyright_LorriVik_g1615(ref code, "java.time.LocalDateTime.Parse", "DateTime.Parse", true, false, true);
		else
			_g1583.Copyright_LorriVik_g1615(ref code, "java.util.Date.Parse", "DateTime.Parse", true, false, true);

		// The fully qualified forms just above were turned back into DateTime.Parse so that this
		// loop catches them too. Only the single-argument form is converted, to
		// LocalDateTime.parse or to a Date built from Date.parse, following _g776._g779.
		int pos = -1;
		while ((pos = _g1583._g1626(code, "DateTime.Parse(", pos + 1, false, true)) > -1)
		{
			int t = _g1567._g1578(code, '(', pos);
			int x = _g148._g153(code, t, _g147.Round);
			if (x > -1)
			{
				string y = _g148._g149(code, t, x).Trim();
				if (y.Length > 0)
				{
					string[] args = _g1583._g1621(y, ',');
					if (args.Length == 1)
					{
						if (_g776._g779)
							_g1583._g1612(ref code, pos, 1 + (x) - pos, "java.time.LocalDateTime.parse(" + y + ")");
						else
							_g1583._g1612(ref code, pos, 1 + (x) - pos, "new java.util.Date(java.util.Date.parse(" + y + "))");
					}
				}
			}
		}
	}

	/// <summary>
	/// Lower-cases the Math method names for java.lang.Math and converts Math.Round, whose result
	/// depends on its arguments.
	/// </summary>
	private static void _m27(ref string code)
	{
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Math.", "Math.", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Abs", "Math.abs", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Acos", "Math.acos", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Asin", "Math.asin", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Atan", "Math.atan", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Atan2", "Math.atan2", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Ceiling", "Math.ceil", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Cos", "Math.cos", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Cosh", "Math.cosh", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Exp", "Math.exp", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Floor", "Math.floor", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.IEEERemainder", "Math.IEEEremainder", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Log", "Math.log", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Log10", "Math.log10", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Max", "Math.max", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Min", "Math.min", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Pow", "Math.pow", true, false, true);
		// Math.signum returns a floating value while the replaced Math.Sign returns an int, hence
		// the cast in the replacement.
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Sign", "(int)Math.signum", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Sin", "Math.sin", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Sinh", "Math.sinh", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Sqrt", "Math.sqrt", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Tan", "Math.tan", true, false, true);
		_g1583.Copyright_LorriVik_g1615(ref code, "Math.Tanh", "Math.tanh", true, false, true);

		int i = -1;
		while ((i = _g1583._g1626(code, "Math.Round", i + 1, false, true)) > -1)
		{
			// Only a match with '(' straight after the name is converted; any other match is
			// passed over.
			if (_g1583._g1647(code, i + "Math.Round".Length) == '(')
			{
				int t = _g1567._g1578(code, '(', i);
				string x = _g148._g149(code, t, _g147.Round).Trim();
				if (x.Length > 0)
				{
					string[] args = _g1583._g1621(x, ',');
					if (args.Length == 1)
					{
						_g1583._g1612(ref code, i, ("Math.Round").Length, "Math.round");
					}
					else if (x.Contains("MidpointRounding"))
					{
						// A MidpointRounding mode has no Java counterpart, so the call is left as
						// it is and the issue is recorded through _g1076._g1098.
						_g1076._g1098(ConversionIssue.NoEquivalentToMidpointRounding);
					}
					else if (args.Length == 2)
					{
						// y is the closing parenthesis, needed here because the replacement spans
						// the whole call.
						int y = _g148._g153(code, t, _g147.Round);
						string moveExpr = "Math.pow(10, " + args[1].Trim() + ")";
						bool addParentheses = false;
						// The value is wrapped when it starts with a '(' whose match is not its
						// last character, as in "(a) * b". It is also wrapped when it contains a
						// parenthesis or an operator character, so that the multiplication applies
						// to all of it.
						if (_g1567._g1569(args[0].TrimStart(new char[0]), '(')) //first char is paren
						{ //we could have a method call or a nested expression
							int j = _g148._g153(args[0].Trim(), 0, _g147.Round);
							if (j != args[0].Trim().Length - 1)
								addParentheses = true;
						}
						else if (args[0].IndexOfAny(new char[]{'(', '-', '+', '*', '/', '^', '%', '&', '|'}) > -1)
							addParentheses = true;
						string expr;
						if (addParentheses)
							expr = "(" + args[0].Trim() + ")";
						else
							expr = args[0].Trim();
						// Two-argument rounding is done by scaling: "Math.Round(a + b, 2)" becomes
						// "Math.round((a + b) * Math.pow(10, 2)) / Math.pow(10, 2)".
						_g1583._g1612(ref code, i, 1 + (y) - i, "Math.round(" + expr + " * " + moveExpr + ") / " + moveExpr);
					}
				}
			}
		}
	}

	/// <summary>
	/// Tells whether methodName is one of the keys of _m28.
	/// </summary>
	internal static bool _g748(string methodName)
	{
		return _m28.ContainsKey(methodName);
	}

	/// <summary>
	/// Renames each key of _m28 to its mapped name. With replaceAllCalls every "name(" occurrence
	/// is swapped; otherwise five string methods get argument cleanup first and the rest go through
	/// _g1613.
	/// </summary>
	internal static void _g749(ref string code, bool replaceAllCalls)
	{
		foreach (string item in _m28.Keys)
		{
			if (true == replaceAllCalls)
			{
				_g1583.Copyright_LorriVik_g1615(ref code, item + "(", _m28[item] + "(", false, false, true);
			}
			else
			{
				switch (item)
				{
					case "IndexOf":
					case "LastIndexOf":
					case "StartsWith":
					case "EndsWith":
					case "Equals":
					{
							int i = -1;
							// Only dotted member calls are matched here, so i points at the '.'
							// and the name itself starts at i + 1.
							while ((i = _g1583._g1623(code, "." + item + "(", i + 1, false, true)) > -1)
							{
								int t = _g1567._g1578(code, '(', i);
								int x = _g148._g153(code, t, _g147.Round);

								if (x > -1)
								{
									string y = _g148._g149(code, t, x).Trim();
									if (y.Length > 0)
									{
										string[] args = _g1583._g1621(y, ',');
										if (args.Length > 1)
										{
											//remove trailing StringComparison.Ordinal since it is the default behavior in Java
											if (args[args.Length - 1].Trim() == "StringComparison.Ordinal" || args[args.Length - 1].Trim() == "System.StringComparison.Ordinal")
											{
												string expr = "";
												for (int j = 0; j < args.Length - 1; j++)
												{
													if (j > 0)
														expr += ", ";
													expr += args[j].Trim();
												}

												// Only the argument text is rewritten, joining the
												// kept arguments with ", ", so "s.IndexOf(t,
												// StringComparison.Ordinal)" becomes "s.IndexOf(t)".
												_g1583._g1612(ref code, t + 1, (x) - t - 1, expr);
											}
										}

										// The name is renamed after the arguments because the
										// argument edit lies beyond it and leaves i + 1 valid. The
										// rename happens whether or not a comparison argument was
										// removed.
										_g1583._g1612(ref code, i + 1, item.Length, _m28[item]);
									}
								}
							}

							break;
						}
					// Keys other than the five above go to _g1613 with the same "name(" pair that
					// the replaceAllCalls branch uses.
					default:
						_g1583._g1613(ref code, item + "(", _m28[item] + "(", true, false, true);
						break;
				}
			}
		}
	}
}
