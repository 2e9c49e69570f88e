/*
 * Defines Parameter and MethodReference, the records that describe method and delegate signatures.
 * A MethodReference holds a list of Parameter objects, works out whether any of them carries a
 * DelegateDefinition, and builds a CommentMessageWithNodeInfo signature from its return flag and
 * parameter counts. Its constructor reads the file, package and method context from static _g1112
 * state at the moment it runs. Both types offer a Clone property that copies their fields one by
 * one.
 */
using System.Collections.Generic;

namespace CSharpToJavaConverter
{
    #region Parameter

    internal class Parameter
    {
        internal string Name;
        internal bool IsRef;
        internal bool IsOut;
        internal bool HasDefaultValue;
        internal string DefaultValue;
        internal string ParameterType;
        internal string Modifiers;
        internal string Attributes;
        internal GenericTypeIndexes Position;
        internal DelegateDefinition DelegateDefinition;

        private Parameter() { }

        internal Parameter(string name, bool isRef, bool isOut, string defaultValue, string parameterType, string modifiers, string attributes,
            GenericTypeIndexes position, DelegateDefinition delegateDefinition)
        {
            Name = name;
            IsRef = isRef;
            IsOut = isOut;

            DefaultValue = defaultValue;
            // A default exists only for a non-empty string, so an empty defaultValue means none.
            // defaultValue must not be null, because its Length is read.
            HasDefaultValue = defaultValue.Length > 0;

            ParameterType = parameterType;
            Modifiers = modifiers;
            Attributes = attributes;
            DelegateDefinition = delegateDefinition;
            Position = position;

            SetAsGenerated();
        }
        private void SetAsGenerated()
        {
            if (!Position._g737)
            {
                _ = Position._g738;
            }
        }

        /// <summary>
        /// Resets one index of Position to -1 before replacing the type. Writing ParameterType
        /// through the TypeName alias skips this reset, while SetType goes through it.
        /// </summary>
        internal void SetParameterType(string parameterType)
        {
            Position.Copyright_LorriVik_g530 = -1;
            ParameterType = parameterType;
            SetAsGenerated();
        }

        internal Parameter Clone
        {
            get
            {
                Parameter node = new Parameter();
                node.Name = this.Name;
                node.IsRef = this.IsRef;
                node.IsOut = this.IsOut;
                node.HasDefaultValue = this.HasDefaultValue;
                node.DefaultValue = this.DefaultValue;
                node.ParameterType = this.ParameterType;
                node.Attributes = this.Attributes;
                node.Modifiers = this.Modifiers;
                node.DelegateDefinition = this.DelegateDefinition;
                // Position is taken from _g736 rather than assigned directly, while
                // DelegateDefinition is the same object as in the original.
                node.Position = this.Position._g736;
                return node;
            }
        }

        internal bool IsPrimitive;

        // Other names the callers use for the members above.
        internal ref string TypeName => ref ParameterType;
        /// <summary>
        /// Each alias returns a ref, so assigning to it writes the underlying field: for example
        /// p.ArraySuffix = "[]" sets Modifiers.
        /// </summary>
        internal ref string ArraySuffix => ref Modifiers;
        internal ref string GenericArguments => ref Attributes;
        internal ref string GenericSuffix => ref Attributes;
        internal ref GenericTypeIndexes TypeInfo => ref Position;
        internal ref DelegateDefinition Delegate => ref DelegateDefinition;
        internal ref DelegateDefinition DelegateType => ref DelegateDefinition;
        /// <summary>
        /// Each read of Copy or Clone builds a new Parameter.
        /// </summary>
        internal Parameter Copy => Clone;
        internal void SetType(string parameterType) => SetParameterType(parameterType);
    }
    #endregion

    #region Method Reference

    internal class MethodReference
    {
        internal string Name;
        internal string TypeName;
        internal string FileName;
        internal string PackageName;
        internal bool IsInMethod;
        internal bool IsLambda;
        internal bool IncludeParameterTypes;
        internal bool IncludeReturnType;
        internal bool IsExplicit;
        internal bool ReturnsValue;
        internal bool IsExtensionMethod;
        internal bool IsClassMember;
        internal bool IsStatic;
        internal bool IsFinal;
        internal string AccessModifier;
        internal bool IsFieldOrVariableDeclaration;
        internal bool IsMethodInvocation;
        internal int MinParameterCount;
        internal int MaxParameterCount;
        internal List<Parameter> Parameters;
        internal bool HasDelegateParameter;
        internal CommentMessageWithNodeInfo Signature;
        internal _g1801 TypeReference;
        internal string DeclaringMethodName = "";
        internal string Alias = "";

