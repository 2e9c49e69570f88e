/// <summary>
/// The main pass's name for the step that turns an indexer of the current type, once qualified,
/// into a call of its get or set method; it calls StringParseLibrary.
/// </summary>
internal static class TypeParameterConverter
{
    internal static void Qualify(ref string line, int startIndex, int parameterCount, string getterName, string setterName) { StringParseLibrary.ArrayIndexersToLindexFunction(ref line, startIndex, parameterCount, getterName, setterName); }
}
