/*
 * Holds the fixed strings the converter emits or matches against: a product name, a table of
 * keyword spellings, role-named properties that return one of those keyword fields, and two
 * warning texts. The keyword fields are static readonly rather than const, so every read goes
 * through the field at run time. Each role property returns the field it aliases, so changing
 * NullKeyword, SuperKeyword, ThisKeyword or NewKeyword also changes NullLiteral, BaseReference,
 * SelfReference, NewOperator and ShadowingModifier.
 */
namespace Java.Tool
{
    /// <summary>
    /// Static holder with no state beyond its constant strings; MethodInvocationConverter reads its
    /// NewKeyword, access-modifier fields and SelfReference/BaseReference while filtering matches.
    /// </summary>
    internal static class JavaConstants
    {
        /// <summary>
        /// A const, unlike the fields below, so its value is built into any code that uses it when
        /// that code is compiled.
        /// </summary>
        internal const string ProductName = "C# to Java Converter";
        /// <summary>
        /// Mixes C# keywords (base, delegate, event, internal, sealed) and C# contextual words
        /// (get, set, value, where, add, remove, partial) with Java keywords (extends, final,
        /// implements, instanceof, native, super). IsNotRealReference compares the word before a
        /// name against NewKeyword and the four access modifiers, ignoring case for VB source.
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
        /// The only entry made of two words, joined by a single space.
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
        internal static readonly string InstanceofKeyword = "instanceof";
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
        /// Each role property returns a keyword field on every read, so it always matches that
        /// field's current value.
        /// </summary>
        internal static string NullLiteral
        {
            get
            {
                return NullKeyword;
            }
        }

        /// <summary>
        /// A C# base reference becomes Java's super.
        /// </summary>
        internal static string BaseReference
        {
            get
            {
                return SuperKeyword;
            }
        }

        /// <summary>
        /// Java keeps the same self reference as C#, so this maps to this unchanged.
        /// </summary>
        internal static string SelfReference
        {
            get
            {
                return ThisKeyword;
            }
        }

        /// <summary>
        /// NewOperator and ShadowingModifier both return NewKeyword, so the bare word "new" alone
        /// cannot tell object creation apart from a shadowing declaration.
        /// </summary>
        internal static string NewOperator
        {
            get
            {
                return NewKeyword;
            }
        }

        internal static string ShadowingModifier
        {
            get
            {
                return NewKeyword;
            }
        }

        /// <summary>
        /// Both warning texts end with a colon; this one concerns attributes, the next one the role
        /// covered by ShadowingModifier.
        /// </summary>
        internal static string AttributeWarning
        {
            get
            {
                return "Java annotations will not correspond to .NET attributes:";
            }
        }

        internal static string ShadowingWarning
        {
            get
            {
                return "There is no Java equivalent to C#'s shadowing via the 'new' keyword:";
            }
        }
    }
}
