/*
 * Builds a conversion profile for one type and then uses it to rewrite expressions of that type
 * inside a delimited emit-hint string. The constructor resolves the type's full name and default
 * method list, derives its operator methods, and sets one kind flag through an ordered chain of
 * checks. It also finds an indexer or indexed properties and may build a nested conversion for a
 * collection's element type or an indexed property's item type. MainConvert takes a start and end
 * index into the hint and widens the span as indexing suffixes follow. It walks from a conversion
 * to its element or item conversion and hands the span to the normalizer chosen by the flags,
 * which rewrites the text through ref parameters. Two static members are shared by every instance
 * and stop nested item conversions from recursing without end.
 */
using System.Collections.Generic;
using System.Text;

internal class MethodConversion_
{
	/// <summary>
	/// Default method entries for the type; stays null only when the constructor returns early on
	/// an empty name. PopulateMethods reads the static operator entries from it, and MainConvert
	/// passes it to DefaultMethodList.NormalizeMethodCalls when it is non-null.
	/// </summary>
	internal List<DefaultMethodList.Info> DefaultMethodListInfo;
	internal bool HasTypeArguments;
	internal bool IsArray;
	/// <summary>
	/// Number of square-bracket pairs counted in the normalized ArrayBrackets, and zero for a
	/// non-array. MainConvert accepts a following index expression only when the bracket scan
	/// reports this same rank.
	/// </summary>
	internal int DefinedArrayRank;
	internal ConversionContext Context;
	/// <summary>
	/// Can be true while both indexer fields are null, because assumeIndexer forces it even when
	/// the lookup's Get call returns nothing. MainConvert therefore checks the two indexer fields
	/// rather than this flag alone.
	/// </summary>
	internal bool HasIndexer;
	/// <summary>
	/// The constructor sets at most one of UserIndexer and LibraryIndexer: .NET types only look up
	/// a library indexer, and other types try the Java and .NET libraries only when no user indexer
	/// was found.
	/// </summary>
	internal UserIndexerInfo UserIndexer;
	internal LibraryIndexerInfo LibraryIndexer;
	internal bool IsDelegateType;
	internal bool IsScalar;
	internal bool HasIndexedProperties;
	/// <summary>
	/// Conversion for the item type of the first indexed property. It is built only for types
	/// without type arguments, and not while a nested item conversion is already being built.
	/// </summary>
	internal MethodConversion_ ItemConversion;
	/// <summary>
	/// For Nullable the flags below describe the type argument rather than the wrapper, so
	/// IsIntegral, IsBigDecimal, IsGuid or IsDate can be true together with IsNullable.
	/// </summary>
	internal bool IsNullable;
	internal bool NullableTypeIsScalar;
	internal bool NullableTypeIsEnum;
	internal string NullableTypeArgumentName;
	internal bool IsEnum;
	internal bool IsClass;
	internal bool IsField;
	internal bool IsConstructor;
	internal bool IsBigDecimal;
	internal bool IsBigInteger;
	internal bool IsList;
	internal bool IsHashSet;
	internal bool IsMap;
	internal bool IsConcurrentHashMap;
	internal bool IsMapEntry;
	internal bool IsIterator;
	internal bool IsLinkedList;
	internal bool IsRandom;
	internal bool IsStack;
	internal bool IsTreeSet;
	internal bool IsTreeMap;
	internal bool IsCollection;
	internal bool IsSet;
	internal bool IsAbstractList;
	internal bool IsObject;
	internal bool IsString;
	internal bool IsChar;
	internal bool IsFloat;
	internal bool IsStringBuilder;
	internal bool IsThread;
	internal bool IsException;
	internal bool IsDate;
	internal bool IsIntegral;
	/// <summary>
	/// Set for integral types and for a Nullable whose argument is integral; read only when
	/// IsIntegral is true.
	/// </summary>
	internal ScalarType IntegralType;
	internal bool HasConversionRule;
	internal ConversionRule TypeConversionRule;
	internal bool IsLong;
	internal bool IsGuid;
	internal bool IsBitSet;
	internal bool IsFile;
	internal bool IsComparator;
	internal bool IsComparable;
	internal bool IsCloseable;
	internal bool IsInputStreamReader;
	internal bool IsOutputStreamWriter;
	/// <summary>
	/// When true, the constructor skips the declaration lookup and the flag is passed on to nested
	/// conversions. NormalizeIndexedPropertyCalls then does nothing unless
	/// ConversionOptions.IncludeFullDeclarations is set.
	/// </summary>
	internal bool EmitHintIsFullMethodDeclaration;
	/// <summary>
	/// True for generic list or enumerable types with a readable first type argument;
	/// ElementConversion then holds that argument's conversion and MainConvert descends into it
	/// when an index follows.
	/// </summary>
	internal bool IsIndexedCollection;
	internal MethodConversion_ ElementConversion;
	/// <summary>
	/// Shared guard: while it is true, any constructor that would build an item conversion skips
	/// that step. Only the item-conversion block sets it and clears it again.
	/// </summary>
	private static bool isCreatingItemConversion;
	/// <summary>
	/// Stack of short type names whose item conversions are being built; IsItemConversionInProgress
	/// searches it to detect cycles across several types.
	/// </summary>
	private static readonly List<string> itemConversionTypeNames = new List<string>();
	/// <summary>
	/// The string fields start empty rather than null, so length and StartsWith checks on them are
	/// valid even after the early return.
	/// </summary>
	internal string TypeName = "";
	internal string FullTypeName = "";
	internal string TypeArguments = "";
	internal string OriginalTypeArguments = "";
	internal string ArrayBrackets = "";
	internal string ConvertedTypeName = "";
	internal string ScalarTypeName = "";
	/// <summary>
	/// Operator methods taken from the default method list and from SetFlags. SetFlags can replace
	/// the whole list with just an equality and an inequality entry.
	/// </summary>
	internal List<Method> Methods = new List<Method>();
	internal List<IndexedPropertyInfo> IndexedProperties = new List<IndexedPropertyInfo>();
	/// <summary>
	/// A stream type other than None replaces the type name and skips every kind classification in
	/// the constructor; MainConvert then picks a stream normalizer from this value.
	/// </summary>
	internal StreamType EffectiveStreamType = StreamType.None;

