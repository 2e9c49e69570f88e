/*
 * Rewrites single lines of C#, VB or C++ source text into Java-style text by editing a ref string
 * in place. The static constructor builds a table from .NET type names, with and without their
 * namespace, to Java type names, and ConvertTypeNames walks that table. The other Convert methods
 * each handle one family of members or static calls. They find text at a member or expression
 * index and substitute Java equivalents, mostly through z_a546.z_a548 and the z_a649 helpers.
 * ConvertLine chains several of these passes in a fixed order and reports through ref flags
 * whether the string helper class, JOptionPane or a console reader is needed. Nearly every step
 * branches on z_a989.z_a1007, the source language, and a few on the z_a316 flags.
 */
using System;
using System.Collections.Generic;

using System.Text;

using System.Windows.Forms;

using System.Drawing;

using System.Text.RegularExpressions;

/// <summary>
/// Every member is static, so the tables below are shared by all conversions in the process.
/// UpdateDictionaryMapping is the only code here that changes a table after the static constructor
/// has run.
/// </summary>
internal static class JavaTargetConversion
{
	/// <summary>
	/// Property names that ConvertCommonMembers hands to z_a546.z_a550 one at a time. Each name is
	/// paired with the z_a1125.z_a1184 and z_a1125.z_a1154 prefixes, and the array order is the
	/// order of those passes.
	/// </summary>
	private static string[] propertyNames = new string[] {"BackColor", "Capacity", "Count", "Description", "Enabled", "ForeColor", "Height", "Key", "Location", "MaxValue", "MinValue", "Name", "Text", "Value", "Visible", "Width"};

	/// <summary>
	/// Java collection names, filled in the static constructor, that ConvertCollectionInitializers
	/// looks for after "new ". The switch there groups the first four as list-like and the last
	/// four as map-like, so a new entry must also be added to one of those groups.
	/// </summary>
	private static List<string> javaCollectionTypes;

	/// <summary>
	/// Characters that, when found just before an expression, mark it as the right operand of
	/// another operator, so ConvertEqualityOperator leaves a following == or != alone. Unlike the
	/// list below, it includes '&lt;' and '&gt;'.
	/// </summary>
	private static List<char> operatorCharsBeforeEquality = new List<char>() {'+', '-', '!', '~', '*', '/', '%', '<', '>'};

	/// <summary>
	/// Same guard for ConvertRelationalOperator. It omits '&lt;' and '&gt;', which there may be
	/// part of the operator being converted.
	/// </summary>
	private static List<char> operatorCharsBeforeComparison = new List<char>() {'+', '-', '!', '~', '*', '/', '%'};

	/// <summary>
	/// Maps a source type name to its Java type name. Lookups are exact string matches against text
	/// found on the line, so each .NET type is usually entered twice: once fully qualified and once
	/// short.
	/// </summary>
	private static Dictionary<string, string> typeMappings;

	/// <summary>
	/// Runs once, before the class is first used. The Dictionary target is chosen from
	/// z_a316.z_a319 as it reads at that moment; UpdateDictionaryMapping must be called if that
	/// flag changes later.
	/// </summary>
	static JavaTargetConversion()
	{
		javaCollectionTypes = new List<string>() {"java.util.ArrayList", "java.util.List", "java.util.HashSet", "java.util.Collection", "java.util.Map", "java.util.HashMap", "java.util.Hashtable", "java.util.TreeMap"};

		typeMappings = new Dictionary<string, string>();
		// Java's integer primitives are signed, so each unsigned .NET type below maps to the
		// signed Java type of the same width: UInt32 and Int32 both become int, and SByte and Byte
		// both become byte.
		typeMappings.Add("System.Boolean", "boolean");
		typeMappings.Add("Boolean", "boolean");
		typeMappings.Add("System.Byte", "byte");
		typeMappings.Add("Byte", "byte");
		typeMappings.Add("System.Char", "char");
		typeMappings.Add("Char", "char");
		// DialogResult maps to int because ConvertMessageBox turns DialogResult members into
		// JOptionPane int constants. The short key is excluded from text replacement in
		// ConvertTypeNames.
		typeMappings.Add("System.Windows.Forms.DialogResult", "int");
		typeMappings.Add("DialogResult", "int");
		typeMappings.Add("System.Double", "double");
		typeMappings.Add("Double", "double");
		typeMappings.Add("System.Int16", "short");
		typeMappings.Add("Int16", "short");
		typeMappings.Add("System.Int32", "int");
		typeMappings.Add("Int32", "int");
		typeMappings.Add("System.Int64", "long");
		typeMappings.Add("Int64", "long");
		typeMappings.Add("System.SByte", "byte");
		typeMappings.Add("SByte", "byte");
		typeMappings.Add("System.Single", "float");
		typeMappings.Add("Single", "float");
		typeMappings.Add("System.UInt16", "short");
		typeMappings.Add("UInt16", "short");
		typeMappings.Add("System.UInt32", "int");
		typeMappings.Add("UInt32", "int");
		typeMappings.Add("System.UInt64", "long");
		typeMappings.Add("UInt64", "long");
		typeMappings.Add("System.Collections.ArrayList", "java.util.ArrayList");
		typeMappings.Add("ArrayList", "java.util.ArrayList");
		// The Dictionary target depends on z_a316.z_a319: true gives java.util.Hashtable, false
		// gives java.util.HashMap. UpdateDictionaryMapping repeats the same choice.
		if (z_a316.z_a319)
		{
			typeMappings.Add("System.Collections.Generic.Dictionary", "java.util.Hashtable");
			typeMappings.Add("Dictionary", "java.util.Hashtable");
		}
		else
		{
			typeMappings.Add("System.Collections.Generic.Dictionary", "java.util.HashMap");
			typeMappings.Add("Dictionary", "java.util.HashMap");
		}
		typeMappings.Add("System.Collections.Generic.SortedDictionary", "java.util.TreeMap");
		typeMappings.Add("SortedDictionary", "java.util.TreeMap");
		typeMappings.Add("System.Collections.Generic.HashSet", "java.util.HashSet");
		typeMappings.Add("HashSet", "java.util.HashSet");
		typeMappings.Add("System.Collections.Hashtable", "java.util.Hashtable");
		typeMappings.Add("Hashtable", "java.util.Hashtable");
		// DictionaryEntry and KeyValuePair both map to Map.Entry. java.util.Map.Entry is an
		// interface and cannot follow new, so RestoreKeyValuePairConstruction turns construction
		// sites back into 'new KeyValuePair'.
		typeMappings.Add("System.Collections.DictionaryEntry", "java.util.Map.Entry");
		typeMappings.Add("System.Collections.Generic.KeyValuePair", "java.util.Map.Entry");
		typeMappings.Add("KeyValuePair", "java.util.Map.Entry");
		typeMappings.Add("System.Collections.Generic.LinkedList", "java.util.LinkedList");
		typeMappings.Add("LinkedList", "java.util.LinkedList");
		typeMappings.Add("System.Collections.Generic.List", "java.util.ArrayList");
		typeMappings.Add("List", "java.util.ArrayList");
		// Queue maps to LinkedList, which is why ConvertLinkedListMember also handles Enqueue,
		// Dequeue and Peek.
		typeMappings.Add("System.Collections.Generic.Queue", "java.util.LinkedList");
		typeMappings.Add("System.Collections.Queue", "java.util.LinkedList");
		typeMappings.Add("Queue", "java.util.LinkedList");
		typeMappings.Add("System.Collections.Generic.Stack", "java.util.Stack");
		typeMappings.Add("System.Collections.Stack", "java.util.Stack");
		typeMappings.Add("Stack", "java.util.Stack");
		typeMappings.Add("System.Collections.Generic.SortedSet", "java.util.TreeSet");
		typeMappings.Add("SortedSet", "java.util.TreeSet");
		typeMappings.Add("System.Collections.Generic.ICollection", "java.util.Collection");
		typeMappings.Add("System.Collections.ICollection", "java.util.Collection");
		typeMappings.Add("ICollection", "java.util.Collection");
		typeMappings.Add("System.ICloneable", "Cloneable");
		typeMappings.Add("ICloneable", "Cloneable");
		typeMappings.Add("System.Collections.Generic.IComparer", "java.util.Comparator");
		typeMappings.Add("System.Collections.IComparer", "java.util.Comparator");
		typeMappings.Add("IComparer", "java.util.Comparator");
		typeMappings.Add("System.Collections.Generic.IEnumerable", "Iterable");
		typeMappings.Add("System.Collections.IEnumerable", "Iterable");
		typeMappings.Add("IEnumerable", "Iterable");
		typeMappings.Add("System.Collections.Generic.IDictionary", "java.util.Map");
		typeMappings.Add("System.Collections.IDictionary", "java.util.Map");
		typeMappings.Add("IDictionary", "java.util.Map");
		typeMappings.Add("System.Collections.Generic.IEnumerator", "java.util.Iterator");
		typeMappings.Add("System.Collections.IEnumerator", "java.util.Iterator");
		typeMappings.Add("IEnumerator", "java.util.Iterator");
		typeMappings.Add("System.Collections.Generic.IList", "java.util.List");
		typeMappings.Add("System.Collections.IList", "java.util.List");
		typeMappings.Add("IList", "java.util.List");
		// Exception maps to the unchecked RuntimeException, and OutOfMemoryException and
		// MissingMethodException map to Java Error types. None of these needs a throws clause in
		// the converted Java.
		typeMappings.Add("System.Exception", "RuntimeException");
		typeMappings.Add("Exception", "RuntimeException");
		typeMappings.Add("System.ArgumentException", "IllegalArgumentException");
		typeMappings.Add("ArgumentException", "IllegalArgumentException");
		typeMappings.Add("System.OutOfMemoryException", "OutOfMemoryError");
		typeMappings.Add("OutOfMemoryException", "OutOfMemoryError");
		typeMappings.Add("System.IndexOutOfRangeException", "IndexOutOfBoundsException");
		typeMappings.Add("IndexOutOfRangeException", "IndexOutOfBoundsException");
		typeMappings.Add("System.MissingMethodException", "NoSuchMethodError");
		typeMappings.Add("MissingMethodException", "NoSuchMethodError");
		// DateTime becomes java.util.Date. Later passes therefore look for 'java.util.Date.Now'
		// (ConvertStaticMethods) and 'java.util.Date.Parse' (ConvertParseMethods) rather than the
		// .NET spellings.
		typeMappings.Add("System.DateTime", "java.util.Date");
		typeMappings.Add("DateTime", "java.util.Date");
		// Decimal becomes BigDecimal. ConvertDecimalUsage then wraps literal values in 'new
		// java.math.BigDecimal(...)'.
		typeMappings.Add("System.Decimal", "java.math.BigDecimal");
		typeMappings.Add("Decimal", "java.math.BigDecimal");
		typeMappings.Add("System.Object", "Object");
		typeMappings.Add("Object", "Object");
		typeMappings.Add("System.Random", "java.util.Random");
		typeMappings.Add("Random", "java.util.Random");
		typeMappings.Add("System.String", "String");
		typeMappings.Add("String", "String");
		typeMappings.Add("System.Text.StringBuilder", "StringBuilder");
		typeMappings.Add("StringBuilder", "StringBuilder");
		typeMappings.Add("System.Threading.Thread", "Thread");
		typeMappings.Add("Thread", "Thread");
		// Type and the reflection info classes map to java.lang.Class and java.lang.reflect types.
		// ConvertReflection and the Convert*InfoMember methods rename their members.
		typeMappings.Add("System.Type", "java.lang.Class");
		typeMappings.Add("Type", "java.lang.Class");
		typeMappings.Add("System.Reflection.FieldInfo", "java.lang.reflect.Field");
		typeMappings.Add("FieldInfo", "java.lang.reflect.Field");
		typeMappings.Add("System.Reflection.MethodInfo", "java.lang.reflect.Method");
		typeMappings.Add("MethodInfo", "java.lang.reflect.Method");
		typeMappings.Add("System.Reflection.ConstructorInfo", "java.lang.reflect.Constructor");
		typeMappings.Add("ConstructorInfo", "java.lang.reflect.Constructor");
	}

	/// <summary>
	/// Re-applies the z_a316.z_a319 choice to both Dictionary keys after construction. The
	/// ContainsKey guards skip an absent key, and assigning through the indexer overwrites the
	/// value without adding a duplicate key.
	/// </summary>
	internal static void UpdateDictionaryMapping()
	{
		if (z_a316.z_a319)
		{
			if (typeMappings.ContainsKey("System.Collections.Generic.Dictionary"))
			{
				typeMappings["System.Collections.Generic.Dictionary"] = "java.util.Hashtable";
			}
			if (typeMappings.ContainsKey("Dictionary"))
			{
				typeMappings["Dictionary"] = "java.util.Hashtable";
			}
		}
		else
		{
			if (typeMappings.ContainsKey("System.Collections.Generic.Dictionary"))
			{
				typeMappings["System.Collections.Generic.Dictionary"] = "java.util.HashMap";
			}
			if (typeMappings.ContainsKey("Dictionary"))
			{
				typeMappings["Dictionary"] = "java.util.HashMap";
			}
		}
	}

