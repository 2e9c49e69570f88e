/*
 * Drives the WinForms editing of member replacement rules: one ListView shows classes and another
 * shows the selected class's rules. Each handler takes a working dictionary of rules and, for
 * class edits, a map from full class name to the short name entered with it, and changes them
 * together with the ListView rows. Class names come from the AddClassForm dialog and single rules
 * from MemberReplacementForm; each rule row keeps its ReplacementItem in Tag so delete and change
 * can find it again. The live table in CSharpToJavaContext is only read here, for its keys.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

/*
This class provides the GUI forms support for the replacement of the names of members of classes that are converted to Java.
*/
internal static class MemberReplacementHandler
{
    /// <summary>
    /// Appends one row per class key in the live table, with the class's type replacement in the
    /// second column; rows already in the ListView are kept.
    /// </summary>
    internal static void RefreshMemberClasses(ListView lvMemberClasses)
    {
        List<string> fullClasses = CSharpToJavaContext.MemberReplacementKeys;
        ListViewItem item;
        foreach (string fullClass in fullClasses)
        {
            item = new ListViewItem();
            item.Text = fullClass;
            item.SubItems.Add(TypeReplacements.GetReplacement(fullClass));
            lvMemberClasses.Items.Add(item);
        }
    }

    internal static void AddMemberClass(Form mainForm, ListView lvMemberClasses, Dictionary<string, List<ReplacementItem>> memberReplacementsList, Dictionary<string, string> normalClassesToAdd)
    {
        bool fullClassFlag;
        string fullClassName;
        string className;
        // The dialog returns its answers through out parameters, and the names are used only when
        // fullClassFlag comes back true; the empty strings mean nothing is filled in beforehand.
        new AddClassForm(mainForm, CSharpToJavaContext.MemberReplacementKeys, out fullClassFlag, "", "", out fullClassName, out className);

        if (fullClassFlag)
        {
            // Removing first lets Add overwrite an existing mapping, since Dictionary.Add throws
            // on a duplicate key.
            if (normalClassesToAdd.ContainsKey(fullClassName))
                normalClassesToAdd.Remove(fullClassName);

            normalClassesToAdd.Add(fullClassName, className);

            ListViewItem lvItem = new ListViewItem();
            lvItem.Text = fullClassName;
            lvItem.SubItems.Add(className);
            lvMemberClasses.Items.Add(lvItem);

            // An existing rule list for the name is kept, not reset.
            if (!memberReplacementsList.ContainsKey(fullClassName))
                memberReplacementsList.Add(fullClassName, new List<ReplacementItem>());
        }
    }

