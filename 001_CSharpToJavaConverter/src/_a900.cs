using System.Collections.Generic;

/// <summary>
/// The _a build's name of the member look-up MemberLookup, numbered in the order of its other
/// version TypeStoreMethods (_a902 AdjustForThis, _a911 GetTypeNameOfQualifier, _a912
/// GetTypeAndGenericArgs, _a931 FindMethodItem, _a933 VFPItemMethod). Each member calls the
/// existing one.
/// </summary>
internal static class _a900
{
	internal static MethodEntry _a931(string expression, Dictionary<string, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) => MemberLookup.GetMethod(expression, methodsByType, methodsByName, true, out _, out _);
	internal static FieldEntry _a933(string expression, List<FieldEntry> localFields, Dictionary<string, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) => MemberLookup.GetField(expression, localFields, fieldsByType, fieldsByName);
}
