/*
 * Holds declaration data for delegates and types. DelegateDefinition records a delegate's
 * signature text and builds its full name from the package current in _g1112. AreEquivalent
 * compares two definitions by their signature fields. TypeDeclarationInfo_2 records a declared
 * type's name, kind, type parameters and interfaces.
 */
using System.Collections.Generic;

namespace CSharpToJavaConverter
{
    #region Class

    internal class DelegateDefinition
    {
        internal string SimpleName = "";
        internal string FullName = "";
        internal int TypeParameterCount;
        internal string ReturnType = "";

        internal string DeclaringType = "";

        internal string ParameterList = "";
        internal string AccessModifier = "";
        internal string Constraints = "";
        internal bool ReturnsValue;

        internal int MinParameterCount;
        internal int MaxParameterCount;
        internal List<Parameter> Parameters;

        internal DelegateDefinition(string simpleName, int typeParameterCount, string returnType, string parameterList, string accessModifier,
            string constraints, bool returnsValue, string declaringType)
        {
            SimpleName = simpleName;
            // Qualifies the name with the package current at construction: package Foo.Bar and
            // name Handler give Foo.Bar.Handler, and an empty package gives just Handler.
            string packageName = _g1112._g1152;
            if (packageName.Length > 0)
                FullName = packageName + "." + SimpleName;
            else
                FullName = SimpleName;

            TypeParameterCount = typeParameterCount;

            ReturnType = returnType;

            ParameterList = parameterList;
            AccessModifier = accessModifier;
            Constraints = constraints;
            ReturnsValue = returnsValue;

            // MinParameterCount, MaxParameterCount and Parameters are not set here and stay 0, 0
            // and null until they are assigned directly.
            DeclaringType = declaringType;
        }

        internal static bool AreEquivalent(DelegateDefinition first, DelegateDefinition second)
        {
            // Returns false when either argument is null, including when both are.
            if (first == null || second == null)
                return false;

            // This is True if ther variables are Not equal
            bool variablesNotEqual =
                first.ReturnType != second.ReturnType
                || first.DeclaringType != second.DeclaringType
                || first.ParameterList != second.ParameterList
                || first.AccessModifier != second.AccessModifier
                || first.Constraints != second.Constraints
                || first.ReturnsValue != second.ReturnsValue
                || first.MinParameterCount != second.MinParameterCount
                || first.MaxParameterCount != second.MaxParameterCount;

            // SimpleName, FullName, TypeParameterCount and Parameters are not compared. Two
            // delegates with different names therefore count as equivalent when their return type,
            // declaring type, parameter text, modifier, constraints and counts match.
            return !variablesNotEqual;
        }
    }
    #endregion

    #region Type Declaration

    internal class TypeDeclarationInfo_2
    {
        internal string TypeName;
        internal string FullName;
        internal Copyright_LorriVik_g1505 BaseType;
        internal TypeKind Declaration;
        internal List<Copyright_LorriVik_g795> Members;
        internal List<string> TypeParameters;
        internal bool IsGeneric;
        internal int TypeParameterCount;
        internal List<Copyright_LorriVik_g1505> Interfaces = new List<Copyright_LorriVik_g1505>();

        internal TypeDeclarationInfo_2(string typeName, string fullName, TypeKind declaration, List<string> typeParameters)
        {
            TypeName = typeName;
            FullName = fullName;
            Declaration = declaration;
            TypeParameters = typeParameters;
            // IsGeneric needs a non-null, non-empty list, so a null list gives IsGeneric false and
            // TypeParameterCount 0. BaseType and Members are not set here and stay null, while
            // Interfaces starts as an empty list.
            IsGeneric = TypeParameters != null && TypeParameters.Count > 0;

            if (IsGeneric)
                TypeParameterCount = TypeParameters.Count;
            else
                TypeParameterCount = 0;
        }
    }
    #endregion
}
