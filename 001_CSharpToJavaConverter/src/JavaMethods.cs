/*
 * Rewrites fragments of C# source text into Java by editing a string passed by reference: members
 * of nullable and generic list types, MessageBox.Show calls, Console reads and writes,
 * String.Compare and String.Format. Each method finds a member or call by index, measures its
 * bracketed arguments with BracketHelper and SourceUtility, and replaces that span in place. Later
 * steps therefore see text that earlier steps have already rewritten. The two member converters
 * receive the member's start index and the index just past its name from the caller, and they act
 * on what follows the name. The call converters search the whole string themselves. Constructs
 * that cannot be translated exactly are recorded through ConversionNotes.
 */
using System;
using System.Collections.Generic;

internal static partial class JavaMethods
{
    /// <summary>
    /// Converts one use of a nullable-typed member whose name runs from MemberStartIndex up to
    /// AfterMemberIndex. In the first stage, which runs only for wrapper types, the operators on
    /// either side of the name are inspected, and a conversion note is added for use in a
    /// comparison, arithmetic or bitwise operation. In the second stage the member access after the
    /// name is rewritten: .HasValue becomes a null test, .Value is dropped or becomes getValue(),
    /// and GetValueOrDefault becomes a conditional expression. If none of these apply, the nullable
    /// method and declaration converters are tried.
    /// </summary>
    internal static void ConvertNullableTypeMember(ref String SourceString,
                                                   String MemberName,
                                                   String GenericType,
                                                   Boolean ConvertsToWrapperType,
                                                   Boolean ConvertsToObjectType,
                                                   ref Int32 MemberStartIndex,
                                                   ref Int32 AfterMemberIndex)
    {
        // Operator analysis runs only when the member becomes a wrapper type and not a general
        // object type.
        if (ConvertsToWrapperType && !ConvertsToObjectType)
        {
            Char LookAheadAfterMember;

            // At the end of the string the look-ahead is set to '\0', and that value reaches the
            // default branch.
            if (AfterMemberIndex == SourceString.Length)
                LookAheadAfterMember = '\0';
            else
                LookAheadAfterMember = SourceUtility.LookAheadChar(SourceString, AfterMemberIndex);

            // A following '.', '[' or '(' means the member is accessed, indexed or called rather
            // than used as an operand, so no operator analysis is done.
            switch (LookAheadAfterMember)
            {
                case '.':
                case '[':
                case '(':
                    break;
                default:
                    // This is the text before the member with trailing whitespace removed, so an
                    // operator directly before the name can be tested with EndsWith. For example,
                    // with "a + x" and x starting at index 4, the result is "a +", which flags
                    // arithmetic.
                    String SourceStringBeforeMemberIndex = SourceString.Substring(0, MemberStartIndex).TrimEnd();
                    Boolean InvolvesBitwiseOperation = false;
                    Boolean InvolvesArithmeticOperation = false;
                    Boolean InvolvesComparisonOperation = false;

                    // The tests run in order and the first match wins. "&&" and "||" are excluded
                    // so that logical operators are not counted as bitwise. A plain assignment
                    // matches none of the tests, so x in "y = x" is not flagged here.
                    if (SourceStringBeforeMemberIndex.EndsWith("&", StringComparison.Ordinal) && !SourceStringBeforeMemberIndex.EndsWith("&&", StringComparison.Ordinal))
                        InvolvesBitwiseOperation = true;
                    else if (SourceStringBeforeMemberIndex.EndsWith("|", StringComparison.Ordinal) && !SourceStringBeforeMemberIndex.EndsWith("||", StringComparison.Ordinal))
                        InvolvesBitwiseOperation = true;
                    else if (SourceStringBeforeMemberIndex.EndsWith("+", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith("-", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith("/", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith("*", StringComparison.Ordinal))
                        InvolvesArithmeticOperation = true;
                    else if (SourceStringBeforeMemberIndex.EndsWith("==", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith("!=", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith(">=", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith("<=", StringComparison.Ordinal) || SourceStringBeforeMemberIndex.EndsWith("<", StringComparison.Ordinal))
                        InvolvesComparisonOperation = true;
                    else if (SourceStringBeforeMemberIndex.EndsWith(">", StringComparison.Ordinal))
                    {
                        // A trailing '>' may close a generic argument list rather than be a
                        // greater-than operator. The matching '<' is located, and if the word
                        // before it is Nullable, as in "Nullable<int> x", the '>' is taken as part
                        // of a type; in every other case it counts as a comparison.
                        Int32 AngleBracketIndex = SourceString.LastIndexOf(">", MemberStartIndex, StringComparison.Ordinal);
                        Int32 IndexOfBracketCloseBefore = BracketHelper.FindOpeningBracket(SourceString, AngleBracketIndex, eChar.Angle);

                        Boolean InvolvesNullableType = false;
                        // When FindOpeningBracket returns -1 there is no matching '<',
                        // InvolvesNullableType stays false and the '>' is treated as a comparison.
                        if (IndexOfBracketCloseBefore > -1 && SourceString.Substring(0, IndexOfBracketCloseBefore).TrimEnd().EndsWith("Nullable", StringComparison.Ordinal))
                            InvolvesNullableType = true;

                        if (!InvolvesNullableType)
                            InvolvesComparisonOperation = true;
                    }

                    // The text after the member is examined only when nothing was found before it
                    // and some text actually follows the member.
                    if (AfterMemberIndex < SourceString.Length &&
                        !InvolvesBitwiseOperation && !InvolvesComparisonOperation && !InvolvesArithmeticOperation)
                    {
                        Char LookAheadForOperatorBefore;

                        // At index 0 there is no preceding character, so '\0' is used and the
                        // default branch runs.
                        if (MemberStartIndex == 0)
                            LookAheadForOperatorBefore = '\0';
                        else
                            LookAheadForOperatorBefore = SourceUtility.LookBehindChar(SourceString, MemberStartIndex - 1);

                        // When the name is preceded by '.', ']' or ')', it is a member of a larger
                        // expression such as "obj.x", and the operator after it is not analysed.
                        switch (LookAheadForOperatorBefore)
                        {
                            case '.':
                            case ']':
                            case ')':
                                break;
                            default:
                                // This is the text after the member with leading whitespace
                                // removed. For "x * 2" with x ending before index 1, the result is
                                // "* 2", which sets the arithmetic flag.
                                String SourceStringAfterMemberIndex = SourceString.Substring(AfterMemberIndex).TrimStart();

                                if (SourceStringAfterMemberIndex.StartsWith("&", StringComparison.Ordinal) && !SourceStringAfterMemberIndex.StartsWith("&&", StringComparison.Ordinal))
                                    InvolvesBitwiseOperation = true;
                                else if (SourceStringAfterMemberIndex.StartsWith("|", StringComparison.Ordinal) && !SourceStringAfterMemberIndex.StartsWith("||", StringComparison.Ordinal))
                                    InvolvesBitwiseOperation = true;
                                else if (SourceStringAfterMemberIndex.StartsWith("+", StringComparison.Ordinal) || SourceStringAfterMemberIndex.StartsWith("-", StringComparison.Ordinal) || SourceStringAfterMemberIndex.StartsWith("/", StringComparison.Ordinal) || SourceStringAfterMemberIndex.StartsWith("*", StringComparison.Ordinal))
                                    InvolvesArithmeticOperation = true;
                                else
                                {
                                    // Each two-character comparison operator is tested before its
                                    // one-character prefix, so ">=" is never read as ">".
                                    String Operator = "";
                                    if (SourceStringAfterMemberIndex.StartsWith("==", StringComparison.Ordinal))
                                        Operator = "==";
                                    else if (SourceStringAfterMemberIndex.StartsWith("!=", StringComparison.Ordinal))
                                        Operator = "!=";
                                    else if (SourceStringAfterMemberIndex.StartsWith(">=", StringComparison.Ordinal))
                                        Operator = ">=";
                                    else if (SourceStringAfterMemberIndex.StartsWith(">", StringComparison.Ordinal))
                                        Operator = ">";
                                    else if (SourceStringAfterMemberIndex.StartsWith("<=", StringComparison.Ordinal))
                                        Operator = "<=";
                                    else if (SourceStringAfterMemberIndex.StartsWith("<", StringComparison.Ordinal))
                                        Operator = "<";
                                    else
                                        Operator = "";

                                    // A comparison with the null keyword, or with nothing after
                                    // the operator, is not flagged. For example, "x == null" sets
                                    // nothing, while "x == 5" sets the comparison flag.
                                    if (Operator.Length > 0)
                                    {
                                        // The operator is searched for from AfterMemberIndex, so
                                        // the match is the one that opens the trimmed remainder.
                                        // The index passed on is that of the operator's last
                                        // character; for "==" starting at index 5 it is 6.
                                        Int32 ComparisonOperatorIndex = SourceString.IndexOf(Operator, AfterMemberIndex, StringComparison.Ordinal);
                                        String SourceStringAfterOperator = ExpressionHelper.GetSourceAfterIndex(SourceString, ComparisonOperatorIndex + Operator.Length - 1).Trim();
                                        if (SourceStringAfterOperator.Length > 0 && SourceStringAfterOperator != JavaKeywords.Null)
                                            InvolvesComparisonOperation = true;
                                    }
                                }
                                break;
                        }
                    }

                    // At most one note is added per member: comparison takes precedence over
                    // arithmetic, and arithmetic over bitwise.
                    if (InvolvesComparisonOperation)
                        ConversionNotes.AddNote(Eum_ConversionOption.ComparisonInvolvingNullableTypeInstances);
                    else if (InvolvesArithmeticOperation)
                        ConversionNotes.AddNote(Eum_ConversionOption.ArithmeticOperationInvolvingNullableTypeInstances);
                    else if (InvolvesBitwiseOperation)
                        ConversionNotes.AddNote(Eum_ConversionOption.BitwiseOperationInvolvingNullableTypeInstances);
                    break;
            }

        }

        // The second stage runs whether or not the first stage did. Its branches are exclusive and
        // tried in order, so a .HasValue match stops the .Value, GetValueOrDefault and fallback
        // checks.
        if (AfterMemberIndex < SourceString.Length &&
            SourceString.Substring(AfterMemberIndex).StartsWith(".HasValue", StringComparison.Ordinal))
        {
            // Any ".HasValue == true" is first shortened to ".HasValue", so the rewrite below
            // yields a plain null test rather than a test followed by "== true".
            SourceUtility.ReplaceOccurrence(ref SourceString, ".HasValue == true", ".HasValue", true, false, true);

            // A '!' directly before the name negates the test, so "!x.HasValue" is replaced, from
            // the '!' through the end of HasValue, by "x == null". Without the '!', "x.HasValue"
            // becomes "x != null".
            if (MemberStartIndex > 0 && SourceUtility.LookBehindChar(SourceString, MemberStartIndex - 1) == '!')
            {
                Int32 NotOperatorIndex = SourceString.LastIndexOf('!', MemberStartIndex);
                // This is the index of the last character of ".HasValue", so the replaced length
                // counts from the '!' to that character inclusive.
                Int32 HasValueEndIndex = AfterMemberIndex + ".HasValue".Length - 1;
                SourceUtility.ReplaceAt(ref SourceString, NotOperatorIndex, HasValueEndIndex - NotOperatorIndex + 1, MemberName + " == null");
            }
            else
                SourceUtility.ReplaceAt(ref SourceString, AfterMemberIndex, ".HasValue".Length, " != null");
        }
        else if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".Value", StringComparison.Ordinal) && (ConvertsToWrapperType || ConvertsToObjectType))
            SourceString = SourceString.Remove(AfterMemberIndex, ".Value".Length);
        else if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".Value", StringComparison.Ordinal) && MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "Value", "getValue()"))
        { }
        else if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".GetValueOrDefault(", StringComparison.Ordinal))
        {
            // With no argument, "x.GetValueOrDefault()" becomes "(x == null ? D : x)", where D is
            // the default that TypeConversion gives for the converted generic type, or "null" when
            // that default is empty. With one argument, "x.GetValueOrDefault(5)" becomes "(x ==
            // null ? 5 : x)". With more than one argument the call is left unchanged.
            Int32 OpenBracket = SourceString.IndexOf('(', AfterMemberIndex);
            Int32 CloseBracket = BracketHelper.FindClosingBracket(SourceString, OpenBracket, eChar.Round);
            // A call whose closing bracket cannot be found is left as it is, and no later branch
            // is tried.
            if (CloseBracket == -1)
                return;

            String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracket, CloseBracket).Trim();
            if (SourceInBrackets.Length == 0)
            {
                // The generic type is converted to its Java name first, so the default value is
                // looked up for the Java type. Angle brackets and spaces are then trimmed from
                // both ends, leaving the bare type name.
                TypeConversion.ConvertTypeName(ref GenericType);
                String GenericTypeWithoutTriangleBrackets = GenericType.TrimStart(new Char[] { '<', ' ' }).TrimEnd(new Char[] { '>', ' ' });
                String ReplacementValueInNullExpression = TypeConversion.GetDefaultValue(GenericTypeWithoutTriangleBrackets);
                if (ReplacementValueInNullExpression.Length == 0)
                    ReplacementValueInNullExpression = "null";

                // The replaced span runs from the member name through the closing bracket, so both
                // the name and the call end up inside the parenthesised expression.
                SourceUtility.ReplaceAt(ref SourceString, MemberStartIndex, 1 + CloseBracket - MemberStartIndex, "(" + MemberName + " == null ? " + ReplacementValueInNullExpression + " : " + MemberName + ")");
            }
            else if (SourceUtility.SplitArguments(SourceInBrackets, ',').Length == 1)
                SourceUtility.ReplaceAt(ref SourceString, MemberStartIndex, 1 + CloseBracket - MemberStartIndex, "(" + MemberName + " == null ? " + SourceInBrackets + " : " + MemberName + ")");
        }
        else if (!ConvertsToObjectType && ConvertNullableMethod(ref SourceString, MemberName, Eum_NumericalTypes.None, ref MemberStartIndex, ref AfterMemberIndex))
        { }
        else if (!ConvertsToWrapperType && !ConvertsToObjectType)
            ConvertNullableDeclaration(ref SourceString, MemberName, Eum_NumericalTypes.None, MemberStartIndex, AfterMemberIndex);
    }

    /// <summary>
    /// Maps a List member access or call that follows MemberName to its Java collection form. The
    /// checks are tried in a fixed order, and most return after the first successful rewrite, so an
    /// earlier pattern takes priority over a later one. GenericType is the element type in angle
    /// brackets, or empty when it is unknown, and it affects only how ToArray is converted.
    /// </summary>
    internal static void ConvertGenericListMember(ref String SourceString,
                                                  String MemberName,
                                                  Int32 MemberStartIndex,
                                                  Int32 AfterMemberIndex,
                                                  String GenericType)
    {
        // ReplaceMember reports whether it made a replacement, and each step below uses that
        // result to decide whether to stop.
        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "ForEach(", "forEach("))
            return;

        if (AfterMemberIndex < SourceString.Length)
        {
            // This is the first '(' after the member. It is used only when the member is a ToArray
            // call, and then it is that call's own bracket.
            Int32 OpenBracket = SourceString.IndexOf('(', AfterMemberIndex);
            if (GenericType.Length > 0)
            {
                // Java's toArray needs an array argument to return a typed array, so with a known
                // element type "list.ToArray()" becomes "list.toArray(new T[0])". The argument is
                // inserted after the '(' before the name is changed; the insertion lies after the
                // name, so AfterMemberIndex stays valid.
                if (SourceString.Substring(AfterMemberIndex).StartsWith(".ToArray()", StringComparison.Ordinal))
                {
                    String GenericTypeWithoutTriangleBrackets = GenericType.TrimStart(new Char[] { '<', ' ' }).TrimEnd(new Char[] { '>', ' ' });
                    SourceString = SourceString.Insert(OpenBracket+1, "new " + GenericTypeWithoutTriangleBrackets + "[0]");
                    SourceUtility.ReplaceAt(ref SourceString, AfterMemberIndex, ".ToArray".Length, ".toArray");
                    return;
                }
            }
            else
            {
                if (SourceString.Substring(AfterMemberIndex).StartsWith(".ToArray()", StringComparison.Ordinal))
                {
                    // Without an element type, the inserted array is Object[0].
                    SourceString = SourceString.Insert(OpenBracket + 1, "new Object[0]");
                    SourceUtility.ReplaceAt(ref SourceString, AfterMemberIndex, ".ToArray".Length, ".toArray");
                    return;
                }
                else if (SourceString.Substring(AfterMemberIndex).StartsWith(".ToArray(", StringComparison.Ordinal))
                {
                    // A single argument ending in ".class" names the element type, so
                    // "list.ToArray(Foo.class)" becomes "list.toArray(new Foo[0])". The
                    // replacement covers the span from the dot after the member through the
                    // closing bracket.
                    Int32 CloseBracket = BracketHelper.FindClosingBracket(SourceString, OpenBracket, eChar.Round);
                    if (CloseBracket > -1)
                    {
                        String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracket, CloseBracket).Trim();
                        if (SourceInBrackets.Length > 0 && SourceUtility.SplitArguments(SourceInBrackets, ',').Length == 1 && SourceInBrackets.EndsWith(".class", StringComparison.Ordinal))
                        {
                            // The last dot splits off ".class", leaving a type name that may
                            // itself be qualified, such as "a.b.Foo".
                            Int32 IndexOfDot = SourceInBrackets.LastIndexOf('.');
                            String TypeName = SourceInBrackets.Substring(0, IndexOfDot);
                            SourceUtility.ReplaceAt(ref SourceString, AfterMemberIndex, 1+ CloseBracket - AfterMemberIndex, ".toArray(new " + TypeName + "[0])");
                            return;
                        }
                    }               
                }
            }
        }

        // Members common to collections are handled by ConvertCollectionMember, and when it
        // reports success no list-specific conversion is tried.
        if (ConvertCollectionMember(ref SourceString, MemberName, MemberStartIndex, AfterMemberIndex))
            return;

        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "TrimExcess()", "trimToSize()"))
            return;

        // Only an assignment to Capacity, such as "list.Capacity = 10", is converted, into a call
        // to ensureCapacity; reading the property is left untouched. The +1 skips the dot so that
        // the index points at the property name.
        if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".Capacity", StringComparison.Ordinal))
        {
            String BeforeAssignment;
            String AssignedValue;
            if (MemberConversion.IsPropertyAssignment(SourceString, "Capacity", AfterMemberIndex + 1, out BeforeAssignment, out AssignedValue))
                MemberConversion.ConvertPropertyAssignment(ref SourceString, "Capacity", AfterMemberIndex + 1, AssignedValue, BeforeAssignment, "ensureCapacity");

            return;
        }

        // The getItem( and setItem( forms of element access are mapped to the List methods get and
        // set.
        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "getItem(", "get("))
            return;
        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "setItem(", "set("))
            return;

        // AddRange is mapped to addAll, and the argument list is kept.
        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "AddRange", "addAll"))
            return;

        // "list.Reverse()" becomes the static call "java.util.Collections.reverse(list)". The
        // replaced span runs from the member start to the first ')' after it, which for an empty
        // argument list is the call's own bracket.
        if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".Reverse()", StringComparison.Ordinal))
        {
            Int32 CloseBracket = SourceString.IndexOf(')', AfterMemberIndex);
            SourceUtility.ReplaceAt(ref SourceString, MemberStartIndex, (1+CloseBracket) - MemberStartIndex, "java.util.Collections.reverse(" + MemberName + ")");
        }

        // "list.Sort(cmp)" becomes "java.util.Collections.sort(list, cmp)". Only the part up to
        // and including '(' is replaced, so the original arguments and closing bracket stay in
        // place. ", " is added only when arguments exist, so "list.Sort()" gives
        // "java.util.Collections.sort(list)".
        if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".Sort(", StringComparison.Ordinal))
        {
            Int32 OpenBracketIndex = SourceString.IndexOf('(', AfterMemberIndex);
            Int32 CloseBracketIndex = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
            if (CloseBracketIndex > -1)
            {
                String NewString = "java.util.Collections.sort(" + MemberName;
                String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, CloseBracketIndex).Trim();
                if (SourceInBrackets.Length > 0)
                    NewString += ", ";

                SourceUtility.ReplaceAt(ref SourceString, MemberStartIndex, (1+OpenBracketIndex) - MemberStartIndex, NewString);
            }
        }

        // RemoveAt and Insert take the index first, like Java's remove and add, so only the names
        // change.
        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "RemoveAt", "remove"))
            return;

        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "Insert", "add"))
            return;

        if (MemberConversion.ReplaceMember(ref SourceString, AfterMemberIndex, "IndexOf", "indexOf"))
            return;

        // C# RemoveRange takes an index and a count, while Java's removeRange takes a start index
        // and an end index, so the second argument becomes the index plus the count.
        if (AfterMemberIndex < SourceString.Length && SourceString.Substring(AfterMemberIndex).StartsWith(".RemoveRange(", StringComparison.Ordinal))
        {
            Int32 OpenBracket = SourceString.IndexOf('(', AfterMemberIndex);
            String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracket, eChar.Round);
            if (SourceInBrackets.Length > 0)
            {
                String[] ArgumentList = SourceUtility.SplitArguments(SourceInBrackets, ',');
                if (ArgumentList.Length == 2)
                {
                    String Argument1 = ArgumentList[0].Trim();
                    String Argument2 = ArgumentList[1].Trim();
                    String NewArgument2;

                    Eum_NumericalTypes NumericalType1;
                    Eum_NumericalTypes NumericalType2;

                    // Two int literals are folded into one value: "RemoveRange(2, 3)" becomes
                    // "removeRange(2, 5)". In all other cases the sum is written out, so
                    // "RemoveRange(i, n)" becomes "removeRange(i, n + i)".
                    if (NumericHelper.IsNumericLiteral(Argument1, out NumericalType1) && NumericalType1 == Eum_NumericalTypes.Int && NumericHelper.IsNumericLiteral(Argument2, out NumericalType2) && NumericalType2 == Eum_NumericalTypes.Int)
                    {
                        Int32 Num = NumericHelper.GetIntegerValue(Argument2) + NumericHelper.GetIntegerValue(Argument1);
                        NewArgument2 = Num.ToString();
                    }
                    else
                        NewArgument2 = Argument2 + " + " + Argument1;

                    String Replacement = Argument1 + ", " + NewArgument2;
                    Int32 CloseBracket = BracketHelper.FindClosingBracket(SourceString, OpenBracket, eChar.Round);

                    // The arguments are replaced before the name. The name lies before the
                    // brackets and keeps its length, so neither replacement shifts the index used
                    // by the other.
                    SourceUtility.ReplaceAt(ref SourceString, OpenBracket + 1, CloseBracket - OpenBracket - 1, Replacement);
                    SourceUtility.ReplaceAt(ref SourceString, AfterMemberIndex, ".RemoveRange".Length, ".removeRange");
                }
            }
        }
    }

    /// <summary>
    /// Turns the first MessageBox.Show call into JOptionPane.showConfirmDialog. Before that,
    /// qualified Windows Forms names are shortened and DialogResult values are mapped to
    /// JOptionPane option constants. The call is left unchanged when it has RetryCancel or
    /// AbortRetryIgnore buttons, more than five arguments, no arguments, or an unbalanced bracket.
    /// </summary>
    private static void ConvertMessageBox(ref String SourceString)
    {
        // Qualified names are shortened first, so the patterns below only need to match the short
        // forms.
        SourceUtility.ReplaceAll(ref SourceString, "System.Windows.Forms.MessageBox", "MessageBox", true, false, false);
        SourceUtility.ReplaceAll(ref SourceString, "System.Windows.Forms.DialogResult", "DialogResult", true, false, false);
        SourceUtility.ReplaceAll(ref SourceString, "System.Windows.Forms.MessageBoxButtons", "MessageBoxButtons", true, false, false);
        SourceUtility.ReplaceAll(ref SourceString, "System.Windows.Forms.MessageBoxIcon", "MessageBoxIcon", true, false, false);

        SourceUtility.ReplaceAll(ref SourceString, "DialogResult.OK", "JOptionPane.OK_OPTION", true, false, false);
        SourceUtility.ReplaceAll(ref SourceString, "DialogResult.Cancel", "JOptionPane.CANCEL_OPTION", true, false, false);
        SourceUtility.ReplaceAll(ref SourceString, "DialogResult.Yes", "JOptionPane.YES_OPTION", true, false, false);
        SourceUtility.ReplaceAll(ref SourceString, "DialogResult.No", "JOptionPane.NO_OPTION", true, false, false);

        Int32 MessageBoxIndex = SourceUtility.FindWord(SourceString, "MessageBox.Show", 0, false, true);
        if (MessageBoxIndex == -1 || SourceUtility.LookAheadChar(SourceString, MessageBoxIndex + "MessageBox.Show".Length) != '(')
            return;

        Int32 OpenBracketIndex = SourceString.IndexOf('(', MessageBoxIndex);
        Int32 CloseBracketIndex = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
        if (CloseBracketIndex == -1)
            return;

        String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, CloseBracketIndex).Trim();
        if (SourceInBrackets.Length == 0)
            return;

        if (SourceInBrackets.Contains("MessageBoxButtons.RetryCancel") || SourceInBrackets.Contains("MessageBoxButtons.AbortRetryIgnore"))
            return;     //No equivalent in Java's JOptionPane

        String[] ArgumentList = SourceUtility.SplitArguments(SourceInBrackets, ',');
        if (ArgumentList.Length > 5)
            return;

        // The arguments are rebuilt according to their count, and a leading "null" fills
        // JOptionPane's first parameter, the parent component. For example,
        // 'MessageBox.Show("Sure?", "Title", MessageBoxButtons.YesNo)' becomes
        // 'JOptionPane.showConfirmDialog(null, "Sure?", "Title", JOptionPane.YES_NO_OPTION)'.
        String NewArguments = "";
        switch (ArgumentList.Length)
        {
            case 1:
                NewArguments = "null, " + ArgumentList[0].Trim();
                break;
            case 2:
                NewArguments = "null, " + ArgumentList[0].Trim() + ", " + ArgumentList[1].Trim();
                NewArguments += ", JOptionPane.DEFAULT_OPTION";
                break;
            case 3:
                if (ArgumentList[2].Contains("MessageBoxButtons"))
                {
                    String NewArgument3 = ConvertMessageBoxButtons(ArgumentList[2].Trim());
                    NewArguments = "null, " + ArgumentList[0].Trim() + ", " + ArgumentList[1].Trim() + ", " + NewArgument3;
                }
                else
                {
                    // Three arguments without a buttons value are passed on unchanged, with a
                    // default option added after them.
                    NewArguments = SourceInBrackets;
                    NewArguments += ", JOptionPane.DEFAULT_OPTION";
                }
                break;
            // With four or five arguments, a MessageBoxButtons value in the fourth position marks
            // the first argument as an owner window. In that case the first three arguments are
            // kept as they are and no null is prepended.
            case 4:
                if (ArgumentList[3].Contains("MessageBoxButtons"))
                {
                    String NewArgument4 = ConvertMessageBoxButtons(ArgumentList[3].Trim());
                    NewArguments = ArgumentList[0].Trim() + ", " + ArgumentList[1].Trim() + ", " + ArgumentList[2].Trim() + ", " + NewArgument4;
                }
                else
                {
                    // When the fourth argument is not a buttons value, the arguments are read as
                    // text, caption, buttons and icon.
                    String NewArgument3 = ConvertMessageBoxButtons(ArgumentList[2].Trim());
                    String NewArgument4 = ConvertMessageBoxIcon(ArgumentList[3].Trim());
                    NewArguments = "null, " + ArgumentList[0].Trim() + ", " + ArgumentList[1].Trim() + ", " + NewArgument3 + ", " + NewArgument4;
                }
                break;
            case 5:
                if (ArgumentList[3].Contains("MessageBoxButtons"))
                {
                    String NewArgument4 = ConvertMessageBoxButtons(ArgumentList[3].Trim());
                    String NewArgument5 = ConvertMessageBoxIcon(ArgumentList[4].Trim());
                    NewArguments = ArgumentList[0].Trim() + ", " + ArgumentList[1].Trim() + ", " + ArgumentList[2].Trim() + ", " + NewArgument4 + ", " + NewArgument5;
                }
                else
                {
                    String NewArgument3 = ConvertMessageBoxButtons(ArgumentList[2].Trim());
                    String NewArgument4 = ConvertMessageBoxIcon(ArgumentList[3].Trim());
                    NewArguments = "null, " + ArgumentList[0].Trim() + ", " + ArgumentList[1].Trim() + ", " + NewArgument3 + ", " + NewArgument4;
                }
                break;
        }

        // Every count from one to five sets NewArguments, so this test excludes only other counts.
        // The whole call, from "MessageBox" through ')', is then replaced.
        if (NewArguments.Length > 0)
            SourceUtility.ReplaceAt(ref SourceString, MessageBoxIndex, 1+CloseBracketIndex - MessageBoxIndex, "JOptionPane.showConfirmDialog(" + NewArguments + ")");
    }

    /// <summary>
    /// Maps a MessageBoxIcon constant, compared exactly as the caller passes it after trimming, to
    /// a JOptionPane message type. Any other value gives PLAIN_MESSAGE.
    /// </summary>
    private static String ConvertMessageBoxIcon(String MessageBoxIcon)
    {
        if (MessageBoxIcon == "MessageBoxIcon.Error")
            return "JOptionPane.ERROR_MESSAGE";
        else if (MessageBoxIcon == "MessageBoxIcon.Question")
            return "JOptionPane.QUESTION_MESSAGE";
        else if (MessageBoxIcon == "MessageBoxIcon.Exclamation")
            return "JOptionPane.WARNING_MESSAGE";
        else if (MessageBoxIcon == "MessageBoxIcon.Information")
            return "JOptionPane.INFORMATION_MESSAGE";
        else
            return "JOptionPane.PLAIN_MESSAGE";
    }

    /// <summary>
    /// Maps a MessageBoxButtons constant, compared exactly, to a JOptionPane option type, and
    /// returns an empty string for any other value.
    /// </summary>
    private static String ConvertMessageBoxButtons(String MessageBoxButtons)
    {
        if (MessageBoxButtons == "MessageBoxButtons.OK")
            return "JOptionPane.DEFAULT_OPTION";
        else if (MessageBoxButtons == "MessageBoxButtons.OKCancel")
            return "JOptionPane.OK_CANCEL_OPTION";
        else if (MessageBoxButtons == "MessageBoxButtons.YesNo")
            return "JOptionPane.YES_NO_OPTION";
        else if (MessageBoxButtons == "MessageBoxButtons.YesNoCancel")
            return "JOptionPane.YES_NO_CANCEL_OPTION";
        else
            return "";
    }

    /// <summary>
    /// Normalises the spellings of Console, then converts Write and WriteLine for standard output
    /// and standard error, followed by Read and ReadLine. RequiresScannerImport is only ever set to
    /// true here, never reset.
    /// </summary>
    private static void ConvertConsoleMethods(ref String SourceString, ref Boolean RequiresScannerImport)
    {
        // The aliases that go through Out and In are folded into the short forms, so each
        // conversion below needs only one pattern.
        SourceUtility.ReplaceAll(ref SourceString, "System.Console", "Console", true, false, true);
        SourceUtility.ReplaceAll(ref SourceString, "Console.Out.Write", "Console.Write", true, false, true);
        SourceUtility.ReplaceAll(ref SourceString, "Console.Out.WriteLine", "Console.WriteLine", true, false, true);
        SourceUtility.ReplaceAll(ref SourceString, "Console.In.Read", "Console.Read", true, false, true);
        SourceUtility.ReplaceAll(ref SourceString, "Console.In.ReadLine", "Console.ReadLine", true, false, true);

        // Each of these calls converts at most one call, the first one found, and only when the
        // fragment begins with that call.
        ConvertConsoleWrite(ref SourceString, "Console.Write", "System.out");
        ConvertConsoleWriteLine(ref SourceString, "Console.WriteLine", "System.out");
        ConvertConsoleWrite(ref SourceString, "Console.Error.Write", "System.err");
        ConvertConsoleWriteLine(ref SourceString, "Console.Error.WriteLine", "System.err");

        SourceUtility.ReplaceAll(ref SourceString, "Console.Read(", "System.in.read(", true, false, true);
       
        // ReadLine becomes a Scanner reading System.in, and the flag tells the caller that the
        // Scanner import is needed.
        if (SourceUtility.FindWord(SourceString, "Console.ReadLine", 0, false, true) > -1)
        {
            RequiresScannerImport = true;
            SourceUtility.ReplaceAll(ref SourceString, "Console.ReadLine(", "new Scanner(System.in).nextLine(", true, false, true);
        }
    }

    /// <summary>
    /// Converts a Write call that opens the fragment. A single argument becomes print, and a
    /// string-literal format with further arguments becomes printf, with the format converted by
    /// ConvertFormatString. The method returns true when it rewrote the call and false when it left
    /// the call as it was.
    /// </summary>
    private static Boolean ConvertConsoleWrite(ref String SourceString, 
                                               String WriteMethod,
                                               String JavaStream)
    {      
        Int32 WriteMethodIndex = SourceUtility.FindWord(SourceString, WriteMethod, 0, false, ConversionSettings.SourceProgram != Eum_SourceProgram.VBCode);
        if (WriteMethodIndex > -1)
        {
            // Only a call at the start of the fragment, after leading whitespace, is converted; a
            // Write found anywhere else makes the method return false.
            if (!SourceUtility.StartsWithWord(SourceString.TrimStart(), WriteMethod, false, ConversionSettings.SourceProgram != Eum_SourceProgram.VBCode))
                return false;

            if (SourceUtility.LookAheadChar(SourceString, WriteMethodIndex + WriteMethod.Length) == '(')
            {
                Int32 OpenBracketIndex = SourceString.IndexOf('(', WriteMethodIndex);
                String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, eChar.Round).Trim();
                // A Write call with no argument is left unconverted.
                if (SourceInBrackets.Length == 0)
                    return false;

                String[] Arguments = SourceUtility.SplitArguments(SourceInBrackets, ',');
                // A single argument is printed as it is: "Console.Write(x)" becomes
                // "System.out.print(x)".
                if (Arguments.Length == 1)
                {
                    SourceUtility.ReplaceAt(ref SourceString, WriteMethodIndex, WriteMethod.Length, JavaStream + ".print");
                    return true;
                }

                String Argument1 = Arguments[0].Trim();

                // With several arguments, only a string literal in first position can become a
                // printf format; a call such as "Console.Write(fmt, n)", whose format is a
                // variable, returns false.
                if (!Argument1.StartsWith("\"", StringComparison.Ordinal) || !Argument1.EndsWith("\"", StringComparison.Ordinal))
                    return false;

                String ReplacementString = ConvertFormatString(Argument1);

                Int32 CloseBracket = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
                if (CloseBracket == -1)
                    return false;

                // The literal is replaced before the method name. The literal lies after
                // WriteMethodIndex, so that index stays correct for the name replacement.
                SourceUtility.ReplaceOccurrence(ref SourceString, Argument1, ReplacementString, false, false, true);
                SourceUtility.ReplaceAt(ref SourceString, WriteMethodIndex, WriteMethod.Length, JavaStream + ".printf");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Works like ConvertConsoleWrite, except that an empty call or a single argument becomes
    /// println, and a formatted call becomes printf with a line break appended to its format.
    /// </summary>
    private static Boolean ConvertConsoleWriteLine(ref String SourceString,
                                                   String WriteLineMethod,
                                                   String JavaStream)
    {
        Int32 WriteLineMethodIndex = SourceUtility.FindWord(SourceString, WriteLineMethod, 0, false, ConversionSettings.SourceProgram != Eum_SourceProgram.VBCode);
        if (WriteLineMethodIndex > -1)
        {
            // Unlike the Write conversion, the last argument to StartsWithWord here is always true
            // instead of depending on the source language.
            if (!SourceUtility.StartsWithWord(SourceString.TrimStart(), WriteLineMethod, false, true))
                return false;

            if (SourceUtility.LookAheadChar(SourceString, WriteLineMethodIndex + WriteLineMethod.Length) == '(')
            {
                Int32 OpenBracketIndex = SourceString.IndexOf('(', WriteLineMethodIndex);
                String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, eChar.Round).Trim();
                if (SourceInBrackets.Length == 0)
                {
                    // "Console.WriteLine()" becomes "System.out.println()".
                    SourceUtility.ReplaceAt(ref SourceString, WriteLineMethodIndex, WriteLineMethod.Length, JavaStream + ".println");
                    return true;
                }

                String[] Arguments = SourceUtility.SplitArguments(SourceInBrackets, ',');
                if (Arguments.Length == 1)
                {
                    SourceUtility.ReplaceAt(ref SourceString, WriteLineMethodIndex, WriteLineMethod.Length, JavaStream + ".println");
                    return true;
                }

                String Argument1 = Arguments[0].Trim();

                if (!Argument1.StartsWith("\"", StringComparison.Ordinal) || !Argument1.EndsWith("\"", StringComparison.Ordinal))
                    return false;

                String ReplacementString = ConvertFormatString(Argument1);

                Int32 CloseBracket = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
                if (CloseBracket == -1)
                    return false;

                // printf adds no line break, so '+ "\r\n"' is concatenated after the converted
                // format literal, giving '<format> + "\r\n"'.
                ReplacementString += " + \"\\r\\n\"";

                SourceUtility.ReplaceOccurrence(ref SourceString, Argument1, ReplacementString, false, false, true);
                SourceUtility.ReplaceAt(ref SourceString, WriteLineMethodIndex, WriteLineMethod.Length, JavaStream + ".printf");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rewrites String.Compare calls with two or three arguments into compareTo or
    /// compareToIgnoreCase on the first argument. After each match, the search resumes one
    /// character past the position of that match.
    /// </summary>
    private static void ConvertStringCompare(ref String SourceString)
    {
        SourceUtility.ReplaceAll(ref SourceString, "System.String.Compare", "String.Compare", true, false, true);
        // Lower-case "string" is the C# keyword alias, so it is folded into "String" only for C#
        // source.
        if (ConversionSettings.SourceProgram == Eum_SourceProgram.CSharpCode)
            SourceUtility.ReplaceAll(ref SourceString, "string.Compare", "String.Compare", true, false, true);

        Int32 SearchStartIndex = -1;
        while ((SearchStartIndex = SourceUtility.FindWord(SourceString, "String.Compare", SearchStartIndex+1, false, true)) > -1)
        {
            if (SourceUtility.LookAheadChar(SourceString, SearchStartIndex + "String.Compare".Length) == '(')
            {
                Int32 OpenBracketIndex = SourceString.IndexOf('(', SearchStartIndex);
                Int32 CloseBracketIndex = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
                
                if (CloseBracketIndex == -1)
                    continue;

                String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, CloseBracketIndex).Trim();
                if (SourceInBrackets.Length == 0)
                    continue;

                String[] Arguments = SourceUtility.SplitArguments(SourceInBrackets, ',');

                // "String.Compare(a, b)" becomes "a.compareTo(b)", and "String.Compare(a, b,
                // true)" becomes "a.compareToIgnoreCase(b)". A third argument other than the
                // literal true, or any other argument count, leaves the call unchanged.
                if (Arguments.Length == 2)
                    SourceUtility.ReplaceAt(ref SourceString, SearchStartIndex, CloseBracketIndex + 1 - SearchStartIndex, Arguments[0].Trim() +".compareTo(" + Arguments[1].Trim() + ")");
                else if (Arguments.Length == 3 && Arguments[2].Trim() == "true")
                    SourceUtility.ReplaceAt(ref SourceString, SearchStartIndex, CloseBracketIndex + 1 - SearchStartIndex, Arguments[0].Trim() + ".compareToIgnoreCase(" + Arguments[1].Trim() + ")");
            }

        }
    }

    /// <summary>
    /// Works in three passes. First, "expr.ToString(format)" calls with a format literal are turned
    /// into String.Format calls. Second, each String.Format call with a braced format literal has
    /// that literal converted by ConvertFormatString and its name changed to String.format.
    /// Finally, any String.Format left over is renamed. The first pass runs first so that the
    /// second pass sees its output.
    /// </summary>
    private static void ConvertStringFormat(ref String SourceString)
    {
        SourceUtility.ReplaceAll(ref SourceString, "System.String.Format", "String.Format", true, false, true);
        if (ConversionSettings.SourceProgram == Eum_SourceProgram.CSharpCode)
            SourceUtility.ReplaceAll(ref SourceString, "string.Format", "String.Format", true, false, true);

        Int32 SearchStartIndexForToStringBeforeMethodCall = -1;
        // Each ".ToString(" with a non-empty argument is examined; for example, 'x.ToString("N2")'
        // becomes 'String.Format("{0:N2}", x)'.
        while ((SearchStartIndexForToStringBeforeMethodCall = SourceUtility.FindWord(SourceString, ".ToString(", SearchStartIndexForToStringBeforeMethodCall + 1, false, true)) > -1)
        {         
            Int32 OpenBracketIndex = SourceString.IndexOf('(', SearchStartIndexForToStringBeforeMethodCall);
            String TheOnlyArgumentInsideBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, eChar.Round).Trim();
            if (TheOnlyArgumentInsideBrackets.Length == 0)
                continue;

            // The expression before ".ToString" is the receiver, and its start is found by
            // searching backwards for its text from the match position.
            String LookAheadMethodCallOrFieldInvocation = ExpressionHelper.GetExpressionBeforeIndex(SourceString, SearchStartIndexForToStringBeforeMethodCall);
            if (LookAheadMethodCallOrFieldInvocation.Length == 0)
                continue;

            Int32 WhereMethodCallOrFieldInvocationStarts = SourceString.LastIndexOf(LookAheadMethodCallOrFieldInvocation, SearchStartIndexForToStringBeforeMethodCall, StringComparison.Ordinal);

            // A receiver wrapped in one outer pair of brackets, such as "(a + b)", loses that
            // pair. This happens only when the first '(' closes at the last character, so "(a).b"
            // keeps its brackets.
            if (LookAheadMethodCallOrFieldInvocation[0] == '(' && BracketHelper.FindClosingBracket(LookAheadMethodCallOrFieldInvocation, 0, eChar.Round) == LookAheadMethodCallOrFieldInvocation.Length - 1)
                LookAheadMethodCallOrFieldInvocation = LookAheadMethodCallOrFieldInvocation.Substring(1, LookAheadMethodCallOrFieldInvocation.Length - 2);    

            Int32 CloseBracketIndex = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
            String SourceInBrackets = "";
            String[] Arguments = SourceUtility.SplitArguments(TheOnlyArgumentInsideBrackets, ',');
            String FirstArgument = Arguments[0].Trim();

            // With two arguments, as in 'x.ToString("N2", culture)', the second argument becomes
            // String.Format's first: 'String.Format(culture, "{0:N2}", x)'.
            if (Arguments.Length < 3 && IsFormatStringLiteral(FirstArgument))
            {
                // The quotes are stripped from the literal and its content is wrapped in a {0:...}
                // placeholder, so "N2" gives "{0:N2}".
                String NewValue = "\"{0:" + FirstArgument.Substring(1, FirstArgument.Length - 2) + "}\"";
                if (Arguments.Length == 2)
                    SourceInBrackets = Arguments[1].Trim() + ", " + NewValue;
                else if (Arguments.Length == 1)
                    SourceInBrackets = NewValue;
                // The replacement covers the text from the start of the receiver through the
                // closing bracket of ToString.
                SourceUtility.ReplaceAt(ref SourceString, WhereMethodCallOrFieldInvocationStarts, CloseBracketIndex - WhereMethodCallOrFieldInvocationStarts+1, "String.Format(" + SourceInBrackets + ", " + LookAheadMethodCallOrFieldInvocation + ")");
            }
        }

        Int32 SearchStartIndex = -1;
        while ((SearchStartIndex = SourceUtility.FindWord(SourceString, "String.Format", SearchStartIndex + 1, false, true)) > -1)
        {
            if (SourceUtility.LookAheadChar(SourceString, SearchStartIndex + "String.Format".Length) == '(')
            {
                Int32 OpenBracketIndex = SourceString.IndexOf('(', SearchStartIndex);
                String SourceInBrackets = BracketHelper.GetSourceInBrackets(SourceString, OpenBracketIndex, eChar.Round).Trim();
                if (SourceInBrackets.Length == 0)
                    continue;

                String[] Arguments = SourceUtility.SplitArguments(SourceInBrackets, ',');
                // With only a format argument there is nothing to substitute, so only the method
                // name changes.
                if (Arguments.Length == 1)
                {
                    SourceUtility.ReplaceAt(ref SourceString, SearchStartIndex, "String.Format".Length, "String.format");
                    continue;
                }

                String Argument1 = Arguments[0].Trim();

                // The format may be the second argument, when the first is a format provider, as
                // in 'String.Format(culture, "{0}", x)'. If neither of the first two arguments is
                // a quoted literal containing braces, the call is left for the final rename.
                if (!Argument1.StartsWith("\"", StringComparison.Ordinal) || !Argument1.EndsWith("\"", StringComparison.Ordinal) || !Argument1.Contains("{") || !Argument1.Contains("}"))
                {
                    if (Arguments.Length > 2)
                    {
                        Argument1 = Arguments[1].Trim();
                        if (!Argument1.StartsWith("\"", StringComparison.Ordinal) || !Argument1.EndsWith("\"", StringComparison.Ordinal) || !Argument1.Contains("{") || !Argument1.Contains("}"))
                            continue;
                    }
                    else
                        continue;
                }

                String ReplacementString = ConvertFormatString(Argument1);

                Int32 CloseBracketIndex = BracketHelper.FindClosingBracket(SourceString, OpenBracketIndex, eChar.Round);
                if (CloseBracketIndex == -1)
                    return;

                // The literal lies after the name, and "String.format" has the same length as
                // "String.Format", so neither replacement shifts the index used by the other.
                SourceUtility.ReplaceOccurrence(ref SourceString, Argument1, ReplacementString, false, false, true);
                SourceUtility.ReplaceAt(ref SourceString, SearchStartIndex, "String.Format".Length, "String.format");
            }
        }

        // Calls skipped above, for example those whose format is not a literal or has no braces,
        // still get the Java method name.
        SourceUtility.ReplaceAll(ref SourceString, "String.Format", "String.format", true, false, true);
    }
}
