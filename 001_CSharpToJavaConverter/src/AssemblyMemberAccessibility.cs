/// <summary>
/// Lists three kinds of member origin: user code, custom assembly code and system assembly code.
/// </summary>
internal enum AssemblyMemberAccessibility
{
	UserCode,
	CustomAssemblyCode,
	SystemAssemblyCode
}