	/// <summary>
	/// The order of steps matters: the default method list is needed by PopulateMethods, the type
	/// name by the classification, and the indexed properties by the item-conversion step at the
	/// end. Element and item conversions are built by calling this constructor again with a fresh
	/// context, no assumed indexer and no stream type.
	/// </summary>
	internal MethodConversion_(string typeName, string typeArguments, string arrayBrackets, bool assumeIndexer, ConversionContext context, bool emitHintIsFullMethodDeclaration, StreamType streamType)
	{
		// An empty name leaves every field at its default: no flags, an empty Methods list and a
		// null DefaultMethodListInfo.
		if (typeName.Length == 0)
		{
			return;
		}
		// The type-argument count keys the declaration lookup, the indexer and indexed-property
		// lookups and the operator lookup, so generic overloads of a name are kept apart.
		int typeArgumentCount = TranslationHelperMethods.GetTypeArgumentCount(typeArguments);
		bool isDeclaredType = false;
		TypeDeclarationInfo typeDeclarationInfo = null;
		TypeDeclaration typeDeclaration = null;
		// With a full-declaration hint the name is used as given; typeDeclaration stays null and
		// isDeclaredType false, so the declared-enum check below can never match.
		if (emitHintIsFullMethodDeclaration)
		{
			this.FullTypeName = typeName;
		}
		else
		{
			isDeclaredType = TypeDeclarations.TryGetTypeDeclaration(typeName, typeArgumentCount, out typeDeclarationInfo);
			if (isDeclaredType)
			{
				this.FullTypeName = typeDeclarationInfo.FullName;
				typeDeclaration = typeDeclarationInfo.Declaration;
			}
			else
			{
				this.FullTypeName = typeName;
			}
		}

		this.EmitHintIsFullMethodDeclaration = emitHintIsFullMethodDeclaration;
		this.EffectiveStreamType = streamType;
		// FullTypeName is still the resolved input name even when a stream type supplies TypeName.
		if (EffectiveStreamType != StreamType.None)
		{
			this.TypeName = NetToJavaHelperMethods.GetStreamTypeName(EffectiveStreamType);
		}
		else
		{
			this.TypeName = TypeNameHelper.GetTypeName(this.FullTypeName);
		}

		this.HasTypeArguments = typeArguments.Length > 0;
		// Diagnostic mode always builds the list from the full name. Otherwise, when the resolver
		// reports unrecognized names, each of them gets its own list and the lists are joined in
		// the order the names were returned.
		if (ConversionSettings.DiagnosticMode)
		{
			this.DefaultMethodListInfo = DefaultMethodList.GetDefaultMethodListInfo(this.FullTypeName, typeArguments, typeDeclaration);
		}
		else
		{
			List<string> unRecognizedTypeNames = TypeResolver.GetUnrecognizedTypeNames(this.FullTypeName, typeArguments);
			if (unRecognizedTypeNames.Count > 0)
			{
				this.DefaultMethodListInfo = new List<DefaultMethodList.Info>();
				List<DefaultMethodList.Info> subDefaultMethodListInfo;
				foreach (string unRecognizedTypeName in unRecognizedTypeNames)
				{
					subDefaultMethodListInfo = DefaultMethodList.GetDefaultMethodListInfo(unRecognizedTypeName, typeArguments, typeDeclaration);
					this.DefaultMethodListInfo.AddRange(subDefaultMethodListInfo);
				}

			}
			else
			{
				this.DefaultMethodListInfo = DefaultMethodList.GetDefaultMethodListInfo(this.FullTypeName, typeArguments, typeDeclaration);
			}

		}

		// Must follow the assignment of DefaultMethodListInfo, since PopulateMethods reads only
		// that list.
		PopulateMethods();
		this.HasConversionRule = TypeConversions.IsRuleType(this.FullTypeName, out this.TypeConversionRule);
		// The short name is compared against "char" and "float", and against item type names for
		// cycle detection.
		string shortTypeName = ConversionHelperMethods.GetShortTypeName(this.TypeName);
		this.Context = context;
		this.ConvertedTypeName = MethodConversions.GetConvertedTypeName(this.TypeName);
		// Only names starting with "System." count as .NET types; for any other name
		// dotNetTypeName stays empty and no .NET library lookup is made with it.
		bool isDotNetType = StringHelper.StartsWith(this.TypeName, "System.");
		string dotNetTypeName;
		if (isDotNetType)
		{
			dotNetTypeName = this.TypeName;
		}
		else
		{
			dotNetTypeName = "";
		}

		string normalizedTypeArguments;
		// OriginalTypeArguments keeps the raw text, which is used to extract the element type,
		// while TypeArguments holds the normalized form passed to the normalizers.
		if (this.HasTypeArguments)
		{
			this.OriginalTypeArguments = typeArguments;
			normalizedTypeArguments = typeArguments;
			GenericsHelper.NormalizeTypeArguments(ref normalizedTypeArguments);
			this.TypeArguments = normalizedTypeArguments;
		}

		string normalizedArrayBrackets;
		if (arrayBrackets.Length > 0)
		{
			this.IsArray = true;
			normalizedArrayBrackets = arrayBrackets;
			ConversionHelperMethods.NormalizeArrayBrackets(ref normalizedArrayBrackets);
			this.ArrayBrackets = normalizedArrayBrackets;
			this.DefinedArrayRank = Strings.GetBracketCount(this.ArrayBrackets, PairedChars.Square);
		}

		string typeArgument;
		// Classification runs only without a stream type, and the first matching branch wins.
		// Integral types are tested before other scalars so that IsIntegral, IntegralType and
		// IsLong get set.
		if (EffectiveStreamType == StreamType.None)
		{
			if (ScalarList.IsIntegralTypeName(this.TypeName))
			{
				this.IsIntegral = true;
				this.IntegralType = ScalarList.GetScalarType(this.TypeName);
				this.IsScalar = true;
				this.ScalarTypeName = TypeConversions.GetJavaScalarTypeName(this.TypeName);
				// Covers both signed and unsigned long. MainConvert uses it to add an L suffix to
				// oversized hex literals that follow the span.
				this.IsLong = this.IntegralType == ScalarType.Long || this.IntegralType == ScalarType.UnsignedLong;
			}
			else if (ScalarList.IsScalarName(this.TypeName))
			{
				this.IsScalar = true;
				this.ScalarTypeName = TypeConversions.GetJavaScalarTypeName(this.TypeName);
				if (shortTypeName == "char")
				{
					this.IsChar = true;
				}
				else if (shortTypeName == "float")
				{
					this.IsFloat = true;
				}
			}
			else if (isDotNetType && LibraryTypes.DotNet.IsEnum(dotNetTypeName))
			{
				this.IsEnum = true;
			}
			else if (isDeclaredType && typeDeclarationInfo.Kind == DeclarationKind.EnumType)
			{
				this.IsEnum = true;
			}
			else if (!isDotNetType && TypeNameHelper.IsEnumName(this.TypeName))
			{
				this.IsEnum = true;
			}
			else if (this.TypeName == "java.util.Iterator" || StringHelper.StartsWith(this.TypeName, "java.util.Iterator<"))
			{
				this.IsIterator = true;
			}
			else if (this.TypeName == "java.lang.Class")
			{
				this.IsClass = true;
			}
			else if (this.TypeName == "java.lang.reflect.Field")
			{
				this.IsField = true;
			}
			else if (this.TypeName == "java.lang.reflect.Constructor")
			{
				this.IsConstructor = true;
			}
			else if (this.TypeName == "StringBuilder" || this.TypeName == "java.lang.StringBuilder")
			{
				this.IsStringBuilder = true;
			}
			else if (this.TypeName == "java.math.BigDecimal")
			{
				this.IsBigDecimal = true;
			}
			else if (this.TypeName == "java.math.BigInteger")
			{
				this.IsBigInteger = true;
			}
			else if (this.TypeName == "Nullable" || this.TypeName == "System.Nullable")
			{
				this.IsNullable = true;
				if (this.TypeArguments.Length > 0)
				{
					typeArgument = TranslationHelperMethods.GetTypeArgument(this.TypeArguments);
					this.NullableTypeArgumentName = TypeConversions.GetJavaScalarTypeName(typeArgument);
					// This assignment runs for every argument, so it clears IsIntegral when the
					// argument is not integral.
					this.IsIntegral = ScalarList.IsIntegralTypeName(typeArgument);
					if (this.IsIntegral)
					{
						this.IntegralType = ScalarList.GetScalarType(typeArgument);
						this.NullableTypeIsScalar = true;
					}
					else if (typeArgument == "java.math.BigDecimal")
					{
						// With a BigDecimal argument, MainConvert runs the nullable normalizer and
						// later also the BigDecimal normalizer, because ScalarTypeName stays empty
						// for a Nullable.
						this.IsBigDecimal = true;
						this.NullableTypeIsScalar = true;
					}
					else if (typeArgument == "java.math.BigInteger")
					{
						this.IsBigInteger = true;
						this.NullableTypeIsScalar = true;
					}
					else if (typeArgument == "Guid" || typeArgument == "System.Guid")
					{
						this.IsGuid = true;
					}
					else if (typeArgument == "java.util.Date" || typeArgument == "java.time.LocalDateTime")
					{
						this.IsDate = true;
					}
					else if (ScalarList.IsScalarName(typeArgument))
					{
						this.NullableTypeIsScalar = true;
					}
					else if (TypeNameHelper.IsEnumName(typeArgument))
					{
						this.NullableTypeIsEnum = true;
					}
				}

			}
			else if (this.TypeName == "Object")
			{
				this.IsObject = true;
			}
			else if (this.TypeName == "String" || this.TypeName == "java.lang.String")
			{
				this.IsString = true;
			}
			else if (this.TypeName == "Thread" || this.TypeName == "java.lang.Thread")
			{
				this.IsThread = true;
			}
			else if (this.TypeName == "java.util.Date" || this.TypeName == "java.time.LocalDateTime")
			{
				this.IsDate = true;
			}
			else if (this.TypeName == "Guid" || this.TypeName == "System.Guid")
			{
				this.IsGuid = true;
			}
			else
			{
				// Any other type is flagged by SetFlags. A type whose name starts with neither
				// "System." nor "java." also has its declaration details filled in by
				// ConversionAddendumList, which receives this instance.
				SetFlags(this.TypeName, typeArgumentCount);
				if (!isDotNetType && !StringHelper.StartsWith(this.TypeName, "java."))
				{
					ConversionAddendumList.PopulateUserTypeInfo(typeDeclaration, this.TypeName, this, typeArgumentCount, isDeclaredType);
				}

			}
		}

		List<IndexedPropertyInfo> indexedPropertyList;
		// Delegate detection, indexers and indexed properties are skipped for scalars, primitive
		// keywords and enums, so those types never get an indexer.
		if (this.IsIntegral || this.IsScalar || ScalarList.IsPrimitiveKeyword(shortTypeName))
		{
			this.IsDelegateType = false;
		}
		else if (this.IsEnum)
		{
			this.IsDelegateType = false;
		}
		else
		{
			// Only non-.NET names are checked against the user delegate list.
			if (isDotNetType)
			{
				this.IsDelegateType = false;
			}
			else if (UserTypes.IsDelegateName(this.TypeName))
			{
				this.IsDelegateType = true;
			}
			else
			{
				this.IsDelegateType = false;
			}

			if (!this.IsDelegateType)
			{
				// .NET types look up only the .NET library under dotNetTypeName. Other types try
				// the user indexer first, then the Java library, then the .NET library under the
				// full name, and stop at the first indexer found.
				if (isDotNetType)
				{
					if (assumeIndexer || LibraryTypes.DotNet.HasIndexer(dotNetTypeName, typeArgumentCount))
					{
						this.HasIndexer = true;
						this.LibraryIndexer = LibraryTypes.DotNet.GetIndexer(dotNetTypeName, typeArgumentCount);
					}
				}
				else
				{
					if (assumeIndexer || UserTypes.HasIndexer(this.FullTypeName, typeArgumentCount))
					{
						this.HasIndexer = true;
						this.UserIndexer = UserTypes.GetIndexer(this.FullTypeName, typeArgumentCount);
					}

					if (this.UserIndexer == null)
					{
						if (assumeIndexer || LibraryTypes.Java.HasIndexer(this.FullTypeName, typeArgumentCount))
						{
							this.HasIndexer = true;
							this.LibraryIndexer = LibraryTypes.Java.GetIndexer(this.FullTypeName, typeArgumentCount);
						}

						if (this.LibraryIndexer == null)
						{
							if (assumeIndexer || LibraryTypes.DotNet.HasIndexer(this.FullTypeName, typeArgumentCount))
							{
								this.HasIndexer = true;
								this.LibraryIndexer = LibraryTypes.DotNet.GetIndexer(this.FullTypeName, typeArgumentCount);
							}
						}
					}
				}

				// Indexed properties are looked up only when there is no indexer. Each entry is
				// copied into a new IndexedPropertyInfo, so this instance owns its list.
				indexedPropertyList = null;
				if (!this.HasIndexer)
				{
					if (isDotNetType)
					{
						indexedPropertyList = LibraryTypes.DotNet.GetIndexedProperties(dotNetTypeName);
					}
					else
					{
						indexedPropertyList = TypeConversions.GetIndexedProperties(this.FullTypeName);
					}

					if (indexedPropertyList != null && indexedPropertyList.Count > 0)
					{
						this.HasIndexedProperties = true;
						foreach (IndexedPropertyInfo indexedProperty in indexedPropertyList)
						{
							this.IndexedProperties.Add(new IndexedPropertyInfo(indexedProperty.PropertyName, indexedProperty.SourceName, indexedProperty.ParameterTypeName, indexedProperty.ItemTypeName, indexedProperty.ParameterName, indexedProperty.IsReadOnly));
						}
					}
				}
			}
		}

		string elementType;
		string elementTypeName;
		string elementTypeArguments;
		string elementArrayBrackets;
		string itemTypeName;
		string itemTypeArguments;
		string itemArrayBrackets;
		// Generic list or enumerable types build an element conversion and return at once, so they
		// never get an ItemConversion. An empty first type argument clears IsIndexedCollection
		// before the return.
		if (this.HasTypeArguments)
		{
			this.IsIndexedCollection = CollectionTypes.IsListType(this.FullTypeName) || CollectionTypes.IsEnumerableType(this.FullTypeName);
			if (this.IsIndexedCollection)
			{
				elementType = TranslationHelperMethods.GetTypeArgument(this.OriginalTypeArguments);
				if (elementType.Length == 0)
				{
					this.IsIndexedCollection = false;
					return;
				}

				// Marks the collection as having indexed properties, so MainConvert sends it
				// through NormalizeIndexedPropertyCalls with the collection's own
				// IndexedProperties list.
				this.HasIndexedProperties = true;
				ConversionHelperMethods.SplitTypeDeclaration(elementType, out elementTypeName, out elementTypeArguments, out elementArrayBrackets);
				this.ElementConversion = new MethodConversion_(elementTypeName, elementTypeArguments, elementArrayBrackets, false, new ConversionContext(), this.EmitHintIsFullMethodDeclaration, StreamType.None);
				return;
			}
		}
		else if (this.HasIndexedProperties && !isCreatingItemConversion)
		{
			ConversionHelperMethods.SplitTypeDeclaration(this.IndexedProperties[0].ItemTypeName, out itemTypeName, out itemTypeArguments, out itemArrayBrackets);
			// The static flag stops endless recursion when an indexed property's item type is the
			// type being built or one of the types whose item conversion is being built. It is set
			// only when the item type's name equals one of those short names, or ends with "." plus
			// it. The nested constructor then sees the flag and skips building another item
			// conversion.
			isCreatingItemConversion = itemTypeName == shortTypeName || StringHelper.EndsWith(itemTypeName, "." + shortTypeName) || IsItemConversionInProgress(itemTypeName);
			// The finally block pops this name and clears the guard even if the nested constructor
			// throws, so no stale state reaches the next conversion.
			itemConversionTypeNames.Add(shortTypeName);
			try
			{
				this.ItemConversion = new MethodConversion_(itemTypeName, itemTypeArguments, itemArrayBrackets, false, new ConversionContext(), this.EmitHintIsFullMethodDeclaration, StreamType.None);
			}
			finally
			{
				itemConversionTypeNames.RemoveAt(itemConversionTypeNames.Count - 1);
				isCreatingItemConversion = false;
			}
		}

	}

