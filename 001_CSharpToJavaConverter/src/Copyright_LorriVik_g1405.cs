/*
 * Passes project-file calls straight to CSharpConverter.SystemReferencer, one static method for
 * each, and keeps no state of its own. Each list argument is passed as the same object, so
 * anything the callee adds to it is visible to the caller. A ref projectText lets the callee
 * replace the caller's text.
 */
using System.Collections.Generic;

/// <summary>
/// The _g build's name of the project file parser CSharpConverter.SystemReferencer (ProjectConverter:
/// the references and the code files of a project); each member calls the existing one.
/// </summary>
internal static class Copyright_LorriVik_g1405
{
	internal static void _g1413() => CSharpConverter.SystemReferencer.Initialize();
	/// <summary>
	/// vsProject is passed on as received.
	/// </summary>
	internal static void _g1418(string projectText, bool vsProject) => CSharpConverter.SystemReferencer.AssignVSProjectTargetFrameworkEnum(projectText, vsProject);
	internal static void _g1422(string projectFilename, List<string> referencePaths) => CSharpConverter.SystemReferencer.ExtractReferencePaths(projectFilename, referencePaths);
	/// <summary>
	/// Returns the callee's bool unchanged.
	/// </summary>
	internal static bool _g1423(string targetPath, List<string> convertedFilenames, List<string> relProjectPath) => CSharpConverter.SystemReferencer.IsTargetPathLongEnough(targetPath, convertedFilenames, relProjectPath);
	/// <summary>
	/// projectText is ref, so a changed project text reaches the caller's variable.
	/// </summary>
	internal static void _g1424(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath) => CSharpConverter.SystemReferencer.ExtractPostAddReference25(ref projectText, installDir, convertedFilenames, relProjectPath);
	internal static void Copyright_LorriVik_g1425(string installDir, string projectText, List<SystemReferenceItem> systemReference, List<string> referencePaths) => CSharpConverter.SystemReferencer.ExtractSystemReferences25(installDir, projectText, systemReference, referencePaths);
	/// <summary>
	/// Has the same parameters as the ExtractPostAddReference25 form but calls the method without
	/// the 25 suffix.
	/// </summary>
	internal static void _g1426(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath) => CSharpConverter.SystemReferencer.ExtractPostAddReference(ref projectText, installDir, convertedFilenames, relProjectPath);
	internal static void _g1427(string installDir, string text, List<SystemReferenceItem> systemReference) => CSharpConverter.SystemReferencer.ExtractFromFilelistFile(installDir, text, systemReference);
}
