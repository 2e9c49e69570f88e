using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// All lists are static and shared across calls. Reset clears every one of them, including
/// ConvertedGenericTypes.
/// </summary>
internal static class TypeBlacklist
{

	// Keeps track of generic types that we've converted.  This is so we can remove the generic
	// type syntax where it's just showing the same types as defined.
	internal static Dictionary<string, int> ConvertedGenericTypes = new Dictionary<string, int>();

	// This is the blacklist for class names.  It acts like a C++ namespace; we qualify these with
	// the scope they're defined in.  Beware beware... if you get a local variable
	// in a member method that's named the same as a class, it'll still get qualified all the same.
	internal static Dictionary<string, string> ClassNames
	{
		get
		{
			return _classNames;
		}
	}

	// This is the list of extended items recorded per local scope.
	internal static Dictionary<string, List<string>> ExtendedMembers
	{
		get
		{
			return _extendedMembers;
		}
	}

	// Reset all of the known types
	internal static void Reset()
	{
		//Clear out the generic type mapping state
		ConvertedGenericTypes.Clear();
		//Clear out the class blacklist
		_classNames.Clear();
		//Clear out the extensions list
		_extendedMembers.Clear();
		//Clear the interface blacklist
		_interfaceNames.Clear();
		//Clear the private members blacklist
		_privateMembers.Clear();
	}

	// Add the type to the list of known Classes
	internal static void AddClass(string className)
	{
		// A non-empty _a821._a848 is prefixed, so class C inside A.B is stored as "A.B.C". Adding
		// the same class twice in one scope throws ArgumentException from Dictionary.Add.
		string sNamespace = _a821._a848;
		if (sNamespace.Length > 0)
		{
			_classNames.Add(sNamespace + '.' + className, null);
		}
		else
		{
			_classNames.Add(className, null);
		}
	}

	// Associate the extended item with the current local scope
	internal static void AddExtendedMember(string memberName)
	{
		// Unlike the class list, repeated names are kept, so each call appends.
		string sNamespace = _a821._a848;
		if (!_extendedMembers.ContainsKey(sNamespace))
		{
			_extendedMembers.Add(sNamespace, new List<string>());
		}
		_extendedMembers[sNamespace].Add(memberName);
	}

	// Return whether a passed item name refers to a blacklisted private member or interface.
	internal static bool IsBlacklistedInterface(string itemName)
	{
		// Names rejected by _a1107._a1164 are never blacklisted, whatever the stored lists hold.
		if (!_a1107._a1164(itemName))
		{
			return false;
		}
		// Private members are checked before interface names, and a match in either returns true.
		if (_a1107._a1125(itemName, _privateMembers, _a821._a848))
		{
			return true;
		}
		if (_interfaceNames.ContainsKey(itemName))
		{
			return true;
		}
		// Used when the name isn't stored verbatim, so "X" can still match "Y.X" by scope.
		foreach (string sQualType in _interfaceNames.Keys)
		{
			if (_a849._a851(itemName, sQualType, _a821._a847, _a213._a230))
			{
				return true;
			}
		}
		return false;
	}

	// Return whether a passed item name refers to a blacklisted class for named type position.
	// For instance, returns whether "X" refers to "Y.X" by scoped qualification.
	internal static bool IsBlacklistedClass(string itemName)
	{
		if (!_a1107._a1164(itemName))
		{
			return false;
		}
		if (_a1107._a1125(itemName, _extendedMembers, _a821._a848))
		{
			return true;
		}
		if (_classNames.ContainsKey(itemName))
		{
			return true;
		}
		foreach (string sQualType in _classNames.Keys)
		{
			if (_a849._a851(itemName, sQualType, _a821._a847, _a213._a230))
			{
				return true;
			}
		}
		return false;
	}

	// Given a passed item name, determine whether it refers to a locally extended
	// item other than itself.
	internal static bool IsLocallyExtended(string itemName)
	{
		string sLocalQualType = _a821._a848;
		if (_extendedMembers.ContainsKey(sLocalQualType))
		{
			List<string> extendedKeywords = _extendedMembers[sLocalQualType];
			// Only the current scope's list is searched. An entry equal to itemName is skipped, so
			// an item is never reported as extending itself.
			for (int i = 0; i <= extendedKeywords.Count - 1; i++)
			{
				if (extendedKeywords[i] != itemName && _a987._a995(extendedKeywords[i], itemName))
				{
					return true;
				}
			}
		}
		return false;
	}

	// This is the blacklist for interface names.  It acts like a C++ namespace; we qualify these
	// with the namespace they're defined in.  Beware beware... if you get a local variable in a
	// member method that's named the same as an interface, it'll still get qualified all the same.
	internal static void AddInterface(string interfaceName)
	{
		// Qualified the same way as AddClass, and it throws the same way on a duplicate in one
		// scope.
		string sNamespace = _a821._a848;
		if (sNamespace.Length > 0)
		{
			_interfaceNames.Add(sNamespace + '.' + interfaceName, null);
		}
		else
		{
			_interfaceNames.Add(interfaceName, null);
		}
	}

	// This is the blacklist for private members names.  It acts like a C++ namespace; we qualify
	// these with the scope they're defined in.
	internal static void AddPrivateMember(string memberName)
	{
		string sNamespace = _a821._a848;
		if (!_privateMembers.ContainsKey(sNamespace))
		{
			_privateMembers.Add(sNamespace, new List<string>());
		}
		_privateMembers[sNamespace].Add(memberName);
	}

	internal static bool ContainsItemName(string text, List<FieldEntry> items)
	{
		for (int i = 0; i <= items.Count - 1; i++)
		{
			if (_a987._a1041(text, items[i]._a372, 0, false, true) > -1)
			{
				return true;
			}
		}
		return false;
	}

	internal static void AddContainedItems(string text, List<FieldEntry> items, List<FieldEntry> containedItems)
	{
		for (int i = 0; i <= items.Count - 1; i++)
		{
			// Items already in containedItems are not added twice, and new ones keep the order of
			// items.
			if (_a987._a1041(text, items[i]._a372, 0, false, true) > -1 && !containedItems.Contains(items[i]))
			{
				containedItems.Add(items[i]);
			}
		}
	}

	internal static string GetItemTypeName(string text, MethodEntry typeInfo, string firstTypeName, string secondTypeName)
	{
		// The marker names are returned only for a _a684 type whose name equals the given name and
		// its _a1422, and which _a987._a1039 doesn't find in text. firstTypeName is checked before
		// secondTypeName.
		if (typeInfo._a684)
		{
			if (typeInfo._a372 == firstTypeName && _a987._a1039(text, firstTypeName, 0) == -1 && typeInfo._a1422 == firstTypeName)
			{
				// Need to mark as an enum so that we can convert to a string
				return _a1459._a1523;
			}
			else if (typeInfo._a372 == secondTypeName && _a987._a1039(text, secondTypeName, 0) == -1 && typeInfo._a1422 == secondTypeName)
			{
				// Need to mark as an enum so that we can convert to a string
				return _a1459._a1521;
			}
			else
			{
				return typeInfo._a372;
			}
		}
		else
		{
			return typeInfo._a372;
		}
	}

	private static Dictionary<string, string> _classNames = new Dictionary<string, string>();
	private static Dictionary<string, List<string>> _extendedMembers = new Dictionary<string, List<string>>();
	private static Dictionary<string, string> _interfaceNames = new Dictionary<string, string>();
	private static Dictionary<string, List<string>> _privateMembers = new Dictionary<string, List<string>>();
}
