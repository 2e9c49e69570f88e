/**
 * Describes the type that a value is assigned to and adjusts the assigned
 * value so that it fits that type in Java.
 */
internal class TargetType
{
	internal string TypeName;
	/// <summary>
	/// Kind is BuiltInType.None for a name that is not a primitive, and then the built-in branch of
	/// the constructor is skipped.
	/// </summary>
	internal BuiltInType Kind;
	internal string GenericArguments;
	internal string Declarator;
	internal bool IsBuiltIn;
	/// <summary>
	/// These two fields are filled only for built-in value types; every other type leaves them at
	/// their defaults.
	/// </summary>
	internal bool HasValueConversion;
	internal ValueConversionInfo ValueConversion;
	internal ConvertedClassInfo ConvertedClass;
	internal ClassMapping ClassMapping;
	internal bool HasClassConversion;
	internal bool IsJavaList;
	internal bool IsNullable;

	/// <summary>
	/// Classifies the type in a fixed order. A built-in value type stops after its numeric
	/// conversion lookup. Any other type records whether it is nullable and stops if it is a
	/// java.util list. Otherwise it is looked up as a delegate, a converted class, a mapped class
	/// and a mapped interface, each lookup keyed by name and type-argument count.
	/// </summary>
	internal TargetType(string typeName, string genericArguments, string declarator)
	{
		TypeName = typeName;
		Kind = ExpressionTypes.GetPrimitiveType(typeName);
		GenericArguments = genericArguments;
		Declarator = declarator;
		if (Kind != BuiltInType.None && ExpressionTypes.IsValueType(Kind))
		{
			IsBuiltIn = true;
			HasValueConversion = NumericConversions.TryGetConversion(typeName, out ValueConversion);
			return;
		}
		// GenericArguments must not be null here because Length is read; an empty string means no
		// type arguments and leaves IsNullable false.
		IsNullable = GenericArguments.Length > 0 && ExpressionTypes.IsNullableName(TypeName);
		// Only these two fully qualified names count as lists, and neither delegate nor class
		// lookups run for them.
		if (TypeName == "java.util.ArrayList" || TypeName == "java.util.List")
		{
			IsJavaList = true;
			return;
		}
		int genericCount = JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(GenericArguments);
		// A delegate type of the converted code, whose declaration is its custom conversion (as JavaType's).
		Delegate = JavaLocalType.GetCustomConversion(TypeName, genericCount);
		IsDelegate = Delegate != null;
		// A converted class takes precedence, and mapped classes and then mapped interfaces are
		// searched only when it is absent. So at most one of ConvertedClass and ClassMapping is
		// set, while IsDelegate is set independently of both.
		ConvertedClass = ConvertedClasses.Find(TypeName, genericCount);
		HasClassConversion = ConvertedClass != null;
		if (!HasClassConversion)
		{
			ClassMapping = ClassMappings.Classes.Find(TypeName, genericCount);
			HasClassConversion = ClassMapping != null;
			if (!HasClassConversion)
			{
				ClassMapping = ClassMappings.Interfaces.Find(TypeName, genericCount);
				HasClassConversion = ClassMapping != null;
			}
		}
	}

