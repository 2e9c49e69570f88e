using System;
using System.Collections.Generic;

// The main pass's lookups of the types the scans found (CodeDetails) and its handling of the
// aliases of using directives.
static partial class TypeRegistry
{
    /// <summary>
    /// Expands the aliases in one source line: "alias::" is first made "alias.", then each alias is
    /// replaced by its target. On a class, interface or struct header only the text after the
    /// declared type name is rewritten, so the declared name stays as it is; namespace and enum
    /// lines are left alone.
    /// </summary>
    internal static void ApplyAliases(ref string line, Dictionary<string, string> aliases)
    {
        if (aliases.Count == 0)
            return;
        string header, rest;
        if (!SplitAliasTarget(line, TargetLanguage.SourceCodeType, out header, out rest))
            return;
        foreach (string alias in aliases.Keys)
        {
            StringFunctions.ReplaceUnqualifiedWord(ref rest, alias + "::", alias + ".", true, false, true);
            StringFunctions.ReplaceUnqualifiedWord(ref rest, alias, aliases[alias], true, false, true);
        }
        line = header + rest;
    }

    /// <summary>
    /// The reverse of ApplyAliases: each alias target is replaced back by its alias, by the same
    /// rules for declaration lines.
    /// </summary>
    internal static void QualifyAliases(ref string line, Dictionary<string, string> aliases)
    {
        if (aliases.Count == 0)
            return;
        string header, rest;
        if (!SplitAliasTarget(line, TargetLanguage.TargetCodeType, out header, out rest))
            return;
        foreach (string alias in aliases.Keys)
        {
            StringFunctions.ReplaceUnqualifiedWord(ref rest, aliases[alias], alias, true, false, true);
        }
        line = header + rest;
    }

    /// <summary>
    /// Splits the line into the part the aliases are not applied to (the header up to a declared
    /// type name) and the rest. False means the line is left as it is: a VB type or namespace
    /// declaration, a C# namespace line, an enum line, or a type header that ends at its name.
    /// </summary>
    private static bool SplitAliasTarget(string line, CodeLanguage language, out string header, out string rest)
    {
        header = "";
        rest = line;
        if (language == CodeLanguage.VBCode)
        {
            bool isVb = TargetLanguage.TargetCodeType == CodeLanguage.VBCode;
            return !(StringFunctions.IndexOfUnqualifiedWord(line, "Namespace", 0, false, isVb) > -1 || StringFunctions.IndexOfUnqualifiedWord(line, "Class", 0, false, isVb) > -1 || StringFunctions.IndexOfUnqualifiedWord(line, "Structure", 0, false, isVb) > -1 || StringFunctions.IndexOfUnqualifiedWord(line, "Enum", 0, false, isVb) > -1 || StringFunctions.IndexOfUnqualifiedWord(line, "Interface", 0, false, isVb) > -1);
        }
        if (language == CodeLanguage.CSharpCode && StringFunctions.IndexOfUnqualifiedWord(line, "namespace", 0, false, true) > -1)
            return false;
        if (StringFunctions.IndexOfUnqualifiedWord(line, "enum", 0, false, true) > -1)
            return false;
        string keyword = "";
        int keywordIndex = StringFunctions.IndexOfUnqualifiedWord(line, "class", 0, false, true);
        if (keywordIndex > -1)
        {
            keyword = "class";
        }
        else
        {
            keywordIndex = StringFunctions.IndexOfUnqualifiedWord(line, "interface", 0, false, true);
            if (keywordIndex > -1)
            {
                keyword = "interface";
            }
            else if (language == CodeLanguage.CSharpCode)
            {
                keywordIndex = StringFunctions.IndexOfUnqualifiedWord(line, "struct", 0, false, true);
                if (keywordIndex > -1)
                    keyword = "struct";
            }
        }
        if (keywordIndex == -1)
            return true;
        // A type header line is rewritten only after its type name.
        int nameStart = keywordIndex + keyword.Length;
        if (nameStart >= line.Length)
            return false;
        string typeName = CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(line.Substring(nameStart));
        if (typeName.Length == 0)
            return false;
        int headerEnd = LorriVik.ExtensionMethods.IndexOf(line, typeName, nameStart) + typeName.Length;
        if (headerEnd >= line.Length)
            return false;
        header = line.Substring(0, headerEnd);
        rest = line.Substring(headerEnd);
        return true;
    }

    /// <summary>
    /// The type the scans found under the name, in the current namespace; its full name is kept on
    /// it. Null for a type the source does not declare.
    /// </summary>
    internal static KnownType FindType(string name, int typeParameterCount)
    {
        string fullName;
        KnownType type = CodeDetails.FindType(name, out fullName, CodeContext.Namespace, new List<List<string>>());
        if (type != null)
        {
            type.FullName = fullName;
        }
        return type;
    }

    /// <summary>
    /// Adds the base types and interfaces of the type and, in turn, of each of them.
    /// </summary>
    internal static void CollectBaseTypes(string typeName, List<string> typeParameters, HashSet<BaseTypeInfo> baseTypes)
    {
        List<BaseTypeInfo> directBaseTypes = CodeDetails.GetBaseTypes(typeName);
        if (directBaseTypes == null)
            return;
        foreach (BaseTypeInfo baseType in directBaseTypes)
        {
            if (baseTypes.Add(baseType))
            {
                CollectBaseTypes(baseType.Name, null, baseTypes);
            }
        }
    }

    internal static HashSet<BaseTypeInfo> GetBaseTypes(string typeName, List<string> typeParameters)
    {
        HashSet<BaseTypeInfo> baseTypes = new HashSet<BaseTypeInfo>();
        CollectBaseTypes(typeName, typeParameters, baseTypes);
        return baseTypes;
    }
}
