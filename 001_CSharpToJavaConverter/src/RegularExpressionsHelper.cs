/// <summary>
/// Holds the settings and per-type metadata used when converting C# source into Java.
/// ConversionSettings_2 records file-level options and reads the namespace and package from the
/// shared ConversionContext when it is constructed, so that context must already describe the
/// current file. It then builds a PackageMapping and, when the mapping is active, derives a
/// ClassConversionSettings from a matching TypeMasterInfo or a known class or interface.
/// BitsAndPiecesOfClass holds one type's access strings and rebuilds its MethodAccessAdjuster
/// whenever they change. TypeMasterInfo, DeclaredTypeInfo and WrappingTinyClass expose a name and
/// type-parameter count through INameAndTypeParamCount, and the CreateCopy properties start from
/// MemberwiseClone.
/// </summary>
class ConversionSettings_2
{
	public string InputFilePath;
	public string InputText;
	public string NamespaceName;
	public string Package;
	public bool IncludeUsingStatements;
	public bool IsUsingSectionComingFromNamespace;
	public bool ConvertMain;
	public ConversionMode Mode;
	public bool UseSemicolonAfterPackageOrNamespaceDecl;
	public string PackageOption;
	public bool KeepDelegatesAsNestedTypes;
	public bool IncludeSystemUsings;
	public bool PreciseMathMode;
	public bool UsingStatic;
	public int FileIndex;
	public ClassConversionSettings ClassSettings;
	public PackageMapping Mapping;
	public string ConvertedText = "";

	public ConversionSettings_2(string inputFilePath, string inputText, bool includeSystemUsings, string typeName, string typeParameters, string fullTypeName, bool isUsingSectionComingFromNamespace, bool usingStatic, bool preciseMathMode, bool keepDelegatesAsNestedTypes, int fileIndex, bool isNested, bool useSemicolonAfterPackageOrNamespaceDecl, string packageOption, bool useTextAsPackage, bool convertMain, ConversionMode mode, ConverterOptions options)
	{
		InputFilePath = inputFilePath;
		this.InputText = inputText;
		// Namespace and package are taken only for non-empty input text; empty input leaves both
		// as empty strings rather than null.
		if (this.InputText.Length > 0)
		{
			this.NamespaceName = ConversionContext.CurrentNamespace;
			// With useTextAsPackage the input text itself becomes the package; otherwise the
			// context's current package is used.
			if (useTextAsPackage)
			{
				this.Package = inputText;
			}
			else
			{
				this.Package = ConversionContext.CurrentPackage;
			}
		}
		else
		{
			this.NamespaceName = "";
			this.Package = "";
		}
		// IncludeUsingStatements comes from the context's flag, while the includeSystemUsings
		// argument is stored separately in IncludeSystemUsings.
		this.IncludeUsingStatements = ConversionContext.IncludeSystemUsings;
		this.IsUsingSectionComingFromNamespace = isUsingSectionComingFromNamespace;
		this.IncludeSystemUsings = includeSystemUsings;
		this.PreciseMathMode = preciseMathMode;
		this.UsingStatic = usingStatic;
		this.FileIndex = fileIndex;
		this.KeepDelegatesAsNestedTypes = keepDelegatesAsNestedTypes;
		this.UseSemicolonAfterPackageOrNamespaceDecl = useSemicolonAfterPackageOrNamespaceDecl;
		this.PackageOption = packageOption;
		this.ConvertMain = convertMain;
		this.Mode = mode;

		AccessOptions accessOptions = new AccessOptions(typeName, typeParameters);
		this.Mapping = new PackageMapping(typeName, typeParameters, fullTypeName, false, accessOptions, isNested, options);

		// Registration runs only on pass 0, so later passes do not register the package again; it
		// is skipped when the package came from the input text.
		if (this.IsUsingSectionComingFromNamespace && ConversionContext.PassNumber == 0 && !useTextAsPackage)
		{
			PackageRegistry.Register(this.Package, true);
		}

		// TypeMasterRegistry is searched first and a hit returns early, so known classes and
		// interfaces are consulted only on a miss; if nothing matches, ClassSettings stays null.
		if (this.Mapping.IsActive)
		{
			// Lookups key on name and parameter count together, so a generic type and a
			// non-generic type with the same name are found separately.
			int typeParamCount = ConversionHelper.CountTypeParameters(typeParameters);
			TypeMasterInfo masterInfo = TypeMasterRegistry.Find(typeName, typeParamCount);
			if (masterInfo != null)
			{
				// Only the static-class flag, nesting depth, nested index and bits-and-pieces list
				// come from the registry entry; the other flags are passed as false and the mode
				// as None.
				this.ClassSettings = new ClassConversionSettings(InputFilePath, InputText, false, Mapping, includeSystemUsings, preciseMathMode, false, masterInfo.IsStaticClass, false, false, false, false, masterInfo.NestingDepth, masterInfo.NestedIndex, masterInfo.BitsAndPieces, false, useSemicolonAfterPackageOrNamespaceDecl, packageOption, false, ConversionMode.None);
				return;
			}

			KnownTypeInfo knownType = KnownTypes.Classes.Find(typeName, typeParamCount);
			if (knownType == null)
			{
				// Interfaces are checked only when no class with this name and count is known.
				knownType = KnownTypes.Interfaces.Find(typeName, typeParamCount);
			}
			if (knownType != null)
			{
				this.ClassSettings = new ClassConversionSettings(InputFilePath, InputText, false, Mapping, includeSystemUsings, preciseMathMode, false, knownType.IsStaticClass, false, false, false, false, knownType.NestingDepth, knownType.NestedIndex, knownType.BitsAndPieces, false, useSemicolonAfterPackageOrNamespaceDecl, packageOption, false, ConversionMode.None);
			}
		}
	}

