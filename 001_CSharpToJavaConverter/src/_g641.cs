using System.Collections.Generic;

/// <summary>
/// The library classes the classes of the converted code extend, with the type arguments they are
/// given, as the BaseClasses pass of the type scans (_g272.cs) records them. A base class declared in
/// the converted code itself is not recorded, and the first type arguments met for a class are kept.
/// </summary>
internal static class _g641
{
	private static Dictionary<string, string> baseClasses = new Dictionary<string, string>();

	internal static void Copyright_LorriVik_g690(string baseClass, string typeArguments, Dictionary<string, KnownType> typeInfos)
	{
		if (CodeDetails.IsKnownType(baseClass) || baseClasses.ContainsKey(baseClass))
		{
			return;
		}

		baseClasses.Add(baseClass, typeArguments);
	}
}
