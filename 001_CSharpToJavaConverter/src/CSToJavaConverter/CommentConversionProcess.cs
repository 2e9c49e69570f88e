/*
 * Reads .NET types through reflection and builds lookup tables of their members. Later it uses
 * those tables to find references to the members in converted source text and rewrite them.
 * StoreDotNetTypeInfo and StoreDotNetMappings are handed to base-class routines as callbacks. They
 * fill private dictionaries keyed by member name, and a list of types that declare an equality
 * operator. The lookup methods take a name and a text position, try each stored entry under that
 * name until one matches, and edit the source string in place through ref parameters. The
 * dictionaries start empty, so the mapping calls have to run before any lookup, or every lookup
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using CSToJavaConverter.ConverterLogic;
using CSToJavaConverter.DotNetMappings.DirectMappings;
using CSToJavaConverter.DotNetMappings.DirectMappings.PrimitiveTypes;
using CSToJavaConverter.DotNetMappings.DirectMappings.SystemClasses;
using CSToJavaConverter.DotNetMappings.DirectMappings.SystemTextClasses;
using CSToJavaConverter.Features.CommentConverter;
using CSToJavaConverter.Features.CommentConverter.JavadocToXmlComment;
using CSToJavaConverter.Utility;
using CSToJavaConverter.Utility.Collections;
using CSToJavaConverter.Utility.TextProcessing;

namespace CSToJavaConverter
{
    /// <summary>
    /// Builds on ConversionProcessBase and uses its InitializeVariablesOnly flag and its storage
    /// helpers, such as AddDotNetType, AddDotNetMethodToStorage, AddDotNetVariable and
    /// GetDotNetNestedTypesInfo. The dictionaries below belong to the instance and are filled only
    /// by the Store methods in this class.
    /// </summary>
    internal class CommentConversionProcess : ConversionProcessBase
    {
        /// <summary>
        /// Non-protected fields, keyed by their decorated name. A key holds a list because several
        /// types can declare a field with the same name. Fields met while handling the SystemString
        /// special case are never added here.
        /// </summary>
        private Dictionary<string, List<DotNetMethod>> _storedDotNetFields = new Dictionary<string, List<DotNetMethod>>();
        /// <summary>
        /// Non-indexer, non-protected properties, keyed by decorated name. Properties met under the
        /// SystemString special case are left out, and indexers are stored in _storedDotNetMethods
        /// instead.
        /// </summary>
        private Dictionary<string, List<DotNetMethod>> _storedDotNetProperties = new Dictionary<string, List<DotNetMethod>>();
        /// <summary>
        /// Methods that return a value, plus indexer properties, keyed by the converted name. A
        /// name that is a Java keyword or decorator carries the "@" prefix.
        /// </summary>
        private Dictionary<string, List<DotNetMethod>> _storedDotNetMethods = new Dictionary<string, List<DotNetMethod>>();
        /// <summary>
        /// Interfaces keyed by short type name. The list per key allows several interfaces that
        /// share a short name, for example from different namespaces or with different generic
        /// arity.
        /// </summary>
        private Dictionary<string, List<DotNetInterface>> _storedDotNetInterfaces = new Dictionary<string, List<DotNetInterface>>();
        /// <summary>
        /// Full names of types that declare op_Equality. The Contains check before each Add keeps
        /// every name in the list only once.
        /// </summary>
        private List<string> _storedDotNetTypesWithEqualityOperator = new List<string>();
        /// <summary>
        /// Methods with parameters whose parameter-typed positions were compared against same-named
        /// overloads of equal length. Only methods that hit no generic-parameter clash are stored
        /// here.
        /// </summary>
        private Dictionary<string, List<DotNetOverloadedMethod>> _storedDotNetOverloadedMethods = new Dictionary<string, List<DotNetOverloadedMethod>>();
        /// <summary>
        /// One fixed set of search options, created once and passed on every property lookup in
        /// ConvertRemoteElementIfProperty.
        /// </summary>
        private DotNetFieldOptions _storedDotNetMethodReferenceMethodFieldVariableOptions = new DotNetFieldOptions(false, false, true, false, 0, 0, false);

        internal CommentConversionProcess(string fileText) : base(fileText) { }
        /// <summary>
        /// Passes the source text and initializeVariables to the base constructor and returns the
        /// base's success flag through the out parameter.
        /// </summary>
        internal CommentConversionProcess(string fileText, bool initializeVariables, out bool success) : base(fileText, initializeVariables, out success) { }

        /// <summary>
        /// Runs the base type-registration routine with StoreDotNetTypeInfo as its callback. That
        /// callback records type-level data for enums, non-primitive value types, interfaces,
        /// classes and delegates.
        /// </summary>
        internal void AddDefinedDotNetMappings()
        {
            AddDefinedDotNetMappings(StoreDotNetTypeInfo);
        }

        /// <summary>
        /// Runs the base member-mapping routine with StoreDotNetMappings as its callback. Both
        /// variable dictionaries are passed on so the callback can check whether a type's full name
        /// is already a stored variable, which decides whether an "Item" property is treated as an
        /// indexer.
        /// </summary>
        internal void ApplyDotNetMappings(Dictionary<string, List<Variable>> localVariables, Dictionary<string, List<Variable>> fileVariables)
        {
            ApplyDotNetMappings(StoreDotNetMappings, localVariables, fileVariables);
        }

        /// <summary>
        /// Sorts a type into enum, non-primitive value type, interface or non-delegate class, and
        /// records it through the matching storage call. After that it checks separately whether
        /// the type is a delegate and, if so, stores a signature built from its Invoke method.
        /// </summary>
        private void StoreDotNetTypeInfo(Type typeIfAny, string typeName, string typeFullName, int typeGenericParameters, bool typeIsDelegate)
        {
            // For an enum, the underlying integral type is resolved to a DotNetType and stored
            // against the enum's full name, so the enum maps onto that primitive.
            if (typeIfAny.IsEnum)
            {
                DotNetType underlyingType = DotNetTypes.GetDotNetType(Enum.GetUnderlyingType(typeIfAny).ToString());
                AddDotNetType(typeFullName, underlyingType, typeName);

                // The enum's value names and constants are only stored in the full conversion
                // pass, not in the variable-initialization pass.
                if (!InitializeVariablesOnly)
                {
                    foreach (var fieldInfo in typeIfAny.GetFields())
                    {
                        // Reflection lists the enum's backing instance field as "value__", so it
                        // is skipped and only the declared members remain. GetRawConstantValue
                        // returns the constant as the underlying type, so a member declared as 2
                        // is stored with the text "2".
                        if (!fieldInfo.Name.Equals("value__"))
                            DotNetEnumValue.StoreDotNetEnumValue(fieldInfo.Name, fieldInfo.GetRawConstantValue().ToString(), typeFullName);
                    }
                }
            }
            else if (typeIfAny.IsValueType && !typeIfAny.IsPrimitive)
            {
                AddDotNetValueType(typeFullName, typeName);
                StoreDotNetTypeMethodsAndProperties(typeIfAny, typeName, typeFullName);
            }
            else if (typeIfAny.IsInterface)
            {
                DotNetInterface dotNetInterface = new DotNetInterface(typeName, typeFullName, typeGenericParameters);
                // Creates the list the first time a short name is seen; later interfaces with the
                // same short name are appended to it.
                if (!_storedDotNetInterfaces.ContainsKey(typeName))
                    _storedDotNetInterfaces.Add(typeName, new List<DotNetInterface>());
                _storedDotNetInterfaces[typeName].Add(dotNetInterface);

                StoreDotNetTypeMethodsAndProperties(typeIfAny, typeName, typeFullName);
            }
            else if (typeIfAny.IsClass && !typeIsDelegate)
            {
                StoreDotNetTypeMethodsAndProperties(typeIfAny, typeName, typeFullName);
                Type[] nestedTypes = typeIfAny.GetNestedTypes(BindingFlags.Public);
                if (nestedTypes != null)
                {
                    DotNetNestedTypes nestedTypesInfo;
                    // The nested-type record is keyed by full name plus generic arity, so a
                    // generic class is looked up by its parameter count and a non-generic one by
                    // 0. RemoteTypeNameWasFound and RemoteTypeStubMembersFound use the same key.
                    if (typeIfAny.IsGenericType)
                        nestedTypesInfo = GetDotNetNestedTypesInfo(typeFullName, typeGenericParameters);
                    else
                        nestedTypesInfo = GetDotNetNestedTypesInfo(typeFullName, 0);
                    foreach (Type nestedType in nestedTypes)
                    {
                        // Only the simple names of public nested types are recorded; their members
                        // are not.
                        nestedTypesInfo.NestedTypeNames.Add(nestedType.Name);
                    }
                }
            }

            // This check does not depend on the branches above, so it also runs for types that
            // none of them took, such as delegates.
            if (DotNetMappingsTypes.IsDelegateType(typeIfAny, typeName))
            {
                // A delegate's signature is read from its Invoke method. A type without one stores
                // no delegate info.
                MethodInfo methodInfo = typeIfAny.GetMethod("Invoke");
                if (methodInfo != null)
                {
                    List<DotNetParameter> dotNetParameters = new List<DotNetParameter>();

                    var parameters = methodInfo.GetParameters();
                    // The return type is compared by its reflection Name, so a void-returning
                    // Invoke gives hasReturnType false.
                    bool hasReturnType = methodInfo.ReturnType.Name != "Void";
                    // totalRequiredParameters counts every parameter, while requiredParameters
                    // below counts only the non-optional ones.
                    int totalRequiredParameters = parameters != null ? parameters.Length : 0;
                    int requiredParameters = 0;

                    // Three texts are built side by side. For parameters with texts "P1 a" and "P2
                    // b", parsableParams becomes "(P1 a, P2 b)", parsableParamNames becomes "(a,
                    // b)" and fullParams becomes "R invoke(P1 a, P2 b)". R is the raw reflection
                    // return type name, or "void".
                    string parsableParams = "(";
                    string parsableParamNames = "(";
                    string fullParams = (hasReturnType ? methodInfo.ReturnType.Name : "void") + " invoke(";

                    if (parameters != null)
                    {
                        // The flag starts false, so only the first parameter is appended without a
                        // leading ", ".
                        bool prependCommas = false;
                        foreach (ParameterInfo parameterInfo in parameters)
                        {
                            if (!parameterInfo.IsOptional)
                                requiredParameters++;

                            string elementType, arrayBrackets, typeParameterConstraint;
                            DotNetMappingsTypes.GetTypeStringParts(parameterInfo.ParameterType, out elementType, out arrayBrackets, out typeParameterConstraint);
                            // Only the element type is passed through TypeNameConverter; array
                            // brackets and constraint text are appended unchanged before the
                            // parameter name.
                            string parameterText = TypeNameConverter.GetJavaTypeName(elementType) + arrayBrackets + typeParameterConstraint + " " + parameterInfo.Name;

                            if (prependCommas)
                            {
                                parsableParams += ", " + parameterText;
                                fullParams += ", " + parameterText;
                                parsableParamNames += ", " + parameterInfo.Name;
                            }
                            else
                            {
                                parsableParams += parameterText;
                                fullParams += parameterText;
                                parsableParamNames += parameterInfo.Name;
                                prependCommas = true;
                            }

                            // Every Invoke parameter is recorded as neither out nor ref, with an
                            // empty default value and default generic info.
                            dotNetParameters.Add(new DotNetParameter(parameterInfo.Name, false, false, "", TypeNameConverter.GetJavaTypeName(elementType), typeParameterConstraint, arrayBrackets, new DotNetGenericInfo(), false));
                        }
                    }

                    parsableParams += ")";
                    parsableParamNames += ")";
                    fullParams += ")";

                    string constraints = "";

                    // For a generic delegate, the type parameter names are joined into a list; for
                    // example, two parameters named T and TResult give "<T, TResult>". Comparing
                    // with "<" puts a comma before every name except the first.
                    if (typeGenericParameters > 0)
                    {
                        constraints += "<";
                        Type[] genericArguments = typeIfAny.GetGenericArguments();
                        foreach (Type genericArgument in genericArguments)
                        {
                            if (constraints != "<")
                                constraints += ", ";
                            constraints += genericArgument.Name;
                        }
                        constraints += ">";
                    }

                    // The delegate is stored under its short name together with all the texts and
                    // counts built above.
                    AddDotNetDelegateInfo(typeName, new DotNetDelegate(typeFullName, typeGenericParameters, hasReturnType, constraints, parsableParams, parsableParamNames, fullParams, totalRequiredParameters, requiredParameters, dotNetParameters));
                }
            }
        }

        /// <summary>
        /// Goes through a type's properties, then its methods, then its fields (fields only for
        /// non-interfaces). Each member is wrapped in a DotNetMethod and handed to base storage.
        /// Non-protected members are then also registered as variables, as stub members, and in
        /// this class's lookup dictionaries. specialCase lets String, Convert and Math skip some of
        /// these steps.
        /// </summary>
        private void StoreDotNetMappings(Type typeIfAny, DotNetNestedTypes nestedTypesInfo, string typeName, string typeFullName, Type[] typeGenericArguments, int typeGenericParameters, ConversionProcessBase.StoreDotNetTypeSpecialCase specialCase, Dictionary<string, List<Variable>> localVariables, Dictionary<string, List<Variable>> fileVariables, bool isNested)
        {
            // && binds tighter than ||, so the local dictionary is checked in the initialization
            // pass and the file dictionary in the full pass.
            bool storedVariablesContainsTypeName = InitializeVariablesOnly && localVariables.ContainsKey(typeFullName) || !InitializeVariablesOnly && fileVariables.ContainsKey(typeFullName);
            bool isStringClass = DotNetMappingsTypes.TypeIsString(typeFullName);

            foreach (PropertyInfo propertyInfo in typeIfAny.GetProperties(DotNetMappingsTypes.MethodInfoSettings))
            {
                bool isIndexer = false;
                // "Item" is the reflection name C# gives indexers by default. It is treated as an
                // indexer only when the type's full name is in the variable dictionary checked
                // above.
                if (storedVariablesContainsTypeName && propertyInfo.Name == "Item")
                    isIndexer = true;
                else if (isStringClass && propertyInfo.Name == "ItemOf")
                    continue;

                // In the initialization pass every property name is kept; in the full pass names
                // reported as unsupported are dropped.
                if (InitializeVariablesOnly || !DotNetMappingsTypes.IsUnsupportedMemberName(propertyInfo.Name))
                {
                    // Properties for which no accessor MethodInfo comes back are skipped.
                    MethodInfo getMethodInfo = DotNetMappingsTypes.GetPropertyMethod(propertyInfo);
                    if (getMethodInfo != null)
                    {
                        string methodName;
                        // A name that is a Java reserved method keyword or a method decorator gets
                        // an "@" prefix. Methods and fields follow the same rule below, and the
                        // decorated name becomes the dictionary key.
                        if (JavaKeywords.IsReservedMethodKeyword(propertyInfo.Name) || JavaKeywords.IsMethodDecorator(propertyInfo.Name))
                            methodName = "@" + propertyInfo.Name;
                        else
                            methodName = propertyInfo.Name;

                        string fullType, arrayBrackets, typeParameterConstraint;
                        DotNetMappingsTypes.GetTypeStringParts(propertyInfo.PropertyType, out fullType, out arrayBrackets, out typeParameterConstraint);

                        // PropertyInfo has no static or protected flags, so both are read from the
                        // accessor. IsFamily is true only for protected, not for protected
                        // internal.
                        bool getMethodInfoIsStatic = getMethodInfo.IsStatic;
                        bool getMethodInfoIsFamily = getMethodInfo.IsFamily;

                        if (isIndexer)
                        {
                            // The index parameters become the method's parameter list, so an
                            // indexer is stored like a method call.
                            ParameterInfo[] parameterInfos = propertyInfo.GetIndexParameters();
                            if (parameterInfos != null)
                            {
                                // GenericParameterPosition is only valid for generic parameters,
                                // so -1 marks a concrete type. For a List<T> indexer returning T
                                // the value is 0.
                                int genericParameterPosition = propertyInfo.PropertyType.IsGenericParameter ? propertyInfo.PropertyType.GenericParameterPosition : -1;
                                DotNetGenericInfo parameterGenericInfo = new DotNetGenericInfo(genericParameterPosition, -1);

                                DotNetMethod dotNetProperty = new DotNetMethod(UseCaseType.Methods, methodName, fullType, getMethodInfoIsFamily, getMethodInfoIsStatic, typeFullName, typeIfAny.IsGenericType, typeGenericParameters, propertyInfo.CanWrite, arrayBrackets, typeParameterConstraint, StoreDotNetMethodParameters(parameterInfos, null, typeGenericArguments), 0, parameterGenericInfo, false, InitializeVariablesOnly);
                                // Base storage gets every indexer, protected ones included,
                                // together with the accessor's abstract flag.
                                AddDotNetMethodToStorage(typeName, dotNetProperty, getMethodInfo.IsAbstract);

                                // Protected indexers stop here, so lookups never match them.
                                if (!getMethodInfoIsFamily)
                                {
                                    // Array-typed indexers are not registered as variables but are
                                    // still added to the method dictionary.
                                    if (!propertyInfo.PropertyType.IsArray)
                                        AddDotNetVariable(dotNetProperty);
                                    // Because indexers go into the method dictionary,
                                    // ConvertRemoteMethodIfFound handles them, not the property
                                    // conversion path.
                                    DictionaryOfLists.Add(_storedDotNetMethods, dotNetProperty, methodName);
                                }
                            }
                        }
                        else
                        {
                            // An exception anywhere in this block skips the rest of the steps for
                            // this property, and the loop moves on to the next property.
                            try
                            {
                                int genericParameterPosition = propertyInfo.PropertyType.IsGenericParameter ? propertyInfo.PropertyType.GenericParameterPosition : -1;
                                DotNetGenericInfo parameterGenericInfo = new DotNetGenericInfo(genericParameterPosition, -1);

                                DotNetMethod dotNetProperty = new DotNetMethod(UseCaseType.Properties, methodName, fullType, getMethodInfoIsFamily, getMethodInfoIsStatic, typeFullName, typeIfAny.IsGenericType, typeGenericParameters, propertyInfo.CanWrite, arrayBrackets, typeParameterConstraint, null, 0, parameterGenericInfo, false, InitializeVariablesOnly);
                                AddDotNetPropertyToStorage(typeName, dotNetProperty, getMethodInfo.IsAbstract);

                                // A protected property reaches base storage but is not registered
                                // as a variable, a stub or a property lookup entry.
                                if (getMethodInfoIsFamily)
                                    continue;

                                AddDotNetVariable(dotNetProperty);

                                // Static properties become stub members of the declaring type. The
                                // last argument is true when the property type has constraint
                                // text.
                                if (getMethodInfoIsStatic)
                                    nestedTypesInfo.StubMembers.Add(new DotNetStubMember(methodName, false, true, false, false, 0, 0, false, typeParameterConstraint.Length > 0));

                                // Under the SystemString special case the property is still
                                // registered as a variable but not put into the property
                                // dictionary.
                                if (specialCase != ConversionProcessBase.StoreDotNetTypeSpecialCase.SystemString)
                                    DictionaryOfLists.Add(_storedDotNetProperties, dotNetProperty, methodName);
                            }
                            catch { }
                        }
                    }
                }
            }

            // Overload comparison below needs indexed access to the whole array, so this loop
            // counts positions instead of using foreach.
            MethodInfo[] methodInfos = typeIfAny.GetMethods(DotNetMappingsTypes.MethodInfoSettings);
            for (int methodIndex = 0; methodIndex < methodInfos.Length; methodIndex++)
            {
                MethodInfo methodInfo = methodInfos[methodIndex];
                // Excluded methods are left out both here and in the overload comparison below.
                if (!DotNetMappingsTypes.IsMethodExcluded(methodInfo))
                {
                    // Names in DotNetMethodNamesNotTreatedAsPublic are skipped. The one exception
                    // is ToString on the Convert special case, which is still processed.
                    if (!DotNetMappingsTypes.DotNetMethodNamesNotTreatedAsPublic.Contains(methodInfo.Name) || (specialCase == ConversionProcessBase.StoreDotNetTypeSpecialCase.SystemConvert && methodInfo.Name == "ToString"))
                    {
                        // Special-name methods such as operators and accessors are never stored as
                        // methods. op_Equality only records the declaring type in the
                        // equality-operator list.
                        if (methodInfo.IsSpecialName)
                        {
                            if (methodInfo.Name == "op_Equality" && !_storedDotNetTypesWithEqualityOperator.Contains(typeFullName))
                                _storedDotNetTypesWithEqualityOperator.Add(typeFullName);
                        }
                        else if (InitializeVariablesOnly || !DotNetMappingsTypes.IsUnsupportedMemberName(methodInfo.Name))
                        {
                            string convertedMethodName;
                            if (JavaKeywords.IsReservedMethodKeyword(methodInfo.Name) || JavaKeywords.IsMethodDecorator(methodInfo.Name))
                                convertedMethodName = "@" + methodInfo.Name;
                            else
                                convertedMethodName = methodInfo.Name;

                            // On the Math special case, names in SystemMathMethodsWithVariableCase
                            // are skipped. The check runs on the name after any "@" prefix has
                            // been added.
                            if (specialCase != ConversionProcessBase.StoreDotNetTypeSpecialCase.SystemMath || !DotNetTypes.SystemMathMethodsWithVariableCase.Contains(convertedMethodName))
                            {
                                bool methodIsFamily = methodInfo.IsFamily;
                                bool hasReturnType = methodInfo.ReturnType != typeof(void);

                                string elementType, arrayBrackets, typeParameterConstraint;
                                // Void methods get empty type parts and a null return generic
                                // info, so they carry no return-type data.
                                if (hasReturnType)
                                    DotNetMappingsTypes.GetTypeStringParts(methodInfo.ReturnType, out elementType, out arrayBrackets, out typeParameterConstraint);
                                else
                                {
                                    elementType = "";
                                    arrayBrackets = "";
                                    typeParameterConstraint = "";
                                }

                                ParameterInfo[] methodInfoParameters = methodInfo.GetParameters();
                                Type[] methodInfoGenericArguments = methodInfo.GetGenericArguments();

                                DotNetGenericInfo returnGenericInfo;
                                if (hasReturnType)
                                    returnGenericInfo = GenericInfoFactory.CreateReturnGenericInfo(typeGenericArguments, methodInfoGenericArguments, elementType, arrayBrackets, typeParameterConstraint);
                                else
                                    returnGenericInfo = null;

                                // Besides the parameter list, this call returns the required
                                // count, a per-position "is parameter type" flag and constraint
                                // names, and whether any parameter is parameter-typed or params.
                                // The overload analysis below uses all of these.
                                List<DotNetParameter> dotNetMethodParameters = StoreDotNetMethodParameters(methodInfoParameters, methodInfoGenericArguments, typeGenericArguments, out int requiredParameterCount, out List<bool> parameterTypes, out List<string> dotNetMethodTypeConstraint, out bool hasParameterTypes, out bool hasVarargs);

                                // CanWrite is always false for methods; hasReturnType is passed as
                                // computed.
                                DotNetMethod dotNetMethodInfo = new DotNetMethod(UseCaseType.Methods, convertedMethodName, elementType, methodIsFamily, methodInfo.IsStatic, typeFullName, typeIfAny.IsGenericType, typeGenericParameters, false, arrayBrackets, typeParameterConstraint, dotNetMethodParameters, requiredParameterCount, returnGenericInfo, hasReturnType, InitializeVariablesOnly);
                                AddDotNetMethodToStorage(typeName, dotNetMethodInfo, methodInfo.IsAbstract);

                                if (!methodIsFamily)
                                {
                                    // A method gets a stub member only when its entry asks to
                                    // store comments. The varargs data passed along comes from the
                                    // new entry.
                                    if (dotNetMethodInfo.StoreCommentsForConverter)
                                        nestedTypesInfo.StubMembers.Add(new DotNetStubMember(convertedMethodName, false, false, hasReturnType, dotNetMethodInfo.VarargsCount > 0, dotNetMethodInfo.VarargsCount, requiredParameterCount, false, dotNetMethodInfo.CommentStubFormatCondition));

                                    bool returnTypeIsArray;
                                    // Only value-returning methods enter _storedDotNetMethods, so
                                    // ConvertRemoteMethodIfFound never matches a void method,
                                    // although void methods can still reach the overload table.
                                    // Array returns and ToString are not registered as variables.
                                    if (hasReturnType)
                                    {
                                        returnTypeIsArray = methodInfo.ReturnType.IsArray;
                                        if (!returnTypeIsArray && convertedMethodName != "ToString")
                                            AddDotNetVariable(dotNetMethodInfo);
                                        DictionaryOfLists.Add(_storedDotNetMethods, dotNetMethodInfo, convertedMethodName);
                                    }
                                    else
                                        returnTypeIsArray = false;

                                    // Parameterless methods never enter the overload table, since
                                    // they have nothing to compare.
                                    if (methodInfoParameters.Length > 0)
                                    {
                                        try
                                        {
                                            // A method joins the overload analysis only if at
                                            // least one of its parameters is parameter-typed.
                                            if (hasParameterTypes)
                                            {
                                                // Convert methods whose names start with "To" skip
                                                // the overload table; continue moves straight to the
                                                // next method.
                                                if (specialCase == ConversionProcessBase.StoreDotNetTypeSpecialCase.SystemConvert && TextUtility.StartsWithOrdinal(convertedMethodName, "To"))
                                                    continue;

                                                bool parameterMismatch = false, genericParameterFound = false;
                                                // Each method is compared against every other
                                                // non-excluded method with the same name and the
                                                // same number of parameters. The work therefore
                                                // grows with the square of the type's method count.
                                                for (int otherMethodIndex = 0; otherMethodIndex < methodInfos.Length; otherMethodIndex++)
                                                {
                                                    if (otherMethodIndex != methodIndex && !DotNetMappingsTypes.IsMethodExcluded(methodInfos[otherMethodIndex]) && methodInfos[otherMethodIndex].Name == methodInfo.Name)
                                                    {
                                                        ParameterInfo[] otherMethodParameters = methodInfos[otherMethodIndex].GetParameters();
                                                        if (otherMethodParameters.Length == methodInfoParameters.Length)
                                                        {
                                                            Type[] otherMethodGenericArguments = methodInfos[otherMethodIndex].GetGenericArguments();
                                                            // The other overload's parameters are built the same
                                                            // way, so flags and constraint names can be compared
                                                            // position by position.
                                                            List<DotNetParameter> otherParameters = StoreDotNetMethodParameters(otherMethodParameters, otherMethodGenericArguments, typeGenericArguments, out int otherRequiredParameterCount, out List<bool> otherParameterTypes, out List<string> otherDotNetMethodTypeConstraint, out bool otherHasParameterTypes, out bool otherHasVarargs);
                                                            for (int j = 0; j < methodInfoParameters.Length; j++)
                                                            {
                                                                // Only positions where this method's parameter is
                                                                // parameter-typed are compared; other positions
                                                                // never cause a mismatch.
                                                                if (parameterTypes[j])
                                                                {
                                                                    // A difference in out or ref at a compared position
                                                                    // marks a mismatch.
                                                                    // ReplaceRemoteElementWithLocalMappingsEquivalent
                                                                    // then checks each argument's type before rewriting
                                                                    // the call.
                                                                    if (dotNetMethodParameters[j].IsOut != otherParameters[j].IsOut || dotNetMethodParameters[j].IsRef != otherParameters[j].IsRef)
                                                                        parameterMismatch = true;
                                                                    else
                                                                    {
                                                                        // If the other overload takes a generic parameter at
                                                                        // this position, comparison stops. The break below
                                                                        // leaves the overload loop, and this method gets no
                                                                        // overload entry.
                                                                        if (otherMethodParameters[j].ParameterType.IsGenericParameter)
                                                                        {
                                                                            genericParameterFound = true;
                                                                            break;
                                                                        }
                                                                        // Differing constraint names also mark a mismatch.
                                                                        // For example, if this overload has "A" here and the
                                                                        // other has "B", B's DotNetType may be added as an
                                                                        // alternative type for this parameter, but only if
                                                                        // the parameter allows alternatives and B is
                                                                        // searchable.
                                                                        if (dotNetMethodTypeConstraint[j] != otherDotNetMethodTypeConstraint[j])
                                                                        {
                                                                            parameterMismatch = true;
                                                                            ParameterTypeInfo typeParameters = dotNetMethodParameters[j].GetTypeParameterInfo();
                                                                            if (typeParameters != null && typeParameters.CanAddAlternativeTypes)
                                                                            {
                                                                                DotNetType alternativeType = DotNetTypes.GetDotNetType(otherDotNetMethodTypeConstraint[j]);
                                                                                if (DotNetTypes.IsSearchableType(alternativeType))
                                                                                    dotNetMethodParameters[j].AlternativeTypes.Add(alternativeType);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            if (genericParameterFound)
                                                                break;
                                                        }
                                                    }
                                                }

                                                // The entry stores the mismatch flag, counts,
                                                // parameters and varargs flag. These are what
                                                // RemoteMethodFound later checks a call against.
                                                if (!genericParameterFound)
                                                {
                                                    DotNetOverloadedMethod overloadedMethod = new DotNetOverloadedMethod(convertedMethodName, typeName, typeFullName, typeIfAny.IsGenericType, hasReturnType, methodInfo.IsStatic, returnTypeIsArray, methodInfoParameters.Length, requiredParameterCount, dotNetMethodParameters, parameterMismatch, hasVarargs);
                                                    DictionaryOfLists.Add(_storedDotNetOverloadedMethods, overloadedMethod, convertedMethodName);
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Interfaces are not searched for fields.
            if (!typeIfAny.IsInterface)
            {
                foreach (FieldInfo fieldInfo in typeIfAny.GetFields(DotNetMappingsTypes.MethodInfoSettings))
                {
                    // Special-name fields and fields reported as excluded are skipped.
                    if (!fieldInfo.IsSpecialName && !DotNetMappingsTypes.IsFieldExcluded(fieldInfo))
                    {
                        if (InitializeVariablesOnly || !DotNetMappingsTypes.IsUnsupportedMemberName(fieldInfo.Name))
                        {
                            string decoratedFieldName;
                            if (JavaKeywords.IsReservedMethodKeyword(fieldInfo.Name) || JavaKeywords.IsMethodDecorator(fieldInfo.Name))
                                decoratedFieldName = "@" + fieldInfo.Name;
                            else
                                decoratedFieldName = fieldInfo.Name;

                            DotNetMappingsTypes.GetTypeStringParts(fieldInfo.FieldType, out string fullType, out string arrayBrackets, out string typeParameterConstraint);
                            bool fieldInfoIsFamily = fieldInfo.IsFamily;
                            int genericParameterPosition = fieldInfo.FieldType.IsGenericParameter ? fieldInfo.FieldType.GenericParameterPosition : -1;
                            DotNetGenericInfo parameterGenericInfo = new DotNetGenericInfo(genericParameterPosition, -1);

                            // A field is stored as a Fields entry with no parameters and a
                            // required count of 0. Its generic position comes from the field type,
                            // as for properties.
                            DotNetMethod dotNetFieldInfo = new DotNetMethod(UseCaseType.Fields, decoratedFieldName, fullType, fieldInfoIsFamily, fieldInfo.IsStatic, typeFullName, typeIfAny.IsGenericType, typeGenericParameters, false, arrayBrackets, typeParameterConstraint, null, 0, parameterGenericInfo, false, InitializeVariablesOnly);
                            AddDotNetFieldToStorage(typeName, dotNetFieldInfo);

                            // As with properties, protected fields reach base storage only. The
                            // others become variables, optional stubs and, outside the String
                            // special case, field lookup entries.
                            if (!fieldInfoIsFamily)
                            {
                                AddDotNetVariable(dotNetFieldInfo);
                                if (dotNetFieldInfo.StoreCommentsForConverter)
                                    nestedTypesInfo.StubMembers.Add(new DotNetStubMember(decoratedFieldName, true, false, false, false, 0, 0, false, dotNetFieldInfo.CommentStubFormatCondition));
                                if (specialCase != ConversionProcessBase.StoreDotNetTypeSpecialCase.SystemString)
                                    DictionaryOfLists.Add(_storedDotNetFields, dotNetFieldInfo, decoratedFieldName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method processes the parameter information for methodInfo, and returns a List of DotNetParameter representing the parameter information.
        /// </summary>
        private List<DotNetParameter> StoreDotNetMethodParameters(ParameterInfo[] parameterInfos, Type[] methodGenericArguments, Type[] typeGenericArguments)
        {
            // Shorter overload for callers that need only the parameter list; all the out values
            // are discarded.
            return StoreDotNetMethodParameters(parameterInfos, methodGenericArguments, typeGenericArguments, out int requiredParameterCount, out List<bool> parameterTypes, out List<string> constraints, out bool hasParameterTypes, out bool hasVarargs);
        }

        /// <summary>
        /// This method processes the parameter information for methodInfo, and returns a List of DotNetParameter (along with some one-way return variables (which use the out keyword)) representing the parameter information.
        /// </summary>
        private List<DotNetParameter> StoreDotNetMethodParameters(ParameterInfo[] parameterInfos, Type[] methodGenericArguments, Type[] typeGenericArguments, out int requiredParameterCount, out List<bool> parameterTypes, out List<string> constraints, out bool hasParameterTypes, out bool hasVarargs)
        {
            // The required count is set first, so it is 0 even for null input. Null input returns
            // null for the list and for both side lists, so callers that index those lists depend
            // on getting a non-null array.
            requiredParameterCount = 0;
            if (parameterInfos == null)
            {
                parameterTypes = null;
                constraints = null;
                hasParameterTypes = false;
                hasVarargs = false;
                return null;
            }

            parameterTypes = new List<bool>();
            constraints = new List<string>();
            hasParameterTypes = false;
            hasVarargs = false;

            var dotNetMethodParameters = new List<DotNetParameter>();
            foreach (ParameterInfo parameterInfo in parameterInfos)
            {
                // Every non-optional parameter counts as required; a params parameter is taken
                // back out below.
                if (!parameterInfo.IsOptional)
                    requiredParameterCount = requiredParameterCount + 1;

                DotNetMappingsTypes.GetTypeStringParts(parameterInfo.ParameterType, out string fullType, out string arrayBrackets, out string constraint);
                // Records where generic type or method parameters occur in this parameter's type,
                // using the method's and the declaring type's generic arguments.
                GenericInfoFactory.GetGenericPositions(parameterInfo, fullType, arrayBrackets, constraint, methodGenericArguments, typeGenericArguments, out int parameterGenericPosition, out int parameterGenericPositionCondition, out int parameterGenericInnermostPosition, out int parameterMethodPosition);
                DotNetGenericInfo parameterGenericInfo = new DotNetGenericInfo(parameterGenericPosition, parameterGenericPositionCondition, parameterGenericInnermostPosition, parameterMethodPosition);
                DotNetMappingsTypes.GetParameterIOStatus(parameterInfo, out bool isOut, out bool isRef);

                string defaultValue;
                // Default-value text is built only for optional parameters; required ones get an
                // empty string.
                if (parameterInfo.IsOptional)
                    defaultValue = DotNetMappingsTypes.GetDefaultValueText(parameterInfo);
                else
                    defaultValue = "";

                bool isVarargs = false;
                // A params parameter is found by its ParamArrayAttribute. It is not optional, so
                // it was counted above, and the decrement removes it. For M(int a, params object[]
                // rest) the count goes to 2 and then back to 1.
                foreach (Attribute attribute in parameterInfo.GetCustomAttributes(true))
                {
                    if (attribute is ParamArrayAttribute)
                    {
                        isVarargs = true;
                        hasVarargs = true;
                        requiredParameterCount = requiredParameterCount - 1;
                        break;
                    }
                }
                var parameterInfoOutput = new DotNetParameter(parameterInfo.Name, isOut, isRef, defaultValue, TypeNameConverter.GetJavaTypeName(fullType), constraint, arrayBrackets, parameterGenericInfo, isVarargs);

                string constraintName;
                // Non-parameter-typed positions get an empty constraint name. The three lists
                // therefore stay index-aligned with parameterInfos, which the overload comparison
                // relies on.
                if (parameterInfoOutput.IsParameterType)
                {
                    constraintName = fullType + constraint;
                    hasParameterTypes = true;
                }
                else
                    constraintName = "";
                parameterTypes.Add(parameterInfoOutput.IsParameterType);
                constraints.Add(constraintName);
                dotNetMethodParameters.Add(parameterInfoOutput);
            }
            return dotNetMethodParameters;
        }

        /// <summary>
        /// Returns the stored list itself, so callers see types added later and any change they
        /// make affects this instance.
        /// </summary>
        internal List<string> TypesWithEqualityOperator
        {
            get
            {
                return _storedDotNetTypesWithEqualityOperator;
            }
        }

        /// <summary>
        /// Checks the given type name against the stored interfaces through
        /// DotNetManagedArray.RemoteNameFoundInNames.
        /// </summary>
        internal bool RemoteTypeIsInterface(string typeName)
        {
            return DotNetManagedArray.RemoteNameFoundInNames(typeName, _storedDotNetInterfaces);
        }

        /// <summary>
        /// Tries each overload stored under the name in insertion order. &amp;&amp; short-circuits,
        /// so a rewrite is only tried once the search matches at methodPosition with a non-empty
        /// qualifier; unqualified calls never match. The first successful rewrite returns true, and
        /// false means no overload applied.
        /// </summary>
        internal bool RemoteMethodFound(ref string convertedSourceCode, StringBuilder convertedCodeAppend, List<string> convertedCodeParts, ref int pos, bool optionalConversion, string varArgsCondition, Dictionary<string, int> doWhileConditionConvertedCommentDeclarations, string methodName, int methodPosition, MergedConverterParameters extendedParameters)
        {
            if (_storedDotNetOverloadedMethods.TryGetValue(methodName, out List<DotNetOverloadedMethod> overloadedMethods))
            {
                foreach (DotNetOverloadedMethod overloadedMethod in overloadedMethods)
                {
                    if (SourceCodeSearchFactory.ConvertedElementFoundAtPosition(convertedSourceCode, overloadedMethod.MethodName, methodPosition, SearchScope.Global, overloadedMethod.StoreCommentsForConverter, overloadedMethod.TypeFullName, overloadedMethod.IsGenericType, "", false, out string qualifierText, out string parameterText, varArgsCondition, out int startPosition, out int endPosition, overloadedMethod.SearchOptions, optionalConversion, InitializeVariablesOnly ? SearchMode.InitializationOnly : SearchMode.Conversion)
                        && qualifierText.Length != 0
                        && ReplaceRemoteElementWithLocalMappingsEquivalent(ref convertedSourceCode, methodPosition, overloadedMethod.MethodName, qualifierText, overloadedMethod, convertedCodeAppend, convertedCodeParts, ref pos, false, doWhileConditionConvertedCommentDeclarations, extendedParameters))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the call's argument list and fills omitted optional arguments with defaults. It
        /// then checks the argument count and, if needed, the argument types. After that it splits
        /// inline out declarations, casts varargs and parameter-typed arguments, and converts ref
        /// and out arguments. Finally it writes the rebuilt argument list back into
        /// convertedSourceCode.
        /// </summary>
        private bool ReplaceRemoteElementWithLocalMappingsEquivalent(ref string convertedSourceCode, int methodPosition, string methodName, string qualifierText, DotNetOverloadedMethod overloadedMethod, StringBuilder convertedCodeAppend, List<string> convertedCodeParts, ref int pos, bool optionalConversion, Dictionary<string, int> doWhileConditionConvertedCommentDeclarations, MergedConverterParameters extendedParameters)
        {
            string callContext;
            // With no argument list at the position, nothing is changed and false lets the caller
            // try another overload.
            int openParenthesisPosition = CodeParser.GetArgumentListPosition(convertedSourceCode, methodPosition, methodName, out callContext);
            if (openParenthesisPosition == -1)
                return false;

            // Kept so an argument-type mismatch can restore the text. Strings are immutable, so
            // this holds the text as it was on entry.
            string originalSourceCode = convertedSourceCode;
            string argumentsText = BracketUtility.GetTextWithinBrackets(convertedSourceCode, openParenthesisPosition, BracketType.Round);
            // Splitting outside brackets keeps commas inside nested calls together: "f(a, b), c"
            // gives two arguments, "f(a, b)" and "c".
            string[] arguments = SourceText.SplitOutsideBrackets(argumentsText, ',');
            for (int i = 0; i < arguments.Length; i++)
                arguments[i] = arguments[i].Trim();

            bool argumentsChanged = false;
            bool declarationInserted = false;
            bool refDeclarationInserted = false;
            bool defaultValuesApplied = false;

            // Parsed as (empty argument text with parameters expected) or (fewer arguments than
            // parameters). For an overload with three parameters, the last two optional, the call
            // "M(x)" has one argument, so the array grows to three slots.
            if (argumentsText.Length == 0 && overloadedMethod.ParameterCount > 0 || arguments.Length < overloadedMethod.ParameterCount)
            {
                bool argumentsExpanded = false;
                for (int i = 0; i < overloadedMethod.Parameters.Count; i++)
                {
                    if (overloadedMethod.Parameters[i].IsOptional)
                    {
                        // The array is widened to ParameterCount only once, on the first optional
                        // parameter, and the supplied arguments are copied into the front.
                        if (!argumentsExpanded)
                        {
                            argumentsExpanded = true;
                            string[] expandedArguments = new string[overloadedMethod.ParameterCount];
                            if (arguments != null)
                                Array.Copy(arguments, expandedArguments, arguments.Length);
                            arguments = expandedArguments;
                        }
                        // Only empty slots take the parameter's DefaultValue, so supplied
                        // arguments stay. Both flags are set for every optional parameter, which
                        // forces the list to be rewritten later.
                        if (arguments[i] == null || arguments[i].Length == 0)
                            arguments[i] = overloadedMethod.Parameters[i].DefaultValue;
                        argumentsChanged = true;
                        defaultValuesApplied = true;
                    }
                }
            }

            // A call with no argument text and no defaults applied skips all checks.
            // argumentsChanged is then false and the method returns true without an edit.
            if (argumentsText.Length > 0 || defaultValuesApplied)
            {
                bool argumentCountMatches;
                // With varargs any count from RequiredParameterCount up matches. Otherwise the
                // count must lie between required and total. For example, with three parameters
                // and one required, one to three arguments match and four do not.
                if (overloadedMethod.HasVarargs)
                    argumentCountMatches = arguments.Length >= overloadedMethod.RequiredParameterCount;
                else
                    argumentCountMatches = arguments.Length <= overloadedMethod.ParameterCount && !(arguments.Length < overloadedMethod.RequiredParameterCount);

                // When the count does not match, no argument is rewritten, but defaults already
                // filled in are still written back below.
                if (argumentCountMatches && overloadedMethod.Parameters != null)
                {
                    // Only overloads flagged with a mismatch check argument types. A failed check
                    // restores the original text and returns false, so RemoteMethodFound goes on
                    // to the next overload.
                    if (overloadedMethod.HasParameterMismatch)
                    {
                        for (int i = 0; i < arguments.Length; i++)
                        {
                            // Surplus varargs arguments past the declared parameters are not
                            // type-checked, and empty arguments are skipped.
                            if (overloadedMethod.HasVarargs && i >= overloadedMethod.Parameters.Count)
                                break;
                            if (arguments[i].Length > 0 && !DotNetTypes.ArgumentMatchesParameter(arguments[i], overloadedMethod.Parameters[i]))
                            {
                                convertedSourceCode = originalSourceCode;
                                return false;
                            }
                        }
                    }

                    // An inline declaration like "out int x" splits into three parts. The argument
                    // becomes "out x", and "int x;" is inserted as a separate declaration before
                    // the statement. "var" is replaced by the parameter's Java type, array
                    // brackets and constraint. This only happens when convertedCodeAppend is
                    // non-null.
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        string argument = arguments[i].Trim();
                        if (convertedCodeAppend != null && TextUtility.StartsWithOrdinal(argument, Keywords.Out + " "))
                        {
                            string[] argumentParts = SourceText.SplitOutsideBrackets(argument, ' ');
                            // Only the three-part form is split; a plain "out x" has two parts and
                            // is left for the ref/out pass below.
                            if (argumentParts.Length == 3)
                            {
                                argumentsChanged = true;
                                string variableType = argumentParts[1].Trim();
                                if (variableType == "var")
                                    variableType = overloadedMethod.Parameters[i].JavaTypeName + overloadedMethod.Parameters[i].ArrayBrackets + overloadedMethod.Parameters[i].TypeParameterConstraint;
                                string variableName = argumentParts[2].Trim();
                                argument = Keywords.Out + " " + variableName;
                                arguments[i] = argument;
                                StatementPosition statementPosition = CodeParser.GetStatementPosition(convertedSourceCode, extendedParameters);
                                string declaration = variableType + " " + variableName + ";";
                                CodeParser.InsertDeclaration(ref convertedSourceCode, statementPosition, convertedCodeAppend, declaration, convertedCodeParts, pos, ref declarationInserted, "");
                                // The inserted declaration moves the call, so it is found again by
                                // searching after the old position plus the name length.
                                // argumentsText is then refreshed so the final ReplaceRange
                                // removes the right length.
                                if (declarationInserted)
                                {
                                    methodPosition = SourceText.FindIdentifier(convertedSourceCode, methodName, methodPosition + methodName.Length, false, true);
                                    // If the moved call cannot be found, false is returned and the
                                    // declaration inserted so far stays in the text.
                                    if (methodPosition == -1)
                                        return false;
                                    string movedCallContext;
                                    openParenthesisPosition = CodeParser.GetArgumentListPosition(convertedSourceCode, methodPosition, methodName, out movedCallContext);
                                    argumentsText = BracketUtility.GetTextWithinBrackets(convertedSourceCode, openParenthesisPosition, BracketType.Round);
                                }
                            }
                        }
                    }

                    for (int i = 0; i < arguments.Length; i++)
                    {
                        if (overloadedMethod.HasVarargs)
                        {
                            bool isArrayArgument = false;
                            string expressionType, expressionConstraint, expressionArrayBrackets;
                            // With varargs, a last argument in the first varargs slot whose
                            // expression type has array brackets is taken to be the array itself.
                            // For example, with one required parameter, "(a, arr)" with arr an
                            // array passes arr unchanged.
                            if (i == overloadedMethod.RequiredParameterCount && i == arguments.Length - 1 && DotNetTypes.TryGetExpressionType(arguments[i], true, out expressionType, out expressionConstraint, out expressionArrayBrackets, false) && expressionArrayBrackets.Length > 0)
                                isArrayArgument = true;

                            // Any other argument from RequiredParameterCount on is cast to the
                            // varargs parameter's Java type and brackets. If the cast fails, the
                            // argument stays as it was.
                            if (i >= overloadedMethod.RequiredParameterCount)
                            {
                                if (isArrayArgument)
                                    continue;
                                ParameterTypeInfo varargsTypeInfo = new ParameterTypeInfo(overloadedMethod.Parameters[overloadedMethod.RequiredParameterCount].JavaTypeName, overloadedMethod.Parameters[overloadedMethod.RequiredParameterCount].ArrayBrackets, "");
                                if (!varargsTypeInfo.TryCastArgument(ref arguments[i], callContext, true, false))
                                    continue;
                                argumentsChanged = true;
                                continue;
                            }
                        }

                        // Parameter-typed arguments are cast to the type built from the qualifier
                        // and call context. ref and out parameters skip the cast and are converted
                        // below.
                        if (overloadedMethod.Parameters[i].IsParameterType)
                        {
                            ParameterTypeInfo argumentTypeInfo = overloadedMethod.Parameters[i].GetArgumentTypeInfo(qualifierText, callContext);
                            if (argumentTypeInfo != null && !overloadedMethod.Parameters[i].IsRef && !overloadedMethod.Parameters[i].IsOut && argumentTypeInfo.TryCastArgument(ref arguments[i], callContext, true, false))
                                argumentsChanged = true;

                            if (overloadedMethod.Parameters[i].IsRef || overloadedMethod.Parameters[i].IsOut)
                            {
                                // Arguments already starting with "tempRef_" are left alone. The
                                // ref or out keyword is removed before conversion, and arguments
                                // with neither keyword are skipped.
                                if (!TextUtility.StartsWithOrdinal(arguments[i], "tempRef_"))
                                {
                                    if (TextUtility.StartsWithOrdinal(arguments[i], Keywords.Ref + " "))
                                        arguments[i] = arguments[i].Substring(Keywords.Ref.Length + 1);
                                    else
                                    {
                                        if (!TextUtility.StartsWithOrdinal(arguments[i], Keywords.Out + " "))
                                            continue;
                                        arguments[i] = arguments[i].Substring(Keywords.Out.Length + 1);
                                    }

                                    string convertedArgument = arguments[i];
                                    string javaTypeName = overloadedMethod.Parameters[i].JavaTypeName;
                                    string arrayBrackets = overloadedMethod.Parameters[i].ArrayBrackets;
                                    string typeParameterConstraint = overloadedMethod.Parameters[i].TypeParameterConstraint;
                                    // The parameter's type parts may be replaced by ones resolved
                                    // from the generic info, the qualifier and the call context
                                    // before they are joined into the declared type for the ref
                                    // conversion.
                                    GenericInfoFactory.ResolveGenericType(false, callContext, overloadedMethod.Parameters[i].GenericInfo, qualifierText, ref javaTypeName, ref arrayBrackets, ref typeParameterConstraint);
                                    // This conversion may insert declarations of its own. It
                                    // reports that through the ref flags, which trigger the
                                    // position search below.
                                    RefArgumentConverter.ConvertRefArgument(ref convertedArgument, arguments[i], javaTypeName + arrayBrackets + typeParameterConstraint, ref convertedSourceCode, extendedParameters, convertedCodeAppend, convertedCodeParts, ref pos, doWhileConditionConvertedCommentDeclarations, ref declarationInserted, ref refDeclarationInserted);
                                    arguments[i] = convertedArgument;
                                    argumentsChanged = true;
                                }
                            }
                        }
                    }
                }
            }

            if (argumentsChanged)
            {
                // The arguments are joined with ", ", so ["a", "b", "c"] becomes "a, b, c" and the
                // original spacing is not kept.
                string newArgumentsText = "";
                for (int i = 0; i < arguments.Length; i++)
                {
                    newArgumentsText += arguments[i];
                    if (i < arguments.Length - 1)
                        newArgumentsText += ", ";
                }

                // After a declaration was inserted, the call is located by searching from its
                // last known position, since inserted text before it only moves it later.
                if (declarationInserted || refDeclarationInserted)
                {
                    methodPosition = SourceText.FindIdentifierFromPosition(convertedSourceCode, methodName, methodPosition, false, true, false);
                    if (methodPosition == -1)
                        return false;
                    string movedCallContext;
                    openParenthesisPosition = CodeParser.GetArgumentListPosition(convertedSourceCode, methodPosition, methodName, out movedCallContext);
                }

                // The old argument text right after "(" is swapped for the new list. argumentsText
                // must therefore still describe the text at that position.
                SourceText.ReplaceRange(ref convertedSourceCode, openParenthesisPosition + 1, argumentsText.Length, newArgumentsText);
            }

            // Reaching here gives true even when no argument changed, as long as the argument list
            // was found, no type check failed and the call was not lost.
            return true;
        }

        /// <summary>
        /// Finds a stored property at propertyPosition and rewrites it. In the initialization pass,
        /// unless properties are to be converted then, only the property's type conversion is
        /// applied. The first entry that matches wins and returns true.
        /// </summary>
        internal bool ConvertRemoteElementIfProperty(ref string convertedSourceCode, bool optionalConversion, string prependedInfoText, StringBuilder convertedCodeAppend, List<string> convertedCodeParts, ref int pos, string propertyName, int propertyPosition, MergedConverterParameters extendedParameters)
        {
            if (_storedDotNetProperties.TryGetValue(propertyName, out List<DotNetMethod> dotNetProperties))
            {
                foreach (DotNetMethod dotNetProperty in dotNetProperties)
                {
                    if (SourceCodeSearchFactory.ConvertedElementFoundAtPosition(convertedSourceCode, dotNetProperty.MethodName, propertyPosition, SearchScope.Global, dotNetProperty.StoreCommentsForConverter, dotNetProperty.TypeFullName, dotNetProperty.IsGenericType, "", true, out string qualifierText, out string parameterText, prependedInfoText, out int startPosition, out int endPosition, _storedDotNetMethodReferenceMethodFieldVariableOptions, optionalConversion, InitializeVariablesOnly ? SearchMode.InitializationOnly : SearchMode.Conversion))
                    {
                        // In this branch the access itself is not rewritten; only the type
                        // conversion, if any, is applied.
                        if (InitializeVariablesOnly && !ConversionOptions.ConvertPropertiesDuringInitialization)
                        {
                            if (dotNetProperty.TypeConversion != null)
                                dotNetProperty.TypeConversion.Apply(ref convertedSourceCode, qualifierText, false, ref startPosition, ref endPosition, "", dotNetProperty.StoreCommentsForConverter, convertedCodeParts, ref pos, convertedCodeAppend, out bool unusedResult);
                        }
                        else
                        {
                            // The full Java type text, for example a name with brackets and
                            // constraint, is passed on so the access conversion can use the
                            // property's type.
                            string propertyType = dotNetProperty.TypeConversion.JavaTypeName + dotNetProperty.TypeConversion.ArrayBrackets + dotNetProperty.TypeConversion.TypeParameterConstraint;
                            // The access is converted first, then any assignment. Both take
                            // positions by ref, so each later step works on the updated positions.
                            PropertyAccessConverter.ConvertPropertyAccess(ref convertedSourceCode, extendedParameters, dotNetProperty.MethodName, ref startPosition, ref propertyPosition, ref endPosition, qualifierText, dotNetProperty.TypeConversion.IsIndexer, convertedCodeParts, ref pos, convertedCodeAppend, propertyType);
                            PropertyAssignmentConverter.ConvertPropertyAssignment(ref convertedSourceCode, dotNetProperty.MethodName, propertyPosition, true, dotNetProperty.HasAccessorMethod, dotNetProperty.TypeConversion.RequiresConversionCall, ref endPosition);

                            // Checks whether the text at propertyPosition now begins with the
                            // accessor prefix and property name, meaning the access was turned
                            // into an accessor call.
                            bool accessorCallFound = dotNetProperty.HasAccessorMethod && TextUtility.StartsWithOrdinal(convertedSourceCode.Substring(propertyPosition), Keywords.AccessorPrefix + dotNetProperty.MethodName);
                            if (accessorCallFound)
                                ResultConversions.ConvertAccessorResult(ref convertedSourceCode, dotNetProperty.TypeConversion, propertyPosition, ref endPosition);

                            if (dotNetProperty.TypeConversion != null)
                            {
                                if (accessorCallFound)
                                {
                                    string accessorName = Keywords.AccessorPrefix + dotNetProperty.MethodName;
                                    // The three result treatments exclude each other: the plain
                                    // wrapper comes first, then the alternate wrapper, then the
                                    // conversion call.
                                    if (dotNetProperty.TypeConversion.RequiresResultWrapper)
                                    {
                                        // The search starts at the beginning of the text, so the
                                        // first accessor call with that name found in code is the
                                        // one wrapped.
                                        int accessorPosition = SourceText.FindIdentifierFromPosition(convertedSourceCode, accessorName + "(", 0, false, true, false);
                                        if (accessorPosition > -1 && CodeContext.IsWithinCode(convertedSourceCode, accessorPosition))
                                        {
                                            // The call span runs from the start of any qualifier
                                            // before the accessor to just past its closing
                                            // parenthesis. If there is no closing bracket, no
                                            // wrapping is done.
                                            string qualifier = CodeParser.GetQualifierBefore(convertedSourceCode, accessorPosition - 1, QualifierOptions.None);
                                            int openParenthesis = convertedSourceCode.IndexOf('(', accessorPosition);
                                            int closeParenthesis = BracketUtility.FindClosingBracket(convertedSourceCode, openParenthesis, BracketType.Round);
                                            if (closeParenthesis > -1)
                                            {
                                                int callEnd = closeParenthesis + 1;
                                                int callStart = TextUtility.GetQualifiedStartPosition(convertedSourceCode, qualifier, accessorPosition);
                                                ResultConversions.WrapResult(ref convertedSourceCode, accessorName, true, ref callStart, ref callEnd);
                                            }
                                        }
                                    }
                                    else if (dotNetProperty.TypeConversion.RequiresAlternateResultWrapper)
                                    {
                                        // Same span search as the branch above, but the call is
                                        // wrapped with the alternate result wrapper.
                                        int accessorPosition = SourceText.FindIdentifierFromPosition(convertedSourceCode, accessorName + "(", 0, false, true, false);
                                        if (accessorPosition > -1 && CodeContext.IsWithinCode(convertedSourceCode, accessorPosition))
                                        {
                                            string qualifier = CodeParser.GetQualifierBefore(convertedSourceCode, accessorPosition - 1, QualifierOptions.None);
                                            int openParenthesis = convertedSourceCode.IndexOf('(', accessorPosition);
                                            int closeParenthesis = BracketUtility.FindClosingBracket(convertedSourceCode, openParenthesis, BracketType.Round);
                                            if (closeParenthesis > -1)
                                            {
                                                int callEnd = closeParenthesis + 1;
                                                int callStart = TextUtility.GetQualifiedStartPosition(convertedSourceCode, qualifier, accessorPosition);
                                                ResultConversions.WrapResultAlternate(ref convertedSourceCode, accessorName, true, ref callStart, ref callEnd);
                                            }
                                        }
                                    }
                                    else if (dotNetProperty.TypeConversion.RequiresConversionCall)
                                    {
                                        // Inserts a call to the type conversion's method for the
                                        // accessor name instead of wrapping a span.
                                        ConversionCallInserter.InsertConversionCall(ref convertedSourceCode, accessorName, dotNetProperty.TypeConversion.ConversionMethodName);
                                    }
                                }
                                else
                                    dotNetProperty.TypeConversion.Apply(ref convertedSourceCode, qualifierText, true, ref startPosition, ref endPosition, "", dotNetProperty.StoreCommentsForConverter, convertedCodeParts, ref pos, convertedCodeAppend, out bool unusedResult);
                            }
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tries each stored method or indexer under the name in order. The first one found at
        /// methodPosition has its type conversion applied and returns true. Void methods are never
        /// in this table.
        /// </summary>
        internal bool ConvertRemoteMethodIfFound(ref string convertedSourceCode, bool optionalConversion, string prependedInfoText, StringBuilder convertedCodeAppend, List<string> convertedCodeParts, ref int pos, string methodName, int methodPosition)
        {
            if (_storedDotNetMethods.TryGetValue(methodName, out List<DotNetMethod> dotNetMethods))
            {
                foreach (DotNetMethod dotNetMethod in dotNetMethods)
                {
                    if (SourceCodeSearchFactory.ConvertedElementFoundAtPosition(convertedSourceCode, dotNetMethod.MethodName, methodPosition, SearchScope.Global, dotNetMethod.StoreCommentsForConverter, dotNetMethod.TypeFullName, dotNetMethod.IsGenericType, "", false, out string qualifierText, out string parameterText, prependedInfoText, out int startPosition, out int endPosition, dotNetMethod.SearchOptions, optionalConversion, InitializeVariablesOnly ? SearchMode.InitializationOnly : SearchMode.Conversion))
                    {
                        // If the search allows omitted arguments, found no parameter text, and the
                        // method takes varargs, the parameter text is rebuilt from the source
                        // between the method position and the match end.
                        if (dotNetMethod.SearchOptions.AllowsOmittedArguments && parameterText.Length == 0 && dotNetMethod.VarargsCount > 0)
                            parameterText = GenericInfoFactory.GetVarargsParameterText(convertedSourceCode, methodPosition, endPosition, dotNetMethod.Parameters);
                        dotNetMethod.TypeConversion.Apply(ref convertedSourceCode, qualifierText, true, ref startPosition, ref endPosition, parameterText, dotNetMethod.StoreCommentsForConverter, convertedCodeParts, ref pos, convertedCodeAppend, out bool unusedResult);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This method searches the source file for field references and converts them
        /// </summary>
        internal bool RemoteFieldReferenceWasFound(ref string convertedSourceCode, bool optionalConversion, string prependedInfoText, StringBuilder convertedCodeAppend, List<string> convertedCodeParts, ref int pos, string fieldName, int fieldPosition)
        {
            // Like the method lookup, but it uses the field search, which returns no parameter
            // text, and applies the conversion with false and empty parameter text.
            if (_storedDotNetFields.TryGetValue(fieldName, out List<DotNetMethod> dotNetFields))
            {
                foreach (DotNetMethod dotNetField in dotNetFields)
                {
                    if (SourceCodeSearchFactory.ConvertedFieldFoundAtPosition(convertedSourceCode, dotNetField.MethodName, fieldPosition, SearchScope.Global, dotNetField.StoreCommentsForConverter, dotNetField.TypeFullName, dotNetField.IsGenericType, "", out string qualifierText, prependedInfoText, out int startPosition, out int endPosition, optionalConversion, InitializeVariablesOnly ? SearchMode.InitializationOnly : SearchMode.Conversion))
                    {
                        dotNetField.TypeConversion.Apply(ref convertedSourceCode, qualifierText, false, ref startPosition, ref endPosition, "", dotNetField.StoreCommentsForConverter, convertedCodeParts, ref pos, convertedCodeAppend, out bool unusedResult);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks up the nested-type record by full name and generic arity, the same key
        /// StoreDotNetTypeInfo uses. On a miss, the out list is null and the result is false.
        /// </summary>
        internal bool RemoteTypeNameWasFound(string typeFullName, int genericParameters, out List<string> dotNetNestedTypesInfoList)
        {
            DotNetNestedTypes dotNetNestedTypesInfo = GetDotNetNestedTypesInfo(typeFullName, genericParameters);
            if (dotNetNestedTypesInfo != null)
            {
                dotNetNestedTypesInfoList = dotNetNestedTypesInfo.NestedTypeNames;
                return true;
            }

            dotNetNestedTypesInfoList = null;
            return false;
        }

        /// <summary>
        /// Uses the same key to return the stored stub-member list itself. Entries were added for
        /// static properties and for methods and fields that store comments.
        /// </summary>
        internal bool RemoteTypeStubMembersFound(string typeFullName, int genericParameters, out List<DotNetStubMember> stubMembers)
        {
            DotNetNestedTypes dotNetNestedTypesInfo = GetDotNetNestedTypesInfo(typeFullName, genericParameters);
            if (dotNetNestedTypesInfo != null)
            {
                stubMembers = dotNetNestedTypesInfo.StubMembers;
                return true;
            }

            stubMembers = null;
            return false;
        }
    }
}
