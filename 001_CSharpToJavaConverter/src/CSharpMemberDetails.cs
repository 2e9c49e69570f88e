/*
 * Describes one C# member for conversion to Java and then rewrites that member's text in the line
 * being converted. The constructor first resolves the member name and collects replacements and
 * field parameters. It looks these up by one of two paths, chosen by the
 * AdjustSyntaxForNetSystemCalls setting and by the name. It then turns the type name into a set of
 * boolean flags and, when there is a related assignment, builds a nested GoMember. ConvertMember
 * starts from this member, or from one rebuilt from EqualityComparerIndex, and follows the
 * GoMember chain. On each pass it widens the replaced span over a following ".get(...)" call or
 * array index, then runs the conversion that matches the member's flags. stripped, startIndex and
 * endIndex are passed by reference, so each step works on the text and span the step before left
 * behind.
 */
using System;
using System.Collections.Generic;

internal class CSharpMemberDetails
{
	internal string TypeName = "";
	internal string MemberName = "";
	internal string TypeArguments = "";
	/// <summary>
	/// Stays null when the lookup gives nothing; ConvertMember checks for null before applying it.
	/// </summary>
	internal System.Collections.Generic.List<_a703> MemberReplacements;
	internal bool HasRelatedAssignment;
	internal string RelatedAssignment = "";
	internal bool HasRelatedDeclaration;
	internal string RelatedDeclaration = "";
	/// <summary>
	/// The result of _a987._a1063 with BracketType.Square on the normalized RelatedDeclaration;
	/// ConvertMember passes it on to find the closing bracket of an index expression.
	/// </summary>
	internal int ArrayRank;
	/// <summary>
	/// -1 means none, and ConvertMember then converts this instance itself; any higher value makes
	/// it rebuild a member from stored details.
	/// </summary>
	internal int EqualityComparerIndex = -1;
	internal bool IsKnownClass;
	internal bool IsConvertibleClass;
	internal bool UsesLoopConversion;
	internal string ConversionPrefix = "";
	internal bool IsPrimitive;
	internal string PrimitiveTypeName = "";
	/// <summary>
	/// Stays null unless the default type branch sets it; whether it is null decides if the
	/// operator-overload conversion runs.
	/// </summary>
	internal System.Collections.Generic.List<_a595> OperatorOverloads;
	internal bool HasFieldParameters;
	/// <summary>
	/// Created non-null so AddFieldParameters can always iterate it; filled only when
	/// HasFieldParameters is set.
	/// </summary>
	internal System.Collections.Generic.List<_a371> FieldParameters = new System.Collections.Generic.List<_a371>();
	internal bool IsNullable;
	internal bool IsNullablePrimitive;
	internal bool IsNullableValueType;
	internal bool IsValueType;
	internal bool IsClass;
	internal bool IsField;
	internal bool IsConstructor;
	internal bool IsBigDecimal;
	internal bool IsBigInteger;
	internal bool IsList;
	internal bool IsHashSet;
	internal bool IsMap;
	internal bool IsMapEntry;
	internal bool IsIterator;
	internal bool IsLinkedList;
	internal bool IsRandom;
	internal bool IsStack;
	internal bool IsTreeMap;
	internal bool IsCollection;
	internal bool IsObject;
	internal bool IsString;
	internal bool IsChar;
	internal bool IsFloat;
	internal bool IsStringBuilder;
	internal bool IsThread;
	internal bool IsException;
	internal bool IsDate;
	internal bool IsNumeric;
	internal bool IsGuid;
	internal bool IsBitSet;
	internal bool ConvertingNetProgram;
	internal bool HasGoMember;
	/// <summary>
	/// Set only by assignmentMemberToGo; ConvertMember stops following the chain when this is null.
	/// </summary>
	internal CSharpMemberDetails GoMember = null;

	/// <summary>
	/// Leaves every flag false, the strings empty and MemberReplacements, OperatorOverloads and
	/// GoMember null.
	/// </summary>
	internal CSharpMemberDetails()
	{
	}

