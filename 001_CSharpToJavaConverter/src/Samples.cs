/// <summary>
/// Supplies paired C# and Java text for each Sample value, so the converter can show an example
/// input beside the Java it yields. DisplayedName gives a label for a value, and GetSourceAndTarget
/// picks the matching pair of private builder methods, each of which returns a fixed verbatim
/// string. A value with no case gets empty strings from both. The two switches must stay in step: a
/// new Sample value needs a case in each and a Source/Target builder pair.
/// </summary>
public static class Samples
{
    /// <summary>
    /// Returns the label shown for a sample; any value without a case, such as an integer cast to
    /// Sample, yields an empty string.
    /// </summary>
    public static string DisplayedName(Sample sample)
    {
        switch (sample)
        {
            case Sample.AttributesSample:
                return "Attributes";
            case Sample.Collections:
                return "Collections";
            case Sample.EventsAndDelegates:
                return "Events and Delegates";
            case Sample.GenericClasses:
                return "Generic Classes";
            case Sample.GenericMethods:
                return "Generic Methods";
            case Sample.Inheritance:
                return "Inheritance";
            case Sample.OperatorOverloading:
                return "Operator Overloading";
            case Sample.Properties:
                return "Properties";
            case Sample.SwitchExpressions:
                return "Switch Expressions";
            case Sample.TypeComparisonAndCasting:
                return "Type Comparison and Casting";
            case Sample.UnmanagedDLLAccess:
                return "Unmanaged DLL Access";
            default:
                return "";
        }
    }

    /// <summary>
    /// Every path, the default included, assigns both out parameters, as C# requires before the
    /// method returns. For example, Sample.Collections sets source to CollectionsSource() and
    /// target to CollectionsTarget().
    /// </summary>
    public static void GetSourceAndTarget(Sample sample, out string source, out string target)
    {
        switch (sample)
        {
            case Sample.AttributesSample:
                source = AttributesSource();
                target = AttributesTarget();
                break;

            case Sample.Collections:
                source = CollectionsSource();
                target = CollectionsTarget();
                break;

            case Sample.EventsAndDelegates:
                source = EventsAndDelegatesSource();
                target = EventsAndDelegatesTarget();
                break;

            case Sample.GenericClasses:
                source = GenericClassesSource();
                target = GenericClassesTarget();
                break;

            case Sample.GenericMethods:
                source = GenericMethodsSource();
                target = GenericMethodsTarget();
                break;

            case Sample.Inheritance:
                source = InheritanceSource();
                target = InheritanceTarget();
                break;

            case Sample.OperatorOverloading:
                source = OperatorOverloadingSource();
                target = OperatorOverloadingTarget();
                break;

            case Sample.Properties:
                source = PropertiesSource();
                target = PropertiesTarget();
                break;

            case Sample.SwitchExpressions:
                source = SwitchExpressionsSource();
                target = SwitchExpressionsTarget();
                break;

            case Sample.TypeComparisonAndCasting:
                source = TypeComparisonAndCastingSource();
                target = TypeComparisonAndCastingTarget();
                break;

            case Sample.UnmanagedDLLAccess:
                source = UnmanagedDLLAccessSource();
                target = UnmanagedDLLAccessTarget();
                break;

            default:
                source = "";
                target = "";
                break;
        }
    }

    /// <summary>
    /// The source exercises attributes on a class, a method, a return value and a parameter, one
    /// each.
    /// </summary>
    private static string AttributesSource()
    {
        return
@"[Serializable()]
public class CoreObject
{
	[Obsolete()]
	public void ObsoleteSub()
	{
	}

	[System.Diagnostics.DebuggerHidden()]
	public void DebuggerHiddenSub()
	{
	}

	[return: ReturnAttribute]
	public int HasReturnValueAttribute()
	{
	}

	public void HasParameterAttribute([xyz] int x)
	{
	}

}";
    }

    private static string AttributesTarget()
    {
        return
@"import java.io.*;

public class CoreObject implements Serializable
{
	@Deprecated
	public final void ObsoleteSub()
	{
	}

// C# TO JAVA CONVERTER TASK: Java annotations will not correspond to .NET attributes:
// ORIGINAL LINE: [System.Diagnostics.DebuggerHidden()] public void DebuggerHiddenSub()
	public final void DebuggerHiddenSub()
	{
	}

// C# TO JAVA CONVERTER TASK: Java annotations will not correspond to .NET attributes:
// ORIGINAL LINE: [return: ReturnAttribute] public int HasReturnValueAttribute()
	public final int HasReturnValueAttribute()
	{
	}

// C# TO JAVA CONVERTER TASK: Java annotations will not correspond to .NET attributes:
// ORIGINAL LINE: public void HasParameterAttribute([xyz] int x)
	public final void HasParameterAttribute(int x)
	{
	}

}";
    }

