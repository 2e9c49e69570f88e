/// <summary>
/// The obfuscated build's name of JavaTranslator.RegistryAccess (_a963 writes, _a964 reads).
/// </summary>
internal static class _a962
{
	internal static void _a963(string appName, string subKeyName, string valueName, string valueData) => JavaTranslator.RegistryAccess.WriteRegistryString(appName, subKeyName, valueName, valueData);
	internal static string _a964(string appName, string subKeyName, string valueName, string defaultData) => JavaTranslator.RegistryAccess.ReadRegistryString(appName, subKeyName, valueName, defaultData);
}
