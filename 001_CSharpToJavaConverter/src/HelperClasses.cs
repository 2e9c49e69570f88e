/// <summary>
/// The name the converters use for the Java helper classes: their names and texts are
/// JavaTargetHelperClasses' (the event classes' are Symbols.HelperClasses'), and the record of the
/// ones a conversion needs is StaticListHelperMethodsDictionary; each member calls the existing one.
/// </summary>
internal static partial class HelperClasses
{
    /// <summary>
    /// Require and markAsUsed are two names for one call; each marks the given class in
    /// StaticListHelperMethodsDictionary's record.
    /// </summary>
    internal static void Require(HelperClass helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(helperClass); }
    internal static void markAsUsed(HelperClass helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(helperClass); }
    /// <summary>
    /// AppendRequired and AppendRequiredClasses are likewise one call, and code is passed by ref to
    /// AppendAllClassesUsedText, which may replace the caller's string.
    /// </summary>
    internal static void AppendRequired(ref string code) { StaticListHelperMethodsDictionary.AppendAllClassesUsedText(ref code); }
    internal static void AppendRequiredClasses(ref string code) { StaticListHelperMethodsDictionary.AppendAllClassesUsedText(ref code); }
    /// <summary>
    /// Calls ClearClassesUsed on the same record that Require, Add and the append members use.
    /// </summary>
    internal static void Prepare() { StaticListHelperMethodsDictionary.ClearClassesUsed(); }
    /// <summary>
    /// Passes the folder on unchanged to WriteAllClasses on that same record.
    /// </summary>
    internal static void WriteFiles(string folder) { StaticListHelperMethodsDictionary.WriteAllClasses(folder); }
    /// <summary>
    /// AddRequired and UpdateHelperClassesIfApplicable take a HelperClassKind and behave the same:
    /// each converts it with ToHelperClass, then marks the result as used.
    /// </summary>
    internal static void AddRequired(HelperClassKind helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(ToHelperClass(helperClass)); }
    internal static void UpdateHelperClassesIfApplicable(HelperClassKind helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(ToHelperClass(helperClass)); }

    /// <summary>
    /// HelperClassKind is the other version's list of the same classes, whose string and date
    /// helpers carry a "DotNetToJava" prefix.
    /// </summary>
    private static HelperClass ToHelperClass(HelperClassKind helperClass)
    {
        // Works through the member's name. A kind named DotNetToJavaStringHelper gives
        // StringHelper, which Enum.Parse then looks up in HelperClass with case matched. Every
        // occurrence of the prefix is removed, not only a leading one. A name that then matches no
        // HelperClass member makes Enum.Parse throw ArgumentException.
        return (HelperClass)System.Enum.Parse(typeof(HelperClass), helperClass.ToString().Replace("DotNetToJava", ""));
    }

