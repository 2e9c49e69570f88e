/*
 * Holds the pieces of one type declaration and folds later partial declarations of the same type
 * into it. The constructor copies the caller's lists and stack. It keeps usings only in C# mode
 * and package only in Java mode, with the mode read from z_a989.z_a1007. MergeDeclaration keeps
 * the longer type text, the first non-empty access and usings, and the latest non-empty package.
 * It also adds extends and constraints that are not already held.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class TypeDeclarationInfo
{
	internal string type;                  // type
	internal string access;
	internal string usings;                // using statements
	internal List<string> extends;     // extended types
	internal string package;                 // package statement
	internal List<string> constraints;     // constraints
	internal List<string> paramComments;      // param comments
	internal Stack<string> commentStrings;          // banner comment
	internal TypeKind returnValue;              // returns value
	internal string finalLines;          // any extra lines to append to the end
	internal Encoding encoding;
	/// <summary>
	/// Set once a constraint has been moved to index 0, so that reordering happens at most once per
	/// declaration.
	/// </summary>
	private bool constraintMovedToFront;
	internal TypeDeclarationInfo(TypeKind returns, string typeParam, string accessParam, string usingsParam, List<string> extendsParam,
		string packageStatement, string constraintsParam, List<string> paramCommentsParam, Stack<string> commentStringsParam, string finalLinesParam, Encoding enc)
	{
		returnValue = returns;
		type = typeParam;
		access = accessParam;
		// usings stays null outside C# mode and package stays null outside Java mode;
		// MergeDeclaration reads each only in its own mode.
		if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
		{
			usings = usingsParam;
		}
		extends = new List<string>(extendsParam);
		paramComments = new List<string>(paramCommentsParam);
		commentStrings = new Stack<string>(commentStringsParam);
		finalLines = finalLinesParam;
		encoding = enc;
		if (z_a989.z_a1007 == CodeLanguage.JavaCode)
		{
			package = packageStatement;
		}

		constraints = new List<string>();
		// An empty constraints string leaves the list empty; otherwise each piece z_a649.z_a700
		// gives for ',' is stored trimmed.
		if (constraintsParam.Length > 0)
		{
			string[] constraintsArr = z_a649.z_a700(constraintsParam, ',');
			foreach (string constraint in constraintsArr)
			{
				constraints.Add(constraint.Trim());
			}
		}
	}

	internal void MergeDeclaration(string typeParam, string accessParam, string usingsParam, List<string> extendsParam, string packageParam,
		string constraintsParam, List<string> paramCommentsParam)
	{
		if (z_a989.z_a1007 == CodeLanguage.JavaCode)
		{
			// if we have a generic type, pull off the nested type
			string innerTypeParam = "";
			string outerTypeParam = "";
			int closeType;
			// Splits a leading generic parameter list from the rest: "<T> List<T>" gives outer
			// "<T>" and inner "List<T>". Without a leading '<' the whole text is the inner part.
			if (typeParam.TrimStart().StartsWith("<"))
			{
				// find the matching closing angle bracket
				closeType = typeParam.IndexOf('<');
				int closingType = z_a649.z_a710(typeParam, closeType, BracketType.Angle);
				// With no matching '>' both parts stay empty, so the existing type wins the later
				// comparisons.
				if (closingType > -1)
				{
					innerTypeParam = typeParam.Substring(closingType + 1).TrimStart();
					outerTypeParam = typeParam.Substring(closeType, 1 + closingType - closeType);
				}
			}
			else
			{
				innerTypeParam = typeParam;
			}

			// do the same for any existing type, but don't save the inner type
			string dummyString = "";
			string existingOuterType = "";
			if (this.type.TrimStart().StartsWith("<"))
			{
				closeType = this.type.IndexOf('<');
				int closingType = z_a649.z_a710(this.type, closeType, BracketType.Angle);
				if (closingType > -1)
				{
					dummyString = this.type.Substring(closingType + 1).TrimStart();
					existingOuterType = this.type.Substring(closeType, 1 + closingType - closeType);
				}
			}
			else
			{
				dummyString = this.type;
			}

			// compare the longest and use it
			String finalOuterType;
			// Ties keep the existing part. With an existing type of "List", outer "<T>" beats ""
			// and inner "List<T>" (7) beats "List" (4), giving "<T>List<T>".
			if (outerTypeParam.Length > existingOuterType.Length)
			{
				finalOuterType = outerTypeParam;
			}
			else
			{
				finalOuterType = existingOuterType;
			}

			// compare the longest *non-generic* and use it with the longest generic
			if (innerTypeParam.Trim().Length > dummyString.Trim().Length)
			{
				this.type = finalOuterType + innerTypeParam;
			}
			else
			{
				this.type = finalOuterType + dummyString;
			}
		}
		else
		{
			// In C# mode the whole trimmed text is compared; the longer one wins and a tie keeps
			// the current type.
			if (typeParam.Trim().Length > this.type.Trim().Length)
			{
				this.type = typeParam;
			}
		}

		if (this.access.Length == 0)
		{
			this.access = accessParam;
		}

		if (z_a989.z_a1007 == CodeLanguage.CSharpCode && this.usings.Length == 0)
		{
			this.usings = usingsParam;
		}

		foreach (string searchString in extendsParam)
		{
			// Empty entries are added on every merge; non-empty ones are added only when not
			// already present.
			if (searchString.Length == 0 || !this.extends.Contains(searchString))
			{
				this.extends.Add(searchString);
			}
		}

		// A later non-empty package replaces an earlier one.
		if (z_a989.z_a1007 == CodeLanguage.JavaCode && packageParam.Length > 0)
		{
			this.package = packageParam;
		}

		if (constraintsParam.Length > 0)
		{
			string[] constrArr = z_a649.z_a700(constraintsParam, ',');
			foreach (string constraint in constrArr)
			{
				if (!this.constraints.Contains(constraint.Trim()))
				{
					if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
					{
						// if this is a constraint for E, put it at the front so we
						// get E extends ... in C#
						if (!this.constraintMovedToFront && this.constraints.Count > 0 && z_a989.z_a893(this.constraints[0]) && !z_a989.z_a893(constraint))
						{
							this.constraints.Insert(0, constraint);
							this.constraintMovedToFront = true;
						}
						else
						{
							this.constraints.Add(constraint.Trim());
						}
					}
					else
					{
						this.constraints.Add(constraint.Trim());
					}
				}
			}
		}

		// z_a649.z_a654 is added before each merged declaration's parameter comments, so the
		// groups follow one another in merge order.
		this.paramComments.Add(z_a649.z_a654);
		this.paramComments.AddRange(paramCommentsParam);
	}
}
