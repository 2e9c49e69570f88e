internal static partial class TypeChainWalker
{
    /// <summary>
    /// Yields one br for each link, starting from typeName, as long as each key has a btc entry
    /// that es.bkw resolves to a non-null gw. The walk also ends when the result has no cfy, or
    /// when the next key and flag pair was already visited. Example: keys A, B, A with the same
    /// flag yield A and B, then stop.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<br> WalkTypeChain(string typeName, bool typeFlag)
    {
        // bti is shared static state, cleared when enumeration starts, so it holds only the pairs
        // visited by the walk under way.
        TypeChainWalker.bti.Clear();
        string key = al.uu(typeName);
        string text = typeName;
        bool flag = typeFlag;
        bool flag2 = NamespacePrefixes.bsk();
        bool flag3 = ak.czr();
        bool flag4 = NamespacePrefixes.dgr();
        bool searching = true;
        while (searching)
        {
            searching = false;
            gw resolved = null;
            if (TypeChainWalker.btc.TryGetValue(key, out var entry))
            {
                resolved = es.bkw<gw>(text, flag, entry, flag2, flag3, flag4);
            }
            if (resolved != null)
            {
                yield return new br(resolved, text, key, flag2, flag3, flag4);
                // Recorded only after the consumer asks for the next item. The key and the flag's
                // text together, such as "K|True", mark a visited link.
                TypeChainWalker.bti.Add(key + "|" + flag.ToString());
                if (resolved.cfy != null)
                {
                    key = resolved.cfy.ni;
                    flag = resolved.cfy.nn;
                    // A visited pair leaves searching false, which ends the loop and keeps a cycle
                    // from being walked endlessly.
                    if (!TypeChainWalker.bti.Contains(key + "|" + flag.ToString()))
                    {
                        searching = true;
                        text = resolved.cfy.nj;
                        flag2 = resolved.cfy.no;
                        flag3 = resolved.cfy.np;
                        flag4 = resolved.cfy.nq;
                    }
                }
            }
        }
    }
}
