using System.Collections.Generic;

/// <summary>
/// The member registry of the type scans (_g272.cs) under its _g build name: each member hands the
/// declaration to Method_AST, which keeps the members, fields and interfaces of the converted code.
/// The delegates are the exception: the type scans keep them in their own tables (_g2287).
/// </summary>
internal static class _g2274
{
	internal static void _g2286(string line, string baseClass, List<string> lines, int lineIndex) => Method_AST.AddAbstractMember(line, lines, lineIndex);
	internal static void Copyright_LorriVik_g2285(string line, bool isInterface, string interfaceName, string baseClass, List<string> lines, int lineIndex, LineKind kind, Dictionary<string, KnownType> typeInfos) => Method_AST.AddMethodDeclaration(line, isInterface, interfaceName, lines, lineIndex, kind);
	internal static void _g1448(string typeName, string baseTypeName, string simpleBaseTypeName, string baseTypeArguments) => Method_AST.InheritMembers(typeName, baseTypeName, _g1228.Copyright_LorriVik_g1265);
	internal static void _g2289(string name, string className, bool isClassMember, string accessModifier, string genericArguments, bool isStatic, string arraySuffix, bool holdsDelegate, bool isProtected, string typeName, bool isConstant, int scopeDepth, bool isTypeParameter) => Method_AST.AddField(name, className, isClassMember, accessModifier, genericArguments, isStatic, arraySuffix, holdsDelegate, isProtected, typeName, isConstant, scopeDepth, isTypeParameter, SpecialType.None);

	/// <summary>
	/// Records an interface declared in the converted code in the type tables, under its full name
	/// as classes are (the first declaration of a full name wins), and in Method_AST.
	/// </summary>
	internal static void _g2288(string line, string interfaceName, string fullName, Dictionary<string, KnownType> typeInfos, Dictionary<string, List<string>> fullTypeNames)
	{
		List<string> typeParameters = _g214._g261(line);
		if (!typeInfos.ContainsKey(fullName))
		{
			typeInfos.Add(fullName, new KnownType(interfaceName, Copyright_LorriVik_g1360.InterfaceType, typeParameters));
			if (!fullTypeNames.ContainsKey(interfaceName))
			{
				fullTypeNames.Add(interfaceName, new List<string>());
			}

			fullTypeNames[interfaceName].Add(fullName);
		}

		Method_AST.AddInterface(line, interfaceName, fullName, typeParameters != null && typeParameters.Count > 0, typeParameters);
	}

	/// <summary>
	/// Records a delegate type in the tables CodeDetails.IsDelegate and GetDelegate read: its simple
	/// name in delegateNames, and its declaration under the name and type parameter count, private
	/// delegates by simple name under the type declaring them, the others by full name.
	/// </summary>
	internal static void _g2287(string line, string delegateName, List<string> lines, int lineIndex, Dictionary<string, string> delegateNames, Dictionary<string, Dictionary<_g1741, _g2263>> localDelegates, Dictionary<_g1741, _g2263> delegates)
	{
		_g2263 declaration;
		SetterConverter.ParseDelegateDeclaration(line, delegateName, lines, lineIndex, out declaration);
		if (declaration == null)
		{
			return;
		}

		if (!delegateNames.ContainsKey(delegateName))
		{
			delegateNames.Add(delegateName, null);
		}

		string container = _g1228._g1267;
		if (_g214._g228(line) == Keywords.PrivateKeyword)
		{
			if (!localDelegates.ContainsKey(container))
			{
				localDelegates.Add(container, new Dictionary<_g1741, _g2263>());
			}

			_g1741 localKey = new _g1741(delegateName, declaration.TypeParameterCount);
			if (!localDelegates[container].ContainsKey(localKey))
			{
				localDelegates[container].Add(localKey, declaration);
			}
		}
		else
		{
			_g1741 fullKey = new _g1741((container.Length > 0 ? container + "." : "") + delegateName, declaration.TypeParameterCount);
			if (!delegates.ContainsKey(fullKey))
			{
				delegates.Add(fullKey, declaration);
			}
		}
	}
}
