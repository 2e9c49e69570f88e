/// <summary>
/// Represents one level of a name-scope stack. The static helpers build dotted names from the whole
/// stack (FullName) or from every level except the top (ParentName). Entries with empty names keep
/// their stack positions but add no segment.
/// </summary>
internal class ScopeEntry
{
    internal string Name;
    internal int Count;

    internal ScopeEntry(string name)
    {
        Name = name;
        Count = 0;
    }

    internal static string CurrentName(System.Collections.Generic.Stack<ScopeEntry> scopes)
    {
        if (scopes.Count <= 0)
        {
            return "";
        }

        return scopes.Peek().Name;
    }

    /// <summary>
    /// CopyTo places the top of the stack at index 0, so walking from the last index down to 0
    /// joins names from the outermost scope inward. For example, pushing "A", "", "B" gives "A.B".
    /// </summary>
    internal static string FullName(System.Collections.Generic.Stack<ScopeEntry> scopes)
    {
        if (scopes.Count > 0)
        {
            ScopeEntry[] entries = new ScopeEntry[scopes.Count];
            scopes.CopyTo(entries, 0);
            string result = "";
            for (int i = entries.Length - 1; i > -1; i--)
            {
                // Note that some entries in the stack may be empty (just to maintain their stack positions)
                if (result.Length == 0)
                {
                    result = entries[i].Name;
                }
                else if (entries[i].Name.Length > 0)
                {
                    result = result + "." + entries[i].Name;
                }
            }

            return result;
        }

        return "";
    }

    internal static string ParentName(System.Collections.Generic.Stack<ScopeEntry> scopes)
    {
        if (scopes.Count > 0)
        {
            ScopeEntry[] entries = new ScopeEntry[scopes.Count];
            scopes.CopyTo(entries, 0);
            string result = "";
            // The loop stops before index 0, the top entry, so it returns the enclosing scope's
            // name. For example, pushing "A", "B", "C" gives "A.B".
            for (int i = entries.Length - 1; i > 0; i--)
            {
                // Note that some entries in the stack may be empty (just to maintain their stack positions)
                if (result.Length == 0)
                {
                    result = entries[i].Name;
                }
                else if (entries[i].Name.Length > 0)
                {
                    result = result + "." + entries[i].Name;
                }
            }

            return result;
        }

        return "";
    }
}
