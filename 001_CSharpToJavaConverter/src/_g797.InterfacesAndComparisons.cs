/*
 * Builds Java source for delegate-style helper interfaces and rewrites C# comparison operators in
 * a single line of text as Java method calls. DelegateInterfaceSources yields one interface per
 * count in _m6, each with a void invoke, then one per count in _m7, each with a TResult invoke.
 * Every interface text begins with a package line for the helper class package.
 * ConvertEqualityComparison turns == and != next to a known identifier into equals, compareTo, a
 * stringsEqual call or an isPresent test. ConvertRelationalComparison turns <, <=, > and >= into
 * compareTo compared with 0. Both methods edit the line through ref and signal with their return
 * value whether they took on the comparison.
 */
using System;
using System.Collections.Generic;

internal static partial class _g797
{
	/// <summary>
	/// This is a lazy iterator, so the texts are rebuilt on every enumeration. Each run reads
	/// FunctionalInterfaceAnnotation and the helper package name at that moment.
	/// </summary>
	internal static IEnumerable<string> DelegateInterfaceSources
	{
		get
		{
			string sPackage = "package " + JavaTargetHelperClasses.HelperClassPackageName + ";" + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465;

			foreach (int parameterCount in _m6)
			{
				string sActionDelegateInterface = sPackage;

				if (JavaTargetOptions.FunctionalInterfaceAnnotation)
					sActionDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "@FunctionalInterface";

				sActionDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "public interface " + _m21(parameterCount);

				// Zero parameters give no type parameter list, one gives "<T>", and more give
				// numbered names: 3 gives "<T1, T2, T3>".
				if (parameterCount > 0)
				{
					sActionDelegateInterface += "<";

					if (parameterCount == 1)
						sActionDelegateInterface += "T";
					else
					{
						for (int i = 1; i <= parameterCount; i++)
						{
							if (i > 1)
								sActionDelegateInterface += ", ";

							sActionDelegateInterface += "T" + i;
						}
					}

					sActionDelegateInterface += ">";
				}

				sActionDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "{";
				sActionDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + _g1668._g1697 + "void invoke(";

				// The parameters follow the type parameters: 1 gives "T t" and 3 gives "T1 t1, T2
				// t2, T3 t3". For 0 the loop does not run, leaving "invoke()".
				if (parameterCount == 1)
					sActionDelegateInterface += "T t";
				else
				{
					for (int t = 1; t <= parameterCount; t++)
					{
						if (t > 1)
							sActionDelegateInterface += ", ";

						sActionDelegateInterface += "T" + t + " t" + t;
					}
				}

				sActionDelegateInterface += ");";
				sActionDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "}";
				yield return sActionDelegateInterface;
			}

			foreach (int typeArgumentCount in _m7)
			{
				string sFuncDelegateInterface = sPackage;

				if (JavaTargetOptions.FunctionalInterfaceAnnotation)
					sFuncDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "@FunctionalInterface";

				// The last type parameter is the result: 1 gives "<TResult>", 2 gives "<T,
				// TResult>" and 3 gives "<T1, T2, TResult>".
				sFuncDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "public interface " + _m22(typeArgumentCount) + "<";

				if (typeArgumentCount == 1)
					sFuncDelegateInterface += "TResult";
				else if (typeArgumentCount == 2)
					sFuncDelegateInterface += "T, TResult";
				else
				{
					for (int x = 1; x <= typeArgumentCount; x++)
					{
						if (x > 1)
							sFuncDelegateInterface += ", ";

						if (x < typeArgumentCount)
							sFuncDelegateInterface += "T" + x;
						else
							sFuncDelegateInterface += "TResult";
					}
				}

				sFuncDelegateInterface += ">";
				sFuncDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "{";
				sFuncDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + _g1668._g1697 + "TResult invoke(";

				// There is one parameter fewer than the type count: 1 leaves "invoke()", 2 gives
				// "T t" and 3 gives "T1 t1, T2 t2".
				if (typeArgumentCount == 2)
					sFuncDelegateInterface += "T t";
				else if (typeArgumentCount > 2)
				{
					for (int y = 1; y < typeArgumentCount; y++)
					{
						if (y > 1)
							sFuncDelegateInterface += ", ";

						sFuncDelegateInterface += "T" + y + " t" + y;
					}
				}

				sFuncDelegateInterface += ");";
				sFuncDelegateInterface += Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + "}";
				yield return sFuncDelegateInterface;
			}
		}
	}

