/*
 * Builds, as C# strings, the Java source of a set of support classes that translated code calls in
 * place of .NET date, conversion, parsing, event, by-reference, list and string members that Java
 * lacks. Every class text opens with a package line taken from HelperClassPackageName, which
 * follows JavaTargetOptions.PackagesPrefix. The matching ...PackageQualified properties use that
 * same package, so references in translated code line up with the emitted files.
 * HelperClassRelativePath turns the package into the output folder. Class names come from small
 * name properties that are spliced into both the texts and the qualified names, so one rename
 * changes both, and nothing is cached: each read rebuilds its string from the current options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Holds no fields; every member is a computed property, so output reflects JavaTargetOptions at
/// the moment of each read. Reading a text property before and after a prefix change yields two
/// different package lines.
/// </summary>
internal static class JavaTargetHelperClasses
{
	/// <summary>
	/// Package shared by every emitted helper class. With PackagesPrefix "app.util" it yields
	/// "app.util.tangible"; with an empty prefix it is just "tangible".
	/// </summary>
	internal static string HelperClassPackageName
	{
		get
		{
			// The length test keeps an empty prefix from producing ".tangible" with a leading dot.
			// PackagesPrefix must be non-null, since Length is read on it directly.
			if (JavaTargetOptions.PackagesPrefix.Length > 0)
				return JavaTargetOptions.PackagesPrefix + ".tangible";
			else
				return "tangible";
		}
	}
	/// <summary>
	/// Folder, relative to the output root, that the helper files go in. Its form depends on
	/// whether output folders follow the package structure.
	/// </summary>
	internal static string HelperClassRelativePath
	{
		get
		{
			// Nested-folder mode: one folder per package segment, each followed by the platform
			// directory separator.
			if (JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey)
			{
				string packagePath = "";

				// Trace: "app.tangible" splits into ["app", "tangible"], and the loop builds
				// "app\tangible\" on Windows or "app/tangible/" elsewhere, ending in a separator.
				string[] folders = HelperClassPackageName.Split('.');
				for (int index = 0; index < folders.Length; index++)
					packagePath += folders[index] + System.IO.Path.DirectorySeparatorChar;

				// The two branches differ in shape. This one ends in a separator, while the flat
				// branch returns the dotted name, such as "app.tangible", as a single folder name
				// with no separator. A caller joining it to a file name has to cope with both
				// forms.
				return packagePath;
			}
			else
				return HelperClassPackageName;
		}
	}

	/// <summary>
	/// Java class name used both in the class declaration inside DateHelperText and in
	/// DateHelperClassNamePackageQualified.
	/// </summary>
	internal static string DateHelperClassName { get { return "DateHelper"; } }
	/// <summary>
	/// Fully qualified reference, for example "tangible.DateHelper" with no prefix, so translated
	/// code can name the class without an import.
	/// </summary>
	internal static string DateHelperClassNamePackageQualified { get { return HelperClassPackageName + "." + DateHelperClassName; } }
	/// <summary>
	/// Java DateHelper source. Its public methods take and return months as 1 to 12 and convert at
	/// the Calendar boundary: dateForYMDHMS passes month - 1, and datePart adds 1 only when asked
	/// for Calendar.MONTH. So datePart(Calendar.MONTH, d) for a March date returns 3 rather than
	/// Calendar's 2. today() rebuilds the date from the current year, month and day with zero hour,
	/// minute and second, dropping the time of day.
	/// </summary>
	internal static string DateHelperText
	{
		get
		{
			// cal.clear() inside dateForYMDHMS matters. The six-argument set leaves the
			// millisecond field alone, so without the clear a fresh Calendar would carry the
			// current milliseconds into the result. daysInMonth asks a Gregorian calendar set to
			// day 1 of that month for its actual maximum day, so month 2 gives 29 in a leap year
			// and 28 otherwise.
			return "package " + HelperClassPackageName + ";\r\n\r\n" + 
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to replicate some .NET date members in Java.
//----------------------------------------------------------------------------------------
public final class " + DateHelperClassName + @"
{
	//------------------------------------------------------------------------------------
	//	This method replaces various .NET date instance properties, such as 'Hour'.
	//------------------------------------------------------------------------------------
	public static int datePart(int calendarDatePart, java.util.Date date)
	{
		java.util.Calendar c = java.util.Calendar.getInstance();
		c.setTime(date);
		if (calendarDatePart == java.util.Calendar.MONTH)
			//Month in java.util.Calendar is 0-based, so add 1 to replicate .NET:
			return c.get(calendarDatePart) + 1;
		else
			return c.get(calendarDatePart);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET static date method 'DaysInMonth'. We follow the
	//	.NET convention of using 1 to 12 for months, not 0 to 11 as is common in Java.
	//------------------------------------------------------------------------------------
	public static int daysInMonth(int year, int month)
	{
		//Month in java.util.Calendar is 0-based, so subtract 1:
		java.util.Calendar cal = new java.util.GregorianCalendar(year, month - 1, 1);
		return cal.getActualMaximum(java.util.Calendar.DAY_OF_MONTH);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET static date property 'Today'.
	//------------------------------------------------------------------------------------
	public static java.util.Date today()
	{
		java.util.Calendar now = java.util.Calendar.getInstance();
		//Month in java.util.Calendar is 0-based, so add 1 to replicate .NET:
		return dateForYMDHMS(now.get(java.util.Calendar.YEAR), now.get(java.util.Calendar.MONTH) + 1, now.get(java.util.Calendar.DATE), 0, 0, 0);
	}

	//------------------------------------------------------------------------------------
	//	Replaces the deprecated constructor of java.util.Date which takes a year, month,
	//	and day, and sets everything else to zero. We follow the .NET convention of
	//	using 1 to 12 for months, not 0 to 11 as is common in Java.
	//------------------------------------------------------------------------------------
	public static java.util.Date dateForYMD(int year, int month, int day)
	{
		return dateForYMDHMS(year, month, day, 0, 0, 0);
	}

	//------------------------------------------------------------------------------------
	//	Replaces the deprecated constructor of java.util.Date which takes a year, month,
	//	day, hour, minute, and second. We follow  the .NET convention of using 1 to 12
	//	for months, not 0 to 11 as is common in Java.
	//------------------------------------------------------------------------------------
	public static java.util.Date dateForYMDHMS(int year, int month, int day, int hour, int minute, int second)
	{
		java.util.Calendar cal = java.util.Calendar.getInstance();
		cal.clear();
		//Month in java.util.Calendar is 0-based, so subtract 1:
		cal.set(year, month - 1, day, hour, minute, second);
		return cal.getTime();
	}
}";
		}
	}

	/// <summary>
	/// Name of the Java class that stands in for System.Convert conversions from double to integral
	/// types.
	/// </summary>
	internal static string FloatingPointToIntegerHelperClassName { get { return "FloatingPointToInteger"; } }
	/// <summary>
	/// Qualified form used by translated code, for example "tangible.FloatingPointToInteger" when
	/// no prefix is set.
	/// </summary>
	internal static string FloatingPointToIntegerHelperClassNamePackageQualified { get { return HelperClassPackageName + "." + FloatingPointToIntegerHelperClassName; } }
	/// <summary>
	/// Each of the four Java methods rounds half to even. It casts Math.floor(source) to the target
	/// type, then compares the distance from that floor with 0.5. Traces: 2.5 gives floor 2,
	/// distance 0.5 and even, so 2; 3.5 gives floor 3, odd, so ceil 4; 2.7 gives ceil 3; 2.2 gives
	/// 2. For -2.5 the floor is -3 and Java's -3 % 2 is -1, not 0, so ceil -2 is returned, again
	/// the even neighbour.
	/// </summary>
	internal static string FloatingPointToIntegerHelperClassText
	{
		get
		{
			// The four method bodies differ only in target type and cast, so a change to the
			// rounding rule has to be made in each one.
			return "package " + HelperClassPackageName + ";\r\n\r\n" + 
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert System.Convert methods which convert from
//	floating point types to integral types.
//----------------------------------------------------------------------------------------
public final class " + FloatingPointToIntegerHelperClassName + @"
{
	public static byte ToSByte(double source)
	{
		byte floor = (byte)Math.floor(source);
		if (Math.abs(source - floor) == 0.5)
		{
			if (floor % 2 == 0)
				return floor;
			else
				return (byte)Math.ceil(source);
		}
		else if (Math.abs(source - floor) < 0.5)
			return floor;
		else
			return (byte)Math.ceil(source);
	}

	public static short ToInt16(double source)
	{
		short floor = (short)Math.floor(source);
		if (Math.abs(source - floor) == 0.5)
		{
			if (floor % 2 == 0)
				return floor;
			else
				return (short)Math.ceil(source);
		}
		else if (Math.abs(source - floor) < 0.5)
			return floor;
		else
			return (short)Math.ceil(source);
	}

	public static int ToInt32(double source)
	{
		int floor = (int)Math.floor(source);
		if (Math.abs(source - floor) == 0.5)
		{
			if (floor % 2 == 0)
				return floor;
			else
				return (int)Math.ceil(source);
		}
		else if (Math.abs(source - floor) < 0.5)
			return floor;
		else
			return (int)Math.ceil(source);
	}

	public static long ToInt64(double source)
	{
		long floor = (long)Math.floor(source);
		if (Math.abs(source - floor) == 0.5)
		{
			if (floor % 2 == 0)
				return floor;
			else
				return (long)Math.ceil(source);
		}
		else if (Math.abs(source - floor) < 0.5)
			return floor;
		else
			return (long)Math.ceil(source);
	}
}";
		}
	}

	/// <summary>
	/// Java class name for the TryParse replacements. Unlike most helpers here, it has no
	/// package-qualified counterpart property.
	/// </summary>
	internal static string CSharpToJavaTryParseHelperClassName { get { return "TryParseHelper"; } }
	/// <summary>
	/// Each method parses with the matching Java parse call, stores the value in result.argValue
	/// and returns true. When a NumberFormatException is thrown, it returns false and leaves
	/// argValue as it was. The C# out argument becomes a RefObject wrapper that the caller creates
	/// and reads back after the call.
	/// </summary>
	internal static string CSharpToJavaTryParseHelperText
	{
		get
		{
			// RefObject is written fully qualified with HelperClassPackageName, so this class
			// compiles only alongside the RefObjectText class in that package. The field name
			// argValue is written literally rather than through RefObjectArgValueFieldName, so the
			// two must be kept equal.
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert some of the C# TryParse methods to Java.
//----------------------------------------------------------------------------------------
public final class " + CSharpToJavaTryParseHelperClassName + @"
{
	public static boolean tryParseInt(String s, " + HelperClassPackageName + @".RefObject<Integer> result)
	{
		try
		{
			result.argValue = Integer.parseInt(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}

	public static boolean tryParseShort(String s, " + HelperClassPackageName + @".RefObject<Short> result)
	{
		try
		{
			result.argValue = Short.parseShort(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}

	public static boolean tryParseLong(String s, " + HelperClassPackageName + @".RefObject<Long> result)
	{
		try
		{
			result.argValue = Long.parseLong(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}

	public static boolean tryParseByte(String s, " + HelperClassPackageName + @".RefObject<Byte> result)
	{
		try
		{
			result.argValue = Byte.parseByte(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}

	public static boolean tryParseDouble(String s, " + HelperClassPackageName + @".RefObject<Double> result)
	{
		try
		{
			result.argValue = Double.parseDouble(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}

	public static boolean tryParseFloat(String s, " + HelperClassPackageName + @".RefObject<Float> result)
	{
		try
		{
			result.argValue = Float.parseFloat(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}

	public static boolean tryParseBoolean(String s, " + HelperClassPackageName + @".RefObject<Boolean> result)
	{
		try
		{
			result.argValue = Boolean.parseBoolean(s);
			return true;
		}
		catch (NumberFormatException e)
		{
			return false;
		}
	}
}";
		}
	}

	internal static string CSharpToJavaEventSimulationClassName { get { return "Event"; } }
	/// <summary>
	/// Event&lt;T&gt; keeps two listener sets. Named listeners sit in a HashMap keyed by method
	/// name: adding a name already present is ignored, so the first handler stays, and removal
	/// works only by name. Anonymous listeners go in a list that the emitted class offers no way to
	/// remove from, and the same handler added twice is held twice. listeners() returns a new list
	/// with the named ones first, in HashMap order, which is unspecified, then the anonymous ones
	/// in insertion order; editing that list leaves the event unchanged.
	/// </summary>
	internal static string CSharpToJavaEventSimulationText
	{
		get
		{
			// Only the class name is spliced into this body, and the generic parameter <T> follows
			// it directly inside the literal.
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert C# events to Java.
//----------------------------------------------------------------------------------------
public final class " + CSharpToJavaEventSimulationClassName + @"<T>
{
	private java.util.Map<String, T> namedListeners = new java.util.HashMap<String, T>();
	public void addListener(String methodName, T namedEventHandlerMethod)
	{
		if (!namedListeners.containsKey(methodName))
			namedListeners.put(methodName, namedEventHandlerMethod);
	}
	public void removeListener(String methodName)
	{
		if (namedListeners.containsKey(methodName))
			namedListeners.remove(methodName);
	}

	private java.util.List<T> anonymousListeners = new java.util.ArrayList<T>();
	public void addListener(T unnamedEventHandlerMethod)
	{
		anonymousListeners.add(unnamedEventHandlerMethod);
	}

	public java.util.List<T> listeners()
	{
		java.util.List<T> allListeners = new java.util.ArrayList<T>();
		allListeners.addAll(namedListeners.values());
		allListeners.addAll(anonymousListeners);
		return allListeners;
	}
}";
		}
	}

	/// <summary>
	/// Java class name of the wrapper used for translated ref and out arguments.
	/// </summary>
	internal static string RefObjectClassName { get { return "RefObject"; } }
	/// <summary>
	/// With no prefix this gives "tangible.RefObject"; the length check follows the same pattern as
	/// the other helpers.
	/// </summary>
	internal static string RefObjectClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + RefObjectClassName;
			else
				return RefObjectClassName;
		}
	}
	/// <summary>
	/// Name of the wrapper's single public field, spliced into RefObjectText. Translated code reads
	/// this field after a call to see the changed argument.
	/// </summary>
	internal static string RefObjectArgValueFieldName { get { return "argValue"; } }
	/// <summary>
	/// Emits a generic class with one public field and a constructor that stores the initial value.
	/// The field name appears twice, in the declaration and in the constructor, and both come from
	/// RefObjectArgValueFieldName. That is why this text is pieced together with explicit \r\n\t
	/// strings around the splices.
	/// </summary>
	internal static string RefObjectText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to replicate the ability to pass arguments by reference in Java.
//----------------------------------------------------------------------------------------
public final class " + RefObjectClassName + "<T>\r\n{\r\n\tpublic T " + RefObjectArgValueFieldName + ";\r\n\tpublic " + RefObjectClassName + @"(T refArg)
	{
		" + RefObjectArgValueFieldName + @" = refArg;
	}
}";
		}
	}

	/// <summary>
	/// Java class name of the List predicate helpers.
	/// </summary>
	internal static string ListHelperClassName { get { return "ListHelper"; } }
	/// <summary>
	/// Qualified form, for example "tangible.ListHelper" with no prefix.
	/// </summary>
	internal static string ListHelperClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + ListHelperClassName;
			else
				return ListHelperClassName;
		}
	}
	/// <summary>
	/// The Java methods take ArrayList and java.util.function.Predicate, hence the two wildcard
	/// imports after the header. find and findLast return null when nothing matches, and the index
	/// methods return -1. findIndex with start and count tests indexes start to start + count - 1,
	/// while findLastIndex walks backwards: findLastIndex(list, 5, 3, p) tests 5, 4 and 3 in that
	/// order. They do no range checks of their own, so an index outside the list reaches
	/// ArrayList.get, which throws IndexOutOfBoundsException.
	/// </summary>
	internal static string ListHelperText
	{
		get
		{
			// removeAll steps i back after each removal because ArrayList.remove shifts later
			// elements left. For [a, a, b] with a predicate matching a, index 0 is removed twice,
			// b is kept, and 2 is returned; without the i-- the second a would be skipped.
			// trueForAll returns true for an empty list, and exists returns false.
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert some of the .NET List methods to Java.
//----------------------------------------------------------------------------------------
import java.util.*;
import java.util.function.*;

public final class " + ListHelperClassName + @"
{
	public static <T> boolean exists(ArrayList<T> source, Predicate<T> predicate)
	{
		for (T element : source)
		{
			if (predicate.test(element))
				return true;
		}

		return false;
	}

	public static <T> T find(ArrayList<T> source, Predicate<T> predicate)
	{
		for (T element : source)
		{
			if (predicate.test(element))
				return element;
		}

		return null;
	}

	public static <T> ArrayList<T> findAll(ArrayList<T> source, Predicate<T> predicate)
	{
		ArrayList<T> dest = new ArrayList<T>();

		for (T element : source)
		{
			if (predicate.test(element))
				dest.add(element);
		}

		return dest;
	}

	public static <T> int findIndex(ArrayList<T> source, Predicate<T> predicate)
	{
		for (int i = 0; i < source.size(); i++)
		{
			if (predicate.test(source.get(i)))
				return i;
		}

		return -1;
	}

	public static <T> int findIndex(ArrayList<T> source, int start, Predicate<T> predicate)
	{
		for (int i = start; i < source.size(); i++)
		{
			if (predicate.test(source.get(i)))
				return i;
		}

		return -1;
	}

	public static <T> int findIndex(ArrayList<T> source, int start, int count, Predicate<T> predicate)
	{
		for (int i = start; i < start + count; i++)
		{
			if (predicate.test(source.get(i)))
				return i;
		}

		return -1;
	}

	public static <T> T findLast(ArrayList<T> source, Predicate<T> predicate)
	{
		for (int i = source.size() - 1; i > -1; i--)
		{
			if (predicate.test(source.get(i)))
				return source.get(i);
		}

		return null;
	}

	public static <T> int findLastIndex(ArrayList<T> source, Predicate<T> predicate)
	{
		for (int i = source.size() - 1; i > -1; i--)
		{
			if (predicate.test(source.get(i)))
				return i;
		}

		return -1;
	}

	public static <T> int findLastIndex(ArrayList<T> source, int start, Predicate<T> predicate)
	{
		for (int i = start; i > -1; i--)
		{
			if (predicate.test(source.get(i)))
				return i;
		}

		return -1;
	}

	public static <T> int findLastIndex(ArrayList<T> source, int start, int count, Predicate<T> predicate)
	{
		for (int i = start; i > start - count; i--)
		{
			if (predicate.test(source.get(i)))
				return i;
		}

		return -1;
	}

	public static <T> int removeAll(ArrayList<T> source, Predicate<T> predicate)
	{
		int removed = 0;
		for (int i = 0; i < source.size(); i++)
		{
			if (predicate.test(source.get(i)))
			{
				source.remove(i);
				i--;
				removed++;
			}
		}

		return removed;
	}

	public static <T> boolean trueForAll(ArrayList<T> source, Predicate<T> predicate)
	{
		for (T element : source)
		{
			if ( ! predicate.test(element))
				return false;
		}

		return true;
	}
}";
		}
	}


	/// <summary>
	/// Java class converting between List&lt;Integer&gt; and int[]. The seven other *Lists classes
	/// below follow the same pattern for other primitive types.
	/// </summary>
	internal static string IntegerListsClassName { get { return "IntegerLists"; } }
	internal static string IntegerListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + IntegerListsClassName;
			else
				return IntegerListsClassName;
		}
	}
	/// <summary>
	/// Method name shared by every *Lists class for both the append and the insert overloads, so
	/// translated code calls it the same way whatever the element type.
	/// </summary>
	internal static string AddPrimitiveArrayToListMethodName { get { return "addPrimitiveArrayToList"; } }
	/// <summary>
	/// toArray sizes the array from list.size() and unboxes each element with intValue(), so a null
	/// element throws NullPointerException. The index overload inserts element i at index + i,
	/// which keeps the array's order: inserting [7, 8] at 1 into [1, 2] gives [1, 7, 8, 2]. The
	/// plain overload appends at the end.
	/// </summary>
	internal static string IntegerListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Integer Lists and int arrays.
//----------------------------------------------------------------------------------------
public final class " + IntegerListsClassName + @"
{
	public static int[] toArray(java.util.List<Integer> list)
	{
		int[] array = new int[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).intValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int[] array, java.util.List<Integer> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, int[] array, java.util.List<Integer> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Short counterpart of IntegerLists, unboxing with shortValue().
	/// </summary>
	internal static string ShortListsClassName { get { return "ShortLists"; } }
	internal static string ShortListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + ShortListsClassName;
			else
				return ShortListsClassName;
		}
	}
	/// <summary>
	/// The add loops rely on Java autoboxing each short into Short when calling list.add.
	/// </summary>
	internal static string ShortListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Short Lists and short arrays.
//----------------------------------------------------------------------------------------
public final class " + ShortListsClassName + @"
{
	public static short[] toArray(java.util.List<Short> list)
	{
		short[] array = new short[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).shortValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(short[] array, java.util.List<Short> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, short[] array, java.util.List<Short> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Long counterpart, with toArray unboxing through longValue().
	/// </summary>
	internal static string LongListsClassName { get { return "LongLists"; } }
	internal static string LongListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + LongListsClassName;
			else
				return LongListsClassName;
		}
	}
	/// <summary>
	/// In the index overload, list.add(int, Long) is chosen because index + i is an int and
	/// array[i] is boxed to Long, so element order is kept as in IntegerLists.
	/// </summary>
	internal static string LongListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Long Lists and long arrays.
//----------------------------------------------------------------------------------------
public final class " + LongListsClassName + @"
{
	public static long[] toArray(java.util.List<Long> list)
	{
		long[] array = new long[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).longValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(long[] array, java.util.List<Long> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, long[] array, java.util.List<Long> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Byte counterpart, unboxing with byteValue().
	/// </summary>
	internal static string ByteListsClassName { get { return "ByteLists"; } }
	internal static string ByteListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + ByteListsClassName;
			else
				return ByteListsClassName;
		}
	}
	/// <summary>
	/// Empty input works in all these classes: toArray on an empty list returns a zero-length
	/// array, and the add loops do nothing for an empty array.
	/// </summary>
	internal static string ByteListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Byte Lists and byte arrays.
//----------------------------------------------------------------------------------------
public final class " + ByteListsClassName + @"
{
	public static byte[] toArray(java.util.List<Byte> list)
	{
		byte[] array = new byte[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).byteValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(byte[] array, java.util.List<Byte> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, byte[] array, java.util.List<Byte> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Float counterpart, unboxing with floatValue().
	/// </summary>
	internal static string FloatListsClassName { get { return "FloatLists"; } }
	internal static string FloatListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + FloatListsClassName;
			else
				return FloatListsClassName;
		}
	}
	/// <summary>
	/// Insertion at index + i goes through List.add(int, E), which throws IndexOutOfBoundsException
	/// if index is negative or past the list's size.
	/// </summary>
	internal static string FloatListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Float Lists and float arrays.
//----------------------------------------------------------------------------------------
public final class " + FloatListsClassName + @"
{
	public static float[] toArray(java.util.List<Float> list)
	{
		float[] array = new float[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).floatValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(float[] array, java.util.List<Float> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, float[] array, java.util.List<Float> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Double counterpart, unboxing with doubleValue().
	/// </summary>
	internal static string DoubleListsClassName { get { return "DoubleLists"; } }
	internal static string DoubleListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + DoubleListsClassName;
			else
				return DoubleListsClassName;
		}
	}
	/// <summary>
	/// toArray copies the values, so later changes to the list do not show in the returned array.
	/// </summary>
	internal static string DoubleListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Double Lists and double arrays.
//----------------------------------------------------------------------------------------
public final class " + DoubleListsClassName + @"
{
	public static double[] toArray(java.util.List<Double> list)
	{
		double[] array = new double[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).doubleValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(double[] array, java.util.List<Double> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, double[] array, java.util.List<Double> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Boolean counterpart, unboxing with booleanValue().
	/// </summary>
	internal static string BooleanListsClassName { get { return "BooleanLists"; } }
	internal static string BooleanListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + BooleanListsClassName;
			else
				return BooleanListsClassName;
		}
	}
	/// <summary>
	/// The add overloads call add on whatever List is passed, so a fixed-size list such as one from
	/// Arrays.asList throws UnsupportedOperationException.
	/// </summary>
	internal static string BooleanListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Boolean Lists and boolean arrays.
//----------------------------------------------------------------------------------------
public final class " + BooleanListsClassName + @"
{
	public static boolean[] toArray(java.util.List<Boolean> list)
	{
		boolean[] array = new boolean[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).booleanValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(boolean[] array, java.util.List<Boolean> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, boolean[] array, java.util.List<Boolean> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Character counterpart; the primitive is char, unboxed with charValue().
	/// </summary>
	internal static string CharacterListsClassName { get { return "CharacterLists"; } }
	internal static string CharacterListsClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + CharacterListsClassName;
			else
				return CharacterListsClassName;
		}
	}
	/// <summary>
	/// Unlike most of the other element types, the boxed name Character differs from the primitive
	/// name char, so both are written out explicitly in the Java text.
	/// </summary>
	internal static string CharacterListsText
	{
		get
		{
			return "package " + HelperClassPackageName + ";\r\n\r\n" +
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to convert between Character Lists and char arrays.
//----------------------------------------------------------------------------------------
public final class " + CharacterListsClassName + @"
{
	public static char[] toArray(java.util.List<Character> list)
	{
		char[] array = new char[list.size()];
		for (int i = 0; i < list.size(); i++)
		{
			array[i] = list.get(i).charValue();
		}
		return array;
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(char[] array, java.util.List<Character> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(array[i]);
		}
	}

	public static void " + AddPrimitiveArrayToListMethodName + @"(int index, char[] array, java.util.List<Character> list)
	{
		for (int i = 0; i < array.length; i++)
		{
			list.add(index + i, array[i]);
		}
	}
}";
		}
	}

	/// <summary>
	/// Java class name for the .NET string replacements. Its stringsEqual returns true for two
	/// nulls, false when only one is null, and otherwise the result of equals.
	/// </summary>
	internal static string StringHelperClassName { get { return "StringHelper"; } }
	/// <summary>
	/// Qualified form, for example "tangible.StringHelper" with no prefix.
	/// </summary>
	internal static string StringHelperClassNamePackageQualified
	{
		get
		{
			if (HelperClassPackageName.Length > 0)
				return HelperClassPackageName + "." + StringHelperClassName;
			else
				return StringHelperClassName;
		}
	}
	/// <summary>
	/// substring converts .NET (start, length) to Java's (start, end): substring("abcdef", 2, 3)
	/// returns "cde", and a negative length throws before Java's substring is reached. join with a
	/// null array returns null. A null element adds nothing, but its separator is still written, so
	/// join(",", {"a", null, "b"}) gives "a,,b". The loop also stops at the array end, so an
	/// oversize count is cut short. isNullOrWhiteSpace returns true for an empty string because its
	/// loop never runs.
	/// </summary>
	internal static string StringHelperText
	{
		// lastIndexOf and the four-argument lastIndexOfAny search the window from startIndex + 1 -
		// count to startIndex, then add leftMost back. Trace: lastIndexOf("abcabc", 'a', 4, 3)
		// takes "cab" at leftMost 2, finds 'a' at 1 and returns 3. indexOfAny keeps the lowest
		// index over all characters and stops early at 0, and its startIndex overloads add
		// startIndex back. lastIndexOfAny keeps the highest index and stops early at the last
		// position. Its three-argument form cuts from 0, so no offset is added back.
		get
		{
			// This verbatim literal turns each doubled quote into one, so """" becomes the empty
			// Java literal "" and the exception message keeps its quotes. trimStart and trimEnd
			// treat an empty charsToTrim as whitespace. trimEnd("xxabcxx", 'x') stops at the first
			// kept character from the right and keeps length 5, giving "xxabc". trim runs
			// trimStart, then trimEnd, with the same characters. padLeft and padRight never
			// shorten: padLeft("7", 3, '0') gives "007", and a string already at the width comes
			// back unchanged.
			return "package " + HelperClassPackageName + ";\r\n\r\n" + 
@"//----------------------------------------------------------------------------------------
//	Copyright © " + EUAText.CopyrightYearRange + @" Example Code Works Ltd.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class is used to replicate some .NET string methods in Java.
//----------------------------------------------------------------------------------------
public final class " + StringHelperClassName + @"
{
	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'Substring' when 'start' is a method
	//	call or calculated value to ensure that 'start' is obtained just once.
	//------------------------------------------------------------------------------------
	public static String substring(String string, int start, int length)
	{
		if (length < 0)
			throw new IndexOutOfBoundsException(""Parameter length cannot be negative."");

		return string.substring(start, start + length);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET static string method 'IsNullOrEmpty'.
	//------------------------------------------------------------------------------------
	public static boolean isNullOrEmpty(String string)
	{
		return string == null || string.length() == 0;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET static string method 'IsNullOrWhiteSpace'.
	//------------------------------------------------------------------------------------
	public static boolean isNullOrWhiteSpace(String string)
	{
		if (string == null)
			return true;

		for (int index = 0; index < string.length(); index++)
		{
			if ( ! Character.isWhitespace(string.charAt(index)))
				return false;
		}

		return true;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET static string method 'Join' (2 parameter version).
	//------------------------------------------------------------------------------------
	public static String join(String separator, String[] stringArray)
	{
		if (stringArray == null)
			return null;
		else
			return join(separator, stringArray, 0, stringArray.length);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET static string method 'Join' (4 parameter version).
	//------------------------------------------------------------------------------------
	public static String join(String separator, String[] stringArray, int startIndex, int count)
	{
		String result = """";

		if (stringArray == null)
			return null;

		for (int index = startIndex; index < stringArray.length && index - startIndex < count; index++)
		{
			if (separator != null && index > startIndex)
				result += separator;

			if (stringArray[index] != null)
				result += stringArray[index];
		}

		return result;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'Remove' (1 parameter version).
	//------------------------------------------------------------------------------------
	public static String remove(String string, int start)
	{
		return string.substring(0, start);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'Remove' (2 parameter version).
	//------------------------------------------------------------------------------------
	public static String remove(String string, int start, int count)
	{
		return string.substring(0, start) + string.substring(start + count);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'TrimEnd'.
	//------------------------------------------------------------------------------------
	public static String trimEnd(String string, Character... charsToTrim)
	{
		if (string == null || charsToTrim == null)
			return string;

		int lengthToKeep = string.length();
		for (int index = string.length() - 1; index >= 0; index--)
		{
			boolean removeChar = false;
			if (charsToTrim.length == 0)
			{
				if (Character.isWhitespace(string.charAt(index)))
				{
					lengthToKeep = index;
					removeChar = true;
				}
			}
			else
			{
				for (int trimCharIndex = 0; trimCharIndex < charsToTrim.length; trimCharIndex++)
				{
					if (string.charAt(index) == charsToTrim[trimCharIndex])
					{
						lengthToKeep = index;
						removeChar = true;
						break;
					}
				}
			}
			if ( ! removeChar)
				break;
		}
		return string.substring(0, lengthToKeep);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'TrimStart'.
	//------------------------------------------------------------------------------------
	public static String trimStart(String string, Character... charsToTrim)
	{
		if (string == null || charsToTrim == null)
			return string;

		int startingIndex = 0;
		for (int index = 0; index < string.length(); index++)
		{
			boolean removeChar = false;
			if (charsToTrim.length == 0)
			{
				if (Character.isWhitespace(string.charAt(index)))
				{
					startingIndex = index + 1;
					removeChar = true;
				}
			}
			else
			{
				for (int trimCharIndex = 0; trimCharIndex < charsToTrim.length; trimCharIndex++)
				{
					if (string.charAt(index) == charsToTrim[trimCharIndex])
					{
						startingIndex = index + 1;
						removeChar = true;
						break;
					}
				}
			}
			if ( ! removeChar)
				break;
		}
		return string.substring(startingIndex);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'Trim' when arguments are used.
	//------------------------------------------------------------------------------------
	public static String trim(String string, Character... charsToTrim)
	{
		return trimEnd(trimStart(string, charsToTrim), charsToTrim);
	}

	//------------------------------------------------------------------------------------
	//	This method is used for string equality comparisons when the option
	//	'Use helper 'stringsEqual' method to handle null strings' is selected
	//	(The Java String 'equals' method can't be called on a null instance).
	//------------------------------------------------------------------------------------
	public static boolean stringsEqual(String s1, String s2)
	{
		if (s1 == null && s2 == null)
			return true;
		else
			return s1 != null && s1.equals(s2);
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'PadRight' (1 parameter version).
	//------------------------------------------------------------------------------------
	public static String padRight(String string, int totalWidth)
	{
		return padRight(string, totalWidth, ' ');
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'PadRight' (2 parameter version).
	//------------------------------------------------------------------------------------
	public static String padRight(String string, int totalWidth, char paddingChar)
	{
		StringBuilder sb = new StringBuilder(string);

		while (sb.length() < totalWidth)
		{
			sb.append(paddingChar);
		}

		return sb.toString();
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'PadLeft' (1 parameter version).
	//------------------------------------------------------------------------------------
	public static String padLeft(String string, int totalWidth)
	{
		return padLeft(string, totalWidth, ' ');
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'PadLeft' (2 parameter version).
	//------------------------------------------------------------------------------------
	public static String padLeft(String string, int totalWidth, char paddingChar)
	{
		StringBuilder sb = new StringBuilder("""");

		while (sb.length() + string.length() < totalWidth)
		{
			sb.append(paddingChar);
		}

		sb.append(string);
		return sb.toString();
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'LastIndexOf' (char version).
	//------------------------------------------------------------------------------------
	public static int lastIndexOf(String string, char value, int startIndex, int count)
	{
		int leftMost = startIndex + 1 - count;
		int rightMost = startIndex + 1;
		String substring = string.substring(leftMost, rightMost);
		int lastIndexInSubstring = substring.lastIndexOf(value);
		if (lastIndexInSubstring < 0)
			return -1;
		else
			return lastIndexInSubstring + leftMost;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'LastIndexOf' (string version).
	//------------------------------------------------------------------------------------
	public static int lastIndexOf(String string, String value, int startIndex, int count)
	{
		int leftMost = startIndex + 1 - count;
		int rightMost = startIndex + 1;
		String substring = string.substring(leftMost, rightMost);
		int lastIndexInSubstring = substring.lastIndexOf(value);
		if (lastIndexInSubstring < 0)
			return -1;
		else
			return lastIndexInSubstring + leftMost;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'IndexOfAny' (1 parameter version).
	//------------------------------------------------------------------------------------
	public static int indexOfAny(String string, char[] anyOf)
	{
		int lowestIndex = -1;
		for (char c : anyOf)
		{
			int index = string.indexOf(c);
			if (index > -1)
			{
				if (lowestIndex == -1 || index < lowestIndex)
				{
					lowestIndex = index;

					if (index == 0)
						break;
				}
			}
		}

		return lowestIndex;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'IndexOfAny' (2 parameter version).
	//------------------------------------------------------------------------------------
	public static int indexOfAny(String string, char[] anyOf, int startIndex)
	{
		int indexInSubstring = indexOfAny(string.substring(startIndex), anyOf);
		if (indexInSubstring == -1)
			return -1;
		else
			return indexInSubstring + startIndex;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'IndexOfAny' (3 parameter version).
	//------------------------------------------------------------------------------------
	public static int indexOfAny(String string, char[] anyOf, int startIndex, int count)
	{
		int endIndex = startIndex + count;
		int indexInSubstring = indexOfAny(string.substring(startIndex, endIndex), anyOf);
		if (indexInSubstring == -1)
			return -1;
		else
			return indexInSubstring + startIndex;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'LastIndexOfAny' (1 parameter version).
	//------------------------------------------------------------------------------------
	public static int lastIndexOfAny(String string, char[] anyOf)
	{
		int highestIndex = -1;
		for (char c : anyOf)
		{
			int index = string.lastIndexOf(c);
			if (index > highestIndex)
			{
				highestIndex = index;

				if (index == string.length() - 1)
					break;
			}
		}

		return highestIndex;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'LastIndexOfAny' (2 parameter version).
	//------------------------------------------------------------------------------------
	public static int lastIndexOfAny(String string, char[] anyOf, int startIndex)
	{
		String substring = string.substring(0, startIndex + 1);
		int lastIndexInSubstring = lastIndexOfAny(substring, anyOf);
		if (lastIndexInSubstring < 0)
			return -1;
		else
			return lastIndexInSubstring;
	}

	//------------------------------------------------------------------------------------
	//	This method replaces the .NET string method 'LastIndexOfAny' (3 parameter version).
	//------------------------------------------------------------------------------------
	public static int lastIndexOfAny(String string, char[] anyOf, int startIndex, int count)
	{
		int leftMost = startIndex + 1 - count;
		int rightMost = startIndex + 1;
		String substring = string.substring(leftMost, rightMost);
		int lastIndexInSubstring = lastIndexOfAny(substring, anyOf);
		if (lastIndexInSubstring < 0)
			return -1;
		else
			return lastIndexInSubstring + leftMost;
	}

}";
		}
	}

	// The names the other files use for the helper classes above.
	internal static string DotNetToJavaDateHelperClassName => DateHelperClassName;
	/// <summary>
	/// Same string as DateHelperClassNamePackageQualified, recomputed on each read, so it follows
	/// later prefix changes.
	/// </summary>
	internal static string DotNetToJavaDateHelperClassNamePackageQualified => DateHelperClassNamePackageQualified;
	/// <summary>
	/// Returns the full DateHelper source text, rebuilt on every read.
	/// </summary>
	internal static string DotNetToJavaDateHelperText => DateHelperText;
	internal static string DotNetToJavaStringHelperClassName => StringHelperClassName;
	internal static string DotNetToJavaStringHelperClassNamePackageQualified => StringHelperClassNamePackageQualified;
	/// <summary>
	/// Forwards to StringHelperText, so any edit there also shows up through this name.
	/// </summary>
	internal static string DotNetToJavaStringHelperText => StringHelperText;
	/// <summary>
	/// Same value as RefObjectArgValueFieldName, "argValue". The TryParseHelper text writes that
	/// name literally, so this alias, the RefObject field and that text all have to name the same
	/// field.
	/// </summary>
	internal static string ArgValueName => RefObjectArgValueFieldName;
}
