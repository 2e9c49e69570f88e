/*
 * Builds a static table from .NET type names, both namespace-qualified and short, to a record
 * holding the source namespace, the Java name and a flag, and uses it to rewrite type names inside
 * a line of code being converted. The static constructor fills the table once. ConvertTypeName
 * resolves one name, and ConvertTypeNames walks every key, calls ConvertTypeName for each key the
 * line contains and splices the result into the line in place. Further helpers rewrite Thread
 * member calls at a given position and insert a cast before an argument, moving the caller's start
 * and end offsets to match. Side tables hold name mappings for Convert methods, parse methods,
 * object and string methods, Unicode categories and charset getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/////////////////////////////////////////////////////////////////////////////////
//
//   Mappings of .NET built-in types and members to their Java equivalents.
//
//   Elements in the type map:
//	- Map the fully qualified C# names of ".NET built-in types" (and the most
//    commonly used unqualified type names) to the namespace of the .NET type
//    and the name of the corresponding Java type.
//
/////////////////////////////////////////////////////////////////////////////////
internal static partial class _g524
{
	internal const string CloneMethodName ="clone";

	/// <summary>
	/// Fully qualified Java collection class names, held as import strings.
	/// </summary>
	private static readonly List<string> JavaCollectionImports = new List<string>(){"java.util.ArrayList", "java.util.List", "java.util.Collection", "java.util.Map", "java.util.HashMap", "java.util.Hashtable", "java.util.TreeMap"} ;
	//---------------------------------------------------------------------------------------

	private static readonly Dictionary<string, _g529> TypeMap = new Dictionary<string, _g529>();
	// Unicode category names:
	private static readonly Dictionary<string, string> UnicodeCategoryMap = new Dictionary<string, string> {{"SpacingCombiningMark","COMBINING_SPACING_MARK"},{"ConnectorPunctuation","CONNECTOR_PUNCTUATION"},{"Control","CONTROL"},{"CurrencySymbol","CURRENCY_SYMBOL"},{"DashPunctuation","DASH_PUNCTUATION"},{"DecimalDigitNumber","DECIMAL_DIGIT_NUMBER"},{"EnclosingMark","ENCLOSING_MARK"},{"ClosePunctuation","END_PUNCTUATION"},{"FinalQuotePunctuation","FINAL_QUOTE_PUNCTUATION"},{"Format","FORMAT"},{"InitialQuotePunctuation","INITIAL_QUOTE_PUNCTUATION"},{"LetterNumber","LETTER_NUMBER"},{"LineSeparator","LINE_SEPARATOR"},{"LowercaseLetter","LOWERCASE_LETTER"},{"MathSymbol","MATH_SYMBOL"},{"ModifierLetter","MODIFIER_LETTER"},{"ModifierSymbol","MODIFIER_SYMBOL"},{"NonSpacingMark","NON_SPACING_MARK"},{"OtherLetter","OTHER_LETTER"},{"OtherNumber","OTHER_NUMBER"},{"OtherPunctuation","OTHER_PUNCTUATION"},{"OtherSymbol","OTHER_SYMBOL"},{"ParagraphSeparator","PARAGRAPH_SEPARATOR"},{"PrivateUse","PRIVATE_USE"},{"SpaceSeparator","SPACE_SEPARATOR"},{"OpenPunctuation","START_PUNCTUATION"},{"Surrogate","SURROGATE"},{"TitlecaseLetter","TITLECASE_LETTER"},{"OtherNotAssigned","UNASSIGNED"},{"UppercaseLetter","UPPERCASE_LETTER"},};

	//---------------------------------------------------------------------------------------

	private static readonly List<_g564> ConvertMethodMap = new List<_g564> { new _g564("Convert.ToBoolean", "boolean", "Boolean.parseBoolean") , new _g564("Convert.ToByte", "byte", "Byte.parseByte") , new _g564("Convert.ToSByte", "sbyte", "SByte.parseSByte") , new _g564("Convert.ToDouble", "double", "Double.parseDouble") , new _g564("Convert.ToInt32", "int", "Integer.parseInt") , new _g564("Convert.ToInt64", "long", "Long.parseLong") , new _g564("Convert.ToInt16", "short", "Short.parseShort") , new _g564("Convert.ToUInt32", "uint", "UInteger.parseUInt") , new _g564("Convert.ToUInt64", "ulong", "ULong.parseULong") , new _g564("Convert.ToUInt16", "ushort", "UShort.parseUShort") , new _g564("Convert.ToSingle", "float", "Float.parseFloat") } ;
	//----------------------------

	private static readonly string[] ParseMethods = new string[] {"Byte.parseByte", "Double.parseDouble", "Integer.parseInt", "Long.parseLong", "Short.parseShort", "Float.parseFloat", "DateTime.Parse"} ;

	//----------------------------

	private static readonly Dictionary<string, string> ObjectMethodMap = new Dictionary<string, string> {{"ToString","toString"},{"Equals","equals"},{"GetHashCode","hashCode"}};
	//----------------------------

	private static readonly Dictionary<string, string> StringMethodMap = new Dictionary<string, string> {{"EndsWith","endsWith"},{"IndexOf","indexOf"},{"LastIndexOf","lastIndexOf"},{"Split","split"},{"StartsWith","startsWith"},{"Substring","substring"},{"ToCharArray","toCharArray"},{"ToLower","toLowerCase"},{"ToUpper","toUpperCase"},{"Trim","trim"}};
	//----------------------------

	private static readonly Dictionary<string, List<string>> CharsetMap = new Dictionary<string, List<string>> { { "java.nio.charset.StandardCharsets.US_ASCII", new List<string>(){"System.Text.Encoding.ASCII.GetBytes", "Encoding.ASCII.GetBytes", "System.Text.ASCIIEncoding.ASCII.GetBytes", "ASCIIEncoding.ASCII.GetBytes", "(new ASCIIEncoding()).GetBytes", "(new System.Text.ASCIIEncoding()).GetBytes"} }, { "java.nio.charset.StandardCharsets.UTF_8", new List<string>(){"System.Text.Encoding.UTF8.GetBytes", "Encoding.UTF8.GetBytes", "System.Text.UTF8Encoding.UTF8.GetBytes", "UTF8Encoding.UTF8.GetBytes", "(new UTF8Encoding()).GetBytes", "(new System.Text.UTF8Encoding()).GetBytes"} }, { "java.nio.charset.StandardCharsets.UTF_16BE", new List<string>(){"System.Text.Encoding.BigEndianUnicode.GetBytes", "Encoding.BigEndianUnicode.GetBytes"} }, { "java.nio.charset.StandardCharsets.UTF_16LE", new List<string>(){"System.Text.Encoding.Unicode.GetBytes", "Encoding.Unicode.GetBytes", "System.Text.UnicodeEncoding.Unicode.GetBytes", "UnicodeEncoding.Unicode.GetBytes", "(new UnicodeEncoding()).GetBytes", "(new System.Text.UnicodeEncoding()).GetBytes"} } } ;
	//-----------------------------
	private static readonly List<string> ListTypeNames = new List<string>(){"System.Collections.Generic.List", "List", "System.Collections.Generic.LinkedList", "LinkedList"} ;
	//-----------------------------
	private static readonly List<string> DictionaryTypeNames = new List<string>(){"System.Collections.Generic.Dictionary", "Dictionary"} ;

	//----------------------------

	static _g524()
	{

	//-----------------------------------------------------------------------------------------
	//  fill the type map:
	//-----------------------------------------------------------------------------------------

		TypeMap.Add("System.Boolean", new _g529("System", "boolean", false)) ;
		// The short alias is added only when App._g36 differs from _g523._g37. Under that setting
		// the keys Boolean, Char, Double, SByte, Single, Byte, Decimal, Object and String are left
		// out, so ConvertTypeName's table path returns "" for them.
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Boolean", new _g529("System", "boolean", false)) ;
		}
		TypeMap.Add("System.Char", new _g529("System", "char", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Char", new _g529("System", "char", false)) ;
		}
		// DialogResult maps to int. ConvertTypeNames excludes both DialogResult keys from its
		// non-generic replacement loop, so those names are replaced only through the generic
		// branch.
		TypeMap.Add("System.Windows.Forms.DialogResult", new _g529("System.Windows.Forms", "int", false)) ;
		TypeMap.Add("DialogResult", new _g529("System.Windows.Forms", "int", false)) ;

		//------------------

		TypeMap.Add("System.Globalization.UnicodeCategory", new _g529("System.Globalization", "sbyte", false)) ;
		TypeMap.Add("UnicodeCategory", new _g529("System.Globalization", "sbyte", false)) ;

		//------------------

		TypeMap.Add("System.Double", new _g529("System", "double", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Double", new _g529("System", "double", false)) ;
		}
		TypeMap.Add("System.Int16", new _g529("System", "short", false)) ;
		TypeMap.Add("Int16", new _g529("System", "short", false)) ;
		TypeMap.Add("System.Int32", new _g529("System", "int", false)) ;
		TypeMap.Add("Int32", new _g529("System", "int", false)) ;
		TypeMap.Add("System.Int64", new _g529("System", "long", false)) ;
		TypeMap.Add("Int64", new _g529("System", "long", false)) ;
		TypeMap.Add("System.SByte", new _g529("System", "sbyte", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("SByte", new _g529("System", "sbyte", false)) ;
		}
		TypeMap.Add("System.Single", new _g529("System", "float", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Single", new _g529("System", "float", false)) ;
		}
		TypeMap.Add("System.Byte", new _g529("System", "byte", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Byte", new _g529("System", "byte", false)) ;
		}
		TypeMap.Add("System.UInt16", new _g529("System", "ushort", false)) ;
		TypeMap.Add("UInt16", new _g529("System", "ushort", false)) ;
		TypeMap.Add("System.UInt32", new _g529("System", "uint", false)) ;
		TypeMap.Add("UInt32", new _g529("System", "uint", false)) ;
		TypeMap.Add("System.UInt64", new _g529("System", "ulong", false)) ;
		TypeMap.Add("UInt64", new _g529("System", "ulong", false)) ;
		// Collection maps to an abstract Java base class, java.util.AbstractList, not to a
		// concrete list.
		TypeMap.Add("System.Collections.ObjectModel.Collection", new _g529("System.Collections.ObjectModel", "java.util.AbstractList", false)) ;
		TypeMap.Add("Collection", new _g529("System.Collections.ObjectModel", "java.util.AbstractList", false)) ;
		TypeMap.Add("System.Collections.ArrayList", new _g529("System.Collections", "java.util.ArrayList", false)) ;
		TypeMap.Add("ArrayList", new _g529("System.Collections", "java.util.ArrayList", false)) ;
		TypeMap.Add("System.Collections.Generic.Dictionary", new _g529("System.Collections.Generic", "java.util.HashMap", false)) ;
		TypeMap.Add("Dictionary", new _g529("System.Collections.Generic", "java.util.HashMap", false)) ;
		TypeMap.Add("System.Collections.Concurrent.ConcurrentDictionary", new _g529("System.Collections.Concurrent", "java.util.concurrent.ConcurrentHashMap", false)) ;
		TypeMap.Add("ConcurrentDictionary", new _g529("System.Collections.Concurrent", "java.util.concurrent.ConcurrentHashMap", false)) ;
		TypeMap.Add("System.Collections.Generic.SortedDictionary", new _g529("System.Collections.Generic", "java.util.TreeMap", false)) ;
		TypeMap.Add("SortedDictionary", new _g529("System.Collections.Generic", "java.util.TreeMap", false)) ;
		TypeMap.Add("System.Collections.Generic.HashSet", new _g529("System.Collections.Generic", "java.util.HashSet", false)) ;
		TypeMap.Add("HashSet", new _g529("System.Collections.Generic", "java.util.HashSet", false)) ;
		TypeMap.Add("System.Collections.Hashtable", new _g529("System.Collections", "java.util.Hashtable", false)) ;
		TypeMap.Add("Hashtable", new _g529("System.Collections", "java.util.Hashtable", false)) ;
		TypeMap.Add("System.Collections.Generic.KeyValuePair", new _g529("System.Collections.Generic", "java.util.Map.Entry", false)) ;
		TypeMap.Add("KeyValuePair", new _g529("System.Collections.Generic", "java.util.Map.Entry", false)) ;
		TypeMap.Add("System.Collections.DictionaryEntry", new _g529("System.Collections", "java.util.Map.Entry", false)) ;
		TypeMap.Add("DictionaryEntry", new _g529("System.Collections", "java.util.Map.Entry", false)) ;
		TypeMap.Add("System.Collections.Generic.LinkedList", new _g529("System.Collections.Generic", "java.util.LinkedList", false)) ;
		TypeMap.Add("LinkedList", new _g529("System.Collections.Generic", "java.util.LinkedList", false)) ;
		TypeMap.Add("System.Collections.Generic.List", new _g529("System.Collections.Generic", "java.util.ArrayList", false)) ;
		TypeMap.Add("List", new _g529("System.Collections.Generic", "java.util.ArrayList", false)) ;
		TypeMap.Add("System.Collections.Generic.Queue", new _g529("System.Collections.Generic", "java.util.LinkedList", false)) ;
		// In the entries added here, the flag is true only on the short names Queue, Stack,
		// ICollection, IComparer, IEnumerable, IDictionary, IEnumerator and IList. Each of these
		// has both a System.Collections.Generic form and a System.Collections form, and the flag
		// lets ConvertTypeName fall back to the System.Collections check. Every qualified key
		// carries false.
		TypeMap.Add("Queue", new _g529("System.Collections.Generic", "java.util.LinkedList", true)) ;
		TypeMap.Add("System.Collections.Queue", new _g529("System.Collections", "java.util.LinkedList", false)) ;
		TypeMap.Add("System.Collections.Generic.Stack", new _g529("System.Collections.Generic", "java.util.Stack", false)) ;
		TypeMap.Add("Stack", new _g529("System.Collections.Generic", "java.util.Stack", true)) ;
		TypeMap.Add("System.Collections.Stack", new _g529("System.Collections", "java.util.Stack", false)) ;
		TypeMap.Add("System.Collections.Generic.SortedSet", new _g529("System.Collections.Generic", "java.util.TreeSet", false)) ;
		TypeMap.Add("SortedSet", new _g529("System.Collections.Generic", "java.util.TreeSet", false)) ;
		TypeMap.Add("System.Collections.Generic.ICollection", new _g529("System.Collections.Generic", "java.util.Collection", false)) ;
		TypeMap.Add("ICollection", new _g529("System.Collections.Generic", "java.util.Collection", true)) ;
		TypeMap.Add("System.Collections.ICollection", new _g529("System.Collections", "java.util.Collection", false)) ;
		TypeMap.Add("System.Collections.Generic.ISet", new _g529("System.Collections.Generic", "java.util.Set", false)) ;
		TypeMap.Add("ISet", new _g529("System.Collections.Generic", "java.util.Set", false)) ;
		TypeMap.Add("System.ICloneable", new _g529("System", "Cloneable", false)) ;
		TypeMap.Add("ICloneable", new _g529("System", "Cloneable", false)) ;
		TypeMap.Add("System.Collections.Generic.IComparer", new _g529("System.Collections.Generic", "java.util.Comparator", false)) ;
		TypeMap.Add("IComparer", new _g529("System.Collections.Generic", "java.util.Comparator", true)) ;
		TypeMap.Add("System.Collections.IComparer", new _g529("System.Collections", "java.util.Comparator", false)) ;
		TypeMap.Add("System.IComparable", new _g529("System", "java.lang.Comparable", false)) ;
		TypeMap.Add("IComparable", new _g529("System", "java.lang.Comparable", false)) ;
		// Both generic and non-generic IEnumerable map to java.util.List, not to an iterable type.
		TypeMap.Add("System.Collections.Generic.IEnumerable", new _g529("System.Collections.Generic", "java.util.List", false)) ;
		TypeMap.Add("IEnumerable", new _g529("System.Collections.Generic", "java.util.List", true)) ;
		TypeMap.Add("System.Collections.IEnumerable", new _g529("System.Collections", "java.util.List", false)) ;
		TypeMap.Add("System.Collections.Generic.IDictionary", new _g529("System.Collections.Generic", "java.util.Map", false)) ;
		TypeMap.Add("IDictionary", new _g529("System.Collections.Generic", "java.util.Map", true)) ;
		TypeMap.Add("System.Collections.IDictionary", new _g529("System.Collections", "java.util.Map", false)) ;
		TypeMap.Add("System.Collections.Generic.IEnumerator", new _g529("System.Collections.Generic", "java.util.Iterator", false)) ;
		TypeMap.Add("IEnumerator", new _g529("System.Collections.Generic", "java.util.Iterator", true)) ;
		TypeMap.Add("System.Collections.IEnumerator", new _g529("System.Collections", "java.util.Iterator", false)) ;
		TypeMap.Add("System.Collections.Generic.IList", new _g529("System.Collections.Generic", "java.util.List", false)) ;
		TypeMap.Add("IList", new _g529("System.Collections.Generic", "java.util.List", true)) ;
		TypeMap.Add("System.Collections.IList", new _g529("System.Collections", "java.util.List", false)) ;
		// Several .NET exceptions collapse onto one Java type. Exception and ApplicationException
		// both give RuntimeException, and the three argument exceptions all give
		// IllegalArgumentException.
		TypeMap.Add("System.Exception", new _g529("System", "RuntimeException", false)) ;
		TypeMap.Add("Exception", new _g529("System", "RuntimeException", false)) ;
		TypeMap.Add("System.ApplicationException", new _g529("System", "RuntimeException", false)) ;
		TypeMap.Add("ApplicationException", new _g529("System", "RuntimeException", false)) ;
		TypeMap.Add("System.FormatException", new _g529("System", "NumberFormatException", false)) ;
		TypeMap.Add("FormatException", new _g529("System", "NumberFormatException", false)) ;
		TypeMap.Add("System.InvalidOperationException", new _g529("System", "IllegalStateException", false)) ;
		TypeMap.Add("InvalidOperationException", new _g529("System", "IllegalStateException", false)) ;
		TypeMap.Add("System.InvalidCastException", new _g529("System", "ClassCastException", false)) ;
		TypeMap.Add("InvalidCastException", new _g529("System", "ClassCastException", false)) ;
		TypeMap.Add("System.NullReferenceException", new _g529("System", "NullPointerException", false)) ;
		TypeMap.Add("NullReferenceException", new _g529("System", "NullPointerException", false)) ;
		TypeMap.Add("System.NotSupportedException", new _g529("System", "UnsupportedOperationException", false)) ;
		TypeMap.Add("NotSupportedException", new _g529("System", "UnsupportedOperationException", false)) ;
		TypeMap.Add("System.NotImplementedException", new _g529("System", "UnsupportedOperationException", false)) ;
		TypeMap.Add("NotImplementedException", new _g529("System", "UnsupportedOperationException", false)) ;
		TypeMap.Add("System.ArgumentException", new _g529("System", "IllegalArgumentException", false)) ;
		TypeMap.Add("ArgumentException", new _g529("System", "IllegalArgumentException", false)) ;
		TypeMap.Add("System.ArgumentNullException", new _g529("System", "IllegalArgumentException", false)) ;
		TypeMap.Add("ArgumentNullException", new _g529("System", "IllegalArgumentException", false)) ;
		TypeMap.Add("System.ArgumentOutOfRangeException", new _g529("System", "IllegalArgumentException", false)) ;
		TypeMap.Add("ArgumentOutOfRangeException", new _g529("System", "IllegalArgumentException", false)) ;
		TypeMap.Add("System.OutOfMemoryException", new _g529("System", "OutOfMemoryError", false)) ;
		TypeMap.Add("OutOfMemoryException", new _g529("System", "OutOfMemoryError", false)) ;
		TypeMap.Add("System.IndexOutOfRangeException", new _g529("System", "IndexOutOfBoundsException", false)) ;
		TypeMap.Add("IndexOutOfRangeException", new _g529("System", "IndexOutOfBoundsException", false)) ;
		TypeMap.Add("System.MissingMethodException", new _g529("System", "NoSuchMethodError", false)) ;
		TypeMap.Add("MissingMethodException", new _g529("System", "NoSuchMethodError", false)) ;
		// _g568 runs between the exception entries and the rest. Any key it adds that is also
		// added below would make Add throw inside the static constructor.
		_g568() ;
		TypeMap.Add("System.Predicate", new _g529("System", "java.util.function.Predicate", false)) ;
		TypeMap.Add("Predicate", new _g529("System", "java.util.function.Predicate", false)) ;
		TypeMap.Add("System.IDisposable", new _g529("System", "java.io.Closeable", false)) ;
		TypeMap.Add("IDisposable", new _g529("System", "java.io.Closeable", false)) ;
		TypeMap.Add("System.Threading.ThreadStart", new _g529("System.Threading", "java.lang.Runnable", false)) ;
		TypeMap.Add("ThreadStart", new _g529("System.Threading", "java.lang.Runnable", false)) ;
		// Guid maps to java.util.UUID.
		TypeMap.Add("System.Guid", new _g529("System", "java.util.UUID", false)) ;
		TypeMap.Add("Guid", new _g529("System", "java.util.UUID", false)) ;
		TypeMap.Add("System.Threading.CountdownEvent", new _g529("System.Threading", "java.util.concurrent.CountDownLatch", false)) ;
		TypeMap.Add("CountdownEvent", new _g529("System.Threading", "java.util.concurrent.CountDownLatch", false)) ;
		// Decimal maps to java.math.BigDecimal, not to a primitive.
		TypeMap.Add("System.Decimal", new _g529("System", "java.math.BigDecimal", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Decimal", new _g529("System", "java.math.BigDecimal", false)) ;
		}
		TypeMap.Add("System.Numerics.BigInteger", new _g529("System.Numerics", "java.math.BigInteger", false)) ;
		TypeMap.Add("BigInteger", new _g529("System.Numerics", "java.math.BigInteger", false)) ;
		TypeMap.Add("System.Collections.BitArray", new _g529("System.Collections", "java.util.BitSet", false)) ;
		TypeMap.Add("BitArray", new _g529("System.Collections", "java.util.BitSet", false)) ;
		TypeMap.Add("System.Object", new _g529("System", "Object", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("Object", new _g529("System", "Object", false)) ;
		}
		TypeMap.Add("System.Random", new _g529("System", "java.util.Random", false)) ;
		TypeMap.Add("Random", new _g529("System", "java.util.Random", false)) ;
		TypeMap.Add("System.String", new _g529("System", "String", false)) ;
		if ( App._g36 != _g523._g37 )
		{
			TypeMap.Add("String", new _g529("System", "String", false)) ;
		}
		TypeMap.Add("System.Text.StringBuilder", new _g529("System.Text", "StringBuilder", false)) ;
		TypeMap.Add("StringBuilder", new _g529("System.Text", "StringBuilder", false)) ;
		TypeMap.Add("System.Threading.Thread", new _g529("System.Threading", "Thread", false)) ;
		TypeMap.Add("Thread", new _g529("System.Threading", "Thread", false)) ;
		// FileInfo and DirectoryInfo both map to java.io.File.
		TypeMap.Add("System.IO.FileInfo", new _g529("System.IO", "java.io.File", false)) ;
		TypeMap.Add("FileInfo", new _g529("System.IO", "java.io.File", false)) ;
		TypeMap.Add("System.IO.DirectoryInfo", new _g529("System.IO", "java.io.File", false)) ;
		TypeMap.Add("DirectoryInfo", new _g529("System.IO", "java.io.File", false)) ;
		// Type maps to java.lang.Class, and the reflection info types below map to their
		// java.lang.reflect counterparts.
		TypeMap.Add("System.Type", new _g529("System", "java.lang.Class", false)) ;
		TypeMap.Add("Type", new _g529("System", "java.lang.Class", false)) ;
		TypeMap.Add("System.Reflection.FieldInfo", new _g529("System.Reflection", "java.lang.reflect.Field", false)) ;
		TypeMap.Add("FieldInfo", new _g529("System.Reflection", "java.lang.reflect.Field", false)) ;
		TypeMap.Add("System.Reflection.MethodInfo", new _g529("System.Reflection", "java.lang.reflect.Method", false)) ;
		TypeMap.Add("MethodInfo", new _g529("System.Reflection", "java.lang.reflect.Method", false)) ;
		TypeMap.Add("System.Reflection.ConstructorInfo", new _g529("System.Reflection", "java.lang.reflect.Constructor", false)) ;
		TypeMap.Add("ConstructorInfo", new _g529("System.Reflection", "java.lang.reflect.Constructor", false)) ;

	} // static constructor

	//-----------------------------------------------------------------------------------------
	//  Utility subroutines:
	//-----------------------------------------------------------------------------------------

	// Return the Java name of a .NET type name, or an empty string if there is none:
	internal static string ConvertTypeName(string typeName)
	{
		// When this flag is set, a fixed switch replaces the table lookup. Primitives map to Java
		// keywords, the unsigned types and SByte keep their C# keywords, and any name not listed
		// returns "".
		if ( Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 )
		{
			switch (typeName)
			{
				case "System.Object" :
				case "Object" :
					// Object returns "Object" only when this second flag is set. Otherwise the
					// break leads to the "System.Object" return after the switch.
					if ( Copyright_LorriVik_g1790._g1796 )
					{
						return "Object" ;
					}
					break ;
				case "System.String" :
				case "String" :
					// String gives "String" when this flag is set and "System.String" otherwise,
					// so it never returns "".
					if ( Copyright_LorriVik_g1790._g1797 )
					{
						return "String" ;
					}
					return "System.String" ;
				case "System.Boolean" :
				case "Boolean" :
					return "boolean" ;
				case "System.Char" :
				case "Char" :
					return "char" ;
				case "System.Double" :
				case "Double" :
					return "double" ;
				case "System.Int16" :
				case "Int16" :
					return "short" ;
				case "System.Int32" :
				case "Int32" :
					return "int" ;
				case "System.Int64" :
				case "Int64" :
					return "long" ;
				case "System.SByte" :
				case "SByte" :
					return "sbyte" ;
				case "System.Single" :
				case "Single" :
					return "float" ;
				case "System.Byte" :
				case "Byte" :
					return "byte" ;
				case "System.UInt16" :
				case "UInt16" :
					return "ushort" ;
				case "System.UInt32" :
				case "UInt32" :
					return "uint" ;
				case "System.UInt64" :
				case "UInt64" :
					return "ulong" ;
				default :
					return "" ;
			}
			// Only the Object case can reach this line, through its break.
			return "System.Object" ;
		}
		else if (TypeMap.ContainsKey(typeName))
		{
			// A short name, one with no dot, is converted only if one of the checks below passes.
			// If none passes, execution falls through to the final return "".
			if (typeName.IndexOf('.') == -1)
			{
				// A true result from _g1267._g1279 for the name stops conversion.
				if (_g1267._g1279(typeName))
				{
					return "" ;
				}
				else if (_g1543._g1596(typeName, TypeMap[typeName]._g526 + "." + typeName))
				{
					return TypeMap[typeName]._g527 ;
				}
				else if (TypeMap[typeName]._g528 && _g1543._g1596(typeName, "System.Collections." + typeName))
				{
					return TypeMap[typeName]._g527.Replace("System.Collections.Generic", "System.Collections") ;
				}
			}
			else
			{
				// A qualified key is returned without further checks.
				return TypeMap[typeName]._g527 ;
			}
		}

		return "" ;
	}

	// Replace the .NET type names found in the line by their Java names:
	internal static void ConvertTypeNames(ref string line)
	{
		// Contains is a plain substring test, so a key such as "List" also matches inside
		// "ArrayList". Any finer matching is left to the replacement calls below.
		foreach (string typeName in TypeMap.Keys)
		{
			if (line.Contains(typeName))
			{
				string javaName = ConvertTypeName(typeName);
				// An empty Java name means the key is not converted here.
				if (javaName.Length > 0)
				{
					// When _g1668._g1688 accepts the name, only forms followed by a generic
					// bracket are rewritten. Both "Name<" and "Name <" become "JavaName<", so
					// "List <int>" becomes "java.util.ArrayList<int>".
					if (_g1668._g1688(typeName))
					{
						Copyright_LorriVik_g1460._g1494(ref line, typeName + "<", javaName + "<", true, false, true);
						Copyright_LorriVik_g1460._g1494(ref line, typeName + " <", javaName + "<", true, false, true);
						// Under the same setting that drops short aliases in the constructor, the
						// "(Of " form, with or without a space before it, is rewritten as well.
						if ( App._g36 == _g523._g37 )
						{
							Copyright_LorriVik_g1460._g1494(ref line, typeName + "(Of ", javaName + "(Of ", true, false, false);
							Copyright_LorriVik_g1460._g1494(ref line, typeName + " (Of ", javaName + "(Of ", true, false, false);
						}
					}
					else if (typeName != "DialogResult" && typeName != "System.Windows.Forms.DialogResult")
					{
						// Starting at -1 makes the first search begin at 0. Each pass then resumes
						// one character past the previous hit.
						int position = -1;
						while ((position = Copyright_LorriVik_g1460._g1503(line, typeName, position + 1, false, true, false)) > -1)
						{
							bool stripNullable ;
							// _g1033 decides whether the match at this position is replaced, and
							// its out value decides whether trailing '?' characters are cut from
							// the Java name before it is spliced in.
							if (Copyright_LorriVik_g1030._g1033(line, position, typeName, javaName, out stripNullable))
							{
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, position, typeName.Length, stripNullable ? javaName.TrimEnd(new char[]{'?'}) : javaName) ;
								// When this flag is set, each Java name that is spliced in is also
								// passed to _g1668._g1683.
								if (_g1126.Copyright_LorriVik_g1135)
								{
									_g1668._g1683(javaName) ;
								}
							}
						}
					}
				}
			}
		}
	}

	// Convert a C# Thread member name to the Java method name:
	internal static void ConvertThreadMethod(ref string line, int position)
	{
		// Tries each member in turn at the same position and stops at the first rewrite that
		// _g1034 reports. IsAlive is a property, so it becomes the call "isAlive()".
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "IsAlive", "isAlive()"))
		{
			return ;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Join(", "join("))
		{
			return ;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Interrupt()", "interrupt()"))
		{
			return ;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Suspend()", "suspend()"))
		{
			return ;
		}
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Resume()", "resume()"))
		{
			return ;
		}
		// Abort() is rewritten to Java's stop().
		if (Copyright_LorriVik_g1030._g1034(ref line, position, "Abort()", "stop()"))
		{
			return ;
		}
		// Start() is the last candidate, so its result is not checked.
		Copyright_LorriVik_g1030._g1034(ref line, position, "Start()", "start()");
	}

	// Add a cast in front of the argument:
	internal static void AddCast(ref string line, string argument, string castType, ref int start, ref int end)
	{
		// The cast is added only when the text before start, with trailing whitespace removed by
		// TrimEnd on an empty array, passes _g1451._g1456 with "(Object)". Otherwise the line and
		// both offsets stay unchanged.
		if (_g1451._g1456(line.Substring(0, start).TrimEnd(new char[0]), "(Object)"))
		{
			// Replaces the argument with "(castType)argument" at start.
			Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, start, argument.Length, "(" + castType + ")" + argument);
			// Moves start past the inserted cast so the caller's offsets still point at the
			// argument. With castType "int" the cast adds 5 characters, so start 10 becomes 15 and
			// end becomes 15 plus the argument length.
			start = start + ("(".Length + castType.Length + ")".Length);
			end = start + argument.Length;
		}
	}
}
