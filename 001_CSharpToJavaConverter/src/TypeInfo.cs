using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Properties;

/// <summary>
/// A class containing information about a C# type, and enough info to convert
/// it into a Java type.
/// </summary>
internal class TypeInfo
{
	/// <summary>
	/// Any version conversions that are attached to this type.
	/// </summary>
	internal List<ReplacementItem> VersionConversions = null;


	/// <summary>
	/// The original C# type.
	/// </summary>
	internal string OriginalType = "";

	/// <summary>
	/// The translated type.
	/// </summary>
	internal string TranslatedType = "";


	/// <summary>
	/// The processed generic type arguments, like "&lt;int&gt;"
	/// </summary>
	internal string GenericArguments = "";

	/// <summary>
	/// TRUE if this type has generic type arguments.
	/// </summary>
	internal bool IsGeneric = false;

	/// <summary>
	/// The generic type arguments as they were passed in.
	/// </summary>
	internal string OriginalGenericArguments = "";

	/// <summary>
	/// TRUE if this is an array.
	/// </summary>
	internal bool IsArray = false;

	/// <summary>
	/// The processed array brackets, like "[]" or "[,]".
	/// </summary>
	internal string ArrayText = "";

	/// <summary>
	/// An indicator of the number of dimensions in the Array.
	/// </summary>
	internal int ArrayRank = 0;

	/// <summary>
	/// TRUE if this type is declared in the converted code.
	/// </summary>
	internal bool IsDeclaredType = false;

	/// <summary>
	/// TRUE if this type needs struct handling.
	/// </summary>
	internal bool IsStruct = false;

	/// <summary>
	/// TRUE if this type is user defined.
	/// </summary>
	internal bool IsUserDefined = false;

	/// <summary>
	/// Regex matcher for the type.
	/// </summary>
	internal string MatchPattern = "";

	/// <summary>
	/// TRUE if this variable has a simple default value.
	/// </summary>
	internal bool HasDefaultValue = false;

	/// <summary>
	/// The Java default value.
	/// </summary>
	internal string DefaultValue = "";

	/// <summary>
	/// The operator overloads known for this type.
	/// </summary>
	internal List<OperatorOverload> OperatorOverloads = null;

	/// <summary>
	/// TRUE if this is defined as some sort of namespace.
	/// </summary>
	internal bool IsNamespaceType = false;

	/// <summary>
	/// Namespace fields for this subtype declaration.
	/// </summary>
	internal List<IndexerInfo> NamespaceFields = new List<IndexerInfo>();

	/// <summary>
	/// TRUE if this is a Nullable.
	/// </summary>
	internal bool IsNullable = false;

	/// <summary>
	/// TRUE if this is a Nullable of a primitive like int.
	/// </summary>
	internal bool IsPrimitiveNullable = false;

	/// <summary>
	/// TRUE if this is an enum.
	/// </summary>
	internal bool IsEnum = false;

	/// <summary>
	/// TRUE if this is a class object.
	/// </summary>
	internal bool IsClass = false;

	/// <summary>
	/// TRUE if this is a Field.
	/// </summary>
	internal bool IsField = false;

	/// <summary>
	/// TRUE if this is a Constructor.
	/// </summary>
	internal bool IsConstructor = false;

	/// <summary>
	/// TRUE if this is a BigDecimal.
	/// </summary>
	internal bool IsBigDecimal = false;

	/// <summary>
	/// TRUE if this is a List.
	/// </summary>
	internal bool IsList = false;

	/// <summary>
	/// TRUE if HashSet
	/// </summary>
	internal bool IsHashSet = false;

	/// <summary>
	/// TRUE if Map.
	/// </summary>
	internal bool IsMap = false;

	/// <summary>
	/// TRUE if this is an Iterator.
	/// </summary>
	internal bool IsIterator = false;

	/// <summary>
	/// TRUE LinkedList
	/// </summary>
	internal bool IsLinkedList = false;

	/// <summary>
	/// TRUE Random
	/// </summary>
	internal bool IsRandom = false;

	/// <summary>
	/// TRUE if this is a Stack.
	/// </summary>
	internal bool IsStack = false;

