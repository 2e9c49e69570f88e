using System.Collections.Generic;

/// <summary>
/// A method, property, indexer or constructor of a class as the member tracker and the member
/// lookup keep it: its name and class, its return type, its parameters, and how calls to it are
/// found and renamed. An inherited copy records the classes it was inherited from.
/// </summary>
internal class MethodEntry
{
	internal string Name;
	internal string ClassName;
	internal bool IsIndexer;
	internal TypeDescriptor ReturnType;
	internal bool IsPrivate;
	internal bool IsProtected;
	internal bool IsProperty;
	internal bool IsFunction;
	internal bool IsConstructor;
	internal bool IsStatic;
	internal bool IsReadOnly;
	internal bool IsWriteOnly;
	internal int ParameterCount;
	internal int RequiredParameterCount;
	internal List<ParameterEntry> Parameters;
	internal bool IsReservedWord;
	internal bool IsRenamed;
	internal string NewName = "";

	internal string QualifierType;
	internal string OriginalQualifierType;
	internal bool QualifierHasGenerics;
	internal string QualifierGenerics = "";
	internal CommentMessageWithNodeInfo GenericInfo;
	internal string Alias = "";
	internal string Namespace = "";
	internal string DeclaringTypeName = "";
	internal string DeclaringTypeFullName = "";
	internal bool DeclaringTypeIsStatic;
	internal string InheritedFrom = "";
	internal bool IsDelegate;
	internal bool IsDirect;
	internal bool IsEvent;
	internal bool IsHidden;
	internal bool IsLambda;
	internal bool HasLambdaArguments;
	internal bool MasksText;

	internal MethodEntry(string name, string className, bool isIndexer, TypeDescriptor returnType, bool isPrivate, bool isProtected, bool isProperty, bool isFunction, bool isConstructor, bool isStatic, bool isReadOnly, bool isWriteOnly, int parameterCount, int requiredParameterCount, List<ParameterEntry> parameters, bool isReservedWord, bool isRenamed, string newName)
		: this(name, className, isIndexer, returnType, isPrivate, isProtected, isProperty, isFunction, isConstructor, isStatic, isReadOnly, isWriteOnly, parameterCount, requiredParameterCount, parameters)
	{
		IsReservedWord = isReservedWord;
		IsRenamed = isRenamed;
		NewName = newName;
	}

	internal MethodEntry(string name, string className, bool isIndexer, TypeDescriptor returnType, bool isPrivate, bool isProtected, bool isProperty, bool isFunction, bool isConstructor, bool isStatic, bool isReadOnly, bool isWriteOnly, int parameterCount, int requiredParameterCount, List<ParameterEntry> parameters)
	{
		Name = name;
		ClassName = className;
		QualifierType = className;
		IsIndexer = isIndexer;
		ReturnType = returnType;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
		IsProperty = isProperty;
		IsFunction = isFunction;
		IsConstructor = isConstructor;
		IsStatic = isStatic;
		IsReadOnly = isReadOnly;
		IsWriteOnly = isWriteOnly;
		ParameterCount = parameterCount;
		RequiredParameterCount = requiredParameterCount;
		Parameters = parameters;
		GenericInfo = new CommentMessageWithNodeInfo(isFunction, isConstructor, false, parameterCount > 0, parameterCount, requiredParameterCount);
	}

	internal bool HasAlias => Alias.Length > 0;
	internal bool HasQualifiedName => Name.IndexOf('.') > -1;
	internal bool IsInherited => InheritedFrom.Length > 0;
	internal bool HasGetterMethod => !IsWriteOnly;
	internal bool HasSetterMethod => !IsReadOnly;

	/// <summary>
	/// Shallow copy that shares the return type and the parameter list with the original.
	/// </summary>
	internal MethodEntry Copy
	{
		get
		{
			return (MethodEntry)MemberwiseClone();
		}
	}

	// Other names the callers use for the fields above.
	internal ref string OwnerClass => ref ClassName;
	internal ref TypeDescriptor Type => ref ReturnType;
	internal ref bool IsMethod => ref IsFunction;
	internal ref CommentMessageWithNodeInfo SearchFlags => ref GenericInfo;
	// The _a build's names: TypeBlacklist takes a constructor (named as its class) of the
	// current or the base type for this or super.
	internal ref TypeDescriptor _a1220 => ref ReturnType;
	internal ref string _a372 => ref Name;
	internal ref string _a1422 => ref ClassName;
	internal ref bool _a684 => ref IsConstructor;
}