        private MethodReference() { }

        internal MethodReference(string name, string typeName, bool isExplicit, _g1801 typeReference, bool isFieldOrVariableDeclaration,
            bool isMethodInvocation, bool isLambda, bool returnsValue, bool isExtensionMethod, bool isClassMember, bool omitParameterTypes,
            bool omitReturnType, int minParameterCount, int maxParameterCount, List<Parameter> parameters, bool isStatic, bool isFinal,
            string accessModifier)
        {
            Name = name;
            TypeName = typeName;

            // An empty typeName leaves FileName and PackageName empty; otherwise both come from
            // the current _g1112 context.
            if (TypeName.Length > 0)
            {
                FileName = _g1112.Copyright_LorriVik_g1150;
                PackageName = _g1112._g1152;
            }
            else
            {
                FileName = "";
                PackageName = "";
            }

            IsInMethod = _g1112._g1128;
            IsLambda = isLambda;
            IsExplicit = isExplicit;
            ReturnsValue = returnsValue;
            IsExtensionMethod = isExtensionMethod;
            IsClassMember = isClassMember;
            IsStatic = isStatic;
            IsFieldOrVariableDeclaration = isFieldOrVariableDeclaration;
            IsMethodInvocation = isMethodInvocation;

            // Registers PackageName with MemberMappingsMap only for class members while
            // _g1112._g1134 is 0. PackageName must already be set above this point.
            if (IsClassMember && _g1112._g1134 == 0)
            {
                MemberMappingsMap.AddClass(PackageName, true);
            }

            TypeReference = typeReference;

            // The include flags are the inverse of the omit arguments and are set only for
            // lambdas; for other methods both stay false.
            if (isLambda)
            {
                IncludeParameterTypes = !omitParameterTypes;
                IncludeReturnType = !omitReturnType;
            }

            MinParameterCount = minParameterCount;
            MaxParameterCount = maxParameterCount;
            Parameters = parameters;

            // A null list leaves HasDelegateParameter false. The loop stops at the first parameter
            // that has a DelegateDefinition.
            if (Parameters != null)
            {
                foreach (Parameter parameter in Parameters)
                {
                    if (parameter.DelegateDefinition != null)
                    {
                        HasDelegateParameter = true;
                        break;
                    }
                }
            }

            IsFinal = isFinal;
            AccessModifier = accessModifier;

            // The fourth argument is true exactly when at least one parameter is required: counts
            // 1 and 3 give true, while 0 and 2 give false.
            Signature = new CommentMessageWithNodeInfo(ReturnsValue, IsExtensionMethod, IsLambda, MinParameterCount > 0,
                MinParameterCount, MaxParameterCount, false);
        }

        /// <summary>
        /// Shallow copy: Parameters is the same List instance, so adding or removing a parameter
        /// through the copy also changes the original.
        /// </summary>
        internal MethodReference Clone
        {
            get
            {
                MethodReference node = new MethodReference();
                node.Name = this.Name;
                node.TypeName = this.TypeName;
                node.FileName = this.FileName;
                node.PackageName = this.PackageName;
                node.IsInMethod = this.IsInMethod;
                node.IsLambda = this.IsLambda;
                node.IncludeParameterTypes = this.IncludeParameterTypes;
                node.IncludeReturnType = this.IncludeReturnType;
                node.IsExplicit = this.IsExplicit;
                node.ReturnsValue = this.ReturnsValue;
                node.IsExtensionMethod = this.IsExtensionMethod;
                node.IsClassMember = this.IsClassMember;
                node.IsStatic = this.IsStatic;
                node.IsFinal = this.IsFinal;
                node.AccessModifier = this.AccessModifier;
                node.IsFieldOrVariableDeclaration = this.IsFieldOrVariableDeclaration;
                node.IsMethodInvocation = this.IsMethodInvocation;
                node.DeclaringMethodName = this.DeclaringMethodName;
                node.Alias = this.Alias;
                node.MinParameterCount = this.MinParameterCount;
                node.MaxParameterCount = this.MaxParameterCount;
                node.Parameters = this.Parameters;
                node.HasDelegateParameter = this.HasDelegateParameter;
                node.Signature = this.Signature;
                node.TypeReference = this.TypeReference;
                return node;
            }
        }
    }
    #endregion
}