	/// <summary>
	/// TRUE if this is a TreeMap.
	/// </summary>
	internal bool IsTreeMap = false;

	/// <summary>
	/// TRUE if this is an Object.
	/// </summary>
	internal bool IsObject = false;

	/// <summary>
	/// TRUE if a string.
	/// </summary>
	internal bool IsString = false;

	/// <summary>
	/// TRUE if a char
	/// </summary>
	internal bool IsChar = false;

	/// <summary>
	/// TRUE if float.
	/// </summary>
	internal bool IsFloat = false;

	/// <summary>
	/// TRUE if StringBuilder
	/// </summary>
	internal bool IsStringBuilder = false;

	/// <summary>
	/// TRUE if Thread.
	/// </summary>
	internal bool IsThread = false;

	/// <summary>
	/// TRUE if Exception or Error.
	/// </summary>
	internal bool IsException = false;

	/// <summary>
	/// TRUE if Java Date.
	/// </summary>
	internal bool IsDate = false;

	/// <summary>
	/// TRUE if number.
	/// </summary>
	internal bool IsNumeric = false;

	/// <summary>
	/// TRUE if this is a Guid
	/// </summary>
	internal bool IsGuid = false;

	/// <summary>
	/// TRUE if this type has a second type (Map is K, V).
	/// </summary>
	internal bool HasSecondType = false;
	/// <summary>
	/// The second type value.
	/// </summary>
	internal TypeInfo SecondType = null;

	/// <summary>
	/// Creates an empty type.
	/// </summary>
	internal TypeInfo()
	{
	}

