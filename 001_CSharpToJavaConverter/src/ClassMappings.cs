using System.Collections.Generic;

/// <summary>
/// The .NET classes and interfaces that TargetType maps to a Java class, each list found by name and
/// type-argument count.
/// </summary>
internal static class ClassMappings
{
	internal static readonly MappingList Classes = new MappingList();
	internal static readonly MappingList Interfaces = new MappingList();

	internal class MappingList
	{
		private readonly Dictionary<string, ClassMapping> mappings = new Dictionary<string, ClassMapping>();

		internal ClassMapping Find(string typeName, int typeArgumentCount)
		{
			ClassMapping found;
			return mappings.TryGetValue(typeName + "`" + typeArgumentCount, out found) ? found : null;
		}
	}
}