	/// <summary>
	/// The clone is shallow: Mapping and ClassSettings are the same objects in the original and the
	/// copy.
	/// </summary>
	public ConversionSettings_2 CreateCopy
	{
		get
		{
			ConversionSettings_2 returnValue = (ConversionSettings_2)this.MemberwiseClone();
			return returnValue;
		}
	}
}

/// <summary>
/// The Has flags are computed once in the constructor from string lengths, so an empty string
/// counts as absent.
/// </summary>
class BitsAndPiecesOfClass
{
	public string InputFilePath;
	public bool IsClass;
	public bool IsStaticSplit;
	public bool HasCsTypeName;
	public string CsTypeName;
	public string MethodAccess;
	public string FieldAccess;
	public string TypeAccess;
	public bool HasTypeAccess;
	public bool HasFieldAccess;
	public bool IsNestedClass;
	/// <summary>
	/// Null whenever Options keeps the original access or carries an override; callers of
	/// GetMethodAccessAdjuster must allow for null.
	/// </summary>
	MethodAccessAdjuster methodAccessAdjuster;
	public AccessOptions Options;
	public System.Collections.Generic.HashSet<MemberSignature> Members = new System.Collections.Generic.HashSet<MemberSignature>();

	public BitsAndPiecesOfClass(string inputFilePath, bool isClass, bool isStaticSplit, string csTypeName, string methodAccess, string fieldAccess, string typeAccess, AccessOptions options, bool isNestedClass)
	{
		InputFilePath = inputFilePath;
		this.IsClass = isClass;
		IsStaticSplit = isStaticSplit;
		CsTypeName = csTypeName;
		HasCsTypeName = csTypeName.Length > 0;
		this.MethodAccess = methodAccess;
		this.FieldAccess = fieldAccess;
		this.TypeAccess = typeAccess;
		Options = options;
		HasTypeAccess = typeAccess.Length > 0;
		HasFieldAccess = fieldAccess.Length > 0;
		this.IsNestedClass = isNestedClass;

		makeMethodAccessesAdjuster();
	}

	void makeMethodAccessesAdjuster()
	{
		// Options is dereferenced here, so it must be non-null before the constructor or
		// SetAccessOverrides runs.
		if ((Options.KeepOriginalAccess) || (Options.HasOverride))
		{
			methodAccessAdjuster = null;
			return;
		}

		methodAccessAdjuster = new MethodAccessAdjuster(this.MethodAccess, TypeAccess, FieldAccess);
	}

	public MethodAccessAdjuster GetMethodAccessAdjuster()
	{
		return methodAccessAdjuster;
	}

