/*
 * Keeps the shared table of member replacement rules, keyed by class name, that the converter
 * applies when turning C# into Java. The static constructor fills the table from the TorbeLio
 * settings store by splitting each stored string on '@', and SetMemberReplacementsList writes an
 * edited table back to that store in the same 13-field layout. FindMemberReplacements picks the
 * rules for a class by matching generic type arguments and using-alias types. Qualify,
 * ReplaceStaticMembers and Replace run the constructor, static and instance rules over code passed
 * by reference. All methods share one static dictionary, so changes made through
 * AddMemberReplacement or SetMemberReplacementsList are seen by every later lookup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

/*
This class provides the APIs for replacing the names of members of classes that are converted to Java.
*/
internal static class CSharpToJavaContext
{
    /// <summary>
    /// Stands in for '@' inside text fields while they are stored, because '@' separates the
    /// fields; FixAmpersand turns it back.
    /// </summary>
    private const string Ampersand_Placeholder = "TangibleTempAmpersand";

    internal const string Instance_Name = "instance";
    /// <summary>
    /// Mangle removes every occurrence of this text from a class name.
    /// </summary>
    internal const string Mangle_Prefix = "TangibleNameManglePostfix";
    internal const bool Case_Sensitive = true;

    /// <summary>
    /// Live rule table: each key is a class name, possibly carrying type arguments that
    /// FindMemberReplacements parses, and each value lists that class's rules in insertion order.
    /// SetMemberReplacementsList can swap in a different dictionary object.
    /// </summary>
    private static Dictionary<string, List<ReplacementItem>> MemberReplacementsList = new Dictionary<string, List<ReplacementItem>>();

    /// <summary>
    /// Runs before the class is first used, so the table is loaded from settings before any lookup.
    /// </summary>
    static CSharpToJavaContext()
    {
        SetupMemberReplacementsList();
    }

    internal static void Mangle(ref string fullClassName)
    {
        fullClassName = fullClassName.Replace(Mangle_Prefix, "");
    }

    /// <summary>
    /// Returns a fresh list of the keys, so callers may change it without touching the table.
    /// </summary>
    internal static List<string> MemberReplacementKeys
    {
        get
        {
            List<string> keys = new List<string>();
            foreach (string fullClass in MemberReplacementsList.Keys)
                keys.Add(fullClass);
            return keys;
        }
    }

    /// <summary>
    /// Rebuilds the table from settings. Clearing first means a second call reloads rather than
    /// duplicates rules. Every settings key gets an entry, even one whose strings are all skipped,
    /// so it still appears in MemberReplacementKeys.
    /// </summary>
    internal static void SetupMemberReplacementsList()
    {
        MemberReplacementsList.Clear();
        Dictionary<string, List<string>> settingsReplacements = TorbeLio.MemberReplacementsList;

        string[] options;

        foreach (string fullClassName in settingsReplacements.Keys)
        {
            if (!MemberReplacementsList.ContainsKey(fullClassName))
                MemberReplacementsList.Add(fullClassName, new List<ReplacementItem>());

            foreach (string val in settingsReplacements[fullClassName])
            {
                // A stored rule is a string of '@'-joined fields; text fields had '@' swapped for
                // Ampersand_Placeholder when written, so the split yields exactly the field count.
                // Strings with any count other than 11 or 13 are skipped without notice, and a
                // non-boolean or non-integer field makes Convert throw a FormatException.
                options = val.Split('@');
                // The 11-field form lacks the fields that SetMemberReplacementsList writes fourth
                // and ninth, ctorReplacement and discardLeadingArgument, so false is passed for
                // both and the later fields sit one or two places lower.
                if (options.Length == 11) //legacy
                {
                    AddMemberReplacement(fullClassName, new ReplacementItem
                    (
                        FixAmpersand(options[0]),
                        Convert.ToBoolean(options[1]),
                        Convert.ToBoolean(options[2]),
                        false,
                        Convert.ToInt32(options[3]),
                        FixAmpersand(options[4]),
                        Convert.ToBoolean(options[5]),
                        Convert.ToBoolean(options[6]),
                        false,
                        FixAmpersand(options[7]),
                        Convert.ToInt32(options[8]),
                        Convert.ToBoolean(options[9]),
                        FixAmpersand(options[10])
                    ));
                }
                else if (options.Length == 13)
                {
                    // Same field order as SetMemberReplacementsList writes, so a saved table loads
                    // back field for field.
                    AddMemberReplacement(fullClassName, new ReplacementItem
                    (
                        FixAmpersand(options[0]),
                        Convert.ToBoolean(options[1]),
                        Convert.ToBoolean(options[2]),
                        Convert.ToBoolean(options[3]),
                        Convert.ToInt32(options[4]),
                        FixAmpersand(options[5]),
                        Convert.ToBoolean(options[6]),
                        Convert.ToBoolean(options[7]),
                        Convert.ToBoolean(options[8]),
                        FixAmpersand(options[9]),
                        Convert.ToInt32(options[10]),
                        Convert.ToBoolean(options[11]),
                        FixAmpersand(options[12])
                    ));
                }
            }
        }
    }

