/// <summary>
/// ConversionSettings under the names the other files use: the languages and the comment marker
/// are TargetLanguage's, the miscellaneous options are stored by Settings, and UseJavaTime is the
/// LocalDateTime option.
/// </summary>
internal static partial class ConversionSettings
{
    /// <summary>
    /// TargetLanguage is also the name of this property, so the global:: prefix is needed to reach
    /// the TargetLanguage class. Without the prefix, the name would bind to the property itself
    /// inside this class.
    /// </summary>
    internal static CodeLanguage TargetLanguage => global::TargetLanguage.TargetCodeType;
    internal static CodeLanguage Target => global::TargetLanguage.TargetCodeType;
    internal static CodeLanguage OutputCode => global::TargetLanguage.TargetCodeType;
    /// <summary>
    /// From here to CurrentLanguage, all eight properties return the same source language under
    /// different names.
    /// </summary>
    internal static CodeLanguage SourceLanguage => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage SourceCodeType => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage SourceCode => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage SourceProgram => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage CodeKind => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage CodeLanguage => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage Language => global::TargetLanguage.SourceCodeType;
    internal static CodeLanguage CurrentLanguage => global::TargetLanguage.SourceCodeType;
    internal static string TargetLanguageName => global::TargetLanguage.TargetLanguageName;
    /// <summary>
    /// Both are constants, so TargetLanguage.LineComment must be a constant too. Their value is
    /// copied into each caller when it is compiled.
    /// </summary>
    internal const string CommentStart = global::TargetLanguage.LineComment;
    internal const string CommentMarker = global::TargetLanguage.LineComment;
    /// <summary>
    /// FileHeader reads the setting named Footer, the same one ConversionOptions.AddToTopOfFiles
    /// reads and writes.
    /// </summary>
    internal static string FileHeader => Settings.Footer;
    internal static bool ConvertEvents => Settings.ConvertEvents;
    internal static bool ConvertAssemblyInfo => Settings.ConvertAssemblyInfoAttributesToFields;
    internal static bool ConvertLambdaOperator => Settings.JavaLambdas;
    internal static bool ConvertAutoProperties => Settings.ConvertAutomaticPropertiesToFields;
    /// <summary>
    /// IsRestricted, IsLimitedConversion and KeepUsingStatements are all the syntax-only setting,
    /// so KeepUsingStatements is true exactly when the conversion is syntax-only.
    /// </summary>
    internal static bool IsRestricted => Settings.SyntaxOnlyConversion;
    internal static bool IsLimitedConversion => Settings.SyntaxOnlyConversion;
    internal static bool KeepUsingStatements => Settings.SyntaxOnlyConversion;
    /// <summary>
    /// The string options and the object options each come in pairs that read one setting.
    /// </summary>
    internal static bool AllowStringLiteralConversion => Settings.SyntaxOnlyConvertString;
    internal static bool ConvertStringMethods => Settings.SyntaxOnlyConvertString;
    internal static bool AllowCloneConversion => Settings.SyntaxOnlyConvertObject;
    internal static bool ConvertEqualityMethods => Settings.SyntaxOnlyConvertObject;
    /// <summary>
    /// The qualified name refers to this class's own ConvertDateTimeToLocalDateTime, declared in
    /// another part of ConversionSettings.
    /// </summary>
    internal static bool UseJavaTime => ConversionSettings.ConvertDateTimeToLocalDateTime;
    internal static bool UseJavaTimeLocalDateTime => ConversionSettings.ConvertDateTimeToLocalDateTime;

    // The prefixes and the renaming token that the option controls load and save, which had no
    // holder: stored like the options above. The prefixes default to ConversionNotes' and the
    // token is a suffix unless set otherwise.
    private const string NotePrefixKey = "Note Prefix";
    /// <summary>
    /// Each key names the stored option that the matching property below reads and writes. The
    /// second argument to GetOptionValue is the value returned when nothing is stored.
    /// </summary>
    private const string WarningPrefixKey = "Warning Prefix";
    private const string ToDoPrefixKey = "ToDo Prefix";
    private const string RenamingTokenKey = "Renaming Token";
    private const string RenamingTokenIsSuffixKey = "Renaming Token Is Suffix";
    /// <summary>
    /// When nothing is stored, the prefixes fall back to ConversionNotes' own headers.
    /// </summary>
    internal static string NotePrefix { get => TorbeLio.GetOptionValue(NotePrefixKey, ConversionNotes.NoteHeader); set => TorbeLio.SetOptionValue(NotePrefixKey, value); }
    internal static string WarningPrefix { get => TorbeLio.GetOptionValue(WarningPrefixKey, ConversionNotes.WarningHeader); set => TorbeLio.SetOptionValue(WarningPrefixKey, value); }
    internal static string ToDoPrefix { get => TorbeLio.GetOptionValue(ToDoPrefixKey, ConversionNotes.ToDoHeader); set => TorbeLio.SetOptionValue(ToDoPrefixKey, value); }
    /// <summary>
    /// Unless set otherwise, RenamingToken is "_Renamed".
    /// </summary>
    internal static string RenamingToken { get => TorbeLio.GetOptionValue(RenamingTokenKey, "_Renamed"); set => TorbeLio.SetOptionValue(RenamingTokenKey, value); }
    /// <summary>
    /// The flag is stored as the lowercase text "true" or "false" and read back with
    /// Convert.ToBoolean, which accepts either case; any other stored text throws FormatException.
    /// With nothing stored, the default "true" applies.
    /// </summary>
    internal static bool RenamingTokenIsSuffix { get => System.Convert.ToBoolean(TorbeLio.GetOptionValue(RenamingTokenIsSuffixKey, "true")); set => TorbeLio.SetOptionValue(RenamingTokenIsSuffixKey, value.ToString().ToLower()); }
}
