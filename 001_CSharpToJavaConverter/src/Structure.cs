/// <summary>
/// A structure as Statement uses it, with the fields its callers read and set.
/// </summary>
internal class Structure
{
	internal string ClassName;
	internal string DelegateSignature;
	internal string EventSignature;
	internal string MemberName;
	internal object Qualifier;
}
