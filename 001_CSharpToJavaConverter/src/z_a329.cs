/// <summary>
/// The file routines under their z_a build name (SupportRoutines order, z_a330
/// GetFileNameWithoutExtension … z_a346 LogLine); each member calls SupportRoutines.
/// </summary>
internal static class z_a329
{
    internal static void z_a333(string fileName, string content, System.Text.Encoding encoding) { SupportRoutines.WriteFile(fileName, content, encoding); }
    internal static void z_a346(string fileName, string line) { SupportRoutines.LogLine(fileName, line); }
}
