using System.Collections.Generic;

/// <summary>
/// A record of z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a1302
{
	internal string DeclaredClass;
	internal TypeKind Value1;
	internal bool z_a1304;
	internal List<OperatorOverload> z_a1305;
	internal z_a773 z_a1306;
	internal TypeKind z_a1307;

	internal z_a1302(string declaredClass, TypeKind value1)
	{
		DeclaredClass = declaredClass;
		Value1 = value1;
	}

	// SharedProjectHelper's names (TypeDeclInHierarchInfo there): the type's own name, its kind and
	// its base type.
	internal ref string ContainingTypeName => ref DeclaredClass;
	internal ref TypeKind TypeDef => ref Value1;
	internal ref z_a773 ContainingType => ref z_a1306;
}
