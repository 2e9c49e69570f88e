/// <summary>
/// Holds a fixed table of lowercase keyword spellings as static readonly strings, mixing C# words
/// such as namespace, sealed and struct with Java words such as extends, implements, instanceof,
/// final and native, plus a few contextual or compound entries. The four properties at the end give
/// role-based names for null, super, this and new, and each returns the same string instance held
/// in the matching field. The type initializer sets every field, so all values exist before first
/// use and cannot be reassigned afterwards.
/// </summary>
internal static class KeywordStringFormatConverter {
    /// <summary>
    /// Fields are sorted alphabetically by name, with C# and Java words interleaved. Each value is
    /// the field name without its Keyword suffix, in lowercase; for example, ReadOnlyKeyword gives
    /// readonly.
    /// </summary>
    internal static readonly string AbstractKeyword = "abstract";
    internal static readonly string AddKeyword = "add";
    internal static readonly string AsKeyword = "as";
    internal static readonly string BaseKeyword = "base";
    internal static readonly string BreakKeyword = "break";
    internal static readonly string CaseKeyword = "case";
    internal static readonly string CatchKeyword = "catch";
    internal static readonly string ClassKeyword = "class";
    internal static readonly string ConstKeyword = "const";
    internal static readonly string ContinueKeyword = "continue";
    internal static readonly string DefaultKeyword = "default";
    internal static readonly string DelegateKeyword = "delegate";
    internal static readonly string DoKeyword = "do";
    internal static readonly string EachKeyword = "each";
    internal static readonly string ElseKeyword = "else";
    /// <summary>
    /// This is the only entry holding two words joined by a single space. Comparing it against one
    /// identifier token will never match, so it only matches a phrase.
    /// </summary>
    internal static readonly string ElseIfKeyword = "else if";
    internal static readonly string EnumKeyword = "enum";
    internal static readonly string EventKeyword = "event";
    internal static readonly string ExplicitKeyword = "explicit";
    internal static readonly string ExtendsKeyword = "extends";
    internal static readonly string ExternKeyword = "extern";
    internal static readonly string FalseKeyword = "false";
    internal static readonly string FinalKeyword = "final";
    internal static readonly string FinallyKeyword = "finally";
    internal static readonly string FixedKeyword = "fixed";
    internal static readonly string ForKeyword = "for";
    internal static readonly string FromKeyword = "from";
    internal static readonly string GetKeyword = "get";
    internal static readonly string GotoKeyword = "goto";
    internal static readonly string IfKeyword = "if";
    internal static readonly string ImplementsKeyword = "implements";
    internal static readonly string ImplicitKeyword = "implicit";
    internal static readonly string InKeyword = "in";
    /// <summary>
    /// The Java type test is stored as one word with no space, separate from the C# is and as
    /// entries above.
    /// </summary>
    internal static readonly string InstanceOfKeyword = "instanceof";
    internal static readonly string InterfaceKeyword = "interface";
    internal static readonly string InternalKeyword = "internal";
    internal static readonly string IsKeyword = "is";
    internal static readonly string ItemKeyword = "item";
    internal static readonly string LockKeyword = "lock";
    internal static readonly string NamespaceKeyword = "namespace";
    internal static readonly string NativeKeyword = "native";
    internal static readonly string NewKeyword = "new";
    internal static readonly string NullKeyword = "null";
    internal static readonly string ObjectKeyword = "object";
    internal static readonly string OperatorKeyword = "operator";
    internal static readonly string OutKeyword = "out";
    internal static readonly string OverrideKeyword = "override";
    internal static readonly string ParamsKeyword = "params";
    internal static readonly string PartialKeyword = "partial";
    internal static readonly string PrivateKeyword = "private";
    internal static readonly string ProtectedKeyword = "protected";
    internal static readonly string PublicKeyword = "public";
    internal static readonly string ReadOnlyKeyword = "readonly";
    internal static readonly string RefKeyword = "ref";
    internal static readonly string RemoveKeyword = "remove";
    internal static readonly string ReturnKeyword = "return";
    internal static readonly string SealedKeyword = "sealed";
    internal static readonly string SetKeyword = "set";
    internal static readonly string StaticKeyword = "static";
    internal static readonly string StructKeyword = "struct";
    internal static readonly string SuperKeyword = "super";
    internal static readonly string SwitchKeyword = "switch";
    internal static readonly string ThisKeyword = "this";
    internal static readonly string ThrowKeyword = "throw";
    internal static readonly string TrueKeyword = "true";
    internal static readonly string TryKeyword = "try";
    internal static readonly string UsingKeyword = "using";
    internal static readonly string ValueKeyword = "value";
    internal static readonly string VirtualKeyword = "virtual";
    internal static readonly string VoidKeyword = "void";
    internal static readonly string WhereKeyword = "where";
    internal static readonly string WhileKeyword = "while";

    /// <summary>
    /// Returns the very reference stored in NullKeyword. Reference comparison and value comparison
    /// against either name therefore agree, and editing the field's literal changes this property
    /// too.
    /// </summary>
    internal static string NullLiteral {
        get {
            return NullKeyword;
        }
    }

    /// <summary>
    /// Reads SuperKeyword on each call, so the spelling of super is defined in one place.
    /// </summary>
    internal static string SuperReference {
        get {
            return SuperKeyword;
        }
    }

    /// <summary>
    /// Returns the ThisKeyword instance, the same way NullLiteral returns the null entry.
    /// </summary>
    internal static string ThisReference {
        get {
            return ThisKeyword;
        }
    }

    /// <summary>
    /// Like the properties above, this getter holds no value of its own and simply forwards
    /// NewKeyword on every access.
    /// </summary>
    internal static string NewOperator {
        get {
            return NewKeyword;
        }
    }
}
