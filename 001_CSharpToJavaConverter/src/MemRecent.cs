using System.Collections.Generic;

/// <summary>
/// Search under the names AssemblyInventory uses for it: a Forward container keys its terms by
/// their first characters, a Reverse one by their last characters, with the given key length.
/// </summary>
internal class MemRecent<T> : Search<T>
{
	internal MemRecent(RecentnessToken direction, int keyLength) : base(direction == RecentnessToken.Forward ? MatchType.Leading : MatchType.Reverse, keyLength)
	{
	}

	internal bool Contains(string term) => HasLeadingMatch(term);
	internal bool ContainsMatch(string source, StringEndingWithFunction compare) => HasTrailingMatch(source, compare);
	internal bool ContainsTerm(string source, StringContainsFunction compare, MangledTermFunction mangle) => HasMangledMatch(source, compare, mangle);
	internal IEnumerable<T> FindMatches(string source, StringContainsFunction compare, MangledTermFunction mangle) => AllMatches(source, compare, mangle);
}
