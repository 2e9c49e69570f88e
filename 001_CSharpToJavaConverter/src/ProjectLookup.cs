/*
 * Shared project-wide lookup tables held in static fields, with wrappers that pass the right ones
 * to MemberLookup so callers give only an expression or a type name. Field lookups take the three
 * field tables, method lookups the two method tables, and type lookups take Types alone. Each
 * wrapper reads the fields at the moment it is called, so whatever tables the fields hold then are
 * the ones searched.
 */
using System.Collections.Generic;

/// <summary>
/// The project-wide member and type tables that MemberLookup's table-free members read (as _g2332
/// in a _g build); each lookup calls MemberLookup with these tables. The member scan fills them.
/// </summary>
internal static class ProjectLookup
{
	/// <summary>
	/// Each name holds a list of entries, and both type lookups send a type parameter count along
	/// with this table.
	/// </summary>
	internal static Dictionary<string, List<TypeEntry>> Types = new Dictionary<string, List<TypeEntry>>();
	internal static List<FieldEntry> LocalFields = new List<FieldEntry>();
	internal static Dictionary<string, List<FieldEntry>> FieldsByType = new Dictionary<string, List<FieldEntry>>();
	internal static NameIndex<FieldEntry> FieldsByName = new NameIndex<FieldEntry>();
	internal static Dictionary<string, List<MethodEntry>> MethodsByType = new Dictionary<string, List<MethodEntry>>();
	internal static NameIndex<MethodEntry> MethodsByName = new NameIndex<MethodEntry>();

	internal static string GetFieldTypeName(string expression) => MemberLookup.GetFieldTypeName(expression, LocalFields, FieldsByType, FieldsByName);
	internal static string GetMethodTypeName(string expression) => MemberLookup.GetMethodTypeName(expression, MethodsByType, MethodsByName);
	/// <summary>
	/// The true or false result and all three out values are the ones MemberLookup.GetFieldType
	/// returns.
	/// </summary>
	internal static bool GetFieldType(string expression, out string typeName, out string typeArguments, out string arraySuffix) => MemberLookup.GetFieldType(expression, out typeName, out typeArguments, out arraySuffix, LocalFields, FieldsByType, FieldsByName);
	internal static bool GetMethodType(string expression, out string typeName, out string typeArguments, out string arraySuffix) => MemberLookup.GetMethodType(expression, out typeName, out typeArguments, out arraySuffix, MethodsByType, MethodsByName);
	internal static TypeEntry GetTypeInfo(string typeName, int typeParameterCount, out string foundName, string scope, List<List<string>> imports) => MemberLookup.GetTypeInfo(typeName, typeParameterCount, Types, out foundName, scope, imports);
	internal static bool TypeExists(string typeName, int typeParameterCount) => MemberLookup.TypeExists(typeName, typeParameterCount, Types);
}
