using System.Collections.Generic;

/// <summary>
/// The local types of the file being converted as JavaType looks them up: the using aliases by
/// name (a LocalTypeInformation is a UsingTypeAlias), and the delegate a type names, whose calls
/// get a custom conversion (a CustomTypeConversion is the delegate's record in CodeDetails). A
/// lookup counts the alias's type arguments, so "Foo" with one argument finds only aliases with
/// one.
/// </summary>
internal static class JavaLocalType
{
    internal static Dictionary<string, List<LocalTypeInformation>> LocalTypes = new Dictionary<string, List<LocalTypeInformation>>();

    internal static bool IsStruct(string typeName) => TargetLanguage.IsStruct(typeName);

    /// <summary>
    /// Every local type under the name with that many type arguments; null when there is none.
    /// </summary>
    internal static List<LocalTypeInformation> GetLocalTypeCandidates(string typeName, int typeArgumentCount)
    {
        if (!LocalTypes.ContainsKey(typeName))
            return null;
        List<LocalTypeInformation> candidates = new List<LocalTypeInformation>();
        foreach (LocalTypeInformation localType in LocalTypes[typeName])
        {
            if (TypeNameParser.CountTypeArguments(localType.typeArguments ?? "") == typeArgumentCount)
                candidates.Add(localType);
        }
        return candidates.Count > 0 ? candidates : null;
    }

    /// <summary>
    /// The local type when exactly one matches; with several, the caller chooses among the
    /// candidates, so null is returned.
    /// </summary>
    internal static LocalTypeInformation GetLocalTypeInformation(string typeName, int typeArgumentCount)
    {
        List<LocalTypeInformation> candidates = GetLocalTypeCandidates(typeName, typeArgumentCount);
        return candidates != null && candidates.Count == 1 ? candidates[0] : null;
    }

    internal static CustomTypeConversion GetCustomConversion(string typeName, int typeArgumentCount) => CodeDetails.GetDelegate(typeName, typeArgumentCount);
}
