/// <summary>
/// Keeps two ListViews in step with two dictionaries owned by the caller. The dictionary
/// classReplacements maps an original class name to its replacement, and memberReplacements maps
/// the same name to a list of ReplacementItem entries. Class methods read the selected classList
/// row, collect input through TypeReplacementForm, and then update both dictionaries and the row.
/// Member methods use the selected class name as the dictionary key and collect input through
/// z_a363 dialogs. Member rows carry their ReplacementItem in Tag, which DeleteMember and
/// EditMember read back. Each method that reads the class selection does nothing when no row is
/// selected, and the bool ones return false.
/// </summary>
internal static class ClassReplacementEditor
{
    /// <summary>
    /// Appends one row per name in z_a493.z_a495 without clearing existing rows. The second column
    /// comes from the shared TypeReplacements store, not from a caller's dictionary, and is blank
    /// when that store has no entry.
    /// </summary>
    internal static void FillClassList(System.Windows.Forms.ListView classList)
    {
        System.Collections.Generic.List<string> classNames = z_a493.z_a495;

        foreach (string s in classNames)
        {
            System.Windows.Forms.ListViewItem li;
            li = new System.Windows.Forms.ListViewItem();
            li.Text = s;
            li.SubItems.Add(TypeReplacements.GetReplacement(s));
            classList.Items.Add(li);
        }
    }

    internal static void AddClass(System.Windows.Forms.Form owner, System.Windows.Forms.ListView classList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements, System.Collections.Generic.Dictionary<string, string> classReplacements)
    {
        bool accepted;
        string original, replacement;

        // The dialog does its work inside its constructor and reports through the out parameters.
        // The empty strings mean it opens with no original and no replacement filled in.
        new TypeReplacementForm(owner, z_a493.z_a495, out accepted, "", "", out original, out replacement);
        if (accepted)
        {
            // Dictionary.Add throws on an existing key, so the old mapping is removed first and
            // the newly entered replacement takes its place.
            if (classReplacements.ContainsKey(original))
            {
                classReplacements.Remove(original);
            }

            classReplacements.Add(original, replacement);

            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
            item.Text = original;
            item.SubItems.Add(replacement);
            classList.Items.Add(item);

            // Gives every added class a member list so that AddMember can index
            // memberReplacements[className] later. A list that already exists, with its members,
            // is kept.
            if (!memberReplacements.ContainsKey(original))
            {
                memberReplacements.Add(original, new System.Collections.Generic.List<ReplacementItem>());
            }
        }
    }

