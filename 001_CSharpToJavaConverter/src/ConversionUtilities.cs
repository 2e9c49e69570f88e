using System;
using System.Collections.Generic;

/// <summary>
/// Static state shared by a whole conversion run. Reset must run between runs, or items from an
/// earlier run stay visible.
/// </summary>
internal static partial class ConversionUtilities
{
	internal static void Reset()
	{
		//Clear item map
		_anonymousItems.Clear();
		//Clear scope map
		_anonymousScopes.Clear();
	}

	//Given a generic type syntax, looks up its qualified type and returns the
	//type parameter used and the generic parts of its definition.
	internal static bool GetQualifiedTypeGenericParts(string typeName, out string typeParmUsed, out string genericArguments, out string genericSuffix, Dictionary<string, List<MethodEntry>> qualifiedTypeMap, _a1088<MethodEntry> qualifiedTypeCache)
	{
		MethodEntry objQualTypeInfo = _a900._a931(typeName, qualifiedTypeMap, qualifiedTypeCache);
		if (objQualTypeInfo != null && objQualTypeInfo._a1220 != null)
		{
			typeParmUsed = objQualTypeInfo._a1220._a1542;
			genericArguments = objQualTypeInfo._a1220._a1546;
			genericSuffix = objQualTypeInfo._a1220._a1548;
			return true;
		}
		else
		{
			typeParmUsed = "";
			genericArguments = "";
			genericSuffix = "";
			return false;
		}
	}

	/// <summary>
	/// Same out values as GetQualifiedTypeGenericParts, but looked up among user-defined items. All
	/// three outs are empty strings when it returns false.
	/// </summary>
	private static bool GetItemGenericTypeParts(string typeName, out string typeParmUsed, out string genericArguments, out string genericSuffix, List<FieldEntry> items, Dictionary<string, List<FieldEntry>> itemMap, _a1088<FieldEntry> itemCache)
	{
		FieldEntry objTempItem = _a900._a933(typeName, items, itemMap, itemCache);
		if (objTempItem != null)
		{
			typeParmUsed = objTempItem._a1612._a1542;
			genericArguments = objTempItem._a1612._a1546;
			genericSuffix = objTempItem._a1612._a1548;
			return true;
		}
		else
		{
			typeParmUsed = "";
			genericArguments = "";
			genericSuffix = "";
			return false;
		}
	}