    /// <summary>
    /// Undoes the '@' substitution made when a rule was written to settings.
    /// </summary>
    private static string FixAmpersand(string replacement)
    {
        return replacement.Replace(Ampersand_Placeholder, "@");
    }

    /// <summary>
    /// Creates the class entry on first use; duplicates are not checked, so the same rule can be
    /// listed twice.
    /// </summary>
    internal static void AddMemberReplacement(string key, ReplacementItem item)
    {
        if (!MemberReplacementsList.ContainsKey(key))
            MemberReplacementsList.Add(key, new List<ReplacementItem>());

        MemberReplacementsList[key].Add(item);
    }

    /// <summary>
    /// Builds a new dictionary and new lists holding each item's Copy, so adding or removing rules
    /// in the result leaves the live table as it was until the result is passed to
    /// SetMemberReplacementsList.
    /// </summary>
    internal static Dictionary<string, List<ReplacementItem>> MemberReplacementsCopy
    {
        get
        {
            Dictionary<string, List<ReplacementItem>> list = new Dictionary<string, List<ReplacementItem>>();

            foreach (string fullClass in MemberReplacementsList.Keys)
            {
                list.Add(fullClass, new List<ReplacementItem>());

                foreach (ReplacementItem item in MemberReplacementsList[fullClass])
                {
                    list[fullClass].Add(item.Copy);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// For constructors only ctorReplacement and the argument count are compared and original is
    /// ignored; otherwise original, both flags and the count must all be equal. Example: with a
    /// rule whose original is "Add", instance true, static true and count 1, the call ("Add", true,
    /// true, false, 1) returns true, while the same call with count 2 returns false. An unknown key
    /// returns false.
    /// </summary>
    internal static bool IsReplacementDeclared(string key, string original, bool instanceFlag, bool methodFlag, bool ctorFlag, int ctorOverloadCount)
    {
        if (!MemberReplacementsList.ContainsKey(key))
            return false;

        foreach (ReplacementItem item in MemberReplacementsList[key])
        {
            if (ctorFlag)
            {
                if (item.ctorReplacement && item.ctorOverloadArgCount == ctorOverloadCount)
                    return true;
            }
            else
            {
                if (item.original == original && item.instanceMethodReplacement == instanceFlag
                    && item.staticMethodReplacement == methodFlag && item.ctorOverloadArgCount == ctorOverloadCount)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adopts the given dictionary itself, not a copy, so later changes the caller makes to it
    /// affect the live table. Then clears the settings store and rewrites each rule as one 13-field
    /// string.
    /// </summary>
    internal static void SetMemberReplacementsList(Dictionary<string, List<ReplacementItem>> memberReplacements)
    {
        MemberReplacementsList = memberReplacements;

        Dictionary<string, List<string>> settingsReplacements = TorbeLio.MemberReplacementsList;
        settingsReplacements.Clear();

        foreach (string fullClass in MemberReplacementsList.Keys)
        {
            settingsReplacements.Add(fullClass, new List<string>());

            foreach (ReplacementItem item in MemberReplacementsList[fullClass])
            {
                // Text fields get '@' replaced by Ampersand_Placeholder so the '@' separators stay
                // unambiguous; an original such as "a@b" is stored with the placeholder between a
                // and b, and the later split still finds 13 fields. The field order must stay in
                // step with the 13-field parse.
                string val = item.original.Replace("@", Ampersand_Placeholder) + "@" + item.instanceMethodReplacement.ToString() + "@" + item.staticMethodReplacement.ToString()
                    + "@" + item.ctorReplacement.ToString() + "@" + item.ctorOverloadArgCount.ToString() + "@" + item.replaceWith.Replace("@", Ampersand_Placeholder)
                    + "@" + item.onlyWhenNoItemOfTypeFollows.ToString().ToLower() + "@" + item.discardType.ToString().ToLower() + "@" + item.discardLeadingArgument.ToString().ToLower()
                    + "@" + item.prefixString.Replace("@", Ampersand_Placeholder) + "@" + item.typeArgCount.ToString() + "@" + item.isError.ToString() + "@" + item.errorMessage.Replace("@", Ampersand_Placeholder);

                settingsReplacements[fullClass].Add(val);
            }
        }
    }

    /// <summary>
    /// Same lookup with no using alias.
    /// </summary>
    internal static List<ReplacementItem> FindMemberReplacements(string fullClassName, string typeArguments)
    {
        UsingTypeAlias usingType = null;
        return FindMemberReplacements(fullClassName, typeArguments, usingType);
    }

    /// <summary>
    /// Returns the live list, so adding to it changes the table. An exact key match wins outright.
    /// Otherwise each key is split into class name and type arguments and tried in dictionary
    /// order, first against fullClassName with typeArguments, then against the alias's class name
    /// with its own arguments; the first key that passes is returned, and null means no rule set
    /// applies.
    /// </summary>
    internal static List<ReplacementItem> FindMemberReplacements(string fullClassName, string typeArguments, UsingTypeAlias usingType)
    {
        if (MemberReplacementsList.ContainsKey(fullClassName))
            return MemberReplacementsList[fullClassName];

        string[] fullClassTypeArgs = Common.GetTypesFromCommaDelimitedString(typeArguments);

        string[] usingTypeArgs;
        if (usingType != null)
            usingTypeArgs = Common.GetTypesFromCommaDelimitedString(usingType.typeArguments);
        else
            usingTypeArgs = null;

        string settingsClassName;
        string settingsTypeParameters;
        string[] settingsTypeArgs;
        foreach (string key in MemberReplacementsList.Keys)
        {
            settingsTypeParameters = "";
            settingsTypeArgs = null;
            Common.GetGenericClass(key, out settingsClassName, out settingsTypeParameters, out settingsTypeArgs);

            if (QualifiedNameMatcher.MatchesTypeName(fullClassName, settingsClassName))
            {
                // Type arguments match only when both sides have none, or both have the same count
                // and every pair passes the check below; one side generic and the other not is a
                // mismatch. Example: a rule with two arguments never matches a use with one.
                bool mismatch = false;
                if (settingsTypeArgs == null && fullClassTypeArgs != null)
                    mismatch = true;
                else if (settingsTypeArgs != null && fullClassTypeArgs == null)
                    mismatch = true;
                else if (settingsTypeArgs != null && fullClassTypeArgs != null)
                {
                    if (settingsTypeArgs.Length == fullClassTypeArgs.Length)
                    {
                        for (int j = 0; j < settingsTypeArgs.Length; j++)
                        {
                            string settingsArgument = settingsTypeArgs[j].Trim();
                            string argument = fullClassTypeArgs[j].Trim();

                            // "?" in a rule accepts any type argument. Differing spellings still
                            // match when both name the same primitive type, for example a keyword
                            // and its System alias, but two non-primitives (None) never do.
                            if (settingsArgument != "?") // wildcard type
                            {
                                if (settingsArgument != argument)
                                {
                                    PrimitiveType settingsPrimitiveType = ExpressionTypes.GetPrimitiveType(argument);
                                    PrimitiveType primitiveType = ExpressionTypes.GetPrimitiveType(settingsArgument);

                                    if (settingsPrimitiveType == PrimitiveType.None || settingsPrimitiveType != primitiveType)
                                    {
                                        mismatch = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                        mismatch = true;
                }

                if (!mismatch)
                    return MemberReplacementsList[key];
            }

            // check C# "Using" statement type
            if (usingType != null && usingType.className == settingsClassName)
            {
                // Same argument test as above, applied to the alias's class name and type
                // arguments instead of the name being looked up.
                bool mismatch = false;
                if (settingsTypeArgs == null && usingTypeArgs != null)
                    mismatch = true;
                else if (settingsTypeArgs != null && usingTypeArgs == null)
                    mismatch = true;
                else if (settingsTypeArgs != null && usingTypeArgs != null)
                {
                    if (settingsTypeArgs.Length == usingTypeArgs.Length)
                    {
                        for (int j = 0; j < settingsTypeArgs.Length; j++)
                        {
                            string settingsArgument = settingsTypeArgs[j].Trim();
                            string argument = usingTypeArgs[j].Trim();

                            if (settingsArgument != "?") // wildcard type
                            {
                                if (settingsArgument != argument)
                                {
                                    PrimitiveType settingsPrimitiveType = ExpressionTypes.GetPrimitiveType(argument);
                                    PrimitiveType primitiveType = ExpressionTypes.GetPrimitiveType(settingsArgument);

                                    if (settingsPrimitiveType == PrimitiveType.None || settingsPrimitiveType != primitiveType)
                                    {
                                        mismatch = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                        mismatch = true;
                }

                if (!mismatch)
                    return MemberReplacementsList[key];
            }
        }

        // Reached when no key matched either way.
        return null;
    }

    /// <summary>
    /// Lets each constructor rule rewrite csCode for its class name, and again for the part after
    /// the dot that StringFunctions.IndexOf finds when QualifiedNameMatcher accepts that shorter
    /// form. Non-constructor rules are left to ReplaceStaticMembers and Replace.
    /// </summary>
    internal static void Qualify(ref string csCode)
    {
        int dotPos;
        string noNamespaceName;
        foreach (string fullClassName in MemberReplacementsList.Keys)
        {
            foreach (ReplacementItem item in MemberReplacementsList[fullClassName])
            {
                if (item.ctorReplacement)
                {
                    item.Qualify(ref csCode, fullClassName);

                    dotPos = StringFunctions.IndexOf(fullClassName, '.');
                    if (dotPos > -1)
                    {
                        noNamespaceName = fullClassName.Substring(dotPos + 1);
                        if (QualifiedNameMatcher.MatchesTypeName(noNamespaceName, fullClassName))
                            item.Qualify(ref csCode, noNamespaceName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies every static field and static method rule, skipping instance and constructor rules.
    /// Returns at once when the table is null or empty.
    /// </summary>
    internal static void ReplaceStaticMembers(ref string csCode, List<string> namespaces, int position)
    {
        if (MemberReplacementsList == null || MemberReplacementsList.Count == 0)
            return;

        CodeOrigin origin;
        foreach (string fullClassName in MemberReplacementsList.Keys)
        {
            // Origin is worked out per class: Java input marks everything as user code; otherwise
            // a name starting with "System." counts as system assembly code and any other as
            // custom assembly code. Example: "System.Math" gives SystemAssemblyCode, "MyLib.Util"
            // gives CustomAssemblyCode.
            if (ConverterSettings.SourceCodeType == CodeType.JavaCode)
                origin = CodeOrigin.UserCode;
            else
                origin = StringFunctions.StartsWith(fullClassName, "System.") ? CodeOrigin.SystemAssemblyCode : CodeOrigin.CustomAssemblyCode;

            foreach (ReplacementItem item in MemberReplacementsList[fullClassName])
            {
                if (!item.instanceMethodReplacement && !item.ctorReplacement)
                    item.ReplaceStatic(ref csCode, fullClassName, namespaces, position, origin);
            }
        }
    }

    /// <summary>
    /// Tries the given rules in order, skipping non-instance ones, and stops at the first whose
    /// Replace reports a change, so at most one rule applies per call. The ref positions go
    /// straight to that rule, which may move them. Returns false for a null or empty list.
    /// </summary>
    internal static bool Replace(ref string csCode, List<ReplacementItem> methodReplacements, string entireMemberName, ref int methodLoc, ref int openParenLoc, List<string> argList, ref int argsBeforeLoc, StringBuilder collection, List<AbstractMemberModel> members)
    {
        if (methodReplacements == null || methodReplacements.Count == 0)
            return false;

        bool replacementMade = false;
        foreach (ReplacementItem item in methodReplacements)
        {
            if (item.instanceMethodReplacement && item.Replace(ref csCode, entireMemberName, ref methodLoc, ref openParenLoc, argList, ref argsBeforeLoc, collection, members))
            {
                replacementMade = true;
                break;
            }
        }

        return replacementMade;
    }
}
