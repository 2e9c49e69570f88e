using System;
using System.Collections.Generic;
using System.Text;

internal static class _a462
{
    /// <summary>
    /// The integer casts and instantiations that are examined by '_a492' for enum values that need a
    /// 'getValue()' call in Java.
    /// </summary>
    private static readonly string[] m_sIntegerCastsOrInstantiations = new string[]
    {
        "(int)", "(long)", "(short)", "(Nullable<int>)", "(Nullable<long>)", "(Nullable<short>)",
        "new Integer(", "new Long(", "new Short("
    };

    /// <summary>
    /// The .NET 'Convert' methods, the Java cast that replaces them for non-string arguments, and the Java
    /// parse method that replaces them for string arguments.
    /// </summary>
    private static List<ConversionMethod> m_ConvertMethods = new List<ConversionMethod>(new ConversionMethod[] {
        new ConversionMethod("Convert.ToBoolean", "boolean", "Boolean.parseBoolean"),
        new ConversionMethod("Convert.ToByte", "byte", "Byte.parseByte"),
        new ConversionMethod("Convert.ToSByte", "byte", "Byte.parseByte"),
        new ConversionMethod("Convert.ToDouble", "double", "Double.parseDouble"),
        new ConversionMethod("Convert.ToInt32", "int", "Integer.parseInt"),
        new ConversionMethod("Convert.ToInt64", "long", "Long.parseLong"),
        new ConversionMethod("Convert.ToInt16", "short", "Short.parseShort"),
        new ConversionMethod("Convert.ToUInt32", "int", "Integer.parseInt"),
        new ConversionMethod("Convert.ToUInt64", "long", "Long.parseLong"),
        new ConversionMethod("Convert.ToUInt16", "short", "Short.parseShort"),
        new ConversionMethod("Convert.ToSingle", "float", "Float.parseFloat") });

    /// <summary>
    /// The parse method calls whose two-argument forms have their arguments rearranged into a 'String.Format' call.
    /// </summary>
    private static readonly string[] m_DataTypeConvertMethodCalls = new string[]
    {
        "Byte.parseByte", "Double.parseDouble", "Integer.parseInt", "Long.parseLong", "Short.parseShort",
        "Float.parseFloat", "DateTime.Parse"
    };

    /// <summary>
    /// The fully-qualified names of the Java collection classes whose 'new' expressions may need their
    /// initializers converted (see '_a490').
    /// </summary>
    private static List<string> s_initializedCollections = new List<string>(new string[] {
        "java.util.ArrayList", "java.util.List", "java.util.Collection", "java.util.Map", "java.util.HashMap",
        "java.util.Hashtable", "java.util.TreeMap" });

    /// <summary>
    /// When one of these operators appears directly before the target of a '==' or '!=' comparison, the
    /// comparison is not converted to an 'equals' call.
    /// </summary>
    private static List<char> s_equalityPrefixOperators = new List<char>(new char[] { '+', '-', '!', '~', '*', '/', '%', '<', '>' });

    /// <summary>
    /// When one of these operators appears directly before the target of a relational comparison, the
    /// comparison is not converted to a 'compareTo' call.
    /// </summary>
    private static List<char> s_relationalPrefixOperators = new List<char>(new char[] { '+', '-', '!', '~', '*', '/', '%' });

    /// <summary>
    /// A static dictionary that maps between .NET type names and their corresponding Java types.
    /// </summary>
    private static Dictionary<string, string> s_typeMap = new Dictionary<string, string>();

    /// <summary>
    /// Fills s_typeMap once, before any static member is used. Each type is added under its fully
    /// qualified name and its short name, so code written either way finds a Java counterpart.
    /// Dictionary.Add throws on a repeated key, so every key appears exactly once in this list.
    /// Only the Dictionary entries go through _a463, which uses ContainsKey and the indexer instead
    /// of Add.
    /// </summary>
    static _a462()
    {
        // Boolean, Byte, Char, Double and the signed integer types map to Java primitive names, so
        // a declaration such as 'Int32 n' is written as 'int n'.
        s_typeMap.Add("System.Boolean", "boolean");
        s_typeMap.Add("Boolean", "boolean");
        s_typeMap.Add("System.Byte", "byte");
        s_typeMap.Add("Byte", "byte");
        s_typeMap.Add("System.Char", "char");
        s_typeMap.Add("Char", "char");
        // DialogResult becomes 'int' here. The default branch of _a466 skips the short name
        // 'DialogResult', so that spelling is only reached through _a465 lookups;
        // ConvertMessageBox turns its OK, Cancel, Yes and No members into JOptionPane constants.
        s_typeMap.Add("System.Windows.Forms.DialogResult", "int");
        s_typeMap.Add("DialogResult", "int");
        s_typeMap.Add("System.Double", "double");
        s_typeMap.Add("Double", "double");
        s_typeMap.Add("System.Int16", "short");
        s_typeMap.Add("Int16", "short");
        s_typeMap.Add("System.Int32", "int");
        s_typeMap.Add("Int32", "int");
        s_typeMap.Add("System.Int64", "long");
        s_typeMap.Add("Int64", "long");
        s_typeMap.Add("System.SByte", "byte");
        s_typeMap.Add("SByte", "byte");
        s_typeMap.Add("System.Single", "float");
        s_typeMap.Add("Single", "float");
        // The unsigned .NET types map to the signed Java type of the same width (UInt16 to short,
        // UInt32 to int, UInt64 to long); _a464 is the check that reports such a type as unsigned.
        s_typeMap.Add("System.UInt16", "short");
        s_typeMap.Add("UInt16", "short");
        s_typeMap.Add("System.UInt32", "int");
        s_typeMap.Add("UInt32", "int");
        s_typeMap.Add("System.UInt64", "long");
        s_typeMap.Add("UInt64", "long");
        // The non-generic ArrayList maps to java.util.ArrayList, the same target that the generic
        // List gets further down.
        s_typeMap.Add("System.Collections.ArrayList", "java.util.ArrayList");
        s_typeMap.Add("ArrayList", "java.util.ArrayList");
        // The two Dictionary keys are placed by _a463 rather than by Add, so the same code can
        // later change their target when _a656._a660 changes. Calling it here means both keys
        // exist before the first lookup.
        _a463();
        s_typeMap.Add("System.Collections.Generic.SortedDictionary", "java.util.TreeMap");
        s_typeMap.Add("SortedDictionary", "java.util.TreeMap");
        s_typeMap.Add("System.Collections.Generic.HashSet", "java.util.HashSet");
        s_typeMap.Add("HashSet", "java.util.HashSet");
        s_typeMap.Add("System.Collections.Hashtable", "java.util.Hashtable");
        s_typeMap.Add("Hashtable", "java.util.Hashtable");
        // DictionaryEntry and KeyValuePair both become java.util.Map.Entry, which is an interface
        // in Java. _a507 turns 'new java.util.Map.Entry' back into 'new KeyValuePair'.
        s_typeMap.Add("System.Collections.DictionaryEntry", "java.util.Map.Entry");
        s_typeMap.Add("System.Collections.Generic.KeyValuePair", "java.util.Map.Entry");
        s_typeMap.Add("KeyValuePair", "java.util.Map.Entry");
        s_typeMap.Add("System.Collections.Generic.LinkedList", "java.util.LinkedList");
        s_typeMap.Add("LinkedList", "java.util.LinkedList");
        s_typeMap.Add("System.Collections.Generic.List", "java.util.ArrayList");
        s_typeMap.Add("List", "java.util.ArrayList");
        // Both Queue types become java.util.LinkedList; _a474 then maps Enqueue and Dequeue to the
        // LinkedList methods offer and poll.
        s_typeMap.Add("System.Collections.Generic.Queue", "java.util.LinkedList");
        s_typeMap.Add("System.Collections.Queue", "java.util.LinkedList");
        s_typeMap.Add("Queue", "java.util.LinkedList");
        // Both Stack types become java.util.Stack; _a475 converts Push, Pop, Peek and 'Count == 0'
        // for it.
        s_typeMap.Add("System.Collections.Generic.Stack", "java.util.Stack");
        s_typeMap.Add("System.Collections.Stack", "java.util.Stack");
        s_typeMap.Add("Stack", "java.util.Stack");
        // The collection interfaces map to their java.util interface counterparts, so variables
        // declared with an interface type keep an interface type.
        s_typeMap.Add("System.Collections.Generic.ICollection", "java.util.Collection");
        s_typeMap.Add("System.Collections.ICollection", "java.util.Collection");
        s_typeMap.Add("ICollection", "java.util.Collection");
        // ICloneable maps to java.lang.Cloneable, which needs no package prefix in Java.
        s_typeMap.Add("System.ICloneable", "Cloneable");
        s_typeMap.Add("ICloneable", "Cloneable");
        // IComparer, generic or not, becomes java.util.Comparator.
        s_typeMap.Add("System.Collections.Generic.IComparer", "java.util.Comparator");
        s_typeMap.Add("System.Collections.IComparer", "java.util.Comparator");
        s_typeMap.Add("IComparer", "java.util.Comparator");
        //
        // IEnumerable is mapped to Java's Iterable rather than to java.util.Iterator, so that
        // a converted foreach loop over an IEnumerable can become an enhanced for loop.
        //
        s_typeMap.Add("System.Collections.Generic.IEnumerable", "Iterable");
        // The non-generic and short IEnumerable spellings get the same Iterable target as the
        // generic one above.
        s_typeMap.Add("System.Collections.IEnumerable", "Iterable");
        s_typeMap.Add("IEnumerable", "Iterable");
        s_typeMap.Add("System.Collections.Generic.IDictionary", "java.util.Map");
        s_typeMap.Add("System.Collections.IDictionary", "java.util.Map");
        s_typeMap.Add("IDictionary", "java.util.Map");
        // IEnumerator becomes java.util.Iterator; _a476 turns MoveNext() into hasNext() and
        // Current into next().
        s_typeMap.Add("System.Collections.Generic.IEnumerator", "java.util.Iterator");
        s_typeMap.Add("System.Collections.IEnumerator", "java.util.Iterator");
        s_typeMap.Add("IEnumerator", "java.util.Iterator");
        s_typeMap.Add("System.Collections.Generic.IList", "java.util.List");
        s_typeMap.Add("System.Collections.IList", "java.util.List");
        s_typeMap.Add("IList", "java.util.List");
        // System.Exception becomes RuntimeException, an unchecked Java exception;
        // ArgumentException and IndexOutOfRangeException likewise map to unchecked java.lang
        // exceptions.
        s_typeMap.Add("System.Exception", "RuntimeException");
        s_typeMap.Add("Exception", "RuntimeException");
        s_typeMap.Add("System.ArgumentException", "IllegalArgumentException");
        s_typeMap.Add("ArgumentException", "IllegalArgumentException");
        // OutOfMemoryException and MissingMethodException map to the Java Error subclasses
        // OutOfMemoryError and NoSuchMethodError.
        s_typeMap.Add("System.OutOfMemoryException", "OutOfMemoryError");
        s_typeMap.Add("OutOfMemoryException", "OutOfMemoryError");
        s_typeMap.Add("System.IndexOutOfRangeException", "IndexOutOfBoundsException");
        s_typeMap.Add("IndexOutOfRangeException", "IndexOutOfBoundsException");
        s_typeMap.Add("System.MissingMethodException", "NoSuchMethodError");
        s_typeMap.Add("MissingMethodException", "NoSuchMethodError");
        // DateTime becomes java.util.Date. _a502 converts its member reads into date helper calls,
        // and ConvertParseCalls turns the 'java.util.Date.Parse' spelling that this mapping
        // produces back into 'DateTime.Parse'.
        s_typeMap.Add("System.DateTime", "java.util.Date");
        s_typeMap.Add("DateTime", "java.util.Date");
        // Decimal and BigInteger map to the java.math classes; _a481 and _a482 wrap literal
        // assignments to them in constructor calls.
        s_typeMap.Add("System.Decimal", "java.math.BigDecimal");
        s_typeMap.Add("Decimal", "java.math.BigDecimal");
        s_typeMap.Add("System.Numerics.BigInteger", "java.math.BigInteger");
        s_typeMap.Add("BigInteger", "java.math.BigInteger");
        // BitArray becomes java.util.BitSet, whose members _a483 converts.
        s_typeMap.Add("System.Collections.BitArray", "java.util.BitSet");
        s_typeMap.Add("BitArray", "java.util.BitSet");
        // Object, String, StringBuilder and Thread map to Java classes with the same simple name,
        // so only their qualified .NET spellings change in the output.
        s_typeMap.Add("System.Object", "Object");
        s_typeMap.Add("Object", "Object");
        s_typeMap.Add("System.Random", "java.util.Random");
        s_typeMap.Add("Random", "java.util.Random");
        s_typeMap.Add("System.String", "String");
        s_typeMap.Add("String", "String");
        s_typeMap.Add("System.Text.StringBuilder", "StringBuilder");
        s_typeMap.Add("StringBuilder", "StringBuilder");
        s_typeMap.Add("System.Threading.Thread", "Thread");
        s_typeMap.Add("Thread", "Thread");
        // Type becomes java.lang.Class, and the reflection member types map to java.lang.reflect;
        // _a486 and _a496 convert their methods.
        s_typeMap.Add("System.Type", "java.lang.Class");
        s_typeMap.Add("Type", "java.lang.Class");
        s_typeMap.Add("System.Reflection.FieldInfo", "java.lang.reflect.Field");
        s_typeMap.Add("FieldInfo", "java.lang.reflect.Field");
        s_typeMap.Add("System.Reflection.MethodInfo", "java.lang.reflect.Method");
        s_typeMap.Add("MethodInfo", "java.lang.reflect.Method");
        s_typeMap.Add("System.Reflection.ConstructorInfo", "java.lang.reflect.Constructor");
        s_typeMap.Add("ConstructorInfo", "java.lang.reflect.Constructor");
    }

    /// <summary>
    /// Points both Dictionary keys of s_typeMap at java.util.Hashtable when _a656._a660 is true and
    /// at java.util.HashMap otherwise. ContainsKey decides between overwriting and adding, so the
    /// method can run again after the static constructor without Add throwing on a key that already
    /// exists.
    /// </summary>
    internal static void _a463()
    {
        if (_a656._a660)
        {
            // The qualified and short spellings are set separately, and every branch sets both, so
            // they always point at the same Java class.
            if (s_typeMap.ContainsKey("System.Collections.Generic.Dictionary"))
                s_typeMap["System.Collections.Generic.Dictionary"] = "java.util.Hashtable";
            else
                s_typeMap.Add("System.Collections.Generic.Dictionary", "java.util.Hashtable");
            if (s_typeMap.ContainsKey("Dictionary"))
                s_typeMap["Dictionary"] = "java.util.Hashtable";
            else
                s_typeMap.Add("Dictionary", "java.util.Hashtable");
        }
        else
        {
            if (s_typeMap.ContainsKey("System.Collections.Generic.Dictionary"))
                s_typeMap["System.Collections.Generic.Dictionary"] = "java.util.HashMap";
            else
                s_typeMap.Add("System.Collections.Generic.Dictionary", "java.util.HashMap");
            if (s_typeMap.ContainsKey("Dictionary"))
                s_typeMap["Dictionary"] = "java.util.HashMap";
            else
                s_typeMap.Add("Dictionary", "java.util.HashMap");
        }
    }

