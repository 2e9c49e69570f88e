using System.Collections.Generic;

/// <summary>
/// The classes whose values TargetType wraps in a new instance when they are assigned, found by name
/// and type-argument count; an entry is added for each such class the conversion meets.
/// </summary>
internal static class ConvertedClasses
{
	private static readonly Dictionary<string, ConvertedClassInfo> classes = new Dictionary<string, ConvertedClassInfo>();

	internal static ConvertedClassInfo Find(string typeName, int typeArgumentCount)
	{
		ConvertedClassInfo found;
		return classes.TryGetValue(typeName + "`" + typeArgumentCount, out found) ? found : null;
	}
}
