/*
 * Answers the converter's questions about declaration lines and splits C# declarations into the
 * parts the Java output needs. Most predicates ask a fixed chain of recognizers in order:
 * TypeHeaders, MethodHeaders or Properties first, then MemberParsers.Primary, then
 * MemberParsers.Secondary. They stop at the first one that says yes. The parsing methods break
 * parameter, event and variable declarations into names, types, generic parts and square-bracket
 * suffixes, and pass type names through TranslateType. TranslateType reads the global
 * ConversionOptions and JavaTargetOptions flags, and when ConversionState.TrackUsedTypes is set it
 * records most translated names with TypeUsage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prototype1.Symbols
{
    internal static class TargetLanguage
    {

        /// <summary>
        /// All three comment markers are the same two-slash token, and IsCaseInsensitive below is
        /// fixed at false.
        /// </summary>
        internal const string LineCommentStart = "//";
        internal const string CommentContinuation = "//";

        internal static readonly string CommentPrefix = "//";

        internal static bool IsCaseInsensitive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Checks TypeHeaders first, then the primary and secondary member parsers, and returns
        /// true at the first match.
        /// </summary>
        internal static bool IsTypeHeader(string line)
        {
            if (TypeHeaders.IsTypeHeader(line))
            {
                return true;
            }
            if (MemberParsers.Primary.IsTypeHeader(line))
            {
                return true;
            }
            if (MemberParsers.Secondary.IsTypeHeader(line))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same recognizer order as IsTypeHeader. A later recognizer is asked only while
        /// the kind is still TypeKind.None, so the first non-None answer wins.
        /// </summary>
        internal static TypeKind GetTypeKind(string line)
        {
            TypeKind typeKind = TypeHeaders.GetTypeKind(line);
            if (typeKind == TypeKind.None)
            {
                typeKind = MemberParsers.Primary.GetTypeKind(line);
            }
            if (typeKind == TypeKind.None)
            {
                typeKind = MemberParsers.Secondary.GetTypeKind(line);
            }

            return typeKind;
        }

        /// <summary>
        /// Splits one parameter declaration into its parts. The default value is cut off at the
        /// first '=', the trailing identifier becomes the name, and the angle-bracket generic part
        /// and any square-bracket suffix are pulled out of the type. The words left before the type
        /// decide ref, out and params. For example, 'ref List&lt;int&gt; items = null' gives
        /// hasDefaultValue true, name 'items', genericPart '&lt;int&gt;' and passingMechanism
        /// Keywords.Ref when the type is read as 'List'.
        /// </summary>
        internal static void ParseParameter(string parameter, out string passingMechanism, out string parameterName, out string parameterType, out string extraNotSupportedPart, out bool isParamArray, out string genericPart, out bool hasDefaultValue)
        {
            int i = parameter.IndexOf('=');
            if (i > -1)
            {
                hasDefaultValue = true;
                // Only the text before '=' is kept, so the default value itself is dropped and
                // only its presence is reported.
                parameter = parameter.Substring(0, i).TrimEnd();
            }
            else
            {
                hasDefaultValue = false;
            }

            parameterName = DeclarationParser.GetTrailingIdentifier(parameter);
            // The name is removed from the end by its length, leaving the modifiers and the type,
            // for example 'ref List<int>'.
            string tempDeclaration0 = parameter.Substring(0, parameter.Length - parameterName.Length).Trim();
            int genericStartPos = QuoteAwareSearch.IndexOfChar(tempDeclaration0, '<');

            if (genericStartPos > -1)
            {
                int genericEndPos = QuoteAwareSearch.IndexOfChar(tempDeclaration0, '<');
                if (genericStartPos == genericEndPos)
                {
                    // Extracts the text from '<' through its matching '>' as the generic part and
                    // splices it out, keeping anything after it. So 'List<int>[]' becomes 'List[]'
                    // with genericPart '<int>'.
                    int e = Brackets.FindClosingAngleBracket(tempDeclaration0, genericStartPos);
                    genericPart = tempDeclaration0.Substring(genericStartPos, 1 + e - genericStartPos);
                    if (e != tempDeclaration0.Length - 1)
                    {
                        tempDeclaration0 = tempDeclaration0.Substring(0, genericStartPos) + tempDeclaration0.Substring(e + 1);
                    }
                    else
                    {
                        tempDeclaration0 = tempDeclaration0.Substring(0, genericStartPos);
                    }
                }
                else
                {
                    genericPart = "";
                }
            }
            else
            {
                genericPart = "";
            }

            // A void pointer, with any spacing, becomes the object keyword. Setting the
            // declaration to that same keyword makes the modifier text computed below empty, so
            // such a parameter never reports ref, out or params.
            if (StringUtils.RemoveWhitespace(tempDeclaration0) == Keywords.Void + "*")
            {
                parameterType = Keywords.Object;
                tempDeclaration0 = Keywords.Object;
                extraNotSupportedPart = "";
            }
            else
            {
                string tempExtraNotSupportedPart = TypeNames.GetTypeName(tempDeclaration0);
                // If the type name contains '[', everything from that point on goes to
                // extraNotSupportedPart. For example, 'int[]' splits into 'int' and '[]'.
                int extraNotSupportedStartPos = tempExtraNotSupportedPart.IndexOf('[');
                if (extraNotSupportedStartPos > -1)
                {
                    parameterType = tempExtraNotSupportedPart.Substring(0, extraNotSupportedStartPos).Trim();
                    extraNotSupportedPart = tempExtraNotSupportedPart.Substring(extraNotSupportedStartPos).Trim();
                }
                else
                {
                    parameterType = tempExtraNotSupportedPart;
                    extraNotSupportedPart = "";
                }
            }

            // Cuts the type's length off the end of the declaration and treats whatever is left in
            // front as modifier text, such as 'ref'.
            string extraRemovedDeclaration = tempDeclaration0.Substring(0, tempDeclaration0.Length - parameterType.Length).Trim();
            // Keywords.Ref is tested before Keywords.Out, so only one passing mechanism is
            // reported. It is empty when neither keyword is found.
            if (QuoteAwareSearch.IndexOfWord(extraRemovedDeclaration, Keywords.Ref) > -1)
            {
                passingMechanism = Keywords.Ref;
            }
            else if (QuoteAwareSearch.IndexOfWord(extraRemovedDeclaration, Keywords.Out) > -1)
            {
                passingMechanism = Keywords.Out;
            }
            else
            {
                passingMechanism = "";
            }

            isParamArray = (QuoteAwareSearch.IndexOfWord(extraRemovedDeclaration, Keywords.Params) > -1);

            TypeAlias alias;
            // The alias lookup receives the type name plus the number of type parameters in the
            // generic part. On a hit the parameter type becomes the alias target name, while
            // genericPart stays as extracted.
            if (TypeAliases.TryGetAlias(parameterType, Generics.CountTypeParameters(genericPart), out alias))
            {
                parameterType = alias.TargetName;
            }
        }

        /// <summary>
        /// Expression lines are rejected before any recognizer runs. Type arguments are then
        /// stripped from the line, and both the member-name lookup and every recognizer see the
        /// stripped line. The chain runs MethodHeaders, delegate declarations, then the primary and
        /// secondary member parsers.
        /// </summary>
        internal static bool IsMethodHeader(string line)
        {
            if (ExpressionTypes.IsExpression(line))
            {
                return false;
            }

            Generics.RemoveTypeArguments(ref line);
            string memberName = NameParser.GetMemberName(line);

            if (MethodHeaders.IsMethodHeader(line, memberName))
            {
                return true;
            }

            if (TypeUsage.IsDelegateDeclaration(line))
            {
                return true;
            }

            if (MemberParsers.Primary.IsMethodHeader(line, memberName))
            {
                return true;
            }

            if (MemberParsers.Secondary.IsMethodHeader(line, memberName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True whenever Keywords.Static is found as a word anywhere in the line, not only among
        /// the leading modifiers.
        /// </summary>
        internal static bool IsStatic(string line)
        {
            return (QuoteAwareSearch.IndexOfWord(line, Keywords.Static) > -1);
        }

        /// <summary>
        /// Maps a C# type name to its output name. With UseDotNetTypeNames off the JavaTypeNames
        /// table is tried, and with it on the DotNetTypeNames table, so 'string' becomes 'String'
        /// or 'System.String'. Names in neither table go through the unsigned widening, then the
        /// built-in numeric switch, then TypeMappings. A name none of these know comes back
        /// unchanged.
        /// </summary>
        internal static string TranslateType(string typeName)
        {
            string retVal = "";
            string csharpTypeTranslation;

            if (!ConversionOptions.UseDotNetTypeNames && JavaTypeNames.TryGetValue(typeName, out csharpTypeTranslation))
            {
                retVal = csharpTypeTranslation;
                if (ConversionState.TrackUsedTypes)
                {
                    TypeUsage.RegisterType(retVal);
                }
            }
            else if (ConversionOptions.UseDotNetTypeNames && DotNetTypeNames.TryGetValue(typeName, out csharpTypeTranslation))
            {
                retVal = csharpTypeTranslation;
                if (ConversionState.TrackUsedTypes)
                {
                    TypeUsage.RegisterType(retVal);
                }
            }
            else
            {
                // With unsigned conversion on, byte, ushort and uint widen to the next larger
                // signed Java type (short, int, long) so that their full value range fits. These
                // return at once and are not registered as used types.
                if (JavaTargetOptions.ConvertUnsignedTypes)
                {
                    switch (typeName)
                    {
                        case "byte":
                        case "Byte":
                        case "System.Byte":
                            return "short";
                        case "ushort":
                        case "System.UInt16":
                        case "UInt16":
                            return "int";
                        case "uint":
                        case "System.UInt32":
                        case "UInt32":
                            return "long";
                    }
                }

                switch (typeName)
                {
                    // Built-in numeric names return their Java name and, unlike the other paths, are
                    // never registered as used types.
                    case "int":
                    case "long":
                    case "short":
                    case "double":
                    case "float":
                    case "char":
                        retVal = typeName;
                        return retVal;
                    // Here widths are kept: sbyte and byte map to byte, ushort to short, uint to
                    // int and ulong to long. ulong maps to long even with unsigned conversion on,
                    // because the switch above has no ulong case. 'Byte' and 'System.Byte' are not
                    // cases here and fall through to TypeMappings.
                    case "sbyte":
                        retVal = "byte";
                        return retVal;
                    case "byte":
                        retVal = typeName;
                        return retVal;
                    case "ushort":
                        retVal = "short";
                        return retVal;
                    case "uint":
                        retVal = "int";
                        return retVal;
                    case "ulong":
                        retVal = "long";
                        return retVal;
                    default:
                        // An empty result from TypeMappings means no mapping, and the name is kept
                        // as given.
                        string mappedType = TypeMappings.GetMappedType(typeName);
                        if (mappedType.Length > 0)
                        {
                            retVal = mappedType;
                        }
                        else
                        {
                            retVal = typeName;
                        }
                        break;
                }

                if (ConversionState.TrackUsedTypes)
                {
                    TypeUsage.RegisterType(retVal);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns a recognized access modifier unchanged. Anything else falls back to
        /// Keywords.Private, including an empty string or the pair written as Keywords.Internal
        /// before Keywords.Protected.
        /// </summary>
        internal static string GetAccessModifier(string modifier)
        {
            if (modifier == Keywords.Private)
            {
                return Keywords.Private;
            }
            if (modifier == Keywords.Public)
            {
                return Keywords.Public;
            }
            if (modifier == Keywords.Internal)
            {
                return Keywords.Internal;
            }
            if (modifier == Keywords.Protected + " " + Keywords.Internal)
            {
                return Keywords.Protected + " " + Keywords.Internal;
            }
            if (modifier == Keywords.Protected)
            {
                return Keywords.Protected;
            }

            return Keywords.Private;
        }

        /// <summary>
        /// The event type is the text between Keywords.Event and the event name. For 'public event
        /// EventHandler Changed;' with the name read as 'Changed', the type starts one character
        /// past the keyword and ends one character before the name, giving 'EventHandler'.
        /// </summary>
        internal static void ParseEventDeclaration(string line, out string eventName, out string eventType)
        {
            eventName = EventDeclarations.GetEventName(line);
            int p1StartPos = StringUtils.IndexOfWholeWord(line, eventName);
            int typeStartPos = QuoteAwareSearch.IndexOfWord(line, Keywords.Event) + Keywords.Event.Length + 1;
            eventType = line.Substring(typeStartPos, p1StartPos - typeStartPos - 1).Trim();
        }

        /// <summary>
        /// Asks Properties first. On a property line the member parsers are skipped and only the
        /// Properties flag counts. Otherwise Primary is asked, and Secondary only when Primary says
        /// no, because of the short-circuit. The reported flag is true if either the Properties
        /// flag or the flag from the last parser asked is true.
        /// </summary>
        internal static bool IsPropertyOrEventLine(string line, out bool setByDefaultResult)
        {
            bool generatedSetByDefault;
            bool isPropertyLine = Properties.IsPropertyLine(line, out generatedSetByDefault);

            bool setByDefault, isEventLine;
            if (isPropertyLine)
            {
                isEventLine = false;
                setByDefault = false;
            }
            else
            {
                isEventLine = (MemberParsers.Primary.IsPropertyLine(line, out setByDefault) || MemberParsers.Secondary.IsPropertyLine(line, out setByDefault));
            }
            setByDefaultResult = (setByDefault ? true : generatedSetByDefault);
            return (isPropertyLine ? true : isEventLine);
        }

        /// <summary>
        /// Makes the same decision as the overload above. extraInfo ends up holding whatever the
        /// last recognizer asked wrote: Properties on a property line, otherwise Primary, or
        /// Secondary when Primary says no.
        /// </summary>
        internal static bool IsPropertyOrEventLine(string line, out bool setByDefaultResult, out string extraInfo)
        {
            extraInfo = "";

            bool generatedSetByDefault;
            bool isPropertyLine = Properties.IsPropertyLine(line, out generatedSetByDefault, out extraInfo);

            bool setByDefault, isEventLine;
            if (isPropertyLine)
            {
                isEventLine = false;
                setByDefault = false;
            }
            else
            {
                isEventLine = (MemberParsers.Primary.IsPropertyLine(line, out setByDefault, out extraInfo) || MemberParsers.Secondary.IsPropertyLine(line, out setByDefault, out extraInfo));
            }
            setByDefaultResult = (setByDefault ? true : generatedSetByDefault);
            return (isPropertyLine ? true : isEventLine);
        }

        /// <summary>
        /// Asks TypeHeaders, then the primary and secondary parsers, whether the line closes a
        /// block at the given nesting level, and the first yes wins.
        /// </summary>
        internal static bool IsBlockEnd(string line, int nestingLevel)
        {
            if (TypeHeaders.IsTypeBlockEnd(line, nestingLevel))
            {
                return true;
            }

            if (MemberParsers.Primary.IsBlockEnd(line, nestingLevel))
            {
                return true;
            }

            if (MemberParsers.Secondary.IsBlockEnd(line, nestingLevel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks Properties first, then the primary and secondary parsers, and returns true at the
        /// first match.
        /// </summary>
        internal static bool IsAccessorLine(string line)
        {
            if (Properties.IsAccessorLine(line))
            {
                return true;
            }
            if (MemberParsers.Primary.IsAccessorLine(line))
            {
                return true;
            }
            if (MemberParsers.Secondary.IsAccessorLine(line))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same three-step order as IsAccessorLine, with Properties deciding first.
        /// </summary>
        internal static bool IsAutoProperty(string line)
        {
            if (Properties.IsAutoProperty(line))
            {
                return true;
            }
            if (MemberParsers.Primary.IsAutoProperty(line))
            {
                return true;
            }
            if (MemberParsers.Secondary.IsAutoProperty(line))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses a field or local variable declaration. Leading modifiers are stripped and the
        /// leading type name is read. Any generic part and square-bracket suffix are moved into
        /// their own outputs, and the rest is split into declarators whose leading identifiers
        /// become variableNames. Returns false when no type name is found, when the type is
        /// followed by neither '[' nor a space, or when a declarator has no leading identifier.
        /// </summary>
        internal static bool ParseVariableDeclaration(string line, bool isField, List<string> lines, int lineIndex, out string dotNetType, out string javaType, out string extraNotSupportedPart, out List<string> variableNames, out string genericPart, out bool isImplicitlyTyped, out InferredCollectionKind collectionKind)
        {

            // Every out value is set up front, so an early false return still leaves them all
            // assigned. Anything filled in before the failing step stays filled.
            dotNetType = "";
            javaType = "";
            extraNotSupportedPart = "";
            variableNames = new List<string>();
            genericPart = "";
            isImplicitlyTyped = false;
            collectionKind = InferredCollectionKind.None;
            string modifiers = "";

            line = line.Trim();

            // For fields, leading words are stripped while they are access modifiers, const,
            // static or volatile. The first other word, or any word containing '<', ends the loop.
            // So 'public static int count = 0;' is left as 'int count = 0;'.
            if (isField)
            {
                int extraModifierEndPos = -1;
                while ((extraModifierEndPos = QuoteAwareSearch.IndexOfChar(line, ' ')) > -1)
                {
                    string extraModifier = line.Substring(0, extraModifierEndPos);
                    bool extraModifierIsValid = false;
                    if (!extraModifier.Contains("<"))
                    {
                        if (extraModifier == Keywords.Private || extraModifier == Keywords.Public || extraModifier == Keywords.Internal || extraModifier == Keywords.Protected || extraModifier == Keywords.Const || extraModifier == Keywords.Static || extraModifier == "volatile")
                        {
                            extraModifierIsValid = true;
                        }
                    }

                    if (!extraModifierIsValid)
                    {
                        break;
                    }

                    if (modifiers.Length == 0)
                    {
                        modifiers = extraModifier;
                    }
                    else
                    {
                        modifiers = modifiers + " " + extraModifier;
                    }
                    line = line.Substring(extraModifier.Length + 1);
                }
            }
            else
            {
                // For locals only const is stripped, so 'const int n = 1;' becomes 'int n = 1;'.
                int extraModifierEndPos = -1;
                while ((extraModifierEndPos = QuoteAwareSearch.IndexOfChar(line, ' ')) > -1)
                {
                    string extraModifier = line.Substring(0, extraModifierEndPos);
                    bool extraModifierIsValid = false;
                    if (extraModifier == Keywords.Const)
                    {
                        extraModifierIsValid = true;
                    }

                    if (!extraModifierIsValid)
                    {
                        break;
                    }

                    if (modifiers.Length == 0)
                    {
                        modifiers = extraModifier;
                    }
                    else
                    {
                        modifiers = modifiers + " " + extraModifier;
                    }
                    line = line.Substring(extraModifier.Length + 1);
                }
            }

            dotNetType = DeclarationParser.GetLeadingTypeName(line);
            if (dotNetType.Length == 0)
            {
                return false;
            }

            string extra = line.Substring(dotNetType.Length);

            // A generic part right after the type is cut out of the remainder, and a nested type
            // after '>.' is appended to it. With type 'Dictionary', the remainder
            // '<K,V>.KeyCollection keys' gives genericPart '<K,V>.KeyCollection' and leaves '
            // keys'.
            if (StringUtils.StartsWithChar(extra.TrimStart(), '<'))
            {
                int genericStartPos = QuoteAwareSearch.IndexOfChar(extra, '<');
                if (genericStartPos > -1)
                {
                    int genericEndPos = Brackets.FindClosingAngleBracket(extra, genericStartPos);
                    genericPart = "<" + Brackets.GetContents(extra, genericStartPos, genericEndPos) + ">";
                    if (extra.Length > genericEndPos + 1 && extra[genericEndPos + 1] == '.')
                    {
                        string qualifier2 = DeclarationParser.GetLeadingTypeName(extra.Substring(genericEndPos + 2));
                        genericPart = genericPart + "." + qualifier2;
                        // The qualifier is removed first, while genericEndPos still points at '>'.
                        // Only then is the bracketed part itself removed, so neither removal
                        // shifts the other's positions.
                        extra = extra.Remove(genericEndPos + 1, qualifier2.Length + 1);
                    }

                    extra = extra.Remove(genericStartPos, 1 + (genericEndPos - genericStartPos));
                }
                else
                {
                    genericPart = "";
                }
            }

            // Brackets right after the type go to extraNotSupportedPart, so 'int[] values' yields
            // '[]' and ' values'. Without a closing bracket the remainder is left as it is.
            // Otherwise the remainder must start with a space, or the line is not taken as a
            // declaration.
            if (StringUtils.StartsWithChar(extra.TrimStart(), '['))
            {
                int extraNotSupportedStartPos = extra.IndexOf('[');
                int extraNotSupportedEndPos = Brackets.FindClosingBracket(extra, extraNotSupportedStartPos, BracketKind.Square);
                if (extraNotSupportedEndPos > -1)
                {
                    extraNotSupportedPart = extra.Substring(extraNotSupportedStartPos, 1 + extraNotSupportedEndPos - extraNotSupportedStartPos);
                    extra = extra.Substring(extraNotSupportedEndPos + 1);
                }
            }
            else if (!StringUtils.StartsWithChar(extra, ' '))
            {
                return false;
            }

            // 'var' means implicit typing only for locals; a field typed 'var' is translated like
            // any other name.
            if (!isField && dotNetType == "var")
            {
                isImplicitlyTyped = true;
            }
            else
            {
                javaType = TranslateType(dotNetType);
            }

            string[] declaratorDeclarations;

            if (isImplicitlyTyped)
            {
                // An implicitly typed declaration keeps its whole remainder as one declarator
                // instead of splitting it on commas.
                declaratorDeclarations = new string[]{extra};
            }
            else
            {
                declaratorDeclarations = QuoteAwareSearch.Split(extra, ',');
            }

            for (int i = 0; i < declaratorDeclarations.Length; i++)
            {
                string declaratorDeclaration = declaratorDeclarations[i].Trim();
                string accessorTag = DeclarationParser.GetLeadingIdentifier(declaratorDeclaration);
                if (accessorTag.Length == 0)
                {
                    return false;
                }

                variableNames.Add(accessorTag);

                if (isImplicitlyTyped)
                {
                    // With an initializer, the expression after '=' (minus trailing semicolons) is
                    // used to infer the type. On success the inferred name, generic part and
                    // brackets replace the outputs. On failure a conversion note is added and the
                    // Java type stays 'var', as it also does when there is no initializer.
                    string tempTypeDeclaration = declaratorDeclaration.Trim().Substring(accessorTag.Length);
                    if (StringUtils.StartsWithChar(tempTypeDeclaration.TrimStart(), '='))
                    {
                        int equalsPos = tempTypeDeclaration.IndexOf('=');
                        string expression = tempTypeDeclaration.Substring(equalsPos + 1).Trim().TrimEnd(';');
                        string tempType, tempGenericPart, tempExtraNotSupportedPart;
                        if (ExpressionTypes.TryInferType(expression, true, out tempType, out tempGenericPart, out tempExtraNotSupportedPart, true))
                        {
                            dotNetType = tempType;
                            javaType = TranslateType(tempType);
                            genericPart = tempGenericPart;
                            extraNotSupportedPart = tempExtraNotSupportedPart;
                        }
                        else
                        {
                            ConversionNotes.Add(NoteKind.ImplicitTyping);
                            javaType = "var";
                        }
                    }
                    else
                    {
                        javaType = "var";
                    }
                }
                else
                {
                    // An unchanged translation means no table or mapping knew the type, so
                    // collection inference is tried with the variable name and the surrounding
                    // lines. Once one declarator changes javaType, later declarators no longer
                    // qualify.
                    if (javaType == dotNetType)
                    {
                        collectionKind = CollectionInference.Infer(dotNetType, accessorTag, lines, lineIndex);
                        if (collectionKind != InferredCollectionKind.None)
                        {
                            javaType = CollectionInference.GetJavaTypeName(collectionKind);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// These are the TranslateType tables: the Java one is used when UseDotNetTypeNames is off,
        /// and the .NET one when it is on. Keys use the default comparer, so lookups are
        /// case-sensitive, and both tables map bool to boolean.
        /// </summary>
        internal static Dictionary<string, string> JavaTypeNames = new Dictionary<string, string> { { "bool", "boolean" }, { "decimal", "java.math.BigDecimal" }, { "object", "Object" }, { "string", "String" } };
        internal static Dictionary<string, string> DotNetTypeNames = new Dictionary<string, string> { { "bool", "boolean" }, { "decimal", "System.Decimal" }, { "object", "System.Object" }, { "string", "System.String" } };

    }
}