	/// <summary>
	/// Creates the type information from the C# type and its generic and array parts.
	/// </summary>
	internal TypeInfo(string originalType, string typeScope, string genericText, string arrayText, bool isUserDefined)
	{
		OriginalType = originalType;
		VersionConversions = z_a493.z_a500(originalType);
		TranslatedType = z_a989.z_a1024(originalType);
		string simpleName = z_a649.z_a739(TranslatedType);
		MatchPattern = z_a265.z_a314(TranslatedType);

		// An explicit user defined flag takes precedence; the namespace check is only made for
		// types that are not user defined.
		if (isUserDefined || z_a989.z_a1030(originalType))
		{
			IsUserDefined = true;
		}
		else if (z_a989.z_a890(originalType))
		{
			IsNamespaceType = true;
		}

		if (IsNamespaceType)
		{
			foreach (IndexerInfo field in z_a989.z_a891(originalType))
			{
				// Each namespace field is copied into a new object, so later changes to this
				// type's list leave the shared source list untouched.
				NamespaceFields.Add(new IndexerInfo(field.z_a200, field.z_a201, field.z_a202));
			}
		}

		if (genericText.Length > 0)
		{
			IsGeneric = true;
			OriginalGenericArguments = genericText;
			string arguments = genericText;
			z_a937.z_a941(ref arguments);
			GenericArguments = arguments;
		}

		if (arrayText.Length > 0)
		{
			IsArray = true;
			string brackets = arrayText;
			z_a779.z_a851(ref brackets);
			ArrayText = brackets;
			// The rank is derived from the processed brackets, so "[,]" gives a different rank
			// from "[]".
			ArrayRank = z_a649.z_a728(ArrayText, BracketType.Square);
		}

		// The numeric check comes first, so numeric types never get the char or float flags even
		// though they also have a default value.
		if (z_a392.z_a420(TranslatedType))
		{
			IsNumeric = true;
			HasDefaultValue = true;
			DefaultValue = z_a392.z_a423(TranslatedType);
		}
		else if (z_a392.z_a422(TranslatedType))
		{
			HasDefaultValue = true;
			DefaultValue = z_a392.z_a423(TranslatedType);
			if (simpleName == "char")
				IsChar = true;
			else if (simpleName == "float")
				IsFloat = true;
		}
		else if (z_a989.z_a888(TranslatedType))
		{
			IsEnum = true;
		}
		else if (TranslatedType == "java.util.Iterator" || TranslatedType.StartsWith("java.util.Iterator<"))
		{
			IsIterator = true;
		}
		else
		{
			switch (TranslatedType)
			{
				case "java.lang.Class":
					IsClass = true;
					break;
				case "java.lang.reflect.Field":
					IsField = true;
					break;
				case "java.lang.reflect.Constructor":
					IsConstructor = true;
					break;
				case "java.math.BigDecimal":
					IsBigDecimal = true;
					break;
				case "java.util.ArrayList":
				case "java.util.List":
					IsList = true;
					break;
				case "java.util.HashSet":
					IsHashSet = true;
					break;
				case "java.util.Hashtable":
				case "java.util.HashMap":
				case "java.util.Map":
					IsMap = true;
					break;
				case "java.util.LinkedList":
					IsLinkedList = true;
					break;
				case "java.util.Random":
					IsRandom = true;
					break;
				case "java.util.Stack":
					IsStack = true;
					break;
				case "java.util.TreeMap":
					IsTreeMap = true;
					break;
				case "Nullable":
				case "System.Nullable":
				{
					IsNullable = true;
					// Spaces and the outer angle brackets are removed, so "< int >" is compared as
					// "int".
					string innerType = GenericArguments.Replace(" ", "").TrimStart('<').TrimEnd('>');
					IsNumeric = z_a392.z_a420(innerType);
					if (IsNumeric)
					{
						IsPrimitiveNullable = true;
					}
					else if (innerType == "java.math.BigDecimal")
					{
						IsBigDecimal = true;
						IsPrimitiveNullable = true;
					}
					else if (innerType == "Guid" || innerType == "System.Guid")
					{
						IsGuid = true;
					}
					else if (innerType == "java.util.Date")
					{
						IsDate = true;
					}
					else if (z_a392.z_a422(innerType))
					{
						IsPrimitiveNullable = true;
					}
					else if (z_a989.z_a888(innerType))
					{
						IsEnum = true;
						IsPrimitiveNullable = true;
					}
					break;
				}
				case "Object":
					IsObject = true;
					break;
				case "String":
					IsString = true;
					break;
				case "StringBuilder":
					IsStringBuilder = true;
					break;
				case "Thread":
					IsThread = true;
					break;
				case "java.util.Date":
					IsDate = true;
					break;
				case "Guid":
				case "System.Guid":
					IsGuid = true;
					break;
				default:
					// Any type name ending in Exception or Error is treated as an exception,
					// whatever its package.
					if (TranslatedType.EndsWith("Exception") || TranslatedType.EndsWith("Error"))
					{
						IsException = true;
					}
					else
					{
						bool found;
						// When overloads are found for the type they are used as they stand; the
						// equality fallback below only runs when none are found.
						OperatorOverloads = z_a1309.z_a1368(TranslatedType, typeScope, out found);
						if (!found)
						{
							bool hasEquality = false;
							switch (TranslatedType)
							{
								case "System.Version":
								case "Version":
									hasEquality = true;
									break;
								case "System.Windows.Forms.Cursor":
								case "Cursor":
									hasEquality = z_a592.z_a594(TranslatedType, "System.Windows.Forms.Cursor", typeScope, z_a1038.z_a1051);
									break;
								case "System.Windows.Forms.HtmlDocument":
								case "HtmlDocument":
									hasEquality = z_a592.z_a594(TranslatedType, "System.Windows.Forms.HtmlDocument", typeScope, z_a1038.z_a1051);
									break;
								case "System.Security.Principal.SecurityIdentifier":
								case "SecurityIdentifier":
									hasEquality = z_a592.z_a594(TranslatedType, "System.Security.Principal.SecurityIdentifier", typeScope, z_a1038.z_a1051);
									break;
							}

							// Types that have not matched yet are checked against two further
							// lists of known types, and the first match ends the search.
							if (!hasEquality)
							{
								foreach (string knownType in z_a989.z_a993.z_a892)
								{
									if (z_a592.z_a594(TranslatedType, knownType, typeScope, z_a1038.z_a1051))
									{
										hasEquality = true;
										break;
									}
								}

								if (!hasEquality)
								{
									foreach (string knownType in z_a989.z_a994.z_a892)
									{
										if (z_a592.z_a594(TranslatedType, knownType, typeScope, z_a1038.z_a1051))
										{
											hasEquality = true;
											break;
										}
									}
								}
							}

							// A type with known equality gets only the equality and inequality
							// operators.
							if (hasEquality)
							{
								OperatorOverloads = new List<OperatorOverload>();
								OperatorOverloads.Add(new OperatorOverload(OperatorKind.OpEquality));
								OperatorOverloads.Add(new OperatorOverload(OperatorKind.OpInequality));
							}
						}
					}
					break;
			}
		}

		// Numeric, primitive and enum types are never treated as declared types or structs.
		if (IsNumeric || HasDefaultValue || z_a392.z_a421(simpleName))
		{
			IsDeclaredType = false;
			IsStruct = false;
		}
		else if (IsEnum)
		{
			IsDeclaredType = false;
			IsStruct = false;
		}
		else
		{
			// Struct handling is only checked for types declared in the converted code.
			IsDeclaredType = z_a989.z_a1019(TranslatedType);
			if (IsDeclaredType)
				IsStruct = z_a114.z_a125(TranslatedType);
			else
				IsStruct = false;
		}

		if (IsGeneric)
		{
			// The second type is only looked for after all flags are set, because it is built as a
			// separate TypeInfo.
			AddSecondType();
		}
	}

