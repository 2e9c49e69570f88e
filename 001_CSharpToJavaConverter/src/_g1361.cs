using System.Collections.Generic;

/// <summary>
/// The type look-ups of the type scans (_g272.cs) over the two tables CodeDetails keeps: typeInfos
/// by full name, and fullTypeNames from a simple name to every full name that declares it. A name
/// may be simple ("Point"), partly or fully qualified ("Geo.Point"), and may carry type arguments
/// ("List&lt;T&gt;"), which are ignored.
/// </summary>
internal static class _g1361
{
	/// <summary>
	/// Replaces the using aliases of the file ("using Col = System.Collections;") in the line.
	/// </summary>
	internal static void _g1372(ref string line, Dictionary<string, string> aliases) => TypeRegistry.ApplyAliases(ref line, aliases);

	/// <summary>
	/// Whether the type named by name has otherName among its base types, directly or through them.
	/// </summary>
	internal static bool Copyright_LorriVik_g300(string name, string otherName, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		return inheritsFrom(name, otherName, typeInfos, fullTypeNames, new List<string>());
	}

	/// <summary>
	/// The base class and interfaces the type was declared with, or null for a type not recorded.
	/// </summary>
	internal static List<_g1754> _g301(string name, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		string fullName = findFullName(name, typeInfos, fullTypeNames);
		return fullName.Length > 0 ? typeInfos[fullName]._g2258 : null;
	}

	/// <summary>
	/// The type a name used in the given namespace refers to, the namespace and the import groups
	/// deciding between types of the same simple name; null and an empty full name if none.
	/// </summary>
	internal static KnownType _g302(string name, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames, out string fullName, string namespaceName, List<List<string>> importGroups)
	{
		name = withoutTypeArguments(name);
		if (typeInfos.ContainsKey(name))
		{
			fullName = name;
			return typeInfos[name];
		}

		string simpleName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(name);
		if (fullTypeNames.ContainsKey(simpleName))
		{
			foreach (string candidate in fullTypeNames[simpleName])
			{
				if (QualifiedNameMatcher.MatchesTypeName(name, candidate, namespaceName, importGroups))
				{
					fullName = candidate;
					return typeInfos[candidate];
				}
			}
		}

		fullName = "";
		return null;
	}

	/// <summary>
	/// Whether both names refer to the same recorded type (or are the same text).
	/// </summary>
	internal static bool _g303(string name, string otherName, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		if (withoutTypeArguments(name) == withoutTypeArguments(otherName))
		{
			return true;
		}

		string fullName = findFullName(name, typeInfos, fullTypeNames);
		return fullName.Length > 0 && fullName == findFullName(otherName, typeInfos, fullTypeNames);
	}

	/// <summary>
	/// Whether the converted code declares a type of this name: any of that simple name for a
	/// simple name, one whose full name it matches for a qualified name.
	/// </summary>
	internal static bool _g304(string name, Dictionary<string, List<string>> fullTypeNames)
	{
		name = withoutTypeArguments(name);
		string simpleName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(name);
		if (!fullTypeNames.ContainsKey(simpleName))
		{
			return false;
		}

		if (name == simpleName)
		{
			return true;
		}

		foreach (string candidate in fullTypeNames[simpleName])
		{
			if (QualifiedNameMatcher.MatchesTypeName(name, candidate))
			{
				return true;
			}
		}

		return false;
	}

	internal static bool _g304(string name, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames, out string fullName, out Copyright_LorriVik_g1360 kind)
	{
		fullName = findFullName(name, typeInfos, fullTypeNames);
		if (fullName.Length == 0 && _g304(name, fullTypeNames))
		{
			// As in the overload above, a simple name stands for any type of that name: the first.
			fullName = fullTypeNames[Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(withoutTypeArguments(name))][0];
		}

		if (fullName.Length == 0)
		{
			kind = Copyright_LorriVik_g1360.None;
			return false;
		}

		kind = typeInfos[fullName]._g2259;
		return true;
	}

	/// <summary>
	/// The full name of the type, or "" if it is not recorded.
	/// </summary>
	internal static string _g306(string name, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		return findFullName(name, typeInfos, fullTypeNames);
	}

	/// <summary>
	/// As above; result gets the part of the full name before the type's own name (its namespace or
	/// enclosing type), "" for a type at file level or not recorded.
	/// </summary>
	internal static string _g306(string name, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames, out string result)
	{
		string fullName = findFullName(name, typeInfos, fullTypeNames);
		int lastDot = fullName.LastIndexOf('.');
		result = lastDot > -1 ? fullName.Substring(0, lastDot) : "";
		return fullName;
	}

	/// <summary>
	/// The type parameters of the type recorded under this full name, or null.
	/// </summary>
	internal static List<string> Copyright_LorriVik_g310(string name, Dictionary<string, KnownType> typeInfos)
	{
		return typeInfos.ContainsKey(name) ? typeInfos[name]._g2260 : null;
	}

	/// <summary>
	/// Whether the type declares a nested type of the given name.
	/// </summary>
	internal static bool _g314(string name, string memberName, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		string fullName = findFullName(name, typeInfos, fullTypeNames);
		return fullName.Length > 0 && typeInfos.ContainsKey(fullName + "." + memberName);
	}

	private static bool inheritsFrom(string name, string otherName, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames, List<string> visited)
	{
		string fullName = findFullName(name, typeInfos, fullTypeNames);
		// visited keeps a cycle of declarations (a type named as its own base) from looping.
		if (fullName.Length == 0 || visited.Contains(fullName))
		{
			return false;
		}

		visited.Add(fullName);
		List<_g1754> baseTypes = new List<_g1754>();
		if (typeInfos[fullName]._g2257 != null)
		{
			baseTypes.Add(typeInfos[fullName]._g2257);
		}

		if (typeInfos[fullName]._g2258 != null)
		{
			baseTypes.AddRange(typeInfos[fullName]._g2258);
		}

		foreach (_g1754 baseType in baseTypes)
		{
			if (_g303(baseType._g1756, otherName, typeInfos, fullTypeNames) || inheritsFrom(baseType._g1756, otherName, typeInfos, fullTypeNames, visited))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The full name the name refers to in the current namespace and imports: the name itself when
	/// it is a recorded full name, else the first full name of its simple name that it matches.
	/// </summary>
	private static string findFullName(string name, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		name = withoutTypeArguments(name);
		if (typeInfos.ContainsKey(name))
		{
			return name;
		}

		string simpleName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(name);
		if (fullTypeNames.ContainsKey(simpleName))
		{
			foreach (string candidate in fullTypeNames[simpleName])
			{
				if (QualifiedNameMatcher.MatchesTypeName(name, candidate))
				{
					return candidate;
				}
			}
		}

		return "";
	}

	private static string withoutTypeArguments(string name)
	{
		int typeArgumentsStart = name.IndexOf('<');
		return (typeArgumentsStart > -1 ? name.Substring(0, typeArgumentsStart) : name).Trim();
	}
}
