using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The _g build's name of AssemblyInfoHelper, numbered in its declaration order (_g466 the project
/// file test … _g481 WriteTypeFiles, _g482 GetDefaultValueText, _g483 BypassResolutionDialogs,
/// _g484 ReportUnresolvedAssemblies … _g488 AllMembersBindingFlags), with its two type stores, which
/// TargetLanguage holds (_g457, _g458, in _g119's order: the assemblies a project references are
/// added to the first), and the reset of the project's framework version, which SystemReferencer
/// holds. Each member calls the existing one.
/// </summary>
internal static partial class _g456
{
	internal static AssemblyTypes _g457 => TargetLanguage.FrameworkTypes;
	internal static AssemblyTypes _g458 => TargetLanguage.ReferencedTypes;
	internal static void _g464() => CSharpConverter.SystemReferencer.InitializeFromVisualStudioProject();
	internal static bool _g466(string fileContents) => AssemblyInfoHelper.LacksVisualStudioProjectTag(fileContents);
	internal static Assembly _g468(string assemblyName) => AssemblyInfoHelper.LoadAssembly(assemblyName);
	internal static void _g481(Dictionary<string, EmptyConstructorInfo> typeFiles, List<string> writtenFileNames) => AssemblyInfoHelper.WriteTypeFiles(typeFiles, writtenFileNames);
	internal static string _g482(System.Reflection.ParameterInfo parameter) => AssemblyInfoHelper.GetDefaultValueText(parameter);
	internal static bool _g483 => AssemblyInfoHelper.BypassResolutionDialogs;
	internal static void _g484(List<SystemReferenceItem> unresolvedAssemblies) => AssemblyInfoHelper.ReportUnresolvedAssemblies(unresolvedAssemblies);
	internal static BindingFlags _g488 => AssemblyInfoHelper.AllMembersBindingFlags;
}