	/// <summary>
	/// Gets the processed type attached to this version.
	/// </summary>
	internal string FullType
	{
		get
		{
			// For example "java.util.List" with "<Integer>" and "[]" gives
			// "java.util.List<Integer>[]".
			return TranslatedType + GenericArguments + ArrayText;
		}
	}

	/// <summary>
	/// A call to add the second Type with some form of error checking.
	/// </summary>
	internal void AddSecondType()
	{
		// Only Dictionary and Map-type parameters will have a second value on valid code.
		HasSecondType = z_a218.z_a246(OriginalType);
		if (HasSecondType)
		{
			string genericText = z_a779.z_a853(OriginalGenericArguments);
			// Generic text with no second part clears the flag, so SecondType stays null.
			if (genericText.Length == 0)
			{
				HasSecondType = false;
				return;
			}

			// offset into two parts
			string secondType;
			string secondGenericText;
			string secondArrayText;
			z_a779.z_a854(genericText, out secondType, out secondGenericText, out secondArrayText);

			// The second type is resolved in a fixed scope rather than this type's scope, and may
			// itself hold a further second type.
			SecondType = new TypeInfo(secondType, z_a577.z_a590, secondGenericText, secondArrayText, false);
		}
	}

	/// <summary>
	/// main version conversion process
	/// </summary>
	internal void Translate(ref string line, string variableName, bool isDeclaration, ref int start, ref int end, bool isAssignment, StringBuilder extraLines, ref bool modified)
	{
		// When a Map assigns its type at an indexer boundary, we use the value type to match (not the key type).
		bool evalFirst = true;
		TypeInfo current = this;

		// The first pass always runs on this type; later passes step into SecondType only while
		// the current type reports one, so a Map's value type is matched after its key type.
		while (evalFirst || current.HasSecondType)
		{
			bool isFirst = false;
			if (evalFirst)
			{
				isFirst = true;
				evalFirst = false;
			}
			else
			{
				isFirst = false;
				if (current.SecondType == null)
					return;

				// You have to set the type that's doing the call unless it's the first one. If you
				// don't set the new one, you'll end up reapplying the first one.
				current = current.SecondType;

				// A second type is only applied when the variable is followed by a ".get(...)"
				// call; that whole call is appended to the variable name so later rewrites cover
				// it, and anything else ends the loop.
				if (end < line.Length && line.Substring(end).StartsWith(".get("))
				{
					// include any Map.get() accessor in the variable name
					int openIndex = line.IndexOf('(', end);
					int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
					if (closeIndex > -1)
					{
						variableName += line.Substring(end, 1 + closeIndex - end);
						end = closeIndex + 1;
					}
					else
					{
						// An unbalanced ".get(" leaves the line as is rather than guessing where
						// the call ends.
						break;
					}
				}
				else
				{
					break;
				}
			}

			if (current.IsArray)
			{
				ConvertArrayMembers(ref line, variableName, current.TranslatedType, current.ArrayRank, isDeclaration, ref start, ref end);

				// Look for arrays - if this is an array access, jump to the next one
				if (end < line.Length && z_a649.z_a731(line, end) == '[')
				{
					int openIndex = line.IndexOf('[', end);
					// Brackets with nothing inside, as in "int[]", are a type definition rather
					// than an element access, so no further type applies.
					if (z_a649.z_a731(line, openIndex+1) == ']')
					{
						// Its an array type def: "int[]"
						break;
					}
					// The closing bracket is found with the array rank, so an access spanning the
					// rank is taken as one unit before moving to the element type.
					int closeIndex = z_a779.z_a856(line, openIndex, BracketType.Square, current.ArrayRank);
					if (closeIndex > -1)
					{
						end = closeIndex + 1;

						// Save the entire thing - we don't use versions or translation for array access.
						variableName += line.Substring(openIndex, 1 + closeIndex - openIndex);
					}
					else
					{
						break;
					}
				}
				else
				{
					break;
				}
			}

			// Version conversion
			if (current.VersionConversions != null)
			{
				// A true result from the version conversion means the line has been rewritten for
				// this variable, so all later handling is skipped.
				if (z_a493.z_a502(ref line, current.VersionConversions, variableName, ref start, ref end))
					return;
			}

			if (current.IsNamespaceType)
			{
				ConvertNamespaceFields(ref line, variableName, current.NamespaceFields, start, end);
			}
			else if (!isDeclaration)
			{
				// Default value function conversions
				if (current.HasDefaultValue)
				{
					// Default value calls are converted for the first type, or for any type that
					// has no second type of its own.
					if (isFirst || !current.HasSecondType)
					{
						if (line.Substring(end).StartsWith("."))
						{
							bool replaced;
							z_a1309.z_a1359(ref line, variableName, ref start, current.MatchPattern, current.DefaultValue, out replaced, -1, -1);
							end = start + variableName.Length;
						}
					}
				}

				if (current.IsEnum)
				{
					// Only an enum assigned the literal zero is rewritten, for example "x = 0;"
					// becoming "x = MyEnum.forValue(0);"; other values are left alone.
					if (line.TrimEnd(';').Replace(" ", "").EndsWith(variableName + "=0"))
					{
						if (current.TranslatedType.Length > 0)
						{
							// an enum initialised to zero
							int equalsIndex = line.LastIndexOf('=');
							// Everything after the last '=' is replaced, so the line always ends
							// with the forValue call and a semicolon.
							line = line.Substring(0, equalsIndex + 1) + " " + current.TranslatedType + ".forValue(0);";
						}
					}
				}
			}

			// Nullables must be handled before primitives, because primitive Nullables hold values.
			if (current.IsNullable)
			{
				z_a265.z_a287(ref line, variableName, current.GenericArguments, IsPrimitiveNullable, isDeclaration, extraLines, FullType, z_a1309.z_a1330, z_a1309.z_a1331,
					ref start, ref end);

				// A start of -1 after the Nullable handling means nothing more is applied to this
				// type, so the remaining rewrites are skipped.
				if (start == -1)
					continue;
			}

			// Primitives
			if (!string.IsNullOrEmpty(current.DefaultValue))
			{
				z_a265.z_a273(ref line, variableName, current.DefaultValue, ref start, ref end);
			}
			else if (current.IsBigDecimal)
			{
				z_a265.z_a283(ref line, variableName, isDeclaration, ref start, ref end);
			}
			else if (current.IsDate)
			{
				z_a265.z_a303(ref line, variableName, start, end);
			}
			else if (current.IsGuid)
			{
				z_a265.z_a304(ref line, variableName, start, end);
			}
			else if (current.IsObject)
			{
				z_a265.z_a281(ref line, isDeclaration, ref start, ref end);
			}
			else if (current.IsRandom)
			{
				z_a265.z_a282(ref line, end);
			}
			else if (current.IsList)
			{
				z_a265.z_a288(ref line, end, current.GenericArguments);
			}
			else if (current.IsMap || current.IsTreeMap)
			{
				z_a265.z_a280(ref line, variableName, start, end);
			}
			else if (current.IsIterator)
			{
				z_a265.z_a279(ref line, end);
			}
			else if (current.IsStack)
			{
				z_a265.z_a278(ref line, end);
			}
			else if (current.IsLinkedList)
			{
				z_a265.z_a277(ref line, end);
			}
			else if (current.IsHashSet)
			{
				z_a265.z_a275(ref line, end);
			}
			else if (current.IsStringBuilder)
			{
				z_a265.z_a274(ref line, variableName, start, end);
			}
			else if (current.IsThread)
			{
				z_a265.z_a272(ref line, end);
			}
			else if (current.IsException)
			{
				z_a265.z_a276(ref line, end);
			}
			else if (current.IsClass)
			{
				z_a265.z_a286(ref line, end);
			}
			else if (current.IsField)
			{
				z_a265.z_a284(ref line, end);
			}
			else if (current.IsConstructor)
			{
				z_a265.z_a285(ref line, end);
			}
			else if (current.OperatorOverloads != null)
			{
				z_a392.z_a404(ref line, variableName, current.TranslatedType, current.OperatorOverloads, ref start, ref end);
			}
			else if (current.IsStruct)
			{
				z_a392.z_a411(ref line, isAssignment, start, end);
			}
			else if (current.IsString)
			{
				z_a265.z_a305(ref line, variableName, extraLines, ref start, ref end, ref modified, z_a65.z_a94(line));
			}
		}
	}

