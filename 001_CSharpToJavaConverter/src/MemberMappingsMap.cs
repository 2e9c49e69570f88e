/// <summary>
/// Holds member mappings in static tables shared by the whole process: a global table keyed by
/// class or member reference, and per-converter tables keyed first by App.ProductName. AddClass
/// must register a key before AddMapping stores anything under it. AddMapping writes to the current
/// converter's table whenever that converter has one, and to the global table otherwise. Lookups
/// try the converter table and then the global table, each by exact key before a
/// QualifiedNameMatcher scan. GetMemberMappings then falls back to the library mappings, and Clear
/// empties both tables.
/// </summary>
internal static class MemberMappingsMap
{
	internal static void Clear()
	{
		_mappings.Clear();
		_instanceMappings.Clear();
	}

	/// <summary>
	/// Does nothing unless newBaseClass is already registered in the global table. The old class is
	/// found by exact key, or else by the first key QualifiedNameMatcher accepts. Its non-class
	/// mappings are appended as fresh copies, so calling this twice appends them twice.
	/// </summary>
	internal static void CopyBaseClassMappings(string newBaseClass, string oldBaseClass)
	{
		if (newBaseClass.Length > 0 && _mappings.ContainsKey(newBaseClass))
		{
			System.Collections.Generic.List<MemberMappings> cachedMappings = null;
			if (_mappings.ContainsKey(oldBaseClass))
				cachedMappings = _mappings[oldBaseClass];
			else
			{
				foreach (string currentOldBaseClass in _mappings.Keys)
					if (QualifiedNameMatcher.MatchesTypeName(oldBaseClass, currentOldBaseClass))
					{
						cachedMappings = _mappings[currentOldBaseClass];
						break;
					}
			}
			if (cachedMappings != null && cachedMappings.Count > 0)
				foreach (MemberMappings memberMappings in cachedMappings)
					if (!memberMappings.IsClassName) // don't copy the class mapping
						_mappings[newBaseClass].Add(new MemberMappings(memberMappings.TopName, memberMappings.TopBelongsToComName, memberMappings.TopIsDefaultString, memberMappings.TopIsDefaultMember, memberMappings.TopIsVariableArityMethod, memberMappings.NumParamsToSendToVariableArityMethod, memberMappings.NumParametersWhenNotSendingToAVariableArityMethod, memberMappings.IsClassName, memberMappings.IsStatic));
		}
	}

	/// <summary>
	/// Instance class names are scoped to the current converter (App.ProductName); other class
	/// names are global. An existing list is left unchanged.
	/// </summary>
	internal static void AddClass(string className, bool isInstanceClassName)
	{
		if (isInstanceClassName)
		{
			var converterName = App.ProductName;
			if (!_instanceMappings.ContainsKey(converterName))
				_instanceMappings.Add(converterName, new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberMappings>>());
			if (!_instanceMappings[converterName].ContainsKey(className))
				_instanceMappings[converterName].Add(className, new System.Collections.Generic.List<MemberMappings>());
		}
		else
			if (!_mappings.ContainsKey(className))
			_mappings.Add(className, new System.Collections.Generic.List<MemberMappings>());
	}

	/// <summary>
	/// fromClassNameOrPath becomes TopName, and the variable-arity flag comes from the count: for
	/// example, 2 gives true and 0 gives false. Once the current converter has its own table,
	/// mappings never reach the global one, and a className not registered in that converter table
	/// is not stored.
	/// </summary>
	internal static void AddMapping(string fromClassNameOrPath, string className, bool topBelongsToComName, bool topIsDefaultString, bool topIsDefaultMember, int numParamsToSendToVariableArityMethod, int numParametersWhenNotSendingToAVariableArityMethod, bool isClassName, bool isStatic)
	{
		var converterName = App.ProductName;
		if (_instanceMappings.ContainsKey(converterName))
		{
			if (_instanceMappings[converterName].ContainsKey(className))
				_instanceMappings[converterName][className].Add(new MemberMappings(fromClassNameOrPath, topBelongsToComName, topIsDefaultString, topIsDefaultMember, (numParamsToSendToVariableArityMethod > 0), numParamsToSendToVariableArityMethod, numParametersWhenNotSendingToAVariableArityMethod, isClassName, isStatic));
		}
		else
			if (_mappings.ContainsKey(className))
			_mappings[className].Add(new MemberMappings(fromClassNameOrPath, topBelongsToComName, topIsDefaultString, topIsDefaultMember, (numParamsToSendToVariableArityMethod > 0), numParamsToSendToVariableArityMethod, numParametersWhenNotSendingToAVariableArityMethod, isClassName, isStatic));
	}

	/// <summary>
	/// Builds the key by joining qualifier and member with a dot: for example, List and Add give
	/// List.Add, or just Add when the qualifier is empty. The parameter count is used only by the
	/// two library lookups. Any exception yields null.
	/// </summary>
	internal static System.Collections.Generic.List<MemberMappings> GetMemberMappings(string qualifyingClassName, int numQualifyingClassParameters, string memberName)
	{
		try
		{
			string key = ((qualifyingClassName.Length > 0)?qualifyingClassName + '.' : "") + memberName;
			System.Collections.Generic.List<MemberMappings> topFirstConvEntries;
			if (TryGetMemberMappings(key, out topFirstConvEntries))
				return topFirstConvEntries;
			else if (LibraryMappings.Primary.TryGetMemberMappings(key, numQualifyingClassParameters, out topFirstConvEntries))
				return topFirstConvEntries;
			else if (LibraryMappings.Secondary.TryGetMemberMappings(key, numQualifyingClassParameters, out topFirstConvEntries))
				return topFirstConvEntries;
			else
				return null;
		}
		catch
		{
		}
		return null;
	}

	/// <summary>
	/// Checks the current converter's table by exact key, then by the first QualifiedNameMatcher
	/// match, and only then checks the global table in the same two ways. A miss leaves the out
	/// value null.
	/// </summary>
	internal static bool TryGetMemberMappings(string memberReference, out System.Collections.Generic.List<MemberMappings> memberMappings)
	{
		var converterName = App.ProductName;
		if (_instanceMappings.Count > 0 && _instanceMappings.ContainsKey(converterName))
			if (_instanceMappings[converterName].ContainsKey(memberReference))
			{
				memberMappings = _instanceMappings[converterName][memberReference];
				return true;
			}
			else
				foreach (string currentMemberReference in _instanceMappings[converterName].Keys)
					if (QualifiedNameMatcher.MatchesTypeName(memberReference, currentMemberReference))
					{
						memberMappings = _instanceMappings[converterName][currentMemberReference];
						return true;
					}
		if (_mappings.ContainsKey(memberReference))
		{
			memberMappings = _mappings[memberReference];
			return true;
		}
		foreach (string currentMemberReference in _mappings.Keys)
			if (QualifiedNameMatcher.MatchesTypeName(memberReference, currentMemberReference))
			{
				memberMappings = _mappings[currentMemberReference];
				return true;
			}
		memberMappings = null;
		return false;
	}

	/// <summary>
	/// Maps a global class or member reference to its mappings; callers receive this list itself,
	/// so later additions show through.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberMappings>> _mappings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberMappings>>();
	/// <summary>
	/// Maps a converter name, then a reference, to its mappings.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberMappings>>> _instanceMappings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberMappings>>>();
}
