using System.Collections.Generic;

/// <summary>
/// A type stored from a compilation unit: its name, its kind and the types it extends and
/// implements.
/// </summary>
internal class CUStore
{
	internal string className = "";
	internal TypeKind typeKind;
	internal ExtendsOrImplementsData parentClasData;
	internal List<ExtendsOrImplementsData> implementsData = new List<ExtendsOrImplementsData>();
}