    /// <summary>
    /// Returns true only when the selected class was removed. Confirmation is asked only when the
    /// class has rules; answering No leaves both dictionaries and the ListView unchanged. The rules
    /// go with the class.
    /// </summary>
    internal static bool DeleteMemberClass(Form mainForm, ListView lvMemberClasses, Dictionary<string, List<ReplacementItem>> memberReplacementsList, Dictionary<string, string> normalClassesToAdd)
    {
        if (lvMemberClasses.SelectedItems.Count > 0)
        {
            string fullClassName = lvMemberClasses.SelectedItems[0].Text;

            if (memberReplacementsList.ContainsKey(fullClassName))
            {
                List<ReplacementItem> memberReplacements = memberReplacementsList[fullClassName];
                if (memberReplacements.Count > 0)
                {
                    if (MessageBox.Show(mainForm, "There are replacements specified for this class - are you sure you want to delete it?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                }
                memberReplacementsList.Remove(fullClassName);
            }

            if (normalClassesToAdd.ContainsKey(fullClassName))
                normalClassesToAdd.Remove(fullClassName);

            lvMemberClasses.Items.Remove(lvMemberClasses.SelectedItems[0]);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens AddClassForm filled with the selected class's names, then replaces its row with the
    /// edited one, which moves the row to the end of the ListView. Returns true only when the full
    /// class name changed; an edit that keeps the name still updates the row and the map but
    /// returns false.
    /// </summary>
    internal static bool ChangeMemberClass(Form mainForm, ListView lvMemberClasses, Dictionary<string, List<ReplacementItem>> memberReplacementsList, Dictionary<string, string> normalClassesToAdd)
    {
        if (lvMemberClasses.SelectedItems.Count > 0)
        {
            string currentFullClass = lvMemberClasses.SelectedItems[0].Text;

            string currentClassName;
            if (normalClassesToAdd.ContainsKey(currentFullClass))
                currentClassName = normalClassesToAdd[currentFullClass];
            else
                currentClassName = "";

            bool fullClassFlag;
            string fullClassName;
            string className;
            new AddClassForm(mainForm, CSharpToJavaContext.MemberReplacementKeys, out fullClassFlag, currentFullClass, currentClassName, out fullClassName, out className);

            if (fullClassFlag)
            {
                if (normalClassesToAdd.ContainsKey(currentFullClass))
                    normalClassesToAdd.Remove(currentFullClass);

                if (normalClassesToAdd.ContainsKey(fullClassName))
                    normalClassesToAdd.Remove(fullClassName);

                normalClassesToAdd.Add(fullClassName, className);

                lvMemberClasses.Items.Remove(lvMemberClasses.SelectedItems[0]);

                ListViewItem lvItem = new ListViewItem();
                lvItem.Text = fullClassName;
                lvItem.SubItems.Add(className);
                lvMemberClasses.Items.Add(lvItem);

                // On a rename the same rule list object moves to the new key. If the new name
                // already had rules, that list is kept and the old key keeps its own.
                if (currentFullClass != fullClassName)
                {
                    if (!memberReplacementsList.ContainsKey(fullClassName))
                    {
                        if (memberReplacementsList.ContainsKey(currentFullClass))
                        {
                            List<ReplacementItem> memberReplacements = memberReplacementsList[currentFullClass];
                            memberReplacementsList.Add(fullClassName, memberReplacements);
                            memberReplacementsList.Remove(currentFullClass);
                        }
                        else
                            memberReplacementsList.Add(fullClassName, new List<ReplacementItem>());
                    }
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Does nothing without a selected class. The class key must already be in
    /// memberReplacementsList, or the indexer throws KeyNotFoundException. A null result from the
    /// form adds nothing.
    /// </summary>
    internal static void AddReplacement(Form mainForm, ListView lvMemberClasses, ListView lvMemberReplacements, Dictionary<string, List<ReplacementItem>> memberReplacementsList)
    {
        if (lvMemberClasses.SelectedItems.Count > 0)
        {
            string fullClassName = lvMemberClasses.SelectedItems[0].Text;

            // add
            MemberReplacementForm form = new MemberReplacementForm(true);
            ReplacementItem item = form.Add(mainForm, memberReplacementsList, fullClassName);

            if (item != null)
            {
                memberReplacementsList[fullClassName].Add(item);
                AddReplacementItem(item, lvMemberReplacements);
            }
        }
    }

    /// <summary>
    /// Removes the rule stored in the selected row's Tag from the class's list and returns true;
    /// the row itself stays in the ListView. Returns false without a selected class, a known class
    /// key, a selected rule row or a tagged item.
    /// </summary>
    internal static bool DeleteReplacement(ListView lvMemberClasses, ListView lvMemberReplacements, Dictionary<string, List<ReplacementItem>> memberReplacementsList)
    {
        if (lvMemberClasses.SelectedItems.Count > 0)
        {
            string fullClassName = lvMemberClasses.SelectedItems[0].Text;

            if (memberReplacementsList.ContainsKey(fullClassName) && lvMemberReplacements.SelectedItems.Count > 0)
            {
                ReplacementItem item = (ReplacementItem)lvMemberReplacements.SelectedItems[0].Tag;

                if (item != null)
                {
                    memberReplacementsList[fullClassName].Remove(item);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Appends one row per rule of the selected class, in list order, without clearing existing
    /// rows.
    /// </summary>
    internal static void RefreshMemberReplacements(ListView lvMemberClasses, ListView lvMemberReplacements, Dictionary<string, List<ReplacementItem>> memberReplacementsList)
    {
        if (lvMemberClasses.SelectedItems.Count > 0)
        {
            string fullClassName = lvMemberClasses.SelectedItems[0].Text;

            if (memberReplacementsList.ContainsKey(fullClassName))
            {
                foreach (ReplacementItem item in memberReplacementsList[fullClassName])
                {
                    AddReplacementItem(item, lvMemberReplacements);
                }
            }
        }
    }

    /// <summary>
    /// The staticMethodReplacement flag tells methods from fields for both instance and static
    /// rules, and ctorReplacement is only looked at when the rule is not an instance rule. Example:
    /// instance false, ctor false, static true gives "Static Method"; instance true, static false
    /// gives "Instance Field". The third column shows ctorOverloadArgCount.
    /// </summary>
    private static void AddReplacementItem(ReplacementItem item, ListView lvMemberReplacements)
    {
        ListViewItem lvItem = new ListViewItem();
        lvItem.Text = item.original;

        string memberType;
        if (item.instanceMethodReplacement)
        {
            if (item.staticMethodReplacement)
                memberType = "Instance Method";
            else
                memberType = "Instance Field";
        }
        else if (item.ctorReplacement)
            memberType = "Constructor";
        else if (item.staticMethodReplacement)
            memberType = "Static Method";
        else
            memberType = "Static Field";

        lvItem.SubItems.Add(memberType);
        lvItem.SubItems.Add(item.ctorOverloadArgCount.ToString());
        // Tag is how DeleteReplacement and ChangeReplacement get back the rule behind a row.
        lvItem.Tag = item;
        lvMemberReplacements.Items.Add(lvItem);
    }

    /// <summary>
    /// Returns true only when MemberReplacementForm.Modify reports a change.
    /// </summary>
    internal static bool ChangeReplacement(Form mainForm, ListView lvMemberClasses, ListView lvMemberReplacements, Dictionary<string, List<ReplacementItem>> memberReplacementsList)
    {
        if (lvMemberClasses.SelectedItems.Count > 0)
        {
            string fullClassName = lvMemberClasses.SelectedItems[0].Text;
            ReplacementItem item = (ReplacementItem)lvMemberReplacements.SelectedItems[0].Tag;

            // The position is taken before the form runs because Modify receives the item by ref
            // and can hand back a different object.
            int index = memberReplacementsList[fullClassName].IndexOf(item);

            MemberReplacementForm form = new MemberReplacementForm(false);
            if (form.Modify(mainForm, ref item, memberReplacementsList, fullClassName))
            {
                // Removing and reinserting at the same index keeps the rule's place in the list.
                // Example: in a list of 3 with the item at index 2, removal leaves 2 items, the
                // index equals the count, so the item is appended back at the end.
                memberReplacementsList[fullClassName].RemoveAt(index);

                if (index == memberReplacementsList[fullClassName].Count)
                    memberReplacementsList[fullClassName].Add(item);
                else
                    memberReplacementsList[fullClassName].Insert(index, item);

                lvMemberClasses.SelectedItems[0].Tag = item;
                return true;
            }
        }
        return false;
    }
}