	// Given a generic type syntax, returns the argument at the passed position.
	// For example:
	//     ResolveGenericTypeArgument("Dictionary(Of string, int)", ..., 1) 
	//     would return "int"
	internal static string ResolveGenericTypeArgument(string typeName, List<FieldEntry> items, Dictionary<string, List<FieldEntry>> itemMap, _a1088<FieldEntry> itemCache, Dictionary<string, List<MethodEntry>> qualifiedTypeMap, _a1088<MethodEntry> qualifiedTypeCache, int argumentIndex)
	{
		// An empty name returns "" without any lookup.
		if (typeName.Length == 0)
		{
			return "";
		}
		// Items are tried before qualified types, and || stops at the first hit, so a user-defined
		// item shadows a qualified type of the same name.
		string sTypeParmUsed;
		string sDot1;
		string sDot2;

		// First check to see if it's user-defined
		if (GetItemGenericTypeParts(typeName, out sTypeParmUsed, out sDot1, out sDot2, items, itemMap, itemCache) || GetQualifiedTypeGenericParts(typeName, out sTypeParmUsed, out sDot1, out sDot2, qualifiedTypeMap, qualifiedTypeCache))
		{
			// Only "<...>" or "(Of ...)" argument lists are accepted, and any other form yields
			// "". For example, "(Of string, int)" becomes "string, int".
			if (sDot1.StartsWith("<", StringComparison.Ordinal) && sDot1.EndsWith(">", StringComparison.Ordinal))
			{
				// C#
				sDot1 = sDot1.Substring(1, (sDot1.Length - 2));
				sDot1 = sDot1.Trim();
			}
			else if (sDot1.StartsWith("(Of ", StringComparison.Ordinal) && sDot1.EndsWith(")", StringComparison.Ordinal))
			{
				// VB
				sDot1 = sDot1.Substring("(Of ".Length, (sDot1.Length - "(Of ".Length - 1));
			}
			else
			{
				return "";
			}
			// argumentIndex is zero-based and must not be negative. An index past the last
			// argument returns "".
			string[] saResult = _a987._a1037(sDot1, ',');
			if (argumentIndex < saResult.Length)
			{
				if (_a1352._a1369 == _a0.CPlusCode)
				{
					// For C++ output, trailing ^, * and spaces are stripped, so "Foo^" gives
					// "Foo".
					return saResult[argumentIndex].Trim().TrimEnd(new char[] {'^', '*', ' '});
				}
				else
				{
					return saResult[argumentIndex].Trim();
				}
			}
			else
			{
				return "";
			}
		}
		else
		{
			return "";
		}
	}

// Keep track of anonymous items defined in specific ctypes/fields/etc. (local always included).
// We don't know what "this" or "container" object to assume for these, so the
// HasAnonymousItems/GetAnonymousItems will have to be very flexible.
internal static void AddAnonymousItem(int itemIndex, string itemName, string itemType)
{
	// Items are keyed by the current _a821._a848. The parent scope is registered only when that
	// key is first created. Repeated calls append without checking for duplicates.
	string sLocalQualType = _a821._a848;
	if (!_anonymousItems.ContainsKey(sLocalQualType))
	{
		_anonymousItems.Add(sLocalQualType, new List<_a371>());
		// Since qualifed types like A.B.C make up the keys, the enclosing scope
		// should also be added (with no definitions) so that
		// enclosing items can easily know if there are lower-level scopes.
		string sParentQualType = _a821._a842();
		if (!_anonymousScopes.ContainsKey(sParentQualType))
		{
			_anonymousScopes.Add(sParentQualType, null);
		}
	}
	_anonymousItems[sLocalQualType].Add(new _a371(itemName, itemIndex, itemType));
}

// Returns whether the passed generic type string's arguments have ever been defined
// for the passed qualified type.  This is true as long as the passed qualified type
// matches a recorded qualified type in the current local scope -- we don't do strict
// type position checking here, but we could.
internal static bool HasAnonymousItems(string qualifiedType, string scope)
{
	if (!_anonymousScopes.ContainsKey(scope))
	{
		// We don't know yet if there are any additional types or members at play, so don't worry
		// about using the generic arguments here yet.  If there are extra types or members, it's
		// possible that their types consume some of the generic args -- so we ought to wait until
		// we know this is absent.
		return false;
	}
	// The exact key is checked first, then the first key that _a849._a851 accepts. With several
	// matches, dictionary enumeration order decides which one is found.
	if (_anonymousItems.ContainsKey(qualifiedType))
	{
		return true;
	}
	foreach (string sQualType in _anonymousItems.Keys)
	{
		if (_a849._a851(qualifiedType, sQualType, _a821._a847, _a213._a230))
		{
			return true;
		}
	}
	return false;
}

// Return anonymous items defined for the passed qualified type if it matches
// any chain of usings in the current local scope.
internal static List<_a371> GetAnonymousItems(string qualifiedType, string scope)
{
	if (!_anonymousScopes.ContainsKey(scope))
	{
		// Returns null, not an empty list, when the scope or the type isn't known.
		return null;
	}
	if (_anonymousItems.ContainsKey(qualifiedType))
	{
		return _anonymousItems[qualifiedType];
	}
	foreach (string sQualType in _anonymousItems.Keys)
	{
		if (_a849._a851(qualifiedType, sQualType, _a821._a847, _a213._a230))
		{
			return _anonymousItems[sQualType];
		}
	}
	return null;
}

//Return anonymous items defined for the passed qualified type if it matches
//exactly the passed qualified type.
internal static List<_a371> GetExactAnonymousItems(string qualifiedType)
{
	if (_anonymousItems.ContainsKey(qualifiedType))
	{
		return _anonymousItems[qualifiedType];
	}
	return null;
}

	// Map local scopes to result columns and types
	private static Dictionary<string, List<_a371>> _anonymousItems = new Dictionary<string, List<_a371>>();

	// Map enclosing scopes to null, to indicate the existence of a scope-qualified
	// generic type, but without a designated return type.
	private static Dictionary<string, string> _anonymousScopes = new Dictionary<string, string>();
}