	/// <summary>
	/// The constructor sets only the two strings, so Number stays 0 until it is assigned.
	/// </summary>
	private class StringPairEntry
	{
		internal string First;
		internal string Second;
		internal int Number;

		internal StringPairEntry(string first, string second)
		{
			First = first;
			Second = second;
		}
	}

	/// <summary>
	/// The first block handles the identifier as the left operand of == or !=; if neither operator
	/// follows it, control falls through to the right-operand test. The positions are passed by ref
	/// because some rewrites move the identifier, and on return they give its new place. Every
	/// false return leaves the line as it was.
	/// </summary>
	internal static bool ConvertEqualityComparison(ref string line, string identifier, PrimitiveType identifierType, bool isNullable, ref int identifierStart, ref int identifierEnd)
	{
		if (identifierEnd < line.Length)
		{
			if (_g1451._g1454(line.Substring(0, identifierStart), ')'))
				return false;

			// An empty char array makes TrimStart remove all whitespace, so "a  == b" is matched
			// like "a==b". "!=" is tested only when "==" does not match.
			bool isEquals = _g1451.Copyright_LorriVik_g1455(line.Substring(identifierEnd).TrimStart(new char[] {}), "==");
			bool isNotEquals;
			
			if (isEquals)
				isNotEquals = false;
			else
				isNotEquals = _g1451.Copyright_LorriVik_g1455(line.Substring(identifierEnd).TrimStart(new char[] {}), "!=");

			if (isEquals || isNotEquals)
			{
				if (identifierStart > 0)
				{
					char precedingChar = Copyright_LorriVik_g1460._g1518(line, identifierStart - 1);

					if (Copyright_LorriVik_m0.Contains(precedingChar))
						return false;
				}

				int operatorIndex;

				if (isEquals)
					operatorIndex = _g1451._g1458(line, "==", identifierEnd);
				else
					operatorIndex = _g1451._g1458(line, "!=", identifierEnd);

				string rightOperand = _g1341.Copyright_LorriVik_g1380(line, operatorIndex + 1, OperatorPrecedence.None).Trim();

				int rightOperandEnd = _g1451._g1458(line, rightOperand, operatorIndex) + rightOperand.Length;

				string replacement;
				// This start is saved before any rewrite because the "! " for != is inserted
				// there.
				int negationIndex = identifierStart;

				if (rightOperand == "null")
				{
					if (isNullable)
					{
						if (JavaTargetOptions.UseOptional)
						{
							// "x != null" becomes "x.isPresent()". "x == null" replaces the
							// identifier as well and becomes " ! x.isPresent()".
							if (isNotEquals)
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierEnd, rightOperandEnd - identifierEnd, ".isPresent()");
							else
								Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierStart, rightOperandEnd - identifierStart, " ! " + identifier + ".isPresent()");

							return true;
						}
						else
							return false;
					}
					else
						return false;
				}
				else if (identifierType == PrimitiveType.Decimal)
				{
					// For decimals the sense of the test stays inside the compareTo result, so "d
					// != e" becomes "d.compareTo(e) != 0". That is why the "! " insertion below
					// skips decimals.
					if (isNotEquals)
						replacement = ".compareTo(" + rightOperand + ") != 0";
					else
						replacement = ".compareTo(" + rightOperand + ") == 0";

					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierEnd, rightOperandEnd - identifierEnd, replacement);
				}
				else if (identifierType == PrimitiveType.String && _g602._g608)
				{
					// With _g602._g608 on, the whole comparison is replaced, identifier included,
					// so "s == t" becomes a stringsEqual(s, t) call. _g758._g766 is then called
					// with HelperClass.StringHelper.
					replacement = JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".stringsEqual(" + identifier + ", " + rightOperand + ")";
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierStart, rightOperandEnd - identifierStart, replacement);

					_g758._g766(HelperClass.StringHelper);