	/// <summary>
	/// The access strings are copied into locals so ApplyAccessOverride can rewrite them by ref
	/// without altering this object's fields. On success a new adjuster is built just for this
	/// method; otherwise the shared adjuster is returned, which may be null.
	/// </summary>
	public MethodAccessAdjuster AdjustMethodAccess(string methodName, string optionName)
	{

		string methodAccess = this.MethodAccess;
		string typeAccess = this.TypeAccess;
		string fieldAccess = this.FieldAccess;

		if (ConversionHelper.ApplyAccessOverride(false, optionName, Options, methodName, ref methodAccess, ref typeAccess, ref fieldAccess))
		{
			return new MethodAccessAdjuster(methodAccess, typeAccess, fieldAccess);
		}

		return methodAccessAdjuster;
	} // end method AdjustMethodAccess()

	public void SetAccessOverrides(string methodAccess, string typeAccess, string fieldAccess)
	{
		// MatchIndex is reset to -1 before the strings are replaced, and the adjuster is rebuilt
		// afterwards so it reflects the new values.
		Options.MatchIndex = -1;

		this.MethodAccess = methodAccess;
		this.TypeAccess = typeAccess;
		this.FieldAccess = fieldAccess;
		makeMethodAccessesAdjuster();
	} // end method SetAccessOverrides()

	/// <summary>
	/// True for overrides, kept original access, a C# type name, a static split or a class.
	/// Otherwise it depends on the adjuster: for example, a non-class piece with no name and no
	/// overrides whose adjuster is inactive and leaves access unchanged yields false.
	/// </summary>
	public bool IsSignificant
	{
		get
		{
			if (Options.HasOverride || (Options.KeepOriginalAccess))
			{
				return true;
			}

			if (HasCsTypeName || IsStaticSplit || IsClass)
			{
				return true;
			}

			if (methodAccessAdjuster != null)
			{
				if (methodAccessAdjuster.IsActive)
				{
					return true;
				}

				if (methodAccessAdjuster.ChangesAccess)
				{
					return true;
				}
			}

			return false;

		} // end get
	} // end property IsSignificant

	/// <summary>
	/// Options is replaced by its own copy when present; methodAccessAdjuster and the Members set
	/// stay shared with the original.
	/// </summary>
	public BitsAndPiecesOfClass CreateCopy
	{
		get
		{
			BitsAndPiecesOfClass returnValue = (BitsAndPiecesOfClass)this.MemberwiseClone();

			if (Options != null)
			{
				returnValue.Options = Options.CreateCopy;
			}
			return returnValue;
		}
	}

} // end class BitsAndPiecesOfClass

/// <summary>
/// Per-type conversion settings, built either from a registry entry or known type, or directly by
/// callers that pass the split and nesting details.
/// </summary>
class ClassConversionSettings
{
	public string InputFilePath;
	public string InputText;
	public string NamespaceName;
	public string Package;
	public bool IncludeUsingStatements;
	public bool IsClassStaticSplit;
	public bool NeedsFirstPart;
	public bool NeedsSecondPart;
	public bool IsWrappingClass;
	public bool IsStaticClass;
	public bool IsPartial;
	public bool IsUsingSectionComingFromNamespace;
	public bool ConvertMain;
	public ConversionMode Mode;
	public bool UseSemicolonAfterPackageOrNamespaceDecl;
	public string PackageOption;
	public bool IncludeSystemUsings;
	public bool PreciseMathMode;
	public int NestingDepth;
	public int NestedIndex;
	public System.Collections.Generic.List<BitsAndPiecesOfClass> BitsAndPieces;
	public bool HasMethodAccessAdjustments;
	public ClassLayoutInfo ClassLayout;
	public bool IsProcessed;
	public PackageMapping Mapping;

	public string ConvertedText = "";
	public string ExtraText = "";

