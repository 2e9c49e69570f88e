/*
 * Keeps fixed word tables for C#, Java, C++ and Visual Basic, plus lists of directive spellings,
 * and answers membership questions against them during conversion. The static constructor fills
 * every table once before first use; after that the shown code only reads them, through the Is...
 * predicates and the list properties. Many calls pick their table at call time from
 * Conversion.SourceProgram or Conversion.OriginalProgram, so the same word can give different
 * answers when those settings change. Lookups in the Visual Basic table lower-case the input
 * first; every other lookup here is an exact, case-sensitive match.
 * FixAtCharThatPrecedesIdentifier uses the table for Conversion.OriginalProgram to rewrite
 * '@'-prefixed names in source text.
 */
namespace CSharpToJavaConverter.Utility
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Every member is static. The class keeps no per-conversion state of its own: it holds only
    /// the word tables, and reads the language settings from Conversion each time a
    /// setting-dependent member is called.
    /// </summary>
    internal static class Identifier
    {
        /// <summary>
        /// Visual Basic words, every key stored in lower case. Each lookup against this table
        /// lower-cases its input first, so a mixed-case key added here could never match. All
        /// values are null, so the dictionary is used only as a set of keys.
        /// </summary>
        private static readonly Dictionary<string, string> ODefinedVBIdentifiers = new Dictionary<string, string>();
        /// <summary>
        /// Visual Basic directive spellings in their usual mixed case, including two-word forms
        /// such as "#End If". Nothing here searches this list; it is handed out as-is by
        /// VBDirectiveList or CSDirectiveList when the matching setting is Visual Basic.
        /// </summary>
        private static readonly List<string> OVBDirectives = new List<string>();
        /// <summary>
        /// Java words, looked up with an exact, case-sensitive key match, so "Class" does not match
        /// "class". Values are null; only the keys matter.
        /// </summary>
        private static readonly Dictionary<string, string> OAdditionalJavaReservedWords = new Dictionary<string, string>();
        /// <summary>
        /// C# words, matched exactly and case-sensitively; used both by
        /// IsAdditionalCSharpReservedWord and whenever a setting-dependent lookup resolves to C#.
        /// </summary>
        private static readonly Dictionary<string, string> OAdditionalCSharpReservedWords = new Dictionary<string, string>();
        /// <summary>
        /// C# directive spellings, all lower case with a leading '#'; exposed only through the
        /// directive list properties.
        /// </summary>
        private static readonly List<string> OCSDirectives = new List<string>();
        /// <summary>
        /// LINQ words in capitalized form. Because matching is case-sensitive, this table and
        /// OLINQKeywords do not overlap: "Where" is found only here and "where" only there.
        /// </summary>
        private static readonly Dictionary<string, string> OLINQIdentifiers = new Dictionary<string, string>();
        /// <summary>
        /// LINQ query keywords in lower case, matched exactly; values are null.
        /// </summary>
        private static readonly Dictionary<string, string> OLINQKeywords = new Dictionary<string, string>();
        /// <summary>
        /// C++ words, including entries that begin with underscores such as "_Bool" and "__typeof".
        /// Those must be matched with the exact spelling and underscores.
        /// </summary>
        private static readonly Dictionary<string, string> OAdditionalCPlusReservedWords = new Dictionary<string, string>();
        private static readonly List<string> OCPDirectives = new List<string>();

        /// <summary>
        /// Runs once, before the first access to any member, and fills all nine collections.
        /// Dictionary.Add throws on a duplicate key. A word repeated within any one dictionary
        /// would make this constructor fail, and every later use of the class would then throw
        /// TypeInitializationException. The List fields accept repeats without error.
        /// </summary>
        static Identifier()
        {
            // Filled in lower case, matching how C# writes its directives; each entry keeps its
            // leading '#'.
            OCSDirectives.Add("#if");
            OCSDirectives.Add("#else");
            OCSDirectives.Add("#elif");
            OCSDirectives.Add("#endif");
            OCSDirectives.Add("#define");
            OCSDirectives.Add("#line");
            OCSDirectives.Add("#undef");
            OCSDirectives.Add("#error");
            OCSDirectives.Add("#warning");
            OCSDirectives.Add("#region");
            OCSDirectives.Add("#endregion");
            
            // Filled with Visual Basic casing and spacing exactly as written in source, such as
            // "#End Region" with its space.
            OVBDirectives.Add("#If");
            OVBDirectives.Add("#Else");
            OVBDirectives.Add("#ElseIf");
            OVBDirectives.Add("#End If");
            OVBDirectives.Add("#Const");
            OVBDirectives.Add("#Region");
            OVBDirectives.Add("#End Region");

            // "#if", "#else", "#elif", "#endif", "#define" and "#undef" also appear in the C#
            // list, because the two lists are independent copies.
            OCPDirectives.Add("#if");
            OCPDirectives.Add("#ifdef");
            OCPDirectives.Add("#ifndef");
            OCPDirectives.Add("#else");
            OCPDirectives.Add("#elif");
            OCPDirectives.Add("#endif");
            OCPDirectives.Add("#include");
            OCPDirectives.Add("#define");
            OCPDirectives.Add("#undef");
            OCPDirectives.Add("#pragma once");
            OCPDirectives.Add("#pragma region");
            OCPDirectives.Add("#pragma endregion");

            // Lower-case LINQ keywords. Note that "in", "where" and "from" also sit in other
            // tables, and each table is checked on its own.
            OLINQKeywords.Add("ascending", null);
            OLINQKeywords.Add("by", null);
            OLINQKeywords.Add("descending", null);
            OLINQKeywords.Add("equals", null);
            OLINQKeywords.Add("from", null);
            OLINQKeywords.Add("group", null);
            OLINQKeywords.Add("in", null);
            OLINQKeywords.Add("into", null);
            OLINQKeywords.Add("join", null);
            OLINQKeywords.Add("let", null);
            OLINQKeywords.Add("on", null);
            OLINQKeywords.Add("orderby", null);
            OLINQKeywords.Add("select", null);
            OLINQKeywords.Add("where", null);

            // Capitalized LINQ names, including aggregate names such as "Sum" and "Max". A call
            // with "sum" returns false because the key match is exact.
            OLINQIdentifiers.Add("Aggregate", null);
            OLINQIdentifiers.Add("Ascending", null);
            OLINQIdentifiers.Add("Avg", null);
            OLINQIdentifiers.Add("By", null);
            OLINQIdentifiers.Add("Count", null);
            OLINQIdentifiers.Add("Descending", null);
            OLINQIdentifiers.Add("Distinct", null);
            OLINQIdentifiers.Add("Equals", null);
            OLINQIdentifiers.Add("From", null);
            OLINQIdentifiers.Add("Group", null);
            OLINQIdentifiers.Add("In", null);
            OLINQIdentifiers.Add("Into", null);
            OLINQIdentifiers.Add("Join", null);
            OLINQIdentifiers.Add("Let", null);
            OLINQIdentifiers.Add("Max", null);
            OLINQIdentifiers.Add("Min", null);
            OLINQIdentifiers.Add("On", null);
            OLINQIdentifiers.Add("Order", null);
            OLINQIdentifiers.Add("Select", null);
            OLINQIdentifiers.Add("Skip", null);
            OLINQIdentifiers.Add("Sum", null);
            OLINQIdentifiers.Add("Take", null);
            OLINQIdentifiers.Add("Where", null);
            OLINQIdentifiers.Add("While", null);

            // Java words. A name listed here returns true from IsJavaReservedWord whatever the
            // language settings are.
            OAdditionalJavaReservedWords.Add("abstract", null);
            OAdditionalJavaReservedWords.Add("assert", null);
            OAdditionalJavaReservedWords.Add("boolean", null);
            OAdditionalJavaReservedWords.Add("break", null);
            OAdditionalJavaReservedWords.Add("byte", null);
            OAdditionalJavaReservedWords.Add("case", null);
            OAdditionalJavaReservedWords.Add("catch", null);
            OAdditionalJavaReservedWords.Add("char", null);
            OAdditionalJavaReservedWords.Add("class", null);
            OAdditionalJavaReservedWords.Add("const", null);
            OAdditionalJavaReservedWords.Add("continue", null);
            OAdditionalJavaReservedWords.Add("default", null);
            OAdditionalJavaReservedWords.Add("do", null);
            OAdditionalJavaReservedWords.Add("double", null);
            OAdditionalJavaReservedWords.Add("else", null);
            OAdditionalJavaReservedWords.Add("enum", null);
            OAdditionalJavaReservedWords.Add("extends", null);
            OAdditionalJavaReservedWords.Add("false", null);
            OAdditionalJavaReservedWords.Add("final", null);
            OAdditionalJavaReservedWords.Add("finally", null);
            OAdditionalJavaReservedWords.Add("float", null);
            OAdditionalJavaReservedWords.Add("for", null);
            OAdditionalJavaReservedWords.Add("goto", null);
            OAdditionalJavaReservedWords.Add("if", null);
            OAdditionalJavaReservedWords.Add("implements", null);
            OAdditionalJavaReservedWords.Add("import", null);
            OAdditionalJavaReservedWords.Add("instanceof", null);
            OAdditionalJavaReservedWords.Add("int", null);
            OAdditionalJavaReservedWords.Add("interface", null);
            OAdditionalJavaReservedWords.Add("long", null);
            OAdditionalJavaReservedWords.Add("native", null);
            OAdditionalJavaReservedWords.Add("new", null);
            OAdditionalJavaReservedWords.Add("null", null);
            OAdditionalJavaReservedWords.Add("package", null);
            OAdditionalJavaReservedWords.Add("private", null);
            OAdditionalJavaReservedWords.Add("protected", null);
            OAdditionalJavaReservedWords.Add("public", null);
            OAdditionalJavaReservedWords.Add("return", null);
            OAdditionalJavaReservedWords.Add("short", null);
            OAdditionalJavaReservedWords.Add("static", null);
            OAdditionalJavaReservedWords.Add("strictfp", null);
            OAdditionalJavaReservedWords.Add("super", null);
            OAdditionalJavaReservedWords.Add("switch", null);
            OAdditionalJavaReservedWords.Add("synchronized", null);
            OAdditionalJavaReservedWords.Add("this", null);
            OAdditionalJavaReservedWords.Add("throw", null);
            OAdditionalJavaReservedWords.Add("throws", null);
            OAdditionalJavaReservedWords.Add("true", null);
            OAdditionalJavaReservedWords.Add("transient", null);
            OAdditionalJavaReservedWords.Add("try", null);
            OAdditionalJavaReservedWords.Add("void", null);
            OAdditionalJavaReservedWords.Add("volatile", null);
            OAdditionalJavaReservedWords.Add("while", null);

            // C# words, including contextual ones such as "var", "async", "yield" and "where".
            // Every one of them counts as reserved in the lookups here.
            OAdditionalCSharpReservedWords.Add("abstract", null);
            OAdditionalCSharpReservedWords.Add("as", null);
            OAdditionalCSharpReservedWords.Add("async", null);
            OAdditionalCSharpReservedWords.Add("await", null);
            OAdditionalCSharpReservedWords.Add("base", null);
            OAdditionalCSharpReservedWords.Add("bool", null);
            OAdditionalCSharpReservedWords.Add("break", null);
            OAdditionalCSharpReservedWords.Add("byte", null);
            OAdditionalCSharpReservedWords.Add("case", null);
            OAdditionalCSharpReservedWords.Add("catch", null);
            OAdditionalCSharpReservedWords.Add("char", null);
            OAdditionalCSharpReservedWords.Add("checked", null);
            OAdditionalCSharpReservedWords.Add("class", null);
            OAdditionalCSharpReservedWords.Add("const", null);
            OAdditionalCSharpReservedWords.Add("continue", null);
            OAdditionalCSharpReservedWords.Add("decimal", null);
            OAdditionalCSharpReservedWords.Add("default", null);
            OAdditionalCSharpReservedWords.Add("delegate", null);
            OAdditionalCSharpReservedWords.Add("do", null);
            OAdditionalCSharpReservedWords.Add("double", null);
            OAdditionalCSharpReservedWords.Add("dynamic", null);
            OAdditionalCSharpReservedWords.Add("else", null);
            OAdditionalCSharpReservedWords.Add("enum", null);
            OAdditionalCSharpReservedWords.Add("event", null);
            OAdditionalCSharpReservedWords.Add("explicit", null);
            OAdditionalCSharpReservedWords.Add("extern", null);
            OAdditionalCSharpReservedWords.Add("false", null);
            OAdditionalCSharpReservedWords.Add("finally", null);
            OAdditionalCSharpReservedWords.Add("fixed", null);
            OAdditionalCSharpReservedWords.Add("float", null);
            OAdditionalCSharpReservedWords.Add("for", null);
            OAdditionalCSharpReservedWords.Add("foreach", null);
            OAdditionalCSharpReservedWords.Add("goto", null);
            OAdditionalCSharpReservedWords.Add("if", null);
            OAdditionalCSharpReservedWords.Add("implicit", null);
            OAdditionalCSharpReservedWords.Add("in", null);
            OAdditionalCSharpReservedWords.Add("int", null);
            OAdditionalCSharpReservedWords.Add("interface", null);
            OAdditionalCSharpReservedWords.Add("internal", null);
            OAdditionalCSharpReservedWords.Add("is", null);
            OAdditionalCSharpReservedWords.Add("lock", null);
            OAdditionalCSharpReservedWords.Add("long", null);
            OAdditionalCSharpReservedWords.Add("namespace", null);
            OAdditionalCSharpReservedWords.Add("new", null);
            OAdditionalCSharpReservedWords.Add("null", null);
            OAdditionalCSharpReservedWords.Add("object", null);
            OAdditionalCSharpReservedWords.Add("operator", null);
            OAdditionalCSharpReservedWords.Add("out", null);
            OAdditionalCSharpReservedWords.Add("override", null);
            OAdditionalCSharpReservedWords.Add("params", null);
            OAdditionalCSharpReservedWords.Add("private", null);
            OAdditionalCSharpReservedWords.Add("protected", null);
            OAdditionalCSharpReservedWords.Add("public", null);
            OAdditionalCSharpReservedWords.Add("readonly", null);
            OAdditionalCSharpReservedWords.Add("ref", null);
            OAdditionalCSharpReservedWords.Add("return", null);
            OAdditionalCSharpReservedWords.Add("sbyte", null);
            OAdditionalCSharpReservedWords.Add("sealed", null);
            OAdditionalCSharpReservedWords.Add("short", null);
            OAdditionalCSharpReservedWords.Add("sizeof", null);
            OAdditionalCSharpReservedWords.Add("stackalloc", null);
            OAdditionalCSharpReservedWords.Add("static", null);
            OAdditionalCSharpReservedWords.Add("string", null);
            OAdditionalCSharpReservedWords.Add("struct", null);
            OAdditionalCSharpReservedWords.Add("switch", null);
            OAdditionalCSharpReservedWords.Add("this", null);
            OAdditionalCSharpReservedWords.Add("throw", null);
            OAdditionalCSharpReservedWords.Add("true", null);
            OAdditionalCSharpReservedWords.Add("try", null);
            OAdditionalCSharpReservedWords.Add("typeof", null);
            OAdditionalCSharpReservedWords.Add("uint", null);
            OAdditionalCSharpReservedWords.Add("ulong", null);
            OAdditionalCSharpReservedWords.Add("unchecked", null);
            OAdditionalCSharpReservedWords.Add("unsafe", null);
            OAdditionalCSharpReservedWords.Add("ushort", null);
            OAdditionalCSharpReservedWords.Add("using", null);
            OAdditionalCSharpReservedWords.Add("var", null);
            OAdditionalCSharpReservedWords.Add("virtual", null);
            OAdditionalCSharpReservedWords.Add("void", null);
            OAdditionalCSharpReservedWords.Add("volatile", null);
            OAdditionalCSharpReservedWords.Add("where", null);
            OAdditionalCSharpReservedWords.Add("while", null);
            OAdditionalCSharpReservedWords.Add("yield", null);


            // Keys must stay lower case. For example, "AddHandler" in source is lowered to
            // "addhandler" before lookup, and it finds this key.
            ODefinedVBIdentifiers.Add("addhandler", null);
            ODefinedVBIdentifiers.Add("addressof", null);
            ODefinedVBIdentifiers.Add("alias", null);
            ODefinedVBIdentifiers.Add("and", null);
            ODefinedVBIdentifiers.Add("andalso", null);
            ODefinedVBIdentifiers.Add("ansi", null);
            ODefinedVBIdentifiers.Add("as", null);
            ODefinedVBIdentifiers.Add("async", null);
            ODefinedVBIdentifiers.Add("auto", null);
            ODefinedVBIdentifiers.Add("await", null);
            ODefinedVBIdentifiers.Add("boolean", null);
            ODefinedVBIdentifiers.Add("byref", null);
            ODefinedVBIdentifiers.Add("byte", null);
            ODefinedVBIdentifiers.Add("byval", null);
            ODefinedVBIdentifiers.Add("call", null);
            ODefinedVBIdentifiers.Add("case", null);
            ODefinedVBIdentifiers.Add("catch", null);
            ODefinedVBIdentifiers.Add("cbool", null);
            ODefinedVBIdentifiers.Add("cbyte", null);
            ODefinedVBIdentifiers.Add("cchar", null);
            ODefinedVBIdentifiers.Add("cdate", null);
            ODefinedVBIdentifiers.Add("cdec", null);
            ODefinedVBIdentifiers.Add("cdbl", null);
            ODefinedVBIdentifiers.Add("char", null);
            ODefinedVBIdentifiers.Add("cint", null);
            ODefinedVBIdentifiers.Add("class", null);
            ODefinedVBIdentifiers.Add("clng", null);
            ODefinedVBIdentifiers.Add("cobj", null);
            ODefinedVBIdentifiers.Add("const", null);
            ODefinedVBIdentifiers.Add("continue", null);
            ODefinedVBIdentifiers.Add("csbyte", null);
            ODefinedVBIdentifiers.Add("cshort", null);
            ODefinedVBIdentifiers.Add("csng", null);
            ODefinedVBIdentifiers.Add("cstr", null);
            ODefinedVBIdentifiers.Add("ctype", null);
            ODefinedVBIdentifiers.Add("cuint", null);
            ODefinedVBIdentifiers.Add("culng", null);
            ODefinedVBIdentifiers.Add("cushort", null);
            ODefinedVBIdentifiers.Add("date", null);
            ODefinedVBIdentifiers.Add("decimal", null);
            ODefinedVBIdentifiers.Add("declare", null);
            ODefinedVBIdentifiers.Add("default", null);
            ODefinedVBIdentifiers.Add("delegate", null);
            ODefinedVBIdentifiers.Add("dim", null);
            ODefinedVBIdentifiers.Add("directcast", null);
            ODefinedVBIdentifiers.Add("do", null);
            ODefinedVBIdentifiers.Add("double", null);
            ODefinedVBIdentifiers.Add("each", null);
            ODefinedVBIdentifiers.Add("else", null);
            ODefinedVBIdentifiers.Add("elseif", null);
            ODefinedVBIdentifiers.Add("end", null);
            ODefinedVBIdentifiers.Add("endif", null);
            ODefinedVBIdentifiers.Add("enum", null);
            ODefinedVBIdentifiers.Add("erase", null);
            ODefinedVBIdentifiers.Add("error", null);
            ODefinedVBIdentifiers.Add("event", null);
            ODefinedVBIdentifiers.Add("exit", null);
            ODefinedVBIdentifiers.Add("false", null);
            ODefinedVBIdentifiers.Add("finally", null);
            ODefinedVBIdentifiers.Add("for", null);
            ODefinedVBIdentifiers.Add("friend", null);
            ODefinedVBIdentifiers.Add("from", null);
            ODefinedVBIdentifiers.Add("function", null);
            ODefinedVBIdentifiers.Add("get", null);
            ODefinedVBIdentifiers.Add("gettype", null);
            ODefinedVBIdentifiers.Add("global", null);
            ODefinedVBIdentifiers.Add("gosub", null);
            ODefinedVBIdentifiers.Add("goto", null);
            ODefinedVBIdentifiers.Add("handles", null);
            ODefinedVBIdentifiers.Add("if", null);
            ODefinedVBIdentifiers.Add("implements", null);
            ODefinedVBIdentifiers.Add("imports", null);
            ODefinedVBIdentifiers.Add("in", null);
            ODefinedVBIdentifiers.Add("inherits", null);
            ODefinedVBIdentifiers.Add("integer", null);
            ODefinedVBIdentifiers.Add("interface", null);
            ODefinedVBIdentifiers.Add("is", null);
            ODefinedVBIdentifiers.Add("isnot", null);
            ODefinedVBIdentifiers.Add("iterator", null);
            ODefinedVBIdentifiers.Add("let", null);
            ODefinedVBIdentifiers.Add("lib", null);
            ODefinedVBIdentifiers.Add("like", null);
            ODefinedVBIdentifiers.Add("long", null);
            ODefinedVBIdentifiers.Add("loop", null);
            ODefinedVBIdentifiers.Add("me", null);
            ODefinedVBIdentifiers.Add("mod", null);
            ODefinedVBIdentifiers.Add("module", null);
            ODefinedVBIdentifiers.Add("mustinherit", null);
            ODefinedVBIdentifiers.Add("mustoverride", null);
            ODefinedVBIdentifiers.Add("mybase", null);
            ODefinedVBIdentifiers.Add("myclass", null);
            ODefinedVBIdentifiers.Add("namespace", null);
            ODefinedVBIdentifiers.Add("narrowing", null);
            ODefinedVBIdentifiers.Add("new", null);
            ODefinedVBIdentifiers.Add("next", null);
            ODefinedVBIdentifiers.Add("not", null);
            ODefinedVBIdentifiers.Add("nothing", null);
            ODefinedVBIdentifiers.Add("notinheritable", null);
            ODefinedVBIdentifiers.Add("notoverridable", null);
            ODefinedVBIdentifiers.Add("object", null);
            ODefinedVBIdentifiers.Add("of", null);
            ODefinedVBIdentifiers.Add("off", null);
            ODefinedVBIdentifiers.Add("on", null);
            ODefinedVBIdentifiers.Add("operator", null);
            ODefinedVBIdentifiers.Add("option", null);
            ODefinedVBIdentifiers.Add("optional", null);
            ODefinedVBIdentifiers.Add("or", null);
            ODefinedVBIdentifiers.Add("orelse", null);
            ODefinedVBIdentifiers.Add("overloads", null);
            ODefinedVBIdentifiers.Add("overridable", null);
            ODefinedVBIdentifiers.Add("overrides", null);
            ODefinedVBIdentifiers.Add("paramarray", null);
            ODefinedVBIdentifiers.Add("partial", null);
            ODefinedVBIdentifiers.Add("preserve", null);
            ODefinedVBIdentifiers.Add("private", null);
            ODefinedVBIdentifiers.Add("property", null);
            ODefinedVBIdentifiers.Add("protected", null);
            ODefinedVBIdentifiers.Add("public", null);
            ODefinedVBIdentifiers.Add("raiseevent", null);
            ODefinedVBIdentifiers.Add("readonly", null);
            ODefinedVBIdentifiers.Add("redim", null);
            ODefinedVBIdentifiers.Add("rem", null);
            ODefinedVBIdentifiers.Add("removehandler", null);
            ODefinedVBIdentifiers.Add("resume", null);
            ODefinedVBIdentifiers.Add("return", null);
            ODefinedVBIdentifiers.Add("sbyte", null);
            ODefinedVBIdentifiers.Add("select", null);
            ODefinedVBIdentifiers.Add("set", null);
            ODefinedVBIdentifiers.Add("shadows", null);
            ODefinedVBIdentifiers.Add("shared", null);
            ODefinedVBIdentifiers.Add("short", null);
            ODefinedVBIdentifiers.Add("single", null);
            ODefinedVBIdentifiers.Add("static", null);
            ODefinedVBIdentifiers.Add("step", null);
            ODefinedVBIdentifiers.Add("stop", null);
            ODefinedVBIdentifiers.Add("string", null);
            ODefinedVBIdentifiers.Add("structure", null);
            ODefinedVBIdentifiers.Add("sub", null);
            ODefinedVBIdentifiers.Add("synclock", null);
            ODefinedVBIdentifiers.Add("then", null);
            ODefinedVBIdentifiers.Add("throw", null);
            ODefinedVBIdentifiers.Add("to", null);
            ODefinedVBIdentifiers.Add("true", null);
            ODefinedVBIdentifiers.Add("try", null);
            ODefinedVBIdentifiers.Add("trycast", null);
            ODefinedVBIdentifiers.Add("typeof", null);
            ODefinedVBIdentifiers.Add("uinteger", null);
            ODefinedVBIdentifiers.Add("ulong", null);
            ODefinedVBIdentifiers.Add("unicode", null);
            ODefinedVBIdentifiers.Add("until", null);
            ODefinedVBIdentifiers.Add("ushort", null);
            ODefinedVBIdentifiers.Add("using", null);
            ODefinedVBIdentifiers.Add("variant", null);
            ODefinedVBIdentifiers.Add("wend", null);
            ODefinedVBIdentifiers.Add("when", null);
            ODefinedVBIdentifiers.Add("while", null);
            ODefinedVBIdentifiers.Add("widening", null);
            ODefinedVBIdentifiers.Add("with", null);
            ODefinedVBIdentifiers.Add("withevents", null);
            ODefinedVBIdentifiers.Add("writeonly", null);
            ODefinedVBIdentifiers.Add("xor", null);
            ODefinedVBIdentifiers.Add("yield", null);

            // C++ words. Matching is exact, so "Bool" matches nothing while "bool" and "_Bool" are
            // separate keys.
            OAdditionalCPlusReservedWords.Add("abstract", null);
            OAdditionalCPlusReservedWords.Add("array", null);
            OAdditionalCPlusReservedWords.Add("asm", null);
            OAdditionalCPlusReservedWords.Add("auto", null);
            OAdditionalCPlusReservedWords.Add("bool", null);
            OAdditionalCPlusReservedWords.Add("_Bool", null);
            OAdditionalCPlusReservedWords.Add("break", null);
            OAdditionalCPlusReservedWords.Add("case", null);
            OAdditionalCPlusReservedWords.Add("catch", null);
            OAdditionalCPlusReservedWords.Add("char", null);
            OAdditionalCPlusReservedWords.Add("class", null);
            OAdditionalCPlusReservedWords.Add("_Complex", null);
            OAdditionalCPlusReservedWords.Add("const", null);
            OAdditionalCPlusReservedWords.Add("const_cast", null);
            OAdditionalCPlusReservedWords.Add("constexpr", null);
            OAdditionalCPlusReservedWords.Add("continue", null);
            OAdditionalCPlusReservedWords.Add("decltype", null);
            OAdditionalCPlusReservedWords.Add("default", null);
            OAdditionalCPlusReservedWords.Add("delegate", null);
            OAdditionalCPlusReservedWords.Add("delete", null);
            OAdditionalCPlusReservedWords.Add("do", null);
            OAdditionalCPlusReservedWords.Add("double", null);
            OAdditionalCPlusReservedWords.Add("dynamic_cast", null);
            OAdditionalCPlusReservedWords.Add("each", null);
            OAdditionalCPlusReservedWords.Add("else", null);
            OAdditionalCPlusReservedWords.Add("enum", null);
            OAdditionalCPlusReservedWords.Add("event", null);
            OAdditionalCPlusReservedWords.Add("explicit", null);
            OAdditionalCPlusReservedWords.Add("export", null);
            OAdditionalCPlusReservedWords.Add("extern", null);
            OAdditionalCPlusReservedWords.Add("false", null);
            OAdditionalCPlusReservedWords.Add("final", null);
            OAdditionalCPlusReservedWords.Add("finally", null);
            OAdditionalCPlusReservedWords.Add("float", null);
            OAdditionalCPlusReservedWords.Add("for", null);
            OAdditionalCPlusReservedWords.Add("friend", null);
            OAdditionalCPlusReservedWords.Add("gcnew", null);
            OAdditionalCPlusReservedWords.Add("generic", null);
            OAdditionalCPlusReservedWords.Add("goto", null);
            OAdditionalCPlusReservedWords.Add("if", null);
            OAdditionalCPlusReservedWords.Add("_Imaginary", null);
            OAdditionalCPlusReservedWords.Add("in", null);
            OAdditionalCPlusReservedWords.Add("initonly", null);
            OAdditionalCPlusReservedWords.Add("inline", null);
            OAdditionalCPlusReservedWords.Add("int", null);
            OAdditionalCPlusReservedWords.Add("interface", null);
            OAdditionalCPlusReservedWords.Add("internal", null);
            OAdditionalCPlusReservedWords.Add("literal", null);
            OAdditionalCPlusReservedWords.Add("long", null);
            OAdditionalCPlusReservedWords.Add("mutable", null);
            OAdditionalCPlusReservedWords.Add("namespace", null);
            OAdditionalCPlusReservedWords.Add("new", null);
            OAdditionalCPlusReservedWords.Add("nullptr", null);
            OAdditionalCPlusReservedWords.Add("operator", null);
            OAdditionalCPlusReservedWords.Add("override", null);
            OAdditionalCPlusReservedWords.Add("partial", null);
            OAdditionalCPlusReservedWords.Add("private", null);
            OAdditionalCPlusReservedWords.Add("property", null);
            OAdditionalCPlusReservedWords.Add("protected", null);
            OAdditionalCPlusReservedWords.Add("public", null);
            OAdditionalCPlusReservedWords.Add("register", null);
            OAdditionalCPlusReservedWords.Add("reinterpret_cast", null);
            OAdditionalCPlusReservedWords.Add("restrict", null);
            OAdditionalCPlusReservedWords.Add("return", null);
            OAdditionalCPlusReservedWords.Add("safe_cast", null);
            OAdditionalCPlusReservedWords.Add("sealed", null);
            OAdditionalCPlusReservedWords.Add("short", null);
            OAdditionalCPlusReservedWords.Add("signed", null);
            OAdditionalCPlusReservedWords.Add("sizeof", null);
            OAdditionalCPlusReservedWords.Add("static", null);
            OAdditionalCPlusReservedWords.Add("static_cast", null);
            OAdditionalCPlusReservedWords.Add("struct", null);
            OAdditionalCPlusReservedWords.Add("switch", null);
            OAdditionalCPlusReservedWords.Add("template", null);
            OAdditionalCPlusReservedWords.Add("this", null);
            OAdditionalCPlusReservedWords.Add("throw", null);
            OAdditionalCPlusReservedWords.Add("true", null);
            OAdditionalCPlusReservedWords.Add("try", null);
            OAdditionalCPlusReservedWords.Add("__try_cast", null);
            OAdditionalCPlusReservedWords.Add("typedef", null);
            OAdditionalCPlusReservedWords.Add("typeid", null);
            OAdditionalCPlusReservedWords.Add("typename", null);
            OAdditionalCPlusReservedWords.Add("__typeof", null);
            OAdditionalCPlusReservedWords.Add("union", null);
            OAdditionalCPlusReservedWords.Add("unsigned", null);
            OAdditionalCPlusReservedWords.Add("using", null);
            OAdditionalCPlusReservedWords.Add("virtual", null);
            OAdditionalCPlusReservedWords.Add("void", null);
            OAdditionalCPlusReservedWords.Add("volatile", null);
            OAdditionalCPlusReservedWords.Add("wchar_t", null);
            OAdditionalCPlusReservedWords.Add("where", null);
            OAdditionalCPlusReservedWords.Add("while", null);
        }

        /// <summary>
        /// Checks the fixed Java table whatever Conversion's settings are. Case matters: "class"
        /// returns true and "Class" returns false. Passing null makes Dictionary.ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        internal static bool IsJavaReservedWord(string value)
        {
            return OAdditionalJavaReservedWords.ContainsKey(value);
        }

        /// <summary>
        /// Case-insensitive test against the Visual Basic table: "Dim", "DIM" and "dim" all return
        /// true. ToLower uses the current culture. A null value throws NullReferenceException
        /// before any lookup.
        /// </summary>
        internal static bool IsDefinedVBIdentifier(string value)
        {
            return ODefinedVBIdentifiers.ContainsKey(value.ToLower());
        }

        /// <summary>
        /// True only for a Visual Basic word written with an upper-case first character and a
        /// lower-case last character. Example: "String" lowers to "string", which is in the table,
        /// and 'S' is upper while 'g' is lower, so the result is true. "STRING" fails because 'G'
        /// is not lower, and "string" fails because 's' is not upper.
        /// </summary>
        internal static bool IsDefinedEnumName(string value)
        {
            // The table test comes first and && short-circuits. An empty string lowers to "",
            // which is not a key, so value[0] is never read and no index error occurs.
            return ODefinedVBIdentifiers.ContainsKey(value.ToLower()) && Char.IsUpper(value[0]) && Char.IsLower(value[value.Length - 1]);
        }

        /// <summary>
        /// Exact match against the capitalized LINQ table: "Sum" returns true and "sum" returns
        /// false.
        /// </summary>
        internal static bool IsLINQIdentifier(string value)
        {
            return OLINQIdentifiers.ContainsKey(value);
        }

        /// <summary>
        /// Always uses the C# table, unlike IsCSIdentifier, which follows Conversion.SourceProgram.
        /// </summary>
        internal static bool IsAdditionalCSharpReservedWord(string value)
        {
            return OAdditionalCSharpReservedWords.ContainsKey(value);
        }

        /// <summary>
        /// Exact match against the lower-case LINQ keywords: "orderby" returns true and "OrderBy"
        /// returns false.
        /// </summary>
        internal static bool IsLINQKeyword(string value)
        {
            return OLINQKeywords.ContainsKey(value);
        }

        /// <summary>
        /// Always uses the C++ table; underscore-prefixed entries need their exact spelling.
        /// </summary>
        internal static bool IsReservedCPlusWord(string value)
        {
            return OAdditionalCPlusReservedWords.ContainsKey(value);
        }

        /// <summary>
        /// Runs three independent checks. A language's names are enabled when either
        /// Conversion.SourceProgram or Conversion.OriginalProgram equals that language, so two
        /// languages can be active at once. Example: with SourceProgram C# and OriginalProgram
        /// Visual Basic, both "typeof" and "CType" return true. Every comparison is case-sensitive,
        /// so "CInt" returns true but "cint" returns false.
        /// </summary>
        internal static bool IsIgnoredFunctionName(string value)
        {
            // With C++ active, only "sizeof" counts. A C++ "typeof" still returns true if C# is
            // also one of the two settings.
            if (Conversion.SourceProgram == CodeLanguage.CPlusCode || Conversion.OriginalProgram == CodeLanguage.CPlusCode)
            {
                switch (value)
                {
                    case "sizeof":
                        return true;
                }
            }

            // With C# active, both "typeof" and "sizeof" count. "sizeof" is also listed under C++,
            // so either setting is enough for that name.
            if (Conversion.SourceProgram == CodeLanguage.CSharpCode || Conversion.OriginalProgram == CodeLanguage.CSharpCode)
            {
                switch (value)
                {
                    case "typeof":
                    case "sizeof":
                        return true;
                }
            }

            // The Visual Basic names are matched in their exact mixed case, unlike the
            // case-insensitive table lookups elsewhere in this class.
            if (Conversion.SourceProgram == CodeLanguage.VisualBasic || Conversion.OriginalProgram == CodeLanguage.VisualBasic)
            {
                switch (value)
                {
                    case "GetType":
                    case "CType":
                    case "DirectCast":
                    case "TryCast":
                    case "CBool":
                    case "CByte":
                    case "CChar":
                    case "CDate":
                    case "CDec":
                    case "CDbl":
                    case "CInt":
                    case "CLng":
                    case "CObj":
                    case "CSByte":
                    case "CShort":
                    case "CSng":
                    case "CStr":
                    case "CUInt":
                    case "CULng":
                    case "CUShort":
                        return true;
                }
            }

            // Reached when no enabled language lists the name, including when neither setting is
            // C++, C# or Visual Basic.
            return false;
        }

        /// <summary>
        /// Visual Basic is matched case-insensitively against its lower-case table; every other
        /// language is matched exactly. The language must be C++, C# or Java on the else branch.
        /// Any other value makes GetReservedIdentifierList return null, and calling ContainsKey on
        /// that null throws NullReferenceException.
        /// </summary>
        private static Boolean IsReservedIdentifier(string value, CodeLanguage language)
        {
            if (language == CodeLanguage.VisualBasic)
            {
                return ODefinedVBIdentifiers.ContainsKey(value.ToLower());
            }
            else
            {
                return GetReservedIdentifierList(language).ContainsKey(value);
            }
        }

        /// <summary>
        /// Maps a language to its word table and returns the shared static dictionary itself, so
        /// any change a caller makes is seen by every later lookup. The Visual Basic table holds
        /// lower-case keys, so exact-match callers must lower-case their input. Any language not
        /// listed gives null.
        /// </summary>
        private static Dictionary<string, string> GetReservedIdentifierList(CodeLanguage language)
        {
            if (language == CodeLanguage.CPlusCode)
            {
                return OAdditionalCPlusReservedWords;
            }
            else if (language == CodeLanguage.CSharpCode)
            {
                return OAdditionalCSharpReservedWords;
            }
            else if (language == CodeLanguage.JavaCode)
            {
                return OAdditionalJavaReservedWords;
            }
            else if (language == CodeLanguage.VisualBasic)
            {
                return ODefinedVBIdentifiers;
            }

            return null;
        }

        /// <summary>
        /// Same mapping for directive lists. Java has no list and returns null, and so does any
        /// unlisted language, so callers must handle null. A non-null result is the shared list,
        /// not a copy.
        /// </summary>
        private static List<string> GetDirectivesList(CodeLanguage language)
        {
            if (language == CodeLanguage.CPlusCode)
            {
                return OCPDirectives;
            }
            else if (language == CodeLanguage.CSharpCode)
            {
                return OCSDirectives;
            }
            else if (language == CodeLanguage.VisualBasic)
            {
                return OVBDirectives;
            }
            else if (language == CodeLanguage.JavaCode)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Tests against the table for Conversion.OriginalProgram. When that setting is Visual
        /// Basic the test is case-insensitive; otherwise it is exact. Example: with OriginalProgram
        /// C#, "string" returns true and "String" returns false; with Visual Basic, both return
        /// true.
        /// </summary>
        internal static Boolean IsVBIdentifier(string value)
        {
            if (Conversion.OriginalProgram == CodeLanguage.VisualBasic)
            {
                return ODefinedVBIdentifiers.ContainsKey(value.ToLower());
            }

            // Exact lookup in the OriginalProgram table. It requires a language that has a table,
            // because a null table would throw here.
            return VBIdentifierList.ContainsKey(value);
        }

        /// <summary>
        /// Mirror of IsVBIdentifier driven by Conversion.SourceProgram. Only the Visual Basic case
        /// lower-cases the input.
        /// </summary>
        internal static Boolean IsCSIdentifier(string value)
        {
            if (Conversion.SourceProgram == CodeLanguage.VisualBasic)
            {
                return ODefinedVBIdentifiers.ContainsKey(value.ToLower());
            }

            // Exact lookup in the SourceProgram table, with the same requirement that the language
            // has a table.
            return CSIdentifierList.ContainsKey(value);
        }

        /// <summary>
        /// Re-evaluated on every get, so the result follows the current Conversion.OriginalProgram.
        /// It may be null, and it is the shared table rather than a copy.
        /// </summary>
        internal static Dictionary<string, string> VBIdentifierList
        {
            get { return GetReservedIdentifierList(Conversion.OriginalProgram); }
        }

        /// <summary>
        /// Re-evaluated on every get from Conversion.SourceProgram; it may be null, and it returns
        /// the shared table.
        /// </summary>
        internal static Dictionary<string, string> CSIdentifierList
        {
            get { return GetReservedIdentifierList(Conversion.SourceProgram); }
        }

        /// <summary>
        /// Directive list for Conversion.OriginalProgram. It is null when that setting is Java or
        /// has no list.
        /// </summary>
        internal static List<string> VBDirectiveList
        {
            get { return GetDirectivesList(Conversion.OriginalProgram); }
        }

        /// <summary>
        /// Directive list for Conversion.SourceProgram. It is null when that setting is Java or has
        /// no list.
        /// </summary>
        internal static List<string> CSDirectiveList
        {
            get { return GetDirectivesList(Conversion.SourceProgram); }
        }

        /// <summary>
        /// Rewrites every '@' that is directly followed by an identifier, working in place on the
        /// source text. An escaped keyword is replaced, '@' included, by the keyword with a
        /// leading '_'. Any other '@' before an identifier is simply dropped. An '@'
        /// that is not followed by an identifier start character, or that ends the string, is left
        /// alone.
        /// </summary>
        internal static void FixAtCharThatPrecedesIdentifier(ref string OriginalSource)
        {
            // Starting at -1 makes the first search begin at index 0, because each search starts
            // one past the last '@' handled.
            int atSignLoc = -1;

            // The loop ends once IndexOfChar returns a negative value. The string is edited inside
            // the loop, so each search runs on the current text, not the original.
            while ((atSignLoc = StringFunctions.IndexOfChar(OriginalSource, '@', atSignLoc + 1)) > -1)
            {
                // The length check stops an '@' in the last position from reading past the end.
                // Such an '@', or one followed by a non-identifier character, is skipped, and the
                // search moves on.
                if (atSignLoc + 1 < OriginalSource.Length && StringUtility.IsIdentifierStartCharacter(OriginalSource[atSignLoc + 1]))
                {
                    // The identifier is taken from the text just after the '@'; the '@' itself is
                    // not part of it.
                    string identifier = StringFunctions.GetLeadingIdentifier(OriginalSource.Substring(atSignLoc + 1));

                    // Reserved status is judged by Conversion.OriginalProgram's table, so the
                    // outcome depends on that setting. For example, "@class" gets the underscore
                    // when that setting is C# but not when it is Java. Under Visual Basic the
                    // match ignores case, so "@Class" becomes "_Class".
                    if (IsReservedIdentifier(identifier, Conversion.OriginalProgram))
                    {
                        // The replacement has the same length as the span it replaces (1 + n
                        // characters out, "_" + n in), so later positions do not shift. Example:
                        // in "x = @class;" the '@' is at 4, the text becomes "x = _class;", and
                        // the next search starts at 5, inside "class".
                        StringFunctions.ReplaceRange(ref OriginalSource, atSignLoc, 1 + identifier.Length, "_" + identifier);
                    }
                    else
                    {
                        // Remove the @ if it is not being used to escape a keyword
                        OriginalSource = OriginalSource.Remove(atSignLoc, 1);
                    }
                }
            }
        }

    }
}
