/// <summary>
/// A member of a library type as kept by the Det registry: its name, its class and its kind, with
/// the description of the type it gives.
/// </summary>
internal class Det
{
	internal string Name = "";
	internal string MemberName = "";
	internal string ClassName = "";
	internal string QualifiedName = "";
	internal DetKind Kind;
	internal bool MatchesImplements;
	internal bool ScopeIsProtected;
	internal int TypeParameterIndex = -1;
	internal DetInfo Info;
}
