/*
 * Answers the converter's questions about C# source and its Java target. It maps type names,
 * parses declaration text, and classifies names as struct, enum, interface, delegate, property or
 * static reference, or as having an indexer. Most classifiers ask SymbolTable (the converted
 * source) first, then FrameworkTypes, then ReferencedTypes, and the first source that answers
 * decides. TypeRegistry keeps enum and struct names in a global list and in per-file lists keyed
 * by CurrentFile.Key, so its answers depend on which file is current, and Clear resets this static
 * state. MemberDeclaration and VariableDeclaration are the member and variable records those
 * lookups scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

static partial class TargetLanguage
{
    // ==========================================================
    // Program Notes
    // ==========================================================
    internal static string ImplicitTypingNote
    {
        get { return "There is no equivalent to implicit typing in Java:"; }
    }

    // ==========================================================
    // Comment and Program Tags
    // ==========================================================
    internal const string LineComment = "//";
    internal const string CommentedCodeTag = "//";
    /// <summary>
    /// Recognition of the directive is left to Preprocessor.StartsWithDirective.
    /// </summary>
    internal static bool IsDefineDirective(string line)
	{
		return Preprocessor.StartsWithDirective(line, "#define");
	}

    // ==========================================================
    // Delegates
    // ==========================================================

    // CODE VARIABLES
    internal static IsLocalVariableDelegate LocalVariableCheck
    {
        // Each read of these properties builds a new delegate bound to the matching SymbolTable
        // method. Callers therefore do their lookups through the delegate without naming
        // SymbolTable.
        get { return new IsLocalVariableDelegate(SymbolTable.IsLocalVariable); }
    }
    internal static IsCurrentClassVariableDelegate CurrentClassVariableCheck
    {
        get { return new IsCurrentClassVariableDelegate(SymbolTable.IsCurrentClassVariable); }
    }
    internal static IsGlobalVariableOfClassDelegate GlobalVariableOfClassCheck
    {
        get { return new IsGlobalVariableOfClassDelegate(SymbolTable.IsGlobalVariableOfClass); }
    }
    internal static ClassVariableTypeDelegate ClassVariableTypeLookup
    {
        get { return new ClassVariableTypeDelegate(SymbolTable.ClassVariableType); }
    }
    internal static LocalVariableTypeDelegate LocalVariableTypeLookup
    {
        get { return new LocalVariableTypeDelegate(SymbolTable.LocalVariableType); }
    }
    internal static VariableTypeDelegate VariableTypeLookup
    {
        get { return new VariableTypeDelegate(SymbolTable.VariableType); }
    }

    // CODE COMPARISON
    internal static CodeComparisonDelegate CodeComparison
    {
        // The delegate wraps CodeEquals below, which hands the comparison to
        // CodeAnalysis.CodeEquals.
        get { return new CodeComparisonDelegate(CodeEquals); }
    }


    // ASP VARIABLES
    internal static AspConversion.ASPFileType AspFileType
    {
        // ASP conversion does not apply to this language pair, so the file type is null and
        // IsAspConversion is false.
        get { return null; }
    }
    internal static bool IsAspConversion
    {
        get { return false; }
    }


	// CODE INFO
    internal static CodeType TargetCodeType
    {
        get { return CodeType.JavaCode; }
    }
    internal static CodeType SourceCodeType
    {
        get { return CodeType.CSharpCode; }
    }

    // KEYWORDS
    internal static TextParser.IsLanguageKeywordFunction KeywordCheck
    {
        // Only Java keywords are checked; the secondary and tertiary checks are null, so callers
        // must test for null before invoking them.
        get { return new TextParser.IsLanguageKeywordFunction(JavaKeywords.IsKeyword); }
    }
    internal static TextParser.IsLanguageKeywordFunction SecondaryKeywordCheck
    {
        get { return null; }
    }
    internal static TextParser.IsLanguageKeywordFunction TertiaryKeywordCheck
    {
        get { return null; }
    }
    

	// OUTPUT
	internal static string TargetLanguageName
	{
		get { return "Java"; }
	}
	internal static string TargetFileExtension
	{
		get { return ".java"; }
	}
	internal static string SourceFileExtension
	{
		get { return ".cs"; }
	}

	internal static string SourceLanguageName
	{
		get { return "C#"; }
	}
	internal static bool CaseSensitive
	{
		get { return true; }
	}

	internal static bool IncludeNotes
	{
		// Read from ConversionOptions on every access, so a change to that option takes effect at
		// once.
		get { return ConversionOptions.IncludeNotes; }
	}

	internal static string ToTargetName(string typeName)
	{
		return CollectionTypes.ToTargetName(typeName);
	}
	internal static string ToSourceName(string typeName)
	{
		return CollectionTypes.ToSourceName(typeName);
	}

	internal static CodeAnalysis.LastLineOfIfElseSequenceDelegate LastLineOfIfElseSequence
	{
		get { return new CodeAnalysis.LastLineOfIfElseSequenceDelegate(CodeAnalysis.IsLastLineOfIfElseSequence); }
	}

	/// <summary>
	/// The checks run in order and the first source that recognises the name wins. The method
	/// returns false only when built-in value types, the source's own structs, framework types and
	/// referenced types all reject the name.
	/// </summary>
	internal static bool IsStruct(string typeName)
	{
		if (BuiltInTypes.IsValueType(typeName))
		{
			return true;
		}
		// The source's own structs are the ones the scan registers in CodeDetails.
		if (CodeDetails.IsStruct(typeName))
		{
			return true;
		}
		if (FrameworkTypes.IsStruct(typeName))
		{
			return true;
		}
		if (ReferencedTypes.IsStruct(typeName))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Works like IsStruct: the source's enums come first, then framework and referenced types, and
	/// any single match gives true.
	/// </summary>
	internal static bool IsEnum(string typeName)
	{
		// The source's own enums are the ones the scan registers in CodeDetails.
		if (TypeNames.IsEnum(typeName))
		{
			return true;
		}
		if (FrameworkTypes.IsEnum(typeName))
		{
			return true;
		}
		if (ReferencedTypes.IsEnum(typeName))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Splits a declaration into its parts, working from the right. For "readonly List&lt;int&gt;
	/// items = new List&lt;int&gt;()", the text from '=' on is dropped and hasAssignment is true.
	/// Then name becomes "items", remainder "readonly List&lt;int&gt;", typeArguments "&lt;int&gt;"
	/// and remainder "readonly List". The type is then taken from what remains, and whatever
	/// precedes it is searched for ref, out and readonly.
	/// </summary>
	internal static void ParseDeclaration(
                string declaration,
                out string modifier,
                out string name,
                out string typeName,
                out string arrayDimensions,
                out bool isReadOnly,
                out string typeArguments,
                out bool hasAssignment)
	{
		// check for assignment
		int equalsPos = declaration.IndexOf('=');
		if (equalsPos > -1)
		{
			hasAssignment = true;
			// IndexOf finds the first '=' anywhere, so everything after it, including any '='
			// inside the initializer, is cut before the name and type are parsed.
			declaration = declaration.Substring(0,equalsPos).TrimEnd();
		}
		else
			hasAssignment = false;
		
		// get variable name
		name = TextParser.LastWord(declaration);

		// remove variable name
		string remainder = declaration.Substring(0,declaration.Length - name.Length).Trim();

		// remove/get type arguments
		int firstAngle = TextParser.IndexOfToken(remainder, "<", 0);
		// Type arguments are cut out of remainder so that the later type extraction sees a bare
		// type. For remainder "List<int>[]", firstAngle is 4 and closingAngle is 8. The text after
		// the bracket is kept, giving "List[]" with typeArguments "<int>".
		if (firstAngle > -1)
		{
			int secondAngle = TextParser.IndexOfToken(remainder, "<", 0);
			if (firstAngle == secondAngle)
			{
				int closingAngle = TextParser.MatchingBracket(remainder, firstAngle, BracketType.Angle);
				typeArguments = remainder.Substring(firstAngle, 1 + closingAngle - firstAngle);

				if (closingAngle != remainder.Length - 1)
				{
					remainder = remainder.Substring(0,firstAngle) + remainder.Substring(closingAngle + 1);
				}
				else
					remainder = remainder.Substring(0,firstAngle);
			}
			else
				typeArguments = "";
		}
		else
			typeArguments = "";

		// Matches Keywords.Void followed by "*", with spaces ignored. Both typeName and remainder
		// become Keywords.Pointer, so the modifier cut below takes the whole remainder and leaves
		// modifiers empty.
		if (remainder.Replace(" ", "") == Keywords.Void + "*")
		{
			// special case for pointer
			typeName = Keywords.Pointer;
			remainder = Keywords.Pointer;
			arrayDimensions = "";
		}
		else
		{
			// get var type
			string varType = CodeAnalysis.ExtractType(remainder);

			// get var type dimensions and array dimension
			int bracketPos = varType.IndexOf("[");
			if (bracketPos > -1)
			{
				// An array suffix is split off at the first '[': a varType of "int[,]" gives
				// typeName "int" and arrayDimensions "[,]".
				typeName = varType.Substring(0, bracketPos).Trim();
				arrayDimensions = varType.Substring(bracketPos).Trim();
			}
			else
			{
				typeName = varType;
				arrayDimensions = "";
			}
		}

		// remove variable type
		string modifiers = remainder.Substring(0,remainder.Length - typeName.Length).Trim();

		// check for ref/out/params parameters
		if (TextParser.IndexOfWord(modifiers, Keywords.Ref, 0, false, true) > -1)
		{
			modifier = Keywords.Ref;
		}
		else if (TextParser.IndexOfWord(modifiers, Keywords.Out, 0, false, true) > -1)
		{
			modifier = Keywords.Out;
		}
		else
		{
			modifier = "";
		}

		// check for readonly
		isReadOnly = (TextParser.IndexOfWord(modifiers, Keywords.ReadOnly, 0, false, true) > -1);
	}

	internal static bool HasIndexer(string typeName)
	{
		// Primitive types are rejected before any lookup. Generic arguments are stripped through
		// the ref parameter, so every later check sees the bare type name.
		if (TypeChecks.IsPrimitiveType(typeName))
			return false;

		CodeHelper.StripGenericArguments(ref typeName);

		if (SymbolTable.HasIndexer(typeName))
		{
			return true;
		}
		if (FrameworkTypes.HasIndexer(typeName))
		{
			return true;
		}
		// Any type that CollectionTypes recognises counts as indexable, even if no source records
		// an indexer for it.
		if (CollectionTypes.IsCollection(typeName))
		{
			return true;
		}

		// Referenced assemblies are consulted only when references are enabled in the settings.
		if (ReferenceSettings.UseReferences)
		{
			if (ReferencedTypes.HasIndexer(typeName))
			{
				return true;
			}
		}

		return false;
	}
	internal static bool IsStaticDeclaration(string declaration)
	{
		return (TextParser.IndexOfWord(declaration, Keywords.Static, 0, false, true) > -1);
	}

	internal static string ConvertTypeName(string typeName)
	{
		// A leading '@' (C# verbatim identifier) is removed, so "@string" maps the same way as
		// "string".
		if (typeName.StartsWith("@"))
		{
			typeName = typeName.Substring(1);
		}

		// A warning note is added and committed for each unsigned type name, even when
		// TypeMappings supplies a mapping.
		if (BuiltInTypes.IsUnsigned(typeName))
		{
			Notes.Add(NoteType.Warning, "Unsigned integer types have no direct equivalent in Java:");
			Notes.Commit();
		}

		// Precedence is TypeMappings first, then BuiltInTypes' reserved equivalent, then the
		// built-in switch. For example, an unmapped "decimal" becomes "java.math.BigDecimal",
		// "uint" becomes "int", and an unknown name comes back unchanged.
		string mapped = TypeMappings.GetMappedType(typeName);

		if (mapped.Length > 0)
		{
			return mapped;
		}
		else
		{
			string result = "";

			// check for reserved types
			string reserved = BuiltInTypes.GetReservedTypeEquivalent(typeName);
			if (reserved.Length > 0)
			{
				result = reserved;
			}
			
			if (result.Length == 0)
			{
				switch (typeName)
				{
					case "bool":
						result = "boolean";
						break;
					case "byte":
						result = "byte";
						break;
					case "char":
						result = "char";
						break;
					case "decimal":
						result = "java.math.BigDecimal";
						break;
					case "double":
						result = "double";
						break;
					case "float":
						result = "float";
						break;
					case "int":
						result = "int";
						break;
					case "long":
						result = "long";
						break;
					case "object":
						result = "Object";
						break;
					case "sbyte":
						result = "byte";
						break;
					case "short":
						result = "short";
						break;
					case "string":
						result = "String";
						break;
					case "uint":
						result = "int";
						break;
					case "ulong":
						result = "long";
						break;
					case "ushort":
						result = "short";
						break;
					default:
						result = typeName;
						break;
				}
			}

			return result;
		}
	}
    internal static string GetKeywordEquivalent(string keyword)
    {
        // Only the keywords listed here are checked; any other input, including "false" or
        // "base", is returned as it is.
        if (keyword == Keywords.This)
            return Keywords.This;	// this, super, base
        else if (keyword == Keywords.True)
            return Keywords.True;// true, false
        else if (keyword == Keywords.Null)
            return Keywords.Null;	// null
        else if (keyword == Keywords.New + " " + Keywords.Null)
            return Keywords.New + " " + Keywords.Null;	// new x
        else if (keyword == Keywords.New)
            return Keywords.New;
        else
            return keyword;
    }
    internal static bool IsInterface(string typeName)
	{
		// The backtick is trimmed only for the symbol-table lookups. A class declared in the
		// source returns false before framework or referenced types can claim the name.
		if (SymbolTable.IsInterface(typeName.TrimEnd(new char[] { '`' })))
		{
			return true;
		}
		
		if (SymbolTable.IsClass(typeName.TrimEnd(new char[] { '`' })))
		{
			return false;
		}

		if (FrameworkTypes.IsInterface(typeName))
		{
			return true;
		}
		if (ReferencedTypes.IsInterface(typeName))
		{
			return true;
		}

		string simpleName = TextParser.LastIdentifier(typeName.TrimEnd(new char[] { '`' }));

		// Last-resort naming test: the name must be longer than two characters, start with "I",
		// have an uppercase second character and a non-uppercase third. "IList" passes, "IO" is
		// too short, and "IBMHelper" fails on the third character.
		if (simpleName.Length > 2 && simpleName.StartsWith("I") && char.IsUpper(simpleName[1]) && !char.IsUpper(simpleName[2]))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Takes the return type as the text between the delegate keyword and the name. For "public
	/// delegate int Compare", name is "Compare" at 20 and typeStart is 7 + 8 + 1 = 16 (taking
	/// Keywords.Delegate as "delegate"). That gives Substring(16, 3) = "int". The method assumes
	/// one separator after the keyword and before the name, and uses the last occurrence of the
	/// name.
	/// </summary>
	internal static void ParseDelegateDeclaration(
		string declaration,
		out string name,
		out string returnType)
	{
		name = TextParser.LastIdentifier(declaration);

		int namePos = declaration.LastIndexOf(name);
		int typeStart = TextParser.IndexOfWord(declaration, Keywords.Delegate, 0, false, true) + Keywords.Delegate.Length + 1;
		returnType = declaration.Substring(typeStart, namePos - typeStart - 1).Trim();
	}

	internal static bool IsDelegate(
		string declaration,
		string typeName,
		out bool isStatic)
	{
		bool symbolStatic;
		// When the symbol table knows the delegate, the assembly lookups are skipped and
		// assemblyStatic is false, so isStatic comes from the symbol table alone.
		bool inSymbols = SymbolTable.IsDelegate(typeName, out symbolStatic);

		bool inAssemblies;
		bool assemblyStatic;
		if (inSymbols)
		{
			inAssemblies = false;
			assemblyStatic = false;
		}
		else
		{
			// The || short-circuits, so ReferencedTypes is asked only when FrameworkTypes does not
			// recognise the name. Its out value then replaces the framework one.
			inAssemblies = (FrameworkTypes.IsDelegate(typeName, out assemblyStatic) || ReferencedTypes.IsDelegate(typeName, out assemblyStatic));
		}

		// isStatic is true when the matching assembly lookup says static; otherwise it is the
		// symbol-table answer, which is set on every path.
		isStatic = (assemblyStatic ? true : symbolStatic);

		return inAssemblies || inSymbols;
	}
	internal static bool IsDelegate(
		string declaration,
		string typeName,
		out bool isStatic,
        out string fullName)
    {
        // Also reports the full name from whichever source matched. When no source matches,
        // fullName is the value the last lookup assigned.
        fullName = "";

		bool symbolStatic;
		bool inSymbols = SymbolTable.IsDelegate(typeName, out symbolStatic, out fullName);

		bool inAssemblies;
		bool assemblyStatic;
		if (inSymbols)
		{
			inAssemblies = false;
			assemblyStatic = false;
		}
		else
		{
			inAssemblies = (FrameworkTypes.IsDelegate(typeName, out assemblyStatic, out fullName) || ReferencedTypes.IsDelegate(typeName, out assemblyStatic, out fullName));
		}

		isStatic = (assemblyStatic ? true : symbolStatic);

		return inAssemblies || inSymbols;
	}

	internal static bool IsTypeParameter(string typeName)
	{
        // Only the converted source's own type parameters are recognised here.
        if (SymbolTable.IsTypeParameter(typeName))
        {
			return true;
		}

		return false;
	}

	internal static List<IndexerInfo> GetIndexers(string typeName)
	{
		// Generic arguments are stripped first, so "List<int>" is looked up by its bare name.
		CodeHelper.StripGenericArguments(ref typeName);

		// Collection types get a fixed single-parameter indexer without any lookup: "Chars" for
		// StringBuilder and "Item" for every other collection. Each call builds a new list.
		if (CollectionTypes.IsCollection(typeName))
		{
			switch (typeName)
			{
				case "StringBuilder":
				case "System.Text.StringBuilder":
                    {
                        List<IndexerInfo> l = new List<IndexerInfo>();
						l.Add(new IndexerInfo("Chars", 1, false));
                        return l;
                    }
				default:
                    {
                        List<IndexerInfo> l = new List<IndexerInfo>();
					    l.Add(new IndexerInfo("Item", 1, false));
                        return l;
                    }
			}
		}
		// Otherwise the first source that reports an indexer supplies the list. An empty list,
		// never null, means no indexer. Unlike HasIndexer, this method has no primitive-type check
		// and no test of ReferenceSettings.UseReferences.
		if (SymbolTable.HasIndexer(typeName))
		{
			return SymbolTable.GetIndexers(typeName);
		}
		if (FrameworkTypes.HasIndexer(typeName))
		{
			return FrameworkTypes.GetIndexers(typeName);
		}
		if (ReferencedTypes.HasIndexer(typeName))
		{
			return ReferencedTypes.GetIndexers(typeName);
		}

		return new List<IndexerInfo>();
	}

	internal static bool IsStaticReference(string code)
	{
        // True when any one of the three sources treats the code as a static member.
        if (SymbolTable.IsStaticReference(code))
        {
			return true;
		}
		if (FrameworkTypes.IsStaticMember(code))
		{
			return true;
		}
		if (ReferencedTypes.IsStaticMember(code))
		{
			return true;
		}
		return false;
	}

    internal static AssemblyMemberReturnsType MemberReturnsTypeHandler
    {
        // A new delegate over MemberReturnsType is built on every read.
        get { return new AssemblyMemberReturnsType(MemberReturnsType); }
    }

    internal static bool MemberReturnsType(string memberName, string typeName)
    {
		// Only assembly metadata is asked, never the symbol table; ReferencedTypes is consulted
		// only when FrameworkTypes says no.
		if (FrameworkTypes.MemberReturnsType(memberName, typeName) || ReferencedTypes.MemberReturnsType(memberName, typeName))
        {
			return true;
		}

		return false;
	}

	/// <summary>
	/// A chain of textual checks in which the first match gives true. Literals and the source's
	/// integer variables and methods come first. Then come members known to return Int32, then
	/// parse calls in C# or Java spelling, ".Length", ".Width", ".Height" or ".Count" suffixes, and
	/// leading integer casts. So "arr.Length", "(int)x" and "Integer.parseInt(s)" are true, while
	/// "x + y" is false unless an earlier check accepts it.
	/// </summary>
	internal static bool IsIntegerExpression(string expression)
	{
		if (CodeHelper.IsIntegerLiteral(expression))
		{
			return true;
		}
		
		if (SymbolTable.IsIntegerVariable(expression))
		{
			return true;
		}
		if (SymbolTable.IsIntegerMethod(expression))
		{
			return true;
		}

		// Only the last identifier is tested, so for "a.b.Count()" the member checked is the one
		// TextParser.LastIdentifier yields.
		string lastIdentifier = TextParser.LastIdentifier(expression);
		if (MemberReturnsType(lastIdentifier, "Int32"))
		{
			return true;
		}
		
		if (expression.StartsWith("int.Parse") || expression.StartsWith("short.Parse") || expression.StartsWith("long.Parse"))
		{
			return true;
		}
		if (expression.StartsWith("Integer.parseInt") || expression.StartsWith("Short.parseInt") || expression.StartsWith("Long.parseInt"))
		{
			return true;
		}

		if (expression.EndsWith(".Length") || expression.EndsWith(".Width") || expression.EndsWith(".Height") || expression.EndsWith(".Count"))
		{
			return true;
		}

		if (expression.StartsWith("("))
		{
			if (expression.StartsWith("(int)") || expression.StartsWith("((int)") || 
				expression.StartsWith("(short)") || expression.StartsWith("((short)") || 
				expression.StartsWith("(long)") || expression.StartsWith("((long)"))
			{
				return true;
			}
		}

		return false;
	}


	internal static bool IsProperty(string code, out bool isStatic)
	{
        // isStatic comes from the source that matched. When none matches, it holds whatever the
        // ReferencedTypes call set.
        if (SymbolTable.IsProperty(code, out isStatic))
        {
			return true;
		}
		
		if (FrameworkTypes.IsProperty(code, out isStatic))
		{
			return true;
		}

		if (ReferencedTypes.IsProperty(code, out isStatic))
		{
			return true;
		}

		return false;
	}



    internal static bool CodeEquals(string code, string find, int startPos)
    {
        return CodeAnalysis.CodeEquals(code, find, startPos);
    }
    
    
    /// <summary>
    /// Shared mutable context text, empty until a caller assigns it.
    /// </summary>
    internal static string CurrentContext = "";

	/// <summary>
	/// Two static metadata stores shared by all the lookups above; the constructor flag is false
	/// for the framework store and true for the referenced-assembly store.
	/// </summary>
	internal static AssemblyTypes FrameworkTypes = new AssemblyTypes(false);
	internal static AssemblyTypes ReferencedTypes = new AssemblyTypes(true);
}


static partial class TypeRegistry
{
    /// <summary>
    /// Cleared by Clear along with the enum and struct collections.
    /// </summary>
    internal static Dictionary<string, int> NameCounts = new Dictionary<string, int>();

    /// <summary>
    /// Enum names for all files. The add methods append without checking for duplicates, so one
    /// name can appear more than once.
    /// </summary>
    static List<string> enums = new List<string>();
    internal static List<string> Enums
    {
        get { return enums; }
    }

    /// <summary>
    /// Enum names per file, keyed by CurrentFile.Key at the time AddFileEnum is called.
    /// </summary>
    static Dictionary<string, List<string>> fileEnums = new Dictionary<string, List<string>>();
    internal static Dictionary<string, List<string>> FileEnums
    {
        get { return fileEnums; }
    }

    static List<string> structs = new List<string>();

    static Dictionary<string, List<string>> fileStructs = new Dictionary<string, List<string>>();

    /// <summary>
    /// All registry state is static, so this must run before a new conversion, or names from an
    /// earlier run will still match.
    /// </summary>
    internal static void Clear()
    {
        NameCounts.Clear();
        enums.Clear();
        fileEnums.Clear();
        structs.Clear();
        fileStructs.Clear();
    }

    internal static void AddEnum(string name)
    {
        enums.Add(name);
    }
    /// <summary>
    /// The list for the current file is created the first time that file adds an enum.
    /// </summary>
    internal static void AddFileEnum(string name)
    {
        string fileKey = CurrentFile.Key;

        if (!fileEnums.ContainsKey(fileKey))
        {
            fileEnums.Add(fileKey, new List<string>());
        }
        fileEnums[fileKey].Add(name);
    }
    /// <summary>
    /// The current file's enums are checked first, then the global list. A global entry matches
    /// when it is found as a token in name and name is an identifier.
    /// </summary>
    internal static bool IsEnum(string name)
    {
		if (CodeHelper.ContainsFileName(name, fileEnums, CurrentFile.Key))
		{
			return true;
		}
		
		for (int i = 0; i < enums.Count; i++)
		{
			if (TextParser.IndexOfToken(name, enums[i], 0, false, true) > -1 && CodeHelper.IsIdentifier(name))
			{
				return true;
			}
		}
		return false;
	}
	internal static bool HasCaseConflict(string name)
    {
	    // Only the current file's enum names are compared. A name that differs from an entry only
	    // in case is a conflict: with "Mode" stored, "MODE" gives true, while "Mode" itself gives
	    // false because exact matches are skipped.
	    string fileKey = CurrentFile.Key;

        // check for duplicate, e.g. "X" and "x" - can't have both in Java
        if (fileEnums.ContainsKey(fileKey))
        {
            List<string> names = fileEnums[fileKey];

            for (int i = 0; i < names.Count; i++)
            {
                if (names[i] != name && names[i].ToUpper() == name.ToUpper())
                    return true;
            }
        }

		return false;
	}
    /// <summary>
    /// Struct registration and lookup mirror the enum methods: a global list plus per-file lists
    /// keyed by CurrentFile.Key.
    /// </summary>
    internal static void AddStruct(string name)
    {
        structs.Add(name);
    }
    internal static void AddFileStruct(string name)
    {
        string fileKey = CurrentFile.Key;

        if (!fileStructs.ContainsKey(fileKey))
        {
            fileStructs.Add(fileKey, new List<string>());
        }

        fileStructs[fileKey].Add(name);
    }
    /// <summary>
    /// Same search order as IsEnum: the current file's structs first, then a token match against
    /// the global list.
    /// </summary>
    internal static bool IsStruct(string name)
    {
		if (CodeHelper.ContainsFileName(name, fileStructs, CurrentFile.Key))
		{
			return true;
		}
		
        for (int i = 0; i < structs.Count; i++)
        {
            if (TextParser.IndexOfToken(name, structs[i], 0, false, true) > -1 && CodeHelper.IsIdentifier(name))
            {
                return true;
            }
        }
        return false;
    }

    
    /// <summary>
    /// Only the current file's members are searched. An entry whose name equals its class name (a
    /// constructor) is skipped, so in class "Foo" the name "Foo" is not a member.
    /// </summary>
    internal static bool IsMember(string name, Dictionary<string, List<MemberDeclaration>> members)
    {
        if (CodeHelper.IsIdentifier(name))
        {
            if (members.Count > 0)
            {
                string fileKey = CurrentFile.Key;

                if (members.ContainsKey(fileKey))
                {
                    List<MemberDeclaration> fileMembers = members[fileKey];

                    for (int i = 0; i < fileMembers.Count; i++)
                    {
                        if (fileMembers[i].Name != fileMembers[i].ClassName && fileMembers[i].Name == name)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    
    
    /// <summary>
    /// Both name and class must match, so a field of the same name in another class does not count.
    /// </summary>
    internal static bool IsGlobalVariableOfClass(string name, string className, List<VariableDeclaration> variables)
    {
        if (CodeHelper.IsIdentifier(name))
        {
            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i].Name == name && variables[i].ClassName == className)
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Returns true for the first declaration with that name; the class is not checked.
    /// </summary>
    internal static bool IsLocalVariable(string name, List<VariableDeclaration> variables)
    {
        if (CodeHelper.IsIdentifier(name))
        {
            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i].Name == name)
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Returns the type name of the first declaration with that name, or "" when the name is not an
    /// identifier or nothing matches.
    /// </summary>
    internal static string LocalVariableType(string name, List<VariableDeclaration> variables)
    {
        if (CodeHelper.IsIdentifier(name))
        {
            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i].Name == name)
                {
                    return variables[i].Type.TypeName;
                }
            }
        }
        return "";
    }
    
    
    /// <summary>
    /// The current file's variables are matched by name alone, whatever their class, before the
    /// global list is searched by name and class. "" means no match in either.
    /// </summary>
    internal static string ClassVariableType(string name, string className, Dictionary<string, List<VariableDeclaration>> fileVariables, List<VariableDeclaration> globalVariables)
    {
        if (CodeHelper.IsIdentifier(name))
        {
            if (fileVariables.Count > 0)
            {
                string fileKey = CurrentFile.Key;

                if (fileVariables.ContainsKey(fileKey))
                {
                    List<VariableDeclaration> variables = fileVariables[fileKey];

                    for (int i = 0; i < variables.Count; i++)
                    {
                        if (variables[i].Name == name)
                        {
                            return variables[i].Type.TypeName;
                        }
                    }
                }
            }
        
            for (int i = 0; i < globalVariables.Count; i++)
            {
                if (globalVariables[i].Name == name && globalVariables[i].ClassName == className)
                {
                    return globalVariables[i].Type.TypeName;
                }
            }
        }

        return "";
    }
    internal static bool IsCurrentClassVariable(string name, out bool isStatic, Dictionary<string, List<VariableDeclaration>> fileVariables)
    {
        // Set before any check so that the out value is defined on every return path.
        isStatic = false;

        if (CodeHelper.IsIdentifier(name))
        {
            if (fileVariables.Count > 0)
            {
                string fileKey = CurrentFile.Key;

                if (fileVariables.ContainsKey(fileKey))
                {
                    List<VariableDeclaration> variables = fileVariables[fileKey];

                    for (int i = 0; i < variables.Count; i++)
                    {
                        if (variables[i].Name == name)
                        {
                            isStatic = variables[i].IsStatic;
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    internal static bool IsStaticReference(string code, List<VariableDeclaration> globalVariables, Dictionary<string, List<VariableDeclaration>> fileVariables)
    {
        string fileKey = CurrentFile.Key;

        // Constants count as static references only on an exact match of the whole code text,
        // first among the global variables and then in the current file.
        for (int i = 0; i < globalVariables.Count; i++)
        {
            if (globalVariables[i].IsConstant && code == globalVariables[i].Name)
            {
                return true;
            }
        }
        
        if (fileVariables.ContainsKey(fileKey))
        {
            List<VariableDeclaration> variables = fileVariables[fileKey];
            
            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i].IsConstant && code == variables[i].Name)
                {
                    return true;
                }
            }
        }


        // Enum member access counts as static when the code contains an enum name followed by "."
        // as a token: the current file's enums are checked first, then the global list.
        if (CodeHelper.IsIdentifier(code))
        {
            if (fileEnums.ContainsKey(fileKey))
            {
                List<string> names = fileEnums[fileKey];

                for (int i = 0; i < names.Count; i++)
                {
                    if (TextParser.IndexOfToken(code, names[i] + ".", 0, false, true) > -1)
                    {
                        return true;
                    }
                }
            }
		
            for (int i = 0; i < enums.Count; i++)
            {
                if (TextParser.IndexOfToken(code, enums[i] + ".", 0, false, true) > -1)
                {
                    return true;
                }
            }
        }


        return false;
   }
    internal static bool ContainsVariable(string code, List<VariableDeclaration> variables)
    {
        for (int i = 0; i < variables.Count; i++)
        {
            // Whole-word search, so a variable "count" does not match inside "counter".
            if (TextParser.IndexOfWord(code, variables[i].Name, 0, false, true) > -1)
            {
                return true;
            }
        }
        return false;
    }
    internal static void CollectVariables(string code, List<VariableDeclaration> variables, List<VariableDeclaration> found)
    {
        for (int i = 0; i < variables.Count; i++)
        {
            // VariableDeclaration does not override Equals, so Contains compares references: two
            // separate records with the same name can both be added.
            if (TextParser.IndexOfWord(code, variables[i].Name, 0, false, true) > -1 && !found.Contains(variables[i]))
            {
                found.Add(variables[i]);
            }
        }
    }


}


partial class MemberDeclaration
{
    internal string Name = "";
    internal string ClassName = "";
    internal string NamespaceName = "";
    internal string FullClassName = "";
    internal bool IsValueType = false;
    internal bool IsPointer = false;
    internal bool IsNotInitObject = false;
    internal bool IsParameter = false;
    internal bool IsReference = false;
    internal bool IsOutput = false;
    internal bool IsStatic = false;
    internal bool IsPublic = false;
    internal bool IsProtected = false;
    internal int ArrayDimensions = 0;
    internal int NullableDimensions = 0;
    internal PointerDimension[] PointerDimensions = null;
    internal TypeModifiers Modifiers = null;
    internal TypeInfo DeclaredType = new TypeInfo();

    private MemberDeclaration()
    {
    }
    /// <summary>
    /// FullClassName is joined with a dot only when there is a namespace: "App" and "Main" give
    /// "App.Main", and an empty namespace gives "Main". The pointer and init flags are derived only
    /// for value types and stay false otherwise.
    /// </summary>
    internal MemberDeclaration(
        string name,
        string className,
        string namespaceName,
        bool isParameter,
        TypeInfo declaredType,
        bool isPublic,
        bool isProtected,
        bool isValueType,
        bool isReference,
        bool isOutput,
        bool isStatic,
        bool isNotPointer,
        bool isInitObject,
        string dimensions)
    {
        Name = name;
        ClassName = className;
        NamespaceName = namespaceName;    
        if (NamespaceName.Length > 0)
        {
            FullClassName = NamespaceName + "." + ClassName;
        }
        else
        {
            FullClassName = ClassName;
        }        
        ArrayDimensions = 0;
        NullableDimensions = 0;
        IsValueType = isValueType;
        IsParameter = isParameter;
        IsReference = isReference;
        IsOutput = isOutput;
        IsStatic = isStatic;
        IsPublic = isPublic;
        IsProtected = isProtected;
        DeclaredType = declaredType;
        
        if(isValueType)
        {
            // isNotPointer is inverted: passing false makes the value type a pointer.
            if (isNotPointer)
            {
                // NOT Pointer
                IsPointer = false;
            }
            else
            {
                // Pointer
                IsPointer = true;
            }

            if (isInitObject)
            {
                // INITOBJECT (default for pointers)
                IsNotInitObject = false;
            }
            else
            {
                // Not INITOBJECT
                IsNotInitObject = true;
            }
        }

        if (dimensions.Length > 0)
        {
            // ParseDimensions fills the array, nullable and pointer dimension fields through ref
            // parameters.
            SymbolTable.ParseDimensions(dimensions, isValueType, ref ArrayDimensions, ref NullableDimensions, ref PointerDimensions);	// arraydimensions, nullablediminsions, pointerdimensions
        }
             

        // Built last because it reads ArrayDimensions and NullableDimensions, which the dimension
        // parsing above may have just set.
        Modifiers = new TypeModifiers(IsReference, IsOutput, IsValueType, (ArrayDimensions > 0), ArrayDimensions, NullableDimensions);
    }

    // Other names the callers use for the fields above (the z_a build's method record, which the
    // symbol collector z_a1309 creates through the constructor above). The setter and getter flags
    // are the constructor's last two flags, stored negated for property members.
    internal ref string z_a1282 => ref Name;
    /// <summary>
    /// Each alias returns a reference to its field, so assigning through it changes this record.
    /// </summary>
    internal ref string z_a1075 => ref ClassName;
    internal ref string z_a1262 => ref FullClassName;
    internal ref bool z_a457 => ref IsParameter;
    internal ref TypeInfo z_a878 => ref DeclaredType;
    internal ref bool z_a1266 => ref IsProtected;
    internal ref bool z_a458 => ref IsValueType;
    internal ref bool z_a456 => ref IsReference;
    internal ref bool z_a1289 => ref IsOutput;
    internal ref bool z_a874 => ref IsStatic;
    /// <summary>
    /// Computed from the fields and read-only. z_a1287 is true for a value type that is not a
    /// pointer, and z_a1288 for a value type built with the init flag.
    /// </summary>
    internal bool z_a1287 => IsValueType && !IsPointer;
    internal bool z_a1288 => IsValueType && !IsNotInitObject;
    internal ref int z_a460 => ref ArrayDimensions;
    internal ref int z_a1296 => ref NullableDimensions;
    internal ref PointerDimension[] z_a1297 => ref PointerDimensions;
    internal ref TypeModifiers z_a480 => ref Modifiers;
    // SharedProjectHelper's names (MethodDeclInfo there): the namespace is the initial name, the
    // property flag is the one it tests before the accessor prefix, and protected members are the
    // ones it copies from the by-type lists.
    internal ref string InitialName => ref NamespaceName;
    internal ref string ContainingTypeName => ref ClassName;
    internal ref string FullContainingTypeName => ref FullClassName;
    internal ref bool IsNonStatic => ref IsStatic;
    internal ref bool IsPartialStub => ref IsProtected;
    internal ref bool IsMethod => ref IsValueType;
    internal ref TypeInfo ReturnType => ref DeclaredType;
    /// <summary>
    /// Each read produces a new copy.
    /// </summary>
    internal MemberDeclaration Duplicate => Clone;

    /// <summary>
    /// Uses the private constructor, so nothing is re-parsed; each field is assigned as it stands.
    /// The PointerDimensions array and the Modifiers object are shared between the original and the
    /// copy, so changing either one is seen by both.
    /// </summary>
    internal MemberDeclaration Clone
    {
        get
        {
            MemberDeclaration copy = new MemberDeclaration();
            copy.Name = Name;
            copy.ClassName = ClassName;
            copy.NamespaceName = NamespaceName;
            copy.FullClassName = FullClassName;
            copy.IsValueType = IsValueType;
            copy.IsPointer = IsPointer;
            copy.IsNotInitObject = IsNotInitObject;
            copy.IsParameter = IsParameter;
            copy.IsReference = IsReference;
            copy.IsOutput = IsOutput;
            copy.IsStatic = IsStatic;
            copy.IsPublic = IsPublic;
            copy.IsProtected = IsProtected;
            copy.ArrayDimensions = ArrayDimensions;
            copy.NullableDimensions = NullableDimensions;
            copy.PointerDimensions = PointerDimensions;
            copy.Modifiers = Modifiers;
            copy.DeclaredType = DeclaredType;
            
            return copy;
        }
    }

}


/// <summary>
/// One declared field, constant or local variable, with its type held as a TypeInfo.
/// </summary>
class VariableDeclaration
{
    internal string Name = "";
    internal string ClassName = "";
    internal string NamespaceName = "";
    internal string FullClassName = "";
    internal bool IsStatic = false;
    internal bool IsConstant = false;
    internal bool IsPublic = false;
    internal bool IsProtected = false;
    internal bool IsReadOnly = false;
    internal int Line = 0;
    internal TypeInfo Type = new TypeInfo();

    private VariableDeclaration()
    {
    }
    /// <summary>
    /// The namespace comes before the class name in this parameter list, unlike in
    /// MemberDeclaration's. The TypeInfo records CurrentFile.Path at construction, so the current
    /// file must be set before the record is built.
    /// </summary>
    internal VariableDeclaration(
        string name,
        string namespaceName,
        string className,
        bool isPublic,
        string typeName,
        string typeArguments,
        string arrayDimensions,
        bool isStatic,
        bool isReadOnly,
        bool isProtected,
        bool isConstant,
        bool isNullable,
        int line)
    {
        Name = name;
        ClassName = className;
        NamespaceName = namespaceName;

        if (NamespaceName.Length > 0)
        {
            FullClassName = NamespaceName + "." + ClassName;
        }
        else
        {
            FullClassName = ClassName;
        }
        
        IsStatic = isStatic;
        IsPublic = isPublic;
        IsProtected = isProtected;
        IsReadOnly = isReadOnly;
        Line = line;
        IsConstant = isConstant;
        Type = new TypeInfo(
            typeName,
            CurrentFile.Path,
            typeArguments,
            arrayDimensions,
            isNullable);
    }

    // Other names the callers use for the fields above.
    internal ref string z_a200 => ref Name;
    internal ref string z_a1262 => ref FullClassName;
    internal ref bool z_a874 => ref IsStatic;
    internal ref bool z_a1265 => ref IsPublic;
    internal ref bool z_a1266 => ref IsProtected;
    internal ref bool z_a1267 => ref IsReadOnly;
    internal ref TypeInfo z_a1269 => ref Type;
    /// <summary>
    /// LineIndex and Line are the same storage.
    /// </summary>
    internal ref int LineIndex => ref Line;
    // SharedProjectHelper's names (VariableDeclInfo there), as for MemberDeclaration.
    internal ref string InitialName => ref NamespaceName;
    internal ref string ContainingTypeName => ref ClassName;
    internal ref string FullContainingTypeName => ref FullClassName;
    internal ref bool IsNonStatic => ref IsStatic;
    internal ref bool IsPartialStub => ref IsProtected;
    internal ref TypeInfo TypeUse => ref Type;
    internal VariableDeclaration Duplicate => Clone;

    /// <summary>
    /// Built through the private constructor, so no TypeInfo is created from the current file; the
    /// copy takes this record's Type as it is.
    /// </summary>
    internal VariableDeclaration Clone
    {
        get
        {
            VariableDeclaration copy = new VariableDeclaration();

            copy.Name = Name;
            copy.ClassName = ClassName;
            copy.NamespaceName = NamespaceName;
            copy.FullClassName = FullClassName;
            copy.IsStatic = IsStatic;
            copy.IsConstant = IsConstant;
            copy.IsPublic = IsPublic;
            copy.IsProtected = IsProtected;
            copy.IsReadOnly = IsReadOnly;
            copy.Type = Type;

            return copy;
        }
    }
    
}