	/// <summary>
	/// relatedAssignment and relatedDeclaration are read through Length, so they must not be null;
	/// pass an empty string to mean none.
	/// </summary>
	internal CSharpMemberDetails(string qualifiedOrRelatedMemberName, string compilationUnitsPath, string relatedAssignment, string relatedDeclaration, bool inForLoopSignature, int equalityComparerIndex, bool convertingNetProgram)
	{
		// The name is passed by ref, so the form returned here replaces the argument, and
		// MemberName and every lookup below use it.
		_a900._a902(ref qualifiedOrRelatedMemberName, compilationUnitsPath, convertingNetProgram);
		MemberName = qualifiedOrRelatedMemberName;
		ConvertingNetProgram = convertingNetProgram;
		MemberReplacements = _a721._a728(qualifiedOrRelatedMemberName);
		TypeName = _a1352._a1390(qualifiedOrRelatedMemberName);
		// Compared with "char" and "float" to set IsChar and IsFloat, and tested again when
		// IsKnownClass is decided.
		string sMyPairEl = _a987._a1075(TypeName);
		EqualityComparerIndex = equalityComparerIndex;
		ConversionPrefix = _a462._a513(TypeName);

		bool bGetChildMember = false;
		string sChildMemberName;
		// The child-member path is used only when the setting is on and either a .NET program is
		// being converted or the name starts with "System.". For example, with the setting on and
		// no .NET program, "System.Text.StringBuilder" takes the child path and "MyNs.Foo" does
		// not.
		if (CSharpIde.AdjustSyntaxForNetSystemCalls)
		{
			if (ConvertingNetProgram)
			{
				sChildMemberName = qualifiedOrRelatedMemberName;
				bGetChildMember = true;
			}
			else if (qualifiedOrRelatedMemberName.StartsWith("System."))
			{
				sChildMemberName = qualifiedOrRelatedMemberName;
				bGetChildMember = true;
			}
			else
			{
				sChildMemberName = "";
			}
		}
		else
		{
			sChildMemberName = "";
		}

		if (bGetChildMember)
		{
			// Loop conversion wins: inside a for loop signature no field parameters are collected.
			if (inForLoopSignature || _a1352._a1357._a1247(sChildMemberName))
			{
				UsesLoopConversion = true;
			}
			else
			{
				System.Collections.Generic.List<_a371> lFieldParameters = _a1352._a1357._a461(sChildMemberName);
				if (lFieldParameters != null && lFieldParameters.Count > 0)
				{
					HasFieldParameters = true;
					foreach (_a371 oParam in lFieldParameters)
					{
						// Each entry is copied into a new _a371 rather than kept from the returned
						// list.
						FieldParameters.Add(new _a371(oParam._a372, oParam._a373, oParam._a375));
					}
				}
			}
		}
		else
		{
			if (inForLoopSignature || _a1352._a1247(qualifiedOrRelatedMemberName))
			{
				UsesLoopConversion = true;
			}
			else
			{
				System.Collections.Generic.List<_a371> lFieldParameters = _a601._a460(qualifiedOrRelatedMemberName);
				if (lFieldParameters != null && lFieldParameters.Count > 0)
				{
					HasFieldParameters = true;
					foreach (_a371 oParam in lFieldParameters)
					{
						FieldParameters.Add(new _a371(oParam._a372, oParam._a373, oParam._a375));
					}
				}
			}
		}

		// TypeArguments is filled only here, so a Nullable member with no related assignment gets
		// none of the inner Nullable flags below.
		if (relatedAssignment.Length > 0)
		{
			HasRelatedAssignment = true;
			RelatedAssignment = relatedAssignment;
			string sUsing = relatedAssignment;
			_a1300._a1307(ref sUsing);
			TypeArguments = sUsing;
		}
		if (relatedDeclaration.Length > 0)
		{
			HasRelatedDeclaration = true;
			string sStuff = relatedDeclaration;
			_a1107._a1187(ref sStuff);
			RelatedDeclaration = sStuff;
			// ArrayRank is counted on the normalized declaration, not on the raw argument.
			ArrayRank = _a987._a1063(RelatedDeclaration, BracketType.Square);
		}

		// Only the first matching branch of this chain applies, so a numeric primitive never
		// reaches the type-name switch. Both primitive branches fill PrimitiveTypeName, which
		// ConvertMember later tests on its own.
		if (_a601._a632(TypeName))
		{
			IsNumeric = true;
			IsPrimitive = true;
			PrimitiveTypeName = _a601._a635(TypeName);
		}
		else if (_a601._a634(TypeName))
		{
			IsPrimitive = true;
			PrimitiveTypeName = _a601._a635(TypeName);
			if (sMyPairEl == "char")
			{
				IsChar = true;
			}
			else if (sMyPairEl == "float")
			{
				IsFloat = true;
			}
		}
		else if (bGetChildMember && _a1352._a1357._a451(sChildMemberName))
		{
			IsValueType = true;
		}
		else if (!bGetChildMember && _a1352._a144(TypeName))
		{
			IsValueType = true;
		}
		else if (TypeName == "java.util.Iterator" || TypeName.StartsWith("java.util.Iterator<"))
		{
			IsIterator = true;
		}
		else
		{
			string sTempName;
			// Names that are not already qualified with "java." or "System." can map through a
			// file lookup to another name for the switch. When that lookup returns empty, TypeName
			// is used as it is. The default case still tests TypeName, not sTempName.
			if (TypeName.StartsWith("java.") || TypeName.StartsWith("System."))
			{
				sTempName = TypeName;
			}
			else
			{
				string sFileName = _a1663._a910(TypeName);
				if (sFileName.Length > 0)
				{
					sTempName = _a1352._a1390(sFileName);
				}
				else
				{
					sTempName = TypeName;
				}
			}

			switch (sTempName)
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
				case "java.math.BigInteger":
					IsBigInteger = true;
					break;
				case "java.util.BitSet":
					IsBitSet = true;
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
				case "java.util.Map.Entry":
					IsMapEntry = true;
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
				case "java.util.Collection":
					IsCollection = true;
					break;
				case "Nullable":
				case "System.Nullable":
					IsNullable = true;
					if (TypeArguments.Length > 0)
					{
						// Spaces are removed and the outer angle brackets trimmed. For example, "<
						// java.math.BigDecimal >" becomes "java.math.BigDecimal", which sets
						// IsBigDecimal and IsNullablePrimitive. Guid and Date set their own flag
						// but not IsNullablePrimitive.
						string sTestName = TypeArguments.Replace(" ", "").TrimStart(new char[] {'<'} ).TrimEnd(new char[] {'>'} );
						IsNumeric = _a601._a632(sTestName);
						if (IsNumeric)
						{
							IsNullablePrimitive = true;
						}
						else if (sTestName == "java.math.BigDecimal")
						{
							IsBigDecimal = true;
							IsNullablePrimitive = true;
						}
						else if (sTestName == "java.math.BigInteger")
						{
							IsBigInteger = true;
							IsNullablePrimitive = true;
						}
						else if (sTestName == "Guid" || sTestName == "System.Guid")
						{
							IsGuid = true;
						}
						else if (sTestName == "java.util.Date")
						{
							IsDate = true;
						}
						else if (_a601._a634(sTestName))
						{
							IsNullablePrimitive = true;
						}
						else if (_a1352._a144(sTestName))
						{
							IsNullableValueType = true;
						}
					}
					break;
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
					// Names ending in "Exception" or "Error" leave here before any
					// operator-overload lookup.
					if (TypeName.EndsWith("Exception") || TypeName.EndsWith("Error"))
					{
						IsException = true;
						break;
					}

					bool bHasMemberDictionary;
					OperatorOverloads = _a1663._a1683(TypeName, compilationUnitsPath, out bHasMemberDictionary);
					// When a member dictionary exists, its result is kept as returned, even null.
					// Otherwise a fixed list of known types is checked, then two definition lists,
					// and the first match stops the search. Any match replaces OperatorOverloads
					// with exactly an equality and an inequality entry.
					if (!bHasMemberDictionary)
					{
						bool bOperatorOverloadFound = false;
						switch (TypeName)
						{
							case "System.Version":
							case "Version":
								bOperatorOverloadFound = true;
								break;
							case "System.Windows.Forms.Cursor":
							case "Cursor":
								bOperatorOverloadFound = _a849._a851(TypeName, "System.Windows.Forms.Cursor", compilationUnitsPath, _a213._a230);
								break;
							case "System.Windows.Forms.HtmlDocument":
							case "HtmlDocument":
								bOperatorOverloadFound = _a849._a851(TypeName, "System.Windows.Forms.HtmlDocument", compilationUnitsPath, _a213._a230);
								break;
							case "System.Security.Principal.SecurityIdentifier":
							case "SecurityIdentifier":
								bOperatorOverloadFound = _a849._a851(TypeName, "System.Security.Principal.SecurityIdentifier", compilationUnitsPath, _a213._a230);
								break;
						}
						if (!bOperatorOverloadFound)
						{
							foreach (string sDef in _a1352._a1356._a1239)
							{
								if (_a849._a851(TypeName, sDef, compilationUnitsPath, _a213._a230))
								{
									bOperatorOverloadFound = true;
									break;
								}
							}
							if (!bOperatorOverloadFound)
							{
								foreach (string sDef in _a1352._a1357._a1239)
								{
									if (_a849._a851(TypeName, sDef, compilationUnitsPath, _a213._a230))
									{
										bOperatorOverloadFound = true;
										break;
									}
								}
							}
						}
						if (bOperatorOverloadFound)
						{
							OperatorOverloads = new System.Collections.Generic.List<_a595>();
							OperatorOverloads.Add(new _a595(OperatorKind.OpEquality));
							OperatorOverloads.Add(new _a595(OperatorKind.OpInequality));
						}
					}
					break;
			}
		}