    /// <summary>
    /// The rest are read-through properties. Each returns the JavaTargetHelperClasses member of the
    /// same name on every read, with nothing cached here.
    /// </summary>
    internal static string HelperClassPackageName { get { return JavaTargetHelperClasses.HelperClassPackageName; } }
    internal static string HelperClassRelativePath { get { return JavaTargetHelperClasses.HelperClassRelativePath; } }
    /// <summary>
    /// ArgValueName and RefObjectArgValueFieldName give names only, with no text of their own in
    /// this list.
    /// </summary>
    internal static string ArgValueName { get { return JavaTargetHelperClasses.ArgValueName; } }
    internal static string RefObjectArgValueFieldName { get { return JavaTargetHelperClasses.RefObjectArgValueFieldName; } }
    internal static string AddPrimitiveArrayToListMethodName { get { return JavaTargetHelperClasses.AddPrimitiveArrayToListMethodName; } }
    /// <summary>
    /// The two event texts are the exception: they come from Symbols.HelperClasses rather than
    /// JavaTargetHelperClasses.
    /// </summary>
    internal static string EventArgsText { get { return Symbols.HelperClasses.EventArgsText; } }
    internal static string EventHandlerText { get { return Symbols.HelperClasses.EventHandlerText; } }
    /// <summary>
    /// From here most helper classes have a set of three members: a simple name, a
    /// package-qualified name and a source text.
    /// </summary>
    internal static string RefObjectClassName { get { return JavaTargetHelperClasses.RefObjectClassName; } }
    internal static string RefObjectClassNamePackageQualified { get { return JavaTargetHelperClasses.RefObjectClassNamePackageQualified; } }
    internal static string RefObjectText { get { return JavaTargetHelperClasses.RefObjectText; } }
    /// <summary>
    /// Two date helper sets are exposed, DateHelper and DotNetToJavaDateHelper, each forwarding to
    /// its own members.
    /// </summary>
    internal static string DateHelperClassName { get { return JavaTargetHelperClasses.DateHelperClassName; } }
    internal static string DateHelperClassNamePackageQualified { get { return JavaTargetHelperClasses.DateHelperClassNamePackageQualified; } }
    internal static string DateHelperText { get { return JavaTargetHelperClasses.DateHelperText; } }
    internal static string DotNetToJavaDateHelperClassName { get { return JavaTargetHelperClasses.DotNetToJavaDateHelperClassName; } }
    internal static string DotNetToJavaDateHelperClassNamePackageQualified { get { return JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified; } }
    internal static string DotNetToJavaDateHelperText { get { return JavaTargetHelperClasses.DotNetToJavaDateHelperText; } }
    /// <summary>
    /// Strings likewise have two sets, StringHelper and DotNetToJavaStringHelper.
    /// </summary>
    internal static string StringHelperClassName { get { return JavaTargetHelperClasses.StringHelperClassName; } }
    internal static string StringHelperClassNamePackageQualified { get { return JavaTargetHelperClasses.StringHelperClassNamePackageQualified; } }
    internal static string StringHelperText { get { return JavaTargetHelperClasses.StringHelperText; } }
    internal static string DotNetToJavaStringHelperClassName { get { return JavaTargetHelperClasses.DotNetToJavaStringHelperClassName; } }
    internal static string DotNetToJavaStringHelperClassNamePackageQualified { get { return JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified; } }
    internal static string DotNetToJavaStringHelperText { get { return JavaTargetHelperClasses.DotNetToJavaStringHelperText; } }
    /// <summary>
    /// The TryParse helper has a name and text only, with no package-qualified name here.
    /// </summary>
    internal static string CSharpToJavaTryParseHelperClassName { get { return JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName; } }
    internal static string CSharpToJavaTryParseHelperText { get { return JavaTargetHelperClasses.CSharpToJavaTryParseHelperText; } }
    /// <summary>
    /// The event simulation helper also has a name and text only, and is separate from the two
    /// event texts above.
    /// </summary>
    internal static string CSharpToJavaEventSimulationClassName { get { return JavaTargetHelperClasses.CSharpToJavaEventSimulationClassName; } }
    internal static string CSharpToJavaEventSimulationText { get { return JavaTargetHelperClasses.CSharpToJavaEventSimulationText; } }
    /// <summary>
    /// The floating-point helper's text member is named ClassText, not Text like the others.
    /// </summary>
    internal static string FloatingPointToIntegerHelperClassName { get { return JavaTargetHelperClasses.FloatingPointToIntegerHelperClassName; } }
    internal static string FloatingPointToIntegerHelperClassText { get { return JavaTargetHelperClasses.FloatingPointToIntegerHelperClassText; } }
    /// <summary>
    /// The list helper set is separate from the primitive list sets after it.
    /// </summary>
    internal static string ListHelperClassName { get { return JavaTargetHelperClasses.ListHelperClassName; } }
    internal static string ListHelperClassNamePackageQualified { get { return JavaTargetHelperClasses.ListHelperClassNamePackageQualified; } }
    internal static string ListHelperText { get { return JavaTargetHelperClasses.ListHelperText; } }
    /// <summary>
    /// The eight primitive list sets follow in this order: integer, short, long, byte, float,
    /// double, boolean and character. Each has a name, a qualified name and a text.
    /// </summary>
    internal static string IntegerListsClassName { get { return JavaTargetHelperClasses.IntegerListsClassName; } }
    internal static string IntegerListsClassNamePackageQualified { get { return JavaTargetHelperClasses.IntegerListsClassNamePackageQualified; } }
    internal static string IntegerListsText { get { return JavaTargetHelperClasses.IntegerListsText; } }
    internal static string ShortListsClassName { get { return JavaTargetHelperClasses.ShortListsClassName; } }
    internal static string ShortListsClassNamePackageQualified { get { return JavaTargetHelperClasses.ShortListsClassNamePackageQualified; } }
    internal static string ShortListsText { get { return JavaTargetHelperClasses.ShortListsText; } }
    internal static string LongListsClassName { get { return JavaTargetHelperClasses.LongListsClassName; } }
    internal static string LongListsClassNamePackageQualified { get { return JavaTargetHelperClasses.LongListsClassNamePackageQualified; } }
    internal static string LongListsText { get { return JavaTargetHelperClasses.LongListsText; } }
    internal static string ByteListsClassName { get { return JavaTargetHelperClasses.ByteListsClassName; } }
    internal static string ByteListsClassNamePackageQualified { get { return JavaTargetHelperClasses.ByteListsClassNamePackageQualified; } }
    internal static string ByteListsText { get { return JavaTargetHelperClasses.ByteListsText; } }
    internal static string FloatListsClassName { get { return JavaTargetHelperClasses.FloatListsClassName; } }
    internal static string FloatListsClassNamePackageQualified { get { return JavaTargetHelperClasses.FloatListsClassNamePackageQualified; } }
    internal static string FloatListsText { get { return JavaTargetHelperClasses.FloatListsText; } }
    internal static string DoubleListsClassName { get { return JavaTargetHelperClasses.DoubleListsClassName; } }
    internal static string DoubleListsClassNamePackageQualified { get { return JavaTargetHelperClasses.DoubleListsClassNamePackageQualified; } }
    internal static string DoubleListsText { get { return JavaTargetHelperClasses.DoubleListsText; } }
    internal static string BooleanListsClassName { get { return JavaTargetHelperClasses.BooleanListsClassName; } }
    internal static string BooleanListsClassNamePackageQualified { get { return JavaTargetHelperClasses.BooleanListsClassNamePackageQualified; } }
    internal static string BooleanListsText { get { return JavaTargetHelperClasses.BooleanListsText; } }
    /// <summary>
    /// Character lists are the last set. Each set is listed by hand, so a new helper class needs
    /// its own properties added here.
    /// </summary>
    internal static string CharacterListsClassName { get { return JavaTargetHelperClasses.CharacterListsClassName; } }
    internal static string CharacterListsClassNamePackageQualified { get { return JavaTargetHelperClasses.CharacterListsClassNamePackageQualified; } }
    internal static string CharacterListsText { get { return JavaTargetHelperClasses.CharacterListsText; } }
}
