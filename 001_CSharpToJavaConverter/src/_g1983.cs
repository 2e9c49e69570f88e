/// <summary>
/// The constructor turns a type name, its generic-argument text and its array-suffix text into a
/// mapped name and a set of boolean flags. Unless skipLookup is set, it first resolves the name
/// through a known-type table or an alias table. It then compares the mapped name against fixed
/// strings such as "java.util.HashMap" and "java.math.BigDecimal" and against several helper
/// lookups to choose the flags. It can also build linked instances of the same class: one for the
/// type without its array suffix, one for an element type taken from the generic text, and one for
/// a name parsed from the first stored overload entry. _g2047 reads those flags later to rewrite
/// the code string between start and end, and a loop moves it from one linked instance to the next.
/// ExtractOperators and _g2046 fill the operator list that _g2047 passes on, and ApplyOverloads
/// edits code with the stored overload entries.
/// </summary>
class _g1983
{

	/// <summary>
	/// Holds the skipLookup argument. It is handed on to the element-type and overload-type
	/// instances, and ApplyOverloads returns early when it is set and _g602's setting is false.
	/// </summary>
	internal bool Copyright_LorriVik_g2045 = false;
	/// <summary>
	/// The order of steps matters: the mapped name must be set before the descriptor, the flags and
	/// the resolution are derived from it, and the flag cascade runs only when streamType is None.
	/// </summary>
	internal _g1983(string typeName, string genericArguments, string arraySuffix, bool alwaysResolve, GenericTypeIndexes context, bool skipLookup, Copyright_LorriVik_g610 streamType)
	{
		// An empty name returns at once, so every field keeps its initializer: empty strings,
		// false flags, empty operator and overload lists, and a null method list and descriptor.
		if (typeName.Length == 0)
		{
			return;
		}

	  // The count comes from the generic text as it was passed in, so if an alias later replaces
	  // genericArguments, this count is not recomputed; it is the count used by the known-type
	  // lookup, _g2046 and every resolution call below.
	  int genericCount = _g727._g737(genericArguments);
	  bool isKnownType = false;
	  _g2081 knownType = null;
	  _g1659 typeScope = null;

	  string alias, aliasName, aliasGenerics, aliasArray;

	  // With skipLookup the name is kept as given, so isKnownType stays false and typeScope stays
	  // null for every later step.
	  if (skipLookup)
	  {
			_g1984 = typeName;
	  }
	  else
	  {
			// A known type supplies both the replacement name and the scope that is later passed
			// to _g1534._g1537 and _g1534._g1538.
			isKnownType = _g1267._g1279(typeName, genericCount, out knownType);
			if (isKnownType)
			{
				 this._g1984 = knownType._g1193;
				 typeScope = knownType._g2082;
			}
			else
			{
				 this._g1984 = typeName;
				 // A non-empty alias is split into name, generics and array parts; the name and
				 // generics replace the inputs, but the alias's array part is dropped and the
				 // caller's arraySuffix is kept.
				 alias = _g1126._g1179(this._g1984);
				 if (alias.Length > 0)
				 {
					  _g1341._g1351(alias, out aliasName, out aliasGenerics, out aliasArray);
					  this._g1984 = aliasName;
					  typeName = aliasName;
					  genericArguments = aliasGenerics;
				 }
			}
	  }

	  Copyright_LorriVik_g2045 = skipLookup;
	  _g2043 = streamType;
	  // A stream kind other than None takes its mapped name from _g611._g612, and it also skips
	  // the whole flag cascade that starts below at the None test.
	  if (_g2043 != Copyright_LorriVik_g610.None)
	  {
			 Copyright_LorriVik_g1890 = _g611._g612(_g2043);
	  }
	  else
	  {
			 Copyright_LorriVik_g1890 = _g1803._g1812(this._g1984);
	  }

	  // This is tested after a possible alias swap, so an alias that brings generics makes the
	  // type generic even when the caller passed none.
	  _g1677 = genericArguments.Length > 0;
	  // The method list must be assigned before ExtractOperators runs, because ExtractOperators
	  // returns at once while the list is null.
	  this.Copyright_LorriVik_g1840 = _g1534._g1537(this._g1984, genericArguments, typeScope);

	  ExtractOperators();

	  _g1893 = _g797._g831(this._g1984, out _g1894);

	  // simpleName is compared with "char" and "float", with the _g1543._g1577 check, and with the
	  // overload name in the recursion guard at the end.
	  string simpleName = _g1341._g1363(Copyright_LorriVik_g1890);

	  _g1758 = context;
	  _g1993 = _g524._g586(Copyright_LorriVik_g1890);

	  // systemTypeName stays null unless this test on the mapped name with "System." passes, and
	  // only the system-type lookups below read it.
	  bool isSystemType = _g1451.Copyright_LorriVik_g1455(Copyright_LorriVik_g1890, "System.");
	  string systemTypeName = null;
	  if (isSystemType)
	  {
			 systemTypeName = Copyright_LorriVik_g1890;
	  }

	  // The raw generic text goes to _g1987, which the element-type step uses; the copy processed
	  // by _g1762._g1787 goes to _g1986, which the descriptor, the Nullable branch and _g2047's
	  // helpers use.
	  if (_g1677)
	  {
			 _g1987 = genericArguments;
			 string generics = genericArguments;
			 _g1762._g1787(ref generics);
			 this._g1986 = generics;
	  }

	  // The suffix is normalised by _g1341._g1348, and _g1989 is computed from it with the Square
	  // kind; _g2047 passes that value to _g524._g558 for array handling.
	  if (arraySuffix.Length > 0)
	  {
			 _g1988 = true;
			 string suffix = arraySuffix;
			 _g1341._g1348(ref suffix);
			 this._g1658 = suffix;
			 _g1989 = _g122._g131(_g1658, _g121.Square);
	  }

	  // The descriptor is built even when the generic text and suffix are empty, which leaves
	  // _g1986 and _g1658 at "".
	  typeDescriptor = new _g1889(Copyright_LorriVik_g1890, _g1986, _g1658);
	  // For an array type, a second instance is built from the same name and generics with an
	  // empty suffix; the inner call gets an empty suffix, so this recursion stops after one
	  // level.
	  if (_g1658.Length > 0)
	  {
			 Copyright_LorriVik_g1985 = new _g1983(typeName, genericArguments, "", alwaysResolve, context, skipLookup, streamType);
	  }

	  // Only the first matching branch applies. A name accepted by _g1543._g1559, for example,
	  // never reaches the string comparisons, and a name that matches nothing falls through to
	  // _g2046.
	  if (_g2043 == Copyright_LorriVik_g610.None)
	  {
			 if (_g1543._g1559(Copyright_LorriVik_g1890))
			 {
					// Four values are set together here; _g2034 is true only when the primitive
					// kind is Long or UnsignedLong.
					_g1892 = true;
					_g2033 = _g1543._g1583(Copyright_LorriVik_g1890);
					_g1994 = true;
					Copyright_LorriVik_g1995 = _g797._g838(Copyright_LorriVik_g1890);
					_g2034 = _g2033 == PrimitiveType.Long || _g2033 == PrimitiveType.UnsignedLong;
			 }
			 else if (_g1543.Copyright_LorriVik_g1585(Copyright_LorriVik_g1890))
			 {
					_g1994 = true;
					Copyright_LorriVik_g1995 = _g797._g838(Copyright_LorriVik_g1890);
					// The "char" and "float" flags can be set only in this second branch, not in
					// the _g1559 branch above.
					if (simpleName == "char")
					{
						 _g2027 = true;
					}
					else if (simpleName == "float")
					{
						 _g2028 = true;
					}
			 }
			 else if (isSystemType && _g456._g458.Copyright_LorriVik_g65(systemTypeName))
			 {
					// Three separate tests (the system-type lookup, an enum known type, and
					// _g1803._g64 for non-system names) all end in the same _g2006 flag.
					_g2006 = true;
			 }
			 else if (isKnownType && knownType._g2084 == TypeKind.EnumType)
			 {
					_g2006 = true;
			 }
			 else if (!isSystemType && _g1803._g64(Copyright_LorriVik_g1890))
			 {
					_g2006 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.util.Iterator" || _g1451.Copyright_LorriVik_g1455(Copyright_LorriVik_g1890, "java.util.Iterator<"))
			 {
					_g916 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.lang.Class")
			 {
					_g2007 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.lang.reflect.Field")
			 {
					_g2008 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.lang.reflect.Constructor")
			 {
					_g2009 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "StringBuilder" || Copyright_LorriVik_g1890 == "java.lang.StringBuilder")
			 {
					_g2029 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.math.BigDecimal")
			 {
					Copyright_LorriVik_g2010 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.math.BigInteger")
			 {
					_g2011 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "Nullable" || Copyright_LorriVik_g1890 == "System.Nullable")
			 {
					// Nullable records the underlying type. _g797 edits _g1986 in place before
					// _g727._g744 reads it, and an empty _g797._g841 result falls back to the
					// literal "null". With empty generics only _g2001 is set.
					_g2001 = true;
					if (_g1986.Length > 0)
					{
						 _g797.Copyright_LorriVik_g825(ref this._g1986);
						 string underlyingName = _g727._g744(_g1986);
						 this.Copyright_LorriVik_g2005 = _g797._g841(underlyingName);
						 if (this.Copyright_LorriVik_g2005.Length == 0)
						 {
							  this.Copyright_LorriVik_g2005 = "null";
						 }
						 string underlyingType = _g727._g744(_g1986);
						 _g2004 = _g797._g838(underlyingType);
						 // This inner cascade mirrors the outer one: primitives, BigDecimal,
						 // BigInteger and the _g1585 kind set _g2002 as well as their own flags,
						 // UUID and the date types set the same flags the outer branches would,
						 // and _g1803._g64 sets _g2003.
						 _g1892 = _g1543._g1559(underlyingType);
						 if (_g1892)
						 {
							  _g2033 = _g1543._g1583(underlyingType);
							  _g2002 = true;
						 }
						 else if (underlyingType == "java.math.BigDecimal")
						 {
							  Copyright_LorriVik_g2010 = true;
							  _g2002 = true;
						 }
						 else if (underlyingType == "java.math.BigInteger")
						 {
							  _g2011 = true;
							  _g2002 = true;
						 }
						 else if (underlyingType == "java.util.UUID")
						 {
							  Copyright_LorriVik_g2035 = true;
						 }
						 else if (underlyingType == "java.util.Date" || underlyingType == "java.time.LocalDateTime")
						 {
							  _g2032 = true;
						 }
						 else if (_g1543.Copyright_LorriVik_g1585(underlyingType))
						 {
							  _g2002 = true;
						 }
						 else if (_g1803._g64(underlyingType))
						 {
							  _g2003 = true;
						 }
					}
			 }
			 else if (Copyright_LorriVik_g1890 == "Object")
			 {
					Copyright_LorriVik_g2025 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "String" || Copyright_LorriVik_g1890 == "java.lang.String")
			 {
					_g2026 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "Thread" || Copyright_LorriVik_g1890 == "java.lang.Thread")
			 {
					Copyright_LorriVik_g2030 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.util.Date" || Copyright_LorriVik_g1890 == "java.time.LocalDateTime")
			 {
					_g2032 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.util.UUID")
			 {
					Copyright_LorriVik_g2035 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.util.concurrent.CountDownLatch")
			 {
					_g2037 = true;
			 }
			 else if (Copyright_LorriVik_g1890 == "java.util.function.Predicate")
			 {
					_g2042 = true;
			 }
			else
			{
				// Collection, IO, comparison, exception and operator flags come from _g2046. After
				// that, names that fail the "System." test and the "java." test are passed with
				// this instance to _g1534._g1538.
				_g2046(Copyright_LorriVik_g1890, genericCount);

				if (!isSystemType && !_g1451.Copyright_LorriVik_g1455(Copyright_LorriVik_g1890, "java."))
				{
					_g1534._g1538(typeScope, Copyright_LorriVik_g1890, this, genericCount, isKnownType);
				}
			}
	  }

	  // _g1992 is true only when the name is not primitive, not of the _g1994 or _g1577 kind, not
	  // _g2006, not a system type, and accepted by _g287._g67. The flags tested here stay false
	  // when a stream kind is given, so this step still runs in that case.
	  if (_g1892 || _g1994 || _g1543._g1577(simpleName))
	  {
			 _g1992 = false;
	  }
	  else if (_g2006)
	  {
			 _g1992 = false;
	  }
	  else
	  {
			 if (isSystemType)
			 {
					_g1992 = false;
			 }
			 else if (_g287._g67(Copyright_LorriVik_g1890))
			 {
					_g1992 = true;
			 }
			 else
			 {
					_g1992 = false;
			 }

			 // Resolution is tried in a fixed order and stops at the first non-null result. System
			 // names use only _g456._g458. Other names try _g287, then _g456._g457, then
			 // _g456._g458. alwaysResolve skips the availability checks. _g1897 records that a
			 // call was made even if it returned null.
			 if (!_g1992)
			 {
					if (isSystemType)
					{
						 if (alwaysResolve || _g456._g458._g72(systemTypeName, genericCount))
						 {
							  _g1897 = true;
							  _g1991 = _g456._g458._g71(systemTypeName, genericCount);
						 }
					}
					else
					{
						 if (alwaysResolve || _g287._g293(_g1984, genericCount))
						 {
							  _g1897 = true;
							  Copyright_LorriVik_g1990 = _g287._g294(_g1984, genericCount);
						 }

						 if (Copyright_LorriVik_g1990 == null)
						 {
							  if (alwaysResolve || _g456._g457._g72(_g1984, genericCount))
							  {
									_g1897 = true;
									_g1991 = _g456._g457._g71(_g1984, genericCount);
							  }

							  if (_g1991 == null)
							  {
									if (alwaysResolve || _g456._g458._g72(_g1984, genericCount))
									{
										 _g1897 = true;
										 _g1991 = _g456._g458._g71(_g1984, genericCount);
									}
							  }
						 }
					}

					// Overloads are fetched only when no resolution call was made. Each entry is
					// copied into a new _g427, and _g1997 is set only when at least one entry
					// exists.
					System.Collections.Generic.List<_g427> overloads = null;
					if (!_g1897)
					{
						 if (isSystemType)
						 {
							  overloads = _g456._g458._g56(systemTypeName);
						 }
						 else
						 {
							  overloads = _g797.Copyright_LorriVik_g55(this._g1984);
						 }

						 if (overloads != null && overloads.Count > 0)
						 {
							  _g1997 = true;
							  foreach (_g427 overload in overloads)
							  {
									this._g1839.Add(new _g427(overload._g428, overload._g429, overload.Copyright_LorriVik_g430, overload._g433, overload._g434, overload._g431, overload.Copyright_LorriVik_g435));
							  }
						 }
					}
			 }
	  }

	  // For generic types that pass either _g1668 check, the element type is read from the raw
	  // generic text. An empty element clears _g1999 and returns. Otherwise _g1997 is set whether
	  // or not _g1839 has entries, an element instance is built, and the constructor returns
	  // before the overload step.
	  if (_g1677)
	  {
			 this._g1999 = _g1668._g1689(this._g1984) || _g1668.Copyright_LorriVik_g1690(this._g1984);
			 if (_g1999)
			 {
					string elementType = _g727._g744(_g1987);
					if (elementType.Length == 0)
					{
						 _g1999 = false;
						 return;
					}
					_g1997 = true;
					string elementName, elementGenerics, elementArray;
					_g1341._g1351(elementType, out elementName, out elementGenerics, out elementArray);
					Copyright_LorriVik_g2000 = new _g1983(elementName, elementGenerics, elementArray, false, new GenericTypeIndexes(), Copyright_LorriVik_g2045, Copyright_LorriVik_g610.None);
					return;
			 }
	  }
	  else if ((_g1997) && (!creatingOverloadType))
	  {
			 // Only the first stored overload entry is parsed, and the instance is built from its
			 // _g433 text.
			 string overloadName, overloadGenerics, overloadArray;
			 _g1341._g1351(_g1839[0]._g433, out overloadName, out overloadGenerics, out overloadArray);

			 /* prevent infinite recursion */
			 creatingOverloadType = overloadName == simpleName || _g1451._g1456(overloadName, "." + simpleName);

			 // The static guard is true only while the parsed name equals simpleName or passes
			 // _g1451._g1456 against "." + simpleName. While it is true, nested constructions skip
			 // this block. The finally block clears it even if the nested constructor throws.
			 try
			 {
					this._g1998 = new _g1983(overloadName, overloadGenerics, overloadArray, false, new GenericTypeIndexes(), Copyright_LorriVik_g2045, Copyright_LorriVik_g610.None);
			 }
			 finally
			 {
					creatingOverloadType = false;
			 }
	  }
	}	

	/// <summary>
	/// Only the first match applies, in this order: exact names from the switch, then names passing
	/// the "Exception" or "Error" test, then the operator list from _g2102. Both
	/// "java.util.ArrayList" and "java.util.List" set _g2012, and three map names set _g2014.
	/// </summary>
	internal void _g2046(string typeName, int genericCount)
	{
		switch (typeName)
		{
			case "java.util.BitSet":
				_g2036 = true;
				return;
			case "java.util.ArrayList":
			case "java.util.List":
				_g2012 = true;
				return;
			case "java.util.HashSet":
				_g2013 = true;
				return;
			case "java.util.Hashtable":
			case "java.util.HashMap":
			case "java.util.Map":
				_g2014 = true;
				return;
			case "java.util.Map.Entry":
				_g2016 = true;
				return;
			case "java.util.concurrent.ConcurrentHashMap":
				Copyright_LorriVik_g2015 = true;
				return;
			case "java.util.LinkedList":
				_g2017 = true;
				return;
			case "java.util.Random":
				_g2018 = true;
				return;
			case "java.util.Stack":
				_g2019 = true;
				return;
			case "java.util.TreeSet":
				Copyright_LorriVik_g2020 = true;
				return;
			case "java.util.TreeMap":
				_g2021 = true;
				return;
			case "java.util.Collection":
				_g2022 = true;
				return;
			case "java.util.Set":
				_g2023 = true;
				return;
			case "java.util.AbstractList":
				_g2024 = true;
				return;

			case "java.io.File":
				_g2038 = true;
				return;

			case "java.util.Comparator":
				_g2039 = true;
				return;
			case "java.lang.Comparable":
				Copyright_LorriVik_g2040 = true;
				return;
			case "java.io.Closeable":
				_g2041 = true;
				return;
		}

		if (_g1451._g1456(typeName, "Exception") || _g1451._g1456(typeName, "Error"))
		{
			_g2031 = true;
			return;
		}

		bool handled = false;
		// Operators from _g2102._g2123 are appended after any that ExtractOperators already added;
		// handled decides whether the equality search below runs.
		System.Collections.Generic.List<OperatorOverload> operators = _g2102._g2123(typeName, genericCount, out handled);
		if (operators != null)
		{
			this._g1996.AddRange(operators);
		}
		if (!handled)
		{
			// _g524._g601 is checked first, then each name in _g456._g457._g94 and then in
			// _g456._g458._g94 through _g1543._g1596; the first hit stops the search.
			bool hasEquality = _g524._g601(typeName);
			if (!hasEquality)
			{
				{
					foreach (string name in _g456._g457._g94)
					{
						if (_g1543._g1596(typeName, name))
						{
							hasEquality = true;
							break;
						}
					}
				}
			}
			if (!hasEquality)
			{
				{
					foreach (string name in _g456._g458._g94)
					{
						if (_g1543._g1596(typeName, name))
						{
							hasEquality = true;
							break;
						}
					}
				}
			}

			// A hit replaces the whole list, dropping any operators added earlier, with only
			// equality and inequality entries, which have no method data.
			if (hasEquality)
			{
				this._g1996 = new System.Collections.Generic.List<OperatorOverload>();
				this._g1996.Add(new OperatorOverload(OperatorKind.OpEquality));
				this._g1996.Add(new OperatorOverload(OperatorKind.OpInequality));
			}
		}
	}

	/// <summary>
	/// Each method entry is kept only if _g959 is true and its name passes _g1460's "operator"
	/// test. Its trimmed name and parameter count then choose the kind, and _g963 and the negation
	/// of _g964 are passed along. For example, "operator-" with 1 parameter gives OpUnaryNegation,
	/// with 2 gives OpSubtraction, and with 3 adds nothing.
	/// </summary>
	private void ExtractOperators()
	{
		if (Copyright_LorriVik_g1840 == null)
		{
			return;
		}

		foreach (_g956 method in Copyright_LorriVik_g1840)
		{
			if (!method._g959 || !Copyright_LorriVik_g1460._g1472(method._g957, "operator", false, true))
			{
				continue;
			}

			bool flag = !method._g964;
			int parameterCount = method._g961;

			// Binary symbols need exactly 2 parameters, and "++", "--", "!" and "~" need exactly
			// 1; only "+" and "-" accept both counts. Any other name or count adds nothing.
			switch (_g1451._g1452(method._g957))
			{
				case "operator+":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpAddition, method._g963, flag));
					}
					else if (parameterCount == 1)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpUnaryPlus, method._g963, flag));
					}
					break;
				case "operator-":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpSubtraction, method._g963, flag));
					}
					else if (parameterCount == 1)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpUnaryNegation, method._g963, flag));
					}
					break;
				case "operator*":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpMultiply, method._g963, flag));
					}
					break;
				case "operator/":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpDivision, method._g963, flag));
					}
					break;
				case "operator&":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpBitwiseAnd, method._g963, flag));
					}
					break;
				case "operator|":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpBitwiseOr, method._g963, flag));
					}
					break;
				case "operator^":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpExclusiveOr, method._g963, flag));
					}
					break;
				case "operator++":
					if (parameterCount == 1)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpIncrement, method._g963, flag));
					}
					break;
				case "operator--":
					if (parameterCount == 1)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpDecrement, method._g963, flag));
					}
					break;
				case "operator==":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpEquality, method._g963, flag));
					}
					break;
				case "operator!=":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpInequality, method._g963, flag));
					}
					break;
				case "operator>":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpGreaterThan, method._g963, flag));
					}
					break;
				case "operator>=":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpGreaterThanOrEqual, method._g963, flag));
					}
					break;
				case "operator<":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpLessThan, method._g963, flag));
					}
					break;
				case "operator<=":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpLessThanOrEqual, method._g963, flag));
					}
					break;
				case "operator<<":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpLeftShift, method._g963, flag));
					}
					break;
				case "operator>>":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpRightShift, method._g963, flag));
					}
					break;
				case "operator!":
					if (parameterCount == 1)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpLogicalNot, method._g963, flag));
					}
					break;
				case "operator%":
					if (parameterCount == 2)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpModulus, method._g963, flag));
					}
					break;
				case "operator~":
					if (parameterCount == 1)
					{
						_g1996.Add(new OperatorOverload(OperatorKind.OpOnesComplement, method._g963, flag));
					}
					break;
			}
		}
	}

	/// <summary>
	/// Mapped name: all of the constructor's string comparisons and lookups after mapping read this
	/// field.
	/// </summary>
	internal string Copyright_LorriVik_g1890 = "";
	/// <summary>
	/// Name after the known-type or alias step; the resolution and overload lookups use it, and
	/// _g2047 uses it when rebuilding.
	/// </summary>
	internal string _g1984 = "";
	internal string _g1986 = "";
	internal string _g1987 = "";
	internal string _g1658 = "";
	internal System.Collections.Generic.List<_g956> Copyright_LorriVik_g1840 = null;
	/// <summary>
	/// Operators can also come from _g2102 and can be replaced by the equality pair in _g2046;
	/// _g2047 passes non-empty lists to _g797._g814.
	/// </summary>
	internal System.Collections.Generic.List<OperatorOverload> _g1996 = new System.Collections.Generic.List<OperatorOverload>(); // extracted operators
	internal System.Collections.Generic.List<_g427> _g1839 = new System.Collections.Generic.List<_g427>();
	/// <summary>
	/// Instance without the array suffix; it is set only for array types.
	/// </summary>
	internal _g1983 Copyright_LorriVik_g1985;
	internal bool _g1677;
	internal bool _g1988;
	internal int _g1989;
	internal string _g1993 = "";
	internal GenericTypeIndexes _g1758;

	internal bool _g1897;
	internal _g2088 Copyright_LorriVik_g1990;
	internal _g1746 _g1991;
	internal bool _g1992;
	internal bool _g1994;
	internal string Copyright_LorriVik_g1995 = "";
	internal bool _g1997;
	/// <summary>
	/// Instance built from the first overload's _g433 text; _g2047's loop continues while it is
	/// non-null.
	/// </summary>
	internal _g1983 _g1998;
	internal bool _g1999;
	/// <summary>
	/// Element-type instance for generic types that pass the _g1668 checks.
	/// </summary>
	internal _g1983 Copyright_LorriVik_g2000;
	internal bool _g2001;
	internal string Copyright_LorriVik_g2005 = "";
	internal bool _g2002;
	internal bool _g2003;
	internal string _g2004;
	internal bool _g2006;
	internal bool _g2007;
	internal bool _g2008;
	internal bool _g2009;
	internal bool Copyright_LorriVik_g2010;
	internal bool _g2011;
	internal bool _g2012;
	internal bool _g2013;
	internal bool _g2014;
	internal bool Copyright_LorriVik_g2015;
	internal bool _g2016;
	internal bool _g916;
	internal bool _g2017;
	internal bool _g2018;
	internal bool _g2019;
	internal bool Copyright_LorriVik_g2020;
	internal bool _g2021;
	internal bool _g2022;
	internal bool _g2023;
	internal bool _g2024;
	internal bool Copyright_LorriVik_g2025;
	internal bool _g2026;
	internal bool _g2027;
	internal bool _g2028;
	internal bool _g2029;
	internal bool Copyright_LorriVik_g2030;
	internal bool _g2031;
	internal bool _g2032;
	internal bool _g1892 = false;
	internal PrimitiveType _g2033;
	internal bool _g1893;
	internal _g791 _g1894;
	internal bool _g2034;
	internal bool Copyright_LorriVik_g2035;
	internal bool _g2036;
	internal bool _g2037;
	internal bool _g2038;
	internal bool _g2039;
	internal bool Copyright_LorriVik_g2040;
	internal bool _g2041;
	internal bool _g2042;
	internal Copyright_LorriVik_g610 _g2043 = Copyright_LorriVik_g610.None;
	internal string _g2044 = null;


	/// <summary>
	/// The descriptor stays null when the constructor returned early for an empty name.
	/// </summary>
	private _g1889 typeDescriptor;

	internal void _g2047(ref string code, string qualifier, bool isTarget, ref int start, ref int end, string scopeName, bool flag, System.Collections.Generic.List<string> lines, ref int lineIndex, System.Text.StringBuilder output, out bool handled)
	{
		// handled can be set only by the recursive call on an inner range or by _g524._g589.
		handled = false;

		string typeName = this._g1984;
		string generics = this._g1987;
		string arraySuffix = this._g1658;

		_g1983 current;

		// When _g727._g731 rewrites the name, generics or suffix for this scope and qualifier, a
		// fresh instance built from the rewritten parts (with skipLookup false) is used in place
		// of this one.
		if (_g727._g731(true, scopeName, this._g1758, qualifier, ref typeName, ref generics, ref arraySuffix))
		{
			current = new _g1983(typeName, generics, arraySuffix, false, new GenericTypeIndexes(), false, Copyright_LorriVik_g610.None);
		}
		else
		{
			current = this;
		}

		// A wrapped range is widened by one character on each side. The finally block undoes this
		// on every exit, including returns and exceptions. For example, 10..15 becomes 9..16 and
		// goes back to 10..15 if no helper moved it.
		bool isWrapped = _g1341._g1346(code, start, end);

		if (isWrapped)
		{
			end = end + 1;
			start = start - 1;
		}

		try
		{
			// The expression is a snapshot taken before any edits, and it is passed to every
			// helper.
			string expression = code.Substring(start, end - start);

			int innerStart;
			int innerEnd;
			// An inner range is rewritten first through this instance. Its end is made exclusive
			// with +1, and qualifier, isTarget and flag are cleared for that call. Then the
			// expression is searched for again from start: if it moved, start and end follow it
			// and the method returns; if the search gives -1, the method returns with the range
			// unchanged.
			if (_g322._g366(code, start, end, out innerStart, out innerEnd))
			{
				int innerEndExclusive = innerEnd + 1;
				this._g2047(ref code, "", false, ref innerStart, ref innerEndExclusive, scopeName, false, lines, ref lineIndex, output, out handled);

				int newStart = Copyright_LorriVik_g1460._g1503(code, expression, start, false, true, false);
				if (newStart != start)
				{
					if (newStart > -1)
					{
						start = newStart;
						end = start + expression.Length;
					}
					return;
				}
			}

			bool first = true;
			// The first pass handles current itself. Later passes run only while current has an
			// element type, an overload type or an array suffix, and _g1534 supplies the next
			// instance and may update code, expression and end.
			while (first || current._g1999 || current._g1998 != null || current._g1988)
			{
				bool isFirst;
				if (first)
				{
					isFirst = true;
					first = false;
				}
				else
				{
					isFirst = false;

					_g1533 kind;
					current = _g1534.Copyright_LorriVik_g1535(current, ref code, ref expression, ref end, out kind);
					// The loop stops when no next instance exists, or when an indexer on a generic
					// type is handled by either _g797 helper.
					if (current == null || kind == _g1533.GenericTypeWithIndexer && (_g797.Copyright_LorriVik_g870(ref code, expression, _g1543._g1583(current.Copyright_LorriVik_g1890), _g2001, ref start, ref end) || _g797._g871(ref code, expression, _g1543._g1583(current.Copyright_LorriVik_g1890), start, end)))
					{
						break;
					}
				}

				// The descriptor is applied on every pass before the flag checks.
				_g1534._g1536(ref code, current.typeDescriptor, scopeName, ref start, ref end);

				// An array pass is handled only by _g524._g558 with the bracket value, and the
				// other handlers are skipped for that pass.
				if (current._g1988)
				{
					_g524._g558(ref code, expression, current._g1989, ref start, ref end);
				}
				else
				{
					// The method-list match runs only for a non-negative line index; if _g988
					// succeeds, the whole method ends.
					if (current.Copyright_LorriVik_g1840 != null && lineIndex > -1 && Copyright_LorriVik_g975._g988(ref code, current.Copyright_LorriVik_g1840, expression, ref start, ref end, lines, ref lineIndex, output, current._g1996))
					{
						return;
					}

					if (current._g1997)
					{
						ApplyOverloads(ref code, expression, current.Copyright_LorriVik_g2045, current._g1839, start, end);
					}
					else
					{
						if (current._g1994)
						{
							// This test reads _g1999 from this instance rather than from current,
							// so later passes reach _g797._g857 only when this instance has no
							// element type.
							if (isFirst || !_g1999)
							{
								bool done;
								_g797._g857(ref code, expression, isTarget, ref start, ref end, current._g1993, current.Copyright_LorriVik_g1995, current._g1892, out done);
								if (done)
								{
									return;
								}
							}
						}
						// Enum-like handling through _g797._g859 is skipped when the expression is
						// a target.
						if (current._g2006 && !isTarget)
						{
							_g797._g859(ref code, expression, current.Copyright_LorriVik_g1890, start, end);
						}
					}

					if (current._g1897)
					{
						if (current.Copyright_LorriVik_g1990 != null || current._g1991 != null)
						{
							// If _g524._g589 returns false, the loop moves on to the next linked
							// instance; if it returns true, the method ends.
							if (!_g524._g589(ref code, start, end, current, lines, lineIndex, ref handled))
							{
								continue;
							}
							return;
						}
					}

					if (current._g2001)
					{
						_g524._g552(ref code, expression, current._g1986, current._g2002, current._g2003, current._g2004, current.Copyright_LorriVik_g2005, ref start, ref end);
						// _g524._g552 sets start to -1 to send control to the next loop pass.
						if (start == -1)
						{
							continue;
						}
					}

					if (current._g1996.Count > 0)
					{
						_g797._g814(ref code, expression, current.Copyright_LorriVik_g1890, current._g1996, lines, ref lineIndex, ref start, ref end);
					}

					if (current._g1893)
					{
						_g797._g833(ref code, current._g1894, expression, ref start, ref end);
					}

					if (current._g2026)
					{
						// The string and object handlers depend on the settings in _g1790: they
						// run when its main setting is false or when the matching sub-setting is
						// true.
						if (!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 || Copyright_LorriVik_g1790._g1797)
						{
							_g524._g572(ref code, expression, ref start, ref end);
						}
					}
					else if (current.Copyright_LorriVik_g2025)
					{
						if (!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 || Copyright_LorriVik_g1790._g1796)
						{
							_g524._g544(ref code, isTarget, ref start, ref end);
						}
					}

					// This whole cascade is skipped when the main _g1790 setting is true. _g2041
					// is handled first on its own; after that, only the first matching flag runs
					// its helper, and a non-empty mapped value from _g797._g838 takes priority
					// over all the others.
					if (!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
					{
						if (current._g2041)
						{
							_g524._g573(ref code, end);
						}

						if (!string.IsNullOrEmpty(current.Copyright_LorriVik_g1995))
						{
							_g524._g533(ref code, expression, current.Copyright_LorriVik_g1995, ref start, ref end);
						}
						else if (current.Copyright_LorriVik_g2010)
						{
							_g524._g546(ref code, expression, isTarget, ref start, ref end);
						}
						else if (current._g2011)
						{
							_g524._g547(ref code, expression, isTarget, ref start, ref end);
						}
						else if (current._g2032)
						{
							_g524._g569(ref code, expression, ref start, ref end);
						}
						else if (current.Copyright_LorriVik_g2035)
						{
							_g524.Copyright_LorriVik_g570(ref code, expression, ref start, ref end);
						}
						else if (current._g2037)
						{
							_g524._g571(ref code, expression, ref start, ref end);
						}
						else if (current._g2018)
						{
							_g524.Copyright_LorriVik_g545(ref code, end);
						}
						else if (current._g2012)
						{
							_g524._g553(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2014 || current._g2021 || current.Copyright_LorriVik_g2015)
						{
							_g524._g543(ref code, expression, current.Copyright_LorriVik_g2015, current._g1986, ref start, ref end);
						}
						else if (current._g2022)
						{
							_g524._g581(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2023)
						{
							_g524.Copyright_LorriVik_g580(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2024)
						{
							_g524._g539(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2016)
						{
							_g524._g542(ref code, expression, start, end);
						}
						else if (current._g916)
						{
							_g524._g541(ref code, end);
						}
						else if (current._g2019)
						{
							_g524.Copyright_LorriVik_g540(ref code, expression, current._g1986, start, end);
						}
						else if (current.Copyright_LorriVik_g2020)
						{
							_g524._g538(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2017)
						{
							_g524._g537(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2013)
						{
							_g524.Copyright_LorriVik_g535(ref code, expression, current._g1986, ref start, ref end);
						}
						else if (current._g2029)
						{
							_g524._g534(ref code, expression, start, end);
						}
						else if (current.Copyright_LorriVik_g2030)
						{
							_g524._g532(ref code, end);
						}
						else if (current._g2031)
						{
							_g524._g536(ref code, end);
						}
						else if (current._g2007)
						{
							_g524._g551(ref code, end);
						}
						else if (current._g2008)
						{
							_g524._g549(ref code, end);
						}
						else if (current._g2009)
						{
							_g524.Copyright_LorriVik_g550(ref code, end);
						}
						else if (current._g1992)
						{
							_g524._g594(ref code, flag, start, end);
						}
						else if (current._g2036)
						{
							_g524._g548(ref code, expression, ref start, ref end);
						}
						else if (current._g2038)
						{
							_g524.Copyright_LorriVik_g560(ref code, expression, ref start, ref end);
						}
						else if (current._g2039)
						{
							_g524._g576(ref code, start, end);
						}
						else if (current.Copyright_LorriVik_g2040)
						{
							_g524._g577(ref code, start, end);
						}
						else if (current._g2043 == Copyright_LorriVik_g610.InputStream || current._g2043 == Copyright_LorriVik_g610.FileInputStream || current._g2043 == Copyright_LorriVik_g610.ByteArrayInputStream || current._g2043 == Copyright_LorriVik_g610.FileReader || current._g2043 == Copyright_LorriVik_g610.InputStreamReader)
						{
							// Stream kinds are split into an input group, handled with _g2044 by
							// _g611._g614, and an output group, handled by _g611's other helper.
							_g611._g614(ref code, current._g2043, current._g2044, expression, start, end);
						}
						else if (current._g2043 == Copyright_LorriVik_g610.OutputStream || current._g2043 == Copyright_LorriVik_g610.FileOutputStream || current._g2043 == Copyright_LorriVik_g610.ByteArrayOutputStream || current._g2043 == Copyright_LorriVik_g610.FileWriter || current._g2043 == Copyright_LorriVik_g610.OutputStreamWriter)
						{
							_g611.Copyright_LorriVik_g615(ref code, current._g2043, start, end);
						}
					}
				}
			}
		}
		finally
		{
			if (isWrapped)
			{
				start = start + 1;
				end = end - 1;
			}
		}
	}

	/// <summary>
	/// The guard is static, so one flag is shared by every instance and every constructor call; the
	/// constructor resets it in a finally block.
	/// </summary>
	private static bool creatingOverloadType = false; // prevent infinite recursion

	/// <summary>
	/// Overloads are skipped when skipLookup is set and _g602's setting is false. Otherwise each
	/// entry edits code at end through _g1036, using its _g429 value and its _g428 value prefixed
	/// with two _g1906 strings.
	/// </summary>
	private static void ApplyOverloads(ref string code, string expression, bool skipLookup, System.Collections.Generic.List<_g427> overloads, int start, int end)
	{
		if (skipLookup && !_g602.Copyright_LorriVik_g605)
		{
			return;
		}

		foreach (_g427 overload in overloads)
		{
			Copyright_LorriVik_g1030._g1036(ref code, end, overload._g429, _g1906._g1934 + overload._g428, _g1906._g1964 + overload._g428);
		}
	}
}
