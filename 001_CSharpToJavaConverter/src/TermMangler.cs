/// <summary>
/// The forms in which AssemblyInventory looks for its terms in code: a type name as the qualifier
/// of a member access ("Color."), a member name after the dot of a member access (".Length"). A
/// Reverse container keys its terms by their last characters, so it looks for the type form; a
/// Forward container, keyed by first characters, for the member form.
/// </summary>
internal static class TermMangler
{
	internal static string MangleType(string term)
	{
		return term + ".";
	}

	internal static string MangleMember(string term)
	{
		return "." + term;
	}
}
