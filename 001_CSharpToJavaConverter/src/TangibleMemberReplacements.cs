/*
 * Loads member replacement rules from TorbeLio.MemberReplacementsList, a dictionary of keys to
 * lists of '@'-delimited strings, and parses each string into a TangibleMemberReplacement. The
 * rules are grouped by member-name key in one static dictionary that every method here reads or
 * replaces. Conversion code calls ReplaceInText to apply all entries whose Member1IsMethod is
 * false across a whole expression. It calls TryReplaceInText at a known position to apply method
 * entries found right after a dot. WriteMemberReplacementsList swaps in an edited dictionary and
 * serializes it back to the same store in the format ReadMemberReplacements parses, so the two
 * must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


internal static class TangibleMemberReplacements
{

    /// <summary>
    /// Stands in for '@' inside text fields, because '@' separates the fields of a stored setting
    /// string; it is swapped in when writing and swapped back when reading.
    /// </summary>
    private const string AtReplacementCode = "TangibleTempAmpersand";
    /// <summary>
    /// The template word in ArgsParenthesesReplacement that GetNewArguments replaces with the
    /// instance expression it is given.
    /// </summary>
    internal const string INSTANCE_KEYWORD = "instance";

    /// <summary>
    /// Each list keeps entries in load or add order, which is the order ReplaceInText and
    /// TryReplaceInText try them.
    /// </summary>
    private static Dictionary<string, List<TangibleMemberReplacement>> mMemberReplacementsList;


    /// <summary>
    /// Runs once before first use; the dictionary must exist before ReadMemberReplacements starts
    /// adding to it.
    /// </summary>
    static TangibleMemberReplacements()
    {

        // initialize static member variables:
        mMemberReplacementsList = new Dictionary<string, List<TangibleMemberReplacement>>();

        // read member replacement settings:
        ReadMemberReplacements();

    }

    internal static List<string> MemberReplacementsListKeys
    {
        get
        {
            // A fresh list, so callers cannot alter the dictionary's key set through it.
            List<string> result = new List<string>();
            foreach (string key in mMemberReplacementsList.Keys)
            {
                result.Add(key);
            }
            return result;
        }
    }
    /// <summary>
    /// A key is added even if all its strings are skipped, leaving an empty list. Strings that do
    /// not split into exactly 11 fields are skipped silently. A well-shaped string with a bad
    /// boolean or integer field makes Convert throw.
    /// </summary>
    private static void ReadMemberReplacements()
    {
        Dictionary<string, List<string>> replacementsList;

        replacementsList = TorbeLio.MemberReplacementsList;


        foreach (string memberName in replacementsList.Keys)
        {
            if (!mMemberReplacementsList.ContainsKey(memberName))
            {
                mMemberReplacementsList.Add(memberName, new List<TangibleMemberReplacement>());
            }
            foreach (string settingString in replacementsList[memberName])
            {
                string[] parts = settingString.Split('@');
                // Field order: member, is-method, is-parentheses, argument count, new member,
                // renamed, keep args, old member type, type argument index, varargs, argument
                // template; it matches what WriteMemberReplacementsList emits.
                if (parts.Length == 11)
                {
                    string Member1 = parts[0].Replace(AtReplacementCode, "@");
                    bool Member1IsMethod = System.Convert.ToBoolean(parts[1]);
                    bool Member1IsParentheses = System.Convert.ToBoolean(parts[2]);
                    int Member1ArgumentCount = System.Convert.ToInt32(parts[3]);
                    string newMember = parts[4].Replace(AtReplacementCode, "@");
                    bool isRenamed = System.Convert.ToBoolean(parts[5]);
                    bool keepArgs = System.Convert.ToBoolean(parts[6]);
                    string oldMemberType = parts[7].Replace(AtReplacementCode, "@");
                    int typeArgIndex = System.Convert.ToInt32(parts[8]);
                    bool isMethodWithVarargs = System.Convert.ToBoolean(parts[9]);
                    string argsParenthesesReplacement = parts[10].Replace(AtReplacementCode, "@");

                    AddMemberReplacement(memberName, new TangibleMemberReplacement(Member1, Member1IsMethod, Member1IsParentheses, Member1ArgumentCount, newMember, isRenamed, keepArgs, oldMemberType, typeArgIndex, isMethodWithVarargs, argsParenthesesReplacement));
                }
            }
        }

    }
    /// <summary>
    /// Creates the key's list on first use; identical entries are not rejected here, so callers
    /// wanting uniqueness check ContainsMemberReplacement first.
    /// </summary>
    internal static void AddMemberReplacement(string memberNameKey, TangibleMemberReplacement replacement)
    {
        if (!mMemberReplacementsList.ContainsKey(memberNameKey))
        {
            mMemberReplacementsList.Add(memberNameKey, new List<TangibleMemberReplacement>());
        }
        mMemberReplacementsList[memberNameKey].Add(replacement);
    }
    /// <summary>
    /// A deep copy with a new dictionary, new lists and each entry cloned, so edits to the result
    /// leave the live rules alone until WriteMemberReplacementsList installs them.
    /// </summary>
    internal static Dictionary<string, List<TangibleMemberReplacement>> MemberReplacementsListClone
    {
        get
        {
            Dictionary<string, List<TangibleMemberReplacement>> result = new Dictionary<string, List<TangibleMemberReplacement>>();
            foreach (string key in mMemberReplacementsList.Keys)
            {
                result.Add(key, new List<TangibleMemberReplacement>());
                foreach (TangibleMemberReplacement item in mMemberReplacementsList[key])
                {
                    result[key].Add(item.Clone);
                }
            }
            return result;
        }
    }
    /// <summary>
    /// Looks only under the exact key, with no regex fallback unlike GetMemberReplacements. It
    /// compares Member1 case-sensitively together with both flags and the argument count.
    /// </summary>
    internal static bool ContainsMemberReplacement(string memberNameKey, string member1, bool member1IsMethod, bool member1IsParentheses, int member1ArgCount)
    {
        if (mMemberReplacementsList.ContainsKey(memberNameKey))
        {
            foreach (TangibleMemberReplacement item in mMemberReplacementsList[memberNameKey])
            {
                if (item.Member1 == member1 && item.Member1IsMethod == member1IsMethod && item.Member1IsParentheses == member1IsParentheses && item.Member1ArgumentCount == member1ArgCount)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Uses value itself as the live dictionary without copying, then clears and rebuilds the
    /// settings store from it. IsRenamed and KeepArgs are written lowercased, while the other
    /// booleans use ToString's capitalized form. Convert.ToBoolean reads both forms back.
    /// </summary>
    internal static void WriteMemberReplacementsList(Dictionary<string, List<TangibleMemberReplacement>> value)
    {
        mMemberReplacementsList = value;

        Dictionary<string, List<string>> replacementsList;

        replacementsList = TorbeLio.MemberReplacementsList;

        replacementsList.Clear();

        foreach (string memberName in mMemberReplacementsList.Keys)
        {
            replacementsList.Add(memberName, new List<string>());
            foreach (TangibleMemberReplacement replacement in mMemberReplacementsList[memberName])
            {
                string setting = replacement.Member1.Replace("@", AtReplacementCode) + "@" + replacement.Member1IsMethod + "@" + replacement.Member1IsParentheses + "@" + replacement.Member1ArgumentCount + "@" + replacement.NewMember.Replace("@", AtReplacementCode) + "@" + replacement.IsRenamed.ToString().ToLower() + "@" + replacement.KeepArgs.ToString().ToLower() + "@" + replacement.OldMemberType.Replace("@", AtReplacementCode) + "@" + replacement.TypeArgIndex + "@" + replacement.IsMethodWithVarargs + "@" + replacement.ArgsParenthesesReplacement.Replace("@", AtReplacementCode);
                replacementsList[memberName].Add(setting);
            }
        }
    }
    /// <summary>
    /// An exact key wins. Otherwise each key is tried as a case-insensitive regex against
    /// memberNameKey, and the first match in dictionary enumeration order is returned. The live
    /// list is returned, not a copy; null means no match, so callers must check.
    /// </summary>
    internal static List<TangibleMemberReplacement> GetMemberReplacements(string memberNameKey)
    {
        if (mMemberReplacementsList.ContainsKey(memberNameKey))
        {
            return mMemberReplacementsList[memberNameKey];
        }
        else
        {
            foreach (string key in mMemberReplacementsList.Keys)
            {
                if (StringRegEx.IsMatch(memberNameKey, key, StringRegOptions.IgnoreCase, StringRegExPattern.Regex))
                {
                    return mMemberReplacementsList[key];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Entries run one after another on the same string, so later entries see text already
    /// rewritten by earlier ones. Method entries are left to TryReplaceInText.
    /// </summary>
    internal static void ReplaceInText(ref string Expression)
    {

        foreach (string memberNameKey in mMemberReplacementsList.Keys)
        {
            foreach (TangibleMemberReplacement settingObj in mMemberReplacementsList[memberNameKey])
            {
                if (!settingObj.Member1IsMethod)
                {
                    settingObj.ReplaceInText(ref Expression, memberNameKey);
                }
            }
        }

    }
    /// <summary>
    /// Stops at the first method entry that rewrites the text; only that entry updates startIndex
    /// and endIndex.
    /// </summary>
    internal static bool TryReplaceInText(ref string Expression, List<TangibleMemberReplacement> replacements, string parentExpression, ref int startIndex, ref int endIndex)
    {

        foreach (TangibleMemberReplacement settingObj in replacements)
        {
            if (settingObj.Member1IsMethod && settingObj.TryReplaceInText(ref Expression, parentExpression, ref startIndex, ref endIndex))
            {
                return true;
            }
        }

        return false;

    }

}
/// <summary>
/// One rule: which member to find, described by Member1 and its shape. It also says what to write
/// in its place: NewMember, prefixed by OldMemberType or by an argument of the call, optionally
/// followed by arguments built from the ArgsParenthesesReplacement template.
/// </summary>
internal class TangibleMemberReplacement
{

    internal string Member1;
    internal bool Member1IsMethod;
    internal bool Member1IsParentheses;
    internal int Member1ArgumentCount;
    /// <summary>
    /// Built only for parenthesized members and handed to CodeSearcher.IndexOfMethodCall; null
    /// otherwise.
    /// </summary>
    internal TangibleObjectTree Member1ObjectTree;
    internal string NewMember;
    internal bool IsRenamed;
    internal bool KeepArgs;
    internal string OldMemberType;
    internal int TypeArgIndex;
    internal bool IsMethodWithVarargs;
    internal string ArgsParenthesesReplacement;


    internal TangibleMemberReplacement(string member1, bool member1IsMethod, bool member1IsParentheses, int member1ArgCount, string newMember, bool isRenamed, bool keepArgs, string oldMemberType, int typeArgIndex, bool isMethodWithVarargs, string argsParenthesesReplacement)
    {


        this.Member1 = member1;
        this.Member1IsMethod = member1IsMethod;
        this.Member1IsParentheses = member1IsParentheses;
        this.Member1ArgumentCount = member1ArgCount;
        this.NewMember = newMember;
        this.IsRenamed = isRenamed;
        this.KeepArgs = keepArgs;
        this.OldMemberType = oldMemberType;
        this.TypeArgIndex = typeArgIndex;
        this.IsMethodWithVarargs = isMethodWithVarargs;
        this.ArgsParenthesesReplacement = argsParenthesesReplacement;

        if (Member1IsParentheses)
        {
            this.Member1ObjectTree = new TangibleObjectTree(true, false, false, Member1ArgumentCount > 0, Member1ArgumentCount, Member1ArgumentCount);
        }
        else
        {
            this.Member1ObjectTree = null;
        }


    }

    /// <summary>
    /// Rebuilt through the constructor, so Member1ObjectTree is created anew rather than shared
    /// with the source entry.
    /// </summary>
    internal TangibleMemberReplacement Clone
    {
        get
        {
            return new TangibleMemberReplacement(Member1, Member1IsMethod, Member1IsParentheses, Member1ArgumentCount, NewMember, IsRenamed, KeepArgs, OldMemberType, TypeArgIndex, IsMethodWithVarargs, ArgsParenthesesReplacement);
        }
    }

    /// <summary>
    /// Repeatedly finds the next occurrence after Index and hands its span to
    /// ReplaceMemberReCalculate. Parenthesized entries are located as method calls and the others
    /// as member accesses.
    /// </summary>
    internal void ReplaceInText(ref string Expression, string memberNameKey)
    {

        int Index = -1;
        int Member1Start, Member1End;
        string MatchedText;

        if (Member1IsParentheses)
        {
            TextHelper.PrepareMemberAccess(ref Expression, Member1);
            while ((Index = CodeSearcher.IndexOfMethodCall(Expression, Member1, SearchScope.Global, Index, true, memberNameKey, false, out MatchedText, StringRegOptions.WholeWord, StringRegOptions.IgnoreCase, StringRegExPattern.Regex, out Member1Start, out Member1End, Member1ObjectTree, false, false, CodeOrigin.SystemAssemblyCode)) > -1)
            {
                // The matched text is passed on so ReplaceMemberReCalculate can skip a
                // parenthesized match that does not end with ')'.
                string OldMemberStr = Expression.Substring(Member1Start, Member1End - Member1Start);
                int OldIndex = Member1Start;
                ReplaceMemberReCalculate(ref Expression, OldMemberStr, ref Member1Start, ref Member1End);
                Index = Index + (Member1Start - OldIndex);
            }
        }
        else
        {
            while ((Index = CodeSearcher.IndexOfMemberAccess(Expression, Member1, SearchScope.Global, Index, true, memberNameKey, out MatchedText, StringRegOptions.WholeWord, StringRegOptions.IgnoreCase, StringRegExPattern.Regex, out Member1Start, out Member1End, false, false, CodeOrigin.SystemAssemblyCode)) > -1)
            {
                string OldMemberStr = Expression.Substring(Member1Start, Member1End - Member1Start);
                int OldIndex = Member1Start;
                ReplaceMemberReCalculate(ref Expression, OldMemberStr, ref Member1Start, ref Member1End);
                Index = Index + (Member1Start - OldIndex);
            }
        }

    }

    /// <summary>
    /// Rewrites the span [startIndex, endIndex) and moves endIndex to the end of the new text so
    /// the caller's search can continue after it. Method entries and renamed entries without
    /// parentheses leave the text as it is.
    /// </summary>
    internal void ReplaceMemberReCalculate(ref string Expression, string oldMemberStr, ref int startIndex, ref int endIndex)
    {

        if (Member1IsMethod)
        {
            return;
        }

        if (Member1IsParentheses && !oldMemberStr.EndsWith(")"))
        {
            return;
        }

        // The varargs note is recorded before the checks below, so it is added even when one of
        // them returns without rewriting.
        if (IsMethodWithVarargs)
        {
            ConversionNotes.AddOriginalLine();
        }

        if (IsRenamed)
        {
            if (Member1IsParentheses)
            {
                // TypeArgIndex is 1-based: it picks which call argument becomes the instance. For
                // example, with TypeArgIndex 1 and NewMember "bar", the match "Foo(x, y)" becomes
                // "x.bar" when KeepArgs is false.
                if (TypeArgIndex < 1)
                {
                    return;
                }

                int LeftParenIndex = StringHelper.IndexOfLeftGroupingChar(Expression, endIndex - 1, GroupingChar.Round);
                if (LeftParenIndex == -1)
                {
                    return;
                }

                string RelatedExpr = StringHelper.GetGroupingContents(Expression, LeftParenIndex, GroupingChar.Round).Trim();
                // An empty argument list, or fewer arguments than TypeArgIndex, leaves the text
                // unchanged.
                if (RelatedExpr.Length > 0)
                {
                    string[] RelatedExprArgs = StringHelper.SplitOutsideGrouping(RelatedExpr, ',');
                    if (RelatedExprArgs.Length < TypeArgIndex)
                    {
                        return;
                    }

                    string InstanceExpr = RelatedExprArgs[TypeArgIndex - 1].Trim();
                    string NewMemberStr;
                    if (KeepArgs)
                    {
                        // Passing an empty instance means the template word instance expands to
                        // nothing here.
                        string ArgsExprNew = GetNewArguments(Expression, LeftParenIndex, "");
                        NewMemberStr = InstanceExpr + "." + NewMember + ArgsExprNew;
                    }
                    else
                    {
                        NewMemberStr = InstanceExpr + "." + NewMember;
                    }

                    StringHelper.ReplaceRange(ref Expression, startIndex, endIndex - startIndex, NewMemberStr);
                    // endIndex must track the new length; otherwise the caller would resume inside
                    // or past the inserted text.
                    endIndex = startIndex + NewMemberStr.Length;
                }
            }
        }
        else
        {
            string NewMemberStr;

            // Not renamed: the result is OldMemberType.NewMember. For example, with OldMemberType
            // "Math", NewMember "max" and template "A2, A1", the match "Max(a, b)" becomes
            // "Math.max(b, a)".
            if (Member1IsParentheses)
            {
                if (KeepArgs)
                {
                    int LeftParenIndex = StringHelper.IndexOfLeftGroupingChar(Expression, endIndex - 1, GroupingChar.Round);
                    if (LeftParenIndex == -1)
                    {
                        return;
                    }

                    string ArgsExprNew = GetNewArguments(Expression, LeftParenIndex, "");
                    NewMemberStr = OldMemberType + "." + NewMember + ArgsExprNew;
                }
                else
                {
                    NewMemberStr = OldMemberType + "." + NewMember;
                }
            }
            else if (KeepArgs)
            {
                // Without parentheses there are no arguments to remap, so the template is inserted
                // as written and any A-number items stay literal.
                string ArgsExprNew = "(" + ArgsParenthesesReplacement + ")";
                NewMemberStr = OldMemberType + "." + NewMember + ArgsExprNew;
            }
            else
            {
                NewMemberStr = OldMemberType + "." + NewMember;
            }

            StringHelper.ReplaceRange(ref Expression, startIndex, endIndex - startIndex, NewMemberStr);
            endIndex = startIndex + NewMemberStr.Length;
        }

    }

    /// <summary>
    /// Works at a known spot: the text from startIndex to endIndex precedes the member, and
    /// ".Member1" must start exactly at endIndex. It returns false without changes for a non-method
    /// entry, for endIndex at or past the end, or when the shape differs. Parenthesized entries
    /// need '(' right after the name or a closed &lt;...&gt; followed by '(', plus exactly
    /// Member1ArgumentCount arguments. Non-parenthesized entries must not be followed by '(' or
    /// '&lt;'.
    /// </summary>
    internal bool TryReplaceInText(ref string Expression, string parentExpression, ref int startIndex, ref int endIndex)
    {

        if (!Member1IsMethod)
        {
            return false;
        }

        if (endIndex >= Expression.Length)
        {
            return false;
        }

        TextHelper.PrepareMemberAccess(ref Expression, Member1);
        int Index = -1;

        if (Member1IsParentheses)
        {
            // A generic call passes only when its closing '>' is found and '(' follows
            // immediately.
            if (Expression.Substring(endIndex).StartsWith("." + Member1 + "<"))
            {
                int Index1 = Expression.IndexOf('<', endIndex);
                int Index2 = StringHelper.IndexOfRightGroupingChar(Expression, Index1, GroupingChar.Angle);
                if (Index2 == -1)
                {
                    return false;
                }
                if (Index2 + 1 >= Expression.Length || StringHelper.GetCharAtIndex(Expression, Index2 + 1) != '(')
                {
                    return false;
                }
            }
            else if (!Expression.Substring(endIndex).StartsWith("." + Member1 + "("))
            {
                return false;
            }
            // For the ".Member1(" form this is the '(' position: in "abc.Foo(x)" with endIndex 3
            // it is 3 + 1 + 3 = 7.
            Index = endIndex + 1 + Member1.Length;
            string Expr = StringHelper.GetGroupingContents(Expression, Index, GroupingChar.Round).Trim();
            // No arguments is accepted only when Member1ArgumentCount is 0. Otherwise the count of
            // comma-separated items split by SplitOutsideGrouping must equal it exactly.
            if (Expr.Length == 0)
            {
                if (Member1ArgumentCount > 0)
                {
                    return false;
                }
            }
            else
            {
                string[] Args = StringHelper.SplitOutsideGrouping(Expr, ',');
                if (Args.Length != Member1ArgumentCount)
                {
                    return false;
                }
            }
        }
        else if (!Expression.Substring(endIndex).StartsWith("." + Member1) || Expression.Substring(endIndex).StartsWith("." + Member1 + "(") || Expression.Substring(endIndex).StartsWith("." + Member1 + "<"))
        {
            return false;
        }

        if (IsMethodWithVarargs)
        {
            ConversionNotes.AddOriginalLine();
        }

        // Renamed: the name after the dot is replaced and the preceding expression is kept.
        // Arguments are remapped or removed first because they lie after the name, so endIndex + 1
        // still points at the name when it is replaced.
        if (IsRenamed)
        {
            if (Member1IsParentheses)
            {
                if (KeepArgs)
                {
                    ReplaceArgsInText(ref Expression, Index, parentExpression);
                }
                else
                {
                    RemoveArgsFromText(ref Expression, Index);
                }
            }
            else if (KeepArgs)
            {
                // For a member without parentheses the template is inserted right after the name,
                // turning the access into a call.
                int IndexAfterMember = endIndex + ".".Length + Member1.Length;
                if (IndexAfterMember == Expression.Length)
                {
                    Expression = Expression + "(" + ArgsParenthesesReplacement + ")";
                }
                else
                {
                    Expression = Expression.Insert(IndexAfterMember, "(" + ArgsParenthesesReplacement + ")");
                }
            }

            StringHelper.ReplaceRange(ref Expression, endIndex + 1, Member1.Length, NewMember);
        }
        else
        {
            // Not renamed: everything from startIndex through the member is replaced by
            // OldMemberType.NewMember, dropping the preceding expression. For example, take
            // "abc.Foo(x)" with startIndex 0 and endIndex 3, OldMemberType "T", NewMember "bar",
            // and template "instance, A1" with parentExpression "abc". It becomes "T.bar(abc, x)";
            // with KeepArgs false it becomes "T.bar".
            string newExpression = OldMemberType + "." + NewMember;

            if (Member1IsParentheses)
            {
                if (KeepArgs)
                {
                    ReplaceArgsInText(ref Expression, Index, parentExpression);
                }
                else
                {
                    RemoveArgsFromText(ref Expression, Index);
                }
                StringHelper.ReplaceRange(ref Expression, startIndex, Index - startIndex, newExpression);
            }
            else
            {
                int IndexAfterMember = endIndex + ".".Length + Member1.Length;
                if (IndexAfterMember == Expression.Length)
                {
                    if (KeepArgs)
                    {
                        Expression = Expression + "(" + ArgsParenthesesReplacement + ")";
                    }
                }
                else if (KeepArgs)
                {
                    Expression = Expression.Insert(IndexAfterMember, "(" + ArgsParenthesesReplacement + ")");
                }
                StringHelper.ReplaceRange(ref Expression, startIndex, IndexAfterMember - startIndex, newExpression);
            }

            // Points just past the type prefix, not past the new text: in the example above
            // endIndex becomes 0 + 1 = 1, the dot before NewMember.
            endIndex = startIndex + OldMemberType.Length;
        }

        return true;

    }

    /// <summary>
    /// Deletes from the '(' at startIndex through its matching ')', inclusive; if no match is found
    /// the text is unchanged.
    /// </summary>
    private void RemoveArgsFromText(ref string Expression, int startIndex)
    {
        int EndParenIndex = StringHelper.IndexOfRightGroupingChar(Expression, startIndex, GroupingChar.Round);
        if (EndParenIndex > -1)
        {
            Expression = Expression.Remove(startIndex, 1 + EndParenIndex - startIndex);   // remove the arguments
        }
    }

    /// <summary>
    /// Replaces the whole list, both parentheses included, with the rebuilt one.
    /// </summary>
    private void ReplaceArgsInText(ref string Expression, int startIndex, string instanceExpression)
    {
        int EndParenIndex = StringHelper.IndexOfRightGroupingChar(Expression, startIndex, GroupingChar.Round);
        if (EndParenIndex > -1)
        {
            string ArgsExprNew = GetNewArguments(Expression, startIndex, instanceExpression);
            StringHelper.ReplaceRange(ref Expression, startIndex, 1 + EndParenIndex - startIndex, ArgsExprNew);
        }
    }

    /// <summary>
    /// Builds "(...)" from the template. An item of A or a, followed by an integer n, takes the nth
    /// original argument (1-based); the instance word takes instanceExpression; anything else is
    /// copied. An empty template gives "()", and startIndex -1 returns the raw template without
    /// parentheses. An item beyond the original count writes nothing but keeps its separator: "A1,
    /// A3" over "(x, y)" gives "(x, )".
    /// </summary>
    private string GetNewArguments(string Expression, int startIndex, string instanceExpression)
    {
        if (startIndex == -1)
        {
            return ArgsParenthesesReplacement;
        }

        string ArgsExprNew = "(";

        if (ArgsParenthesesReplacement.Length > 0)
        {
            string RelatedExpr = StringHelper.GetGroupingContents(Expression, startIndex, GroupingChar.Round).Trim();
            string[] RelatedExprArgs;
            if (RelatedExpr.Length > 0)
            {
                RelatedExprArgs = StringHelper.SplitOutsideGrouping(RelatedExpr, ',');
            }
            else
            {
                RelatedExprArgs = null;
            }

            string[] ArgsExprNewArgs = StringHelper.SplitOutsideGrouping(ArgsParenthesesReplacement, ',');
            for (int j = 0; j < ArgsExprNewArgs.Length; j++)
            {
                if (j > 0)
                {
                    ArgsExprNew += ", ";
                }
                ArgsExprNewArgs[j] = ArgsExprNewArgs[j].Trim();
                if (ArgsExprNewArgs[j].ToUpper().StartsWith("A") && TextHelper.IsInteger(ArgsExprNewArgs[j].Substring(1)))
                {
                    int ArgsExprNewArgIndex = TextHelper.ToInteger(ArgsExprNewArgs[j].Substring(1)) - 1;
                    if (ArgsExprNewArgIndex < RelatedExprArgs.Length)
                    {
                        ArgsExprNew += RelatedExprArgs[ArgsExprNewArgIndex].Trim();
                    }
                }
                else if (ArgsExprNewArgs[j] == TangibleMemberReplacements.INSTANCE_KEYWORD)
                {
                    ArgsExprNew += instanceExpression;
                }
                else
                {
                    ArgsExprNew += ArgsExprNewArgs[j];
                }
            }
        }

        ArgsExprNew = ArgsExprNew + ")";
        return ArgsExprNew;
    }

}
