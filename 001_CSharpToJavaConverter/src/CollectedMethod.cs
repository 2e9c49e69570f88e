/*
 * Holds the facts collected for one member as plain fields that callers read and change directly
 * after construction. The constructor copies each argument into its field and also derives
 * OwnerType and Signature from them. Those two are computed once, so later changes to ClassName or
 * to the kind flags and counts leave them as they were. The ref properties at the end give the
 * fields a second name without copying anything.
 */
using System.Collections.Generic;

/// <summary>
/// A method, property or constructor of a class as the method reference converter collects it, with its parameters, its return type and how calls to it are found.
/// </summary>
internal class CollectedMethod
{
	internal string Name;
	internal string ClassName;
	internal bool IsIndexer;
	internal TypeReference ReturnType;
	internal bool IsPrivate;
	internal bool IsProtected;
	internal bool IsProperty;
	internal bool IsMethod;
	internal bool IsConstructor;
	internal bool IsStatic;
	internal bool HasSetter;
	internal bool HasGetter;
	internal int ParameterCount;
	internal int RequiredParameterCount;
	internal List<MethodParameter> Parameters;
	internal bool IsReserved;
	internal bool HasConflict;
	internal string Replacement;
	internal string OriginalOwnerType;
	internal bool RequiresStatementSplit;

	internal CollectedMethod(string name, string className, bool isIndexer, TypeReference returnType, bool isPrivate, bool isProtected, bool isProperty, bool isMethod, bool isConstructor, bool isStatic, bool hasSetter, bool hasGetter, int parameterCount, int requiredParameterCount, List<MethodParameter> parameters, bool isReserved, bool hasConflict, string replacement)
	{
		Name = name;
		ClassName = className;
		IsIndexer = isIndexer;
		ReturnType = returnType;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
		IsProperty = isProperty;
		IsMethod = isMethod;
		IsConstructor = isConstructor;
		IsStatic = isStatic;
		HasSetter = hasSetter;
		HasGetter = hasGetter;
		ParameterCount = parameterCount;
		RequiredParameterCount = requiredParameterCount;
		Parameters = parameters;
		IsReserved = isReserved;
		HasConflict = hasConflict;
		Replacement = replacement;
		// OwnerType starts equal to ClassName; OriginalOwnerType and RequiresStatementSplit are
		// not set here, so they stay null and false until a caller assigns them.
		OwnerType = className;
		// Signature is handed a method-or-property flag and a has-parameters flag, e.g.
		// parameterCount 2 gives true and 0 gives false; it is not rebuilt when these fields
		// change.
		Signature = new CommentMessageWithNodeInfo(isMethod || isProperty, isConstructor, isProperty, parameterCount > 0, parameterCount, requiredParameterCount);
	}

	internal string OwnerType;
	internal string OwnerTypeArguments = "";
	internal bool HasTypeArguments;
	internal CommentMessageWithNodeInfo Signature;

	/// <summary>
	/// This is true only when both access flags are false; setting either one makes it false.
	/// </summary>
	internal bool IsPublic => !IsPrivate && !IsProtected;

	// Other names the callers use for the fields above.
	internal ref bool IsDelegateType => ref IsProperty;
	/// <summary>
	/// ReturnsValue is the IsMethod field itself, so assigning through either name changes what
	/// both read.
	/// </summary>
	internal ref bool ReturnsValue => ref IsMethod;
	internal ref bool RequiresQualifier => ref HasGetter;
	internal ref bool HasGenericReturn => ref HasSetter;
	/// <summary>
	/// RenameWithCasing and IsReserved are one storage location, so setting one to true makes both
	/// read true.
	/// </summary>
	internal ref bool RenameWithCasing => ref IsReserved;
	internal ref bool IsRenamed => ref HasConflict;
	/// <summary>
	/// NewName returns a reference to Replacement, so assigning NewName replaces Replacement for
	/// every reader.
	/// </summary>
	internal ref string NewName => ref Replacement;
}
