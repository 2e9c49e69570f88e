/*
 * Records a field, constant or other variable member, building its TypeData from the declared type
 * and, when that type is a delegate, a MethodSpecification describing how it is called. File and
 * namespace come from CSharpGlobals as for methods, and public members register their namespace on
 * pass 0. Clone makes a shallow field copy via the private constructor.
 */
using System.Collections.Generic;

internal class VariableData
{
	internal string Name;
	internal string Parent;
	internal string File;
	internal string Namespace;
	internal bool InInterface;
	internal bool IsPublic;
	internal bool IsOverride;
	internal bool IsHiding;
	internal string Modifiers;
	internal bool IsConstant;
	internal bool IsStatic;
	internal bool IsProtected;
	internal bool IsReadOnly;
	internal int Order;
	internal MethodSpecification MethodSpecification;
	internal TypeData TypeData;
	internal string Info = "";


	private VariableData()
	{
	}

	internal VariableData(string name, string parent, bool isStatic, string typeName, string typeNamesAndDataTypes, string containingGenerics, bool isPublic, bool isReadOnly, bool isProtected, bool isConstant, int order, bool isNullable, bool isOverride, bool isHiding, string modifiers)
	{
		Name = name;
		Parent = parent;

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
		IsPublic = isPublic;
		IsOverride = isOverride;
		IsStatic = isStatic;
		IsProtected = isProtected;
		IsReadOnly = isReadOnly;
		Order = order;
		IsConstant = isConstant;
		IsHiding = isHiding;
		Modifiers = modifiers;
		// TypeData always uses the current file, even for a variable with no parent whose File
		// field was set to empty above.
		TypeData = new TypeData(typeName, CSharpGlobals.CurrentFile, typeNamesAndDataTypes, containingGenerics, false, CSharpGlobals.IsTypeParameter(typeName), -1, isNullable);

		if (IsPublic && CSharpGlobals.Pass == 0)
		{
			PublicNamespaces.Add(Namespace, true);
		}

		if (TypeData.IsDelegate)
		{
			// A registered delegate is looked up by type name and type-argument count; when found,
			// its parameter counts and entries define the call shape and nothing below runs.
			DelegateData delegateData = DelegateRegistry.Find(typeName, GenericHelpers.CountTypeArguments(typeNamesAndDataTypes));

			if (delegateData != null)
			{
				MethodSpecification = new MethodSpecification(Name, Parent, false, TypeData, isStatic, isProtected, false, delegateData.IsFunction, false, false, false, false, delegateData.Parameters, delegateData.RequiredParameters, delegateData.IdentifierTypeTypeNames, isOverride, isHiding, modifiers);
				return;
			}

			// A delegate type not found in the registry gets a MethodSpecification only if it is
			// Action or Func; any other name leaves MethodSpecification null.
			if (typeName == "Action" || typeName == "Func")
			{
				bool isFunc = typeName == "Func";
				List<IdentifierTypeTypeName> identifierTypeTypeNames = null;

				if (typeNamesAndDataTypes.Length > 0)
				{
					identifierTypeTypeNames = new List<IdentifierTypeTypeName>();
					string cleanedParameters = BracketHelpers.StripOuter(typeNamesAndDataTypes, 0, BracketType.Angle).Trim();
					string[] parameters = ParsingHelpers.SplitOutsideBrackets(cleanedParameters, ',');

					// With exactly one real parameter, as in Func<int, string> or Action<int>, the
					// single entry is named "t" instead of "t0".
					if (isFunc && parameters.Length == 2 || !isFunc && parameters.Length == 1)
					{
						// Action<int>.
						identifierTypeTypeNames.Add(new IdentifierTypeTypeName("t", false, false, "", parameters[0].Trim(), "", "", -1, -1, null));
					}
					else
					{
						int i = 0;

						// For Func the last type argument is the return type and is skipped:
						// Func<int, bool, string> yields t0 int and t1 bool, and Func<string>
						// yields no entries, while Action<int, bool> keeps both as t0 and t1.
						while (i < (isFunc ? parameters.Length - 1 : parameters.Length))
						{
							identifierTypeTypeNames.Add(new IdentifierTypeTypeName("t" + i.ToString(), false, false, "", parameters[i].Trim(), "", "", -1, -1, null));
							i++;
						}
					}

					// Every generated parameter counts as required, so Parameters and
					// RequiredParameters both equal the entry count.
					MethodSpecification = new MethodSpecification(Name, Parent, false, TypeData, isStatic, isProtected, false, isFunc, false, false, false, false, identifierTypeTypeNames.Count, identifierTypeTypeNames.Count, identifierTypeTypeNames, isOverride, isHiding, modifiers);
					return;
				}

				// Action or Func, without generics.
				MethodSpecification = new MethodSpecification(Name, Parent, false, TypeData, isStatic, isProtected, false, isFunc, false, false, false, false, 0, 0, null, isOverride, isHiding, modifiers);
			}
		}
	}

	internal VariableData Clone
	{
		get
		{
			VariableData cloned = new VariableData();
			cloned.Name = Name;
			cloned.Parent = Parent;
			cloned.File = File;
			cloned.Namespace = Namespace;
			cloned.InInterface = InInterface;
			cloned.IsPublic = IsPublic;
			cloned.IsOverride = IsOverride;
			cloned.IsHiding = IsHiding;
			cloned.Modifiers = Modifiers;
			cloned.IsConstant = IsConstant;
			cloned.IsStatic = IsStatic;
			cloned.IsProtected = IsProtected;
			cloned.Info = Info;
			cloned.IsReadOnly = IsReadOnly;
			cloned.MethodSpecification = MethodSpecification;
			cloned.TypeData = TypeData;
			return cloned;
		}
	}
}