		// Primitive, numeric and value types are never known or convertible. Only _a136._a143 can
		// make IsConvertibleClass true, and the child path decides IsKnownClass by its own lookup.
		if (IsNumeric || IsPrimitive || _a601._a633(sMyPairEl))
		{
			IsKnownClass = false;
			IsConvertibleClass = false;
		}
		else if (IsValueType)
		{
			IsKnownClass = false;
			IsConvertibleClass = false;
		}
		else if (bGetChildMember)
		{
			IsKnownClass = _a1352._a1357._a453(sChildMemberName);
			IsConvertibleClass = false;
		}
		else if (_a136._a143(TypeName))
		{
			IsKnownClass = true;
			IsConvertibleClass = true;
		}
		else
		{
			IsKnownClass = _a1352._a143(TypeName);
			IsConvertibleClass = false;
		}

		// This runs last because assignmentMemberToGo needs MemberName, HasRelatedAssignment and
		// RelatedAssignment already set.
		if (HasRelatedAssignment)
		{
			assignmentMemberToGo();
		}
	}

	internal string UniqueKey
	{
		get
		{
			// The parts are joined with no separator. For example, "java.util.List" + "<String>" +
			// "" gives "java.util.List<String>", so two members with the same type, arguments and
			// declaration share one key.
			return TypeName + TypeArguments + RelatedDeclaration;
		}
	}

	/// <summary>If this was an assignment statement s.t. it has a member we need to determine more details about, populate the details for the go member.</summary>
	internal void assignmentMemberToGo()
	{
		// HasGoMember is reset to false when no name can be extracted, so ConvertMember's loop
		// won't try to follow it. The nested member is built through the full constructor, so it
		// can have its own GoMember and form a chain. It always gets no equality comparer index
		// and no loop signature, and it takes this member's ConvertingNetProgram.
		HasGoMember = _a397._a425(MemberName);
		if (HasGoMember)
		{
			string sGoMemberName = _a1107._a1189(RelatedAssignment);
			if (sGoMemberName.Length == 0)
			{
				HasGoMember = false;
				return;
			}
			string sGoMemberPairEl, sGoRelatedAssignment, sGoRelatedDeclaration;
			_a1107._a1190(sGoMemberName, out sGoMemberPairEl, out sGoRelatedAssignment, out sGoRelatedDeclaration);
			GoMember = new CSharpMemberDetails(sGoMemberPairEl, _a821._a847, sGoRelatedAssignment, sGoRelatedDeclaration, false, -1, ConvertingNetProgram);
		}
	}

	/// <summary>Get the conversion from this member's CSharp data to its Java data.</summary>
	/// <param name="stripped"></param>
	/// <param name="compilationUnitsPath">The path from which tests will draw primitive type declarations from.</param>
	/// <param name="inForLoopSignature">False by default unless we're processing a for loop's signature.</param>
	/// <param name="startIndex">The start index of the to-be-replaced data in the inner-most (non-null) child member.</param>
	/// <param name="endIndex">The end index of the to-be-replaced data in the inner-most (non-null) child member.</param>
	/// <param name="isEnhanced"></param>
	/// <param name="stringBuilders">The StringBuilders defined at the time this is called.</param>
	/// <param name="cumulativeIndent">The &quot;level&quot; of the current CodeLine being just a count of the 4-wide indents.</param>
	/// <param name="sb">The current scope level's StringBuilder being edited.</param>
	/// <param name="isEscaped">Changed to true if this is a string within a string.</param>
	/// <param name="terminateConversion">Changed to true if in-context conversion is done.</param>
	internal void ConvertMember(ref string stripped, string compilationUnitsPath, bool inForLoopSignature, ref int startIndex, ref int endIndex, bool isEnhanced, System.Collections.Generic.List<string> stringBuilders, int cumulativeIndent, System.Text.StringBuilder sb, ref bool isEscaped, out bool terminateConversion)
	{
		// Set first so every early return leaves it defined; only the loop conversion call below
		// can change it.
		terminateConversion = false;

		CSharpMemberDetails oMemberToUse;
		if (EqualityComparerIndex > -1)
		{
			// An empty result ends the method with the text unchanged. The rebuilt member is
			// passed false for convertingNetProgram, whatever this member holds.
			string sMemberDetails = _a1663._a457(compilationUnitsPath, EqualityComparerIndex);
			if (sMemberDetails.Length > 0)
			{
				string sMemberName, sAssignment, sDeclaration;
				_a1107._a1190(sMemberDetails, out sMemberName, out sAssignment, out sDeclaration);
				oMemberToUse = new CSharpMemberDetails(sMemberName, _a821._a847, sAssignment, sDeclaration, false, -1, false);
			}
			else
			{
				return;
			}
		}
		else
		{
			oMemberToUse = this;
		}

		// Taken before any step changes stripped; it then grows as the ".get(...)" and index
		// suffixes are absorbed.
		string sData = stripped.Substring(startIndex, endIndex - startIndex);
		bool bDoFirstConversion = true;

		// The first pass converts the starting member as the innermost one. Each later pass moves
		// to the current member's GoMember, but only if the text at endIndex starts with ".get(".
		// For example, with "x.get(i).y", startIndex 0 and endIndex 1, the round bracket opens at
		// 5 and closes at 7. sData then becomes "x.get(i)" and endIndex becomes 8.
		while (bDoFirstConversion || oMemberToUse.HasGoMember)
		{
			bool bIsInnerMost;
			if (bDoFirstConversion)
			{
				bIsInnerMost = true;
				bDoFirstConversion = false;
			}
			else
			{
				bIsInnerMost = false;

				if (oMemberToUse.GoMember == null)
				{
					return;
				}
				else
				{
					oMemberToUse = oMemberToUse.GoMember;
					if (endIndex >= stripped.Length || !stripped.Substring(endIndex).StartsWith(".get("))
					{
						return;
					}
					int iParenthesesOpening = stripped.IndexOf('(', endIndex);
					int iRoundBoundingClosingParenthesis = _a987._a1047(stripped, iParenthesesOpening, BracketType.Round);
					if (iRoundBoundingClosingParenthesis > -1)
					{
						sData += stripped.Substring(endIndex, 1 + iRoundBoundingClosingParenthesis - endIndex);
						endIndex = iRoundBoundingClosingParenthesis + 1;
					}
					else
					{
						return;
					}
				}
			}

			if (oMemberToUse.HasRelatedDeclaration)
			{
				// After the declaration rewrite, an index expression directly at endIndex is
				// absorbed into the span. Having no '[' there, empty "[]", or no closing bracket
				// found with ArrayRank ends the whole conversion.
				_a462._a495(ref stripped, sData, oMemberToUse.ArrayRank, ref startIndex, ref endIndex);
				if (endIndex >= stripped.Length || _a987._a1067(stripped, endIndex) != '[')
				{
					return;
				}
				else
				{
					int iSquareOpening = stripped.IndexOf('[', endIndex);
					if (_a987._a1067(stripped, iSquareOpening + 1) == ']')
					{
						return;
					}
					int iSquareBoundingClosingParenthesis = _a1107._a1192(stripped, iSquareOpening, BracketType.Square, oMemberToUse.ArrayRank);
					if (iSquareBoundingClosingParenthesis > -1)
					{
						endIndex = iSquareBoundingClosingParenthesis + 1;
						sData += stripped.Substring(iSquareOpening, 1 + iSquareBoundingClosingParenthesis - iSquareOpening);
					}
					else
					{
						return;
					}
				}
			}

			if (oMemberToUse.MemberReplacements != null)
			{
				// A true result means the replacement handled the member, and no further
				// conversion runs.
				if (_a721._a730(ref stripped, oMemberToUse.MemberReplacements, sData, ref startIndex, ref endIndex))
				{
					return;
				}
			}

			// Field parameters take the place of both the primitive and value-type steps; without
			// them, both of those steps may run in turn.
			if (oMemberToUse.HasFieldParameters)
			{
				AddFieldParameters(ref stripped, sData, oMemberToUse.FieldParameters, startIndex, endIndex);
			}
			else
			{
				if (oMemberToUse.IsPrimitive)
				{
					// Tests this instance's HasGoMember, not the current member's, so a primitive
					// reached later in a chain is converted only when the starting member had no
					// GoMember.
					if (bIsInnerMost || !HasGoMember)
					{
						bool bUsedPrimitiveStaticParse;
						_a601._a651(ref stripped, sData, inForLoopSignature, ref startIndex, ref endIndex, oMemberToUse.ConversionPrefix, oMemberToUse.PrimitiveTypeName, oMemberToUse.IsNumeric, out bUsedPrimitiveStaticParse);
						if (bUsedPrimitiveStaticParse)
						{
							return;
						}
					}
				}
				// Skipped inside a for loop signature. When _a601._a653 returns false, _a601._a654
				// is applied instead.
				if (oMemberToUse.IsValueType && !inForLoopSignature)
				{
					if (_a601._a653(ref stripped, sData, oMemberToUse.TypeName))
					{
						return;
					}

					_a601._a654(ref stripped, sData, oMemberToUse.TypeName, startIndex, endIndex);
				}
			}

			if (oMemberToUse.UsesLoopConversion)
			{
				// A true result ends the conversion. Either way, the type dispatch below is
				// skipped for loop-converted members.
				if (_a462._a516(ref stripped, startIndex, endIndex, oMemberToUse, stringBuilders, cumulativeIndent, sb, ref terminateConversion))
				{
					return;
				}
			}
			else
			{
				if (oMemberToUse.IsNullable)
				{
					_a462._a487(ref stripped, sData, oMemberToUse.TypeArguments, oMemberToUse.IsNullablePrimitive, oMemberToUse.IsNullableValueType, ref startIndex, ref endIndex);
					// A startIndex of -1 after the Nullable step skips the type dispatch below and
					// goes straight back to the loop test.
					if (startIndex == -1)
					{
						continue;
					}
				}

				// Only the first matching flag acts on each pass, in this order. A Nullable
				// BigDecimal sets both IsNullable and IsBigDecimal, so the Nullable step above and
				// the BigDecimal step here both run.
				if (!string.IsNullOrEmpty(oMemberToUse.PrimitiveTypeName))
				{
					_a462._a470(ref stripped, sData, oMemberToUse.PrimitiveTypeName, ref startIndex, ref endIndex);
				}
				else if (oMemberToUse.IsBigDecimal)
				{
					_a462._a481(ref stripped, sData, inForLoopSignature, ref startIndex, ref endIndex);
				}
				else if (oMemberToUse.IsBigInteger)
				{
					_a462._a482(ref stripped, sData, inForLoopSignature, ref startIndex, ref endIndex);
				}
				else if (oMemberToUse.IsDate)
				{
					_a462._a502(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsGuid)
				{
					_a462._a503(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsObject)
				{
					_a462._a479(ref stripped, inForLoopSignature, ref startIndex, ref endIndex);
				}
				else if (oMemberToUse.IsRandom)
				{
					_a462._a480(ref stripped, endIndex);
				}
				else if (oMemberToUse.IsList)
				{
					_a462._a488(ref stripped, sData, startIndex, endIndex, oMemberToUse.TypeArguments);
				}
				else if (oMemberToUse.IsMap || oMemberToUse.IsTreeMap)
				{
					_a462._a478(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsCollection)
				{
					_a462._a508(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsMapEntry)
				{
					_a462._a477(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsIterator)
				{
					_a462._a476(ref stripped, endIndex);
				}
				else if (oMemberToUse.IsStack)
				{
					_a462._a475(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsLinkedList)
				{
					_a462._a474(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsHashSet)
				{
					_a462._a472(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsStringBuilder)
				{
					_a462._a471(ref stripped, sData, startIndex, endIndex);
				}
				else if (oMemberToUse.IsThread)
				{
					_a462._a469(ref stripped, endIndex);
				}
				else if (oMemberToUse.IsException)
				{
					_a462._a473(ref stripped, endIndex);
				}
				else if (oMemberToUse.IsClass)
				{
					_a462._a486(ref stripped, endIndex);
				}
				else if (oMemberToUse.IsField)
				{
					_a462._a484(ref stripped, endIndex);
				}
				else if (oMemberToUse.IsConstructor)
				{
					_a462._a485(ref stripped, endIndex);
				}
				else if (oMemberToUse.OperatorOverloads != null)
				{
					_a601._a616(ref stripped, sData, oMemberToUse.TypeName, oMemberToUse.OperatorOverloads, ref startIndex, ref endIndex);
				}
				else if (oMemberToUse.IsConvertibleClass)
				{
					_a601._a623(ref stripped, isEnhanced, startIndex, endIndex);
				}
				else if (oMemberToUse.IsString)
				{
					// Besides the span, the string step takes sb and isEscaped by reference, and a
					// value computed from the current stripped.
					_a462._a504(ref stripped, sData, sb, ref startIndex, ref endIndex, ref isEscaped, _a85._a113(stripped));
				}
				else if (oMemberToUse.IsBitSet)
				{
					_a462._a483(ref stripped, sData, ref startIndex, ref endIndex);
				}
			}
		}
	}

	/// <summary>Inserts the field parameters at the end of the member.</summary>
	/// <param name="stripped"></param>
	/// <param name="sData"></param>
	/// <param name="stuff"></param>
	/// <param name="startIndex">The first index to start replacing.</param>
	/// <param name="endIndex">The first index not to be replaced.</param>
	private static void AddFieldParameters(ref string stripped, string sData, System.Collections.Generic.List<_a371> stuff, int startIndex, int endIndex)
	{
		// endIndex is passed by value and never updated, so every entry is applied at the same
		// position, in list order, on the text the entry before left.
		foreach (_a371 oStuffParamDetails in stuff)
		{
			_a776._a780(ref stripped, endIndex, oStuffParamDetails._a373, _a1459._a1488 + oStuffParamDetails._a372, _a1459._a1518 + oStuffParamDetails._a372);
		}
	}
}
