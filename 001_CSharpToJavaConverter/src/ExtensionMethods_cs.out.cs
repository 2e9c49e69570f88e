/*
 * Answers type and member questions for the converter against symbol tables that callers pass in.
 * Types are kept in buckets by a lookup key; fields and methods are grouped by declaring type name
 * and indexed by member name. A member lookup splits an expression into qualifier and member name.
 * When the qualifier refers to the current type, it searches the members of the current and outer
 * types; otherwise it searches by name and matches the qualifier's resolved type against the
 * declaring type. Results are memoized in static caches keyed by text, and they stay valid only
 * until ClearMemberCaches or ClearLookupCaches empties them. Inheritance is handled by walking
 * base class chains and copying base members, with type arguments substituted, into the current
 * type's tables; word-replacement helpers rewrite a line while leaving a type declaration's head
 * untouched.
 */
using System;
using System.Collections.Generic;

internal static class MemberLookup {
	/// <summary>
	/// Empties the name-keyed caches used by GetCurrentTypeField and GetCurrentTypeMethod. These
	/// caches do not record which type was current when an entry was stored, so an entry made under
	/// one type is returned unchanged under another until this runs.
	/// </summary>
	internal static void ClearMemberCaches() {
		currentTypeFieldCache.Clear();
		currentTypeMethodCache.Clear();
	}
	
	/// <summary>
	/// Empties the expression-keyed caches used by GetMethod and GetField. Entries there are keyed
	/// only by expression text, not by the tables passed in or by the current type. A cached
	/// answer, including a cached miss stored as null, is reused until this runs.
	/// </summary>
	internal static void ClearLookupCaches() {
		methodLookupCache.Clear();
		fieldLookupCache.Clear();
	}
	
	/// <summary>
	/// Reports whether the text contains any of the words Namespace, Class, Structure, Enum or
	/// Interface. The last argument passes whether the target language is VB. A true result makes
	/// both replacement methods leave a VB declaration line unchanged.
	/// </summary>
	private static bool IsInClassDefinition(String text) {
		bool isVb = TargetLanguage.TargetCodeType == SourceLanguage.VBCode;
		return WordFunctions.IndexOfWord(text, "Namespace", 0, false, isVb) > -1 || WordFunctions.IndexOfWord(text, "Class", 0, false, isVb) > -1 || WordFunctions.IndexOfWord(text, "Structure", 0, false, isVb) > -1 || WordFunctions.IndexOfWord(text, "Enum", 0, false, isVb) > -1 || WordFunctions.IndexOfWord(text, "Interface", 0, false, isVb) > -1;
	}
	
	//When called on the declaration of a class, interface or struct,
	//these replacements are applied only to the text after the type name.
	//Otherwise, these replacements are applied to the entire string.
	internal static void CsToJavaReplacements(ref String text, Dictionary<String, String> replacements) {
		// With no replacements there is nothing to rewrite, so the text is returned as is.
		if (replacements.Count == 0) {
			return;
		}
		
		// For VB source, any declaration line is skipped entirely. C# declarations instead get a
		// partial rewrite below, in which only the text after the type name is changed.
		if (TargetLanguage.SourceCodeType == SourceLanguage.VBCode) {
			if (IsInClassDefinition(text)) {
				return;
			}
		} else {
			// The source language is read from SourceCodeType here, while the reverse method reads
			// TargetCodeType; the two can differ.
			if (TargetLanguage.SourceCodeType == SourceLanguage.CSharpCode && WordFunctions.IndexOfWord(text, "namespace", 0, false, true) > -1) {
				return;
			}
			
			// Enum declarations are left untouched in every non-VB case.
			if (WordFunctions.IndexOfWord(text, "enum", 0, false, true) > -1) {
				return;
			}
			
			// Only one keyword is used, in the order class, interface, struct, and the first one
			// found wins. Struct is only looked for when the source is C#.
			String keyword = "";
			int index = WordFunctions.IndexOfWord(text, "class", 0, false, true);
			if (index > -1) {
				keyword = "class";
			}
			else {
				index = WordFunctions.IndexOfWord(text, "interface", 0, false, true);
				if (index > -1) {
					keyword = "interface";
				}
				else if (TargetLanguage.SourceCodeType == SourceLanguage.CSharpCode) {
					index = WordFunctions.IndexOfWord(text, "struct", 0, false, true);
					if (index > -1) {
						keyword = "struct";
					}
				}
			}
			
			// For a declaration such as "class Foo : Bar", the head up to and including "Foo" is
			// kept, and the replacements are applied only to " : Bar". This stops the declared
			// type's own name from being renamed.
			if (index > -1) {
				int startIndex = index + keyword.Length;
				if (startIndex < text.Length) {
					// The type name is the first word after the keyword. Its position is searched
					// again from startIndex, so that an earlier occurrence of the same text in the
					// line is not taken.
					String typeName = CommonStringFunctions.GetFirstWord(text.Substring(startIndex));
					if (typeName.Length > 0) {
						int startTypeNameIndex = OrdinalStrings.IndexOf(text, typeName, startIndex);
						int bodyStartIndex = startTypeNameIndex + typeName.Length;
						// If the type name ends the line, there is no body to rewrite, and the
						// method still returns at the end of this branch without changing
						// anything.
						if (bodyStartIndex < text.Length) {
							String oldPreBodyStr = text.Substring(0, bodyStartIndex);
							String newBodyStr = text.Substring(bodyStartIndex);
							
							// For each key, the "key::" form is turned into "key." first, and then
							// the word itself is replaced. For example, with Foo mapped to Bar,
							// "Foo::x" becomes "Foo.x" and then "Bar.x". Keys are processed in
							// dictionary order, so a value that equals a later key can be
							// rewritten again.
							foreach (String key in replacements.Keys) {
								WordFunctions.ReplaceWord(ref newBodyStr, key + "::", key + ".", true, false, true);
								WordFunctions.ReplaceWord(ref newBodyStr, key, replacements[key], true, false, true);
							}
							
							text = oldPreBodyStr + newBodyStr;
						}
					}
				}
				
				return;
			}
		}
		
		// Reached for any line that is not a type declaration: the same two-step rewrite is
		// applied to the whole text.
		foreach (String key in replacements.Keys) {
			WordFunctions.ReplaceWord(ref text, key + "::", key + ".", true, false, true);
			WordFunctions.ReplaceWord(ref text, key, replacements[key], true, false, true);
		}
	}
	
	//Each value is replaced by its key.
	//When called on the declaration of a class, interface or struct,
	//these replacements are applied only to the text after the type name.
	//Otherwise, these replacements are applied to the entire string.
	internal static void Cs2JavaReverseReplacements(ref String text, Dictionary<String, String> replacements) {
		// Mirrors CsToJavaReplacements, but it keys every choice on TargetCodeType and maps values
		// back to keys. It has no "::" step.
		if (replacements.Count == 0) {
			return;
		}
		
		// For a VB target, any line containing a declaration word is left unchanged.
		if (TargetLanguage.TargetCodeType == SourceLanguage.VBCode) {
			if (IsInClassDefinition(text)) {
				return;
			}
		} else {
			if (TargetLanguage.TargetCodeType == SourceLanguage.CSharpCode && WordFunctions.IndexOfWord(text, "namespace", 0, false, true) > -1) {
				return;
			}
			
			if (WordFunctions.IndexOfWord(text, "enum", 0, false, true) > -1) {
				return;
			}
			
			String keyword = "";
			int index = WordFunctions.IndexOfWord(text, "class", 0, false, true);
			if (index > -1) {
				keyword = "class";
			}
			else {
				index = WordFunctions.IndexOfWord(text, "interface", 0, false, true);
				if (index > -1) {
					keyword = "interface";
				}
				else if (TargetLanguage.TargetCodeType == SourceLanguage.CSharpCode) {
					index = WordFunctions.IndexOfWord(text, "struct", 0, false, true);
					if (index > -1) {
						keyword = "struct";
					}
				}
			}
			
			if (index > -1) {
				int startIndex = index + keyword.Length;
				if (startIndex < text.Length) {
					String typeName = CommonStringFunctions.GetFirstWord(text.Substring(startIndex));
					if (typeName.Length > 0) {
						int startTypeNameIndex = OrdinalStrings.IndexOf(text, typeName, startIndex);
						int bodyStartIndex = startTypeNameIndex + typeName.Length;
						if (bodyStartIndex < text.Length) {
							String oldPreBodyStr = text.Substring(0, bodyStartIndex);
							String newBodyStr = text.Substring(bodyStartIndex);
							
							// Each value found in the text after the declared type name is turned
							// back into its key. For example, with Foo mapped to Bar, the
							// declaration "class Baz : Bar" becomes "class Baz : Foo".
							foreach (String key in replacements.Keys) {
								WordFunctions.ReplaceWord(ref newBodyStr, replacements[key], key, true, false, true);
							}
							
							text = oldPreBodyStr + newBodyStr;
						}
					}
				}
				
				return;
			}
		}
		
		// For lines that are not declarations, every value in the whole text is replaced by its
		// key.
		foreach (String key in replacements.Keys) {
			WordFunctions.ReplaceWord(ref text, replacements[key], key, true, false, true);
		}
	}
	
