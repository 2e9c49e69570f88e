using System.Collections.Generic;

/// <summary>
/// The types of one namespace of the converted project, each with the detail given with it.
/// </summary>
internal class TypeCollection
{
	internal List<string> TypeNames = new List<string>();
	private List<string> typeDetails = new List<string>();

	internal void AddType(string typeName)
	{
		TypeNames.Add(typeName);
		typeDetails.Add("");
	}

	/// <summary>
	/// Sets the detail of the type added last.
	/// </summary>
	internal void AddTypeDetail(string typeDetail)
	{
		typeDetails[typeDetails.Count - 1] = typeDetail;
	}

	internal bool ContainsType(string typeName)
	{
		return TypeNames.Contains(typeName);
	}

	internal string GetTypeDetail(string typeName)
	{
		return typeDetails[TypeNames.IndexOf(typeName)];
	}
}
