/// <summary>
/// The formatting options under their z_a build name; each member calls ObjSettings (z_a979 braces
/// on single-statement blocks, z_a980 "x = x + 1" written as the postfix "x++").
/// </summary>
internal static class z_a977
{
	internal static bool z_a979 { get => ObjSettings.IncludeBraces; set => ObjSettings.IncludeBraces = value; }
	internal static bool z_a980 { get => ObjSettings.SelfAssignmentPostfix; set => ObjSettings.SelfAssignmentPostfix = value; }
}