    /// <summary>
    /// Returns true only when the selected row has been removed. It returns false when nothing is
    /// selected or the user declines the confirmation.
    /// </summary>
    internal static bool DeleteClass(System.Windows.Forms.Form owner, System.Windows.Forms.ListView classList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements, System.Collections.Generic.Dictionary<string, string> classReplacements)
    {
        if (classList.SelectedItems.Count > 0)
        {
            string original = classList.SelectedItems[0].Text;

            if (memberReplacements.ContainsKey(original))
            {
                System.Collections.Generic.List<ReplacementItem> members = memberReplacements[original];

                // The Count test comes first, so a class with an empty member list is deleted
                // without asking. The prompt appears only when members would be lost.
                if (members.Count > 0 && System.Windows.Forms.MessageBox.Show(owner, "There are replacements specified for this class - are you sure you want to delete it?", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }

                memberReplacements.Remove(original);
            }

            if (classReplacements.ContainsKey(original))
            {
                classReplacements.Remove(original);
            }

            classList.Items.Remove(classList.SelectedItems[0]);

            return true;
        }

        return false;
    }

    internal static bool EditClass(System.Windows.Forms.Form owner, System.Windows.Forms.ListView classList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements, System.Collections.Generic.Dictionary<string, string> classReplacements)
    {
        if (classList.SelectedItems.Count > 0)
        {
            string original = classList.SelectedItems[0].Text;
            string replacement;

            // The dialog is seeded with the current replacement, or with an empty string if the
            // class has no mapping.
            if (classReplacements.ContainsKey(original))
            {
                replacement = classReplacements[original];
            }
            else
            {
                replacement = "";
            }

            bool accepted;
            string newOriginal, newReplacement;
            new TypeReplacementForm(owner, z_a493.z_a495, out accepted, original, replacement, out newOriginal, out newReplacement);
            if (accepted)
            {
                // Both the old and the new key are removed before Add. Renaming onto a name that
                // is already mapped then overwrites that mapping instead of throwing.
                if (classReplacements.ContainsKey(original))
                {
                    classReplacements.Remove(original);
                }

                if (classReplacements.ContainsKey(newOriginal))
                {
                    classReplacements.Remove(newOriginal);
                }

                classReplacements.Add(newOriginal, newReplacement);
                // The row is replaced rather than edited, so the edited entry moves to the end of
                // classList.
                classList.Items.Remove(classList.SelectedItems[0]);

                System.Windows.Forms.ListViewItem li;
                li = new System.Windows.Forms.ListViewItem();
                li.Text = newOriginal;
                li.SubItems.Add(newReplacement);
                classList.Items.Add(li);

                // On a rename, members move to the new key only if the new key has no list of its
                // own. For example, renaming A to B when B already has a list leaves A's list
                // stored under A. The method returns true only on a rename: a change to the
                // replacement alone still updates the dictionary and the row, but returns false.
                if (original != newOriginal)
                {
                    if (!memberReplacements.ContainsKey(newOriginal))
                    {
                        if (memberReplacements.ContainsKey(original))
                        {
                            System.Collections.Generic.List<ReplacementItem> members = memberReplacements[original];
                            memberReplacements.Add(newOriginal, members);
                            memberReplacements.Remove(original);
                        }
                        else
                        {
                            memberReplacements.Add(newOriginal, new System.Collections.Generic.List<ReplacementItem>());
                        }
                    }

                    return true;
                }
            }
        }

        return false;
    }

    internal static void AddMember(System.Windows.Forms.Form owner, System.Windows.Forms.ListView classList, System.Windows.Forms.ListView memberList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements)
    {
        if (classList.SelectedItems.Count > 0)
        {
            string className = classList.SelectedItems[0].Text;

            z_a363 dialog = new z_a363();
            // z_a365 returns null when no member is produced, and then nothing is added. The
            // indexer on the following lines expects className to already have a list.
            ReplacementItem member = dialog.z_a365(owner, memberReplacements, className);

            if (member != null)
            {
                memberReplacements[className].Add(member);
                AddMemberItem(member, memberList);
            }
        }
    }

    /// <summary>
    /// Finds the ReplacementItem through the selected member row's Tag, which AddMemberItem sets,
    /// and removes that object from the class's list. Only the dictionary changes here; memberList
    /// keeps its row.
    /// </summary>
    internal static bool DeleteMember(System.Windows.Forms.ListView classList, System.Windows.Forms.ListView memberList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements)
    {
        if (classList.SelectedItems.Count > 0)
        {
            string className = classList.SelectedItems[0].Text;

            if (memberReplacements.ContainsKey(className))
            {
                if (memberList.SelectedItems.Count > 0)
                {
                    ReplacementItem member = (ReplacementItem) memberList.SelectedItems[0].Tag;

                    if (member != null)
                    {
                        memberReplacements[className].Remove(member);
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Appends rows for the selected class's members in list order, without clearing memberList
    /// first. A class with no dictionary entry adds nothing.
    /// </summary>
    internal static void FillMemberList(System.Windows.Forms.ListView classList, System.Windows.Forms.ListView memberList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements)
    {
        if (classList.SelectedItems.Count > 0)
        {
            string className = classList.SelectedItems[0].Text;

            if (memberReplacements.ContainsKey(className))
            {
                foreach (ReplacementItem member in memberReplacements[className])
                {
                    AddMemberItem(member, memberList);
                }
            }
        }
    }

    /// <summary>
    /// Builds the row label from two flags: z_a477 selects Instance over Static and z_a478 selects
    /// Method over Field. For example, z_a477 true and z_a478 false give "Instance Field". The
    /// third column is z_a479 as text.
    /// </summary>
    private static void AddMemberItem(ReplacementItem member, System.Windows.Forms.ListView memberList)
    {
        System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem();
        li.Text = member.z_a476;

        string kind;

        if (member.z_a477)
        {
            if (member.z_a478)
            {
                kind = "Instance Method";
            }
            else
            {
                kind = "Instance Field";
            }
        }
        else
        {
            if (member.z_a478)
            {
                kind = "Static Method";
            }
            else
            {
                kind = "Static Field";
            }
        }

        li.SubItems.Add(kind);
        li.SubItems.Add(member.z_a479.ToString());
        // Storing the item itself lets DeleteMember and EditMember recover the exact object from
        // the selected row.
        li.Tag = member;

        memberList.Items.Add(li);
    }

    internal static bool EditMember(System.Windows.Forms.Form owner, System.Windows.Forms.ListView classList, System.Windows.Forms.ListView memberList, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ReplacementItem>> memberReplacements)
    {
        if (classList.SelectedItems.Count > 0)
        {
            string className = classList.SelectedItems[0].Text;
            ReplacementItem member = (ReplacementItem) memberList.SelectedItems[0].Tag;
            // The index is captured before the dialog runs, because z_a366 can swap the object
            // through ref. After that, IndexOf could no longer find the original item.
            int index = memberReplacements[className].IndexOf(member);

            z_a363 dialog = new z_a363();
            if (dialog.z_a366(owner, ref member, memberReplacements, className))
            {
                memberReplacements[className].RemoveAt(index);

                // Puts the edited item back at its old position. For example, in a list of 3,
                // editing index 2 leaves a Count of 2 after RemoveAt, so Add restores it as the
                // last item; editing index 0 takes the Insert path.
                if (index == memberReplacements[className].Count)
                {
                    memberReplacements[className].Add(member);
                }
                else
                {
                    memberReplacements[className].Insert(index, member);
                }

                classList.SelectedItems[0].Tag = member;
                return true;
            }
        }

        return false;
    }
}
