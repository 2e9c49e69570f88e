/*
 * Defines the spellings of language keywords and contextual words as static readonly strings, so
 * the converter can refer to them by name instead of repeating literals. The list mixes C#
 * spellings such as "internal", "readonly" and "base" with Java ones such as "extends",
 * "implements", "final", "native" and "instanceof". The four properties at the end hand back
 * existing fields under names that describe their role.
 */
namespace CSharpToJavaConverter
{
	internal static partial class Keywords
	{
		/// <summary>
		/// These are static readonly fields rather than const, so they are not compile-time
		/// constants and cannot be used as case labels in a switch statement.
		/// </summary>
		internal static readonly string Abstract = "abstract";
		internal static readonly string Add = "add";
		internal static readonly string As = "as";
		internal static readonly string Base = "base";
		internal static readonly string Break = "break";
		internal static readonly string Case = "case";
		internal static readonly string Catch = "catch";
		internal static readonly string Class = "class";
		internal static readonly string Const = "const";
		internal static readonly string Continue = "continue";
		internal static readonly string Default = "default";
		internal static readonly string Delegate = "delegate";
		internal static readonly string Do = "do";
		internal static readonly string Each = "each";
		internal static readonly string Else = "else";
		/// <summary>
		/// Unlike the other entries, this is a two-word phrase with a single space, not a single
		/// token.
		/// </summary>
		internal static readonly string ElseIf = "else if";
		internal static readonly string Enum = "enum";
		internal static readonly string Event = "event";
		internal static readonly string Explicit = "explicit";
		internal static readonly string Extends = "extends";
		internal static readonly string Extern = "extern";
		internal static readonly string False = "false";
		internal static readonly string Final = "final";
		internal static readonly string Finally = "finally";
		internal static readonly string Fixed = "fixed";
		internal static readonly string For = "for";
		internal static readonly string From = "from";
		internal static readonly string Get = "get";
		internal static readonly string Goto = "goto";
		internal static readonly string If = "if";
		internal static readonly string Implements = "implements";
		internal static readonly string Implicit = "implicit";
		internal static readonly string In = "in";
		internal static readonly string Instanceof = "instanceof";
		internal static readonly string Interface = "interface";
		internal static readonly string Internal = "internal";
		internal static readonly string Is = "is";
		internal static readonly string Item = "item";
		internal static readonly string Lock = "lock";
		internal static readonly string Namespace = "namespace";
		internal static readonly string Native = "native";
		internal static readonly string New = "new";
		internal static readonly string Null = "null";
		internal static readonly string Object = "object";
		internal static readonly string Operator = "operator";
		internal static readonly string Out = "out";
		internal static readonly string Override = "override";
		internal static readonly string Params = "params";
		internal static readonly string Partial = "partial";
		internal static readonly string Private = "private";
		internal static readonly string Protected = "protected";
		internal static readonly string Public = "public";
		internal static readonly string Readonly = "readonly";
		internal static readonly string Ref = "ref";
		internal static readonly string Remove = "remove";
		internal static readonly string Return = "return";
		internal static readonly string Sealed = "sealed";
		internal static readonly string Set = "set";
		internal static readonly string Static = "static";
		internal static readonly string Struct = "struct";
		internal static readonly string Super = "super";
		internal static readonly string Switch = "switch";
		internal static readonly string This = "this";
		internal static readonly string Throw = "throw";
		internal static readonly string True = "true";
		internal static readonly string Try = "try";
		internal static readonly string Using = "using";
		/// <summary>
		/// In C# "value" is the implicit parameter of a property setter; like "get", "set", "add",
		/// "remove" and "where", it is a contextual word rather than a reserved one.
		/// </summary>
		internal static readonly string Value = "value";
		internal static readonly string Virtual = "virtual";
		internal static readonly string Void = "void";
		internal static readonly string Where = "where";
		internal static readonly string While = "while";

		/// <summary>
		/// Returns the Null field itself, so changing that field's spelling also changes what this
		/// property yields, and the same holds for the three properties below.
		/// </summary>
		internal static string NullLiteral
		{
			get
			{
				return Null;
			}
		}

		/// <summary>
		/// Yields Java's "super", not C#'s "base", which stays a separate field.
		/// </summary>
		internal static string SuperReference
		{
			get
			{
				return Super;
			}
		}

		/// <summary>
		/// Both languages spell this reference "this", so no separate Java entry is needed.
		/// </summary>
		internal static string ThisReference
		{
			get
			{
				return This;
			}
		}

		/// <summary>
		/// "new" is spelled the same in C# and Java, so this returns the shared field unchanged.
		/// </summary>
		internal static string NewOperator
		{
			get
			{
				return New;
			}
		}
	}
}