    /// <summary>
    /// Tells whether a type name denotes an unsigned .NET integer type: the framework names of
    /// UInt16, UInt32, UInt64 and Byte, plus the language's own keywords for them. Byte counts
    /// because the .NET byte is unsigned while the Java byte that s_typeMap gives it is signed.
    /// Examples: 'uint' in C# and 'UInteger' in VB give true; 'sbyte' and 'Int32' give false.
    /// </summary>
    internal static bool _a464(string strTypeName)
    {
        // C++ source always gets false, before even the framework names are compared.
        if (_a1352._a1370 == _a0.CPlusCode)
            return false;

        // Framework names are compared with exact case, with or without the 'System.' prefix.
        switch (strTypeName)
        {
            case "System.UInt16":
            case "UInt16":
            case "System.UInt32":
            case "UInt32":
            case "System.UInt64":
            case "UInt64":
            case "System.Byte":
            case "Byte":
                return true;
        }

        // C# keywords are compared with exact case, since C# is case-sensitive.
        if (_a1352._a1370 == _a0.CSharpCode)
        {
            switch (strTypeName)
            {
                case "ushort":
                case "uint":
                case "ulong":
                case "byte":
                    return true;
            }
        }
        else if (_a1352._a1370 == _a0.VBCode)
        {
            // VB keywords are compared after ToLower because VB is case-insensitive, so 'ULong'
            // and 'ulong' both match.
            switch (strTypeName.ToLower())
            {
                case "ushort":
                case "uinteger":
                case "ulong":
                case "byte":
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Given a very basic .NET data type, this function returns its corresponding Java data type counterpart.
    /// </summary>
    /// <param name="strNetType">
    /// The .NET data type to convert to its Java counterpart.
    /// </param>
    /// <returns>
    /// The Java data type that corresponds to 'strNetType'.  If there are no conversions between 'strNetType' and a 
    /// Java data type, then this function returns an empty string.
    /// </returns>
    internal static string _a465(string strNetType)
    {
        // A key is found only by exact match. Short keys, those without a '.', are then also
        // refused when _a1663._a906 returns true for them, giving an empty string as for unknown
        // names; qualified keys skip that test. Example: 'System.Int32' gives 'int', 'Foo' gives
        // ''.
        if (s_typeMap.ContainsKey(strNetType))
        {
            if (strNetType.IndexOf('.') == -1 && _a1663._a906(strNetType))
                return "";
            return s_typeMap[strNetType];
        }
        else
            return "";
    }

    /// <summary>
    /// Takes a .NET data type name and converts it to its Java counterpart, if one exists.
    /// </summary>
    internal static void _a466(ref string strCode)
    {
        // Walks every key of s_typeMap and rewrites the occurrences of each key that has a
        // non-empty Java counterpart. The Contains test is only a quick filter before the indexed
        // search; for C++ it runs on a copy with '::' turned into '.', so 'System::Int32' passes
        // the filter for the key 'System.Int32'.
        foreach (string strNetType in s_typeMap.Keys)
        {
            if (_a1352._a1370 == _a0.CPlusCode)
            {
                if (!strCode.Replace("::", ".").Contains(strNetType))
                    continue;
            }
            else if (!strCode.Contains(strNetType))
                continue;

            // _a465 can refuse a short key, and an empty result means the key is not rewritten at
            // all.
            string strJavaType = _a465(strNetType);
            if (strJavaType.Length == 0)
                continue;

            // Generic collection names are replaced only where a type-argument list follows,
            // either directly or after one space, so an identifier that merely contains the name
            // is not touched by this branch. Example: 'List<string>' and 'List <string>' both
            // become 'java.util.ArrayList<string>', dropping the space.
            switch (strNetType)
            {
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
                    _a987._a1029(ref strCode, strNetType + "<", strJavaType + "<", true, false, true);
                    _a987._a1029(ref strCode, strNetType + " <", strJavaType + "<", true, false, true);
                    // VB writes type arguments as '(Of T)', so those forms are also rewritten,
                    // keeping the '(Of ' syntax for later steps such as _a468.
                    if (_a1352._a1370 == _a0.VBCode)
                    {
                        _a987._a1029(ref strCode, strNetType + "(Of ", strJavaType + "(Of ", true, false, false);
                        _a987._a1029(ref strCode, strNetType + " (Of ", strJavaType + "(Of ", true, false, false);
                    }
                    else if (_a1352._a1370 == _a0.CPlusCode)
                    {
                        // C++ spells the qualified name with '::', so the dotted key is turned
                        // into that spelling before searching; the Java name is still dotted.
                        _a987._a1029(ref strCode, strNetType.Replace(".", "::") + "<", strJavaType + "<", true, false, true);
                        _a987._a1029(ref strCode, strNetType.Replace(".", "::") + " <", strJavaType + "<", true, false, true);
                    }
                    // continue skips the default branch, so generic collection names never go
                    // through the word-by-word replacement below.
                    continue;

                default:
                    // The short name DialogResult and any name for which _a1663._a915 or
                    // _a1352._a1248 return true are left as they are.
                    if (strNetType == "DialogResult" || _a1663._a915(strNetType) || _a1663._a1248(strNetType))
                        continue;

                    int nIndex = -1;
                    // Each hit from _a987._a1041 is rewritten by _a776._a778 at that position, and
                    // the next search starts one character after the hit.
                    while ((nIndex = _a987._a1041(strCode, strNetType, nIndex + 1, false, true)) > -1)
                        _a776._a778(ref strCode, nIndex, strNetType, strJavaType);

                    if (_a1352._a1370 == _a0.CPlusCode)
                    {
                        // C++ gets a second pass over the '::' spelling of the same name, since
                        // the pass above only searches the dotted form.
                        string strCppType = strNetType.Replace(".", "::");
                        nIndex = -1;
                        while ((nIndex = _a987._a1041(strCode, strCppType, nIndex + 1, false, true)) > -1)
                            _a776._a778(ref strCode, nIndex, strCppType, strJavaType);
                    }
                    continue;
            }
        }
    }

    /// <summary>
    /// Normalizes '.Count==0' and prepares the common .NET method names for conversion.
    /// </summary>
    internal static void _a467(ref string strCode)
    {
        // Collapses '.Count==0' to '.Count == 0' so that the spaced patterns tried later, 'Count
        // == 0' in _a508 and _a475, also match the compact spelling.
        _a987._a1027(ref strCode, ".Count==0", ".Count == 0", true, false, true);

        // The whole list below is skipped for code that has no '(' anywhere.
        if (strCode.IndexOf('(') > -1)
        {
            // _a1107._a1188 is given each member name in turn with the same code string; the list
            // covers collection, string, thread, enumerator and object members that the converters
            // in this class look for by exact spelling.
            _a1107._a1188(ref strCode, "Abort");
            _a1107._a1188(ref strCode, "Add");
            _a1107._a1188(ref strCode, "AddRange");
            _a1107._a1188(ref strCode, "AddFirst");
            _a1107._a1188(ref strCode, "AddLast");
            _a1107._a1188(ref strCode, "Append");
            _a1107._a1188(ref strCode, "Clear");
            _a1107._a1188(ref strCode, "Clone");
            _a1107._a1188(ref strCode, "Contains");
            _a1107._a1188(ref strCode, "ContainsKey");
            _a1107._a1188(ref strCode, "ContainsValue");
            _a1107._a1188(ref strCode, "CurrentThread");
            _a1107._a1188(ref strCode, "Dispose");
            _a1107._a1188(ref strCode, "Equals");
            _a1107._a1188(ref strCode, "Get");
            _a1107._a1188(ref strCode, "GetEnumerator");
            _a1107._a1188(ref strCode, "GetHashCode");
            _a1107._a1188(ref strCode, "Insert");
            _a1107._a1188(ref strCode, "Interrupt");
            _a1107._a1188(ref strCode, "Invoke");
            _a1107._a1188(ref strCode, "IsAlive");
            _a1107._a1188(ref strCode, "Join");
            _a1107._a1188(ref strCode, "MoveNext");
            _a1107._a1188(ref strCode, "Peek");
            _a1107._a1188(ref strCode, "Pop");
            _a1107._a1188(ref strCode, "Push");
            _a1107._a1188(ref strCode, "Remove");
            _a1107._a1188(ref strCode, "RemoveFirst");
            _a1107._a1188(ref strCode, "RemoveLast");
            _a1107._a1188(ref strCode, "RemoveRange");
            _a1107._a1188(ref strCode, "Replace");
            _a1107._a1188(ref strCode, "Resume");
            _a1107._a1188(ref strCode, "Set");
            _a1107._a1188(ref strCode, "SetAll");
            _a1107._a1188(ref strCode, "Substring");
            _a1107._a1188(ref strCode, "Suspend");
            _a1107._a1188(ref strCode, "ToArray");
            _a1107._a1188(ref strCode, "ToCharArray");
            _a1107._a1188(ref strCode, "ToLower");
            _a1107._a1188(ref strCode, "ToString");
            _a1107._a1188(ref strCode, "ToUpper");
            _a1107._a1188(ref strCode, "Trim");
            _a1107._a1188(ref strCode, "TrimEnd");
            _a1107._a1188(ref strCode, "TrimStart");
            _a1107._a1188(ref strCode, "TrimExcess");
        }
    }

    /// <summary>
    /// Convert the .NET .ValueCollection and .KeyCollection return types (of the .Values and .Keys properties
    /// from the .NET Dictionary type), and the .NET collection enumerator types, to Java types.
    /// </summary>
    internal static void _a468(ref string strCode)
    {
        // The nested types of the .NET Dictionary that the two passes at the end of this method
        // replace.
        string[] keyValueCollectionTypes = new string[] { "KeyCollection", "ValueCollection", };
        string startOfGenericType;
        string endOfGenericType;
        BracketType genericBracket;

        // VB writes type arguments as '(Of X)', so its generic opener is '(Of ', its closer ')'
        // and matching uses round brackets; the other languages use angle brackets.
        if (_a1352._a1370 == _a0.VBCode)
        {
            startOfGenericType = "(Of ";
            endOfGenericType = ")";
            genericBracket = BracketType.Round;
        }
        else
        {
            startOfGenericType = "<";
            endOfGenericType = ">";
            genericBracket = BracketType.Angle;
        }

        // C++ reaches nested types with '::' and the others with '.', so every pattern below is
        // built from cons.
        string cons = _a1352._a1370 == _a0.CPlusCode ? "::" : ".";


        // <.NET LIST ENUMERATOR PROCESSING/START>

        // <SUMMARY>
        // Attempt to find the '.NET List<X>.Enumerator', and if it is found, convert all occurrences of it to 
        // 'java.util.Iterator<X>'.
        // </SUMMARY>
        if (strCode.IndexOf("List") > -1 || strCode.IndexOf("LinkedList") > -1)
        {
            // Both list lookups contain the text 'List', and a nested Enumerator must also be
            // present before any scanning is done.
            if (strCode.IndexOf(cons + "Enumerator") > -1)
            {
                string[] strLookups;
                // The C++ lookups use '::' for the namespace separators.
                if (_a1352._a1370 == _a0.CPlusCode)
                    strLookups = new string[] { "System::Collections::Generic::List", "List", "System::Collections::Generic::LinkedList", "LinkedList" };
                else
                    strLookups = new string[] { "System.Collections.Generic.List", "List", "System.Collections.Generic.LinkedList", "LinkedList" };
                foreach (string st in strLookups)
                {
                    int nIndex = -1;
                    // For each occurrence of the type name, only forms where a type-argument
                    // opener follows, possibly after whitespace, are considered.
                    while ((nIndex = _a987._a1041(strCode, st, nIndex + 1, false, true)) > -1)
                    {
                        if (strCode.Substring(nIndex + st.Length).TrimStart().StartsWith(startOfGenericType, StringComparison.Ordinal))
                        {
                            // nLT is the opener; nGT is the closer that _a987._a1047 (round
                            // brackets, VB) or _a987._a1083 (angle brackets) reports for it, -1
                            // when none is found.
                            int nLT = strCode.IndexOf(startOfGenericType, nIndex + st.Length);
                            int nGT;
                            if (_a1352._a1370 == _a0.VBCode)
                                nGT = _a987._a1047(strCode, nLT, genericBracket);
                            else
                                nGT = _a987._a1083(strCode, nLT);
                            // The Enumerator member must come straight after the closer, as
                            // _a987._a996 tests on the rest of the line; VB passes false as the
                            // last flag.
                            if (nGT > -1 && _a987._a996(strCode.Substring(nGT + 1), cons + "Enumerator",
                                false, _a1352._a1370 != _a0.VBCode))
                            {
                                // nAfterEnumerator is one past the end of 'Enumerator'. Example:
                                // in 'List<int>.Enumerator e', nIndex 0, nLT 4 and nGT 8 give 8 +
                                // 1 + 10 + 1 = 20, so characters 0..19 become
                                // 'java.util.Iterator<int>'.
                                int nAfterEnumerator = nGT + cons.Length + "Enumerator".Length + 1;
                                // strTypeName keeps its brackets, '<int>' in the example, so it
                                // can be appended directly to the Java type name.
                                string strTypeName = strCode.Substring(nLT, 1 + nGT - nLT);
                                _a987._a1026(ref strCode, nIndex, nAfterEnumerator - nIndex, "java.util.Iterator" + strTypeName);
                            }
                        }
                    }
                }
            }
        }
        // <.NET LIST ENUMERATOR PROCESSING/END>


        // <.NET DICTIONARY ENUMERATOR PROCESSING/START>

        // <SUMMARY>
        // Attempt to find the '.NET Dictionary<X,Y>.Enumerator', and if it is found, convert all occurrences of it to
        // 'java.util.Iterator<java.util.Map.Entry<X,Y>>'.
        // </SUMMARY>
        if (strCode.IndexOf("Dictionary") > -1 && strCode.IndexOf(cons + "Enumerator") > -1)
        {
            // Same scan as the list pass, for the Dictionary spellings; the Java element type
            // becomes a Map.Entry of both type arguments.
            string[] strLookups;
            if (_a1352._a1370 == _a0.CPlusCode)
                strLookups = new string[] { "System::Collections::Generic::Dictionary", "Dictionary", };
            else
                strLookups = new string[] { "System.Collections.Generic.Dictionary", "Dictionary", };
            foreach (string st in strLookups)
            {
                int nIndex = -1;
                while ((nIndex = _a987._a1041(strCode, st, nIndex + 1, false, true)) > -1)
                {
                    if (strCode.Substring(nIndex + st.Length).TrimStart().StartsWith(startOfGenericType, StringComparison.Ordinal))
                    {
                        int nLT = strCode.IndexOf(startOfGenericType, nIndex + st.Length);
                        int nGT;
                        if (_a1352._a1370 == _a0.VBCode)
                            nGT = _a987._a1047(strCode, nLT, genericBracket);
                        else
                            nGT = _a987._a1083(strCode, nLT);
                        if (nGT > -1 && _a987._a996(strCode.Substring(nGT + 1), cons + "Enumerator",
                            false, _a1352._a1370 != _a0.VBCode))
                        {
                            int nAfterEnumerator = nGT + cons.Length + "Enumerator".Length + 1;
                            string strTypeName = strCode.Substring(nLT, 1 + nGT - nLT);
                            // Example: 'Dictionary<string, int>.Enumerator' becomes
                            // 'java.util.Iterator<java.util.Map.Entry<string, int>>'; in VB the
                            // outer brackets come from startOfGenericType and endOfGenericType as
                            // '(Of ' and ')'.
                            _a987._a1026(ref strCode, nIndex, nAfterEnumerator - nIndex, "java.util.Iterator" + startOfGenericType + "java.util.Map.Entry" + strTypeName + endOfGenericType);
                        }
                    }
                }
            }
        }
        // <.NET DICTIONARY ENUMERATOR PROCESSING/END>

        foreach (string strType in keyValueCollectionTypes)
        {
            // First pass: 'KeyCollection.Enumerator' and 'ValueCollection.Enumerator' after a
            // generic owner become an Iterator over the key or value type. It must run before the
            // second pass, whose pattern '>.KeyCollection' is a prefix of this one and would leave
            // a dangling '.Enumerator' behind.
            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, endOfGenericType + cons + strType + cons + "Enumerator",
                nIndex + 1, false, true)) > -1)
            {
                // Each match starts with the generic closer of the owner type, e.g.
                // '>.ValueCollection.Enumerator', so LastIndexOf from nIndex returns nIndex
                // itself; _a987._a1048 then gives the matching opener.
                int nClose = strCode.LastIndexOf(endOfGenericType, nIndex);
                int nOpen = _a987._a1048(strCode, nClose, genericBracket);
                if (nOpen > -1)
                {
                    // The owner type name is taken from the text before the opener by
                    // _a987._a1076, and its start is found again with LastIndexOf so the
                    // replacement covers the whole 'Owner<...>.X.Enumerator'.
                    string strOwnerType = _a987._a1076(strCode.Substring(0, nOpen));
                    if (strOwnerType.Length > 0)
                    {
                        int nOwnerTypeBegin = strCode.LastIndexOf(strOwnerType, nOpen);
                        // The text between the brackets; VB's leading 'Of ' is dropped next so
                        // both syntaxes split the same way.
                        string strTypeParams = _a987._a1078(strCode, nOpen, nClose).Trim();
                        if (strTypeParams.Length > 0)
                        {
                            if (_a1352._a1370 == _a0.VBCode)
                                strTypeParams = strTypeParams.Substring("Of ".Length);
                            string[] astrTypes = _a987._a1036(strTypeParams, ',');
                            // Only two-argument owners are handled: KeyCollection takes the first
                            // type argument, ValueCollection the second. Example:
                            // 'Dictionary<string, int>.ValueCollection.Enumerator' gives
                            // 'java.util.Iterator<int>'.
                            if (astrTypes.Length == 2)
                            {
                                string strType1;
                                if (strType == "KeyCollection")
                                    strType1 = astrTypes[0].Trim();
                                else
                                    strType1 = astrTypes[1].Trim();

                                string strReplacement;
                                // For C++, trailing '^' handle markers and spaces are trimmed from
                                // the element type, so 'String^' becomes 'String'.
                                if (_a1352._a1370 == _a0.CPlusCode)
                                    strReplacement = "java.util.Iterator" + startOfGenericType + strType1.TrimEnd('^', ' ') + endOfGenericType;
                                else
                                    strReplacement = "java.util.Iterator" + startOfGenericType + strType1 + endOfGenericType;

                                // nEnd is one past 'Enumerator': starting at the closer, the
                                // lengths of the closer, separator, nested name, separator and
                                // 'Enumerator' are added.
                                int nEnd = nIndex + endOfGenericType.Length + cons.Length + strType.Length + cons.Length + "Enumerator".Length;
                                _a987._a1026(ref strCode, nOwnerTypeBegin, nEnd - nOwnerTypeBegin, strReplacement);
                            }
                        }
                    }
                }
            }
        }

        // Second pass: a plain 'KeyCollection' or 'ValueCollection' after a generic owner becomes
        // java.util.Set of the chosen type argument, using the same owner and argument lookup as
        // the first pass.
        foreach (string strType in keyValueCollectionTypes)
        {
            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, endOfGenericType + cons + strType,
                nIndex + 1, false, true)) > -1)
            {
                int nClose = strCode.LastIndexOf(endOfGenericType, nIndex);
                int nOpen = _a987._a1048(strCode, nClose, genericBracket);
                if (nOpen > -1)
                {
                    string strOwnerType = _a987._a1076(strCode.Substring(0, nOpen));
                    if (strOwnerType.Length > 0)
                    {
                        int nOwnerTypeBegin = strCode.LastIndexOf(strOwnerType, nOpen);
                        string strTypeParams = _a987._a1078(strCode, nOpen, nClose).Trim();
                        if (strTypeParams.Length > 0)
                        {
                            if (_a1352._a1370 == _a0.VBCode)
                                strTypeParams = strTypeParams.Substring("Of ".Length);
                            string[] astrTypes = _a987._a1036(strTypeParams, ',');
                            if (astrTypes.Length == 2)
                            {
                                string strType1;
                                if (strType == "KeyCollection")
                                    strType1 = astrTypes[0].Trim();
                                else
                                    strType1 = astrTypes[1].Trim();

                                string strReplacement;
                                if (_a1352._a1370 == _a0.CPlusCode)
                                    strReplacement = "java.util.Set" + startOfGenericType + strType1.TrimEnd('^', ' ') + endOfGenericType;
                                else
                                    strReplacement = "java.util.Set" + startOfGenericType + strType1 + endOfGenericType;

                                // nEnd here stops right after the nested type name, since no
                                // '.Enumerator' follows it.
                                int nEnd = nIndex + endOfGenericType.Length + cons.Length + strType.Length;
                                _a987._a1026(ref strCode, nOwnerTypeBegin, nEnd - nOwnerTypeBegin, strReplacement);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts a .NET method call on a Thread-derived class into its appropriate Java counterpart.
    /// </summary>
    /// <param name="strCode">
    /// The string to convert.
    /// </param>
    /// <param name="nIndex">
    /// The index into the string where the string to convert appears.
    /// </param>
    internal static void _a469(ref string strCode, int nIndex)
    {
        // Each _a776._a779 call is tried at nIndex in order, and the method stops at the first
        // that reports true. 'Join(' leaves its argument list open so both the argument-less and
        // the timed form are renamed; 'Abort()' becomes Java's 'stop()'.
        if (_a776._a779(ref strCode, nIndex, "IsAlive", "isAlive()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Join(", "join("))
            return;
        if (_a776._a779(ref strCode, nIndex, "Interrupt()", "interrupt()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Suspend()", "suspend()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Resume()", "resume()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Abort()", "stop()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Start()", "start()"))
            return;
    }

    /// <summary>
    /// Replaces an '(Object)' cast in front of the target with a cast to the specified type.
    /// </summary>
    internal static void _a470(ref string strCode, string strTarget, string strType, 
        ref int nStart, ref int nIndex)
    {
        // Acts only when the text before the target, ignoring trailing spaces, ends with
        // '(Object)'. The '(Object)' text stays and a cast to strType is inserted directly before
        // the target, so '(Object)x' becomes '(Object)(Foo)x' for strType 'Foo'.
        if (strCode.Substring(0, nStart).TrimEnd().EndsWith("(Object)", StringComparison.Ordinal))
        {
            _a987._a1026(ref strCode, nStart, strTarget.Length, "(" + strType + ")" + strTarget);
            // nStart moves past the inserted cast, by 2 + strType.Length (5 for 'Foo'), and nIndex
            // is reset to just after the target, so the caller keeps pointing at the same target
            // text.
            nStart = nStart + ("(".Length + strType.Length + ")".Length);
            nIndex = nStart + strTarget.Length;
        }
    }

    /// <summary>
    /// Converts a .NET StringBuilder member access into the Java counterpart.
    /// </summary>
    internal static void _a471(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {
        // Replace and Insert only change case and are tried first.
        if (_a776._a779(ref strCode, nIndex, "Replace", "replace"))
            return;

        if (_a776._a779(ref strCode, nIndex, "Insert", "insert"))
            return;

        // The argument-less 'AppendLine()' is tried before 'Append', whose text is a prefix of it,
        // and becomes an append of a newline string literal.
        if (_a776._a779(ref strCode, nIndex, "AppendLine()", "append(\"\\n\")"))
            return;

        if (_a776._a779(ref strCode, nIndex, "Append", "append"))
            return;

        // AppendFormat with a literal format and at least one more argument becomes
        // append(String.format(...)). Example: 'sb.AppendFormat("{0} items", n)' becomes
        // 'sb.append(String.format("%1$s items", n))', an item with index 0 giving '%1$s' as
        // BuildFormatSpecifier shows.
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".AppendFormat(", StringComparison.Ordinal))
        {
            int nDotAppendFormat = strCode.IndexOf('(', nIndex);
            int nDotAppendFormatRP = _a987._a1047(strCode, nDotAppendFormat, BracketType.Round);
            if (nDotAppendFormatRP > -1)
            {
                string strArgList = _a987._a1078(strCode, nDotAppendFormat, nDotAppendFormatRP);
                // An empty argument list, or a format with nothing after it, leaves the call
                // alone.
                if (strArgList.Length == 0)
                    return;

                string[] strArgs = _a987._a1036(strArgList, ',');
                if (strArgs.Length < 2)
                    return;

                string strFirstArg = strArgs[0].Trim();
                // Only a format written as a single string literal can be converted by
                // ConvertFormatString.
                if (!strFirstArg.StartsWith("\"", StringComparison.Ordinal) ||
                        !strFirstArg.EndsWith("\"", StringComparison.Ordinal))
                    return;

                // The edits go from right to left: the ')' closing the added String.format call at
                // the original closing parenthesis, then the literal, then the span from the
                // target to '(', which lies before both, so no index is shifted before it is used.
                strCode = strCode.Insert(nDotAppendFormatRP, ")");
                string strNewStringTest2 = ConvertFormatString(strFirstArg);
                // _a987._a1027 swaps the old literal text for the converted Java format text.
                _a987._a1027(ref strCode, strFirstArg, strNewStringTest2, false);
                // The span from the target through '.AppendFormat(' is replaced, so
                // 'sb.AppendFormat(' becomes 'sb.append(String.format('.
                _a987._a1026(ref strCode, nTargetIndex, 1 + nDotAppendFormat - nTargetIndex, strTarget + ".append(String.format(");                
            }

            return;
        }

        // C++ spells the character indexer accessors getItem and setItem here, the other languages
        // getChars and setChars; both pairs become charAt and setCharAt.
        if (_a1352._a1370 == _a0.CPlusCode)
        {
            if (_a776._a779(ref strCode, nIndex, "getItem(", "charAt("))
                return;


            if (_a776._a779(ref strCode, nIndex, "setItem(", "setCharAt("))
                return;
        }
        else
        {
            if (_a776._a779(ref strCode, nIndex, "getChars(", "charAt("))
                return;


            if (_a776._a779(ref strCode, nIndex, "setChars(", "setCharAt("))
                return;
        }

        // '.Length' is a property in .NET, while Java's StringBuilder has length() and
        // setLength(). When _a776._a784 reports a match, its two outputs are handed to
        // _a776._a783, which rebuilds the statement as a setLength call; otherwise the read
        // becomes length().
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".Length", StringComparison.Ordinal))
        {
            string strBeforeLength;
            string strAfterLength;
            if (_a776._a784(strCode, "Length", nIndex + 1, out strBeforeLength, out strAfterLength))
            {
                _a776._a783(ref strCode, "Length", nIndex + 1, strAfterLength, strBeforeLength, "setLength");
            }
            else
                _a776._a779(ref strCode, nIndex, "Length", "length()");

            return;
        }

        // Remove(start, count) has no direct StringBuilder twin: a literal count of 1 becomes
        // deleteCharAt(start), any other two-argument form becomes delete with an exclusive end,
        // and other argument counts only rename the method.
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".Remove(", StringComparison.Ordinal))
        {
            int nDotRemove = strCode.IndexOf("(", nIndex);
            int nDotRemoveRP = _a987._a1047(strCode, nDotRemove, BracketType.Round);
            if (nDotRemoveRP > -1)
            {
                string strArgList = _a987._a1078(strCode, nDotRemove, nDotRemoveRP);
                if (strArgList.Length > 0)
                {
                    string[] astrArgs = _a987._a1036(strArgList, ',');
                    // Example: 'sb.Remove(i, 1)' becomes 'sb.deleteCharAt(i)'; the replaced span
                    // runs from the '.' through the closing parenthesis.
                    if (astrArgs.Length == 2 && astrArgs[1].Trim() == "1")
                    {
                        string strFirstArg = astrArgs[0].Trim();
                        _a987._a1026(ref strCode, nIndex, 1 + nDotRemoveRP - nIndex, ".deleteCharAt(" + strFirstArg + ")");
                    }
                    else if (astrArgs.Length == 2)
                    {
                        // Java's delete takes an exclusive end index, so the end is start plus
                        // count: 'sb.Remove(3, 4)' becomes 'sb.delete(3, 3 + 4)'.
                        string strStartArg = astrArgs[0].Trim();
                        _a987._a1026(ref strCode, nIndex, 1 + nDotRemoveRP - nIndex, ".delete(" + strStartArg + ", " + strStartArg + " + " + astrArgs[1].Trim() + ")");
                    }
                    else
                        _a987._a1026(ref strCode, nIndex, ".Remove".Length, ".delete");
                }
            }
        }
    }

    /// <summary>
    /// Forwards to _a508 for the members shared by collections and ignores whether it converted
    /// anything.
    /// </summary>
    internal static void _a472(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {
        _a508(ref strCode, strTarget, nTargetIndex, nIndex);
    }

    /// <summary>
    /// Converts the properties of the .NET Exception class into the Java equivalent methods.
    /// </summary>
    internal static void _a473(ref string strCode, int nIndex)
    {
        // 'Message' becomes getMessage() and ends the method when it applies.
        if (_a776._a779(ref strCode, nIndex, "Message", "getMessage()"))
            return;
        // The InnerException rewrite does not return, so the next two calls see its output at the
        // same nIndex: 'e.InnerException.Message' ends as 'e.getCause().getMessage()' and
        // 'e.InnerException.InnerException' as 'e.getCause().getCause()'.
        _a776._a779(ref strCode, nIndex, "InnerException", "getCause()");

        if (_a776._a779(ref strCode, nIndex, "getCause().Message", "getCause().getMessage()"))
            return;
        _a776._a779(ref strCode, nIndex, "getCause().InnerException", "getCause().getCause()");
    }

    /// <summary>
    /// Tries the LinkedList and Queue specific members first, each ending the method when
    /// _a776._a779 reports a match, and falls back to _a508 for Count, Add, Clear, Contains and
    /// Remove.
    /// </summary>
    internal static void _a474(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {
        if (_a776._a779(ref strCode, nIndex, "AddFirst(", "addFirst("))
            return;
        if (_a776._a779(ref strCode, nIndex, "AddLast(", "addLast("))
            return;
        // 'First.Value' and 'Last.Value' read node values of the .NET LinkedList; Java's
        // LinkedList gives the elements directly through getFirst() and getLast().
        if (_a776._a779(ref strCode, nIndex, "First.Value", "getFirst()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Last.Value", "getLast()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "RemoveFirst(", "removeFirst("))
            return;
        if (_a776._a779(ref strCode, nIndex, "RemoveLast(", "removeLast("))
            return;
        // Peek keeps its name apart from case, while Enqueue and Dequeue become offer and poll.
        if (_a776._a779(ref strCode, nIndex, "Peek", "peek"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Enqueue", "offer"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Dequeue", "poll"))
            return;
        
        //
        // The .NET Queue's 'Enqueue' and 'Dequeue' methods correspond to the Java LinkedList's 'offer' and 'poll'
        // methods, so they are checked for prior to the general collection methods such as 'Add'.
        //
        _a508(ref strCode, strTarget, nTargetIndex, nIndex);
    }

    /// <summary>
    /// Converts the Stack members Peek, Pop and Push, then falls back to _a508.
    /// </summary>
    internal static void _a475(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {
        if (_a776._a779(ref strCode, nIndex, "Peek", "peek"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Pop", "pop"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Push", "push"))
            return;

        // 'Count == 0' becomes empty(), the java.util.Stack method; it has to come before _a508,
        // whose own 'Count == 0' rule would give isEmpty().
        if (_a776._a779(ref strCode, nIndex, "Count == 0", "empty()"))
            return;
        
        _a508(ref strCode, strTarget, nTargetIndex, nIndex);
    }

    /// <summary>
    /// Maps IEnumerator use to java.util.Iterator: MoveNext() becomes hasNext() and Current becomes
    /// next().
    /// </summary>
    internal static void _a476(ref string strCode, int nIndex)
    {
        if (_a776._a779(ref strCode, nIndex, "MoveNext()", "hasNext()"))
            return;
        _a776._a779(ref strCode, nIndex, "Current", "next()");
    }

    /// <summary>
    /// Maps KeyValuePair members to java.util.Map.Entry accessors: Key becomes getKey() and Value
    /// getValue().
    /// </summary>
    internal static void _a477(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {        
        if (_a776._a779(ref strCode, nIndex, "Key", "getKey()"))
            return;
        _a776._a779(ref strCode, nIndex, "Value", "getValue()");
    }

    /// <summary>
    /// Converts a .NET Dictionary method call into the Java counterpart.
    /// </summary>
    /// <param name="strCode">
    /// The .NET code to convert.
    /// </param>
    /// <param name="strTarget">
    /// The name of the variable (or some other code, such as a method invocation, etc.) that the method pointed to by nIndex
    /// is being called on.
    /// </param>
    /// <param name="nTargetIndex">
    /// The index into the string at which 'strTarget' appears.
    /// </param>
    /// <param name="nIndex">
    /// The index into the string that points to the method being called on the object denoted by 'strTarget'.
    /// </param>
    internal static void _a478(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {
        // 'Add(' must become put( before _a508 runs, because _a508 would otherwise turn a
        // dictionary Add into add.
        if (_a776._a779(ref strCode, nIndex, "Add(", "put("))
            return;

        // _a508 handles Count, Clear, Contains and Remove; when it converted anything the
        // dictionary rules below are skipped.
        bool bConverted = _a508(ref strCode, strTarget, nTargetIndex, nIndex);
        if (bConverted) return;

        if (_a776._a779(ref strCode, nIndex, "ContainsKey", "containsKey"))
            return;
        if (_a776._a779(ref strCode, nIndex, "ContainsValue", "containsValue"))
            return;
        if (_a776._a779(ref strCode, nIndex, "GetEnumerator()", "entrySet().iterator()"))
            return;
        // The longer 'Values.GetEnumerator()' and 'Keys.GetEnumerator()' forms must precede
        // 'Values' and 'Keys', otherwise the shorter rule would fire first and leave
        // 'values().GetEnumerator()'. 'GetEnumerator()' on the dictionary itself iterates entries,
        // so it becomes entrySet().iterator().
        if (_a776._a779(ref strCode, nIndex, "Values.GetEnumerator()", "values().iterator()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Values", "values()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Keys.GetEnumerator()", "keySet().iterator()"))
            return;
        if (_a776._a779(ref strCode, nIndex, "Keys", "keySet()"))
            return;

        // getItem and setItem are the indexer accessors: reading becomes get and writing becomes
        // put.
        if (_a776._a779(ref strCode, nIndex, "getItem(", "get("))
            return;
        if (_a776._a779(ref strCode, nIndex, "setItem(", "put("))
            return;

        //
        // If the '.TryGetValue' method is encountered, it is converted into an expression that 
        // really does the same thing, but in a manner that is more like Java.
        //
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".TryGetValue(", StringComparison.Ordinal))
        {
            // nLP and nRP bound the argument list; the call is only rewritten when exactly two
            // arguments are present and the second starts with 'out '.
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strParams = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strParams.Length > 0)
                {
                    string[] astrParams = _a987._a1037(strParams, ',');
                    if (astrParams.Length == 2)
                    {
                        string strKeyName = astrParams[0].Trim();
                        string strVarName = astrParams[1].Trim();
                        if (strVarName.StartsWith("out ", StringComparison.Ordinal))
                        {
                            // Skips 'out' and the following space, so 'out v' leaves 'v'.
                            string strVarDeclaration = strVarName.Substring("out".Length + 1);
                            string strReplacement;
                            // Three shapes are produced. A statement that starts with the call,
                            // 'd.TryGetValue(k, out v);', becomes 'v = d.get(k);'. After a '!' the
                            // null test gets one more pair of parentheses so the negation covers
                            // it: '!((v = d.get(k)) != null)'. Anywhere else, as in 'if
                            // (d.TryGetValue(k, out v))', it becomes '(v = d.get(k)) != null'.
                            if (strCode.TrimStart().StartsWith(strTarget + ".TryGetValue(", StringComparison.Ordinal))
                                strReplacement = strVarDeclaration + " = " + strTarget + ".get(" + strKeyName + ")";
                            else if (_a987._a1068(strCode, nTargetIndex - 1) == '!')
                                strReplacement = "((" + strVarDeclaration + " = " + strTarget + ".get(" + strKeyName + ")) != null)";
                            else
                                strReplacement = "(" + strVarDeclaration + " = " + strTarget + ".get(" + strKeyName + ")) != null";
                            _a987._a1026(ref strCode, nTargetIndex, 1 + nRP - nTargetIndex, strReplacement);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the casts applied to enumerated types and the Monitor Wait/Pulse/PulseAll calls.
    /// </summary>
    internal static void _a479(ref string strCode, bool bSkipMonitor, ref int nStart, ref int nIndex)
    {
        // strTrimmed is the code before the target; a Java primitive cast that ends right there,
        // or one that starts at nStart, marks a cast to convert.
        string strTrimmed = strCode.Substring(0, nStart).TrimEnd();
        bool bCastBefore = strTrimmed.EndsWith("(boolean)", StringComparison.Ordinal) || 
            strTrimmed.EndsWith("(byte)", StringComparison.Ordinal) ||
            strTrimmed.EndsWith("(char)", StringComparison.Ordinal) || 
            strTrimmed.EndsWith("(double)", StringComparison.Ordinal) ||
            strTrimmed.EndsWith("(float)", StringComparison.Ordinal) || 
            strTrimmed.EndsWith("(int)", StringComparison.Ordinal) ||
            strTrimmed.EndsWith("(long)", StringComparison.Ordinal) || 
            strTrimmed.EndsWith("(short)", StringComparison.Ordinal);

        bool bCastAfter;
        // A cast before the target takes precedence, and the text at nStart is then not examined.
        if (bCastBefore)
            bCastAfter = false;
        else
        {
            string strAfter = strCode.Substring(nStart);
            bCastAfter = strAfter.StartsWith("(boolean)", StringComparison.Ordinal) || 
                strAfter.StartsWith("(byte)", StringComparison.Ordinal) ||
                strAfter.StartsWith("(char)", StringComparison.Ordinal) || 
                strAfter.StartsWith("(double)", StringComparison.Ordinal) ||
                strAfter.StartsWith("(float)", StringComparison.Ordinal) || 
                strAfter.StartsWith("(int)", StringComparison.Ordinal) ||
                strAfter.StartsWith("(long)", StringComparison.Ordinal) || 
                strAfter.StartsWith("(short)", StringComparison.Ordinal);
        }
        if (bCastAfter || bCastBefore)
        {
            // nBegin and nEnd are the parentheses of the cast, found from nStart forward for a
            // cast at the target, or backward from the last ')' before nStart.
            int nBegin, nEnd;
            if (bCastAfter)
            {
                nBegin = strCode.IndexOf('(', nStart);
                nEnd = _a987._a1047(strCode, nBegin, BracketType.Round);
            }
            else
            {
                nEnd = strCode.LastIndexOf(')', nStart);
                nBegin = _a987._a1048(strCode, nEnd, BracketType.Round);
            }
            // strEnumName is the type inside the cast, e.g. 'int' for '(int)'; _a601._a635 gives
            // its replacement, and VB also gets the prefix 'ConvTempFlag_'.
            string strEnumName = strCode.Substring(nBegin + 1, nEnd - nBegin - 1).Trim();
            string strTempObj;
            if (_a1352._a1370 == _a0.VBCode)
                strTempObj = "ConvTempFlag_" + _a601._a635(strEnumName);
            else
                strTempObj = _a601._a635(strEnumName);

            _a987._a1026(ref strCode, nBegin, 1 + nEnd - nBegin, "(" + strTempObj + ")");

            // nStart and nIndex move by the length difference between the new and the old cast
            // contents, so they keep pointing at the target when the cast lay before it.
            int nOldStart = nStart;
            nStart = nStart + (strTempObj.Length - strEnumName.Length);
            nIndex = nIndex + (nStart - nOldStart);
            return;
        }

        // Monitor calls are only converted when 'Monitor.' occurs in the code, bSkipMonitor is
        // false and _a987._a1061 reports round brackets around nStart.
        if (strCode.Contains("Monitor.") && !bSkipMonitor && _a987._a1061(strCode, nStart, BracketType.Round))
        {
            int nLP = _a987._a1046(strCode, nStart, BracketType.Round);
            if (nLP > -1)
            {
                int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                // The call must end the statement: its ')' is the last character, or the one
                // before a final ';'.
                if (nRP == strCode.Length - 1 || (nRP == strCode.Length - 2 && strCode[strCode.Length - 1] == ';'))
                {
                    string strObj = _a987._a1078(strCode, nLP, nRP).Trim();
                    if (strObj.Length > 0)
                    {
                        string strStatement = strCode.Trim();
                        // Spaces are removed from both the statement and the argument text, so
                        // 'Monitor.Wait( obj )' still matches the expected form.
                        strStatement = strStatement.TrimEnd(';').Replace(" ", "");
                        string strCompactObj = strObj.Replace(" ", "");
                        // Wait(obj) becomes 'obj.wait()' and Wait(obj, timeout) becomes
                        // 'obj.wait(timeout)'. The rebuilt statement starts with what _a987._a1000
                        // returns for the original line.
                        if (strStatement == "System.Threading.Monitor.Wait(" + strCompactObj + ")" || strStatement == "Monitor.Wait(" + strCompactObj + ")")
                        {
                            string[] astrWaitParams = _a987._a1036(strObj, ',');
                            if (astrWaitParams.Length == 1)
                                strCode = _a987._a1000(strCode) + strObj + ".wait()";
                            else
                                strCode = _a987._a1000(strCode) + astrWaitParams[0].Trim() + ".wait(" + astrWaitParams[1].Trim() + ")";
                        }
                        else if (_a1107._a1164(strObj))
                        {
                            // Pulse and PulseAll need an argument that _a1107._a1164 accepts, and
                            // become notify() and notifyAll() on it.
                            if (strStatement == "System.Threading.Monitor.Pulse(" + strCompactObj + ")" || strStatement == "Monitor.Pulse(" + strCompactObj + ")")
                                strCode = _a987._a1000(strCode) + strObj + ".notify()";
                            else if (strStatement == "System.Threading.Monitor.PulseAll(" + strCompactObj + ")" || strStatement == "Monitor.PulseAll(" + strCompactObj + ")")
                                strCode = _a987._a1000(strCode) + strObj + ".notifyAll()";
                        }
                        // Every language except VB ends the statement with ';', which is added
                        // when missing.
                        if (_a1352._a1370 != _a0.VBCode)
                            if (!strCode.EndsWith(";", StringComparison.Ordinal))
                                strCode = strCode + ";";
                    }
                }
            }
        }
    }

    internal static void _a480(ref string strCode, int nIndex)
    {
        // 'Next' is renamed first; the argument handling below then works on the renamed call.
        if (_a776._a779(ref strCode, nIndex, "Next", "nextInt"))
        {
            //
            // In C#, Random.Next can take two arguments; the first argument is the start of a range of numbers, and the 
            // second argument is the end of a range of numbers, which in and of itself is not equal to 'nextInt' from 
            // Java.
            //
            // When the range starts at 0, the second argument from the .NET Random.Next method call becomes the one
            // and only argument of the Java 'nextInt' method call.
            //
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strRangeArgs = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strRangeArgs.Length > 0)
                {
                    string[] strRangeArgsArray = _a987._a1036(strRangeArgs, ',');
                    if (strRangeArgsArray.Length == 2)
                    {
                        // Example: 'r.Next(0, 10)' becomes 'r.nextInt(10)', since only the text
                        // between the parentheses is replaced. A first argument other than the
                        // literal 0 keeps both arguments and adds a to-do note.
                        if (strRangeArgsArray[0].Trim() == "0")
                        {
                            string strArg = strRangeArgsArray[1].Trim();
                            _a987._a1026(ref strCode, nLP + 1, nRP - nLP - 1, strArg);
                        }
                        else
                        {
                            _a741._a755(CommentKind.ToDo, "There is no two-argument version of 'nextInt' in Java:");
                        }
                    }
                }
            }

            return;
        }
        // NextDouble and NextBytes are reached only when the 'Next' rule above reported no match.
        if (_a776._a779(ref strCode, nIndex, "NextDouble", "nextDouble"))
            return;
        _a776._a779(ref strCode, nIndex, "NextBytes", "nextBytes");
    }

    /// <summary>
    /// Handles decimal assignments.
    /// </summary>
    internal static void _a481(ref string strCode, string strTarget, bool bCheckThrow, ref int nStart, 
        ref int nIndex)
    {
        // strStringAssign holds the candidate literal and nStrPos its position in strCode; -1
        // means no candidate was found, and the comparison rules at the end run instead.
        string strStringAssign = "";
        int nStrPos = -1;

        // inThrow is true when bCheckThrow is set and the target starts with _a1459._a1518, or,
        // independent of bCheckThrow, when the target contains '.' followed by _a1459._a1518.
        bool inThrow = bCheckThrow && strTarget.StartsWith(_a1459._a1518, StringComparison.Ordinal) || 
            strTarget.Contains("." + _a1459._a1518);
        if (inThrow)
        {
            // In that case the candidate is the text inside the last parenthesis pair of the line.
            int nRP = strCode.LastIndexOf(')');
            int nLP = _a987._a1048(strCode, nRP, BracketType.Round);
            if (nLP > -1)
            {
                strStringAssign = _a987._a1078(strCode, nLP, nRP);
                nStrPos = strCode.IndexOf(strStringAssign, nLP);
            }
        }
        else
        {
            // Otherwise _a1107._a1157 runs on the target first, and the candidate is the
            // right-hand side when ' = ' directly follows the target, read by _a987._a1016 from
            // the '='.
            _a1107._a1157(ref strCode, strTarget);

            if (strCode.Substring(nIndex).StartsWith(" = ", StringComparison.Ordinal))
            {
                int nEqualSign = strCode.IndexOf('=', nIndex);
                strStringAssign = _a987._a1016(strCode, nEqualSign, true, false).Trim();
                nStrPos = strCode.IndexOf(strStringAssign, nEqualSign);
            }
        }

        if (nStrPos > -1)
        {
            // The candidate counts as a decimal when _a1352._a1398 or _a1107._a1142 accepts it; in
            // VB also when it ends in 'D', 'd' or '@' and _a1107._a1142 accepts the rest, and in
            // C# when it ends in 'M' or 'm' and the rest is accepted.
            bool bIsDecimal = false;
            if (_a1352._a1398(strStringAssign))
                bIsDecimal = true;

            if (_a1107._a1142(strStringAssign))
                bIsDecimal = true;
            else if (_a1352._a1370 == _a0.VBCode)
            {
                if ((strStringAssign.EndsWith("D") || strStringAssign.EndsWith("d") || strStringAssign.EndsWith("@")) &&
                    _a1107._a1142(strStringAssign.Substring(0, strStringAssign.Length - 1)))
                {
                    bIsDecimal = true;
                }
            }
            else if (_a1352._a1370 == _a0.CSharpCode)
            {
                if (strStringAssign.EndsWith("M") || strStringAssign.EndsWith("m"))
                {
                    if (_a1107._a1142(strStringAssign.Substring(0, strStringAssign.Length - 1)))
                    {
                        bIsDecimal = true;
                    }
                }
            }

            // The candidate text is wrapped in a BigDecimal constructor at its original position.
            if (bIsDecimal)
                _a987._a1026(ref strCode, nStrPos, strStringAssign.Length, "new java.math.BigDecimal(" + strStringAssign + ")");

            //
            // A simple BigDecimal assignment has occurred, which doesn't need
            // any other kinds of processing.
            //            
            return;
        }

        // Without a candidate, _a601._a616 runs with _a601._a614, then '==' and '!=' become equals
        // calls; only when none applied are relational operators turned into compareTo.
        if (!inThrow)
        {
            _a601._a616(ref strCode, strTarget, "", _a601._a614, ref nStart, ref nIndex);
            bool bStringHelperUsed = false;
            if (ConvertEqualityComparison(ref strCode, strTarget, false, ref bStringHelperUsed, nStart, nIndex))
                return;
            ConvertRelationalComparison(ref strCode, strTarget, false, nStart, nIndex);
        }
    }

    /// <summary>
    /// Handles BigInteger assignments.
    /// </summary>
    internal static void _a482(ref string strCode, string strTarget, bool bCheckThrow, ref int nStart,
        ref int nIndex)
    {
        // Same flow as _a481, for BigInteger: the same inThrow rule and the same candidate search.
        string strStringAssign = "";
        int nStrPos = -1;

        bool inThrow = bCheckThrow && strTarget.StartsWith(_a1459._a1518, StringComparison.Ordinal) 
            || strTarget.Contains("." + _a1459._a1518);
        if (inThrow)
        {
            int nRP = strCode.LastIndexOf(')');
            int nLP = _a987._a1048(strCode, nRP, BracketType.Round);
            if (nLP > -1)
            {
                strStringAssign = _a987._a1078(strCode, nLP, nRP);
                nStrPos = strCode.IndexOf(strStringAssign, nLP);
            }
        }
        else
        {
            _a1107._a1157(ref strCode, strTarget);
            if (strCode.Substring(nIndex).StartsWith(" = ", StringComparison.Ordinal))
            {
                int nEqualSign = strCode.IndexOf('=', nIndex);
                strStringAssign = _a987._a1016(strCode, nEqualSign, true, false).Trim();
                nStrPos = strCode.IndexOf(strStringAssign, nEqualSign);
            }
        }

        if (nStrPos > -1)
        {
            // Only a candidate accepted by _a1352._a1398 is wrapped. In VB a '@' right after the
            // literal is deleted first, so it does not remain after the closing parenthesis of
            // 'new java.math.BigInteger(...)'.
            if (_a1352._a1398(strStringAssign))
            {
                if (_a1352._a1370 == _a0.VBCode)
                {
                    if (nStrPos + strStringAssign.Length < strCode.Length)
                    {
                        if (strCode[nStrPos + strStringAssign.Length] == '@')
                            strCode = strCode.Remove(nStrPos + strStringAssign.Length, 1);
                    }
                }
                _a987._a1026(ref strCode, nStrPos, strStringAssign.Length, "new java.math.BigInteger(" + strStringAssign + ")");
            }

            return;
        }

        // Without a candidate, the comparison rewrites run as in _a481, with _a601._a615 passed to
        // _a601._a616.
        if (!inThrow)
        {
            _a601._a616(ref strCode, strTarget, "", _a601._a615, ref nStart, ref nIndex);
            bool bStringHelperUsed = false;
            if (ConvertEqualityComparison(ref strCode, strTarget, false, ref bStringHelperUsed, nStart, nIndex))
                return;
            ConvertRelationalComparison(ref strCode, strTarget, false, nStart, nIndex);
        }
    }

    /// <summary>
    /// Converts the members of the .NET BitArray type to the members of Java's BitSet.
    /// </summary>
    internal static void _a483(ref string strCode, string strTarget, ref int nStart, ref int nIndex)
    {
        // Only a member access is handled: a '.' at nIndex with at least one character after it.
        // strToken is the member name read by _a987._a1071.
        if (nIndex < strCode.Length - 1 && strCode[nIndex] == '.')
        {
            int nToken = nIndex + 1;
            string strToken = _a987._a1071(strCode.Substring(nToken));
            if (strToken.Length == 0)
                return;

            switch (strToken)
            {
                // Java's BitSet and, or and xor change the set in place and return nothing, so
                // only the statement form 'b = b.And(x);' is converted, to 'b.and(x);'. Other uses
                // fall through unchanged.
                case "And":
                case "Or":
                case "Xor":
                    if (strCode.TrimStart().Replace(" ", "").StartsWith(strTarget + "=" + strTarget + "." + strToken + "(", StringComparison.Ordinal))
                    {
                        // The argument list is read from the '(' after nIndex; only a single
                        // argument qualifies.
                        int nLP = strCode.IndexOf('(', nIndex);
                        string strArg = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
                        if (strArg.Length > 0)
                        {
                            string[] strArgs = _a987._a1036(strArg, ',');
                            if (strArgs.Length == 1)
                            {
                                // The whole statement is rebuilt, so nStart and nIndex are
                                // recomputed from the first occurrence of the target in the new
                                // text.
                                strCode = _a987._a1000(strCode) + strTarget + "." + strToken.ToLower() + "(" + strArg + ");";
                                nStart = strCode.IndexOf(strTarget);
                                nIndex = nStart + strTarget.Length;
                                return;
                            }
                        }
                    }

                    break;

                // Get keeps its argument and becomes get through _a776._a789, with 1 as its last
                // argument.
                case "Get":
                    _a776._a789(ref strCode, "Get", nToken, "get", 1);
                    return;

                // Not only converts as the whole statement 'b = b.Not();', which becomes
                // 'b.flip(0, b.size());'.
                case "Not":
                    if (strCode.TrimStart().TrimEnd(';').Replace(" ", "") == strTarget + "=" + strTarget + ".Not()")
                    {
                        strCode = _a987._a1000(strCode) + strTarget + ".flip(0, " + strTarget + ".size());";
                        nStart = strCode.IndexOf(strTarget);
                        nIndex = nStart + strTarget.Length;
                        return;
                    }

                    break;

                // Set(index, value) with exactly two arguments becomes set through _a776._a789.
                case "Set":
                {
                    int nLP = strCode.IndexOf('(', nIndex);
                    string strArgList = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
                    if (strArgList.Length > 0)
                    {
                        string[] astrArgs = _a987._a1036(strArgList, ',');
                        if (astrArgs.Length == 2)
                        {
                            _a776._a789(ref strCode, "Set", nToken, "set", 2);
                            return;
                        }
                    }
                    break;
                }

                // SetAll(false) becomes clear(); SetAll(v) with any other single argument becomes
                // 'set(0, b.size(), v)'. The replaced span runs from the member name through the
                // closing parenthesis, so the '.' before it stays.
                case "SetAll":
                {
                    int nLP = strCode.IndexOf('(', nIndex);
                    string strArgList = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
                    if (strArgList.Length > 0)
                    {
                        string[] astrArgs = _a987._a1036(strArgList, ',');
                        if (astrArgs.Length == 1)
                        {
                            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                            if (strArgList == "false")
                                _a987._a1026(ref strCode, nToken, 1 + nRP - nToken, "clear()");
                            else
                                _a987._a1026(ref strCode, nToken, 1 + nRP - nToken,
                                    "set(0, " + strTarget + ".size(), " + strArgList + ")");
                            return;
                        }
                    }

                    break;
                }

                // Count becomes size(); when _a776._a779 reports no match the method ends without
                // a change.
                case "Count":
                    if (_a776._a779(ref strCode, nIndex, "Count", "size()"))
                        return;

                    break;
            }
        }
    }

    /// <summary>
    /// Converts the '.SetValue' method from C# to calling 'set' from Java.
    /// </summary>
    internal static void _a484(ref string strCode, int nIndex)
    {
        //
        // Convert .NET's 'SetValue' to Java's 'set'.
        //
        _a776._a779(ref strCode, nIndex, "SetValue(", "set(");
    }

    /// <summary>
    /// Converts the .NET constructor 'Invoke' call to the Java 'newInstance' call.
    /// </summary>
    /// <param name="strCode">
    /// The code to perform the conversion on.
    /// </param>
    /// <param name="nIndex">
    /// The location in the code where the '.Invoke' code appears.
    /// </param>
    internal static void _a485(ref string strCode, int nIndex)
    {
        // The '(' stays part of the pattern, so only a call is renamed, keeping its arguments.
        _a776._a779(ref strCode, nIndex, "Invoke(", "newInstance(");
    }

    /// <summary>
    /// Converts the reflection lookup methods of the .NET 'Type' class to the Java 'Class' methods.
    /// </summary>
    internal static void _a486(ref string strCode, int nIndex)
    {
        // Convert .NET's 'GetField' method to Java's 'getField'.
        if (_a776._a779(ref strCode, nIndex, "GetField(", "getField("))
            return;

        // Convert .NET's 'GetFields' method to Java's 'getFields'.
        if (_a776._a779(ref strCode, nIndex, "GetFields(", "getFields("))
            return;

        // Convert .NET's 'GetMethod' method to Java's 'getMethod'.
        if (_a776._a779(ref strCode, nIndex, "GetMethod(", "getMethod("))
            return;

        // Convert .NET's 'GetMethods' method to Java's 'getMethods'.
        if (_a776._a779(ref strCode, nIndex, "GetMethods(", "getMethods("))
            return;

        // Convert .NET's 'GetConstructor' method to Java's 'getConstructor'.
        if (_a776._a779(ref strCode, nIndex, "GetConstructor(", "getConstructor("))
            return;

        // Convert .NET's 'GetConstructors' method to Java's 'getConstructors'.
        _a776._a779(ref strCode, nIndex, "GetConstructors(", "getConstructors(");
    }

    /// <summary>
    /// Handles the conversion of references to nullable type instances: the 'HasValue', 'Value' and
    /// 'GetValueOrDefault' members, and the comparisons involving such instances.
    /// </summary>
    /// <param name="strCode">
    /// The code to do the converting on.
    /// </param>
    /// <param name="strTarget">
    /// The name of the nullable variable.
    /// </param>
    /// <param name="strTypeArgs">
    /// The generic type arguments of the nullable type, used to find the default value for 'GetValueOrDefault'.
    /// </param>
    /// <param name="bTrimPartialToken">
    /// When <c>true</c> (and 'bKeepSemantics' is <c>false</c>), to-do notes are logged for operations on the
    /// nullable instance that are not converted, and '.Value' is removed rather than converted.
    /// </param>
    /// <param name="bKeepSemantics">
    /// When <c>true</c>, no comparison is converted into an 'equals' call and '.Value' is removed.
    /// </param>
    internal static void _a487(ref string strCode, string strTarget, string strTypeArgs, bool bTrimPartialToken, bool bKeepSemantics, ref int nStart, ref int nEnd)
    {
        // The classification below only runs when partial tokens are trimmed and semantics are not
        // kept, and only when the target is not followed by '.', '[' or '(', that is when the
        // nullable value itself is an operand.
        if (bTrimPartialToken && !bKeepSemantics)
        {
            char chAfter;
            if (nEnd == strCode.Length)
                chAfter = '\0';
            else
                chAfter = _a987._a1067(strCode, nEnd);
            if (chAfter != '.' && chAfter != '[' && chAfter != '(')
            {
                // The operator just before the target decides the category: a single '&' or '|' is
                // bitwise ('&&' and '||' are not), '+', '-', '/' and '*' are arithmetic, and '==',
                // '!=', '>=', '<=' and '<' are comparisons.
                string strLeftSide = strCode.Substring(0, nStart).TrimEnd();
                bool bBitwiseOp = false;
                bool arithOp = false;
                bool bComparison = false;
                if (strLeftSide.EndsWith("&", StringComparison.Ordinal) && !strLeftSide.EndsWith("&&", StringComparison.Ordinal))
                    bBitwiseOp = true;
                else if (strLeftSide.EndsWith("|", StringComparison.Ordinal) && !strLeftSide.EndsWith("||", StringComparison.Ordinal))
                    bBitwiseOp = true;
                else if (strLeftSide.EndsWith("+", StringComparison.Ordinal) || strLeftSide.EndsWith("-", StringComparison.Ordinal) || strLeftSide.EndsWith("/", StringComparison.Ordinal) || strLeftSide.EndsWith("*", StringComparison.Ordinal))
                    arithOp = true;
                else if (strLeftSide.EndsWith("==", StringComparison.Ordinal) ||
                     strLeftSide.EndsWith("!=", StringComparison.Ordinal) ||
                     strLeftSide.EndsWith(">=", StringComparison.Ordinal) || strLeftSide.EndsWith("<=", StringComparison.Ordinal) ||
                     strLeftSide.EndsWith("<", StringComparison.Ordinal))
                    bComparison = true;
                else if (strLeftSide.EndsWith(">", StringComparison.Ordinal))
                {
                    // A '>' before the target may instead close the type arguments of a
                    // 'Nullable<X> x' declaration. The matching '<' is found and, when 'Nullable'
                    // precedes it, the '>' is not treated as a comparison.
                    int nGT = strCode.LastIndexOf(">", nStart);
                    int nLT = _a987._a1048(strCode, nGT, BracketType.Angle);
                    bool bNullableDeclaration = false;
                    if (nLT > -1)
                    {
                        if (strCode.Substring(0, nLT).TrimEnd().EndsWith("Nullable", StringComparison.Ordinal))
                        {
                            bNullableDeclaration = true;
                        }
                    }
                    if (!bNullableDeclaration)
                        bComparison = true;
                }

                // If the left side gave no category and the target does not follow '.', ']' or
                // ')', the operator after the target is examined the same way.
                if (nEnd < strCode.Length &&
                    !bBitwiseOp &&
                    !bComparison &&
                    !arithOp)
                {
                    char chBefore;
                    if (nStart == 0)
                        chBefore = '\0';
                    else
                        chBefore = _a987._a1068(strCode, nStart - 1);

                    if (chBefore != '.' && chBefore != ']' && chBefore != ')')
                    {
                        string strAfter = strCode.Substring(nEnd).TrimStart();
                        if (strAfter.StartsWith("&", StringComparison.Ordinal) && !strAfter.StartsWith("&&", StringComparison.Ordinal))
                            bBitwiseOp = true;
                        else if (strAfter.StartsWith("|", StringComparison.Ordinal) && !strAfter.StartsWith("||", StringComparison.Ordinal))
                            bBitwiseOp = true;
                        else if (strAfter.StartsWith("+", StringComparison.Ordinal) || strAfter.StartsWith("-", StringComparison.Ordinal) ||
                                 strAfter.StartsWith("/", StringComparison.Ordinal) || strAfter.StartsWith("*", StringComparison.Ordinal))
                            arithOp = true;
                        else
                        {
                            string strComp = "";
                            if (strAfter.StartsWith("==", StringComparison.Ordinal))
                                strComp = "==";
                            else if (strAfter.StartsWith("!=", StringComparison.Ordinal))
                                strComp = "!=";
                            else if (strAfter.StartsWith(">=", StringComparison.Ordinal))
                                strComp = ">=";
                            else if (strAfter.StartsWith(">", StringComparison.Ordinal))
                                strComp = ">";
                            else if (strAfter.StartsWith("<=", StringComparison.Ordinal))
                                strComp = "<=";
                            else if (strAfter.StartsWith("<", StringComparison.Ordinal))
                                strComp = "<";
                            // A comparison after the target only counts when its other operand is
                            // non-empty and differs from _a1459._a1533.
                            if (strComp.Length > 0)
                            {
                                int nIndex = strCode.IndexOf(strComp, nEnd);
                                string strData = _a987._a1016(strCode, nIndex + strComp.Length - 1, true, false).Trim();
                                if (strData.Length > 0 && strData != _a1459._a1533)
                                    bComparison = true;
                            }
                        }
                    }
                }
                // One to-do note is logged, comparison taking precedence over arithmetic and
                // arithmetic over bitwise; this block never changes the code itself.
                if (bComparison)
                    _a741._a755(CommentKind.ToDo,
                        "Comparisons involving nullable type instances are not converted to null-value logic:");
                else if (arithOp)
                    _a741._a755(CommentKind.ToDo,
                        "Arithmetic operations involving nullable type instances are not converted to null-value logic:");
                else if (bBitwiseOp)
                    _a741._a755(CommentKind.ToDo,
                        "Bitwise operations involving nullable type instances are not converted to null-value logic:");
            }
        }

        // HasValue becomes a null test, after an explicit '== true' is dropped. Example:
        // '!x.HasValue' becomes 'x == null' and 'x.HasValue' becomes 'x != null'.
        if (nEnd < strCode.Length && strCode.Substring(nEnd).StartsWith(".HasValue", StringComparison.Ordinal))
        {
            //
            // The 'HasValue' property of the .NET 'Nullable<X>' type needs to be converted
            // into a null-value check when converting to Java.
            //
            _a987._a1027(ref strCode, ".HasValue == true", ".HasValue", true, false, true);

            if (nStart > 0 && _a987._a1068(strCode, nStart - 1) == '!')
            {
                // The replaced span runs from the '!' through the last character of '.HasValue':
                // for '!x.HasValue', nStart 1 and nEnd 2 give nHasValueEnd 2 + 9 - 1 = 10, so
                // characters 0..10 become 'x == null'.
                int nNotSignIndex = strCode.LastIndexOf('!', nStart);
                int nHasValueEnd = nEnd + ".HasValue".Length - 1;
                _a987._a1026(ref strCode, nNotSignIndex, 1 + nHasValueEnd - nNotSignIndex, strTarget + " == null");
            }
            else
                _a987._a1026(ref strCode, nEnd, ".HasValue".Length, " != null");

            return;
        }
        else if (nEnd < strCode.Length && strCode.Substring(nEnd).StartsWith(".Value", StringComparison.Ordinal))
        {
            // When partial tokens are trimmed or semantics kept, '.Value' is simply deleted and
            // the boxed variable stays; otherwise it becomes getValue().
            if (bTrimPartialToken || bKeepSemantics)
            {
                strCode = strCode.Remove(nEnd, ".Value".Length);
                return;
            }
            else
            {
                if (_a776._a779(ref strCode, nEnd, "Value", "getValue()"))
                    return;
            }
        }
        else if (nEnd < strCode.Length && strCode.Substring(nEnd).StartsWith(".GetValueOrDefault(", StringComparison.Ordinal))
        {
            //
            // The .NET Nullable<X>.GetValueOrDefault method is converted to the default value of 'X' if the nullable
            // variable is null and the method had no arguments when it was invoked.  If an argument is specified,
            // then that value is used instead.  In Java, this equates to an if-then-else inline expression:
            //
            int nLeft = strCode.IndexOf('(', nEnd);
            // A missing closing parenthesis leaves the call unchanged and ends the method.
            int nRight = _a987._a1047(strCode, nLeft, BracketType.Round);
            if (nRight == -1)
                return;
            string strTernary = _a987._a1078(strCode, nLeft, nRight).Trim();
            // With no argument the default comes from the type argument: strTypeArgs is passed to
            // _a601._a628, stripped of '<', '>' and spaces, and given to _a601._a636, with 'null'
            // when that returns nothing. The result has the shape '(x == null ? default : x)'.
            if (strTernary.Length == 0)
            {
                _a601._a628(ref strTypeArgs);
                // 'strNullableType' contains the base type, along with its generic provisions.
                string strNullableType = strTypeArgs.TrimStart('<', ' ').TrimEnd('>', ' ');
                // 'strDefaultValue' contains the default value for the base type.
                string strDefaultValue = _a601._a636(strNullableType);
                if (strDefaultValue.Length == 0)
                    strDefaultValue = "null";
                _a987._a1026(ref strCode, nStart, 1 + nRight - nStart, "(" + strTarget + " == null ? " + strDefaultValue
                    + " : " + strTarget + ")");
            }
            else if (_a987._a1036(strTernary, ',').Length == 1)
            {
                // With one argument that argument is the fallback: 'x.GetValueOrDefault(5)'
                // becomes '(x == null ? 5 : x)'. The replaced span starts at the target, nStart,
                // not at the '.'.
                _a987._a1026(ref strCode, nStart, 1 + nRight - nStart, "(" + strTarget + " == null ? " + strTernary + " : "
                    + strTarget + ")");
            }

            // More than one argument leaves the call unchanged, and the comparison rules below are
            // not reached.
            return;
        }


        // Plain uses of the target reach the comparison rewrites; equality is skipped when
        // semantics are kept, relational also when partial tokens are trimmed.
        if (!bKeepSemantics)
        {
            bool bStringHelperUsed = false;
            if (ConvertEqualityComparison(ref strCode, strTarget, false, ref bStringHelperUsed, nStart, nEnd))
                return;
        }

        if (!bTrimPartialToken && !bKeepSemantics) ConvertRelationalComparison(ref strCode, strTarget, false, nStart, nEnd);
    }

    /// <summary>
    /// Converts the members of the .NET List and ArrayList types to their Java counterparts.
    /// </summary>
    internal static void _a488(ref string strCode, string strTarget, int nTargetIndex, int nIndex, string strTypeArgs)
    {
        // The members shared by collections are tried first; the List-specific rules only run when
        // _a508 converted nothing.
        bool bConverted = _a508(ref strCode, strTarget, nTargetIndex, nIndex);
        if (bConverted) return;

        if (_a776._a779(ref strCode, nIndex, "TrimExcess()", "trimToSize()"))
            return;

        string strValue;
        string strAfterValueKeyword;
        // A Capacity assignment becomes ensureCapacity through _a776._a783 when _a776._a784
        // reports the assignment form; a plain Capacity read is left as is, but the method still
        // returns.
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".Capacity", StringComparison.Ordinal))
        {
            if (_a776._a784(strCode, "Capacity", nIndex + 1, out strValue, out strAfterValueKeyword))
                _a776._a783(ref strCode, "Capacity", nIndex + 1, strAfterValueKeyword, strValue, "ensureCapacity");

            return;
        }
        
        //
        // Convert '.NET.ToArray' to this Java counterpart: java.util.Collection.toArray(Object[])
        //
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".ToArray()", StringComparison.Ordinal)
            && strTypeArgs.Length > 0)
        {
            // Example: with strTypeArgs '<String>', 'list.ToArray()' becomes 'list.toArray(new
            // String[]{})', so Java returns a String[] instead of Object[]. The insertion after
            // '(' comes first; the rename then touches '.ToArray', which lies before it and has
            // the same length as '.toArray'.
            int nLP = strCode.IndexOf('(', nIndex);
            string strArrayType = strTypeArgs.TrimStart('<', ' ').TrimEnd('>', ' ');
            strCode = strCode.Insert(nLP + 1, "new " + strArrayType + "[]{}");

            _a987._a1026(ref strCode, nIndex, ".ToArray".Length, ".toArray");
            return;
        }

        // getItem and setItem are the indexer accessors and map to get and set.
        if (_a776._a779(ref strCode, nIndex, "getItem(", "get("))
            return;

        if (_a776._a779(ref strCode, nIndex, "setItem(", "set("))
            return;

        // Convert .NET's 'AddRange' to Java's 'addAll'.
        if (_a776._a779(ref strCode, nIndex, "AddRange", "addAll"))
            return;
        
        // Convert .NET's 'RemoveAt' method to Java's 'remove' method.
        if (_a776._a779(ref strCode, nIndex, "RemoveAt", "remove"))
            return;

        // Insert(index, item) keeps its arguments, since Java's add(index, element) takes them in
        // the same order.
        if (_a776._a779(ref strCode, nIndex, "Insert", "add"))
            return;
        
        //
        // This is the 'RemoveRange' method on a .NET List.  It is converted into Java's 'removeRange', whose
        // second argument is the end index rather than the count.
        //
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".RemoveRange(", StringComparison.Ordinal))
        {
            int nDotRemoveRange = strCode.IndexOf("(", nIndex);
            string strArgList = _a987._a1078(strCode, nDotRemoveRange, BracketType.Round);
            if (strArgList.Length > 0)
            {
                string[] astrArgs = _a987._a1036(strArgList, ',');
                if (astrArgs.Length == 2)
                {
                    // Example: 'RemoveRange(2, 3)' becomes 'removeRange(2, 5)' when _a1107._a1141
                    // accepts both arguments and _a1107._a1146 reads them; otherwise
                    // 'RemoveRange(i, n)' becomes 'removeRange(i, n + i)'.
                    string strArg1 = astrArgs[0].Trim();
                    string strArg2 = astrArgs[1].Trim();
                    string strArgResult;
                    if (_a1107._a1141(strArg2) && _a1107._a1141(strArg1))
                    {
                        int nSum = _a1107._a1146(strArg2) + _a1107._a1146(strArg1);
                        strArgResult = nSum.ToString();
                    }
                    else
                    {
                        strArgResult = strArg2 + " + " + strArg1;
                    }

                    string strCodeReplace = strArg1 + ", " + strArgResult;

                    // The argument list is replaced before the name; '.RemoveRange' and
                    // '.removeRange' have the same length, so no index moves either way.
                    int nEndOfParams = _a987._a1047(strCode, nDotRemoveRange, BracketType.Round);
                    _a987._a1026(ref strCode, nDotRemoveRange + 1, nEndOfParams - nDotRemoveRange - 1, strCodeReplace);
                    _a987._a1026(ref strCode, nIndex, ".RemoveRange".Length, ".removeRange");
                }
            }
        }
    }

    /// <summary>
    /// Converts .NET MessageBox calls to JOptionPane.showConfirmDialog calls with appropriate arguments.
    /// </summary>
    private static void ConvertMessageBox(ref string strCode)
    {
        //
        // First uniquely qualify MessageBox, MessageBoxButtons, DialogResult,
        // and MessageBoxIcon:
        //
        _a987._a1029(ref strCode, "System.Windows.Forms.MessageBox", "MessageBox", true, false, false);
        _a987._a1029(ref strCode, "System.Windows.Forms.DialogResult", "DialogResult", true, false, false);
        _a987._a1029(ref strCode, "System.Windows.Forms.MessageBoxButtons", "MessageBoxButtons", true, false, false);
        _a987._a1029(ref strCode, "System.Windows.Forms.MessageBoxIcon", "MessageBoxIcon", true, false, false);

        // The four DialogResult members become the matching JOptionPane option constants anywhere
        // in the code, not only inside MessageBox calls.
        _a987._a1029(ref strCode, "DialogResult.OK", "JOptionPane.OK_OPTION", true, false, false);
        _a987._a1029(ref strCode, "DialogResult.Cancel", "JOptionPane.CANCEL_OPTION", true, false, false);
        _a987._a1029(ref strCode, "DialogResult.Yes", "JOptionPane.YES_OPTION", true, false, false);
        _a987._a1029(ref strCode, "DialogResult.No", "JOptionPane.NO_OPTION", true, false, false);

        // Find the MessageBox.Show method call and process it:
        int nIndex = _a987._a1041(strCode, "MessageBox.Show", 0, false, true);
        // Only the first 'MessageBox.Show' in the code is examined; if no '(' follows it, the
        // method ends.
        if (nIndex == -1 || _a987._a1067(strCode, nIndex + "MessageBox.Show".Length) != '(')
            return;
        int nLP = strCode.IndexOf("(", nIndex);
        int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
        if (nRP == -1) return;
        string strParams = _a987._a1078(strCode, nLP, nRP).Trim();
        if (strParams.Length == 0) return;
        // ConvertMessageBoxButtons has no mapping for RetryCancel and AbortRetryIgnore, and calls
        // using them stay unconverted.
        if (strParams.Contains("MessageBoxButtons.RetryCancel") ||
            strParams.Contains("MessageBoxButtons.AbortRetryIgnore"))
            return;

        // Split the parameter list by comma.
        string[] astrParams = _a987._a1036(strParams, ',');
        // More than five arguments is not a form handled here.
        if (astrParams.Length > 5) return;

        string strNewParams = "";
        // The result follows the JOptionPane.showConfirmDialog order (parent, message, title,
        // option type, message type). Forms without an owner get 'null' as parent, and a missing
        // button argument becomes DEFAULT_OPTION.
        switch (astrParams.Length)
        {
            // Example: 'MessageBox.Show(text)' becomes 'JOptionPane.showConfirmDialog(null,
            // text)'.
            case 1:
                strNewParams = "null, " + astrParams[0].Trim();
                break;
            // Example: 'MessageBox.Show(text, caption)' becomes a call with '(null, text, caption,
            // JOptionPane.DEFAULT_OPTION)'.
            case 2:
                strNewParams = "null, " + astrParams[0].Trim() + ", " + astrParams[1].Trim();
                strNewParams += ", JOptionPane.DEFAULT_OPTION";
                break;
            // With three arguments, a third argument mentioning MessageBoxButtons means (text,
            // caption, buttons); otherwise the first is taken as the owner and the arguments are
            // kept as written.
            case 3:
                if (astrParams[2].Contains("MessageBoxButtons"))
                {
                    string strMessageBoxButtonArg = ConvertMessageBoxButtons(astrParams[2].Trim());
                    strNewParams = "null, " + astrParams[0].Trim() + ", " + astrParams[1].Trim() + ", " + strMessageBoxButtonArg;
                }
                else
                {
                    strNewParams = strParams;
                    strNewParams += ", JOptionPane.DEFAULT_OPTION";
                }
                break;
            // With four arguments, a fourth MessageBoxButtons argument means (owner, text,
            // caption, buttons); otherwise the call is (text, caption, buttons, icon) and gets a
            // null parent.
            case 4:
                if (astrParams[3].Contains("MessageBoxButtons"))
                {
                    string strMessageBoxButtonArg = ConvertMessageBoxButtons(astrParams[3].Trim());
                    strNewParams = astrParams[0].Trim() + ", " + astrParams[1].Trim() + ", " +
                        astrParams[2].Trim() + ", " + strMessageBoxButtonArg;
                }
                else
                {
                    string strMessageBoxButtonArg = ConvertMessageBoxButtons(astrParams[2].Trim());
                    string strMessageBoxIconArg = ConvertMessageBoxIcon(astrParams[3].Trim());
                    strNewParams = "null, " + astrParams[0].Trim() + ", " + astrParams[1].Trim() + ", " +
                        strMessageBoxButtonArg + ", " + strMessageBoxIconArg;
                }
                break;
            // With five, a fourth MessageBoxButtons argument means (owner, text, caption, buttons,
            // icon); otherwise the first four arguments are used as in the four-argument icon
            // form.
            case 5:
                if (astrParams[3].Contains("MessageBoxButtons"))
                {
                    string strMessageBoxButtonArg = ConvertMessageBoxButtons(astrParams[3].Trim());
                    string strMessageBoxIconArg = ConvertMessageBoxIcon(astrParams[4].Trim());
                    strNewParams = astrParams[0].Trim() + ", " + astrParams[1].Trim() + ", " +
                        astrParams[2].Trim() + ", " + strMessageBoxButtonArg + ", " +
                        strMessageBoxIconArg;
                }
                else
                {
                    string strMessageBoxButtonArg = ConvertMessageBoxButtons(astrParams[2].Trim());
                    string strMessageBoxIconArg = ConvertMessageBoxIcon(astrParams[3].Trim());
                    strNewParams = "null, " + astrParams[0].Trim() + ", " + astrParams[1].Trim() + ", " +
                        strMessageBoxButtonArg + ", " + strMessageBoxIconArg;
                }
                break;
        }

        // The replaced span runs from 'MessageBox.Show' through its closing parenthesis.
        if (strNewParams.Length > 0)
            _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex,
                "JOptionPane.showConfirmDialog(" + strNewParams + ")");
    }

    /// <summary>
    /// Converts .NET MessageBoxIcon values to their JOptionPane counterpart arguments.
    /// </summary>
    private static string ConvertMessageBoxIcon(string strIcon)
    {
        // Matches the exact text; Exclamation maps to WARNING_MESSAGE, and any text not listed
        // gives PLAIN_MESSAGE.
        if (strIcon == "MessageBoxIcon.Error")
            return "JOptionPane.ERROR_MESSAGE";
        if (strIcon == "MessageBoxIcon.Question")
            return "JOptionPane.QUESTION_MESSAGE";
        if (strIcon == "MessageBoxIcon.Exclamation")
            return "JOptionPane.WARNING_MESSAGE";
        if (strIcon == "MessageBoxIcon.Information")
            return "JOptionPane.INFORMATION_MESSAGE";

        return "JOptionPane.PLAIN_MESSAGE";
    }

    /// <summary>
    /// Converts .NET MessageBoxButton enumeration tokens into the JOptionPane counterpart arguments.
    /// </summary>
    private static string ConvertMessageBoxButtons(string strButtons)
    {
        // Returns an empty string for any text other than the four listed members;
        // ConvertMessageBox has already skipped calls that use RetryCancel or AbortRetryIgnore.
        string strMessageBoxButtonArg = "";
        if (strButtons == "MessageBoxButtons.OK")
            strMessageBoxButtonArg = "JOptionPane.DEFAULT_OPTION";
        else if (strButtons == "MessageBoxButtons.OKCancel")
            strMessageBoxButtonArg = "JOptionPane.OK_CANCEL_OPTION";
        else if (strButtons == "MessageBoxButtons.YesNo")
            strMessageBoxButtonArg = "JOptionPane.YES_NO_OPTION";
        else if (strButtons == "MessageBoxButtons.YesNoCancel")
            strMessageBoxButtonArg = "JOptionPane.YES_NO_CANCEL_OPTION";

        return strMessageBoxButtonArg;
    }


    /// <summary>
    /// Converts Console.X methods to equivalent System.out.X methods in Java.
    /// </summary>
    private static void ConvertConsoleCalls(ref string strCode, ref bool bReadLineFound)
    {
        // 'System.Console' is shortened first so the patterns below only need the short spelling.
        _a987._a1029(ref strCode, "System.Console", "Console", true, false, true);

        // WriteLine is handled before Read and Write; 'Console.WriteLine(' becomes
        // 'System.out.println('.
        _a1107._a1188(ref strCode, "Console.WriteLine");
        _a987._a1029(ref strCode, "Console.WriteLine(", "System.out.println(", true, false, true);

        // Requiring the '(' keeps 'Console.Read(' from matching inside 'Console.ReadLine('.
        _a1107._a1188(ref strCode, "Console.Read");
        _a987._a1029(ref strCode, "Console.Read(", "System.in.read(", true, false, true);

        // ReadLine becomes 'in.readLine(' and sets bReadLineFound, which tells _a514 to have
        // _a601._a646 declare the reader when bInputReaderDeclared is still false.
        if (_a987._a1041(strCode, "Console.ReadLine", 0, false, true) > -1)
        {
            _a1107._a1188(ref strCode, "Console.ReadLine");
            _a987._a1029(ref strCode, "Console.ReadLine(", "in.readLine(", true, false, true);
            bReadLineFound = true;
        }

       // Console.Write runs last, after WriteLine has been renamed, so only Write calls remain for
       // it.
       ConvertConsoleWrite(ref strCode);
    }

    /// <summary>
    /// Converts Console.Write method calls to System.out.print or System.out.printf in Java. 
    /// </summary>
    private static bool ConvertConsoleWrite(ref string strCode)
    {
        // Only the first 'Console.Write' is examined, and only when the statement itself starts
        // with it.
        int nIndex = _a987._a1041(strCode, "Console.Write", 0);
        if (nIndex > -1)
        {
            if (!_a987._a996(strCode.TrimStart(), "Console.Write", false, true))
                return false;

            if (_a987._a1067(strCode, nIndex + "Console.Write".Length) == '(')
            {
                int nLP = strCode.IndexOf("(", nIndex);
                string strArgList = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
                if (strArgList.Length == 0)
                    return false;
                string[] astrArgs = _a987._a1036(strArgList, ',');
                if (astrArgs.Length == 1)
                {
                    _a987._a1026(ref strCode, nIndex, "Console.Write".Length, "System.out.print");
                }
                else
                {
                    string strFirstArg = astrArgs[0].Trim();
                    if (!strFirstArg.StartsWith("\"", StringComparison.Ordinal) ||
                        !strFirstArg.EndsWith("\"", StringComparison.Ordinal))
                        return false;

                    string strFinal = ConvertFormatString(strFirstArg);
                    int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                    if (nRP == -1)
                        return false;

                    _a987._a1027(ref strCode, strFirstArg, strFinal, false);
                    _a987._a1026(ref strCode, nIndex, "Console.Write".Length, "System.out.printf");
                }
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Handles converting .NET string comparisons to the Java equivalent.
    /// </summary>
    private static void ConvertStringCompare(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.String.Compare", "String.Compare", true, false, true);
        if (_a1352._a1370 == _a0.CSharpCode)
            _a987._a1029(ref strCode, "string.Compare", "String.Compare", true, false, true);

        //
        // The two-argument form of 'String.Compare' becomes 'compareTo', and the three-argument form with
        // 'true' as the ignore-case argument becomes 'compareToIgnoreCase'.
        //
        int nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "String.Compare", nIndex + 1, false, true)) > -1)
        {
            if (_a987._a1067(strCode, nIndex + "String.Compare".Length) == '(')
            {
                int nLP = strCode.IndexOf("(", nIndex);
                int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strArgList.Length != 0)
                {
                    string[] astrArgs = _a987._a1036(strArgList, ',');
                    if (astrArgs.Length == 2)
                        _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex,
                            astrArgs[0].Trim() + ".compareTo(" + astrArgs[1].Trim() + ")");
                    else if (astrArgs.Length == 3)
                    {
                        if (astrArgs[2].Trim() == "true")
                            _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex,
                                astrArgs[0].Trim() + ".compareToIgnoreCase(" + astrArgs[1].Trim() + ")");
                    }
                }
            }
        }

    }

    /// <summary>
    /// Converts the .NET 'String.Format' calls and the formatted 'ToString' calls into Java 'String.format' calls.
    /// </summary>
    private static void ConvertStringFormat(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.String.Format", "String.Format", true, false, true);
        if (_a1352._a1370 == _a0.CSharpCode)
            _a987._a1029(ref strCode, "string.Format", "String.Format", true, false, true);

        int nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, ".ToString(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            string strParams = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
            if (strParams.Length <= 0)
                continue;

            string strObj = _a987._a1015(strCode, nIndex, false);
            if (strObj.Length <= 0)
                continue;

            int nObjStart = strCode.LastIndexOf(strObj, nIndex);

            if (strObj.StartsWith("(", StringComparison.Ordinal) && _a987._a1047(strObj, 0, BracketType.Round) == strObj.Length - 1)
                strObj = strObj.Substring(1, strObj.Length - 2);

            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            string strFinal = "";
            string[] astrParams = _a987._a1036(strParams, ',');
            string strFormat = astrParams[0].Trim();

            if ((astrParams.Length < 3) && (_a506(strFormat)))
            {
                string strTest = "\"{0:" + strFormat.Substring(1, strFormat.Length - 2) + "}\"";
                if (astrParams.Length == 2)
                    strFinal = astrParams[1].Trim() + ", " + strTest;
                else if (astrParams.Length == 1)
                    strFinal = strTest;

                _a987._a1026(ref strCode, nObjStart, 1 + nRP - nObjStart, "String.Format(" +
                    strFinal + ", " + strObj + ")");
            }
        }

        nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "String.Format", nIndex + 1, false, true)) > -1)
        {
            if (_a987._a1067(strCode, nIndex + "String.Format".Length) == '(')
            {
                int nLP = strCode.IndexOf("(", nIndex);
                string strArgList = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
                if (strArgList.Length == 0)
                    continue;
                string[] astrArgs = _a987._a1036(strArgList, ',');
                if (astrArgs.Length == 1)
                {
                    _a987._a1026(ref strCode, nIndex, "String.Format".Length, "String.format");
                }
                else
                {
                    string strFirstArg = astrArgs[0].Trim();
                    if (!strFirstArg.StartsWith("\"", StringComparison.Ordinal) ||
                            !strFirstArg.EndsWith("\"", StringComparison.Ordinal) ||
                            !strFirstArg.Contains("{") || !strFirstArg.Contains("}"))
                    {
                        if (astrArgs.Length <= 2)
                            continue;
                        strFirstArg = astrArgs[1].Trim();
                        if (!strFirstArg.StartsWith("\"", StringComparison.Ordinal) ||
                                !strFirstArg.EndsWith("\"", StringComparison.Ordinal) ||
                                !strFirstArg.Contains("{") || !strFirstArg.Contains("}"))
                            continue;
                    }

                    string strFinal = ConvertFormatString(strFirstArg);
                    int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                    if (nRP == -1)
                        return;

                    _a987._a1027(ref strCode, strFirstArg, strFinal, false);
                    _a987._a1026(ref strCode, nIndex, "String.Format".Length, "String.format");
                }
            }
        }

        _a987._a1029(ref strCode, "String.Format", "String.format", true, false, true);
    }

    /// <summary>
    /// Converts the .NET format to a Java format (suitable to be passed in to a Java String.format call). 
    /// </summary>
    private static string ConvertFormatString(string strFormat)
    {
        // First duplicate the % symbol:
        string strFinal = strFormat.Replace("%", "%%");
        if (strFinal.StartsWith("\"") && strFinal.EndsWith("\""))
            strFinal = strFinal.Substring(1, strFinal.Length - 2);

        int nLC = -1;
        while ((nLC = strFinal.IndexOf('{', nLC + 1)) > -1)
        {
            if (strFinal[nLC + 1] == '{')
            {
                strFinal = strFinal.Remove(nLC + 1, 1);
            }
            else
            {
                int nRC = _a987._a1047(strFinal, nLC, BracketType.Curly);
                if (nRC == -1) return strFinal;
                string strInterpItem = _a987._a1078(strFinal, nLC, nRC);
                if (strInterpItem.Length == 0) return strFinal;
                int nTypeArg = -1;
                bool bIndexFound = false;
                int nNumEnd = -1;
                int i;
                // Reads the argument index. An item made only of digits, or of digits followed by
                // ',', yields the index, and both the index and the comma are cut from the item,
                // so '1,-8' leaves '-8'. A ':' also ends the index but is kept, so '0:F2' leaves
                // ':F2'. Any other character first stops the search and leaves the item whole
                // with no index.
                for (i = 0; i < strInterpItem.Length; i++)
                {
                    if (!Char.IsWhiteSpace(strInterpItem[i]))
                    {
                        if (Char.IsDigit(strInterpItem[i]))
                        {
                            if (i == strInterpItem.Length - 1)
                            {
                                bIndexFound = true;
                                nNumEnd = i;
                            }
                        }
                        else
                        {
                            if (strInterpItem[i] != ',' && strInterpItem[i] != ':') break;
                            bIndexFound = true;
                            nNumEnd = i - 1;
                        }
                        if (bIndexFound)
                        {
                            nTypeArg = _a1107._a1146(strInterpItem.Substring(0, (nNumEnd + 1)));
                            strInterpItem = strInterpItem.Remove(0, strInterpItem[i] == ':' ? i : i + 1);
                            break;
                        }
                    }
                }

                //
                // 'strInterpItem' now has the number portion plus the comma removed.  The rest holds the width
                // and the format specifier, which are parsed now:
                //
                bool bUnsupported = false;
                bool bParsingWidth = true;
                String args = "";
                bool bParsingFormat = false;
                char type = 's';
                bool bParsingPrecision = false;
                string precisionStr = "";
                bool negativeFlag = false;
                for (int j = 0; j < strInterpItem.Length; j++)
                {
                    if (!Char.IsWhiteSpace(strInterpItem[j]))
                    {
                        if (bParsingWidth)                        // Parse width value before ':'
                        {
                            if (strInterpItem[j] == '-')
                                negativeFlag = true;
                            else if (Char.IsDigit(strInterpItem[j]))
                                args = args + strInterpItem[j];
                            else
                                bParsingWidth = false;
                        }
                        else if (bParsingPrecision)
                        {
                            if (Char.IsDigit(strInterpItem[j]))
                                precisionStr = precisionStr + strInterpItem[j];
                            else
                                bParsingPrecision = false;
                        }
                        else if (bParsingFormat)                   // Parse specific format
                        {
                            if (strInterpItem[j] == '0')
                            {
                                if (_a987._a1012(strInterpItem.Substring(j), "0"))
                                {
                                    bUnsupported = true;
                                    break;
                                }
                                else
                                {
                                    int length = strInterpItem.Length - j;
                                    type = 'd';
                                    args = "0";
                                    precisionStr = "" + length;
                                    break;
                                }
                            }
                            else
                            {
                                bParsingFormat = false;
                                bParsingPrecision = true;
                                switch (strInterpItem[j])
                                {
                                    case 'D':
                                    case 'd':
                                        type = 'd';
                                        break;
                                    case 'E':
                                        type = 'E';
                                        break;

                                    case 'e':
                                        type = 'e';
                                        break;

                                    case 'F':
                                    case 'f':
                                        type = 'f';
                                        break;

                                    case 'g':
                                        type = 's';
                                        break;

                                    case 'G':
                                        type = 'S';
                                        break;

                                    case 'X':
                                        type = 'X';
                                        break;

                                    case 'x':
                                        type = 'x';
                                        break;

                                    default:
                                        bUnsupported = true;  // This .NET format is not supported in Java
                                        break;

                                }
                                if (bUnsupported) break;
                            }
                        }

                        if (strInterpItem[j] == ':')
                            bParsingFormat = true;
                    }
                }

                if (bUnsupported)
                {
                    _a741._a755(CommentKind.ToDo, "The '" + strInterpItem + "' format specifier is not converted to Java:");
                    continue;
                }
                if (type == 'd' || type == 'x' || type == 'X')      // Java does not support different number format for zero
                {
                    if (args == "0")
                    {
                        if (precisionStr.Length > 0)
                        {
                            args = "0" + precisionStr;
                            precisionStr = "";
                        }
                        else
                            args = "";
                    }
                }

                string replaceWith = BuildFormatSpecifier(nTypeArg, args, type, precisionStr, negativeFlag);
                _a987._a1026(ref strFinal, nLC, 1 + nRC - nLC, replaceWith);
            }
        }

        // Now convert all the duplicated right braces back to single ones:
        strFinal = strFinal.Replace("}}", "}");

        return "\"" + strFinal + "\"";
    }

    private static string BuildFormatSpecifier(int nTypeArg, String args, char type, String precisionStr, bool negativeFlag)
    {
        String converterStr = "%";
        if (nTypeArg > -1)
        {                           // Java specific
            int _in = nTypeArg + 1;
            converterStr += _in + "$";
        }
        if (negativeFlag)
            converterStr += "-";
        converterStr += args;
        if (precisionStr.Length > 0)
        {                         // prefix '.' must be attached       
            converterStr = converterStr + "." + precisionStr;
        }
        converterStr += type;
        return converterStr;
    }

    /// <summary>
    /// Removes the Nullable<> wrapper from type references, since Java uses the boxed types instead.
    /// </summary>
    internal static void _a489(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.Nullable<", "Nullable<", true, false, true);

        int nIndex;

        nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "Nullable<", nIndex + 1, false, true)) > -1)
        {
            int nLT = strCode.IndexOf('<', nIndex);
            int nGT = _a987._a1047(strCode, nLT, BracketType.Angle);
            strCode = strCode.Remove(nGT, 1);
            strCode = strCode.Remove(nIndex, "Nullable<".Length);
        }
    }

    /// <summary>
    /// Converts the static methods of the .NET 'char' type to their Java Character counterparts.
    /// </summary>
    private static void ConvertCharCalls(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.Char", "char", true, false, true);
        _a987._a1029(ref strCode, "Char", "char", true, false, true);
        _a987._a1029(ref strCode, "char.IsControl", "Character.isISOControl", true, false, true);
        _a987._a1029(ref strCode, "char.IsDigit", "Character.isDigit", true, false, true);
        _a987._a1029(ref strCode, "char.IsLetter", "Character.isLetter", true, false, true);
        _a987._a1029(ref strCode, "char.IsLetterOrDigit", "Character.isLetterOrDigit", true, false, true);
        _a987._a1029(ref strCode, "char.IsLower", "Character.isLowerCase", true, false, true);
        _a987._a1029(ref strCode, "char.IsUpper", "Character.isUpperCase", true, false, true);
        _a987._a1029(ref strCode, "char.IsWhiteSpace", "Character.isWhitespace", true, false, true);
        _a987._a1029(ref strCode, "char.ToLower", "Character.toLowerCase", true, false, true);
        _a987._a1029(ref strCode, "char.ToString", "Character.toString", true, false, true);
        _a987._a1029(ref strCode, "char.ToUpper", "Character.toUpperCase", true, false, true);
    }

    /// <summary>
    /// Converts the initializers of 'new java.util.X' expressions: array arguments are wrapped in
    /// 'java.util.Arrays.asList', and map initializers become a series of 'put' calls.
    /// </summary>
    internal static void _a490(ref string strCode, List<string> lines, ref int nLine)
    {
        foreach (string collectionName in s_initializedCollections)
        {
            string strLookForColl = "new " + collectionName;
            int nIndex = -1;
            while ((nIndex = _a987._a1041(strCode, strLookForColl, nIndex + 1, false, true)) > -1)
            {
                int nAfterType;
                string strParams;
                if (_a987._a1067(strCode, nIndex + strLookForColl.Length) == '<')
                {
                    int nLT = strCode.IndexOf('<', nIndex);
                    int nGT = _a987._a1047(strCode, nLT, BracketType.Angle);
                    if (nGT == -1) return;
                    nAfterType = nGT + 1;
                    strParams = _a987._a1078(strCode, nLT, nGT).Trim();
                }
                else
                {
                    nAfterType = nIndex + strLookForColl.Length;
                    strParams = "";
                }

                if (_a987._a1067(strCode, nAfterType) == '{')
                    strCode = strCode.Insert(nAfterType, "()");

                if (_a987._a1067(strCode, nAfterType) == '(')
                {
                    int nLPInner = strCode.IndexOf('(', nAfterType);
                    int nRPInner = _a987._a1047(strCode, nLPInner, BracketType.Round);
                    if (nRPInner == -1) return;
                    string strInnerParams = _a987._a1078(strCode, nLPInner, nRPInner).Trim();
                    if (strInnerParams.StartsWith("new ", StringComparison.Ordinal))
                    {
                        if (_a987._a1036(strInnerParams, ',').Length == 1)
                        {
                            //
                            // Converts 'new java.util.X<T>(new T[] {...})' to
                            // 'new java.util.X<T>(java.util.Arrays.asList(new T[] {...}))'.
                            //
                            strCode = strCode.Insert(nRPInner, ")");
                            int nNewPos = strCode.IndexOf("new ", nLPInner);
                            string strArrayType = _a987._a1072(strCode.Substring(nNewPos + "new ".Length));
                            if (_a601._a634(strArrayType))
                            {
                                string strMapped = _a601._a635(strArrayType);
                                if (strMapped.Length > 0)
                                {
                                    int nNewElemPos = strCode.IndexOf(strArrayType, nNewPos);
                                    _a987._a1026(ref strCode, nNewElemPos, strArrayType.Length, strMapped);
                                }
                            }
                            strCode = strCode.Insert(nLPInner + 1, "java.util.Arrays.asList(");
                        }
                    }
                    else if (strInnerParams.Length == 0 && strParams.Length > 0)
                    {

                        bool curlyFollows = _a987._a1067(strCode, nRPInner + 1) == '{';
                        if (curlyFollows)
                        {
                            int nLC = strCode.IndexOf('{', nRPInner);
                            int nRC = _a987._a1047(strCode, nLC, BracketType.Curly);
                            if (nRC == -1) return;

                            switch (collectionName)
                            {
                                case "java.util.ArrayList":
                                case "java.util.List":
                                case "java.util.HashSet":
                                case "java.util.Collection":
                                    {
                                        string strArrayType;
                                        if (_a601._a634(strParams))
                                            strArrayType = _a601._a635(strParams);
                                        else
                                            strArrayType = strParams;

                                        //
                                        // Converts 'new java.util.X<T>() {a, b}' to
                                        // 'new java.util.X<T>(java.util.Arrays.asList(new T[] {a, b}))'.
                                        //
                                        strCode = strCode.Insert(nRC + 1, "))");
                                        strCode = strCode.Remove(nRPInner, 1);
                                        strCode = strCode.Insert(nLPInner + 1, "java.util.Arrays.asList(new " + strArrayType + "[]");
                                    }
                                    break;

                                case "java.util.Map":
                                case "java.util.HashMap":
                                case "java.util.Hashtable":
                                case "java.util.TreeMap":
                                    {
                                        string strInitializer = _a987._a1078(strCode, nLC, BracketType.Curly).Trim();
                                        if (strInitializer.Length <= 0)
                                            continue;
                                        if (!strCode.Substring(0, nIndex).TrimEnd().EndsWith("=", StringComparison.Ordinal))
                                            continue;

                                        //
                                        // Converts 'x = new java.util.Map<K, V>() {{k1, v1}, {k2, v2}};' to
                                        // 'x = new java.util.Map<K, V>();' followed by the lines
                                        // 'x.put(k1, v1);' and 'x.put(k2, v2);'.
                                        //
                                        string strLinePrefix = _a987._a993;
                                        int nAssign = strCode.LastIndexOf('=', nIndex);
                                        string strVar = _a987._a1076(strCode.Substring(0, nAssign).TrimEnd());
                                        if (strVar.Length == 0 || !_a1107._a1164(strVar))
                                            continue;
                                        string[] astrMultipleArgs = _a987._a1037(strInitializer, ',');
                                        bool bNotPairs = false;
                                        foreach (string strRevisedArg in astrMultipleArgs)
                                        {
                                            if (!strRevisedArg.TrimStart().StartsWith("{", StringComparison.Ordinal) ||
                                                !strRevisedArg.TrimEnd().EndsWith("}", StringComparison.Ordinal))
                                            {
                                                bNotPairs = true;
                                                break;
                                            }
                                        }
                                        if (bNotPairs)
                                            continue;

                                        bool bInitializerBlock = _a987._a1041(strCode, _a1459._a1519, 0, false, true) > -1;

                                        bool bPlainStatements;
                                        if (bInitializerBlock)
                                        {
                                            bPlainStatements = false;
                                            lines.Insert(++nLine, strLinePrefix + _a1459._a1519);
                                            lines.Insert(++nLine, strLinePrefix + "{");
                                        }
                                        else if ((_a987._a1041(strCode, _a1459._a1510, 0, false, true) > -1) || (_a987._a1041(strCode, _a1459._a1512, 0, false, true) > -1) ||
                                            (_a987._a1041(strCode, _a1459._a1511, 0, false, true) > -1))
                                        {
                                            bPlainStatements = false;
                                        }
                                        else
                                        {
                                            bPlainStatements = true;
                                        }

                                        if (bInitializerBlock || bPlainStatements)
                                        {
                                            for (int i = 0; i < astrMultipleArgs.Length; i++)
                                            {
                                                string pair = astrMultipleArgs[i].Trim();
                                                pair = pair.Substring(1, pair.Length - 2).Trim();
                                                if (bInitializerBlock)
                                                    lines.Insert(++nLine, strLinePrefix + _a1107._a1151 + strVar + ".put(" + pair + ");");
                                                else if (bPlainStatements)
                                                    lines.Insert(++nLine, strLinePrefix + strVar + ".put(" + pair + ");");
                                            }
                                            if (bInitializerBlock)
                                                lines.Insert(++nLine, strLinePrefix + "}");
                                            strCode = strCode.Remove(nLC, 1 + nRC - nLC).TrimEnd();
                                            if (strCode.EndsWith(" ;", StringComparison.Ordinal))
                                                strCode = strCode.Substring(0, strCode.Length - 2) + ";";
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts a cast of a value to an enum type, '(EnumType)value', into 'EnumType.forValue(value)'.
    /// </summary>
    internal static void _a491(ref string strCode)
    {
        int nLP = -1;
        while ((nLP = _a987._a1039(strCode, "(", nLP + 1, false, true)) > -1)
        {
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strObj = _a987._a1078(strCode, nLP, nRP).Trim();
                if (_a1107._a1164(strObj) && _a1352._a144(strObj))
                {
                    int nAfterCurParen = nRP + 1;
                    if (_a987._a1067(strCode, nAfterCurParen) == '(')
                    {
                        int nLPParen = strCode.IndexOf('(', nAfterCurParen);
                        int nRPParen = _a987._a1047(strCode, nLPParen, BracketType.Round);
                        if (nRPParen > -1)
                        {
                            string strType = _a987._a1078(strCode, nLPParen, nRPParen).Trim();
                            if (strType == "int" || strType == "short" || strType == "long")
                            {
                                string strTest = _a987._a1016(strCode, nRPParen, true, false);
                                if (strTest.Length > 0)
                                {
                                    int nEqual = strCode.IndexOf(strTest, nRPParen);
                                    int nAfterEqual = nEqual + strTest.Length;
                                    _a987._a1026(ref strCode, nLP, nAfterEqual - nLP, strObj + ".forValue((" + strType + ")" + strTest.Trim() + ")");
                                    continue;
                                }
                            }
                        }
                    }
                    string strRight1 = _a987._a1016(strCode, nRP, true, false);
                    string strRight = strRight1.Trim();
                    if (strRight.Length > 0)
                    {
                        if (strRight.StartsWith("(", StringComparison.Ordinal))
                        {
                            int nPos = _a987._a1047(strRight, 0, BracketType.Round);
                            if (nPos == strRight.Length - 1)
                                strRight = strRight.Substring(1, nPos - 1).Trim();
                        }

                        if (_a1352._a1398(strRight))
                        {
                            int nEqual = strCode.IndexOf(strRight1, nRP) + strRight1.Length;
                            _a987._a1026(ref strCode, nLP, nEqual - nLP, strObj + ".forValue(" + strRight + ")");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts integer casts and instantiations applied to enum values, so that the enum's
    /// 'getValue()' method is called to obtain the integer value.
    /// </summary>
    internal static void _a492(ref string strCode)
    {
        int nCast;

        for (int i = 0; i < m_sIntegerCastsOrInstantiations.Length; i++)
        {
            nCast = -1;
            while ((nCast = _a987._a1039(strCode, m_sIntegerCastsOrInstantiations[i], nCast + 1)) > -1)
            {
                int nAfterShortCast = nCast + m_sIntegerCastsOrInstantiations[i].Length;
                int nLP;
                bool bDoubleParen;
                int nRP;
                if (_a987._a1067(strCode, nAfterShortCast) == '(')
                {
                    nLP = strCode.IndexOf('(', nAfterShortCast);
                    if (strCode[nLP + 1] == '(')
                    {
                        nLP++;
                        bDoubleParen = true;
                    }
                    else
                        bDoubleParen = false;
                    nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                    if (nRP > -1)
                    {
                        string strInstance = _a987._a1078(strCode, nLP, nRP).Trim();
                        if (_a1107._a1164(strInstance) && _a1352._a144(strInstance))
                        {
                            string strRight = _a987._a1016(strCode, nRP, true, false);
                            if (strRight.Length > 0)
                            {
                                int nEqual = strCode.IndexOf(strRight, nRP);
                                int nAfterEqual = nEqual + strRight.Length;
                                char ch;
                                if (nCast - 1 > 0)
                                    ch = _a987._a1068(strCode, nCast - 1);
                                else
                                    ch = '\0';
                                if (ch == '=' || ch == '(' || ch == ',' || ch == '[')
                                {
                                    strCode = strCode.Insert(nAfterEqual, ").getValue()");
                                    strCode = strCode.Insert(nLP, "(");
                                }
                                else
                                {
                                    strCode = strCode.Insert(nAfterEqual, ").getValue())");
                                    strCode = strCode.Insert(nLP, "((");
                                }

                                if (m_sIntegerCastsOrInstantiations[i] == "(int)"
                                    || m_sIntegerCastsOrInstantiations[i] == "(Nullable<int>)")
                                    strCode = strCode.Remove(nCast, m_sIntegerCastsOrInstantiations[i].Length);

                                if (!bDoubleParen)
                                    continue;
                                if (_a987._a1067(strCode, nCast) != '(')
                                    continue;
                                int nLP2 = strCode.IndexOf('(', nCast);
                                int nRP2 = _a987._a1047(strCode, nLP2, BracketType.Round);
                                bool bEnclosesStatement = (_a1352._a1370 == _a0.CSharpCode && nRP2 == strCode.Length - 2) ||
                                    (_a1352._a1370 == _a0.VBCode && nRP2 == strCode.Length - 1);
                                if (!bEnclosesStatement)
                                    continue;
                                strCode = strCode.Remove(nRP2, 1);
                                strCode = strCode.Remove(nLP2, 1);

                                continue;
                            }
                        }
                    }
                    nAfterShortCast = nLP + 1;
                }
                bool bGetValueAdded = false;

                string strInstance1 = _a987._a1072(strCode.Substring(nAfterShortCast));
                if (strInstance1.Length > 0)
                {
                    bool bSimpleAccess;
                    int nStart = strCode.IndexOf(strInstance1, nAfterShortCast);

                    if (_a1663._a1726(strInstance1))
                    {
                        strCode = strCode.Insert(nStart + strInstance1.Length, ".getValue()");
                        bGetValueAdded = true;
                    }
                    else if (_a1352._a1246(strInstance1, out bSimpleAccess))
                    {
                        if (bSimpleAccess)
                        {
                            if ((nStart + strInstance1.Length) < strCode.Length)
                            {
                                if (strCode.Substring(nStart + strInstance1.Length).StartsWith("()", StringComparison.Ordinal))
                                    strCode = strCode.Insert(nStart + strInstance1.Length + "()".Length, ".getValue()");
                                else
                                    strCode = strCode.Insert(nStart + strInstance1.Length, ".getValue()");
                                bGetValueAdded = true;
                            }
                            else if (_a1352._a1370 == _a0.VBCode)
                            {
                                strCode = strCode + ".getValue()";
                                bGetValueAdded = true;
                            }
                        }
                        else if (((nStart + strInstance1.Length) < strCode.Length) && (strCode[nStart + strInstance1.Length] == '('))
                        {
                            nRP = _a987._a1047(strCode, nStart + strInstance1.Length, BracketType.Round);
                            if (nRP > -1)
                            {
                                strCode = strCode.Insert(nRP + 1, ".getValue()");
                                bGetValueAdded = true;
                            }
                        }
                    }
                    else if (strInstance1.IndexOf('.') > -1 || (_a1352._a1370 == _a0.CPlusCode && strInstance1.Contains("::")))
                    {
                        int nLastPeriod = strInstance1.LastIndexOf('.');
                        if (nLastPeriod == -1 && _a1352._a1370 == _a0.CPlusCode)
                            nLastPeriod = strInstance1.LastIndexOf("::");
                        string strField = _a987._a1075(strInstance1.Substring(0, nLastPeriod));

                        //
                        // Only a member of an enum type needs a .getValue() call.
                        //
                        if (strField.Length > 0 && _a1352._a144(strField))
                        {
                            strCode = strCode.Insert(nStart + strInstance1.Length, ".getValue()");
                            bGetValueAdded = true;
                        }
                    }
                }

                //
                // 'bGetValueAdded' is set to true when an enum member has had the getValue() method call
                // appended to it.
                //
                if (bGetValueAdded && m_sIntegerCastsOrInstantiations[i] == "(int)")
                    strCode = strCode.Remove(nCast, m_sIntegerCastsOrInstantiations[i].Length);
            }
        }
    }
    

    /// <summary>
    /// Converts '((Type)value).member' into '(new JavaType(value)).member' for the types that have a Java wrapper.
    /// </summary>
    internal static void _a493(ref string strCode)
    {
        int nIndex = -1;
        while ((nIndex = _a987._a1039(strCode, "((", nIndex + 1)) > -1)
        {
            int nMatch = _a987._a1047(strCode, nIndex, BracketType.Round);
            if (nMatch == -1) return; // Most likely a misconverted VB.NET expression


            //
            // Only handle the '((Type)value)' expressions that are followed by a member access:
            //
            if (((nMatch + 1) < strCode.Length) && (_a987._a1067(strCode, nMatch + 1) == '.'))
            {
                int nLP = nIndex + 1;
                int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                if (nRP == -1) return;
                string strType = _a987._a1078(strCode, nLP, nRP).Trim();
                if (_a601._a634(strType))
                {
                    string strReplacement = _a601._a635(strType);
                    string strArg = strCode.Substring(nRP + 1, nMatch - nRP - 1).Trim();
                    if (strArg.StartsWith("(", StringComparison.Ordinal))
                    {
                        int nPos = _a987._a1047(strArg, 0, BracketType.Round);
                        if (nPos == strArg.Length - 1)
                            strArg = strArg.Substring(1, nPos - 1).Trim();
                    }
                    _a987._a1026(ref strCode, nLP, nMatch - nLP, "new " + strReplacement + "(" + strArg + ")");
                }
                continue;
            }
        }
    }

    /// <summary>
    /// Performs the conversions for 'Object.Equals()', which compares the values of two objects 
    /// for equivalence, along with various static .NET method calls.
    /// </summary>
    internal static void _a494(ref string strCode, ref bool bStringHelperUsed)
    {
        ConvertDebugAssert(ref strCode);
        ConvertUnitTestAsserts(ref strCode);

        //
        // Convert any 'Object.Equals' references to 'object1.equals(object2)'.
        //
        int nEqualsIndex = -1;
        while ((nEqualsIndex = _a987._a1041(strCode, "Object.Equals", nEqualsIndex + 1, false, true)) > -1)
        {
            if (_a987._a1067(strCode, nEqualsIndex + "Object.Equals".Length) == '(')
            {
                int nEqualsLP = strCode.IndexOf('(', nEqualsIndex);
                int nRP = _a987._a1047(strCode, nEqualsLP, BracketType.Round);
                if (nRP > -1)
                {
                    string strParams = _a987._a1078(strCode, nEqualsLP, nRP).Trim();
                    if (strParams.Length > 0)
                    {
                        string[] astrParams = _a987._a1037(strParams, ',');
                        if (astrParams.Length == 2)
                        {
                            _a987._a1026(ref strCode, nEqualsIndex, 1 + nRP - nEqualsIndex, astrParams[0].Trim() + ".equals(" + astrParams[1].Trim() + ")");
                        }
                    }
                }
            }
        }

        ConvertEnumCalls(ref strCode);

        //
        // Perform type-specific conversions:
        //
        _a1107._a1188(ref strCode, "Date");
        _a987._a1029(ref strCode, "new java.util.Date()", "new java.util.Date(0)", true, false, true);
        _a987._a1029(ref strCode, "java.util.Date.Now", "new java.util.Date()", true, false, true);

        // Convert Format and Compare method calls on the string class:        
        ConvertStringFormat(ref strCode);
        ConvertStringCompare(ref strCode);

        _a987._a1029(ref strCode, "System.String.IsNullOrEmpty", "String.IsNullOrEmpty", true, false, true);
        _a987._a1029(ref strCode, "string.IsNullOrEmpty", "String.IsNullOrEmpty", true, false, true);

        int nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "String.IsNullOrEmpty(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 1))
                {
                    bStringHelperUsed = true;
                    _a987._a1026(ref strCode, nIndex, nLP - nIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".isNullOrEmpty");
                }
            }
        }

        _a987._a1029(ref strCode, "System.String.Join", "String.Join", true, false, true);
        _a987._a1029(ref strCode, "string.Join", "String.Join", true, false, true);

        nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "String.Join(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 2))
                {
                    bStringHelperUsed = true;
                    _a987._a1026(ref strCode, nIndex, nLP - nIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".join");
                }
            }
        }

        _a987._a1029(ref strCode, "System.String.Empty", "\"\"", true, false, true);
        _a987._a1029(ref strCode, "String.Empty", "\"\"", true, false, true);
        _a987._a1029(ref strCode, "string.Empty", "\"\"", true, false, true);

        // Convert Thread.Sleep method calls:
        _a987._a1029(ref strCode, "System.Threading.Thread.Sleep", "Thread.sleep", true, false, true);
        _a987._a1029(ref strCode, "Thread.Sleep", "Thread.sleep", true, false, true);
        if (_a1352._a1370 == _a0.VBCode)
        {
            _a987._a1027(ref strCode, "System.Threading.Thread.CurrentThread.Sleep",
                "Thread.sleep", false);
            _a987._a1027(ref strCode, "Thread.CurrentThread.Sleep", "Thread.sleep", false);
        }

        _a987._a1029(ref strCode, "System.Threading.Thread.CurrentThread", "Thread.currentThread()", true, false, true);
        _a987._a1029(ref strCode, "Thread.CurrentThread", "Thread.currentThread()", true, false, true);

        // Convert Environment.Exit method calls:
        _a776._a788(ref strCode, "System.Environment.Exit", "System.exit", 1);
        _a776._a788(ref strCode, "Environment.Exit", "System.exit", 1);

        // Convert .Net Array class methods
        _a987._a1029(ref strCode, "System.Array.Sort", "Arrays.sort", true, false, true);
        _a987._a1029(ref strCode, "Array.Sort", "Arrays.sort", true, false, true);
        _a987._a1029(ref strCode, "System.Array.BinarySearch", "Arrays.binarySearch", true, false, true);
        _a987._a1029(ref strCode, "Array.BinarySearch", "Arrays.binarySearch", true, false, true);
        _a987._a1029(ref strCode, "System.Array.Equals", "Arrays.equals", true, false, true);
        _a987._a1029(ref strCode, "Array.Equals", "Arrays.equals", true, false, true);
        _a987._a1029(ref strCode, "System.Array.Copy", "System.arraycopy", true, false, true);
        _a987._a1029(ref strCode, "Array.Copy", "System.arraycopy", true, false, true);

        // The three-argument Array.Copy needs the two start indexes that System.arraycopy requires.
        nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "System.arraycopy", nIndex + 1)) > -1)
        {
            if (_a987._a1067(strCode, nIndex + "System.arraycopy".Length) == '(')
            {
                int nLP = strCode.IndexOf("(", nIndex);
                string strParamList = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
                if (strParamList.Length > 0)
                {
                    string[] astrParams = _a987._a1036(strParamList, ',');
                    if (astrParams.Length == 3)
                    {
                        string strNewParams = "";
                        for (int i = 0; i < astrParams.Length; i++)
                        {
                            if (i > 0)
                                strNewParams = strNewParams + ", ";
                            strNewParams = strNewParams + astrParams[i].Trim();
                            if (i == 0 || i == 1)
                                strNewParams = strNewParams + ", 0";
                        }
                        int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                        _a987._a1026(ref strCode, nLP + 1, nRP - nLP - 1, strNewParams);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Performs various conversions that only apply to .NET arrays.
    /// </summary>
    internal static void _a495(ref string strCode, string strTarget, int nRank, ref int nStart, ref int nIndex)
    {

        // Convert .NET's 'CopyTo' methods to Java's equivalent 'System.arraycopy' method:
        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".CopyTo("))
        {
            int nDotCopyTo = strCode.IndexOf('(', nIndex);
            int nDotCopyToRP = _a987._a1047(strCode, nDotCopyTo, BracketType.Round);
            string strParams = _a987._a1078(strCode, nDotCopyTo, nDotCopyToRP).Trim();
            string[] astrParams = _a987._a1037(strParams, ',');
            if (astrParams.Length == 2)
            {
                string strCopyToParams = "System.arraycopy(" + strTarget + ", 0, " + astrParams[0].Trim() + ", "
                    + astrParams[1].Trim() + ", " + strTarget + ".length)";
                _a987._a1026(ref strCode, nStart, 1 + nDotCopyToRP - nStart, strCopyToParams);
            }
            return;
        }

        if (_a776._a779(ref strCode, nIndex, "Length", "length"))
            return;

        string[] astrCollectionMethods = new string[] { "GetUpperBound", "GetLength" };

        foreach (string method in astrCollectionMethods)
        {
            if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith("." + method))
            {
                if (_a987._a1067(strCode, nIndex + ".".Length + method.Length) == '(')
                {
                    int nDotMethod = strCode.IndexOf("(", nIndex);
                    int nDotMethodRP = _a987._a1047(strCode, nDotMethod, BracketType.Round);
                    if (nDotMethodRP > -1)
                    {
                        string strParams = _a987._a1078(strCode, nDotMethod, nDotMethodRP).Trim();
                        if ((strParams.Length > 0) && (_a987._a1036(strParams, ',').Length == 1))
                        {
                            string strConverted = "";
                            if (strParams == "0")
                            {
                                if (method == "GetUpperBound")
                                    strConverted = ".length - 1";
                                else
                                    strConverted = ".length";
                            }
                            else if (_a1107._a1139(strParams))
                            {
                                int nPos = _a1107._a1146(strParams);

                                if (nPos > 0)
                                {
                                    if (method == "GetUpperBound")
                                        strConverted = _a987._a1081(nPos, "[0]") + ".length - 1";
                                    else
                                        strConverted = _a987._a1081(nPos, "[0]") + ".length";
                                }
                            }
                            if (strConverted.Length > 0)
                            {
                                _a987._a1026(ref strCode, nIndex, 1 + nDotMethodRP - nIndex, strConverted);
                            }
                            else
                            {
                                _a741._a755(CommentKind.ToDo, "The .NET '" + method
                                    + "' method can only be converted when the argument is an integer literal:");
                            }
                        }
                    }
                }
                return;
            }
        }


        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".GetLowerBound"))
        {
            _a741._a755(CommentKind.ToDo,
                "There is no equivalent to 'GetLowerBound' in Java:");
            return;
        }


        if ((nRank > 1) && (strCode.Contains(".Length")))
        {
            char chLeft, chRight;
            chLeft = '[';
            chRight = ']';
            BracketType bracket = BracketType.Square;

            if (strCode.Contains(chRight.ToString() + ".Length") &&
                (_a987._a1067(strCode, nIndex) == chLeft))
            {
                int nLBracket = strCode.IndexOf(chLeft, nIndex);
                int nRBracket = _a987._a1085(strCode, nLBracket, bracket);

                if ((nRBracket > -1) && (nRBracket + 1 < strCode.Length))
                {
                    if (_a987._a996(strCode.Substring(nRBracket + 1), ".Length", false, true))
                    {
                        string nBracketParams;
                        nBracketParams = strCode.Substring(nLBracket, 1 + nRBracket - nLBracket);
                        if (_a987._a1063(nBracketParams, bracket) < nRank)
                        {
                            _a987._a1026(ref strCode, nRBracket + 1, ".Length".Length, ".length");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Code conversions that pertain to 'System.Enum'.
    /// </summary>
    private static void ConvertEnumCalls(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.Enum.GetName", "Enum.GetName", true, false, true);
        _a1107._a1188(ref strCode, "Enum.GetName");
        int nGetName = -1;
        while ((nGetName = _a987._a1041(strCode, "Enum.GetName(", nGetName + 1, false, true)) > -1)
        {
            int nGetNameLP = strCode.IndexOf('(', nGetName);
            int nRP = _a987._a1047(strCode, nGetNameLP, BracketType.Round);
            if (nRP > -1)
            {
                string strArgList = _a987._a1078(strCode, nGetNameLP, nRP).Trim();
                if (strArgList.Length > 0)
                {
                    string[] astrArgs = _a987._a1037(strArgList, ',');
                    if (astrArgs.Length == 2)
                    {
                        if (astrArgs[0].TrimEnd().EndsWith(".class", StringComparison.Ordinal))
                        {
                            int nLastClass = astrArgs[0].LastIndexOf(".class");
                            string strArgClassName = astrArgs[0].Substring(0, nLastClass).TrimStart();
                            if (_a1107._a1164(strArgClassName))
                            {
                                string strInsert;
                                string strValueAssignedTo = _a1352._a436(astrArgs[1].Trim());
                                if (strValueAssignedTo == strArgClassName)
                                    strInsert = astrArgs[1].Trim() + ".name()";
                                else
                                    strInsert = strArgClassName + ".forValue(" + astrArgs[1].Trim() + ").name()";
                                _a987._a1026(ref strCode, nGetName, 1 + nRP - nGetName, strInsert);
                            }
                        }
                    }
                }
            }
        }

        _a987._a1029(ref strCode, "System.Enum.Parse", "Enum.Parse", true, false, true);
        _a1107._a1188(ref strCode, "Enum.Parse");
        int nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "Enum.Parse(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            string strParams = _a987._a1078(strCode, nLP, BracketType.Round).Trim();
            if (strParams.Length > 0)
            {
                string[] astrParams = _a987._a1036(strParams, ',');
                if (astrParams.Length == 2 || astrParams.Length == 3)
                {
                    string strArg1 = astrParams[0].Trim();
                    string strClassName;
                    if (strArg1.EndsWith(".class", StringComparison.Ordinal))
                    {
                        strClassName = strArg1.Substring(0, strArg1.Length - ".class".Length);
                    }
                    else
                    {
                        if (_a987._a1068(strCode, nIndex - 1) != ')')
                            continue;
                        int nPrevRP = strCode.LastIndexOf(')', nIndex);
                        int nPrevLP = _a987._a1048(strCode, nPrevRP, BracketType.Round);
                        if (nPrevLP > -1)
                        {
                            string strPotential = _a987._a1078(strCode, nPrevLP, nPrevRP).Trim();
                            if (((strPotential != "Enum") && (strPotential != "System.Enum")) && _a1352._a144(strPotential))
                                strClassName = strPotential;
                            else
                                continue;
                        }
                        else
                            continue;
                    }
                    string strEnumeration = astrParams[1].Trim();
                    int nEndOfParams = _a987._a1047(strCode, nLP, BracketType.Round);
                    if (_a987._a1005(strEnumeration) && _a1107._a1141(strEnumeration.Substring(1, strEnumeration.Length - 2)))
                        _a987._a1026(ref strCode, nIndex, 1 + nEndOfParams - nIndex, strClassName + ".forValue(" +
                            strEnumeration.Substring(1, strEnumeration.Length - 2) + ")");
                    else
                        _a987._a1026(ref strCode, nIndex, 1 + nEndOfParams - nIndex, strClassName + ".valueOf(" + strEnumeration + ")");

                    if (strCode.Substring(0, nIndex).Replace(" ", "").EndsWith("(" + strClassName + ")", StringComparison.Ordinal) ||
                        strCode.Substring(0, nIndex).Replace(" ", "").EndsWith("(" + strClassName + ")(", StringComparison.Ordinal))
                    {
                        int nCastRP = strCode.LastIndexOf(')', nIndex - 1);
                        int nCastLP = _a987._a1048(strCode, nCastRP, BracketType.Round);
                        if (nCastLP > -1)
                            strCode = strCode.Remove(nCastLP, 1 + nCastRP - nCastLP);
                    }

                    if (astrParams.Length == 3)
                    {
                        _a741._a761();
                        _a741._a755(CommentKind.Warning,
                            "Java does not have a 'ignoreCase' parameter for the static 'valueOf' method of enum types:");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the members of the .NET 'Type' class and 'GetType' calls to their Java 'Class' counterparts.
    /// </summary>
    internal static void _a496(ref string strCode)
    {
        _a987._a1027(ref strCode, ".class.Assembly", ".class.getPackage()", true, false, true);
        _a987._a1027(ref strCode, "GetType()", "getClass()", true, false, true);
        _a987._a1027(ref strCode, ".GetType()", ".getClass()", true, false, true);
        _a987._a1027(ref strCode, "getClass().Name", "getClass().getName()", true, false, true);
        _a776._a781(ref strCode, "<any>", "BaseType", "", "getSuperclass", true);
        _a987._a1029(ref strCode, "java.lang.Class.GetType(", "java.lang.Class.forName(", true, false, true);

        // Convert 'a.IsSubclassOf(b)' to 'b.isAssignableFrom(a)':
        int nIndex = -1;
        while ((nIndex = _a987._a1039(strCode, ".IsSubclassOf(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strArg = _a987._a1078(strCode, nLP, nRP).Trim();
                string strObj = _a987._a1015(strCode, nIndex, false).Trim();
                int nObjStart = strCode.LastIndexOf(strObj, nIndex);
                _a987._a1026(ref strCode, nObjStart, 1 + nRP - nObjStart, strArg + ".isAssignableFrom(" + strObj + ")");
            }
        }

        // Convert 'GetCustomAttributes(inherit)' to the Java annotation methods:
        nIndex = -1;
        while ((nIndex = _a987._a1039(strCode, ".GetCustomAttributes(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strArg = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strArg.Length > 0 && _a987._a1036(strArg, ',').Length == 1)
                {
                    if (strArg == "true")
                        _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex, ".getAnnotations()");
                    else if (strArg == "false")
                        _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex, ".getDeclaredAnnotations()");
                    else
                    {
                        string strObj = _a987._a1015(strCode, nIndex, false).Trim();
                        if (strObj.Length > 0)
                        {
                            int nObjStart = strCode.LastIndexOf(strObj, nIndex);
                            string strReplacement = "(" + strArg + " ? " + strObj + ".getAnnotations() : " + strObj + ".getDeclaredAnnotations())";
                            _a987._a1026(ref strCode, nObjStart, 1 + nRP - nObjStart, strReplacement);
                        }
                    }
                }
            }
        }
    }

    private static void ConvertDebugAssert(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.Diagnostics.Debug.Assert", "Debug.Assert", false);
        _a1107._a1188(ref strCode, "Debug.Assert");
        
        if (strCode.TrimStart().StartsWith("Debug.Assert(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 1))
                {
                    strCode = _a987._a1000(strCode) + "assert " + strArgList + ";";
                }
            }
        }
    }

    private static void ConvertUnitTestAsserts(ref string strCode)
    {
        if (strCode.TrimStart().StartsWith("Assert.AreEqual(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strArgList.Length > 0)
                {
                    string[] astrArgs = _a987._a1036(strArgList, ',');
                    if (astrArgs.Length == 2)
                    {
                        strCode = _a987._a1000(strCode) + "assert " + astrArgs[0].Trim() + " == " + astrArgs[1].Trim() + ";";
                    }
                }
            }
        }
        if (strCode.TrimStart().StartsWith("Assert.AreNotEqual(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strArgList.Length > 0)
                {
                    string[] astrArgs = _a987._a1036(strArgList, ',');
                    if (astrArgs.Length == 2)
                    {
                        strCode = _a987._a1000(strCode) + "assert " + astrArgs[0].Trim() + " != " + astrArgs[1].Trim() + ";";
                    }
                }
            }
        }
        if (strCode.TrimStart().StartsWith("Assert.IsTrue(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 1))
                {
                    strCode = _a987._a1000(strCode) + "assert " + strArgList + ";";
                }
            }
        }
        if (strCode.TrimStart().StartsWith("Assert.IsFalse(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 1))
                {
                    strCode = _a987._a1000(strCode) + "assert !(" + strArgList + ");";
                }
            }
        }
        if (strCode.TrimStart().StartsWith("Assert.IsNull(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 1))
                {
                    strCode = _a987._a1000(strCode) + "assert " + strArgList + " == null;";
                }
            }
        }
        if (strCode.TrimStart().StartsWith("Assert.IsNotNull(", StringComparison.Ordinal))
        {
            int nLP = strCode.IndexOf("(");
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1 && nRP == strCode.Length - 2)
            {
                string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                if ((strArgList.Length > 0) && (_a987._a1036(strArgList, ',').Length == 1))
                {
                    strCode = _a987._a1000(strCode) + "assert " + strArgList + " != null;";
                }
            }
        }
    }

    /// <summary>
    /// Handles converting the file system class methods.
    /// </summary>
    private static void ConvertFileSystemCalls(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.IO.File.Exists", "File.Exists", true, false, true);
        _a776._a803(ref strCode, "File.Exists", "isFile()", "java.io.File", 1);
        _a987._a1029(ref strCode, "System.IO.Directory.Exists", "Directory.Exists", true, false, true);
        _a776._a803(ref strCode, "Directory.Exists", "isDirectory()", "java.io.File", 1);
        _a987._a1029(ref strCode, "System.IO.File.Delete", "File.Delete", true, false, true);
        _a776._a803(ref strCode, "File.Delete", "delete()", "java.io.File", 1);
        _a987._a1029(ref strCode, "System.IO.Directory.CreateDirectory", "Directory.CreateDirectory", true, false, true);
        _a776._a803(ref strCode, "Directory.CreateDirectory", "mkdir()", "java.io.File", 1);
        _a987._a1029(ref strCode, "new System.IO.FileInfo", "new FileInfo", true, false, true);
        _a776._a805(ref strCode, "FileInfo", "Name", "java.io.File", "getName()", 1);
        _a987._a1029(ref strCode, "new System.IO.DirectoryInfo", "new DirectoryInfo", true, false, true);
        _a776._a805(ref strCode, "DirectoryInfo", "Parent.FullName", "java.io.File", "getParent()", 1);
        _a987._a1029(ref strCode, "System.IO.Directory.GetParent", "Directory.GetParent", true, false, true);
        int nGetIndex = -1;

        while ((nGetIndex = _a987._a1041(strCode, "Directory.GetParent(", nGetIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nGetIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);

            if (nRP != -1 && nRP + 1 < strCode.Length && strCode.Substring(nRP + 1).StartsWith(".FullName", StringComparison.Ordinal))
            {
                _a987._a1026(ref strCode, nRP + 1, ".FullName".Length, ").getParent()");
                _a987._a1026(ref strCode, nGetIndex, "Directory.GetParent".Length, "(new java.io.File");
            }
        }

        string pattern = "Directory.Delete";
        _a987._a1029(ref strCode, "System.IO." + pattern, pattern, true, false, true);
        _a1107._a1188(ref strCode, pattern);

        int nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, pattern + "(", nIndex + 1, false, true)) > -1)
        {
            int nLP = strCode.IndexOf('(', nIndex);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);

            if (nRP != -1)
            {
                string strParams = _a987._a1078(strCode, nLP, nRP).Trim();
                if (strParams.Length != 0)
                {
                    string[] astrParams = _a987._a1036(strParams, ',');
                    if (((astrParams.Length == 2) && (astrParams[1].Trim() == "true")) ||
                        (astrParams.Length == 1))
                    {
                        _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex, "(new java.io.File(" + astrParams[0].Trim() + ")).delete()");
                        if (astrParams.Length == 2)
                            _a741._a755(CommentKind.ToDo, "Java's 'delete' does not remove the contents of a directory:");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the .NET 'Convert.' methods to the Java equivalent counterparts.
    /// </summary>
    internal static void _a501(ref string strCode)
    {
        _a987._a1029(ref strCode, "System.Convert.", "Convert.", true, false, true);
        _a987._a1029(ref strCode, "Convert.ToString", "String.valueOf", true, false, true);
        _a776._a801(ref strCode, "Convert.ToChar", "char");
        _a776._a801(ref strCode, "Convert.ToDateTime", "java.util.Date");
        _a776._a801(ref strCode, "Convert.ToDecimal", "java.math.BigDecimal");
        bool convertMethodFound = !(_a1352._a1370 == _a0.VBCode);

        if (_a987._a1041(strCode, "Convert.", 0, false, convertMethodFound) > -1)
        {
            foreach (ConversionMethod conv in m_ConvertMethods)
            {
                _a1107._a1188(ref strCode, conv.DotNetMethod);
                int nIndex = -1;

                while ((nIndex = _a987._a1041(strCode, conv.DotNetMethod + "(", nIndex + 1, false, convertMethodFound)) > -1)
                {
                    int nLP = strCode.IndexOf('(', nIndex);
                    string strParams = _a987._a1078(strCode, nLP, BracketType.Round).Trim();

                    if (_a987._a1005(strParams) || _a397._a434(strParams) || _a987._a995(_a900._a911(strParams), "String"))
                    {
                        _a987._a1026(ref strCode, nIndex, conv.DotNetMethod.Length, conv.JavaMethod);
                    }
                    else
                    {
                        int nRP = _a987._a1047(strCode, nLP, BracketType.Round);

                        if ((nRP > -1) && (strCode.Length > nRP + 1) && (strCode[nRP + 1] == '.'))
                        {
                            strCode = strCode.Insert(nRP, ")");
                            strCode = strCode.Insert(nIndex, "(");
                            nIndex++;
                        }
                        else if (_a1107._a1164(strParams) || _a1107._a1139(strParams))
                        {
                            strCode = strCode.Remove(nRP, 1);
                            strCode = strCode.Remove(nLP, 1);
                        }

                        _a987._a1026(ref strCode, nIndex, conv.DotNetMethod.Length, "(" + conv.CastExpression + ")");
                    }
                }
            }
        }
    }

    private static void ConvertParseCalls(ref string strCode)
    {
        // Convert Parse method calls:
        _a987._a1029(ref strCode, "bool.Parse", "Boolean.parseBoolean", true, false, true);
        _a987._a1029(ref strCode, "boolean.Parse", "Boolean.parseBoolean", true, false, true);
        _a987._a1029(ref strCode, "Boolean.Parse", "Boolean.parseBoolean", true, false, true);
        _a987._a1029(ref strCode, "System.Boolean.Parse", "Boolean.parseBoolean", true, false, true);
        _a987._a1029(ref strCode, "byte.Parse", "Byte.parseByte", true, false, true);
        _a987._a1029(ref strCode, "Byte.Parse", "Byte.parseByte", true, false, true);
        _a987._a1029(ref strCode, "System.Byte.Parse", "Byte.parseByte", true, false, true);
        _a987._a1029(ref strCode, "sbyte.Parse", "Byte.parseByte", true, false, true);
        _a987._a1029(ref strCode, "SByte.Parse", "Byte.parseByte", true, false, true);
        _a987._a1029(ref strCode, "System.SByte.Parse", "Byte.parseByte", true, false, true);
        _a987._a1029(ref strCode, "double.Parse", "Double.parseDouble", true, false, true);
        _a987._a1029(ref strCode, "Double.Parse", "Double.parseDouble", true, false, true);
        _a987._a1029(ref strCode, "System.Double.Parse", "Double.parseDouble", true, false, true);
        _a987._a1029(ref strCode, "int.Parse", "Integer.parseInt", true, false, true);
        _a987._a1029(ref strCode, "Int32.Parse", "Integer.parseInt", true, false, true);
        _a987._a1029(ref strCode, "System.Int32.Parse", "Integer.parseInt", true, false, true);
        if (_a1352._a1370 == _a0.VBCode)
            _a987._a1029(ref strCode, "Integer.Parse", "Integer.parseInt", true, false, true);
        _a987._a1029(ref strCode, "long.Parse", "Long.parseLong", true, false, true);
        _a987._a1029(ref strCode, "Int64.Parse", "Long.parseLong", true, false, true);
        _a987._a1029(ref strCode, "System.Int64.Parse", "Long.parseLong", true, false, true);
        if (_a1352._a1370 == _a0.VBCode)
            _a987._a1029(ref strCode, "Long.Parse", "Long.parseLong", true, false, true);
        _a987._a1029(ref strCode, "short.Parse", "Short.parseShort", true, false, true);
        _a987._a1029(ref strCode, "Int16.Parse", "Short.parseShort", true, false, true);
        _a987._a1029(ref strCode, "System.Int16.Parse", "Short.parseShort", true, false, true);
        if (_a1352._a1370 == _a0.VBCode)
            _a987._a1029(ref strCode, "Short.Parse", "Short.parseShort", true, false, true);
        _a987._a1029(ref strCode, "float.Parse", "Float.parseFloat", true, false, true);
        _a987._a1029(ref strCode, "Single.Parse", "Float.parseFloat", true, false, true);
        _a987._a1029(ref strCode, "System.Single.Parse", "Float.parseFloat", true, false, true);

        foreach (string convertType in m_DataTypeConvertMethodCalls)
        {
            int nIndex = -1;

            while ((nIndex = _a987._a1041(strCode, convertType + "(", nIndex + 1, false, true)) > -1)
            {
                int nLP = strCode.IndexOf('(', nIndex);
                int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                if (nRP > -1)
                {
                    string strParams = _a987._a1078(strCode, nLP, nRP).Trim();

                    // <SUMMARY>
                    //
                    // Don't convert method calls that involve parameters to convert methods
                    // that specify what the numeric format is.
                    //
                    // </SUMMARY>
                    if ((strParams.Length > 0) && (strParams.Contains("NumberStyles") == false) &&
                        (strParams.Contains("DateTimeStyles") == false))
                    {
                        string[] astrParams = _a987._a1036(strParams, ',');
                        if (astrParams.Length == 2)
                        {
                            _a987._a1026(ref strCode, nLP + 1, nRP - nLP - 1, "String.Format(" + astrParams[1].Trim() + ", " + astrParams[0].Trim() + ")");
                        }
                    }
                }
            }
        }

        _a987._a1029(ref strCode, "java.util.Date.Parse", "DateTime.Parse", true, false, true);
        _a987._a1029(ref strCode, "System.DateTime.Parse", "DateTime.Parse", true, false, true);
        if (_a1352._a1370 == _a0.VBCode)
            _a987._a1029(ref strCode, "Date.Parse", "DateTime.Parse", true, false, true);
        _a1107._a1188(ref strCode, "DateTime.Parse");
        
        {
            int nParse = -1;
            while ((nParse = _a987._a1041(strCode, "DateTime.Parse(", nParse + 1, false, true)) > -1)
            {
                int nLParen = strCode.IndexOf('(', nParse);
                int nRParen = _a987._a1047(strCode, nLParen, BracketType.Round);
                if (nRParen > -1)
                {
                    string strParmList = _a987._a1078(strCode, nLParen, nRParen).Trim();
                    if (strParmList.Length > 0)
                    {
                        string[] astrParams = _a987._a1037(strParmList, ',');
                        if (astrParams.Length == 1)
                            _a987._a1026(ref strCode, nParse, 1 + nRParen - nParse, "new java.util.Date(java.util.Date.parse(" + strParmList + "))");

                    }
                }
            }
        }
    }

    private static void ConvertMathCalls(ref string strCode)
    {
        // Convert Math method calls:
        _a987._a1029(ref strCode, "System.Math.", "Math.", true, false, true);
        _a987._a1029(ref strCode, "Math.Abs", "Math.abs", true, false, true);
        _a987._a1029(ref strCode, "Math.Acos", "Math.acos", true, false, true);
        _a987._a1029(ref strCode, "Math.Asin", "Math.asin", true, false, true);
        _a987._a1029(ref strCode, "Math.Atan", "Math.atan", true, false, true);
        _a987._a1029(ref strCode, "Math.Atan2", "Math.atan2", true, false, true);
        _a987._a1029(ref strCode, "Math.Ceiling", "Math.ceil", true, false, true);
        _a987._a1029(ref strCode, "Math.Cos", "Math.cos", true, false, true);
        _a987._a1029(ref strCode, "Math.Cosh", "Math.cosh", true, false, true);
        _a987._a1029(ref strCode, "Math.Exp", "Math.exp", true, false, true);
        _a987._a1029(ref strCode, "Math.Floor", "Math.floor", true, false, true);
        _a987._a1029(ref strCode, "Math.IEEERemainder", "Math.IEEEremainder", true, false, true);
        _a987._a1029(ref strCode, "Math.Log", "Math.log", true, false, true);
        _a987._a1029(ref strCode, "Math.Log10", "Math.log10", true, false, true);
        _a987._a1029(ref strCode, "Math.Max", "Math.max", true, false, true);
        _a987._a1029(ref strCode, "Math.Min", "Math.min", true, false, true);
        _a987._a1029(ref strCode, "Math.Pow", "Math.pow", true, false, true);
        _a987._a1029(ref strCode, "Math.Sin", "Math.sin", true, false, true);
        _a987._a1029(ref strCode, "Math.Sinh", "Math.sinh", true, false, true);
        _a987._a1029(ref strCode, "Math.Sqrt", "Math.sqrt", true, false, true);
        _a987._a1029(ref strCode, "Math.Tan", "Math.tan", true, false, true);
        _a987._a1029(ref strCode, "Math.Tanh", "Math.tanh", true, false, true);

        // Convert Math.Round, whose arguments have to be checked first (Java has no equivalent
        // for the MidpointRounding argument, and the digits argument needs a scaling expression).
        int nIndex = -1;
        while ((nIndex = _a987._a1041(strCode, "Math.Round", nIndex + 1, false, true)) > -1)
        {
            if (_a987._a1067(strCode, nIndex + "Math.Round".Length) == '(')
            {
                int nLP = strCode.IndexOf("(", nIndex);
                string strParams = _a987._a1078(strCode, nLP, BracketType.Round).Trim();

                if (strParams.Length > 0)
                {
                    string[] astrParams = _a987._a1036(strParams, ',');
                    if (astrParams.Length == 1)
                    {
                        _a987._a1026(ref strCode, nIndex, "Math.Round".Length, "Math.round");
                    }
                    // <SUMMARY>
                    //
                    // Don't convert method calls that involve parameters to convert methods
                    // that specify what the numeric rounding format needs to be.
                    //
                    // </SUMMARY>

                    else if (strParams.Contains("MidpointRounding"))
                    {
                        _a741._a755(CommentKind.ToDo,
                            "There is no equivalent in Java to Math.Round used with MidpointRounding:");
                    }
                    else if (astrParams.Length == 2)
                    {
                        int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                        string FPDigits = "Math.pow(10, " + astrParams[1].Trim() + ")";
                        const string strOps = "(-+*/^%&|";
                        bool bNeedsParens = false;
                        int nPos;

                        if ((astrParams[0].Trim()).StartsWith("(", StringComparison.Ordinal))
                        {
                            nPos = _a987._a1047(astrParams[0].Trim(), 0, BracketType.Round);
                            if (nPos != astrParams[0].Trim().Length - 1)
                                bNeedsParens = true;
                        }
                        else if ((astrParams[0].IndexOfAny(strOps.ToCharArray())) > -1)            //if we find any operators in the first argument
                            bNeedsParens = true;
                        string strFPDigit;
                        if (bNeedsParens)
                            strFPDigit = "(" + astrParams[0].Trim() + ")";
                        else
                            strFPDigit = astrParams[0].Trim();
                        _a987._a1026(ref strCode, nIndex, 1 + nRP - nIndex,
                            "Math.round(" + strFPDigit + " * " + FPDigits + ") / " + FPDigits);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles converting the provided .NET string method calls to their Java counterparts.
    /// </summary>
    private static void ConvertStringMethodCalls(ref string strCode)
    {
        _a987._a1027(ref strCode, ".CompareTo", ".compareTo", true, false, true);
        _a987._a1027(ref strCode, ".EndsWith", ".endsWith", true, false, true);
        _a987._a1027(ref strCode, ".IndexOf", ".indexOf", true, false, true);
        _a987._a1027(ref strCode, ".LastIndexOf", ".lastIndexOf", true, false, true);
        _a987._a1027(ref strCode, ".Split", ".split", true, false, true);
        _a987._a1027(ref strCode, ".StartsWith", ".startsWith", true, false, true);
        _a987._a1027(ref strCode, ".Substring", ".substring", true, false, true);

        if (_a1352._a1370 == _a0.VBCode)
        {
            ReplaceParameterlessCall(ref strCode, "ToCharArray", "toCharArray", true);
            ReplaceParameterlessCall(ref strCode, "ToLower", "toLowerCase", true);
            ReplaceParameterlessCall(ref strCode, "ToUpper", "toUpperCase", true);
            ReplaceParameterlessCall(ref strCode, "Trim", "trim", true);
        }
        else
        {
            _a987._a1027(ref strCode, ".ToCharArray()", ".toCharArray()", true, false, true);
            _a987._a1027(ref strCode, ".ToLower()", ".toLowerCase()", true, false, true);
            _a987._a1027(ref strCode, ".ToUpper()", ".toUpperCase()", true, false, true);
            _a987._a1027(ref strCode, ".Trim()", ".trim()", true, false, true);
        }

        _a987._a1029(ref strCode, "System.Text.RegularExpressions.Regex.Split", "Regex.Split", true, false, true);
        if (_a1352._a1370 != _a0.VBCode || strCode.IndexOf("VisualBasic") == -1)
        {
            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, ".split(", nIndex + 1, false, true)) > -1)
            {
                int nLP = strCode.IndexOf('(', nIndex);
                int nRP = _a987._a1047(strCode, nLP, BracketType.Round);

                if (nRP > -1)
                {
                    string strParams = _a987._a1078(strCode, nLP, nRP).Trim();

                    if (strParams.Length > 0)
                    {
                        string strName = _a987._a1076(strCode.Substring(0, nIndex));

                        if (strName.Length > 0)
                        {
                            string strField = _a1352._a436(strName);

                            if (strField.Length > 0 && (strField == "Regex" || strField == "System.Text.RegularExpressions.Regex"))
                                continue;
                        }

                        string[] astrParams = _a987._a1036(strParams, ',');
                        if (strCode.Substring(0, nIndex).EndsWith("Regex", StringComparison.Ordinal))
                        {
                            if (astrParams.Length == 2)
                            {
                                int nBegin = strCode.LastIndexOf("Regex", nIndex);
                                string strRepl = astrParams[0].Trim() + ".split(" + astrParams[1].Trim() + ")";
                                _a987._a1026(ref strCode, nBegin, 1 + nRP - nBegin, strRepl);

                                //
                                // The search position is moved past the replacement, whose length differs
                                // from the 'Regex' text it replaced.
                                //
                                if (astrParams[0].Trim().Length > "Regex".Length)
                                    nIndex += astrParams[0].Trim().Length - "Regex".Length;
                            }
                        }
                        else
                        {
                            string strSeparator = "";
                            bool charLiterals = true;
                            bool bCharArrayLiterals = false;
                            string strRegEx = "\"[";
                            for (int i = 0; i < astrParams.Length; i++)
                            {
                                string token = astrParams[i].Trim();
                                if (_a1352._a1370 == _a0.VBCode)
                                {
                                    if (_a987._a1003(token))
                                    {
                                        token = token.TrimEnd('c', 'C');
                                    }
                                    else
                                    {
                                        charLiterals = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (!token.StartsWith("'", StringComparison.Ordinal) || !token.EndsWith("'", StringComparison.Ordinal))
                                    {
                                        charLiterals = false;
                                        break;
                                    }
                                }
                                string character = token.Substring(1, token.Length - 2);
                                strRegEx = strRegEx + character.Replace("\\", "\\\\").Replace("-", "\\\\-").Replace("^", "\\\\^").Replace("[", "\\\\[").Replace("]", "\\\\]");
                            }
                            if (charLiterals)
                            {
                                strRegEx += "]\"";
                                strSeparator = strRegEx;
                            }
                            else
                            if (astrParams.Length == 1)
                            {
                                string strArg = astrParams[0].Trim();
                                if (strParams.StartsWith("new char", StringComparison.Ordinal))
                                {
                                    int nLC = _a987._a1039(strArg, "{", 0);
                                    if (nLC > -1)
                                    {
                                        int nRC = _a987._a1047(strArg, nLC, BracketType.Curly);
                                        if (nRC > -1)
                                        {
                                            string strArgs = _a987._a1078(strArg, nLC, nRC).Trim();
                                            if (strArgs.Length > 0)
                                            {
                                                strSeparator = "\"[";
                                                bCharArrayLiterals = true;
                                                foreach (string arg in _a987._a1036(strArgs, ','))
                                                {
                                                    string token = arg.Trim();

                                                    if (_a1352._a1370 == _a0.VBCode)
                                                    {
                                                        if (_a987._a1003(token))
                                                        {
                                                            if (token.EndsWith("c") || token.EndsWith("C"))
                                                            {
                                                                token = token.TrimEnd('c', 'C').TrimEnd();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            bCharArrayLiterals = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!token.StartsWith("'", StringComparison.Ordinal) || !token.EndsWith("'", StringComparison.Ordinal))
                                                        {
                                                            bCharArrayLiterals = false;
                                                            break;
                                                        }
                                                    }
                                                    string character = token.Substring(1, token.Length - 2);
                                                    strSeparator = strSeparator + character.Replace("\\", "\\\\").Replace("-", "\\\\-").Replace("^", "\\\\^").Replace("[", "\\\\[").Replace("]", "\\\\]");
                                                }
                                                if (!bCharArrayLiterals)
                                                    continue;
                                                strSeparator += "]\"";
                                            }
                                        }
                                    }
                                }
                                else if (strArg.EndsWith(".toCharArray()", StringComparison.Ordinal))
                                {
                                    strSeparator = strArg.Substring(0, strArg.Length - ".toCharArray()".Length);
                                }
                                else if (strArg.StartsWith("(char)", StringComparison.Ordinal))
                                {
                                    strSeparator = strArg.Substring("(char)".Length);
                                }
                                else if (strArg.StartsWith("Convert.ToChar(", StringComparison.Ordinal))
                                {
                                    int nLP1 = strArg.IndexOf('(');
                                    int nRP1 = _a987._a1047(strArg, nLP1, BracketType.Round);

                                    if ((nRP1 > -1) && (nRP1 == strArg.Length - 1))
                                    {
                                        strSeparator = _a987._a1078(strArg, nLP1, nRP1).Trim();
                                    }
                                }
                                else if (strArg.StartsWith("\"", StringComparison.Ordinal))
                                {
                                    strSeparator = strArg;
                                }
                                else if (strArg.EndsWith(".ToString()", StringComparison.Ordinal) || strArg.EndsWith(".Text", StringComparison.Ordinal) || strArg.StartsWith("new String", StringComparison.Ordinal) || strArg == "null")
                                {
                                    strSeparator = strArg;
                                }
                                else
                                    strSeparator = strArg + ".toString()";
                            }
                            if (strSeparator.Length > 0)
                            {
                                if (!charLiterals && !bCharArrayLiterals)
                                    strSeparator = "java.util.regex.Pattern" + ".quote(" + strSeparator + ")";
                                if (astrParams.Length == 1)
                                    strSeparator = strSeparator + ", -1";
                                _a987._a1026(ref strCode, nLP + 1, nRP - nLP - 1, strSeparator);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the .NET DateTime members to calls to the Java date helper class.
    /// </summary>
    internal static void _a502(ref string strCode, string strTarget, int nStart, int nIndex)
    {
        bool bStringHelperUsed = false;
        if (ConvertEqualityComparison(ref strCode, strTarget, false, ref bStringHelperUsed, nStart, nIndex))
            return;
        
        if (ConvertRelationalComparison(ref strCode, strTarget, false, nStart, nIndex))
            return;

        if (nIndex < strCode.Length)
        {
            if (strCode.Substring(nIndex).StartsWith(".DayOfWeek", StringComparison.Ordinal))
            {
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".DayOfYear", StringComparison.Ordinal))
            {
                int nEndDayOfYear = nIndex + "DayOfYear".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndDayOfYear - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.DAY_OF_YEAR, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Day", StringComparison.Ordinal))
            {
                int nEndDay = nIndex + "Day".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndDay - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.DAY_OF_MONTH, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Hour", StringComparison.Ordinal))
            {
                int nEndHour = nIndex + "Hour".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndHour - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.HOUR_OF_DAY, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Millisecond", StringComparison.Ordinal))
            {
                int nEndMillisecond = nIndex + "Millisecond".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndMillisecond - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.MILLISECOND, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Minute", StringComparison.Ordinal))
            {
                int nEndMinute = nIndex + "Minute".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndMinute - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.MINUTE, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Month", StringComparison.Ordinal))
            {
                int nEndMonth = nIndex + "Month".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndMonth - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.MONTH, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Second", StringComparison.Ordinal))
            {
                int nEndSecond = nIndex + "Second".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndSecond - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.SECOND, " + strTarget + ")");
                return;
            }
            if (strCode.Substring(nIndex).StartsWith(".Year", StringComparison.Ordinal))
            {
                int nEndYear = nIndex + "Year".Length;
                _a987._a1026(ref strCode, nStart, 1 + nEndYear - nStart, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified +
                    ".DatePart(java.util.Calendar.YEAR, " + strTarget + ")");
                return;
            } 
        }
    }

    internal static void _a503(ref string strCode, string strTarget, int nStart, int nIndex)
    {
        bool bStringHelperUsed = false;
        if (ConvertEqualityComparison(ref strCode, strTarget, false, ref bStringHelperUsed, nStart, nIndex))
            return;
        ConvertRelationalComparison(ref strCode, strTarget, false, nStart, nIndex);
    }

    /// <summary>
    /// Converts a '==' or '!=' comparison that involves the target into a Java 'equals' call, or into a call to
    /// the string helper class's 'stringsEqual' method.
    /// </summary>
    private static bool ConvertEqualityComparison(ref string strCode, string strTarget, bool bUseHelper, ref bool bStringHelperUsed,
        int nStart, int nIndex)
    {
        //
        // The comparison is first looked for to the right of the target:
        //      string1 == "[TEXT]"      becomes      string1.equals("[TEXT]")
        //
        if (nIndex < strCode.Length)
        {
            if (strCode.Substring(0, nStart).EndsWith(")", StringComparison.Ordinal))
                return false;

            bool bEquals = strCode.Substring(nIndex).TrimStart().StartsWith("==", StringComparison.Ordinal);
            bool bNotEquals;

            if (bEquals)
                bNotEquals = false;
            else
                bNotEquals = strCode.Substring(nIndex).TrimStart().StartsWith("!=", StringComparison.Ordinal);

            if (bEquals || bNotEquals)
            {
                if (nStart > 0)
                {
                    char ch = _a987._a1068(strCode, nStart - 1);
                    if (s_equalityPrefixOperators.Contains(ch))
                        return false;
                }

                int nEq = bEquals ? strCode.IndexOf("==", nIndex) : strCode.IndexOf("!=", nIndex);

                string strArg = _a987._a1016(strCode, nEq + 1, false, false).Trim();
                if (strArg == "null")
                    return false;
                int nEnd = strCode.IndexOf(strArg, nEq) + strArg.Length;

                string strLast;
                if (bUseHelper && _a1352._a1370 != _a0.CPlusCode && _a521._a525)
                {
                    strLast = JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified
                        + ".stringsEqual(" + strTarget + ", " + strArg + ")";
                    _a987._a1026(ref strCode, nStart, nEnd - nStart, strLast);
                    bStringHelperUsed = true;
                }
                else
                {
                    strLast = ".equals(" + strArg + ")";
                    _a987._a1026(ref strCode, nIndex, nEnd - nIndex, strLast);
                }


                if (bNotEquals)
                    strCode = strCode.Insert(nStart, "!");

                return true;
            }
        }

        //
        // Otherwise, the comparison is looked for to the left of the target:
        //      "[TEXT]" == string1      becomes      string1.equals("[TEXT]")
        //
        char chAfter;
        if (nIndex == strCode.Length)
            chAfter = '\0';
        else
            chAfter = _a987._a1067(strCode, nIndex);

        switch (chAfter)
        {
            case '.':
            case '(':
            case '[':
            case '+':
                return false;
        }

        bool bLeftEquals = false, bLeftNotEquals = false;
        if (strCode.Substring(0, nStart).TrimEnd().EndsWith("==", StringComparison.Ordinal))
            bLeftEquals = true;
        else if (strCode.Substring(0, nStart).TrimEnd().EndsWith("!=", StringComparison.Ordinal))
            bLeftNotEquals = true;

        if (bLeftEquals || bLeftNotEquals)
        {
            int nOp;

            if (bLeftEquals) nOp = strCode.LastIndexOf("==", nStart);
            else nOp = strCode.LastIndexOf("!=", nStart);

            string strOtherSide = _a987._a1015(strCode, nOp, false).Trim();

            if (strOtherSide.Length > 0)
            {
                int nOtherSide = strCode.LastIndexOf(strOtherSide, nOp);
                string strReplacement;
                if (bUseHelper && _a1352._a1370 != _a0.CPlusCode && _a521._a525)
                {
                    strReplacement = JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified +
                        ".stringsEqual(" + strOtherSide + ", " + strTarget + ")";
                    bStringHelperUsed = true;
                }
                else
                    strReplacement = strTarget + ".equals(" + strOtherSide + ")";
                _a987._a1026(ref strCode, nOtherSide, nIndex - nOtherSide, strReplacement);


                if (bLeftNotEquals)
                    strCode = strCode.Insert(nOtherSide, "!");

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts a '&lt;', '&gt;', '&lt;=' or '&gt;=' comparison to the right of the target into a 'compareTo' call.
    /// </summary>
    private static bool ConvertRelationalComparison(ref string strCode, string strTarget, bool bFindOperator,
        int nStart, int nIndex)
    {
        if (nIndex < strCode.Length)
        {
            // strValue < "[TEXT]"      becomes      strValue.compareTo("[TEXT]") < 0

            if (strCode.Substring(0, nStart).EndsWith(")", StringComparison.Ordinal))
                return false;

            string strOp = "";
            char ch = _a987._a1067(strCode, nIndex);
            if (ch == '<')
            {
                // Normalize pre and post spaces to <
                _a987._a1027(ref strCode, strTarget + "<", strTarget + " <", false);

                if (nIndex < strCode.Length && strCode.Substring(nIndex).TrimStart().StartsWith("<=", StringComparison.Ordinal))
                    strOp = "<=";
                else
                    strOp = "<";
            }
            else if (ch == '>')
            {
                char ch1;
                if (nStart > 0)
                    ch1 = _a987._a1068(strCode, nStart - 1);
                else
                    ch1 = '\0';
                if (ch1 != '<' && ch1 != ',')
                {
                    // Normalize pre and post spaces to >
                    _a987._a1027(ref strCode, strTarget + ">", strTarget + " >", false);

                    if (nIndex < strCode.Length && strCode.Substring(nIndex).TrimStart().StartsWith(">=", StringComparison.Ordinal))
                        strOp = ">=";
                    else
                        strOp = ">";
                }
            }

            if (strOp.Length > 0)
            {
                if (nStart > 0)
                {
                    char chBefore = _a987._a1068(strCode, nStart - 1);
                    if (s_relationalPrefixOperators.Contains(chBefore))
                        return false;
                }

                // Normalize pre and post spaces to the post operator
                int nOp = nIndex + 1 + strOp.Length;
                if (strCode[nOp] != ' ')
                    strCode = strCode.Insert(nOp, " ");

                if (bFindOperator)
                {
                    int nOperator = strCode.IndexOf(strOp, nIndex);
                    string strArg = _a987._a1016(strCode, nOperator + strOp.Length - 1, false, false);

                    if (strArg.Trim() != _a1459._a1503)
                    {
                        int nArg = strCode.IndexOf(strArg, nOperator);
                        int nEnd = nArg + strArg.Length;
                        _a987._a1026(ref strCode, nIndex, nEnd - nIndex, ".compareTo(" + strArg.Trim() + ") " + strOp + " 0");
                    }
                }
                else
                {
                    string strOtherSide = _a987._a1016(strCode, nIndex + strOp.Length + 1, false, false);

                    if (strOtherSide.Trim() != _a1459._a1503)
                    {
                        int nEnd = nIndex + strOp.Length + 2 + strOtherSide.Length;
                        _a987._a1026(ref strCode, nIndex, nEnd - nIndex, ".compareTo(" + strOtherSide + ") " + strOp + " 0");
                    }
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts the various methods found on the .NET String class into their Java counterparts.
    /// </summary>
    /// <param name="strCode">
    /// The code to convert.
    /// </param>
    /// <param name="strTarget">
    /// The String expression that the members are accessed on.
    /// </param>
    /// <param name="sb">
    /// The StringBuilder that is passed on to the conversion of the 'Remove' method.
    /// </param>
    /// <param name="nTargetIndex">
    /// The index into the string where the String expression appears.
    /// </param>
    /// <param name="nIndex">
    /// The index into the string just after the String expression.
    /// </param>
    /// <param name="bStringHelperUsed">
    /// Set to <c>true</c> when the Java string helper class is used by the conversion.
    /// </param>
    internal static void _a504(ref string strCode, string strTarget, StringBuilder sb, ref int nTargetIndex, ref int nIndex, ref bool bStringHelperUsed, bool bConversionOption)
    {
        int nLP;

        if (nIndex < strCode.Length)
        {
            if (_a776._a779(ref strCode, nIndex, "Replace", "replace"))
                return;

            if (_a776._a779(ref strCode, nIndex, "Insert", "insert"))
                return;

            if (_a776._a779(ref strCode, nIndex, "Contains", "contains"))
                return;

            if (strCode.Substring(nIndex).StartsWith(".Trim()", StringComparison.Ordinal))
                return;

            string strMethodType = "";
            bool bHasArgs = false;

            if (strCode.Substring(nIndex).StartsWith(".Trim(", StringComparison.Ordinal))
            {
                strMethodType = "trim";
                bHasArgs = true;
            }
            else if (strCode.Substring(nIndex).StartsWith(".TrimStart()", StringComparison.Ordinal))
            {
                strMethodType = "trimStart";
            }
            else if (strCode.Substring(nIndex).StartsWith(".TrimStart(", StringComparison.Ordinal))
            {
                strMethodType = "trimStart";
                bHasArgs = true;
            }
            else if (strCode.Substring(nIndex).StartsWith(".TrimEnd()", StringComparison.Ordinal))
            {
                strMethodType = "trimEnd";
            }
            else if (strCode.Substring(nIndex).StartsWith(".TrimEnd(", StringComparison.Ordinal))
            {
                strMethodType = "trimEnd";
                bHasArgs = true;
            }

            if (strMethodType.Length > 0)
            {
                nLP = strCode.IndexOf('(', nIndex);
                int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                if (nRP == -1)
                    return;
                bStringHelperUsed = true;

                if (bHasArgs)
                {
                    string strArgList = _a987._a1078(strCode, nLP, nRP).Trim();
                    _a987._a1026(ref strCode, nTargetIndex, 1 + nRP - nTargetIndex,
                        JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + "." +
                        strMethodType + "(" + strTarget + ", " + strArgList + ")");
                }
                else
                    _a987._a1026(ref strCode, nTargetIndex, 1 + nRP - nTargetIndex,
                        JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + "." +
                        strMethodType + "(" + strTarget + ")");

                nTargetIndex = strCode.IndexOf(strTarget, nTargetIndex);
                nIndex = nTargetIndex + strTarget.Length;
                return;
            }
        }

        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".Remove(", StringComparison.Ordinal))
        {
            _a601._a644(ref strCode, strTarget, nTargetIndex, nIndex, sb, bConversionOption);
            return;
        }

        if (nIndex < strCode.Length && strCode.Substring(nIndex).StartsWith(".Length", StringComparison.Ordinal))
        {
            _a776._a782(ref strCode, "Length", "setLength", "length", _a1352._a1370 == _a0.CSharpCode, nIndex + 1);
            return;
        }

        if (ConvertEqualityComparison(ref strCode, strTarget, true, ref bStringHelperUsed, nTargetIndex, nIndex))
            return;

        if (ConvertRelationalComparison(ref strCode, strTarget, true, nTargetIndex, nIndex))
            return;

        char chNext = _a987._a1067(strCode, nIndex);
        if (chNext == '(')
        {
            if (_a1352._a1370 == _a0.VBCode)
                strCode = strCode.Insert(nIndex, ".charAt");
        }
        else if (chNext == '[')
        {
            if (_a1352._a1370 == _a0.CSharpCode)
            {
                int nLBracket = strCode.IndexOf("[", nIndex);
                int nRBracket = _a987._a1047(strCode, nLBracket, BracketType.Square);
                if (nRBracket > -1)
                {
                    _a987._a1026(ref strCode, nLBracket, 1, "(");
                    _a987._a1026(ref strCode, nRBracket, 1, ")");
                    strCode = strCode.Insert(nIndex, ".charAt");
                }
            }
        }
        else if (chNext == '=')
        {
            if (_a1352._a1370 == _a0.VBCode)
            {
                int nEqual = strCode.IndexOf(chNext, nIndex);
                if (strCode[nEqual + 1] != '=')
                {
                    string strRight = strCode.Substring(nEqual + 1);
                    if (strRight.TrimStart().StartsWith("new char[]", StringComparison.Ordinal))
                        strCode = strCode.Substring(0, nEqual + 1) + " new String(" + strRight.Trim() + ")";
                }
            }
        }
    }

    /// <summary>
    /// Converts the .NET String method calls that are made on an object instance.
    /// </summary>
    /// <param name="strCode">
    /// The code to convert.
    /// </param>
    /// <param name="sb">
    /// The StringBuilder that is passed on to the String member conversion.
    /// </param>
    /// <param name="bStringHelperUsed">
    /// Set to <c>true</c> when the Java string helper class is used by the conversion.
    /// </param>
    private static void ConvertStringInstanceCalls(ref string strCode, StringBuilder sb, ref bool bStringHelperUsed, bool bConversionOption)
    {
        foreach (string strCall in _a1107._a1116)
        {
            int nIndex = -1;

            while ((nIndex = _a987._a1039(strCode, strCall, nIndex + 1, false, false)) > -1)
            {
                if (!_a987._a1010(strCode, nIndex))
                    continue;

                bool bHasParens = _a987._a1067(strCode, nIndex + strCall.Length) == '(';
                int nEnd;
                int nLP;

                if (_a1352._a1370 == _a0.VBCode)
                {
                    if (bHasParens)
                    {
                        nLP = strCode.IndexOf('(', nIndex);
                        int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                        if (nRP == -1) return;
                        nEnd = nRP + 1;
                    }
                    else
                        nEnd = nIndex + strCall.Length;
                }
                else
                {
                    if (!bHasParens) continue;

                    nLP = strCode.IndexOf('(', nIndex);
                    int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                    if (nRP == -1) return;
                    nEnd = nRP + 1;
                }

                string strTarget = _a987._a1015(strCode, nIndex - 1, false).Trim();
                int nTargetIndex = strCode.LastIndexOf(strTarget, nIndex);
                string strExpression = strCode.Substring(nTargetIndex, nEnd - nTargetIndex);

                _a504(ref strCode, strExpression, sb, ref nTargetIndex, ref nEnd, ref bStringHelperUsed, bConversionOption);
            }
        }
    }

    /// <summary>
    /// Replaces a .NET parameterless method call (or property access) with the specified Java method call.
    /// </summary>
    /// <param name="strCode">
    /// The code to apply the conversions to.
    /// </param>
    /// <param name="strNetName">
    /// The .NET method call name to search for.
    /// </param>
    /// <param name="strJavaName">
    /// The Java method call name to replace it with.
    /// </param>
    /// <param name="bMemberAccess">
    /// When <c>true</c>, only occurrences preceded by a '.' are replaced.
    /// </param>
    private static void ReplaceParameterlessCall(ref string strCode, string strNetName, string strJavaName, bool bMemberAccess)
    {
        if (bMemberAccess)
        {
            _a987._a1027(ref strCode, "." + strNetName + "()", "." + strJavaName + "()", true, false, false);
            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, "." + strNetName, nIndex + 1)) > -1)
            {
                int nNext = nIndex + 1 + strNetName.Length;
                if (_a987._a1067(strCode, nNext) != '(')
                {
                    _a987._a1026(ref strCode, nIndex + 1, strNetName.Length, strJavaName + "()");
                }
            }
        }
        else
        {
            _a987._a1027(ref strCode, strNetName + "()", strJavaName + "()", true, false, false);
            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, strNetName, nIndex + 1)) > -1)
            {
                int nNext = nIndex + strNetName.Length;
                if (_a987._a1067(strCode, nNext) != '(')
                {
                    _a987._a1026(ref strCode, nIndex, strNetName.Length, strJavaName + "()");
                }
            }
        }
    }

    /// <summary>
    /// Performs code conversions that involve string literals and the common .NET object methods.
    /// </summary>
    internal static void _a505(ref string strCode, StringBuilder sb, ref bool bStringHelperUsed, bool bConversionOption)
    {
        if (_a1352._a1370 != _a0.CPlusCode)
        {
            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, "\"", nIndex + 1)) > -1)
            {
                int nAfter = _a987._a1060(strCode, nIndex);
                if (nAfter == -1)
                    return;
                if (((nAfter + 1) < strCode.Length) && (strCode[nAfter + 1] == '.'))
                {
                    if (strCode.Substring(nAfter + 1).StartsWith(".ToString()", StringComparison.Ordinal))
                    {
                        strCode = strCode.Remove(nAfter + 1, ".ToString()".Length);
                        continue;
                    }
                    string strString = strCode.Substring(nIndex, 1 + nAfter - nIndex);
                    _a987._a1026(ref strCode, nIndex, strString.Length, "uniquetempvar");
                    int nNextIndex = nIndex + "uniquetempvar".Length;
                    _a504(ref strCode, "uniquetempvar", sb, ref nIndex, ref nNextIndex, ref bStringHelperUsed, bConversionOption);
                    string strNewString = "(new String(" + strString + "))";
                    _a987._a1029(ref strCode, "uniquetempvar", strNewString, true, false, true);
                }
                nIndex = nAfter;
            }
        }

        //
        // Convert the '.Length' on parenthesized String casts to 'length()'.
        //
        int nIndex2 = -1;
        while ((nIndex2 = _a987._a1039(strCode, ").Length", nIndex2 + 1, false, true)) > -1)
        {
            int nMatchLP = _a987._a1048(strCode, nIndex2, BracketType.Round);
            if (nMatchLP > -1)
            {
                string strParamList = _a987._a1078(strCode, nMatchLP, BracketType.Round).Trim();
                if (strParamList.StartsWith("(String)", StringComparison.Ordinal))
                    _a987._a1026(ref strCode, nIndex2 + 2, "Length".Length, "length()");
            }
        }

        // Convert '.Length' property calls to the Java method call 'length' 
        _a776._a781(ref strCode, "<any>", "Length", "setLength", "getLength", true);

        // Convert .NET Object class methods to equivalent Java method calls: 
        _a987._a1027(ref strCode, "Clone(", "clone(", true, false, true);

        _a987._a1027(ref strCode, "Dispose(", "dispose(", true, false, true);

        _a987._a1027(ref strCode, "Equals(", "equals(", true, false, true);

        _a987._a1027(ref strCode, "GetHashCode(", "hashCode(", true, false, true);

        _a987._a1027(ref strCode, "Invoke(", "invoke(", true, false, true);

        if (_a1352._a1370 == _a0.VBCode)
        {
            ReplaceParameterlessCall(ref strCode, "ToArray", "toArray", true);
            ReplaceParameterlessCall(ref strCode, "ToString", "toString", true);
            _a987._a1029(ref strCode, "String ToString ()", "String toString()", false, false, true);
            _a987._a1029(ref strCode, "String ToString()", "String toString()", false, false, true);
        }
        else
        {
            _a987._a1027(ref strCode, "ToArray()", "toArray()", true, false, true);
            _a987._a1027(ref strCode, "ToString()", "toString()", true, false, true);
        }


        _a987._a1027(ref strCode, ".GetEnumerator()", ".iterator()", true, false, true);
        _a776._a781(ref strCode, "<any>", "Keys", "", "keySet", true);
        _a776._a781(ref strCode, "<any>", "Count", "", "size", true);

        int nValue = -1;
        while ((nValue = _a987._a1039(strCode, ").Value", nValue + 1, false, true)) > -1)
        {
            int nMatch = _a987._a1048(strCode, nValue, BracketType.Round);
            if (nMatch > -1)
            {
                string strParams = _a987._a1078(strCode, nMatch, BracketType.Round).Trim();
                if (strParams.StartsWith("(Nullable<", StringComparison.Ordinal))
                {
                    if (strParams.StartsWith("(Nullable<boolean>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<byte>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<char>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<double>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<float>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<int>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<long>", StringComparison.Ordinal) ||
                        strParams.StartsWith("(Nullable<short>", StringComparison.Ordinal))
                    {
                        strCode = strCode.Remove(nValue, ").Value".Length);
                        strCode = strCode.Remove(nMatch, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns <c>true</c> if this string literal is a .NET standard numeric format specifier.
    /// </summary>
    internal static bool _a506(string strLiteral)
    {
        if (_a987._a1005(strLiteral))
        {
            switch (strLiteral[1])
            {
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                case 'X':
                case 'd':
                case 'e':
                case 'f':
                case 'g':
                case 'x':
                    return true;
                default:
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts 'new java.util.Map.Entry' back to 'new KeyValuePair'.
    /// </summary>
    internal static void _a507(ref string strCode)
    {
        _a987._a1029(ref strCode, "new java.util.Map.Entry", "new KeyValuePair", true, false, true);
    }

    /// <summary>
    /// Converts the Count, Add, Clear, Contains and Remove property and methods
    /// of the .NET collection types into Java equivalents.
    /// </summary>
    internal static bool _a508(ref string strCode, string strTarget, int nTargetIndex, int nIndex)
    {
        // Convert .NET's '.Count' to Java's 'size()' method.

        if (_a776._a779(ref strCode, nIndex, "Count == 0", "isEmpty()"))
            return true;

        if (_a776._a779(ref strCode, nIndex, "Count", "size()"))
            return true;

        // Convert .NET's 'Add' method to Java's 'add' method.

        if (_a776._a779(ref strCode, nIndex, "Add", "add"))
        {
            if (nTargetIndex > 2 && _a987._a1068(strCode, nTargetIndex - 1) == '=')
            {
                int nEqual = strCode.LastIndexOf('=', nTargetIndex);

                if (strCode[nEqual - 1] != '=' && strCode[nEqual - 1] != '!' && !_a987._a1061(strCode, nEqual, BracketType.Round))
                {
                    string reference = strCode.Substring(0, nTargetIndex) + strTarget + ".size() - 1";

                    if (_a1352._a1370 != _a0.VBCode)
                    {
                        reference = reference + ";";
                    }
                    strCode = _a987._a1000(strCode) + strCode.Substring(nTargetIndex) + (_a1352._a1370 == _a0.VBCode ? ";" : "") + _a987._a992 + reference;
                }
            }
            return true;
        }

        // Convert .NET's 'Clear' method to Java's 'clear' method.

        if (_a776._a779(ref strCode, nIndex, "Clear", "clear"))
            return true;

        // Convert .NET's 'Contains' method to Java's 'contains' method.

        if (_a776._a779(ref strCode, nIndex, "Contains", "contains"))
            return true;

        // Convert .NET's 'Remove' method to Java's 'remove' method.

        if (_a776._a779(ref strCode, nIndex, "Remove", "remove"))
            return true;

        return false;
    }

    /// <summary>
    /// Converts .NET XML documentation comments to Javadoc comments.
    /// </summary>
    internal static void _a509(ref string strCode)
    {
        if (_a1352._a1370 == _a0.VBCode)
        {
            // Converting the ''' comments to /// comments
            _a987._a1027(ref strCode, "'''", "///", false, false, true);
        }

        // Remove or convert the opening tags
        _a987._a1027(ref strCode, "<summary>", "", false, false, true);
        _a987._a1027(ref strCode, "<remarks>", "", false, false, true);
        _a987._a1027(ref strCode, "<para>", "<p>", false, false, true);
        _a987._a1027(ref strCode, "<returns>", "@return ", false, false, true);

        // Remove or convert the closing tags
        _a987._a1027(ref strCode, "</summary>", "", false, false, true);
        _a987._a1027(ref strCode, "</remarks>", "", false, false, true);
        _a987._a1027(ref strCode, "</exception>", "", false, false, true);
        _a987._a1027(ref strCode, "</param>", "", false, false, true);
        _a987._a1027(ref strCode, "</returns>", "", false, false, true);
        _a987._a1027(ref strCode, "</seealso>", "", false, false, true);
        _a987._a1027(ref strCode, "</para>", "</p>", false, false, true);

        string[] sTags = new string[] { "exception cref", "param name", "seealso cref" };
        string[] sNewTags = new string[] { "@exception", "@param", "@see" };

        for (int i = 0; i < sTags.Length; i++)
        {
            string strTag = sTags[i];

            int nIndex = -1;
            while ((nIndex = _a987._a1039(strCode, "<" + strTag, nIndex + 1, false, true)) > -1)
            {

                int nRT = _a987._a1047(strCode, nIndex, BracketType.Angle);

                if (nRT > -1)
                {
                    int nLastQuote = strCode.LastIndexOf("\"", nRT);

                    if (nLastQuote > -1)
                    {
                        string strAdd;
                        if (strCode[nRT - 1] == '/' && sTags[i] == "seealso cref")
                        {
                            strAdd = "{@link";
                            _a987._a1026(ref strCode, nRT - 1, 1, "}");
                        }
                        else
                        {
                            strAdd = sNewTags[i];
                        }

                        //
                        // Modify the doc comment's leading '<exception cref="X">' to '@exception X'
                        int nFindGT = _a987._a1025(strCode.Substring(0, nLastQuote + 1));
                        strCode = strCode.Remove(nRT, 1);
                        if (nRT < strCode.Length && strCode[nRT] != ' ')
                            strCode = strCode.Insert(nRT, " ");

                        strCode = strCode.Remove(nLastQuote, 1);
                        strCode = strCode.Remove(nFindGT, 1);


                        int nPos = strCode.IndexOf("=", nIndex);
                        if (nPos < nFindGT)
                        {
                            _a987._a1026(ref strCode, nIndex, 1 + nPos - nIndex, strAdd + " ");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Determines if a type is one of the types that are handled specially on both the .NET and Java side.
    /// </summary>
    /// <param name="strTypeName">
    /// The type to check.
    /// </param>
    /// <returns>
    /// This function will return <c>true</c> if the supplied type is one of these types.
    /// </returns>
    internal static bool _a510(string strTypeName)
    {
        switch (strTypeName)
        {
            case "java.math.BigDecimal":
            case "java.math.BigInteger":
            case "java.util.Date":
            case "Guid":
            case "System.Guid":
            case "TimeSpan":
            case "System.TimeSpan":
            case "IntPtr":
            case "System.IntPtr":
                return true;
            default:
                return false;
        }
    }

    internal static bool _a511(string strMethodName)
    {
        switch (strMethodName.ToUpper())
        {
            case "COMPARETO":
            case "EQUALS":
            case "GETHASHCODE":
            case "GETTYPE":
            case "GETTYPECODE":
            case "TOSTRING":
            case "MEMBERWISECLONE":
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Determines whether the member name is a static member of the given .NET primitive type.
    /// </summary>
    /// <param name="strMember">
    /// The member name to check.
    /// </param>
    /// <param name="strTypeName">
    /// The fully-qualified .NET type name.
    /// </param>
    /// <returns>
    /// This function will return <c>true</c> if the member matches anything in the
    /// following switch construct, otherwise it will return <c>false</c>.
    /// </returns>
    internal static bool _a512(string strMember, string strTypeName)
    {
        switch (strTypeName)
        {
            case "System.Boolean":
                switch (strMember)
                {
                    case "Parse":
                    case "TryParse":
                    case "TrueString":
                    case "FalseString":
                        return true;
                }
                break;
            case "System.Byte":
            case "System.SByte":
            case "System.Int16":
            case "System.Int32":
            case "System.Int64":
                switch (strMember)
                {
                    case "Parse":
                    case "TryParse":
                    case "MaxValue":
                    case "MinValue":
                        return true;
                }
                break;

            case "System.Double":
            case "System.Single":

                switch (strMember)
                {
                    case "IsInfinity":
                    case "IsNan":
                    case "IsNegativeInfinity":
                    case "IsPositiveInfinity":
                    case "Parse":
                    case "TryParse":
                    case "Epsilon":
                    case "MaxValue":
                    case "MinValue":
                    case "Nan":
                    case "NegativeInfinity":
                    case "PositiveInfinity":
                        return true;
                }
                break;
            case "System.Char":

                switch (strMember)
                {
                    case "GetNumericValue":
                    case "GetUnicodeCategory":
                    case "IsControl":
                    case "IsDigit":
                    case "IsLetter":
                    case "IsLetterOrDigit":
                    case "IsLower":
                    case "IsNumber":
                    case "IsPunctuation":
                    case "IsSeparator":
                    case "IsSurrogate":
                    case "IsSymbol":
                    case "IsUpper":
                    case "IsWhiteSpace":
                    case "Parse":
                    case "ToLower":
                    case "ToUpper":
                    case "MaxValue":
                    case "MinValue":
                        return true;
                }
                break;
        }

        return false;
    }

    internal static string _a513(string strJavaType)
    {
        switch (strJavaType)
        {
            case "String": return "System.String";
            case "float": return "System.Single";
            case "boolean": return "System.Boolean";
            case "double": return "System.Double";
            case "byte": return "System.Byte";
            case "char": return "System.Char";
            case "java.math.BigDecimal": return "System.Decimal";
            case "java.math.BigInteger": return "System.Numerics.BigInteger";
            case "Object": return "System.Object";
            case "short": return "System.Int16";
            case "int": return "System.Int32";
            case "long": return "System.Int64";
            default: return "";
        }
    }

    internal static void _a514(ref string strCode, ref bool bStringHelperUsed, ref bool bJOptionPaneUsed, ref bool bIoImportNeeded, ref bool bInputReaderDeclared, StringBuilder sb,
        List<string> lines, int nLine, bool bConversionOption)
    {
        ConvertStringInstanceCalls(ref strCode, sb, ref bStringHelperUsed, bConversionOption);
        ConvertMessageBox(ref strCode);

        if (_a987._a1041(strCode, "JOptionPane", 0, false, true) > -1)
        {
            bJOptionPaneUsed = true;
        }

        // Convert Char method calls:
        ConvertCharCalls(ref strCode);

        // Convert String, Math, Convert and Parse method calls:
        ConvertStringMethodCalls(ref strCode);
        ConvertMathCalls(ref strCode);
        _a501(ref strCode);
        ConvertParseCalls(ref strCode);

        // Convert .NET Console methods into their Java equivalent methods:
        bool bReadLineFound = false;
        ConvertConsoleCalls(ref strCode, ref bReadLineFound);

        if (bReadLineFound && !bInputReaderDeclared)
        {
            _a601._a646(ref strCode, sb, lines, nLine, ref bInputReaderDeclared, ref bIoImportNeeded);
        }

        ConvertFileSystemCalls(ref strCode);
    }

    internal static void _a515(string strCode, string strMethodName, List<string> lines, int nLine, out _a1655 signature)
    {
        int nDelegate = _a987._a1041(strCode, _a1459._a1472, 0, false, true);

        string strSignature = strCode.Substring((nDelegate + _a1459._a1472.Length)).Trim();

        List<string> extraLines = new List<string>();

        bool bUnused1, bUnused2;
        string strUnused;
        BlockType unusedInfo;
        _a1315._a1321(ref strSignature, strMethodName, "", true, false, false, false, extraLines,
            out unusedInfo, lines, nLine, false, false, out bUnused1, false, out bUnused2, out strUnused);

        _a987._a1029(ref strSignature, strMethodName, "invoke", false, false, true);

        signature = new _a1655();

        signature._a1657 = strSignature.TrimEnd(';');

        int nLP = strSignature.IndexOf('(');
        string strArgList = _a987._a1078(strSignature, nLP, BracketType.Round);
        string[] astrArgs = _a987._a1037(strArgList, ',');
        string strSigValTypes = "";
        for (int i = 0; i < astrArgs.Length; i++)
        {
            if (i > 0) strSigValTypes += ", ";
            strSigValTypes += _a987._a1075(astrArgs[i].Trim());
        }
        signature._a1658 = "(" + strSigValTypes + ")";
        signature._a683 = _a987._a1041(strSignature, _a1459._a1530, 0, false, true) == -1;
    }

    internal static bool _a516(ref string strCode, int nStart, int nIndex, _a1540 declaration, List<string> lines,
        int nLine, StringBuilder sb, ref bool bAppended)
    {
        if (nIndex >= strCode.Length)
            return false;

        char chNext = _a987._a1067(strCode, nIndex);
        if (chNext == '=')
        {
            // Don't want == counted in this processing:
            int nEq = strCode.IndexOf('=', nIndex);

            if (strCode[nEq + 1] == '=')
                return false;

            if (strCode.Substring(0, nStart).Trim().Length > 0 && strCode.Substring(0, nStart).Trim() != declaration._a1542)
                return false;

            string strRightToken = _a987._a1072(strCode.Substring(nEq + 1));

            //
            // The right side of the assignment is examined for a new handler creation, an anonymous delegate,
            // a lambda or a plain method name, any of which is converted into an anonymous inner class.
            //
            int nArrow = -1;
            bool bNewHandler = false;
            bool bExpressionLambda = false;
            bool bFound = false;
            string strHandlerName = "";
            List<string> bodyLines = null;

            if (strRightToken == _a1459._a1502)
            {
                bNewHandler = true;

                int nHandlerPos = strCode.IndexOf(_a1459._a1502, nEq + 1);
                int nLP, nRP;
                bool bAnonymousDelegate, bLambda, bReserved1, bReserved2;
                ParseHandlerCreation(strCode, nHandlerPos, out strHandlerName, out nLP, out nRP, out bAnonymousDelegate, out bLambda, out bReserved1, out bReserved2);

                if (strHandlerName.Length > 0)
                {
                    bFound = true;
                }
                else if (bAnonymousDelegate)
                {
                    GetBlockBody(lines, nLine, out bodyLines, true);
                    if (bodyLines != null)
                    {
                        bFound = true;
                    }
                }
                else if (bLambda)
                {
                    nArrow = strCode.IndexOf("=>", nLP);

                    if (nRP > -1)
                    {
                        bExpressionLambda = true;
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (_a987._a995(strRightToken, "delegate"))
            {
                GetBlockBody(lines, nLine, out bodyLines, false);

                if (bodyLines != null)
                {
                    bFound = true;
                }
            }
            else
            {
                if (strRightToken.Length == 0)
                {
                    if (_a987._a1067(strCode, nEq + 1) == '(')
                    {
                        int nLP2 = strCode.IndexOf('(', nEq + 1);
                        int nRP2 = _a987._a1047(strCode, nLP2, BracketType.Round);
                        if (nRP2 > -1 && nRP2 < strCode.Length - 1)
                        {
                            if (strCode.Substring(nRP2 + 1).TrimStart().StartsWith("=>"))
                            {
                                nArrow = strCode.IndexOf("=>", nRP2 + 1);
                                bExpressionLambda = nArrow + 2 < strCode.Length - 1;
                            }
                            else
                                return false;
                        }
                    }
                }
                else
                {
                    int nPos2 = strCode.IndexOf(strRightToken, nEq + 1);
                    int nMatch = nPos2 + strRightToken.Length;
                    if (strCode.Substring(nMatch).TrimStart().StartsWith("=>"))
                    {
                        nArrow = strCode.IndexOf("=>", nMatch);
                        bExpressionLambda = nArrow + 2 < strCode.Length - 1;
                    }
                }

                if (nArrow == -1) // A plain method name
                {
                    string strResult = strCode.Substring(nEq + 1);
                    if (strResult.TrimEnd(';', ' ').EndsWith(strRightToken))
                    {
                        strHandlerName = strRightToken;
                        bFound = true;
                    }
                }
            }

            if (nArrow > -1)
            {
                if (bExpressionLambda)
                {
                    GetExpressionLambdaBody(strCode, nArrow, out bodyLines);
                    bFound = true;
                }
                else
                {
                    GetBlockBody(lines, nLine, out bodyLines, bNewHandler);
                    if (bodyLines != null)
                    {
                        bFound = true;
                    }
                }
            }

            if (bFound)
            {
                _a1655 signature = _a1663._a1681(declaration._a393);
                if (signature != null)
                {
                    if (bExpressionLambda && signature._a683)
                    {
                        bodyLines[0] = "return " + bodyLines[0];
                    }

                    sb.Append(_a987._a992 + strCode.Substring(0, nEq + 1) + " " + BuildAnonymousHandler(declaration._a393, _a987._a1000(strCode), signature, strHandlerName, bodyLines));
                    bAppended = true;
                }
                return true;
            }
        }

        return false;
    }

    private static void ConvertLambdaBody(List<string> bodyLines)
    {
        string strLambdaBody = "";
        for (int i = 0; i < bodyLines.Count; i++)
        {
            if (i > 0) strLambdaBody += _a987._a992;
            strLambdaBody += bodyLines[i];
        }

        bool bUnused1, bUnused2, bUnused3;
        strLambdaBody = _a1429._a1430(strLambdaBody, true, true, null, true,
            out bUnused1, out bUnused2, out bUnused3).TrimEnd();

        string[] astrLambdaSplit = _a987._a994(strLambdaBody);

        bodyLines.Clear();
        bodyLines.AddRange(astrLambdaSplit);
    }

    private static void GetExpressionLambdaBody(string strCode, int nArrow, out List<string> bodyLines)
    {
        int nStart = nArrow + 2;

        string strLambdaBody;
        if (_a987._a1061(strCode, nArrow, BracketType.Round))
        {
            int nLP = _a987._a1046(strCode, nArrow, BracketType.Round);
            int nRP = _a987._a1047(strCode, nLP, BracketType.Round);
            if (nRP > -1)
            {
                string strParams = strCode.Substring(nStart, nRP - nStart).Trim();
                string[] astrArgs = _a987._a1036(strParams, ',');
                strLambdaBody = astrArgs[0];
            }
            else
            {
                strLambdaBody = strCode.Substring(nStart).Trim().TrimEnd(';');
            }
        }
        else
        {
            strLambdaBody = strCode.Substring(nStart).Trim().TrimEnd(';');
        }

        string strOuterClass = _a821._a842();
        if (strOuterClass.Length > 0)
        {
            _a987._a1029(ref strLambdaBody, "this", strOuterClass + ".this", true, false, true);
        }
        bodyLines = new List<string>(new string[] { strLambdaBody + ";" });
    }

    private static void GetBlockBody(List<string> lines, int nLine, out List<string> bodyLines, bool bRemoveClosingParen)
    {
        bodyLines = null;
        int nNextLine = _a1107._a1175(lines, nLine + 1);
        if (nNextLine > -1 && lines[nNextLine].Trim() == "{")
        {
            bodyLines = new List<string>();
            int nEnd;

            _a157._a180(lines, nLine, bodyLines, out nEnd);

            ConvertLambdaBody(bodyLines);

            string strOuterClass = _a821._a842();
            if (strOuterClass.Length > 0)
            {
                for (int i = 0; i < bodyLines.Count; i++)
                {
                    string strLine = bodyLines[i];
                    _a987._a1029(ref strLine, "this", strOuterClass + ".this", true, false, true);
                    bodyLines[i] = strLine;
                }
            }

            if (bRemoveClosingParen && nEnd < lines.Count)
            {
                int nLine2 = _a1107._a1175(lines, nEnd + 1);
                if (nLine2 > -1)
                {
                    if (lines[nLine2].Trim() == ");")
                    {
                        lines[nLine2] = "ignore";
                    }
                    else if (lines[nLine2].TrimStart().StartsWith(");"))
                    {
                        lines[nLine2] = _a987._a1000(lines[nLine2]) + lines[nLine2].Trim().Substring(");".Length);
                    }
                }
            }
        }
    }

    internal static void _a517(ref string strCode, List<string> lines, int nLine)
    {
        int nPos;
        int nRP = -1;

        while (nRP < strCode.Length - 1 && (nPos = _a987._a1039(strCode, '(', nRP + 1, false)) > -1)
        {
            nRP = _a987._a1047(strCode, nPos, BracketType.Round);

            if (nRP == -1)
            {
                int nSkipOne = nLine + 1;
                do
                {
                    strCode = strCode + _a987._a992 + lines[nSkipOne].TrimEnd();
                    lines.RemoveAt(nSkipOne);
                    nRP = _a987._a1047(strCode, nPos, BracketType.Round);
                }
                while (nRP <= -1);
            }
        }
    }

    internal static void _a518(ref string strCode, List<string> lines, int nLine)
    {
        //
        // The extra lines that were joined into the code are moved back to separate lines, so that
        // each of them is converted on its own:
        //
        int nSeparator;
        nSeparator = strCode.Length;

        while ((nSeparator = _a987._a1051(strCode, _a987._a992, nSeparator - 1, true, true)) > -1)
        {
            string strInsert = strCode.Substring(nSeparator + _a987._a992.Length);
            strCode = strCode.Substring(0, nSeparator);
            lines.Insert(nLine + 1, strInsert);
        }
    }

    /// <summary>
    /// Given the creation of a handler (such as 'new EventHandler('), this method captures the
    /// following values (or blank-strings/false if none) for easy use in handler re-writes.
    /// </summary>
    /// <param name="strCode">
    /// The code to examine.
    /// </param>
    /// <param name="nHandlerIndex">
    /// Index into the code where the handler creation appears.
    /// </param>
    /// <param name="strHandlerName">
    /// The method name passed to the handler creation, such as 'button1_Click'.
    /// </param>
    /// <param name="nLP">
    /// Index of the opening parenthesis of the handler creation, or -1.
    /// </param>
    /// <param name="nRP">
    /// Index of the matching closing parenthesis, or -1.
    /// </param>
    /// <param name="bAnonymousDelegate">
    /// Returns <c>true</c> if an anonymous delegate follows on the next lines.
    /// </param>
    /// <param name="bLambda">
    /// Returns <c>true</c> if the '=>' operator appears inside the handler creation.
    /// </param>
    /// <param name="bReserved1">
    /// Always <c>false</c>.
    /// </param>
    /// <param name="bReserved2">
    /// Always <c>false</c>.
    /// </param>
    private static void ParseHandlerCreation(string strCode, int nHandlerIndex, out string strHandlerName, out int nLP, out int nRP, out bool bAnonymousDelegate,
        out bool bLambda, out bool bReserved1, out bool bReserved2)
    {
        strHandlerName = "";
        nLP = -1;
        nRP = -1;
        bAnonymousDelegate = false;
        bLambda = false;
        bReserved1 = false;
        bReserved2 = false;

        #region Verification
        int nAdd = nHandlerIndex + _a1459._a1502.Length;
        string strObj = _a987._a1072(strCode.Substring(nAdd));
        int nPos = strCode.IndexOf(strObj, nAdd);
        int nEnd = nPos + strObj.Length;

        if (nEnd == -1 || nEnd == strCode.Length - 1) return;
        char ch = _a987._a1067(strCode, nEnd);
        if (ch == '<')
        {
            // Possibility: new EventHandler<X>((sender, e) => ...)
            int nStart = strCode.IndexOf('<', nEnd);
            int nMatch = _a987._a1047(strCode, nStart, BracketType.Angle);
            if (nMatch == -1 || nMatch == strCode.Length - 1) return;
            char ch2 = _a987._a1067(strCode, nMatch + 1);
            if (ch2 == '(')
            {
                nLP = strCode.IndexOf('(', nMatch + 1);
            }
        }
        else if (ch == '(')
        {
            nLP = strCode.IndexOf('(', nEnd);
        }
        #endregion


        #region Parenthesis Parsing/Checking
        if (nLP > -1)
        {
            nRP = _a987._a1047(strCode, nLP, BracketType.Round);

            // Checks for an anonymous delegate or a lambda continuing on the next lines
            if (nRP == -1)
            {
                if (_a987._a996(strCode.Substring(nLP + 1).TrimStart(), "delegate", false, true))
                {
                    bAnonymousDelegate = true;
                    return;
                }

                if (_a987._a1039(strCode.Substring(nLP + 1), "=>", 0, false, true) > -1)
                {
                    bLambda = true;
                }

                return;
            }

            string strInner = _a987._a1078(strCode, nLP, nRP).Trim();

            if (strInner.Length == 0)
            {
                return;
            }

            if (strInner.Contains("=>"))
            {
                bLambda = true;
                return;
            }
            strHandlerName = strInner;
        }
        #endregion
    }

    /// <summary>
    /// Converts .NET event handler creations to anonymous inner class fields.
    /// </summary>
    /// <param name="strCode">
    /// The line of source code to convert.
    /// </param>
    /// <param name="lines">
    /// The collection of lines of code from the source file that is being converted.
    /// </param>
    /// <param name="nLine">
    /// The current source line index.
    /// </param>
    /// <param name="sbMembers">
    /// The StringBuilder that is keeping track of the Java members that need to be added
    /// to the current class.
    /// </param>
    internal static void _a519(ref string strCode, List<string> lines, int nLine, StringBuilder sbMembers)
    {
        int nLoop = -1;

        while ((nLoop = _a987._a1041(strCode, _a1459._a1502, nLoop + 1, false, true)) > -1)
        {
            int nFlag = nLoop + _a1459._a1502.Length;
            string strObj = _a987._a1072(strCode.Substring(nFlag));

            // Only handler types with a known signature can be converted.
            _a1655 signature = _a1663._a1681(strObj);
            if (signature != null)
            {
                string strHandlerName;
                int nLP, nRP;
                bool bAnonymousDelegate, bLambda, bReserved1, bReserved2;
                ParseHandlerCreation(strCode, nLoop, out strHandlerName, out nLP, out nRP, out bAnonymousDelegate, out bLambda, out bReserved1, out bReserved2);

                string strFieldName;
                if (strHandlerName.Length > 0)
                {
                    //
                    // Changes 'new EventHandler(method)' into a reference to a new field that holds an
                    // anonymous inner class calling 'method'.
                    //
                    if (_a1107._a1164(strHandlerName))
                    {
                        strFieldName = _a1107._a1193;
                        string strIndentity = _a987._a1000(strCode);

                        sbMembers.Append(_a987._a992 + strIndentity + strObj + " " + strFieldName + " = " + BuildAnonymousHandler(strObj, strIndentity, signature, strHandlerName, null));

                        _a987._a1026(ref strCode, nLoop, 1 + nRP - nLoop, strFieldName);
                    }
                    continue;
                }

                bool bExpressionLambda = false;
                bool bFound = false;

                List<string> bodyLines = null;
                int nLambda = -1;

                if (bAnonymousDelegate)
                {
                    GetBlockBody(lines, nLine, out bodyLines, false);

                    if (bodyLines != null)
                    {
                        bFound = true;
                    }
                }
                else if (bLambda)
                {
                    nLambda = strCode.IndexOf("=>", nLP);

                    if (nRP > -1)
                    {
                        bExpressionLambda = true;
                    }
                }
                else
                {
                    continue;
                }

                if (nLambda > -1)
                {
                    if (bExpressionLambda)
                    {
                        GetExpressionLambdaBody(strCode, nLambda, out bodyLines);

                        bFound = true;
                    }
                    else
                    {
                        GetBlockBody(lines, nLine, out bodyLines, false);

                        if (bodyLines != null)
                        {
                            bFound = true;
                        }
                    }
                }

                if (bFound)
                {
                    strFieldName = _a1107._a1193;

                    if (bExpressionLambda)
                    {
                        if (nRP + 1 < strCode.Length)
                        {
                            strCode = strCode.Substring(0, nLoop) + strFieldName + strCode.Substring(nRP + 1);
                        }
                        else
                        {
                            strCode = strCode.Substring(0, nLoop) + strFieldName + ";";
                        }
                    }
                    else
                    {
                        int nLF = _a1107._a1175(lines, nLine + 1);
                        if (nLF > -1)
                        {
                            strCode = strCode + lines[nLF];
                            nRP = _a987._a1047(strCode, nLP, BracketType.Round);
                            if (nRP > -1)
                            {
                                strCode = strCode.Remove(nRP, 1);
                            }

                            strCode = strCode.Substring(0, nLoop) + strFieldName + strCode.Substring(nRP);

                            lines[nLF] = "ignore";
                        }
                        else
                        {
                            strCode = strCode.Substring(0, nLoop) + strFieldName + ";";
                        }
                    }

                    if (bExpressionLambda && signature._a683)
                    {
                        bodyLines[0] = "return " + bodyLines[0];
                    }

                    string strNew = _a987._a1000(strCode);
                    sbMembers.Append(_a987._a992 + strNew + strObj + " " + strFieldName + " = " + BuildAnonymousHandler(strObj, strNew, signature, "", bodyLines));
                }
            }
        }
    }

    private static string BuildAnonymousHandler(string strHandlerType, string strIndent, _a1655 signature, string strMethodName, List<string> bodyLines)
    {
        // Convert this.method(...) into method(...), which the anonymous inner class
        // can still reach.
        if (strMethodName.StartsWith("this."))
        {
            strMethodName = strMethodName.Substring("this.".Length);
        }

        string strMemberIndent = strIndent + _a1107._a1151;
        string strBodyIndent = strMemberIndent + _a1107._a1151;
        string strBody2;
        string strBody;

        if (strMethodName.Length > 0)
        {
            strBody = strBodyIndent + (signature._a683 ? _a1459._a1516 + " " : "") + strMethodName + signature._a1658 + ";";
        }
        else if (bodyLines != null)
        {
            strBody2 = _a987._a1000(bodyLines[0]);
            string strPadding = "";
            if (strBody2.Length < strBodyIndent.Length)
            {
                strPadding = "".PadRight(strBodyIndent.Length - strBody2.Length);
            }

            strBody = "";

            for (int nBody = 0; nBody < bodyLines.Count; nBody++)
            {
                if (nBody > 0) strBody += _a987._a992;
                strBody += strPadding + bodyLines[nBody];
            }
        }
        else
        {
            return "";
        }

        return "new " + strHandlerType + "()" + _a987._a992 + strIndent + "{" + _a987._a992 +
            strMemberIndent + "public override "
            + signature._a1657 + _a987._a992 + strMemberIndent + "{" + _a987._a992 + strBody + _a987._a992 +
            strMemberIndent + "}" + _a987._a992 + strIndent + "};";
    }

    internal static void _a520(string strName, StringBuilder sb, string strIndent, string strModifiers, string strValue)
    {
        bool bStatic = _a821._a836 > 0;
        sb.Append(_a987._a992 + strIndent + strModifiers + " " + (bStatic ? "static " : "") + _a1459._a1495 + " " + strName);
        sb.Append(_a987._a992 + strIndent + "{");
        sb.Append(_a987._a992 + strIndent + _a1107._a1151 + strValue + ";");
        sb.Append(_a987._a992 + strIndent + "}");
    }

    /// <summary>
    /// A .NET 'Convert' method with its Java cast and parse counterparts.
    /// </summary>
    private class ConversionMethod
    {
        internal string DotNetMethod;
        internal string CastExpression;
        internal string JavaMethod;

        internal ConversionMethod(string dotNetMethod, string castExpression, string javaMethod)
        {
            DotNetMethod = dotNetMethod;
            CastExpression = castExpression;
            JavaMethod = javaMethod;
        }
    }
}
