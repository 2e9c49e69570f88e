/*
 * Indexes items by a fixed-length prefix or suffix of their search term, so that a query can rule
 * out a whole bucket before testing each item in it. Add builds the key from the first or last
 * mKeyDepth characters, depending on the match type. The query methods compare against each item's
 * ToString text. The exact, contains and mangled queries scan every key, while the ending-with
 * queries build a suffix key from the source and look up a single bucket.
 */
using System;
using System.Collections.Generic;

internal class Search<T>
{
    // Search terms are keyed by a mangled version of the term, which is
    // the leading or trailing characters. Each key is mapped to an array
    // of terms that match in those characters.
    private Dictionary<string, List<T>> mArray = new Dictionary<string, List<T>>();

    // Leading or trailing.
    private MatchType mMatchType;

    // How many characters to use in the key.
    private int mKeyDepth;

    private const int DEFAULT_KEY_DEPTH = 4;

    // How many characters to use in the key.
    internal Search(MatchType pMatchType, int pKeyDepth)
    {
        this.mMatchType = pMatchType;
        this.mKeyDepth = pKeyDepth;
    }

    // Use the default depth of 4 in the key.
    internal Search(MatchType pMatchType)
    {
        this.mMatchType = pMatchType;
        this.mKeyDepth = DEFAULT_KEY_DEPTH;
    }

    internal void Add(T item, string pSearchTerm)
    {
        // With depth 4, Leading turns "Console" into the key "Cons" and any other match type turns
        // it into "sole"; a term of four characters or fewer, such as "int", is its own key.
        string lKey;
        if (pSearchTerm.Length > mKeyDepth)
        {
            if (this.mMatchType == MatchType.Leading)
            {
                lKey = pSearchTerm.Substring(0, mKeyDepth);
            }
            else
            {
                lKey = pSearchTerm.Substring(pSearchTerm.Length - mKeyDepth, mKeyDepth);
            }
        }
        else
        {
            lKey = pSearchTerm;
        }

        // Items that share a key collect in one list, and duplicates are kept rather than merged.
        if (!this.mArray.ContainsKey(lKey))
        {
            this.mArray.Add(lKey, new List<T>());
        }
        this.mArray[lKey].Add(item);
    }

    /// <summary>
    /// Succeeds only when a stored item's text equals pSearchTerm exactly. The key test just skips
    /// buckets whose prefix (Leading) or suffix (Reverse) does not fit, and for any other match
    /// type no bucket passes, so the result is false.
    /// </summary>
    internal bool HasLeadingMatch(string pSearchTerm)
    {
        foreach (string lKey in this.mArray.Keys)
        {
            if (((this.mMatchType == MatchType.Leading) && pSearchTerm.StartsWith(lKey, StringComparison.Ordinal)) ||
                ((this.mMatchType == MatchType.Reverse) && pSearchTerm.EndsWith(lKey, StringComparison.Ordinal)))
            {
                foreach (T lSearchTerm in this.mArray[lKey])
                {
                    if (pSearchTerm == lSearchTerm.ToString())
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    // The search term will be mangled somehow.
    internal bool HasMangledMatch(string pSource, StringContainsFunction pCompareRoutine, MangledTermFunction pMangle)
    {
        // The mangled key is tested first so that a whole bucket can be skipped. Each item is then
        // mangled and tested on its own, and the first success ends the scan.
        foreach (string lKey in this.mArray.Keys)
        {
            if (pCompareRoutine(pSource, pMangle(lKey)))
            {
                foreach (T lSearchTerm in this.mArray[lKey])
                {
                    if (pCompareRoutine(pSource, pMangle(lSearchTerm.ToString())))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Lazily yields every item that passes the same two-stage test as HasMangledMatch. Nothing
    /// runs until the sequence is enumerated, and changing the dictionary during enumeration makes
    /// the key loop throw.
    /// </summary>
    internal IEnumerable<T> AllMatches(string pSource, StringContainsFunction pCompareRoutine, MangledTermFunction pMangle)
    {
        foreach (string lKey in this.mArray.Keys)
        {
            if (pCompareRoutine(pSource, pMangle(lKey)))
            {
                foreach (T lSearchTerm in this.mArray[lKey])
                {
                    if (pCompareRoutine(pSource, pMangle(lSearchTerm.ToString())))
                    {
                        yield return lSearchTerm;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works like the mangled overload, but compares keys and item text unmodified.
    /// </summary>
    internal IEnumerable<T> AllMatches(string pSource, StringContainsFunction pCompareRoutine)
    {
        foreach (string lKey in this.mArray.Keys)
        {
            if (pCompareRoutine(pSource, lKey))
            {
                foreach (T lSearchTerm in this.mArray[lKey])
                {
                    if (pCompareRoutine(pSource, lSearchTerm.ToString()))
                    {
                        yield return lSearchTerm;
                    }
                }
            }
        }
    }

    internal IEnumerable<T> AllMatchesEndingWith(string pSource, StringEndingWithFunction pCompareRoutine)
    {
        string lKey;

        // In Leading mode the keys were built from prefixes, so a suffix key cannot find them, and
        // the sequence is empty.
        if (this.mMatchType == MatchType.Leading)
        {
            yield break;
        }
        else
        {
            // The suffix key mirrors Add: with depth 4, the source "MyConsole" gives "sole", and
            // only that one bucket is examined.
            if (pSource.Length > mKeyDepth)
            {
                lKey = pSource.Substring(pSource.Length - mKeyDepth, mKeyDepth);
            }
            else
            {
                lKey = pSource;
            }
            if (this.mArray.ContainsKey(lKey))
            {
                foreach (T lSearchTerm in this.mArray[lKey])
                {
                    // Arguments go term first and source second, the reverse of the order used by
                    // the contains queries.
                    if (pCompareRoutine(lSearchTerm.ToString(), pSource))
                    {
                        yield return lSearchTerm;
                    }
                }
            }
        }
    }

    // The term only needs to end with the collection, not match exactly.
    internal bool HasTrailingMatch(string pSource, StringEndingWithFunction pCompareRoutine)
    {
        if (this.mMatchType == MatchType.Leading)
        {
            return false;
        }
        else
        {
            string lKey;
            if (pSource.Length > mKeyDepth)
            {
                lKey = pSource.Substring(pSource.Length - mKeyDepth, mKeyDepth);
            }
            else
            {
                lKey = pSource;
            }

            if (this.mArray.ContainsKey(lKey))
            {
                foreach (T lSearchTerm in this.mArray[lKey])
                {
                    if (pCompareRoutine(lSearchTerm.ToString(), pSource))
                    {
                        return true;
                    }
                }
            }

            // A missing bucket and a bucket with no accepted item both give false.
            return false;
        }
    }
}
