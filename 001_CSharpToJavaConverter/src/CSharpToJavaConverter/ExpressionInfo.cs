/*
 * Describes one C# variable, field or expression, recording its name, owning type, package,
 * modifiers and a _g1801 built from the declared type text. The constructor reads shared static
 * state on _g1112 at the moment it runs, so the object reflects whatever file, package and method
 * context is current then. It may register the package through MemberMappingsMap.AddClass. For
 * types whose _g1801 has _g1809 set, it attaches a MethodReference describing the delegate
 * signature, taken either from a _g249 lookup or built for Action and Func. Clone gives a shallow
 * copy.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CSharpToJavaConverter
{    
    #region Expression

    internal class ExpressionInfo
    {
        internal string Name;
        internal string TypeName;
        internal string FileName;
        internal string PackageName;
        internal bool IsInMethod;
        internal bool IsClassMember;
        internal bool IsStatic;
        internal bool IsFinal;
        internal string AccessModifier;
        internal bool IsArray;
        internal bool IsFieldOrVariableDeclaration;
        internal bool IsMethodInvocation;
        internal bool IsInitialized;
        internal int Ordinal;
        internal MethodReference DelegateInfo;
        internal _g1801 TypeReference;

        internal string DeclaringMethodName = ""; // declaringMethodName

        private ExpressionInfo() { }

        internal ExpressionInfo(string name, string typeName, bool isFieldOrVariableDeclaration, string declaredType, string typeArguments,
                 string typeSuffix, bool isClassMember, bool isInitialized, bool isMethodInvocation, bool isArray, int ordinal, bool isNullable,
                 bool isStatic, bool isFinal, string accessModifier, bool isPackageMember)
        {
            Name = name;
            TypeName = typeName;

            // An empty typeName means no owning type, so FileName and PackageName become empty
            // instead of reading the static context.
            if (TypeName.Length > 0)
            {
                FileName = _g1112.Copyright_LorriVik_g1150;

                // Package members use their own type name as the package; others take the current
                // package from _g1112._g1152.
                if (isPackageMember)
                    PackageName = typeName;
                else
                    PackageName = _g1112._g1152;
            }
            else
            {
                FileName = "";
                PackageName = "";
            }

            // Captured once here, so later changes to _g1112._g1128 do not update objects that
            // already exist.
            IsInMethod = _g1112._g1128;

            IsClassMember = isClassMember;
            IsStatic = isStatic;
            IsFieldOrVariableDeclaration = isFieldOrVariableDeclaration;
            IsMethodInvocation = isMethodInvocation;
            IsInitialized = isInitialized;
            Ordinal = ordinal;
            IsArray = isArray;
            IsFinal = isFinal;
            AccessModifier = accessModifier;

            int _startLineNum;
            int _startCharPos;
            // The two out values become the line and character of the position passed to the
            // _g1801 below; the first two indexes are fixed at -1.
            _g1112._g1127(declaredType, typeArguments, out _startLineNum, out _startCharPos);

            GenericTypeIndexes position = new GenericTypeIndexes(-1, -1, _startLineNum, _startCharPos);
            TypeReference = new _g1801(declaredType, _g1112.Copyright_LorriVik_g1150, typeArguments, typeSuffix, false, position, isNullable);

            // Registration happens only when _g1112._g1134 is 0, and never for package members.
            if (IsClassMember && _g1112._g1134 == 0 && !isPackageMember)
            {
                MemberMappingsMap.AddClass(PackageName, true);
            }

            if (TypeReference._g1809)
            {
                DelegateDefinition definition = _g249._g256(declaredType, _g739._g749(typeArguments));
                // A delegate definition found by the lookup takes priority: its return flag,
                // parameter counts and parameter list are reused as given, and the constructor
                // stops here.
                if (definition != null)
                {
                    DelegateInfo = new MethodReference(Name, TypeName, false, TypeReference, isFieldOrVariableDeclaration, isMethodInvocation, false,
                        definition.ReturnsValue, false, false, false, false, definition.MinParameterCount, definition.MaxParameterCount,
                        definition.Parameters, isStatic, isFinal, accessModifier);
                    return;
                }

                if (declaredType == "Action" || declaredType == "Func")
                {
                    bool isFunc = declaredType == "Func";
                    List<Parameter> parameters = null;
                    if (typeArguments.Length > 0)
                    {
                        parameters = new List<Parameter>();
                        string argumentList = Copyright_LorriVik_g125._g126(typeArguments, 0, _g124.Angle).Trim();
                        string[] arguments = _g1378._g1411(argumentList, ',');
                        // One parameter named t is made when Func has two items or Action has one:
                        // Func<int, string> gives t of type int with string left as the return
                        // type, and Action<int> also gives a single t.
                        if (isFunc && arguments.Length == 2 || !isFunc && arguments.Length == 1)
                        {
                            parameters.Add(new Parameter("t", false, false, "", arguments[0].Trim(), "", "", new GenericTypeIndexes(), null));
                        }
                        else
                        {
                            // Func drops its last argument as the return type: Func<a, b, c> gives
                            // t0 of type a and t1 of type b, while Action<a, b> gives t0 and t1. A
                            // Func with a single argument gives a count of 0 and no parameters.
                            int parameterCount = isFunc ? arguments.Length - 1 : arguments.Length;
                            for (int i = 0; i < parameterCount; i++)
                            {
                                parameters.Add(new Parameter("t" + i.ToString(), false, false, "", arguments[i].Trim(), "", "", new GenericTypeIndexes(), null));
                            }
                        }
                        DelegateInfo = new MethodReference(Name, TypeName, false, TypeReference, isFieldOrVariableDeclaration, isMethodInvocation, false,
                            isFunc, false, false, false, false, parameters.Count, parameters.Count, parameters, isStatic, isFinal, accessModifier);
                        return;
                    }
                    // With no type arguments the delegate gets zero parameters and a null
                    // Parameters list. Delegate types that the lookup misses and that are not
                    // Action or Func keep DelegateInfo null.
                    DelegateInfo = new MethodReference(Name, TypeName, false, TypeReference, isFieldOrVariableDeclaration, isMethodInvocation, false,
                        isFunc, false, false, false, false, 0, 0, null, isStatic, isFinal, accessModifier);
                }
            }
        }

        #region Clone

        /// <summary>
        /// Shallow copy: DelegateInfo is the same MethodReference object, so changes made through
        /// one object's DelegateInfo show in the other.
        /// </summary>
        internal ExpressionInfo Clone
        {
            get
            {
                ExpressionInfo node = new ExpressionInfo();
                node.Name = this.Name;
                node.TypeName = this.TypeName;
                node.FileName = this.FileName;
                node.PackageName = this.PackageName;
                node.IsInMethod = this.IsInMethod;
                node.IsClassMember = this.IsClassMember;
                node.IsStatic = this.IsStatic;
                node.IsFinal = this.IsFinal;
                node.AccessModifier = this.AccessModifier;
                node.IsArray = this.IsArray;
                node.IsFieldOrVariableDeclaration = this.IsFieldOrVariableDeclaration;
                node.IsMethodInvocation = this.IsMethodInvocation;
                node.DeclaringMethodName = this.DeclaringMethodName;
                node.IsInitialized = this.IsInitialized;
                node.Ordinal = this.Ordinal;
                node.DelegateInfo = this.DelegateInfo;
                node.TypeReference = this.TypeReference;
                return node;
            }
        }
        #endregion
    }
    #endregion
}
