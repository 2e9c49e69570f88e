/// <summary>
/// Holds one process-wide map from type names to replacement names. It is filled from
/// TorbeLio.TypeReplacementsList before first use, and only SetReplacements writes it back to that
/// list. Lookups use either an exact key (GetReplacement) or a z_a592.z_a594 match
/// (FindReplacement), and both return an empty string when nothing fits. ApplyReplacements rewrites
/// a code string in place for each non-empty replacement. It uses "::" for dots when z_a989.z_a1006
/// is CPlusCode, then restores the declared name in declarations whose variable had been renamed
/// into the type.
/// </summary>
internal static class TypeReplacements
{
    private static System.Collections.Generic.Dictionary<string, string> replacements;

    static TypeReplacements()
    {
        replacements = new System.Collections.Generic.Dictionary<string, string>();
        LoadFromSettings();
    }

    private static void LoadFromSettings()
    {
        System.Collections.Generic.Dictionary<string, string> settingsList = TorbeLio.TypeReplacementsList;

        foreach (string key in settingsList.Keys)
        {
            if (replacements.ContainsKey(key))
            {
                // A key already present ends the load. Any remaining settings entries are not
                // copied.
                return;
            }

            replacements.Add(key, settingsList[key]);
        }
    }

    internal static string GetReplacement(string typeName)
    {
        if (replacements.ContainsKey(typeName))
        {
            return replacements[typeName];
        }

        return "";
    }

    /// <summary>
    /// Returns the value for the first key, in dictionary enumeration order, that z_a592.z_a594
    /// accepts against typeName. It returns an empty string when no key matches.
    /// </summary>
    internal static string FindReplacement(string typeName)
    {
        foreach (string key in replacements.Keys)
        {
            if (z_a592.z_a594(typeName, key, z_a577.z_a590, z_a1038.z_a1051))
            {
                return replacements[key];
            }
        }

        return "";
    }

    /// <summary>
    /// An existing mapping is never overwritten, and the settings list is not touched.
    /// </summary>
    internal static void AddReplacement(string typeName, string replacement)
    {
        if (!replacements.ContainsKey(typeName))
        {
            replacements.Add(typeName, replacement);
        }
    }

    internal static System.Collections.Generic.Dictionary<string, string> Replacements
    {
        get
        {
            // Callers get a separate dictionary, so adding or removing its keys does not alter the
            // stored map.
            System.Collections.Generic.Dictionary<string, string> copy = new System.Collections.Generic.Dictionary<string, string>();

            foreach (string key in replacements.Keys)
            {
                copy.Add(key, replacements[key]);
            }

            return copy;
        }
    }

    internal static void SetReplacements(System.Collections.Generic.Dictionary<string, string> newReplacements)
    {
        // The passed dictionary itself becomes the store, so later changes to it by the caller
        // show up here. The settings list is cleared and refilled to match it.
        replacements = newReplacements;
        System.Collections.Generic.Dictionary<string, string> settingsList = TorbeLio.TypeReplacementsList;
        settingsList.Clear();

        foreach (string key in replacements.Keys)
        {
            settingsList.Add(key, replacements[key]);
        }
    }

    internal static void ApplyReplacements(ref string code)
    {
        foreach (string key in replacements.Keys)
        {
            // Keys mapped to an empty string are skipped entirely, including the short-name pass.
            if (replacements[key].Length > 0)
            {
                if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
                {
                    z_a649.z_a692(ref code, key, replacements[key].Replace(".", "::"), true, false, true);
                    z_a649.z_a692(ref code, key.Replace(".", "::"), replacements[key].Replace(".", "::"), true, false, true);
                    // After the type name is replaced, a declaration whose variable was named like
                    // the type appears doubled. For example, key Widget and replacement Gadget
                    // turn "Widget Widget" into "Gadget Gadget", and this step restores "Gadget
                    // Widget". The following lines repeat this for the ^ and * spacings.
                    z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + " " + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + " " + key.Replace(".", "::"), true, false, true);
                    z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + " ^" + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + " ^" + key.Replace(".", "::"), true, false, true);
                    z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + "^ " + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + "^ " + key.Replace(".", "::"), true, false, true);
                    z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + " *" + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + " *" + key.Replace(".", "::"), true, false, true);
                    z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + "* " + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + "* " + key.Replace(".", "::"), true, false, true);
                }
                else
                {
                    z_a649.z_a692(ref code, key, replacements[key], true, false, true);

                    if (z_a989.z_a1006 == CodeLanguage.VBCode)
                    {
                        // VB puts the name before As, so the name is restored on the left. For
                        // example, "Gadget As Gadget" becomes "Widget As Gadget".
                        z_a649.z_a692(ref code, replacements[key] + " As " + replacements[key], key + " As " + replacements[key], true, false, true);
                    }
                    else
                    {
                        z_a649.z_a692(ref code, replacements[key] + " " + replacements[key], replacements[key] + " " + key, true, false, true);
                    }
                }

                // Dotted keys get a second pass using the name z_a649.z_a739 derives from the key.
                // That pass runs only when z_a592.z_a594 accepts the name against the full key.
                if (key.Contains("."))
                {
                    string shortName = z_a649.z_a739(key);

                    if (z_a592.z_a594(shortName, key, z_a577.z_a590, z_a1038.z_a1051))
                    {
                        int position = -1;

                        // Searching again from the end of each inserted replacement moves on past it,
                        // so a replacement that contains the short name cannot cause an endless loop.
                        while ((position = z_a649.z_a702(code, shortName, position + 1, false, true)) > -1)
                        {
                            if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
                            {
                                z_a649.z_a689(ref code, position, shortName.Length, replacements[key].Replace(".", "::"));
                                // Ending the position on the last inserted character makes the
                                // next search start right after the insert. For example, an
                                // 8-character replacement at position 10 sets position to 17, and
                                // the next search starts at 18.
                                position += replacements[key].Replace(".", "::").Length - 1;
                            }
                            else
                            {
                                z_a649.z_a689(ref code, position, shortName.Length, replacements[key]);
                                position += replacements[key].Length - 1;
                            }
                        }

                        // These are the same doubled-declaration repairs as in the first pass, but
                        // they restore the derived short name instead of the full key.
                        if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
                        {
                            z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + " " + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + " " + shortName, true, false, true);
                            z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + " ^" + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + " ^" + shortName, true, false, true);
                            z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + "^ " + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + "^ " + shortName, true, false, true);
                            z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + " *" + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + " *" + shortName, true, false, true);
                            z_a649.z_a692(ref code, replacements[key].Replace(".", "::") + "* " + replacements[key].Replace(".", "::"), replacements[key].Replace(".", "::") + "* " + shortName, true, false, true);
                        }
                        else if (z_a989.z_a1006 == CodeLanguage.VBCode)
                        {
                            z_a649.z_a692(ref code, replacements[key] + " As " + replacements[key], shortName + " As " + replacements[key], true, false, true);
                        }
                        else
                        {
                            z_a649.z_a692(ref code, replacements[key] + " " + replacements[key], replacements[key] + " " + shortName, true, false, true);
                        }
                    }
                }
            }
        }
    }
}
