/*
 * Scans C# source lines to collect the types, enums, flags enums and delegates they declare, keeps
 * them in shared static tables, and answers lookups against those tables. AcquireCodeDetails is
 * run once per pass. On every pass it tracks braces for types, namespaces, interfaces and skipped
 * member bodies, but each pass fills a different part of the tables. The zero pass registers
 * types, enums and delegates, the BaseClasses pass adds base types, and the Members pass records
 * members and events. The query methods read the same tables, most by handing them to _g1361.
 * Nothing is cleared between scans until Reset is called.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// All state here is static, so every scan and every query in the process shares these tables.
/// </summary>
internal static class CodeDetails
{
	/// <summary>
	/// Exposes the live dictionary rather than a copy, so callers see later additions and the
	/// clearing done by Reset. Keys are qualified with _g1228._g1267 when that is non-empty, and
	/// every value is null.
	/// </summary>
	internal static Dictionary<string, string> EnumNames => enumNames;

	/// <summary>
	/// Maps the value of _g1228._g1267 at the declaration to the enum names listed under it, in the
	/// order they were met.
	/// </summary>
	internal static Dictionary<string, List<string>> NestedEnumNames => nestedEnumNames;


	/// <summary>
	/// AcquireCodeDetails never calls this, so unless Reset runs in between, one source's types,
	/// enums and delegates stay visible while the next source is scanned.
	/// </summary>
	internal static void Reset()
	{
		typeInfos.Clear();
		fullTypeNames.Clear();
		Counters.Clear();

		enumNames.Clear();
		nestedEnumNames.Clear();
		flagsEnumNames.Clear();
		delegates.Clear();
		localDelegates.Clear();
		delegateNames.Clear();
	}

	/// <summary>
	/// Keyed by full type name. The zero pass adds an entry the first time a full name is seen, and
	/// later passes fill in details on that entry.
	/// </summary>
	internal static Dictionary<string, KnownType> TypeInfos => typeInfos;

	/// <summary>
	/// Tries four checks, cheapest first. It rejects when no delegate is registered or the simple
	/// name is unknown. It then tries the local table under the current _g1228._g1267 by simple
	/// name, then the exact full-name key, then a scan of every key. The parameter count is part of
	/// every key, so the same name with another count is a different delegate.
	/// </summary>
	internal static bool IsDelegate(string name, int parameterCount)
	{
		if (delegateNames.Count == 0)
		{
			return false;
		}

		// delegateNames works only as a filter on the simple name, so most non-delegate names
		// return here before any key object is built.
		string simpleName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(name);
		if (!delegateNames.ContainsKey(simpleName))
		{
			return false;
		}

		string @namespace;

		if (localDelegates.Count > 0)
		{
			@namespace = _g1228._g1267;
			if (localDelegates.ContainsKey(@namespace) && localDelegates[@namespace].ContainsKey(new _g1741(simpleName, parameterCount)))
			{
				return true;
			}
		}

		if (delegates.ContainsKey(new _g1741(name, parameterCount)))
		{
			return true;
		}

		// Last resort: a linear scan that accepts a key with the same parameter count whose stored
		// name QualifiedNameMatcher accepts for the given name. Its cost grows with the number of
		// delegates.
		foreach (_g1741 key in delegates.Keys)
		{
			if (key._g1744 == parameterCount && QualifiedNameMatcher.MatchesTypeName(name, key._g1743))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Uses the same lookup order as IsDelegate and returns the stored entry, or null when there is
	/// none. The two methods must be changed together, or IsDelegate could report true while this
	/// returns null.
	/// </summary>
	internal static _g2263 GetDelegate(string name, int parameterCount)
	{
		if (delegateNames.Count == 0)
		{
			return null;
		}

		string simpleName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(name);
		if (!delegateNames.ContainsKey(simpleName))
		{
			return null;
		}

		string @namespace;
		_g1741 localKey;


		if (localDelegates.Count > 0)
		{
			@namespace = _g1228._g1267;
			if (localDelegates.ContainsKey(@namespace))
			{
				localKey = new _g1741(simpleName, parameterCount);
				if (localDelegates[@namespace].ContainsKey(localKey))
				{
					return localDelegates[@namespace][localKey];
				}
			}
		}

		_g1741 fullKey = new _g1741(name, parameterCount);
		if (delegates.ContainsKey(fullKey))
		{
			return delegates[fullKey];
		}

		// If several keys match, the one returned depends on the dictionary's enumeration order.
		foreach (_g1741 key in delegates.Keys)
		{
			if (key._g1744 == parameterCount && QualifiedNameMatcher.MatchesTypeName(name, key._g1743))
			{
				return delegates[key];
			}
		}

		return null;
	}

	/// <summary>
	/// Records a top-level enum under its qualified name, so namespace "N" and enum "Color" give
	/// the key "N.Color". A name already present is left alone, and a flags entry is only made
	/// together with a new enumNames entry, so the first declaration decides.
	/// </summary>
	private static void AddEnum(string enumName, bool isFlags)
	{
		string namespaceCC = _g1228._g1267;
		if (namespaceCC.Length > 0)
		{
			if (!enumNames.ContainsKey(namespaceCC + "." + enumName))
			{
				enumNames.Add(namespaceCC + "." + enumName, null);
				if (isFlags)
				{
					flagsEnumNames.Add(namespaceCC + "." + enumName, null);
				}
			}
		}
		else
		{
			if (!enumNames.ContainsKey(enumName))
			{
				enumNames.Add(enumName, null);
				if (isFlags)
				{
					flagsEnumNames.Add(enumName, null);
				}
			}
		}
	}

	/// <summary>
	/// Groups nested enum names under the current _g1228._g1267, creating the list the first time
	/// that key is seen.
	/// </summary>
	private static void AddNestedEnum(string enumName, bool isFlags)
	{
		string namespaceCC = _g1228._g1267;

		if (!nestedEnumNames.ContainsKey(namespaceCC))
		{
			nestedEnumNames.Add(namespaceCC, new List<string>());
		}

		nestedEnumNames[namespaceCC].Add(enumName);
	}

	/// <summary>
	/// The _g867._g871 gate comes first. A name it rejects is reported as not a struct without any
	/// type lookup.
	/// </summary>
	internal static bool IsStruct(string name)
	{
		if (!_g867._g871(name))
		{
			return false;
		}

		string fullName;
		Copyright_LorriVik_g1360 kind;
		// The name counts only when IsKnownType resolves it and its kind is StructType. A class or
		// enum of the same name yields false.
		return IsKnownType(name, out fullName, out kind) && kind == Copyright_LorriVik_g1360.StructType;
	}

	internal static bool IsEnum(string name)
	{
		if (!_g867._g871(name))
		{
			return false;
		}

		string fullName;
		Copyright_LorriVik_g1360 kind;
		// Same gate and lookup as IsStruct, but the resolved kind must be EnumType.
		return IsKnownType(name, out fullName, out kind) && kind == Copyright_LorriVik_g1360.EnumType;
	}

	/// <summary>
	/// Tries an exact key in flagsEnumNames first, then each stored name through
	/// QualifiedNameMatcher. Only enums registered through AddEnum with the flag set can match.
	/// </summary>
	internal static bool IsFlagsEnum(string name)
	{
		if (!_g867._g871(name))
		{
			return false;
		}

		if (flagsEnumNames.ContainsKey(name))
		{
			return true;
		}

		foreach (string flagsEnumName in flagsEnumNames.Keys)
		{
			if (QualifiedNameMatcher.MatchesTypeName(name, flagsEnumName))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns true at the first item whose tested name _g1583._g1626 finds in text (an index above
	/// -1). An empty list gives false.
	/// </summary>
	internal static bool ReferencesAny(string text, List<_g2194> items)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (_g1583._g1626(text, items[i].Copyright_LorriVik_g610, 0, false, true) > -1)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Appends, in the order of items, every item found in text that referenced does not already
	/// contain. Existing entries are kept, so repeated calls grow one combined list without
	/// duplicates.
	/// </summary>
	internal static void AddReferenced(string text, List<_g2194> items, List<_g2194> referenced)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (_g1583._g1626(text, items[i].Copyright_LorriVik_g610, 0, false, true) > -1)
			{
				if (!referenced.Contains(items[i]))
				{
					referenced.Add(items[i]);
				}
			}
		}
	}

	/// <summary>
	/// Only a variable with _g989 set can be renamed. When its name and _g2003 both equal typeName
	/// and _g1583._g1623 does not find typeName in text, a fixed replacement name is returned, and
	/// the same holds for memberName. The typeName check runs first, so it wins when typeName
	/// equals memberName.
	/// </summary>
	internal static string GetEffectiveName(string text, _g2227 variable, string typeName, string memberName)
	{
		if (variable._g989)
		{
			if (variable.Copyright_LorriVik_g610 == typeName && _g1583._g1623(text, typeName, 0, false, true) == -1 && variable._g2003 == typeName)
			{
				return Copyright_LorriVik_g2050._g2113;
			}

			if (variable.Copyright_LorriVik_g610 == memberName && _g1583._g1623(text, memberName, 0, false, true) == -1 && variable._g2003 == memberName)
			{
				return Copyright_LorriVik_g2050._g2111;
			}

			return variable.Copyright_LorriVik_g610;
		}
		else
		{
			return variable.Copyright_LorriVik_g610;
		}
	}

	/// <summary>
	/// Walks the lines once and acts according to pass. Every line is classified, but most kinds do
	/// work only on one pass, and later passes index entries that the zero pass created. When
	/// startInsideBody is true, the scan starts as if inside a member body, and the first unmatched
	/// closing brace ends the skipping.
	/// </summary>
	internal static void AcquireCodeDetails(List<string> lines, Copyright_LorriVik_g1750 pass, bool startInsideBody, string sourceName)
	{
		// The .NET types, whose delegates the scans and the conversion look up (events, delegate
		// variables), are inventoried once, before the first scan of any conversion.
		if (!AssemblyHelper.InventoryComplete)
			ExternalLibraries.DotNetTypes.BuildInventory();
		// The flag set here is cleared in the finally block, so it also drops after an early
		// return or an exception.
		_g1228._g1241();
		_g1228.Copyright_LorriVik_g1240 = true;
		Stack<TypeBlock> typeBlocks = new Stack<TypeBlock>();
		// While skippingBody is set, every line is classified as Other, so statements inside
		// member bodies are not taken for declarations. For example, a method header sets
		// bodyDepth to 0, then "{" gives 1, an inner "{" gives 2, and the two closing lines bring
		// it back to 0, which ends the skipping.
		bool skippingBody = startInsideBody;
		int bodyDepth;
		if (startInsideBody)
		{
			bodyDepth = 1;
		}
		else
		{
			bodyDepth = 0;
		}

		// Map of aliases to namespaces.
		Dictionary<string, string> aliases = new Dictionary<string, string>();

		// inEnum skips the enum's member lines until the next closing line. isFlagsEnum carries a
		// Flags attribute seen on one line forward to the next line.
		bool inEnum = false;
		bool isFlagsEnum = false;

		// One counter per open namespace, so its own closing brace can be told from the braces of
		// the types inside it.
		Stack<_g318> namespaceBlocks = new Stack<_g318>();

		// While an interface is open, its brace count is tracked separately, and every member line
		// inside it is read as a method or an event.
		bool foundInterfaceHeader = false;
		int interfaceFindBlockCount = 0;
		string interfaceName = "";

		// _g1076._g1089 stays true for the whole scan and is cleared in the finally block.
		_g1076._g1089 = true;
		_g396._g397();

		try
		{
			for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
			{
				// The scan can stop partway through on these two flags. The finally block still
				// resets the shared flags.
				if (!_g21._g28 && _g21.Copyright_LorriVik_g25)
				{
					return;
				}

				string line = lines[lineIndex];
				string statement = line.TrimEnd('\r');

				try
				{
					// A line that is exactly "ignore" is skipped before it is logged or parsed.
					if (statement == "ignore")
					{
						continue;
					}

					// Each line is passed to _g606._g607, labelled with the pass, before any
					// parsing.
					_g606._g607(statement, "AcquireCodeDetailsPass(" + pass + ")", sourceName, false);

					// Blank lines, and lines starting with the prefix tested here, end processing
					// for that line.
					if (statement.Trim().Length == 0 || _g1567._g1571(statement.TrimStart(), _g1957.Copyright_LorriVik_g1960))
					{
						continue;
					}

					// The trailing comment is split off first, so later tests see only code. The
					// bare statement is also published through _g1076._g1111.
					Copyright_LorriVik_g1450._g1478(ref statement, out string trailingComment);
					_g1076._g1111 = statement;

					string trimmedStatement = statement.Trim();

					// A line made only of ')' and ';', such as ");", carries no declaration.
					if (trimmedStatement.Trim(')', ';').Length == 0)
					{
						continue;
					}

					// The flag from the previous line is kept before being cleared. "[Flags]" on
					// its own line becomes empty after RemoveAttribute, so the loop continues with
					// the flag still set, and an "enum X" on the next line then sees it here. The
					// flag carries over only one line.
					bool attributeOnPreviousLine = isFlagsEnum;
					isFlagsEnum = false;
					if (_g1567._g1569(trimmedStatement, '['))
					{
						// Either attribute spelling marks the next enum as a flags enum.
						isFlagsEnum = _g1583._g1626(trimmedStatement, "Flags", 0, false, true) > -1 || _g1583._g1626(trimmedStatement, "FlagsAttribute", 0, false, true) > -1;

						LocalExtensions.RemoveAttribute(ref statement);

						trimmedStatement = statement.Trim();

						if (trimmedStatement.Length == 0)
						{
							continue;
						}
					}
					else if (_g1567._g1569(trimmedStatement, '#'))
					{
						// Lines starting with '#' are C# preprocessor directives and declare
						// nothing.
						continue;
					}

					// Only a line made of a lone "{" is counted. Each active counter is raised so
					// that its matching closing line can find zero.
					if (trimmedStatement == "{")
					{
						if (typeBlocks.Count > 0)
						{
							++typeBlocks.Peek().BraceDepth;
						}

						if (skippingBody)
						{
							++bodyDepth;
						}

						if (foundInterfaceHeader)
						{
							++interfaceFindBlockCount;
						}

						if (namespaceBlocks.Count > 0)
						{
							++namespaceBlocks.Peek()._g319;
						}
					}
					else if (_g326._g339(trimmedStatement))
					{
						// Any closing line ends an enum body. The open counters are then lowered
						// in turn, each one independently.
						if (inEnum)
						{
							inEnum = false;
						}

						if (typeBlocks.Count > 0)
						{
							--typeBlocks.Peek().BraceDepth;
							// When the innermost type's depth returns to 0, its block is popped
							// and _g1228._g1256 is called. This happens before the namespace
							// counter is checked.
							if (typeBlocks.Peek().BraceDepth == 0)
							{
								typeBlocks.Pop();
								_g1228._g1256();
							}
						}

						if (skippingBody)
						{
							--bodyDepth;
							if (bodyDepth <= 0)
							{
								skippingBody = false;
							}
						}

						if (foundInterfaceHeader)
						{
							--interfaceFindBlockCount;
							if (interfaceFindBlockCount == 0)
							{
								foundInterfaceHeader = false;
								interfaceName = "";
								_g1228._g1256();
							}
						}

						// A namespace is left when its own counter returns to 0. Then
						// _g1228._g1259 runs and the block is popped.
						if (_g1228._g1257 > 0)
						{
							namespaceBlocks.Peek()._g319--;
							if (namespaceBlocks.Peek()._g319 == 0)
							{
								_g1228._g1259();
								namespaceBlocks.Pop();
							}
						}
					}
					else
					{
						// Using-aliases gathered so far are applied before classification, so an
						// alias declared earlier in the source is resolved in later lines. Enum
						// member lines still pass through these two steps before being skipped.
						_g1361._g1372(ref statement, aliases);

						_g1161._g1164(ref statement, lines, lineIndex, ref trailingComment);
						if (inEnum)
						{
							continue;
						}

						bool isInterfaceMethod = false;
						bool isInterfaceEvent = false;
						// The interface header line itself is handled before this flag is set, so
						// only the lines after it are treated as members.
						if (foundInterfaceHeader)
						{
							if (_g214._g223(statement))
							{
								isInterfaceEvent = true;
							}
							else
							{
								isInterfaceMethod = true;
							}
						}

						bool isExpressionBodied = false;
						LineKind kind;
						// Classification priority: a skipped body first, then interface members,
						// then everything else.
						if (skippingBody)
						{
							kind = LineKind.Other;
						}
						else if (isInterfaceMethod)
						{
							kind = LineKind.MethodHeader;
						}
						else if (isInterfaceEvent)
						{
							kind = LineKind.EventDeclaration;
						}
						else
						{
							// An expression-bodied member is read in the long form the main pass gives it.
							BlockHelper.ConvertExpressionBodiedMember(ref statement, lines, lineIndex);
							// A header followed by a block whose text contains "=>" is taken as an
							// expression-bodied member. It is recorded as an event or a file-level
							// declaration, and its body is then skipped from depth 0.
							bool isMemberHeader = LocalExtensions.IsFollowedByBlock(statement, lines, lineIndex);
							isExpressionBodied = isMemberHeader && _g1567._g1572(statement, "=>");
							if (isExpressionBodied)
							{
								if (_g214._g223(statement))
								{
									kind = LineKind.EventDeclaration;
								}
								else
								{
									kind = LineKind.FileLevelDeclaration;
								}

								skippingBody = true;
								bodyDepth = 0;
							}
							else
							{
								kind = _g214._g217(statement, isMemberHeader, _g1228.Copyright_LorriVik_g1260());

								// A shorthand property is rewritten by _g206._g207 only when the
								// _g1944 flag is set and the statement has neither "private set"
								// nor "private get". The rewrite can change kind before the
								// switch.
								if (kind == LineKind.ShortHandProperty && _g1944.Copyright_LorriVik_g1945 && _g1567._g1573(statement, "private set") == -1 && _g1567._g1573(statement, "private get") == -1)
								{
									_g206._g207(ref statement, ref kind, null);
								}
							}
						}

						switch (kind)
						{
							case LineKind.ShortHandProperty:
							{
								// Shorthand properties are recorded only on the Members pass,
								// together with the current base class stored in _g1228._g1237.
								if (pass == Copyright_LorriVik_g1750.Members)
								{
									_g2274._g2286(statement, _g1228._g1237, lines, lineIndex);
								}

								break;
							}
							case LineKind.DelegateDeclaration:
							{
								string delegateTypeName = _g214._g238(statement);

								// Delegates are registered only on the zero pass, into the three
								// delegate tables that IsDelegate and GetDelegate read.
								if (delegateTypeName.Length > 0 && pass == 0)
								{
									_g2274._g2287(statement, delegateTypeName, lines, lineIndex, delegateNames, localDelegates, delegates);
								}

								break;
							}
							case LineKind.AbstractMethodHeader:
							case LineKind.MethodHeader:
							{
								// Interface methods have no body, so only methods outside an
								// interface start skipping.
								if (kind == LineKind.MethodHeader && !foundInterfaceHeader)
								{
									skippingBody = true;
									bodyDepth = 0;
								}

								if (pass == 0)
								{
									string returnType = _g214._g254(statement, false);

									// When the _g214 tests pass and a ']' with its matching '[' is
									// found, the statement's bracket range is recorded through
									// _g702, together with the return type and method name. A
									// return type equal to the compared constant is first replaced
									// by the value derived from another constant.
									if (!_g214._g229(statement) && _g214.Copyright_LorriVik_g225(statement))
									{
										int closeIndex = _g1567._g1581(statement, ']');
										if (closeIndex > -1)
										{
											int openIndex = _g148._g154(statement, closeIndex, _g147.Square);
											if (openIndex > -1)
											{
												if (returnType == Copyright_LorriVik_g2050._g2113)
												{
													returnType = _g1583._g1604(Copyright_LorriVik_g2050._g2088);
												}

												_g214._g247(statement, true, out int index, out int count);
												string methodName = _g214._g251(statement);

												Copyright_LorriVik_g700._g702(index, count, returnType, methodName, false);
											}
										}
									}

									bool hasModifier = _g1583._g1626(statement, Copyright_LorriVik_g2050._g2109, 0, false, true) > -1;
									if (hasModifier)
									{
										// The second record is made only when the statement has
										// the tested modifier and its return type differs from the
										// current type name.
										bool returnsCurrentType = returnType == _g1228.Copyright_LorriVik_g1260();
										if (!returnsCurrentType)
										{
											bool isPublic = _g1567._g1571(statement.TrimStart(), Copyright_LorriVik_g2050.Copyright_LorriVik_g2100);
											string memberName = _g214._g251(statement);
											_g214._g247(statement, false, out int memberIndex, out int memberCount);
											Copyright_LorriVik_g1345._g1349(returnType, _g1228._g1267, false, false, memberName.Length > 0, memberIndex, memberCount, isPublic, _g1567.Copyright_LorriVik_g1570(memberName, ']'));
										}
									}
								}
								else if (pass == Copyright_LorriVik_g1750.Members)
								{
									// The Members pass records the method with the interface
									// context and typeInfos.
									_g2274.Copyright_LorriVik_g2285(statement, foundInterfaceHeader, interfaceName, _g1228._g1237, lines, lineIndex, kind, typeInfos);
								}

								break;
							}
							case LineKind.ClassHeader:
							{
								// The TypeBlock is pushed before the "{" line arrives, so that
								// brace raises this block's depth to 1.
								string typeName = _g214._g232(statement);

								typeBlocks.Push(new TypeBlock());

								_g214._g262(statement, out List<string> typeParameters, out Dictionary<string, List<string>> constraints);
								_g1228.Copyright_LorriVik_g1250(typeName, typeParameters, constraints);

								// The base class is stored in _g1228._g1237 on every pass, even
								// when it is empty. Member handling later in the same type reads
								// it from there.
								_g214._g259(statement, Copyright_LorriVik_g1360.ClassType, out string baseClass, out List<_g1754> baseTypes, out string baseClassArguments, out List<string> userBaseClasses);
								_g1228._g1237 = baseClass;

								if (typeName.Length > 0)
								{
									if (baseClass.Length > 0)
									{
										List<string> baseClassesAndInterfaces = new List<string>();
										if (baseTypes != null)
										{
											foreach (_g1754 baseType in baseTypes)
											{
												baseClassesAndInterfaces.Add(baseType.Copyright_LorriVik_g1755);
											}
										}

										_g1228._g1252(baseClass, baseClassesAndInterfaces);

										string blockName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(baseClass);

										// Each pass does a different base-class step: copying
										// members on UserBaseClassMembers, registering with the
										// two _g139 tables on the zero pass, and linking base
										// details on BaseClasses. A failing step is ignored so the
										// scan continues.
										if (pass == Copyright_LorriVik_g1750.UserBaseClassMembers)
										{
											try
											{
												if (typeName != blockName)
												{
													_g2274._g1448(typeName, baseClass, blockName, baseClassArguments);
												}
											}
											catch
											{
											}
										}
										else if (pass == 0)
										{
											try
											{
												_g1228._g1238 = userBaseClasses;

												_g139._g141._g132(baseClass, blockName, typeName);
												_g139.Copyright_LorriVik_g140._g132(baseClass, blockName, typeName);
											}
											catch
											{
											}
										}
										else if (pass == Copyright_LorriVik_g1750.BaseClasses && baseClass.Length > 0 && typeInfos.ContainsKey(_g1228._g1267) && typeInfos[_g1228._g1267]._g2259 == 0)
										{
											_g641.Copyright_LorriVik_g690(baseClass, baseClassArguments, typeInfos);

											Copyright_LorriVik_g1345._g1347(_g1228._g1267, baseClass);
										}
									}

									// The key is _g1228._g1267, read after the header was
									// registered above. Struct headers instead build their key
									// from _g1267 plus the name.
									string fullName = _g1228._g1267;
									if (pass == 0)
									{
										bool isPublic = _g1567._g1571(statement.TrimStart(), Copyright_LorriVik_g2050.Copyright_LorriVik_g2100);

										Copyright_LorriVik_g1345._g1348(fullName, isPublic);

										// Only the first sighting of a full name is stored.
										// fullTypeNames maps each simple name to all of its full
										// names, so the same class name in two namespaces gives
										// two entries under one key.
										if (!typeInfos.ContainsKey(fullName))
										{
											typeInfos.Add(fullName, new KnownType(typeName, Copyright_LorriVik_g1360.ClassType, _g214._g261(statement)));
											if (!fullTypeNames.ContainsKey(typeName))
											{
												fullTypeNames.Add(typeName, new List<string>());
											}

											fullTypeNames[typeName].Add(fullName);
										}

										_g396._g402(_g1228.Copyright_LorriVik_g1265, typeName, "");
									}
									else if (pass == Copyright_LorriVik_g1750.BaseClasses)
									{
										// This indexes typeInfos directly, so the zero pass must
										// have run first. Otherwise the lookup throws and the
										// per-line catch drops the line.
										typeInfos[fullName]._g2258 = baseTypes;

										if (baseClass.Length > 0)
										{
											string baseClassSymbol = Copyright_LorriVik_g1690._g1736(baseClass, baseClassArguments.Length > 0);
											typeInfos[fullName]._g2257 = new _g1754(Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(baseClass), baseClass, baseClassSymbol, baseClassArguments);
										}
									}
									else if (pass == Copyright_LorriVik_g1750.Members)
									{
										// Without the tested modifier, the Members pass registers
										// "this" as the type itself and "super" as the base class,
										// when one exists.
										bool hasModifier = _g1583._g1626(statement, Copyright_LorriVik_g2050._g2109, 0, false, true) > -1;
										if (!hasModifier)
										{
											_g2274._g2289("this", typeName, true, "private", "", false, "", false, false, typeName, false, 0, false);
											if (baseClass.Length > 0)
											{
												_g2274._g2289("super", typeName, true, "private", "", false, "", false, false, baseClass, false, 0, false);
											}
										}
									}
								}

								break;
							}
							case LineKind.StructureHeader:
							{
								string typeName = _g214._g233(statement);

								if (typeName.Length > 0)
								{
									if (pass == 0)
									{
										string blockName = _g1228._g1267;
										string fullName = (blockName.Length > 0 ? blockName + "." : "") + typeName;

										if (!typeInfos.ContainsKey(fullName))
										{
											typeInfos.Add(fullName, new KnownType(typeName, Copyright_LorriVik_g1360.StructType, _g214._g261(statement)));
											if (!fullTypeNames.ContainsKey(typeName))
											{
												fullTypeNames.Add(typeName, new List<string>());
											}

											fullTypeNames[typeName].Add(fullName);
										}

										bool isPublic = _g1567._g1571(statement.TrimStart(), Copyright_LorriVik_g2050.Copyright_LorriVik_g2100);

										Copyright_LorriVik_g1345._g1348(fullName, isPublic);

										_g396._g402(_g1228.Copyright_LorriVik_g1265, typeName, "");
									}

									// Unlike a class header, a struct header without a readable
									// name pushes no block.
									typeBlocks.Push(new TypeBlock());

									_g214._g262(statement, out List<string> typeParameters, out Dictionary<string, List<string>> constraints);
									_g1228.Copyright_LorriVik_g1250(typeName, typeParameters, constraints);

									if (pass == Copyright_LorriVik_g1750.Members)
									{
										_g2274._g2289("this", typeName, true, "private", "", false, "", false, false, typeName, false, 0, false);
									}
								}

								break;
							}
							case LineKind.InterfaceHeader:
							{
								// The interface flag is set even when no name is found, and its
								// own brace counter later clears it.
								foundInterfaceHeader = true;

								interfaceName = _g214._g234(statement);

								if (interfaceName.Length > 0)
								{
									string namespaceName = _g1228._g1267;
									string fullName = (namespaceName.Length > 0 ? namespaceName + "." : "") + interfaceName;

									if (pass == 0)
									{
										_g2274._g2288(statement, interfaceName, fullName, typeInfos, fullTypeNames);
									}

									_g214._g262(statement, out List<string> typeParameters, out Dictionary<string, List<string>> constraints);
									_g1228.Copyright_LorriVik_g1250(interfaceName, typeParameters, constraints);

									// Base interfaces are processed on the UserBaseClassMembers,
									// zero and BaseClasses passes, but not on the Members pass.
									if (pass == Copyright_LorriVik_g1750.UserBaseClassMembers || pass == 0 || pass == Copyright_LorriVik_g1750.BaseClasses)
									{
										_g214._g259(statement, Copyright_LorriVik_g1360.InterfaceType, out _, out List<_g1754> baseTypes, out _, out _);

										if (baseTypes != null)
										{
											foreach (_g1754 baseType in baseTypes)
											{
												if (pass == Copyright_LorriVik_g1750.UserBaseClassMembers)
												{
													try
													{
														if (interfaceName != baseType.Copyright_LorriVik_g1755)
														{
															_g2274._g1448(interfaceName, baseType._g1756, baseType.Copyright_LorriVik_g1755, baseType._g1758);
														}
													}
													catch
													{
													}
												}
												else if (pass == 0)
												{
													try
													{
														_g139.Copyright_LorriVik_g140._g132(baseType._g1756, baseType.Copyright_LorriVik_g1755, interfaceName);
													}
													catch
													{
													}
												}
												else if (pass == Copyright_LorriVik_g1750.BaseClasses)
												{
													// A new _g1754 is built from each parsed base type,
													// so later changes to the stored entry do not touch
													// the parsed list.
													_g1754 baseTypeCopy = new _g1754(baseType.Copyright_LorriVik_g1755, baseType._g1756, baseType._g1757, baseType._g1758);
													typeInfos[fullName]._g2258.Add(baseTypeCopy);
												}
											}
										}
									}
								}

								break;
							}
							case LineKind.EnumHeader:
							{
								// inEnum is set before the pass check, so the enum body is skipped
								// on every pass.
								inEnum = true;
								string enumName = _g214._g237(statement);

								if (enumName.Length > 0 && pass == 0)
								{
									// The enum is recorded as nested when _g214._g228 returns the
									// compared constant, or when it sits inside a type and _g214's
									// other test fails. Only the top-level branch also takes a
									// flag carried from the previous line.
									if (_g214._g228(statement) == Copyright_LorriVik_g2050.Copyright_LorriVik_g2100 || (typeBlocks.Count > 0 && !_g214.Copyright_LorriVik_g240(statement)))
									{
										AddNestedEnum(enumName, isFlagsEnum);
									}
									else
									{
										AddEnum(enumName, isFlagsEnum || attributeOnPreviousLine);
									}

									string namespaceName = _g1228._g1267;

									string FullEnumName;
									if (namespaceName.Length > 0)
									{
										FullEnumName = namespaceName + "." + enumName;
									}
									else
									{
										FullEnumName = enumName;
									}

									// Enums enter typeInfos with EnumType and no extra data, which
									// is what IsEnum checks for.
									if (!typeInfos.ContainsKey(FullEnumName))
									{
										typeInfos.Add(FullEnumName, new KnownType(enumName, Copyright_LorriVik_g1360.EnumType, null));
										if (!fullTypeNames.ContainsKey(enumName))
										{
											fullTypeNames.Add(enumName, new List<string>());
										}

										fullTypeNames[enumName].Add(FullEnumName);
									}

									_g396._g402(_g1228.Copyright_LorriVik_g1265, enumName, "");
								}

								break;
							}
							case LineKind.EventDeclaration:
							case LineKind.ExplicitEventHeader:
							{
								// An explicit event header has accessor bodies, which are skipped
								// like a method body.
								if (kind == LineKind.ExplicitEventHeader)
								{
									skippingBody = true;
									bodyDepth = 0;
								}
								// Field-like events outside interfaces go to Method_AST, whose event
								// conversion (raising, subscribing) reads them.
								if (pass == Copyright_LorriVik_g1750.Members && !foundInterfaceHeader && kind == LineKind.EventDeclaration)
								{
									LineClassifier.ParseEventDeclaration(statement, out string eventName, out string eventType);
									if (eventName.Length > 0)
										Method_AST.AddEvent(statement, eventName, eventType, _g1228._g1267, ConvertCSharpAndJavaCommon.IndexOfWord(statement, Keywords.Static, 0, false, true, false) > -1, _g214._g229(statement), _g214._g228(statement) == Keywords.Protected);
								}

								break;
							}
							case LineKind.FileLevelDeclaration:
							{
								if (pass == Copyright_LorriVik_g1750.Members)
								{
									DeclarationConverter.ConvertVariableDeclaration(ref statement, true, _g1228.Copyright_LorriVik_g1260(), true, false, lines, lineIndex, 0, false);
								}

								break;
							}
							case LineKind.UsingStatement:
							{
								// An aliased using is stored for substitution, and the first alias
								// of a given name wins. A plain using is handed to _g396.
								DeclarationConverter.ParseUsingDirective(ref statement, out _, out string reference, out string usingAlias, out _);
								if (usingAlias.Length > 0)
								{
									if (!aliases.ContainsKey(usingAlias))
									{
										aliases.Add(usingAlias, reference);
									}
								}
								else
								{
									_g396.Copyright_LorriVik_g410(reference);
								}
								break;
							}
							case LineKind.NamespaceStatement:
							{
								// The new namespace is entered in _g1228 and gets its own brace
								// counter before its "{" line arrives.
								string namespaceName = _g214._g253(statement);

								_g1228._g1258(namespaceName);
								namespaceBlocks.Push(new _g318());

								_g396.Copyright_LorriVik_g400(_g1228.Copyright_LorriVik_g1265);
								break;
							}
							case LineKind.Other:
							{
								break;
							}
						}
					}
				}
				catch
				{
				}
			}
		}
		finally
		{
			// These resets also run after an early return, and the per-line catch keeps a failing
			// line from ending the loop.
			_g1076._g1089 = false;
			_g1228.Copyright_LorriVik_g1240 = false;
		}

	}

	/// <summary>
	/// These wrappers pass the shared tables to _g1361, so the answers reflect every pass run since
	/// the last Reset.
	/// </summary>
	internal static bool InheritsFrom(string name, string otherName)
	{
		return _g1361.Copyright_LorriVik_g300(name, otherName, typeInfos, fullTypeNames);
	}

	internal static List<_g1754> GetBaseTypes(string name)
	{
		return _g1361._g301(name, typeInfos, fullTypeNames);
	}

	internal static KnownType FindType(string name, out string fullName, string namespaceName, List<List<string>> importGroups)
	{
		return _g1361._g302(name, typeInfos, fullTypeNames, out fullName, namespaceName, importGroups);
	}

	internal static bool TypeMatches(string name, string otherName)
	{
		return _g1361._g303(name, otherName, typeInfos, fullTypeNames);
	}

	/// <summary>
	/// This overload consults only fullTypeNames, while the one below also uses typeInfos to report
	/// the full name and kind.
	/// </summary>
	internal static bool IsKnownType(string name)
	{
		return _g1361._g304(name, fullTypeNames);
	}

	internal static bool IsKnownType(string name, out string fullName, out Copyright_LorriVik_g1360 kind)
	{
		return _g1361._g304(name, typeInfos, fullTypeNames, out fullName, out kind);
	}

	internal static string GetFullTypeName(string name)
	{
		return _g1361._g306(name, typeInfos, fullTypeNames);
	}

	internal static string GetFullTypeName(string name, out string result)
	{
		return _g1361._g306(name, typeInfos, fullTypeNames, out result);
	}

	internal static List<string> GetTypeNames(string name)
	{
		return _g1361.Copyright_LorriVik_g310(name, typeInfos);
	}

	internal static bool TypeContains(string name, string memberName)
	{
		return _g1361._g314(name, memberName, typeInfos, fullTypeNames);
	}
	/// <summary>
	/// Keyed by full type name. Entries are added only on the zero pass and enriched by later
	/// passes.
	/// </summary>
	private static Dictionary<string, KnownType> typeInfos = new Dictionary<string, KnownType>();
	/// <summary>
	/// Maps a simple type name to every full name registered for it, in the order they were found.
	/// </summary>
	private static Dictionary<string, List<string>> fullTypeNames = new Dictionary<string, List<string>>();
	/// <summary>
	/// Public and cleared by Reset, but not written anywhere in this class.
	/// </summary>
	internal static Dictionary<string, int> Counters = new Dictionary<string, int>();
	private static Dictionary<string, string> enumNames = new Dictionary<string, string>();
	private static Dictionary<string, List<string>> nestedEnumNames = new Dictionary<string, List<string>>();
	private static Dictionary<string, string> flagsEnumNames = new Dictionary<string, string>();
	/// <summary>
	/// Keyed by name and parameter count, so overloads by count are kept apart.
	/// </summary>
	private static Dictionary<_g1741, _g2263> delegates = new Dictionary<_g1741, _g2263>();
	/// <summary>
	/// Outer key is the _g1228._g1267 value at registration; inner keys use the simple name and
	/// parameter count.
	/// </summary>
	private static Dictionary<string, Dictionary<_g1741, _g2263>> localDelegates = new Dictionary<string, Dictionary<_g1741, _g2263>>();
	/// <summary>
	/// Simple names of all registered delegates, used as a fast filter before the keyed lookups.
	/// </summary>
	private static Dictionary<string, string> delegateNames = new Dictionary<string, string>();
}

/// <summary>
/// One block is pushed per open class or struct. Its BraceDepth counts lone-brace lines, so the
/// closing line that brings it back to 0 ends that type.
/// </summary>
internal class TypeBlock
{
	internal int BraceDepth;
	internal TypeBlock()
	{
		BraceDepth = 0;
	}
}
