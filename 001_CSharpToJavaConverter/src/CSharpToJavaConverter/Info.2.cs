/*
 * Holds the records the converter keeps about declared C# types and their members. NestedTypeInfo
 * and TypeDeclarationInfo each expose their qualified name and type-parameter count through
 * ITypeInfo, so code written against that interface can treat both kinds alike.
 * MemberDeclarationInfo stores a member's declared type as raw text and parses it into a
 * ParsedType only on the first read of ResolvedType. That read also fills FirstTypeArgument and
 * caches the result.
 */
namespace CSharpToJavaConverter
{
    using System.Collections.Generic;

    /// <summary>
    /// Describes a nested type; following ParentType climbs through the enclosing NestedTypeInfo
    /// records.
    /// </summary>
    internal class NestedTypeInfo : ITypeInfo
    {
        internal string QualifiedName;
        internal int TypeParamCount;
        internal NestedTypeInfo ParentType;
        /// <summary>
        /// The set passed to the constructor is stored by reference, so later changes the caller
        /// makes to it show up here.
        /// </summary>
        internal HashSet<Modifier> Modifiers;
        /// <summary>
        /// Members and BaseTypeNames start as empty lists rather than null, so callers can append
        /// to them without a null check.
        /// </summary>
        internal List<TypeMember> Members = new List<TypeMember>();
        internal List<string> BaseTypeNames = new List<string>();

        internal NestedTypeInfo(string qualifiedName, int typeParamCount, NestedTypeInfo parentType, HashSet<Modifier> modifiers)
        {
            QualifiedName = qualifiedName;
            TypeParamCount = typeParamCount;
            ParentType = parentType;
            Modifiers = modifiers;
        }

        /// <summary>
        /// Explicit interface implementation: TypeParams and FullyQualifiedName are reachable only
        /// through an ITypeInfo reference, while code holding the class type reads the fields
        /// directly.
        /// </summary>
        int ITypeInfo.TypeParams
        {
            get
            {
                return TypeParamCount;
            }
        }

        string ITypeInfo.FullyQualifiedName
        {
            get
            {
                return QualifiedName;
            }
        }
    }

    /// <summary>
    /// Describes a top-level type declaration, including where it appears in source by file, line
    /// and column.
    /// </summary>
    internal class TypeDeclarationInfo : ITypeInfo
    {
        internal string QualifiedName;
        /// <summary>
        /// Set independently of TypeParameters; the constructor does not check that it equals
        /// TypeParameters.Count.
        /// </summary>
        internal int TypeParamCount;
        internal bool IsStatic;
        internal string ShortName;
        internal string NamespaceName;
        internal string BaseTypeName;
        internal string SourceFile;
        internal int Line;
        internal int Column;
        internal List<TypeParameter> TypeParameters;

        internal TypeDeclarationInfo(string qualifiedName, int typeParamCount, bool isStatic, string shortName, string namespaceName, string baseTypeName, string sourceFile, int line, int column, List<TypeParameter> typeParameters)
        {
            QualifiedName = qualifiedName;
            TypeParamCount = typeParamCount;
            IsStatic = isStatic;
            ShortName = shortName;
            NamespaceName = namespaceName;
            BaseTypeName = baseTypeName;
            SourceFile = sourceFile;
            Line = line;
            Column = column;
            TypeParameters = typeParameters;
        }

        int ITypeInfo.TypeParams
        {
            get
            {
                return TypeParamCount;
            }
        }

        string ITypeInfo.FullyQualifiedName
        {
            get
            {
                return QualifiedName;
            }
        }
    }

    internal class MemberDeclarationInfo
    {
        internal MemberKind Kind;
        internal string Name;
        internal bool IsPublic;
        internal bool IsReadOnly;
        internal string DeclaringTypeName;
        internal bool IsExtension;
        internal int ParameterCount;
        internal bool IsOverride;
        internal int TypeParameterCount;
        internal int OuterTypeParameterCount;
        internal List<TypeParameter> TypeParameters;
        internal string FirstTypeArgument;
        internal TypeContext Context;
        internal bool IsStatic;
        internal bool HasType;
        internal bool HasTypeArguments;
        internal MethodSignature Signature;

        private ParsedType resolvedType;
        private bool resolved;
        private string typeText;
        private string typeNamespace;
        private string typeArguments;
        private bool isNullable;

        internal MemberDeclarationInfo(MemberKind kind, string name, string typeText, bool isPublic, bool isReadOnly, string declaringTypeName, bool isExtension, int parameterCount, bool isOverride, string typeNamespace, string typeArguments, List<TypeParameter> typeParameters, int outerTypeParameterCount, TypeContext context, bool isStatic, bool isNullable)
        {
            Kind = kind;
            Name = name;
            IsPublic = isPublic;
            IsReadOnly = isReadOnly;
            DeclaringTypeName = declaringTypeName;
            IsExtension = isExtension;
            ParameterCount = parameterCount;
            IsOverride = isOverride;
            TypeParameters = typeParameters;
            // When typeParameters is null, TypeParameterCount and OuterTypeParameterCount both
            // stay 0, even if a nonzero outerTypeParameterCount was passed.
            if (typeParameters != null)
            {
                TypeParameterCount = typeParameters.Count;
                OuterTypeParameterCount = outerTypeParameterCount;
            }
            Context = context;
            // Only methods get a Signature, so it stays null for other kinds. The signature takes
            // the raw outerTypeParameterCount argument rather than the field. It marks the method
            // generic when TypeParameterCount is above 0; for example, two type parameters pass
            // true and 2.
            if (Kind == MemberKind.Methods)
            {
                Signature = new MethodSignature(isStatic, false, false, (TypeParameterCount > 0), TypeParameterCount, outerTypeParameterCount, false);
            }
            this.typeText = typeText;
            this.isNullable = isNullable;
            this.typeNamespace = typeNamespace;
            this.typeArguments = typeArguments;
            IsStatic = isStatic;
            // A member has a type to resolve when it is static, or when it is a field or property;
            // a non-static method, for instance, gets HasType false.
            HasType = isStatic || Kind == MemberKind.Fields || Kind == MemberKind.Properties;
            // typeArguments must not be null here, because its Length is read.
            HasTypeArguments = this.typeArguments.Length > 0;
        }

        internal ParsedType ResolvedType
        {
            get
            {
                // Parses at most once: the resolved flag caches the result, even a null one. When
                // HasType is false nothing is parsed, resolved stays false and the getter returns
                // null on every read.
                if (HasType && !resolved)
                {
                    // An empty typeText yields a null type. typeText must be non-null whenever
                    // HasType is true, because its Length is read.
                    if (typeText.Length > 0)
                    {
                        resolvedType = new ParsedType(typeText, typeNamespace, typeArguments, false, Context, isNullable, ParseOptions.None);
                        if (resolvedType.TypeArguments != null && resolvedType.TypeArguments.Count > 0)
                        {
                            // FirstTypeArgument is set only as a side effect of this getter, so it
                            // stays null until ResolvedType has been read once for a member with
                            // HasType true.
                            FirstTypeArgument = resolvedType.TypeArguments[0].Name;
                        }
                        else
                        {
                            FirstTypeArgument = "";
                        }
                    }
                    else
                    {
                        resolvedType = null;
                        FirstTypeArgument = "";
                    }
                    resolved = true;
                }
                return resolvedType;
            }
        }
    }
}