	/// <summary>
	/// Returns true for the .NET names UInt16, UInt32 and UInt64, with or without 'System.', in any
	/// language except C++. It also returns true for the current language's keyword spellings:
	/// ushort, uint and ulong for C#, and UShort, UInteger and ULong for VB. Example: 'uint' gives
	/// true for C# and false for VB; 'ULong' gives true only for VB. For C++ the answer is false
	/// before any name is checked. Byte-sized unsigned names are in no list.
	/// </summary>
	internal static bool IsUnsignedType(string typeName)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			return false;
		}

		switch (typeName)
		{
			case "System.UInt16":
			case "UInt16":
			case "System.UInt32":
			case "UInt32":
			case "System.UInt64":
			case "UInt64":
				return true;
		}

		if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
		{
			switch (typeName)
			{
				case "ushort":
				case "uint":
				case "ulong":
					return true;
				default:
					return false;
			}
		}
		else if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			switch (typeName)
			{
				case "UShort":
				case "UInteger":
				case "ULong":
					return true;
				default:
					return false;
			}
		}

		return false;
	}

	/// <summary>
	/// Looks typeName up exactly in typeMappings and returns the Java name, or "" when there is no
	/// entry. A name with no dot can still give "" when z_a1309.z_a1345 accepts it, so callers test
	/// the result's Length rather than relying on the key being present.
	/// </summary>
	internal static string GetJavaTypeName(string typeName)
	{
		if (typeMappings.ContainsKey(typeName))
		{
			//if there is no 'System.' hint, make sure the type isn't actually user-defined within this project
			if (!typeName.Contains(".") && z_a1309.z_a1345(typeName))
			{
				return "";
			}
			return typeMappings[typeName];
		}
		return "";
	}

	/// <summary>
	/// Visits every key of typeMappings in the dictionary's enumeration order and decides whether
	/// and how the line's occurrences of that key are handed to z_a649.z_a692. The Contains test is
	/// only a prefilter. For C++ it runs on a copy with '::' turned into '.', so a namespaced key
	/// such as 'System.Int32' is also seen when written as 'System::Int32'.
	/// </summary>
	internal static void ConvertTypeNames(ref string line)
	{
		foreach (string typeName in typeMappings.Keys)
		{
			if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
			{
				if (!line.Replace("::", ".").Contains(typeName))
				{
					continue;
				}
			}
			else
			{
				if (!line.Contains(typeName))
				{
					continue;
				}
			}

			// GetJavaTypeName repeats the dotless-name check through z_a1309.z_a1345, so a key
			// present in the table can still produce "" and be skipped.
			string javaType = GetJavaTypeName(typeName);

			if (javaType.Length > 0)
			{
				// Both z_a1309 checks must reject the key before anything on the line is touched.
				if (!z_a1309.z_a1333(typeName) && !z_a1309.z_a77(typeName))
				{
					// List and Dictionary are only handed over where a generic argument list
					// follows, written as '<' or ' <' (plus '(Of ' in VB). The spaced form is
					// paired with a replacement that drops the space, so 'List <int>' and
					// 'List<int>' both pair with 'java.util.ArrayList<'.
					if ((typeName == "List") || (typeName == "Dictionary"))
					{
						z_a649.z_a692(ref line, typeName + "<", javaType + "<", true, false, true);
						z_a649.z_a692(ref line, typeName + " <", javaType + "<", true, false, true);

						if (z_a989.z_a1007 == CodeLanguage.VBCode)
						{
							z_a649.z_a692(ref line, typeName + "(Of ", javaType + "(Of ", true, false, false);
							z_a649.z_a692(ref line, typeName + " (Of ", javaType + "(Of ", true, false, false);
						}
						else if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
						{
							// C++ spells the namespaced key with '::', so the same two patterns
							// are also offered with the dots swapped.
							z_a649.z_a692(ref line, typeName.Replace(".", "::") + "<", javaType + "<", true, false, true);
							z_a649.z_a692(ref line, typeName.Replace(".", "::") + " <", javaType + "<", true, false, true);
						}
					}
					//added to avoid System.DialogResult before 'System.' prefix is taken off every type name
					else if (typeName != "DialogResult")
					{
						z_a649.z_a692(ref line, typeName, javaType, true, false, true);
						if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
						{
							// The '::' spelling of every other key is offered as well for C++.
							z_a649.z_a692(ref line, typeName.Replace(".", "::"), javaType, true, false, true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Passes a fixed list of .NET member names, one call per name, to z_a779.z_a852 after the
	/// '.Count==0' spacing fix. The calls run in list order, so a name that is a text prefix of a
	/// later one (Add before AddRange, Trim before TrimEnd) reaches the line first.
	/// </summary>
	internal static void PrepareMethodNames(ref string line)
	{
		//fixes "If Count = 0" as "If Count == 0":
		z_a649.z_a690(ref line, ".Count==0", ".Count == 0", true, false, true);

		z_a779.z_a852(ref line, "Abort");
		z_a779.z_a852(ref line, "Add");
		z_a779.z_a852(ref line, "AddRange");
		z_a779.z_a852(ref line, "AddFirst");
		z_a779.z_a852(ref line, "AddLast");
		z_a779.z_a852(ref line, "Append");
		z_a779.z_a852(ref line, "Clear");
		z_a779.z_a852(ref line, "Clone");
		z_a779.z_a852(ref line, "Contains");
		z_a779.z_a852(ref line, "ContainsKey");
		z_a779.z_a852(ref line, "ContainsValue");
		z_a779.z_a852(ref line, "CurrentThread");
		z_a779.z_a852(ref line, "Dispose");
		z_a779.z_a852(ref line, "Equals");
		z_a779.z_a852(ref line, "GetEnumerator");
		z_a779.z_a852(ref line, "GetHashCode");
		z_a779.z_a852(ref line, "Insert");
		z_a779.z_a852(ref line, "Interrupt");
		z_a779.z_a852(ref line, "Invoke");
		z_a779.z_a852(ref line, "IsAlive");
		z_a779.z_a852(ref line, "Join");
		z_a779.z_a852(ref line, "MoveNext");
		z_a779.z_a852(ref line, "Peek");
		z_a779.z_a852(ref line, "Pop");
		z_a779.z_a852(ref line, "Push");
		z_a779.z_a852(ref line, "Remove");
		z_a779.z_a852(ref line, "RemoveFirst");
		z_a779.z_a852(ref line, "RemoveLast");
		z_a779.z_a852(ref line, "RemoveRange");
		z_a779.z_a852(ref line, "Replace");
		z_a779.z_a852(ref line, "Resume");
		z_a779.z_a852(ref line, "Substring");
		z_a779.z_a852(ref line, "Suspend");
		z_a779.z_a852(ref line, "ToArray");
		z_a779.z_a852(ref line, "ToCharArray");
		z_a779.z_a852(ref line, "ToLower");
		z_a779.z_a852(ref line, "ToString");
		z_a779.z_a852(ref line, "ToUpper");
		z_a779.z_a852(ref line, "Trim");
		z_a779.z_a852(ref line, "TrimEnd");
		z_a779.z_a852(ref line, "TrimStart");
		z_a779.z_a852(ref line, "TrimExcess");
	}

	/// <summary>
	/// Converts nested enumerator and key/value collection types in four scans. List or
	/// LinkedList&lt;T&gt;.Enumerator becomes java.util.Iterator&lt;T&gt;.
	/// Dictionary&lt;K,V&gt;.Enumerator becomes an Iterator of java.util.Map.Entry&lt;K,V&gt;.
	/// Dictionary&lt;K,V&gt;.KeyCollection and ValueCollection become java.util.Iterator of K or V
	/// when followed by .Enumerator, and java.util.Set of K or V otherwise. Brackets and separators
	/// follow the source language throughout.
	/// </summary>
	internal static void ConvertEnumerators(ref string line)
	{
		// KeyCollection takes the first type argument as its element type and ValueCollection
		// takes the second.
		List<string> collectionNames = new List<string>() {"KeyCollection", "ValueCollection"};

		string open, close;
		BracketType bracketType;
		// VB writes generic arguments as '(Of T)', so the open marker is four characters long and
		// matching uses round brackets; other languages use angle brackets.
		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			open = "(Of ";
			close = ")";
			bracketType = BracketType.Round;
		}
		else
		{
			open = "<";
			close = ">";
			bracketType = BracketType.Angle;
		}

		string separator;
		// C++ nests types with '::', so every pattern below is built with this separator rather
		// than a fixed '.'.
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			separator = "::";
		}
		else
		{
			separator = ".";
		}

		//fixes 'List' or 'LinkedList' enumerator conversion
		if (line.IndexOf("List") > -1 || line.IndexOf("LinkedList") > -1)
		{
			// The list branch does nothing unless the line also contains separator + 'Enumerator'.
			if (line.IndexOf(separator + "Enumerator") > -1)
			{
				// Both the namespaced and the short spelling are tried; for C++ the namespaced
				// form uses '::'.
				List<string> listTypes;
				if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
				{
					listTypes = new List<string>() {"System::Collections::Generic::List", "List", "System::Collections::Generic::LinkedList", "LinkedList"};
				}
				else
				{
					listTypes = new List<string>() {"System.Collections.Generic.List", "List", "System.Collections.Generic.LinkedList", "LinkedList"};
				}

				foreach (string listType in listTypes)
				{
					int typeIndex;
					int openIndex;
					string typeArguments;
					int closeIndex;
					int endIndex;

					// Starting at -1 makes the first search begin at index 0. Each later search
					// starts one past the previous hit, so the loop ends when z_a649.z_a702
					// returns -1.
					typeIndex = -1;

					while ((typeIndex = z_a649.z_a702(line, listType, typeIndex + 1, false, true)) > -1)
					{
						// Only a type name followed, after optional spaces, by the open marker is
						// considered. openIndex is then the first open marker after the name.
						if (line.Substring(typeIndex + listType.Length).TrimStart().StartsWith(open))
						{
							openIndex = line.IndexOf(open, typeIndex + listType.Length);

							// VB closing brackets are found with z_a649.z_a710 and
							// BracketType.Round; angle brackets use z_a649.z_a746 instead.
							if (z_a989.z_a1007 == CodeLanguage.VBCode)
							{
								closeIndex = z_a649.z_a710(line, openIndex, bracketType);
							}
							else
							{
								closeIndex = z_a649.z_a746(line, openIndex);
							}

							if (closeIndex > -1)
							{
								// The text right after the closing bracket must satisfy
								// z_a649.z_a659 for separator + 'Enumerator'. The last argument is
								// false only for VB.
								if (z_a649.z_a659(line.Substring(closeIndex + 1), separator + "Enumerator", false, z_a989.z_a1007 != CodeLanguage.VBCode))
								{
									// endIndex is one past the last character of 'Enumerator' when
									// it directly follows the bracket. For 'List<int>.Enumerator'
									// at typeIndex 0, closeIndex is 8, so endIndex = 8 + 1 + 10 +
									// 1 = 20, the whole string's length.
									endIndex = (closeIndex + separator.Length + "Enumerator".Length) + 1;

									// typeArguments keeps its brackets (e.g. '<int>'), so it can
									// be appended directly to 'java.util.Iterator'.
									typeArguments = line.Substring(openIndex, (1 + closeIndex) - openIndex);

									// The span from typeIndex to endIndex is passed with
									// 'java.util.Iterator' + typeArguments. For the example above
									// the replacement text is 'java.util.Iterator<int>'.
									z_a649.z_a689(ref line, typeIndex, endIndex - typeIndex, "java.util.Iterator" + typeArguments);
								}
							}
						}
					}
				}
			}
		}

		//fixes 'Dictionary' enumerator conversion
		if (line.IndexOf("Dictionary") > -1 && line.IndexOf(separator + "Enumerator") > -1)
		{
			List<string> dictionaryTypes;

			if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
			{
				dictionaryTypes = new List<string>() {"System::Collections::Generic::Dictionary", "Dictionary"};
			}
			else
			{
				dictionaryTypes = new List<string>() {"System.Collections.Generic.Dictionary", "Dictionary"};
			}

			foreach (string dictionaryType in dictionaryTypes)
			{
				int typeIndex;
				int openIndex;
				string typeArguments;
				int closeIndex;
				int endIndex;

				typeIndex = -1;

				while ((typeIndex = z_a649.z_a702(line, dictionaryType, typeIndex + 1, false, true)) > -1)
				{
					if (line.Substring(typeIndex + dictionaryType.Length).TrimStart().StartsWith(open))
					{
						openIndex = line.IndexOf(open, typeIndex + dictionaryType.Length);

						if (z_a989.z_a1007 == CodeLanguage.VBCode)
						{
							closeIndex = z_a649.z_a710(line, openIndex, bracketType);
						}
						else
						{
							closeIndex = z_a649.z_a746(line, openIndex);
						}

						if (closeIndex > -1)
						{
							if (z_a649.z_a659(line.Substring(closeIndex + 1), separator + "Enumerator", false, z_a989.z_a1007 != CodeLanguage.VBCode))
							{
								endIndex = (closeIndex + separator.Length + "Enumerator".Length) + 1;

								typeArguments = line.Substring(openIndex, (1 + closeIndex) - openIndex);

								// For 'Dictionary<string, int>.Enumerator' the replacement is
								// 'java.util.Iterator<java.util.Map.Entry<string, int>>'; the
								// close marker closes the outer argument list. In VB the same
								// shape is built with '(Of ' and ')'.
								z_a649.z_a689(ref line, typeIndex, endIndex - typeIndex, "java.util.Iterator" + open + "java.util.Map.Entry" + typeArguments + close);
							}
						}
					}
				}
			}
		}

		// The .Enumerator forms are handled before the bare collection names because the bare
		// pattern in the next loop is a prefix of this one.
		foreach (string collectionName in collectionNames)
		{
			int matchIndex, closeIndex;
			matchIndex = -1;
			// The search pattern starts at the closing bracket of the Dictionary arguments, e.g.
			// '>.KeyCollection.Enumerator'.
			while ((matchIndex = z_a649.z_a701(line, close + separator + collectionName + separator + "Enumerator", matchIndex + 1, false, true)) > -1)
			{
				// The pattern begins with the close marker, so the last close marker at or before
				// matchIndex is the one at matchIndex itself. Its partner, found backwards, gives
				// the argument list.
				closeIndex = line.LastIndexOf(close, matchIndex);

				int openIndex = z_a649.z_a711(line, closeIndex, bracketType);

				if (openIndex > -1)
				{
					// typeName is what z_a649.z_a740 returns for the text before the open bracket.
					// typeIndex is its last occurrence before the bracket, and the replaced span
					// begins there.
					string typeName = z_a649.z_a740(line.Substring(0, openIndex));

					if (typeName.Length > 0)
					{
						int typeIndex = line.LastIndexOf(typeName, openIndex);

						string typeArguments = z_a649.z_a742(line, openIndex, bracketType).Trim();

						if (typeArguments.Length > 0)
						{
							// VB argument text begins with 'Of ', and those three characters are
							// dropped before the split.
							if (z_a989.z_a1007 == CodeLanguage.VBCode)
							{
								typeArguments = typeArguments.Substring("Of ".Length);
							}

							string[] typeArgumentList = z_a649.z_a699(typeArguments, ',');

							// Exactly two type arguments are required; any other count leaves the
							// line as it is.
							if (typeArgumentList.Length == 2)
							{
								string elementType;

								if (collectionName == "KeyCollection")
								{
									elementType = typeArgumentList[0].Trim();
								}
								else
								{
									elementType = typeArgumentList[1].Trim();
								}

								string replacement;

								if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
								{
									// C++ handle types carry a trailing '^'. It is stripped along
									// with spaces, so 'String^ ' gives 'String'.
									replacement = "java.util.Iterator" + open + elementType.TrimEnd('^', ' ') + close;
								}
								else
								{
									replacement = "java.util.Iterator" + open + elementType + close;
								}

								int endIndex;

								// endIndex covers the whole match. For
								// '>.KeyCollection.Enumerator' with '.' as separator it is
								// matchIndex + 1 + 1 + 13 + 1 + 10, the pattern's 26 characters.
								endIndex = (((matchIndex + close.Length) + separator.Length) + collectionName.Length) + separator.Length + "Enumerator".Length;

								z_a649.z_a689(ref line, typeIndex, endIndex - typeIndex, replacement);
							}
						}
					}
				}
			}
		}

		// Bare KeyCollection and ValueCollection become java.util.Set of the chosen type argument.
		// Any '.Enumerator' forms were already rewritten by the previous loop, so they no longer
		// match here.
		foreach (string collectionName in collectionNames)
		{
			int matchIndex, closeIndex, typeIndex;
			matchIndex = -1;
			while ((matchIndex = z_a649.z_a701(line, close + separator + collectionName, matchIndex + 1, false, true)) > -1)
			{
				closeIndex = line.LastIndexOf(close, matchIndex);

				int openIndex = z_a649.z_a711(line, closeIndex, bracketType);
				if (openIndex > -1)
				{
					string typeName = z_a649.z_a740(line.Substring(0, openIndex));
					if (typeName.Length > 0)
					{
						typeIndex = line.LastIndexOf(typeName, openIndex);

						string typeArguments = z_a649.z_a742(line, openIndex, bracketType).Trim();
						if (typeArguments.Length > 0)
						{
							if (z_a989.z_a1007 == CodeLanguage.VBCode)
							{
								typeArguments = typeArguments.Substring("Of ".Length);
							}

							string[] typeArgumentList = z_a649.z_a699(typeArguments, ',');

							if (typeArgumentList.Length == 2)
							{
								string elementType;

								if (collectionName == "KeyCollection")
								{
									elementType = typeArgumentList[0].Trim();
								}
								else
								{
									elementType = typeArgumentList[1].Trim();
								}

								string replacement;
								if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
								{
									replacement = "java.util.Set" + open + elementType.TrimEnd('^', ' ') + close;
								}
								else
								{
									replacement = "java.util.Set" + open + elementType + close;
								}

								int endIndex;

								// endIndex stops right after the collection name. For
								// '>.ValueCollection' it is matchIndex + 1 + 1 + 15.
								endIndex = ((matchIndex + close.Length) + separator.Length) + collectionName.Length;

								z_a649.z_a689(ref line, typeIndex, endIndex - typeIndex, replacement);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Offers thread members one at a time to z_a546.z_a548 at memberIndex and stops at the first
	/// call that returns true. Abort() is paired with Java's stop(). Start() is offered last, and
	/// its result is not checked.
	/// </summary>
	internal static void ConvertThreadMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "IsAlive", "isAlive()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Join(", "join("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Interrupt()", "interrupt()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Suspend()", "suspend()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Resume()", "resume()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Abort()", "stop()"))
		{
			return;
		}
		z_a546.z_a548(ref line, memberIndex, "Start()", "start()");
	}

	/// <summary>
	/// When the text before startIndex ends with '(Object)', '(' + typeName + ')' is put in front
	/// of variableName. The indices are then shifted so they still bracket the variable. Example:
	/// startIndex 8 with typeName 'Foo' gives startIndex 8 + 1 + 3 + 1 = 13, and endIndex 13 +
	/// variableName.Length. In any other case the line and both indices stay unchanged.
	/// </summary>
	internal static void InsertObjectCast(ref string line, string variableName, string typeName, ref int startIndex, ref int endIndex)
	{
		//fixes things like 'TheObject(Object).TheMethod':
		//(this portion needs to run before the one method call test below)

		if (line.Substring(0, startIndex).TrimEnd().EndsWith("(Object)"))
		{
			z_a649.z_a689(ref line, startIndex, variableName.Length, "(" + typeName + ")" + variableName);

			startIndex = startIndex + ("(".Length + typeName.Length + ")".Length);
			endIndex = startIndex + variableName.Length;
		}
	}

	/// <summary>
	/// Tries StringBuilder members at memberIndex in a fixed order and returns after the first that
	/// applies. 'AppendLine()' is offered before 'Append', which is its text prefix. AppendFormat,
	/// Length and Remove need argument-aware rewrites and are handled inline. The indexer accessor
	/// names differ by language: getItem/setItem for C++ and getChars/setChars otherwise.
	/// </summary>
	internal static void ConvertStringBuilderMember(ref string line, string variableName, int variableIndex, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "Replace", "replace"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Insert", "insert"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "AppendLine()", "append(\"\\n\")"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Append", "append"))
		{
			return;
		}

		// AppendFormat is only converted when there are at least two arguments and the first is a
		// plain string literal; otherwise the method returns with the line untouched.
		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".AppendFormat("))
		{
			int openIndex = line.IndexOf('(', memberIndex);

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round);

				if (arguments.Length == 0)
				{
					return;
				}

				string[] argumentList = z_a649.z_a699(arguments, ',');

				if (argumentList.Length < 2)
				{
					return;
				}

				string format = argumentList[0].Trim();

				if (!format.StartsWith("\"") || !format.EndsWith("\""))
				{
					return;
				}

				// The extra ')' is inserted at closeIndex, in front of the call's own ')'. The new
				// ')' closes String.format and the old one closes append.
				line = line.Insert(closeIndex, ")");

				string javaFormat = ConvertFormatString(format);

				// The format literal lies after openIndex, so changing its length leaves the span
				// from variableIndex through the '(' valid for the final step.
				z_a649.z_a690(ref line, format, javaFormat, false);

				// The span from variableIndex through the opening '(' becomes variableName +
				// '.append(String.format(', so 'sb.AppendFormat(' turns into
				// 'sb.append(String.format('.
				z_a649.z_a689(ref line, variableIndex, (1 + openIndex) - variableIndex, variableName + ".append(String.format(");
			}

			return;
		}

		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			if (z_a546.z_a548(ref line, memberIndex, "getItem(", "charAt("))
			{
				return;
			}
			if (z_a546.z_a548(ref line, memberIndex, "setItem(", "setCharAt("))
			{
				return;
			}
		}
		else
		{
			if (z_a546.z_a548(ref line, memberIndex, "getChars(", "charAt("))
			{
				return;
			}
			if (z_a546.z_a548(ref line, memberIndex, "setChars(", "setCharAt("))
			{
				return;
			}
		}

		// When z_a546.z_a553 reports .Length as assigned, the operator and value it found go to
		// z_a546.z_a552 with 'setLength'. A plain read is offered as length() instead.
		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".Length"))
		{
			string assignedValue, assignmentOperator;
			if (z_a546.z_a553(line, "Length", memberIndex + 1, out assignedValue, out assignmentOperator))
			{
				z_a546.z_a552(ref line, "Length", memberIndex + 1, assignmentOperator, assignedValue, "setLength");
			}
			else
			{
				z_a546.z_a548(ref line, memberIndex, "Length", "length()");
			}

			return;
		}

		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".Remove("))
		{
			int openIndex = line.IndexOf("(", memberIndex);

			string arguments = z_a649.z_a742(line, openIndex, BracketType.Round);

			// Only a Remove call with argument text is converted; empty parentheses leave the line
			// as it is.
			if (arguments.Length > 0)
			{
				string[] argumentList = z_a649.z_a699(arguments, ',');

				// Remove(pos, 1) maps to deleteCharAt. Other Remove calls keep their arguments and
				// become delete. Java's delete takes an end index rather than a count, so the
				// second argument becomes the start plus the count.
				if ((argumentList.Length == 2) && (argumentList[1].Trim() == "1"))
				{
					string position = argumentList[0].Trim();

					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

					// The span from memberIndex through the closing bracket is replaced, so the
					// '1' count disappears along with '.Remove'.
					z_a649.z_a689(ref line, memberIndex, (1 + closeIndex) - memberIndex, ".deleteCharAt(" + position + ")");

					return;
				}

				if (argumentList.Length == 2)
				{
					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

					// Worked example: 'sb.Remove(2, 3)' has its argument text rebuilt as '2, 2 +
					// 3' first, and then '.Remove' becomes '.delete', giving 'sb.delete(2, 2 +
					// 3)'. A single-argument Remove only gets the rename.
					z_a649.z_a689(ref line, openIndex + 1, (closeIndex - openIndex) - 1, argumentList[0].Trim() + ", " + argumentList[0].Trim() + " + " + argumentList[1].Trim());
				}

				z_a649.z_a689(ref line, memberIndex, ".Remove".Length, ".delete");
			}
		}
	}

	/// <summary>
	/// Delegates to ConvertCommonCollectionMember and discards its result.
	/// </summary>
	internal static void ConvertCollectionMember(ref string line, int memberIndex)
	{
		ConvertCommonCollectionMember(ref line, memberIndex);
	}

	internal static void ConvertExceptionMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "Message", "getMessage()"))
		{
			return;
		}

		// This result is not checked. The getCause() patterns below are therefore offered at the
		// same memberIndex and can match text this call produced, such as 'getCause().Message'.
		z_a546.z_a548(ref line, memberIndex, "InnerException", "getCause()");

		if (z_a546.z_a548(ref line, memberIndex, "getCause().Message", "getCause().getMessage()"))
		{
			return;
		}

		z_a546.z_a548(ref line, memberIndex, "getCause().InnerException", "getCause().getCause()");
	}

	/// <summary>
	/// Offers LinkedList and Queue members before falling back to the common collection members.
	/// The common list contains 'Add' and 'Remove', which are text prefixes of AddFirst, AddLast,
	/// RemoveFirst and RemoveLast, so the specific names come first. First.Value and Last.Value
	/// pair with getFirst() and getLast(); Enqueue and Dequeue pair with offer and poll.
	/// </summary>
	internal static void ConvertLinkedListMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "AddFirst(", "addFirst("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "AddLast(", "addLast("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "First.Value", "getFirst()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Last.Value", "getLast()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "RemoveFirst(", "removeFirst("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "RemoveLast(", "removeLast("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Peek", "peek"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Enqueue", "offer"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Dequeue", "poll"))
		{
			return;
		}
		ConvertCommonCollectionMember(ref line, memberIndex);
	}

	internal static void ConvertStackMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "Peek", "peek"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Pop", "pop"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Push", "push"))
		{
			return;
		}
		// 'Count == 0' is offered as Java's empty() before the fallback, which would otherwise
		// pair it with isEmpty().
		if (z_a546.z_a548(ref line, memberIndex, "Count == 0", "empty()"))
		{
			return;
		}
		ConvertCommonCollectionMember(ref line, memberIndex);
	}

	/// <summary>
	/// MoveNext() pairs with hasNext() and Current with next(). Current is offered only when
	/// MoveNext() did not match.
	/// </summary>
	internal static void ConvertEnumeratorMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "MoveNext()", "hasNext()"))
		{
			return;
		}
		z_a546.z_a548(ref line, memberIndex, "Current", "next()");
	}

	/// <summary>
	/// 'Add(' is offered as put( before the common members, because the common list pairs Add with
	/// add. 'Values.GetEnumerator()' is offered before 'Values', and 'Keys.GetEnumerator()' before
	/// 'Keys', since the shorter names are text prefixes of the longer ones. The indexer accessors
	/// getItem and setItem pair with get and put.
	/// </summary>
	internal static void ConvertDictionaryMember(ref string line, string variableName, int variableIndex, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "Add(", "put("))
		{
			return;
		}
		if (ConvertCommonCollectionMember(ref line, memberIndex))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "ContainsKey", "containsKey"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "ContainsValue", "containsValue"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "GetEnumerator()", "entrySet().iterator()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Values.GetEnumerator()", "values().iterator()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Values", "values()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Keys.GetEnumerator()", "keySet().iterator()"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Keys", "keySet()"))
		{
			return;
		}

		if (z_a546.z_a548(ref line, memberIndex, "getItem(", "get("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "setItem(", "put("))
		{
			return;
		}

		// Converts 'd.TryGetValue(key, out v)' into an assignment from d.get(key), shaped by
		// context. A statement that starts with the call becomes 'v = d.get(key)'. A call preceded
		// by '!' gets an extra pair of parentheses around '(v = d.get(key)) != null', so the
		// negation covers the whole test. Anywhere else the call becomes '(v = d.get(key)) !=
		// null'. Only a two-argument call whose second argument starts with 'out ' is handled.
		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".TryGetValue("))
		{
			int openIndex = line.IndexOf('(', memberIndex);

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a700(arguments, ',');

					if (argumentList.Length == 2)
					{
						string key = argumentList[0].Trim();
						string outArgument = argumentList[1].Trim();

						if (outArgument.StartsWith("out "))
						{
							// valueName is the text after 'out ', i.e. from the fourth character
							// on.
							string valueName = outArgument.Substring("out".Length + 1);

							string replacement;

							if (line.TrimStart().StartsWith(variableName + ".TryGetValue("))
							{
								replacement = valueName + " = " + variableName + ".get(" + key + ")";
							}
							else if (z_a649.z_a732(line, variableIndex - 1) == '!')
							{
								replacement = "((" + valueName + " = " + variableName + ".get(" + key + ")) != null)";
							}
							else
							{
								replacement = "(" + valueName + " = " + variableName + ".get(" + key + ")) != null";
							}

							//it is valid Java to use a Map's get method in this way:
							z_a649.z_a689(ref line, variableIndex, (1 + closeIndex) - variableIndex, replacement);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles two separate cases for the expression between startIndex and endIndex. First case: a
	/// primitive cast such as '(int)' sits just before or at startIndex. It is rewritten as a cast
	/// to the wrapper name from z_a392.z_a423, followed by a primitive-value call such as
	/// 'intValue()', and both indices are moved. Second case, only when no such cast exists and
	/// skipMonitorCalls is false: a whole-line Monitor.Wait, Pulse or PulseAll statement is rebuilt
	/// as a wait, notify or notifyAll call on its argument.
	/// </summary>
	internal static void ConvertPrimitiveWrapperCast(ref string line, bool skipMonitorCalls, ref int startIndex, ref int endIndex)
	{
		string textBefore = line.Substring(0, startIndex).TrimEnd();

		// castAt is only checked when no cast comes before the expression, so a preceding cast
		// wins.
		bool castBefore = (textBefore.EndsWith("(boolean)") || textBefore.EndsWith("(byte)") || textBefore.EndsWith("(char)") || textBefore.EndsWith("(double)") || textBefore.EndsWith("(float)") || textBefore.EndsWith("(int)") || textBefore.EndsWith("(long)") || textBefore.EndsWith("(short)"));

		bool castAt;
		if (castBefore)
		{
			castAt = false;
		}
		else
		{
			string textAfter = line.Substring(startIndex);
			castAt = (textAfter.StartsWith("(boolean)") || textAfter.StartsWith("(byte)") || textAfter.StartsWith("(char)") || textAfter.StartsWith("(double)") || textAfter.StartsWith("(float)") || textAfter.StartsWith("(int)") || textAfter.StartsWith("(long)") || textAfter.StartsWith("(short)"));
		}

		if (castAt || castBefore)
		{
			int openIndex, closeIndex;
			if (castAt)
			{
				openIndex = line.IndexOf('(', startIndex);
				closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			}
			else
			{
				// For a preceding cast, the last ')' before startIndex is the cast's closing
				// bracket, and its partner is found backwards.
				closeIndex = line.LastIndexOf(')', startIndex);
				openIndex = z_a649.z_a711(line, closeIndex, BracketType.Round);
			}

			string primitiveType = line.Substring(openIndex + 1, (closeIndex - openIndex) - 1).Trim();
			string wrapperType;
			if (z_a989.z_a1007 == CodeLanguage.VBCode)
			{
				wrapperType = "TangibleTempFlag_" + z_a392.z_a423(primitiveType);
			}
			else
			{
				wrapperType = z_a392.z_a423(primitiveType);
			}
			// valueMethod is the primitive name plus 'Value()', e.g. 'int' gives 'intValue()'.
			string valueMethod = primitiveType + "Value()";

			// The suffix is inserted at endIndex first. It lies after the cast, so the cast
			// indices found above stay valid for the next step.
			line = line.Insert(endIndex, ")." + valueMethod);

			// The cast '(p)' becomes '((W)'. The extra '(' is closed by the ')' at the start of
			// the suffix inserted above.
			z_a649.z_a689(ref line, openIndex, (1 + closeIndex) - openIndex, "((" + wrapperType + ")");

			int oldStartIndex = startIndex;
			// Both indices grow by 1 plus the wrapper name's length minus the primitive's length,
			// accounting for the extra '(' and the longer name. Example: a 3-character primitive
			// and a 7-character wrapper name shift both indices by 5.
			startIndex = startIndex + (1 + (wrapperType.Length - primitiveType.Length));
			endIndex = endIndex + (startIndex - oldStartIndex);
		}
		else if (line.Contains("Monitor.") && (!skipMonitorCalls))
		{
			// z_a649.z_a726 and z_a649.z_a709 locate the round bracket around startIndex. The call
			// must then close at the end of the line, optionally followed by a single ';'.
			if (z_a649.z_a726(line, startIndex, BracketType.Round))
			{
				int openIndex = z_a649.z_a709(line, startIndex, BracketType.Round);
				if (openIndex > -1)
				{
					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

					if ((closeIndex == (line.Length - 1)) || ((closeIndex == (line.Length - 2)) && (line[line.Length - 1] == ';')))
					{
						string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

						if (arguments.Length > 0)
						{
							string trimmedLine = line.Trim();
							// Spaces are removed from both the line and the arguments, so
							// 'Monitor.Wait( o )' still matches 'Monitor.Wait(o)'. The call must
							// make up the entire trimmed line.
							string compactLine = trimmedLine.TrimEnd(new char[] {';'}).Replace(" ", "");
							string compactArguments = arguments.Replace(" ", "");

							if ((compactLine == "System.Threading.Monitor.Wait(" + compactArguments + ")") || (compactLine == "Monitor.Wait(" + compactArguments + ")"))
							{
								string[] argumentList = z_a649.z_a699(arguments, ',');

								// One argument gives 'o.wait()'. Two give 'o.wait(t)', with the
								// second argument passed through. The text before the statement
								// comes from z_a649.z_a663.
								if (argumentList.Length == 1)
								{
									line = z_a649.z_a663(line) + arguments + ".wait()";
								}
								else
								{
									line = z_a649.z_a663(line) + argumentList[0].Trim() + ".wait(" + argumentList[1].Trim() + ")";
								}
							}
							else if (z_a779.z_a827(arguments))
							{
								if ((compactLine == "System.Threading.Monitor.Pulse(" + compactArguments + ")") || (compactLine == "Monitor.Pulse(" + compactArguments + ")"))
								{
									line = z_a649.z_a663(line) + arguments + ".notify()";
								}
								else if ((compactLine == "System.Threading.Monitor.PulseAll(" + compactArguments + ")") || (compactLine == "Monitor.PulseAll(" + compactArguments + ")"))
								{
									line = z_a649.z_a663(line) + arguments + ".notifyAll()";
								}
							}

							// Whenever argument text was found, a non-VB line that does not end in
							// ';' gets one appended. This happens even if no Monitor pattern
							// matched.
							if ((z_a989.z_a1007 != CodeLanguage.VBCode) && (!line.EndsWith(";")))
							{
								line = line + ";";
							}
						}
					}
				}
			}
		}
	}

	internal static void ConvertRandomMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "Next", "nextInt"))
		{
			int openIndex = line.IndexOf('(', memberIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 2)
					{
						if (argumentList[0].Trim() == "0")
						{
							string upperBound = argumentList[1].Trim();

							z_a649.z_a689(ref line, openIndex + 1, (closeIndex - openIndex) - 1, upperBound);
						}
						else
						{
							z_a513.z_a526(CommentKind.ToDo, "There is no two-argument version of 'nextInt' in Java:");
						}
					}
				}
			}

			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "NextDouble", "nextDouble"))
		{
			return;
		}
		z_a546.z_a548(ref line, memberIndex, "NextBytes", "nextBytes");
	}

	/// <summary>
	/// Wraps a Decimal value in 'new java.math.BigDecimal(...)'. For a construction, the value is
	/// the first bracketed text after startIndex. Otherwise z_a779.z_a820 is applied to the
	/// expression, and the value is whatever follows ' = ' right after endIndex. Only values that
	/// z_a989.z_a1035 accepts are wrapped. When no value position was found and the expression is
	/// not a construction, the equality conversion and then the relational conversion run instead.
	/// </summary>
	internal static void ConvertDecimalUsage(ref string line, string expression, bool isStaticReference, ref int startIndex, ref int endIndex)
	{
		//if making a BigDecimal type:
		string value = "";

		int valueIndex = -1;

		// && binds tighter than ||, so an occurrence preceded by '.' counts as a construction even
		// when isStaticReference is false.
		bool isConstruction = isStaticReference && expression.StartsWith(z_a1125.z_a1184) || expression.Contains("." + z_a1125.z_a1184);

		if (isConstruction)
		{
			int openIndex = line.IndexOf('(', startIndex);

			if (openIndex > -1)
			{
				value = z_a649.z_a742(line, openIndex, BracketType.Round);

				// valueIndex is the first occurrence of the value text after the bracket, which is
				// where the wrapped form will go.
				valueIndex = line.IndexOf(value, openIndex);
			}
		}
		else
		{
			z_a779.z_a820(ref line, expression);

			// Only an assignment written with single spaces, exactly ' = ', directly after the
			// expression is picked up. The value is the operand z_a649.z_a679 returns after the
			// '='.
			if (line.Substring(endIndex).StartsWith(" = "))
			{
				int equalsIndex = line.IndexOf('=', endIndex);

				value = z_a649.z_a679(line, equalsIndex, true, false).Trim();

				valueIndex = line.IndexOf(value, equalsIndex);
			}
		}

		if (valueIndex > -1)
		{
			if (z_a989.z_a1035(value))
			{
				// A VB decimal literal may carry the '@' type character right after it. That
				// character is removed before wrapping, so '5@' becomes 'new
				// java.math.BigDecimal(5)'.
				if ((z_a989.z_a1007 == CodeLanguage.VBCode) && ((valueIndex + value.Length < line.Length) && (line[valueIndex + value.Length] == '@')))
				{
					line = line.Remove(valueIndex + value.Length, 1);
				}

				z_a649.z_a689(ref line, valueIndex, value.Length, "new java.math.BigDecimal(" + value + ")");
			}
		}
		else if (!isConstruction)
		{
			//fixes things like Object.new() -> new Object()
			z_a392.z_a404(ref line, expression, "", z_a392.z_a403, ref startIndex, ref endIndex);

			bool usesStringHelper = false;
			// If the equality conversion applies, the relational conversion is skipped.
			if (ConvertEqualityOperator(ref line, expression, false, ref usesStringHelper, startIndex, endIndex))
			{
				return;
			}

			ConvertRelationalOperator(ref line, expression, false, startIndex, endIndex);
		}
	}

	internal static void ConvertFieldInfoMember(ref string line, int memberIndex)
	{
		z_a546.z_a548(ref line, memberIndex, "SetValue(", "set(");
	}

	internal static void ConvertConstructorInfoMember(ref string line, int memberIndex)
	{
		z_a546.z_a548(ref line, memberIndex, "Invoke(", "newInstance(");
	}

	/// <summary>
	/// Each pattern includes its '(', which keeps 'GetField(' from matching 'GetFields(' and
	/// 'GetMethod(' from matching 'GetMethods('. That is why the singular forms can safely be
	/// offered first.
	/// </summary>
	internal static void ConvertTypeMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "GetField(", "getField("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "GetFields(", "getFields("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "GetMethod(", "getMethod("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "GetMethods(", "getMethods("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "GetConstructor(", "getConstructor("))
		{
			return;
		}
		z_a546.z_a548(ref line, memberIndex, "GetConstructors(", "getConstructors(");
	}

	internal static void ConvertNullableUsage(ref string line, string variableName, string typeArguments, bool isNullable, bool isMethodCall, StringBuilder output, string typeName, VariableReturnsNullableDelegate variableReturnsNullable, MethodReturnsNullableDelegate methodReturnsNullable, ref int startIndex, ref int endIndex)
	{
		if (isNullable)
		{
			//finds things like vars.List<Float>(Of Float)
			char nextChar;
			if (endIndex == line.Length)
			{
				nextChar = '\0';
			}
			else
			{
				nextChar = z_a649.z_a731(line, endIndex);
			}

			if ((nextChar != '.') && (nextChar != '[') && (nextChar != '('))
			{
				string textBefore = line.Substring(0, startIndex).TrimEnd();

				bool isBitwise = false;
				bool isArithmetic = false;
				bool isComparison = false;

				//if being used in a bitwise, arithmetic or comparison operation:
				if (textBefore.EndsWith("&") && (!textBefore.EndsWith("&&")))
				{
					isBitwise = true;
				}
				else if (textBefore.EndsWith("|") && (!textBefore.EndsWith("||")))
				{
					isBitwise = true;
				}
				else if (textBefore.EndsWith("+") || textBefore.EndsWith("-") || textBefore.EndsWith("/") || textBefore.EndsWith("*"))
				{
					isArithmetic = true;
				}
				else if (textBefore.EndsWith("==") || textBefore.EndsWith("!=") || textBefore.EndsWith(">=") || textBefore.EndsWith("<=") || textBefore.EndsWith("<"))
				{
					isComparison = true;
				}
				else if (textBefore.EndsWith(">"))
				{
					int closeAngleIndex = line.LastIndexOf(">", startIndex);

					int openAngleIndex = z_a649.z_a711(line, closeAngleIndex, BracketType.Angle);

					bool isNullableDeclaration = false;

					if (openAngleIndex > -1)
					{
						if (line.Substring(0, openAngleIndex).TrimEnd().EndsWith("Nullable"))
						{
							isNullableDeclaration = true;
						}
					}

					if (!isNullableDeclaration)
					{
						isComparison = true;
					}
				}

				// The text after the variable is only inspected when nothing was found before it,
				// and when the occurrence is not itself a member, index or call result (previous
				// character '.', ']' or ')').
				if ((endIndex < line.Length) && !isBitwise && !isComparison && !isArithmetic)
				{
					char previousChar;
					if (startIndex == 0)
					{
						previousChar = '\0';
					}
					else
					{
						previousChar = z_a649.z_a732(line, startIndex - 1);
					}

					if ((previousChar != '.') && (previousChar != ']') && (previousChar != ')'))
					{
						string textAfter = line.Substring(endIndex).TrimStart();

						if (textAfter.StartsWith("&") && (!textAfter.StartsWith("&&")))
						{
							isBitwise = true;
						}
						else if (textAfter.StartsWith("|") && (!textAfter.StartsWith("||")))
						{
							isBitwise = true;
						}
						else if (textAfter.StartsWith("+") || textAfter.StartsWith("-") || textAfter.StartsWith("/") || textAfter.StartsWith("*"))
						{
							isArithmetic = true;
						}
						else
						{
							string comparisonOperator = "";
							// Two-character operators are tested before their one-character
							// prefixes, so '>=' is never taken as '>'.
							if (textAfter.StartsWith("=="))
							{
								comparisonOperator = "==";
							}
							else if (textAfter.StartsWith("!="))
							{
								comparisonOperator = "!=";
							}
							else if (textAfter.StartsWith(">="))
							{
								comparisonOperator = ">=";
							}
							else if (textAfter.StartsWith(">"))
							{
								comparisonOperator = ">";
							}
							else if (textAfter.StartsWith("<="))
							{
								comparisonOperator = "<=";
							}
							else if (textAfter.StartsWith("<"))
							{
								comparisonOperator = "<";
							}
							else
							{
								comparisonOperator = "";
							}

							if (comparisonOperator.Length > 0)
							{
								int operatorIndex = line.IndexOf(comparisonOperator, endIndex);

								// A comparison is only reported when the right operand is
								// non-empty and not z_a1125.z_a1199.
								string operand = z_a649.z_a679(line, operatorIndex + comparisonOperator.Length - 1, true, false).Trim();

								if ((operand.Length > 0) && (operand != z_a1125.z_a1199))
								{
									isComparison = true;
								}
							}
						}
					}
				}

				if (isComparison)
				{
					z_a513.z_a526(CommentKind.ToDo, "Comparisons involving nullable type instances are not converted to null-value logic:");
				}
				else if (isArithmetic)
				{
					z_a513.z_a526(CommentKind.ToDo, "Arithmetic operations involving nullable type instances are not converted to null-value logic:");
				}
				else if (isBitwise)
				{
					z_a513.z_a526(CommentKind.ToDo, "Bitwise operations involving nullable type instances are not converted to null-value logic:");
				}
			}
		}

		//fixes .HasValue
		if ((endIndex < line.Length) && line.Substring(endIndex).StartsWith(".HasValue"))
		{
			// '.HasValue == true' is first reduced to '.HasValue', so both spellings reach the
			// same rewrite.
			z_a649.z_a690(ref line, ".HasValue == true", ".HasValue", true, false, true);

			if ((startIndex > 0) && (z_a649.z_a732(line, startIndex - 1) == '!'))
			{
				int negationIndex = line.LastIndexOf('!', startIndex);

				// lastIndex is the final character of '.HasValue'. For '!x.HasValue' (startIndex
				// 1, endIndex 2) it is 2 + 9 - 1 = 10, and the span from the '!' at 0 covers all
				// 11 characters, giving 'x == null'.
				int lastIndex = (endIndex + ".HasValue".Length) - 1;

				z_a649.z_a689(ref line, negationIndex, (1 + lastIndex) - negationIndex, variableName + " == null");
			}
			else
			{
				// Without a preceding '!', only '.HasValue' is replaced, so 'x.HasValue' becomes
				// 'x != null'.
				z_a649.z_a689(ref line, endIndex, ".HasValue".Length, " != null");
			}

			return;
		}

		else if (isNullable && (endIndex < line.Length) && line.Substring(endIndex).StartsWith(".Value"))
		{
			// '.Value' (six characters) is deleted only for nullable variables, leaving the
			// variable itself in its place.
			line = line.Remove(endIndex, ".Value".Length);
			return;
		}
		//fixes .GetValueOrDefault[(x)]
		else if ((endIndex < line.Length) && line.Substring(endIndex).StartsWith(".GetValueOrDefault("))
		{
			// With no argument, the default comes from z_a392.z_a424 for the underlying type,
			// falling back to 'null' when that gives "". With one argument, that argument is the
			// default: 'x.GetValueOrDefault(5)' becomes '(x == null ? 5 : x)'. With more arguments
			// the call is left unchanged.
			int openIndex = line.IndexOf('(', endIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if (closeIndex == -1)
			{
				return;
			}

			string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();
			if (arguments.Length == 0)
			{
				z_a392.z_a416(ref typeArguments);
				// The underlying type is typeArguments after z_a392.z_a416, stripped of
				// surrounding '<', '>' and spaces, so '<int>' gives 'int'.
				string underlyingType = typeArguments.TrimStart(new char[] {'<', ' '}).TrimEnd(new char[] {'>', ' '});
				string defaultValue = z_a392.z_a424(underlyingType);

				if (defaultValue.Length == 0)
				{
					defaultValue = "null";
				}

				z_a649.z_a689(ref line, startIndex, (1 + closeIndex) - startIndex, "(" + variableName + " == null ? " + defaultValue + " : " + variableName + ")");
			}
			else if (z_a649.z_a699(arguments, ',').Length == 1)
			{
				z_a649.z_a689(ref line, startIndex, (1 + closeIndex) - startIndex, "(" + variableName + " == null ? " + arguments + " : " + variableName + ")");
			}

			return;
		}

		// usesStringHelper is local here. The equality rewrite runs in non-string mode, so the
		// helper is never chosen anyway.
		bool usesStringHelper = false;
		if (ConvertEqualityOperator(ref line, variableName, false, ref usesStringHelper, startIndex, endIndex))
		{
			return;
		}

		if (!isNullable)
		{
			ConvertRelationalOperator(ref line, variableName, false, startIndex, endIndex);
		}
	}

	internal static void ConvertListMember(ref string line, int memberIndex, string typeArguments)
	{
		if (ConvertCommonCollectionMember(ref line, memberIndex))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "TrimExcess()", "trimToSize()"))
		{
			return;
		}

		string assignedValue, assignmentOperator;
		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".Capacity"))
		{
			// A Capacity read is left untouched: the method returns whether or not an assignment
			// was found.
			if (z_a546.z_a553(line, "Capacity", memberIndex + 1, out assignedValue, out assignmentOperator))
			{
				z_a546.z_a552(ref line, "Capacity", memberIndex + 1, assignmentOperator, assignedValue, "ensureCapacity");
			}
			return;
		}

		int openIndex;
		string elementType;
		// With known type arguments, 'list.ToArray()' over '<String>' becomes 'list.toArray(new
		// String[]{})'. The insertion comes first; the rename keeps the same length and lies
		// before it, so openIndex stays valid.
		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".ToArray()") && (typeArguments.Length > 0))
		{
			openIndex = line.IndexOf('(', memberIndex);
			elementType = typeArguments.TrimStart(new char[] {'<', ' '}).TrimEnd(new char[] {'>', ' '});

			line = line.Insert(openIndex + 1, "new " + elementType + "[]{}");

			z_a649.z_a689(ref line, memberIndex, ".ToArray".Length, ".toArray");

			return;
		}

		if (z_a546.z_a548(ref line, memberIndex, "getItem(", "get("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "setItem(", "set("))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "AddRange", "addAll"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "RemoveAt", "remove"))
		{
			return;
		}
		if (z_a546.z_a548(ref line, memberIndex, "Insert", "add"))
		{
			return;
		}

		// Java's removeRange takes an exclusive end index rather than a count, so the second
		// argument becomes the start plus the count. When z_a779.z_a805 accepts both texts, their
		// z_a779.z_a809 values are summed into one number. Otherwise the sum is written out, so
		// 'RemoveRange(i, n)' becomes 'removeRange(i, n + i)'.
		if ((memberIndex < line.Length) && line.Substring(memberIndex).StartsWith(".RemoveRange("))
		{
			openIndex = line.IndexOf("(", memberIndex);

			string arguments = z_a649.z_a742(line, openIndex, BracketType.Round);

			if (arguments.Length > 0)
			{
				string[] argumentList = z_a649.z_a699(arguments, ',');

				if (argumentList.Length == 2)
				{
					string fromIndex = argumentList[0].Trim();

					string count = argumentList[1].Trim();

					string toIndex;

					if (z_a779.z_a805(count) && z_a779.z_a805(fromIndex))
					{
						int sum;
						sum = z_a779.z_a809(count) + z_a779.z_a809(fromIndex);
						toIndex = sum.ToString();
					}
					else
					{
						toIndex = count + " + " + fromIndex;
					}

					string newArguments = fromIndex + ", " + toIndex;

					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

					// The arguments are rewritten before the name. The name sits to their left and
					// keeps its length, so openIndex and closeIndex stay valid.
					z_a649.z_a689(ref line, openIndex + 1, (closeIndex - openIndex) - 1, newArguments);

					z_a649.z_a689(ref line, memberIndex, ".RemoveRange".Length, ".removeRange");
				}
			}
		}
	}

	/// <summary>
	/// Turns MessageBox.Show into JOptionPane.showConfirmDialog after folding C++ and
	/// namespace-qualified spellings and mapping DialogResult constants to JOptionPane option
	/// constants. The arguments are mapped by count. When MessageBoxButtons appears fourth, the
	/// first argument is taken as an owner and kept in front; in every other layout null is passed
	/// as the parent, except in the plain three-argument case. Calls using RetryCancel or
	/// AbortRetryIgnore, or with more than five arguments, are left unchanged.
	/// </summary>
	internal static void ConvertMessageBox(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a692(ref line, "System::Windows::Forms::MessageBox", "MessageBox", true, false, true);
			z_a649.z_a692(ref line, "System::Windows::Forms::DialogResult", "DialogResult", true, false, true);
			z_a649.z_a692(ref line, "System::Windows::Forms::MessageBoxButtons", "MessageBoxButtons", true, false, true);
			z_a649.z_a692(ref line, "System::Windows::Forms::MessageBoxIcon", "MessageBoxIcon", true, false, true);
			z_a649.z_a692(ref line, "MessageBox::Show", "MessageBox.Show", true, false, true);
			z_a649.z_a692(ref line, "DialogResult::", "DialogResult.", true, false, true);
			z_a649.z_a692(ref line, "MessageBoxButtons::", "MessageBoxButtons.", true, false, true);
			z_a649.z_a692(ref line, "MessageBoxIcon::", "MessageBoxIcon.", true, false, true);
		}

		z_a649.z_a692(ref line, "System.Windows.Forms.MessageBox", "MessageBox", true, false, false);
		z_a649.z_a692(ref line, "System.Windows.Forms.DialogResult", "DialogResult", true, false, false);
		z_a649.z_a692(ref line, "System.Windows.Forms.MessageBoxButtons", "MessageBoxButtons", true, false, false);
		z_a649.z_a692(ref line, "System.Windows.Forms.MessageBoxIcon", "MessageBoxIcon", true, false, false);

		z_a649.z_a692(ref line, "DialogResult.OK", "JOptionPane.OK_OPTION", true, false, false);
		z_a649.z_a692(ref line, "DialogResult.Cancel", "JOptionPane.CANCEL_OPTION", true, false, false);
		z_a649.z_a692(ref line, "DialogResult.Yes", "JOptionPane.YES_OPTION", true, false, false);
		z_a649.z_a692(ref line, "DialogResult.No", "JOptionPane.NO_OPTION", true, false, false);

		// Only the first MessageBox.Show occurrence is considered, and only when '(' follows it
		// immediately.
		int showIndex = z_a649.z_a702(line, "MessageBox.Show", 0, false, true);

		if ((showIndex == -1) || (z_a649.z_a731(line, showIndex + "MessageBox.Show".Length) != '('))
		{
			return;
		}

		int openIndex = line.IndexOf("(", showIndex);

		int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
		if (closeIndex == -1)
		{
			return;
		}

		string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();
		if (arguments.Length == 0)
		{
			return;
		}

		// These two button sets have no case in GetOptionType, so the call is left for manual
		// conversion.
		if (arguments.Contains("MessageBoxButtons.RetryCancel") || arguments.Contains("MessageBoxButtons.AbortRetryIgnore"))
		{
			return;
		}

		string[] argumentList = z_a649.z_a699(arguments, ',');

		if (argumentList.Length > 5)
		{
			return;
		}

		string newArguments = "";
		switch (argumentList.Length)
		{
			case 1:

				// One argument: parent null, the text, an empty title and DEFAULT_OPTION.
				// 'MessageBox.Show(msg)' becomes 'JOptionPane.showConfirmDialog(null, msg, "",
				// JOptionPane.DEFAULT_OPTION)'.
				newArguments = "null, " + argumentList[0].Trim() + ", \"\"";
				newArguments += ", JOptionPane.DEFAULT_OPTION";
				break;
			case 2:

				newArguments = "null, " + argumentList[0].Trim() + ", " + argumentList[1].Trim();
				newArguments += ", JOptionPane.DEFAULT_OPTION";
				break;
			case 3:

				string optionType;

				// A third argument naming MessageBoxButtons is mapped to an option type. Otherwise
				// the three arguments (owner, text, caption) are kept as written, with
				// DEFAULT_OPTION added and no null in front.
				if (argumentList[2].Contains("MessageBoxButtons"))
				{
					optionType = GetOptionType(argumentList[2].Trim());
					newArguments = "null, " + argumentList[0].Trim() + ", " + argumentList[1].Trim() + ", " + optionType;
				}
				else
				{
					newArguments = arguments;
					newArguments += ", JOptionPane.DEFAULT_OPTION";
				}

				break;
			case 4:

				string ownerOptionType;
				string fourArgumentOptionType;

				// With four arguments, buttons in fourth place means owner, text, caption,
				// buttons. Otherwise the arguments are read as text, caption, buttons, icon, and
				// null is put in front.
				if (argumentList[3].Contains("MessageBoxButtons"))
				{
					ownerOptionType = GetOptionType(argumentList[3].Trim());
					newArguments = argumentList[0].Trim() + ", " + argumentList[1].Trim() + ", " + argumentList[2].Trim() + ", " + ownerOptionType;
				}
				else
				{
					fourArgumentOptionType = GetOptionType(argumentList[2].Trim());
					string messageType = GetMessageType(argumentList[3].Trim());
					newArguments = "null, " + argumentList[0].Trim() + ", " + argumentList[1].Trim() + ", " + fourArgumentOptionType + ", " + messageType;
				}

				break;
			case 5:

				string ownerButtons;
				string ownerIcon;

				if (argumentList[3].Contains("MessageBoxButtons"))
				{
					ownerButtons = GetOptionType(argumentList[3].Trim());
					ownerIcon = GetMessageType(argumentList[4].Trim());
					newArguments = argumentList[0].Trim() + ", " + argumentList[1].Trim() + ", " + argumentList[2].Trim() + ", " + ownerButtons + ", " + ownerIcon;
				}
				else
				{
					string buttons = GetOptionType(argumentList[2].Trim());
					string icon = GetMessageType(argumentList[3].Trim());
					newArguments = "null, " + argumentList[0].Trim() + ", " + argumentList[1].Trim() + ", " + buttons + ", " + icon;
				}

				break;
		}

		if (newArguments.Length > 0)
		{
			// The span from showIndex through the closing bracket is replaced by the new call.
			z_a649.z_a689(ref line, showIndex, (1 + closeIndex) - showIndex, "JOptionPane.showConfirmDialog(" + newArguments + ")");
		}
	}

	/// <summary>
	/// Exact-text map from MessageBoxIcon constants to JOptionPane message types. Any other text,
	/// including other icon names or different spacing, gives PLAIN_MESSAGE.
	/// </summary>
	private static string GetMessageType(string icon)
	{
		if (icon == "MessageBoxIcon.Error")
		{
			return "JOptionPane.ERROR_MESSAGE";
		}
		if (icon == "MessageBoxIcon.Question")
		{
			return "JOptionPane.QUESTION_MESSAGE";
		}
		if (icon == "MessageBoxIcon.Exclamation")
		{
			return "JOptionPane.WARNING_MESSAGE";
		}
		if (icon == "MessageBoxIcon.Information")
		{
			return "JOptionPane.INFORMATION_MESSAGE";
		}
		return "JOptionPane.PLAIN_MESSAGE";
	}

	/// <summary>
	/// Exact-text map from MessageBoxButtons constants to JOptionPane option types. Unknown text
	/// gives "".
	/// </summary>
	private static string GetOptionType(string buttons)
	{
		if (buttons == "MessageBoxButtons.OK")
		{
			return "JOptionPane.DEFAULT_OPTION";
		}
		if (buttons == "MessageBoxButtons.OKCancel")
		{
			return "JOptionPane.OK_CANCEL_OPTION";
		}
		if (buttons == "MessageBoxButtons.YesNo")
		{
			return "JOptionPane.YES_NO_OPTION";
		}
		if (buttons == "MessageBoxButtons.YesNoCancel")
		{
			return "JOptionPane.YES_NO_CANCEL_OPTION";
		}

		return "";
	}

	/// <summary>
	/// C++ forms are first turned into the dotted form, then System.Console is shortened so later
	/// patterns only need 'Console.'. Each pattern ends in '(', which keeps 'Console.Read(' from
	/// matching 'Console.ReadLine('. usesReadLine is set when a ReadLine is found, which tells
	/// ConvertLine to set up a reader.
	/// </summary>
	internal static void ConvertConsole(ref string line, ref bool usesReadLine)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a692(ref line, "System::Console", "System.Console", true, false, true);
			z_a649.z_a692(ref line, "Console::", "Console.", true, false, true);
		}

		z_a649.z_a692(ref line, "System.Console", "Console", true, false, true);

		z_a779.z_a852(ref line, "Console.WriteLine");
		z_a649.z_a692(ref line, "Console.WriteLine(", "System.out.println(", true, false, true);

		z_a779.z_a852(ref line, "Console.Read");
		z_a649.z_a692(ref line, "Console.Read(", "System.in.read(", true, false, true);

		if (z_a649.z_a702(line, "Console.ReadLine", 0, false, true) > -1)
		{
			z_a779.z_a852(ref line, "Console.ReadLine");
			z_a649.z_a692(ref line, "Console.ReadLine(", "in.readLine(", true, false, true);
			usesReadLine = true;
		}

		// Write is handled last, after WriteLine has become System.out.println, so the
		// 'Console.Write' search cannot land on a WriteLine.
		ConvertConsoleWrite(ref line);
	}

	/// <summary>
	/// Handles only the first Console.Write, and only when the trimmed line starts with it (per
	/// z_a649.z_a659) and '(' follows. A single argument becomes System.out.print. With more, the
	/// first argument must be a string literal, its placeholders are converted by
	/// ConvertFormatString, and the call becomes System.out.printf. Example, if the placeholder
	/// digits give index 0: 'Console.Write("{0} items", n)' becomes 'System.out.printf("%1$s
	/// items", n)'. Returns true only when it rewrote the call.
	/// </summary>
	private static bool ConvertConsoleWrite(ref string line)
	{
		int writeIndex = z_a649.z_a702(line, "Console.Write", 0);

		if (writeIndex > -1)
		{
			if (!z_a649.z_a659(line.TrimStart(), "Console.Write", false, true))
			{
				return false;
			}

			if (z_a649.z_a731(line, writeIndex + "Console.Write".Length) == '(')
			{
				int openIndex = line.IndexOf("(", writeIndex);

				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length == 0)
				{
					return false;
				}

				string[] argumentList = z_a649.z_a699(arguments, ',');

				if (argumentList.Length == 1)
				{
					z_a649.z_a689(ref line, writeIndex, "Console.Write".Length, "System.out.print");

					return true;
				}

				string format = argumentList[0].Trim();

				if (!format.StartsWith("\"") || !format.EndsWith("\""))
				{
					return false;
				}

				string javaFormat = ConvertFormatString(format);

				int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
				if (closeIndex == -1)
				{
					return false;
				}

				// The literal is replaced only after closeIndex is known to exist, so a call with
				// an unclosed bracket leaves the line untouched.
				z_a649.z_a690(ref line, format, javaFormat, false);

				z_a649.z_a689(ref line, writeIndex, "Console.Write".Length, "System.out.printf");

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Two arguments give 'a.compareTo(b)'. Three with the literal 'true' last give
	/// 'a.compareToIgnoreCase(b)'. Any other form is left as found. Example: 'String.Compare(x, y)'
	/// becomes 'x.compareTo(y)'.
	/// </summary>
	private static void ConvertStringCompare(ref string line)
	{
		z_a649.z_a692(ref line, "System.String.Compare", "String.Compare", true, false, true);

		if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
		{
			z_a649.z_a692(ref line, "string.Compare", "String.Compare", true, false, true);
		}

		int compareIndex = -1;

		while ((compareIndex = z_a649.z_a702(line, "String.Compare", compareIndex + 1, false, true)) > -1)
		{
			if (z_a649.z_a731(line, compareIndex + "String.Compare".Length) == '(')
			{
				int openIndex = line.IndexOf("(", compareIndex);

				int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length == 0)
				{
					continue;
				}

				string[] argumentList = z_a649.z_a699(arguments, ',');

				if (argumentList.Length == 2)
				{
					z_a649.z_a689(ref line, compareIndex, (1 + closeIndex) - compareIndex, argumentList[0].Trim() + ".compareTo(" + argumentList[1].Trim() + ")");
				}
				//the optional 3rd parm in VB.NET is 'ignore case':
				else if ((argumentList.Length == 3) && (argumentList[2].Trim() == "true"))
				{
					z_a649.z_a689(ref line, compareIndex, (1 + closeIndex) - compareIndex, argumentList[0].Trim() + ".compareToIgnoreCase(" + argumentList[1].Trim() + ")");
				}
			}
		}
	}

	/// <summary>
	/// Converts the placeholders of each String.Format( call whose first argument is a literal and
	/// renames the call. A single-argument call is only renamed. The final pass renames any
	/// remaining 'String.Format', including calls whose format is not a literal; their placeholders
	/// stay in .NET syntax.
	/// </summary>
	private static void ConvertStringFormat(ref string line)
	{
		z_a649.z_a692(ref line, "System.String.Format", "String.Format", true, false, true);

		if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
		{
			z_a649.z_a692(ref line, "string.Format", "String.Format", true, false, true);
		}

		int formatIndex = -1;

		while ((formatIndex = z_a649.z_a702(line, "String.Format", formatIndex + 1, false, true)) > -1)
		{
			if (z_a649.z_a731(line, formatIndex + "String.Format".Length) == '(')
			{
				int openIndex = line.IndexOf("(", formatIndex);

				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length == 0)
				{
					continue;
				}

				string[] argumentList = z_a649.z_a699(arguments, ',');

				if (argumentList.Length == 1)
				{
					z_a649.z_a689(ref line, formatIndex, "String.Format".Length, "String.format");
				}
				else
				{
					string format = argumentList[0].Trim();

					if (format.StartsWith("\"") && format.EndsWith("\""))
					{
						string javaFormat = ConvertFormatString(format);

						int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
						if (closeIndex == -1)
						{
							// An unclosed call ends the method here, skipping the final rename.
							return;
						}

						z_a649.z_a690(ref line, format, javaFormat, false);

						z_a649.z_a689(ref line, formatIndex, "String.Format".Length, "String.format");
					}
				}
			}
		}

		z_a649.z_a692(ref line, "String.Format", "String.format", true, false, true);
	}

	/// <summary>
	/// Converts a quoted .NET composite format literal into a quoted Java format literal. '%' is
	/// doubled first so that existing percent signs stay literal. Each
	/// '{index[,alignment][:format]}' item then becomes a positional specifier: the alignment gives
	/// the width and the '-' flag, and the format letter gives the conversion. Example: "{1,-8:F2}"
	/// becomes "%2$-8.2f" when the digits give index 1.
	/// </summary>
	private static string ConvertFormatString(string format)
	{
		// The surrounding quotes are trimmed only after '%' is doubled; they are added back on
		// return.
		string text = format.Replace("%", "%%").Trim().TrimStart(new char[] {'"'}).TrimEnd(new char[] {'"'});

		int openIndex = -1;

		// Each search resumes one past the previous item's start, inside or after the inserted
		// specifier. A specifier contains no '{', so converted text is never parsed again.
		while ((openIndex = text.IndexOf("{", openIndex + 1)) > -1)
		{
			//if literal '{', do not count as a .NET indexed expression
			if (text[openIndex + 1] == '{')
			{
				// Removing the second '{' of '{{' leaves one literal brace, and the next search
				// starts just after it.
				text = text.Remove(openIndex + 1, 1);
				continue;
			}

			int closeIndex = z_a649.z_a710(text, openIndex, BracketType.Curly);
			// An unmatched '{' or an empty item ends the conversion early and returns the text as
			// it stands.
			if (closeIndex == -1)
			{
				return text;
			}

			string item = z_a649.z_a742(text, openIndex, BracketType.Curly);

			if (item.Length == 0)
			{
				return text;
			}

			int argumentIndex = -1;
			bool foundIndex = false;
			int indexEnd = -1;
			// Reads the leading argument index: digits up to a ',' (alignment follows), a ':'
			// (kept, format follows) or up to the end of the item. For "{1,-8:F2}" the index is 1
			// and the item left over is "-8:F2".
			for (int i = 0; i < item.Length; i++)
			{
				if (!char.IsWhiteSpace(item[i]))
				{
					if (char.IsDigit(item[i]))
					{
						if (i != (item.Length - 1))
						{
							continue;
						}
						foundIndex = true;
						indexEnd = i;
					}
					else if ((item[i] == ',') || (item[i] == ':'))
					{
						foundIndex = true;
						indexEnd = i - 1;
					}
					else
					{
						break;
					}

					if (foundIndex)
					{
						argumentIndex = z_a779.z_a809(item.Substring(0, indexEnd + 1));
						item = item.Remove(0, (item[i] == ':') ? i : i + 1);
						break;
					}
				}
			}

			// Second pass over the rest of the item. A leading '-' and digits form the width; ':'
			// opens the format part; a letter picks the conversion; digits after the letter form
			// the precision.
			bool readingWidth = true;
			string width = "";
			bool afterColon = false;
			char conversion = 's';
			bool readingPrecision = false;
			string precision = "";
			bool leftAlign = false;

			for (int i = 0; i < item.Length; i++)
			{
				if (!char.IsWhiteSpace(item[i]))
				{
					if (readingWidth)
					{
						if (item[i] == '-')
						{
							leftAlign = true;
							continue;
						}
						if (char.IsDigit(item[i]))
						{
							width = width + item[i];
							continue;
						}
						readingWidth = false;
					}

					if (readingPrecision)
					{
						if (char.IsDigit(item[i]))
						{
							precision = precision + item[i];
							continue;
						}
						readingPrecision = false;
					}

					if (afterColon)
					{
						// A digit straight after ':' (as in '{0:3}') is read as precision 3 with
						// conversion 'g'.
						if (char.IsDigit(item[i]))
						{
							afterColon = false;
							conversion = 'g';
							readingPrecision = true;
							precision = item[i].ToString();
							continue;
						}
						afterColon = false;
						// readingPrecision is set before the letter is examined, so digits after
						// the letter, as in 'F2', are collected as the precision.
						readingPrecision = true;

						switch (item[i])
						{
							case 'D':
							case 'd':
								conversion = 'd';
								continue;
							case 'e':
								conversion = 'e';
								continue;
							case 'E':
								conversion = 'E';
								continue;
							case 'f':
							case 'F':
								conversion = 'f';
								continue;
							case 'G':
								conversion = 'S';
								continue;
							case 'g':
								conversion = 's';
								continue;
							case 'x':
								conversion = 'x';
								continue;
							case 'X':
								conversion = 'X';
								continue;
							default:
								z_a513.z_a526(CommentKind.ToDo, "The '" + item[i] + "' format specifier is not converted to Java:");
								z_a513.z_a532();
								continue;
						}
					}

					if (item[i] == ':')
					{
						afterColon = true;
					}
				}
			}

			// For integer and hex conversions, a precision with no width (or a width of "0") means
			// zero padding: "{0:D5}"-style input ends up with width "05", so "%1$05d".
			if ((conversion == 'd') || (conversion == 'x') || (conversion == 'X'))
			{
				// Example: '{0:X}' has neither width nor precision, so the width is cleared and
				// the result is '%1$X'.
				if ((width == "0") || (width.Length == 0))
				{
					if (precision.Length > 0)
					{
						width = "0" + precision;
						precision = "";
					}
					else
					{
						width = "";
					}
				}
			}

			// argumentIndex stays -1 when no leading index was read, which BuildFormatSpecifier
			// turns into a specifier without a position.
			string specifier = BuildFormatSpecifier(argumentIndex, width, conversion, precision, leftAlign);

			// The whole '{...}' item, braces included, is replaced; its length (1 + closeIndex -
			// openIndex) is measured in the current text.
			z_a649.z_a689(ref text, openIndex, (1 + closeIndex) - openIndex, specifier);
		}

		// '}}' pairs left after all items are converted collapse to a single '}'.
		text = text.Replace("}}", "}");

		return "\"" + text + "\"";
	}

	/// <summary>
	/// Builds '%', then an optional position with '$', an optional '-', the width, an optional '.'
	/// plus precision, and the conversion. The position is argumentIndex + 1 because Java positions
	/// start at 1 while .NET indexes start at 0. Example: index 0, width '05', conversion 'd' gives
	/// '%1$05d'; index -1 with empty width and 's' gives '%s'.
	/// </summary>
	private static string BuildFormatSpecifier(int argumentIndex, string width, char conversion, string precision, bool leftAlign)
	{
		string specifier = "%";

		if (argumentIndex > -1)
		{
			int position = argumentIndex + 1;

			specifier = specifier + position + "$";
		}

		if (leftAlign)
		{
			specifier += "-";
		}

		specifier += width;

		if (precision.Length > 0)
		{
			specifier = specifier + "." + precision;
		}

		specifier += conversion;

		return specifier;
	}

	/// <summary>
	/// Strips 'Nullable&lt;' and its matching '&gt;', leaving the inner type, so
	/// 'Nullable&lt;int&gt; x' becomes 'int x'. The closing '&gt;' is removed first, because
	/// removing the nine-character prefix first would move it.
	/// </summary>
	internal static void RemoveNullableWrappers(ref string line)
	{
		z_a649.z_a692(ref line, "System.Nullable<", "Nullable<", true, false, true);

		int nullableIndex = -1;

		while ((nullableIndex = z_a649.z_a702(line, "Nullable<", nullableIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('<', nullableIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Angle);

			line = line.Remove(closeIndex, 1);

			line = line.Remove(nullableIndex, "Nullable<".Length);
		}
	}

	/// <summary>
	/// Folds System.Char, Char and their C++ spellings into 'char.', then maps the char static
	/// members to the corresponding Character methods.
	/// </summary>
	internal static void ConvertCharMethods(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a692(ref line, "System::Char", "char", true, false, true);
			z_a649.z_a692(ref line, "Char::", "char.", true, false, true);
			z_a649.z_a692(ref line, "char::", "char.", true, false, true);
		}

		z_a649.z_a692(ref line, "System.Char", "char", true, false, true);
		z_a649.z_a692(ref line, "Char", "char", true, false, true);
		z_a649.z_a692(ref line, "char.IsControl", "Character.isISOControl", true, false, true);
		z_a649.z_a692(ref line, "char.IsDigit", "Character.isDigit", true, false, true);
		z_a649.z_a692(ref line, "char.IsLetter", "Character.isLetter", true, false, true);
		z_a649.z_a692(ref line, "char.IsLetterOrDigit", "Character.isLetterOrDigit", true, false, true);
		z_a649.z_a692(ref line, "char.IsLower", "Character.isLowerCase", true, false, true);
		z_a649.z_a692(ref line, "char.IsUpper", "Character.isUpperCase", true, false, true);
		z_a649.z_a692(ref line, "char.IsWhiteSpace", "Character.isWhitespace", true, false, true);
		z_a649.z_a692(ref line, "char.ToLower", "Character.toLowerCase", true, false, true);
		z_a649.z_a692(ref line, "char.ToString", "Character.toString", true, false, true);
		z_a649.z_a692(ref line, "char.ToUpper", "Character.toUpperCase", true, false, true);
	}

	/// <summary>
	/// Looks for 'new X' for each name in javaCollectionTypes. A brace right after the type gets
	/// '()' inserted, so both forms follow one path. A lone argument starting with 'new ' is
	/// wrapped in java.util.Arrays.asList(...). Empty parentheses followed by a brace initializer
	/// are turned, for list-like types, into Arrays.asList over an array. For map types assigned
	/// with '=', whose entries are all '{k, v}' pairs, put statements are inserted into lines after
	/// lineIndex.
	/// </summary>
	internal static void ConvertCollectionInitializers(ref string line, List<string> lines, ref int lineIndex)
	{
		foreach (string collectionType in javaCollectionTypes)
		{
			string construction = "new " + collectionType;
			int newIndex = -1;
			while ((newIndex = z_a649.z_a702(line, construction, newIndex + 1, false, true)) > -1)
			{
				int afterTypeIndex;
				string typeArguments;
				// typeArguments is the text inside '<...>' without the brackets, or "" for a raw
				// type. afterTypeIndex points just past the type either way.
				if (z_a649.z_a731(line, newIndex + construction.Length) == '<')
				{
					int openAngleIndex = line.IndexOf('<', newIndex);
					int closeAngleIndex = z_a649.z_a710(line, openAngleIndex, BracketType.Angle);
					if (closeAngleIndex == -1)
					{
						// An unmatched bracket ends the whole method, so later collection names
						// are not searched on this line.
						return;
					}
					afterTypeIndex = closeAngleIndex + 1;
					typeArguments = z_a649.z_a742(line, openAngleIndex, BracketType.Angle).Trim();
				}
				else
				{
					afterTypeIndex = newIndex + construction.Length;
					typeArguments = "";
				}

				if (z_a649.z_a731(line, afterTypeIndex) == '{')
				{
					// After '()' is inserted at afterTypeIndex, the next test sees '(' at that
					// same index.
					line = line.Insert(afterTypeIndex, "()");
				}

				if (z_a649.z_a731(line, afterTypeIndex) == '(')
				{
					int openIndex = line.IndexOf('(', afterTypeIndex);
					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
					if (closeIndex == -1)
					{
						return;
					}

					string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

					// A lone argument starting with 'new ' gets 'java.util.Arrays.asList(' before
					// it and an extra ')' after it. When z_a392.z_a422 accepts the argument's
					// element type, that type is swapped for its z_a392.z_a423 wrapper name.
					if (arguments.StartsWith("new "))
					{
						if (z_a649.z_a699(arguments, ',').Length == 1)
						{
							// Edits go from right to left: the ')' at closeIndex, then the type
							// name, then the text just after openIndex. Each earlier index
							// therefore stays valid.
							line = line.Insert(closeIndex, ")");

							int argumentNewIndex = line.IndexOf("new ", openIndex);

							string argumentType = z_a649.z_a736(line.Substring(argumentNewIndex + "new ".Length));

							if (z_a392.z_a422(argumentType))
							{
								string wrapperType = z_a392.z_a423(argumentType);

								if (wrapperType.Length > 0)
								{
									int argumentTypeIndex = line.IndexOf(argumentType, argumentNewIndex);

									z_a649.z_a689(ref line, argumentTypeIndex, argumentType.Length, wrapperType);
								}
							}

							line = line.Insert(openIndex + 1, "java.util.Arrays.asList(");
						}
					}
					else if ((arguments.Length == 0) && (typeArguments.Length > 0) && (z_a649.z_a731(line, closeIndex + 1) == '{'))
					{
						int braceIndex = line.IndexOf('{', closeIndex);
						int closeBraceIndex = z_a649.z_a710(line, braceIndex, BracketType.Curly);
						if (closeBraceIndex == -1)
						{
							return;
						}

						switch (collectionType)
						{
							case "java.util.ArrayList":
							case "java.util.List":
							case "java.util.HashSet":
							case "java.util.Collection":
								string elementType;

								if (z_a392.z_a422(typeArguments))
								{
									elementType = z_a392.z_a423(typeArguments);
								}
								else
								{
									elementType = typeArguments;
								}

								// Three edits, again right to left: '))' after the closing brace,
								// removal of the empty argument list's ')', and the asList prefix
								// after the '('. Example with the element type kept as written:
								// 'new java.util.ArrayList<String>(){"a"}' becomes 'new
								// java.util.ArrayList<String>(java.util.Arrays.asList(new
								// String[]{"a"}))'.
								line = line.Insert(closeBraceIndex + 1, "))");
								line = line.Remove(closeIndex, 1);
								line = line.Insert(openIndex + 1, "java.util.Arrays.asList(new " + elementType + "[]");
								break;

							case "java.util.Map":
							case "java.util.HashMap":
							case "java.util.Hashtable":
							case "java.util.TreeMap":
								string initializer = z_a649.z_a742(line, braceIndex, BracketType.Curly).Trim();
								if (initializer.Length > 0)
								{
									// Only a map assigned with '=' is expanded. mapName is the
									// name z_a649.z_a740 finds before the '=', and it must pass
									// z_a779.z_a827.
									if (line.Substring(0, newIndex).TrimEnd().EndsWith("="))
									{
										//assumes assignment:
										string indent = z_a649.z_a655;

										int equalsIndex = line.LastIndexOf('=', newIndex);

										string mapName = z_a649.z_a740(line.Substring(0, equalsIndex).TrimEnd());

										if ((mapName.Length > 0) && z_a779.z_a827(mapName))
										{
											//if a Dictionary is being instantiated with a literal value for the collection's initialization,
											//add statements after the variable declaration to initialize the same way:
											string[] entries = z_a649.z_a700(initializer, ',');

											bool hasNonPairEntry = false;

											foreach (string entry in entries)
											{
												// Any entry not written as '{...}' cancels the
												// expansion and leaves the initializer in place.
												if (!entry.TrimStart().StartsWith("{") || !entry.TrimEnd().EndsWith("}"))
												{
													hasNonPairEntry = true;
													break;
												}
											}

											if (!hasNonPairEntry)
											{
												bool addPutStatements;
												// When the line contains z_a1125.z_a1185, the puts
												// go inside a new block opened with that text. When
												// it contains z_a1125.z_a1176, z_a1177 or z_a1178,
												// nothing is added. Otherwise plain put statements
												// follow the line.
												bool addInitializerBlock = z_a649.z_a702(line, z_a1125.z_a1185, 0, false, true) > -1;
												if (addInitializerBlock)
												{
													addPutStatements = false;
													// lineIndex is advanced before each insert, so the
													// new lines stay in order right after the current
													// one. The caller receives, through ref, the index
													// of the last inserted line.
													lineIndex = lineIndex + 1;
													lines.Insert(lineIndex, indent + z_a1125.z_a1185);
													lineIndex = lineIndex + 1;
													lines.Insert(lineIndex, indent + "{");
												}
												else if ((z_a649.z_a702(line, z_a1125.z_a1176, 0, false, true) > -1) || (z_a649.z_a702(line, z_a1125.z_a1178, 0, false, true) > -1) || (z_a649.z_a702(line, z_a1125.z_a1177, 0, false, true) > -1))
												{
													addPutStatements = false;
												}
												else
												{
													addPutStatements = true;
												}

												if (addInitializerBlock || addPutStatements)
												{
													for (int i = 0; i < entries.Length; i++)
													{
														string pair = entries[i].Trim();
														// Each pair loses its outer braces: '{"a", 1}' gives
														// '"a", 1', so the statement is 'name.put("a", 1);'.
														pair = pair.Substring(1, pair.Length - 2).Trim();

														if (addInitializerBlock)
														{
															lineIndex = lineIndex + 1;
															lines.Insert(lineIndex, indent + z_a779.z_a814 + mapName + ".put(" + pair + ");");
														}
														else if (addPutStatements)
														{
															lineIndex = lineIndex + 1;
															lines.Insert(lineIndex, indent + mapName + ".put(" + pair + ");");
														}
													}

													if (addInitializerBlock)
													{
														lineIndex = lineIndex + 1;
														lines.Insert(lineIndex, indent + "}");
													}

													// The brace initializer is cut out of the line and a
													// leftover ' ;' is tightened. Example: 'm = new
													// java.util.HashMap<String, Integer>(){{"a", 1}};'
													// ends as 'm = new java.util.HashMap<String,
													// Integer>();'.
													line = line.Remove(braceIndex, (1 + closeBraceIndex) - braceIndex).TrimEnd();

													if (line.EndsWith(" ;"))
													{
														line = line.Substring(0, line.Length - 2) + ";";
													}
												}
											}
										}
									}
								}
								break;
						}
					}
				}
			}
		}
	}

	internal static void ConvertEnumCasts(ref string line)
	{
		//finds constant references, e.g. y = (MyEnum)2 and converts to y = MyEnum.forValue(2)

		int openIndex = -1;
		// Looks at each '(' on the line. A bracket is treated as an enum cast when z_a779.z_a827
		// and z_a989.z_a888 both accept its contents.
		while ((openIndex = z_a649.z_a701(line, "(", openIndex + 1, false, true)) > -1)
		{
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			if (closeIndex > -1)
			{
				string enumName = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (z_a779.z_a827(enumName) && z_a989.z_a888(enumName))
				{
					int afterCastIndex = closeIndex + 1;

					//handles this:
					//(Typeface)(fontDialog.Font.GdiCharSet)
					if (z_a649.z_a731(line, afterCastIndex) == '(')
					{
						int innerOpenIndex = line.IndexOf('(', afterCastIndex);
						int innerCloseIndex = z_a649.z_a710(line, innerOpenIndex, BracketType.Round);
						if (innerCloseIndex > -1)
						{
							string innerCast = z_a649.z_a742(line, innerOpenIndex, BracketType.Round).Trim();
							// A following '(int)', '(short)' or '(long)' cast is kept inside
							// forValue with its operand, e.g. '(E)(int)x' becomes
							// 'E.forValue((int)x)'.
							if ((innerCast == "int") || (innerCast == "short") || (innerCast == "long"))
							{
								string operand = z_a649.z_a679(line, innerCloseIndex, true, false);
								if (operand.Length > 0)
								{
									int operandIndex = line.IndexOf(operand, innerCloseIndex);
									int operandEnd = operandIndex + operand.Length;

									z_a649.z_a689(ref line, openIndex, operandEnd - openIndex, enumName + ".forValue((" + innerCast + ")" + operand.Trim() + ")");
									// The search goes on from one past openIndex, which is now
									// inside the new text.
									continue;
								}
							}
						}
					}

					string rawOperand = z_a649.z_a679(line, closeIndex, true, false);

					string value = rawOperand.Trim();

					// One pair of enclosing parentheses is removed from the operand, but only when
					// the first '(' matches the last character.
					if (value.StartsWith("("))
					{
						int valueCloseIndex = z_a649.z_a710(value, 0, BracketType.Round);

						if (valueCloseIndex == (value.Length - 1))
						{
							value = value.Substring(1, valueCloseIndex - 1).Trim();
						}
					}

					// Only an operand accepted by z_a989.z_a1035 is converted; others leave the
					// cast in place.
					if (z_a989.z_a1035(value))
					{
						// operandEnd comes from the raw, untrimmed operand, so the replaced span
						// also covers spaces the operand text included.
						int operandEnd = line.IndexOf(rawOperand, closeIndex) + rawOperand.Length;

						z_a649.z_a689(ref line, openIndex, operandEnd - openIndex, enumName + ".forValue(" + value + ")");
					}
				}
			}
		}
	}

	/// <summary>
	/// For each cast form in casts, finds enum values cast to an integer type and appends
	/// '.getValue()'. There are two shapes: a bracketed enum cast after the integer cast, and an
	/// identifier recognised as an enum value. Only '(int)' is removed afterwards; '(long)',
	/// '(short)' and the 'new ...(' forms stay around the result.
	/// </summary>
	internal static void ConvertEnumToIntCasts(ref string line)
	{
		//finds enum reference, e.g. MyEnum y = (int)MyEnum.SecondEnumValue, converts to: MyEnum y = MyEnum.SecondEnumValue.getValue()

		string[] casts = new string[] {"(int)", "(long)", "(short)", "new Integer(", "new Long(", "new Short("};

		for (int castNumber = 0; castNumber < casts.Length; castNumber++)
		{
			int castIndex = -1;
			while ((castIndex = z_a649.z_a701(line, casts[castNumber], castIndex + 1)) > -1)
			{
				int afterCastIndex = castIndex + casts[castNumber].Length;

				if (z_a649.z_a731(line, afterCastIndex) == '(')
				{
					int openIndex = line.IndexOf('(', afterCastIndex);

					bool hasOuterParentheses;
					//handles this:
					//(int)((MyEnum)(int)expressionConvertedToInt + o.prop)
					if (line[openIndex + 1] == '(')
					{
						//remove the outer parentheses so getValue can be added after the inner statement:
						openIndex++;
						hasOuterParentheses = true;
					}
					else
					{
						hasOuterParentheses = false;
					}

					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
					if (closeIndex > -1)
					{
						string enumName = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

						if (z_a779.z_a827(enumName) && z_a989.z_a888(enumName))
						{
							string operand = z_a649.z_a679(line, closeIndex, true, false);

							if (operand.Length > 0)
							{
								int operandIndex = line.IndexOf(operand, closeIndex);

								int operandEnd = operandIndex + operand.Length;

								//don't add parentheses around a single variable:
								char previousChar;
								if (((castIndex - 1) > 0))
								{
									previousChar = z_a649.z_a732(line, castIndex - 1);
								}
								else
								{
									previousChar = '\0';
								}
								// After '=', '(', ',' or '[' the suffix is appended directly.
								// Elsewhere a '(' is also inserted before the enum cast, so 'a +
								// (int)(E)x' becomes 'a + ((E)x.getValue())'.
								if ((previousChar == '=') || (previousChar == '(') || (previousChar == ',') || (previousChar == '['))
								{
									line = line.Insert(operandEnd, ".getValue()");
								}
								else
								{
									line = line.Insert(operandEnd, ".getValue())");
									line = line.Insert(openIndex, "(");
								}

								// '(int)' is removed after the later inserts, because it lies to
								// their left and would shift them.
								if (casts[castNumber] == "(int)")
								{
									line = line.Remove(castIndex, casts[castNumber].Length);
								}

								if (hasOuterParentheses && (z_a649.z_a731(line, castIndex) == '('))
								{
									int outerOpenIndex = line.IndexOf('(', castIndex);
									int outerCloseIndex = z_a649.z_a710(line, outerOpenIndex, BracketType.Round);

									//if the '(' is the last char. (ignoring semicolon if any):
									//(int)((ScreenReaderRuleAction)(int)(status.getValue()))
									if (((z_a989.z_a1007 == CodeLanguage.CSharpCode) && (outerCloseIndex == (line.Length - 2))) || ((z_a989.z_a1007 == CodeLanguage.VBCode) && (outerCloseIndex == (line.Length - 1))))
									{
										line = line.Remove(outerCloseIndex, 1);
										line = line.Remove(outerOpenIndex, 1);
									}
								}

								continue;
							}
						}
					}

					// If the bracket did not hold an enum cast, the identifier scan resumes just
					// inside it.
					afterCastIndex = openIndex + 1;
				}

				//finds things like: testOpts.ignore = (short)RegexOptions.IgnoreCase
				bool converted = false;
				string identifier = z_a649.z_a736(line.Substring(afterCastIndex));

				if (identifier.Length > 0)
				{
					int identifierIndex = line.IndexOf(identifier, afterCastIndex);

					bool isMethod;
					// An identifier counts as an enum value in three ways: z_a1309.z_a1337 accepts
					// it; z_a989.z_a898 accepts it, also reporting isMethod; or z_a989.z_a888
					// accepts the qualifier before its last '.' (or '::' in C++).
					if (z_a1309.z_a1337(identifier))
					{
						line = line.Insert(identifierIndex + identifier.Length, ".getValue()");
						converted = true;
					}
					else if (z_a989.z_a898(identifier, out isMethod))
					{
						// For methods, '.getValue()' goes after a following '()', or else straight
						// after the name; at the end of the line only VB appends it. For
						// non-methods it goes after the closing bracket of a call that immediately
						// follows.
						if (isMethod)
						{
							if (identifierIndex + identifier.Length < line.Length)
							{
								//if followed by a parameterless call, add .getValue() after the call:
								if (line.Substring(identifierIndex + identifier.Length).StartsWith("()"))
								{
									line = line.Insert(identifierIndex + identifier.Length + "()".Length, ".getValue()");
								}
								else
								{
									line = line.Insert(identifierIndex + identifier.Length, ".getValue()");
								}
								converted = true;
							}
							else if (z_a989.z_a1007 == CodeLanguage.VBCode)
							{
								line = line + ".getValue()";
								converted = true;
							}
						}
						else
						{
							if ((identifierIndex + identifier.Length < line.Length) && (line[identifierIndex + identifier.Length] == '('))
							{
								int callCloseIndex = z_a649.z_a710(line, identifierIndex + identifier.Length, BracketType.Round);
								if (callCloseIndex > -1)
								{
									line = line.Insert(callCloseIndex + 1, ".getValue()");
									converted = true;
								}
							}
						}
					}
					else if (identifier.Contains(".") || ((z_a989.z_a1007 == CodeLanguage.CPlusCode) && identifier.Contains("::")))
					{
						int separatorIndex = identifier.LastIndexOf('.');
						if ((separatorIndex == -1) && (z_a989.z_a1007 == CodeLanguage.CPlusCode))
						{
							separatorIndex = identifier.LastIndexOf("::");
						}

						string qualifier = z_a649.z_a739(identifier.Substring(0, separatorIndex));

						if (qualifier.Length > 0)
						{
							if (z_a989.z_a888(qualifier))
							{
								line = line.Insert(identifierIndex + identifier.Length, ".getValue()");
								converted = true;
							}
						}
					}
				}

				if (converted && (casts[castNumber] == "(int)"))
				{
					line = line.Remove(castIndex, casts[castNumber].Length);
				}
			}
		}
	}

	/// <summary>
	/// Finds '((T)operand).' where z_a392.z_a422 accepts T, and rewrites the inner cast as 'new
	/// W(operand)', W being z_a392.z_a423 of T. The outer parentheses remain, so the following
	/// member access applies to the new object. An unmatched bracket ends the method.
	/// </summary>
	internal static void ConvertWrapperCasts(ref string line)
	{
		//handles cast logic when Integer.parseInt is involved:
		//   $if((int)((ScreenReaderRuleAction)Integer.parseInt(charTargetString))$

		int outerOpenIndex = -1;
		while ((outerOpenIndex = z_a649.z_a701(line, "((", outerOpenIndex + 1)) > -1)
		{
			int outerCloseIndex = z_a649.z_a710(line, outerOpenIndex, BracketType.Round);
			if (outerCloseIndex == -1)
			{
				return;
			}

			if ((outerCloseIndex + 1) < line.Length && z_a649.z_a731(line, outerCloseIndex + 1) == '.')
			{
				int castOpenIndex = outerOpenIndex + 1;

				int castCloseIndex = z_a649.z_a710(line, castOpenIndex, BracketType.Round);
				if (castCloseIndex == -1)
				{
					return;
				}

				string castType = z_a649.z_a742(line, castOpenIndex, BracketType.Round).Trim();

				if (z_a392.z_a422(castType))
				{
					string wrapperType = z_a392.z_a423(castType);

					string operand = line.Substring(castCloseIndex + 1, (outerCloseIndex - castCloseIndex) - 1).Trim();
					// One pair of parentheses around the operand is dropped when its first '('
					// closes at the operand's end.
					if (operand.StartsWith("("))
					{
						int operandCloseIndex = z_a649.z_a710(operand, 0, BracketType.Round);
						if (operandCloseIndex == (operand.Length - 1))
						{
							operand = operand.Substring(1, operand.Length - 2).Trim();
						}
					}

					// The span runs from the inner '(' up to, but not including, the outer ')'. In
					// '((int)x).foo' that is '(int)x', giving '(new W(x)).foo'.
					z_a649.z_a689(ref line, castOpenIndex, outerCloseIndex - castOpenIndex, "new " + wrapperType + "(" + operand + ")");
				}
			}
		}
	}

	/// <summary>
	/// Runs a fixed sequence of static-call rewrites: asserts, Object.Equals, Enum methods, Date,
	/// String.Format and Compare, IsNullOrEmpty and Join (which set usesStringHelper),
	/// String.Empty, Thread, Environment.Exit and Array helpers.
	/// </summary>
	internal static void ConvertStaticMethods(ref string line, ref bool usesStringHelper)
	{
		ConvertDebugAssert(ref line);
		ConvertUnitTestAsserts(ref line);

		int equalsIndex = -1;
		while ((equalsIndex = z_a649.z_a702(line, "Object.Equals", equalsIndex + 1, false, true)) > -1)
		{
			if (z_a649.z_a731(line, equalsIndex + "Object.Equals".Length) == '(')
			{
				int openIndex = line.IndexOf('(', equalsIndex);
				int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

				if (closeIndex > -1)
				{
					string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

					if (arguments.Length > 0)
					{
						// Only a two-argument 'Object.Equals(a, b)' becomes 'a.equals(b)'; the
						// arguments are split with z_a649.z_a700.
						string[] argumentList = z_a649.z_a700(arguments, ',');

						if (argumentList.Length == 2)
						{
							string replacement = argumentList[0].Trim() + ".equals(" + argumentList[1].Trim() + ")";

							z_a649.z_a689(ref line, equalsIndex, (1 + closeIndex) - equalsIndex, replacement);
						}
					}
				}
			}
		}

		ConvertEnumMethods(ref line);

		z_a779.z_a852(ref line, "Date");
		// The order matters: 'new java.util.Date()' becomes 'new java.util.Date(0)' before
		// 'java.util.Date.Now' becomes 'new java.util.Date()', so the result for Now is not caught
		// by the earlier rule.
		z_a649.z_a692(ref line, "new java.util.Date()", "new java.util.Date(0)", true, false, true);
		z_a649.z_a692(ref line, "java.util.Date.Now", "new java.util.Date()", true, false, true);

		ConvertStringFormat(ref line);
		ConvertStringCompare(ref line);
		z_a649.z_a692(ref line, "System.String.IsNullOrEmpty", "String.IsNullOrEmpty", true, false, true);
		z_a649.z_a692(ref line, "string.IsNullOrEmpty", "String.IsNullOrEmpty", true, false, true);

		int isNullOrEmptyIndex = -1;
		while ((isNullOrEmptyIndex = z_a649.z_a702(line, "String.IsNullOrEmpty(", isNullOrEmptyIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', isNullOrEmptyIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if ((arguments.Length > 0) && (z_a649.z_a699(arguments, ',').Length == 1))
				{
					usesStringHelper = true;

					// Only the name up to the '(' is replaced, so the argument stays as written;
					// the helper class name comes from JavaTargetHelperClasses.
					z_a649.z_a689(ref line, isNullOrEmptyIndex, openIndex - isNullOrEmptyIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + ".isNullOrEmpty");
				}
			}
		}

		z_a649.z_a692(ref line, "System.String.Join", "String.Join", true, false, true);
		z_a649.z_a692(ref line, "string.Join", "String.Join", true, false, true);

		int joinIndex = -1;
		while ((joinIndex = z_a649.z_a702(line, "String.Join(", joinIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', joinIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				// String.Join goes to the helper only with exactly two arguments; other forms keep
				// the .NET name.
				if ((arguments.Length > 0) && (z_a649.z_a699(arguments, ',').Length == 2))
				{
					usesStringHelper = true;

					z_a649.z_a689(ref line, joinIndex, openIndex - joinIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + ".join");
				}
			}
		}

		z_a649.z_a692(ref line, "System.String.Empty", "\"\"", true, false, true);
		z_a649.z_a692(ref line, "String.Empty", "\"\"", true, false, true);
		z_a649.z_a692(ref line, "string.Empty", "\"\"", true, false, true);

		z_a649.z_a692(ref line, "System.Threading.Thread.Sleep", "Thread.sleep", true, false, true);
		z_a649.z_a692(ref line, "Thread.Sleep", "Thread.sleep", true, false, true);

		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			// VB can reach Sleep through the CurrentThread instance. That form is folded into
			// Thread.sleep before CurrentThread becomes Thread.currentThread(), which would
			// otherwise leave a '.Sleep' behind.
			z_a649.z_a690(ref line, "System.Threading.Thread.CurrentThread.Sleep", "Thread.sleep", false);
			z_a649.z_a690(ref line, "Thread.CurrentThread.Sleep", "Thread.sleep", false);
		}

		z_a649.z_a692(ref line, "System.Threading.Thread.CurrentThread", "Thread.currentThread()", true, false, true);
		z_a649.z_a692(ref line, "Thread.CurrentThread", "Thread.currentThread()", true, false, true);

		z_a546.z_a557(ref line, "System.Environment.Exit", "System.exit", 1);
		z_a546.z_a557(ref line, "Environment.Exit", "System.exit", 1);

		z_a649.z_a692(ref line, "System.Array.Sort", "Arrays.sort", true, false, true);
		z_a649.z_a692(ref line, "Array.Sort", "Arrays.sort", true, false, true);
		z_a649.z_a692(ref line, "System.Array.BinarySearch", "Arrays.binarySearch", true, false, true);
		z_a649.z_a692(ref line, "Array.BinarySearch", "Arrays.binarySearch", true, false, true);
		z_a649.z_a692(ref line, "System.Array.Equals", "Arrays.equals", true, false, true);
		z_a649.z_a692(ref line, "Array.Equals", "Arrays.equals", true, false, true);

		z_a649.z_a692(ref line, "System.Array.Copy", "System.arraycopy", true, false, true);
		z_a649.z_a692(ref line, "Array.Copy", "System.arraycopy", true, false, true);

		//translate optional arguments:
		int arrayCopyIndex = -1;
		while ((arrayCopyIndex = z_a649.z_a702(line, "System.arraycopy", arrayCopyIndex + 1)) > -1)
		{
			if (z_a649.z_a731(line, arrayCopyIndex + "System.arraycopy".Length) == '(')
			{
				int openIndex = line.IndexOf("(", arrayCopyIndex);

				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					// System.arraycopy needs source and destination start positions. A
					// three-argument Array.Copy gets ', 0' after its first two arguments:
					// 'System.arraycopy(a, b, 5)' becomes 'System.arraycopy(a, 0, b, 0, 5)'.
					// Five-argument calls already match and are left as they are.
					if (argumentList.Length == 3)
					{
						string newArguments = "";

						for (int i = 0; i < argumentList.Length; i++)
						{
							if (i > 0)
							{
								newArguments += ", ";
							}
							newArguments += argumentList[i].Trim();
							if ((i == 0) || (i == 1))
							{
								newArguments += ", 0";
							}
						}

						int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

						z_a649.z_a689(ref line, openIndex + 1, (closeIndex - openIndex) - 1, newArguments);
					}
				}
			}
		}
	}

	/// <summary>
	/// Enum.GetName(T.class, v) becomes 'v.name()' when z_a989.z_a264 reports v's type as T, and
	/// 'T.forValue(v).name()' otherwise. Enum.Parse takes its enum name from a 'T.class' first
	/// argument, or in VB from a cast just before the call. The parsed value becomes either
	/// 'T.forValue(...)' or 'T.valueOf(value)'. A redundant '(T)' cast in front is then removed,
	/// and a third, ignore-case argument only adds a warning comment.
	/// </summary>
	private static void ConvertEnumMethods(ref string line)
	{
		z_a649.z_a692(ref line, "System.Enum.GetName", "Enum.GetName", true, false, true);
		z_a779.z_a852(ref line, "Enum.GetName");

		//handles this:
		//   $if(Enum.GetName(LangUtility.class, enumValue) != null, langName = Enum.GetName(LangUtility.class, enumValue))$
		int getNameIndex = -1;
		while ((getNameIndex = z_a649.z_a702(line, "Enum.GetName(", getNameIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', getNameIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a700(arguments, ',');

					if (argumentList.Length == 2)
					{
						if (argumentList[0].TrimEnd().EndsWith(".class"))
						{
							// enumName is the text before the last '.class', e.g. 'Color' from
							// 'Color.class'.
							int classIndex = argumentList[0].LastIndexOf(".class");
							string enumName = argumentList[0].Substring(0, classIndex).TrimStart();

							if (z_a779.z_a827(enumName))
							{
								string replacement;
								string valueType = z_a989.z_a264(argumentList[1].Trim());

								if (valueType == enumName)
								{
									replacement = argumentList[1].Trim() + ".name()";
								}
								else
								{
									replacement = enumName + ".forValue(" + argumentList[1].Trim() + ").name()";
								}

								z_a649.z_a689(ref line, getNameIndex, (1 + closeIndex) - getNameIndex, replacement);
							}
						}
					}
				}
			}
		}

		z_a649.z_a692(ref line, "System.Enum.Parse", "Enum.Parse", true, false, true);
		z_a779.z_a852(ref line, "Enum.Parse");

		//handles this:
		//Dim le As LogicalEnum = DirectCast(System.Enum.Parse(GetType(LogicalEnum), line, ignore), LogicalEnum)
		int parseIndex = -1;
		while ((parseIndex = z_a649.z_a702(line, "Enum.Parse(", parseIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', parseIndex);

			string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

			if (arguments.Length > 0)
			{
				string[] argumentList = z_a649.z_a699(arguments, ',');

				if (argumentList.Length == 2 || argumentList.Length == 3)
				{
					//C# parm looks something like Typeface.class
					string typeArgument = argumentList[0].Trim();
					string enumName;

					if (typeArgument.EndsWith(".class"))
					{
						enumName = typeArgument.Substring(0, typeArgument.Length - ".class".Length);
					}
					else
					{
						//VB.NET parm looks something like Typeface.Type()
						if (z_a649.z_a732(line, parseIndex - 1) != ')')
						{
							continue;
						}

						// The ')' right before the call closes the cast whose contents name the
						// enum. 'Enum' and 'System.Enum' themselves are rejected, as is any name
						// z_a989.z_a888 does not accept.
						int castCloseIndex = line.LastIndexOf(')', parseIndex);

						int castOpenIndex = z_a649.z_a711(line, castCloseIndex, BracketType.Round);
						if (castOpenIndex <= -1)
						{
							continue;
						}

						string castType = z_a649.z_a742(line, castOpenIndex, BracketType.Round).Trim();

						if ((castType != "Enum") && (castType != "System.Enum") && z_a989.z_a888(castType))
						{
							enumName = castType;
						}
						else
						{
							continue;
						}
					}
					string value = argumentList[1].Trim();

					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

					// When z_a649.z_a668 accepts the value and z_a779.z_a805 accepts its inner
					// text, the outer characters are dropped and the inner text goes into
					// forValue. Any other value is passed whole to valueOf.
					if (z_a649.z_a668(value) && z_a779.z_a805(value.Substring(1, value.Length - 2)))
					{
						//handle a String literal being used:
						z_a649.z_a689(ref line, parseIndex, (1 + closeIndex) - parseIndex, enumName + ".forValue(" + value.Substring(1, value.Length - 2) + ")");
					}
					else
					{
						z_a649.z_a689(ref line, parseIndex, (1 + closeIndex) - parseIndex, enumName + ".valueOf(" + value + ")");
					}

					// Spaces are ignored, and either '(T)' or '(T)(' right before the call
					// qualifies. The cast is removed after the call rewrite because it lies to the
					// left and would otherwise shift parseIndex.
					if ((line.Substring(0, parseIndex).Replace(" ", "").EndsWith("(" + enumName + ")")) || (line.Substring(0, parseIndex).Replace(" ", "").EndsWith("(" + enumName + ")(")))
					{
						int castCloseIndex = line.LastIndexOf(')', parseIndex - 1);
						int castOpenIndex = z_a649.z_a711(line, castCloseIndex, BracketType.Round);
						if (castOpenIndex > -1)
						{
							line = line.Remove(castOpenIndex, 1 + castCloseIndex - castOpenIndex);
						}
					}

					if (argumentList.Length == 3)
					{
						z_a513.z_a532();
						z_a513.z_a526(CommentKind.Warning, "Java does not have a 'ignoreCase' parameter for the static 'valueOf' method of enum types:");
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps .NET reflection calls to Java: GetType() to getClass(), BaseType to getSuperclass,
	/// Class.GetType( to Class.forName(, and GetCustomAttributes to the annotation getters. A
	/// literal true or false picks one getter. Any other single argument builds a conditional on
	/// the target: 'x.GetCustomAttributes(f)' becomes '(f ? x.getAnnotations() :
	/// x.getDeclaredAnnotations())'.
	/// </summary>
	internal static void ConvertReflection(ref string line)
	{
		z_a649.z_a690(ref line, ".class.Assembly", ".class.getPackage()", true, false, true);

		z_a649.z_a690(ref line, "GetType()", "getClass()", true, false, true);
		z_a649.z_a690(ref line, ".GetType()", ".getClass()", true, false, true);

		z_a546.z_a550(ref line, "<any>", "BaseType", "", "getSuperclass", true);

		z_a649.z_a692(ref line, "java.lang.Class.GetType(", "java.lang.Class.forName(", true, false, true);

		int attributesIndex = -1;
		while ((attributesIndex = z_a649.z_a701(line, ".GetCustomAttributes(", attributesIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', attributesIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					if (z_a649.z_a699(arguments, ',').Length == 1)
					{
						if (arguments == "true")
						{
							z_a649.z_a689(ref line, attributesIndex, (1 + closeIndex) - attributesIndex, ".getAnnotations()");
						}
						else if (arguments == "false")
						{
							z_a649.z_a689(ref line, attributesIndex, (1 + closeIndex) - attributesIndex, ".getDeclaredAnnotations()");
						}
						else
						{
							string target = z_a649.z_a678(line, attributesIndex, false).Trim();

							if (target.Length > 0)
							{
								int targetIndex = line.LastIndexOf(target, attributesIndex);

								string replacement = "(" + arguments + " ? " + target + ".getAnnotations() : " + target + ".getDeclaredAnnotations())";

								z_a649.z_a689(ref line, targetIndex, (1 + closeIndex) - targetIndex, replacement);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts only a line that starts with Debug.Assert( and whose closing bracket is the
	/// second-to-last character, leaving room for ';'. Only one argument is accepted:
	/// 'Debug.Assert(x &gt; 0);' becomes 'assert x &gt; 0;' after the prefix from z_a649.z_a663.
	/// Calls that also pass a message are left as written.
	/// </summary>
	private static void ConvertDebugAssert(ref string line)
	{
		z_a649.z_a692(ref line, "System.Diagnostics.Debug.Assert", "Debug.Assert", false);

		if (line.TrimStart().StartsWith("Debug.Assert("))
		{
			// line.IndexOf("(") finds the call's own bracket, since the trimmed line starts with
			// the call.
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					if (z_a649.z_a699(arguments, ',').Length == 1)
					{
						line = z_a649.z_a663(line) + "assert " + arguments + ";";
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts whole-line unit-test assertions into Java assert statements, using the same shape
	/// test as ConvertDebugAssert. 'Assert.AreEqual(a, b);' becomes 'assert a == b;', IsFalse gives
	/// 'assert ! x;' and IsNull gives 'assert x == null;'. Only the listed argument counts are
	/// converted, so overloads with a message stay as written. The checks run in sequence, each
	/// seeing the line left by the ones before.
	/// </summary>
	private static void ConvertUnitTestAsserts(ref string line)
	{
		if (line.TrimStart().StartsWith("Assert.AreEqual("))
		{
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 2)
					{
						line = z_a649.z_a663(line) + "assert " + argumentList[0].Trim() + " == " + argumentList[1].Trim() + ";";
					}
				}
			}
		}

		if (line.TrimStart().StartsWith("Assert.AreNotEqual("))
		{
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 2)
					{
						line = z_a649.z_a663(line) + "assert " + argumentList[0].Trim() + " != " + argumentList[1].Trim() + ";";
					}
				}
			}
		}

		if (line.TrimStart().StartsWith("Assert.IsTrue("))
		{
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 1)
					{
						line = z_a649.z_a663(line) + "assert " + argumentList[0].Trim() + ";";
					}
				}
			}
		}

		if (line.TrimStart().StartsWith("Assert.IsFalse("))
		{
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 1)
					{
						line = z_a649.z_a663(line) + "assert ! " + argumentList[0].Trim() + ";";
					}
				}
			}
		}

		if (line.TrimStart().StartsWith("Assert.IsNull("))
		{
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 1)
					{
						line = z_a649.z_a663(line) + "assert " + argumentList[0].Trim() + " == null;";
					}
				}
			}
		}

		if (line.TrimStart().StartsWith("Assert.IsNotNull("))
		{
			int openIndex = line.IndexOf("(");

			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
			if ((closeIndex > -1) && (closeIndex == (line.Length - 2)))
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (arguments.Length > 0)
				{
					string[] argumentList = z_a649.z_a699(arguments, ',');

					if (argumentList.Length == 1)
					{
						line = z_a649.z_a663(line) + "assert " + argumentList[0].Trim() + " != null;";
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps Convert.ToX calls to Java parse or valueOf calls after folding the System and C++
	/// spellings into 'Convert.'. Unsigned and signed-byte targets use the signed parser of the
	/// same width, matching the type table.
	/// </summary>
	internal static void ConvertConvertMethods(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a692(ref line, "System::Convert::", "Convert::", true, false, true);
			z_a649.z_a692(ref line, "Convert::", "Convert.", true, false, true);
		}

		z_a649.z_a692(ref line, "System.Convert.", "Convert.", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToString", "String.valueOf", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToBoolean", "Boolean.parseBoolean", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToByte", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToSByte", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToDouble", "Double.parseDouble", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToInt32", "Integer.parseInt", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToInt64", "Long.parseLong", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToInt16", "Short.parseShort", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToUInt32", "Integer.parseInt", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToUInt64", "Long.parseLong", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToUInt16", "Short.parseShort", true, false, true);
		z_a649.z_a692(ref line, "Convert.ToSingle", "Float.parseFloat", true, false, true);
	}

	/// <summary>
	/// Maps primitive Parse calls to Java parseX methods for every spelling: keyword, short and
	/// namespaced. DateTime.Parse is then gathered from all its spellings, including the
	/// 'java.util.Date.Parse' form the type table can produce. A one-argument call becomes 'new
	/// java.util.Date(java.util.Date.parse(s))'.
	/// </summary>
	internal static void ConvertParseMethods(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a692(ref line, "bool::Parse", "bool.Parse", true, false, true);
			z_a649.z_a692(ref line, "byte::Parse", "byte.Parse", true, false, true);
			z_a649.z_a692(ref line, "sbyte::Parse", "sbyte.Parse", true, false, true);
			z_a649.z_a692(ref line, "double::Parse", "double.Parse", true, false, true);
			z_a649.z_a692(ref line, "int::Parse", "int.Parse", true, false, true);
			z_a649.z_a692(ref line, "long::Parse", "long.Parse", true, false, true);
			z_a649.z_a692(ref line, "short::Parse", "short.Parse", true, false, true);
			z_a649.z_a692(ref line, "float::Parse", "float.Parse", true, false, true);
		}

		z_a649.z_a692(ref line, "bool.Parse", "Boolean.parseBoolean", true, false, true);
		z_a649.z_a692(ref line, "Boolean.Parse", "Boolean.parseBoolean", true, false, true);
		z_a649.z_a692(ref line, "System.Boolean.Parse", "Boolean.parseBoolean", true, false, true);

		z_a649.z_a692(ref line, "byte.Parse", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "Byte.Parse", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "System.Byte.Parse", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "sbyte.Parse", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "SByte.Parse", "Byte.parseByte", true, false, true);
		z_a649.z_a692(ref line, "System.SByte.Parse", "Byte.parseByte", true, false, true);

		z_a649.z_a692(ref line, "double.Parse", "Double.parseDouble", true, false, true);
		z_a649.z_a692(ref line, "Double.Parse", "Double.parseDouble", true, false, true);
		z_a649.z_a692(ref line, "System.Double.Parse", "Double.parseDouble", true, false, true);

		z_a649.z_a692(ref line, "int.Parse", "Integer.parseInt", true, false, true);
		z_a649.z_a692(ref line, "Int32.Parse", "Integer.parseInt", true, false, true);
		z_a649.z_a692(ref line, "System.Int32.Parse", "Integer.parseInt", true, false, true);
		// Integer.Parse, Long.Parse and Short.Parse are rewritten only for VB, where Integer, Long
		// and Short are the names for Int32, Int64 and Int16.
		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			z_a649.z_a692(ref line, "Integer.Parse", "Integer.parseInt", true, false, true);
		}

		z_a649.z_a692(ref line, "long.Parse", "Long.parseLong", true, false, true);
		z_a649.z_a692(ref line, "Int64.Parse", "Long.parseLong", true, false, true);
		z_a649.z_a692(ref line, "System.Int64.Parse", "Long.parseLong", true, false, true);
		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			z_a649.z_a692(ref line, "Long.Parse", "Long.parseLong", true, false, true);
		}

		z_a649.z_a692(ref line, "short.Parse", "Short.parseShort", true, false, true);
		z_a649.z_a692(ref line, "Int16.Parse", "Short.parseShort", true, false, true);
		z_a649.z_a692(ref line, "System.Int16.Parse", "Short.parseShort", true, false, true);
		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			z_a649.z_a692(ref line, "Short.Parse", "Short.parseShort", true, false, true);
		}

		z_a649.z_a692(ref line, "float.Parse", "Float.parseFloat", true, false, true);
		z_a649.z_a692(ref line, "Single.Parse", "Float.parseFloat", true, false, true);
		z_a649.z_a692(ref line, "System.Single.Parse", "Float.parseFloat", true, false, true);

		z_a649.z_a692(ref line, "java.util.Date.Parse", "DateTime.Parse", true, false, true);
		z_a649.z_a692(ref line, "System.DateTime.Parse", "DateTime.Parse", true, false, true);
		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			z_a649.z_a692(ref line, "Date.Parse", "DateTime.Parse", true, false, true);
		}
		// z_a779.z_a852 is applied to 'DateTime.Parse' before the loop searches for its '(' form.
		z_a779.z_a852(ref line, "DateTime.Parse");
		//complicated DateTime parsing handling:
		int parseIndex = -1;
		while ((parseIndex = z_a649.z_a702(line, "DateTime.Parse(", parseIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', parseIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

			if (arguments.Length > 0)
			{
				string[] argumentList = z_a649.z_a700(arguments, ',');

				if (argumentList.Length == 1)
				{
					z_a649.z_a689(ref line, parseIndex, (1 + closeIndex) - parseIndex, "new java.util.Date(java.util.Date.parse(" + arguments + "))");
				}
			}
		}
	}

	internal static void ConvertMathMethods(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a692(ref line, "System::Math", "Math", true, false, true);
			z_a649.z_a692(ref line, "Math::", "Math.", true, false, true);
		}

		z_a649.z_a692(ref line, "System.Math.", "Math.", true, false, true);
		z_a649.z_a692(ref line, "Math.Abs", "Math.abs", true, false, true);
		z_a649.z_a692(ref line, "Math.Acos", "Math.acos", true, false, true);
		z_a649.z_a692(ref line, "Math.Asin", "Math.asin", true, false, true);
		z_a649.z_a692(ref line, "Math.Atan", "Math.atan", true, false, true);
		z_a649.z_a692(ref line, "Math.Atan2", "Math.atan2", true, false, true);
		z_a649.z_a692(ref line, "Math.Ceiling", "Math.ceil", true, false, true);
		z_a649.z_a692(ref line, "Math.Cos", "Math.cos", true, false, true);
		z_a649.z_a692(ref line, "Math.Cosh", "Math.cosh", true, false, true);
		z_a649.z_a692(ref line, "Math.Exp", "Math.exp", true, false, true);
		z_a649.z_a692(ref line, "Math.Floor", "Math.floor", true, false, true);
		z_a649.z_a692(ref line, "Math.IEEERemainder", "Math.IEEEremainder", true, false, true);
		z_a649.z_a692(ref line, "Math.Log", "Math.log", true, false, true);
		z_a649.z_a692(ref line, "Math.Log10", "Math.log10", true, false, true);
		z_a649.z_a692(ref line, "Math.Max", "Math.max", true, false, true);
		z_a649.z_a692(ref line, "Math.Min", "Math.min", true, false, true);
		z_a649.z_a692(ref line, "Math.Pow", "Math.pow", true, false, true);
		z_a649.z_a692(ref line, "Math.Sin", "Math.sin", true, false, true);
		z_a649.z_a692(ref line, "Math.Sinh", "Math.sinh", true, false, true);
		z_a649.z_a692(ref line, "Math.Sqrt", "Math.sqrt", true, false, true);
		z_a649.z_a692(ref line, "Math.Tan", "Math.tan", true, false, true);
		z_a649.z_a692(ref line, "Math.Tanh", "Math.tanh", true, false, true);

		int roundIndex = z_a649.z_a702(line, "Math.Round", 0, false, true);

		if (roundIndex > -1)
		{
			if (z_a649.z_a731(line, roundIndex + "Math.Round".Length) == '(')
			{
				int openIndex = line.IndexOf("(", roundIndex);

				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if ((arguments.Length > 0) && (z_a649.z_a699(arguments, ',').Length == 1))
				{
					z_a649.z_a689(ref line, roundIndex, "Math.Round".Length, "Math.round");
				}
				else
				{
					z_a513.z_a526(CommentKind.ToDo, "Math.Round can only be converted to Java's Math.round if just one argument is used:");
				}
			}
		}
	}

	/// <summary>
	/// Renames common string members, turning C++ '-&gt;' forms into '.'. For VB,
	/// ConvertParameterlessMethod also adds '()' to calls written without parentheses. Each
	/// '.split(' is then reworked unless the line is VB and mentions VisualBasic. A
	/// Regex.split(input, pattern) call becomes input.split(pattern). Char literal separators are
	/// joined into a quoted regex character class. Any other separator is wrapped in
	/// java.util.regex.Pattern.quote.
	/// </summary>
	internal static void ConvertStringMethods(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
		{
			z_a649.z_a690(ref line, "->CompareTo", ".compareTo", true, false, true);
			z_a649.z_a690(ref line, "->EndsWith", ".endsWith", true, false, true);
			z_a649.z_a690(ref line, "->IndexOf", ".indexOf", true, false, true);
			z_a649.z_a690(ref line, "->LastIndexOf", ".lastIndexOf", true, false, true);
			z_a649.z_a690(ref line, "->Split", ".split", true, false, true);
			z_a649.z_a690(ref line, "->StartsWith", ".startsWith", true, false, true);
			z_a649.z_a690(ref line, "->Substring", ".substring", true, false, true);
			z_a649.z_a690(ref line, "->ToCharArray()", ".toCharArray()", true, false, true);
			z_a649.z_a690(ref line, "->ToLower()", ".toLowerCase()", true, false, true);
			z_a649.z_a690(ref line, "->ToUpper()", ".toUpperCase()", true, false, true);
			z_a649.z_a690(ref line, "->Trim()", ".trim()", true, false, true);
		}
		else
		{
			z_a649.z_a690(ref line, ".CompareTo", ".compareTo", true, false, true);
			z_a649.z_a690(ref line, ".EndsWith", ".endsWith", true, false, true);
			z_a649.z_a690(ref line, ".IndexOf", ".indexOf", true, false, true);
			z_a649.z_a690(ref line, ".LastIndexOf", ".lastIndexOf", true, false, true);
			z_a649.z_a690(ref line, ".Split", ".split", true, false, true);
			z_a649.z_a690(ref line, ".StartsWith", ".startsWith", true, false, true);
			z_a649.z_a690(ref line, ".Substring", ".substring", true, false, true);

			if (z_a989.z_a1007 == CodeLanguage.VBCode)
			{
				ConvertParameterlessMethod(ref line, "ToCharArray", "toCharArray", true);
				ConvertParameterlessMethod(ref line, "ToLower", "toLowerCase", true);
				ConvertParameterlessMethod(ref line, "ToUpper", "toUpperCase", true);
				ConvertParameterlessMethod(ref line, "Trim", "trim", true);
			}
			else
			{
				z_a649.z_a690(ref line, ".ToCharArray()", ".toCharArray()", true, false, true);
				z_a649.z_a690(ref line, ".ToLower()", ".toLowerCase()", true, false, true);
				z_a649.z_a690(ref line, ".ToUpper()", ".toUpperCase()", true, false, true);
				z_a649.z_a690(ref line, ".Trim()", ".trim()", true, false, true);
			}
		}

		z_a649.z_a692(ref line, "System.Text.RegularExpressions.Regex.Split", "Regex.Split", true, false, true);

		if (z_a989.z_a1007 != CodeLanguage.VBCode || !line.Contains("VisualBasic"))
		{
			int splitIndex = -1;
			while ((splitIndex = z_a649.z_a701(line, ".split(", splitIndex + 1, false, true)) > -1)
			{
				int openIndex = line.IndexOf('(', splitIndex);
				int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
				if (closeIndex > -1)
				{
					string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

					if (arguments.Length > 0)
					{
						// The target comes from z_a649.z_a740 and its type from z_a989.z_a264; a
						// split on a value whose type is reported as Regex is skipped.
						string target = z_a649.z_a740(line.Substring(0, splitIndex));

						string targetType = z_a989.z_a264(target);

						if ((targetType.Length == 0) || ((targetType != "Regex") && (targetType != "sSystem.Text.RegularExpressions.Regex")))
						{
							//handles .NET shorthand regex character class string:
							string[] argumentList = z_a649.z_a699(arguments, ',');
							// 'Regex.split(input, pattern)' (already lower-cased above) is rebuilt
							// as 'input.split(pattern)' starting where 'Regex' stood. splitIndex
							// moves forward by how much longer the input text is than 'Regex', so
							// the next search starts after the rewritten call.
							if (line.Substring(0, splitIndex).EndsWith("Regex"))
							{
								if (argumentList.Length == 2)
								{
									int regexIndex = line.LastIndexOf("Regex", splitIndex);
									string replacement = argumentList[0].Trim() + ".split(" + argumentList[1].Trim() + ")";
									z_a649.z_a689(ref line, regexIndex, (1 + closeIndex) - regexIndex, replacement);
									if (argumentList[0].Trim().Length > "Regex".Length)
									{
										splitIndex += argumentList[0].Trim().Length - "Regex".Length;
									}
								}
							}
							else
							{
								string separator = "";
								bool allCharLiterals = true;
								bool charArrayLiteral = false;
								// Example: 's.split(',')' collects ',' into '"[,]"' and, as the
								// only argument, gets ', -1', giving 's.split("[,]", -1)'.
								string charClass = "\"[";
								{
									for (int i = 0; (i < argumentList.Length); i++)
									{
										string argument = argumentList[i].Trim();

										//get rid of VB Char suffix
										if (z_a989.z_a1007 == CodeLanguage.VBCode)
										{
											// A VB char literal ends in a 'c' or 'C' type suffix,
											// which is trimmed before the surrounding quotes are
											// dropped.
											if (z_a649.z_a666(argument))
											{
												argument = argument.TrimEnd(new char[] {'c', 'C'});
											}
											else
											{
												allCharLiterals = false;
												break;
											}
										}
										else if ((!argument.StartsWith("'")) || (!argument.EndsWith("'")))
										{
											allCharLiterals = false;
											break;
										}

										string character = argument.Substring(1, argument.Length - 2);
										// Backslashes are doubled because the class is written
										// into a Java string literal and then read again by the
										// regex engine.
										charClass += character.Replace("\\", "\\\\");
									}
								}
								if (allCharLiterals)
								{
									charClass += "]\"";
									separator = charClass;
								}
								else if (argumentList.Length == 1)
								{
									//find other cases:
									string singleArgument = argumentList[0].Trim();
									// A single 'new char...{...}' argument whose elements are all
									// char literals builds the class the same way. A non-literal
									// element abandons this split and the loop moves on to the
									// next '.split('.
									if (arguments.StartsWith("new char"))
									{
										int braceIndex = z_a649.z_a701(singleArgument, "{", 0);
										if (braceIndex > -1)
										{
											int closeBraceIndex = z_a649.z_a710(singleArgument, braceIndex, BracketType.Curly);
											if (closeBraceIndex > -1)
											{
												string elements = z_a649.z_a742(singleArgument, braceIndex, BracketType.Curly).Trim();
												if (elements.Length > 0)
												{
													charClass = "\"[";
													charArrayLiteral = true;

													foreach (string element in z_a649.z_a699(elements, ','))
													{
														string trimmedElement = element.Trim();
														if ((!trimmedElement.StartsWith("'")) || (!trimmedElement.EndsWith("'")))
														{
															charArrayLiteral = false;
															break;
														}
														string character = trimmedElement.Substring(1, trimmedElement.Length - 2);
														charClass += character.Replace("\\", "\\\\");
													}

													if (!charArrayLiteral)
													{
														continue;
													}
													charClass += "]\"";
													separator = charClass;
												}
											}
										}
									}
									else if (singleArgument.EndsWith(".toCharArray()"))
									{
										// For a '.toCharArray()' argument, the value in front of
										// it becomes the separator; a '(char)' cast or a
										// Convert.ToChar( argument likewise keeps only the inner
										// value.
										separator = singleArgument.Substring(0, singleArgument.Length - ".toCharArray()".Length);
									}
									else if (singleArgument.StartsWith("(char)"))
									{
										separator = singleArgument.Substring("(char)".Length);
									}
									//.NET allows only a String character class:
									else if (singleArgument.StartsWith("Convert.ToChar("))
									{
										int convertOpenIndex = singleArgument.IndexOf('(');
										int convertCloseIndex = z_a649.z_a710(singleArgument, convertOpenIndex, BracketType.Round);
										if ((convertCloseIndex > -1) && (convertCloseIndex == (singleArgument.Length - 1)))
										{
											separator = z_a649.z_a742(singleArgument, convertOpenIndex, BracketType.Round).Trim();
										}
									}
									else if (singleArgument.StartsWith("\""))
									{
										separator = singleArgument;
									}
									else if ((singleArgument.EndsWith(".ToString()")) || (singleArgument.EndsWith(".Text")) || (singleArgument.StartsWith("new String")) || (singleArgument == "null"))
									{
										separator = singleArgument;
									}
									else
									{
										// Any other single argument gets '.toString()' appended to
										// form the separator text.
										separator = singleArgument + ".toString()";
									}
								}
								if (separator.Length > 0)
								{
									// Java's split takes a regular expression, so every separator
									// other than a built character class is passed through
									// Pattern.quote to be matched literally.
									if (!allCharLiterals && !charArrayLiteral)
									{
										separator = "java.util.regex.Pattern.quote(" + separator + ")";
									}

									//keep trailing empty strings, as .NET's Split method does:
									if (argumentList.Length == 1)
									{
										separator += ", -1";
									}

									z_a649.z_a689(ref line, openIndex + 1, closeIndex - openIndex - 1, separator);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Tries the equality rewrite and, only if it did not apply, the relational one, both in
	/// non-string mode. usesStringHelper is local and is not reported to the caller.
	/// </summary>
	internal static void ConvertEqualityUsage(ref string line, string expression, int startIndex, int endIndex)
	{
		bool usesStringHelper = false;
		if (ConvertEqualityOperator(ref line, expression, false, ref usesStringHelper, startIndex, endIndex))
		{
			return;
		}

		ConvertRelationalOperator(ref line, expression, false, startIndex, endIndex);
	}

	/// <summary>
	/// Same sequence as ConvertEqualityUsage, for comparable types.
	/// </summary>
	internal static void ConvertComparableUsage(ref string line, string expression, int startIndex, int endIndex)
	{
		bool usesStringHelper = false;
		if (ConvertEqualityOperator(ref line, expression, false, ref usesStringHelper, startIndex, endIndex))
		{
			return;
		}

		ConvertRelationalOperator(ref line, expression, false, startIndex, endIndex);
	}

	/// <summary>
	/// Turns 'expr == x' and 'expr != x' into 'expr.equals(x)' and '!expr.equals(x)' when expr is
	/// the left operand. When expr is on the right, the mirrored form is used: 'x == expr' becomes
	/// 'expr.equals(x)'. Comparisons with null are left alone. In string mode, outside C++ and with
	/// z_a316.z_a321 set, the helper's stringsEqual(a, b) is used and usesStringHelper is set.
	/// Returns true only when the line was rewritten.
	/// </summary>
	private static bool ConvertEqualityOperator(ref string line, string expression, bool isString, ref bool usesStringHelper, int startIndex, int endIndex)
	{
		bool isEquals;
		bool isNotEquals;

		if (endIndex < line.Length)
		{
			isEquals = line.Substring(endIndex).TrimStart().StartsWith("==");

			if (isEquals)
			{
				isNotEquals = false;
			}
			else
			{
				isNotEquals = line.Substring(endIndex).TrimStart().StartsWith("!=");
			}

			if (isEquals || isNotEquals)
			{
				//make sure the expression isn't the operand of a preceding operator:
				if (startIndex > 0)
				{
					// A preceding operator character means expr belongs to another operand. In 'a
					// + b == c' with expr 'b', for example, nothing is converted.
					char previousChar = z_a649.z_a732(line, startIndex - 1);
					if (operatorCharsBeforeEquality.Contains(previousChar))
					{
						return false;
					}
				}

				int operatorIndex;
				if (isEquals)
				{
					operatorIndex = line.IndexOf("==", endIndex);
				}
				else
				{
					operatorIndex = line.IndexOf("!=", endIndex);
				}

				// z_a649.z_a679 takes the right operand starting from the operator's second
				// character.
				string operand = z_a649.z_a679(line, operatorIndex + 1, false, false).Trim();

				if (operand == "null")
				{
					return false;
				}

				// operandEnd bounds the replaced text. For 'a == b' with expr 'a' (endIndex 1) the
				// operand 'b' ends at 6, so ' == b' becomes '.equals(b)', giving 'a.equals(b)'.
				int operandEnd = line.IndexOf(operand, operatorIndex) + operand.Length;

				string replacement;
				if (isString && (z_a989.z_a1007 != CodeLanguage.CPlusCode) && z_a316.z_a321)
				{
					//use the helper's stringsEqual method, which also handles nulls:
					replacement = JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + ".stringsEqual(" + expression + ", " + operand + ")";

					z_a649.z_a689(ref line, startIndex, operandEnd - startIndex, replacement);

					usesStringHelper = true;
				}
				else
				{
					replacement = ".equals(" + operand + ")";

					//replace the Equals operator with the .equals method:
					z_a649.z_a689(ref line, endIndex, operandEnd - endIndex, replacement);
				}

				//add the negation logic:
				if (isNotEquals)
				{
					// The '!' goes in at startIndex, in front of the expression or helper call, so
					// 'a != b' ends as '!a.equals(b)'.
					line = line.Insert(startIndex, "!");
				}

				return true;
			}
		}

		char nextChar;
		if (endIndex == line.Length)
		{
			nextChar = '\0';
		}
		else
		{
			nextChar = z_a649.z_a731(line, endIndex);
		}

		//exclude things like Trim() so a second 'Equals' call is not replaced:
		if ((nextChar == '.') || (nextChar == '(') || (nextChar == '[') || (nextChar == '+'))
		{
			return false;
		}

		isEquals = false;
		isNotEquals = false;
		// Otherwise the operator is looked for before the expression, for the 'x == expr' shape.
		if (line.Substring(0, startIndex).TrimEnd().EndsWith("=="))
		{
			isEquals = true;
		}
		else if (line.Substring(0, startIndex).TrimEnd().EndsWith("!="))
		{
			isNotEquals = true;
		}

		if (isEquals || isNotEquals)
		{
			int operatorIndex;
			if (isEquals)
			{
				operatorIndex = line.LastIndexOf("==", startIndex);
			}
			else
			{
				operatorIndex = line.LastIndexOf("!=", startIndex);
			}

			string operand = z_a649.z_a678(line, operatorIndex, false).Trim();

			if ((operand.Length > 0) && (operand != "null"))
			{
				int operandIndex = line.LastIndexOf(operand, operatorIndex);

				string replacement;
				if (isString && (z_a989.z_a1007 != CodeLanguage.CPlusCode) && z_a316.z_a321)
				{
					//use the helper's stringsEqual method, which also handles nulls:
					replacement = JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + ".stringsEqual(" + operand + ", " + expression + ")";
					usesStringHelper = true;
				}
				else
				{
					//replace the Equals operator with the .equals method:
					replacement = expression + ".equals(" + operand + ")";
				}

				// The span runs from the operand's last occurrence before the operator up to
				// endIndex, covering 'x == expr' in full.
				z_a649.z_a689(ref line, operandIndex, endIndex - operandIndex, replacement);

				//add the negation logic:
				if (isNotEquals)
				{
					line = line.Insert(operandIndex, "!");
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Rewrites 'expr &lt; x', '&lt;=', '&gt;' and '&gt;=' into 'expr.compareTo(x) op 0'. A '&gt;'
	/// is ignored when the character before the expression is '&lt;' or ','. A space is put between
	/// expression and operator and, if missing, after the operator; the index arithmetic below
	/// expects the operator at endIndex + 1. Returns true when an operator was found and the
	/// preceding-character guard passed.
	/// </summary>
	private static bool ConvertRelationalOperator(ref string line, string expression, bool isString, int startIndex, int endIndex)
	{
		if (endIndex < line.Length)
		{
			string relationalOperator = "";

			char nextChar = z_a649.z_a731(line, endIndex);

			if (nextChar == '<')
			{
				z_a649.z_a690(ref line, expression + "<", expression + " <", false);
				if ((endIndex < line.Length) && line.Substring(endIndex).TrimStart().StartsWith("<="))
				{
					relationalOperator = "<=";
				}
				else
				{
					relationalOperator = "<";
				}
			}
			else if (nextChar == '>')
			{
				char previousChar;
				if (startIndex > 0)
				{
					previousChar = z_a649.z_a732(line, startIndex - 1);
				}
				else
				{
					previousChar = '\0';
				}
				if (previousChar != '<' && previousChar != ',')
				{
					z_a649.z_a690(ref line, expression + ">", expression + " >", false);
					if ((endIndex < line.Length) && line.Substring(endIndex).TrimStart().StartsWith(">="))
					{
						relationalOperator = ">=";
					}
					else
					{
						relationalOperator = ">";
					}
				}
			}

			if (relationalOperator.Length > 0)
			{
				if (startIndex > 0)
				{
					char previousChar = z_a649.z_a732(line, startIndex - 1);
					if (operatorCharsBeforeComparison.Contains(previousChar))
					{
						return false;
					}
				}

				//make sure there's a space after the operator:
				int afterOperatorIndex = (endIndex + 1) + relationalOperator.Length;
				if (line[afterOperatorIndex] != ' ')
				{
					line = line.Insert(afterOperatorIndex, " ");
				}

				// String mode: 'name < other' becomes 'name.compareTo(other) < 0', unless the
				// operand is z_a1125.z_a1169.
				if (isString)
				{
					//substitute a compareTo call for the operator:
					int operatorIndex = line.IndexOf(relationalOperator, endIndex);

					string operand = z_a649.z_a679(line, operatorIndex + relationalOperator.Length - 1, false, false);

					if (operand.Trim() != z_a1125.z_a1169)
					{
						int operandIndex = line.IndexOf(operand, operatorIndex);

						int operandEnd = operandIndex + operand.Length;

						z_a649.z_a689(ref line, endIndex, operandEnd - endIndex, ".compareTo(" + operand.Trim() + ") " + relationalOperator + " 0");
					}
				}
				else
				{
					//substitute a compareTo call for the operator:
					string operand = z_a649.z_a679(line, (endIndex + relationalOperator.Length) + 1, false, false);

					if (operand.Trim() != z_a1125.z_a1169)
					{
						// The replaced length, 2 + operator length + operand length, covers the
						// space before the operator, the operator, the space after it and the
						// operand text z_a649.z_a679 returned.
						z_a649.z_a689(ref line, endIndex, (2 + relationalOperator.Length) + operand.Length, ".compareTo(" + operand + ") " + relationalOperator + " 0");
					}
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Rewrites a member access or operator applied to the string expression between startIndex and
	/// endIndex. Replace, Insert and Contains are offered first, and a bare Trim() is left as
	/// written. Trim with arguments, and TrimStart or TrimEnd with or without them, go to the
	/// string helper, and both indices move to the expression's new place. Remove goes to
	/// z_a392.z_a432 and Length to z_a546.z_a551. Outside concatenations the equality and
	/// relational rewrites are then tried. Finally, VB 'expr(i)' and C# 'expr[i]' become charAt
	/// calls, and a VB char array assignment is wrapped in new String(...).
	/// </summary>
	internal static void ConvertStringMember(ref string line, string expression, StringBuilder output, ref int startIndex, ref int endIndex, ref bool usesStringHelper, bool isDeclaredString)
	{
		if (endIndex < line.Length)
		{
			if (z_a546.z_a548(ref line, endIndex, "Replace", "replace"))
			{
				return;
			}
			if (z_a546.z_a548(ref line, endIndex, "Insert", "insert"))
			{
				return;
			}
			if (z_a546.z_a548(ref line, endIndex, "Contains", "contains"))
			{
				return;
			}
			if (line.Substring(endIndex).StartsWith(".Trim()"))
			{
				return;
			}

			//retain 'trim'-related methods if arguments are passed
			//we can ignore the no-argument overload because semantics are the same in Java
			string helperMethod = "";
			bool hasArguments = false;

			// '.Trim()' already returned above, so a '.Trim(' that reaches here has arguments.
			if (line.Substring(endIndex).StartsWith(".Trim("))
			{
				helperMethod = "trim";
				hasArguments = true;
			}
			else if (line.Substring(endIndex).StartsWith(".TrimStart()"))
			{
				helperMethod = "trimStart";
				hasArguments = false;
			}
			else if (line.Substring(endIndex).StartsWith(".TrimStart("))
			{
				helperMethod = "trimStart";
				hasArguments = true;
			}
			else if (line.Substring(endIndex).StartsWith(".TrimEnd()"))
			{
				helperMethod = "trimEnd";
				hasArguments = false;
			}
			else if (line.Substring(endIndex).StartsWith(".TrimEnd("))
			{
				helperMethod = "trimEnd";
				hasArguments = true;
			}

			if (helperMethod.Length > 0)
			{
				int openIndex = line.IndexOf('(', endIndex);
				int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
				if (closeIndex == -1)
				{
					return;
				}

				usesStringHelper = true;

				if (hasArguments)
				{
					string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

					z_a649.z_a689(ref line, startIndex, (1 + closeIndex) - startIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + "." + helperMethod + "(" + expression + ", " + arguments + ")");
				}
				else
				{
					z_a649.z_a689(ref line, startIndex, (1 + closeIndex) - startIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + "." + helperMethod + "(" + expression + ")");
				}
				// startIndex becomes the first occurrence of the expression at or after the old
				// start, which is inside the helper call's argument list; endIndex follows it.
				startIndex = line.IndexOf(expression, startIndex);
				endIndex = startIndex + expression.Length;

				return;
			}
		}

		//handles things like
		//cSharp_In.Remove( cSharp_In.IndexOf ("DeleteX", StringComparison.Ordinal)) );
		if ((endIndex < line.Length) && line.Substring(endIndex).StartsWith(".Remove("))
		{
			z_a392.z_a432(ref line, expression, startIndex, endIndex, output, isDeclaredString);
			return;
		}

		//fixes .Length to Java's length() method
		//we are not using .setLength where it might apply, because we can't
		//guarantee we're dealing with a StringBuilder instance
		if ((endIndex < line.Length) && line.Substring(endIndex).StartsWith(".Length"))
		{
			z_a546.z_a551(ref line, "Length", "setLength", "length", z_a989.z_a1007 == CodeLanguage.CSharpCode, endIndex + 1);
			return;
		}

		//if doing concatenation, leave as-is
		if (startIndex > 1)
		{
			// A '+' one or two characters before the expression (as in 'x + s') marks
			// concatenation, so the operator rewrites below are skipped.
			if ((line.Substring(startIndex - 2, 1) == "+") || (line.Substring(startIndex - 1, 1) == "+"))
			{
				return;
			}
		}

		if (ConvertEqualityOperator(ref line, expression, true, ref usesStringHelper, startIndex, endIndex))
		{
			return;
		}

		if (ConvertRelationalOperator(ref line, expression, true, startIndex, endIndex))
		{
			return;
		}

		//fixes things like query(i) to query.charAt(i)
		char nextChar = z_a649.z_a731(line, endIndex);

		if (nextChar == '(')
		{
			// VB indexes a string with round brackets, so 's(i)' only needs '.charAt' inserted,
			// giving 's.charAt(i)'.
			if (z_a989.z_a1007 == CodeLanguage.VBCode)
			{
				line = line.Insert(endIndex, ".charAt");
			}
		}
		else if (nextChar == '[')
		{
			if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
			{
				int openIndex = line.IndexOf("[", endIndex);

				int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Square);

				if (closeIndex > -1)
				{
					// 's[i]' has both brackets swapped for round ones before '.charAt' is inserted
					// at endIndex. The swaps keep the length, so closeIndex stays valid.
					z_a649.z_a689(ref line, openIndex, 1, "(");

					z_a649.z_a689(ref line, closeIndex, 1, ")");

					line = line.Insert(endIndex, ".charAt");
				}
			}
		}
		//assignment of array of chars to a string substitutes a String conversion:
		else if (nextChar == '=')
		{
			if (z_a989.z_a1007 == CodeLanguage.VBCode)
			{
				int equalsIndex = line.IndexOf(nextChar, endIndex);

				// A second '=' right after means a comparison, not an assignment. Only a VB
				// assignment of a 'new char[]' value is wrapped: 's = new char[] {...}' becomes 's
				// = new String(new char[] {...})'.
				if (line[equalsIndex + 1] != '=')
				{
					string assignedValue = line.Substring(equalsIndex + 1);

					if (assignedValue.TrimStart().StartsWith("new char[]"))
					{
						line = line.Substring(0, equalsIndex + 1) + " new String(" + assignedValue.Trim() + ")";
					}
				}
			}
		}
	}

	/// <summary>
	/// For each method name in z_a779.z_a785 that z_a649.z_a673 accepts at its position, treats the
	/// whole call, plus the expression z_a649.z_a678 finds before it, as one string expression.
	/// That expression is passed to ConvertStringMember, so operators applied to a call's result
	/// are handled as for a variable. In VB the call may omit parentheses and then ends at the
	/// name; in other languages a name without '(' is skipped.
	/// </summary>
	internal static void ConvertStringReturningCalls(ref string line, StringBuilder output, ref bool usesStringHelper, bool isDeclaredString)
	{
		foreach (string methodName in z_a779.z_a785)
		{
			int methodIndex = -1;
			while ((methodIndex = z_a649.z_a701(line, methodName, methodIndex + 1, false, false)) > -1)
			{
				if (z_a649.z_a673(line, methodIndex))
				{
					int callEnd;

					bool hasParentheses = z_a649.z_a731(line, methodIndex + methodName.Length) == '(';

					//.NET parameter-less methods are implied in Java by omitting parentheses
					if (z_a989.z_a1007 == CodeLanguage.VBCode)
					{
						if (hasParentheses)
						{
							int openIndex = line.IndexOf('(', methodIndex);
							int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
							if (closeIndex == -1)
							{
								// An unclosed bracket stops all further processing of the line,
								// not just of this name.
								return;
							}
							callEnd = (closeIndex + 1);
						}
						else
						{
							callEnd = methodIndex + methodName.Length;
						}
					}
					else
					{
						if (!hasParentheses)
						{
							continue;
						}

						int openIndex = line.IndexOf('(', methodIndex);
						int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
						if (closeIndex == -1)
						{
							return;
						}
						callEnd = closeIndex + 1;
					}

					//find the preceding identifier
					string target = z_a649.z_a678(line, methodIndex - 1, false).Trim();

					int targetIndex = line.LastIndexOf(target, methodIndex);

					string call = line.Substring(targetIndex, callEnd - targetIndex);

					ConvertStringMember(ref line, call, output, ref targetIndex, ref callEnd, ref usesStringHelper, isDeclaredString);
				}
			}
		}
	}

	/// <summary>
	/// Brings a parameterless method to its Java name with '()', whether or not it was written with
	/// parentheses. Calls that already have '()' are renamed first; then each remaining occurrence
	/// not followed by '(' gets the Java name plus '()'. With requireDot set, only '.Name'
	/// occurrences count. Example: 'x.Trim' and 'x.Trim()' both end as 'x.trim()'. Occurrences
	/// followed by '(' with arguments are left unchanged.
	/// </summary>
	private static void ConvertParameterlessMethod(ref string line, string dotNetName, string javaName, bool requireDot)
	{
		if (requireDot)
		{
			//fix wrong-cased parameter-less method calls:
			z_a649.z_a690(ref line, "." + dotNetName + "()", "." + javaName + "()", true, false, false);

			//fix up parameter-less method calls written without parentheses:
			int methodIndex = -1;
			while ((methodIndex = z_a649.z_a701(line, "." + dotNetName, methodIndex + 1)) > -1)
			{
				int afterNameIndex = methodIndex + 1 + dotNetName.Length;
				if (z_a649.z_a731(line, afterNameIndex) != '(')
				{
					z_a649.z_a689(ref line, methodIndex + 1, dotNetName.Length, javaName + "()");
				}
			}
		}
		else
		{
			z_a649.z_a690(ref line, dotNetName + "()", javaName + "()", true, false, false);

			//fix up parameter-less method calls written without parentheses:
			int methodIndex = -1;
			while ((methodIndex = z_a649.z_a701(line, dotNetName, methodIndex + 1)) > -1)
			{
				int afterNameIndex = methodIndex + dotNetName.Length;
				if (z_a649.z_a731(line, afterNameIndex) != '(')
				{
					z_a649.z_a689(ref line, methodIndex, dotNetName.Length, javaName + "()");
				}
			}
		}
	}

	/// <summary>
	/// Applies member renames shared by all types. For a string literal followed by a member
	/// access, '.ToString()' is dropped. For any other member, the literal is swapped for the
	/// placeholder 'uniquetempvar', run through ConvertStringMember as a string expression, then
	/// replaced by '(new String(literal))'. Next come the Length, Clone, Dispose, Equals,
	/// GetHashCode, Invoke, ToArray, ToString, GetEnumerator, Keys and Count renames, numeric
	/// ToString formats, '(Nullable&lt;primitive&gt;...).Value' stripping, and the propertyNames
	/// passes.
	/// </summary>
	internal static void ConvertCommonMembers(ref string line, StringBuilder output, ref bool usesStringHelper, bool isDeclaredString)
	{
		if (z_a989.z_a1007 != CodeLanguage.CPlusCode)
		{
			//fixes member references on quoted string literals
			int quoteIndex = -1;
			while ((quoteIndex = z_a649.z_a701(line, "\"", quoteIndex + 1)) > -1)
			{
				// z_a649.z_a725 locates the closing quote. An unmatched quote ends the method
				// before any of the later renames.
				int closeQuoteIndex = z_a649.z_a725(line, quoteIndex);
				if (closeQuoteIndex == -1)
				{
					return;
				}

				if ((closeQuoteIndex + 1) < line.Length && line[closeQuoteIndex + 1] == '.')
				{
					//a ToString call on a string literal is redundant:
					if (line.Substring(closeQuoteIndex + 1).StartsWith(".ToString()"))
					{
						line = line.Remove(closeQuoteIndex + 1, ".ToString()".Length);

						continue;
					}

					string literal = line.Substring(quoteIndex, (1 + closeQuoteIndex) - quoteIndex);

					//get rid of the string references and add a parenthesized String cast:
					z_a649.z_a689(ref line, quoteIndex, literal.Length, "uniquetempvar");

					int tempEnd = quoteIndex + "uniquetempvar".Length;

					ConvertStringMember(ref line, "uniquetempvar", output, ref quoteIndex, ref tempEnd, ref usesStringHelper, isDeclaredString);

					string stringConstruction = "(new String(" + literal + "))";

					z_a649.z_a692(ref line, "uniquetempvar", stringConstruction, true, false, true);
				}

				// quoteIndex moves to the closing quote, so the next search starts after it.
				quoteIndex = closeQuoteIndex;
			}
		}

		//fixes things like (C2String).Length to Java's length() method
		int lengthIndex = -1;
		while ((lengthIndex = z_a649.z_a701(line, ").Length", lengthIndex + 1, false, true)) > -1)
		{
			int openIndex = z_a649.z_a711(line, lengthIndex, BracketType.Round);

			if (openIndex > -1)
			{
				string contents = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				// Only a bracket whose contents start with '(String)' qualifies. lengthIndex + 2
				// skips ')' and '.' to reach 'Length'.
				if (contents.StartsWith("(String)"))
				{
					z_a649.z_a689(ref line, lengthIndex + 2, "Length".Length, "length()");
				}
			}
		}

		z_a546.z_a550(ref line, "<any>", "Length", "setLength", "getLength", true);

		z_a649.z_a690(ref line, "Clone(", "clone(", true, false, true);
		z_a649.z_a690(ref line, "Dispose(", "dispose(", true, false, true);
		z_a649.z_a690(ref line, "Equals(", "equals(", true, false, true);
		z_a649.z_a690(ref line, "GetHashCode(", "hashCode(", true, false, true);
		z_a649.z_a690(ref line, "Invoke(", "invoke(", true, false, true);

		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			ConvertParameterlessMethod(ref line, "ToArray", "toArray", true);
			ConvertParameterlessMethod(ref line, "ToString", "toString", true);

			// VB method declarations named ToString are renamed as well, with or without a space
			// before the parentheses.
			z_a649.z_a692(ref line, "String ToString ()", "String toString()", false, false, true);
			z_a649.z_a692(ref line, "String ToString()", "String toString()", false, false, true);
		}
		else
		{
			z_a649.z_a690(ref line, "ToArray()", "toArray()", true, false, true);
			z_a649.z_a690(ref line, "ToString()", "toString()", true, false, true);
		}

		z_a649.z_a690(ref line, ".GetEnumerator()", ".iterator()", true, false, true);
		z_a546.z_a550(ref line, "<any>", "Keys", "", "keySet", true);
		ConvertToStringFormats(ref line);
		z_a546.z_a550(ref line, "<any>", "Count", "", "size", true);

		//handles this:
		//   Nullable<int> ibackslapreplacement = (int?)((ScreenReaderRuleAction)actionBs).Value
		//   $if(((int)(ibackslapreplacement).Value) == replacementToken.Length ...
		//converts to:
		//   $if((Integer)(ibackslapreplacement) == replacementToken.Length ...
		int valueIndex = -1;
		while ((valueIndex = z_a649.z_a701(line, ").Value", valueIndex + 1, false, true)) > -1)
		{
			int openIndex = z_a649.z_a711(line, valueIndex, BracketType.Round);

			if (openIndex > -1)
			{
				string contents = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				// Only the eight primitive Nullable casts qualify. ').Value' is deleted first,
				// then the '(' at openIndex, which lies to its left and is not moved by the first
				// removal.
				if (contents.StartsWith("(Nullable<"))
				{
					if (contents.StartsWith("(Nullable<boolean>") || contents.StartsWith("(Nullable<byte>") || contents.StartsWith("(Nullable<char>") || contents.StartsWith("(Nullable<double>") || contents.StartsWith("(Nullable<float>") || contents.StartsWith("(Nullable<int>") || contents.StartsWith("(Nullable<long>") || contents.StartsWith("(Nullable<short>"))
					{
						line = line.Remove(valueIndex, ").Value".Length);

						line = line.Remove(openIndex, 1);
					}
				}
			}
		}

		foreach (string propertyName in propertyNames)
		{
			// Each property name is passed with the z_a1125.z_a1184 and z_a1125.z_a1154 prefixes;
			// the last argument is true only for C#.
			z_a546.z_a550(ref line, "<any>", propertyName, z_a1125.z_a1184 + propertyName, z_a1125.z_a1154 + propertyName, z_a989.z_a1007 == CodeLanguage.CSharpCode);
		}

		z_a649.z_a690(ref line, "System.getText()", "System.Text", true, false, true);
	}

	/// <summary>
	/// Rewrites 'x.ToString("F2")'-style calls whose single argument is a numeric format literal.
	/// The .NET format is wrapped as "{0:F2}" and run through ConvertFormatString, and one pair of
	/// parentheses around the target is dropped. If the digit 0 gives index 0, 'x.ToString("F2")'
	/// becomes 'String.format("%1$.2f", x)'.
	/// </summary>
	private static void ConvertToStringFormats(ref string line)
	{
		int toStringIndex = -1;
		while ((toStringIndex = z_a649.z_a701(line, ".ToString(", toStringIndex + 1, false, true)) > -1)
		{
			int openIndex = line.IndexOf('(', toStringIndex);
			int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);

			if (closeIndex > -1)
			{
				string arguments = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();

				if (IsNumericFormatArgument(arguments))
				{
					string formatLiteral = arguments.ToString();
					string dotNetFormat = "\"{0:" + formatLiteral.Substring(1, formatLiteral.Length - 2) + "}\"";
					string javaFormat = ConvertFormatString(dotNetFormat);
					// target is the expression z_a649.z_a678 finds before '.ToString(', and
					// targetIndex is its last occurrence before the call, where the replaced span
					// starts.
					string target = z_a649.z_a678(line, toStringIndex, false);
					int targetIndex = line.LastIndexOf(target, toStringIndex);

					if (target.StartsWith("(") && (z_a649.z_a710(target, 0, BracketType.Round) == (target.Length - 1)))
					{
						target = target.Substring(1, target.Length - 2);
					}

					z_a649.z_a689(ref line, targetIndex, (1 + closeIndex) - targetIndex, "String.format(" + javaFormat + ", " + target + ")");
				}
			}
		}
	}

	/// <summary>
	/// True when the arguments are a single literal that z_a649.z_a668 accepts and whose character
	/// at index 1 is D, E, F, G or X in either case. Only that one character is checked, so "F2"
	/// and "x4" pass, while formats such as "N2" or "C" are rejected.
	/// </summary>
	internal static bool IsNumericFormatArgument(string arguments)
	{
		if (arguments.Length > 0)
		{
			string[] argumentList = z_a649.z_a699(arguments, ',');
			if (argumentList.Length == 1)
			{
				string argument = argumentList[0].Trim();
				if (z_a649.z_a668(argument))
				{
					switch (argument[1])
					{
						//C# accepts lower- or upper-case format specifiers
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
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Reverses the type-table mapping at construction sites, where an interface name cannot follow
	/// new.
	/// </summary>
	internal static void RestoreKeyValuePairConstruction(ref string line)
	{
		z_a649.z_a692(ref line, "new java.util.Map.Entry", "new KeyValuePair", true, false, true);
	}

	/// <summary>
	/// Offers members shared by Java collections and returns whether any applied. 'Count == 0' is
	/// offered before 'Count', so an emptiness test becomes isEmpty() rather than 'size() == 0'.
	/// </summary>
	private static bool ConvertCommonCollectionMember(ref string line, int memberIndex)
	{
		if (z_a546.z_a548(ref line, memberIndex, "Count == 0", "isEmpty()"))
		{
			return true;
		}

		if (z_a546.z_a548(ref line, memberIndex, "Count", "size()"))
		{
			return true;
		}

		if (z_a546.z_a548(ref line, memberIndex, "Add", "add"))
		{
			return true;
		}

		if (z_a546.z_a548(ref line, memberIndex, "Clear", "clear"))
		{
			return true;
		}

		if (z_a546.z_a548(ref line, memberIndex, "Contains", "contains"))
		{
			return true;
		}

		if (z_a546.z_a548(ref line, memberIndex, "Remove", "remove"))
		{
			return true;
		}

		return false;
	}

	internal static void ConvertDocComments(ref string line)
	{
		if (z_a989.z_a1007 == CodeLanguage.VBCode)
		{
			z_a649.z_a690(ref line, "'''", "///", false, false, true);
		}

		z_a649.z_a690(ref line, "<summary>", "", false, false, true);
		z_a649.z_a690(ref line, "<remarks>", "", false, false, true);
		z_a649.z_a690(ref line, "<para>", "<p>", false, false, true);
		z_a649.z_a690(ref line, "<returns>", "@return ", false, false, true);

		z_a649.z_a690(ref line, "</summary>", "", false, false, true);
		z_a649.z_a690(ref line, "</remarks>", "", false, false, true);
		z_a649.z_a690(ref line, "</exception>", "", false, false, true);
		z_a649.z_a690(ref line, "</param>", "", false, false, true);
		z_a649.z_a690(ref line, "</returns>", "", false, false, true);
		z_a649.z_a690(ref line, "</seealso>", "", false, false, true);
		z_a649.z_a690(ref line, "</para>", "</p>", false, false, true);

		string[] elementNames = new string[] {"exception cref", "param name", "seealso cref"};
		string[] javadocTags = new string[] {"@exception", "@param", "@see"};
		for (int i = 0; i < elementNames.Length; i++)
		{
			string elementName = elementNames[i];
			int elementIndex = -1;
			while ((elementIndex = z_a649.z_a701(line, "<" + elementName, elementIndex + 1, false, true)) > -1)
			{
				int closeAngleIndex = z_a649.z_a710(line, elementIndex, BracketType.Angle);
				if (closeAngleIndex > -1)
				{
					//if is a closing atom with attributes:
					int closeQuoteIndex = line.LastIndexOf("\"", closeAngleIndex);
					if (closeQuoteIndex > -1)
					{
						string javadocTag;

						//if perhaps the element is self-closing (e.g. seealso)
						if (line[closeAngleIndex - 1] == '/' && elementNames[i] == "seealso cref")
						{
							javadocTag = "{@link";

							z_a649.z_a689(ref line, closeAngleIndex - 1, 1, "}");
						}
						else
						{
							javadocTag = javadocTags[i];
						}

						int openQuoteIndex = z_a649.z_a688(line.Substring(0, closeQuoteIndex + 1));
						// The removals go right to left: '>', then the closing quote, then the
						// opening quote, so each earlier index stays valid. The space goes in at
						// the old '>' position, which lies right of both quotes.
						line = line.Remove(closeAngleIndex, 1);

						//append a space so that the Javadoc formats properly
						if (closeAngleIndex < line.Length)
						{
							if (line[closeAngleIndex] != ' ')
							{
								line = line.Insert(closeAngleIndex, " ");
							}
						}

						line = line.Remove(closeQuoteIndex, 1);
						line = line.Remove(openQuoteIndex, 1);

						int equalsIndex = line.IndexOf("=", elementIndex);

						// Only when the '=' comes before the opening quote is the '<element attr='
						// prefix replaced by the tag.
						if (equalsIndex < openQuoteIndex)
						{
							z_a649.z_a689(ref line, elementIndex, (1 + equalsIndex) - elementIndex, javadocTag + " ");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// True for the listed value-like names, both Java-mapped (BigDecimal, Date) and .NET (Guid,
	/// TimeSpan, IntPtr, with or without 'System.'). Matching is exact and case-sensitive.
	/// </summary>
	internal static bool IsValueObjectType(string typeName)
	{
		switch (typeName)
		{
			case "java.math.BigDecimal":
			case "java.util.Date":
			case "Guid":
			case "System.Guid":
			case "TimeSpan":
			case "System.TimeSpan":
			case "IntPtr":
			case "System.IntPtr":
				return true;
		}

		return false;
	}

	/// <summary>
	/// The name is upper-cased before matching, so 'toString' and 'ToString' both return true.
	/// </summary>
	internal static bool IsObjectMethodName(string methodName)
	{
		switch (methodName.ToUpper())
		{
			case "COMPARETO":
			case "EQUALS":
			case "GETHASHCODE":
			case "GETTYPE":
			case "GETTYPECODE":
			case "TOSTRING":
			case "MEMBERWISECLONE":
				return true;
		}

		return false;
	}

	/// <summary>
	/// Only namespaced type names match, so 'Int32' alone gives false. Each type family has its own
	/// member list, matched exactly. The unsigned integer types, Decimal and String have no case
	/// and always give false.
	/// </summary>
	internal static bool IsStaticPrimitiveMember(string memberName, string typeName)
	{
		switch (typeName)
		{
			case "System.Boolean":
				switch (memberName)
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
				switch (memberName)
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
				switch (memberName)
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
				switch (memberName)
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

	/// <summary>
	/// Fixed reverse lookup, not derived from typeMappings, and each Java name has one answer:
	/// 'int' gives System.Int32 even though UInt32 also maps to int. Unknown names give "".
	/// </summary>
	internal static string GetDotNetPrimitiveName(string javaTypeName)
	{
		switch (javaTypeName)
		{
			case "String":
				return "System.String";
			case "float":
				return "System.Single";
			case "boolean":
				return "System.Boolean";
			case "double":
				return "System.Double";
			case "byte":
				return "System.Byte";
			case "char":
				return "System.Char";
			case "java.math.BigDecimal":
				return "System.Decimal";
			case "Object":
				return "System.Object";
			case "short":
				return "System.Int16";
			case "int":
				return "System.Int32";
			case "long":
				return "System.Int64";
		}

		return "";
	}

	/// <summary>
	/// Runs the per-line pipeline in a fixed order: string-returning calls, message boxes, char,
	/// string, Math, Convert, Parse and console conversions. usesOptionPane is checked after the
	/// message box pass. A ReadLine found by the console pass triggers z_a392.z_a435 with the
	/// output, the lines list and the reader flags.
	/// </summary>
	internal static void ConvertLine(ref string line, ref bool usesStringHelper, ref bool usesOptionPane, ref bool needsReaderImports, ref bool readerCreated, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaredString)
	{
		ConvertStringReturningCalls(ref line, output, ref usesStringHelper, isDeclaredString);

		ConvertMessageBox(ref line);

		if (z_a649.z_a702(line, "JOptionPane", 0, false, true) > -1)
		{
			// The flag is only ever set here, never cleared, so it keeps any value the caller
			// passed in.
			usesOptionPane = true;
		}

		ConvertCharMethods(ref line);

		ConvertStringMethods(ref line);
		ConvertMathMethods(ref line);
		ConvertConvertMethods(ref line);
		ConvertParseMethods(ref line);

		bool usesReadLine = false;

		ConvertConsole(ref line, ref usesReadLine);

		// readerCreated is passed by ref, so once it is set, later lines do not trigger a second
		// reader setup.
		if (usesReadLine && !readerCreated)
		{
			z_a392.z_a435(ref line, output, lines, lineIndex, ref readerCreated, ref needsReaderImports);
		}
	}

	/// <summary>
	/// Predicate over an expression's text. ConvertNullableUsage takes one of each delegate type as
	/// parameters.
	/// </summary>
	internal delegate bool VariableReturnsNullableDelegate(string expression);

	internal delegate bool MethodReturnsNullableDelegate(string expression);
}
