using System.Collections.Generic;

/// <summary>
/// The registry of the project's types and using imports under its _a build name (ProjectTypes
/// order, _a214 ResetState, so _a216 TypeIsInProject … _a230 AllTypeNames); each member calls
/// ProjectTypes.
/// </summary>
internal static class _a213
{
	internal static bool _a216(string namespaceName) => ProjectTypes.TypeIsInProject(namespaceName);
	internal static List<List<string>> _a230 => ProjectTypes.AllTypeNames;
}
