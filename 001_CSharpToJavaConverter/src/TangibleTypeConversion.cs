/*
 * Keeps one shared table that maps type names found in the source code to replacement type names,
 * and rewrites code text with it. The table is filled from TorbeLio.TypeReplacementsList when the
 * class is first used. Callers can reset it, add entries, or swap in a new dictionary.
 * ReplaceTypeNames walks each entry over a line of code and rewrites matching names, including
 * their generic argument lists written as "<...>" or "(Of ...)". The reverse lookups
 * (GetKeysOfDictionaryWithValueOf and the ExplicitTypeConversionsToTryParse overloads) find the
 * source keys behind a replacement, so cast expressions can be collected for them and later
 * rewritten by ReplaceExplicitCast.
 */
using System;
using System.Collections.Generic;

internal static class TangibleTypeConversion
{
	/// <summary>
	/// Key is the type name as written in the source, possibly with generic parameters such as
	/// "List&lt;?&gt;". Value is the replacement. An empty value means no rename, and every lookup
	/// below skips such entries.
	/// </summary>
	private static Dictionary<string, string> TypeReplacements = new Dictionary<string, string>();

	/// <summary>
	/// Runs before the first use of any member, so the table is already filled from TorbeLio when
	/// ReplaceTypeNames is first called.
	/// </summary>
	static TangibleTypeConversion()
	{
		ResetTypeReplacements();
	}

	/// <summary>
	/// Rebuilds the table by clearing it and copying every entry from
	/// TorbeLio.TypeReplacementsList. Entries added earlier through AddTypeToDictionaryIfNew are
	/// discarded.
	/// </summary>
	internal static void ResetTypeReplacements()
	{
		TypeReplacements.Clear();

		Dictionary<string, string> newTypeReplacements = TorbeLio.TypeReplacementsList;
		foreach (string key in newTypeReplacements.Keys)
		{
			if (TypeReplacements.ContainsKey(key))
			{
				return;
			}
			TypeReplacements.Add(key, newTypeReplacements[key]);
		}
	}

	/// <summary>
	/// Direct lookup by exact key. An unknown name gives an empty string rather than null, so
	/// callers test Length instead of null.
	/// </summary>
	internal static string GetTypeReplacementOfExcepted(string typeName)
	{
		if (TypeReplacements.ContainsKey(typeName))
		{
			return TypeReplacements[typeName];
		}
		return "";
	}

	/// <summary>
	/// Reverse lookup that returns every key whose replacement matches replacementName. A generic
	/// replacement matches only when genericPart parses into parameters, the base names are equal
	/// and the parameter counts agree. Each replacement parameter must then be "?", equal to the
	/// given parameter, or of the same non-None ConvertKindVB kind. A non-generic replacement must
	/// equal replacementName exactly.
	/// </summary>
	internal static List<string> GetKeysOfDictionaryWithValueOf(string replacementName, string genericPart)
	{
		List<string> matches = new List<string>();

		string[] genericParameters = GetGenericParameters(genericPart);

		foreach (string key in TypeReplacements.Keys)
		{
			string replacement = TypeReplacements[key];
			if (replacement.Length > 0)
			{
				// Decides whether the replacement is generic, using the target language's syntax:
				// "(Of " for VB, '<' otherwise.
				if ((ConversionOptions.ConvertToLanguage == Language.VBCode && replacement.Contains("(Of ")) || (ConversionOptions.ConvertToLanguage != Language.VBCode && TangibleStringHelper.IndexOf(replacement, '<') > -1))
				{
					if (genericParameters != null)
					{
						string replacementGenericPart = "";
						string[] replacementGenericParameters = null;
						GetGenericNameAndParameters(replacement, out string replacementNameSinglePart, out replacementGenericPart, out replacementGenericParameters);

						if (replacementNameSinglePart == replacementName)
						{
							bool fail = false;

							if (replacementGenericParameters.Length == genericParameters.Length)
							{
								for (int x = 0; x < replacementGenericParameters.Length; x++)
								{
									string val0 = replacementGenericParameters[x].Trim();
									string val1 = genericParameters[x].Trim();

									// "?" in the replacement is a wildcard that accepts any
									// parameter at this position.
									if (val0 == "?" || val1 == val0)
									{
										continue;
									}

									TangibleTypeConvertKind kind1 = TangibleTypeHelper.ConvertKindVB(val1);
									TangibleTypeConvertKind kind0 = TangibleTypeHelper.ConvertKindVB(val0);

									// A parameter whose kind is None can only match by exact text,
									// which was already tested above.
									if (kind1 == TangibleTypeConvertKind.None || kind1 != kind0)
									{
										fail = true;
										break;
									}
								}
							}
							else
							{
								fail = true;
							}

							if (!fail)
							{
								matches.Add(key);
							}
						}
					}
				}
				else if (replacement == replacementName)
				{
					matches.Add(key);
				}
			}
		}

		return matches;
	}