	/**
	 * Adjusts a value assigned to this type.
	 *
	 * @return true if the value was changed.
	 */
	internal bool AdjustValue(ref string value, string genericArguments, bool addCasts, bool skipWrapping)
	{
		// Custom conversions are tried first; when one applies, the method returns at once and
		// none of the steps below run.
		if (CustomConversions.TryConvert(this, ref value, genericArguments, addCasts))
		{
			return true;
		}
		string arguments;
		// A class-converted type always ends in this branch. Only a plain variable name is wrapped
		// in a constructor call, and any other value comes back unchanged with false.
		if (HasClassConversion)
		{
			if (ExpressionHelper.IsSimpleExpression(value) && Method_AST.IsVariableName(value))
			{
				// Type arguments from the caller win over those stored at construction: for value
				// items, caller arguments <String> and TypeName Foo give new Foo<String>(items).
				if (genericArguments.Length > 0)
				{
					arguments = genericArguments;
				}
				else
				{
					arguments = GenericArguments;
				}
				if (ConvertedClass != null)
				{
					// A nested converted class is qualified by its outer class unless the current
					// type is that outer class, so from elsewhere x becomes new Outer.Inner(x).
					if (ConvertedClass.OuterClass.Length > 0 && ConvertedClass.OuterClass != CodeContext.CurrentTypeName())
					{
						value = "new " + ConvertedClass.OuterClass + "." + TypeName + arguments + "(" + value + ")";
					}
					else
					{
						value = "new " + TypeName + arguments + "(" + value + ")";
					}
				}
				else if (ClassMapping != null)
				{
					// A mapping with an empty JavaName keeps the C# type name in the constructor
					// call.
					if (ClassMapping.JavaName.Length > 0)
					{
						value = "new " + ClassMapping.JavaName + arguments + "(" + value + ")";
					}
					else
					{
						value = "new " + TypeName + arguments + "(" + value + ")";
					}
				}
				else
				{
					value = "new " + TypeName + arguments + "(" + value + ")";
				}
				return true;
			}
			return false;
		}

		bool changed = false;
		// With Optional enabled, a nullable type turns null into Optional.empty() and a value
		// known to be non-null into Optional.of(value). Other values fall through to the later
		// steps, and skipWrapping turns this step off.
		if (IsNullable && JavaTargetOptions.UseOptional)
		{
			if (!skipWrapping)
			{
				if (value == Keywords.Null)
				{
					value = "java.util.Optional.empty()";
					return true;
				}
				if (TypeHelper.IsNonNullValue(value))
				{
					value = "java.util.Optional.of(" + value + ")";
					return true;
				}
			}
		}
		else if (IsJavaList && TextHelper.StartsWithText(value, "new[]"))
		{
			int closeIndex = value.IndexOf(']');
			if (closeIndex + 1 < value.Length && StringFunctions.NextNonWhitespaceChar(value, closeIndex + 1) == '{')
			{
				int openIndex = value.IndexOf('{', closeIndex + 1);
				if (Brackets.FindClosing(value, openIndex, BracketType.Curly) == value.Length - 1 && Brackets.GetContents(value, 0, value.Length - 1).Trim().Length > 0)
				{
					string elements = Brackets.GetContents(value, openIndex, value.Length - 1).Trim();
					value = "java.util.Arrays.asList(" + elements + ")";
					return true;
				}
			}
		}

		if (addCasts)
		{
			// Narrow types get an explicit cast: byte and sbyte cast to sbyte, while short and
			// ushort cast to short. A numeric literal is always cast, so 5 assigned to byte
			// becomes (sbyte)5.
			if (Kind == BuiltInType.Byte || Kind == BuiltInType.SByte || Kind == BuiltInType.Short || Kind == BuiltInType.UnsignedShort)
			{
				string bareValue = ExpressionHelper.RemoveOuterParentheses(value.Trim());
				string castType;
				if (Kind == BuiltInType.Byte || Kind == BuiltInType.SByte)
				{
					castType = "sbyte";
				}
				else
				{
					castType = "short";
				}
				if (Literals.IsNumericLiteral(bareValue))
				{
					value = "(" + castType + ")" + value;
					changed = true;
				}
				else
				{
					BuiltInType valueKind = TypeHelper.GetExpressionType(value);
					// A value of object type is cast to the type NumericConversions gives for
					// TypeName, and is left alone when that type is empty.
					if (valueKind == BuiltInType.Object)
					{
						string objectCastType = NumericConversions.GetCastType(TypeName);
						if (objectCastType.Length > 0)
						{
							// When NeedsParentheses holds, the value is enclosed so the cast
							// covers all of it rather than only its first operand.
							if (ExpressionHelper.NeedsParentheses(value))
							{
								value = "(" + objectCastType + ")(" + value + ")";
							}
							else
							{
								value = "(" + objectCastType + ")" + value;
							}
							changed = true;
						}
					}
					else if (!ExpressionTypes.FitsInto(valueKind, Kind))
					{
						if (ExpressionHelper.NeedsParentheses(value))
						{
							value = "(" + castType + ")(" + value + ")";
						}
						else
						{
							value = "(" + castType + ")" + value;
						}
						changed = true;
					}
				}
			}
		}

		// Unsigned handling covers the Short, Int and Long kinds and runs after the narrow casts,
		// so it can see a value that already carries a cast.
		if (addCasts && JavaTargetOptions.ConvertUnsignedTypes)
		{
			if (Kind == BuiltInType.Short || Kind == BuiltInType.Int || Kind == BuiltInType.Long)
			{
				if (NumericConversions.ConvertUnsignedValue(Kind, GenericArguments, Declarator, ref value))
				{
					changed = true;
				}
			}
		}

		if (HasValueConversion && !skipWrapping && NumericConversions.ApplyConversion(ref value, ValueConversion))
		{
			changed = true;
		}

		// Java treats an unsuffixed integer literal as int, so long and ulong literals gain L
		// unless they already end in L or l; 5000000000 becomes 5000000000L.
		if (Kind == BuiltInType.Long || Kind == BuiltInType.UnsignedLong)
		{
			if (Literals.IsIntegerLiteral(value) && !TextHelper.EndsWithChar(value, 'L') && !TextHelper.EndsWithChar(value, 'l'))
			{
				value = value + "L";
				changed = true;
			}
		}

		// A bare int or uint variable assigned to a narrow type gets a (byte) or (short) cast.
		// Values that already start with a parenthesis, such as those cast above, are skipped.
		if (Kind == BuiltInType.Byte || Kind == BuiltInType.SByte || Kind == BuiltInType.Short || Kind == BuiltInType.UnsignedShort)
		{
			if (!skipWrapping && !TextHelper.StartsWithChar(value, '('))
			{
				FieldData variable = Method_AST.FindVariable(value);
				if (variable != null)
				{
					BuiltInType variableKind = ExpressionTypes.GetPrimitiveType(variable.TypeName);
					if (Kind == BuiltInType.Byte || Kind == BuiltInType.SByte)
					{
						if (variableKind == BuiltInType.Int || variableKind == BuiltInType.UnsignedInt)
						{
							value = "(byte)" + value;
							changed = true;
						}
					}
					else if (Kind == BuiltInType.Short || Kind == BuiltInType.UnsignedShort)
					{
						if (variableKind == BuiltInType.Int || variableKind == BuiltInType.UnsignedInt)
						{
							value = "(short)" + value;
							changed = true;
						}
					}
				}
			}
		}
		// True if any step after the class-conversion branch rewrote value.
		return changed;
	}

	internal bool IsDelegate;
	internal DelegateDeclaration Delegate;
	internal bool CanAddAlternativeTypes;

	// Other names the callers use for the members above.
	internal bool ConvertReturnValue(ref string value, string genericArguments, bool addCasts, bool skipWrapping) => AdjustValue(ref value, genericArguments, addCasts, skipWrapping);
	/// <summary>
	/// ConvertArgument, TryCastArgument and ConvertReturnValue all forward unchanged to
	/// AdjustValue, so a change there affects each of them.
	/// </summary>
	internal bool ConvertArgument(ref string value, string genericArguments, bool addCasts, bool skipWrapping) => AdjustValue(ref value, genericArguments, addCasts, skipWrapping);
	internal string TypeKey => TypeName;
	internal bool TryCastArgument(ref string value, string genericArguments, bool addCasts, bool skipWrapping) => AdjustValue(ref value, genericArguments, addCasts, skipWrapping);
}
