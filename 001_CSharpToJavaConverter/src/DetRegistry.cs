/// <summary>
/// Keeps the lookup tables the converter uses to resolve names: Det entries grouped by name and by
/// namespace, generic class arities, indexed default members read through reflection, and the
/// member names of modules and structures. Add methods fill the tables. The property,
/// default-member, converted-name and creatable-class queries all go through the private FindDet,
/// which picks a bucket by a key and returns the first entry whose member and class names match.
/// GetConvertedName and TryGetConvertedNames then turn that entry into target names, trying
/// TryGetCleanedUpNames first for protected or alternate matches. Many queries accept either an
/// exact key or a NameMatcher match, so a name may be given with or without its path.
/// </summary>
internal class DetRegistry
{
	/// <summary>
	/// Entries with the same Name collect in one list in insertion order, and FindDet returns the
	/// first one that matches, so earlier additions take precedence.
	/// </summary>
	internal void AddDet(Det det)
	{
		if (!_dets.ContainsKey(det.Name))
			_dets.Add(det.Name, new System.Collections.Generic.List<Det>());
		_dets[det.Name].Add(det);
	}
	/// <summary>
	/// Within a namespace only the first Det per Name is kept; a later Det with the same name is
	/// ignored without error.
	/// </summary>
	internal void AddNamespaceDet(string namespaceName, Det det)
	{
		if (!_namespaceDets.ContainsKey(namespaceName))
			_namespaceDets.Add(namespaceName, new System.Collections.Generic.Dictionary<string, Det>());
		if (!_namespaceDets[namespaceName].ContainsKey(det.Name))
			_namespaceDets[namespaceName].Add(det.Name, det);
	}
	/// <summary>
	/// With skip set nothing is stored; otherwise the first Det per Name wins, as in
	/// AddNamespaceDet.
	/// </summary>
	internal void AddNamespaceInterfaceDet(string namespaceName, Det det, bool skip)
	{
		if (!skip)
		{
			if (!_namespaceInterfaceDets.ContainsKey(namespaceName))
				_namespaceInterfaceDets.Add(namespaceName, new System.Collections.Generic.Dictionary<string, Det>());
			if (!_namespaceInterfaceDets[namespaceName].ContainsKey(det.Name))
				_namespaceInterfaceDets[namespaceName].Add(det.Name, det);
		}
	}
	/// <summary>
	/// Same rules as AddNamespaceInterfaceDet; this base table is the first one
	/// ApplyInheritedMembers scans.
	/// </summary>
	internal void AddNamespaceBaseDet(string namespaceName, Det det, bool skip)
	{
		if (!skip)
		{
			if (!_namespaceBaseDets.ContainsKey(namespaceName))
				_namespaceBaseDets.Add(namespaceName, new System.Collections.Generic.Dictionary<string, Det>());
			if (!_namespaceBaseDets[namespaceName].ContainsKey(det.Name))
				_namespaceBaseDets[namespaceName].Add(det.Name, det);
		}
	}
	/// <summary>
	/// Looks only at Properties entries, passing arguments by position: id is matched as the
	/// member, inputClassName is compared with the entry's ClassName, and dimName picks the _dets
	/// bucket. inputImplements may come back filled with a dim name that FindDet derived. If
	/// FindDet flags the match as protected, the result is false and scopeIsProtected stays false.
	/// </summary>
	internal bool IsProperty(string id, string inputClassName, ref string inputImplements, string dimName, out bool scopeIsProtected)
	{
		scopeIsProtected = false;
		bool needToCheckInputClassName;
		Det foundDims = FindDet(id, DetKind.Properties, inputClassName, ref inputImplements, dimName, false, out needToCheckInputClassName);
		if (needToCheckInputClassName)
			return false;
		if (foundDims != null)
		{
			scopeIsProtected = foundDims.ScopeIsProtected;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Uses the same lookup as the overload above and also returns the entry's shallow name, which
	/// stays empty whenever false is returned.
	/// </summary>
	internal bool IsProperty(string id, string inputClassName, ref string inputImplements, string dimName, out bool scopeIsProtected, out string shallowName)
	{
		scopeIsProtected = false;
		shallowName = "";
		bool needToCheckInputClassName;
		Det foundDims = FindDet(id, DetKind.Properties, inputClassName, ref inputImplements, dimName, false, out needToCheckInputClassName);
		if (needToCheckInputClassName)
			return false;
		if (foundDims != null)
		{
			scopeIsProtected = foundDims.ScopeIsProtected;
			shallowName = foundDims.Info.ShallowName;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Uses an exact key lookup in the interface table, with no NameMatcher fallback.
	/// </summary>
	internal bool IsNamespaceInterfaceMember(string shallowName, string namespaceName)
	{
		return (_namespaceInterfaceDets.ContainsKey(namespaceName) && _namespaceInterfaceDets[namespaceName].ContainsKey(shallowName));
	}
	/// <summary>
	/// Here inputImplements is the bucket key passed to FindDet, dimName serves as the dim cache,
	/// and an entry of any kind can match. With useAlternate, the alternate info's flag is used
	/// when it exists; otherwise the primary info's flag is used.
	/// </summary>
	internal bool HasDefaultMember(string id, string inputClassName, string inputImplements, ref string dimName, bool useAlternate)
	{
		bool isOLETypeLibConversion_mustBeFound;
		Det det = FindDet(id, DetKind.None, inputClassName, ref dimName, inputImplements, useAlternate, out isOLETypeLibConversion_mustBeFound);
		if (det != null && det.Info != null)
		{
			if (useAlternate && det.Info.Alternate != null)
				return det.Info.Alternate.HasDefaultMember;
			return det.Info.HasDefaultMember;
		}
		return false;
	}
	/// <summary>
	/// Entries are grouped under inputImplementsPath, but the Find methods look them up by the
	/// shallow name of the queried class. An entry is therefore found only when the key given here
	/// equals that shallow name. Adding the same entry twice stores it twice; lookups return the
	/// first.
	/// </summary>
	internal void AddGenericClass(string className, string inputImplementsPath, int numberOfParameters)
	{
		if (!_genericClasses.ContainsKey(inputImplementsPath))
			_genericClasses.Add(inputImplementsPath, new System.Collections.Generic.List<GenericClassEntry>());
		_genericClasses[inputImplementsPath].Add(new GenericClassEntry(className, numberOfParameters));
	}
	
	/// <summary>
	/// Requires both the same parameter count and the identical full path. For example, a query
	/// with 2 parameters skips an entry registered with 1, even when the paths are equal.
	/// </summary>
	private GenericClassEntry FindGenericClassExact(string classNameWithPath, int numberOfParameters)
	{
		string shallowName = NameUtils.GetShallowName(classNameWithPath);
		if (_genericClasses.ContainsKey(shallowName))
			foreach (GenericClassEntry item in _genericClasses[shallowName])
				if ((item.NumberOfParameters == numberOfParameters) && (item.ClassNameWithPath == classNameWithPath))
					return item;
		return null;
	}
	
	/// <summary>
	/// Works like the exact search but also accepts a NameMatcher match, so a name given without
	/// its path can still find a registered class.
	/// </summary>
	private GenericClassEntry FindGenericClass(string classNameWithOrWithoutPath, int numberOfParameters)
	{
		string shallowName = NameUtils.GetShallowName(classNameWithOrWithoutPath);
		if (_genericClasses.ContainsKey(shallowName))
			foreach (GenericClassEntry item in _genericClasses[shallowName])
				if ((item.NumberOfParameters == numberOfParameters) && ((item.ClassNameWithPath == classNameWithOrWithoutPath) || NameMatcher.Matches(classNameWithOrWithoutPath, item.ClassNameWithPath)))
					return item;
		return null;
	}
	internal GenericClassEntry GetGenericClass(string classNameWithPath, int numberOfParameters)
	{
		return FindGenericClassExact(classNameWithPath, numberOfParameters);
	}
	/// <summary>
	/// An empty string means no generic class has that name and parameter count.
	/// </summary>
	internal string GetGenericClassPath(string classNameWithOrWithoutPath, int numberOfParameters)
	{
		GenericClassEntry entry = FindGenericClass(classNameWithOrWithoutPath, numberOfParameters);
		if (entry != null)
			return entry.ClassNameWithPath;
		return "";
	}
	/// <summary>
	/// Checks only the grouping key and ignores parameter counts.
	/// </summary>
	internal bool ContainsGenericClassName(string className)
	{
		return _genericClasses.ContainsKey(className);
	}
	internal bool IsGenericClass(string classNameWithOrWithoutPath, int numberOfParameters)
	{
		return (null != FindGenericClass(classNameWithOrWithoutPath, numberOfParameters));
	}
	internal bool IsGenericClass(string classNameWithOrWithoutPath, int numberOfParameters, out string classNameWithPath)
	{
		var entry = FindGenericClass(classNameWithOrWithoutPath, numberOfParameters);
		if (entry != null)
		{
			classNameWithPath = entry.ClassNameWithPath;
			return true;
		}
		classNameWithPath = "";
		return false;
	}
	/// <summary>
	/// When reading from a type library and the helper supplies names, those names replace
	/// className and memberName before anything is stored. For an interface, every interface
	/// returned by GetInterfaces is also recorded under the same names.
	/// </summary>
	internal void AddDefaultMembers(System.Type type, string className, string memberName, bool fromTypeLibrary)
	{
		string typeLibraryName, inputMemberName;
		if (fromTypeLibrary)
			if (ReflectionHelper.TryGetTypeLibraryNames(type, className, memberName, out typeLibraryName, out inputMemberName))
			{
				className = typeLibraryName;
				memberName = inputMemberName;
			}
		
		AddDefaultMembersOfType(type, className, memberName, fromTypeLibrary);
		if (type.IsInterface)
			foreach (var memberType in type.GetInterfaces())
				AddDefaultMembersOfType(memberType, className, memberName, fromTypeLibrary);
	}
	/// <summary>
	/// Returns at once when the type has no DefaultMemberAttribute members. Otherwise it records
	/// under memberName each property that has a getter and at least one index parameter.
	/// </summary>
	private void AddDefaultMembersOfType(System.Type type, string className, string memberName, bool fromTypeLibrary)
	{
		System.Reflection.MemberInfo[] defaultMemberInformation = type.GetDefaultMembers();
		if (defaultMemberInformation == null || defaultMemberInformation.Length == 0)
			return;
		System.Reflection.MethodInfo propertyGetMethodInfo;
		System.Reflection.ParameterInfo[] parameters;
		string typeLibraryName, assemblyName, namespaceName;
		bool isParameterArrayAttribute;
		foreach (var propertyInfo in type.GetProperties(ReflectionHelper.PropertyBindingFlags))
		{
			propertyGetMethodInfo = ReflectionHelper.GetPropertyGetter(propertyInfo);
			if ((object) propertyGetMethodInfo != null)
			{
				parameters = propertyInfo.GetIndexParameters();
				if (parameters != null)
					if (parameters.Length > 0)
					{
						ReflectionHelper.GetTypeNames(propertyInfo.PropertyType, out typeLibraryName, out assemblyName, out namespaceName);
						string shallowName;
						// For Java, NameUtils converts the assembly and namespace parts before
						// they are joined; otherwise the raw names are concatenated.
						if (ConverterSettings.TargetLanguage == TargetLanguage.Java)
							shallowName = typeLibraryName + NameUtils.ConvertAssemblyName(assemblyName) + NameUtils.ConvertNamespaceName(namespaceName);
						else
							shallowName = typeLibraryName + assemblyName + namespaceName;
						// Flags whether the last index parameter is a params array.
						isParameterArrayAttribute = System.Attribute.IsDefined(parameters[parameters.Length - 1], typeof(System.ParamArrayAttribute));
						// The class-to-member link is made only when memberName gets its first
						// list. A second class registering the same memberName is therefore not
						// linked to it.
						if (!_defaultMembers.ContainsKey(memberName))
						{
							_defaultMembers.Add(memberName, new System.Collections.Generic.List<DefaultMemberInfo>());
							if (!_classDefaultMembers.ContainsKey(className))
								_classDefaultMembers.Add(className, new System.Collections.Generic.List<string>());
							_classDefaultMembers[className].Add(memberName);
						}
						// Stores the property name, the parameter count twice, the joined type
						// name, the generic parameter position of the property type or -1, and the
						// params flag.
						_defaultMembers[memberName].Add(new DefaultMemberInfo(propertyInfo.Name, parameters.Length, parameters.Length, shallowName, propertyInfo.PropertyType.IsGenericParameter? propertyInfo.PropertyType.GenericParameterPosition : - 1, isParameterArrayAttribute));
						// Count covers every entry under memberName, including entries from
						// earlier calls. For example, with one default member the first indexer
						// makes Count 1 and ends the loop, unless reading from a type library, in
						// which case every indexer is kept.
						if (_defaultMembers[memberName].Count == defaultMemberInformation.Length)
							if (! fromTypeLibrary)
								break;
					}
			}
		}
	}
	/// <summary>
	/// Requires className to have registered default members. inputPath then matches either as an
	/// exact key among all entries or through NameMatcher against this class's own member names.
	/// </summary>
	internal bool HasDefaultMembers(string inputPath, string className)
	{
		if (_classDefaultMembers.ContainsKey(className))
		{
			if (_defaultMembers.ContainsKey(inputPath))
				return true;
			foreach (string memberName in _classDefaultMembers[className])
				if (NameMatcher.Matches(inputPath, memberName))
					return true;
		}
		return false;
	}
	/// <summary>
	/// Runs the same search as HasDefaultMembers but returns the stored list itself; returns null
	/// when nothing matches.
	/// </summary>
	internal System.Collections.Generic.List<DefaultMemberInfo> GetDefaultMembers(string inputPath, string className)
	{
		if (_classDefaultMembers.ContainsKey(className))
		{
			if (_defaultMembers.ContainsKey(inputPath))
				return _defaultMembers[inputPath];
			foreach (string memberName in _classDefaultMembers[className])
				if (NameMatcher.Matches(inputPath, memberName))
					return _defaultMembers[memberName];
		}
		return null;
	}
	internal System.Collections.Generic.List<DefaultMemberInfo> GetDefaultMembersOf(string memberName)
	{
		if (_defaultMembers.ContainsKey(memberName))
			return _defaultMembers[memberName];
		return null;
	}
	/// <summary>
	/// Each list gets an entry right after it is created, so index 0 exists. Returns the
	/// first-added indexer's name, or empty when memberName is unknown.
	/// </summary>
	internal string GetDefaultPropertyName(string memberName)
	{
		if (_defaultMembers.ContainsKey(memberName))
			return _defaultMembers[memberName][0].PropertyName;
		return "";
	}
	internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DefaultMemberInfo>> DefaultMembers
	{
		get
		{
			return _defaultMembers;
		}
	}
	/// <summary>
	/// Member names are kept per file in insertion order, including duplicates.
	/// </summary>
	internal void AddModule(string memberName, string fileName)
	{
		if (!_modules.ContainsKey(fileName))
			_modules.Add(fileName, new System.Collections.Generic.List<string>());
		_modules[fileName].Add(memberName);
	}
	internal bool ContainsModule(string fileName)
	{
		return _modules.ContainsKey(fileName);
	}
	/// <summary>
	/// Each stored member is checked first for exact equality, then with NameMatcher.
	/// </summary>
	internal bool IsModuleMember(string inputPath, string fileName)
	{
		if (_modules.ContainsKey(fileName))
			foreach (var memberName in _modules[fileName])
			{
				if (inputPath == memberName)
					return true;
				if (NameMatcher.Matches(inputPath, memberName))
					return true;
			}
		return false;
	}
	/// <summary>
	/// Uses the shallow name of inputPath as the file key and requires the full path in that file's
	/// list, with no NameMatcher fallback.
	/// </summary>
	internal bool IsQualifiedModuleMember(string inputPath)
	{
		string shallowName = NameUtils.GetShallowName(inputPath);
		return (_modules.ContainsKey(shallowName) && _modules[shallowName].Contains(inputPath));
	}
	/// <summary>
	/// Uses the same layout and rules as modules, in a separate table.
	/// </summary>
	internal void AddStructure(string memberName, string fileName)
	{
		if (!_structures.ContainsKey(fileName))
			_structures.Add(fileName, new System.Collections.Generic.List<string>());
		_structures[fileName].Add(memberName);
	}
	internal bool ContainsStructure(string fileName)
	{
		return _structures.ContainsKey(fileName);
	}
	internal bool IsStructureMember(string inputPath, string fileName)
	{
		if (_structures.ContainsKey(fileName))
			foreach (var memberName in _structures[fileName])
			{
				if (inputPath == memberName)
					return true;
				if (NameMatcher.Matches(inputPath, memberName))
					return true;
			}
		return false;
	}
	internal bool IsQualifiedStructureMember(string inputPath)
	{
		string shallowName = NameUtils.GetShallowName(inputPath);
		return (_structures.ContainsKey(shallowName) && _structures[shallowName].Contains(inputPath));
	}
	/// <summary>
	/// Scans the base, then interface, then namespace entries of namespaceName for entries whose
	/// ClassName contains className as a word. The first such entry whose ClassName also passes
	/// NameMatcher fixes foundClassName. After that, only entries with exactly that ClassName are
	/// recorded with DetUsageTracker. Returns whether any class was fixed.
	/// </summary>
	internal bool ApplyInheritedMembers(string className, string namespaceName, string fileName, bool isExternal)
	{
		string foundClassName = "";
		bool useFullName;
		System.Collections.Generic.Dictionary<string, Det> inheritsDetails;
		if (_namespaceBaseDets.ContainsKey(namespaceName))
		{
			inheritsDetails = _namespaceBaseDets[namespaceName];
			foreach (string memberName in inheritsDetails.Keys)
			{
				if (StringUtils.IndexOfWord(inheritsDetails[memberName].ClassName, className) > - 1)
				{
					// Once fixed, foundClassName carries into the interface and namespace passes.
					// Entries seen earlier that failed NameMatcher are not revisited.
					if (foundClassName.Length > 0)
						if (inheritsDetails[memberName].ClassName == foundClassName)
							useFullName = true;
						else
							useFullName = false;
					else if (NameMatcher.Matches(className, inheritsDetails[memberName].ClassName))
					{
						useFullName = true;
						foundClassName = inheritsDetails[memberName].ClassName;
					}
					else
						useFullName = false;
					if (useFullName)
						DetUsageTracker.RecordBaseMember(inheritsDetails[memberName], fileName, isExternal);
				}
			}
		}
		// Interface entries follow the same rule and reuse any class the base pass already fixed.
		if (_namespaceInterfaceDets.ContainsKey(namespaceName))
		{
			inheritsDetails = _namespaceInterfaceDets[namespaceName];
			foreach (string memberName in inheritsDetails.Keys)
			{
				if (StringUtils.IndexOfWord(inheritsDetails[memberName].ClassName, className) > - 1)
				{
					if (foundClassName.Length > 0)
						if (inheritsDetails[memberName].ClassName == foundClassName)
							useFullName = true;
						else
							useFullName = false;
					else if (NameMatcher.Matches(className, inheritsDetails[memberName].ClassName))
					{
						useFullName = true;
						foundClassName = inheritsDetails[memberName].ClassName;
					}
					else
						useFullName = false;
					if (useFullName)
						DetUsageTracker.RecordInterfaceMember(inheritsDetails[memberName], fileName, isExternal);
				}
			}
		}
		// Namespace entries are scanned last, under the same rule.
		if (_namespaceDets.ContainsKey(namespaceName))
		{
			inheritsDetails = _namespaceDets[namespaceName];
			foreach (string memberName in inheritsDetails.Keys)
			{
				if (StringUtils.IndexOfWord(inheritsDetails[memberName].ClassName, className) > - 1)
				{
					if (foundClassName.Length > 0)
					{
						if (inheritsDetails[memberName].ClassName == foundClassName)
							useFullName = true;
						else
							useFullName = false;
					}
					else
					{
						if (NameMatcher.Matches(className, inheritsDetails[memberName].ClassName))
						{
							useFullName = true;
							foundClassName = inheritsDetails[memberName].ClassName;
						}
						else
							useFullName = false;
					}
					if (useFullName)
						DetUsageTracker.RecordNamespaceMember(inheritsDetails[memberName], fileName, isExternal);
				}
			}
		}
		return (foundClassName.Length > 0);
	}
	/// <summary>
	/// Empty input returns empty. With useAlternate or a protected match, the cleaned-up names are
	/// tried first. Otherwise a generic-parameter entry yields the helper's symbols, and a
	/// type-parameter entry yields the name taken from implementsEntry, but only when dimName is
	/// non-empty. Every failed path falls back to the entry's ShallowName; if no entry is found,
	/// the result is empty.
	/// </summary>
	internal string GetConvertedName(string classNameWithOrWithoutPath, string implementsEntry, ref string dimName, string typeLibraryName, bool useAlternate)
	{
		if (classNameWithOrWithoutPath.Length == 0)
			return "";
		bool need_to_check_shallowName;
		Det foundDet = FindDet(classNameWithOrWithoutPath, DetKind.None, implementsEntry, ref dimName, typeLibraryName, useAlternate, out need_to_check_shallowName);
		if (foundDet != null)
		{
			if (useAlternate || need_to_check_shallowName)
			{
				string shallowName, assemblyName, namespaceName;
				if (TryGetCleanedUpNames(foundDet, out shallowName, out assemblyName, out namespaceName))
					return shallowName;
			}
			else
			{
				if (foundDet.Info.GenericParameterIndex > - 1)
				{
					string symbols, shallowName, originalAssemblyName;
					if (NameUtils.TryGetGenericNames(classNameWithOrWithoutPath, foundDet.Info, out symbols, out shallowName, out originalAssemblyName))
						return symbols;
				}
				else if (foundDet.TypeParameterIndex > - 1 && dimName != null && dimName.Length > 0)
				{
					string assemblyName, symbols, nameSpace;
					if (NameUtils.TryGetTypeParameterNames(implementsEntry, foundDet.TypeParameterIndex, out assemblyName, out symbols, out nameSpace))
						return assemblyName;
				}
			}
			return foundDet.Info.ShallowName;
		}
		return "";
	}
	/// <summary>
	/// Follows the same decision path as GetConvertedName but returns three names. Each helper's
	/// three outputs are copied in the helper's own order. The fallback uses the entry's
	/// ShallowName, AssemblyName and NamespaceName, and true is returned whenever an entry was
	/// found.
	/// </summary>
	internal bool TryGetConvertedNames(string classNameWithOrWithoutPath, string implementsEntry, ref string dimName, string typeLibraryName, out string shallowNameWithoutPath, out string assemblyName, out string namespaceName, bool useAlternate)
	{
		shallowNameWithoutPath = "";
		assemblyName = "";
		namespaceName = "";
		if (classNameWithOrWithoutPath.Length == 0)
			return false;
		bool needToCheckShallowName;
		Det foundDet = FindDet(classNameWithOrWithoutPath, DetKind.None, implementsEntry, ref dimName, typeLibraryName, useAlternate, out needToCheckShallowName);
		if (foundDet != null)
		{
			if (useAlternate || needToCheckShallowName)
			{
				string foundShallowName, foundAssemblyName, foundNamespaceName;
				if (TryGetCleanedUpNames(foundDet, out foundShallowName, out foundAssemblyName, out foundNamespaceName))
				{
					shallowNameWithoutPath = foundShallowName;
					assemblyName = foundAssemblyName;
					namespaceName = foundNamespaceName;
					return true;
				}
			}
			else
			{
				if (foundDet.Info.GenericParameterIndex > - 1)
				{
					string symbols, shallowName, originalAssemblyName;
					if (NameUtils.TryGetGenericNames(classNameWithOrWithoutPath, foundDet.Info, out symbols, out shallowName, out originalAssemblyName))
					{
						shallowNameWithoutPath = symbols;
						assemblyName = shallowName;
						namespaceName = originalAssemblyName;
						return true;
					}
				}
				else if (foundDet.TypeParameterIndex > - 1 && dimName != null && dimName.Length > 0)
				{
					string foundAssemblyName, symbols, nameSpace;
					if (NameUtils.TryGetTypeParameterNames(implementsEntry, foundDet.TypeParameterIndex, out foundAssemblyName, out symbols, out nameSpace))
					{
						shallowNameWithoutPath = foundAssemblyName;
						assemblyName = symbols;
						namespaceName = nameSpace;
						return true;
					}
				}
			}
			shallowNameWithoutPath = foundDet.Info.ShallowName;
			assemblyName = foundDet.Info.AssemblyName;
			namespaceName = foundDet.Info.NamespaceName;
			return true;
		}
		return false;
	}
	/// <summary>
	/// A class is creatable when it is a class and not abstract, judged from the alternate info
	/// when useAlternate is set and that info exists.
	/// </summary>
	internal bool IsCreatableClass(string classNameWithOrWithoutPath, string implementsEntry, ref string dimName, string typeLibraryName, bool useAlternate)
	{
		Det foundDet;
		bool need_to_check_shallowName;
		foundDet = FindDet(classNameWithOrWithoutPath, DetKind.None, implementsEntry, ref dimName, typeLibraryName, useAlternate, out need_to_check_shallowName);
		if (foundDet != null && foundDet.Info != null)
		{
			if (useAlternate && foundDet.Info.Alternate != null)
				return foundDet.Info.Alternate.IsClass && ! foundDet.Info.Alternate.IsAbstract;
			return foundDet.Info.IsClass && ! foundDet.Info.IsAbstract;
		}
		return false;
	}
	/// <summary>
	/// Returns null for an empty table or an empty inputClassName. The bucket is
	/// _dets[typelibName]; if that key is missing, a name longer than three characters that starts
	/// with TypeLibraryConstants.TlaPrefix is retried without its first three characters. Entries
	/// are tested in list order, and the first one that passes every check wins. The out flag
	/// reports whether MemberMatcher reported a protected match.
	/// </summary>
	private Det FindDet(string inputClassName, DetKind id, string inputImplements, ref string inputImplements_inputDim, string typelibName, bool useAlternate, out bool need_to_check_shallowName)
	{
		need_to_check_shallowName = false;
		if (_dets == null || _dets.Count == 0)
			return null;
		if (inputClassName.Length == 0)
			return null;
		System.Collections.Generic.List<Det> detList;
		if (_dets.ContainsKey(typelibName))
			detList = _dets[typelibName];
		else
		{
			string tlaMarker = TypeLibraryConstants.TlaPrefix;
			if (typelibName.Length > 3 && StringUtils.StartsWith(typelibName, tlaMarker))
				if (_dets.ContainsKey(typelibName.Substring(3)))
					detList = _dets[typelibName.Substring(3)];
				else
					return null;
			else
				return null;
		}
		for (int k = 0; k < detList.Count; k++)
			if (id == DetKind.None || id == detList[k].Kind)
			{
				bool s_is_protected;
				if (MemberMatcher.IsMatch(inputClassName, detList[k].Kind, typelibName, detList[k].MemberName, detList[k].MemberName, true, out s_is_protected))
					if (! useAlternate || detList[k].Info.IsClass)
						if (!s_is_protected || detList[k].Info.IsAbstract || detList[k].Info.IsClass)
							if (detList[k].MatchesImplements)
							{
								if (NameMatcher.Matches(inputImplements, detList[k].ClassName))
								{
									need_to_check_shallowName = s_is_protected;
									return detList[k];
								}
							}
							else
							{
								// The dim name is derived once, for the first entry that needs it,
								// and written back through ref so later entries and the caller
								// reuse it. An empty result makes these entries fail.
								if (inputImplements_inputDim == null)
									inputImplements_inputDim = DimParser.GetDimName(inputImplements, true);
								if (inputImplements_inputDim.Length > 0 && NameMatcher.Matches(inputImplements_inputDim, detList[k].ClassName))
								{
									need_to_check_shallowName = s_is_protected;
									return detList[k];
								}
							}
			}
		return null;
	}
	/// <summary>
	/// A non-empty namespace returns only the shallow name and leaves the other outputs empty.
	/// Otherwise a non-empty assembly name is mapped to its namespace and split into the three
	/// outputs; this fails when that namespace is empty. With no assembly name, the entry's
	/// QualifiedName is used if present; otherwise the result is false.
	/// </summary>
	private bool TryGetCleanedUpNames(Det foundDet, out string shallowName, out string assemblyName, out string namespaceName)
	{
		shallowName = "";
		assemblyName = "";
		namespaceName = "";
		string cleanedupShallowName = foundDet.Info.ShallowName;
		string cleanedupOriginalNamespaceName = foundDet.Info.NamespaceName;
		string cleanedupOriginalAssemblyName = foundDet.Info.AssemblyName;
		if (cleanedupOriginalNamespaceName.Length > 0)
		{
			shallowName = cleanedupShallowName;
			return true;
		}
		if (cleanedupOriginalAssemblyName.Length > 0)
		{
			string namespaceOfAssemblyName = NameUtils.GetNamespaceOfAssemblyName(cleanedupOriginalAssemblyName);
			if (namespaceOfAssemblyName.Length > 0)
			{
				NameUtils.SplitQualifiedName(namespaceOfAssemblyName, out shallowName, out assemblyName, out namespaceName);
				return true;
			}
		}
		else
			if (foundDet.QualifiedName.Length > 0)
			{
				shallowName = foundDet.QualifiedName;
				return true;
			}
		return false;
	}
	/// <summary>
	/// Maps the key given to AddGenericClass to its entries, in insertion order.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GenericClassEntry>> _genericClasses = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GenericClassEntry>>();
	/// <summary>
	/// Maps a file name to the member names of its modules.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _modules = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
	/// <summary>
	/// Maps a file name to the member names of its structures.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _structures = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
	/// <summary>
	/// Maps a default member name to its indexer entries; no list here is empty.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DefaultMemberInfo>> _defaultMembers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DefaultMemberInfo>>();
	/// <summary>
	/// Maps a class name to the default member names first registered for it.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _classDefaultMembers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
	/// <summary>
	/// Maps a Det Name to its Dets, searched in order by FindDet.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Det>> _dets = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Det>>();
	/// <summary>
	/// Maps a namespace to its Dets by Name, keeping the first per name; the two tables below
	/// follow the same layout.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Det>> _namespaceDets = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Det>>();
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Det>> _namespaceInterfaceDets = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Det>>();
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Det>> _namespaceBaseDets = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Det>>();
}
