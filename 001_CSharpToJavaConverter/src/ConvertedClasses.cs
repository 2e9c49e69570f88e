using System.Collections.Generic;

/// <summary>
/// The classes whose values TargetType wraps in a new instance when they are assigned, found by name
/// and type-argument count. Nothing in this build adds one: the other version of TargetType
/// (ValueTypeInitializer, left out) fills it from a struct registry no version has, and this build
/// copies a struct with clone() (_g462.AppendCloneMethod), so the table stays empty.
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
