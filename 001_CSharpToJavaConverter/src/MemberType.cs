/*
 * Records C# and .NET type names in separate lists and maps each C# type name to the current
 * TypeInfo_2.QualifiedTypeName, trimmed of that type name; ReplaceOldTypeNameReference returns
 * that mapping.
 */
using System.Collections.Generic;

internal class MemberType 
{
	internal void AddType(string typeName)
	{		
		if(!CSharpTypes.Contains(typeName))
		{
			CSharpTypes.Add(typeName);
		}

		string typeWithoutNamespace = TypeInfo_2.QualifiedTypeName;
		
		if(typeWithoutNamespace.Length > 0)
		{
			if(typeWithoutNamespace == typeName)
			{
				return;
			}
			else if(StringHelper.EndsWith(typeWithoutNamespace, "." + typeName))
			{
				typeWithoutNamespace = typeWithoutNamespace.Substring(0, typeWithoutNamespace.LastIndexOf('.'));
			}
			
			// The first mapping for a name is kept; later ones are ignored.
			if(!SameNameReferences.ContainsKey(typeName))
			{
				SameNameReferences.Add(typeName, typeWithoutNamespace);
			}
		}
	}
	
	internal void AddDotNetType(string typeName)
	{
        if (!DotNetTypes.Contains(typeName))
		{
			DotNetTypes.Add(typeName);
		}
	}	
	
	internal bool ContainsType(string typeName)
	{
		return CSharpTypes.Contains(typeName);
	}
	
	internal List<string> DotNetTypes = new List<string>();
	private List<string> CSharpTypes = new List<string>();
	
	private Dictionary<string, string> SameNameReferences = new Dictionary<string, string>();
	
	internal string ReplaceOldTypeNameReference(string typeName)
	{
		if(SameNameReferences.ContainsKey(typeName))
		{
			return SameNameReferences[typeName];
		}
		
		// An empty result means no mapping was recorded.
		return "";
	}
}