	/// <summary>
	/// Finds the entry for the type currently being converted. It needs an exact match on both the
	/// full name and ConversionContext.CurrentTypeParameterCount. It returns null when the table is
	/// empty, when no type is current, or when nothing matches.
	/// </summary>
	internal static TypeEntry GetCurrentTypeInfo(Dictionary<String, List<TypeEntry>> types) {
		if (types.Count == 0) {
			return null;
		}
		
		String typeName = ConversionContext.CurrentTypeName;
		if (typeName.Length == 0) {
			return null;
		}
		
		// Types are bucketed by a lookup key derived from the name, so only one bucket is scanned.
		String key = TypeNameParser.GetLookupKey(typeName);
		if (types.ContainsKey(key)) {
			int typeParameterCount = ConversionContext.CurrentTypeParameterCount;
			foreach (TypeEntry type in types[key]) {
				if (type.TypeParameterCount == typeParameterCount && type.FullName == typeName) {
					return type;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Resolves a possibly partial type name with a given type parameter count. Suffix matches are
	/// tried across the whole bucket before any prefix match. So a suffix match later in the list
	/// beats a prefix match earlier in it; the first match in each pass wins.
	/// </summary>
	internal static TypeEntry GetTypeInfo(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		if (types.Count == 0) {
			return null;
		}
		
		String key = TypeNameParser.GetLookupKey(typeName);
		if (types.ContainsKey(key)) {
			// First pass: the written name matches the end of a candidate's full name.
			foreach (TypeEntry type in types[key]) {
				if (type.TypeParameterCount == typeParameterCount && NameMatching.IsSuffixMatch(typeName, type.FullName)) {
					return type;
				}
			}
			
			// Second pass, reached only when no suffix match exists: the written name matches the
			// start of a candidate's full name.
			foreach (TypeEntry type in types[key]) {
				if (type.TypeParameterCount == typeParameterCount && NameMatching.IsPrefixMatch(typeName, type.FullName)) {
					return type;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Same two-pass search as the overload above. It also reports the matched full name through
	/// foundName, which is empty when nothing is found.
	/// </summary>
	internal static TypeEntry GetTypeInfo(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types, out String foundName, String scope, List<List<String>> imports) {
		if (types.Count == 0) {
			foundName = "";
			return null;
		}
		
		String key = TypeNameParser.GetLookupKey(typeName);
		if (types.ContainsKey(key)) {
			foreach (TypeEntry type in types[key]) {
				if (type.TypeParameterCount == typeParameterCount && NameMatching.IsSuffixMatch(typeName, type.FullName)) {
					foundName = type.FullName;
					return type;
				}
			}
			
			foreach (TypeEntry type in types[key]) {
				if (type.TypeParameterCount == typeParameterCount && NameMatching.IsPrefixMatch(typeName, type.FullName)) {
					foundName = type.FullName;
					return type;
				}
			}
		}
		
		foundName = "";
		return null;
	}
	
	/// <summary>
	/// Matches only by exact full name, accepting any type parameter count. The first entry in the
	/// bucket with that name is returned.
	/// </summary>
	internal static TypeEntry GetTypeInfoByExactName(String fullName, Dictionary<String, List<TypeEntry>> types) {
		if (types.Count == 0) {
			return null;
		}
		
		String key = TypeNameParser.GetLookupKey(fullName);
		if (types.ContainsKey(key)) {
			foreach (TypeEntry type in types[key]) {
				if (type.FullName == fullName) {
					return type;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Exact full name match that also requires the same type parameter count, so generic and
	/// non-generic types with the same name stay distinct.
	/// </summary>
	internal static TypeEntry GetTypeInfoByExactName(String fullName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		if (types.Count == 0) {
			return null;
		}
		
		String key = TypeNameParser.GetLookupKey(fullName);
		if (types.ContainsKey(key)) {
			foreach (TypeEntry type in types[key]) {
				if (type.TypeParameterCount == typeParameterCount && type.FullName == fullName) {
					return type;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Existence check with the same suffix-then-prefix passes as GetTypeInfo. It ignores type
	/// parameter counts, so any arity counts as a match.
	/// </summary>
	internal static bool TypeExists(String typeName, Dictionary<String, List<TypeEntry>> types) {
		if (types.Count == 0) {
			return false;
		}
		
		String key = TypeNameParser.GetLookupKey(typeName);
		if (types.ContainsKey(key)) {
			foreach (TypeEntry type in types[key]) {
				if (NameMatching.IsSuffixMatch(typeName, type.FullName)) {
					return true;
				}
			}
			
			foreach (TypeEntry type in types[key]) {
				if (NameMatching.IsPrefixMatch(typeName, type.FullName)) {
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Arity-aware existence check, built on GetTypeInfo.
	/// </summary>
	internal static bool TypeExists(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		TypeEntry type = GetTypeInfo(typeName, typeParameterCount, types);
		return type != null;
	}
	
	/// <summary>
	/// Same search as the arity-free TypeExists. It also returns the first matching entry, or null.
	/// </summary>
	internal static bool TypeExists(String typeName, Dictionary<String, List<TypeEntry>> types, out TypeEntry foundType) {
		if (types.Count == 0) {
			foundType = null;
			return false;
		}
		
		String key = TypeNameParser.GetLookupKey(typeName);
		if (types.ContainsKey(key)) {
			foreach (TypeEntry type in types[key]) {
				if (NameMatching.IsSuffixMatch(typeName, type.FullName)) {
					foundType = type;
					return true;
				}
			}
			
			foreach (TypeEntry type in types[key]) {
				if (NameMatching.IsPrefixMatch(typeName, type.FullName)) {
					foundType = type;
					return true;
				}
			}
		}
		
		foundType = null;
		return false;
	}
	
	internal static bool TypeExists(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types, out TypeEntry foundType) {
		foundType = GetTypeInfo(typeName, typeParameterCount, types);
		return foundType != null;
	}
	
	/// <summary>
	/// Returns the type's own BaseTypeReferences list, or null when the type is unknown. Callers
	/// share the stored list, so changes made through it reach the type entry.
	/// </summary>
	internal static List<TypeReference> GetBaseTypeReferences(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		TypeEntry type = GetTypeInfo(typeName, typeParameterCount, types);
		if (type != null) {
			return type.BaseTypeReferences;
		}
		
		return null;
	}
	
	/// <summary>
	/// Reports whether baseTypeName occurs anywhere among the base references reachable from
	/// typeName. It checks each direct reference by name and then recurses into that reference. A
	/// type is never reported as depending on itself.
	/// </summary>
	internal static bool DependsOn(String typeName, int typeParameterCount, String baseTypeName, Dictionary<String, List<TypeEntry>> types) {
		if (typeName == baseTypeName) {
			return false;
		}
		
		TypeEntry type = GetTypeInfo(typeName, typeParameterCount, types);
		if (type != null && type.BaseTypeReferences != null) {
			foreach (TypeReference reference in type.BaseTypeReferences) {
				if (NameMatching.IsMatch(baseTypeName, reference.Name)) {
					return true;
				}
				
				// Recursion skips a reference that names the type being examined, so a type that
				// lists itself does not recurse straight back into itself.
				if (reference.FullName != typeName && DependsOn(reference.FullName, reference.TypeParameterCount, baseTypeName, types)) {
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Same depth-first walk over BaseTypeReferences as DependsOn: a direct name match returns
	/// true, and otherwise each reference is searched recursively.
	/// </summary>
	internal static bool InheritsFrom(String typeName, int typeParameterCount, String baseTypeName, Dictionary<String, List<TypeEntry>> types) {
		if (typeName == baseTypeName) {
			return false;
		}
		
		TypeEntry type = GetTypeInfo(typeName, typeParameterCount, types);
		if (type != null && type.BaseTypeReferences != null) {
			foreach (TypeReference reference in type.BaseTypeReferences) {
				if (NameMatching.IsMatch(baseTypeName, reference.Name)) {
					return true;
				}
				
				if (reference.FullName != typeName && InheritsFrom(reference.FullName, reference.TypeParameterCount, baseTypeName, types)) {
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Follows only the single BaseClass chain, not interfaces. At each step, the type's static
	/// flag must equal isStaticClass and its base class's static flag must equal baseIsStaticClass.
	/// Otherwise the walk stops with false.
	/// </summary>
	internal static bool ExtendsClass(String typeName, int typeParameterCount, bool isStaticClass, String baseTypeName, bool baseIsStaticClass, Dictionary<String, List<TypeEntry>> types) {
		if (typeName == baseTypeName) {
			return false;
		}
		
		TypeEntry type = GetTypeInfo(typeName, typeParameterCount, types);
		// If the type or its base class is missing, or if either static flag differs, the answer
		// is false without looking further up the chain.
		if (type != null && type.BaseClass != null && type.IsStaticClass == isStaticClass && type.BaseClass.IsStaticClass == baseIsStaticClass) {
			if (NameMatching.IsMatch(baseTypeName, type.BaseClass.Name) || NameMatching.IsMatch(type.BaseClass.Name, baseTypeName)) {
				return true;
			}
			
			// The recursion passes the base class's own static flag as the new isStaticClass, so
			// the static condition keeps being checked one level up.
			if (type.BaseClass.FullName != typeName) {
				return ExtendsClass(type.BaseClass.FullName, type.BaseClass.TypeParameterCount, type.BaseClass.IsStaticClass, baseTypeName, baseIsStaticClass, types);
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the direct base class reference of a known type, or null when the type is unknown or
	/// has no base class.
	/// </summary>
	internal static TypeReference GetBaseClassReference(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		TypeEntry type = GetTypeInfo(typeName, typeParameterCount, types);
		if (type != null) {
			return type.BaseClass;
		}
		
		return null;
	}
	
	/// <summary>
	/// Resolves the type name of a member expression through ProjectLookup. Names under System.,
	/// java.lang. or java.util. yield an empty string. Fields are tried first, but only when the
	/// expression does not look like a call; methods are tried next.
	/// </summary>
	internal static String GetMemberTypeName(String expression) {
		if (IsSystemName(expression)) {
			return "";
		}
		
		String fieldTypeName;
		// An expression such as "a.Run()" cannot be a field, so the field lookup is skipped for
		// it.
		if (!IsMethodCall(expression)) {
			fieldTypeName = ProjectLookup.GetFieldTypeName(expression);
			if (fieldTypeName.Length > 0) {
				return fieldTypeName;
			}
		}
		
		String methodTypeName = ProjectLookup.GetMethodTypeName(expression);
		if (methodTypeName.Length > 0) {
			return methodTypeName;
		}
		
		return "";
	}
	
	/// <summary>
	/// Recognizes platform library names by prefix and remembers each hit in systemNames. Names
	/// without a dot return true only if they are already in that set, and they are never added to
	/// it.
	/// </summary>
	private static bool IsSystemName(String name) {
		if (systemNames.Contains(name)) {
			return true;
		}
		
		// The prefix checks only run on dotted names. "System.String" is recorded and reported,
		// while "String" on its own falls through to false.
		if (OrdinalStrings.IndexOf(name, '.') > -1) {
			if (OrdinalStrings.StartsWith(name, "java.lang.") || OrdinalStrings.StartsWith(name, "java.util.")) {
				systemNames.Add(name);
				return true;
			}
			
			if (OrdinalStrings.StartsWith(name, "System.")) {
				systemNames.Add(name);
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Splits a member's type into name, type arguments and array suffix through ProjectLookup. It
	/// tries the field lookup first unless the expression is a call, then the method lookup. On
	/// failure all three outputs are empty and the result is false.
	/// </summary>
	internal static bool GetMemberTypeParts(String expression, out String typeName, out String typeArguments, out String arraySuffix) {
		if (IsSystemName(expression)) {
			typeName = "";
			typeArguments = "";
			arraySuffix = "";
			return false;
		}
		
		if (!IsMethodCall(expression) && ProjectLookup.GetFieldType(expression, out typeName, out typeArguments, out arraySuffix)) {
			return true;
		}
		
		if (ProjectLookup.GetMethodType(expression, out typeName, out typeArguments, out arraySuffix)) {
			return true;
		}
		
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		return false;
	}
	
	/// <summary>
	/// Treats an expression as a call when it ends in ')' and has a matching '(' whose preceding
	/// text does not end in ".get". For example, "a.Run(1)" is a call, while "a.get(1)" and
	/// "a.Count" are not.
	/// </summary>
	private static bool IsMethodCall(String expression) {
		if (expression[expression.Length - 1] == ')') {
			int openIndex = BracketFunctions.FindOpeningBracket(expression, expression.Length - 1, BracketStyle.Round);
			if (openIndex > -1 && !OrdinalStrings.EndsWith(expression.Substring(0, openIndex), ".get")) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Linear search that returns the first field whose name equals the given name exactly. It
	/// returns null for an empty list or when CommonStringFunctions.IsName rejects the name.
	/// </summary>
	private static FieldEntry FindFieldInList(String name, List<FieldEntry> fields) {
		if (fields.Count > 0 && CommonStringFunctions.IsName(name)) {
			for (int index = 0; index < fields.Count; index++) {
				if (fields[index].Name == name) {
					return fields[index];
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Existence wrapper over FindFieldInList.
	/// </summary>
	internal static bool ListContainsField(String name, List<FieldEntry> fields) {
		FieldEntry field = FindFieldInList(name, fields);
		if (field != null) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Looks up a field declared on ConversionContext.CurrentTypeName, accepting the forms "x",
	/// "this.x" and "base.x" as written with the target keywords. Both hits and misses are cached
	/// under the name as given, prefix included.
	/// </summary>
	private static FieldEntry GetCurrentTypeField(String name, Dictionary<String, List<FieldEntry>> fieldsByType) {
		if (currentTypeFieldCache.ContainsKey(name)) {
			return currentTypeFieldCache[name];
		}
		
		if (fieldsByType.Count > 0 && CommonStringFunctions.IsName(name)) {
			String typeName = ConversionContext.CurrentTypeName;
			if (fieldsByType.ContainsKey(typeName)) {
				String memberName;
				// Only the prefix is removed: "this.count" is looked up as "count". The cache key
				// stays "this.count", so "count" and "this.count" are cached separately.
				if (OrdinalStrings.StartsWith(name, TargetKeywords.This + ".")) {
					memberName = name.Substring(TargetKeywords.This.Length + 1);
				}
				else if (OrdinalStrings.StartsWith(name, TargetKeywords.Base + ".")) {
					memberName = name.Substring(TargetKeywords.Base.Length + 1);
				}
				else {
					memberName = name;
				}
				
				List<FieldEntry> typeFields = fieldsByType[typeName];
				for (int index = 0; index < typeFields.Count; index++) {
					if (typeFields[index].Name == memberName) {
						currentTypeFieldCache.Add(name, typeFields[index]);
						return typeFields[index];
					}
				}
			}
		}
		
		// A miss is cached as null, so later calls with the same name return null without
		// scanning. A field added afterwards is not seen until ClearMemberCaches runs.
		currentTypeFieldCache.Add(name, null);
		return null;
	}
	
	/// <summary>
	/// Also reports whether the found field is static; isStatic is false when there is no match.
	/// </summary>
	internal static bool IsCurrentTypeField(String name, out bool isStatic, Dictionary<String, List<FieldEntry>> fieldsByType) {
		FieldEntry field = GetCurrentTypeField(name, fieldsByType);
		if (field != null) {
			isStatic = field.IsStatic;
			return true;
		}
		
		isStatic = false;
		return false;
	}
	
	internal static bool IsCurrentTypeField(String name, Dictionary<String, List<FieldEntry>> fieldsByType) {
		FieldEntry field = GetCurrentTypeField(name, fieldsByType);
		if (field != null) {
			return true;
		}
		
		return false;
	}
	
	internal static FieldEntry GetCurrentTypeFieldEntry(String name, Dictionary<String, List<FieldEntry>> fieldsByType) {
		FieldEntry field = GetCurrentTypeField(name, fieldsByType);
		if (field != null) {
			return field;
		}
		
		return null;
	}
	
	/// <summary>
	/// Same lookup as GetCurrentTypeField but over methods, with its own cache that also stores
	/// misses as null. The first method with the stripped name wins, regardless of parameter count.
	/// </summary>
	private static MethodEntry GetCurrentTypeMethod(String name, Dictionary<String, List<MethodEntry>> methodsByType) {
		if (currentTypeMethodCache.ContainsKey(name)) {
			return currentTypeMethodCache[name];
		}
		
		if (methodsByType.Count > 0 && CommonStringFunctions.IsName(name)) {
			String typeName = ConversionContext.CurrentTypeName;
			if (methodsByType.ContainsKey(typeName)) {
				String memberName;
				if (OrdinalStrings.StartsWith(name, TargetKeywords.This + ".")) {
					memberName = name.Substring(TargetKeywords.This.Length + 1);
				}
				else if (OrdinalStrings.StartsWith(name, TargetKeywords.Base + ".")) {
					memberName = name.Substring(TargetKeywords.Base.Length + 1);
				}
				else {
					memberName = name;
				}
				
				List<MethodEntry> typeMethods = methodsByType[typeName];
				for (int index = 0; index < typeMethods.Count; index++) {
					// Entries whose name equals their declaring type name, which is the
					// constructor form, are never matched.
					if (typeMethods[index].Name != typeMethods[index].DeclaringTypeName && typeMethods[index].Name == memberName) {
						currentTypeMethodCache.Add(name, typeMethods[index]);
						return typeMethods[index];
					}
				}
			}
		}
		
		// Cached misses persist until ClearMemberCaches.
		currentTypeMethodCache.Add(name, null);
		return null;
	}
	
	internal static bool IsCurrentTypeMethod(String name, Dictionary<String, List<MethodEntry>> methodsByType) {
		MethodEntry method = GetCurrentTypeMethod(name, methodsByType);
		if (method != null) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// A null ReturnType is how a void method is represented, so only a found method without a
	/// return type counts.
	/// </summary>
	internal static bool IsCurrentTypeVoidMethod(String name, Dictionary<String, List<MethodEntry>> methodsByType) {
		MethodEntry method = GetCurrentTypeMethod(name, methodsByType);
		return method != null && method.ReturnType == null;
	}
	
	/// <summary>
	/// True only when the matched current-type member is flagged as a property.
	/// </summary>
	internal static bool IsCurrentTypeProperty(String name, Dictionary<String, List<MethodEntry>> methodsByType) {
		MethodEntry method = GetCurrentTypeMethod(name, methodsByType);
		return method != null && method.IsProperty;
	}
	
	/// <summary>
	/// An indexed form such as "a[0]", or a form with arguments such as "a(1)", is never reported
	/// as a plain field, even if a field with that name exists.
	/// </summary>
	internal static bool IsField(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		if (field != null) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// For an indexed form whose field type has an element type, the question is asked of the
	/// element. So for "grid[0]", the answer comes from the type of one element of grid.
	/// </summary>
	internal static bool IsIndexableField(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (field != null) {
			if (isIndexed && field.Type.ElementType != null) {
				return field.Type.ElementType.IsIndexable;
			}
			
			return field.Type.IsIndexable;
		}
		
		return false;
	}
	
	/// <summary>
	/// Reports whether a member is indexable but not an array, checking the field first and then
	/// the method's return type. For an indexed form, the element type is used where one is known.
	/// </summary>
	internal static bool IsCollectionMember(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (field != null) {
			if (isIndexed && field.Type.ElementType != null) {
				return field.Type.ElementType.IsIndexable && !field.Type.ElementType.IsArray;
			}
			
			return field.Type.IsIndexable && !field.Type.IsArray;
		}
		
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (method != null && method.ReturnType != null) {
			if (isIndexed && method.ReturnType.ElementType != null) {
				return method.ReturnType.ElementType.IsIndexable && !method.ReturnType.IsArray;
			}
			
			return method.ReturnType.IsIndexable && !method.ReturnType.IsArray;
		}
		
		return false;
	}
	
	/// <summary>
	/// True only for a property reached without indexing or arguments. It also reports whether the
	/// property is read-only and gives its declared return type name; both stay at their defaults
	/// otherwise.
	/// </summary>
	internal static bool IsProperty(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, out bool isReadOnly, out String typeName) {
		isReadOnly = false;
		typeName = "";
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		if (method != null && method.IsProperty) {
			isReadOnly = method.IsReadOnly;
			typeName = method.ReturnType.TypeName;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same test as the overload above, without the extra outputs.
	/// </summary>
	internal static bool IsProperty(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		if (method != null && method.IsProperty) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same test as the first overload, reporting only whether the property is read-only.
	/// </summary>
	internal static bool IsProperty(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, out bool isReadOnly) {
		isReadOnly = false;
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		if (method != null && method.IsProperty) {
			isReadOnly = method.IsReadOnly;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// True only for a member flagged as an event and written without indexing or arguments.
	/// </summary>
	internal static bool IsEvent(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		if (method != null && method.IsEvent) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Concatenates name, type arguments and array suffix, so a return type with name List and
	/// arguments "&lt;String&gt;" comes back as "List&lt;String&gt;". It is empty when no method
	/// matches.
	/// </summary>
	internal static String GetMethodTypeString(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		String typeName, typeArguments, arraySuffix;
		if (GetMethodType(expression, out typeName, out typeArguments, out arraySuffix, methodsByType, methodsByName)) {
			return typeName + typeArguments + arraySuffix;
		}
		
		return "";
	}
	
	/// <summary>
	/// Returns one type argument, by zero-based index, from the type of a field or, failing that, a
	/// method. Field lookup wins when both exist. It is empty when neither resolves.
	/// </summary>
	internal static String GetMemberTypeArgument(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, int typeArgumentIndex) {
		if (expression.Length == 0) {
			return "";
		}
		
		String typeName, typeArguments, arraySuffix;
		if (GetFieldType(expression, out typeName, out typeArguments, out arraySuffix, localFields, fieldsByType, fieldsByName) || GetMethodType(expression, out typeName, out typeArguments, out arraySuffix, methodsByType, methodsByName)) {
			return GenericTypeFunctions.GetTypeArgument(typeArguments, typeArgumentIndex);
		}
		
		return "";
	}
	
	/// <summary>
	/// Like GetMemberTypeArgument, but it reads the original type name and arguments recorded on
	/// the member. Platform library names are rejected up front.
	/// </summary>
	internal static String GetOriginalMemberTypeArgument(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, int typeArgumentIndex) {
		if (expression.Length == 0) {
			return "";
		}
		
		if (IsSystemName(expression)) {
			return "";
		}
		
		String typeName, typeArguments, arraySuffix;
		if (GetOriginalFieldType(expression, out typeName, out typeArguments, out arraySuffix, localFields, fieldsByType, fieldsByName) || GetOriginalMethodType(expression, out typeName, out typeArguments, out arraySuffix, methodsByType, methodsByName)) {
			return GenericTypeFunctions.GetTypeArgument(typeArguments, typeArgumentIndex);
		}
		
		return "";
	}
	
	/// <summary>
	/// Returns the whole type argument list of the member's type, trying the field first and then
	/// the method.
	/// </summary>
	internal static String GetMemberTypeArguments(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		if (expression.Length == 0) {
			return "";
		}
		
		String typeName, typeArguments, arraySuffix;
		if (GetFieldType(expression, out typeName, out typeArguments, out arraySuffix, localFields, fieldsByType, fieldsByName) || GetMethodType(expression, out typeName, out typeArguments, out arraySuffix, methodsByType, methodsByName)) {
			return typeArguments;
		}
		
		return "";
	}
	
	/// <summary>
	/// Finds the method and derives its result type in one of three ways. An indexed form or one
	/// with arguments takes the indexed element type. A method type parameter is resolved from the
	/// call expression. A class type parameter is resolved from the qualifier's type arguments. If
	/// a resolution step fails, the declared return type is kept and the result is still true.
	/// </summary>
	internal static bool GetMethodType(String expression, out String typeName, out String typeArguments, out String arraySuffix, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (method != null && method.ReturnType != null) {
			typeName = method.ReturnType.TypeName;
			typeArguments = method.ReturnType.TypeArguments;
			arraySuffix = method.ReturnType.ArraySuffix;
			// Indexing takes precedence: for "obj.GetItems()[0]", the element type of GetItems's
			// return type is reported, not the collection type.
			if (isIndexed || hasArguments) {
				String indexedTypeName, indexedTypeArguments, indexedArraySuffix;
				if (GetIndexedType(method.ReturnType, expression, hasArguments, out indexedTypeName, out indexedTypeArguments, out indexedArraySuffix)) {
					typeName = indexedTypeName;
					typeArguments = indexedTypeArguments;
					arraySuffix = indexedArraySuffix;
				}
			}
			else if (method.ReturnType.Generics.MethodTypeParameterIndex > -1) {
				// Used when the return type is one of the method's own type parameters; the actual
				// type is read from the expression itself.
				String resolvedTypeName, resolvedTypeArguments, resolvedArraySuffix;
				if (GenericTypeFunctions.ResolveMethodTypeParameter(expression, method.ReturnType, out resolvedTypeName, out resolvedTypeArguments, out resolvedArraySuffix)) {
					typeName = resolvedTypeName;
					typeArguments = resolvedTypeArguments;
					arraySuffix = resolvedArraySuffix;
				}
			}
			else if (method.ReturnType.Generics.TypeParameterIndex > -1 && OrdinalStrings.IndexOf(expression, '.') > -1) {
				// Used when the return type is a type parameter of the declaring class. For
				// example, with a qualifier of type Box<String> and a return type T at index 0,
				// the result becomes String.
				String qualifier = NameMatching.GetQualifier(expression);
				String resolvedTypeName, resolvedTypeArguments, resolvedArraySuffix;
				if (GenericTypeFunctions.ResolveQualifierTypeArgument(qualifier, method.ReturnType.Generics.TypeParameterIndex, out resolvedTypeName, out resolvedTypeArguments, out resolvedArraySuffix)) {
					typeName = resolvedTypeName;
					typeArguments = resolvedTypeArguments;
					arraySuffix = resolvedArraySuffix;
				}
			}
			
			// Returns true whenever a method with a return type was found, even if no resolution
			// step applied.
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same resolution chain as GetMethodType, but it starts from the return type's
	/// OriginalTypeName and OriginalTypeArguments. It also requires a non-empty TypeName.
	/// </summary>
	private static bool GetOriginalMethodType(String expression, out String typeName, out String typeArguments, out String arraySuffix, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		// Methods without a return type, or with an empty type name, report false here.
		if (method != null && method.ReturnType != null && method.ReturnType.TypeName.Length > 0) {
			typeName = method.ReturnType.OriginalTypeName;
			typeArguments = method.ReturnType.OriginalTypeArguments;
			arraySuffix = method.ReturnType.ArraySuffix;
			if (isIndexed || hasArguments) {
				String indexedTypeName, indexedTypeArguments, indexedArraySuffix;
				if (GetIndexedType(method.ReturnType, expression, hasArguments, out indexedTypeName, out indexedTypeArguments, out indexedArraySuffix)) {
					typeName = indexedTypeName;
					typeArguments = indexedTypeArguments;
					arraySuffix = indexedArraySuffix;
				}
			}
			else if (method.ReturnType.Generics.MethodTypeParameterIndex > -1) {
				String resolvedTypeName, resolvedTypeArguments, resolvedArraySuffix;
				if (GenericTypeFunctions.ResolveMethodTypeParameter(expression, method.ReturnType, out resolvedTypeName, out resolvedTypeArguments, out resolvedArraySuffix)) {
					typeName = resolvedTypeName;
					typeArguments = resolvedTypeArguments;
					arraySuffix = resolvedArraySuffix;
				}
			}
			else if (method.ReturnType.Generics.TypeParameterIndex > -1 && OrdinalStrings.IndexOf(expression, '.') > -1) {
				String qualifier = NameMatching.GetQualifier(expression);
				String resolvedTypeName, resolvedTypeArguments, resolvedArraySuffix;
				if (GenericTypeFunctions.ResolveQualifierTypeArgument(qualifier, method.ReturnType.Generics.TypeParameterIndex, out resolvedTypeName, out resolvedTypeArguments, out resolvedArraySuffix)) {
					typeName = resolvedTypeName;
					typeArguments = resolvedTypeArguments;
					arraySuffix = resolvedArraySuffix;
				}
			}
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Derives the type produced by indexing a value of the given type. Arrays yield their element,
	/// generic types yield their last type argument (unwrapped once per index level), and indexable
	/// types called with arguments use ItemType or a matching indexer. Outputs are empty and the
	/// result is false when none applies.
	/// </summary>
	private static bool GetIndexedType(TypeDescriptor type, String expression, bool hasArguments, out String typeName, out String typeArguments, out String arraySuffix) {
		// For an array, the element keeps the same name and type arguments with the array suffix
		// dropped.
		if (type.IsArray) {
			typeName = type.TypeName;
			typeArguments = type.TypeArguments;
			arraySuffix = "";
			return true;
		}
		
		// For generic types, the last type argument is taken as the element. So for a dictionary
		// the value type is used, and for a list its single argument.
		if (type.TypeArguments.Length > 0) {
			String elementType = GenericTypeFunctions.GetLastTypeArgument(type.TypeArguments);
			if (elementType.Length > 0) {
				try {
					int indexCount = 1;
					// The number of chained indexers is one plus the number of "][" pairs. For
					// example, "m[a][b]" gives 2, and a form with round brackets stays at 1.
					if (OrdinalStrings.EndsWith(expression, ']')) {
						int openIndex = BracketFunctions.FindOutermostOpeningBracket(expression, expression.Length - 1, BracketStyle.Square);
						if (openIndex > -1) {
							String indexers = expression.Substring(openIndex);
							indexCount = 1 + WordFunctions.CountOccurrences(indexers, "][", false);
						}
					}
					
					// A single index simply splits the element type into its parts, using the VB
					// splitter when the target is VB.
					if (indexCount == 1) {
						if (TargetLanguage.TargetCodeType == SourceLanguage.VBCode) {
							TypeNameParser.SplitVbTypeName(elementType, out typeName, out typeArguments, out arraySuffix);
						}
						else {
							TypeNameParser.SplitTypeName(elementType, out typeName, out typeArguments, out arraySuffix);
						}
					}
					else {
						// Worked example: for a type Dictionary<String, List<Integer>> indexed as
						// "m[a][b]", level 1 splits List<Integer>. Since no array suffix is
						// present, its last argument Integer becomes the current type, and level 2
						// yields Integer.
						typeName = "";
						typeArguments = "";
						arraySuffix = "";
						String currentType = elementType;
						// At each level before the last, an array element drops its suffix and a
						// generic element moves to its last argument. A non-generic element stops
						// the walk early with the parts found so far.
						for (int level = 1; level <= indexCount; level++) {
							if (TargetLanguage.TargetCodeType == SourceLanguage.VBCode) {
								TypeNameParser.SplitVbTypeName(currentType, out typeName, out typeArguments, out arraySuffix);
							}
							else {
								TypeNameParser.SplitTypeName(currentType, out typeName, out typeArguments, out arraySuffix);
							}
							
							// The parts from the final level are what the caller receives.
							if (level < indexCount) {
								if (arraySuffix.Length > 0) {
									currentType = typeName + typeArguments;
								}
								else {
									if (typeArguments.Length <= 0) {
										break;
									}
									
									currentType = GenericTypeFunctions.GetLastTypeArgument(typeArguments);
								}
							}
						}
					}
					
					return true;
				}
				catch {
					// If splitting throws, the raw element type string is returned as the name
					// with no arguments or suffix, and the result is still true.
					typeName = elementType;
					typeArguments = "";
					arraySuffix = "";
					return true;
				}
			}
		}
		else if (hasArguments && type.IsIndexable) {
			// The argument text is taken from the last bracket pair, square or round, depending on
			// how the expression ends.
			String arguments;
			if (expression[expression.Length - 1] == ']') {
				int openIndex = BracketFunctions.FindOpeningBracket(expression, expression.Length - 1, BracketStyle.Square);
				arguments = BracketFunctions.GetInnerText(expression, openIndex, BracketStyle.Square).Trim();
			}
			else {
				int openIndex = BracketFunctions.FindOpeningBracket(expression, expression.Length - 1, BracketStyle.Round);
				arguments = BracketFunctions.GetInnerText(expression, openIndex, BracketStyle.Round).Trim();
			}
			
			if (arguments.Length > 0) {
				if (type.ItemType != null) {
					typeName = type.ItemType.TypeName;
					typeArguments = type.ItemType.TypeArguments;
					arraySuffix = type.ItemType.ArraySuffix;
					return true;
				}
				
				// Without an ItemType, the arguments are split at top-level commas. The first
				// indexer with that many parameters supplies the type name; for example "grid(1,
				// 2)" selects a two-parameter indexer.
				String[] argumentList = WordFunctions.SplitOutsideBrackets(arguments, ',');
				if (type.Indexers != null) {
					foreach (IndexerSignature indexer in type.Indexers) {
						if (indexer.ParameterCount == argumentList.Length) {
							typeName = indexer.ReturnTypeName;
							typeArguments = "";
							arraySuffix = "";
							return true;
						}
					}
				}
			}
		}
		
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		return false;
	}
	
	/// <summary>
	/// Public form that returns a field only for the plain, unindexed form without arguments, and
	/// null otherwise.
	/// </summary>
	internal static FieldEntry GetField(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return null;
		}
		
		if (field != null) {
			return field;
		}
		
		return null;
	}
	
	/// <summary>
	/// Resolves a field's type in the same way as GetMethodType resolves return types, minus the
	/// method type parameter case. It then turns a string type used with arguments into char.
	/// </summary>
	internal static bool GetFieldType(String expression, out String typeName, out String typeArguments, out String arraySuffix, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (field != null) {
			typeName = field.Type.TypeName;
			typeArguments = field.Type.TypeArguments;
			arraySuffix = field.Type.ArraySuffix;
			if (isIndexed || hasArguments) {
				String indexedTypeName, indexedTypeArguments, indexedArraySuffix;
				if (GetIndexedType(field.Type, expression, hasArguments, out indexedTypeName, out indexedTypeArguments, out indexedArraySuffix)) {
					typeName = indexedTypeName;
					typeArguments = indexedTypeArguments;
					arraySuffix = indexedArraySuffix;
					// Clearing the flag after a successful indexed resolution keeps
					// AdjustStringIndexerType from turning an already resolved element type into
					// char.
					hasArguments = false;
				}
			}
			else if (field.Type.Generics.TypeParameterIndex > -1 && OrdinalStrings.IndexOf(expression, '.') > -1) {
				// A field typed by a class type parameter takes the matching type argument of the
				// qualifier's type. For example, "box.value", with box of type Box<String>, yields
				// String.
				String qualifier = NameMatching.GetQualifier(expression);
				String resolvedTypeName, resolvedTypeArguments, resolvedArraySuffix;
				if (GenericTypeFunctions.ResolveQualifierTypeArgument(qualifier, field.Type.Generics.TypeParameterIndex, out resolvedTypeName, out resolvedTypeArguments, out resolvedArraySuffix)) {
					typeName = resolvedTypeName;
					typeArguments = resolvedTypeArguments;
					arraySuffix = resolvedArraySuffix;
				}
			}
			
			// Applied after every path. It only changes a string type that still has the arguments
			// flag set and has no array suffix.
			AdjustStringIndexerType(ref typeName, arraySuffix, expression, hasArguments);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Mirror of GetFieldType that starts from OriginalTypeName and OriginalTypeArguments instead
	/// of the current type parts.
	/// </summary>
	private static bool GetOriginalFieldType(String expression, out String typeName, out String typeArguments, out String arraySuffix, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (field != null) {
			typeName = field.Type.OriginalTypeName;
			typeArguments = field.Type.OriginalTypeArguments;
			arraySuffix = field.Type.ArraySuffix;
			if (isIndexed || hasArguments) {
				String indexedTypeName, indexedTypeArguments, indexedArraySuffix;
				if (GetIndexedType(field.Type, expression, hasArguments, out indexedTypeName, out indexedTypeArguments, out indexedArraySuffix)) {
					typeName = indexedTypeName;
					typeArguments = indexedTypeArguments;
					arraySuffix = indexedArraySuffix;
					hasArguments = false;
				}
			}
			else if (field.Type.Generics.TypeParameterIndex > -1 && OrdinalStrings.IndexOf(expression, '.') > -1) {
				String qualifier = NameMatching.GetQualifier(expression);
				String resolvedTypeName, resolvedTypeArguments, resolvedArraySuffix;
				if (GenericTypeFunctions.ResolveQualifierTypeArgument(qualifier, field.Type.Generics.TypeParameterIndex, out resolvedTypeName, out resolvedTypeArguments, out resolvedArraySuffix)) {
					typeName = resolvedTypeName;
					typeArguments = resolvedTypeArguments;
					arraySuffix = resolvedArraySuffix;
				}
			}
			
			AdjustStringIndexerType(ref typeName, arraySuffix, expression, hasArguments);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Indexing a string produces a character. So a string-typed member used with arguments, as in
	/// "s(0)", reports char, while "String[]" with its suffix is left alone.
	/// </summary>
	private static void AdjustStringIndexerType(ref String typeName, String arraySuffix, String expression, bool hasArguments) {
		if (hasArguments && arraySuffix.Length == 0 && ExpressionTypes.GetPrimitiveType(typeName) == BuiltInType.String) {
			typeName = ExpressionTypes.GetTypeName(BuiltInType.Char);
		}
	}
	
	/// <summary>
	/// Looks the method up without checking the expression form (checkForm false), and reports true
	/// only for a non-static match.
	/// </summary>
	internal static bool IsInstanceMethod(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, false, out isIndexed, out hasArguments);
		return method != null && !method.IsStatic;
	}
	
	/// <summary>
	/// Returns just the type name part of GetMethodType's result, or an empty string.
	/// </summary>
	internal static String GetMethodTypeName(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		String typeName, typeArguments, arraySuffix;
		if (GetMethodType(expression, out typeName, out typeArguments, out arraySuffix, methodsByType, methodsByName)) {
			return typeName;
		}
		
		return "";
	}
	
	/// <summary>
	/// Returns just the type name part of GetFieldType's result, or an empty string.
	/// </summary>
	internal static String GetFieldTypeName(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName) {
		String typeName, typeArguments, arraySuffix;
		if (GetFieldType(expression, out typeName, out typeArguments, out arraySuffix, localFields, fieldsByType, fieldsByName)) {
			return typeName;
		}
		
		return "";
	}
	
	/// <summary>
	/// Form checks are skipped, so hasArguments only comes back set from a cached result. A method
	/// written as indexed is rejected.
	/// </summary>
	internal static bool IsMethod(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, false, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		if (method != null) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Property test without form checking, and rejected for indexed forms.
	/// </summary>
	internal static bool IsPropertyMember(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName) {
		bool isIndexed, hasArguments;
		MethodEntry method = GetMethod(expression, methodsByType, methodsByName, false, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		return method != null && method.IsProperty;
	}
	
	/// <summary>
	/// Decides whether an expression yields a value type. It examines only the leading expression,
	/// which must either be the whole text or be followed by '|'. A cast to a known struct answers
	/// true at once; otherwise the field, then the method, decides.
	/// </summary>
	internal static bool IsValueTypeExpression(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<String>> typeAliases, HashSet<String> excludedNames) {
		String leadingExpression = TypeNameParser.GetLeadingExpression(expression, -1, ExpressionParseOptions.None).Trim();
		if (leadingExpression.Length == 0) {
			return false;
		}
		
		// When more text follows the leading expression, the next non-blank character must be '|';
		// for any other continuation the answer is false.
		if (leadingExpression.Length < expression.Length) {
			int position = leadingExpression.Length;
			char nextChar = WordFunctions.NextNonBlankChar(expression, position);
			if (nextChar != '|') {
				return false;
			}
		}
		
		// A cast such as "(Point) p" counts as a value type when the bracketed name is a simple
		// name that TargetLanguage.IsStruct recognizes. A fully parenthesized expression is not
		// treated as a cast.
		if (OrdinalStrings.StartsWith(leadingExpression, '(')) {
			int closeIndex = BracketFunctions.FindClosingBracket(leadingExpression, 0, BracketStyle.Round);
			if (closeIndex > -1 && closeIndex != leadingExpression.Length - 1) {
				String castType = BracketFunctions.GetInnerText(leadingExpression, 0, closeIndex).Trim();
				if (CommonStringFunctions.IsName(castType) && TargetLanguage.IsStruct(castType)) {
					return true;
				}
			}
		}
		
		// For an indexed field the element type decides, so an array of structs indexed as
		// "pts[0]" reports true.
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(leadingExpression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (field != null) {
			if (isIndexed && field.Type.ElementType != null) {
				return field.Type.ElementType.IsValueType;
			}
			
			return field.Type.IsValueType;
		}
		
		// The method path mirrors the field path, but a method without a return type is never a
		// value type.
		MethodEntry method = GetMethod(leadingExpression, methodsByType, methodsByName, true, out isIndexed, out hasArguments);
		if (method != null && method.ReturnType != null) {
			if (isIndexed && method.ReturnType.ElementType != null) {
				return method.ReturnType.ElementType.IsValueType;
			}
			
			return method.ReturnType.IsValueType;
		}
		
		return false;
	}
	
	/// <summary>
	/// True only for a plain, unindexed reference without arguments to a field flagged as constant.
	/// </summary>
	internal static bool IsConstantField(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<String>> typeAliases, HashSet<String> excludedNames) {
		bool isIndexed, hasArguments;
		FieldEntry field = GetField(expression, localFields, fieldsByType, fieldsByName, out isIndexed, out hasArguments);
		if (isIndexed || hasArguments) {
			return false;
		}
		
		return field != null && field.IsConstant;
	}
	
	/// <summary>
	/// Decides whether a member reference should be searched among the current type's members. This
	/// holds when the reference is unqualified, when it uses the this or base keyword or names the
	/// current type or scope, or when the qualifier's resolved type is the current type or one of
	/// its enclosing types. It is always false when the table is empty.
	/// </summary>
	private static bool IsVisibleFromCurrentType(bool isQualified, String qualifier, bool hasEntries, ref String qualifierType) {
		if (hasEntries) {
			if (!isQualified) {
				return true;
			}
			
			if (qualifier == TargetKeywords.This) {
				return true;
			}
			
			if (qualifier == TargetKeywords.Base) {
				return true;
			}
			
			if (IsCurrentTypeName(qualifier)) {
				return true;
			}
			
			if (IsCurrentScopeName(qualifier)) {
				return true;
			}
			
			// The qualifier's type is resolved only here and handed back through qualifierType, so
			// GetMethod and GetField can reuse it in their by-name branch without resolving it
			// twice.
			qualifierType = ExpressionTypes.GetExpressionTypeName(qualifier, false);
			if (qualifierType.Length == 0) {
				return false;
			}
			
			String typeName = ConversionContext.CurrentTypeName;
			if (qualifierType == typeName) {
				return true;
			}
			
			// An enclosing type also qualifies. For example, with current type "Outer.Inner", a
			// qualifier of type "Outer" is accepted.
			if (OrdinalStrings.IndexOf(typeName, '.') > -1 && OrdinalStrings.StartsWith(typeName, qualifierType + ".")) {
				return true;
			}
			
			if (NameMatching.IsMatch(qualifierType, typeName)) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Matches the current type's full name, or its last segment when the name is dotted. With
	/// "App.Outer.Inner" current, both "App.Outer.Inner" and "Inner" match, but "Outer" does not.
	/// </summary>
	private static bool IsCurrentTypeName(String name) {
		String typeName = ConversionContext.CurrentTypeName;
		return name == typeName || OrdinalStrings.IndexOf(typeName, '.') > -1 && OrdinalStrings.EndsWith(typeName, "." + name);
	}
	
	/// <summary>
	/// Same test as IsCurrentTypeName, applied to ConversionContext.CurrentScopeName.
	/// </summary>
	private static bool IsCurrentScopeName(String name) {
		String scopeName = ConversionContext.CurrentScopeName;
		return name == scopeName || OrdinalStrings.IndexOf(scopeName, '.') > -1 && OrdinalStrings.EndsWith(scopeName, "." + name);
	}
	
	/// <summary>
	/// Resolves a method or property from a member expression and reports whether it was indexed or
	/// called with arguments. The search runs over the current and outer types when the reference
	/// is visible from the current type, and by name and qualifier type otherwise. Every outcome
	/// after a successful split, including a miss, is cached under the original expression.
	/// </summary>
	internal static MethodEntry GetMethod(String expression, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, bool checkForm, out bool isIndexed, out bool hasArguments) {
		isIndexed = false;
		hasArguments = false;
		if (expression.Length == 0) {
			return null;
		}
		
		if (IsSystemName(expression)) {
			return null;
		}
		
		// The key is captured before SplitMemberReference, because that call may rewrite
		// expression through its ref parameter. Cached flags are restored so that a cache hit
		// reproduces the out parameters of the first lookup.
		String cacheKey = expression;
		if (methodLookupCache.ContainsKey(cacheKey)) {
			isIndexed = methodLookupCache[cacheKey].IsIndexed;
			hasArguments = methodLookupCache[cacheKey].HasArguments;
			return methodLookupCache[cacheKey].Method;
		}
		
		String memberName;
		bool isQualified;
		String qualifier;
		// An expression that yields no member name returns null without being cached.
		CodeRuleMatcher.SplitMemberReference(ref expression, out memberName, out qualifier, out isQualified, out isIndexed);
		if (memberName.Length == 0) {
			return null;
		}
		
		bool matchStaticByResolvedType = false;
		bool skipOuterTypeRule = false;
		bool matchGetters = true;
		String qualifierType = null;
		// The current type's own members are searched first, followed by those of the enclosing
		// types named by CurrentOuterTypeNames, which are prefixed with the namespace inside a
		// namespace.
		if (IsVisibleFromCurrentType(isQualified, qualifier, methodsByType != null && methodsByType.Count > 0, ref qualifierType)) {
			List<MethodEntry> candidates = null;
			bool onlyFromOuterTypes = false;
			String key = ConversionContext.CurrentTypeName;
			if (methodsByType.ContainsKey(key)) {
				if (candidates == null) {
					candidates = new List<MethodEntry>();
				}
				
				candidates.AddRange(methodsByType[key]);
			}
			
			String outerTypeNames = ConversionContext.CurrentOuterTypeNames;
			if (outerTypeNames.Length > 0) {
				if (ConversionContext.NamespaceDepth == 0) {
					key = outerTypeNames;
				}
				else {
					key = String.Concat(ConversionContext.CurrentNamespace, ".", outerTypeNames);
				}
				
				if (methodsByType.ContainsKey(key)) {
					if (candidates == null) {
						candidates = new List<MethodEntry>();
					}
					
					// When the current type contributed nothing, only static members of the outer
					// types are accepted further down.
					if (!skipOuterTypeRule && candidates.Count == 0) {
						onlyFromOuterTypes = true;
					}
					
					candidates.AddRange(methodsByType[key]);
				}
			}
			
			if (candidates != null) {
				for (int index = 0; index < candidates.Count; index++) {
					MethodEntry candidate = candidates[index];
					// With checkForm, a candidate is skipped unless the expression's shape fits
					// its kind and parameter counts. The same call also sets hasArguments for the
					// candidate being tested.
					if (checkForm) {
						if (!CodeRuleMatcher.IsValidMemberForm(expression, candidate.IsProperty ? MemberKind.Properties : MemberKind.Methods, memberName, candidate.ParameterCount, candidate.RequiredParameterCount, false, out hasArguments)) {
							continue;
						}
					}
					
					// An indexed reference needs an indexable return type, and one with arguments
					// needs a delegate, array or indexable return type. A void candidate passes
					// both tests.
					if (!isIndexed || candidate.ReturnType == null || candidate.ReturnType.IsIndexable) {
						if (!hasArguments || candidate.ReturnType == null || candidate.ReturnType.IsDelegate || candidate.ReturnType.IsArray || candidate.ReturnType.IsIndexable) {
							// Names match in this order: exact name, last segment of a qualified
							// name, alias, getter-prefixed property name, and "getItem" for the
							// indexer named "this".
							bool nameMatches = candidate.Name == memberName;
							if (!nameMatches) {
								nameMatches = candidate.HasQualifiedName && CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(candidate.Name) == memberName;
							}
							
							if (!nameMatches && candidate.HasAlias) {
								nameMatches = candidate.Alias == memberName;
							}
							
							if (!nameMatches) {
								if (matchGetters && candidate.IsProperty) {
									nameMatches = String.Concat(TargetKeywords.GetterPrefix, candidate.Name) == memberName;
									if (!nameMatches) {
										nameMatches = memberName == "getItem" && candidate.Name == "this";
									}
								}
							}
							
							if (nameMatches) {
								// A static candidate counts only when it is unqualified, or when
								// its qualifier names the current type or scope; a static member
								// reached through this or base is not matched here.
								if (!onlyFromOuterTypes || candidate.IsStatic) {
									if (candidate.IsStatic) {
										if (qualifier.Length > 0) {
											if (IsCurrentTypeName(qualifier) || IsCurrentScopeName(qualifier)) {
												methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isIndexed, hasArguments));
												return candidate;
											}
										}
										else {
											methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isIndexed, hasArguments));
											return candidate;
										}
									}
									else {
										methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isIndexed, hasArguments));
										return candidate;
									}
								}
							}
						}
					}
				}
			}
		}
		else if (isQualified && methodsByName != null && methodsByName.Count > 0) {
			// Qualified references to other types are gathered from the name index.
			List<MethodEntry> candidates = null;
			List<MethodEntry> found = methodsByName.Find(memberName);
			if (found != null) {
				if (candidates == null) {
					candidates = new List<MethodEntry>();
				}
				
				candidates.AddRange(found);
			}
			
			// With idiomatic Java naming on, the upper-first form is searched too, so "count" also
			// finds a member stored as "Count".
			if (JavaTargetOptions.ConvertToIdiomaticJavaNaming) {
				found = methodsByName.Find(JavaTargetOptions.UpperFirstCharacter(memberName));
				if (found != null) {
					if (candidates == null) {
						candidates = new List<MethodEntry>();
					}
					
					candidates.AddRange(found);
				}
			}
			
			// A getter name such as getName is also looked up as the property Name, and "getItem"
			// also finds the indexer stored under TargetKeywords.IndexerName.
			if (matchGetters && OrdinalStrings.StartsWith(memberName, TargetKeywords.GetterPrefix)) {
				String propertyName = memberName.Substring(TargetKeywords.GetterPrefix.Length);
				found = methodsByName.Find(propertyName);
				if (found != null) {
					if (candidates == null) {
						candidates = new List<MethodEntry>();
					}
					
					candidates.AddRange(found);
				}
				
				if (propertyName == "Item") {
					found = methodsByName.Find(TargetKeywords.IndexerName);
					if (found != null) {
						if (candidates == null) {
							candidates = new List<MethodEntry>();
						}
						
						candidates.AddRange(found);
					}
				}
			}
			
			if (candidates != null) {
				foreach (MethodEntry candidate in candidates) {
					if (checkForm) {
						if (!CodeRuleMatcher.IsValidMemberForm(expression, candidate.IsProperty ? MemberKind.Properties : MemberKind.Methods, memberName, candidate.ParameterCount, candidate.RequiredParameterCount, false, out hasArguments)) {
							continue;
						}
					}
					
					if (!isIndexed || candidate.ReturnType == null || candidate.ReturnType.IsIndexable) {
						if (!hasArguments || candidate.ReturnType == null || candidate.ReturnType.IsDelegate || candidate.ReturnType.IsArray || candidate.ReturnType.IsIndexable) {
							bool nameMatches = candidate.Name == memberName;
							if (!nameMatches) {
								nameMatches = candidate.HasQualifiedName && CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(candidate.Name) == memberName;
							}
							
							if (!nameMatches && candidate.HasAlias) {
								nameMatches = candidate.Alias == memberName;
							}
							
							if (!nameMatches) {
								if (matchGetters && candidate.IsProperty) {
									nameMatches = String.Concat(TargetKeywords.GetterPrefix, candidate.Name) == memberName;
									if (!nameMatches) {
										nameMatches = memberName == "getItem" && candidate.Name == "this";
									}
								}
							}
							
							if (nameMatches) {
								// A static candidate matches when the qualifier itself names its
								// declaring type, as in "Util.Run()" for a method of Util.
								if (candidate.IsStatic && NameMatching.IsMatch(qualifier, candidate.DeclaringTypeFullName)) {
									methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isIndexed, hasArguments));
									return candidate;
								}
								
								// Instance candidates need the qualifier's resolved type to match
								// the declaring type; the type is resolved at most once per call.
								if (!candidate.IsStatic || matchStaticByResolvedType) {
									if (qualifierType == null) {
										qualifierType = ExpressionTypes.GetExpressionTypeName(qualifier, false);
									}
									
									if (qualifierType.Length > 0 && NameMatching.IsMatch(qualifierType, candidate.DeclaringTypeFullName)) {
										methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isIndexed, hasArguments));
										return candidate;
									}
								}
							}
						}
					}
				}
			}
		}
		
		// The miss is cached, so later lookups of this expression return null until
		// ClearLookupCaches runs.
		methodLookupCache.Add(cacheKey, new MethodLookupResult(null, isIndexed, hasArguments));
		return null;
	}
	
	/// <summary>
	/// Field counterpart of GetMethod. Local fields come first and are returned without caching;
	/// after that the shared cache and the current-type or by-name searches run, and their results
	/// are cached under the original expression.
	/// </summary>
	private static FieldEntry GetField(String expression, List<FieldEntry> localFields, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, out bool isIndexed, out bool hasArguments) {
		isIndexed = false;
		hasArguments = false;
		if (expression.Length == 0) {
			return null;
		}
		
		if (IsSystemName(expression)) {
			return null;
		}
		
		// The key is saved before SplitMemberReference can rewrite expression.
		String cacheKey = expression;
		String memberName;
		bool isQualified;
		String qualifier;
		CodeRuleMatcher.SplitMemberReference(ref expression, out memberName, out qualifier, out isQualified, out isIndexed);
		if (memberName.Length == 0) {
			return null;
		}
		
		// When the member is "argvalue" and the expression has exactly one dot, the whole text
		// becomes an unqualified member name. For example, "x.argvalue" is looked up as the name
		// "x.argvalue".
		if (memberName == "argvalue" && WordFunctions.CountOccurrences(expression, '.', false) == 1) {
			memberName = String.Concat(qualifier, ".argvalue");
			qualifier = "";
			isQualified = false;
		}
		
		// Forms that cannot refer to a field end the lookup here, without caching. The same check
		// also sets hasArguments.
		if (!CodeRuleMatcher.IsValidMemberForm(expression, MemberKind.Fields, memberName, -1, -1, true, out hasArguments)) {
			return null;
		}
		
		bool matchStaticByResolvedType = false;
		bool skipOuterTypeRule = false;
		// Local fields are checked before the cache and only for unqualified names. Because they
		// are never cached, they are matched fresh against the list passed in each call.
		if (!isQualified && localFields != null) {
			for (int index = 0; index < localFields.Count; index++) {
				FieldEntry field = localFields[index];
				if (!isIndexed || field.Type.IsIndexable) {
					if (!hasArguments || field.Type.IsDelegate || field.Type.IsArray || field.Type.IsIndexable) {
						if (field.Name == memberName) {
							return field;
						}
						
						if (field.HasQualifiedName && CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(field.Name) == memberName) {
							return field;
						}
						
						if (field.HasAlias && field.Alias == memberName) {
							return field;
						}
					}
				}
			}
		}
		
		// The cache is consulted only after the locals have failed, so a local always shadows a
		// cached member result.
		if (fieldLookupCache.ContainsKey(cacheKey)) {
			isIndexed = fieldLookupCache[cacheKey].IsIndexed;
			hasArguments = fieldLookupCache[cacheKey].HasArguments;
			return fieldLookupCache[cacheKey].Field;
		}
		
		String qualifierType = null;
		// The current-type search mirrors GetMethod, except that candidates are fields and
		// constants are treated like statics.
		if (IsVisibleFromCurrentType(isQualified, qualifier, fieldsByType != null && fieldsByType.Count > 0, ref qualifierType)) {
			List<FieldEntry> candidates = null;
			bool onlyFromOuterTypes = false;
			String key = ConversionContext.CurrentTypeName;
			if (fieldsByType.ContainsKey(key)) {
				if (candidates == null) {
					candidates = new List<FieldEntry>();
				}
				
				candidates.AddRange(fieldsByType[key]);
			}
			
			String outerTypeNames = ConversionContext.CurrentOuterTypeNames;
			if (outerTypeNames.Length > 0) {
				if (ConversionContext.NamespaceDepth == 0) {
					key = outerTypeNames;
				}
				else {
					key = String.Concat(ConversionContext.CurrentNamespace, ".", outerTypeNames);
				}
				
				if (fieldsByType.ContainsKey(key)) {
					if (candidates == null) {
						candidates = new List<FieldEntry>();
					}
					
					// As in GetMethod, a candidate list drawn only from outer types accepts static
					// members alone.
					if (!skipOuterTypeRule && candidates.Count == 0) {
						onlyFromOuterTypes = true;
					}
					
					candidates.AddRange(fieldsByType[key]);
				}
			}
			
			if (candidates != null) {
				for (int index = 0; index < candidates.Count; index++) {
					FieldEntry candidate = candidates[index];
					if (!isIndexed || candidate.Type.IsIndexable) {
						if (!hasArguments || candidate.Type.IsDelegate || candidate.Type.IsArray || candidate.Type.IsIndexable) {
							bool nameMatches = candidate.Name == memberName;
							if (!nameMatches) {
								nameMatches = candidate.HasQualifiedName && CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(candidate.Name) == memberName;
							}
							
							if (!nameMatches && candidate.HasAlias) {
								nameMatches = candidate.Alias == memberName;
							}
							
							if (nameMatches) {
								if (!onlyFromOuterTypes || candidate.IsStatic) {
									// Static and constant fields need no qualifier, or one naming
									// the current type or scope; instance fields match with any
									// visible qualifier.
									if (candidate.IsStatic || candidate.IsConstant) {
										if (qualifier.Length > 0) {
											if (IsCurrentTypeName(qualifier) || IsCurrentScopeName(qualifier)) {
												fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isIndexed, hasArguments));
												return candidate;
											}
										}
										else {
											fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isIndexed, hasArguments));
											return candidate;
										}
									}
									else {
										fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isIndexed, hasArguments));
										return candidate;
									}
								}
							}
						}
					}
				}
			}
		}
		else if (isQualified && fieldsByName != null && fieldsByName.Count > 0) {
			// Qualified references to fields of other types are searched through the name index.
			List<FieldEntry> candidates = null;
			List<FieldEntry> found = fieldsByName.Find(memberName);
			if (found != null) {
				if (candidates == null) {
					candidates = new List<FieldEntry>();
				}
				
				candidates.AddRange(found);
			}
			
			// The upper-first spelling is also tried when idiomatic Java naming is on.
			if (JavaTargetOptions.ConvertToIdiomaticJavaNaming) {
				found = fieldsByName.Find(JavaTargetOptions.UpperFirstCharacter(memberName));
				if (found != null) {
					if (candidates == null) {
						candidates = new List<FieldEntry>();
					}
					
					candidates.AddRange(found);
				}
			}
			
			if (candidates != null) {
				foreach (FieldEntry candidate in candidates) {
					if (!isIndexed || candidate.Type.IsIndexable) {
						if (!hasArguments || candidate.Type.IsDelegate || candidate.Type.IsArray || candidate.Type.IsIndexable) {
							bool nameMatches = candidate.Name == memberName;
							if (!nameMatches) {
								nameMatches = candidate.HasQualifiedName && CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(candidate.Name) == memberName;
							}
							
							if (!nameMatches && candidate.HasAlias) {
								nameMatches = candidate.Alias == memberName;
							}
							
							if (nameMatches) {
								// A static or constant field matches when the qualifier names its
								// declaring type, as in "Config.MAX".
								if (candidate.IsStatic || candidate.IsConstant) {
									if (NameMatching.IsMatch(qualifier, candidate.DeclaringTypeFullName)) {
										fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isIndexed, hasArguments));
										return candidate;
									}
								}
								
								// Instance fields match when the qualifier's resolved type matches
								// the declaring type.
								if ((!candidate.IsStatic && !candidate.IsConstant) || matchStaticByResolvedType) {
									if (qualifierType == null) {
										qualifierType = ExpressionTypes.GetExpressionTypeName(qualifier, false);
									}
									
									if (qualifierType.Length > 0 && NameMatching.IsMatch(qualifierType, candidate.DeclaringTypeFullName)) {
										fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isIndexed, hasArguments));
										return candidate;
									}
								}
							}
						}
					}
				}
			}
		}
		
		// The miss is cached along with its flags until ClearLookupCaches.
		fieldLookupCache.Add(cacheKey, new FieldLookupResult(null, isIndexed, hasArguments));
		return null;
	}
	
	/// <summary>
	/// Collects the full names of a type's base class chain. After each class in the chain, it adds
	/// the names reachable through that class's base references.
	/// </summary>
	internal static List<String> GetBaseTypeNames(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		List<String> names = new List<String>();
		foreach (BaseTypeEntry entry in GetTypeHierarchy(typeName, typeParameterCount, types)) {
			names.Add(entry.TypeInfo.FullName);
			AddBaseTypeNames(entry.TypeInfo.BaseTypeReferences, names);
		}
		
		return names;
	}
	
	/// <summary>
	/// Adds each base reference's resolved full name and then recurses into that type's own
	/// references. A name already present stops the recursion, which keeps cycles from repeating;
	/// an unresolved reference is added by its written full name without a duplicate check.
	/// </summary>
	internal static void AddBaseTypeNames(List<TypeReference> references, List<String> names) {
		if (references == null) {
			return;
		}
		
		foreach (TypeReference reference in references) {
			String foundName;
			// The reference's own scope and imports are passed so that names are resolved as they
			// were written at the declaration site.
			TypeEntry type = ProjectLookup.GetTypeInfo(reference.FullName, reference.TypeParameterCount, out foundName, reference.Scope, reference.Imports);
			if (type != null) {
				if (!names.Contains(foundName)) {
					names.Add(foundName);
					AddBaseTypeNames(type.BaseTypeReferences, names);
				}
			}
			else {
				names.Add(reference.FullName);
			}
		}
	}
	
	/// <summary>
	/// Lazily yields the named type and then each base class up the BaseClass chain, skipping
	/// struct entries. The walk ends when no entry matches, when there is no base class, or when a
	/// key and count pair repeats.
	/// </summary>
	internal static IEnumerable<BaseTypeEntry> GetTypeHierarchy(String typeName, int typeParameterCount, Dictionary<String, List<TypeEntry>> types) {
		// Being an iterator, this clear runs when enumeration starts, not when the method is
		// called. The set is static, so it is shared by every enumeration in progress.
		visitedBaseTypes.Clear();
		String key = TypeNameParser.GetLookupKey(typeName);
		String fullName = typeName;
		String scope = ConversionContext.CurrentScopeName;
		int count = typeParameterCount;
		List<List<String>> imports = ProjectTypes.ProjectTypeNames;
		bool searching = true;
		while (searching) {
			searching = false;
			TypeEntry found = null;
			if (types.ContainsKey(key)) {
				foreach (TypeEntry type in types[key]) {
					// The first non-struct entry in the bucket with the same type parameter count
					// whose name matches in the current scope and imports wins.
					if (type.Kind != TypeKind.StructType && count == type.TypeParameterCount && NameMatching.IsMatch(fullName, type.FullName, scope, imports)) {
						found = type;
						break;
					}
				}
			}
			
			// With searching already false, continue ends the loop, so an unresolved type or base
			// class ends the enumeration.
			if (found == null) {
				continue;
			}
			
			yield return new BaseTypeEntry(found, fullName, key, scope, imports);
			
			// The visited key combines name and arity, for example "Base-1", so Base and Base<T>
			// are tracked separately.
			visitedBaseTypes.Add(key + "-" + count.ToString());
			if (found.BaseClass != null) {
				key = found.BaseClass.SimpleName;
				count = found.BaseClass.TypeParameterCount;
				// A base class already visited stops the walk, which guards against a cyclic
				// chain.
				if (visitedBaseTypes.Contains(key + "-" + count.ToString())) {
					yield break;
				}
				
				searching = true;
				fullName = found.BaseClass.FullName;
				scope = found.BaseClass.Scope;
				imports = found.BaseClass.Imports;
			}
		}
	}
	
	/// <summary>
	/// Copies the members of a base class and its ancestors into the current class's tables.
	/// Interfaces and a class naming itself as its base are skipped.
	/// </summary>
	internal static void InheritBaseMembers(String baseTypeName, String baseTypeShortName, String baseTypeArguments, Dictionary<String, List<TypeEntry>> types, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, Dictionary<String, List<NestedTypeEntry>> nestedTypesByType, List<NestedTypeEntry> allNestedTypes) {
		TypeEntry currentType = GetCurrentTypeInfo(types);
		if (currentType == null || currentType.Kind == TypeKind.InterfaceType) {
			return;
		}
		
		// A base with the same short name as the current type is ignored.
		if (currentType.Name == baseTypeShortName) {
			return;
		}
		
		String currentNamespace = ConversionContext.CurrentNamespace;
		String outerTypeNames = ConversionContext.CurrentOuterTypeNames;
		int typeArgumentCount;
		List<String> typeArguments;
		// The argument count chooses the generic base with the matching arity. For example,
		// "<String, Integer>" gives 2 and the list String, Integer.
		if (baseTypeArguments.Length > 0) {
			typeArgumentCount = GenericTypeFunctions.CountTypeArguments(baseTypeArguments);
			typeArguments = GenericTypeFunctions.GetTypeArguments(baseTypeArguments);
		}
		else {
			typeArgumentCount = 0;
			typeArguments = null;
		}
		
		bool isFirst = true;
		List<String> typeParameters;
		foreach (BaseTypeEntry entry in GetTypeHierarchy(baseTypeName, typeArgumentCount, types)) {
			// Only the direct base receives type argument substitution. For example, with class
			// Foo extending Base<String>, a Base field of type T is copied in as String.
			if (isFirst) {
				typeParameters = GenericTypeFunctions.GetTypeArguments(entry.TypeInfo.TypeParameters);
				isFirst = false;
			}
			else {
				// Deeper ancestors are copied with their declared types, because their parameters
				// are not related to the given arguments.
				typeParameters = null;
				typeArguments = null;
			}
			
			CopyMembers(entry.TypeInfo.FullName, typeParameters, typeArguments, currentType.Name, currentType.IsStaticClass, outerTypeNames, currentNamespace, fieldsByType, fieldsByName, methodsByType, methodsByName, nestedTypesByType, allNestedTypes);
		}
	}
	
	/// <summary>
	/// Interface counterpart of InheritBaseMembers. It runs only when the current type is an
	/// interface, and it copies the members of the single named base interface without type
	/// substitution.
	/// </summary>
	internal static void InheritInterfaceMembers(String baseTypeName, String baseTypeShortName, String baseTypeArguments, Dictionary<String, List<TypeEntry>> types, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, Dictionary<String, List<NestedTypeEntry>> nestedTypesByType, List<NestedTypeEntry> allNestedTypes) {
		TypeEntry currentType = GetCurrentTypeInfo(types);
		if (currentType == null || currentType.Kind != TypeKind.InterfaceType) {
			return;
		}
		
		if (currentType.Name == baseTypeShortName) {
			return;
		}
		
		// The arity taken from baseTypeArguments picks among generic overloads of the base
		// interface name.
		int typeArgumentCount = GenericTypeFunctions.CountTypeArguments(baseTypeArguments);
		TypeEntry baseType = GetTypeInfo(baseTypeName, typeArgumentCount, types);
		if (baseType == null) {
			return;
		}
		
		String currentNamespace = ConversionContext.CurrentNamespace;
		String outerTypeNames = ConversionContext.CurrentOuterTypeNames;
		if (baseTypeArguments.Length > 0) {
			GenericTypeFunctions.GetTypeArguments(baseTypeArguments);
		}
		
		// No type parameters or arguments are passed, so member types are copied as declared.
		CopyMembers(baseType.FullName, null, null, currentType.Name, currentType.IsStaticClass, outerTypeNames, currentNamespace, fieldsByType, fieldsByName, methodsByType, methodsByName, nestedTypesByType, allNestedTypes);
	}
	
	/// <summary>
	/// Replaces a member type that is exactly one of the base's type parameters with the argument
	/// in the same position. It only acts when both lists are present and equal in length.
	/// Composite types such as List&lt;T&gt; are left as they are.
	/// </summary>
	private static void SubstituteTypeParameter(ref TypeDescriptor type, List<String> typeParameters, List<String> typeArguments) {
		if (typeParameters != null && typeArguments != null && typeParameters.Count == typeArguments.Count) {
			for (int index = 0; index < typeParameters.Count; index++) {
				if (type.TypeName == typeParameters[index]) {
					String typeName, typeArgumentList, arraySuffix;
					TypeNameParser.SplitTypeName(typeArguments[index], out typeName, out typeArgumentList, out arraySuffix);
					TargetLanguage.ConvertTypeName(typeName);
					// The replacement is a new descriptor in the current namespace, with empty
					// generic info and both flags false. So a substituted type no longer counts as
					// a type parameter.
					type = new TypeDescriptor(typeName, ConversionContext.CurrentNamespace, typeArgumentList, arraySuffix, false, new GenericInfo(), false);
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Adds copies of a base type's nested types, fields and methods to the current type's entries.
	/// Each copy is re-homed to the declaring type and has the base name appended to its
	/// InheritedFrom chain. Members the base itself inherited are copied along with its own
	/// non-private ones, so chains of inheritance carry through.
	/// </summary>
	private static void CopyMembers(String baseTypeFullName, List<String> typeParameters, List<String> typeArguments, String declaringTypeName, bool declaringTypeIsStatic, String outerTypeNames, String declaringNamespace, Dictionary<String, List<FieldEntry>> fieldsByType, NameIndex<FieldEntry> fieldsByName, Dictionary<String, List<MethodEntry>> methodsByType, NameIndex<MethodEntry> methodsByName, Dictionary<String, List<NestedTypeEntry>> nestedTypesByType, List<NestedTypeEntry> allNestedTypes) {
		int typeParameterCount = typeParameters == null ? 0 : typeParameters.Count;
		// Does nothing unless the base type is known with the arity implied by the type parameters
		// (0 when none).
		if (!ProjectLookup.TypeExists(baseTypeFullName, typeParameterCount)) {
			return;
		}
		
		String currentTypeName = ConversionContext.CurrentTypeName;
		// The declaring full name joins namespace, outer types and type name with dots. For
		// example, App, Outer and Inner give "App.Outer.Inner", and with no namespace or outer
		// types it is just "Inner".
		String declaringTypeFullName = (declaringNamespace.Length > 0 ? declaringNamespace + "." : "") + (outerTypeNames.Length > 0 ? outerTypeNames + "." : "") + declaringTypeName;
		
		List<NestedTypeEntry> visibleNestedTypes = null;
		List<NestedTypeEntry> inheritedNestedTypes = null;
		List<NestedTypeEntry> baseNestedTypes = null;
		if (nestedTypesByType.ContainsKey(baseTypeFullName)) {
			baseNestedTypes = nestedTypesByType[baseTypeFullName];
		}
		
		// The base's nested types are split into entries it inherited and its own non-private
		// ones. Private ones are never copied.
		if (baseNestedTypes != null) {
			foreach (NestedTypeEntry nestedType in baseNestedTypes) {
				if (nestedType.IsInherited) {
					if (inheritedNestedTypes == null) {
						inheritedNestedTypes = new List<NestedTypeEntry>();
					}
					
					inheritedNestedTypes.Add(nestedType);
				}
				else if (!nestedType.IsPrivate) {
					if (visibleNestedTypes == null) {
						visibleNestedTypes = new List<NestedTypeEntry>();
					}
					
					visibleNestedTypes.Add(nestedType);
				}
			}
		}
		
		// Inherited nested types are recorded under the current type but not added to
		// allNestedTypes.
		if (inheritedNestedTypes != null) {
			foreach (NestedTypeEntry nestedType in inheritedNestedTypes) {
				NestedTypeEntry copy = nestedType.Copy;
				copy.DeclaringTypeFullName = declaringTypeFullName;
				copy.InheritedFrom = copy.InheritedFrom + ";" + baseTypeFullName;
				if (!nestedTypesByType.ContainsKey(currentTypeName)) {
					nestedTypesByType.Add(currentTypeName, new List<NestedTypeEntry>());
				}
				
				// The Contains check uses the entry type's equality, so a copy that equals an
				// existing entry is not added twice.
				if (!nestedTypesByType[currentTypeName].Contains(copy)) {
					nestedTypesByType[currentTypeName].Add(copy);
				}
			}
		}
		
		// The base's own visible nested types are also appended to allNestedTypes, without a
		// duplicate check there.
		if (visibleNestedTypes != null) {
			foreach (NestedTypeEntry nestedType in visibleNestedTypes) {
				NestedTypeEntry copy = nestedType.Copy;
				copy.DeclaringTypeFullName = declaringTypeFullName;
				copy.InheritedFrom = copy.InheritedFrom + ";" + baseTypeFullName;
				if (!nestedTypesByType.ContainsKey(currentTypeName)) {
					nestedTypesByType.Add(currentTypeName, new List<NestedTypeEntry>());
				}
				
				if (!nestedTypesByType[currentTypeName].Contains(copy)) {
					nestedTypesByType[currentTypeName].Add(copy);
				}
				
				// Each visible copy is appended here, even when an equal entry was already present
				// in the current type's list.
				allNestedTypes.Add(copy);
			}
		}
		
		List<FieldEntry> visibleFields = null;
		List<FieldEntry> inheritedFields = null;
		List<FieldEntry> baseFields = null;
		if (fieldsByType.ContainsKey(baseTypeFullName)) {
			baseFields = fieldsByType[baseTypeFullName];
		}
		
		// Fields follow the same split: entries the base inherited versus its own non-private
		// fields.
		if (baseFields != null) {
			foreach (FieldEntry field in baseFields) {
				if (field.IsInherited) {
					if (inheritedFields == null) {
						inheritedFields = new List<FieldEntry>();
					}
					
					inheritedFields.Add(field);
				}
				else if (!field.IsPrivate) {
					if (visibleFields == null) {
						visibleFields = new List<FieldEntry>();
					}
					
					visibleFields.Add(field);
				}
			}
		}
		
		if (inheritedFields != null) {
			foreach (FieldEntry field in inheritedFields) {
				FieldEntry copy = field.Copy;
				copy.DeclaringTypeName = declaringTypeName;
				copy.Namespace = declaringNamespace;
				copy.DeclaringTypeFullName = declaringTypeFullName;
				copy.DeclaringTypeIsStatic = declaringTypeIsStatic;
				// InheritedFrom grows by one ";Base" segment per copy, so a field passed down two
				// levels carries both base names.
				copy.InheritedFrom = copy.InheritedFrom + ";" + baseTypeFullName;
				// Field types that are bare type parameters take the supplied type arguments.
				SubstituteTypeParameter(ref copy.Type, typeParameters, typeArguments);
				if (!fieldsByType.ContainsKey(currentTypeName)) {
					fieldsByType.Add(currentTypeName, new List<FieldEntry>());
				}
				
				if (!fieldsByType[currentTypeName].Contains(copy)) {
					fieldsByType[currentTypeName].Add(copy);
				}
			}
		}
		
		if (visibleFields != null) {
			foreach (FieldEntry field in visibleFields) {
				FieldEntry copy = field.Copy;
				copy.DeclaringTypeName = declaringTypeName;
				copy.Namespace = declaringNamespace;
				copy.DeclaringTypeFullName = declaringTypeFullName;
				copy.DeclaringTypeIsStatic = declaringTypeIsStatic;
				copy.InheritedFrom = copy.InheritedFrom + ";" + baseTypeFullName;
				SubstituteTypeParameter(ref copy.Type, typeParameters, typeArguments);
				if (!fieldsByType.ContainsKey(currentTypeName)) {
					fieldsByType.Add(currentTypeName, new List<FieldEntry>());
				}
				
				if (!fieldsByType[currentTypeName].Contains(copy)) {
					fieldsByType[currentTypeName].Add(copy);
				}
				
				// Only the base's own visible fields are added to the name index; inherited ones
				// are reachable through the per-type table.
				fieldsByName.Add(copy, copy.Name);
			}
		}
		
		List<MethodEntry> visibleMethods = null;
		List<MethodEntry> inheritedMethods = null;
		List<MethodEntry> baseMethods = null;
		if (methodsByType.ContainsKey(baseTypeFullName)) {
			baseMethods = methodsByType[baseTypeFullName];
		}
		
		if (baseMethods != null) {
			foreach (MethodEntry method in baseMethods) {
				// Constructors and private methods are never copied.
				if (!method.IsConstructor && !method.IsPrivate) {
					// A base method counts as overridden, and is skipped, when the current type
					// already has a method with the same name, parameter count and static flag.
					// Parameter types are not compared.
					if (methodsByType.ContainsKey(currentTypeName)) {
						bool isOverridden = false;
						foreach (MethodEntry existing in methodsByType[currentTypeName]) {
							if (existing.ParameterCount == method.ParameterCount && existing.IsStatic == method.IsStatic && existing.Name == method.Name) {
								isOverridden = true;
								break;
							}
						}
						
						if (isOverridden) {
							continue;
						}
					}
					
					// The inner private check repeats the outer condition, so every method
					// reaching it is classed as either inherited by the base or declared by it.
					if (method.IsInherited) {
						if (inheritedMethods == null) {
							inheritedMethods = new List<MethodEntry>();
						}
						
						inheritedMethods.Add(method);
					}
					else if (!method.IsPrivate) {
						if (visibleMethods == null) {
							visibleMethods = new List<MethodEntry>();
						}
						
						visibleMethods.Add(method);
					}
				}
			}
		}
		
		if (inheritedMethods != null) {
			foreach (MethodEntry method in inheritedMethods) {
				MethodEntry copy = method.Copy;
				copy.DeclaringTypeName = declaringTypeName;
				copy.Namespace = declaringNamespace;
				copy.DeclaringTypeFullName = declaringTypeFullName;
				copy.DeclaringTypeIsStatic = declaringTypeIsStatic;
				copy.InheritedFrom = copy.InheritedFrom + ";" + baseTypeFullName;
				if (copy.ReturnType != null) {
					SubstituteTypeParameter(ref copy.ReturnType, typeParameters, typeArguments);
				}
				
				if (!methodsByType.ContainsKey(currentTypeName)) {
					methodsByType.Add(currentTypeName, new List<MethodEntry>());
				}
				
				if (!methodsByType[currentTypeName].Contains(copy)) {
					methodsByType[currentTypeName].Add(copy);
				}
			}
		}
		
		if (visibleMethods != null) {
			foreach (MethodEntry method in visibleMethods) {
				MethodEntry copy = method.Copy;
				copy.DeclaringTypeName = declaringTypeName;
				copy.Namespace = declaringNamespace;
				copy.DeclaringTypeFullName = declaringTypeFullName;
				copy.DeclaringTypeIsStatic = declaringTypeIsStatic;
				copy.InheritedFrom = copy.InheritedFrom + ";" + baseTypeFullName;
				if (copy.ReturnType != null) {
					SubstituteTypeParameter(ref copy.ReturnType, typeParameters, typeArguments);
				}
				
				if (!methodsByType.ContainsKey(currentTypeName)) {
					methodsByType.Add(currentTypeName, new List<MethodEntry>());
				}
				
				if (!methodsByType[currentTypeName].Contains(copy)) {
					methodsByType[currentTypeName].Add(copy);
				}
				
				// As with fields, only the base's own visible methods go into the name index.
				methodsByName.Add(copy, copy.Name);
			}
		}
	}
	
	/// <summary>
	/// GetMethod results, misses included, keyed by the exact expression text.
	/// </summary>
	private static Dictionary<String, MethodLookupResult> methodLookupCache = new Dictionary<String, MethodLookupResult>();
	private static Dictionary<String, FieldLookupResult> fieldLookupCache = new Dictionary<String, FieldLookupResult>();
	/// <summary>
	/// Current-type member caches keyed by the name as written, including any this. or base.
	/// prefix.
	/// </summary>
	private static Dictionary<String, FieldEntry> currentTypeFieldCache = new Dictionary<String, FieldEntry>();
	private static Dictionary<String, MethodEntry> currentTypeMethodCache = new Dictionary<String, MethodEntry>();
	/// <summary>
	/// Platform names recognized by IsSystemName. Neither clear method empties this set.
	/// </summary>
	private static HashSet<String> systemNames = new HashSet<String>();
	/// <summary>
	/// Name and arity pairs already yielded by GetTypeHierarchy in the current walk.
	/// </summary>
	private static HashSet<String> visitedBaseTypes = new HashSet<String>();
	
	/// <summary>
	/// A cached GetMethod outcome. It holds the flags along with the method so that a cache hit can
	/// restore the out parameters.
	/// </summary>
	private class MethodLookupResult {
		internal MethodEntry Method;
		internal bool IsIndexed;
		internal bool HasArguments;
		
		internal MethodLookupResult(MethodEntry method, bool isIndexed, bool hasArguments) {
			Method = method;
			IsIndexed = isIndexed;
			HasArguments = hasArguments;
		}
	}
	
	/// <summary>
	/// A cached GetField outcome, with the same flags as MethodLookupResult; a null Field records a
	/// miss.
	/// </summary>
	private class FieldLookupResult {
		internal FieldEntry Field;
		internal bool IsIndexed;
		internal bool HasArguments;
		
		internal FieldLookupResult(FieldEntry field, bool isIndexed, bool hasArguments) {
			Field = field;
			IsIndexed = isIndexed;
			HasArguments = hasArguments;
		}
	}
}
