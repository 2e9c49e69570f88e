/*
 * Describes one C# type as it will appear in the Java output, and uses that description to rewrite
 * member accesses on values of the type inside converted code text. The main constructor resolves
 * the name through the project table and Java name mapping, collects native methods and operator
 * overloads, picks up constants converted to method calls, and sets one classification flag for
 * the kind of type it finds. Generic collections get an ElementType; non-generic types with
 * converted constants get an ItemType. SearchForMethodNamesToCorrectAndTokensToInsert then walks
 * from a type to its element or item types along chained ".get(" and ".getItem(" calls, applying
 * the rewrite that each type's flags select. A static list shared by all instances stops item
 * types from being built in an endless loop, and many alias members forward to the same fields or
 * the same rewrite method.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CSharpToJavaConverter
{
	/// <summary>
	/// Mutable descriptor whose fields are filled by the constructors and read directly by callers;
	/// nothing is recomputed when a field is changed later.
	/// </summary>
	internal class JavaType
	{
		internal string ProjectName;
		/// <summary>
		/// Null after the parameterless constructor; the main constructor fills it from the native
		/// method lookup, for this type alone or for its whole type hierarchy.
		/// </summary>
		internal List<MethodJavaNameAndCSharpName> NativeMethods = null;
		internal bool IsGeneric = false;
		internal bool IsArray = false;
		/// <summary>
		/// Number of square brackets in the normalized ArraySuffix; stays 0 when the type is not an
		/// array.
		/// </summary>
		internal int ArrayRank;
		internal bool IsLocalStruct = false;
		internal bool HasCustomConversion = false;
		internal CustomTypeConversion CustomConversion = null;
		internal bool IsPrimitive = false;
		internal bool HasConvertedConstants = false;
		/// <summary>
		/// Built only for a non-generic type with converted constants, from the type of its first
		/// constant, and only while that type is not already being built.
		/// </summary>
		internal JavaType ItemType = null;
		internal bool IsNullable = false;
		internal bool IsNullablePrimitive = false;
		internal bool IsNullableEnum = false;
		internal bool IsEnum = false;
		internal bool IsClass = false;
		internal bool IsField = false;
		internal bool IsConstructor = false;
		internal bool IsBigDecimal = false;
		internal bool IsBigInteger = false;
		internal bool IsList = false;
		internal bool IsHashSet = false;
		internal bool IsMap = false;
		internal bool IsConcurrentHashMap = false;
		internal bool IsMapEntry = false;
		internal bool IsIterator = false;
		internal bool IsLinkedList = false;
		internal bool IsRandom = false;
		internal bool IsStack = false;
		internal bool IsTreeSet = false;
		internal bool IsTreeMap = false;
		internal bool IsCollection = false;
		internal bool IsSet = false;
		internal bool IsAbstractList = false;
		internal bool IsObject = false;
		internal bool IsString = false;
		internal bool IsChar = false;
		internal bool IsFloat = false;
		internal bool IsStringBuilder = false;
		internal bool IsThread = false;
		internal bool IsException = false;
		internal bool IsDate = false;
		internal bool IsNumeric = false;
		internal bool HasAssignmentReplacement = false;
		internal ReplacementIfAssignmentUsed AssignmentReplacement;
		internal bool IsGuid = false;
		internal bool IsBitSet = false;
		internal bool IsFile = false;
		internal bool IsComparator = false;
		internal bool IsComparable = false;
		internal bool IsNamespace = false;
		internal bool HasElementType = false;
		/// <summary>
		/// Built by SetElementType for generic indexed or keyed collections, from the element type
		/// argument.
		/// </summary>
		internal JavaType ElementType = null;
		/// <summary>
		/// Shared by every instance, not per object. The types whose ItemType is being built; a type
		/// among them does not build its own ItemType again, which stops types whose constants
		/// return one another from building item types without end.
		/// </summary>
		private static List<string> creatingItemTypes = new List<string>();
		/// <summary>
		/// Derived from the name passed in, not from the full name the project table returns, so it
		/// can differ from CSharpTypeName in qualification.
		/// </summary>
		internal string JavaTypeName = "";
		internal string CSharpTypeName = "";
		/// <summary>
		/// Holds the Java-converted type argument text while RawTypeArguments keeps the text as
		/// given; both stay empty for a non-generic type.
		/// </summary>
		internal string TypeArguments = "";
		internal string RawTypeArguments = "";
		internal string ArraySuffix = "";
		/// <summary>
		/// Copied from the constructor argument; the shorter constructors pass -1.
		/// </summary>
		internal int ConstNumberUsedAsNamespace = -1;
		internal int ConstDefaultArgEndPos = -1;
		internal string JavaTypeKey = "";
		/// <summary>
		/// Set only for primitive types. When it is not empty, the wrapper rewrite is chosen ahead
		/// of every other type-specific rewrite in SearchForMethodNamesToCorrectAndTokensToInsert.
		/// </summary>
		internal string WrapperTypeName = "";
		/// <summary>
		/// Filled from static operator methods among NativeMethods and from the project table, and
		/// can be replaced outright by the equality-operator check in the constructor.
		/// </summary>
		internal List<OperatorOverload> OperatorOverloads = new List<OperatorOverload>();
		internal List<ConstantConvertedToMethodCall> ConvertedConstants = new List<ConstantConvertedToMethodCall>();

		/// <summary>
		/// Performs no lookups; every field keeps its declared default.
		/// </summary>
		internal JavaType()
		{
		}

		/// <summary>
		/// Order matters in this constructor: the name is resolved first, then native methods,
		/// which DetermineOperatorOverloads needs, then constants and custom conversion, type
		/// arguments and array suffix, the classification flags, IsLocalStruct, and finally the
		/// element or item type that depends on all of them.
		/// </summary>
		internal JavaType(string typeNameArg, string projectNameArg, string typeArgsArg, string arraySuffixArg, bool customConversionArg, int constNumberUsedAsNamespaceArg, int constDefaultArgEndPosArg, bool assumeNamespaceArg)
		{
			bool isProjectType = false;
			ProjectTypeInfo projectTypeInfo = null;
			this.ProjectName = projectNameArg;

			// With assumeNamespaceArg the name is kept as given and the project table is not
			// consulted, so isProjectType stays false.
			if (assumeNamespaceArg)
			{
				this.CSharpTypeName = typeNameArg;
			}
			else
			{
				isProjectType = ProjectTypeTable.TryGetType(typeNameArg, out projectTypeInfo);
				if (isProjectType)
					this.CSharpTypeName = projectTypeInfo.FullName;
				else
					this.CSharpTypeName = typeNameArg;
			}

			// Counted once here and reused for the local type lookups and the custom conversion
			// check, which all match on name plus arity.
			int typeArgCount = TypeNameParser.CountTypeArguments(typeArgsArg);
			this.IsNamespace = assumeNamespaceArg;

			this.JavaTypeName = TypeHelper.GetJavaTypeNameFromCSharpName(typeNameArg);

			LocalTypeInformation localTypeInfo = null;
			// don't check to see if a type is local that is a default or System namespace
			if (StringHelper.StartsWithOrdinal(this.JavaTypeName, "java.") || StringHelper.StartsWithOrdinal(this.JavaTypeName, "System."))
				localTypeInfo = null;
			else
			{
				localTypeInfo = JavaLocalType.GetLocalTypeInformation(this.JavaTypeName, typeArgCount);
			}

			// Any non-empty type argument text makes the type generic; its content is not checked.
			this.IsGeneric = typeArgsArg.Length > 0;

			// get methods for native Java objects
			if (ConversionSettings.NativeMethodsForTypeOnly)
			{
				// Only the type's own native methods are collected when the setting restricts them
				// to the type.
				this.NativeMethods = NativeMethodsForObject.GetNativeMethodsInitializedForClass(this.CSharpTypeName, typeArgsArg, localTypeInfo);
			}
			else
			{
				// Methods for each name in the hierarchy are appended in the order the names come
				// back; duplicates across base types are kept.
				List<string> typeNames = TypeHierarchy.GetTypeAndBaseTypeNames(this.CSharpTypeName, typeArgsArg);
				if (typeNames.Count > 0)
				{
					this.NativeMethods = new List<MethodJavaNameAndCSharpName>();
					foreach (string n in typeNames)
					{
						List<MethodJavaNameAndCSharpName> methodNameAsCS = NativeMethodsForObject.GetNativeMethodsInitializedForClass(n, typeArgsArg, localTypeInfo);
						this.NativeMethods.AddRange(methodNameAsCS);
					}
				}
				else
				{
					// An empty hierarchy falls back to the type's own methods alone.
					this.NativeMethods = NativeMethodsForObject.GetNativeMethodsInitializedForClass(this.CSharpTypeName, typeArgsArg, localTypeInfo);
				}
			}

			// Must come after NativeMethods is set, because it scans those methods for static
			// operator members.
			DetermineOperatorOverloads();

			// The out argument receives the replacement used later by MaskUnsignedVariable; the
			// flag says whether it applies.
			this.HasAssignmentReplacement = Java_Target.TargetSnippets.IsUnsignedType(this.CSharpTypeName, out this.AssignmentReplacement);

			// The base name is used below for the char and float flags, the wrapper type check and
			// the recursion guard on item types.
			string baseTypeName = TypeNameParser.GetBaseTypeName(this.JavaTypeName);

			this.ConstNumberUsedAsNamespace = constNumberUsedAsNamespaceArg;
			this.ConstDefaultArgEndPos = constDefaultArgEndPosArg;

			this.JavaTypeKey = ReplacementHelper.GetTypeKey(this.JavaTypeName);

			// A type counts as a library type when it is taken as a namespace or its given name
			// starts with "System."; for any other type libraryTypeName stays empty.
			bool isLibraryType = false;
			string libraryTypeName;
			if (this.IsNamespace)
			{
				libraryTypeName = typeNameArg;
				isLibraryType = true;
			}
			else if (StringHelper.StartsWithOrdinal(typeNameArg, "System."))
			{
				libraryTypeName = typeNameArg;
				isLibraryType = true;
			}
			else
			{
				libraryTypeName = "";
			}

			List<ConstantConvertedToMethodCall> list = null;
			// Custom conversion and converted constants exclude each other. A library type with
			// custom conversion gets the flag but no CustomConversion object, so the custom
			// conversion step in SearchForMethodNamesToCorrectAndTokensToInsert, which also needs
			// that object, only runs for non-library types.
			if (isLibraryType)
			{
				if (customConversionArg || TypeLibraries.DotNet.HasCustomConversion(libraryTypeName))
					this.HasCustomConversion = true;
				else
					list = TypeLibraries.DotNet.GetConvertedConstants(libraryTypeName);
			}
			else if (customConversionArg || TypeHelper.HasCustomConversion(typeNameArg, typeArgCount))
			{
				this.HasCustomConversion = true;
				this.CustomConversion = JavaLocalType.GetCustomConversion(this.JavaTypeName, typeArgCount);
			}
			else
			{
				list = TypeConversions.GetConvertedConstants(typeNameArg);
			}

			if (list != null && list.Count > 0)
			{
				// Each constant is copied into a new object, so this instance's list can be
				// changed without touching the list the lookup returned.
				this.HasConvertedConstants = true;
				foreach (ConstantConvertedToMethodCall item in list)
					this.ConvertedConstants.Add(new ConstantConvertedToMethodCall(item.Name, item.MethodCall, item.Arguments, item.TypeName, item.Position, item.SourceFile));
			}

			if (this.IsGeneric)
			{
				this.RawTypeArguments = typeArgsArg;
				string typeArguments = typeArgsArg;
				JavaTargetConversion.ConvertTypeNames(ref typeArguments);
				this.TypeArguments = typeArguments;
			}

			// Only a non-empty suffix marks an array; the suffix is normalized before the rank is
			// counted from it.
			if (arraySuffixArg.Length > 0)
			{
				this.IsArray = true;
				string arraySuffix = arraySuffixArg;
				TypeNameParser.NormalizeArraySuffix(ref arraySuffix);
				this.ArraySuffix = arraySuffix;
				this.ArrayRank = BracketHelper.CountBrackets(this.ArraySuffix, BracketType.Square);
			}

			// Only the first matching branch of this chain sets a flag, so a primitive never also
			// becomes an enum, an iterator or one of the known types below.
			if (Helpers.IsNumericPrimitiveType(this.JavaTypeName))
			{
				this.IsNumeric = true;
				this.IsPrimitive = true;
				this.WrapperTypeName = Java_Target.TargetSnippets.GetWrapperTypeName(this.JavaTypeName);
			}
			else if (Helpers.IsNonNumericPrimitiveType(this.JavaTypeName))
			{
				this.IsPrimitive = true;
				this.WrapperTypeName = Java_Target.TargetSnippets.GetWrapperTypeName(this.JavaTypeName);
				// Both checks use the base name, so a char or float array type also gets IsChar or
				// IsFloat.
				if (baseTypeName == "char")
					this.IsChar = true;
				else if (baseTypeName == "float")
					this.IsFloat = true;
			}
			else if (isLibraryType && TypeLibraries.DotNet.IsEnumType(libraryTypeName))
				this.IsEnum = true;
			else if (isProjectType && projectTypeInfo.Kind == TypeKind.EnumType)
				this.IsEnum = true;
			else if (!isLibraryType && TypeHelper.IsKnownEnum(this.JavaTypeName))
				this.IsEnum = true;
			else if (this.JavaTypeName == "java.util.Iterator" || StringHelper.StartsWithOrdinal(this.JavaTypeName, "java.util.Iterator<"))
				this.IsIterator = true;
			else
			{
				// Picks the name to classify: java and System names as they are, a resolved local
				// type through its C# name, otherwise the first local candidate that is a known
				// Java type, and failing all of those the type's own Java name.
				string javaTypeNameToCheck = null;
				if (StringHelper.StartsWithOrdinal(this.JavaTypeName, "java.") || StringHelper.StartsWithOrdinal(this.JavaTypeName, "System."))
				{
					javaTypeNameToCheck = this.JavaTypeName;
				}
				else if (localTypeInfo != null)
				{
					javaTypeNameToCheck = TypeHelper.GetJavaTypeNameFromCSharpName(localTypeInfo.CSharpName);
				}
				else
				{
					List<LocalTypeInformation> candidates = JavaLocalType.GetLocalTypeCandidates(this.JavaTypeName, typeArgCount);
					if (candidates != null)
					{
						foreach (LocalTypeInformation candidate in candidates)
						{
							string candidateJavaName = TypeHelper.GetJavaTypeNameFromCSharpName(candidate.CSharpName);
							if (TypeConversions.IsKnownJavaType(candidateJavaName))
							{
								javaTypeNameToCheck = candidateJavaName;
								break;
							}
						}
					}
					if (javaTypeNameToCheck == null)
						javaTypeNameToCheck = this.JavaTypeName;
				}

				// Cleared in the default case, where the exception check and the operator lookups
				// below take over.
				bool isKnownType = true;
				switch (javaTypeNameToCheck)
				{
					case "java.lang.Class":
						this.IsClass = true;
						break;
					case "java.lang.reflect.Field":
						this.IsField = true;
						break;
					case "java.lang.reflect.Constructor":
						this.IsConstructor = true;
						break;
					case "java.math.BigDecimal":
						this.IsBigDecimal = true;
						break;
					case "java.math.BigInteger":
						this.IsBigInteger = true;
						break;
					case "java.util.BitSet":
						this.IsBitSet = true;
						break;
					case "java.util.ArrayList":
					case "java.util.List":
						this.IsList = true;
						break;
					case "java.util.HashSet":
						this.IsHashSet = true;
						break;
					case "java.util.Hashtable":
					case "java.util.HashMap":
					case "java.util.Map":
						this.IsMap = true;
						break;
					case "java.util.Map.Entry":
						this.IsMapEntry = true;
						break;
					case "java.util.concurrent.ConcurrentHashMap":
						this.IsConcurrentHashMap = true;
						break;
					case "java.util.LinkedList":
						this.IsLinkedList = true;
						break;
					case "java.util.Random":
						this.IsRandom = true;
						break;
					case "java.util.Stack":
						this.IsStack = true;
						break;
					case "java.util.TreeSet":
						this.IsTreeSet = true;
						break;
					case "java.util.TreeMap":
						this.IsTreeMap = true;
						break;
					case "java.util.Collection":
						this.IsCollection = true;
						break;
					case "java.util.Set":
						this.IsSet = true;
						break;
					case "java.util.AbstractList":
						this.IsAbstractList = true;
						break;
					case "java.io.File":
						this.IsFile = true;
						break;
					case "Nullable":
					case "System.Nullable":
						this.IsNullable = true;
						// The Java-converted type argument is stripped of its angle brackets and
						// classified; for example "<java.math.BigDecimal>" becomes
						// "java.math.BigDecimal", which sets IsBigDecimal and IsNullablePrimitive.
						// IsNumeric is overwritten here by the numeric check on that argument.
						if (this.TypeArguments.Length > 0)
						{
							string nullableGenericType = StringHelper.Trim(this.TypeArguments).TrimStart('<').TrimEnd('>');
							this.IsNumeric = Helpers.IsNumericPrimitiveType(nullableGenericType);
							if (this.IsNumeric)
								this.IsNullablePrimitive = true;
							else if (nullableGenericType == "java.math.BigDecimal")
							{
								this.IsBigDecimal = true;
								this.IsNullablePrimitive = true;
							}
							else if (nullableGenericType == "java.math.BigInteger")
							{
								this.IsBigInteger = true;
								this.IsNullablePrimitive = true;
							}
							else if (nullableGenericType == "Guid" || nullableGenericType == "System.Guid")
								this.IsGuid = true;
							else if (nullableGenericType == "java.util.Date" || nullableGenericType == "java.time.LocalDateTime")
								this.IsDate = true;
							else if (Helpers.IsNonNumericPrimitiveType(nullableGenericType))
								this.IsNullablePrimitive = true;
							else if (TypeHelper.IsKnownEnum(nullableGenericType)) // then look for enums
								this.IsNullableEnum = true;
						}
						break;
					case "Object":
						this.IsObject = true;
						break;
					case "String":
					case "java.lang.String":
						this.IsString = true;
						break;
					case "StringBuilder":
					case "java.lang.StringBuilder":
						this.IsStringBuilder = true;
						break;
					case "Thread":
					case "java.lang.Thread":
						this.IsThread = true;
						break;
					case "java.util.Date":
					case "java.time.LocalDateTime":
						this.IsDate = true;
						break;
					case "Guid":
					case "System.Guid":
						this.IsGuid = true;
						break;
					case "java.util.Comparator":
						this.IsComparator = true;
						break;
					case "java.lang.Comparable":
						this.IsComparable = true;
						break;
					default:
						isKnownType = false;
						break;
				}

				if (!isKnownType)
				{
					// Any unclassified type whose Java name ends in "Exception" or "Error" is
					// treated as an exception and skips the operator lookups.
					if (StringHelper.EndsWithOrdinal(this.JavaTypeName, "Exception") || StringHelper.EndsWithOrdinal(this.JavaTypeName, "Error"))
						this.IsException = true;
					else
					{
						bool skipEqualityOperatorTest = false;
						// The project table can report through the out flag that the built-in
						// equality check below should be skipped for this type.
						List<OperatorOverload> projectOperatorOverloads = ProjectTypeTable.GetOperatorOverloads(this.JavaTypeName, this.ProjectName, out skipEqualityOperatorTest);
						if (projectOperatorOverloads != null)
							this.OperatorOverloads.AddRange(projectOperatorOverloads);
						if (!skipEqualityOperatorTest)
						{
							bool hasEqualityOperators = false;
							// Short and fully qualified spellings are matched, and for three of
							// them AreEquivalent decides whether the name really denotes the given
							// System type.
							switch (this.JavaTypeName)
							{
								case "System.Version":
								case "Version":
									hasEqualityOperators = true;
									break;
								case "System.Windows.Forms.Cursor":
								case "Cursor":
									hasEqualityOperators = TypeNames.AreEquivalent(this.JavaTypeName, "System.Windows.Forms.Cursor");
									break;
								case "System.Windows.Forms.HtmlDocument":
								case "HtmlDocument":
									hasEqualityOperators = TypeNames.AreEquivalent(this.JavaTypeName, "System.Windows.Forms.HtmlDocument");
									break;
								case "System.Security.Principal.SecurityIdentifier":
								case "SecurityIdentifier":
									hasEqualityOperators = TypeNames.AreEquivalent(this.JavaTypeName, "System.Security.Principal.SecurityIdentifier");
									break;
							}

							// When the names above do not match, the Java and .NET library lists
							// of types with equality operators are searched in turn until a match
							// is found.
							if (!hasEqualityOperators)
							{
								foreach (string javaType in TypeLibraries.Java.TypesWithEqualityOperators)
								{
									if (TypeNames.AreEquivalent(this.JavaTypeName, javaType))
									{
										hasEqualityOperators = true;
										break;
									}
								}
								if (!hasEqualityOperators)
								{
									foreach (string dotNetType in TypeLibraries.DotNet.TypesWithEqualityOperators)
									{
										if (TypeNames.AreEquivalent(this.JavaTypeName, dotNetType))
										{
											hasEqualityOperators = true;
											break;
										}
									}
								}
							}

							if (hasEqualityOperators)
							{
								// A new list replaces the current one, so overloads gathered from
								// native methods or the project table are dropped and only
								// equality and inequality remain.
								this.OperatorOverloads = new List<OperatorOverload>();
								this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpEquality));
								this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpInequality));
							}
						}
					}
				}
			}

			// A type is a local struct only when it is not numeric, primitive, a primitive
			// wrapper, an enum or a library type and the local type table reports it as a struct.
			if (this.IsNumeric || this.IsPrimitive || Helpers.IsPrimitiveWrapperType(baseTypeName))
				this.IsLocalStruct = false;
			else if (this.IsEnum)
				this.IsLocalStruct = false;
			else if (isLibraryType)
				this.IsLocalStruct = false;
			else if (JavaLocalType.IsStruct(this.JavaTypeName))
				this.IsLocalStruct = true;
			else
				this.IsLocalStruct = false;

			// A generic type with an element type marks HasConvertedConstants even when its
			// constant list is empty and returns here, so no ItemType is built; in the rewrite
			// method that flag sends it down the constants branch instead of the primitive and
			// enum checks.
			if (this.IsGeneric)
			{
				SetElementType();
				if (this.HasElementType)
				{
					this.HasConvertedConstants = true;
					return;
				}
			}
			else if (this.HasConvertedConstants && !JavaType.creatingItemTypes.Exists(name => name == baseTypeName || StringHelper.EndsWithOrdinal(baseTypeName, "." + name)))
			{
				string itemTypeName;
				string itemTypeArgs;
				string itemArraySuffix;
				// Only the first constant's type name is used; it is split into name, type
				// arguments and array suffix for the nested build.
				TypeNameParser.SplitTypeName(this.ConvertedConstants[0].TypeName, out itemTypeName, out itemTypeArgs, out itemArraySuffix);
				// This type stays listed for the whole nested build, so a chain of constants' types
				// that names it again, exactly or as a dotted suffix such as "Ns.Color" for
				// "Color", stops there instead of recursing.
				JavaType.creatingItemTypes.Add(baseTypeName);
				// The nested type keeps this type's project name and IsNamespace setting, with no
				// custom conversion and -1 positions.
				this.ItemType = new JavaType(itemTypeName, this.ProjectName, itemTypeArgs, itemArraySuffix, false, -1, -1, this.IsNamespace);
				// Removed right after the nested build so that later, unrelated types can still
				// get an ItemType.
				JavaType.creatingItemTypes.RemoveAt(JavaType.creatingItemTypes.Count - 1);
			}
		}

		/// <summary>
		/// The form used for the type of a declared variable, with its nullability.
		/// </summary>
		internal JavaType(string typeName, string namespaceName, string typeArguments, string arraySuffix, bool isNullable) : this(typeName, namespaceName, typeArguments, arraySuffix, false, -1, -1, false)
		{
			// IsNullable is only ever set to true here, so a value already set by the main
			// constructor, such as for System.Nullable, is kept when isNullable is false.
			if (isNullable)
			{
				this.IsNullable = true;
			}
		}

		/// <summary>
		/// The form used for the type of a member, with where it comes from among generic arguments.
		/// </summary>
		internal JavaType(string typeName, string namespaceName, string typeArguments, string arraySuffix, bool isValueType, GenericTypeIndexes generics, bool isBoxed) : this(typeName, namespaceName, typeArguments, arraySuffix, false, -1, -1, false)
		{
			// These values are set after the main constructor has finished, which does not read
			// them.
			this.IsValueType = isValueType;
			// Generics is read by SearchForMethodNamesToCorrectAndTokensToInsert when it resolves
			// a generic type parameter to its actual type.
			this.Generics = generics;
			this.IsBoxed = isBoxed;
		}

		/// <summary>
		/// The form used for the return type of a member, with where it comes from among generic
		/// arguments.
		/// </summary>
		internal JavaType(string typeName, string typeArguments, string arraySuffix, bool isDelegate, GenericTypeIndexes generics, bool isTypeParameter, JavaStreamType streamType) : this(typeName, "", typeArguments, arraySuffix, false, -1, -1, false)
		{
			// Only this form sets IsDelegate, IsTypeParameter and StreamType; every other
			// constructor leaves them at their defaults.
			this.IsDelegate = isDelegate;
			this.Generics = generics;
			this.IsTypeParameter = isTypeParameter;
			this.StreamType = streamType;
		}

		/// <summary>
		/// Shortest form, with an empty project name, no custom conversion and -1 for both
		/// positions.
		/// </summary>
		internal JavaType(string typeName, string typeArguments, string arraySuffix) : this(typeName, "", typeArguments, arraySuffix, false, -1, -1, false)
		{
		}

		internal bool IsValueType;
		/// <summary>
		/// Starts as an empty instance, so types built by the other constructors can still pass it
		/// to the generic type resolution.
		/// </summary>
		internal GenericTypeIndexes Generics = new GenericTypeIndexes();
		internal bool IsBoxed;
		internal bool IsDelegate;
		internal bool IsTypeParameter;
		internal JavaStreamType StreamType;
		/// <summary>
		/// Returns a reference, so a caller can assign StreamType through it.
		/// </summary>
		internal ref JavaStreamType _g2043 => ref StreamType;
		internal string _g1803 => JavaTypeName;
		internal List<OperatorOverload> _g1814 => OperatorOverloads;
		internal bool _g1821 => IsEnum;
		internal bool Copyright_LorriVik_g1825 => IsBigDecimal;
		internal bool _g1826 => IsBigInteger;
		/// <summary>
		/// Forwards to ConvertAccess and through it to
		/// SearchForMethodNamesToCorrectAndTokensToInsert with the same arguments.
		/// </summary>
		internal void Copyright_LorriVik_g1860(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => ConvertAccess(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		/// <summary>
		/// The indexers of the type, each with its parameter count and return type; null when the
		/// type declares none.
		/// </summary>
		internal List<IndexerSignature> Indexers = null;

		/// <summary>
		/// A value of the type can be indexed when it is an array, has an element or item type, or
		/// declares an indexer.
		/// </summary>
		internal bool IsIndexable => this.IsArray || this.HasElementType || this.ItemType != null || (this.Indexers != null && this.Indexers.Count > 0);

		// Other names the callers use for the members of this type.
		internal ref string TypeName => ref CSharpTypeName;
		/// <summary>
		/// These aliases return references, so writing through one changes the underlying field,
		/// and several share a field: TypeName, Parameters, OriginalTypeName and three further
		/// aliases all write CSharpTypeName, and ReturnType writes TypeArguments.
		/// </summary>
		internal ref string GenericArguments => ref TypeArguments;
		internal ref string Parameters => ref CSharpTypeName;
		internal ref string ReturnType => ref TypeArguments;
		internal ref string TypeParameters => ref ArraySuffix;
		internal ref bool _g1809 => ref IsDelegate;
		internal ref string z_a1207 => ref JavaTypeName;
		internal ref string z_a1208 => ref CSharpTypeName;
		internal ref string z_a206 => ref TypeArguments;
		internal ref string z_a1212 => ref RawTypeArguments;
		internal ref bool z_a1213 => ref IsArray;
		internal ref string z_a1214 => ref ArraySuffix;
		internal ref List<OperatorOverload> z_a1222 => ref OperatorOverloads;
		internal ref bool z_a1223 => ref IsGeneric;
		internal ref bool z_a1225 => ref IsNullable;
		internal ref bool z_a1227 => ref IsEnum;
		internal ref bool _g1832 => ref IsIterator;
		internal ref string _g1802 => ref CSharpTypeName;
		internal ref string _g1804 => ref TypeArguments;
		internal ref string OriginalTypeName => ref CSharpTypeName;
		internal ref string OriginalTypeArguments => ref RawTypeArguments;
		internal ref string _a1542 => ref CSharpTypeName;
		internal ref string _a1546 => ref RawTypeArguments;
		internal ref string _a1548 => ref ArraySuffix;
		internal ref string _g1984 => ref CSharpTypeName;
		internal ref string _g1986 => ref TypeArguments;
		internal ref string Copyright_LorriVik_g1890 => ref JavaTypeName;
		internal ref CustomTypeConversion Copyright_LorriVik_g1990 => ref CustomConversion;
		internal ref CustomTypeConversion _g1991 => ref CustomConversion;

		/// <summary>
		/// The primitive kind of the Java type name, as the narrowing casts compare it.
		/// </summary>
		internal PrimitiveType _g1929 => ExpressionTypes.GetPrimitiveType(this.JavaTypeName);

		/// <summary>
		/// True when the Java name is "boolean" or the C# name is "bool" or "System.Boolean".
		/// </summary>
		internal bool IsBoolean => this.JavaTypeName == "boolean" || this.CSharpTypeName == "bool" || this.CSharpTypeName == "System.Boolean";
		/// <summary>
		/// The forwarding members all map their arguments by position onto the rewrite method:
		/// qualifier becomes fileName, isMethod becomes allMethodsAreStatic, typeArguments becomes
		/// nameSpaceFileNameCorrections, isStatic becomes callIsOnClassName, lines becomes
		/// alreadyCorrectedTypes, insertedLines becomes srfInsertedTokenNumber, output becomes
		/// srfInsertedText and abort becomes srfEndOfMethodReached.
		/// </summary>
		internal void ConvertAccess(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void ConvertMemberAccess(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void _g2221(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void ConvertReference(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void _g1946(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void _g2192(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void _g2047(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);
		internal void convert(ref string code, string qualifier, bool isMethod, ref int startPosition, ref int endPosition, string typeArguments, bool isStatic, List<string> lines, ref int insertedLines, StringBuilder output, out bool abort) => SearchForMethodNamesToCorrectAndTokensToInsert(ref code, qualifier, isMethod, ref startPosition, ref endPosition, typeArguments, isStatic, lines, ref insertedLines, output, out abort);

		/// <summary>
		/// Only indexed or keyed collections get an element type, built from the element type
		/// argument of RawTypeArguments.
		/// </summary>
		internal void SetElementType()
		{
			this.HasElementType = LocalTypeHelper.IsIndexedCollection(this.CSharpTypeName) || LocalTypeHelper.IsKeyedCollection(this.CSharpTypeName);
			if (this.HasElementType)
			{
				string elementTypeText = TypeNameParser.GetElementTypeArgument(this.RawTypeArguments);
				// Without an element type argument the flag is cleared and ElementType keeps
				// whatever it held before.
				if (elementTypeText.Length == 0)
				{
					this.HasElementType = false;
					return;
				}
				string elementTypeName;
				string elementTypeArgs;
				string elementArraySuffix;
				TypeNameParser.SplitTypeName(elementTypeText, out elementTypeName, out elementTypeArgs, out elementArraySuffix);
				// The element type takes the project name from the conversion settings, not this
				// instance's ProjectName, and inherits IsNamespace.
				this.ElementType = new JavaType(elementTypeName, ConversionSettings.ProjectName, elementTypeArgs, elementArraySuffix, false, -1, -1,
					this.IsNamespace);
			}
		}

		/// <summary>
		/// Maps each static native method named "operator..." to an overload by its arity; for
		/// example a static "operator-" with one parameter adds OpUnaryNegation and with two adds
		/// OpSubtraction. The trimmed name must match a case exactly; any other name or any arity
		/// not listed adds nothing.
		/// </summary>
		private void DetermineOperatorOverloads()
		{
			if (this.NativeMethods != null)
			{
				foreach (MethodJavaNameAndCSharpName method in this.NativeMethods)
				{
					// the number 2 means 'binary', a 1 means 'unary'
					if (method.IsStatic && StringFunctions.StartsWithWord(method.CSharpName, "operator", false, true))
					{
						// An overload from an uncertain method is recorded without forced
						// replacement.
						bool forceReplace = !method.IsUncertain; // if iffy then false
						string methodName = StringHelper.Trim(method.CSharpName);
						switch (methodName)
						{
							case "operator+":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpAddition, method.JavaName, forceReplace));
								else if (method.ParameterCount == 1)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpUnaryPlus, method.JavaName, forceReplace));
								break;
							case "operator-":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpSubtraction, method.JavaName, forceReplace));
								else if (method.ParameterCount == 1)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpUnaryNegation, method.JavaName, forceReplace));
								break;
							case "operator*":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpMultiply, method.JavaName, forceReplace));
								break;
							case "operator/":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpDivision, method.JavaName, forceReplace));
								break;
							case "operator&":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpBitwiseAnd, method.JavaName, forceReplace));
								break;
							case "operator|":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpBitwiseOr, method.JavaName, forceReplace));
								break;
							case "operator^":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpExclusiveOr, method.JavaName, forceReplace));
								break;
							case "operator++":
								if (method.ParameterCount == 1)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpIncrement, method.JavaName, forceReplace));
								break;
							case "operator--":
								if (method.ParameterCount == 1)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpDecrement, method.JavaName, forceReplace));
								break;
							case "operator==":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpEquality, method.JavaName, forceReplace));
								break;
							case "operator!=":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpInequality, method.JavaName, forceReplace));
								break;
							case "operator>":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpGreaterThan, method.JavaName, forceReplace));
								break;
							case "operator>=":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpGreaterThanOrEqual, method.JavaName, forceReplace));
								break;
							case "operator<":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpLessThan, method.JavaName, forceReplace));
								break;
							case "operator<=":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpLessThanOrEqual, method.JavaName, forceReplace));
								break;
							case "operator<<":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpLeftShift, method.JavaName, forceReplace));
								break;
							case "operator>>":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpRightShift, method.JavaName, forceReplace));
								break;
							case "operator!":
								if (method.ParameterCount == 1)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpLogicalNot, method.JavaName, forceReplace));
								break;
							case "operator%":
								if (method.ParameterCount == 2)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpModulus, method.JavaName, forceReplace));
								break;
							case "operator~":
								if (method.ParameterCount == 1)
									this.OperatorOverloads.Add(new OperatorOverload(OperatorType.OpOnesComplement, method.JavaName, forceReplace));
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the code between startPosition and endPosition, which must name a value of this
		/// type, and may move both positions as text is replaced. Nested calls inside the argument
		/// list are rewritten first, then one loop pass runs per type on the chain: this type, then
		/// its element or item type for each following ".get(" or ".getItem(" call. Returning early
		/// means a rewrite has taken over the rest of the access.
		/// </summary>
		internal void SearchForMethodNamesToCorrectAndTokensToInsert(ref string code, string fileName, bool allMethodsAreStatic, ref int startPosition, ref int endPosition, string nameSpaceFileNameCorrections, bool callIsOnClassName, List<string> alreadyCorrectedTypes, ref int srfInsertedTokenNumber, StringBuilder srfInsertedText, out bool srfEndOfMethodReached)
		{
			srfEndOfMethodReached = false;
			string typeName = this.JavaTypeName;
			string typeArgs = this.TypeArguments;
			string arraySuffix = this.ArraySuffix;

			// When the qualifier resolves the type (a generic type parameter) to another type, a
			// fresh descriptor is built for it. This instance itself is left as it is.
			bool localTypeChange = JavaConverter.GenericTypeIndexing.ResolveType(true, nameSpaceFileNameCorrections, this.Generics, fileName, ref typeName, ref typeArgs, ref arraySuffix);
			JavaType aJavaType;
			if (localTypeChange)
				aJavaType = new JavaType(typeName, ConversionSettings.ProjectName, typeArgs, arraySuffix, false, -1, -1, false);
			else
				aJavaType = this;

			// When the span is wrapped in parentheses it is widened by one on each side; the
			// finally block narrows it again on every exit, including the early returns.
			bool wasCallingCodeExtractedParen = TypeNameParser.IsEnclosedInParentheses(code, startPosition, endPosition);
			if (wasCallingCodeExtractedParen)
			{
				endPosition = endPosition + 1;
				startPosition = startPosition - 1;
			}
			try
			{
				// Taken before any rewrite; later passes append the consumed ".get(...)",
				// ".getItem(...)" or bracket text to it.
				string callingCode = code.Substring(startPosition, endPosition - startPosition);

				// see if a method call is inside this call's params (ie: a = f1(f2(f3(f4(), x1)), x2)));
				int openPos, closePos, newEndPosition;
				if (JavaPositionHelper.GetMethodCallStartEndPositions(code, startPosition, endPosition, out openPos, out closePos))
				{
					newEndPosition = closePos + 1;
					// The inner call gets an empty file name and is treated as non-static and not
					// called on a class name.
					SearchForMethodNamesToCorrectAndTokensToInsert(ref code, "", false, ref openPos, ref newEndPosition,
						nameSpaceFileNameCorrections, false, alreadyCorrectedTypes, ref srfInsertedTokenNumber, srfInsertedText, out srfEndOfMethodReached);
					// If the nested rewrite moved or changed the original calling text, the
					// positions no longer point at it and this call stops.
					if (StringHelper.IndexOfOrdinal(code, callingCode, startPosition) != startPosition)
						return;
				}

				bool firstPass = true;
				// Further passes run only while the current type has an element or item type; each
				// pass steps one level down the chain.
				while (firstPass || (aJavaType.HasElementType || aJavaType.ItemType != null))
				{
					bool isFirstPass;
					if (firstPass)
					{
						isFirstPass = true;
						firstPass = false;
					}
					else
					{
						isFirstPass = false;
						if (aJavaType.HasElementType)
						{
							if (aJavaType.ElementType == null)
								break;
							aJavaType = aJavaType.ElementType;
							// The element type is followed only through a ".get(" call right after
							// the span; for example "xs.get(0)" appends ".get(0)" to callingCode
							// and moves endPosition past the closing parenthesis.
							if (endPosition >= code.Length || !StringHelper.StartsWithOrdinal(code.Substring(endPosition), ".get("))
								break;

							int parenStartPos = StringHelper.IndexOfChar(code, '(', endPosition);
							int parenEndPos = BracketHelper.FindMatchingBracket(code, parenStartPos, BracketType.Round);
							if (parenEndPos <= -1)
								break;
							callingCode += code.Substring(endPosition, 1 + parenEndPos - endPosition);
							endPosition = parenEndPos + 1;
						}
						else if (aJavaType.ItemType != null)
						{
							aJavaType = aJavaType.ItemType;
							// The item type is followed only through ".getItem(" with at least one
							// argument; an empty "()" ends the loop.
							if (endPosition >= code.Length || !StringHelper.StartsWithOrdinal(code.Substring(endPosition), ".getItem("))
								break;

							int parenStartPos = StringHelper.IndexOfChar(code, '(', endPosition);
							if (StringHelper.CharAt(code, parenStartPos + 1) == ')')
								break;
							int parenEndPos = BracketHelper.FindMatchingBracket(code, parenStartPos, BracketType.Round);
							if (parenEndPos <= -1)
								break;
							callingCode += code.Substring(endPosition, 1 + parenEndPos - endPosition);
							endPosition = parenEndPos + 1;
						}
					} // end if / else

					if (aJavaType.IsArray)
					{
						// After the array rewrite, an indexer that follows is consumed only when
						// its bracket groups match ArrayRank; empty brackets, an unmatched bracket
						// or a different count end the loop.
						ReplacementHelper.ReplaceArrayMethodCall(ref code, callingCode, aJavaType.ArrayRank, ref startPosition, ref endPosition);
						if (endPosition >= code.Length || StringHelper.CharAt(code, endPosition) != '[')
							break;
						int bracketStart = StringHelper.IndexOfChar(code, '[', endPosition);
						if (StringHelper.CharAt(code, bracketStart + 1) == ']')
							break;
						int bracketCount;
						int bracketEnd = BracketHelper.FindMatchingBrackets(code, bracketStart, BracketType.Square, aJavaType.ArrayRank, out bracketCount);
						if (bracketEnd <= -1 || bracketCount != aJavaType.ArrayRank)
							break;
						endPosition = bracketEnd + 1;
						callingCode += code.Substring(bracketStart, 1 + bracketEnd - bracketStart);
					}

					// Native method names are replaced only while the inserted-token counter is
					// not negative; a successful replacement ends the whole call.
					if (aJavaType.NativeMethods != null && srfInsertedTokenNumber > -1)
					{
						if (NativeMethodsForObject.ReplaceOnMatchingMethodName(ref code, aJavaType.NativeMethods, callingCode, ref startPosition, ref endPosition, alreadyCorrectedTypes, ref srfInsertedTokenNumber, srfInsertedText, aJavaType.OperatorOverloads))
						{
							return;
						}
					}

					// Types with converted constants skip the primitive wrapper and enum rewrites.
					if (aJavaType.HasConvertedConstants)
						ReplaceMethodCallsForConstantsOnMatchingMethodName(ref code, callingCode, aJavaType.ConvertedConstants, startPosition, endPosition);
					else
					{
						if (aJavaType.IsPrimitive)
						{
							// On later passes the wrapper rewrite runs only when the outer type
							// has no element type.
							if (isFirstPass || !this.HasElementType)
							{
								bool replaced;
								Java_Target.TargetSnippets.ConvertWrapperMemberAccess(ref code, callingCode, allMethodsAreStatic,
									ref startPosition, ref endPosition, aJavaType.JavaTypeKey, aJavaType.WrapperTypeName, aJavaType.IsNumeric, out replaced);
								if (replaced)
								{
									return;
								}
							}
						}

						// Enum usage is rewritten only for instance access, not when all methods
						// are static.
						if (aJavaType.IsEnum && !allMethodsAreStatic)
						{
							Java_Target.TargetSnippets.ConvertEnumUsage(ref code, callingCode, aJavaType.JavaTypeName, startPosition, endPosition);
						}
					}

					if (aJavaType.HasCustomConversion && aJavaType.CustomConversion != null)
					{
						// A false result skips the remaining rewrites of this pass and goes on to
						// the next one; true ends the call.
						if (!ReplacementHelper.ReplaceCustomConversionMethodCall(ref code, startPosition, endPosition, aJavaType, alreadyCorrectedTypes, srfInsertedTokenNumber, srfInsertedText, ref srfEndOfMethodReached))
						{
							continue;
						}
						else
						{
							return;
						}
					}

					if (aJavaType.IsNullable)
					{
						ReplacementHelper.ReplaceNullableMethodCall(ref code, callingCode, aJavaType.TypeArguments, aJavaType.IsNullablePrimitive, aJavaType.IsNullableEnum, ref startPosition, ref endPosition);

						// A start position of -1 from the nullable rewrite skips the remaining
						// rewrites of this pass.
						if (startPosition == -1)
							continue;
					}

					if (aJavaType.OperatorOverloads.Count > 0)
					{
						Java_Target.TargetSnippets.ConvertOperatorUsage(ref code, callingCode, aJavaType.JavaTypeName, aJavaType.OperatorOverloads, alreadyCorrectedTypes, ref srfInsertedTokenNumber, ref startPosition, ref endPosition);
					}

					if (aJavaType.HasAssignmentReplacement)
						Java_Target.TargetSnippets.MaskUnsignedVariable(ref code, aJavaType.AssignmentReplacement, callingCode, ref startPosition, ref endPosition);

					// Only the first matching branch runs, with the wrapper name first. Flags set
					// together still combine across the steps above: a nullable BigDecimal has no
					// wrapper name, so after the nullable rewrite it also gets the BigDecimal
					// rewrite here.
					if (!string.IsNullOrEmpty(aJavaType.WrapperTypeName))
						ReplacementHelper.ReplaceWrapperMethodCall(ref code, callingCode, aJavaType.WrapperTypeName, ref startPosition, ref endPosition);
					else if (aJavaType.IsBigDecimal)
						ReplacementHelper.ReplaceBigDecimalMethodCall(ref code, callingCode, allMethodsAreStatic, ref startPosition, ref endPosition);
					else if (aJavaType.IsBigInteger)
						ReplacementHelper.ReplaceBigIntegerMethodCall(ref code, callingCode, allMethodsAreStatic, ref startPosition, ref endPosition);
					else if (aJavaType.IsDate)
						ReplacementHelper.ReplaceDateMethodCall(ref code, callingCode, ref startPosition, ref endPosition);
					else if (aJavaType.IsGuid)
						ReplacementHelper.ReplaceGuidMethodCall(ref code, callingCode, ref startPosition, ref endPosition);
					else if (aJavaType.IsObject)
						ReplacementHelper.ReplaceObjectMethodCall(ref code, allMethodsAreStatic, ref startPosition, ref endPosition);
					else if (aJavaType.IsRandom)
						ReplacementHelper.ReplaceRandomMethodCall(ref code, endPosition);
					else if (aJavaType.IsList)
						ReplacementHelper.ReplaceListMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsMap || aJavaType.IsTreeMap || aJavaType.IsConcurrentHashMap)
						ReplacementHelper.ReplaceMapMethodCall(ref code, callingCode, aJavaType.IsConcurrentHashMap, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsCollection)
						ReplacementHelper.ReplaceCollectionMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsSet)
						ReplacementHelper.ReplaceSetMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsAbstractList)
						ReplacementHelper.ReplaceAbstractListMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsMapEntry)
						ReplacementHelper.ReplaceMapEntryMethodCall(ref code, callingCode, startPosition, endPosition);
					else if (aJavaType.IsIterator)
						ReplacementHelper.ReplaceIteratorMethodCall(ref code, endPosition);
					else if (aJavaType.IsStack)
						ReplacementHelper.ReplaceStackMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsTreeSet)
						ReplacementHelper.ReplaceTreeSetMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsLinkedList)
						ReplacementHelper.ReplaceLinkedListMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsHashSet)
						ReplacementHelper.ReplaceHashSetMethodCall(ref code, callingCode, aJavaType.TypeArguments, startPosition, endPosition);
					else if (aJavaType.IsStringBuilder)
					{
						ReplacementHelper.ReplaceStringBuilderMethodCall(ref code, callingCode, startPosition, endPosition);
					}
					else if (aJavaType.IsThread)
						ReplacementHelper.ReplaceThreadMethodCall(ref code, endPosition);
					else if (aJavaType.IsException)
						ReplacementHelper.ReplaceExceptionMethodCall(ref code, endPosition);
					else if (aJavaType.IsClass)
						ReplacementHelper.ReplaceClassMethodCall(ref code, endPosition);
					else if (aJavaType.IsField)
						ReplacementHelper.ReplaceFieldMethodCall(ref code, endPosition);
					else if (aJavaType.IsConstructor)
						ReplacementHelper.ReplaceConstructorMethodCall(ref code, endPosition);
					else if (aJavaType.IsLocalStruct)
						_g462.AddCloneCall(ref code, callIsOnClassName, startPosition, endPosition);
					else if (aJavaType.IsString)
					{
						ReplacementHelper.ReplaceStringMethodCall(ref code, callingCode, ref startPosition, ref endPosition);
					}
					else if (aJavaType.IsBitSet)
					{
						ReplacementHelper.ReplaceBitSetMethodCall(ref code, callingCode, ref startPosition, ref endPosition);
					}
					else if (aJavaType.IsFile)
						ReplacementHelper.ReplaceFileMethodCall(ref code, callingCode, ref startPosition, ref endPosition);
					else if (aJavaType.IsComparator)
						ReplacementHelper.ReplaceComparatorMethodCall(ref code, startPosition, endPosition);
					else if (aJavaType.IsComparable)
						ReplacementHelper.ReplaceComparableMethodCall(ref code, startPosition, endPosition);
				} // end of while loop
			}
			finally
			{
				// Undoes the widening made for an enclosing pair of parentheses, after any changes
				// the rewrites made to the positions.
				if (wasCallingCodeExtractedParen)
				{
					startPosition = startPosition + 1;
					endPosition = endPosition - 1;
				}
			}
		}

		/// <summary>
		/// Static and given the list directly, so it reads nothing from the instance; the positions
		/// are passed by value, so the caller's span is not moved by these rewrites.
		/// </summary>
		private static void ReplaceMethodCallsForConstantsOnMatchingMethodName(ref string code, string callingCode, List<ConstantConvertedToMethodCall> convertedConstants, int startPosition, int endPosition)
		{
			foreach (ConstantConvertedToMethodCall item in convertedConstants)
			{
				// Each member is rewritten as its get/set call at endPosition, once per member in
				// list order.
				MemberConversion.ConvertIndexerToMethodCall(ref code, endPosition, item.MethodCall, Java.Tool.JavaConstants.GetKeyword + item.Name, Java.Tool.JavaConstants.SetKeyword + item.Name);
			}
		}
	} // end of class
} // end of namespace