	/// <summary>
	/// Converts the .NET array members Length, GetUpperBound, GetLength and GetLowerBound.
	/// </summary>
	private static void ConvertArrayMembers(ref string line, string variableName, string elementType, int rank, bool isDeclaration, ref int start, ref int end)
	{
		if (z_a546.z_a548(ref line, end, "Length", "length"))
			return;

		foreach (string method in new string[] { "GetUpperBound", "GetLength" })
		{
			if (end < line.Length && line.Substring(end).StartsWith("." + method))
			{
				// Only a direct call with an opening bracket right after the method name is
				// converted; any other use is left unchanged.
				if (z_a649.z_a731(line, end + ".".Length + method.Length) == '(')
				{
					int openIndex = line.IndexOf("(", end);
					string argument = z_a649.z_a742(line, openIndex, BracketType.Round).Trim();
					// Only a single non-empty argument is handled; a multi-argument call is left
					// as it is.
					if (argument.Length > 0 && z_a649.z_a699(argument, ',').Length == 1)
					{
						int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
						if (closeIndex > -1)
						{
							string replacement = "";
							// Dimension 0 maps to the outer length, for example
							// "a.GetUpperBound(0)" becoming "a.length - 1".
							if (argument == "0")
							{
								if (method == "GetUpperBound")
									replacement = ".length - 1";
								else
									replacement = ".length";
							}
							else if (z_a779.z_a804(argument))
							{
								int dimension = z_a779.z_a809(argument);
								// Dimension n reaches into n nested first elements, for example
								// GetLength(2) becoming "[0][0].length".
								if (dimension > 0)
								{
									if (method == "GetUpperBound")
										replacement = z_a649.z_a744(dimension, "[0]") + ".length - 1";
									else
										replacement = z_a649.z_a744(dimension, "[0]") + ".length";
								}
							}

							if (replacement.Length > 0)
								z_a649.z_a689(ref line, end, 1 + closeIndex - end, replacement);
							else
								z_a513.z_a526(CommentKind.ToDo, "The .NET '" + method + "' method can only be converted when the argument is an integer literal:");
						}
					}
				}
				// Once either method name is found the method returns, whether or not the call was
				// rewritten.
				return;
			}
		}

		if (end < line.Length && line.Substring(end).StartsWith(".GetLowerBound"))
		{
			z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to 'GetLowerBound' in Java:");
			return;
		}

		if (rank > 1 && line.Contains(".Length"))
		{
			if (line.Contains("].Length") && z_a649.z_a731(line, end) == '[')
			{
				int openIndex = line.IndexOf('[', end);
				int closeIndex = z_a649.z_a748(line, openIndex, BracketType.Square);
				if (closeIndex > -1 && closeIndex + 1 < line.Length && z_a649.z_a659(line.Substring(closeIndex + 1), ".Length", false, true))
				{
					string indexer = line.Substring(openIndex, 1 + closeIndex - openIndex);
					// ".Length" is only lowered when the indexer has fewer dimensions than the
					// array, so the result is still an array.
					if (z_a649.z_a728(indexer, BracketType.Square) < rank)
						z_a649.z_a689(ref line, closeIndex + 1, ".Length".Length, ".length");
				}
			}
		}
	}