					// The identifier now sits inside the helper call, so its start is searched for
					// again from the old start, and its end follows from its length.
					identifierStart = Copyright_LorriVik_g1460._g1503(line, identifier, identifierStart, false, true, false);
					identifierEnd = identifierStart + identifier.Length;
				}
				else
				{
					// Any other type uses equals, so "a == b" becomes "a.equals(b)".
					replacement = ".equals(" + rightOperand + ")";
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierEnd, rightOperandEnd - identifierEnd, replacement);
				}

				if (isNotEquals)
				{
					if (identifierType != PrimitiveType.Decimal)
					{
						// Trace for "if (a != b)": the equals rewrite gives "if (a.equals(b))".
						// Inserting "! " at index 4 gives "if (! a.equals(b))". Index 3 holds '(',
						// so a space is added, giving "if ( ! a.equals(b))", and both positions
						// move by 3.
						line = line.Insert(negationIndex, "! ");
						identifierStart += "! ".Length;
						identifierEnd += "! ".Length;

						if (negationIndex > 0 && line[negationIndex - 1] != ' ')
						{
							line = line.Insert(negationIndex, " ");
							++identifierStart;
							++identifierEnd;
						}
					}
				}

				return true;
			}
		}

		// This starts the right-operand case. A following '.', '(', '[' or '+' means the
		// identifier begins a longer operand, so nothing is changed. At the end of the line
		// followingChar is '\0', which passes this test.
		char followingChar = identifierEnd == line.Length ? '\0' : Copyright_LorriVik_g1460._g1516(line, identifierEnd);

		if (followingChar == '.' || followingChar == '(' || followingChar == '[' || followingChar == '+')
			return false;

		bool precededByEquals = false, precededByNotEquals = false;

		if (_g1451._g1456(line.Substring(0, identifierStart).TrimEnd(new char[] {}), "=="))
			precededByEquals = true;
		else if (_g1451._g1456(line.Substring(0, identifierStart).TrimEnd(new char[] {}), "!="))
			precededByNotEquals = true;

		if (precededByEquals || precededByNotEquals)
		{
			int operatorIndex;

			if (precededByEquals)
				operatorIndex = _g1451._g1459(line, "==", identifierStart);
			else
				operatorIndex = _g1451._g1459(line, "!=", identifierStart);

			// The left operand is read backwards from the operator; if the result is empty, the
			// method returns false.
			string leftOperand = _g1341._g1379(line, operatorIndex, OperatorPrecedence.None).Trim();

			if (leftOperand.Length > 0)
			{
				int leftOperandStart = _g1451._g1459(line, leftOperand, operatorIndex);
				string replacement;

				if (identifierType == PrimitiveType.String && _g602._g608)
				{
					replacement = JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".stringsEqual(" + leftOperand + ", " + identifier + ")";
					_g758._g766(HelperClass.StringHelper);

					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, leftOperandStart, identifierEnd - leftOperandStart, replacement);

					identifierStart = Copyright_LorriVik_g1460._g1503(line, identifier, leftOperandStart, false, true, false);
					identifierEnd = identifierStart + identifier.Length;
				}
				else
				{
					// The operands are swapped so that the call is made on the identifier: "x ==
					// name" becomes "name.equals(x)". Both branches then search for the identifier
					// again from where the left operand started.
					replacement = identifier + ".equals(" + leftOperand + ")";
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, leftOperandStart, identifierEnd - leftOperandStart, replacement);

					identifierStart = Copyright_LorriVik_g1460._g1503(line, identifier, leftOperandStart, false, true, false);
					identifierEnd = identifierStart + identifier.Length;
				}

				if (precededByNotEquals)
				{
					// The negation goes where the left operand began, which is now the start of
					// the call, so "x != name" ends as "! name.equals(x)".
					line = line.Insert(leftOperandStart, "! ");
					identifierStart += "! ".Length;
					identifierEnd += "! ".Length;

					if (leftOperandStart > 0 && line[leftOperandStart - 1] != ' ')
					{
						line = line.Insert(leftOperandStart, " ");
						++identifierStart;
						++identifierEnd;
					}
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The positions are passed by value and are not handed back. The method returns true once an
	/// operator is accepted, even when the right operand matches _g1906._g1949 and only the spacing
	/// changed.
	/// </summary>
	internal static bool ConvertRelationalComparison(ref string line, string identifier, PrimitiveType identifierType, int identifierStart, int identifierEnd)
	{
		if (identifierEnd < line.Length)
		{
			if (_g1451._g1454(line.Substring(0, identifierStart), ')'))
				return false;
			
			string comparisonOperator = "";

			char nextChar = Copyright_LorriVik_g1460._g1516(line, identifierEnd);

			if (nextChar == '<')
			{
				// A "<<" shift is not a comparison, so it is left alone.
				if (_g1451.Copyright_LorriVik_g1455(line.Substring(identifierEnd).TrimStart(new char[] {}), "<<"))
					return false;

				// _g1491 is given identifier + "<" and identifier + " <", so "a<b" becomes "a <b".
				// identifierEnd is not moved, and the index arithmetic below treats it as the
				// space before the operator.
				Copyright_LorriVik_g1460._g1491(ref line, identifier + "<", identifier + " <", false, false, true);

				if (identifierEnd < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(identifierEnd).TrimStart(new char[] {}), "<="))
					comparisonOperator = "<=";
				else
					comparisonOperator = "<";
			}
			else if (nextChar == '>')
			{
				if (_g1451.Copyright_LorriVik_g1455(line.Substring(identifierEnd).TrimStart(new char[] {}), ">>"))
					return false;

				char precedingChar;

				if (identifierStart > 0)
				{
					precedingChar = Copyright_LorriVik_g1460._g1518(line, identifierStart - 1);
				}
				else
					precedingChar = '\0';

				// A '>' is skipped when the identifier is preceded by '<' or ',', which leaves
				// text such as "<T>" or ", V>" unchanged. comparisonOperator then stays empty and
				// the method returns false.
				if (precedingChar != '<' && precedingChar != ',')
				{
					Copyright_LorriVik_g1460._g1491(ref line, identifier + ">", identifier + " >", false, false, true);

					if (identifierEnd < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(identifierEnd).TrimStart(new char[] {}), ">="))
						comparisonOperator = ">=";
					else
						comparisonOperator = ">";
				}
			}

			if (comparisonOperator.Length > 0)
			{
				if (identifierStart > 0)
				{
					char previousChar = Copyright_LorriVik_g1460._g1518(line, identifierStart - 1);

					// A preceding character found in _m1 cancels the rewrite, but the spacing
					// already added stays.
					if (_m1.Contains(previousChar))
						return false;
				}

				// This is the index just past the operator, counting the space at identifierEnd.
				// For "a <b" it is 1 + 1 + 1 = 3, which holds 'b', so a space is inserted and the
				// line reads "a < b".
				int spaceIndex = identifierEnd + 1 + comparisonOperator.Length;

				if (line[spaceIndex] != ' ')
					line = line.Insert(spaceIndex, " ");

				if (identifierType == PrimitiveType.String)
				{
					int operatorIndex = _g1451._g1458(line, comparisonOperator, identifierEnd);

					// For strings the operand is found after the operator, and everything from
					// identifierEnd to its end is replaced, so "s < t" becomes "s.compareTo(t) <
					// 0".
					string rightOperand = _g1341.Copyright_LorriVik_g1380(line, operatorIndex + comparisonOperator.Length - 1, OperatorPrecedence.None);

					if (rightOperand.Trim() != _g1906._g1949)
					{
						int rightOperandStart = _g1451._g1458(line, rightOperand, operatorIndex);
						int rightOperandEnd = rightOperandStart + rightOperand.Length;

						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierEnd, rightOperandEnd - identifierEnd, ".compareTo(" + rightOperand.Trim() + ") " + comparisonOperator + " 0");
					}
				}
				else
				{
					// For other types, a span sized as space, operator, space and operand,
					// starting at identifierEnd, is replaced with ".compareTo(operand) op 0".
					string rightOperand = _g1341.Copyright_LorriVik_g1380(line, identifierEnd + comparisonOperator.Length + 1, OperatorPrecedence.None);

					if (rightOperand.Trim() != _g1906._g1949)
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, identifierEnd, comparisonOperator.Length + 2 + rightOperand.Length, ".compareTo(" + rightOperand + ") " + comparisonOperator + " 0");
				}

				return true;
			}
		}

		return false;
	}
}
