/*
 * Describes a declared type with its parent, full name, base type, interfaces, annotations and
 * type parameters.
 */
using System.Collections.Generic;

internal class TypeDeclaration
{
	internal string Parent;
	internal string FullName;
	internal TypeReference BaseType;
	internal TypeContext Context;
	internal List<Annotation> Annotations;
	internal List<string> TypeParameterNames;
	internal bool IsGeneric;
	internal int TypeParameters;
	internal List<TypeReference> Interfaces = new List<TypeReference>();


	internal TypeDeclaration(string parent, string fullName, TypeContext context, List<string> typeParameterNames)
	{
		Parent = parent;
		FullName = fullName;
		Context = context;
		TypeParameterNames = typeParameterNames;
		// A null or empty name list means non-generic with 0 type parameters; ["K", "V"] gives
		// IsGeneric true and TypeParameters 2.
		IsGeneric = TypeParameterNames != null && TypeParameterNames.Count > 0;
		TypeParameters = IsGeneric ? TypeParameterNames.Count : 0;
	}
}
