using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

/// <summary>
/// Lookups try DefaultTypeMap first, then NonFlagEnumTypeMap; results of either are cached by full
/// type name in lookupCache.
/// </summary>
internal static class KnownTypeMappings
{
	internal static Copyright_LorriVik_g55 DefaultTypeMap = new Copyright_LorriVik_g55(false);

	//These types are explicitly known to not be flag enums (unlike most enums). This allows unknown types to be assumed to be flag enums
	//when they are AndEd (&) or OrEd together (|).
	internal static Copyright_LorriVik_g55 NonFlagEnumTypeMap = new Copyright_LorriVik_g55(true);
	/// <summary>
	/// Not invalidated by ResetDefaultTypeMap, so entries found in an earlier map stay until
	/// ClearLookupCache is called.
	/// </summary>
	private static Dictionary<string, _g1502> lookupCache = new Dictionary<string, _g1502>();

	private static HashSet<string> knownTypes = new HashSet<string>();

	internal static void ResetDefaultTypeMap()
	{
		DefaultTypeMap = null;
		DefaultTypeMap = new Copyright_LorriVik_g55(false);
	}

	internal static void ClearLookupCache()
	{
		lookupCache.Clear();
	}

	private static bool IsKnownType(string typeName)
	{
		if (knownTypes.Contains(typeName))
		{
			return true;
		}

		// Only dotted names reach the map lookups; a bare name is known only if it is exactly
		// "System" or already in knownTypes.
		if (_g1368._g1376(typeName, '.') > -1)
		{
			if (!_g1368._g1372(typeName, _g1724._g1799 + ".") && !_g1368._g1372(typeName, _g1724._g1798 + "."))
			{
				if (_g359._g364(typeName))
				{
					return true;
				}

				if (_g1908._g276(typeName) || DefaultTypeMap._g118(typeName, 0))
				{
					return true;
				}

				// Only names found in NonFlagEnumTypeMap are added to knownTypes; other matches
				// are re-checked on every call.
				if (NonFlagEnumTypeMap._g118(typeName, 0))
				{
					if (!knownTypes.Contains(typeName))
					{
						knownTypes.Add(typeName);
					}

					return true;
				}

			}
		}
		else if (typeName.Length > 0 && typeName == "System")
		{
			return true;
		}

		return false;
	}


	internal static bool TryGetMapping(string typeName, out string mappedType, out string mappedPackage, out string mappedExtra)
	{
		mappedType = "";
		mappedPackage = "";
		mappedExtra = "";

		// Names without a dot always return false with all three outputs set to empty strings.
		if (_g1368._g1376(typeName, '.') == -1)
		{
			return false; //don't look up types without package name specified
		}

		//Only lookup if not already in the dictionary
		if (lookupCache.ContainsKey(typeName))
		{
			mappedType = lookupCache[typeName]._g546;
			mappedPackage = lookupCache[typeName]._g547;
			mappedExtra = lookupCache[typeName]._g1503;

			return true;
		}

		// The out values from a failed DefaultTypeMap call are overwritten by the
		// NonFlagEnumTypeMap call below.
		if (DefaultTypeMap._g116(typeName, out mappedType, out mappedPackage, out mappedExtra))
		{
			// Add is safe here because the ContainsKey check above returned false for this name.
			lookupCache.Add(typeName, new _g1502(mappedType, mappedPackage, mappedExtra));
			return true;
		}

		if (NonFlagEnumTypeMap._g116(typeName, out mappedType, out mappedPackage, out mappedExtra))
		{
			lookupCache.Add(typeName, new _g1502(mappedType, mappedPackage, mappedExtra));
			return true;
		}

		return false;
	}
}