    /// <summary>
    /// Inside a verbatim string a doubled quote stands for one quote, so the text reads
    /// DllImport("kernel32", EntryPoint="AA", ...).
    /// </summary>
    private static string UnmanagedDLLAccessSource()
    {
        return
@"[System.Runtime.InteropServices.DllImport(""kernel32"", EntryPoint=""AA"", ExactSpelling=false, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
private extern static int AA(string x, string y, string z);
[System.Runtime.InteropServices.DllImport(""kernel32"", EntryPoint=""BB"", ExactSpelling=false, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
private extern static int BB(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);";
    }

    /// <summary>
    /// Each extern declaration becomes a native method and C# string becomes String. A static
    /// initializer block loads the library by the name given in DllImport.
    /// </summary>
    private static string UnmanagedDLLAccessTarget()
    {
        return
@"private static native int AA(String x, String y, String z);
static
{
	System.loadLibrary(""kernel32"");
}
private static native int BB(String lpApplicationName, String lpKeyName, String lpString, String lpFileName);";
    }

    /// <summary>
    /// The source declares every overloadable unary, binary and relational operator on one type,
    /// and OperatorSample then uses each of them.
    /// </summary>
    private static string OperatorOverloadingSource()
    {
        return
@"public class SomeType
{
	private int IntValue;
	private bool BoolValue;

	public static SomeType operator !(SomeType X)
	{
		return null;
	}

	public static SomeType operator ~(SomeType X)
	{
		return null;
	}

	public static int operator %(SomeType X, int Y)
	{
		return X.IntValue % Y;
	}

	public static bool operator &(SomeType X, SomeType Y)
	{
		return X.BoolValue & Y.BoolValue;
	}

	public static bool operator |(SomeType X, SomeType Y)
	{
		return X.BoolValue | Y.BoolValue;
	}

	public static bool operator ^(SomeType X, SomeType Y)
	{
		return X.BoolValue ^ Y.BoolValue;
	}

	public static int operator +(SomeType X, SomeType Y)
	{
		return X.IntValue + Y.IntValue;
	}

	public static SomeType operator +(SomeType X)
	{
		return null;
	}

	public static SomeType operator ++(SomeType X)
	{
		return null;
	}

	public static int operator -(SomeType X, SomeType Y)
	{
		return X.IntValue - Y.IntValue;
	}

	public static SomeType operator -(SomeType X)
	{
		return null;
	}

	public static SomeType operator --(SomeType X)
	{
		return null;
	}

	public static int operator *(SomeType X, SomeType Y)
	{
		return X.IntValue * Y.IntValue;
	}

	public static int operator /(SomeType X, SomeType Y)
	{
		return X.IntValue / Y.IntValue;
	}

	public static bool operator ==(SomeType X, SomeType Y)
	{
		return X.IntValue == Y.IntValue;
	}

	public static bool operator !=(SomeType X, SomeType Y)
	{
		return X.IntValue != Y.IntValue;
	}

	public static bool operator <(SomeType X, SomeType Y)
	{
		return X.IntValue < Y.IntValue;
	}

	public static bool operator <=(SomeType X, SomeType Y)
	{
		return X.IntValue <= Y.IntValue;
	}

	public static bool operator >(SomeType X, SomeType Y)
	{
		return X.IntValue > Y.IntValue;
	}

	public static bool operator >=(SomeType X, SomeType Y)
	{
		return X.IntValue >= Y.IntValue;
	}

	public static SomeType operator <<(SomeType X, int Y)
	{
		return null;
	}

	public static SomeType operator >>(SomeType X, int Y)
	{
		return null;
	}

	public void OperatorSample()
	{
		SomeType o = null;

		// binary operators:
		int i;
		i = o + o;
		i = o - o;
		i = o * o;
		i = o / o;
		i = o % 2;
		b = o & o;
		b = o | o;
		o = o << 2;
		o = o >> 2;
		b = o ^ o;

		// unary operators:
		o = +o;
		o = -o;
		o = !o;
		o = ~o;
		foo(++o);
		foo(o++);
		foo(--o);
		foo(o--);

		// relational operators:
		SomeType u = null;
		b = o == u;
		b = o != u;
		b = o < u;
		b = o <= u;
		b = o > u;
		b = o >= u;
	}
}";
    }

    /// <summary>
    /// Each operator becomes a static method named after it, such as opAdd for + and opXOr for ^,
    /// and each use becomes a call. A prefix ++o passes the call's result to foo. A postfix o++
    /// expands to foo(o) followed by a separate opIncrement(o), so foo gets the value from before
    /// the increment.
    /// </summary>
    private static string OperatorOverloadingTarget()
    {
        return
@"public class SomeType
{
	private int IntValue;
	private boolean BoolValue;

	public static SomeType opLogicalNot(SomeType X)
	{
		return null;
	}

	public static SomeType opOnesComplement(SomeType X)
	{
		return null;
	}

	public static int opMod(SomeType X, int Y)
	{
		return X.IntValue % Y;
	}

	public static boolean opBitwiseAnd(SomeType X, SomeType Y)
	{
		return X.BoolValue & Y.BoolValue;
	}

	public static boolean opBitwiseOr(SomeType X, SomeType Y)
	{
		return X.BoolValue | Y.BoolValue;
	}

	public static boolean opXOr(SomeType X, SomeType Y)
	{
		return X.BoolValue ^ Y.BoolValue;
	}

	public static int opAdd(SomeType X, SomeType Y)
	{
		return X.IntValue + Y.IntValue;
	}

	public static SomeType opUnaryPlus(SomeType X)
	{
		return null;
	}

	public static SomeType opIncrement(SomeType X)
	{
		return null;
	}

	public static int opSubtract(SomeType X, SomeType Y)
	{
		return X.IntValue - Y.IntValue;
	}

	public static SomeType opUnaryNegation(SomeType X)
	{
		return null;
	}

	public static SomeType opDecrement(SomeType X)
	{
		return null;
	}

	public static int opMultiply(SomeType X, SomeType Y)
	{
		return X.IntValue * Y.IntValue;
	}

	public static int opDivide(SomeType X, SomeType Y)
	{
		return X.IntValue / Y.IntValue;
	}

	public static boolean opEquals(SomeType X, SomeType Y)
	{
		return X.IntValue == Y.IntValue;
	}

	public static boolean opNotEquals(SomeType X, SomeType Y)
	{
		return X.IntValue != Y.IntValue;
	}

	public static boolean opLessThan(SomeType X, SomeType Y)
	{
		return X.IntValue < Y.IntValue;
	}

	public static boolean opLessThanOrEquals(SomeType X, SomeType Y)
	{
		return X.IntValue <= Y.IntValue;
	}

	public static boolean opGreaterThan(SomeType X, SomeType Y)
	{
		return X.IntValue > Y.IntValue;
	}

	public static boolean opGreaterThanOrEquals(SomeType X, SomeType Y)
	{
		return X.IntValue >= Y.IntValue;
	}

	public static SomeType opLeftShift(SomeType X, int Y)
	{
		return null;
	}

	public static SomeType opRightShift(SomeType X, int Y)
	{
		return null;
	}

	public final void OperatorSample()
	{
		SomeType o = null;

		// binary operators:
		int i;
		i = SomeType.opAdd(o, o);
		i = SomeType.opSubtract(o, o);
		i = SomeType.opMultiply(o, o);
		i = SomeType.opDivide(o, o);
		i = SomeType.opMod(o, 2);
		b = SomeType.opBitwiseAnd(o, o);
		b = SomeType.opBitwiseOr(o, o);
		o = SomeType.opLeftShift(o, 2);
		o = SomeType.opRightShift(o, 2);
		b = SomeType.opXOr(o, o);

		// unary operators:
		o = SomeType.opUnaryPlus(o);
		o = SomeType.opUnaryNegation(o);
		o = SomeType.opLogicalNot(o);
		o = SomeType.opOnesComplement(o);
		foo(SomeType.opIncrement(o));
		foo(o);
		SomeType.opIncrement(o);
		foo(SomeType.opDecrement(o));
		foo(o);
		SomeType.opDecrement(o);

		// relational operators:
		SomeType u = null;
		b = SomeType.opEquals(o, u);
		b = SomeType.opNotEquals(o, u);
		b = SomeType.opLessThan(o, u);
		b = SomeType.opLessThanOrEquals(o, u);
		b = SomeType.opGreaterThan(o, u);
		b = SomeType.opGreaterThanOrEquals(o, u);
	}
}";
    }

    /// <summary>
    /// The source uses a switch expression with an "or" pattern and a discard arm.
    /// </summary>
    private static string SwitchExpressionsSource()
    {
        return
@"void method()
{
	Fruit fruit = Fruit.APPLE;
	int numberOfLetters = fruit switch
	{
		Fruit.PEAR => 4,
		Fruit.APPLE or Fruit.MANGO => 5,
		Fruit.PAPAYA => 6,
		_ => 0
	};
}

enum Fruit
{
	APPLE,
	MANGO,
	PAPAYA,
	PEAR
}";
    }

    /// <summary>
    /// The Java form uses an arrow switch, where "or" becomes a comma-separated case and the
    /// discard becomes default. The enum gains SIZE, getValue returning the ordinal, and forValue
    /// indexing values(); with the declared order APPLE, MANGO, PAPAYA, PEAR, forValue(1) returns
    /// MANGO.
    /// </summary>
    private static string SwitchExpressionsTarget()
    {
        return
@"private void method()
{
	Fruit fruit = Fruit.APPLE;
	int numberOfLetters = switch (fruit)
	{
		case PEAR -> 4;
		case APPLE, MANGO -> 5;
		case PAPAYA -> 6;
		default -> 0;
	};
}

enum Fruit
{
	APPLE,
	MANGO,
	PAPAYA,
	PEAR;

	public static final int SIZE = java.lang.Integer.SIZE;

	public int getValue()
	{
		return this.ordinal();
	}

	public static Fruit forValue(int value)
	{
		return values()[value];
	}
}";
    }

    /// <summary>
    /// The six classes cover no constraint, one base, a constraint on only one of two parameters,
    /// two bases, two unconstrained parameters, and a mix that includes new().
    /// </summary>
    private static string GenericClassesSource()
    {
        return
@"public class GenericClass1 <SomeType>
{
}
public class GenericClass2 <SomeType> where SomeType: SomeBase
{
}
public class GenericClass3 <SomeType, SomeOtherType> where SomeType: SomeBase
{
}
public class GenericClass4 <SomeType> where SomeType: Base1, Base2
{
}
public class GenericClass5 <SomeType, SomeOtherType>
{
}
public class GenericClass6 <SomeType, SomeOtherType> where SomeType: Base1, Base2 where SomeOtherType: Base3, new()
{
}";
    }

    /// <summary>
    /// A "where" clause moves into the parameter list as "extends", and several bases are joined
    /// with "&amp;". The new() constraint is dropped with a converter note. Classes without
    /// constraints keep their text unchanged, including the space before "&lt;".
    /// </summary>
    private static string GenericClassesTarget()
    {
        return
@"public class GenericClass1 <SomeType>
{
}
public class GenericClass2<SomeType extends SomeBase>
{
}
public class GenericClass3<SomeType extends SomeBase, SomeOtherType>
{
}
public class GenericClass4<SomeType extends Base1 & Base2>
{
}
public class GenericClass5 <SomeType, SomeOtherType>
{
}
// C# TO JAVA CONVERTER TASK: The C# 'new()' constraint has no equivalent in Java:
// ORIGINAL LINE: public class GenericClass6 <SomeType, SomeOtherType> where SomeType: Base1, Base2 where SomeOtherType: Base3, new()
public class GenericClass6<SomeType extends Base1 & Base2, SomeOtherType extends Base3>
{
}";
    }

    /// <summary>
    /// The source has two generic static methods, one with a single type parameter and one with
    /// two.
    /// </summary>
    private static string GenericMethodsSource()
    {
        return
@"public class Comparer
{
	public static short Compare<T>(T Arg1, T Arg2)
	{
		if (Arg1.Ordinal == Arg2.Ordinal)
		{
			return 0;
		}
		else if (Arg1.Ordinal < Arg2.Ordinal)
		{
			return -1;
		}
		else
		{
			return 1;
		}
	}
	public static short Compare<T1, T2>(T1 Arg1, T2 Arg2)
	{
		if (Arg1.Ordinal == Arg2.Ordinal)
		{
			return 0;
		}
		else if (Arg1.Ordinal < Arg2.Ordinal)
		{
			return -1;
		}
		else
		{
			return 1;
		}
	}
}";
    }

    /// <summary>
    /// Java puts the type parameter list before the return type rather than after the method name;
    /// the bodies stay as they are.
    /// </summary>
    private static string GenericMethodsTarget()
    {
        return
@"public class Comparer
{
	public static <T> short Compare(T Arg1, T Arg2)
	{
		if (Arg1.Ordinal == Arg2.Ordinal)
		{
			return 0;
		}
		else if (Arg1.Ordinal < Arg2.Ordinal)
		{
			return -1;
		}
		else
		{
			return 1;
		}
	}
	public static <T1, T2> short Compare(T1 Arg1, T2 Arg2)
	{
		if (Arg1.Ordinal == Arg2.Ordinal)
		{
			return 0;
		}
		else if (Arg1.Ordinal < Arg2.Ordinal)
		{
			return -1;
		}
		else
		{
			return 1;
		}
	}
}";
    }

    /// <summary>
    /// The source exercises "as", "is" and "typeof" in one statement and a condition.
    /// </summary>
    private static string TypeComparisonAndCastingSource()
    {
        return
@"Foo i = z as Foo;

if (a is b || (c(1)) is d)
{
	e = typeof(f);
}";
    }

    /// <summary>
    /// "z as Foo" becomes a conditional that casts when instanceof holds and yields null otherwise.
    /// "is" maps straight to instanceof, and typeof(f) becomes f.class.
    /// </summary>
    private static string TypeComparisonAndCastingTarget()
    {
        return
@"Foo i = z instanceof Foo ? (Foo)z : null;

if (a instanceof b || (c(1)) instanceof d)
{
	e = f.class;
}";
    }

    /// <summary>
    /// The source covers read-write, read-only and write-only properties plus a read-only indexer.
    /// </summary>
    private static string PropertiesSource()
    {
        return
@"public short Sample1
{
	get
	{
		return 1;
	}
	set
	{
		x = value;
	}
}

public short Sample2
{
	get
	{
		return 1;
	}
}

public short Sample3
{
	set
	{
		x = value;
	}
}

// indexers:
public class ClassWithIndexer
{
	private int[] x;
	public int this[int index]
	{
		get
		{
			return x[index];
		}
	}
}";
    }

    /// <summary>
    /// Each accessor becomes its own method, getX returning the property type and setX taking a
    /// parameter named value of that type. A write-only property yields only a setter, and the
    /// indexer becomes get(int index).
    /// </summary>
    private static string PropertiesTarget()
    {
        return
@"public final short getSample1()
{
	return 1;
}
public final void setSample1(short value)
{
	x = value;
}

public final short getSample2()
{
	return 1;
}

public final void setSample3(short value)
{
	x = value;
}

// indexers:
public class ClassWithIndexer
{
	private int[] x;
	public final int get(int index)
	{
		return x[index];
	}
}";
    }

    /// <summary>
    /// The source mixes abstract properties with each accessor combination, a sealed class and a
    /// sealed override.
    /// </summary>
    private static string InheritanceSource()
    {
        return
@"public abstract class A
{
  protected abstract void x();
  public abstract int Sample1 {get;}
  public abstract int Sample2 {set;}
  public abstract int Sample3 {get; set;}
}

public sealed class B : A
{
  protected override void x()
  {
  }
  public override int Sample1
  {
	get
	{
	  return 1;
	}
  }
}

public class C : A
{
  protected override sealed void x()
  {
  }
  public override int Sample1
  {
	get
	{
	  return 2;
	}
  }
}";
    }

    private static string InheritanceTarget()
    {
        return
@"public abstract class A
{
  protected abstract void x();
  public abstract int getSample1();
  public abstract void setSample2(int value);
  public abstract int getSample3();
  public abstract void setSample3(int value);
}

public final class B extends A
{
  @Override
  protected void x()
  {
  }
  @Override
  public int getSample1()
  {
	return 1;
  }
}

public class C extends A
{
  @Override
  protected final void x()
  {
  }
  @Override
  public int getSample1()
  {
	return 2;
  }
}";
    }

    /// <summary>
    /// The source declares a delegate and an event, raises the event, and subscribes and
    /// unsubscribes a method group.
    /// </summary>
    private static string EventsAndDelegatesSource()
    {
        return
@"public class EventSource
{
	public delegate void FooDelegate();
	public event FooDelegate FooEvent;

	public void RaiseFooEvent()
	{
		FooEvent();
	}
}

public class EventClient
{
	public void SubscribeAndUnsubscribe()
	{
		EventSource t = new EventSource();
		t.FooEvent += HandleFooEvent;
		t.RaiseFooEvent();
		t.FooEvent -= HandleFooEvent;
	}

	private void HandleFooEvent()
	{
	}
}";
    }

    /// <summary>
    /// The delegate becomes a functional interface with invoke(), and the event becomes a field of
    /// the appended helper Event class. Raising the event loops over listeners(). += with a method
    /// name becomes addListener with that name and a lambda, and -= removes by the same name. The
    /// helper keys named listeners by method name, so adding a name twice keeps the first handler.
    /// listeners() returns a new list with named handlers first and anonymous ones after.
    /// </summary>
    private static string EventsAndDelegatesTarget()
    {
        return
@"public class EventSource
{
	@FunctionalInterface
	public interface FooDelegate
	{
		void invoke();
	}
	public tangible.Event<FooDelegate> FooEvent = new tangible.Event<FooDelegate>();

	public final void RaiseFooEvent()
	{
		for (FooDelegate listener : FooEvent.listeners())
		{
			listener.invoke();
		}
	}
}

public class EventClient
{
	public final void SubscribeAndUnsubscribe()
	{
		EventSource t = new EventSource();
		t.FooEvent.addListener(""HandleFooEvent"", () -> HandleFooEvent());
		t.RaiseFooEvent();
		t.FooEvent.removeListener(""HandleFooEvent"");
	}

	private void HandleFooEvent()
	{
	}
}

// Helper class added by C# to Java Converter:

package tangible;

// ----------------------------------------------------------------------------------------
// Copyright © 2007 - 2026 Placeholder Vendor Ltd.
// This class can be used by anyone provided that the copyright notice remains intact.
//
// This class is used to convert C# events to Java.
// ----------------------------------------------------------------------------------------
public final class Event<T>
{
	private java.util.Map<String, T> namedListeners = new java.util.HashMap<String, T>();
	private java.util.List<T> anonymousListeners = new java.util.ArrayList<T>();

	public void addListener(String methodName, T namedEventHandlerMethod)
	{
		if (!namedListeners.containsKey(methodName))
			namedListeners.put(methodName, namedEventHandlerMethod);
	}

	public void addListener(T unnamedEventHandlerMethod)
	{
		anonymousListeners.add(unnamedEventHandlerMethod);
	}

	public void removeListener(String methodName)
	{
		if (namedListeners.containsKey(methodName))
			namedListeners.remove(methodName);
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

    /// <summary>
    /// The source uses common List and Dictionary members: add, insert, indexer get and set, Count
    /// and Remove.
    /// </summary>
    private static string CollectionsSource()
    {
        return
@"private void Collections()
{
	List<int> myList = new List<int>();
	myList.Add(1);
	myList.Insert(1, 2);
	int i = 1;
	myList[0] = i;
	i = myList[0];

	Dictionary<string, int> myDictionary = new Dictionary<string, int>();
	string s = ""test"";
	myDictionary.Add(s, 1);
	myDictionary[s] = 2;
	int j = myDictionary[s];
	j = myDictionary.Count;
	bool b = myDictionary.Count == 0;
	myDictionary.Remove(s);
}";
    }

    /// <summary>
    /// Type arguments become boxed types, because Java generics need reference types: int becomes
    /// Integer. Insert(1, 2) becomes add(1, 2), and the indexer becomes get and set. Both
    /// Dictionary.Add and the indexer set become put. Count becomes size(), and "Count == 0"
    /// becomes isEmpty().
    /// </summary>
    private static string CollectionsTarget()
    {
        return
@"import java.util.*;

private void Collections()
{
	ArrayList<Integer> myList = new ArrayList<Integer>();
	myList.add(1);
	myList.add(1, 2);
	int i = 1;
	myList.set(0, i);
	i = myList.get(0);

	HashMap<String, Integer> myDictionary = new HashMap<String, Integer>();
	String s = ""test"";
	myDictionary.put(s, 1);
	myDictionary.put(s, 2);
	int j = myDictionary.get(s);
	j = myDictionary.size();
	boolean b = myDictionary.isEmpty();
	myDictionary.remove(s);
}";
    }
}
