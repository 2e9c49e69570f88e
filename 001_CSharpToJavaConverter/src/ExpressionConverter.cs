/*
 * Rewrites C# type names and member accesses inside one expression string into Java text, editing
 * the string in place through a ref parameter. The static constructor builds a table that maps
 * full and short .NET type names to Java types. ReplacementTypeOf looks up that table, and
 * ConvertGenericCollectionTypes uses it to rewrite every mapped name found in an item. Each
 * Convert_*_MemberAccess method receives the index of a member access and tries a fixed sequence
 * of rewrites, mostly through ConversionUtility.ConvertMethodNameOnly, and stops at the first one
 * that reports success. Two static position lists are shared by every call and keep their contents
 * until ClearDefiniteAssignmentPositionsLists empties them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

static partial class ExpressionConverter
{
    private const string TempComma = "Vantora temp comma";

    /// <summary>
    /// Fully qualified Java collection names; each appears as a value in TypesOutputDifferently
    /// except java.util.List, which appears only as a value of IList.
    /// </summary>
    private static readonly List<string> SupportedGenericTypes = new List<string>() { "java.util.ArrayList", "java.util.List", "java.util.Collection", "java.util.Map", "java.util.HashMap", "java.util.Hashtable", "java.util.TreeMap" };
    private static readonly List<char> OperatorsThatCanSpanMultipleLines = new List<char>() {'+', '-', '!', '~', '*', '/', '%', '<', '>'};
    /// <summary>
    /// Holds the same characters as the list above without '&lt;' and '&gt;'; those two are the
    /// only difference between the lists.
    /// </summary>
    private static readonly List<char> OperatorsThatCanSpanMultipleLinesAndDontNeedParentheses = new List<char>() {'+', '-', '!', '~', '*', '/', '%'};

    /// <summary>
    /// Keys include both the qualified and the short spelling of each .NET type, so a lookup
    /// succeeds whichever form the source used. Dictionary.Add throws on a duplicate key, so any
    /// key added twice makes the static constructor fail and the class unusable.
    /// </summary>
    private static readonly Dictionary<string, string> TypesOutputDifferently = new Dictionary<string, string>();
    /// <summary>
    /// Static, so positions recorded during one conversion remain visible to later calls until the
    /// clear method runs.
    /// </summary>
    private static List<int> ExclusiveDefiniteAssignmentNotationPositions = new List<int>();
    private static List<int> DefiniteAssignmentDeclarationPositions = new List<int>();

    /// <summary>
    /// Runs once, before the class is first used. Values may repeat, for example several exception
    /// types all map to RuntimeException or IllegalArgumentException, but every key must be unique.
    /// </summary>
    static ExpressionConverter()
    {
        TypesOutputDifferently.Add("System.Boolean", "boolean");
        TypesOutputDifferently.Add("Boolean", "boolean");
        TypesOutputDifferently.Add("System.Char", "char");
        TypesOutputDifferently.Add("Char", "char");
        // DialogResult maps to int, but ConvertGenericCollectionTypes skips both DialogResult
        // keys, so this entry never takes effect through that method.
        TypesOutputDifferently.Add("System.Windows.Forms.DialogResult", "int");
        TypesOutputDifferently.Add("DialogResult", "int");
        TypesOutputDifferently.Add("System.Double", "double");
        TypesOutputDifferently.Add("Double", "double");
        TypesOutputDifferently.Add("System.Int16", "short");
        TypesOutputDifferently.Add("Int16", "short");
        TypesOutputDifferently.Add("System.Int32", "int");
        TypesOutputDifferently.Add("Int32", "int");
        TypesOutputDifferently.Add("System.Int64", "long");
        TypesOutputDifferently.Add("Int64", "long");
        TypesOutputDifferently.Add("System.SByte", "sbyte");
        TypesOutputDifferently.Add("SByte", "sbyte");
        TypesOutputDifferently.Add("System.Single", "float");
        TypesOutputDifferently.Add("Single", "float");
        TypesOutputDifferently.Add("System.Byte", "byte");
        TypesOutputDifferently.Add("Byte", "byte");
        TypesOutputDifferently.Add("System.UInt16", "ushort");
        TypesOutputDifferently.Add("UInt16", "ushort");
        TypesOutputDifferently.Add("System.UInt32", "uint");
        TypesOutputDifferently.Add("UInt32", "uint");
        TypesOutputDifferently.Add("System.UInt64", "ulong");
        TypesOutputDifferently.Add("UInt64", "ulong");
        // Action and Func map into the helper package, not into a java.* type.
        TypesOutputDifferently.Add("System.Action", JavaTargetHelperClasses.HelperClassPackageName + ".Action");
        TypesOutputDifferently.Add("Action", JavaTargetHelperClasses.HelperClassPackageName + ".Action");
        TypesOutputDifferently.Add("System.Func", JavaTargetHelperClasses.HelperClassPackageName + ".Func");
        TypesOutputDifferently.Add("Func", JavaTargetHelperClasses.HelperClassPackageName + ".Func");
        TypesOutputDifferently.Add("System.Collections.ArrayList", "java.util.ArrayList");
        TypesOutputDifferently.Add("ArrayList", "java.util.ArrayList");
        TypesOutputDifferently.Add("System.Collections.Generic.Dictionary", "java.util.HashMap");
        TypesOutputDifferently.Add("Dictionary", "java.util.HashMap");
        TypesOutputDifferently.Add("System.Collections.Concurrent.ConcurrentDictionary", "java.util.concurrent.ConcurrentHashMap");
        TypesOutputDifferently.Add("ConcurrentDictionary", "java.util.concurrent.ConcurrentHashMap");
        TypesOutputDifferently.Add("System.Collections.Generic.SortedDictionary", "java.util.TreeMap");
        TypesOutputDifferently.Add("SortedDictionary", "java.util.TreeMap");
        TypesOutputDifferently.Add("System.Collections.Generic.HashSet", "java.util.HashSet");
        TypesOutputDifferently.Add("HashSet", "java.util.HashSet");
        TypesOutputDifferently.Add("System.Collections.Hashtable", "java.util.Hashtable");
        TypesOutputDifferently.Add("Hashtable", "java.util.Hashtable");
        // DictionaryEntry is added only in qualified form, with no matching short key.
        TypesOutputDifferently.Add("System.Collections.DictionaryEntry", "java.util.Map.Entry");
        TypesOutputDifferently.Add("System.Collections.Generic.KeyValuePair", "java.util.Map.Entry");
        TypesOutputDifferently.Add("KeyValuePair", "java.util.Map.Entry");
        TypesOutputDifferently.Add("System.Collections.Generic.LinkedList", "java.util.LinkedList");
        TypesOutputDifferently.Add("LinkedList", "java.util.LinkedList");
        TypesOutputDifferently.Add("System.Collections.Generic.List", "java.util.ArrayList");
        TypesOutputDifferently.Add("List", "java.util.ArrayList");
        TypesOutputDifferently.Add("System.Collections.Generic.Queue", "java.util.LinkedList");
        TypesOutputDifferently.Add("System.Collections.Queue", "java.util.LinkedList");
        TypesOutputDifferently.Add("Queue", "java.util.LinkedList");
        TypesOutputDifferently.Add("System.Collections.Generic.Stack", "java.util.Stack");
        TypesOutputDifferently.Add("System.Collections.Stack", "java.util.Stack");
        TypesOutputDifferently.Add("Stack", "java.util.Stack");
        TypesOutputDifferently.Add("System.Collections.Generic.SortedSet", "java.util.TreeSet");
        TypesOutputDifferently.Add("SortedSet", "java.util.TreeSet");
        TypesOutputDifferently.Add("System.Collections.Generic.ICollection", "java.util.Collection");
        TypesOutputDifferently.Add("System.Collections.ICollection", "java.util.Collection");
        TypesOutputDifferently.Add("ICollection", "java.util.Collection");
        TypesOutputDifferently.Add("System.Collections.Generic.ISet", "java.util.Set");
        TypesOutputDifferently.Add("ISet", "java.util.Set");
        TypesOutputDifferently.Add("System.ICloneable", "Cloneable");
        TypesOutputDifferently.Add("ICloneable", "Cloneable");
        TypesOutputDifferently.Add("System.Collections.Generic.IComparer", "java.util.Comparator");
        TypesOutputDifferently.Add("System.Collections.IComparer", "java.util.Comparator");
        TypesOutputDifferently.Add("IComparer", "java.util.Comparator");
        TypesOutputDifferently.Add("System.IComparable", "java.lang.Comparable");
        TypesOutputDifferently.Add("IComparable", "java.lang.Comparable");
        TypesOutputDifferently.Add("System.Collections.Generic.IEnumerable", "Iterable");
        TypesOutputDifferently.Add("System.Collections.IEnumerable", "Iterable");
        TypesOutputDifferently.Add("IEnumerable", "Iterable");
        TypesOutputDifferently.Add("System.Collections.Generic.IDictionary", "java.util.Map");
        TypesOutputDifferently.Add("System.Collections.IDictionary", "java.util.Map");
        TypesOutputDifferently.Add("IDictionary", "java.util.Map");
        TypesOutputDifferently.Add("System.Collections.Generic.IEnumerator", "java.util.Iterator");
        TypesOutputDifferently.Add("System.Collections.IEnumerator", "java.util.Iterator");
        TypesOutputDifferently.Add("IEnumerator", "java.util.Iterator");
        TypesOutputDifferently.Add("System.Collections.Generic.IList", "java.util.List");
        TypesOutputDifferently.Add("System.Collections.IList", "java.util.List");
        TypesOutputDifferently.Add("IList", "java.util.List");
        // Several distinct .NET exceptions collapse onto one Java type here, so the Java output
        // cannot tell them apart.
        TypesOutputDifferently.Add("System.Exception", "RuntimeException");
        TypesOutputDifferently.Add("Exception", "RuntimeException");
        TypesOutputDifferently.Add("System.ApplicationException", "RuntimeException");
        TypesOutputDifferently.Add("ApplicationException", "RuntimeException");
        TypesOutputDifferently.Add("System.FormatException", "NumberFormatException");
        TypesOutputDifferently.Add("FormatException", "NumberFormatException");
        TypesOutputDifferently.Add("System.InvalidOperationException", "IllegalStateException");
        TypesOutputDifferently.Add("InvalidOperationException", "IllegalStateException");
        TypesOutputDifferently.Add("System.InvalidCastException", "ClassCastException");
        TypesOutputDifferently.Add("InvalidCastException", "ClassCastException");
        TypesOutputDifferently.Add("System.NullReferenceException", "NullPointerException");
        TypesOutputDifferently.Add("NullReferenceException", "NullPointerException");
        TypesOutputDifferently.Add("System.NotSupportedException", "UnsupportedOperationException");
        TypesOutputDifferently.Add("NotSupportedException", "UnsupportedOperationException");
        TypesOutputDifferently.Add("System.NotImplementedException", "UnsupportedOperationException");
        TypesOutputDifferently.Add("NotImplementedException", "UnsupportedOperationException");
        TypesOutputDifferently.Add("System.ArgumentException", "IllegalArgumentException");
        TypesOutputDifferently.Add("ArgumentException", "IllegalArgumentException");
        TypesOutputDifferently.Add("System.ArgumentNullException", "IllegalArgumentException");
        TypesOutputDifferently.Add("ArgumentNullException", "IllegalArgumentException");
        TypesOutputDifferently.Add("System.ArgumentOutOfRangeException", "IllegalArgumentException");
        TypesOutputDifferently.Add("ArgumentOutOfRangeException", "IllegalArgumentException");
        TypesOutputDifferently.Add("System.OutOfMemoryException", "OutOfMemoryError");
        TypesOutputDifferently.Add("OutOfMemoryException", "OutOfMemoryError");
        TypesOutputDifferently.Add("System.IndexOutOfRangeException", "IndexOutOfBoundsException");
        TypesOutputDifferently.Add("IndexOutOfRangeException", "IndexOutOfBoundsException");
        TypesOutputDifferently.Add("System.MissingMethodException", "NoSuchMethodError");
        TypesOutputDifferently.Add("MissingMethodException", "NoSuchMethodError");
        // Called between two groups of Add calls; nothing it adds may collide with keys added
        // before or after, or the constructor throws.
        AddOtherTranslatedTypes();
        TypesOutputDifferently.Add("System.Decimal", "java.math.BigDecimal");
        TypesOutputDifferently.Add("Decimal", "java.math.BigDecimal");
        TypesOutputDifferently.Add("System.Numerics.BigInteger", "java.math.BigInteger");
        TypesOutputDifferently.Add("BigInteger", "java.math.BigInteger");
        TypesOutputDifferently.Add("System.Collections.BitArray", "java.util.BitSet");
        TypesOutputDifferently.Add("BitArray", "java.util.BitSet");
        TypesOutputDifferently.Add("System.Object", "Object");
        TypesOutputDifferently.Add("Object", "Object");
        TypesOutputDifferently.Add("System.Random", "java.util.Random");
        TypesOutputDifferently.Add("Random", "java.util.Random");
        TypesOutputDifferently.Add("System.String", "String");
        TypesOutputDifferently.Add("String", "String");
        TypesOutputDifferently.Add("System.Text.StringBuilder", "StringBuilder");
        TypesOutputDifferently.Add("StringBuilder", "StringBuilder");
        TypesOutputDifferently.Add("System.Threading.Thread", "Thread");
        TypesOutputDifferently.Add("Thread", "Thread");
        TypesOutputDifferently.Add("System.IO.FileInfo", "java.io.File");
        TypesOutputDifferently.Add("FileInfo", "java.io.File");
        TypesOutputDifferently.Add("System.IO.DirectoryInfo", "java.io.File");
        TypesOutputDifferently.Add("DirectoryInfo", "java.io.File");
        TypesOutputDifferently.Add("System.Type", "java.lang.Class");
        TypesOutputDifferently.Add("Type", "java.lang.Class");
        TypesOutputDifferently.Add("System.Reflection.FieldInfo", "java.lang.reflect.Field");
        TypesOutputDifferently.Add("FieldInfo", "java.lang.reflect.Field");
        TypesOutputDifferently.Add("System.Reflection.MethodInfo", "java.lang.reflect.Method");
        TypesOutputDifferently.Add("MethodInfo", "java.lang.reflect.Method");
        TypesOutputDifferently.Add("System.Reflection.ConstructorInfo", "java.lang.reflect.Constructor");
        TypesOutputDifferently.Add("ConstructorInfo", "java.lang.reflect.Constructor");
    }

    /// <summary>
    /// Holds three spellings each for int, long and short: a plain cast, a Nullable cast, and a
    /// boxing-constructor prefix.
    /// </summary>
    private static readonly string[] CastSyntaxes = { "(int)", "(long)", "(short)", "(Nullable<int>)", "(Nullable<long>)", "(Nullable<short>)", "new Integer(", "new Long(", "new Short(" };

    /// <summary>
    /// Each entry passes three strings in this order: the C# Convert call, a target type name, and
    /// a parse call. The table has eleven entries.
    /// </summary>
    private static readonly List<ConvertToTypeMethod> ConvertMethods = new List<ConvertToTypeMethod>
    {
        new ConvertToTypeMethod("Convert.ToBoolean", "boolean", "Boolean.parseBoolean"), 
        new ConvertToTypeMethod("Convert.ToByte", "byte", "Byte.parseByte"), 
        new ConvertToTypeMethod("Convert.ToSByte", "sbyte", "SByte.parseSByte"), 
        new ConvertToTypeMethod("Convert.ToDouble", "double", "Double.parseDouble"), 
        new ConvertToTypeMethod("Convert.ToInt32", "int", "Integer.parseInt"), 
        new ConvertToTypeMethod("Convert.ToInt64", "long", "Long.parseLong"), 
        new ConvertToTypeMethod("Convert.ToInt16", "short", "Short.parseShort"), 
        new ConvertToTypeMethod("Convert.ToUInt32", "uint", "UInteger.parseUInt"), 
        new ConvertToTypeMethod("Convert.ToUInt64", "ulong", "ULong.parseULong"), 
        new ConvertToTypeMethod("Convert.ToUInt16", "ushort", "UShort.parseUShort"), 
        new ConvertToTypeMethod("Convert.ToSingle", "float", "Float.parseFloat")
    };

    /// <summary>
    /// Six of these names also appear as the third value in ConvertMethods (all except
    /// Boolean.parseBoolean); DateTime.Parse appears only here.
    /// </summary>
    private static readonly string[] UninitializedVariableLocations =
    {
        "Byte.parseByte",
        "Double.parseDouble",
        "Integer.parseInt",
        "Long.parseLong",
        "Short.parseShort",
        "Float.parseFloat",
        "DateTime.Parse"
    };

    /// <summary>
    /// Most values only lower-case the first letter, but ToLower, ToUpper and GetHashCode become
    /// toLowerCase, toUpperCase and hashCode.
    /// </summary>
    private static readonly Dictionary<string, string> _methodNameMappings = new Dictionary<string, string>
    {
        {"ToString", "toString"},
        {"EndsWith", "endsWith"},
        {"IndexOf", "indexOf"},
        {"LastIndexOf", "lastIndexOf"},
        {"Split", "split"},
        {"StartsWith", "startsWith"},
        {"Substring", "substring"},
        {"ToCharArray", "toCharArray"},
        {"ToLower", "toLowerCase"},
        {"ToUpper", "toUpperCase"},
        {"Trim", "trim"},
        { "Equals", "equals" },
        { "GetHashCode", "hashCode" }
    };

    internal static void AddToExclusiveDefiniteAssignmentNotationPositions(int position)
    {
        // The Contains check keeps the list free of duplicates, at the cost of a linear scan on
        // each add.
        if (!ExclusiveDefiniteAssignmentNotationPositions.Contains(position))
            ExclusiveDefiniteAssignmentNotationPositions.Add(position);
    }

    internal static void AddToDefiniteAssignmentDeclarationPositions(int position)
    {
        if (!DefiniteAssignmentDeclarationPositions.Contains(position))
            DefiniteAssignmentDeclarationPositions.Add(position);
    }

    internal static void ClearDefiniteAssignmentPositionsLists()
    {
        // Must run between separate conversions; otherwise positions recorded for earlier text are
        // still found by later lookups.
        ExclusiveDefiniteAssignmentNotationPositions.Clear();
        DefiniteAssignmentDeclarationPositions.Clear();
    }

    /// <summary>
    /// Returns "" when there is no replacement, and callers test the length of the result. A short,
    /// dot-free name that the user has defined as their own type also returns "", so a user class
    /// called List stays List. "System.Collections.Generic.List" has a dot, so it always maps to
    /// java.util.ArrayList.
    /// </summary>
    internal static string ReplacementTypeOf(string type)
    {
        if (TypesOutputDifferently.ContainsKey(type))
        {
            if (type.IndexOf('.') == -1 && TranslationHelper.IsUserDefinedType(type))
                return "";

            return TypesOutputDifferently[type];
        }

        return "";
    }

    internal static void ConvertGenericCollectionTypes(ref string item)
    {
        string replacementType;

        // Visits every key and uses a plain substring test first, which is cheap but loose: "List"
        // also matches inside "ArrayList". The whole-word search further down decides what is
        // actually replaced.
        foreach (string type in TypesOutputDifferently.Keys)
        {
            // For C++ source the test runs on a copy with "::" turned into ".", so
            // System::Collections::Generic::List matches the dotted key while item itself stays
            // unchanged.
            if (ConversionOptions.CurrentCodeType == CodeType.CPlusCode ? !item.Replace("::", ".").Contains(type) : !item.Contains(type))
                continue;

            replacementType = ReplacementTypeOf(type);
            // An empty result covers both an unmapped key and a user-defined short name, and both
            // skip all rewriting.
            if (replacementType.Length > 0)
            {
                switch (type)
                {
                    // For these generic-capable names, only the "Name<" and "Name <" spellings are
                    // rewritten, and both become "Replacement<". A bare occurrence without an
                    // angle bracket is not touched by this branch.
                    case "List":
                    case "System.Collections.Generic.List":
                    case "Dictionary":
                    case "System.Collections.Generic.Dictionary":
                    case "SortedDictionary":
                    case "System.Collections.Generic.SortedDictionary":
                    case "HashSet":
                    case "System.Collections.Generic.HashSet":
                    case "LinkedList":
                    case "System.Collections.Generic.LinkedList":
                    case "System.Collections.Generic.Queue":
                    case "System.Collections.Generic.Stack":
                    case "System.Collections.Generic.ICollection":
                    case "System.Collections.Generic.IComparer":
                    case "System.Collections.Generic.IEnumerable":
                    case "System.Collections.Generic.IDictionary":
                    case "System.Collections.Generic.IEnumerator":
                    case "System.Collections.Generic.IList":
                        Supported.ConvertSupportedLiteral(ref item, type + "<", replacementType + "<", true, false, true);
                        Supported.ConvertSupportedLiteral(ref item, type + " <", replacementType + "<", true, false, true);

                        // VB writes type arguments as "(Of ...)", so those two spellings are
                        // rewritten as well. The continue then skips the whole-word pass below for
                        // this key.
                        if (ConversionOptions.CurrentCodeType == CodeType.VBCode)
                        {
                            Supported.ConvertSupportedLiteral(ref item, type + "(Of ", replacementType + "(Of ", true, false, false);
                            Supported.ConvertSupportedLiteral(ref item, type + " (Of ", replacementType + "(Of ", true, false, false);
                            continue;
                        }

                        // All other non-C++ languages are finished with this key once the
                        // angle-bracket forms are done.
                        if (ConversionOptions.CurrentCodeType != CodeType.CPlusCode)
                            continue;

                        // C++ spells namespaces with "::", so the colon-separated generic forms
                        // also need rewriting.
                        Supported.ConvertSupportedLiteral(ref item, type.Replace(".", "::") + "<", replacementType + "<", true, false, true);
                        Supported.ConvertSupportedLiteral(ref item, type.Replace(".", "::") + " <", replacementType + "<", true, false, true);
                        continue;
                    // DialogResult is skipped entirely, even though it has a mapping.
                    case "DialogResult":
                    case "System.Windows.Forms.DialogResult":
                        continue;
                }

                // Types that TranslationHelper reports as generic methods or key-value pairs are
                // left as they are here.
                if (TranslationHelper.IsGenericMethod(type) || TranslationHelper.IsKeyValuePair(type))
                    continue;

                // Starting at -1 makes the first search begin at 0. Each later search begins one
                // character past the previous match, so a replacement identical to its key, such
                // as "String" to "String", still moves forward.
                int index = -1;

                while ((index = Supported.IndexOf(item, type, index + 1, false, true)) > -1)
                {
                    ConversionUtility.ConvertToWholeWordValue(ref item, index, type, replacementType);
                }

                // A second whole-word pass for C++ looks for the "::" spelling of the same key.
                if (ConversionOptions.CurrentCodeType == CodeType.CPlusCode)
                {
                    string cType = type.Replace(".", "::");
                    index = -1;

                    while ((index = Supported.IndexOf(item, cType, index + 1, false, true)) > -1)
                    {
                        ConversionUtility.ConvertToWholeWordValue(ref item, index, cType, replacementType);
                    }
                }
            }
        }
    }

    internal static void MakeCorrectionsForCount(ref string item)
    {
        // Normalizes the spacing so that the exact "Count == 0" pattern looked for in
        // Convert_Stack_MemberAccess can match.
        Supported.ReplaceSupportedLiteral(ref item, ".Count==0", ".Count == 0", true, false, true);
    }

    internal static void ConvertMemberAccess(ref string item, int memberAccessIndex)
    {
        // Thread members are tried in a fixed order, and the first successful rewrite returns.
        // IsAlive is a property in C# and becomes a method call, and Abort becomes stop().
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "IsAlive", "isAlive()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Join(", "join("))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Interrupt()", "interrupt()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Suspend()", "suspend()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Resume()", "resume()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Abort()", "stop()"))
            return;
        ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Start()", "start()");
    }

    internal static void HandleParenthesesForUndeclaredTypeVariableToStringReplacement(ref string item, string key, string value, ref int keyStartIndex, ref int memberAccessIndex)
    {
        // Applies only when the key is preceded by an "(Object)" cast. The key is then prefixed
        // with "(value)", giving for example (Object)(String)x.
        if (item.Substring(0, keyStartIndex).TrimEnd().EndsWith("(Object)"))
        {
            Supported.ReplaceAtLocation(ref item, keyStartIndex, key.Length, "(" + value + ")" + key);

            // Shifts both caller indices past the inserted text so that they still point at the
            // key. Example: key "x", value "String", keyStartIndex 8. The inserted "(String)" is 8
            // characters, so keyStartIndex becomes 16 and memberAccessIndex becomes 17.
            keyStartIndex = keyStartIndex + ("(".Length + value.Length + ")".Length);
            memberAccessIndex = keyStartIndex + key.Length;
        }
    }

    internal static void Convert_StringBuilder_MemberAccess(ref string item, string identifier, int startIndex, int memberAccessIndex)
    {
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Insert", "insert"))
        {
            AddUtilityImports(ref item, "System.Text.StringBuilder", ref startIndex, memberAccessIndex);
            return;
        }
        // Checked before Append so that the more specific pattern gets the first chance. An empty
        // AppendLine() becomes an append of a CR-LF string literal.
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "AppendLine()", "append(\"\\r\\n\")"))
        {
            AddUtilityImports(ref item, "System.Text.StringBuilder", ref startIndex, memberAccessIndex);
            return;
        }
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Append", "append"))
        {
            AddUtilityImports(ref item, "System.Text.StringBuilder", ref startIndex, memberAccessIndex);
            return;
        }

        // AppendFormat is rewritten only when the call has at least two arguments and the first is
        // a quoted literal; otherwise the text is left unchanged. Example: sb.AppendFormat("{0}",
        // x) becomes sb.append(String.format(converted, x)).
        if (memberAccessIndex < item.Length && item.Substring(memberAccessIndex).StartsWith(".AppendFormat("))
        {
            int openParenIndex = item.IndexOf('(', memberAccessIndex);
            int closeParenIndex = ParenthesisHelper.GetMatchingClosingParenthesisIndex(item, openParenIndex, GetMatchingParenthesisDirection.Round);

            if (closeParenIndex > -1)
            {
                string args = ParenthesisHelper.SubstringBetween(item, openParenIndex, closeParenIndex);
                if (args.Length == 0)
                    return;

                string[] argsArray = Supported.Split(args, ',');

                if (argsArray.Length < 2)
                    return;

                string formatArg = argsArray[0].Trim();

                if (!formatArg.StartsWith("\"") || !formatArg.EndsWith("\""))
                    return;

                // Add a closing parenthesis for the String.format().
                item = item.Insert(closeParenIndex, ")");

                // The three edits run from right to left: the closing parenthesis first, then the
                // format literal, then the prefix. Each edit changes only text to the right of the
                // positions still needed, so openParenIndex and startIndex remain valid.
                string replacement = ConvertFormatString(formatArg);

                Supported.ReplaceSupportedLiteral(ref item, formatArg, replacement, false, false, true);

                // Replaces everything from the start of the identifier through the opening
                // parenthesis with the identifier followed by ".append(String.format(".
                Supported.ReplaceAtLocation(ref item, startIndex, 1 + openParenIndex - startIndex, identifier + ".append(String.format(");
            }

            return;
        }

        // The incoming character accessor is named getItem/setItem for C++ and getChars/setChars
        // otherwise, and both pairs map to charAt/setCharAt.
        if (ConversionOptions.CurrentCodeType == CodeType.CPlusCode)
        {
            if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "getItem(", "charAt("))
                return;
            if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "setItem(", "setCharAt("))
                return;
        }
        else
        {
            if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "getChars(", "charAt("))
                return;
            if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "setChars(", "setCharAt("))
                return;
        }

        // memberAccessIndex + 1 skips the dot. An assignment to Capacity becomes an ensureCapacity
        // call carrying the assigned value; a read becomes capacity().
        if (memberAccessIndex < item.Length && item.Substring(memberAccessIndex).StartsWith(".Capacity"))
        {
            string currentValue;
            string assignment;

            if (ConversionUtility.ExtractName_And_AssignmentValue_FromCurrentPropertyAssignmentIfApplicable(item, "Capacity", memberAccessIndex + 1, out currentValue, out assignment))
                ConversionUtility.ConvertPropertySet(ref item, "Capacity", memberAccessIndex + 1, assignment, currentValue, "ensureCapacity");
            else
                ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Capacity", "capacity()");

            return;
        }
        if (memberAccessIndex < item.Length && item.Substring(memberAccessIndex).StartsWith(".EnsureCapacity("))
        {
            // When the statement does not begin with the identifier, nothing is rewritten. The
            // method still returns, so none of the later checks run.
            if (item.TrimStart().StartsWith(identifier + ".EnsureCapacity(")) // statement has nothing to the left of the string builder variable
                ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "EnsureCapacity", "ensureCapacity");

            return;
        }
        // Same pattern as Capacity: assigning Length becomes setLength(value), and reading it
        // becomes length().
        if (memberAccessIndex < item.Length && item.Substring(memberAccessIndex).StartsWith(".Length"))
        {
            string currentValue;
            string assignment;

            if (ConversionUtility.ExtractName_And_AssignmentValue_FromCurrentPropertyAssignmentIfApplicable(item, "Length", memberAccessIndex + 1, out currentValue, out assignment))
                ConversionUtility.ConvertPropertySet(ref item, "Length", memberAccessIndex + 1, assignment, currentValue, "setLength");
            else
                ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Length", "length()");

            return;
        }
        // C# Remove takes (start, count), but Java delete takes (start, end) with an exclusive
        // end, so end is computed as start + count.
        if (memberAccessIndex < item.Length && item.Substring(memberAccessIndex).StartsWith(".Remove("))
        {
            int openParenIndex = item.IndexOf('(', memberAccessIndex);
            int closeParenIndex = ParenthesisHelper.GetMatchingClosingParenthesisIndex(item, openParenIndex, GetMatchingParenthesisDirection.Round);

            if (closeParenIndex > -1)
            {
                string args = ParenthesisHelper.SubstringBetween(item, openParenIndex, closeParenIndex);

                if (args.Length > 0)
                {
                    string[] argsArray = Supported.Split(args, ',');

                    // A count of exactly "1" is tested first, so Remove(i, 1) becomes
                    // deleteCharAt(i) even when i is a literal.
                    if (argsArray.Length == 2 && argsArray[1].Trim() == "1")
                    {
                        string firstArg = argsArray[0].Trim();
                        Supported.ReplaceAtLocation(ref item, memberAccessIndex, 1 + closeParenIndex - memberAccessIndex, ".deleteCharAt(" + firstArg + ")");
                    }
                    else if (argsArray.Length == 2)
                    {
                        string secondArg;
                        LiteralType firstArgType, secondArgType;
                        // When both arguments are int literals, the end is folded into one number:
                        // Remove(2, 3) becomes delete(2, 5).
                        if (LiteralHelper.TryGetLiteralType(argsArray[0].Trim(), out firstArgType) && firstArgType == LiteralType.Int &&
                            LiteralHelper.TryGetLiteralType(argsArray[1].Trim(), out secondArgType) && secondArgType == LiteralType.Int)
                        {
                            int sum = LiteralHelper.GetLiteralIntValue(argsArray[0].Trim()) + LiteralHelper.GetLiteralIntValue(argsArray[1].Trim());
                            secondArg = sum.ToString();
                        }
                        else if (argsArray[0].Trim() == "0")
                        {
                            secondArg = argsArray[1].Trim();
                        }
                        else if (argsArray[1].Trim() == "0")
                        {
                            secondArg = argsArray[0].Trim();
                        }
                        else
                        {
                            // Otherwise the end is left as an expression: Remove(a, b) becomes
                            // delete(a, a + b).
                            secondArg = argsArray[0].Trim() + " + " + argsArray[1].Trim();
                        }

                        Supported.ReplaceAtLocation(ref item, memberAccessIndex, 1 + closeParenIndex - memberAccessIndex, ".delete(" + argsArray[0].Trim() + ", " + secondArg + ")");
                    }

                    // Runs for any non-empty argument list, including a count other than two,
                    // where no rewrite was made.
                    AddUtilityImports(ref item, "System.Text.StringBuilder", ref startIndex, memberAccessIndex);
                }
            }
        }
    }

    internal static void Convert_String_MemberAccess(ref string item, string identifier, int startIndex, int memberAccessIndex)
    {
        ConvertMethodCallsAndLengthPropertyIfApplicable(ref item, identifier, startIndex, memberAccessIndex);
    }

    internal static void Convert_Exception_MemberAccess(ref string item, int memberAccessIndex)
    {
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Message", "getMessage()"))
            return;
        // This step does not return. After InnerException becomes getCause(), the two following
        // checks match the rewritten text, so ex.InnerException.Message becomes
        // ex.getCause().getMessage().
        ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "InnerException", "getCause()");
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "getCause().Message", "getCause().getMessage()"))
            return;
        ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "getCause().InnerException", "getCause().getCause()");
    }

    internal static void Convert_Queue_MemberAccess(ref string item, string identifier, int startIndex, int memberAccessIndex)
    {
        // Queue maps to java.util.LinkedList, so LinkedList members such as AddFirst and
        // First.Value are also handled here before the queue operations.
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "AddFirst(", "addFirst("))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "AddLast(", "addLast("))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "First.Value", "getFirst()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Last.Value", "getLast()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "RemoveFirst(", "removeFirst("))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "RemoveLast(", "removeLast("))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Peek", "peek"))
            return;
        // Enqueue becomes offer and Dequeue becomes poll. Anything not matched falls through to
        // the shared method-call and length conversion.
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Enqueue", "offer"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Dequeue", "poll"))
            return;
        ConvertMethodCallsAndLengthPropertyIfApplicable(ref item, identifier, startIndex, memberAccessIndex);
    }

    internal static void Convert_SortedSet_SortedDictionary_MemberAccess(ref string item, string identifier, int startIndex, int memberAccessIndex)
    {
        // The shared conversion is tried first, and Min/Max/Reverse are considered only when it
        // reports no change.
        if (ConvertMethodCallsAndLengthPropertyIfApplicable(ref item, identifier, startIndex, memberAccessIndex))
            return;

        // Min and Max become first() and last().
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Min", "first()"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Max", "last()"))
            return;
        if (memberAccessIndex < item.Length && item.Substring(memberAccessIndex).StartsWith(".Reverse()"))
        {
            // For ".Reverse()" the first ')' after the member access is its own closing
            // parenthesis. The whole span from the identifier through it is replaced:
            // "s.Reverse()" becomes java.util.Collections.reverse(s).
            int closeParenIndex = item.IndexOf(')', memberAccessIndex);
            Supported.ReplaceAtLocation(ref item, startIndex, 1 + closeParenIndex - startIndex, "java.util.Collections.reverse(" + identifier + ")");
        }
    }

    internal static void Convert_Stack_MemberAccess(ref string item, string identifier, int startIndex, int memberAccessIndex, string collectionGenericParameterTypes)
    {
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Peek", "peek"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Pop", "pop"))
            return;
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Push", "push"))
            return;
        // Depends on the spacing that MakeCorrectionsForCount normalizes. A check against zero
        // becomes empty().
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Count == 0", "empty()"))
            return;
        if (memberAccessIndex < item.Length)
        {
            // Computed before the ToArray test, but used only after ".ToArray()" has matched, when
            // the '(' is known to be present.
            int openParenIndex = item.IndexOf('(', memberAccessIndex);
            if (collectionGenericParameterTypes.Length > 0)
            {
                if (item.Substring(memberAccessIndex).StartsWith(".ToArray()"))
                {
                    // Strips the surrounding brackets and spaces, so "<Integer>" becomes
                    // "Integer". The result is that s.ToArray() becomes s.toArray(new Integer[0]).
                    string cleanedGenericParameterTypes = collectionGenericParameterTypes.TrimStart('<', ' ').TrimEnd('>', ' ');

                    // The argument is inserted after the '(' before the rename. The rename edits
                    // text to the left, so openParenIndex does not have to be recalculated.
                    item = item.Insert(openParenIndex + 1, "new " + cleanedGenericParameterTypes + "[0]");
                    Supported.ReplaceAtLocation(ref item, memberAccessIndex, ".ToArray".Length, ".toArray");
                    return;
                }
            }
            else if (item.Substring(memberAccessIndex).StartsWith(".ToArray()"))
            {
                // With no known type argument, the array passed to toArray is an Object array.
                item = item.Insert(openParenIndex + 1, "new Object[0]");
                Supported.ReplaceAtLocation(ref item, memberAccessIndex, ".ToArray".Length, ".toArray");
                return;
            }
        }

        ConvertMethodCallsAndLengthPropertyIfApplicable(ref item, identifier, startIndex, memberAccessIndex);
    }

    internal static void Convert_Iterator_MemberAccess(ref string item, int memberAccessIndex)
    {
        if (memberAccessIndex < item.Length)
        {
            // No rewrite happens here. MoveNext() or Current only triggers a reported error, and
            // item stays as it was.
            if (item.Substring(memberAccessIndex).StartsWith(".MoveNext()") || item.Substring(memberAccessIndex).StartsWith(".Current"))
                ErrorLogger.ReportMiscellaneousErrorAtCurrentLocation(MiscellaneousPhaseErrorType.IteratorsOnlyConvertedWithinLoopContexts);
        }
    }

    internal static void Convert_KeyValuePair_MemberAccess(ref string item, string identifier, int startIndex, int memberAccessIndex)
    {
        // Key becomes getKey(), and otherwise Value becomes getValue(), matching Java's Map.Entry
        // accessors.
        if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Key", "getKey()"))
            return;
        ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Value", "getValue()");
    }
}
