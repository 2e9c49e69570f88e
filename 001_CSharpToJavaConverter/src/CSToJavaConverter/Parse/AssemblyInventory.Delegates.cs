using System;
using System.Collections.Generic;
using System.Reflection;

namespace CSToJavaConverter.Parse
{
    // The delegate types of the inventory's assemblies, which the delegate conversions (_g524 and
    // DelegateConverter, through _g456's two inventories) look up when the converted code declares
    // no delegate of the name.
    partial class AssemblyInventory
    {
        /// <summary>
        /// The delegate type of this name and number of type parameters in the first assembly that
        /// has one, described as a declaration of it would be (_g524._g588); null when none has.
        /// </summary>
        internal _g2263 _g71(string name, int typeArgumentCount)
        {
            foreach (AssemblyData data in assemblyData)
            {
                _g2263 delegateInfo = data.FindDelegate(name, typeArgumentCount);
                if (delegateInfo != null)
                    return delegateInfo;
            }
            return null;
        }

        internal partial class AssemblyData
        {
            internal _g2263 FindDelegate(string name, int typeArgumentCount)
            {
                if (assembly == null)
                    return null;
                try
                {
                    foreach (Type type in assembly.GetExportedTypes())
                    {
                        if (!type.IsSubclassOf(typeof(MulticastDelegate)) || type.GetGenericArguments().Length != typeArgumentCount)
                            continue;
                        string simpleName = AssemblyHelper.RemoveGenericArity(type.Name);
                        if (simpleName != name && AssemblyHelper.RemoveGenericArity(type.FullName.Replace("+", ".")) != name)
                            continue;

                        // A declaration of the delegate, written from its Invoke method, is read
                        // as the converted code's own declarations are.
                        MethodInfo invoke = type.GetMethod("Invoke");
                        string typeParameters = "";
                        foreach (Type typeParameter in type.GetGenericArguments())
                            typeParameters += (typeParameters.Length == 0 ? "<" : ", ") + typeParameter.Name;
                        if (typeParameters.Length > 0)
                            typeParameters += ">";
                        string parameters = "";
                        foreach (System.Reflection.ParameterInfo parameter in invoke.GetParameters())
                            parameters += (parameters.Length == 0 ? "" : ", ") + TypeText(parameter.ParameterType) + " " + parameter.Name;
                        string declaration = "delegate " + TypeText(invoke.ReturnType) + " " + simpleName + typeParameters + "(" + parameters + ");";
                        _g2263 delegateInfo;
                        _g524._g588(declaration, simpleName, new List<string> { declaration }, 0, out delegateInfo);
                        return delegateInfo;
                    }
                }
                catch
                {
                }
                return null;
            }

            private static string TypeText(Type type)
            {
                if (type == typeof(void))
                    return "void";
                if (type.IsGenericParameter)
                    return type.Name;
                string typeName, genericArguments, arraySuffix;
                AssemblyInfoHelper.GetTypeNameParts(type.IsByRef ? type.GetElementType() : type, out typeName, out genericArguments, out arraySuffix);
                return (type.IsByRef ? "ref " : "") + typeName + genericArguments + arraySuffix;
            }
        }
    }
}