	/// <summary>
	/// Special subtype definitions for arrays, string arrays and strings.
	/// </summary>
	private static void ConvertNamespaceFields(ref string line, string variableName, List<IndexerInfo> namespaceFields, int start, int end)
	{
		foreach (var field in namespaceFields)
		{
			// Each field name following the variable is replaced by a name built from the field's
			// value, one field at a time.
			z_a546.z_a549(ref line, end, field.z_a201, z_a1125.z_a1154 + field.z_a200,
				z_a1125.z_a1184 + field.z_a200);
		}
	}

	// Other names the callers use for the members above: the z_a build's numbers of this class
	// (the symbol collector z_a1309 reads a member's declared type by them), the names
	// SharedProjectHelper gives the declared type of a method or variable, and the readable symbol
	// table's TypeName. z_a1254 is the type as written in a declaration.
	internal ref string z_a1207 => ref TranslatedType;
	internal ref string z_a1208 => ref OriginalType;
	internal ref string z_a206 => ref GenericArguments;
	internal ref string z_a1212 => ref OriginalGenericArguments;
	internal ref bool z_a1213 => ref IsArray;
	internal ref string z_a1214 => ref ArrayText;
	internal ref string z_a1219 => ref MatchPattern;
	internal ref bool z_a1220 => ref HasDefaultValue;
	internal ref string z_a1221 => ref DefaultValue;
	internal ref List<OperatorOverload> z_a1222 => ref OperatorOverloads;
	internal ref bool z_a1223 => ref IsGeneric;
	internal ref bool z_a1225 => ref IsNullable;
	internal ref bool z_a1227 => ref IsEnum;
	internal ref bool z_a1231 => ref IsBigDecimal;
	internal ref bool z_a1248 => ref IsNumeric;
	internal string z_a1254 => TranslatedType + GenericArguments + ArrayText;
	internal void z_a1256(ref string line, string variableName, bool isDeclaration, ref int start, ref int end, bool isAssignment, StringBuilder extraLines, ref bool modified) => Translate(ref line, variableName, isDeclaration, ref start, ref end, isAssignment, extraLines, ref modified);
	internal ref string ToNotation => ref TranslatedType;
	internal ref string Decorations => ref GenericArguments;
	internal ref string ArrayCreate => ref ArrayText;
	internal ref bool IsGenericType => ref IsGeneric;
	internal ref string TypeName => ref OriginalType;
	// The names AssemblyInventory gives the type of an assembly member (MemberData.TypeData): its
	// Java name; the wrapper class through which a member is called on a primitive value (the
	// primitive's wrapper, which DefaultValue holds); the decimal value conversion of a setter
	// argument; the enum named in a forValue call; and a type whose values are read by index.
	internal string JavaName => TranslatedType;
	internal ref string ArraySuffix => ref ArrayText;
	internal bool SupportsChaining => HasDefaultValue;
	internal string ChainPrefix => TranslatedType;
	internal string ChainSuffix => DefaultValue;
	internal bool IsValueType => IsBigDecimal;
	internal string EnumJavaName => IsEnum ? TranslatedType : "";
	internal bool IsIndexed => IsArray || IsList || IsMap;
	internal void ConvertMemberAccess(ref string line, string variableName, bool isDeclaration, ref int start, ref int end, bool isAssignment, StringBuilder extraLines, ref bool modified) => Translate(ref line, variableName, isDeclaration, ref start, ref end, isAssignment, extraLines, ref modified);
}
