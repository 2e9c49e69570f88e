/// <summary>
/// The main pass under a z_a build name, for the declarations that convert a statement of their own
/// (z_a1083) and write a pending attribute warning (z_a1087); each member calls ConvertCSharpToJava.
/// </summary>
internal static class z_a1082
{
    // The main pass records the helper classes a conversion needs in HelperClasses itself, so no
    // flag for them is handed back here.
    internal static string z_a1083(string code, bool isNested, bool trackIndent, ConversionState parentState, bool startInMethodBody, out bool usesRefObject, out bool usesStringHelper) { usesRefObject = false; usesStringHelper = false; return ConvertCSharpToJava.MainPass(code, isNested, trackIndent, parentState, startInMethodBody, ""); }
    internal static void z_a1087(string line, System.Text.StringBuilder output, ref string attributes, ref bool hasAttributes) { ConvertCSharpToJava.WriteAttributeWarning(line, output, ref attributes, ref hasAttributes); }
}
