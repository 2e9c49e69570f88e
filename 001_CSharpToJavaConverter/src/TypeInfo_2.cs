using System.Collections.Generic;

/// <summary>
/// Tracks nesting of packages and types as two stacks; the top of each stack is the innermost name
/// currently being processed.
/// </summary>
static class TypeInfo_2
{
    static bool isActive = false;
    internal static bool IsActive { get { return isActive; } set { isActive = value; } }

    internal static void Clear()
    {
        namespaces.Clear();
        types.Clear();
    }

    static System.Collections.Generic.Stack<string> namespaces = new System.Collections.Generic.Stack<string>();
    internal static int TypeCount { get { return types.Count; } }

    internal static void PushType(string name)
    {
        // Pushing the same name as the current top is ignored, so re-entering a type does not nest
        // it inside itself.
        if (types.Count > 0 && types.Peek() == name)
            return;

        types.Push(name);
    }

    internal static string PopType()
    {
        // An empty stack yields "" rather than throwing, so unbalanced pops are tolerated.
        if (types.Count > 0)
            return types.Pop();
        else
            return "";
    }

    static System.Collections.Generic.Stack<string> types = new System.Collections.Generic.Stack<string>();

    internal static int NamespaceCount { get { return namespaces.Count; } }

    internal static void PushNamespace(string name)
    {
        if (namespaces.Count > 0)
        {
            if (namespaces.Peek() == name)
                return;

            // For this output mode only one package is kept: a new name replaces the whole stack
            // instead of nesting under it.
            if (z_a989.z_a1007 == CodeLanguage.JavaCode)
            {
                namespaces.Clear();
                namespaces.Push(name);
                return;
            }

            namespaces.Push(name);
            return;
        }
        else
            namespaces.Push(name);
    }

    internal static string PopNamespace()
    {
        if (namespaces.Count > 0)
            return namespaces.Pop();
        else
            return "";
    }

    internal static string CurrentType { get { if (types == null || types.Count == 0) return ""; return types.Peek(); } }
    internal static string FullTypeName { get { if (types == null || types.Count == 0) return ""; return z_a592.z_a140(types); } }
    internal static string CurrentNamespace() { if (namespaces.Count > 0) return namespaces.Peek(); return ""; }
    /// <summary>
    /// Stack.ToArray lists items from top to bottom, so the last element is the first one pushed,
    /// the outermost package.
    /// </summary>
    internal static string OuterNamespace { get { if (namespaces.Count > 0) return namespaces.ToArray()[namespaces.Count - 1]; return ""; } }

    internal static string FullNamespace { get { if (namespaces == null || namespaces.Count == 0) return ""; return z_a592.z_a140(namespaces); } }


    internal static string QualifiedTypeName
    {
        get
        {
            string qualified = FullNamespace;
            string typeName = FullTypeName;
            // Joins with "." only when both parts exist, e.g. "A.B" and "C" give "A.B.C", and ""
            // with "C" gives "C".
            if (typeName.Length > 0)
                qualified += (qualified.Length > 0 ? "." : "") + typeName;
            return qualified;
        }
    }

    // The later builds' members of this context (the engine's main pass calls it CodeContext, the
    // type scans of _g272.cs _g1228), written from their callers: the type parameters of each type
    // entered, its base class and base list, the member being read and the snippet mode.
    static Dictionary<string, List<string>> typeParameterLists = new Dictionary<string, List<string>>();

    internal static void PushType(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints)
    {
        PushType(name);
        typeParameterLists[QualifiedTypeName] = typeParameters ?? new List<string>();
    }

    internal static List<string> TypeParameters
    {
        get
        {
            if (typeParameterLists.ContainsKey(QualifiedTypeName))
                return typeParameterLists[QualifiedTypeName];
            return new List<string>();
        }
    }

    internal static string BaseClass = "";
    internal static int BaseClassArity;
    internal static List<string> BaseTypes = new List<string>();
    internal static List<string> UserBaseClasses = new List<string>();

    internal static void SetBaseTypes(string baseClass, List<string> baseTypes)
    {
        BaseClass = baseClass;
        BaseTypes = baseTypes;
    }

    internal static void SetBaseType(string baseClass, int arity)
    {
        BaseClass = baseClass;
        BaseClassArity = arity;
    }

    internal static string CurrentMember = "";

    /// <summary>
    /// True while a snippet is converted rather than a file: a snippet may lack its own type, so
    /// the conversion wraps it in an unnamed one, which adds a level of nesting.
    /// </summary>
    internal static bool IsSnippet;

    /// <summary>
    /// Whether a type header read at the given depth of enclosing types is outermost; a snippet's
    /// unnamed wrapper counts as one level.
    /// </summary>
    internal static bool IsOutermostType(int typeDepth)
    {
        return ConversionUtilities.IsMatchingIncrementForm(IsSnippet, typeDepth);
    }
}
