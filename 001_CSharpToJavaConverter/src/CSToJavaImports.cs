using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Handles imports conversions.
/// </summary>
class CSToJavaImports
{
    #region Namespace methods

    //=======================================================
    //Service  :    Namespace methods
    //=======================================================

    internal void AddNamespace(string namespaceName)
    {
        // Duplicates are skipped, so the list holds each namespace once, in first-added order.
        if (!namespaces.Contains(namespaceName))
            namespaces.Add(namespaceName);

        //Force conversion of previous namespaces if splitting.
        string namespaceBefore = ConversionContext.CurrentNamespace;
        // An empty current namespace means nothing precedes this one, so no "before" entry is
        // recorded and GetNamespaceBefore returns "".
        if (namespaceBefore.Length > 0)
        {
            // Re-entering the namespace already current records no link to itself.
            if (namespaceBefore == namespaceName) return;

            //Make sure a new added namespace is not included in the old namespace.
            if (StringHelper.EndsWith(namespaceBefore, "." + namespaceName))
                namespaceBefore = namespaceBefore.Substring(0, StringHelper.LastIndexOf(namespaceBefore, '.'));

            // Only the first recorded predecessor is kept; later additions of the same namespace
            // never overwrite it.
            if (!namespacesBefore.ContainsKey(namespaceName))
                namespacesBefore.Add(namespaceName, namespaceBefore);
        }
    }
    #endregion
    #region Req resolution and conversion methods

    //=======================================================
    //Service  :    Req resolution and conversion methods
    //=======================================================

    internal void AddRequirement(string requirement)
    {
        //Add the req to the list.
        if (!Requirements.Contains(requirement))
            Requirements.Add(requirement);
    }
    /// <summary>
    /// Lookups are linear scans; adequate for the small counts a single conversion produces.
    /// </summary>
    private List<string> namespaces = new List<string>();
    private Dictionary<string, string> namespacesBefore = new Dictionary<string, string>();
    internal List<string> Requirements = new List<string>();

    /// <summary>
    /// Tells whether the specified namespace has been added to this CSToJavaImports.
    /// </summary>
    internal bool HasNamespace(string namespaceName)
    {
        return namespaces.Contains(namespaceName);
    }

    /// <summary>
    /// Gets the namespace before the specified namespace was added, if existing.
    /// If the namespace hasn't been added or if the namespace before wasn't tracked,
    /// it returns an empty string.
    /// </summary>
    internal string GetNamespaceBefore(string namespaceName)
    {
        // For "A.B" added while current is "X.A.B", the stored predecessor is "X.A", not "X.A.B".
        if (namespacesBefore.ContainsKey(namespaceName))
            return namespacesBefore[namespaceName];
        else return "";
    }
    #endregion
}
