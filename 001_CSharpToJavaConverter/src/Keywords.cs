/**
 * Keywords used during the conversion.
 */
internal static partial class Keywords
{
	/// <summary>
	/// Java writes null the same way as C#, so TargetNull returns Null unchanged.
	/// </summary>
	internal static string TargetNull
	{
		get
		{
			return Null;
		}
	}

	/// <summary>
	/// C# base becomes Java super, so this returns Super ("super") rather than Base ("base").
	/// </summary>
	internal static string TargetBase
	{
		get
		{
			return Super;
		}
	}

	/// <summary>
	/// Both languages write the current instance as this, so no other word is needed.
	/// </summary>
	internal static string TargetThis
	{
		get
		{
			return This;
		}
	}

	/// <summary>
	/// Object creation is spelled new in both languages.
	/// </summary>
	internal static string TargetNew
	{
		get
		{
			return New;
		}
	}

	/// <summary>
	/// These words are static readonly fields, not const, so a reference reads the field at run
	/// time instead of having the text copied in at compile time. Java-only words such as extends,
	/// final, implements, instanceof, native and super are mixed into the same alphabetical list as
	/// the C# words.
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
	/// ElseIf holds two words joined by exactly one space, so a whole-string comparison against it
	/// matches only that spacing.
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
	internal static readonly string GoTo = "goto";
	internal static readonly string If = "if";
	internal static readonly string Implements = "implements";
	internal static readonly string Implicit = "implicit";
	internal static readonly string In = "in";
	internal static readonly string InstanceOf = "instanceof";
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
	internal static readonly string ReadOnly = "readonly";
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
	internal static readonly string Value = "value";
	internal static readonly string Virtual = "virtual";
	internal static readonly string Void = "void";
	internal static readonly string Where = "where";
	internal static readonly string While = "while";

	/// <summary>
	/// Words that callers compare against but that are not among the keywords above.
	/// </summary>
	internal static readonly string Var = "var";
	internal static readonly string Dynamic = "dynamic";
	internal static readonly string TypeOf = "typeof";
	/// <summary>
	/// Exception keeps the capital letter of the type name used on both platforms, unlike the
	/// lower-case keywords around it.
	/// </summary>
	internal static readonly string Exception = "Exception";
	/// <summary>
	/// The null literal of VB source, checked beside Null.
	/// </summary>
	internal static readonly string Nothing = "Nothing";

	/// <summary>
	/// Other names under which callers read the words above: the JavaConstants spellings, the
	/// accessor prefixes of generated getters and setters ("get", "set", "this."), and the names
	/// of the operator, special-member and marker words of other builds.
	/// </summary>
	internal static string AbstractKeyword => Abstract;
	/// <summary>
	/// Each alias is an expression-bodied property, so it reads its target field on every access.
	/// Static readonly fields are initialised before any static member of the class is used, so an
	/// alias never sees its target unset.
	/// </summary>
	internal static string BaseKeyword => Base;
	internal static string EventKeyword => Event;
	internal static string ExternKeyword => Extern;
	internal static string InterfaceKeyword => Interface;
	internal static string OperatorKeyword => Operator;
	internal static string OutKeyword => Out;
	internal static string PrivateKeyword => Private;
	internal static string RefKeyword => Ref;
	internal static string ReturnKeyword => Return;
	internal static string StaticKeyword => Static;
	internal static string ValueKeyword => Value;
	/// <summary>
	/// NullLiteral, NullValue and CaseNull all return the text of Null, so a change to Null changes
	/// them and TargetNull together.
	/// </summary>
	internal static string NullLiteral => Null;
	internal static string NullValue => Null;
	internal static string CaseNull => Null;
	internal static string NothingKeyword => Nothing;
	/// <summary>
	/// NewOperator and NewArrayKeyword both read New, because both languages write new for object
	/// and array creation alike.
	/// </summary>
	internal static string NewOperator => New;
	internal static string NewArrayKeyword => New;
	internal static string EventAddOperator => New;
	internal static string SelfReference => This;
	internal static string SwitchCase => Case;
	internal static string Not => Operator;
	/// <summary>
	/// GetterPrefix, GetPrefix and AccessorPrefix all give "get", and SetterPrefix gives "set".
	/// Prefixed to a name such as Count, they give getCount and setCount.
	/// </summary>
	internal static string GetterPrefix => Get;
	internal static string GetPrefix => Get;
	internal static string AccessorPrefix => Get;
	internal static string SetterPrefix => Set;
	/// <summary>
	/// ThisPrefix and ThisQualifier concatenate This with a dot on every read, so a field name x
	/// prefixed with either becomes this.x.
	/// </summary>
	internal static string ThisPrefix => This + ".";
	internal static string ThisQualifier => This + ".";
	internal static string GenericQualifier => This;
	internal static string GenericPrefix => Get;
	internal static string GenericSuffix => Set;
	internal static string SpecialMember => Value;
	internal static string OverloadMarker => Static;
	/// <summary>
	/// AttributeNote is the only alias that reads a value held outside this class, and it reads
	/// JavaConstants.AttributeWarning each time it is used.
	/// </summary>
	internal static string AttributeNote => Java.Tool.JavaConstants.AttributeWarning;
	/// <summary>
	/// The type a "void*" declaration is read as (TargetLanguage.ParseDeclaration).
	/// </summary>
	internal static readonly string Pointer = "IntPtr";
}
