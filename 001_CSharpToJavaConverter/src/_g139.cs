using System.Collections.Generic;

/// <summary>
/// The base types of the types declared in the converted code, as pass 0 of the type scans
/// (_g272.cs) records them: _g141 the base classes, Copyright_LorriVik_g140 the base interfaces. A
/// class header alone cannot tell a base class from an interface, so a class's first base type is
/// put in both.
/// </summary>
internal static class _g139
{
	internal static readonly DerivedTypes _g141 = new DerivedTypes();
	internal static readonly DerivedTypes Copyright_LorriVik_g140 = new DerivedTypes();

	internal class DerivedTypes
	{
		private Dictionary<string, List<_g1754>> baseTypesByType = new Dictionary<string, List<_g1754>>();

		/// <summary>
		/// Records that typeName derives from baseName (simpleBaseName being its name without the
		/// qualifier); a base type already recorded for the type adds nothing.
		/// </summary>
		internal void _g132(string baseName, string simpleBaseName, string typeName)
		{
			if (!baseTypesByType.ContainsKey(typeName))
			{
				baseTypesByType.Add(typeName, new List<_g1754>());
			}

			foreach (_g1754 baseType in baseTypesByType[typeName])
			{
				if (baseType._g1756 == baseName)
				{
					return;
				}
			}

			baseTypesByType[typeName].Add(new _g1754(simpleBaseName, baseName, "", ""));
		}
	}
}
