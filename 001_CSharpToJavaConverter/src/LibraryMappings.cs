using System.Collections.Generic;

/// <summary>
/// The member mappings of the libraries MemberMappingsMap.GetMemberMappings searches after its own
/// mappings: Primary first, then Secondary. An entry is found by its "class.member" key and the
/// number of type parameters of the class. Nothing in this product adds entries yet, so both are
/// empty and the lookups find nothing.
/// </summary>
internal class LibraryMappings
{
	internal static readonly LibraryMappings Primary = new LibraryMappings();
	internal static readonly LibraryMappings Secondary = new LibraryMappings();

	private readonly Dictionary<string, Dictionary<int, List<MemberMappings>>> _mappings = new Dictionary<string, Dictionary<int, List<MemberMappings>>>();

	internal bool TryGetMemberMappings(string memberReference, int numQualifyingClassParameters, out List<MemberMappings> memberMappings)
	{
		Dictionary<int, List<MemberMappings>> mappingsByParameterCount;
		if (_mappings.TryGetValue(memberReference, out mappingsByParameterCount) && mappingsByParameterCount.TryGetValue(numQualifyingClassParameters, out memberMappings))
			return true;
		memberMappings = null;
		return false;
	}
}
