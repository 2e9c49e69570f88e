/*
 * Classifies a declared type once, then rewrites expressions assigned to it. Unless the kind is
 * built in, the constructor looks the name up with its type-argument count, first among structs,
 * then aliases, then final aliases, and sets IsValueType on the first hit. ConvertValue uses that
 * state: a simple reference to a value type is wrapped in a copying new expression, and small
 * integer kinds get casts. When unsigned conversion is on, a further rewrite runs, and a bare null
 * for a non-array type becomes the type's default value.
 */
using System;

internal class ValueTypeInitializer
{
	internal string TypeName;
	internal TypeKind Kind;
	internal string GenericArguments;
	internal string ArrayBrackets;
	internal bool IsBuiltInType = false;
	internal StructInfo Struct = null;
	internal AliasInfo Alias = null;
	internal bool IsValueType;

	internal ValueTypeInitializer(string typeName, string genericArguments, string arrayBrackets)
	{
		TypeName = typeName;
		Kind = TypeHelper.GetTypeKind(typeName);

		GenericArguments = genericArguments;
		ArrayBrackets = arrayBrackets;

		// Built-in kinds return early, so Struct and Alias stay null and IsValueType stays false.
		if (Kind != TypeKind.Unknown && TypeHelper.IsBuiltInType(Kind))
		{
			IsBuiltInType = true;
			return;
		}

		int c = GenericHelper.CountTypeArguments(GenericArguments);

		Struct = StructRegistry.FindStruct(TypeName, c);
		IsValueType = (Struct != null);

		if (!IsValueType)
		{
			Alias = AliasRegistry.Aliases.Find(TypeName, c);
			IsValueType = (Alias != null);

			if (!IsValueType)
			{
				Alias = AliasRegistry.FinalAliases.Find(TypeName, c);
				IsValueType = (Alias != null);
			}
		}
	}

	internal void ConvertValue(ref string expression, string genericArguments, bool suppressCasts, out bool changed)
	{
		changed = false;

		if (IsValueType)
		{
			bool requiresCopy = false;

			// Only simple references are copied; any other expression is left as it is at this
			// step.
			if (ExpressionHelper.IsSimpleReference(expression))
			{
				requiresCopy = true;
			}

			if (requiresCopy)
			{
				string s;
				// Type arguments from the caller take precedence over those stored by the
				// constructor.
				if (genericArguments.Length > 0)
				{
					s = genericArguments;
				}
				else
				{
					s = GenericArguments;
				}

				if (Struct != null)
				{
					// The struct name is qualified only when it has a namespace that differs from
					// the current one.
					if (Struct.Namespace.Length > 0 && Struct.Namespace != ConversionContext.CurrentNamespace())
					{
						expression = "new " + Struct.Namespace + "." + TypeName + s + "(" + expression + ")";
					}
					else
					{
						expression = "new " + TypeName + s + "(" + expression + ")";
					}
				}
				else if (Alias != null)
				{
					if (Alias.TargetName.Length > 0)
					{
						expression = "new " + Alias.TargetName + s + "(" + expression + ")";
					}
					else
					{
						expression = "new " + TypeName + s + "(" + expression + ")";
					}
				}
				else
				{
					expression = "new " + TypeName + s + "(" + expression + ")";
				}

				changed = true;
			}
		}
		else if (!suppressCasts)
		{
			if (Kind == TypeKind.Byte || Kind == TypeKind.SByte || Kind == TypeKind.Short || Kind == TypeKind.UnsignedShort)
			{
				// One outer pair of parentheses is stripped, so a wrapped literal such as (5)
				// still counts as a numeric literal.
				string inner = expression;

				if (ParenthesisHelper.IsWrappedInParentheses(inner))
				{
					inner = inner.Substring(1, inner.Length - 2).Trim();
				}

				string t;

				if (Kind == TypeKind.Byte || Kind == TypeKind.SByte)
				{
					t = "sbyte";
				}
				else
				{
					t = "short";
				}

				if (LiteralHelper.IsNumericLiteral(inner))
				{
					expression = "(" + t + ")" + expression;
					changed = true;
				}
				else
				{
					TypeKind expressionKind = TypeHelper.InferExpressionType(expression);

					// For Object-typed expressions the cast name comes from JavaTypeHelper, and
					// nothing changes if that name is empty.
					if (expressionKind == TypeKind.Object)
					{
						string castType = JavaTypeHelper.GetCastTypeName(TypeName);

						if (castType.Length > 0)
						{
							if (ParenthesisHelper.NeedsParentheses(expression))
							{
								expression = "(" + castType + ")(" + expression + ")";
							}
							else
							{
								expression = "(" + castType + ")" + expression;
							}

							changed = true;
						}
					}
					else if (!TypeHelper.IsImplicitlyConvertible(expressionKind, Kind))
					{
						if (ParenthesisHelper.NeedsParentheses(expression))
						{
							expression = "(" + t + ")(" + expression + ")";
						}
						else
						{
							expression = "(" + t + ")" + expression;
						}

						changed = true;
					}
				}
			}
		}

		if (JavaTargetCommonOptions.ConvertUnsignedTypes)
		{
			string original = expression;

			JavaTypeHelper.ConvertValue(Kind, GenericArguments, ArrayBrackets, ref expression);

			// The before and after values are compared because the helper returns no change flag
			// of its own.
			if (original != expression)
			{
				changed = true;
			}
		}

		// This step runs last, so it sees the expression after any earlier rewrite.
		if (expression == Keywords.NullKeyword && ArrayBrackets.Length == 0)
		{
			expression = JavaTypeHelper.GetDefaultValue(TypeName, GenericArguments, false);
			changed = true;
		}
	}
}