	public ClassConversionSettings(string inputFilePath, string inputText, bool isWrappingClass, PackageMapping mapping, bool includeSystemUsings, bool preciseMathMode, bool isClassStaticSplit, bool isStaticClass, bool isPartial, bool isUsingSectionComingFromNamespace, bool firstPartExists, bool secondPartExists, int nestingDepth, int nestedIndex, System.Collections.Generic.List<BitsAndPiecesOfClass> bitsAndPieces, bool isNested, bool useSemicolonAfterPackageOrNamespaceDecl, string packageOption, bool convertMain, ConversionMode mode)
	{
		InputFilePath = inputFilePath;
		this.InputText = inputText;

		// Same empty-input rule as ConversionSettings_2, except that the package always comes from
		// the context.
		if (this.InputText.Length > 0)
		{
			this.NamespaceName = ConversionContext.CurrentNamespace;
			this.Package = ConversionContext.CurrentPackage;
		}
		else
		{
			this.NamespaceName = "";
			this.Package = "";
		}

		this.IncludeUsingStatements = ConversionContext.IncludeSystemUsings;
		this.IsClassStaticSplit = isClassStaticSplit;
		this.IsWrappingClass = isWrappingClass;
		this.IsStaticClass = isStaticClass;
		this.IsPartial = isPartial;
		this.IsUsingSectionComingFromNamespace = isUsingSectionComingFromNamespace;
		this.IncludeSystemUsings = includeSystemUsings;
		this.PreciseMathMode = preciseMathMode;
		this.ConvertMain = convertMain;
		this.Mode = mode;

		// Unlike ConversionSettings_2, there is no input-text-as-package check here, so
		// registration depends only on the flag and pass 0.
		if (this.IsUsingSectionComingFromNamespace && ConversionContext.PassNumber == 0)
		{
			PackageRegistry.Register(this.Package, true);
		}

		this.Mapping = mapping;

		// A part is needed only if the class is statically split and that part does not exist yet.
		// For example, firstPartExists true and secondPartExists false give NeedsFirstPart false
		// and NeedsSecondPart true; a class that is not split leaves both false.
		if (isClassStaticSplit)
		{
			if (firstPartExists)
			{
				NeedsFirstPart = false;
			}
			else
			{
				NeedsFirstPart = true;
			}

			if (secondPartExists)
			{
				NeedsSecondPart = false;
			}
			else
			{
				NeedsSecondPart = true;
			}
		}

		this.NestingDepth = nestingDepth;
		this.NestedIndex = nestedIndex;

		this.BitsAndPieces = bitsAndPieces;

		// The flag is set by the first piece with a non-null, active adjuster; a null or empty
		// list leaves it false.
		if (this.BitsAndPieces != null)
		{
			foreach (BitsAndPiecesOfClass bitsAndPiecesOfClass in this.BitsAndPieces)
			{
				if ((bitsAndPiecesOfClass.GetMethodAccessAdjuster() != null) && bitsAndPiecesOfClass.GetMethodAccessAdjuster().IsActive)
				{
					this.HasMethodAccessAdjustments = true;
					break;
				} // end if()
			} // end foreach
		} // end if()

		this.UseSemicolonAfterPackageOrNamespaceDecl = useSemicolonAfterPackageOrNamespaceDecl;
		this.PackageOption = packageOption;

		// The fourth argument is derived from depth: NestingDepth 2 gives true and 0 gives false.
		// The isNested argument is passed on as a separate value.
		this.ClassLayout = new ClassLayoutInfo(IsStaticClass, IsPartial, IsClassStaticSplit, (NestingDepth > 0), NestingDepth, NestedIndex, isNested);
	}

	public ClassConversionSettings CreateCopy
	{
		get
		{
			ClassConversionSettings returnValue = (ClassConversionSettings)this.MemberwiseClone();
			// The list is rebuilt through ListHelper with each piece's CreateCopy, and the layout
			// is copied when present; Mapping stays shared with the original.
			returnValue.BitsAndPieces = ListHelper.CreateCopy<BitsAndPiecesOfClass>(BitsAndPieces, (BitsAndPiecesOfClass c) => c.CreateCopy);

			if (ClassLayout != null)
			{
				returnValue.ClassLayout = ClassLayout.CreateCopy;
			}

			return returnValue;

		} // end get
	} // end property CreateCopy

} // end class ClassConversionSettings

/// <summary>
/// IsGeneric needs a non-null, non-empty name list; for example ["K", "V"] gives TypeParamCount 2,
/// while null or empty gives 0. BaseTypes starts empty.
/// </summary>
class DeclaredTypeInfo : INameAndTypeParamCount
{
	public string InputText;
	public string FullyQualifiedName;
	public TypeReferenceInfo TypeInfo;
	public TypeDefinition Definition;
	public System.Collections.Generic.List<GenericParameter> GenericParameters;
	public System.Collections.Generic.List<string> TypeParameterNames;
	public bool IsGeneric;
	public int TypeParamCount;

