using System.Collections.Generic;

/// <summary>
/// The context of the conversion under the name the type scans (_g272.cs) use; its members are
/// numbered as TypeInfo_2's (z_a577 + 662: _g1240 IsActive, _g1241 Clear, _g1256 PopType, _g1257
/// NamespaceCount, _g1258 PushNamespace, _g1259 PopNamespace, _g1260 CurrentType, _g1265
/// FullNamespace, _g1267 QualifiedTypeName), with that build's base class members before them.
/// </summary>
internal static class _g1228
{
	internal static string _g1237 { get => TypeInfo_2.BaseClass; set => TypeInfo_2.BaseClass = value; }
	internal static List<string> _g1238 { get => TypeInfo_2.UserBaseClasses; set => TypeInfo_2.UserBaseClasses = value; }
	internal static bool Copyright_LorriVik_g1240 { get => TypeInfo_2.IsActive; set => TypeInfo_2.IsActive = value; }
	internal static void _g1241() => TypeInfo_2.Clear();
	internal static void Copyright_LorriVik_g1250(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints) => TypeInfo_2.PushType(name, typeParameters, constraints);
	internal static void _g1252(string baseClass, List<string> baseTypes) => TypeInfo_2.SetBaseTypes(baseClass, baseTypes);
	internal static string _g1256() => TypeInfo_2.PopType();
	internal static int _g1257 => TypeInfo_2.NamespaceCount;
	internal static void _g1258(string name) => TypeInfo_2.PushNamespace(name);
	internal static string _g1259() => TypeInfo_2.PopNamespace();
	internal static string Copyright_LorriVik_g1260() => TypeInfo_2.CurrentType;
	internal static string Copyright_LorriVik_g1265 => TypeInfo_2.FullNamespace;
	internal static string _g1267 => TypeInfo_2.QualifiedTypeName;
}
