/// <summary>
/// Another name of TargetLanguage's source and target language and its framework assemblies.
/// </summary>
internal static class MyProgramCode
{
	internal static CodeLanguage CodeType => TargetLanguage.SourceCodeType;
	internal static CodeLanguage TargetCodeType => TargetLanguage.TargetCodeType;
	internal static AssemblyTypes VSAssemblyFiles => TargetLanguage.FrameworkTypes;
}