	public System.Collections.Generic.List<TypeReferenceInfo> BaseTypes = new System.Collections.Generic.List<TypeReferenceInfo>();

	public DeclaredTypeInfo(string inputText, string fullyQualifiedName, TypeDefinition definition, System.Collections.Generic.List<string> typeParameterNames)
	{
		InputText = inputText;
		this.FullyQualifiedName = fullyQualifiedName;
		this.Definition = definition;
		TypeParameterNames = typeParameterNames;
		IsGeneric = (TypeParameterNames != null) && (TypeParameterNames.Count > 0);
		if (IsGeneric)
		{
			TypeParamCount = TypeParameterNames.Count;
		}
		else
		{
			TypeParamCount = 0;
		}
	} // end constructor

	/// <summary>
	/// The explicit interface members simply return the public fields of the same meaning.
	/// </summary>
	int INameAndTypeParamCount.TypeParams
	{
		get
		{
			return TypeParamCount;
		}
	}

	string INameAndTypeParamCount.FullyQualifiedName
	{
		get
		{
			return FullyQualifiedName;
		}
	}
} // end class DeclaredTypeInfo

class TypeMasterInfo : INameAndTypeParamCount
{
	public string Name;
	public string FullyQualifiedName;
	public int TypeParamCount;

	public string TypeName;
	public string OuterDecl;
	public string NestedNames;
	public string FullPath;
	public string FullDelegateSpec;
	public bool IsStaticClass;
	public int NestingDepth;
	public int NestedIndex;

	public System.Collections.Generic.List<BitsAndPiecesOfClass> BitsAndPieces;

	/// <summary>
	/// FullyQualifiedName is fixed from the context package at construction: package "a.b" with
	/// name "C" gives "a.b.C", and an empty package gives just "C". NestingDepth, NestedIndex and
	/// BitsAndPieces are left at their defaults here.
	/// </summary>
	public TypeMasterInfo(string name, int typeParamCount, string typeName, string nestedNames, string fullPath, string fullDelegateSpec, bool isStaticClass, string outerDecl)
	{
		Name = name;

		string package = ConversionContext.CurrentPackage;

		if (package.Length > 0)
		{
			this.FullyQualifiedName = package + "." + Name;
		}
		else
		{
			this.FullyQualifiedName = Name;
		}

		this.TypeParamCount = typeParamCount;
		this.TypeName = typeName;
		this.NestedNames = nestedNames;
		this.FullPath = fullPath;
		this.FullDelegateSpec = fullDelegateSpec;
		this.IsStaticClass = isStaticClass;
		this.OuterDecl = outerDecl;
	} // end constructor

	/// <summary>
	/// Returns false if either side is null, including when both are. Name, FullyQualifiedName,
	/// TypeParamCount and BitsAndPieces are not compared, so entries differing only in those fields
	/// are equal.
	/// </summary>
	internal static bool AreEqual(TypeMasterInfo first, TypeMasterInfo second)
	{
		if ((first == null) || (second == null))
		{
			return false;
		}

		return (first.TypeName == second.TypeName) && (first.OuterDecl == second.OuterDecl) && (first.NestedNames == second.NestedNames) && (first.FullPath == second.FullPath) && (first.FullDelegateSpec == second.FullDelegateSpec) && (first.IsStaticClass == second.IsStaticClass) && (first.NestingDepth == second.NestingDepth) && (first.NestedIndex == second.NestedIndex);
	}

	int INameAndTypeParamCount.TypeParams
	{
		get
		{
			return TypeParamCount;
		}
	}

	string INameAndTypeParamCount.FullyQualifiedName
	{
		get
		{
			return FullyQualifiedName;
		}
	}
} // end class TypeMasterInfo

class NestedClassPath
{
	public bool IsStaticClass;
	public string OuterDecl = "";
	public string FullPath = "";
	public string FullDelegateSpec = "";