	/// <summary>
	/// Returns the replacement value, not the key, of the first key that TypeNameMatcher accepts
	/// for typeName. Dictionary enumeration order decides which one wins when several keys match.
	/// No match gives an empty string.
	/// </summary>
	internal static string GetKeyOfDictionaryWithValueOf(string typeName)
	{
		foreach (string key in TypeReplacements.Keys)
		{
			if (TypeNameMatcher.Matches(typeName, key))
			{
				string result = TypeReplacements[key];
				return result;
			}
		}
		return "";
	}

	/// <summary>
	/// The first mapping registered for a name wins; later calls with the same name are ignored
	/// rather than overwriting it.
	/// </summary>
	internal static void AddTypeToDictionaryIfNew(string typeName, string replacement)
	{
		if (!TypeReplacements.ContainsKey(typeName))
		{
			TypeReplacements.Add(typeName, replacement);
		}
	}

	/// <summary>
	/// Builds a new dictionary on each call, so callers that change the result do not change the
	/// internal table.
	/// </summary>
	internal static Dictionary<string, string> TypeReplacementsList
	{
		get
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string key in TypeReplacements.Keys)
			{
				result.Add(key, TypeReplacements[key]);
			}
			return result;
		}
	}

	/// <summary>
	/// Adopts the passed dictionary object itself, so later changes the caller makes to it are seen
	/// here. It then clears the dictionary returned by TorbeLio.TypeReplacementsList and refills it
	/// with the same entries.
	/// </summary>
	internal static void SetTypeReplacements(Dictionary<string, string> replacements)
	{
		TypeReplacements = replacements;

		Dictionary<string, string> newReplacements = TorbeLio.TypeReplacementsList;
		newReplacements.Clear();
		foreach (string key in TypeReplacements.Keys)
		{
			newReplacements.Add(key, TypeReplacements[key]);
		}
	}

	/// <summary>
	/// Rewrites type names in one piece of code in place. For each entry with a non-empty
	/// replacement it can run three passes: the key name as written, its "::" form when C++ is the
	/// source or target, and the unqualified name when the key is qualified. Each hit is checked by
	/// TypeUsageHelper.IsReplaceableAt and PartsMatchWithGenericsMatches before anything is
	/// changed.
	/// </summary>
	internal static void ReplaceTypeNames(ref string code)
	{
		// Empty input, or a line that is only a brace, cannot contain a type name.
		if (code.Length == 0 || code.Trim() == "{" || code.Trim() == "}")
		{
			return;
		}

		// Used as a set of replacement names already written into the code by an earlier entry in
		// this call. The values are unused.
		Dictionary<string, string> checkedTypes = new Dictionary<string, string>();

		foreach (string key in TypeReplacements.Keys)
		{
			if (TypeReplacements[key].Length > 0)
			{
				string replacement;
				if (ConversionOptions.ConvertToLanguage == Language.CPlusCode)
				{
					// With C++ as the target, a dotted replacement such as "A.B" becomes "A::B".
					replacement = TypeReplacements[key].Replace(".", "::");
				}
				else
				{
					replacement = TypeReplacements[key];
				}

				string keyWithGenericParameters = key;

				string keyWithOpenGenericParameters = "";
				string[] keyGenericParameters = null;
				string keySinglePartName = "";
				GetGenericNameAndParameters(keyWithGenericParameters, out keySinglePartName, out keyWithOpenGenericParameters, out keyGenericParameters);

				string replacementWithGenericParameters = "";
				string[] replacementGenericParameters = null;
				string replacementSinglePartName = "";
				GetGenericNameAndParameters(replacement, out replacementSinglePartName, out replacementWithGenericParameters, out replacementGenericParameters);

				bool anotherKeyMatches = false;

				//prevent renaming to a type that is named in a different type replacement setting
				foreach (string checkedType in checkedTypes.Keys)
				{
					// Skips this key if its name plus generic part, followed by '.', starts a
					// replacement already written. Otherwise the qualifier of a freshly inserted
					// name would be renamed again. Example: after "X" becomes "Foo.Bar", a key
					// "Foo" is skipped.
					if (TangibleStringHelper.StartsWith(checkedType, keySinglePartName + keyWithOpenGenericParameters + '.'))
					{
						anotherKeyMatches = true;
						break;
					}

					if (ConversionOptions.ConvertToLanguage == Language.CPlusCode || ConversionOptions.ConvertFromLanguage == Language.CPlusCode)
					{
						string cplusCheckedType = keySinglePartName.Replace(".", "::") + keyWithOpenGenericParameters.Replace(".", "::");
						if (TangibleStringHelper.StartsWith(checkedType, cplusCheckedType + "::"))
						{
							anotherKeyMatches = true;
							break;
						}
					}
				}

				if (!anotherKeyMatches)
				{
					int index = -1;
					// The search resumes at index + 1 in the updated string, so an inserted
					// replacement longer than the key is also scanned.
					while ((index = CodeTextHelper.IndexOf(code, keySinglePartName, index + 1, false, true)) > -1)
					{
						bool fail = false;
						string replacementGenerics;
						if (TypeUsageHelper.IsReplaceableAt(code, index, keySinglePartName, replacement, out fail) && PartsMatchWithGenericsMatches(code, index + keySinglePartName.Length, keyGenericParameters, replacementGenericParameters, out int genericParamsStart, out int genericParamsEnd, out replacementGenerics))
						{
							// The generic list sits after the name, so it is rewritten or removed
							// first. The indices genericParamsStart and genericParamsEnd are only
							// valid while the name in front of them is unchanged.
							if (replacementGenerics.Length > 0)
							{
								if (genericParamsStart > -1 && genericParamsEnd > -1)
								{
									// The bracket style follows the source language, because the
									// text being edited is still source code.
									if (ConversionOptions.ConvertFromLanguage == Language.VBCode)
									{
										CodeTextHelper.Replace(ref code, genericParamsStart, 1 + genericParamsEnd - genericParamsStart, "(Of " + replacementGenerics + ")");
									}
									else
									{
										CodeTextHelper.Replace(ref code, genericParamsStart, 1 + genericParamsEnd - genericParamsStart, "<" + replacementGenerics + ">");
									}
								}
								else
								{
									if (ConversionOptions.ConvertFromLanguage == Language.VBCode)
									{
										code = code.Insert(index + keySinglePartName.Length, "(Of " + replacementGenerics + ")");
									}
									else
									{
										code = code.Insert(index + keySinglePartName.Length, "<" + replacementGenerics + ">");
									}
								}
							}
							else
							{
								// The replacement is not generic, so the code's own list is
								// dropped, closing bracket included.
								if (genericParamsStart > -1 && genericParamsEnd > -1)
								{
									code = code.Remove(genericParamsStart, 1 + genericParamsEnd - genericParamsStart);
								}
							}

							// When IsReplaceableAt reports fail, a trailing '?' is stripped from
							// the replacement name, so "int?" is written as "int".
							CodeTextHelper.Replace(ref code, index, keySinglePartName.Length, fail ? replacementSinglePartName.TrimEnd('?') : replacementSinglePartName);

							if (!checkedTypes.ContainsKey(replacement))
							{
								checkedTypes.Add(replacement, null);
							}
						}
					}

					// Second pass for the "::" spelling of a dotted key, used when C++ is either
					// side of the conversion. The steps are the same as in the first pass.
					if (ConversionOptions.ConvertToLanguage == Language.CPlusCode || ConversionOptions.ConvertFromLanguage == Language.CPlusCode)
					{
						string cplusCheckedType = keySinglePartName.Replace(".", "::");
						index = -1;
						while ((index = CodeTextHelper.IndexOf(code, cplusCheckedType, index + 1, false, true)) > -1)
						{
							bool fail = false;
							string replacementGenerics;
							if (TypeUsageHelper.IsReplaceableAt(code, index, cplusCheckedType, replacement, out fail) && PartsMatchWithGenericsMatches(code, index + cplusCheckedType.Length, keyGenericParameters, replacementGenericParameters, out int genericParamsStart, out int genericParamsEnd, out replacementGenerics))
							{
								if (replacementGenerics.Length > 0)
								{
									if (genericParamsStart > -1 && genericParamsEnd > -1)
									{
										if (ConversionOptions.ConvertFromLanguage == Language.VBCode)
										{
											CodeTextHelper.Replace(ref code, genericParamsStart, 1 + genericParamsEnd - genericParamsStart, "(Of " + replacementGenerics + ")");
										}
										else
										{
											CodeTextHelper.Replace(ref code, genericParamsStart, 1 + genericParamsEnd - genericParamsStart, "<" + replacementGenerics + ">");
										}
									}
									else
									{
										if (ConversionOptions.ConvertFromLanguage == Language.VBCode)
										{
											code = code.Insert(index + cplusCheckedType.Length, "(Of " + replacementGenerics + ")");
										}
										else
										{
											code = code.Insert(index + cplusCheckedType.Length, "<" + replacementGenerics + ">");
										}
									}
								}
								else
								{
									if (genericParamsStart > -1 && genericParamsEnd > -1)
									{
										code = code.Remove(genericParamsStart, 1 + genericParamsEnd - genericParamsStart);
									}
								}

								CodeTextHelper.Replace(ref code, index, cplusCheckedType.Length, fail ? replacementSinglePartName.TrimEnd('?') : replacementSinglePartName);

								if (!checkedTypes.ContainsKey(replacement))
								{
									checkedTypes.Add(replacement, null);
								}
							}
						}
					}

					// Third pass for qualified keys: the last name part alone is also replaced,
					// but only when TypeNameMatcher accepts it for the full key. Hits from this
					// pass are not added to checkedTypes.
					if (TangibleStringHelper.IndexOf(keySinglePartName, '.') > -1 || (ConversionOptions.ConvertFromLanguage == Language.CPlusCode && keySinglePartName.Contains("::")))
					{
						string unqualifiedName = TypeNameHelper.RemoveQualifier(keySinglePartName);

						if (TypeNameMatcher.Matches(unqualifiedName, keySinglePartName))
						{
							index = -1;
							while ((index = CodeTextHelper.IndexOf(code, unqualifiedName, index + 1, false, true)) > -1)
							{
								int genericParamsStart;
								int genericParamsEnd;
								string replacementGenerics;
								bool fail = false;

								if (TypeUsageHelper.IsReplaceableAt(code, index, unqualifiedName, replacement, out fail) && PartsMatchWithGenericsMatches(code, index + unqualifiedName.Length, keyGenericParameters, replacementGenericParameters, out genericParamsStart, out genericParamsEnd, out replacementGenerics))
								{
									if (replacementGenerics.Length > 0)
									{
										if (genericParamsStart > -1 && genericParamsEnd > -1)
										{
											if (ConversionOptions.ConvertFromLanguage == Language.VBCode)
											{
												CodeTextHelper.Replace(ref code, genericParamsStart, 1 + genericParamsEnd - genericParamsStart, "(Of " + replacementGenerics + ")");
											}
											else
											{
												CodeTextHelper.Replace(ref code, genericParamsStart, 1 + genericParamsEnd - genericParamsStart, "<" + replacementGenerics + ">");
											}
										}
										else
										{
											if (ConversionOptions.ConvertFromLanguage == Language.VBCode)
											{
												code = code.Insert(index + unqualifiedName.Length, "(Of " + replacementGenerics + ")");
											}
											else
											{
												code = code.Insert(index + unqualifiedName.Length, "<" + replacementGenerics + ">");
											}
										}
									}
									else
									{
										if (genericParamsStart > -1 && genericParamsEnd > -1)
										{
											code = code.Remove(genericParamsStart, 1 + genericParamsEnd - genericParamsStart);
										}
									}

									CodeTextHelper.Replace(ref code, index, unqualifiedName.Length, fail ? replacementSinglePartName.TrimEnd('?') : replacementSinglePartName);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Splits a generic suffix into its parameters. Example: "&lt;A, B&gt;" gives "A, B", which is
	/// split on commas, and "(Of A)" takes the text after "(Of " without the closing ')'. Empty or
	/// unrecognised input gives null, which callers read as "not generic".
	/// </summary>
	internal static string[] GetGenericParameters(string genericPart)
	{
		if (genericPart.Length == 0)
		{
			return null;
		}

		if (TangibleStringHelper.StartsWith(genericPart, '<') && TangibleStringHelper.EndsWith(genericPart, '>'))
		{
			string parameters = genericPart.Substring(1, genericPart.Length - 2).Trim();
			return CodeTextHelper.Split(parameters, ',');
		}

		if (TangibleStringHelper.StartsWith(genericPart, "(Of ") && TangibleStringHelper.EndsWith(genericPart, ')'))
		{
			string parameters = genericPart.Substring("(Of ".Length, genericPart.Length - (1 + "(Of ".Length)).Trim();
			return CodeTextHelper.Split(parameters, ',');
		}

		return null;
	}

	/// <summary>
	/// Splits a type name into base name, generic suffix and trimmed parameters. Example:
	/// "Dictionary&lt;string, int&gt;" gives "Dictionary", "&lt;string, int&gt;" and ["string",
	/// "int"]. A name without '&lt;' or "(Of " is returned whole with an empty suffix and null
	/// parameters.
	/// </summary>
	internal static void GetGenericNameAndParameters(string fullName, out string singlePartName, out string genericPart, out string[] genericParameters)
	{
		singlePartName = "";
		genericPart = "";
		genericParameters = null;

		int index = TangibleStringHelper.IndexOf(fullName, '<');
		if (index > -1)
		{
			singlePartName = fullName.Substring(0, index).TrimEnd();
			genericPart = fullName.Substring(index);
			string parameters = BracketHelper.GetBracketContents(fullName, index, BracketType.Angle).Trim();
			// When the bracket contents are empty, the whole text is kept as the base name and the
			// suffix is cleared, so "List<>" is handled as a plain name.
			if (parameters.Length > 0)
			{
				genericParameters = CodeTextHelper.Split(parameters, ',');
			}
			else
			{
				singlePartName = fullName;
				genericPart = "";
			}
		}
		else
		{
			index = TangibleStringHelper.IndexOf(fullName, "(Of ");
			if (index > -1)
			{
				singlePartName = fullName.Substring(0, index).TrimEnd();
				genericPart = fullName.Substring(index);
				string parameters = BracketHelper.GetBracketContents(fullName, index, BracketType.Round).Trim();
				// Bracket contents start with "Of ", which is removed before splitting.
				parameters = parameters.Substring("Of ".Length).Trim();
				if (parameters.Length > 0)
				{
					genericParameters = CodeTextHelper.Split(parameters, ',');
				}
				else
				{
					singlePartName = fullName;
					genericPart = "";
				}
			}
			else
			{
				singlePartName = fullName;
				genericPart = "";
			}
		}

		// Trimming here lets callers compare parameters with "==" without spaces left over from
		// the split on ','.
		if (genericParameters != null)
		{
			for (int x = 0; x < genericParameters.Length; x++)
			{
				genericParameters[x] = genericParameters[x].Trim();
			}
		}
	}

	/// <summary>
	/// Checks whether the generic list in the code right after a found name fits the key's
	/// parameters, and builds the argument text for the replacement at the same time. It reports
	/// where that list starts and ends, or -1 for both when there is none. Example: key
	/// "List&lt;?&gt;", replacement "ArrayList&lt;?&gt;" and code "List&lt;int&gt;" give
	/// replacementGenerics "int".
	/// </summary>
	private static bool PartsMatchWithGenericsMatches(string code, int indexAfterNonGenericPart, string[] keyGenericParameters, string[] replacementGenericParameters, out int genericParamsStart, out int genericParamsEnd, out string replacementGenerics)
	{
		genericParamsStart = -1;
		genericParamsEnd = -1;
		replacementGenerics = "";

		string[] codeGenericParameters = null;

		if (indexAfterNonGenericPart < code.Length && CodeTextHelper.GetChar(code, indexAfterNonGenericPart) == '<')
		{
			//get generic parameters:
			genericParamsStart = TangibleStringHelper.IndexOf(code, '<', indexAfterNonGenericPart);
			genericParamsEnd = BracketHelper.IndexOfClosingBracket(code, genericParamsStart);
			if (genericParamsEnd > -1)
			{
				string genericParametersString = BracketHelper.GetBracketContents(code, genericParamsStart, genericParamsEnd).Trim();
				codeGenericParameters = CodeTextHelper.Split(genericParametersString, ',');
			}
			else
			{
				// An unclosed '<' stops the match, so no partial list is rewritten.
				return false;
			}
		}
		else if (indexAfterNonGenericPart < code.Length && TangibleStringHelper.StartsWith(code.Substring(indexAfterNonGenericPart).TrimStart(), "(Of "))
		{
			//get generic parameters:
			genericParamsStart = TangibleStringHelper.IndexOf(code, '(', indexAfterNonGenericPart);
			genericParamsEnd = BracketHelper.IndexOfClosingBracket(code, genericParamsStart, BracketType.Round);
			if (genericParamsEnd > -1)
			{
				string genericParametersString = BracketHelper.GetBracketContents(code, genericParamsStart, genericParamsEnd).Trim();
				genericParametersString = genericParametersString.Substring("Of ".Length).Trim();
				codeGenericParameters = CodeTextHelper.Split(genericParametersString, ',');
			}
			else
			{
				return false;
			}
		}

		// A generic use matches only a generic key and a plain use only a plain key, so "List" and
		// "List<int>" are never confused.
		if (keyGenericParameters == null && codeGenericParameters != null)
		{
			return false;
		}
		if (keyGenericParameters != null && codeGenericParameters == null)
		{
			return false;
		}

		if (keyGenericParameters != null && codeGenericParameters != null)
		{
			if (keyGenericParameters.Length == codeGenericParameters.Length)
			{
				for (int x = 0; x < keyGenericParameters.Length; x++)
				{
					string keyGenericParam = keyGenericParameters[x].Trim();
					string codeGenericParam = codeGenericParameters[x].Trim();

					// "?" in the key accepts any argument. A "?" at the same position in the
					// replacement copies the code's argument through; any other replacement
					// parameter is written as given.
					if (keyGenericParam == "?")
					{
						if (replacementGenericParameters != null && x < replacementGenericParameters.Length)
						{
							if (x > 0 && replacementGenerics.Length > 0)
							{
								replacementGenerics = replacementGenerics + ", ";
							}
							if (replacementGenericParameters[x] == "?")
							{
								replacementGenerics = replacementGenerics + codeGenericParam;
							}
							else
							{
								replacementGenerics = replacementGenerics + replacementGenericParameters[x];
							}
						}
						continue;
					}
					else if (codeGenericParam == keyGenericParam)
					{
						if (replacementGenericParameters != null && x < replacementGenericParameters.Length)
						{
							if (x > 0 && replacementGenerics.Length > 0)
							{
								replacementGenerics = replacementGenerics + ", ";
							}
							replacementGenerics = replacementGenerics + replacementGenericParameters[x];
						}
						continue;
					}
					else
					{
						// Different spellings of the same kind still match, as long as
						// ConvertKindVB gives both the same kind and that kind is not None.
						TangibleTypeConvertKind codeKind = TangibleTypeHelper.ConvertKindVB(codeGenericParam);
						TangibleTypeConvertKind keyKind = TangibleTypeHelper.ConvertKindVB(keyGenericParam);

						if (codeKind != TangibleTypeConvertKind.None && codeKind == keyKind)
						{
							if (replacementGenericParameters != null && x < replacementGenericParameters.Length)
							{
								if (x > 0 && replacementGenerics.Length > 0)
								{
									replacementGenerics = replacementGenerics + ", ";
								}
								replacementGenerics = replacementGenerics + replacementGenericParameters[x];
							}
							continue;
						}
					}

					return false;
				}
			}
			else
			{
				return false;
			}
		}

		// Replacement parameters beyond what the key covers are appended. Example: key "M<?, ?>",
		// replacement "N<?, ?, Z>" and code "M<A, B>" give "A, B" and then ", Z".
		if (replacementGenericParameters != null)
		{
			if (keyGenericParameters == null || replacementGenericParameters.Length > keyGenericParameters.Length)
			{
				if (replacementGenerics.Length > 0)
				{
					replacementGenerics = replacementGenerics + ", ";
				}
				if (keyGenericParameters == null)
				{
					//keep entire replacement
					for (int x = 0; x < replacementGenericParameters.Length; x++)
					{
						if (x > 0)
						{
							replacementGenerics = replacementGenerics + ", ";
						}
						replacementGenerics = replacementGenerics + replacementGenericParameters[x];
					}
				}
				else
				{
					//keep rest of replacement
					for (int x = keyGenericParameters.Length; x < replacementGenericParameters.Length; x++)
					{
						if (x > keyGenericParameters.Length)
						{
							replacementGenerics = replacementGenerics + ", ";
						}
						replacementGenerics = replacementGenerics + replacementGenericParameters[x];
					}
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Collects cast expressions for typeName. It first looks for source keys whose replacement is
	/// typeName; if any exist, casts are gathered for each of them. Otherwise it falls back to
	/// typeName itself. Results are appended to castList.
	/// </summary>
	internal static void ExplicitTypeConversionsToTryParse(string typeName, string genericPart, List<ExplicitCast> castList)
	{
		List<string> keysWithReplacement = GetKeysOfDictionaryWithValueOf(typeName, genericPart);

		if (keysWithReplacement.Count > 0)
		{
			foreach (string key in keysWithReplacement)
			{
				List<ExplicitCast> castForKey = ExplicitCasts.TryParseExpressionsForType(key, genericPart);
				if (castForKey != null)
				{
					castList.AddRange(castForKey);
				}
			}
		}
		else
		{
			List<ExplicitCast> castForType = ExplicitCasts.TryParseExpressionsForType(typeName, genericPart);
			if (castForType != null)
			{
				castList.AddRange(castForType);
			}
		}
	}

	/// <summary>
	/// Does the same lookup for each name in the list, after splitting it into base name and
	/// generic part with TypeNameHelper.SplitGenericName.
	/// </summary>
	internal static void ExplicitTypeConversionsToTryParse(List<string> namesFoundInDictionary, List<ExplicitCast> castList)
	{
		foreach (string nameFoundInDictionary in namesFoundInDictionary)
		{
			string typeName;
			string genericPart;
			TypeNameHelper.SplitGenericName(nameFoundInDictionary, out typeName, out genericPart);

			List<string> keysWithReplacement = GetKeysOfDictionaryWithValueOf(typeName, genericPart);

			if (keysWithReplacement.Count > 0)
			{
				foreach (string key in keysWithReplacement)
				{
					List<ExplicitCast> castsForKey = ExplicitCasts.TryParseExpressionsForType(key, genericPart);
					if (castsForKey != null)
					{
						castList.AddRange(castsForKey);
					}
				}
			}
			else
			{
				List<ExplicitCast> castsForType = ExplicitCasts.TryParseExpressionsForType(typeName, genericPart);
				if (castsForType != null)
				{
					castList.AddRange(castsForType);
				}
			}
		}
	}

	/// <summary>
	/// Rewrites the first cast in castList that is not converted or skipped and whose expression
	/// and line index match castExpression and lineIndex. castExpression is updated through ref, so
	/// the caller goes on with the converted text. Only one cast is handled per call, because of
	/// the break.
	/// </summary>
	internal static void ReplaceExplicitCast(ref string code, ref string castExpression, int lineIndex, List<ExplicitCast> castList)
	{
		if (castList != null)
		{
			foreach (ExplicitCast cast in castList)
			{
				if (!cast.IsConverted && !cast.IsSkipped && cast.Expression == castExpression && cast.LineIndex == lineIndex)
				{
					CodeTextHelper.Replace(ref code, castExpression, cast.ConvertedExpression, false, false, true);
					castExpression = cast.ConvertedExpression;
					break;
				}
			}
		}
	}
}
