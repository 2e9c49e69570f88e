/*
 * Lets code that uses z_a names register enum and struct names and run variable look-ups against
 * lists it passes in. Members keep nothing themselves. Registrations land in TypeRegistry's state,
 * and z_a121's question is answered by TypeNames instead.
 */
using System.Collections.Generic;

/// <summary>
/// The store of enum and struct names and the variable look-ups over given lists, under its z_a
/// build name (TypeRegistry order in z_a989.cs, z_a115 NameCounts … z_a134 CollectVariables); each
/// member calls TypeRegistry.
/// </summary>
internal static class z_a114
{
    /// <summary>
    /// Gives whatever TypeRegistry.NameCounts returns on each read; no dictionary is stored on this
    /// class.
    /// </summary>
    internal static Dictionary<string, int> z_a115 { get { return TypeRegistry.NameCounts; } }
    /// <summary>
    /// Shares the name z_a118 with the member in z_a1038, but this one calls TypeRegistry.Clear;
    /// the class prefix decides which Clear runs.
    /// </summary>
    internal static void z_a118() { TypeRegistry.Clear(); }
    internal static void z_a119(string name) { TypeRegistry.AddEnum(name); }
    internal static void z_a120(string name) { TypeRegistry.AddFileEnum(name); }
    // The source's own enums are the ones the scan registers in CodeDetails.
    internal static bool z_a121(string name) { return TypeNames.IsEnum(name); }
    internal static void z_a123(string name) { TypeRegistry.AddStruct(name); }
    internal static void z_a124(string name) { TypeRegistry.AddFileStruct(name); }
    internal static bool z_a125(string name) { return TypeRegistry.IsStruct(name); }
    internal static bool z_a126(string name, Dictionary<string, List<MemberDeclaration>> members) { return TypeRegistry.IsMember(name, members); }
    internal static bool z_a127(string name, string className, List<VariableDeclaration> variables) { return TypeRegistry.IsGlobalVariableOfClass(name, className, variables); }
    internal static bool z_a128(string name, List<VariableDeclaration> variables) { return TypeRegistry.IsLocalVariable(name, variables); }
    internal static string z_a129(string name, List<VariableDeclaration> variables) { return TypeRegistry.LocalVariableType(name, variables); }
    internal static string z_a130(string name, string className, Dictionary<string, List<VariableDeclaration>> fileVariables, List<VariableDeclaration> globalVariables) { return TypeRegistry.ClassVariableType(name, className, fileVariables, globalVariables); }
    /// <summary>
    /// isStatic is handed through as out, so the callee's value reaches the caller unchanged,
    /// alongside the bool result.
    /// </summary>
    internal static bool z_a131(string name, out bool isStatic, Dictionary<string, List<VariableDeclaration>> fileVariables) { return TypeRegistry.IsCurrentClassVariable(name, out isStatic, fileVariables); }
    internal static bool z_a132(string code, List<VariableDeclaration> globalVariables, Dictionary<string, List<VariableDeclaration>> fileVariables) { return TypeRegistry.IsStaticReference(code, globalVariables, fileVariables); }
    internal static bool z_a133(string code, List<VariableDeclaration> variables) { return TypeRegistry.ContainsVariable(code, variables); }
    /// <summary>
    /// found is a reference passed as given, so whatever CollectVariables adds to it or removes
    /// from it shows in the caller's list.
    /// </summary>
    internal static void z_a134(string code, List<VariableDeclaration> variables, List<VariableDeclaration> found) { TypeRegistry.CollectVariables(code, variables, found); }
}
