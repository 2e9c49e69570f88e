using System.Collections.Generic;

/// <summary>
/// The member replacement rules (CSharpToJavaContext) that reach a class through the types it
/// derives from: a method that overrides or implements a member whose calls a rule renames must
/// take the new name too, or it would no longer override it. The class header gathers the rules of
/// its base class and interfaces into the class's map, keyed by member name and parameter count;
/// each method header is then renamed by that map.
/// </summary>
internal static partial class GenericsConverter
{
    internal static void RegisterBaseType(string baseName, string typeArguments, Dictionary<string, string> renames)
    {
        List<ReplacementItem> rules = CSharpToJavaContext.FindMemberReplacements(baseName, typeArguments);
        if (rules == null)
        {
            return;
        }
        foreach (ReplacementItem rule in rules)
        {
            // Only an instance member rule whose replacement is a plain name can rename a
            // declaration; rules that rewrite the call into other code apply to calls only.
            if (rule.instanceMethodReplacement && !rule.ctorReplacement && ConversionUtilities.IsValidIdentifier(rule.replaceWith))
            {
                renames[RenameKey(rule.original, rule.ctorOverloadArgCount)] = rule.replaceWith;
            }
        }
    }

    internal static void RegisterInterfaces(List<string> interfaces, Dictionary<string, string> renames)
    {
        foreach (string interfaceDeclaration in interfaces)
        {
            string interfaceName, typeArguments;
            GenericHelper.SplitGenericName(interfaceDeclaration.Trim(), out interfaceName, out typeArguments);
            RegisterBaseType(interfaceName, typeArguments, renames);
        }
    }

    /// <summary>
    /// Renames the method declared on line when the class's map holds a rename for its name and
    /// parameter count; methodName then holds the new name.
    /// </summary>
    internal static void ConvertMethodHeader(ref string line, ref string methodName, int parameterCount, Dictionary<string, string> renames)
    {
        string newName;
        if (renames.TryGetValue(RenameKey(methodName, parameterCount), out newName))
        {
            StringFunctions.ReplaceWord(ref line, methodName, newName, false, false, true);
            methodName = newName;
        }
    }

    private static string RenameKey(string memberName, int parameterCount)
    {
        return memberName + "/" + parameterCount;
    }
}
