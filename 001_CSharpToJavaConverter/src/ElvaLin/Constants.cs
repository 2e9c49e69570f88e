namespace ElvaLin
{
    internal static class Constants
    {
        internal const string COMMENT_MARK_JAVA = "//";
        internal const string COMMENT_MARK_CSHARP = "//";
        internal static readonly string COMMENT_MARK = "//";

        /// <summary>
        /// Indicates whether a finalizer or destructor is always present in source type.
        /// </summary>
        internal static bool IsFinalizerAlwaysPresent => false;

        /// <summary>
        /// Implementation code as used in the code port token properties. 
        /// </summary>
        internal static CodeLanguage Java => CodeLanguage.JavaCode;

        /// <summary>
        /// Reference code as used in the code port token properties. 
        /// </summary>
        internal static CodeLanguage CSharp => CodeLanguage.CSharpCode;

        /// <summary>
        /// Name of the implementation (result) language.
        /// </summary>
        internal static string ResultLanguage => "Java";

        /// <summary>
        /// File extension of the reference language (C#).
        /// </summary>
        internal static string CSharpFileExtension => ".cs";

        /// <summary>
        /// File extension of the implementation (result) language (Java).
        /// </summary>
        internal static string JavaFileExtension => ".java";

        /// <summary>
        /// Project file extension for C#.
        /// </summary>
        internal static string CSharpProjectFileExtension => ".csproj";

        /// <summary>
        /// Name of the reference language.
        /// </summary>
        internal static string ReferenceLanguage => "C#";

        /// <summary>
        /// Indicates whether string token is a section delimiter.
        /// </summary>
        /// <param name="value">Token.</param>
        /// <returns>If true, section delimiter.</returns>
        internal static bool IsSectionDelimiterToken(string value)
        {
            if (ElvaLin.JavaConstants.IsSectionDelimiterToken(value))
                return true;
            if (ElvaLin.Globals.CStyle.IsSectionDelimiterToken(value))
                return true;
            if (ElvaLin.Globals.VBStyle.IsSectionDelimiterToken(value))
                return true;
            return false;
        }

        /// <summary>
        /// Determines language of a given section delimiter token.
        /// </summary>
        /// <param name="value">Token.</param>
        /// <returns>Language.</returns>
        internal static CodeLanguage GetTokenSectionDelimiterTokenLanguage(string value)
        {
            CodeLanguage sectionDelimierTokenLanguage = ElvaLin.JavaConstants.GetSectionDelimiterTokenLanguage(value);
            if (sectionDelimierTokenLanguage == CodeLanguage.Unknown)
                sectionDelimierTokenLanguage = ElvaLin.Globals.CStyle.GetSectionDelimiterTokenLanguage(value);
            if (sectionDelimierTokenLanguage == CodeLanguage.Unknown)
                sectionDelimierTokenLanguage = ElvaLin.Globals.VBStyle.GetSectionDelimiterTokenLanguage(value);
            return sectionDelimierTokenLanguage;
        }

        /// <summary>
        /// Splits a field declaration into its modifier, name, type, array suffix and type arguments.
        /// </summary>
        /// <param name="declaration">Field declaration.</param>
        /// <param name="modifier">Const or readonly modifier, or empty.</param>
        /// <param name="name">Field name.</param>
        /// <param name="typeName">Type name.</param>
        /// <param name="arraySuffix">Array brackets following the type.</param>
        /// <param name="isStatic">If true, static.</param>
        /// <param name="typeArguments">Generic type arguments.</param>
        /// <param name="hasInitializer">If true, the declaration has an initializer.</param>
        internal static void ParseFieldDeclaration(string declaration, out string modifier, out string name, out string typeName, out string arraySuffix, out bool isStatic, out string typeArguments, out bool hasInitializer)
        {
            // An initializer is cut at the first top-level '=', so an '=' nested inside brackets
            // or type arguments does not end the declaration.
            int equalsIndex = StringUtility.IndexOfTopLevel(declaration, '=');
            if (equalsIndex > -1)
            {
                hasInitializer = true;
                declaration = declaration.Substring(0, equalsIndex).TrimEnd();
            }
            else
            {
                hasInitializer = false;
            }

            // The name is the last identifier, and everything before it is type plus modifiers;
            // for "static readonly List<int> x = 1" the name is "x".
            name = ElvaLin.Identifiers.GetLastIdentifier(declaration);
            string typeAndModifiers = declaration.Substring(0, declaration.Length - name.Length).Trim();
            // Type arguments are lifted out before the type name is taken, so "List<int>" leaves
            // "List" as the last token and "<int>" in typeArguments.
            int genericStart = CodeSearch.IndexOfChar(typeAndModifiers, '<', 0);
            if (genericStart > -1)
            {
                // This repeats the same search from index 0, so it always equals genericStart and
                // the else branch with empty arguments is not reached.
                int firstGenericStart = CodeSearch.IndexOfChar(typeAndModifiers, '<', 0);
                if (genericStart == firstGenericStart)
                {
                    int genericEnd = ElvaLin.Brackets.GetClosingBracketIndex(typeAndModifiers, genericStart);
                    typeArguments = typeAndModifiers.Substring(genericStart, 1 + genericEnd - genericStart);
                    // When the closing '>' is not the last character, text after it, such as an
                    // array suffix, is spliced back onto the type.
                    if (genericEnd != typeAndModifiers.Length - 1)
                        typeAndModifiers = typeAndModifiers.Substring(0, genericStart) + typeAndModifiers.Substring(genericEnd + 1);
                    else
                        typeAndModifiers = typeAndModifiers.Substring(0, genericStart);
                }
                else
                {
                    typeArguments = "";
                }
            }
            else
            {
                typeArguments = "";
            }

            // A "void*" type, with any spacing, becomes Object and has no array suffix.
            if (StringUtility.RemoveWhiteSpace(typeAndModifiers) == Keywords.Void + "*")
            {
                typeName = Keywords.Object;
                typeAndModifiers = Keywords.Object;
                arraySuffix = "";
            }
            else
            {
                string lastToken = ElvaLin.Tokens.GetLastToken(typeAndModifiers);
                // For a last token "int[]", bracketIndex is 3, giving typeName "int" and
                // arraySuffix "[]".
                int bracketIndex = StringUtility.IndexOfTopLevel(lastToken, '[');
                if (bracketIndex > -1)
                {
                    typeName = lastToken.Substring(0, bracketIndex).Trim();
                    arraySuffix = lastToken.Substring(bracketIndex).Trim();
                }
                else
                {
                    typeName = lastToken;
                    arraySuffix = "";
                }
            }

            // Modifiers are what remains before the type name; const wins over readonly when both
            // appear.
            string modifiers = typeAndModifiers.Substring(0, typeAndModifiers.Length - typeName.Length).Trim();
            if (CodeSearch.IndexOfWholeWord(modifiers, Keywords.Const, 0, false, true) > -1)
                modifier = Keywords.Const;
            else if (CodeSearch.IndexOfWholeWord(modifiers, Keywords.ReadOnly, 0, false, true) > -1)
                modifier = Keywords.ReadOnly;
            else
                modifier = "";
            isStatic = CodeSearch.IndexOfWholeWord(modifiers, Keywords.Static, 0, false, true) > -1;

            ElvaLin.TypeMappingItem mappingItem;
            // The type mapping is looked up by name and type parameter count, so "List" with one
            // argument and "List" with two can map differently.
            int typeParameterCount = ElvaLin.Generics.GetTypeParameterCount(typeArguments);
            if (ElvaLin.TypeMappings.TryGetMapping(typeName, typeParameterCount, out mappingItem))
                typeName = mappingItem.Name;
        }

        /// <summary>
        /// Indicates whether a name is a known type name.
        /// </summary>
        /// <param name="value">Name.</param>
        /// <returns>If true, type name.</returns>
        internal static bool IsTypeName(string value)
        {
            // Reserved words are rejected before any lookup, so a keyword never counts as a type
            // even if a table lists it.
            if (ElvaLin.ReservedWords.IsReservedWord(value))
                return false;
            // Type arguments are removed first so "List<int>" is checked as "List".
            ElvaLin.Generics.RemoveTypeArguments(ref value);
            string qualifier = ElvaLin.TypeNames.GetQualifier(value);
            // The checks run in order of precedence: priority qualifiers, then framework types,
            // then the C-style and VB-style tables.
            if (ElvaLin.PriorityQualifiers.IsTypeName(value, qualifier))
                return true;
            if (ElvaLin.FrameworkTypes.Contains(value))
                return true;
            if (ElvaLin.Globals.CStyle.IsTypeName(value, qualifier))
                return true;
            if (ElvaLin.Globals.VBStyle.IsTypeName(value, qualifier))
                return true;
            return false;
        }

        /// <summary>
        /// Indicates whether a declaration contains the override modifier.
        /// </summary>
        /// <param name="value">Declaration.</param>
        /// <returns>If true, override modifier present.</returns>
        internal static bool HasOverrideModifier(string value)
        {
            return CodeSearch.IndexOfWholeWord(value, Keywords.Override, 0, false, true) > -1;
        }

        /// <summary>
        /// Converts a C# type name to its Java equivalent.
        /// </summary>
        /// <param name="value">C# type name.</param>
        /// <returns>Java type name.</returns>
        internal static string ConvertTypeName(string value)
        {
            // An explicit name mapping wins over both the type lookup and the built-in keyword
            // cases below.
            string mappedName = ElvaLin.TypeNameMappings.GetMappedName(value);
            if (mappedName.Length > 0)
                return mappedName;

            string result = "";
            string javaTypeName = ElvaLin.TypeLookup.GetJavaTypeName(value);
            if (javaTypeName.Length > 0)
                result = javaTypeName;

            if (result.Length == 0)
            {
                switch (value)
                {
                    case "bool":
                        result = "boolean";
                        break;
                    case "decimal":
                        // UseDotNetTypes keeps decimal as System.Decimal; otherwise it maps to
                        // java.math.BigDecimal.
                        if (GlobalSettings.PreAndPostConversionSettings.UseDotNetTypes)
                            result = "System.Decimal";
                        else
                            result = "java.math.BigDecimal";
                        break;
                    case "object":
                        // object and string become the Java types unless .NET types are chosen
                        // without the matching UseJavaObject or UseJavaString override.
                        if (!GlobalSettings.PreAndPostConversionSettings.UseDotNetTypes || GlobalSettings.PreAndPostConversionSettings.UseJavaObject)
                            result = "Object";
                        else
                            result = "System.Object";
                        break;
                    case "string":
                        if (!GlobalSettings.PreAndPostConversionSettings.UseDotNetTypes || GlobalSettings.PreAndPostConversionSettings.UseJavaString)
                            result = "String";
                        else
                            result = "System.String";
                        break;
                    // Names with no mapping pass through unchanged.
                    default:
                        result = value;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the access modifier, defaulting to private for unknown values.
        /// </summary>
        /// <param name="value">Access modifier.</param>
        /// <returns>Access modifier.</returns>
        internal static string GetAccessModifier(string value)
        {
            if (value == Keywords.Private)
                return Keywords.Private;
            if (value == Keywords.Public)
                return Keywords.Public;
            if (value == Keywords.Internal)
                return Keywords.Internal;
            // "protected internal" is matched only with exactly one space between the two words.
            if (value == Keywords.Protected + " " + Keywords.Internal)
                return Keywords.Protected + " " + Keywords.Internal;
            if (value == Keywords.Protected)
                return Keywords.Protected;
            // Any value not matched above, including an empty string, yields private.
            return Keywords.Private;
        }

        /// <summary>
        /// Splits a delegate declaration into its name and return type.
        /// </summary>
        /// <param name="declaration">Delegate declaration.</param>
        /// <param name="name">Delegate name.</param>
        /// <param name="returnType">Return type.</param>
        internal static void ParseDelegateDeclaration(string declaration, out string name, out string returnType)
        {
            name = ElvaLin.Declarations.GetName(declaration);
            int nameIndex = StringUtility.IndexOfWord(declaration, name);
            // The return type starts one character past the "delegate" keyword and ends one
            // character before the name; for "delegate int D(...)" it is "int".
            int typeStart = CodeSearch.IndexOfWholeWord(declaration, Keywords.Delegate, 0, false, true) + Keywords.Delegate.Length + 1;
            returnType = declaration.Substring(typeStart, nameIndex - typeStart - 1).Trim();
        }

        /// <summary>
        /// Indicates whether current position is processing a section delimiter token.
        /// </summary>
        /// <param name="sourceCode">Source code.</param>
        /// <param name="language">If true, language.</param>
        /// <returns>If true, in a section delimiter token.</returns>
        internal static bool IsInSectionDelimiterToken(string sourceCode, out bool language)
        {
            bool isCSharp;
            bool isInToken = ElvaLin.DirectiveConstants.IsInSectionDelimiterToken(sourceCode, out isCSharp);
            bool isCStyle;
            bool IsSectionDelimiter;
            // A match from the directive constants takes precedence, and the C-style and VB-style
            // checks run only when it fails.
            if (isInToken)
            {
                IsSectionDelimiter = false;
                isCStyle = false;
            }
            else
            {
                IsSectionDelimiter = ElvaLin.Globals.CStyle.IsInSectionDelimiterToken(sourceCode, out isCStyle) || ElvaLin.Globals.VBStyle.IsInSectionDelimiterToken(sourceCode, out isCStyle);
            }

            // language comes from the directive check when it reports C#, and otherwise from
            // whichever style check last wrote isCStyle.
            language = isCSharp ? true : isCStyle;

            if (!IsSectionDelimiter)
                return isInToken;
            else
                return true;
        }

        /// <summary>
        /// Indicates whether current position is processing a section delimiter token and returns the token.
        /// </summary>
        /// <param name="sourceCode">Source code.</param>
        /// <param name="language">If true, language.</param>
        /// <param name="token">Token.</param>
        /// <returns>If true, in a section delimiter token.</returns>
        internal static bool IsInSectionDelimiterToken(string sourceCode, out bool language, out string token)
        {
            token = "";
            bool isCSharp;
            // token is reset first so it is empty when no check reports a match.
            bool isInToken = ElvaLin.DirectiveConstants.IsInSectionDelimiterToken(sourceCode, out isCSharp, out token);
            bool isCStyle;
            bool IsSectionDelimiter;
            if (isInToken)
            {
                IsSectionDelimiter = false;
                isCStyle = false;
            }
            else
            {
                // When the C-style check fails, the VB-style check overwrites isCStyle and token.
                IsSectionDelimiter = ElvaLin.Globals.CStyle.IsInSectionDelimiterToken(sourceCode, out isCStyle, out token) || ElvaLin.Globals.VBStyle.IsInSectionDelimiterToken(sourceCode, out isCStyle, out token);
            }

            language = isCSharp ? true : isCStyle;

            if (!IsSectionDelimiter)
                return isInToken;
            else
                return true;
        }

        /// <summary>
        /// Indicates whether a section delimiter token starts at a given position.
        /// </summary>
        /// <param name="sourceCode">Source code.</param>
        /// <param name="startIndex">Start index.</param>
        /// <returns>If true, section delimiter token.</returns>
        internal static bool IsSectionDelimiterTokenAt(string sourceCode, int startIndex)
        {
            if (ElvaLin.JavaConstants.IsSectionDelimiterTokenAt(sourceCode, startIndex))
                return true;
            if (ElvaLin.Globals.CStyle.IsSectionDelimiterTokenAt(sourceCode, startIndex))
                return true;
            if (ElvaLin.Globals.VBStyle.IsSectionDelimiterTokenAt(sourceCode, startIndex))
                return true;
            return false;
        }

        /// <summary>
        /// Indicates whether string token ends a section.
        /// </summary>
        /// <param name="value">Token.</param>
        /// <returns>If true, section end token.</returns>
        internal static bool IsSectionEndToken(string value)
        {
            if (ElvaLin.DirectiveConstants.IsSectionEndToken(value))
                return true;
            if (ElvaLin.Globals.CStyle.IsSectionEndToken(value))
                return true;
            if (ElvaLin.Globals.VBStyle.IsSectionEndToken(value))
                return true;
            return false;
        }

        /// <summary>
        /// Indicates whether string token starts a section.
        /// </summary>
        /// <param name="value">Token.</param>
        /// <returns>If true, section start token.</returns>
        internal static bool IsSectionStartToken(string value)
        {
            if (ElvaLin.DirectiveConstants.IsSectionStartToken(value))
                return true;
            if (ElvaLin.Globals.CStyle.IsSectionStartToken(value))
                return true;
            if (ElvaLin.Globals.VBStyle.IsSectionStartToken(value))
                return true;
            return false;
        }
    }
}
