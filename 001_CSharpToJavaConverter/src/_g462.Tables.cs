/*
 * Holds the lookup tables that pair C# type, exception, method, Unicode category and encoding-call
 * spellings with Java counterparts, plus routines that rewrite one source line held in a string
 * passed by reference. ReplaceTypeNames walks every key of TypeReplacements, gets a Java name from
 * GetJavaTypeName, and hands pattern and replacement pairs to helpers that edit the line. C++
 * input is also matched in its "::" spelling. ConvertThreadMember and ConvertStringBuilderMember
 * work on a single member access at a given position, trying candidates in a fixed order and
 * mostly stopping at the first that matches. The static constructor calls _g507 and then extends
 * TypeReplacements, and RegisteredIds and SecondaryRegisteredIds are shared duplicate-free lists
 * that ClearRegisteredIds empties together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;

internal static partial class _g462 {

    internal const string CloneMethodName = "clone";

    // Private static variables

    private static readonly List<string> JavaCollectionTypes = new List<string> { "java.util.ArrayList", "java.util.List", "java.util.Collection", "java.util.Map", "java.util.HashMap", "java.util.Hashtable", "java.util.TreeMap" };

    /// <summary>
    /// The two operator lists differ only in '&lt;' and '&gt;', which the second one leaves out.
    /// </summary>
    private static readonly List<char> OperatorChars = new List<char> { '+', '-', '!', '~', '*', '/', '%', '<', '>' };
    private static readonly List<char> OperatorCharsWithoutAngleBrackets = new List<char> { '+', '-', '!', '~', '*', '/', '%' };
    /// <summary>
    /// Keys appear in both fully qualified and bare form, so a name is found whether or not its
    /// namespace is written. The collection initializer and Dictionary.Add both throw on a
    /// duplicate key, so a key that is added twice makes type initialization fail.
    /// </summary>
    private static readonly Dictionary<string, string> TypeReplacements = new Dictionary<string, string>() {
        // Language types
        { "System.Boolean", "boolean" },
        { "Boolean", "boolean" },
        { "System.Char", "char" },
        { "Char", "char" },
        { "System.Windows.Forms.DialogResult", "int" },
        { "DialogResult", "int" },
        { "System.Globalization.UnicodeCategory", "sbyte" },
        { "UnicodeCategory", "sbyte" },
        { "System.Double", "double" },
        { "Double", "double" },
        { "System.Int16", "short" },
        { "Int16", "short" },
        { "System.Int32", "int" },
        { "Int32", "int" },
        { "System.Int64", "long" },
        { "Int64", "long" },
        { "System.SByte", "sbyte" },
        { "SByte", "sbyte" },
        { "System.Single", "float" },
        { "Single", "float" },
        { "System.Byte", "byte" },
        { "Byte", "byte" },
        { "System.UInt16", "ushort" },
        { "UInt16", "ushort" },
        { "System.UInt32", "uint" },
        { "UInt32", "uint" },
        { "System.UInt64", "ulong" },
        { "UInt64", "ulong" },

        // Collection framework (via System.Collections and System.Collections.Generic namespaces)

        { "System.Collections.ObjectModel.Collection", "java.util.AbstractList" },
        { "Collection", "java.util.AbstractList" },
        { "System.Collections.ArrayList", "java.util.ArrayList" },
        { "ArrayList", "java.util.ArrayList" },
        { "System.Collections.Generic.Dictionary", "java.util.HashMap" },
        { "Dictionary", "java.util.HashMap" },
        { "System.Collections.Concurrent.ConcurrentDictionary", "java.util.concurrent.ConcurrentHashMap" },
        { "ConcurrentDictionary", "java.util.concurrent.ConcurrentHashMap" },
        { "System.Collections.Generic.SortedDictionary", "java.util.TreeMap" },
        { "SortedDictionary", "java.util.TreeMap" },
        { "System.Collections.Generic.HashSet", "java.util.HashSet" },
        { "HashSet", "java.util.HashSet" },
        { "System.Collections.Hashtable", "java.util.Hashtable" },
        { "Hashtable", "java.util.Hashtable" },
        { "System.Collections.Generic.KeyValuePair", "java.util.Map.Entry" },
        { "KeyValuePair", "java.util.Map.Entry" },
        { "System.Collections.DictionaryEntry", "java.util.Map.Entry" },
        { "System.Collections.Generic.LinkedList", "java.util.LinkedList" },
        { "LinkedList", "java.util.LinkedList" },
        { "System.Collections.Generic.List", "java.util.ArrayList" },
        { "List", "java.util.ArrayList" },
        { "System.Collections.Generic.Queue", "java.util.LinkedList" },
        { "System.Collections.Queue", "java.util.LinkedList" },
        { "Queue", "java.util.LinkedList" },
        { "System.Collections.Generic.Stack", "java.util.Stack" },
        { "System.Collections.Stack", "java.util.Stack" },
        { "Stack", "java.util.Stack" },
        { "System.Collections.Generic.SortedSet", "java.util.TreeSet" },
        { "SortedSet", "java.util.TreeSet" },
        { "System.Collections.Generic.ICollection", "java.util.Collection" },
        { "System.Collections.ICollection", "java.util.Collection" },
        { "ICollection", "java.util.Collection" },
        { "System.Collections.Generic.ISet", "java.util.Set" },
        { "ISet", "java.util.Set" },
        { "System.ICloneable", "Cloneable" },
        { "ICloneable", "Cloneable" },
        { "System.Collections.Generic.IComparer", "java.util.Comparator" },
        { "System.Collections.IComparer", "java.util.Comparator" },
        { "IComparer", "java.util.Comparator" },
        { "System.IComparable", "java.lang.Comparable" },
        { "IComparable", "java.lang.Comparable" },
        { "System.Collections.Generic.IEnumerable", "java.util.List" },
        { "System.Collections.IEnumerable", "java.util.List" },
        { "IEnumerable", "java.util.List" },
        { "System.Collections.Generic.IDictionary", "java.util.Map" },
        { "System.Collections.IDictionary", "java.util.Map" },
        { "IDictionary", "java.util.Map" },
        { "System.Collections.Generic.IEnumerator", "java.util.Iterator" },
        { "System.Collections.IEnumerator", "java.util.Iterator" },
        { "IEnumerator", "java.util.Iterator" },
        { "System.Collections.Generic.IList", "java.util.List" },
        { "System.Collections.IList", "java.util.List" },
        { "IList", "java.util.List" },

        // Exceptions
        { "System.Exception", "RuntimeException" },
        { "Exception", "RuntimeException" },
        { "System.ApplicationException", "RuntimeException" },
        { "ApplicationException", "RuntimeException" },
        { "System.FormatException", "NumberFormatException" },
        { "FormatException", "NumberFormatException" },
        { "System.InvalidOperationException", "IllegalStateException" },
        { "InvalidOperationException", "IllegalStateException" },
        { "System.InvalidCastException", "ClassCastException" },
        { "InvalidCastException", "ClassCastException" },
        { "System.NullReferenceException", "NullPointerException" },
        { "NullReferenceException", "NullPointerException" },
        { "System.NotSupportedException", "UnsupportedOperationException" },
        { "NotSupportedException", "UnsupportedOperationException" },
        { "System.NotImplementedException", "UnsupportedOperationException" },
        { "NotImplementedException", "UnsupportedOperationException" },
        { "System.ArgumentException", "IllegalArgumentException" },
        { "ArgumentException", "IllegalArgumentException" },
        { "System.ArgumentNullException", "IllegalArgumentException" },
        { "ArgumentNullException", "IllegalArgumentException" },
        { "System.ArgumentOutOfRangeException", "IllegalArgumentException" },
        { "ArgumentOutOfRangeException", "IllegalArgumentException" },
        { "System.OutOfMemoryException", "OutOfMemoryError" },
        { "OutOfMemoryException", "OutOfMemoryError" },
        { "System.IndexOutOfRangeException", "IndexOutOfBoundsException" },
        { "IndexOutOfRangeException", "IndexOutOfBoundsException" },
        { "System.MissingMethodException", "NoSuchMethodError" },
        { "MissingMethodException", "NoSuchMethodError" }};

    /// <summary>
    /// _g507 runs before the entries below are added. Each Add throws ArgumentException if the key
    /// is already in the table, and that failure surfaces as a TypeInitializationException on first
    /// use of the class. A new mapping must therefore use a key not present in the initializer
    /// above.
    /// </summary>
    static _g462() {
        _g507();

        // Misc
        TypeReplacements.Add("System.IDisposable", "java.io.Closeable");
        TypeReplacements.Add("IDisposable", "java.io.Closeable");
        TypeReplacements.Add("System.Threading.ThreadStart", "java.lang.Runnable");
        TypeReplacements.Add("ThreadStart", "java.lang.Runnable");
        TypeReplacements.Add("System.Guid", "java.util.UUID");
        TypeReplacements.Add("Guid", "java.util.UUID");
        TypeReplacements.Add("System.Decimal", "java.math.BigDecimal");
        TypeReplacements.Add("Decimal", "java.math.BigDecimal");
        TypeReplacements.Add("System.Numerics.BigInteger", "java.math.BigInteger");
        TypeReplacements.Add("BigInteger", "java.math.BigInteger");
        TypeReplacements.Add("System.Collections.BitArray", "java.util.BitSet");
        TypeReplacements.Add("BitArray", "java.util.BitSet");
        // Identity entries such as Object and String keep these names as keys, so ReplaceTypeNames
        // still visits them. GetJavaTypeName then decides, from _g1686 flags, whether the name is
        // replaced. "System.Object" can map to plain "Object".
        TypeReplacements.Add("System.Object", "Object");
        TypeReplacements.Add("Object", "Object");
        TypeReplacements.Add("System.Random", "java.util.Random");
        TypeReplacements.Add("Random", "java.util.Random");
        TypeReplacements.Add("System.String", "String");
        TypeReplacements.Add("String", "String");
        TypeReplacements.Add("System.Text.StringBuilder", "StringBuilder");
        TypeReplacements.Add("StringBuilder", "StringBuilder");
        TypeReplacements.Add("System.Threading.Thread", "Thread");
        TypeReplacements.Add("Thread", "Thread");
        TypeReplacements.Add("System.IO.FileInfo", "java.io.File");
        TypeReplacements.Add("FileInfo", "java.io.File");
        TypeReplacements.Add("System.IO.DirectoryInfo", "java.io.File");
        TypeReplacements.Add("DirectoryInfo", "java.io.File");
        TypeReplacements.Add("System.IO.StreamReader", "java.io.InputStreamReader");
        TypeReplacements.Add("StreamReader", "java.io.InputStreamReader");
        TypeReplacements.Add("System.IO.StreamWriter", "java.io.OutputStreamWriter");
        TypeReplacements.Add("StreamWriter", "java.io.OutputStreamWriter");
        TypeReplacements.Add("System.Type", "java.lang.Class");
        TypeReplacements.Add("Type", "java.lang.Class");

        // Reflection (via System.Reflection namespace)

        TypeReplacements.Add("System.Reflection.FieldInfo", "java.lang.reflect.Field");
        TypeReplacements.Add("FieldInfo", "java.lang.reflect.Field");
        TypeReplacements.Add("System.Reflection.MethodInfo", "java.lang.reflect.Method");
        TypeReplacements.Add("MethodInfo", "java.lang.reflect.Method");
        TypeReplacements.Add("System.Reflection.ConstructorInfo", "java.lang.reflect.Constructor");
        TypeReplacements.Add("ConstructorInfo", "java.lang.reflect.Constructor");
    }

    /// <summary>
    /// Both lists stay free of duplicates because the register methods check Contains first. That
    /// check is a linear scan, so each registration costs time proportional to the list length.
    /// </summary>
    private static List<int> RegisteredIds = new List<int>();
    private static List<int> SecondaryRegisteredIds = new List<int>();
    
    /// <summary>
    /// Registering an id twice has no effect beyond the first call.
    /// </summary>
    internal static void RegisterId(int id) {
        if (!RegisteredIds.Contains(id)) {
            RegisteredIds.Add(id);
        }
    }

    internal static void RegisterSecondaryId(int id) {
        if (!SecondaryRegisteredIds.Contains(id)) {
            SecondaryRegisteredIds.Add(id);
        }
    }

    /// <summary>
    /// Both lists are always cleared together, so neither keeps ids from an earlier pass once this
    /// runs.
    /// </summary>
    internal static void ClearRegisteredIds() {
        RegisteredIds.Clear();
        SecondaryRegisteredIds.Clear();
    }

    /// <summary>
    /// An empty result means "no replacement", and ReplaceTypeNames skips those keys. When the
    /// first _g1686 flag tested is set, only the switch decides: built-in value types map to fixed
    /// keywords, Object and String depend on two more flags, and every other key, including
    /// collections and exceptions, yields "". Otherwise the table is used, except that a name with
    /// no '.' gives "" when _g1179._g1192 accepts it. For example,
    /// "System.Collections.Generic.List" gives "java.util.ArrayList". A name that is not a key also
    /// gives "".
    /// </summary>
    internal static string GetJavaTypeName(string type) {
        if (_g1686.CopyrightDorbevoSoftware_Solutions_g1690) {
            switch (type) {
                case "System.Object":
                case "Object":
                    // "Object" is returned only when _g1691 is set. Otherwise the qualified
                    // "System.Object" is kept, and ReplaceTypeNames then inserts that spelling.
                    if (_g1686._g1691) {
                        return "Object";
                    }
                    return "System.Object";
                case "System.String":
                case "String":
                    // This test is the reverse of the Object case: a cleared _g1692 keeps
                    // "System.String", and a set one gives "String".
                    if (!_g1686._g1692) {
                        return "System.String";
                    }
                    return "String";
                case "System.Boolean":
                case "Boolean":
                    return "boolean";
                case "System.Char":
                case "Char":
                    return "char";
                case "System.Double":
                case "Double":
                    return "double";
                case "System.Int16":
                case "Int16":
                    return "short";
                case "System.Int32":
                case "Int32":
                    return "int";
                case "System.Int64":
                case "Int64":
                    return "long";
                case "System.SByte":
                case "SByte":
                    return "sbyte";
                case "System.Single":
                case "Single":
                    return "float";
                case "System.Byte":
                case "Byte":
                    return "byte";
                case "System.UInt16":
                case "UInt16":
                    return "ushort";
                case "System.UInt32":
                case "UInt32":
                    return "uint";
                case "System.UInt64":
                case "UInt64":
                    return "ulong";
                default:
                    // Under this flag, any type not listed in the switch is left unconverted.
                    return "";
            }
        } else if (TypeReplacements.ContainsKey(type)) {
            if (_g1353._g1361(type, '.') == -1 && _g1179._g1192(type)) {
                return "";
            }
            return TypeReplacements[type];
        }
        return "";
    }

    /// <summary>
    /// Each key is handled on its own, with a cheap substring check before any rewriting. A key
    /// whose Java name is empty is skipped. Keys accepted by _g1566's check take the
    /// generic-opening path, which covers "Type&lt;", "Type &lt;", VB "(Of " and C++ "::" forms.
    /// All other keys are searched occurrence by occurrence, and _g959._g962 decides for each hit.
    /// </summary>
    internal static void ReplaceTypeNames(ref string line) {

        foreach (var type in TypeReplacements.Keys) {
            if (_g1698._g1704 == CodeLanguage.CPlusCode) {
                // The "::" to "." replacement builds a copy used only for this test. The line
                // itself keeps its "::" spelling, which later code searches for directly.
                if (!line.Replace("::", ".").Contains(type)) {
                    continue;
                }
            } else if (!line.Contains(type)) {
                continue;
            }
            string javaType = GetJavaTypeName(type);
            // Skipping empty results leaves types that GetJavaTypeName declines exactly as
            // written.
            if (javaType.Length == 0) {
                continue;
            }
            if (_g1566.CopyrightDorbevoSoftware_Solutions_g1580(type)) {
                // Both "Type<" and "Type <" are paired with the Java name followed directly by
                // '<', so the space is not carried over. For example, "List <int>" is paired with
                // "java.util.ArrayList<".
                _g1363._g1393(ref line, type + "<", javaType + "<", true, false, true);
                _g1363._g1393(ref line, type + " <", javaType + "<", true, false, true);
                if (_g1698._g1704 == CodeLanguage.VBCode) {
                    // VB generic openings keep the "(Of " form, with only the type name exchanged.
                    // A space before "(Of" is dropped in the same way as before '<'.
                    _g1363._g1393(ref line, type + "(Of ", javaType + "(Of ", true, false, false);
                    _g1363._g1393(ref line, type + " (Of ", javaType + "(Of ", true, false, false);
                } else if (_g1698._g1704 == CodeLanguage.CPlusCode) {
                    _g1363._g1393(ref line, type.Replace(".", "::") + "<", javaType + "<", true, false, true);
                    _g1363._g1393(ref line, type.Replace(".", "::") + " <", javaType + "<", true, false, true);
                }
            } else {
                // Type may exist within the string or char class name, and it may appear within an argument of an argument list.
                // Grab whatever is within the next character of the instance of the type and make sure it is not a letter.
                // If it is, it may necessitate renaming the type.

                // Don't apply to DialogResult since it's already an int
                if (type != "DialogResult" && type != "System.Windows.Forms.DialogResult" && !_g2001._g1212(type) && !_g2001._g1206(type)) {
                    // Starting index at -1 makes the first search begin at position 0. Each later
                    // search starts one character past the previous hit, not past the inserted
                    // text, so inserted Java names are searched again. _g959._g962 then decides,
                    // for every hit, whether it is rewritten.
                    int index = -1;
                    while ((index = _g1363.CopyrightDorbevoSoftware_Solutions_g1400(line, type, index + 1, false, true)) > -1) {
                        bool isNullable;
                        // When _g962 reports isNullable, any trailing '?' is trimmed from the Java
                        // name before the span of type.Length characters at index is handed to
                        // _g1363._g1391.
                        if (_g959._g962(line, index, type, javaType, out isNullable)) {
                            // Ensure that a nullable type isn't used with collections, for example:
                            // List<int>
                            _g1363._g1391(ref line, index, type.Length, isNullable ? javaType.TrimEnd('?') : javaType);
                        }
                    }

                    if (_g1698._g1704 == CodeLanguage.CPlusCode) {
                        // This holds the C++ spelling, for example
                        // "System.Collections.Generic.List" becomes
                        // "System::Collections::Generic::List". The search and rewrite are then
                        // repeated for it, using its own length.
                        string typeWithDots = type.Replace(".", "::");
                        index = -1;
                        while ((index = _g1363.CopyrightDorbevoSoftware_Solutions_g1400(line, typeWithDots, index + 1, false, true)) > -1) {
                            bool isNullable;
                            if (_g959._g962(line, index, typeWithDots, javaType, out isNullable)) {
                                // Ensure that a nullable type isn't used with collections, for example:
                                // List<int>
                                _g1363._g1391(ref line, index, typeWithDots.Length, isNullable ? javaType.TrimEnd('?') : javaType);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Candidates are tried in order, and the first one for which _g959._g963 reports true ends the
    /// method. Only the opening "Join(" is given, so its arguments stay as written. IsAlive gains
    /// "()" because the Java form is a method call, and Abort() is paired with stop(). The result
    /// of the Start() attempt is not used, since nothing follows it.
    /// </summary>
    internal static void ConvertThreadMember(ref string line, int position) {

        // Thread
        if (_g959._g963(ref line, position, "IsAlive", "isAlive()")) {
            return;
        }

        if (_g959._g963(ref line, position, "Join(", "join(")) {
            return;
        }

        if (_g959._g963(ref line, position, "Interrupt()", "interrupt()")) {
            return;
        }

        if (_g959._g963(ref line, position, "Suspend()", "suspend()")) {
            return;
        }

        if (_g959._g963(ref line, position, "Resume()", "resume()")) {
            return;
        }

        if (_g959._g963(ref line, position, "Abort()", "stop()")) {
            return;
        }

        _g959._g963(ref line, position, "Start()", "start()");
    }

    /// <summary>
    /// The cast is applied only when the text before start, trimmed at the right, passes
    /// _g1353._g1358 against "(Object)". start and end are updated so that the caller's span still
    /// covers the argument. For example, with typeName "String", argument "x" and start 10, start
    /// becomes 10 + 1 + 6 + 1 = 18 and end becomes 19.
    /// </summary>
    internal static void CastObjectArgument(ref string line, string argument, string typeName, ref int start, ref int end) {

        if (_g1353._g1358(line.Substring(0, start).TrimEnd(), "(Object)")) {
            _g1363._g1391(ref line, start, argument.Length, "(" + typeName + ")" + argument);

            start += "(".Length + typeName.Length + ")".Length;

            end = start + argument.Length;
        }
    }

    /// <summary>
    /// The first ten entries are plain casts and the next ten are Nullable casts, all closed with
    /// ')'. The last six are constructor openings that end at '(' and carry no argument.
    /// </summary>
    private static readonly string[] NumericCasts = { "(int)", "(long)", "(short)", "(byte)", "(sbyte)", "(uint)", "(ulong)", "(ushort)", "(float)", "(double)", "(Nullable<int>)", "(Nullable<long>)", "(Nullable<short>)", "(Nullable<byte>)", "(Nullable<sbyte>)", "(Nullable<uint>)", "(Nullable<ulong>)", "(Nullable<ushort>)", "(Nullable<float>)", "(Nullable<double>)", "new Integer(", "new Long(", "new Short(", "new Byte(" , "new Float(", "new Double(" };

    /// <summary>
    /// position is where the member access begins; line.Substring(position) is expected to start
    /// with ".", and position + 1 is passed where the member name itself starts. start and name
    /// refer to the receiver expression. Candidates are checked in a fixed order, and the
    /// AppendLine forms must come before the general Append so that Append does not claim them
    /// first. Several branches then call _m43 with the StringBuilder type name, start and position.
    /// </summary>
    internal static void ConvertStringBuilderMember(ref string line, string name, int start, int position) {
        if (_g959._g963(ref line, position, "Clear()", "setLength(0)")) {
            return;
        }
        if (_g959._g963(ref line, position, "Insert", "insert")) {
            _m43(ref line, "System.Text.StringBuilder", ref start, position);
            return;
        }
        // An empty AppendLine() becomes append with a Java string literal holding the escaped CR
        // LF pair.
        if (_g959._g963(ref line, position, "AppendLine()", "append(\"\\r\\n\")")) {
            _m43(ref line, "System.Text.StringBuilder", ref start, position);
            return;
        }
        // AppendLine with arguments is rewritten from the '.' through the matching ')', a span of
        // 1 + closeIndex - position characters. For example, ".AppendLine(x)" becomes ".append(x +
        // "\r\n")". If no matching bracket is found, the line is left unchanged but the method
        // still returns.
        if (position < line.Length && _g1353._g1357(line.Substring(position), ".AppendLine(")) {
            int openIndex = _g1353._g1361(line, '(', position);
            int closeIndex = _g102._g107(line, openIndex, BracketType.Round);
            if (closeIndex > -1) {
                string args = _g102._g103(line, openIndex, closeIndex).Trim();
                _g1363._g1391(ref line, position, 1 + closeIndex - position, ".append(" + args + " + \"\\r\\n\")");
                _m43(ref line, "System.Text.StringBuilder", ref start, position);
            }
            return;
        } else if (_g959._g963(ref line, position, "Append", "append")) {
            _m43(ref line, "System.Text.StringBuilder", ref start, position);
            return;
        } else if (position < line.Length && _g1353._g1357(line.Substring(position), ".AppendFormat(")) {
            int openIndex = _g1353._g1361(line, '(', position);
            int closeIndex = _g102._g107(line, openIndex, BracketType.Round);
            if (closeIndex > -1) {
                string allArgs = _g102._g103(line, openIndex, closeIndex);
                if (allArgs.Length == 0) {
                    return;
                }
                string[] parameters = _g1363._g1397(allArgs, ',');
                if (parameters.Length < 2) {
                    return;
                }
                string format = parameters[0].Trim();
                if (!(_g1353._g1357(format, "\"") && _g1353._g1358(format, "\""))) {
                    // The format string is a variable and cannot be converted.
                    // manual conversion is necessary.
                    return;
                }
                line = line.Insert(closeIndex, ")");
                string javaFormat = CopyrightDorbevoSoftware_Solutions_m15(format);
                _g1363._g1392(ref line, format, javaFormat, false, false, true);
                // The span from start through the opening parenthesis, 1 + openIndex - start
                // characters, is the receiver plus ".AppendFormat(". It is replaced using name, so
                // the receiver is rewritten from name, not copied from the line.
                _g1363._g1391(ref line, start, 1 + openIndex - start, name + ".append(String.format(");
            }
            return;
        } else
if (_g1698._g1704 == CodeLanguage.CPlusCode) {
            if (_g959._g963(ref line, position, "getItem(", "charAt(")) {
                return;
            }
            if (_g959._g963(ref line, position, "setItem(", "setCharAt(")) {
                return;
            }
        } else {
            if (_g959._g963(ref line, position, "getChars(", "charAt(")) {
                return;
            }
            if (_g959._g963(ref line, position, "setChars(", "setCharAt(")) {
                return;
            }
        }
        // When the split into leftPart and rightPart succeeds, both parts go to _g969 with
        // "ensureCapacity", rightPart first. Otherwise the property read becomes a capacity()
        // call. Length below follows the same pattern with setLength and length().
        if (position < line.Length && _g1353._g1357(line.Substring(position), ".Capacity")) {
            string leftPart;
            string rightPart;
            if (_g959.CopyrightDorbevoSoftware_Solutions_g970(line, "Capacity", position + 1, out leftPart, out rightPart)) {
                _g959._g969(ref line, "Capacity", position + 1, rightPart, leftPart, "ensureCapacity");
                return;
            }
            _g959._g963(ref line, position, "Capacity", "capacity()");
            return;
        }
        if (position < line.Length && _g1353._g1357(line.Substring(position), ".EnsureCapacity(")) {
            // No conversion necessary for Java, *unless* it's a statement, in which case it needs to be converted:
            if (_g1353._g1357(line.TrimStart(), name + ".EnsureCapacity(")) {
                _g959._g963(ref line, position, "EnsureCapacity", "ensureCapacity");
            }
            return;
        }
        // The intermediate ToString() call is dropped, and IndexOf is called directly as indexOf.
        if (_g959._g963(ref line, position, "ToString().IndexOf", "indexOf")) {
            return;
        }
        if (position < line.Length && _g1353._g1357(line.Substring(position), ".Length")) {
            string leftPart;
            string rightPart;
            if (_g959.CopyrightDorbevoSoftware_Solutions_g970(line, "Length", position + 1, out leftPart, out rightPart)) {
                _g959._g969(ref line, "Length", position + 1, rightPart, leftPart, "setLength");
                return;
            }
            _g959._g963(ref line, position, "Length", "length()");
            return;
        }
        // C# Remove takes (start, count) while Java delete takes (start, end), so the end is
        // computed as start + count. A count of "1" becomes deleteCharAt(start) and is checked
        // first. Two int literals are summed, for example Remove(2, 3) becomes delete(2, 5). A
        // zero on either side drops the addition, for example Remove(0, n) becomes delete(0, n).
        // Anything else becomes delete(i, i + n). Calls without exactly two arguments are not
        // rewritten, but _m43 still runs when the argument list is non-empty.
        if (position < line.Length && _g1353._g1357(line.Substring(position), ".Remove(")) {
            int openIndex = _g1353._g1361(line, '(', position);
            int closeIndex = _g102._g107(line, openIndex, BracketType.Round);
            if (closeIndex > -1) {
                string args = _g102._g103(line, openIndex, closeIndex);
                if (args.Length > 0) {
                    string[] indexes = _g1363._g1397(args, ',');
                    if (indexes.Length == 2 && indexes[1].Trim() == "1") {
                        string startIndex = indexes[0].Trim();
                        _g1363._g1391(ref line, position, 1 + closeIndex - position, ".deleteCharAt(" + startIndex + ")");
                    } else if (indexes.Length == 2) {
                        string prependText;
                        _g1438 firstType;
                        _g1438 secondType;
                        if (_g1008._g1012(indexes[0].Trim(), out firstType) && firstType == _g1438.Int && _g1008._g1012(indexes[1].Trim(), out secondType) && secondType == _g1438.Int) {
                            // The sum is computed from the values _g1008._g1017 reads from both
                            // literals and is emitted as decimal text. prependText holds this end
                            // index despite its name.
                            int sum = _g1008._g1017(indexes[0].Trim()) + _g1008._g1017(indexes[1].Trim());
                            prependText = sum.ToString();
                        } else if (indexes[0].Trim() == "0") {
                            prependText = indexes[1].Trim();
                        } else if (indexes[1].Trim() == "0") {
                            prependText = indexes[0].Trim();
                        } else {
                            prependText = indexes[0].Trim() + " + " + indexes[1].Trim();
                        }
                        _g1363._g1391(ref line, position, 1 + closeIndex - position, ".delete(" + indexes[0].Trim() + ", " + prependText + ")");
                    }
                    _m43(ref line, "System.Text.StringBuilder", ref start, position);
                }
            }
        }
    }

    /// <summary>
    /// These map .NET UnicodeCategory member names to Java Character constant names. Several names
    /// differ between the two, for example ClosePunctuation to END_PUNCTUATION, OpenPunctuation to
    /// START_PUNCTUATION and OtherNotAssigned to UNASSIGNED.
    /// </summary>
    internal static readonly Dictionary<string, string> UnicodeCategoryNames = new Dictionary<string, string>() { { "SpacingCombiningMark", "COMBINING_SPACING_MARK" }, { "ConnectorPunctuation", "CONNECTOR_PUNCTUATION" }, { "Control", "CONTROL" }, { "CurrencySymbol", "CURRENCY_SYMBOL" }, { "DashPunctuation", "DASH_PUNCTUATION" }, { "DecimalDigitNumber", "DECIMAL_DIGIT_NUMBER" }, { "EnclosingMark", "ENCLOSING_MARK" }, { "ClosePunctuation", "END_PUNCTUATION" }, { "FinalQuotePunctuation", "FINAL_QUOTE_PUNCTUATION" }, { "Format", "FORMAT" }, { "InitialQuotePunctuation", "INITIAL_QUOTE_PUNCTUATION" }, { "LetterNumber", "LETTER_NUMBER" }, { "LineSeparator", "LINE_SEPARATOR" }, { "LowercaseLetter", "LOWERCASE_LETTER" }, { "MathSymbol", "MATH_SYMBOL" }, { "ModifierLetter", "MODIFIER_LETTER" }, { "ModifierSymbol", "MODIFIER_SYMBOL" }, { "NonSpacingMark", "NON_SPACING_MARK" }, { "OtherLetter", "OTHER_LETTER" }, { "OtherNumber", "OTHER_NUMBER" }, { "OtherPunctuation", "OTHER_PUNCTUATION" }, { "OtherSymbol", "OTHER_SYMBOL" }, { "ParagraphSeparator", "PARAGRAPH_SEPARATOR" }, { "PrivateUse", "PRIVATE_USE" }, { "SpaceSeparator", "SPACE_SEPARATOR" }, { "OpenPunctuation", "START_PUNCTUATION" }, { "Surrogate", "SURROGATE" }, { "TitlecaseLetter", "TITLECASE_LETTER" }, { "OtherNotAssigned", "UNASSIGNED" }, { "UppercaseLetter", "UPPERCASE_LETTER" } };

    private static readonly Dictionary<string, string> ObjectMethodNames = new Dictionary<string, string>() { { "ToString", "toString" }, { "Equals", "equals" }, { "GetHashCode", "hashCode" } };
    /// <summary>
    /// Most entries only lower the first letter. ToLower and ToUpper map to toLowerCase and
    /// toUpperCase.
    /// </summary>
    private static readonly Dictionary<string, string> StringMethodNames = new Dictionary<string, string>() { { "EndsWith", "endsWith" }, { "IndexOf", "indexOf" }, { "LastIndexOf", "lastIndexOf" }, { "Split", "split" }, { "StartsWith", "startsWith" }, { "Substring", "substring" }, { "ToCharArray", "toCharArray" }, { "ToLower", "toLowerCase" }, { "ToUpper", "toUpperCase" }, { "Trim", "trim" } };

    /// <summary>
    /// Each key is a Java StandardCharsets constant, and its value lists the C# spellings of the
    /// matching GetBytes call. .NET Unicode is little-endian UTF-16, so it maps to UTF_16LE, and
    /// BigEndianUnicode maps to UTF_16BE.
    /// </summary>
    internal static readonly Dictionary<string, List<string>> CharsetGetBytesCalls = new Dictionary<string, List<string> > () { { "java.nio.charset.StandardCharsets.US_ASCII", new List<string>() { "System.Text.Encoding.ASCII.GetBytes", "Encoding.ASCII.GetBytes", "System.Text.ASCIIEncoding.ASCII.GetBytes", "ASCIIEncoding.ASCII.GetBytes", "(new ASCIIEncoding()).GetBytes", "(new System.Text.ASCIIEncoding()).GetBytes" } }, { "java.nio.charset.StandardCharsets.UTF_8", new List<string>() { "System.Text.Encoding.UTF8.GetBytes", "Encoding.UTF8.GetBytes", "System.Text.UTF8Encoding.UTF8.GetBytes", "UTF8Encoding.UTF8.GetBytes", "(new UTF8Encoding()).GetBytes", "(new System.Text.UTF8Encoding()).GetBytes" } }, { "java.nio.charset.StandardCharsets.UTF_16BE", new List<string>() { "System.Text.Encoding.BigEndianUnicode.GetBytes", "Encoding.BigEndianUnicode.GetBytes" } }, { "java.nio.charset.StandardCharsets.UTF_16LE", new List<string>() { "System.Text.Encoding.Unicode.GetBytes", "Encoding.Unicode.GetBytes", "System.Text.UnicodeEncoding.Unicode.GetBytes", "UnicodeEncoding.Unicode.GetBytes", "(new UnicodeEncoding()).GetBytes", "(new System.Text.UnicodeEncoding()).GetBytes" } } };

    /// <summary>
    /// Both the qualified and the bare names are listed, so either written form matches.
    /// </summary>
    private static readonly List<string> ListTypeNames = new List<string>() { "System.Collections.Generic.List", "List", "System.Collections.Generic.LinkedList", "LinkedList" };
    /// <summary>
    /// All entries but the last are Java parse calls; DateTime.Parse keeps its C# spelling.
    /// </summary>
    private static readonly string[] ParseMethods = { "Byte.parseByte", "Double.parseDouble", "Integer.parseInt", "Long.parseLong", "Short.parseShort", "Float.parseFloat", "DateTime.Parse" };

    /// <summary>
    /// Each entry takes three strings: the Convert call, a type keyword and a parse call. For
    /// example, Convert.ToInt32 goes with int and Integer.parseInt.
    /// </summary>
    private static readonly List<_g503> ConvertMethods = new List<_g503> { new _g503("Convert.ToBoolean", "boolean", "Boolean.parseBoolean"), new _g503("Convert.ToByte", "byte", "Byte.parseByte"), new _g503("Convert.ToSByte", "sbyte", "SByte.parseSByte"), new _g503("Convert.ToDouble", "double", "Double.parseDouble"), new _g503("Convert.ToInt32", "int", "Integer.parseInt"), new _g503("Convert.ToInt64", "long", "Long.parseLong"), new _g503("Convert.ToInt16", "short", "Short.parseShort"), new _g503("Convert.ToUInt32", "uint", "UInteger.parseUInt"), new _g503("Convert.ToUInt64", "ulong", "ULong.parseULong"), new _g503("Convert.ToUInt16", "ushort", "UShort.parseUShort"), new _g503("Convert.ToSingle", "float", "Float.parseFloat") };
}
