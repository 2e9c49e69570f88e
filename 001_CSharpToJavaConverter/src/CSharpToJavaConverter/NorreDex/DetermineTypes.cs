/*
 * Gathers type, enum and field facts from C# source lines and answers lookups against them for the
 * rest of the converter. SearchCodeForHints scans the lines once per call, tracking braces for
 * namespaces, types, interfaces and member bodies. Depending on the PassType, it records type
 * definitions, enum names, base types, members, events or using directives. The query methods read
 * the same static collections, mostly by forwarding DtTypes to TypeLookup, and Clear empties that
 * state between runs. A BaseClasses pass finds a class's TypeDefinition only if an earlier Define
 * pass, or a caller through Types, has added it.
 */
using System;
using System.Collections.Generic;

namespace CSharpToJavaConverter.NorreDex {
	/// <summary>
	/// Every collection here is static, so all scans and lookups in the process share one set of
	/// gathered facts.
	/// </summary>
	internal static class DetermineTypes {
		/// <summary>
		/// Returns the live dictionary rather than a copy, so callers that change it change the
		/// state seen by every lookup. Values are always null; only the keys are used, as a set of
		/// enum names.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, string> EnumNames {
			get {
				return DtEnumNames;
			}
		}
		/// <summary>
		/// Keyed by the qualified scope that declared the enums. Each Define-pass enum header in
		/// that scope appends its name to the list.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> ScopedEnumNames {
			get {
				return DtScopedEnumNames;
			}
		}
		/// <summary>
		/// Without this call, types, enums and fields from an earlier run stay registered and take
		/// part in later lookups.
		/// </summary>
		internal static void Clear() {
			DtTypes.Clear();
			NameCounts.Clear();
			DtEnumNames.Clear();
			DtScopedEnumNames.Clear();
			DtFlagsEnumNames.Clear();
			FieldsByName.Clear();
			FieldsByScope.Clear();
		}
		/// <summary>
		/// Keys are short type names. Each list holds every definition sharing that short name, for
		/// example classes of the same name in different namespaces.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TypeDefinition>> Types {
			get {
				return DtTypes;
			}
		}
		/// <summary>
		/// Searches in two stages. First it checks fields registered under the current qualified
		/// scope with the same scope level and base name. Such a field is accepted outright when
		/// name is no longer than its base name; otherwise ArrayNames.Matches must agree with the
		/// field's FullName. Next it checks every field with that base name at the same level in
		/// any scope. The first hit in list order wins, and null means no match.
		/// </summary>
		private static FieldDefinition MostMatchingField(string name, int scopeLevel) {
			string baseName = IdentifierFunctions.BaseName(name);

			// Only MembersInClasses.AddDelegate, which receives both field maps, fills these in
			// the shown code, so the scoped search runs only once delegates have been registered.
			if (FieldsByScope.Count > 0) {
				string scope = CurrentNamespace.QualifiedName;
				if (FieldsByScope.ContainsKey(scope)) {
					foreach (FieldDefinition field in FieldsByScope[scope]) {
						if (field.ScopeLevel == scopeLevel && field.Name == baseName) {
							if (name.Length == baseName.Length) {
								return field;
							} else if (ArrayNames.Matches(name, field.FullName)) {
								return field;
							}
						}
					}
				}
			}

			// This fallback ignores scope, so a field with the same base name and level in another
			// type can still match here.
			if (FieldsByName.ContainsKey(baseName)) {
				foreach (FieldDefinition field in FieldsByName[baseName]) {
					if (field.ScopeLevel == scopeLevel) {
						if (field.FullName == name || ArrayNames.Matches(name, field.FullName)) {
							return field;
						}
					}
				}
			}

			return null;
		}
		internal static bool IsField(string name, int scopeLevel) {
			string fullName;
			return IsField(name, scopeLevel, out fullName);
		}

		/// <summary>
		/// fullName is set to an empty string on a miss, so callers always get an assigned value.
		/// </summary>
		internal static bool IsField(string name, int scopeLevel, out string fullName) {
			FieldDefinition field = MostMatchingField(name, scopeLevel);
			if (field != null) {
				fullName = field.FullName;
				return true;
			} else {
				fullName = "";
				return false;
			}
		}

		internal static FieldDefinition FindField(string name, int scopeLevel) {
			return MostMatchingField(name, scopeLevel);
		}
		/// <summary>
		/// The key is the current qualified scope joined to the name with a dot, or the bare name
		/// at top level. For example, scope "App.Shape" and name "Color" give "App.Shape.Color".
		/// Only the first registration of a key is kept, and the flags entry is added only together
		/// with that first registration.
		/// </summary>
		private static void SaveEnumName(string name, bool isFlags) {
			string scope = CurrentNamespace.QualifiedName;
			if (scope.Length > 0) {
				if (!DtEnumNames.ContainsKey(scope + "." + name)) {
					DtEnumNames.Add(scope + "." + name, null);
					if (isFlags) {
						DtFlagsEnumNames.Add(scope + "." + name, null);
					}
				}
			} else if (!DtEnumNames.ContainsKey(name)) {
				DtEnumNames.Add(name, null);
				if (isFlags) {
					DtFlagsEnumNames.Add(name, null);
				}
			}
		}

		/// <summary>
		/// The flags key uses the same format as SaveEnumName, so IsFlagsEnum finds flags enums
		/// whichever way they were saved. The ContainsKey guard prevents a duplicate-key exception
		/// when the same enum is seen again.
		/// </summary>
		private static void SaveScopedEnumName(string name, bool isFlags) {
			string scope = CurrentNamespace.QualifiedName;
			if (!DtScopedEnumNames.ContainsKey(scope))
				DtScopedEnumNames.Add(scope, new System.Collections.Generic.List<string>());
			DtScopedEnumNames[scope].Add(name);
			string flagsKey = (scope.Length > 0 ? scope + "." + name : name);
			if (isFlags && !DtFlagsEnumNames.ContainsKey(flagsKey)) {
				DtFlagsEnumNames.Add(flagsKey, null);
			}
		}
		/// <summary>
		/// Returns false for anything that is not a simple word or not a known type; only a found
		/// TypeDefinition of StructType gives true.
		/// </summary>
		internal static bool IsStructure(string name) {
			if (Identifiers.IsSimpleWord(name)) {
				TypeDefinition type;
				if (IsKnownType(name, out type)) {
					return (type.Kind == TypeKind.StructType);
				}
			}
			return false;
		}
		internal static bool IsEnumeration(string name) {
			if (Identifiers.IsSimpleWord(name)) {
				TypeDefinition type;
				if (IsKnownType(name, out type)) {
					return (type.Kind == TypeKind.EnumType);
				}
			}
			return false;
		}
		/// <summary>
		/// An exact key match is tried first. After that, every stored key is compared with
		/// ArrayNames.Matches in a linear scan.
		/// </summary>
		internal static bool IsFlagsEnum(string name) {
			if (!Identifiers.IsSimpleWord(name)) {
				return false;
			}
			if (DtFlagsEnumNames.ContainsKey(name)) {
				return true;
			} else {
				foreach (string key in DtFlagsEnumNames.Keys) {
					if (ArrayNames.Matches(name, key)) {
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// Returns true as soon as TextSearch.IndexOfWord finds the name of any variable in text,
		/// searching from position 0. The list order only decides which names are checked first.
		/// </summary>
		internal static bool VariableNameStartsOneOf(string text, System.Collections.Generic.List<Variable> variables) {
			for (int index = 0; index < variables.Count; ++index) {
				if (TextSearch.IndexOfWord(text, variables[index].Name, 0, false, true) > -1)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Appends each matching variable to found at most once, in the order of variables. Entries
		/// already in found stay where they are.
		/// </summary>
		internal static void GetVarsStartingWithOneOf(string text, System.Collections.Generic.List<Variable> variables, System.Collections.Generic.List<Variable> found) {
			for (int index = 0; index < variables.Count; ++index) {
				if (TextSearch.IndexOfWord(text, variables[index].Name, 0, false, true) > -1) {
					if (!found.Contains(variables[index])) {
						found.Add(variables[index]);
					}
				}
			}
		}
		/// <summary>
		/// Applies only to a new-array initializer whose Name and TypeName both equal variableName,
		/// or both equal varType, and where that identifier does not occur in text. The
		/// variableName test runs first, so when both tests would pass, Keywords.Array wins over
		/// Keywords.ObjectArray. In every other case the initializer's own Name comes back.
		/// </summary>
		internal static string ConvertNewArrayToArrayInitializer(string text, ArrayInitializer arrayInit, string variableName, string varType) {
			if (arrayInit.IsNew) {
				if (arrayInit.Name == variableName && TextSearch.IndexOfIdentifier(text, variableName, 0, false, true) == -1 && arrayInit.TypeName == variableName) {
					return Keywords.Array;
				}
				if (arrayInit.Name == varType && TextSearch.IndexOfIdentifier(text, varType, 0, false, true) == -1 && arrayInit.TypeName == varType) {
					return Keywords.ObjectArray;
				}
				return arrayInit.Name;
			}
			return arrayInit.Name;
		}
		/// <summary>
		/// Scope tracking runs the same way on every pass, so qualified names agree between passes;
		/// the pass only decides which registries get written. With startsInBody, the body depth
		/// starts at 1, so the first unmatched closing brace ends that body.
		/// </summary>
		internal static void SearchCodeForHints(System.Collections.Generic.List<string> lines, PassType pass, bool startsInBody, string traceName) {
			// Clears scope state left from an earlier scan. The finally block resets Processing
			// even when the scan is cancelled or fails.
			CurrentNamespace.Reset();
			CurrentNamespace.Processing = true;
			// Holds one TypeScope per open class or struct. A scope is popped when its brace depth
			// returns to 0. Interfaces are tracked instead by a single flag and counter, so only
			// one interface level is followed at a time.
			System.Collections.Generic.Stack<TypeScope> typeScopes = new System.Collections.Generic.Stack<TypeScope>();
			bool inBody = startsInBody;
			int bodyBraceDepth = 0;
			if (startsInBody)
				bodyBraceDepth = 1;
			// Alias map local to this call. It is filled from using-alias lines and applied to
			// every later line; when the same alias appears twice, the first mapping is kept.
			System.Collections.Generic.Dictionary<string, string> aliases = new System.Collections.Generic.Dictionary<string, string>();
			bool inEnum = false;
			bool isFlags = false;
			System.Collections.Generic.Stack<NamespaceScope> namespaceScopes = new System.Collections.Generic.Stack<NamespaceScope>();
			bool inInterface = false;
			int interfaceBraceDepth = 0;
			string interfaceName = "";
			ConversionState.CurrentlyConvertingCode = true;
			DeclaredNames.Begin();
			try {
				for (int lineIndex = 0; lineIndex < lines.Count; ++lineIndex) {
					// Returning here still runs the finally block, so the conversion flags are
					// reset on cancellation.
					if (!Cancellation.Suppressed && Cancellation.Requested)
						return;

					string line = lines[lineIndex].TrimEnd('\r');
					// Any exception from a single line is discarded and the scan moves to the next
					// line. In that case the isFlags reset at the end of the loop body does not
					// run.
					try {
						// Lines reading exactly "ignore" are skipped before tracing and before any
						// brace counting.
						if (line == "ignore") {
							continue;
						}

						Trace.Add(line, "AcquireCodeDetailsPass(" + pass.ToString() + ")", traceName, false); // traceName only labels the trace output

						// ignore blank lines and comment lines
						if (line.Trim().Length == 0 || StringFunctions.StartsWith(line.TrimStart(), Tokens.LineComment)) {
							continue;
						}

						// remove line comment if any
						string lineComment;
						// The trailing comment is split off into lineComment, which is later
						// handed to CharacterFunctions.ProcessLine by reference.
						IdentifierFunctions.ExtractLineComment(ref line, out lineComment);
						ConversionState.OriginalLine = line;

						string trimmed = line.Trim();
						// Lines made only of ')' and ';' characters, such as ");", carry no
						// declaration and are skipped.
						if ((trimmed.Trim(new char[] { ')', ';' })).Length == 0) {
							continue;
						}

						// The flags attribute is kept until the next classified line, so it
						// applies to a header on the same line or on a following line.
						if (StringFunctions.StartsWith(trimmed, '[')) {
							// OR-ing with the previous value keeps the flag set across several
							// attribute lines, for example "[Serializable]" after "[Flags]". The
							// search matches whole words, either "Flags" or "FlagsAttribute".
							isFlags = isFlags || (TextSearch.IndexOfWord(trimmed, "Flags", 0, false, true) > -1) || (TextSearch.IndexOfWord(trimmed, "FlagsAttribute", 0, false, true) > -1);
							// remove starting attribute info
							LineAnalysis.RemoveAttributes(ref line);
							trimmed = line.Trim();
							if (trimmed.Length == 0) {
								// if all there was in the line apart from attributes and/or line comment, continue to next line
								continue;
							}
						} else if (StringFunctions.StartsWith(trimmed, '#')) {
							// get rid of any preprocessor directives
							continue;
						}

						// A lone opening brace raises every active depth at once, so each counter
						// measures nesting relative to the start of its own scope. Example: after
						// "class A" the TypeScope depth is 0; "{" makes it 1, and the matching "}"
						// brings it back to 0 and pops it.
						if (trimmed == "{") {
							if (typeScopes.Count > 0)
								++typeScopes.Peek().BraceDepth;
							if (inBody)
								++bodyBraceDepth;
							if (inInterface)
								++interfaceBraceDepth;
							if (namespaceScopes.Count > 0)
								++namespaceScopes.Peek().BraceDepth;
							continue;
						}

						// Any closing brace ends enum mode. Each active counter is then lowered in
						// this order: type, body, interface, namespace. Braces inside a method
						// also move the type's counter, which stays balanced because the opening
						// braces raised it too.
						if (LineAnalysis.IsClosingBrace(trimmed)) {
							if (inEnum)
								inEnum = false;
							if (typeScopes.Count > 0) {
								--typeScopes.Peek().BraceDepth;
								if (typeScopes.Peek().BraceDepth == 0) {
									typeScopes.Pop();
									CurrentNamespace.Decrement();
								}
							}
							if (inBody) {
								--bodyBraceDepth;
								if (bodyBraceDepth == 0) {
									inBody = false;
								}
							}
							if (inInterface) {
								--interfaceBraceDepth;
								if (interfaceBraceDepth == 0) {
									inInterface = false;
									interfaceName = "";
									CurrentNamespace.Decrement();
								}
							}
							// A namespace is popped from both CurrentNamespace and the local stack
							// when its depth returns to 0.
							if (CurrentNamespace.Namespaces > 0) {
								namespaceScopes.Peek().BraceDepth--;
								if (namespaceScopes.Peek().BraceDepth == 0) {
									CurrentNamespace.PopNamespace();
									namespaceScopes.Pop();
								}
							}

							continue;
						}

						// Aliases are replaced before character processing and classification, so
						// alias-qualified names are seen with their full namespace.
						TypeLookup.ReplaceAliases(ref line, aliases);

						CharacterFunctions.ProcessLine(ref line, lines, lineIndex, ref lineComment);

						// Enum member lines are skipped until the closing brace that ends the
						// enum.
						if (inEnum)
							continue;

						// Inside an interface, DetermineStatementType is bypassed: delegate lines
						// are treated as events and every other line as a method header.
						bool isInterfaceMember = false;
						bool isInterfaceDelegate = false;
						if (inInterface) {
							if (Statements.IsDelegate(line)) {
								isInterfaceDelegate = true;
							} else {
								isInterfaceMember = true;
							}
						}

						bool isExpressionBodied = false;
						CodeTypes codeType;
						// Inside a body every line is Other. At depth 0 a line ending in ";" ends
						// the body, which closes an expression-bodied member. For example, "int X
						// =>" followed by "42;" makes the second line Other and then leaves the
						// body.
						if (inBody) {
							codeType = CodeTypes.Other;
							if (bodyBraceDepth == 0 && StringFunctions.EndsWith(line.TrimEnd(), ";")) {
								inBody = false;
							}
						} else if (isInterfaceMember) {
							codeType = CodeTypes.MethodHeader;
						} else if (isInterfaceDelegate) {
							codeType = CodeTypes.EventDeclaration;
						} else {
							bool isMemberLevel = LineAnalysis.IsMemberLevel(line, lines, lineIndex);

							// Only a member-level line that ends with "=>" counts here, meaning
							// the expression itself continues on the following lines.
							isExpressionBodied = (isMemberLevel && StringFunctions.EndsWith(line, "=>"));
							if (isExpressionBodied) {
								if (Statements.IsDelegate(line)) {
									codeType = CodeTypes.EventDeclaration;
								} else {
									codeType = CodeTypes.FileLevelDeclaration;
								}
								inBody = true;
								bodyBraceDepth = 0;
							} else {

								codeType = Statements.DetermineStatementType(line, isMemberLevel, CurrentNamespace.CurrentClassName());
								// When accessor splitting is on and the line has no "private set"
								// or "private get", GetSeperateSetGet may rewrite both the line
								// and its code type before the switch.
								if (codeType == CodeTypes.ShortHandProperty && ConversionOptions.SeparateAccessors && StringFunctions.IndexOf(line, "private set") == -1 && StringFunctions.IndexOf(line, "private get") == -1) {
									AssociatedProperties.GetSeperateSetGet(ref line, ref codeType, null);
								}
							}
						}

						// Each case writes only during its own pass. Scope pushes for classes,
						// structs, interfaces and namespaces happen on every pass, so qualified
						// names stay the same from pass to pass.
						switch (codeType) {
							case CodeTypes.ShortHandProperty:
								if (pass == PassType.Members)
									MembersInClasses.AddShortHandProperty(line, lines, lineIndex);
								break;
							case CodeTypes.DelegateDeclaration: {
									string delegateName = Statements.ExtractTypeName(line);
									if (delegateName.Length > 0 && pass == PassType.Define) {
										MembersInClasses.AddDelegate(line, delegateName, lines, lineIndex, FieldsByScope, FieldsByName);
									}
								}
								break;
							case CodeTypes.AbstractMethodHeader:
							case CodeTypes.MethodHeader:
								// Abstract headers and interface members have no body, so only
								// other method headers enter body mode. Body depth stays 0 until
								// the opening brace arrives.
								if (codeType == CodeTypes.MethodHeader && !inInterface) {
									inBody = true;
									bodyBraceDepth = 0;
								}
								if (pass == PassType.Define) {
									string returnType = Statements.ReturnType(line, false);
									// For an array-returning method that does not return a struct,
									// the last ']' and its matching '[' must both be found. A bare
									// Keywords.Array return type becomes an array of
									// Keywords.ObjectType before the bounds and variable are
									// stored.
									if (!Statements.ReturnsStruct(line) && Statements.ReturnsArray(line)) {
										int closeBracket = StringFunctions.LastIndexOf(line, ']');
										if (closeBracket > -1) {
											int openBracket = Brackets.MatchingOpen(line, closeBracket, BracketType.Square);
											if (openBracket > -1) {
												if (returnType == Keywords.Array) {
													returnType = TextSearch.ArrayOf(Keywords.ObjectType);
												}
												// get array declaration
												int arrayStart;
												int arrayEnd;
												Statements.ArrayBounds(line, true, out arrayStart, out arrayEnd);
												string arrayVariable = Statements.ArrayVariable(line);
												// save return type info
												ArrayReturnTypes.Add(arrayStart, arrayEnd, returnType, arrayVariable, false);
											}
										}
									}
									// A static method whose return type equals the current class
									// name is taken for a constructor and skipped. It counts as
									// public only when the trimmed line starts with the public
									// keyword.
									bool isStatic = TextSearch.IndexOfWord(line, Keywords.Static, 0, false, true) > -1;
									if (isStatic) {
										bool isConstructor = returnType == CurrentNamespace.CurrentClassName();
										if (!isConstructor) {
											bool isPublic = StringFunctions.StartsWith(line.TrimStart(), Keywords.Public);
											string staticArrayVariable = Statements.ArrayVariable(line);
											int staticStart;
											int staticEnd;
											Statements.ArrayBounds(line, false, out staticStart, out staticEnd);
											InheritanceChain.AddStaticMember(returnType, CurrentNamespace.QualifiedName, false, false, (staticArrayVariable.Length > 0), staticStart, staticEnd, isPublic, StringFunctions.EndsWith(staticArrayVariable, ']'));
										}
									}
								} else if (pass == PassType.Members) {
									MembersInClasses.AddMethod(line, inInterface, interfaceName, lines, lineIndex, codeType, DtTypes);
								}
								break;
							case CodeTypes.ClassHeader: {
									// The type is pushed before base types are handled, so
									// QualifiedName already includes this class when the base
									// information is recorded.
									string typeName = Statements.TypeNameFromClassHeader(line);
									List<string> typeParameters;
									Dictionary<string, List<string>> typeConstraints;
									Statements.GenericTypeList(line, out typeParameters, out typeConstraints);
									typeScopes.Push(new TypeScope());
									CurrentNamespace.PushType(typeName, typeParameters, typeConstraints);
									string baseClassName;
									List<TypeReference> interfaces;
									string baseNamespace;
									List<string> baseTypeArguments;
									List<string> otherBaseTypes;
									Statements.ParseTypeHeader(line, TypeKind.ClassType, out baseClassName, out interfaces, out baseNamespace, out baseTypeArguments, out otherBaseTypes);
									if (typeName.Length > 0) {
										if (otherBaseTypes != null) {
											List<string> baseTypes = new List<string>();
											foreach (string baseType in otherBaseTypes)
												baseTypes.Add(baseType);
											CurrentNamespace.AddBaseTypes(baseTypes);
										}
										if (baseClassName.Length > 0) {
											CurrentNamespace.SetBaseClass(baseClassName, baseNamespace);
											string baseShortName = IdentifierFunctions.BaseName(baseClassName);
											// Errors from registering user base classes and from
											// the type hierarchy are swallowed, so a bad base
											// reference does not stop the class from being
											// recorded.
											if (pass == PassType.UserBaseClassMembers) {
												try {
													MembersInClasses.AddUserBaseClass(baseClassName, baseShortName, baseNamespace);
												} catch {
												}
											} else if (pass == PassType.Define) {
												try {
													CurrentNamespace.BaseTypeArguments = baseTypeArguments;
													TypeHierarchy.Classes.AddBase(baseClassName, baseShortName, typeName);
													TypeHierarchy.AllTypes.AddBase(baseClassName, baseShortName, typeName);
												} catch {
												}
											} else if (pass == PassType.BaseClasses) {
												if (baseClassName.Length > 0) {
													TypeDefinition baseType = TypeLookup.FindCurrentType(DtTypes);
													if (baseType != null && baseType.Kind == TypeKind.ClassType) {
														AssociateClassWithNamespace.Add(baseClassName, baseNamespace);
														InheritanceChain.AddBaseClass(CurrentNamespace.QualifiedName, baseClassName);
													}
												}
											}
										}

										string qualifiedName = CurrentNamespace.QualifiedName;
										if (pass == PassType.Define) {
											bool isPublic = StringFunctions.StartsWith(line.TrimStart(), Keywords.Public);
											InheritanceChain.AddType(qualifiedName, isPublic);
											// An existing definition for the current scope is
											// reused, so repeated Define scans do not duplicate
											// it. A new definition is appended to the list for its
											// short name.
											TypeDefinition classType = TypeLookup.FindCurrentType(DtTypes);
											if (classType == null) {
												if (!DtTypes.ContainsKey(typeName)) {
													DtTypes.Add(typeName, new System.Collections.Generic.List<TypeDefinition>());
												}
												classType = new TypeDefinition(typeName, qualifiedName, TypeKind.ClassType, Statements.TypeModifiers(line));
												DtTypes[typeName].Add(classType);
											}
											DeclaredNames.AddType(CurrentNamespace.SourceFile, typeName, "");
										} else if (pass == PassType.BaseClasses) {
											// Fills in the definition made during a Define pass.
											// The generic name takes its arity from the count of
											// base type arguments, or 0 when there are none.
											TypeDefinition classType = TypeLookup.FindCurrentType(DtTypes);
											if (classType != null) {
												classType.Interfaces = interfaces;
												if (baseClassName.Length > 0) {
													string genericName;
													if (baseTypeArguments != null) {
														genericName = TypeRendering.GenericName(baseClassName, baseTypeArguments.Count);
													} else {
														genericName = TypeRendering.GenericName(baseClassName, 0);
													}
													classType.BaseType = new TypeReference(IdentifierFunctions.BaseName(baseClassName), baseClassName, genericName, baseNamespace);
												}
											}
										} else if (pass == PassType.Members) {
											// Non-static classes get an implicit "this" member
											// typed as the class itself. When a base class is
											// present, they also get a "super" member typed as
											// that base.
											bool isStaticClass = TextSearch.IndexOfWord(line, Keywords.Static, 0, false, true) > -1;
											if (!isStaticClass) {
												MembersInClasses.AddMember("this", typeName, true, "private", "", false, "", false, false, typeName, false, 0, false);
												if (baseClassName.Length > 0)
													MembersInClasses.AddMember("super", typeName, true, "private", "", false, "", false, false, baseClassName, false, 0, false);
											}
										}
									}
								}
								break;
							case CodeTypes.StructureHeader: {
									// Unlike a class, a struct is looked up and registered before
									// its scope is pushed. Its qualified name is therefore built
									// from the enclosing scope plus the struct name.
									string structName = Statements.TypeNameFromStructHeader(line);
									if (structName.Length > 0) {
										List<string> typeParameters;
										Dictionary<string, List<string>> typeConstraints;
										Statements.GenericTypeList(line, out typeParameters, out typeConstraints);
										if (pass == PassType.Define) {
											string scope = CurrentNamespace.QualifiedName;
											string qualifiedName = (scope.Length > 0 ? scope + "." : "") + structName;
											TypeDefinition structType = TypeLookup.FindType(qualifiedName, DtTypes);
											if (structType == null) {
												if (!DtTypes.ContainsKey(structName)) {
													DtTypes.Add(structName, new System.Collections.Generic.List<TypeDefinition>());
												}
												structType = new TypeDefinition(structName, qualifiedName, TypeKind.StructType, Statements.TypeModifiers(line));
												DtTypes[structName].Add(structType);
											}
											bool isPublic = StringFunctions.StartsWith(line.TrimStart(), Keywords.Public);
											InheritanceChain.AddType(qualifiedName, isPublic);
											DeclaredNames.AddType(CurrentNamespace.SourceFile, structName, "");
										}
										typeScopes.Push(new TypeScope());
										CurrentNamespace.PushType(structName, typeParameters, typeConstraints);
										if (pass == PassType.Members) {
											MembersInClasses.AddMember("this", structName, true, "private", "", false, "", false, false, structName, false, 0, false);
										}
									}
								}
								break;
							case CodeTypes.InterfaceHeader:
								// Interface mode starts even when no name is found, but a type
								// scope is pushed only for a named interface.
								inInterface = true;
								interfaceName = Statements.InterfaceName(line);
								if (interfaceName.Length > 0) {
									string scope = CurrentNamespace.QualifiedName;
									string qualifiedName = (scope.Length > 0 ? scope + "." : "") + interfaceName;
									List<string> typeParameters;
									Dictionary<string, List<string>> typeConstraints;
									Statements.GenericTypeList(line, out typeParameters, out typeConstraints);
									if (pass == PassType.Define) {
										bool isGeneric = (typeParameters != null);
										MembersInClasses.AddInterface(line, interfaceName, qualifiedName, isGeneric, DtTypes, typeParameters);
									}
									CurrentNamespace.PushType(interfaceName, typeParameters, typeConstraints);
									// Base interfaces are handled in three passes: registering
									// user base interfaces, adding hierarchy links, and attaching
									// references to the interface's definition.
									if (pass == PassType.UserBaseClassMembers || pass == PassType.Define || pass == PassType.BaseClasses) {
										string baseName;
										List<TypeReference> baseInterfaces;
										string baseNamespace;
										List<string> baseTypeArguments;
										List<string> otherBaseTypes;
										Statements.ParseTypeHeader(line, TypeKind.InterfaceType, out baseName, out baseInterfaces, out baseNamespace, out baseTypeArguments, out otherBaseTypes);
										if (baseInterfaces != null) {
											foreach (TypeReference baseInterface in baseInterfaces) {
												if (pass == PassType.UserBaseClassMembers) {
													try {
														MembersInClasses.AddUserBaseInterface(baseInterface.Name, baseInterface.ShortName, baseInterface.Namespace);
													} catch {
													}
												} else if (pass == PassType.Define) {
													try {
														TypeHierarchy.AllTypes.AddBase(baseInterface.Name, baseInterface.ShortName, interfaceName);
													} catch {
													}
												} else if (pass == PassType.BaseClasses) {
													TypeReference interfaceReference = new TypeReference(baseInterface.ShortName, baseInterface.Name, baseInterface.GenericName, baseInterface.Namespace);
													TypeDefinition interfaceType = TypeLookup.FindCurrentType(DtTypes);
													if (interfaceType != null)
														interfaceType.Interfaces.Add(interfaceReference);
												}
											}
										}
									}
								}
								break;
							case CodeTypes.EnumHeader: {
									// Enum mode is set on every pass, so member lines are skipped
									// whatever the pass.
									inEnum = true;
									string enumName = Statements.TypeNameFromEnumHeader(line);
									if (enumName.Length > 0 && pass == PassType.Define) {
										// A public enum, or a nested enum with no access modifier,
										// is saved per scope; any other enum is saved under its
										// qualified name. Example: enum Color with no modifier
										// inside a type whose QualifiedName is "App.Shape" is
										// appended to the "App.Shape" list.
										if (Statements.AccessModifier(line) == Keywords.Public ||
										(typeScopes.Count > 0 && !Statements.HasAccessModifier(line))) {
											SaveScopedEnumName(enumName, isFlags);
										} else {
											SaveEnumName(enumName, isFlags);
										}

										string scope = CurrentNamespace.QualifiedName;
										string qualifiedName;
										if (scope.Length > 0) {
											qualifiedName = scope + "." + enumName;
										} else {
											qualifiedName = enumName;
										}
										// Unlike classes and structs, no existing definition is
										// searched for, so every Define scan of the header appends
										// a new EnumType entry.
										if (!DtTypes.ContainsKey(enumName)) {
											DtTypes.Add(enumName, new System.Collections.Generic.List<TypeDefinition>());
										}
										TypeDefinition enumType = new TypeDefinition(enumName, qualifiedName, TypeKind.EnumType, null);
										DtTypes[enumName].Add(enumType);
										DeclaredNames.AddType(CurrentNamespace.SourceFile, enumName, "");
									}
								}
								break;

							case CodeTypes.EventDeclaration:
							case CodeTypes.ExplicitEventHeader:
								// An explicit event header has accessor bodies, so it enters body
								// mode. Only plain event declarations outside interfaces are
								// registered, and a missing access modifier counts as public.
								if (codeType == CodeTypes.ExplicitEventHeader) {
									inBody = true;
									bodyBraceDepth = 0;
								}
								if (pass == PassType.Members && !inInterface && codeType == CodeTypes.EventDeclaration) {
									string eventName;
									string eventType;
									Statements.EventNameAndType(line, out eventName, out eventType);
									if (eventName.Length > 0) {
										string accessModifier = Statements.AccessModifier(line);
										MembersInClasses.AddEvent(line, eventName, eventType, CurrentNamespace.QualifiedName, (TextSearch.IndexOfWord(line, Keywords.Static, 0, false, true) > -1), //static
											(accessModifier == Keywords.Public || accessModifier.Length == 0), //public
											(accessModifier == Keywords.Protected)); //protected
									}
								}
								break;
							case CodeTypes.FileLevelDeclaration:
								// This case also covers expression-bodied non-delegate members;
								// their declarations are processed only in the Members pass.
								if (pass == PassType.Members)
									Declarations.ProcessDeclaration(ref line, true, CurrentNamespace.CurrentClassName(), true, false, lines, lineIndex, 0, false);
								break;

							case CodeTypes.UsingStatement: {
									bool isStaticUsing;
									string usedNamespace;
									string alias;
									bool usingFlag;
									string usingRest;
									Declarations.ParseUsing(ref line, out isStaticUsing, out usedNamespace, out alias, out usingFlag, out usingRest);
									// An aliased using goes into the local alias map, keeping the
									// first mapping seen. A plain using is recorded with
									// DeclaredNames instead.
									if (alias.Length > 0) {
										if (!aliases.ContainsKey(alias))
											aliases.Add(alias, usedNamespace);
									} else {
										DeclaredNames.AddUsing(usedNamespace);
									}
								}
								break;
							case CodeTypes.NamespaceStatement: {
									// The new NamespaceScope starts at depth 0 and reaches 1 at
									// its opening brace.
									string namespaceName = Statements.NamespaceName(line);
									CurrentNamespace.PushNamespace(namespaceName);
									namespaceScopes.Push(new NamespaceScope());
									DeclaredNames.AddNamespace(CurrentNamespace.SourceFile);
								}
								break;
							case CodeTypes.Other:
								break;
						}
						// The flag is cleared after every line that reaches classification, even
						// lines classified Other. Brace-only lines continue before this point, so
						// they keep a pending flag.
						isFlags = false;
					} catch {
					}
				}
			} finally {
				ConversionState.CurrentlyConvertingCode = false;
				CurrentNamespace.Processing = false;
			}
		}
		/// <summary>
		/// These query methods forward to TypeLookup with the shared DtTypes, so callers never need
		/// the private dictionary itself.
		/// </summary>
		internal static bool HasType(string name, int scopeLevel, string context) {
			return TypeLookup.HasType(name, scopeLevel, context, DtTypes);
		}

		internal static System.Collections.Generic.List<TypeReference> PossibleTypesList(string name, int scopeLevel) {
			return TypeLookup.PossibleTypesList(name, scopeLevel, DtTypes);
		}

		internal static TypeDefinition NameToType(string name, int scopeLevel, out string qualifiedName, string context, System.Collections.Generic.List<System.Collections.Generic.List<string>> typeArguments) {
			return TypeLookup.NameToType(name, scopeLevel, DtTypes, out qualifiedName, context, typeArguments);
		}

		internal static TypeDefinition NameToType(string name, int scopeLevel) {
			return TypeLookup.NameToType(name, scopeLevel, DtTypes);
		}
		internal static bool PossibleTypesListContains(string name, int scopeLevel, bool exact, string typeName, bool ignoreCase) {
			return TypeLookup.PossibleTypesListContains(name, scopeLevel, exact, typeName, ignoreCase, DtTypes);
		}

		internal static bool IsKnownType(string name) {
			return TypeLookup.IsKnownType(name, DtTypes);
		}

		internal static bool IsKnownType(string name, out TypeDefinition type) {
			return TypeLookup.IsKnownType(name, DtTypes, out type);
		}

		internal static TypeReference TypeForName(string name, int scopeLevel) {
			return TypeLookup.TypeForName(name, scopeLevel, DtTypes);
		}

		internal static System.Collections.Generic.List<string> TypeNameList(string text, int scopeLevel) {
			return TypeLookup.TypeNameList(text, scopeLevel, DtTypes);
		}

		internal static bool PreferMatchingTypeViaStartsWith(string name, int scopeLevel, string prefix) {
			return TypeLookup.PreferMatchingTypeViaStartsWith(name, scopeLevel, prefix, DtTypes);
		}

		/// <summary>
		/// Keyed by short type name; class, struct and enum definitions from every scope are added
		/// here.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TypeDefinition>> DtTypes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TypeDefinition>>();

		/// <summary>
		/// Public and mutable; apart from Clear, the shown code never reads or writes it.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, int> NameCounts = new System.Collections.Generic.Dictionary<string, int>();

		/// <summary>
		/// Used as a set: keys are qualified or bare enum names, and the values stay null.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, string> DtEnumNames = new System.Collections.Generic.Dictionary<string, string>();

		private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> DtScopedEnumNames = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

		/// <summary>
		/// Set of flags enum keys, in the same scope-dot-name format as the enum name sets.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, string> DtFlagsEnumNames = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary>
		/// Keyed by a field's base name, so fields from different scopes share a list.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FieldDefinition>> FieldsByName = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FieldDefinition>>();
		/// <summary>
		/// Keyed by the qualified scope that declared the fields; MostMatchingField searches this
		/// map before FieldsByName.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FieldDefinition>> FieldsByScope = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FieldDefinition>>();
	}
}