	/// <summary>
	/// The parameters share names with the fields, so this. is needed for FullPath,
	/// FullDelegateSpec and IsStaticClass; without it the assignments would go to the parameters.
	/// </summary>
	public NestedClassPath(string outerDecl, string FullPath, string FullDelegateSpec, bool IsStaticClass)
	{
		OuterDecl = outerDecl;
		this.FullPath = FullPath;
		this.FullDelegateSpec = FullDelegateSpec;
		this.IsStaticClass = IsStaticClass;
	} // end constructor

} // end class NestedClassPath

class PackageUsingInfo
{
	public NestedClassPath ClassPath;
	public string InputFilePath;
	public string ClassName;
	public string Package;
	public bool IsUsingSectionComingFromNamespace;
	public bool IncludeSystemUsings;
	public bool PreciseMathMode;

	public string ConvertedText = "";

	public PackageUsingInfo(string inputFilePath, NestedClassPath classPath, string className, string package, bool isUsingSectionComingFromNamespace, bool includeSystemUsings, bool preciseMathMode)
	{
		InputFilePath = inputFilePath;
		this.ClassPath = classPath;
		this.ClassName = className;
		this.Package = package;
		this.IsUsingSectionComingFromNamespace = isUsingSectionComingFromNamespace;
		this.IncludeSystemUsings = includeSystemUsings;
		this.PreciseMathMode = preciseMathMode;
	}

	/// <summary>
	/// The copy is shallow, so ClassPath is the same object as in the original.
	/// </summary>
	public PackageUsingInfo CreateCopy
	{
		get
		{
			PackageUsingInfo returnValue = (PackageUsingInfo)this.MemberwiseClone();

			return returnValue;

		} // end get
	} // end property CreateCopy

} // end class PackageUsingInfo

class WrappingTinyClass : INameAndTypeParamCount
{
	int INameAndTypeParamCount.TypeParams
	{
		get
		{
			return TypeParamCount;
		}
	}

	string INameAndTypeParamCount.FullyQualifiedName
	{
		get
		{
			return FullyQualifiedName;
		}
	}

	public string InputFilePath;
	public string FullyQualifiedName;
	public int TypeParamCount;

	/// <summary>
	/// The parameter TypeParamCount hides the field of the same name, so this. is needed for the
	/// assignment to reach the field.
	/// </summary>
	public WrappingTinyClass(string inputFilePath, string fullyQualifiedName, int TypeParamCount)
	{
		this.InputFilePath = inputFilePath;
		this.FullyQualifiedName = fullyQualifiedName;
		this.TypeParamCount = TypeParamCount;
	} // end constructor

} // end class WrappingTinyClass

class UsingStaticDecls
{
	public string UsingDecl;
	public string FullyQualifiedName;
	public System.Collections.Generic.List<BitsAndPiecesOfClass> BitsAndPieces;
	/// <summary>
	/// The constructor never sets this, so it stays false until assigned.
	/// </summary>
	public bool IsStaticSplit;

	public UsingStaticDecls(string usingDecl, string FullyQualifiedName, System.Collections.Generic.List<BitsAndPiecesOfClass> bitsAndPieces)
	{
		UsingDecl = usingDecl;
		this.FullyQualifiedName = FullyQualifiedName;
		this.BitsAndPieces = bitsAndPieces;
	} // end constructor

	/// <summary>
	/// The key is the declaration, followed by a dash and each piece's method, type and field
	/// access concatenated in list order. For example, "X" with pieces ("public","","") and
	/// ("","protected","private") gives "X-publicprotectedprivate"; a null or empty list gives just
	/// "X", with no dash.
	/// </summary>
	public static string MakeHashKey(string UsingDecl, System.Collections.Generic.List<BitsAndPiecesOfClass> bitsAndPieces)
	{
		string returnValue = UsingDecl;

		if ((bitsAndPieces != null) && (bitsAndPieces.Count > 0))
		{
			returnValue += "-";
			for (int i = 0; i < bitsAndPieces.Count; i++)
			{
				returnValue += bitsAndPieces[i].MethodAccess + bitsAndPieces[i].TypeAccess + bitsAndPieces[i].FieldAccess;
			}
		} // end if()

		return returnValue;
	} // end method MakeHashKey()

} // end class UsingStaticDecls
