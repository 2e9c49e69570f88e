/// <summary>
/// The name JavaHelperFunctions uses for the Java keyword check; each member calls the existing one.
/// </summary>
internal static class Escapes
{
    internal static bool CheckKeyword(string name) { return JavaKeywords.IsKeyword(name); }
}
