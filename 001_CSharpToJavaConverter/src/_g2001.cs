/*
 * Keeps static registries of the methods, fields, locals, events, interfaces, overloads and linked
 * names found while scanning C# source, and uses them to rewrite single lines for Java output.
 * Registration entry points fill dictionaries keyed by the current scope name read from _g1054,
 * plus name-indexed collections for lookups by member name. Conversion passes take a line by
 * reference, gather candidates from the current scope, the enclosing scope (the scope name cut at
 * its last '.') or the names that follow each '.', and hand each candidate to
 * ConvertMethodReferences, ConvertFieldReferences or ConvertEventReferences. Those edit the line
 * in place, may append extra lines to insertedLines, and raise stop to end the pass. _g234 empties
 * every registry and _g2007 empties the locals, so all results depend on registration having run
 * under the same scope that _g1054 reports when a conversion runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

	/// <summary>
	/// All state lives in the static fields at the bottom, so every caller shares one set of
	/// registries, and entries stay until _g234 or _g2007 clears them.
	/// </summary>
	internal static class _g2001
	{
		/// <summary>
		/// Passes the shared local-variable list to another helper together with the line index, so
		/// that helper works on the locals registered so far.
		/// </summary>
		internal static void _g306(int lineIndex)
		{
			Copyright_LorriVik_g265._g306(lineIndex, localVariables);
		}

		/// <summary>
		/// Sorts an expression into one of several kinds by trying the tests in a fixed order:
		/// known type, then the name test, then text ending in ']', then text ending in ')'. Only
		/// isMethodCall comes with a second flag (isStatic); every other outcome sets at most one
		/// flag. An expression that passes no test leaves every flag false.
		/// </summary>
		internal static void _g2002(string line, string expression, out bool isKnownType, out bool isMethodCall, out bool isStatic, out bool isConversion, out bool isConstant, out bool isArrayElement)
		{
			// All six out flags are reset first, so each early return below leaves every flag it
			// did not set at false.
			isKnownType = false;
			isMethodCall = false;
			isStatic = false;
			isConversion = false;
			isConstant = false;
			isArrayElement = false;

			// A known type wins over everything else, so a name that is both a known type and a
			// method is reported only as a type.
			isKnownType = _g1566.Copyright_LorriVik_g1590(expression) || _g1248._g1281(expression);
			if (isKnownType)
			{
				return;
			}
			// When the name test passes and _g1212 finds the name among locals or fields, the
			// method returns without ever trying a method lookup. Only a local flagged as a
			// constant sets isConstant; any other variable returns with all flags false.
			if (_g709._g713(expression))
			{
				if (_g1212(expression))
				{
					string name = _g709._g714(expression);
					if (Copyright_LorriVik_g1200(name))
					{
						isConstant = true;
						return;
					}
					return;
				}
				// No variable matched, so the name itself is tried as a method, and isStatic is
				// filled by the same call.
				isMethodCall = _g1698.Copyright_LorriVik_g1715(expression, out isStatic);
			}
			else if (_g1353._g1356(expression, ']'))
			{   // check for array index
				isArrayElement = true;
				return;
			}
			else if (_g1353._g1356(expression, ')'))
			{
				// i is the split point the bracket helper finds from the final ')'. s2 is the text
				// before that point, so for Convert.ToInt32(s.substring(2)) s2 is Convert.ToInt32.
				int i = _g102._g108(expression, expression.Length - 1, BracketType.Round);
				if (i > -1)
				{
					string s2 = expression.Substring(0, i);
					// Any prefix containing Convert.To counts as a conversion, even when it is
					// qualified, and no method lookup is made.
					if (_g1353._g1359(s2, "Convert.To") > -1)
					{   // example: Convert.ToInt32(s.substring(2))
						isConversion = true;
						return;
					}
					// A registry hit for the whole expression through _g1218 also counts as a
					// conversion, and it is checked before the general method lookup.
					if (_g1218(expression))
					{
						isConversion = true;
						return;
					}
					// If the plain lookup fails, the name taken from the prefix is tried again
					// without the leading _g1806._g1834 text. The lookup is rerun on the
					// expression with that name replaced.
					isMethodCall = _g1698.Copyright_LorriVik_g1715(expression, out isStatic);
					if (!isMethodCall)
					{
						string s = _g709._g714(s2);
						if (_g1353._g1357(s, _g1806._g1834))
						{
							string s3 = s.Substring(_g1806._g1834.Length);
							// Replace swaps every occurrence of s in the expression, not just the
							// one in the call prefix.
							isMethodCall = _g1698.Copyright_LorriVik_g1715(expression.Replace(s, s3), out isStatic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts references to methods registered under the current scope, as class methods at
		/// class level. Candidates are methods that lack _g850 or have _g1165. The display name
		/// comes from _g243, and the pass ends as soon as one conversion raises stop.
		/// </summary>
		internal static void _g2003(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipReservedName, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, Dictionary<string, int> tempCounters, out bool stop, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			// An empty registry skips the scope lookup entirely.
			if (methodsByScope.Count > 0)
			{
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				if (methodsByScope.ContainsKey(scopeName))
				{
					_g1554 scope = _g1554.ClassLevel;
					_g1948 kind = _g1948.ClassMethods;

					List<_g1973> methods = methodsByScope[scopeName];
					for (int index = 0; index < methods.Count; index++)
					{
						if (!methods[index].Copyright_LorriVik_g850 || methods[index].Copyright_LorriVik_g1165)
						{
							string name = Copyright_LorriVik_g230._g243(line, methods[index], className, baseClassName);
							ConvertMethodReferences(ref line, methods[index], name, kind, scope, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
							if (stop)
							{
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts calls to instance methods of the enclosing scope from inside a nested scope. It
		/// runs only when both the current scope name and _g1054._g1089 contain a '.'. The scope
		/// name is cut at its last '.', so "Outer.Inner" looks up "Outer". Matches use the Global
		/// scope and the OuterClassInstanceMethods kind.
		/// </summary>
		internal static void _g2004(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipReservedName, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, Dictionary<string, int> tempCounters, out bool stop, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			if (methodsByScope.Count > 0)
			{
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				if (_g1353._g1361(scopeName, '.') > -1 && _g1353._g1361(_g1054._g1089, '.') > -1)
				{
					int i = _g1353._g1362(scopeName, '.');
					scopeName = scopeName.Substring(0, i);
				}
				else
				{
					return;
				}
				if (methodsByScope.ContainsKey(scopeName))
				{
					_g1554 scope = _g1554.Global;
					_g1948 kind = _g1948.OuterClassInstanceMethods;

					List<_g1973> methods = methodsByScope[scopeName];
					for (int index = 0; index < methods.Count; index++)
					{
						// Only methods flagged _g1165 or _g1957 qualify, and static (_g1103) or
						// _g850 methods are then dropped. Static methods of the enclosing scope
						// are handled by the next method instead.
						if (methods[index].Copyright_LorriVik_g1165 || methods[index]._g1957)
						{
							if (!methods[index]._g1103 && !methods[index].Copyright_LorriVik_g850)
							{
								string name = Copyright_LorriVik_g230._g243(line, methods[index], className, baseClassName);
								ConvertMethodReferences(ref line, methods[index], name, kind, scope, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
								if (stop)
								{
									return;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts calls to static methods (_g1103) of the enclosing scope. className is replaced
		/// by the enclosing scope name, so the class match in ConvertMethodReferences compares the
		/// method owner with, for example, "Outer" rather than the inner class. The replacement
		/// changes only this method's copy of className.
		/// </summary>
		internal static void Copyright_LorriVik_g2005(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipReservedName, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, Dictionary<string, int> tempCounters, out bool stop, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			if (methodsByScope.Count > 0 && _g1353._g1361(_g1054._g1089, '.') > -1)
			{
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				int i = _g1353._g1362(scopeName, '.');
				string s = scopeName.Substring(0, i);
				if (methodsByScope.ContainsKey(s))
				{
					_g1554 scope = _g1554.ClassLevel;
					_g1948 kind = _g1948.OuterClassStaticMethods;
					className = s;

					List<_g1973> methods = methodsByScope[s];
					for (int index = 0; index < methods.Count; index++)
					{
						if (methods[index]._g1103 && !methods[index].Copyright_LorriVik_g850)
						{
							string name = Copyright_LorriVik_g230._g243(line, methods[index], className, baseClassName);
							ConvertMethodReferences(ref line, methods[index], name, kind, scope, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
							if (stop)
							{
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts methods found by name rather than by scope, in four passes over the same line.
		/// The passes handle the class name after _g1806._g1869 + "(", the base class name after
		/// _g1806._g1867 + "(", type names after each _g1806._g1848 token, and member names after
		/// each '.'. Any stop ends the whole method.
		/// </summary>
		internal static void _g2006(ref string line, StringBuilder insertedLines, string baseClassName, string className, bool skipReservedName, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, Dictionary<string, int> tempCounters, out bool stop, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			// With no methods registered by name there is nothing to match, so every pass is
			// skipped.
			if (methodsByName._g1432 == 0)
			{
				return;
			}
			_g1554 scope = _g1554.Global;
			_g1948 kind = _g1948.GlobalMethods;
			// The class pass runs only when the line contains the _g1869 call form and the class
			// name itself is absent from the line. Only candidates whose owner _g1731 equals
			// className are converted.
			if (className.Length > 0 && _g1363.Copyright_LorriVik_g1400(line, _g1806._g1869 + "(", 0, false, true) > -1 && _g1363._g1399(line, className, 0, false, true) == -1)
			{
				List<_g1973> candidates = methodsByName._g1434(className);
				if (candidates != null)
				{
					foreach (_g1973 candidate in candidates)
					{
						if (candidate._g1731 == className)
						{
							ConvertMethodReferences(ref line, candidate, _g1806._g1869, kind, _g1554.ClassLevel, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
							if (stop)
							{
								return;
							}
						}
					}
				}
			}
			// Same as the class pass, but for the base class name with the _g1867 token.
			if (baseClassName.Length > 0 && _g1363.Copyright_LorriVik_g1400(line, _g1806._g1867 + "(", 0, false, true) > -1 && _g1363._g1399(line, baseClassName, 0, false, true) == -1)
			{
				List<_g1973> candidates = methodsByName._g1434(baseClassName);
				if (candidates != null)
				{
					foreach (_g1973 candidate in candidates)
					{
						if (candidate._g1731 == baseClassName)
						{
							ConvertMethodReferences(ref line, candidate, _g1806._g1867, kind, _g1554.ClassLevel, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
							if (stop)
							{
								return;
							}
						}
					}
				}
			}
			// The set is created on the first name found and skips repeats. A type written twice
			// on one line is converted once, because ConvertMethodReferences already rewrites
			// every occurrence.
			HashSet<string> checkedTypes = null;
			for (int position = -1; (position = _g1363.Copyright_LorriVik_g1400(line, _g1806._g1848, position + 1, false, true)) > -1;)
			{
				int nameStart = position + _g1806._g1848.Length;
				string s = _g709._g718(line.Substring(nameStart));
				if (s.Length > 0)
				{
					if (checkedTypes == null)
					{
						checkedTypes = new HashSet<string>();
						checkedTypes.Add(s);
					}
					else
					{
						if (checkedTypes.Contains(s))
						{
							continue;
						}
						checkedTypes.Add(s);
					}

					string typeName = _g1248._g1267(s);		// strip off generic type argument
					List<_g1973> candidates = methodsByName._g1434(typeName);
					if (candidates != null)
					{
						foreach (_g1973 candidate in candidates)
						{
							// Only _g850 candidates whose _g1951 matches the full text s, generic
							// arguments included, through _g1442._g1492 are converted. The lookup
							// used the stripped name, so the full text is checked here.
							if (candidate.Copyright_LorriVik_g850 && _g1442._g1492(s, candidate._g1951))
							{
								ConvertMethodReferences(ref line, candidate, candidate._g371, kind, _g1554.ClassLevel, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
								if (stop)
								{
									return;
								}
							}
						}
					}
				}
			}
			// Each name after a '.' is looked up in methodsByName, and duplicates are skipped the
			// same way as in the type pass.
			HashSet<string> checkedNames = null;
			for (int position = -1; (position = _g1363._g1399(line, '.', position + 1)) > -1;)
			{
				if (position == line.Length - 1)
				{   // can be at end due to #if in the middle
					return;
				}
				int nameStart = position + 1;
				string s = _g709._g717(line.Substring(nameStart));
				if (s.Length > 0)
				{
					if (checkedNames == null)
					{
						checkedNames = new HashSet<string>();
						checkedNames.Add(s);
					}
					else
					{
						if (checkedNames.Contains(s))
						{
							continue;
						}
						checkedNames.Add(s);
					}

					List<_g1973> candidates = methodsByName._g1434(s);
					if (candidates != null)
					{
						foreach (_g1973 candidate in candidates)
						{
							// This pass converts only candidates without _g850. Those with _g850
							// were handled by the type pass above.
							if (!candidate.Copyright_LorriVik_g850)
							{
								ConvertMethodReferences(ref line, candidate, candidate._g371, kind, scope, className, baseClassName, skipReservedName, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, false, block);
								if (stop)
								{
									return;
								}
							}
						}
					}
					// Moves position to the name's last character so the next '.' search starts
					// inside the name. For a '.' at 4 and the name Count, position becomes 8 and
					// the search resumes at 9.
					position += s.Length - 1;
				}
			}
		}

		/// <summary>
		/// Passes the line and the extension-method registry to _g398._g447, which applies the
		/// conversion with that registry.
		/// </summary>
		internal static void _g447(ref string line, string className, bool strictMatch)
		{
			_g398._g447(ref line, className, strictMatch, extensionMethodsByName);
		}

		/// <summary>
		/// Rewrites every occurrence of one registered method's name in the line. First it decides
		/// whether the method matches by class or as an instance member. Then it loops over
		/// occurrences from _g856._g859 and, for each, adjusts the qualifier, converts arguments
		/// with default values, applies delegate and _g1646 rewrites, and renames. After the loop
		/// it may move an extension method qualifier and append .invoke. Any early return abandons
		/// the remaining occurrences on this line.
		/// </summary>
		private static void ConvertMethodReferences(ref string line, _g1973 method, string name, _g1948 kind, _g1554 scope, string className, string baseClassName, bool skipReservedName, bool strictMatch, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, Dictionary<string, int> tempCounters, out bool stop, bool addInvoke, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			// Methods with _g1976 set are never converted, and a name that is absent from the line
			// or is the reserved _g1874 name when skipReservedName is set also exits before any
			// matching.
			if (method._g1976)
			{
				return;
			}
			if (_g1363._g1399(line, name, 0, false, true) == -1)
			{
				return;
			}
			if (skipReservedName && name == _g1806._g1874)
			{
				return;
			}

			bool matchedClass = false;
			bool isInstanceMatch = false;
			if (kind == _g1948.ClassMethods || kind == _g1948.OuterClassStaticMethods)
			{
				// ClassMethods needs the owner _g1731 to equal className exactly.
				// OuterClassStaticMethods also accepts a className ending in "." plus the owner,
				// so owner Inner matches Outer.Inner. Any other kind yields false.
				bool classMatch = (kind == _g1948.ClassMethods) ? (className == method._g1731) : ((kind == _g1948.OuterClassStaticMethods) ? (className == method._g1731 || _g1353._g1358(className, "." + method._g1731)) : false);
				// The base class is tried only when the class fails, with the same suffix rule, so
				// baseClassName Lib.Base matches owner Base.
				bool baseMatch = !classMatch && (baseClassName == method._g1731 || _g1353._g1358(baseClassName, "." + method._g1731));
				if (classMatch || baseMatch)
				{
					matchedClass = true;
				}
			}
			else if (kind == _g1948.DelegateVariable)
			{
				isInstanceMatch = true;
			}
			else
			{	// class instance method
				// For other kinds, an instance match needs a non-empty owner. A method with an
				// empty _g1731 is left unchanged.
				if (method._g1731.Length > 0)
				{
					isInstanceMatch = true;
				}
			}
			if (matchedClass || isInstanceMatch)
			{
				int position = -1;
				int start, end;
				string qualifier, arguments;
				// A class match forces ClassLevel scope; otherwise the caller's scope is used.
				// Each search resumes from the previous position and also returns the qualifier,
				// the argument text, and the start and end of the reference.
				while ((position = _g856._g859(line, name, matchedClass ? _g1554.ClassLevel : scope, position, method._g1103, method._g1951, method._g1102, method._g1958, method._g851, out qualifier, out arguments, className, out start, out end, method._g1109, strictMatch, Copyright_LorriVik_g855.UserCode)) > -1)
				{
					// For instance matches, an occurrence whose qualifier is _g1806._g1869 is
					// skipped and left as written.
					if (isInstanceMatch && qualifier == _g1806._g1869)
					{
						continue;
					}

					// Plain class methods that are not _g851 or _g850 get their qualifier and
					// positions adjusted first. start, position and end are passed by ref so the
					// later steps work on the updated offsets.
					if (kind == _g1948.ClassMethods && !method._g851 && !method.Copyright_LorriVik_g850)
					{
						_g731.Copyright_LorriVik_g780(ref line, name, method._g1103, method._g1951, ref qualifier, ref start, ref position, ref end);
					}
					// The default-value work needs both a parameter list and the name still
					// sitting at position, since earlier edits on this line can move text. If
					// locating the argument list or its closing bracket fails, the method returns.
					if (method._g1107 != null && position < line.Length && _g1353._g1357(line.Substring(position), name))
					{   // handle parameter default values
						string argList;
						int i = _g1248._g1254(line, position, name, out argList);
						if (i == -1)
						{
							return;
						}
						int l = _g102._g107(line, i, BracketType.Round);
						if (l == -1)
						{
							return;
						}
						string s = _g102._g103(line, i, l);
						if (s.Length > 0)
						{
							// originalLength keeps the length before conversion so the replacement
							// and the end offset can both be corrected afterwards.
							int originalLength = s.Length;
							bool declarationsAdded, tempsAdded, mismatch;
							string convertedArguments = ConvertArguments(ref line, block, s, method._g853, method._g1978, name, method._g1107, insertedLines, lines, ref insertCount, tempCounters, qualifier, arguments, out declarationsAdded, out tempsAdded, method._g1108, out mismatch);
							// An empty result, which also comes back when there are more arguments
							// than parameters, or a type mismatch leaves the line as it is and
							// stops processing this method.
							if (convertedArguments.Length == 0 || mismatch)
							{
								return;
							}

							if (declarationsAdded || tempsAdded)
							{	// refresh variable references due to parameter wrapping
								// Inserted declarations or temporaries can change the line, so the
								// name and its argument list are searched again from index 0. This
								// picks up the first occurrence in the updated line.
								position = _g1363._g1399(line, name, 0, false, true);
								if (position == -1)
								{
									return;
								}
								i = _g1248._g1254(line, position, name, out argList);
								end = _g102._g107(line, i, BracketType.Round) + 1;
							}

							// The text after the '(' at i is replaced with the converted
							// arguments, and end moves by the length change. A 10-character
							// argument list that becomes 14 characters moves end forward by 4.
							_g1363._g1391(ref line, i + 1, originalLength, convertedArguments);
							end = end + (convertedArguments.Length - originalLength);
						}
					}
					if (method._g1646 != null)
					{
						// The _g1646 rewrite applies to _g849 methods, or to _g851 methods that
						// also carry the extra flag, and only while the name is still at position.
						if (method._g849 || (method._g851 && method.Copyright_LorriVik_g1975))
						{
							if (position < line.Length && _g1353._g1357(line.Substring(position), name))
							{
								// When the match produced no argument text but the method expects
								// parameters, the arguments are rebuilt from the line between
								// position and end.
								if (method._g849 && arguments.Length == 0 && method._g853 > 0)
								{
									arguments = _g667._g669(line, position, end, method._g1107);
								}
								int previousStart = start;
								method._g1646._g1946(ref line, qualifier, method._g849, ref start, ref end, arguments, method._g1103, lines, ref insertCount, insertedLines, out stop);
								if (stop)
								{
									return;
								}
								// position moves by the same amount that start moved. If the name
								// is no longer at the new position, this occurrence takes no
								// further steps.
								position = position + (start - previousStart);
								if (position < line.Length && !_g1353._g1357(line.Substring(position), name))
								{
									continue;
								}
							}
						}
					}

					// For _g851 methods, the delegate type text is built from the type name,
					// generic arguments and array suffix before _g989._g999 rewrites the
					// reference.
					if (method._g851 && !method._g1976)
					{
						string delegateType = method._g1646._g1794 + method._g1646.Copyright_LorriVik_g1885 + method._g1646._g1556;
						_g989._g999(ref line, block, name, ref start, ref position, ref end, qualifier, method._g1646.Copyright_LorriVik_g1895, lines, ref insertCount, insertedLines, delegateType);
						// The follow-up rewrite runs unless _g1646._g1942 is set, though the
						// _g544._g547 option forces it. When the method is _g1974 and the line at
						// position now starts with the _g1864 prefix plus the name, _g462._g539
						// rewrites it further.
						if (!method._g1646._g1942 || _g544._g547)
						{
							_g959._g968(ref line, name, position, method.Copyright_LorriVik_g1975, method._g1974, method._g1646._g1902, ref end);
							if (method._g1974 && _g1353._g1357(line.Substring(position), _g1806._g1864 + name))
							{
								_g462._g539(ref line, method._g1646, position, ref end);
							}
						}
					}

					// Renames apply only to methods without _g850 and only when the name is still
					// at position. _g1952 uses the name transformed by _g132._g144; _g1954 uses
					// the stored replacement unless _g462 rejects the name.
					if (!method.Copyright_LorriVik_g850 && (method._g1952 || method._g1954) && position < line.Length && _g1353._g1357(line.Substring(position), name))
					{
						if (method._g1952)
						{
							_g1363._g1391(ref line, position, name.Length, _g132._g144(name));
						}
						else if (method._g1954 && !_g462.Copyright_LorriVik_g505(name))
						{
							_g1363._g1391(ref line, position, name.Length, method.Copyright_LorriVik_g1955);
						}
					}
				}

				if (method._g1646 != null && method._g851 && method._g1974)
				{   // reinsert extension method qualifier
					// The search uses the name with the _g1864 prefix followed by '(', so only
					// call forms are moved.
					string qualifiedName = _g1806._g1864 + name;
					if (method._g1646._g1906)
					{
						int callIndex = _g1363._g1399(line, qualifiedName + "(", 0, false, true);
						if (callIndex > -1)
						{
							string target;
							// When _g709._g716 accepts the text just before the call, the
							// expression ending there becomes the target, and i is set where the
							// target text is found. Otherwise i is the call itself.
							if (_g709._g716(line, callIndex))
							{
								target = _g1248._g1283(line, callIndex - 1, OperatorPrecedence.None).Trim();
							}
							else
							{
								target = "";
							}
							int openIndex = _g1353._g1361(line, '(', callIndex);
							int closeIndex = _g102._g107(line, openIndex, BracketType.Round);
							if (closeIndex > -1)
							{
								int i;
								if (target.Length == 0)
								{
									i = callIndex;
								}
								else
								{
									i = _g1353.Copyright_LorriVik_g1360(line, target, callIndex);
								}

								// afterClose is one past the matching ')', so the whole call,
								// target included, is passed to _g462._g483 as the range to
								// rewrite.
								int afterClose = closeIndex + 1;
								_g462._g483(ref line, qualifiedName, true, ref i, ref afterClose);
							}
						}
					}
					else if (method._g1646._g1907)
					{
						// This branch mirrors the previous one but passes the range to
						// _g462._g484.
						int callIndex = _g1363._g1399(line, qualifiedName + "(", 0, false, true);
						if (callIndex > -1)
						{
							string target;
							if (_g709._g716(line, callIndex))
							{
								target = _g1248._g1283(line, callIndex - 1, OperatorPrecedence.None).Trim();
							}
							else
							{
								target = "";
							}
							int openIndex = _g1353._g1361(line, '(', callIndex);
							int closeIndex = _g102._g107(line, openIndex, BracketType.Round);
							if (closeIndex > -1)
							{
								int i;
								if (target.Length == 0)
								{
									i = callIndex;
								}
								else
								{
									i = _g1353.Copyright_LorriVik_g1360(line, target, callIndex);
								}

								int afterClose = closeIndex + 1;
								_g462._g484(ref line, qualifiedName, true, ref i, ref afterClose);
							}
						}
					}
					else if (method._g1646._g1902)
					{	// rename the method part of the extension method
						// Only the method name in the qualified form is renamed to the _g1646 type
						// name. The arguments are left unchanged.
						_g731._g791(ref line, qualifiedName, method._g1646._g1794);
					}
				}

				if (addInvoke)
				{   // add .invoke after delegates
					position = -1;
					// This second scan passes false where the first passed _g851, so it sees the
					// delegate occurrences left after the earlier rewrites.
					while ((position = _g856._g859(line, name, scope, position, method._g1103, method._g1951, method._g1102, method._g1958, false, out qualifier, out arguments, className, out start, out end, method._g1109, strictMatch, Copyright_LorriVik_g855.UserCode)) > -1)
					{
						if (!isInstanceMatch || qualifier != _g1806._g1869)
						{
							// A name already ending in .Invoke has every .Invoke in the line
							// lowered to .invoke. Any other name gets .invoke right after it, so
							// handler(x) becomes handler.invoke(x).
							if (_g1353._g1358(name, ".Invoke"))
							{
								_g1363._g1392(ref line, ".Invoke", ".invoke", true, false, true);
							}
							else
							{
								line = line.Insert(position + name.Length, ".invoke");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the argument list of one call to match the declared parameters and returns the
		/// new text. It returns "" when there are more arguments than parameters or, with
		/// checkTypes, when any argument fails the type check. It fills omitted optional arguments
		/// with defaults, hoists inline ref/out declarations into inserted lines, converts ref/out
		/// arguments through ControlBlockType._g1651, and applies delegate rewrites to the rest.
		/// </summary>
		private static string ConvertArguments(ref string line, Copyright_LorriVik_g1750 block, string argumentText, int parameterCount, int requiredCount, string methodName, List<_g1963> parameters, StringBuilder insertedLines, List<string> lines, ref int insertCount, Dictionary<string, int> tempCounters, string qualifier, string arguments, out bool declarationsAdded, out bool tempsAdded, bool checkTypes, out bool mismatch)
		{
			declarationsAdded = false;
			tempsAdded = false;
			mismatch = false;
			string[] s = _g1363._g1397(argumentText, ',');
			if (s.Length > parameterCount)
			{
				return "";
			}
			// checkTypes comes from the method's _g1108 flag, which MarkOverloadsNeedingTemps sets
			// when overloads differ. Only those calls get the per-argument type test.
			if (checkTypes)
			{
				for (int i = 0; i < s.Length; i++)
				{
					if (!_g1442._g1488(s[i].Trim(), parameters[i]))
					{
						mismatch = true;
						return "";
					}
				}
			}
			// When _g1659._g1683 rewrites the argument text, it is split again so the loop works
			// on the updated pieces.
			if (_g1659._g1683(ref argumentText, parameterCount, parameters))
			{
				s = _g1363._g1397(argumentText, ',');
			}

			string result = "";
			bool hasDefaults = parameterCount > requiredCount;
			for (int i = 0; i < s.Length; i++)
			{
				s[i] = s[i].Trim();
				// Defaults fill only empty pieces, and only when the method has optional
				// parameters. With 3 parameters, 1 required and "a, , c", the middle piece becomes
				// parameters[1]'s default value.
				if (hasDefaults && s[i].Length == 0)
				{	// use default value
					s[i] = parameters[i]._g1967;
				}

				string s2 = s[i];
				// Parameters with _g1964 or the second mode flag set are handled here. An argument
				// already starting with tempRef_ is treated as converted and passed through
				// unchanged.
				if ((parameters[i]._g1964 || parameters[i].Copyright_LorriVik_g1965) && !_g1353._g1357(s[i], "tempRef_"))
				{	// variable references that are already converted should not be checked again
					// An argument of the form keyword, type, name is split into exactly three
					// parts. The type and name are declared on an inserted line, and the argument
					// is left as keyword plus name. A type of var takes the parameter's full type
					// instead.
					if (insertedLines != null && _g1353._g1357(s[i], _g1806._g1852 + " "))
					{   // declare variable that was declared inside of argument list
						string[] parseArg = _g1363._g1397(s[i], ' ');
						if (parseArg.Length == 3)
						{
							string type = parseArg[1].Trim();
							if (type == "var")
							{   // convert var to type name
								type = parameters[i]._g1794 + parameters[i].Copyright_LorriVik_g1115 + parameters[i]._g1556;
							}
							string name = parseArg[2].Trim();
							s[i] = _g1806._g1852 + " " + name;
							ControlBlockType scopedDeclarations = _g1248._g1296(line, block);
							_g1248._g1297(ref line, scopedDeclarations, insertedLines, type + " " + name + ";", lines, insertCount, ref declarationsAdded, "");
						}
					}

					// After the keyword is stripped, only the variable name remains. s2 still
					// holds the trimmed text from before any of these changes.
					bool matched = true;
					if (_g1353._g1357(s[i], _g1806.Copyright_LorriVik_g1860 + " "))
					{
						s[i] = s[i].Substring(_g1806.Copyright_LorriVik_g1860.Length + 1);
					}
					else if (_g1353._g1357(s[i], _g1806._g1852 + " "))
					{
						s[i] = s[i].Substring(_g1806._g1852.Length + 1);
					}
					else
					{	// didn't match specific pattern so skip this
						matched = false;
					}
					if (matched)
					{
						string typeName = parameters[i]._g1794;
						string genericArguments = parameters[i].Copyright_LorriVik_g1115;
						string arraySuffix = parameters[i]._g1556;
						// The parameter's type parts can be changed for this call through the
						// qualifier and arguments before they are joined into the type passed to
						// _g1651.
						_g667.Copyright_LorriVik_g670(false, arguments, parameters[i].Copyright_LorriVik_g1645, qualifier, ref typeName, ref genericArguments, ref arraySuffix);
						ControlBlockType._g1651(ref s[i], s2, typeName + genericArguments + arraySuffix, ref line, block, insertedLines, lines, ref insertCount, tempCounters, ref declarationsAdded, ref tempsAdded);
					}
				}
				else
				{	// delegate type that should have 'invoke' method called on it
					// Arguments for other parameters are given to the parameter's delegate info,
					// if any, which may rewrite the argument in place.
					_g1793 delegateInfo = parameters[i].Copyright_LorriVik_g1970(qualifier, arguments);
					if (delegateInfo != null)
					{
						bool changed;
						delegateInfo.Copyright_LorriVik_g1800(ref s[i], arguments, false, out changed);
					}
				}
				// Pieces are joined with ", " and no separator after the last, so "a,b" comes back
				// as "a, b".
				if (i == s.Length - 1)
				{
					result += s[i];
				}
				else
				{
					result = result + s[i] + ", ";
				}
			}
			return result;
		}

		/// <summary>
		/// Marks the new method and each same-named overload in the current scope with _g1108 when
		/// their parameters differ in ways that need argument type checks. That flag later becomes
		/// checkTypes in ConvertArguments. Only methods with at least one parameter take part.
		/// </summary>
		private static void MarkOverloadsNeedingTemps(_g1973 method, Dictionary<string, List<_g1973>> methodsByScopeName)
		{
			string scopeName = _g1054.Copyright_LorriVik_g1095;
			if (method._g1107 != null && method._g1107.Count > 0 && methodsByScopeName.ContainsKey(scopeName))
			{
				foreach (_g1973 other in methodsByScopeName[scopeName])
				{
					if (other._g1107 != null && other._g1107.Count > 0)
					{
						// Overlap means the other method accepts at least the new method's
						// required count and requires no more than it. For example, new required 2
						// and other with 3 parameters requiring 1 overlap; other requiring 3 does
						// not.
						bool countsOverlap = (other._g853 >= method._g1978 && !(other._g1978 > method._g1978));
						if (countsOverlap && other._g371 == method._g371)
						{   // match method name
							// Parameters are compared by position until the shorter list ends. A
							// difference in either mode flag marks both methods, and the delegate
							// comparison below still runs.
							for (int i = 0; i < method._g1107.Count; i++)
							{
								if (i == other._g1107.Count)
								{
									break;
								}
								if (method._g1107[i]._g1964 != other._g1107[i]._g1964)
								{
									other._g1108 = true;
									method._g1108 = true;
								}
								else if (method._g1107[i].Copyright_LorriVik_g1965 != other._g1107[i].Copyright_LorriVik_g1965)
								{
									other._g1108 = true;
									method._g1108 = true;
								}

								_g1793 methodType = method._g1107[i]._g1969();
								if (methodType == null)
								{
									// A parameter with no delegate info skips only the delegate
									// comparison for this parameter.
									continue;
								}
								_g1793 otherType = other._g1107[i]._g1969();
								if (otherType == null)
								{
									continue;
								}

								// Different _g1795 values mark both methods, and each parameter
								// records the other's value in its _g1968 list.
								if (methodType.Copyright_LorriVik_g1795 != otherType.Copyright_LorriVik_g1795)
								{
									other._g1108 = true;
									method._g1108 = true;
									other._g1107[i]._g1968.Add(methodType.Copyright_LorriVik_g1795);
									method._g1107[i]._g1968.Add(otherType.Copyright_LorriVik_g1795);
								}
								else if (methodType._g1799 && !otherType._g1799 || (!methodType._g1799 && otherType._g1799 || (methodType._g1799 && otherType._g1799 && !_g1987.Copyright_LorriVik_g1990(methodType._g1797, otherType._g1797))))
								{
									other._g1108 = true;
									method._g1108 = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Empties the local variable list. The other registries are kept.
		/// </summary>
		internal static void _g2007()
		{
			localVariables.Clear();
		}

		/// <summary>
		/// Removes locals whose _g1960 is -1. i is stepped back after each removal so the element
		/// that moves into that slot is checked too.
		/// </summary>
		internal static void _g2008()
		{
			for (int i = 0; i < localVariables.Count; i++)
			{
				if (localVariables[i].Copyright_LorriVik_g1960 == -1)
				{
					localVariables.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// Resets every registry except localVariables. The name-indexed collections are reset
		/// through _g1431 instead of Clear.
		/// </summary>
		internal static void _g234()
		{
			eventsByScope.Clear();
			globalEvents.Clear();
			interfacesByName.Clear();
			fieldsByName._g1431();
			fieldsByScope.Clear();
			methodsByName._g1431();
			methodsByScope.Clear();
			extensionMethodsByName._g1431();
			overloadsByScope.Clear();
			nameGroupsByType.Clear();
			linkedNamesByType.Clear();
		}

		/// <summary>
		/// Parses a declaration's parameter list into counts and parameter entries. For "int
		/// Sum(int a, int b = 2)" it gives parameterCount 2, requiredCount 1 and a default of "2"
		/// for b. When no list text is found, the counts stay 0 and parameters stays null.
		/// </summary>
		internal static void _g2009(string declaration, bool isIndexer, string genericParameters, out int parameterCount, out int requiredCount, out List<_g1963> parameters)
		{
			parameterCount = 0;
			requiredCount = 0;
			parameters = null;
			string s = "";
			if (isIndexer)
			{
				int i = _g1353._g1359(declaration, "this[");
				if (i > -1)
				{
					// The text is read from the bracket right after "this", so for "this[int i]"
					// starting at 10 the read begins at 14.
					int bracketIndex = i + "this".Length;
					if (bracketIndex > -1)
					{
						s = _g102._g103(declaration, bracketIndex, BracketType.Square).Trim();
					}
				}
			}
			else
			{
				int i = _g1353._g1361(declaration, '(');
				if (i > -1)
				{
					s = _g102._g103(declaration, i, BracketType.Round).Trim();
				}
			}
			if (s.Length > 0)
			{
				// A lone __arglist becomes a single required parameter of that name and type, and
				// no further parsing is done.
				if (s == "__arglist")
				{
					parameterCount = 1;
					requiredCount = 1;
					parameters = new List<_g1963>();
					parameters.Add(new _g1963("__arglist", false, false, "", "__arglist", "", "", new GenericTypeIndexes()));
					return;
				}

				string[] parts = _g1363._g1397(s, ',');
				parameterCount = parts.Length;
				parameters = new List<_g1963>();
				for (int index = 0; index < parts.Length; index++)
				{	// add parameters
					// A part whose trimmed start passes the '[' test is first rewritten in place
					// by another helper, before its modifiers, name and type are read.
					if (_g1353.Copyright_LorriVik_g1355(parts[index].TrimStart(new char[0]), '['))
					{
						Copyright_LorriVik_g265._g271(ref parts[index]);
					}

					_g1698.Copyright_LorriVik_g1710(parts[index], out string modifiers, out string parameterName, out string parameterType, out string arraySuffix, out bool isParams, out string typeArguments, out bool hasDefault);
					string defaultArgVal = "";
					if (hasDefault)
					{	// contains a default value
						int i = _g1353._g1361(parts[index], '=');
						// The default value is everything after the '=' position, trimmed. Any
						// parameter without a default adds to requiredCount.
						defaultArgVal = parts[index].Substring(i + 1).Trim();
					}
					else
					{
						requiredCount++;
					}

					// determine parameter mode
					bool isOut = false;
					bool isRef = false;
					// Only the two _g1806 modifier tokens set a mode. Any other modifier leaves
					// both isOut and isRef false.
					if (modifiers == _g1806.Copyright_LorriVik_g1860)
					{
						isOut = true;
					}
					else if (modifiers == _g1806._g1852)
					{
						isRef = true;
					}

					GenericTypeIndexes typeInfo = _g667._g671(genericParameters, parameterType, typeArguments);
					parameters.Add(new _g1963(parameterName, isOut, isRef, defaultArgVal, _g1698._g1712(parameterType), arraySuffix, typeArguments, typeInfo));
				}
			}
		}

		/// <summary>
		/// Passes the line and class names, with the field, method and event registries, to
		/// _g1179._g1244, so that helper reads and fills these same collections.
		/// </summary>
		internal static void _g1244(string line, string className, string baseClassName)
		{
			_g1179._g1244(line, className, baseClassName, fieldsByScope, fieldsByName, methodsByScope, methodsByName, eventsByScope, globalEvents);
		}

		internal static void Copyright_LorriVik_g1245(string line, string className, string baseClassName)
		{
			_g1179.Copyright_LorriVik_g1245(line, className, baseClassName, fieldsByScope, fieldsByName, methodsByScope, methodsByName, eventsByScope, globalEvents);
		}

		/// <summary>
		/// Handles one method header line. Operator declarations, recognised by _g171._g189, are
		/// recorded on the current type info as operator kinds and nothing else is done. Other
		/// headers with a method name are registered through AddMethod, marked declaration-only in
		/// interfaces and for abstract headers, with constructors detected for class bodies.
		/// </summary>
		internal static void Copyright_LorriVik_g2010(string line, bool inInterface, string interfaceName, List<string> lines, int lineIndex, LineKind lineKind)
		{
			if (_g171._g189(line))
			{
				Copyright_LorriVik_g1980 typeInfo = _g1179._g1188;
				if (typeInfo != null)
				{
					OperatorKind operation = _g731._g744(line);
					// Operators that _g731._g744 cannot convert are not recorded. The operator
					// list on the type info is created on first use.
					if (operation != OperatorKind.OpNotConverted)
					{
						if (typeInfo._g1984 == null)
						{
							typeInfo._g1984 = new List<_g727>();
						}
						typeInfo._g1984.Add(new _g727(operation));
					}
				}
				return;
			}

			string methodName = _g171._g212(line, out bool isGeneric, out string signature);

			if (methodName.Length > 0)
			{   // found methods
				bool isIndexer = _g171._g187(line);
				if (inInterface)
				{
					AddMethod(_g171.Copyright_LorriVik_g190(line), methodName, interfaceName, line, false, isIndexer, lines, lineIndex, true, signature);
				}
				else
				{
					string className = _g1054._g1088();
					if (lineKind == LineKind.AbstractMethodHeader)
					{
						AddMethod(_g171.Copyright_LorriVik_g190(line), methodName, className, line, false, isIndexer, lines, lineIndex, true, signature);
					}
					else
					{
						string modifier = _g171.Copyright_LorriVik_g190(line);
						bool isConstructor = false;
						// Inside a class (_g1054._g1077 above 0) a method named like the class is
						// a constructor. With no class name, the trimmed line must start with the
						// modifier or the _g1865 token, then the name and '('.
						if (_g1054._g1077 > 0 && methodName == className)
						{   // constructor
							isConstructor = true;
						}
						else if (className.Length == 0)
						{
							if (_g1353._g1357(line.TrimStart(new char[0]), modifier + " " + methodName + "(") || _g1353._g1357(line.TrimStart(new char[0]), _g1806.Copyright_LorriVik_g1865 + " " + methodName + "("))
							{
								isConstructor = true;
							}
						}
						AddMethod(modifier, methodName, className, line, isConstructor, isIndexer, lines, lineIndex, false, signature);
					}
				}
			}
		}

		/// <summary>
		/// Registers a declaration-only method under the current class, with no signature text and
		/// with the constructor and indexer flags off.
		/// </summary>
		internal static void _g2011(string line, List<string> lines, int lineIndex)
		{
			string methodName = _g171._g212(line);

			if (methodName.Length > 0)
			{   // found methods
				AddMethod(_g171.Copyright_LorriVik_g190(line), methodName, _g1054._g1088(), line, false, false, lines, lineIndex, true, "");
			}
		}

		/// <summary>
		/// Builds method info for a declaration and files it by its modifier. Methods with the
		/// modifier that AddMethod treats as static go under the current scope name; all others go
		/// under typeName. Both dictionaries create a list the first time a key is used.
		/// </summary>
		internal static void _g2012(string declaration, string typeName, List<string> lines, int lineIndex, Dictionary<string, List<_g1987>> staticMethods, Dictionary<string, List<_g1987>> instanceMethods)
		{
			_g1987 methodInfo;
			_g462._g528(declaration, typeName, lines, lineIndex, out methodInfo);

			// The parameter parse writes straight into methodInfo's count and parameter members,
			// so they are filled before the entry is stored.
			_g2009(declaration, false, "", out methodInfo._g372, out methodInfo._g373, out methodInfo._g1107);

			if (_g171.Copyright_LorriVik_g190(declaration) == _g1806._g1856)
			{
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				if (!staticMethods.ContainsKey(scopeName))
				{
					staticMethods.Add(scopeName, new List<_g1987>());
				}
				staticMethods[scopeName].Add(methodInfo);
			}
			else
			{
				if (!instanceMethods.ContainsKey(typeName))
				{
					instanceMethods.Add(typeName, new List<_g1987>());
				}
				instanceMethods[typeName].Add(methodInfo);
			}
		}

		/// <summary>
		/// Registers an event after resolving its delegate signature from three sources in order:
		/// registered delegates, then two _g398 tables. If none of them knows the type name and
		/// type-argument count, the event is not registered. Non-instance events are also added to
		/// globalEvents so every scope can find them.
		/// </summary>
		internal static void _g2013(string line, string name, string delegateType, string ownerName, bool isStatic, bool isInstance, bool isPublic)
		{
			_g667._g681(delegateType, out string typeName, out string typeArguments);

			int typeArgumentCount;
			if (typeArguments.Length > 0)
			{
				_ = _g102._g103(typeArguments, 0, BracketType.Angle).Trim();
				typeArgumentCount = _g667._g677(typeArguments);
			}
			else
			{
				typeArgumentCount = 0;
			}

			_g1991 signature = null;
			_g1987 methodInfo = Copyright_LorriVik_g230._g236(typeName, typeArgumentCount);
			if (methodInfo != null)
			{
				signature = new _g1991(methodInfo.Copyright_LorriVik_g1635, methodInfo._g1636, methodInfo._g1637, methodInfo._g849);
			}
			else
			{
				_g1634 knownDelegate = _g398.Copyright_LorriVik_g400._g67(typeName, typeArgumentCount);
				if (knownDelegate != null)
				{
					signature = new _g1991(knownDelegate.Copyright_LorriVik_g1635, knownDelegate._g1636, knownDelegate._g1637, knownDelegate._g849);
				}
				else
				{
					_g1634 otherDelegate = _g398._g401._g67(typeName, typeArgumentCount);
					if (otherDelegate != null)
					{
						signature = new _g1991(otherDelegate.Copyright_LorriVik_g1635, otherDelegate._g1636, otherDelegate._g1637, otherDelegate._g849);
					}
					else
					{
						return;
					}
				}
			}

			_g1992 eventInfo = new _g1992(name, signature, delegateType, ownerName, isStatic, isInstance, isPublic);
			string s = _g1054.Copyright_LorriVik_g1095;
			if (!eventsByScope.ContainsKey(s))
			{
				eventsByScope.Add(s, new List<_g1992>());
			}
			eventsByScope[s].Add(eventInfo);
			if (!isInstance)
			{
				globalEvents.Add(eventInfo);
			}
		}

		/// <summary>
		/// Converts event references in one line when _g1686._g1687 is set. It handles
		/// current-scope events at class level first, then global events. A conversion can replace
		/// the line with "ignore", and the later calls still run on that text.
		/// </summary>
		internal static void _g2014(ref string line, LineKind lineKind, Copyright_LorriVik_g1750 block, List<string> lines, int lineIndex, string className, StringBuilder insertedLines)
		{
			if (!_g1686._g1687)
			{
				return;
			}
			string scopeName = _g1054.Copyright_LorriVik_g1095;
			if (eventsByScope.ContainsKey(scopeName))
			{
				for (int i = 0; i < eventsByScope[scopeName].Count; i++)
				{
					ConvertEventReferences(ref line, lineKind, eventsByScope[scopeName][i], _g1554.ClassLevel, lines, lineIndex, block, className, insertedLines);
				}
			}
			for (int i = 0; i < globalEvents.Count; i++)
			{
				ConvertEventReferences(ref line, lineKind, globalEvents[i], _g1554.Global, lines, lineIndex, block, className, insertedLines);
			}
		}

		/// <summary>
		/// Rewrites one event's uses in a line. At class level, a reference ending in ')' is
		/// treated as raising the event: a loop over the listeners that calls invoke is appended to
		/// insertedLines, and the line becomes "ignore". Otherwise each += and -= becomes
		/// addListener or removeListener, with the handler name as the listener key.
		/// </summary>
		private static void ConvertEventReferences(ref string line, LineKind lineKind, _g1992 eventInfo, _g1554 scope, List<string> lines, int lineIndex, Copyright_LorriVik_g1750 block, string className, StringBuilder insertedLines)
		{
			int i = -1;
			int start, end;
			string qualifier;
			if (scope == _g1554.ClassLevel)
			{
				string arguments;
				if ((i = _g856._g859(line, eventInfo._g371, scope, i, eventInfo._g1103, eventInfo._g1951, false, "", false, out qualifier, out arguments, className, out start, out end, null, false, Copyright_LorriVik_g855.UserCode)) > -1 && line[end - 1] == ')')
				{
					int closeIndex = end - 1;
					int l = _g102._g108(line, closeIndex, BracketType.Round);
					if (l > -1)
					{
						string eventArgs = _g102._g103(line, l, closeIndex).Trim();
						string indent = _g1363.Copyright_LorriVik_g1370(line);
						string listenerType;
						// Plain EventHandler listeners are typed with the tangible.EventArgs
						// argument. Any other event keeps its declared delegate type.
						if (eventInfo._g1994 == "EventHandler" || eventInfo._g1994 == "System.EventHandler")
						{
							listenerType = eventInfo._g1994 + "<tangible.EventArgs>";
						}
						else
						{
							listenerType = eventInfo._g1994;
						}
						// The _g544._g551 option selects an explicit iterator loop with a cast.
						// Otherwise an enhanced for loop is generated.
						if (_g544._g551)
						{
							insertedLines.Append(_g1363._g1368 + indent + "for (Iterator iterator = " + eventInfo._g371 + ".listeners().iterator(); iterator.hasNext();)");
							insertedLines.Append(_g1363._g1368 + indent + "{");
							insertedLines.Append(_g1363._g1368 + indent + _g1566._g1589 + listenerType + " listener = (" + listenerType + ")(iterator.next());");
							insertedLines.Append(_g1363._g1368 + indent + _g1566._g1589 + "listener.invoke(" + eventArgs + ");");
							insertedLines.Append(_g1363._g1368 + indent + "}");
						}
						else
						{
							insertedLines.Append(_g1363._g1368 + indent + "for (" + listenerType + " listener : " + eventInfo._g371 + ".listeners())");
							insertedLines.Append(_g1363._g1368 + indent + "{");
							insertedLines.Append(_g1363._g1368 + indent + _g1566._g1589 + "listener.invoke(" + eventArgs + ");");
							insertedLines.Append(_g1363._g1368 + indent + "}");
						}

						line = "ignore";
						return;
					}
				}
			}

			i = -1;
			while ((i = _g856.Copyright_LorriVik_g860(line, eventInfo._g371, scope, i, eventInfo._g1103, eventInfo._g1951, false, "", out qualifier, className, out start, out end, false, Copyright_LorriVik_g855.UserCode)) > -1)
			{
				if (_g1363.Copyright_LorriVik_g1375(line.Substring(end).TrimStart(new char[0]), "+=", false, true))
				{
					string lambdaArgs = eventInfo._g1993._g1636;
					// For generic events, type parameter names in the lambda argument text are
					// replaced by the event's actual types, but only when both lists have the same
					// count. For example, with parameters T1, T2 and an event type ending <int,
					// string>, every T1 becomes int and every T2 becomes string.
					if (eventInfo._g1993.Copyright_LorriVik_g1635.Length > 0 && _g1353._g1356(eventInfo._g1994, '>'))
					{
						string matchingArgs = _g102._g103(eventInfo._g1993.Copyright_LorriVik_g1635, 0, eventInfo._g1993.Copyright_LorriVik_g1635.Length - 1).Trim();

						int rightArrowPos = eventInfo._g1994.Length - 1;
						int l = _g102.Copyright_LorriVik_g120(eventInfo._g1994, rightArrowPos);
						if (l > -1)
						{
							string eventTypeArgs = _g102._g103(eventInfo._g1994, l, rightArrowPos).Trim();

							string[] eventTypes = _g1363._g1397(eventTypeArgs, ',');
							string[] matchingTypes = _g1363._g1397(matchingArgs, ',');
							if (eventTypes.Length == matchingTypes.Length)
							{   // successful match - replace arguments in lambda
								for (int index = 0; index < matchingTypes.Length; index++)
								{
									_g1363._g1393(ref lambdaArgs, matchingTypes[index], eventTypes[index], false, false, true);
								}
							}
						}
					}

					int valueStart = _g1353._g1361(line, '=', end) + 1;
					string handler = line.Substring(valueStart).Trim().TrimEnd(new char[] { ';' });
					// A bare handler name produces addListener("name", args -> name + call
					// suffix). The delegate's _g849 flag adds "return " before the call.
					if (_g709._g713(handler))
					{
						line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".addListener(\"" + handler + "\", " + lambdaArgs + " -> " + (eventInfo._g1993._g849 ? "return " : "") + handler + eventInfo._g1993._g1637 + ");";
					}
					else if (_g1363.Copyright_LorriVik_g1375(handler, _g1806._g1848, false, true))
					{   // example: Event4 += new Delegate1Int32ReturnVoid(this.delegate1Int32ReturnVoid);
						if (_g1353._g1358(line, ");"))
						{
							// On a line ending in ");", closeIndex points at that ')', and the
							// bracket text before it gives the handler target passed to
							// addListener.
							int closeIndex = line.Length - 2;
							int l = _g102._g108(line, closeIndex, BracketType.Round);
							if (l > -1)
							{
								string target = _g102._g103(line, l, closeIndex).Trim();
								line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".addListener(\"" + target + "\", " + lambdaArgs + " -> " + (eventInfo._g1993._g849 ? "return " : "") + target + eventInfo._g1993._g1637 + ");";
							}
						}
					}
					else if (_g1363.Copyright_LorriVik_g1375(handler, "(", false, true))
					{   // example: eventHandler += (param1, param1) => this.method(param1, param2);
						int closeIndex = _g102._g107(handler, 0, BracketType.Round);
						if (closeIndex > -1 && closeIndex < handler.Length - 1)
						{
							string temp2 = handler.Substring(closeIndex + 1);
							// A lambda handler is passed through as the listener. A parenthesised
							// expression followed by a name uses that name as the key and the call
							// target.
							if (_g1353._g1357(temp2.TrimStart(new char[0]), "=>"))
							{
								int i2 = _g1353._g1361(line, '(', valueStart);
								line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".addListener(" + line.Substring(i2).TrimEnd(new char[] { ';' }) + ");";
							}
							else if (_g709._g713(temp2))
							{
								line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".addListener(\"" + temp2 + "\", " + lambdaArgs + " -> " + (eventInfo._g1993._g849 ? "return " : "") + temp2 + eventInfo._g1993._g1637 + ");";
							}
						}
					}
				}
				else if (_g1363.Copyright_LorriVik_g1375(line.Substring(end).TrimStart(new char[0]), "-=", false, true))
				{
					// Removal mirrors addition, but only the handler name is passed to
					// removeListener, so it must equal the key used when the listener was added.
					int valueStart = _g1353._g1361(line, '=', end) + 1;
					string handler = line.Substring(valueStart).Trim().TrimEnd(new char[] { ';' });
					if (_g709._g713(handler))
					{
						line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".removeListener(\"" + handler + "\");";
					}
					else if (_g1363.Copyright_LorriVik_g1375(handler, _g1806._g1848, false, true))
					{   // example: Event4 -= new Delegate1Int32ReturnVoid(this.delegate1Int32ReturnVoid);
						if (_g1353._g1358(line, ");"))
						{
							int closeIndex = line.Length - 2;
							int l = _g102._g108(line, closeIndex, BracketType.Round);
							if (l > -1)
							{
								string target = _g102._g103(line, l, closeIndex).Trim();
								line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".removeListener(\"" + target + "\");";
							}
						}
					}
					else if (_g1363.Copyright_LorriVik_g1375(handler, "(", false, true) && !_g1353._g1358(line, "=>"))
					{
						int closeIndex = _g102._g107(handler, 0, BracketType.Round);
						if (closeIndex > -1 && closeIndex < handler.Length - 1)
						{
							string temp2 = handler.Substring(closeIndex + 1);
							if (_g709._g713(temp2))
							{
								line = _g1363.Copyright_LorriVik_g1370(line) + (qualifier.Length > 0 ? qualifier + "." : "") + eventInfo._g371 + ".removeListener(\"" + temp2 + "\");";
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers an interface. Unless its modifier is the one AddMethod treats as static, the
		/// interface is added to interfacesByName with its type-parameter count, or 0 when
		/// hasTypeParameters is false. A type info is always created and passed on to _g1179 and
		/// _g321.
		/// </summary>
		internal static void Copyright_LorriVik_g2015(string declaration, string interfaceName, string fullName, bool hasTypeParameters, List<string> typeParameters)
		{
			Copyright_LorriVik_g1995 interfaceInfo;
			if (_g171.Copyright_LorriVik_g190(declaration) != _g1806._g1856)
			{
				interfaceInfo = new Copyright_LorriVik_g1995(interfaceName, fullName, hasTypeParameters ? typeParameters.Count : 0);
				if (!interfacesByName.ContainsKey(interfaceName))
				{
					interfacesByName.Add(interfaceName, new List<Copyright_LorriVik_g1995>());
				}
				interfacesByName[interfaceName].Add(interfaceInfo);
			}

			Copyright_LorriVik_g1980 typeInfo = new Copyright_LorriVik_g1980(interfaceName, fullName, _g1178.InterfaceType, typeParameters);
			_g1179._g1003(interfaceName, typeInfo);
			_g321._g329(_g1054._g1093, interfaceName, "", false);
		}

		/// <summary>
		/// Registers a field (isMember) or a local variable. Members go under the current scope,
		/// and non-static, non-protected members are also indexed by name. A local whose name
		/// already passes _g1199 is first handed to another helper with the local list, and the new
		/// entry is still added afterwards.
		/// </summary>
		internal static void _g2016(string name, string className, bool isMember, string modifier, string typeName, bool isStatic, string arraySuffix, bool isConstant, bool isProtected, string fullTypeName, bool isReadOnly, int declarationLine, bool isInterfaceType, _g553 valueKind)
		{
			if (name.Length == 0)
			{
				return;
			}

			bool isClassLevel = (modifier == _g1806._g1856);
			bool isFunctionType = false;
			string functionName = "";
			// The function-type test runs only for names longer than one character. Shorter names
			// keep isFunctionType false and an empty functionName.
			if (name.Length > 1)
			{
				isFunctionType = JavaTargetCommonOptions._g806(name);
				if (isFunctionType)
				{
					functionName = JavaTargetCommonOptions._g807(name);
				}
			}
			bool isLinked = false;
			_g1947 functionKind = _g1947.None;
			_g1949 field = new _g1949(name, className, isClassLevel, fullTypeName, typeName, arraySuffix, isStatic, isConstant, isProtected, isReadOnly, declarationLine, isInterfaceType, isFunctionType, functionName, false, isLinked, functionKind, valueKind);

			if (isMember)
			{
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				if (!fieldsByScope.ContainsKey(scopeName))
				{
					fieldsByScope.Add(scopeName, new List<_g1949>());
				}
				fieldsByScope[scopeName].Add(field);
				if (!isClassLevel && !isProtected)
				{
					fieldsByName._g1433(field, name);
				}
			}
			else
			{
				if (_g1199(name))
				{
					Copyright_LorriVik_g265._g317(name, localVariables);
				}
				localVariables.Add(field);
			}
		}

		/// <summary>
		/// Registers a named static, read-only entry under typeName, and links it to every earlier
		/// name in the same group, in both directions. Adding A, B and C to one group leaves A
		/// linked to B and C, B to A and C, and C to A and B. The first name in a group only
		/// creates the group.
		/// </summary>
		internal static void _g2017(string name, string groupName, string typeName)
		{
			if (name.Length == 0)
			{
				return;
			}

			_g1949 field = new _g1949(name, typeName, false, typeName, "", "", true, false, false, true, 0, false, false, "", true, false, _g1947.None, _g553.None);
			fieldsByName._g1433(field, name);
			// A null group name registers the entry by name only, with no grouping or links.
			if (groupName != null)
			{
				if (!nameGroupsByType.ContainsKey(typeName))
				{
					nameGroupsByType.Add(typeName, new Dictionary<string, List<string>>());
				}
				if (nameGroupsByType[typeName].ContainsKey(groupName))
				{
					if (!linkedNamesByType.ContainsKey(typeName))
					{
						linkedNamesByType.Add(typeName, new Dictionary<string, List<string>>());
					}
					if (!linkedNamesByType[typeName].ContainsKey(name))
					{
						linkedNamesByType[typeName].Add(name, new List<string>());
					}
					foreach (string existing in nameGroupsByType[typeName][groupName])
					{
						linkedNamesByType[typeName][name].Add(existing);
						if (!linkedNamesByType[typeName].ContainsKey(existing))
						{
							linkedNamesByType[typeName].Add(existing, new List<string>());
						}
						linkedNamesByType[typeName][existing].Add(name);
					}
				}
				else
				{
					nameGroupsByType[typeName].Add(groupName, new List<string>());
				}
				nameGroupsByType[typeName][groupName].Add(name);
			}
		}

		/// <summary>
		/// Returns a new list of the names linked to name under typeName, so callers can change it
		/// without touching the registry. If typeName is not a direct key, _g1442 searches the
		/// registry instead. Returns null when nothing is found.
		/// </summary>
		internal static List<string> _g2018(string typeName, string name)
		{
			Dictionary<string, List<string>> linkedNames = null;
			if (linkedNamesByType.ContainsKey(typeName))
			{
				linkedNames = linkedNamesByType[typeName];
			}
			else
			{
				linkedNames = _g1442.Copyright_LorriVik_g1490<Dictionary<string, List<string>>>(typeName, linkedNamesByType);
			}
			if (linkedNames != null && linkedNames.ContainsKey(name))
			{
				List<string> result = new List<string>();
				foreach (string linkedName in linkedNames[name])
				{
					result.Add(linkedName);
				}
				return result;
			}
			return null;
		}

		/// <summary>
		/// Builds a method entry from a declaration and files it in the registries. It sorts out
		/// the event, delegate and abstract forms, the generic parameters, the checked-exception
		/// flags, parameters with defaults and modes, and overload records. Overloads are then
		/// marked for type checks, and the entry goes into the scope or extension registry and the
		/// by-name index.
		/// </summary>
		private static void AddMethod(string modifier, string methodName, string className, string declaration, bool isConstructor, bool isIndexer, List<string> lines, int lineIndex, bool isDeclarationOnly, string signature)
		{
			if (methodName.Length == 0)
			{
				return;
			}
			bool isStatic = (modifier == _g1806._g1856);
			bool isExtension = _g1698._g1711(declaration);
			bool isProtected = (!isStatic && modifier == "protected");
			bool isDelegateDeclaration = false;
			bool isAbstractDelegate = false;
			bool isEventDeclaration = false;
			// Unless the method is a constructor or the declaration has the _g1876 token, it is an
			// event when the _g1851 token appears. Otherwise it is a delegate when _g171._g204
			// finds a body and an abstract delegate when it does not.
			if (!isConstructor && _g1363.Copyright_LorriVik_g1400(declaration, _g1806._g1876, 0, false, true) == -1)
			{
				if (_g1363.Copyright_LorriVik_g1400(declaration, _g1806._g1851, 0, false, true) > -1)
				{
					isEventDeclaration = true;
				}
				else
				{
					int bodyIndex = _g171._g204(declaration);
					if (bodyIndex > -1)
					{
						isDelegateDeclaration = true;
						isAbstractDelegate = false;
					}
					else
					{
						isDelegateDeclaration = false;
						isAbstractDelegate = true;
					}
				}
			}

			// check for a function type
			bool isFunctionType = false;
			string functionName = "";
			if (methodName.Length > 1 && !isAbstractDelegate && !isConstructor)
			{
				isFunctionType = JavaTargetCommonOptions._g806(methodName);
				if (isFunctionType)
				{
					functionName = JavaTargetCommonOptions._g807(methodName);
				}
			}

			string returnType, arraySuffix, genericArguments, returnDeclaration;
			if (isDelegateDeclaration || isAbstractDelegate || isEventDeclaration)
			{
				returnDeclaration = _g171._g209(declaration);
				_g1248.Copyright_LorriVik_g1255(returnDeclaration, out returnType, out genericArguments, out arraySuffix);
			}
			else
			{
				returnType = "";
				arraySuffix = "";
				genericArguments = "";
			}
			string genericParameters = "";
			if (!isAbstractDelegate)
			{
				int i = _g1353._g1361(declaration, '(');
				// The angle-bracket group just before '(' is taken whole, so "public void
				// test123<T>(T callback)" gives "<T>".
				if (i > -1 && _g1363.Copyright_LorriVik_g1415(declaration, i - 1) == '>')
				{   // format of: public void test123<T>(T callback)
					int l = _g1353._g1362(declaration, '>', i - 1);
					int openIndex = _g102.Copyright_LorriVik_g120(declaration, l);
					if (openIndex > -1)
					{
						genericParameters = declaration.Substring(openIndex, 1 + l - openIndex);
					}
				}
			}

			GenericTypeIndexes typeInfo = _g667._g671(genericParameters, returnType, genericArguments);
			CSharpToJavaConverter.JavaType delegateInfo;
			if (isDelegateDeclaration || isAbstractDelegate)
			{
				delegateInfo = new CSharpToJavaConverter.JavaType(returnType, genericArguments, arraySuffix, false, typeInfo, false, _g553.None);
			}
			else
			{
				delegateInfo = null;
			}

			// check for declared exceptions
			bool throwsChecked = false;
			bool throwsUnchecked = false;
			// Declaration-only methods read their exception flags from the last curly block in the
			// declaration. For abstract delegates, a flag is set when the line scan did not find
			// that kind.
			if (isDeclarationOnly)
			{
				int l2 = _g102._g108(declaration, declaration.Length - 1, BracketType.Curly);
				if (l2 > -1)
				{
					int closeIndex = _g102._g107(declaration, l2, BracketType.Curly);
					string body = declaration.Substring(l2, 1 + closeIndex - l2);
					_g171.Copyright_LorriVik_g210(body, out throwsChecked, out throwsUnchecked);
				}
			}
			else if (isAbstractDelegate)
			{
				_g171._g207(lines, lineIndex, out bool foundUnchecked, out bool foundChecked, out int bodyStart, out int bodyEnd);
				if (!foundUnchecked)
				{
					throwsUnchecked = true;
				}
				if (!foundChecked)
				{
					throwsChecked = true;
				}
			}

			int parameterCount = 0;
			int requiredCount = 0;
			List<_g1963> parameters = null;
			if (declaration.Length > 0)
			{   // add default values, ref/out modes and .NET types
				_g2009(declaration, isIndexer, genericParameters, out parameterCount, out requiredCount, out parameters);
			}

			bool isLinked = false;
			_g1947 functionKind = _g1947.None;
			// Methods with a signature, other than constructors, indexers and abstract delegates,
			// are recorded per scope under a key built from the name and parameters. _g2032 later
			// reads that key to find overloads.
			if (signature.Length > 0 && functionKind == _g1947.None && !isConstructor && !isIndexer && !isAbstractDelegate)
			{   // record interface and class methods to compare with argument definitions
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				if (!overloadsByScope.ContainsKey(scopeName))
				{
					overloadsByScope.Add(scopeName, new Dictionary<string, List<_g1996>>());
				}
				string key = _g1996.Copyright_LorriVik_g2000(methodName, parameters);
				if (!overloadsByScope[scopeName].ContainsKey(key))
				{
					overloadsByScope[scopeName].Add(key, new List<_g1996>());
				}
				overloadsByScope[scopeName][key].Add(new _g1996(methodName, signature, parameters));
			}

			_g1973 method = new _g1973(methodName, className, isIndexer, delegateInfo, isStatic, isProtected, isAbstractDelegate, isDelegateDeclaration, isConstructor, isExtension, throwsChecked, throwsUnchecked, parameterCount, requiredCount, parameters, isFunctionType, functionName, isLinked, functionKind);
			// This runs before the new method is stored, so it is never compared with itself.
			MarkOverloadsNeedingTemps(method, methodsByScope);
			// A declaration whose parameter list opens with the _g1869 token is filed as an
			// extension method on its first parameter's type, with that parameter removed and both
			// counts lowered by one. M(recv, int b) is stored with the single parameter b, and
			// _g1977 keeps the declaring owner.
			bool isExtensionDeclaration = isExtension && _g1363.Copyright_LorriVik_g1400(declaration, "(" + _g1806._g1869 + " ", 0, false, true) > -1;
			if (isExtensionDeclaration)
			{   // need a new expected signature without the first extension parameter
				List<_g1963> remainingParameters = new List<_g1963>();
				remainingParameters.AddRange(parameters);
				remainingParameters.RemoveAt(0);
				_g1973 extensionMethod = new _g1973(methodName, parameters[0]._g1794, isIndexer, delegateInfo, isStatic, isProtected, isAbstractDelegate, isDelegateDeclaration, false, false, throwsChecked, throwsUnchecked, parameterCount - 1, requiredCount - 1, remainingParameters, isFunctionType, functionName, isLinked, functionKind);
				extensionMethod._g1977 = extensionMethod._g1951;
				extensionMethod._g1951 = parameters[0]._g1794;
				extensionMethod._g1109._g854 = parameters[0]._g1556;
				extensionMethod._g1102 = parameters[0].Copyright_LorriVik_g1115.Length > 0;
				extensionMethodsByName._g1433(extensionMethod, methodName);
			}
			else
			{
				string scopeName = _g1054.Copyright_LorriVik_g1095;
				if (!methodsByScope.ContainsKey(scopeName))
				{
					methodsByScope.Add(scopeName, new List<_g1973>());
				}
				methodsByScope[scopeName].Add(method);
			}

			// Every non-static method without _g1957 is also indexed by name. For extension
			// declarations the full method entry is indexed, not the reduced one.
			if (!isStatic && !method._g1957)
			{
				methodsByName._g1433(method, methodName);
			}
		}

		/// <summary>
		/// Converts references to fields registered under the current scope, at class level. Fields
		/// whose name is absent from the line are skipped without a search. The reserved _g1874
		/// name is skipped when requested, and stop ends the loop.
		/// </summary>
		internal static void _g2019(ref string line, bool skipReservedName, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, out bool stop, Dictionary<string, int> tempCounters, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			if (fieldsByScope.Count == 0)
			{
				return;
			}

			string s = _g1054.Copyright_LorriVik_g1095;
			List<_g1949> fields;
			if (fieldsByScope.ContainsKey(s))
			{
				fields = fieldsByScope[s];
			}
			else
			{
				return;
			}

			for (int i = 0; i < fields.Count; i++)
			{
				if (_g1363._g1399(line, fields[i]._g371, 0, false, true) != -1)
				{
					if (!skipReservedName || !(fields[i]._g371 == _g1806._g1874))
					{
						ConvertFieldReferences(ref line, fields[i], _g1554.ClassLevel, insertedLines, lines, lineIndex, ref insertCount, className, strictMatch, out stop, tempCounters, block);
						if (stop)
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts enclosing-scope fields flagged _g1165 or _g1957 that are not static (_g1103),
		/// using the Global scope. It runs only when both the scope name and _g1089 contain a '.';
		/// the scope is cut at its last '.'.
		/// </summary>
		internal static void Copyright_LorriVik_g2020(ref string line, bool skipReservedName, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, out bool stop, Dictionary<string, int> tempCounters, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			if (fieldsByScope.Count == 0)
			{
				return;
			}

			string s = _g1054.Copyright_LorriVik_g1095;
			List<_g1949> fields;
			if (s.Contains(".") && _g1054._g1089.Contains("."))
			{
				int i = _g1353._g1362(s, '.');
				s = s.Substring(0, i);
				if (fieldsByScope.ContainsKey(s))
				{
					fields = fieldsByScope[s];
				}
				else
				{
					return;
				}
			}
			else
			{
				return;
			}

			for (int i = 0; i < fields.Count; i++)
			{
				if (fields[i].Copyright_LorriVik_g1165 || fields[i]._g1957)
				{
					if (!fields[i]._g1103 && _g1363._g1399(line, fields[i]._g371, 0, false, true) != -1)
					{
						if (!skipReservedName || !(fields[i]._g371 == _g1806._g1874))
						{
							ConvertFieldReferences(ref line, fields[i], _g1554.Global, insertedLines, lines, lineIndex, ref insertCount, className, strictMatch, out stop, tempCounters, block);
							if (stop)
							{
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts static (_g1103) fields of the enclosing scope at class level. Together with the
		/// previous method it splits enclosing-scope fields into instance and static passes.
		/// </summary>
		internal static void _g2021(ref string line, bool skipReservedName, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, out bool stop, Dictionary<string, int> tempCounters, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			if (fieldsByScope.Count > 0 && _g1054._g1089.Contains("."))
			{	// check inner class or class extension methods in block code
				string s = _g1054.Copyright_LorriVik_g1095;
				int i = _g1353._g1362(s, '.');
				string s2 = s.Substring(0, i);
				if (fieldsByScope.ContainsKey(s2))
				{
					List<_g1949> fields = fieldsByScope[s2];
					for (int index = 0; index < fields.Count; index++)
					{
						if (fields[index]._g1103 && _g1363._g1399(line, fields[index]._g371, 0, false, true) != -1)
						{
							if (!skipReservedName || !(fields[index]._g371 == _g1806._g1874))
							{
								ConvertFieldReferences(ref line, fields[index], _g1554.ClassLevel, insertedLines, lines, lineIndex, ref insertCount, className, strictMatch, out stop, tempCounters, block);
								if (stop)
								{
									return;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts references to every registered local variable at Local scope. skipReservedName
		/// is not applied to locals.
		/// </summary>
		internal static void _g2022(ref string line, bool skipReservedName, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, out bool stop, Dictionary<string, int> tempCounters, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			for (int i = 0; i < localVariables.Count; i++)
			{
				if (_g1363._g1399(line, localVariables[i]._g371, 0, false, true) != -1)
				{
					ConvertFieldReferences(ref line, localVariables[i], _g1554.Local, insertedLines, lines, lineIndex, ref insertCount, className, strictMatch, out stop, tempCounters, block);
					if (stop)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Converts fields found by the name after each '.', at Global scope, with each name tried
		/// once per line. The position moves past a name only when it was not skipped as reserved.
		/// </summary>
		internal static void _g2023(ref string line, bool skipReservedName, string className, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, bool strictMatch, out bool stop, Dictionary<string, int> tempCounters, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			if (fieldsByName._g1432 == 0)
			{
				return;
			}
			HashSet<string> checkedNames = null;
			for (int i = -1; (i = _g1363._g1399(line, '.', i + 1)) > -1;)
			{
				if (i == line.Length - 1)
				{   // can be at end due to #if
					return;
				}
				int nameStart = i + 1;
				string s = _g709._g717(line.Substring(nameStart));
				if (s.Length != 0)
				{
					if (checkedNames == null)
					{
						checkedNames = new HashSet<string>();
						checkedNames.Add(s);
					}
					else
					{
						if (checkedNames.Contains(s))
						{
							continue;
						}
						checkedNames.Add(s);
					}

					if (!skipReservedName || !(s == _g1806._g1874))
					{
						List<_g1949> fields = fieldsByName._g1434(s);
						if (fields != null)
						{
							foreach (_g1949 field in fields)
							{
								ConvertFieldReferences(ref line, field, _g1554.Global, insertedLines, lines, lineIndex, ref insertCount, className, strictMatch, out stop, tempCounters, block);
								if (stop)
								{
									return;
								}
							}
						}
						i += s.Length - 1;
					}
				}
			}
		}

		/// <summary>
		/// Rewrites each occurrence of one field through its _g1962 converter, keeps the search
		/// index in step with edits, and applies renames. If the field holds a delegate (_g1961),
		/// its calls are then converted twice, first as name.Invoke and then as name, both with
		/// addInvoke so .invoke is added.
		/// </summary>
		private static void ConvertFieldReferences(ref string line, _g1949 field, _g1554 scope, StringBuilder insertedLines, List<string> lines, int lineIndex, ref int insertCount, string className, bool strictMatch, out bool stop, Dictionary<string, int> tempCounters, Copyright_LorriVik_g1750 block)
		{
			stop = false;
			int i = -1;
			int start, end;
			string qualifier;

			while ((i = _g856.Copyright_LorriVik_g860(line, field._g371, scope, i, field._g1103, field._g1951, field._g1102, field._g1958, out qualifier, className, out start, out end, strictMatch, Copyright_LorriVik_g855.UserCode)) > -1)
			{
				int previousStart = start;
				field._g1962._g1946(ref line, qualifier, false, ref start, ref end, "", field._g1103, lines, ref insertCount, insertedLines, out stop);
				if (stop)
				{
					return;
				}

				// i shifts by however far start moved during the rewrite, so the rename checks the
				// field's new position.
				i += (start - previousStart);
				if (field._g1952 || field._g1954)
				{
					if (i < line.Length && _g1353._g1357(line.Substring(i), field._g371))
					{
						if (field._g1952)
						{
							_g1363._g1391(ref line, i, field._g371.Length, _g132._g144(field._g371));
						}
						else if (field._g1954)
						{
							_g1363._g1391(ref line, i, field._g371.Length, field.Copyright_LorriVik_g1955);
						}
					}
				}
			}

			if (field._g1961 != null)
			{
				string temp2 = "";
				string s = "";
				try
				{
					string name = field._g371;
					// For array fields, the first name[...] is replaced by nameIndexedTemp so the
					// delegate call can be matched. For example, "handlers[i + 1](x)" becomes
					// "handlersIndexedTemp(x)" during conversion, and the finally block puts
					// "handlers[i + 1]" back even when stop causes a return.
					if (field._g1962._g1887)
					{   // strip off array brackets
						int l = _g1363._g1399(line, field._g371 + "[", 0, false, true);
						if (l > -1)
						{
							int i2 = _g1353._g1361(line, '[', l);
							int closeIndex = _g102._g118(line, i2, BracketType.Square);
							if (closeIndex > -1)
							{   // don't disturb what is in the array dimensions
								temp2 = field._g371 + "IndexedTemp";
								s = line.Substring(l, 1 + closeIndex - l);
								name = temp2;
								_g1363._g1391(ref line, l, s.Length, temp2);
							}
						}
					}

					ConvertMethodReferences(ref line, field._g1961, name + ".Invoke", _g1948.DelegateVariable, scope, className, "", false, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, true, block);
					if (stop)
					{
						return;
					}
					ConvertMethodReferences(ref line, field._g1961, name, _g1948.DelegateVariable, scope, className, "", false, strictMatch, insertedLines, lines, lineIndex, ref insertCount, tempCounters, out stop, true, block);
					if (stop)
					{
						return;
					}
				}
				finally
				{
					if (temp2.Length > 0)
					{
						_g1363._g1392(ref line, temp2, s, false, false, true);
					}
				}
			}
		}

		/// <summary>
		/// Checks the name against the interface registry through _g171._g221.
		/// </summary>
		internal static bool _g72(string name)
		{
			return _g171._g221(name, interfacesByName);
		}

		/// <summary>
		/// Returns the operator list of a type found at position when it is of Default or struct
		/// kind, with isStruct set. The list can still be null if no operators were recorded. Other
		/// kinds and unknown names give null with isStruct false.
		/// </summary>
		internal static List<_g727> _g2024(string name, int position, out bool isStruct)
		{
			Copyright_LorriVik_g1980 typeInfo = _g1179.Copyright_LorriVik_g1135(name, position);
			if (typeInfo != null)
			{
				if (typeInfo._g1983 == _g1178.Default || typeInfo._g1983 == _g1178.StructType)
				{
					isStruct = true;
					return typeInfo._g1984;
				}
			}

			isStruct = false;
			return null;
		}

		/// <summary>
		/// Registers a property as a method entry in the current scope. A delegate type is attached
		/// when _g1646 names one, taken from the qualified entity when its index is not negative,
		/// and in that case isInterfaceType becomes false. Each parameter whose qualified entity
		/// resolves gets its type reset before storage. Static properties are also added to the
		/// class's static-member list.
		/// </summary>
		internal static void Copyright_LorriVik_g2025(_g1639 property, string className, bool isInterfaceType)
		{
			bool hasDelegateType = property._g1646 != null && property._g1646._g1794.Length > 0;
			string typeName, genericArguments, arraySuffix;
			if (hasDelegateType)
			{   // extension method property
				if (property.Copyright_LorriVik_g1645._g377 > -1)
				{	// look for class instance extension property that might contain modifiers
					string temp1 = _g1054._g1066(property.Copyright_LorriVik_g1645._g377);
					if (temp1.Length > 0)
					{
						_g1248.Copyright_LorriVik_g1255(temp1, out typeName, out genericArguments, out arraySuffix);
						isInterfaceType = false;
					}
					else
					{
						typeName = property._g1646._g1884;
						genericArguments = "";
						arraySuffix = "";
					}
				}
				else
				{
					typeName = property._g1646._g1884;
					genericArguments = property._g1646.Copyright_LorriVik_g1885;
					arraySuffix = property._g1646._g1556;
				}
			}
			else
			{
				typeName = "";
				genericArguments = "";
				arraySuffix = "";
			}

			CSharpToJavaConverter.JavaType delegateInfo;
			if (hasDelegateType)
			{
				_g1054.Copyright_LorriVik_g1070(typeName, genericArguments, out int i, out int typeArgumentCount);
				GenericTypeIndexes typeInfo = new GenericTypeIndexes(-1, -1, i, typeArgumentCount);
				delegateInfo = new CSharpToJavaConverter.JavaType(typeName, genericArguments, arraySuffix, property._g1646._g1799, typeInfo, isInterfaceType, _g553.None);
			}
			else
			{
				delegateInfo = null;
			}

			List<_g1963> parameters;
			if (property._g1107 == null)
			{
				parameters = null;
			}
			else
			{
				parameters = new List<_g1963>();
				foreach (_g1963 original in property._g1107)
				{
					_g1963 parameter = original._g123;
					if (parameter.Copyright_LorriVik_g1645._g377 > -1)
					{	// look for qualified entity that includes property modifiers
						string temp1 = _g1054._g1066(parameter.Copyright_LorriVik_g1645._g377);
						if (temp1.Length > 0)
						{
							string temp2;
							_g1248.Copyright_LorriVik_g1255(temp1, out string parameterType, out temp2, out string parameterSuffix);
							parameter._g1971(_g1698._g1712(parameterType), temp2, parameterSuffix);	// change entry so it is ready for pattern matching later
						}
					}
					parameters.Add(parameter);
				}
			}

			_g1973 method = new _g1973(property._g371, className, false, delegateInfo, property._g1641, property._g1641, false, hasDelegateType, false, property._g1103, false, false, property._g1643, property._g1643, parameters, false, "", false, _g1947.None);
			string s = _g1054.Copyright_LorriVik_g1095;
			if (!methodsByScope.ContainsKey(s))
			{
				methodsByScope.Add(s, new List<_g1973>());
			}
			methodsByScope[s].Add(method);
			// The by-name index skips entries with _g1957 and properties whose _g1113 passes the
			// _g398._g441 test.
			if (!method._g1957 && !_g398._g441(property._g1113))
			{
				methodsByName._g1433(method, property._g371);
			}

			if (property._g1103 && !_g398._g441(property._g1113))
			{
				if (_g1166._g87(className, out List<_g1161> staticMembers))
				{
					staticMembers.Add(new _g1161(property._g371, false, false, hasDelegateType, property._g1643 > 0, property._g1643, property._g1643, false, property._g1646 != null && property._g1646._g1887));
				}
			}
		}

		/// <summary>
		/// Registers a property as a parameterless abstract-delegate method entry with a delegate
		/// type that is always set. _g1642 is inverted into the checked-exception flag. Static
		/// properties are added to the class's static-member list.
		/// </summary>
		internal static void _g2026(_g1639 property, string className, bool isInterfaceType)
		{
			string typeName, genericArguments, arraySuffix;
			if (property.Copyright_LorriVik_g1645._g377 > -1)
			{	// look for class instance property that might contain modifiers
				string temp1 = _g1054._g1066(property.Copyright_LorriVik_g1645._g377);
				if (temp1.Length > 0)
				{
					string temp2 = temp1;
					_g1248.Copyright_LorriVik_g1255(temp2, out typeName, out genericArguments, out arraySuffix);
					isInterfaceType = false;
				}
				else
				{
					typeName = property._g1646._g1884;
					genericArguments = "";
					arraySuffix = "";
				}
			}
			else
			{
				typeName = property._g1646._g1884;
				genericArguments = property._g1646.Copyright_LorriVik_g1885;
				arraySuffix = property._g1646._g1556;
			}

			_g1054.Copyright_LorriVik_g1070(typeName, genericArguments, out int typeIndex, out int typeArgumentCount);
			GenericTypeIndexes typeInfo = new GenericTypeIndexes(-1, -1, typeIndex, typeArgumentCount);
			CSharpToJavaConverter.JavaType delegateInfo = new CSharpToJavaConverter.JavaType(typeName, genericArguments, arraySuffix, property._g1646._g1799, typeInfo, isInterfaceType, _g553.None);
			_g1973 method = new _g1973(property._g371, className, false, delegateInfo, property._g1641, property._g1641, true, false, false, property._g1103, !property._g1642, false, 0, 0, null, false, "", false, _g1947.None);
			string s = _g1054.Copyright_LorriVik_g1095;
			if (!methodsByScope.ContainsKey(s))
			{
				methodsByScope.Add(s, new List<_g1973>());
			}
			methodsByScope[s].Add(method);
			if (!method._g1957 && !_g398._g441(property._g1113))
			{
				methodsByName._g1433(method, method._g371);
			}

			if (property._g1103 && !_g398._g441(property._g1113))
			{
				if (_g1166._g87(className, out List<_g1161> staticMembers))
				{
					staticMembers.Add(new _g1161(property._g371, false, true, false, false, 0, 0, false, property._g1646._g1887));
				}
			}
		}

		/// <summary>
		/// Registers a property as a member field through _g2016, using a protected or public
		/// modifier according to _g1641. Static properties are added to the class's static-member
		/// list with its first flag set.
		/// </summary>
		internal static void _g2027(_g1639 property, string className, bool isInterfaceType)
		{
			string typeName, genericArguments, arraySuffix;
			if (property.Copyright_LorriVik_g1645._g377 > -1)
			{	// look for class instance property that might contain modifiers
				string temp1 = _g1054._g1066(property.Copyright_LorriVik_g1645._g377);
				if (temp1.Length > 0)
				{
					string temp2 = temp1;
					_g1248.Copyright_LorriVik_g1255(temp2, out typeName, out genericArguments, out arraySuffix);
					isInterfaceType = false;
				}
				else
				{
					typeName = property._g1646._g1884;
					genericArguments = "";
					arraySuffix = "";
				}
			}
			else
			{
				typeName = property._g1646._g1884;
				genericArguments = property._g1646.Copyright_LorriVik_g1885;
				arraySuffix = property._g1646._g1556;
			}

			_g2016(property._g371, className, true, property._g1641 ? "protected" : "public", genericArguments, property._g1103, arraySuffix, false, property._g1641, typeName, false, 0, isInterfaceType, _g553.None);
			if (property._g1103)
			{
				if (_g1166._g87(className, out List<_g1161> staticMembers))
				{
					staticMembers.Add(new _g1161(property._g371, true, false, false, false, 0, 0, false, property._g1646._g1887));
				}
			}
		}

		internal static void _g2028(_g1112 item, string className)
		{
		}

		/// <summary>
		/// Returns the live field list of the current scope, so changes to it change the registry.
		/// Returns null when no fields are registered there.
		/// </summary>
		internal static List<_g1949> _g2029
		{
			get
			{
				if (fieldsByScope.Count > 0)
				{
					string s = _g1054.Copyright_LorriVik_g1095;
					if (fieldsByScope.ContainsKey(s))
					{
						return fieldsByScope[s];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// True when name passes the name test and a _g851 method of that name belongs to the same
		/// base type, with generic arguments stripped from both. The by-name index is searched
		/// first, then the current scope's methods.
		/// </summary>
		internal static bool _g46(string name, string typeName)
		{
			if (_g709._g713(name))
			{
				string baseTypeName = _g1248._g1267(typeName);
				List<_g1973> candidates = methodsByName._g1434(name);
				if (candidates != null)
				{
					foreach (_g1973 candidate in candidates)
					{
						if (candidate._g851 && baseTypeName == _g1248._g1267(candidate._g1731))
						{	// found delegate with same name and type definition
							return true;
						}
					}
				}

				if (methodsByScope.Count > 0)
				{
					string scopeName = _g1054.Copyright_LorriVik_g1095;
					if (methodsByScope.ContainsKey(scopeName))
					{
						List<_g1973> methods = methodsByScope[scopeName];
						for (int i = 0; i < methods.Count; i++)
						{
							if (methods[i]._g851 && baseTypeName == _g1248._g1267(methods[i]._g1731) && methods[i]._g371 == name)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// This and the following forwarders pass the registries to _g1179, so its lookups always
		/// see the live collections filled here.
		/// </summary>
		internal static bool _g1202(string name)
		{
			return _g1179._g1202(name, methodsByScope);
		}

		internal static bool _g83(string name)
		{
			return _g1179._g83(name, methodsByScope, methodsByName);
		}

		internal static bool _g1206(string name)
		{
			return _g1179._g1206(name, methodsByScope);
		}

		internal static bool _g83(string name, out bool isExtension)
		{
			return _g1179._g83(name, methodsByScope, methodsByName, out isExtension);
		}

		internal static bool _g83(string name, out bool isExtension, out string ownerName)
		{
			return _g1179._g83(name, methodsByScope, methodsByName, out isExtension, out ownerName);
		}

		private static bool _g1218(string name)
		{
			return _g1179._g1218(name, methodsByScope, methodsByName);
		}

		internal static bool _g1234(string name)
		{
			return _g1179._g1234(name, methodsByScope, methodsByName);
		}

		internal static bool Copyright_LorriVik_g1235(string name)
		{
			return _g1179.Copyright_LorriVik_g1235(name, methodsByScope, methodsByName);
		}

		internal static string _g1228(string name)
		{
			return _g1179._g1228(name, methodsByScope, methodsByName);
		}

		internal static string _g1219(string name)
		{
			return _g1179._g1219(name, methodsByScope, methodsByName);
		}

		internal static bool _g84(string name)
		{
			return _g1179._g84(name, methodsByScope, methodsByName, localVariables, fieldsByScope, fieldsByName);
		}

		internal static bool _g1223(string name, out string typeName, out string genericArguments, out string arraySuffix)
		{
			return _g1179._g1223(name, out typeName, out genericArguments, out arraySuffix, methodsByScope, methodsByName);
		}

		internal static bool _g1224(string name, out string typeName, out string genericArguments, out string arraySuffix)
		{
			return _g1179._g1224(name, out typeName, out genericArguments, out arraySuffix, localVariables, fieldsByScope, fieldsByName);
		}

		internal static _g1949 Copyright_LorriVik_g1240(string name)
		{
			return _g1179.Copyright_LorriVik_g1240(name, localVariables, fieldsByScope, fieldsByName);
		}

		internal static string Copyright_LorriVik_g1220(string name, int position)
		{
			return _g1179.Copyright_LorriVik_g1220(name, localVariables, fieldsByScope, fieldsByName, methodsByScope, methodsByName, position);
		}

		internal static string _g1221(string name, int position)
		{
			return _g1179._g1221(name, localVariables, fieldsByScope, fieldsByName, methodsByScope, methodsByName, position);
		}

		internal static bool _g1238(string name)
		{
			return _g1179._g1238(name, localVariables, fieldsByScope, fieldsByName, Copyright_LorriVik_g230._g233, Copyright_LorriVik_g230._g232);
		}

		internal static bool _g241(string name)
		{
			return Copyright_LorriVik_g230._g241(name, localVariables);
		}

		internal static void _g242(string name, List<_g1949> fields)
		{
			Copyright_LorriVik_g230._g242(name, localVariables, fields);
		}

		internal static bool _g1199(string name)
		{
			return _g1179._g1199(name, localVariables);
		}

		/// <summary>
		/// True only for a registered local with this exact name whose _g1959 flag is set. Fields
		/// are not checked.
		/// </summary>
		internal static bool Copyright_LorriVik_g1200(string name)
		{
			if (localVariables.Count > 0 && _g709._g713(name))
			{
				for (int i = 0; i < localVariables.Count; i++)
				{
					if (localVariables[i]._g371 == name && localVariables[i]._g1959)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True when the current scope holds a field of this exact name flagged _g1165 or _g1957.
		/// </summary>
		internal static bool Copyright_LorriVik_g2030(string name)
		{
			if (fieldsByScope.Count > 0 && _g709._g713(name))
			{
				string s = _g1054.Copyright_LorriVik_g1095;
				if (fieldsByScope.ContainsKey(s))
				{
					List<_g1949> fields = fieldsByScope[s];
					for (int i = 0; i < fields.Count; i++)
					{
						if (fields[i].Copyright_LorriVik_g1165 || fields[i]._g1957)
						{
							if (fields[i]._g371 == name)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		internal static string _g1229(string name)
		{
			return _g1179._g1229(name, localVariables, fieldsByScope, fieldsByName);
		}

		internal static bool _g1213(string name)
		{
			return _g1179._g1213(name, localVariables, fieldsByScope, fieldsByName);
		}

		internal static bool _g1212(string name)
		{
			return _g1179._g1212(name, localVariables, fieldsByScope, fieldsByName);
		}

		internal static bool _g1201(string name)
		{
			return _g1179._g1201(name, fieldsByScope);
		}

		internal static bool _g1201(string name, out bool isStatic)
		{
			return _g1179._g1201(name, out isStatic, fieldsByScope);
		}

		internal static bool Copyright_LorriVik_g95(string name)
		{
			return _g1179.Copyright_LorriVik_g95(name, methodsByScope, methodsByName, localVariables, fieldsByScope, fieldsByName, Copyright_LorriVik_g230._g233, Copyright_LorriVik_g230._g232);
		}

		/// <summary>
		/// Returns the methods registered under an interface's _g1111 key when the name at position
		/// resolves to an interface type. Any other type kind gives null.
		/// </summary>
		internal static List<_g1973> _g74(string name, int position)
		{
			if (_g1179._g1192(name, position, out Copyright_LorriVik_g1980 typeInfo))
			{
				if (typeInfo._g1983 == _g1178.InterfaceType)
				{	// found interface
					if (methodsByScope.ContainsKey(typeInfo._g1111))
					{
						return methodsByScope[typeInfo._g1111];
					}
				}
			}
			return null;
		}

		internal static bool Copyright_LorriVik_g1205(string name, out _g1947 functionKind)
		{
			return _g1179.Copyright_LorriVik_g1205(name, fieldsByScope, out functionKind);
		}

		internal static bool _g1204(string methodName, out _g1947 functionKind)
		{
			return _g1179._g1204(methodName, methodsByScope, out functionKind);
		}

		internal static void _g2031(string name, _g1947 functionKind)
		{
		}

		/// <summary>
		/// Finds overload records for the method's name and parameters in the current scope.
		/// overloads is set whenever the key exists, but the result is true only when at least two
		/// records share it.
		/// </summary>
		internal static bool _g2032(string methodName, List<_g1963> parameters, out List<_g1996> overloads)
		{
			string scopeName = _g1054.Copyright_LorriVik_g1095;
			if (overloadsByScope.ContainsKey(scopeName))
			{
				string s = _g1996.Copyright_LorriVik_g2000(methodName, parameters);
				if (overloadsByScope[scopeName].ContainsKey(s))
				{
					overloads = overloadsByScope[scopeName][s];
					return overloadsByScope[scopeName][s].Count > 1;
				}
			}
			overloads = null;
			return false;
		}

		/// <summary>
		/// Interface entries by simple name. One name can hold several entries, for example with
		/// different type-parameter counts.
		/// </summary>
		private static Dictionary<string, List<Copyright_LorriVik_g1995>> interfacesByName = new Dictionary<string, List<Copyright_LorriVik_g1995>>();
		/// <summary>
		/// Events by scope name. globalEvents below holds the non-instance events from every scope.
		/// </summary>
		private static Dictionary<string, List<_g1992>> eventsByScope = new Dictionary<string, List<_g1992>>();
		private static List<_g1992> globalEvents = new List<_g1992>();
		/// <summary>
		/// Locals in registration order. They are cleared by _g2007 and pruned by _g2008, not by
		/// _g234.
		/// </summary>
		private static List<_g1949> localVariables = new List<_g1949>();
		/// <summary>
		/// Fields and properties by scope name. Enclosing-scope passes look up the scope name cut
		/// at its last '.'.
		/// </summary>
		private static Dictionary<string, List<_g1949>> fieldsByScope = new Dictionary<string, List<_g1949>>();
		/// <summary>
		/// Fields indexed by name, used by the '.'-name pass. Static and protected members are left
		/// out.
		/// </summary>
		private static Copyright_LorriVik_g1430<_g1949> fieldsByName = new Copyright_LorriVik_g1430<_g1949>();
		/// <summary>
		/// Methods by scope name, excluding extension declarations, which go to
		/// extensionMethodsByName.
		/// </summary>
		private static Dictionary<string, List<_g1973>> methodsByScope = new Dictionary<string, List<_g1973>>();
		private static Copyright_LorriVik_g1430<_g1973> methodsByName = new Copyright_LorriVik_g1430<_g1973>();
		private static Copyright_LorriVik_g1430<_g1973> extensionMethodsByName = new Copyright_LorriVik_g1430<_g1973>();
		/// <summary>
		/// Overload records per scope, keyed by the name-and-parameter key built by _g1996.
		/// </summary>
		private static Dictionary<string, Dictionary<string, List<_g1996>>> overloadsByScope = new Dictionary<string, Dictionary<string, List<_g1996>>>();
		/// <summary>
		/// Group membership per type: group name to its names, in insertion order.
		/// </summary>
		private static Dictionary<string, Dictionary<string, List<string>>> nameGroupsByType = new Dictionary<string, Dictionary<string, List<string>>>();
		/// <summary>
		/// Two-way links per type: each name to every other name that shares a group with it.
		/// </summary>
		private static Dictionary<string, Dictionary<string, List<string>>> linkedNamesByType = new Dictionary<string, Dictionary<string, List<string>>>();
	}
