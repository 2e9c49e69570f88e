using System.Collections.Generic;

/// <summary>
/// The type parameter and type argument helpers under the name the main pass uses; each member
/// calls the existing one. The type parameters of a header are read as the type scan reads them
/// (CSharpTests).
/// </summary>
internal static class GenericHelper
{
    internal static int TypeParameterCount(string typeArguments) { return JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments); }
    internal static void GetTypeParameters(string declaration, out List<string> typeParameters, out Dictionary<string, List<string>> constraints) { CSharpTests.GetTypeParameterConstraints(declaration, out typeParameters, out constraints); }
    internal static void SplitGenericName(string typeText, out string typeName, out string typeArguments) { JavaConverter.GenericTypeIndexing.SplitTypeName(typeText, out typeName, out typeArguments); }
}
