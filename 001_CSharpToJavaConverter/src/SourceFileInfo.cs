/// <summary>
/// Holds one source file for conversion: its text, path, project, namespace, flags, tokens,
/// statements, lines and the set of namespace keys visible in it. The constructor tokenizes the
/// source. It then fills KnownNamespaces from each import and that import's nested namespaces in
/// NamespaceRegistry.Current, followed by the nested namespaces of the file's own namespace.
/// </summary>
internal class SourceFileInfo
{
    internal string Source;
    internal string FilePath;
    internal string ProjectName;
    internal string NamespaceName;
    internal bool IsMainFile;
    internal bool IsGenerated;
    internal bool IsPartialClass;
    internal bool IsConverted;
    internal System.Collections.Generic.List<CodeToken> Tokens = new System.Collections.Generic.List<CodeToken>();
    internal System.Collections.Generic.List<CodeStatement> Statements = new System.Collections.Generic.List<CodeStatement>();
    internal System.Collections.Generic.List<string> Lines;
    internal System.Collections.Generic.HashSet<NamespaceKey> KnownNamespaces = new System.Collections.Generic.HashSet<NamespaceKey>();

    /// <summary>
    /// projectIndex is not stored; it serves only the nested-namespace lookup for the file's own
    /// namespace, while each import supplies its own ProjectIndex.
    /// </summary>
    internal SourceFileInfo(string source, string filePath, string projectName, string namespaceName, int projectIndex, bool isMainFile, bool isGenerated, bool isPartialClass, System.Collections.Generic.List<string> lines, System.Collections.Generic.HashSet<ImportInfo> imports)
    {
        Source = source;
        FilePath = filePath;
        ProjectName = projectName;
        NamespaceName = namespaceName;
        IsMainFile = isMainFile;
        IsGenerated = isGenerated;
        IsPartialClass = isPartialClass;

        Tokens = CodeTokenizer.Tokenize(Source, Source);
        Lines = lines;

        foreach (ImportInfo import in imports)
        {
            NamespaceKeys.Add(import.Name, import.ProjectIndex, KnownNamespaces);

            System.Collections.Generic.HashSet<NamespaceEntry> childNamespaces = NamespaceRegistry.Current.GetNestedNamespaces(import.NamespaceName, import.ProjectIndex);
            // GetNestedNamespaces can return null; the import's own key was already added above,
            // so only its children are skipped then.
            if (childNamespaces != null)
            {
                foreach (NamespaceEntry child in childNamespaces)
                {
                    NamespaceKeys.Add(child.Name, child.ProjectIndex, KnownNamespaces);
                }
            }
        }

        // An empty NamespaceName skips the lookup, and a null one would throw here.
        if (NamespaceName.Length > 0)
        {
            System.Collections.Generic.HashSet<NamespaceEntry> namespaces = NamespaceRegistry.Current.GetNestedNamespaces(NamespaceName, projectIndex);
            if (namespaces != null)
            {
                foreach (NamespaceEntry ns in namespaces)
                {
                    NamespaceKeys.Add(ns.Name, ns.ProjectIndex, KnownNamespaces);
                }
            }
        }
    }

    /// <summary>
    /// MemberwiseClone shares every reference field, so Statements stays the same list as the
    /// original's; Tokens, Lines and KnownNamespaces are then replaced with what
    /// CollectionCloner.Clone returns.
    /// </summary>
    internal SourceFileInfo Clone { get { SourceFileInfo copy = (SourceFileInfo)MemberwiseClone(); copy.Tokens = CollectionCloner.Clone<CodeToken>(Tokens, null); copy.Lines = CollectionCloner.Clone<string>(Lines, null); copy.KnownNamespaces = CollectionCloner.Clone<NamespaceKey>(KnownNamespaces, null); return copy; } }
}
