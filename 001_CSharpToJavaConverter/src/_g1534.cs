/*
 * Helpers for turning source text into converted code. GetIndexedType steps a type through an
 * index expression found at a text position. ReplaceComparisonOperands hands identifiers on either
 * side of a comparison or assignment to a PropertyReplacer and splices any rewrite back into the
 * text. GetFlatNameList flattens a possibly generic type name into name components, and
 * AddNamespaceReferences records on a TypeInfo the names and namespaces a type refers to.
 * GetIndexedType and ReplaceComparisonOperands take positions by reference and move them, so
 * callers resume scanning at the updated offsets. TypeNameEntry only holds a name, its kind and a
 * qualified flag.
 */
using System;
using System.Collections.Generic;


internal static partial class TypeHelper {

/// <summary>
/// Takes the index at pos for arrays ("[...]"), generic collections ("[...]" or ".get(...)") and
/// types with a non-generic indexer (".getItem(...)"). On a match it appends the index to
/// indexText, moves pos past it, sets indexKind and returns the indexed type. Otherwise it returns
/// null with indexKind left as None.
/// </summary>
internal static TypeInfo GetIndexedType(TypeInfo typeInfo, ref string text, ref string indexText, ref int pos, out IndexKind indexKind) {
	indexKind = IndexKind.None;


	if (typeInfo.IsArray) {
			if (pos < text.Length && StringHelper.CharAt(text, pos) == '[') {
				int i2 = text.IndexOf('[', pos);
				// ignore empty array index brackets as in "private int[] myArray;"
				if (StringHelper.CharAt(text, i2 + 1) != ']') {
					int bracketRightPos;
					// The returned position is used as the closing bracket, and the out value must
					// equal the array rank before the index counts.
					int bracketLeftPos = BracketMatcher.FindBlockEnd(text, i2, BracketKind.Square, typeInfo.ArrayRank, out bracketRightPos);
					if (bracketLeftPos > -1) {
						// pos moves past the block before the rank check, so it has already
						// advanced if the rank or element type test then fails.
						pos = bracketLeftPos + 1;
						if (bracketRightPos == typeInfo.ArrayRank) {
							// i2 equals pos here because the character at pos is '['. For
							// "a[1,2].x" with pos 1 and the block ending at 5, indexText gains
							// "[1,2]" and pos becomes 6.
							indexText = indexText + text.Substring(i2, 1 + bracketLeftPos - i2);
							if (typeInfo.ElementType != null) {
								indexKind = IndexKind.ArrayTypeTraits;
								return typeInfo.ElementType;
							}
							return null;
						}
					}
				}
			}
	} else if (typeInfo.IsGenericCollection) {
			// A collection with no indexer type can't be indexed, so nothing is consumed.
			if (typeInfo.GenericIndexerType == null) {
				return null;
			}

			if (pos < text.Length) {
				if (StringHelper.CharAt(text, pos) == '[') {
					int i2 = text.IndexOf('[', pos);
					int bracketRightPos = BracketMatcher.FindBlockEnd(text, i2, BracketKind.Square);
					if (bracketRightPos > -1) {
						indexText = indexText + text.Substring(pos, 1 + bracketRightPos - pos);
						pos = bracketRightPos + 1;
						indexKind = IndexKind.GenericTypeWithIndexer;
						return typeInfo.GenericIndexerType;
					}
				} else if (TextHelper.StartsWith(text.Substring(pos), ".get(")) {
					int i2 = text.IndexOf('(', pos);
					int bracketRightPos = BracketMatcher.FindBlockEnd(text, i2, BracketKind.Round);
					if (bracketRightPos > -1) {
						indexText = indexText + text.Substring(pos, 1 + bracketRightPos - pos);
						pos = bracketRightPos + 1;
						indexKind = IndexKind.GenericTypeWithIndexer;
						return typeInfo.GenericIndexerType;
					}
				}
			}
	} else if (typeInfo.NonGenericIndexerType != null) {
			if (pos < text.Length && TextHelper.StartsWith(text.Substring(pos), ".getItem(")) {
				int i2 = text.IndexOf('(', pos);
				// An argument-less ".getItem()" is not treated as an index.
				if (StringHelper.CharAt(text, i2 + 1) != ')') {
					int bracketRightPos = BracketMatcher.FindBlockEnd(text, i2, BracketKind.Round);
					if (bracketRightPos > -1) {
						indexText = indexText + text.Substring(pos, 1 + bracketRightPos - pos);
						pos = bracketRightPos + 1;
						indexKind = IndexKind.NonGenericTypeWithIndexer;
						return typeInfo.NonGenericIndexerType;
					}
				}
			}
	}

	return null;
} // GetIndexedType()


/// <summary>
/// text from startPos to endPos is an expression. The operator right after endPos is handled first,
/// then the one before startPos. A rewrite on the right lies past endPos and leaves both positions
/// valid. A rewrite on the left shifts both by the change in length.
/// </summary>
internal static void ReplaceComparisonOperands(ref string text, PropertyReplacer replacer, string context, ref int startPos, ref int endPos) { // reference parameters for string, startPos, endPos
	// An expression right after ')' is left alone.
	if (startPos > 0 && StringHelper.CharAtOrBefore(text, startPos - 1) == ')') {
			return;
	}

	char leftTextAfterRightPos = StringHelper.CharAt(text, endPos);

	if (endPos < text.Length) {
			string rightString = text.Substring(endPos).TrimStart();

			string operand = "";
			// '=' followed by '=' gives "==". Otherwise it is a plain assignment.
			if (leftTextAfterRightPos == '=') {
					int anIndex = text.IndexOf('=', endPos);
					int nextCharIndex = anIndex + 1;
					char ch = StringHelper.CharAt(text, nextCharIndex);
					if (ch == '=') {
						operand = "==";
					} else {
						operand = "=";
					}
			} else if (leftTextAfterRightPos == '!' && TextHelper.StartsWith(rightString, "!=")) {
					operand = "!=";
			} else if (leftTextAfterRightPos == '<') {
					int anIndex = text.IndexOf('<', endPos);
					int nextCharIndex = anIndex + 1;
					char ch = StringHelper.CharAt(text, nextCharIndex);
					if (ch == '=') {
						operand = "<=";
					} else if (ch != '<') {
						// '<' not for stream output
						operand = "<";
					}
			} else if (leftTextAfterRightPos == '>') {
					int anIndex = text.IndexOf('>', endPos);
					int nextCharIndex = anIndex + 1;
					char ch = StringHelper.CharAt(text, nextCharIndex);
					if (ch == '=') {
						operand = ">=";
					} else if (ch != '>') {
						// '>' not for stream output
						operand = ">";
					}
			}

			// For "x==y" with startPos 0 and endPos 1, the operator is "==", operandPos is 1,
			// expStartPos is 3 and the identifier read is "y".
			if (operand.Length > 0) {
					int operandPos = TextHelper.IndexOf(text, operand, endPos);
					int expStartPos = operandPos + operand.Length;

					string variableName = IdentifierHelper.GetIdentifierAfter(text, expStartPos-1, IdentifierOptions.None).Trim();
					int variableNameLength = variableName.Length;
					if (variableNameLength == 0) {
						return;
					}

					int variableNamePos = TextHelper.IndexOf(text, variableName, expStartPos);

					// The replacer's last flag is false only for a plain '='. Every comparison
					// passes true.
					bool isEqual = operand != "=";

					if (replacer.TryReplaceProperty(ref variableName, context, false, isEqual)) {
						StringHelper.ReplaceAt(ref text, variableNamePos, variableNameLength, variableName);
					}
			}
	}

	// The left operand is considered only when there is text before the expression.
	if (startPos > 0) {
			// A '.' after the expression means it begins a member chain, so its left neighbour is
			// not an operand of it.
			if (endPos < text.Length && leftTextAfterRightPos == '.') {
					return;
			}

			string leftString = text.Substring(0, startPos).TrimEnd();
			if (leftString.Length > 0) {
					string operand = "";
					// Two-character operators are tested before '<' and '>', because a text ending
					// in "<=" or ">=" would also end in those single characters.
					if (TextHelper.EndsWith(leftString, "==")) {
						operand = "==";
					} else if (TextHelper.EndsWith(leftString, "<=")) {
						operand = "<=";
					} else if (TextHelper.EndsWith(leftString, '<')) {
						operand = "<";
					} else if (TextHelper.EndsWith(leftString, ">=")) {
						operand = ">=";
					} else if (TextHelper.EndsWith(leftString, '>')) {
						// don't pick up stream '>' operand, as in something_else == something >> my_integer
						if (BracketMatcher.FindBlockStart(text, text.LastIndexOf('>', startPos - 1)) == -1) {
							operand = ">";
						}
					} else if (TextHelper.EndsWith(leftString, "!=")) {
						operand = "!=";
					}

					if (operand.Length > 0) {
						// The operator is searched backwards from just before startPos, and the
						// identifier is taken immediately before it.
						int operandPos = TextHelper.LastIndexOf(text, operand, startPos - 1);

						string variableName = IdentifierHelper.GetIdentifierBefore(text, operandPos, IdentifierOptions.None).Trim();
						int variableNameLength = variableName.Length;
						if (variableNameLength == 0) {
							return;
						}
						int variableNamePos = TextHelper.LastIndexOf(text, variableName, operandPos);

						if (replacer.TryReplaceProperty(ref variableName, context, false, true)) {
							StringHelper.ReplaceAt(ref text, variableNamePos, variableNameLength, variableName);
							// Replacing a left name "n" (length 1) with "getN()" (length 6) moves
							// startPos and endPos forward by 5.
							startPos += variableName.Length - variableNameLength;
							endPos += variableName.Length - variableNameLength;
						}
					}
			}
	}
} // ReplaceComparisonOperands()


/// <summary>
/// With UseWholeTypeName set, the name goes to TypeNameParser unchanged. Otherwise
/// GenericTypeParser splits it into names. Each name is cut into base and type-argument text using
/// the target language's generic syntax, and the components are concatenated in parse order. An
/// empty parse falls back to the whole name.
/// </summary>
internal static List<NameComponent> GetFlatNameList(string typeName, string typeArguments, NameAddress address) {
	if (ConversionOptions.UseWholeTypeName) {
		return TypeNameParser.GetNameComponents(typeName, typeArguments, address);
	}

	List<string> parsedFullName = GenericTypeParser.ParseGenericType(typeName, typeArguments);
	if (parsedFullName.Count > 0) {
			List<NameComponent> result = new List<NameComponent>();

			foreach (string curName in parsedFullName) {
					string trimmed = curName;
					bool isTypeWithTypeParams;
					if (App.TargetLanguage == Language.VBCode) {
						// Visual Basic generics look like "List(Of T)", so a closing ')' alone is
						// not enough.
						isTypeWithTypeParams = TextHelper.EndsWith(trimmed, ')') && curName.Contains("(Of ");
					} else {
						isTypeWithTypeParams = TextHelper.EndsWith(trimmed, '>');
					}

					if (isTypeWithTypeParams) {
							int openBracketPos;
							if (App.TargetLanguage == Language.VBCode) {
								openBracketPos = TextHelper.IndexOf(trimmed, "(Of ");
							} else {
								// For "Dictionary<K, V>" the cut is at the first '<', giving
								// "Dictionary" and "<K, V>".
								openBracketPos = trimmed.IndexOf('<');
							}
							// If no opening bracket is found, that name contributes no components.
							if (openBracketPos > -1) {
									string beforeTypeParams = trimmed.Substring(0, openBracketPos).TrimEnd();
									string typeParams = trimmed.Substring(openBracketPos);
									result.AddRange(TypeNameParser.GetNameComponents(beforeTypeParams, typeParams, address));
							}
					} else { // non-generic type
							result.AddRange(TypeNameParser.GetNameComponents(trimmed, "", address));
					}
			}
			// Each pass through the loop appends to result, so the components of every parsed
			// name are returned.
			return result;
	}

	return TypeNameParser.GetNameComponents(typeName, typeArguments, address);
} // GetFlatNameList()



/// <summary>
/// Records address's qualified name, then resolves it through using directives unless it has a
/// platform prefix. A resolved using adds every collected name and recurses on its target with
/// resolveAll set. An unresolved name adds the namespaces that contain it. Afterwards typeName's
/// own namespaces are added, either through all names collected for it (resolveAll) or by a direct
/// lookup.
/// </summary>
internal static void AddNamespaceReferences(NameAddress address, string typeName, TypeInfo typeInfo, int scopeId, bool resolveAll) {
	if (address != null) {
		string name = NameHelper.GetQualifiedName(address.FullName);
		typeInfo.AddReferencedName(name, address.ScopeId);
		// Here a "java." prefix is skipped when Java is the source or the target language, while
		// the checks on typeName below test only the source language.
		if (!(TextHelper.StartsWith(name, "System.") || (App.SourceLanguage == Language.CPlusCode && TextHelper.StartsWith(name, "std::")) ||
			((App.TargetLanguage == Language.JavaCode || App.SourceLanguage == Language.JavaCode) &&
				TextHelper.StartsWith(name, "java.")))) {

			UsingResolution res;
			if (UsingResolver.TryResolve(address.FullName, address.ScopeId, out res)) {
				// a using statement was found
				HashSet<NameAddress> additionalNames = new HashSet<NameAddress>();
				UsingResolver.CollectNameAddresses(res.Name, res.ScopeId, additionalNames);
				foreach (NameAddress additionalAddress in additionalNames) {
					string additionalName = NameHelper.GetQualifiedName(additionalAddress.FullName);
					typeInfo.AddReferencedName(additionalName, additionalAddress.ScopeId);
				}

				AddNamespaceReferences(res.Target, res.Name, typeInfo, res.ScopeId, true);
			} else {
				HashSet<NamespaceAddress> namespaces = NamespaceLookup.Default.FindNamespaces(address.FullName, address.ScopeId);
				if (namespaces != null) {
					foreach (NamespaceAddress nSpace in namespaces) {
						string nSpaceName = NameHelper.GetQualifiedName(nSpace.Name);
						typeInfo.AddReferencedName(nSpaceName, nSpace.ScopeId);
					}
				}
			}
		}
	}

	// Every collected name is recorded even when it has a platform prefix. Only the namespace
	// lookup for it is skipped.
	if (resolveAll) {
			HashSet<NameAddress> nameAddressList = new HashSet<NameAddress>();
			UsingResolver.CollectNameAddresses(typeName, scopeId, nameAddressList);

			foreach (NameAddress nameAddress in nameAddressList) {
					string name = NameHelper.GetQualifiedName(nameAddress.FullName);
					typeInfo.AddReferencedName(name, nameAddress.ScopeId);

					if (TextHelper.StartsWith(name, "System.") || (App.SourceLanguage == Language.CPlusCode && TextHelper.StartsWith(name, "std::")) ||
						(App.SourceLanguage == Language.JavaCode && TextHelper.StartsWith(name, "java."))) {
						continue;
					}

					HashSet<NamespaceAddress> namespaces = NamespaceLookup.Default.FindNamespaces(name, nameAddress.ScopeId);
					if (namespaces != null) {
						foreach (NamespaceAddress nSpace in namespaces) {
							string nSpaceName = NameHelper.GetQualifiedName(nSpace.Name);
							typeInfo.AddReferencedName(nSpaceName, nSpace.ScopeId);
						}
					}
			}
	} else {
			// A platform-prefixed typeName contributes no namespace lookup in this branch.
			if (TextHelper.StartsWith(typeName, "System.") || (App.SourceLanguage == Language.CPlusCode && TextHelper.StartsWith(typeName, "std::")) ||
				(App.SourceLanguage == Language.JavaCode && TextHelper.StartsWith(typeName, "java."))) {
				return;
			}

			HashSet<NamespaceAddress> namespaces = NamespaceLookup.Default.FindNamespaces(typeName, scopeId);
			if (namespaces != null) {
					foreach (NamespaceAddress nSpace in namespaces) {
						string nSpaceName = NameHelper.GetQualifiedName(nSpace.Name);
						typeInfo.AddReferencedName(nSpaceName, nSpace.ScopeId);
					}
			}
	}
} // AddNamespaceReferences()
} // class TypeHelper

/// <summary>
/// Fields are set by the constructor but remain writable.
/// </summary>
internal class TypeNameEntry {
	internal string Name;
	internal TypeNameKind Kind;
	internal bool IsQualified;

	internal TypeNameEntry(string name, TypeNameKind kind, bool isQualified) {
		Name = name;
		Kind = kind;
		IsQualified = isQualified;
	}
}
