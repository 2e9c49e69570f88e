/*
 * Captures one method, property, indexer or delegate-typed member, taking its file, namespace and
 * interface status from CSharpGlobals at construction time. The constructor registers the
 * namespace of public members during pass 0, flags whether any parameter is delegate-typed, and
 * builds a CallSignature from the function, indexer, property and parameter counts. Clone makes a
 * shallow field copy through the private constructor.
 */
using System.Collections.Generic;

internal class MethodSpecification
{
	internal string Name;
	internal string Parent;
	internal string File;
	internal string Namespace;
	internal bool InInterface;
	internal bool IsProperty;
	internal bool CanRead;
	internal bool CanWrite;
	internal bool IsVirtual;
	internal bool IsFunction;
	internal bool IsIndexer;
	internal bool IsPublic;
	internal bool IsOverride;
	internal bool IsHiding;
	internal string Modifiers;
	internal bool IsStatic;
	internal bool IsProtected;
	internal int Parameters;
	internal int RequiredParameters;
	internal List<IdentifierTypeTypeName> IdentifierTypeTypeNames;
	internal bool HasDelegateParameter;
	internal CallSignature CallSignature;
	internal TypeData TypeData;
	internal string Info = "";
	internal string Note = "";


	private MethodSpecification()
	{
	}

	internal MethodSpecification(string name, string parent, bool isVirtual, TypeData typeData, bool isStatic, bool isProtected, bool isProperty, bool isFunction, bool isIndexer, bool isPublic, bool isWriteOnly, bool isReadOnly, int parameters, int requiredParameters, List<IdentifierTypeTypeName> identifierTypeTypeNames, bool isOverride, bool isHiding, string modifiers)
	{
		Name = name;
		Parent = parent;

		// A member with no parent gets empty File and Namespace instead of the current globals, so
		// a public one registers an empty namespace below.
		if (Parent.Length > 0)
		{
			File = CSharpGlobals.CurrentFile;
			Namespace = CSharpGlobals.CurrentNamespace;
		}
		else
		{
			File = "";
			Namespace = "";
		}

		InInterface = CSharpGlobals.CurrentInterface;
		IsProperty = isProperty;
		IsVirtual = isVirtual;
		IsFunction = isFunction;
		IsIndexer = isIndexer;
		IsPublic = isPublic;
		IsOverride = isOverride;
		IsStatic = isStatic;
		IsProtected = isProtected;

		// Registration happens only when Pass is 0, so later passes over the same source never
		// call Add here.
		if (IsPublic && CSharpGlobals.Pass == 0)
		{
			PublicNamespaces.Add(Namespace, true);
		}

		TypeData = typeData;

		// CanRead and CanWrite stay false for non-properties; a read-only property gets CanRead
		// true and CanWrite false.
		if (isProperty)
		{
			CanRead = !isWriteOnly;
			CanWrite = !isReadOnly;
		}

		Parameters = parameters;
		RequiredParameters = requiredParameters;
		IdentifierTypeTypeNames = identifierTypeTypeNames;

		if (IdentifierTypeTypeNames != null)
		{
			// The scan stops at the first entry carrying DelegateData; a null list, or one with no
			// delegate entries, leaves HasDelegateParameter false.
			foreach (IdentifierTypeTypeName identifierTypeTypeName in IdentifierTypeTypeNames)
			{
				if (identifierTypeTypeName.DelegateData != null)
				{
					HasDelegateParameter = true;
					break;
				}
			}
		}

		IsHiding = isHiding;
		Modifiers = modifiers;
		// The fourth argument is true whenever there is at least one parameter, so Parameters 2
		// gives true and 0 gives false.
		CallSignature = new CallSignature(IsFunction, IsIndexer, IsProperty, Parameters > 0, Parameters, RequiredParameters, false);
	}

	internal MethodSpecification Clone
	{
		get
		{
			MethodSpecification cloned = new MethodSpecification();
			cloned.Name = Name;
			cloned.Parent = Parent;
			cloned.File = File;
			cloned.Namespace = Namespace;
			cloned.InInterface = InInterface;
			cloned.IsProperty = IsProperty;
			cloned.CanRead = CanRead;
			cloned.CanWrite = CanWrite;
			cloned.IsVirtual = IsVirtual;
			cloned.IsFunction = IsFunction;
			cloned.IsIndexer = IsIndexer;
			cloned.IsPublic = IsPublic;
			cloned.IsOverride = IsOverride;
			cloned.IsHiding = IsHiding;
			cloned.Modifiers = Modifiers;
			cloned.IsStatic = IsStatic;
			cloned.IsProtected = IsProtected;
			cloned.Info = Info;
			cloned.Note = Note;
			cloned.Parameters = Parameters;
			cloned.RequiredParameters = RequiredParameters;
			// The parameter list, CallSignature and TypeData are shared with the original, so
			// changing their contents affects both.
			cloned.IdentifierTypeTypeNames = IdentifierTypeTypeNames;
			cloned.HasDelegateParameter = HasDelegateParameter;
			cloned.CallSignature = CallSignature;
			cloned.TypeData = TypeData;
			return cloned;
		}
	}
}