	/// <summary>
	/// A name counts as in progress when it equals a stacked short name or ends with "." followed
	/// by it; for example, "ns.Grid" matches a stacked "Grid".
	/// </summary>
	private static bool IsItemConversionInProgress(string itemTypeName)
	{
		foreach (string typeName in itemConversionTypeNames)
		{
			if (itemTypeName == typeName || StringHelper.EndsWith(itemTypeName, "." + typeName))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Known Java collection, IO and comparison types set one flag and return. Names ending in
	/// "Exception" or "Error" set IsException. Any other name adds its operator methods from the
	/// symbol table. For an unknown type that has value equality, Methods is replaced by only
	/// equality and inequality, dropping whatever was added to the list before.
	/// </summary>
	internal void SetFlags(string typeName, int typeArgumentCount)
	{
		bool isKnownType;
		List<Method> operatorMethods;
		bool hasValueEquality;
		switch (typeName)
		{
			case "java.util.BitSet":
				IsBitSet = true;
				return;
			case "java.util.ArrayList":
			case "java.util.List":
				IsList = true;
				return;
			case "java.util.HashSet":
				IsHashSet = true;
				return;
			case "java.util.Hashtable":
			case "java.util.HashMap":
			case "java.util.Map":
				IsMap = true;
				return;
			case "java.util.Map.Entry":
				IsMapEntry = true;
				return;
			case "java.util.concurrent.ConcurrentHashMap":
				IsConcurrentHashMap = true;
				return;
			case "java.util.LinkedList":
				IsLinkedList = true;
				return;
			case "java.util.Random":
				IsRandom = true;
				return;
			case "java.util.Stack":
				IsStack = true;
				return;
			case "java.util.TreeSet":
				IsTreeSet = true;
				return;
			case "java.util.TreeMap":
				IsTreeMap = true;
				return;
			case "java.util.Collection":
				IsCollection = true;
				return;
			case "java.util.Set":
				IsSet = true;
				return;
			case "java.util.AbstractList":
				IsAbstractList = true;
				return;
			case "java.io.File":
				IsFile = true;
				return;
			case "java.io.InputStreamReader":
				IsInputStreamReader = true;
				return;
			case "java.io.OutputStreamWriter":
				IsOutputStreamWriter = true;
				return;
			case "java.util.Comparator":
				IsComparator = true;
				return;
			case "java.lang.Comparable":
				IsComparable = true;
				return;
			case "java.io.Closeable":
				IsCloseable = true;
				return;
		}

		if (StringHelper.EndsWith(typeName, "Exception") || StringHelper.EndsWith(typeName, "Error"))
		{
			IsException = true;
			return;
		}

		// SymbolTable reports through isKnownType whether it knows the type; only unknown types go
		// on to the value-equality checks.
		isKnownType = false;
		operatorMethods = SymbolTable.GetOperatorMethods(typeName, typeArgumentCount, out isKnownType);
		if (operatorMethods != null)
		{
			Methods.AddRange(operatorMethods);
		}

		if (!isKnownType)
		{
			hasValueEquality = false;
			// The full names listed set the flag directly, while short names set it only when
			// ScalarList.TypeNameMatches pairs them with their full name.
			switch (typeName)
			{
				case "System.Version":
				case "Version":
					hasValueEquality = true;
					break;
				case "System.Windows.Forms.Cursor":
					hasValueEquality = true;
					break;
				case "Cursor":
					hasValueEquality = ScalarList.TypeNameMatches(typeName, "System.Windows.Forms.Cursor");
					break;
				case "System.Windows.Forms.HtmlDocument":
					hasValueEquality = true;
					break;
				case "HtmlDocument":
					hasValueEquality = ScalarList.TypeNameMatches(typeName, "System.Windows.Forms.HtmlDocument");
					break;
				case "System.Security.Principal.SecurityIdentifier":
					hasValueEquality = true;
					break;
				case "SecurityIdentifier":
					hasValueEquality = ScalarList.TypeNameMatches(typeName, "System.Security.Principal.SecurityIdentifier");
					break;
			}

			// The Java list of value-equality names is tried before the .NET list, and each loop
			// stops at the first match.
			if (!hasValueEquality)
			{
				foreach (string javaTypeName in LibraryTypes.Java.ValueEqualityTypeNames)
				{
					if (ScalarList.TypeNameMatches(typeName, javaTypeName))
					{
						hasValueEquality = true;
						break;
					}
				}

				if (!hasValueEquality)
				{
					foreach (string dotNetTypeName in LibraryTypes.DotNet.ValueEqualityTypeNames)
					{
						if (ScalarList.TypeNameMatches(typeName, dotNetTypeName))
						{
							hasValueEquality = true;
							break;
						}
					}
				}
			}

			if (hasValueEquality)
			{
				Methods = new List<Method>();
				Methods.Add(new Method(OperatorKind.OpEquality));
				Methods.Add(new Method(OperatorKind.OpInequality));
			}
		}

	}

	/// <summary>
	/// Turns static default-method entries whose name starts with the word "operator" into Method
	/// entries. Whitespace is removed first, so "operator +" and "operator+" both match. The
	/// parameter count decides between unary and binary meaning for + and -, and an entry with any
	/// other count is ignored. Operator text not listed below adds nothing.
	/// </summary>
	private void PopulateMethods()
	{
		if (DefaultMethodListInfo != null)
		{
			bool isCompoundAssignment;
			string replacementText;
			foreach (DefaultMethodList.Info item in DefaultMethodListInfo)
			{
				if (item.IsStatic && RegularExpression.StartsWithWord(item.MethodName, "operator", false, true))
				{
					// Entries not marked explicit are recorded as usable for compound assignment.
					isCompoundAssignment = !item.IsExplicit;
					replacementText = StringHelper.RemoveWhitespace(item.MethodName);
					switch (replacementText)
					{
						case "operator+":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpAddition, item.ObjectNameJ, isCompoundAssignment));
							}
							else if (item.ParameterCount == 1)
							{
								Methods.Add(new Method(OperatorKind.OpUnaryPlus, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator-":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpSubtraction, item.ObjectNameJ, isCompoundAssignment));
							}
							else if (item.ParameterCount == 1)
							{
								Methods.Add(new Method(OperatorKind.OpUnaryNegation, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator*":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpMultiply, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator/":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpDivision, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator&":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpBitwiseAnd, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator|":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpBitwiseOr, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator^":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpExclusiveOr, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator++":
							if (item.ParameterCount == 1)
							{
								Methods.Add(new Method(OperatorKind.OpIncrement, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator--":
							if (item.ParameterCount == 1)
							{
								Methods.Add(new Method(OperatorKind.OpDecrement, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator==":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpEquality, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator!=":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpInequality, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator>":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpGreaterThan, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator>=":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpGreaterThanOrEqual, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator<":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpLessThan, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator<=":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpLessThanOrEqual, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator<<":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpLeftShift, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator>>":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpRightShift, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator!":
							if (item.ParameterCount == 1)
							{
								Methods.Add(new Method(OperatorKind.OpLogicalNot, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator%":
							if (item.ParameterCount == 2)
							{
								Methods.Add(new Method(OperatorKind.OpModulus, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
						case "operator~":
							if (item.ParameterCount == 1)
							{
								Methods.Add(new Method(OperatorKind.OpOnesComplement, item.ObjectNameJ, isCompoundAssignment));
							}

							break;
					}

				}

			}

		}

	}

	/// <summary>
	/// Rewrites delimitedEmitHint for the expression in the span [expressionStartIndex,
	/// expressionEndIndex), then leaves the indices at the rewritten span. An inner expression is
	/// converted first. The loop then applies this type's steps once and repeats them for each
	/// element or item conversion whose indexing suffix follows, and several steps end the call as
	/// soon as they report the expression fully handled.
	/// </summary>
	internal void MainConvert(ref string delimitedEmitHint, string methodOnRight, bool isMethodOnRight, ref int expressionStartIndex, ref int expressionEndIndex, string currentTypeName, bool isAssignment, List<string> customAttributeList, ref int convertListIndex, StringBuilder returnStatements, out bool emitMethodOnFieldDeclaration)
	{
		emitMethodOnFieldDeclaration = false;
		string effectiveFullTypeName = FullTypeName;
		string effectiveTypeArguments = OriginalTypeArguments;
		string effectiveArrayBrackets = ArrayBrackets;
		MethodConversion_ effectMethodConversion;
		// When SetEffectiveValues reports different effective names for currentTypeName and
		// methodOnRight, a temporary conversion is built for them and used in place of this one.
		if (TranslationHelperMethods.SetEffectiveValues(true, currentTypeName, Context, methodOnRight, ref effectiveFullTypeName, ref effectiveTypeArguments, ref effectiveArrayBrackets))
		{
			effectMethodConversion = new MethodConversion_(effectiveFullTypeName, effectiveTypeArguments, effectiveArrayBrackets, false, new ConversionContext(), false, StreamType.None);
		}
		else
		{
			effectMethodConversion = this;
		}

		// A span enclosed in parentheses is widened by one character on each side so the
		// parentheses are rewritten with it. The finally block narrows the span again, including
		// after an early return.
		bool isEnclosedInParentheses = ConversionHelperMethods.IsEnclosedInParentheses(delimitedEmitHint, expressionStartIndex, expressionEndIndex);
		if (isEnclosedInParentheses)
		{
			expressionEndIndex = expressionEndIndex + 1;
			expressionStartIndex = expressionStartIndex - 1;
		}

		try
		{
			// The text of the current span; the loop appends each indexing suffix it consumes, so
			// later steps see, for example, "list.get(i)" rather than "list".
			string methodCallArgumentList = delimitedEmitHint.Substring(expressionStartIndex, expressionEndIndex - expressionStartIndex);
			int innerStartIndex;
			int innerCloseIndex;
			int innerEndIndex;
			int adjacentIndex;
			// An inner expression is converted recursively first. The original span text is then
			// searched for next to the start index. If it has moved, the span follows it and the
			// call ends. If it is not found, the call ends with the span unchanged.
			if (Fragment.GetInnerExpression(delimitedEmitHint, expressionStartIndex, expressionEndIndex, out innerStartIndex, out innerCloseIndex))
			{
				innerEndIndex = innerCloseIndex + 1;
				MainConvert(ref delimitedEmitHint, "", false, ref innerStartIndex, ref innerEndIndex, currentTypeName, false, customAttributeList, ref convertListIndex, returnStatements, out emitMethodOnFieldDeclaration);
				adjacentIndex = RegularExpression.GetAdjacentTextIndexOf(delimitedEmitHint, methodCallArgumentList, expressionStartIndex, false, true);
				if (adjacentIndex != expressionStartIndex)
				{
					if (adjacentIndex > -1)
					{
						expressionStartIndex = adjacentIndex;
						expressionEndIndex = expressionStartIndex + methodCallArgumentList.Length;
					}

					return;
				}

			}

			// The first pass always runs on the effective conversion. Each later pass descends to
			// the element or item conversion and needs a matching suffix right after the span,
			// otherwise the loop breaks.
			bool firstCondition = true;
			while (firstCondition || (effectMethodConversion.IsIndexedCollection || effectMethodConversion.ItemConversion != null))
			{
				bool conditionIsSatisfied;
				if (firstCondition)
				{
					conditionIsSatisfied = true;
					firstCondition = false;
				}
				else
				{
					conditionIsSatisfied = false;
					if (effectMethodConversion.IsIndexedCollection)
					{
						if (effectMethodConversion.ElementConversion == null)
						{
							break;
						}

						effectMethodConversion = effectMethodConversion.ElementConversion;
						if (expressionEndIndex >= delimitedEmitHint.Length)
						{
							break;
						}

						// A collection element may be indexed as "[...]" or read through
						// ".get(...)"; the matching closing bracket or parenthesis is found, and
						// the span is extended past it.
						if (StringHelper.StartsWith(delimitedEmitHint.Substring(expressionEndIndex), '['))
						{
							int openingBracket = StringHelper.IndexOf(delimitedEmitHint, '[', expressionEndIndex);
							int closingBracket = Strings.GetPostOpeningFragmentCloseCharIndex(delimitedEmitHint, openingBracket, PairedChars.Square);
							if (closingBracket <= -1)
							{
								break;
							}

							methodCallArgumentList += delimitedEmitHint.Substring(expressionEndIndex, 1 + closingBracket - expressionEndIndex);
							expressionEndIndex = closingBracket + 1;
						}
						else
						{
							if (!StringHelper.StartsWith(delimitedEmitHint.Substring(expressionEndIndex), ".get("))
							{
								break;
							}

							int openingGet = StringHelper.IndexOf(delimitedEmitHint, '(', expressionEndIndex);
							int closingGet = Strings.GetPostOpeningFragmentCloseCharIndex(delimitedEmitHint, openingGet, PairedChars.Round);
							if (closingGet <= -1)
							{
								break;
							}

							methodCallArgumentList += delimitedEmitHint.Substring(expressionEndIndex, 1 + closingGet - expressionEndIndex);
							expressionEndIndex = closingGet + 1;
							// After a ".get(...)" read, a scalar element assignment or comparison
							// may be normalized here, and either one finishes the call.
							if (MethodConversions.NormalizeScalarElementAssignment(ref delimitedEmitHint, methodCallArgumentList, ScalarList.GetScalarType(effectMethodConversion.TypeName), ref expressionStartIndex, ref expressionEndIndex))
							{
								return;
							}

							if (MethodConversions.NormalizeScalarElementComparison(ref delimitedEmitHint, methodCallArgumentList, ScalarList.GetScalarType(effectMethodConversion.TypeName), expressionStartIndex, expressionEndIndex))
							{
								return;
							}

						}

					}
					else if (effectMethodConversion.ItemConversion != null)
					{
						effectMethodConversion = effectMethodConversion.ItemConversion;
						if (expressionEndIndex >= delimitedEmitHint.Length || !StringHelper.StartsWith(delimitedEmitHint.Substring(expressionEndIndex), ".getItem("))
						{
							break;
						}

						int openingGetItem = StringHelper.IndexOf(delimitedEmitHint, '(', expressionEndIndex);
						// An empty ".getItem()" is not treated as an item access and ends the
						// walk.
						if (RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, openingGetItem + 1) == ')')
						{
							break;
						}

						int closingGetItem = Strings.GetPostOpeningFragmentCloseCharIndex(delimitedEmitHint, openingGetItem, PairedChars.Round);
						if (closingGetItem <= -1)
						{
							break;
						}

						methodCallArgumentList += delimitedEmitHint.Substring(expressionEndIndex, 1 + closingGetItem - expressionEndIndex);
						expressionEndIndex = closingGetItem + 1;
					}
				}

				// For arrays, the access is normalized first. A following "[...]" is consumed only
				// if it is non-empty and the bracket scan reports exactly DefinedArrayRank; for a
				// rank-2 array the reported count must be 2.
				if (effectMethodConversion.IsArray)
				{
					MethodConversions.NormalizeArrayAccess(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.DefinedArrayRank, ref expressionStartIndex, ref expressionEndIndex);
					if (expressionEndIndex >= delimitedEmitHint.Length || RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, expressionEndIndex) != '[')
					{
						break;
					}

					int openingFragment = StringHelper.IndexOf(delimitedEmitHint, '[', expressionEndIndex);
					if (RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, openingFragment + 1) == ']')
					{
						break;
					}

					int postOpeningFragmentArrayBracket;
					int postOpeningFragment = Strings.GetPostOpeningFragmentCloseCharIndex(delimitedEmitHint, openingFragment, PairedChars.Square, effectMethodConversion.DefinedArrayRank, out postOpeningFragmentArrayBracket);
					if (postOpeningFragment <= -1 || postOpeningFragmentArrayBracket != effectMethodConversion.DefinedArrayRank)
					{
						break;
					}

					expressionEndIndex = postOpeningFragment + 1;
					methodCallArgumentList += delimitedEmitHint.Substring(openingFragment, 1 + postOpeningFragment - openingFragment);
				}

				// Default method normalization runs only when convertListIndex is not negative,
				// and a successful rewrite ends the call.
				if (effectMethodConversion.DefaultMethodListInfo != null && convertListIndex > -1 && DefaultMethodList.NormalizeMethodCalls(ref delimitedEmitHint, effectMethodConversion.DefaultMethodListInfo, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex, customAttributeList, ref convertListIndex, returnStatements, effectMethodConversion.Methods))
				{
					return;
				}

				// Types with indexed properties skip the scalar and enum normalizers below.
				if (effectMethodConversion.HasIndexedProperties)
				{
					NormalizeIndexedPropertyCalls(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.EmitHintIsFullMethodDeclaration, effectMethodConversion.IndexedProperties, expressionStartIndex, expressionEndIndex);
				}
				else
				{
					if (effectMethodConversion.IsScalar)
					{
						// Tests this instance's IsIndexedCollection, not the effective one, so
						// elements reached from an indexed collection on later passes skip scalar
						// normalization. A method found on the right-hand side ends the call.
						if (conditionIsSatisfied || !IsIndexedCollection)
						{
							bool hasMethodOnRight;
							TypeConversions.NormalizeScalarExpression(ref delimitedEmitHint, methodCallArgumentList, isMethodOnRight, ref expressionStartIndex, ref expressionEndIndex, effectMethodConversion.ConvertedTypeName, effectMethodConversion.ScalarTypeName, effectMethodConversion.IsIntegral, out hasMethodOnRight);
							if (hasMethodOnRight)
							{
								return;
							}

						}

					}

					if (effectMethodConversion.IsEnum && !isMethodOnRight)
					{
						TypeConversions.NormalizeEnumMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeName, expressionStartIndex, expressionEndIndex);
					}
				}

				// A successful indexer rewrite ends the call; when it fails, continue starts the
				// next pass, which descends only if an element or item conversion exists.
				if (effectMethodConversion.HasIndexer)
				{
					if (effectMethodConversion.UserIndexer != null || effectMethodConversion.LibraryIndexer != null)
					{
						if (!MethodConversions.NormalizeIndexerAccess(ref delimitedEmitHint, expressionStartIndex, expressionEndIndex, effectMethodConversion, customAttributeList, convertListIndex, ref emitMethodOnFieldDeclaration))
						{
							continue;
						}

						return;
					}

				}

				if (effectMethodConversion.IsNullable)
				{
					MethodConversions.NormalizeNullableMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, effectMethodConversion.NullableTypeIsScalar, effectMethodConversion.NullableTypeIsEnum, effectMethodConversion.NullableTypeArgumentName, ref expressionStartIndex, ref expressionEndIndex);
					// A start index of -1 from the nullable normalizer skips the rest of this
					// pass.
					if (expressionStartIndex == -1)
					{
						continue;
					}

				}

				if (effectMethodConversion.Methods.Count > 0)
				{
					TypeConversions.NormalizeOperatorExpressions(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeName, effectMethodConversion.Methods, customAttributeList, ref convertListIndex, ref expressionStartIndex, ref expressionEndIndex);
				}

				if (effectMethodConversion.HasConversionRule)
				{
					TypeConversions.ApplyConversionRule(ref delimitedEmitHint, effectMethodConversion.TypeConversionRule, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex);
				}

				// String, object and long handling are exclusive; the string and object steps also
				// run in a limited pass when that pass includes them.
				if (effectMethodConversion.IsString)
				{
					if (!ConversionPass.IsLimited || ConversionPass.IncludeStringConversions)
					{
						MethodConversions.NormalizeStringMethodCall(ref delimitedEmitHint, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex);
					}
				}
				else if (effectMethodConversion.IsObject)
				{
					if (!ConversionPass.IsLimited || ConversionPass.IncludeObjectConversions)
					{
						MethodConversions.NormalizeObjectMethodCall(ref delimitedEmitHint, isMethodOnRight, ref expressionStartIndex, ref expressionEndIndex);
					}
				}
				else if (effectMethodConversion.IsLong)
				{
					AppendLongSuffixToHexLiteral(ref delimitedEmitHint, expressionEndIndex);
				}

				// Adds a narrowing cast when a byte, sbyte, short or ushort span is followed by a
				// single "=" and the right operand is a variable of type int or uint. Example: for
				// "b = n" with n an int, the text becomes "b = (byte)n". An operand starting with
				// "(" is left alone.
				if (effectMethodConversion.IsIntegral)
				{
					if (effectMethodConversion.IntegralType == ScalarType.Byte || effectMethodConversion.IntegralType == ScalarType.SByte || effectMethodConversion.IntegralType == ScalarType.Short || effectMethodConversion.IntegralType == ScalarType.UnsignedShort)
					{
						if (expressionEndIndex < delimitedEmitHint.Length && RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, expressionEndIndex) == '=')
						{
							int equalSignIndex = StringHelper.IndexOf(delimitedEmitHint, '=', expressionEndIndex);
							// Stops "==" from being taken as an assignment.
							if (RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, equalSignIndex + 1) != '=')
							{
								string assignedValue = ConversionHelperMethods.GetFollowingOperand(delimitedEmitHint, equalSignIndex, OperandOptions.None).Trim();
								if (assignedValue.Length > 0 && !StringHelper.StartsWith(assignedValue, '('))
								{
									VariableInfo assignedVariable = SymbolTable.FindVariable(assignedValue);
									if (assignedVariable != null && assignedVariable.HasConversion)
									{
										ScalarType assignedType = ScalarList.GetScalarType(assignedVariable.Conversion.TypeName);
										if (effectMethodConversion.IntegralType == ScalarType.Byte || effectMethodConversion.IntegralType == ScalarType.SByte)
										{
											if (assignedType == ScalarType.Int || assignedType == ScalarType.UnsignedInt)
											{
												// The cast goes before the first occurrence of the
												// operand text after the "=" sign.
												int assignedValueIndex = StringHelper.IndexOf(delimitedEmitHint, assignedValue, equalSignIndex + 1);
												delimitedEmitHint = delimitedEmitHint.Insert(assignedValueIndex, "(byte)");
											}
										}
										else if (effectMethodConversion.IntegralType == ScalarType.Short || effectMethodConversion.IntegralType == ScalarType.UnsignedShort)
										{
											if (assignedType == ScalarType.Int || assignedType == ScalarType.UnsignedInt)
											{
												int assignedValueIndex = StringHelper.IndexOf(delimitedEmitHint, assignedValue, equalSignIndex + 1);
												delimitedEmitHint = delimitedEmitHint.Insert(assignedValueIndex, "(short)");
											}
										}
									}
								}
							}
						}
					}
				}

				// Only the first matching branch runs. A non-empty ScalarTypeName, which every
				// integral and scalar type has, takes precedence over all the other kinds, and
				// streams come last.
				if (!ConversionPass.IsLimited)
				{
					// Closeable handling runs in addition to the branch chain below, not in place
					// of it.
					if (effectMethodConversion.IsCloseable)
					{
						MethodConversions.NormalizeCloseableMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}

					if (!string.IsNullOrEmpty(effectMethodConversion.ScalarTypeName))
					{
						MethodConversions.NormalizeScalarMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.ScalarTypeName, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsBigDecimal)
					{
						MethodConversions.NormalizeDecimalMethodCall(ref delimitedEmitHint, methodCallArgumentList, isMethodOnRight, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsBigInteger)
					{
						MethodConversions.NormalizeBigIntegerMethodCall(ref delimitedEmitHint, methodCallArgumentList, isMethodOnRight, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsDate)
					{
						MethodConversions.NormalizeDateTimeMethodCall(ref delimitedEmitHint, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsGuid)
					{
						MethodConversions.NormalizeGuidMethodCall(ref delimitedEmitHint, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsRandom)
					{
						MethodConversions.NormalizeRandomMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsList)
					{
						MethodConversions.NormalizeArrayListMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsMap || effectMethodConversion.IsTreeMap || effectMethodConversion.IsConcurrentHashMap)
					{
						MethodConversions.DictionaryNormalizeMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.IsConcurrentHashMap, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsCollection)
					{
						MethodConversions.NormalizeCollectionMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsSet)
					{
						MethodConversions.NormalizeSetMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsAbstractList)
					{
						MethodConversions.NormalizeAbstractListMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsMapEntry)
					{
						MethodConversions.NormalizeMapEntryMethodCall(ref delimitedEmitHint, methodCallArgumentList, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsIterator)
					{
						MethodConversions.NormalizeIteratorMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsStack)
					{
						MethodConversions.NormalizeStackMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsTreeSet)
					{
						MethodConversions.NormalizeTreeSetMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsLinkedList)
					{
						MethodConversions.NormalizeLinkedListMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsHashSet)
					{
						MethodConversions.NormalizeHashSetMethodCall(ref delimitedEmitHint, methodCallArgumentList, effectMethodConversion.TypeArguments, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsStringBuilder)
					{
						MethodConversions.NormalizeStringBuilderMethodCall(ref delimitedEmitHint, methodCallArgumentList, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsThread)
					{
						MethodConversions.NormalizeThreadMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsException)
					{
						MethodConversions.NormalizeExceptionMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsClass)
					{
						MethodConversions.NormalizeClassMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsField)
					{
						MethodConversions.NormalizeFieldMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsConstructor)
					{
						MethodConversions.NormalizeConstructorMethodCall(ref delimitedEmitHint, expressionEndIndex);
					}
					else if (effectMethodConversion.IsDelegateType)
					{
						MethodConversions.NormalizeDelegateMethodCall(ref delimitedEmitHint, isAssignment, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsBitSet)
					{
						MethodConversions.NormalizeBitSetMethodCall(ref delimitedEmitHint, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsFile)
					{
						MethodConversions.NormalizeFileMethodCall(ref delimitedEmitHint, methodCallArgumentList, ref expressionStartIndex, ref expressionEndIndex);
					}
					else if (effectMethodConversion.IsComparator)
					{
						MethodConversions.NormalizeComparatorMethodCall(ref delimitedEmitHint, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsComparable)
					{
						MethodConversions.NormalizeComparableMethodCall(ref delimitedEmitHint, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsInputStreamReader)
					{
						NetToJavaHelperMethods.NormalizeInputStreamReaderMethodCall(ref delimitedEmitHint, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.IsOutputStreamWriter)
					{
						NetToJavaHelperMethods.NormalizeOutputStreamWriterMethodCall(ref delimitedEmitHint, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.EffectiveStreamType == StreamType.InputStream || effectMethodConversion.EffectiveStreamType == StreamType.FileInputStream || effectMethodConversion.EffectiveStreamType == StreamType.ByteArrayInputStream)
					{
						NetToJavaHelperMethods.NormalizeInputStreamMethodCall(ref delimitedEmitHint, effectMethodConversion.EffectiveStreamType, expressionStartIndex, expressionEndIndex);
					}
					else if (effectMethodConversion.EffectiveStreamType == StreamType.OutputStream || effectMethodConversion.EffectiveStreamType == StreamType.FileOutputStream || effectMethodConversion.EffectiveStreamType == StreamType.ByteArrayOutputStream)
					{
						NetToJavaHelperMethods.NormalizeOutputStreamMethodCall(ref delimitedEmitHint, effectMethodConversion.EffectiveStreamType, expressionStartIndex, expressionEndIndex);
					}
				}
			}
		}
		finally
		{
			if (isEnclosedInParentheses)
			{
				expressionStartIndex = expressionStartIndex + 1;
				expressionEndIndex = expressionEndIndex - 1;
			}

		}

	}

	/// <summary>
	/// Rewrites calls made through each indexed property's source name, looking from the end of the
	/// span, into getter and setter names built from the marker prefixes and the property name.
	/// Does nothing for a full-declaration hint unless full declarations are included.
	/// </summary>
	private static void NormalizeIndexedPropertyCalls(ref string delimitedEmitHint, string methodCallArgumentList, bool emitHintIsFullMethodDeclaration, List<IndexedPropertyInfo> indexedProperties, int expressionStartIndex, int expressionEndIndex)
	{
		if (emitHintIsFullMethodDeclaration && !ConversionOptions.IncludeFullDeclarations)
		{
			return;
		}

		foreach (IndexedPropertyInfo item in indexedProperties)
		{
			PropertyConversions.ReplacePropertyCall(ref delimitedEmitHint, expressionEndIndex, item.SourceName, Markers.PropertyGetterPrefix + item.PropertyName, Markers.PropertySetterPrefix + item.PropertyName);
		}

	}

	/// <summary>
	/// Looks at the operator right after the span: "=", "==", "!=", "&lt;", "&lt;=", "&gt;" or
	/// "&gt;=", with shifts excluded. If the operand after it starts with "0x", exceeds the int
	/// range and has no L or l suffix, "L" is inserted right after it. Example: if the text after
	/// the span is " = 0x1FFFFFFFF" and NumericLiterals.ExceedsIntRange reports true, the literal
	/// becomes "0x1FFFFFFFFL".
	/// </summary>
	private static void AppendLongSuffixToHexLiteral(ref string delimitedEmitHint, int expressionEndIndex)
	{
		if (expressionEndIndex < delimitedEmitHint.Length)
		{
			string followingText = "";
			char nextChar = RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, expressionEndIndex);
			if (nextChar == '=')
			{
				int postEqualSign = StringHelper.IndexOf(delimitedEmitHint, '=', expressionEndIndex);
				int postEqualSignTest = postEqualSign + 1;
				char charAfterEqualSign = RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, postEqualSignTest);
				// A second "=" makes the operator "==", so the search below skips both characters.
				if (charAfterEqualSign == '=')
				{
					followingText = "==";
				}
				else
				{
					followingText = "=";
				}

			}
			else if (nextChar == '!' && StringHelper.StartsWith(delimitedEmitHint.Substring(expressionEndIndex).TrimStart(new char[0]), "!="))
			{
				followingText = "!=";
			}
			else if (nextChar == '<')
			{
				int postLessThanSign = StringHelper.IndexOf(delimitedEmitHint, '<', expressionEndIndex);
				int postLessThanSignTest = postLessThanSign + 1;
				char charAfterLessThanSign = RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, postLessThanSignTest);
				if (charAfterLessThanSign == '=')
				{
					followingText = "<=";
				}
				else if (charAfterLessThanSign != '<')
				{
					followingText = "<";
				}

			}
			else if (nextChar == '>')
			{
				int postGreaterThanSign = StringHelper.IndexOf(delimitedEmitHint, '>', expressionEndIndex);
				int postGreaterThanSignTest = postGreaterThanSign + 1;
				char charAfterGreaterThanSign = RegularExpression.GetNextNonWhitespaceChar(delimitedEmitHint, postGreaterThanSignTest);
				if (charAfterGreaterThanSign == '=')
				{
					followingText = ">=";
				}
				else if (charAfterGreaterThanSign != '>')
				{
					followingText = ">";
				}

			}

			if (followingText.Length > 0)
			{
				// The operator's first occurrence after the span marks where the right operand
				// begins.
				int openingFragment = StringHelper.IndexOf(delimitedEmitHint, followingText, expressionEndIndex);
				int postOpeningFragment = openingFragment + followingText.Length;
				// Only hex literals are considered; decimal literals are never changed here.
				if (StringHelper.StartsWith(delimitedEmitHint.Substring(postOpeningFragment).TrimStart(new char[0]), "0x"))
				{
					string hexNumber = ConversionHelperMethods.GetFollowingOperand(delimitedEmitHint, postOpeningFragment, OperandOptions.None);
					if (NumericLiterals.ExceedsIntRange(hexNumber) && !StringHelper.EndsWith(hexNumber, 'L') && !StringHelper.EndsWith(hexNumber, 'l'))
					{
						int postHexNumber = StringHelper.IndexOf(delimitedEmitHint, hexNumber, postOpeningFragment);
						int indexToInsertLongSuffix = postHexNumber + hexNumber.Length;
						delimitedEmitHint = delimitedEmitHint.Insert(indexToInsertLongSuffix, "L");
					}

				}

			}

		}

	}

}
