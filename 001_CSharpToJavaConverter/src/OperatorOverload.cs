/// <summary>
/// An operator that a type overloads, with the Java method that replaces it and whether that method
/// is called statically on the type ("T.add(a, b)") or on the left operand ("a.add(b)").
/// </summary>
internal class OperatorOverload
{
	internal OperatorKind Operator;
	internal string MethodName;
	internal bool IsStatic;

	internal OperatorOverload(OperatorKind operatorKind, string methodName, bool isStatic)
	{
		Operator = operatorKind;
		MethodName = methodName;
		IsStatic = isStatic;
	}

	/// <summary>
	/// An equality operator of a type that has value equality, which becomes a call of equals.
	/// </summary>
	internal OperatorOverload(OperatorKind operatorKind)
	{
		Operator = operatorKind;
		MethodName = "equals";
	}

	// Other names the callers use for the fields above.
	internal ref OperatorKind _g794 => ref Operator;
	internal ref OperatorKind OperatorClass => ref Operator;
	internal ref string _g795 => ref MethodName;
	internal ref bool _g796 => ref IsStatic;
	internal ref bool UseHelperClass => ref IsStatic;
}
