/*
 * Builds lookup tables from library types found by reflection, then uses them to rewrite member
 * uses in a code string. VisitTypes hands VisitType to the base class, which registers enums,
 * structs, interfaces, classes and delegates. VisitMembers hands VisitMembersOf to the base class,
 * which records the properties, methods and fields of each type and fills the name indexes held in
 * this class. ConvertMethodCall, ConvertPropertyAccess, ConvertReturningMember and
 * ConvertFieldAccess look up a name in those indexes, confirm a match at a position with
 * MemberMatcher, and edit the code in place through ref parameters. The indexes start empty, so
 * both visit passes must run before any Convert call. IsSource, set by the base class, chooses
 * between source-side and target-side behaviour throughout.
 */
using System.Collections.Generic;
using System.Reflection;
using System;
using System.Text;
/// <summary>
/// A MappingLibrary whose types and members come from reflection. It supplies the visitor callbacks
/// and keeps its own per-name indexes that the Convert methods search.
/// </summary>
internal class ReflectedLibrary : MappingLibrary
{
    /// <summary>
    /// Public fields keyed by their possibly "@"-prefixed name. Fields of the string known type are
    /// left out.
    /// </summary>
    private NameIndex<LibraryMember> _fields = new NameIndex<LibraryMember>();
    /// <summary>
    /// Public non-indexer properties keyed by mapped name, searched by ConvertPropertyAccess.
    /// Properties of the string known type are left out.
    /// </summary>
    private NameIndex<LibraryMember> _properties = new NameIndex<LibraryMember>();
    /// <summary>
    /// Public indexers and public value-returning methods, including array-returning ones and
    /// ToString, searched by ConvertReturningMember.
    /// </summary>
    private NameIndex<LibraryMember> _returningMembers = new NameIndex<LibraryMember>();
    /// <summary>
    /// Keyed by full name, so one full name can hold several entries, for example one per arity.
    /// </summary>
    private Dictionary<string, List<InterfaceEntry>> _interfaces = new Dictionary<string, List<InterfaceEntry>>();
    /// <summary>
    /// Simple names of types that declare op_Equality, kept without duplicates.
    /// </summary>
    private List<string> _typesWithEquality = new List<string>();
    /// <summary>
    /// Public methods with at least one convertible parameter and no generic overload at a
    /// convertible position, searched by ConvertMethodCall.
    /// </summary>
    private NameIndex<LibraryMethod> _convertibleMethods = new NameIndex<LibraryMethod>();
    /// <summary>
    /// One fixed set of match options used for every property lookup in ConvertPropertyAccess. The
    /// other Convert methods pass each member's own Options instead.
    /// </summary>
    private MatchOptions _propertyOptions = new MatchOptions(false, false, true, false, 0, 0, false);
    /// <summary>
    /// Both constructors only forward to the base class, which owns the name, the path and the
    /// IsSource flag.
    /// </summary>
    internal ReflectedLibrary(string name, string path) : base(name, path)
    {
    }
    /// <summary>
    /// loaded is set by the base constructor to report whether the library at path could be loaded.
    /// </summary>
    internal ReflectedLibrary(string path, bool isSource, out bool loaded) : base(path, isSource, out loaded)
    {
    }
    /// <summary>
    /// Wraps VisitType in a TypeVisitor delegate and lets the base class do the iteration over
    /// types.
    /// </summary>
    internal void VisitTypes()
    {
        VisitTypes(new MappingLibrary.TypeVisitor(VisitType));
    }
    /// <summary>
    /// The two indexer dictionaries are passed through unchanged to each VisitMembersOf call. Which
    /// one is consulted depends on IsSource.
    /// </summary>
    internal void VisitMembers(Dictionary<string, List<IndexerEntry>> sourceIndexers, Dictionary<string, List<IndexerEntry>> targetIndexers)
    {
        VisitMembers(new MappingLibrary.MemberVisitor(VisitMembersOf), sourceIndexers, targetIndexers);
    }
    /// <summary>
    /// Sorts a type into exactly one of enum, non-primitive value type, interface or class,
    /// registering each through the base class. Primitive value types match no branch. The delegate
    /// check afterwards runs independently, so a delegate is handled both as a class, unless
    /// skipMembers is set, and as a delegate.
    /// </summary>
    private void VisitType(Type type, string fullName, string name, int arity, bool skipMembers)
    {
        if (type.IsEnum)
        {
            // The underlying type's ToString gives its full name, such as System.Int32, which
            // TypeHelper.FromName turns into a ValueKind.
            ValueKind underlyingKind = TypeHelper.FromName(Enum.GetUnderlyingType(type).ToString());
            RegisterEnum(name, underlyingKind, fullName);
            // Enum constants are registered only on the target side. The source side records only
            // the enum itself.
            if (!IsSource)
            {
                FieldInfo[] Fields = type.GetFields();
                foreach (FieldInfo Field in Fields)
                {
                    // GetFields on an enum also returns the runtime's instance field named
                    // value__, which holds the value and is not a constant.
                    if (!Field.Name.Equals("value__"))
                    {
                        // GetRawConstantValue returns the underlying integer, so the registered
                        // text is the number and not the member name.
                        EnumConstants.Register(Field.Name, Field.GetRawConstantValue().ToString(), name);
                    }
                }
            }
        }
        else if (type.IsValueType && !type.IsPrimitive)
        {
            RegisterStruct(name, fullName);
            AddType(type, fullName, name);
        }
        else if (type.IsInterface)
        {
            InterfaceEntry Interface = new InterfaceEntry(fullName, name, arity);
            // The list is created on the first sighting of a full name and appended to afterwards,
            // so repeated entries are kept.
            if (!_interfaces.ContainsKey(fullName))
            {
                _interfaces.Add(fullName, new List<InterfaceEntry>());
            }
            _interfaces[fullName].Add(Interface);
            AddType(type, fullName, name);
        }
        else if (type.IsClass && !skipMembers)
        {
            AddType(type, fullName, name);
        }
        // ReflectionHelper decides what counts as a delegate. Only one with an Invoke method gets
        // a DelegateInfo.
        if (ReflectionHelper.IsDelegate(type, fullName))
        {
            // The delegate's signature is read from its Invoke method.
            System.Reflection.MethodInfo Method = type.GetMethod("Invoke");
            if (Method != null)
            {
                List<LibraryParameter> delegateParameters = new List<LibraryParameter>();
                System.Reflection.ParameterInfo[] parameters = Method.GetParameters();
                // Void is detected by the return type's simple Name here, whereas VisitMembersOf
                // compares against typeof(void).
                bool hasReturnValue = Method.ReturnType.Name != "Void";
                int parameterCount = parameters != null ? parameters.Length : 0;
                int requiredCount = 0;
                string parameterList = "(";
                string argumentList = "(";
                // The return type uses its unmapped simple Name, while parameter types go through
                // TypeNameMapper. A bool-returning delegate with parameters a and b ends as
                // "Boolean invoke(<mapped> a, <mapped> b)", with argumentList "(a, b)".
                string signature = (hasReturnValue ? Method.ReturnType.Name : "void") + " invoke(";
                if (parameters != null)
                {
                    bool hasPrevious = false;
                    foreach (System.Reflection.ParameterInfo Parameter in parameters)
                    {
                        // Optional parameters do not count toward requiredCount. For (x, y = 1)
                        // the counts are parameterCount 2 and requiredCount 1.
                        if (!Parameter.IsOptional)
                        {
                            requiredCount += 1;
                        }
                        string typeName;
                        string typeArguments;
                        string arraySuffix;
                        ReflectionHelper.SplitTypeName(Parameter.ParameterType, out typeName, out typeArguments, out arraySuffix);
                        string parameterText = TypeNameMapper.Map(typeName) + typeArguments + arraySuffix + " " + Parameter.Name;
                        // hasPrevious puts a ", " before every parameter except the first, in all
                        // three strings at once.
                        if (hasPrevious)
                        {
                            parameterList += ", " + parameterText;
                            signature += ", " + parameterText;
                            argumentList += ", " + Parameter.Name;
                        }
                        else
                        {
                            parameterList += parameterText;
                            signature += parameterText;
                            argumentList += Parameter.Name;
                            hasPrevious = true;
                        }
                        // Delegate parameters are always recorded as not ref, not out, with no
                        // default and an empty GenericSlot.
                        delegateParameters.Add(new LibraryParameter(Parameter.Name, false, false, "", TypeNameMapper.Map(typeName), arraySuffix, typeArguments, new GenericSlot()));
                    }
                }
                parameterList += ")";
                argumentList += ")";
                signature += ")";
                string typeParameters = "";
                // For arity 2 this yields "<T1, T2>" from the generic argument names. For arity 0
                // it stays the empty string.
                if (arity > 0)
                {
                    typeParameters += "<";
                    Type[] genericArguments = type.GetGenericArguments();
                    foreach (Type genericArgument in genericArguments)
                    {
                        // A separator is needed only once something follows the opening "<".
                        if (typeParameters != "<")
                        {
                            typeParameters += ", ";
                        }
                        typeParameters += genericArgument.Name;
                    }
                    typeParameters += ">";
                }
                AddDelegate(fullName, new DelegateInfo(name, arity, hasReturnValue, typeParameters, parameterList, argumentList, signature, parameterCount, requiredCount, delegateParameters));
            }
        }
    }
    /// <summary>
    /// Registers the members of one type in three passes: properties, then methods, then fields
    /// unless the type is an interface. Each member is always passed to AddProperty, AddMethod or
    /// AddField. Only non-protected members also go into the type index, the static-member list and
    /// the name indexes. Keyword names get an "@" prefix, and on the target side excluded names are
    /// skipped.
    /// </summary>
    private void VisitMembersOf(Type type, LibraryType libraryType, string fullName, string name, Type[] classTypeArguments, int arity, MappingLibrary.KnownType knownType, Dictionary<string, List<IndexerEntry>> sourceIndexers, Dictionary<string, List<IndexerEntry>> targetIndexers, bool isInherited)
    {
        // && binds tighter than ||, so this reads (IsSource and the source dictionary has the
        // simple name) or (target side and the target dictionary has it).
        bool hasIndexer = IsSource && sourceIndexers.ContainsKey(name) || (!IsSource && targetIndexers.ContainsKey(name));
        bool hasItemOf = ReflectionHelper.HasItemOfIndexer(name);
        foreach (PropertyInfo Property in type.GetProperties(ReflectionHelper.MemberFlags))
        {
            bool isIndexer = false;
            // Only a property named Item on a type listed in the active indexer dictionary is
            // treated as an indexer. Other Item properties stay ordinary properties.
            if (hasIndexer && Property.Name == "Item")
            {
                isIndexer = true;
            }
            else if (hasItemOf && Property.Name == "ItemOf")
            {
                // When ReflectionHelper reports an ItemOf indexer for this type name, the ItemOf
                // property is skipped entirely.
                continue;
            }
            // Excluded names are filtered only on the target side. The source side keeps every
            // property.
            if (IsSource || !ReflectionHelper.IsExcludedName(Property.Name))
            {
                var Getter = ReflectionHelper.GetAccessor(Property);
                // The cast to object makes this a plain null-reference test. A property without
                // the accessor found by ReflectionHelper is not registered.
                if ((object)Getter != null)
                {
                    string MappedName;
                    // A name that is a keyword in either language is stored with "@" in front, and
                    // index lookups then use that prefixed name.
                    if (Keywords.IsSourceKeyword(Property.Name) || Keywords.IsTargetKeyword(Property.Name))
                    {
                        MappedName = "@" + Property.Name;
                    }
                    else
                    {
                        MappedName = Property.Name;
                    }
                    string arraySuffix = "";
                    string typeName;
                    string typeArguments;
                    ReflectionHelper.SplitTypeName(Property.PropertyType, out typeName, out typeArguments, out arraySuffix);
                    // Static and protected state are taken from the accessor method, because
                    // PropertyInfo does not expose them itself.
                    bool isStatic = Getter.IsStatic;
                    bool isProtected = Getter.IsFamily;
                    if (isIndexer)
                    {
                        // An indexer is registered as a method whose parameters are the index
                        // parameters, with no method type arguments passed.
                        var indexParameters = Property.GetIndexParameters();
                        if (indexParameters != null)
                        {
                            // A property typed by a class type parameter records that parameter's
                            // position. For T in a class Foo<K, T> the position is 1; any other
                            // property type gives -1.
                            int genericPosition = Property.PropertyType.IsGenericParameter ? Property.PropertyType.GenericParameterPosition : -1;
                            GenericSlot slot = new GenericSlot(-1, -1, genericPosition, -1);
                            LibraryMember member = new LibraryMember(MemberKind.Methods, MappedName, typeName, isProtected, isStatic, name, type.IsGenericType, Property.CanWrite, typeArguments, arraySuffix, BuildParameters(indexParameters, null, classTypeArguments), slot, false, IsSource);
                            AddMethod(fullName, member, Getter.IsAbstract);
                            // A protected indexer is added with AddMethod only and stays out of
                            // every index.
                            if (!isProtected)
                            {
                                // Array-typed indexers stay out of the type index but are still
                                // searchable as returning members.
                                if (!Property.PropertyType.IsArray)
                                {
                                    IndexByType(member);
                                }
                                _returningMembers.Add(member, MappedName);
                            }
                        }
                    }
                    else
                    {
                        // Any exception while building or adding this property is swallowed, so
                        // the property is dropped from what remains and the loop moves on to the
                        // next one.
                        try
                        {
                            int genericPosition = Property.PropertyType.IsGenericParameter ? Property.PropertyType.GenericParameterPosition : -1;
                            GenericSlot slot = new GenericSlot(-1, -1, genericPosition, -1);
                            LibraryMember member = new LibraryMember(MemberKind.Properties, MappedName, typeName, isProtected, isStatic, name, type.IsGenericType, Property.CanWrite, typeArguments, arraySuffix, null, slot, false, IsSource);
                            AddProperty(fullName, member, Getter.IsAbstract);
                            // A protected property is passed to AddProperty but skips the type
                            // index, the static list and _properties.
                            if (isProtected)
                            {
                                continue;
                            }
                            IndexByType(member);
                            if (isStatic)
                            {
                                // Only the mapped name and the array-suffix flag come from the
                                // property; the other StaticMember arguments are fixed for
                                // properties.
                                libraryType.StaticMembers.Add(new StaticMember(MappedName, false, true, false, false, 0, 0, false, arraySuffix.Length > 0));
                            }
                            // Properties of the string known type are still indexed by type and
                            // listed as statics, but never searched by ConvertPropertyAccess.
                            if (knownType != MappingLibrary.KnownType.SystemString)
                            {
                                _properties.Add(member, MappedName);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        // An index loop is used because the overload scan below compares Methods[i] with every
        // other Methods[j].
        var Methods = type.GetMethods(ReflectionHelper.MemberFlags);
        for (int i = 0; i < Methods.Length; i++)
        {
            if (ReflectionHelper.IsHiddenMethod(Methods[i]))
            {
                continue;
            }
            // Ignored names are skipped, except that ToString on the Convert known type is kept.
            if (ReflectionHelper.IgnoredMethodNames.Contains(Methods[i].Name) && !(knownType == MappingLibrary.KnownType.SystemConvert && Methods[i].Name == "ToString"))
            {
                continue;
            }
            // Special-name methods, including property accessors and operators, are never
            // registered as methods. Only op_Equality leaves a trace, in _typesWithEquality.
            if (Methods[i].IsSpecialName)
            {
                string specialName = Methods[i].Name;
                // The Contains check stops a type from being listed twice when several op_Equality
                // overloads or visits occur.
                if (specialName == "op_Equality" && !_typesWithEquality.Contains(name))
                {
                    _typesWithEquality.Add(name);
                }
                continue;
            }
            // As with properties, excluded names are dropped only on the target side.
            if (!IsSource && ReflectionHelper.IsExcludedName(Methods[i].Name))
            {
                continue;
            }
            string MappedName;
            if (Keywords.IsSourceKeyword(Methods[i].Name) || Keywords.IsTargetKeyword(Methods[i].Name))
            {
                MappedName = "@" + Methods[i].Name;
            }
            else
            {
                MappedName = Methods[i].Name;
            }
            // The Math exclusion list is checked against the mapped name, which carries the "@"
            // prefix for keyword names.
            if (knownType == MappingLibrary.KnownType.SystemMath && TypeHelper.MathExclusions.Contains(MappedName))
            {
                continue;
            }
            bool isProtected = Methods[i].IsFamily;
            // For void methods the return parts are empty strings and returnSlot is null, so
            // nothing downstream resolves a return type.
            bool hasReturn = !(Methods[i].ReturnType == typeof(void));
            string returnTypeName;
            string returnTypeArguments;
            string returnArraySuffix;
            if (hasReturn)
            {
                ReflectionHelper.SplitTypeName(Methods[i].ReturnType, out returnTypeName, out returnTypeArguments, out returnArraySuffix);
            }
            else
            {
                returnTypeName = "";
                returnTypeArguments = "";
                returnArraySuffix = "";
            }
            System.Reflection.ParameterInfo[] parameterInfos = Methods[i].GetParameters();
            Type[] methodTypeArguments = Methods[i].GetGenericArguments();
            GenericSlot returnSlot;
            if (hasReturn)
            {
                // The return type is resolved against both the class's and the method's type
                // arguments to find which generic slot, if any, it refers to.
                returnSlot = GenericResolver.Resolve(classTypeArguments, methodTypeArguments, returnTypeName, returnTypeArguments, returnArraySuffix);
            }
            else
            {
                returnSlot = null;
            }
            int requiredCount;
            List<bool> convertibleFlags;
            List<string> convertibleTypes;
            bool hasConvertible;
            // convertibleFlags and convertibleTypes come back parallel to parameterInfos, so index
            // k in each describes the same parameter.
            List<LibraryParameter> parameters = BuildParameters(parameterInfos, methodTypeArguments, classTypeArguments, out requiredCount, out convertibleFlags, out convertibleTypes, out hasConvertible);
            // Methods are always registered with the writable flag false.
            LibraryMember member = new LibraryMember(MemberKind.Methods, MappedName, returnTypeName, isProtected, Methods[i].IsStatic, name, type.IsGenericType, false, returnTypeArguments, returnArraySuffix, parameters, returnSlot, hasReturn, IsSource);
            AddMethod(fullName, member, Methods[i].IsAbstract);
            if (!isProtected)
            {
                if (member.IsStatic)
                {
                    // The parameter count is passed twice, and the has-parameters flag is derived
                    // from it. A static method with two parameters records true, 2, 2.
                    libraryType.StaticMembers.Add(new StaticMember(MappedName, false, false, hasReturn, member.ParameterCount > 0, member.ParameterCount, member.ParameterCount, false, member.HasArraySuffix));
                }
                bool returnsArray;
                if (hasReturn)
                {
                    returnsArray = Methods[i].ReturnType.IsArray;
                    // Methods that return an array or are named ToString stay out of the type
                    // index but are still added to _returningMembers.
                    if (!returnsArray && MappedName != "ToString")
                    {
                        IndexByType(member);
                    }
                    _returningMembers.Add(member, MappedName);
                }
                else
                {
                    returnsArray = false;
                }
                // Only methods with parameters can become convertible methods.
                if (parameterInfos.Length > 0)
                {
                    // An exception during the overload scan is swallowed, which leaves the method
                    // out of _convertibleMethods only. It has already been registered everywhere
                    // else.
                    try
                    {
                        if (hasConvertible)
                        {
                            // Convert's To* methods are not added as convertible methods. This
                            // continue moves straight on to the next method.
                            if (knownType == MappingLibrary.KnownType.SystemConvert && StringHelper.StartsWith(MappedName, "To"))
                            {
                                continue;
                            }
                            bool hasOverloadConflict = false;
                            bool hasGenericOverload = false;
                            // Compares this method with every other visible overload that has the
                            // same name and the same number of parameters, looking only at
                            // positions that are convertible in this method.
                            for (int j = 0; j < Methods.Length; j++)
                            {
                                if (j == i || ReflectionHelper.IsHiddenMethod(Methods[j]) || Methods[j].Name != Methods[i].Name)
                                {
                                    continue;
                                }
                                System.Reflection.ParameterInfo[] otherParameterInfos = Methods[j].GetParameters();
                                if (otherParameterInfos.Length != parameterInfos.Length)
                                {
                                    continue;
                                }
                                var otherTypeArguments = Methods[j].GetGenericArguments();
                                // Of the other overload, only the ref/out flags and the
                                // convertible type text are used, so its required count is
                                // discarded.
                                List<LibraryParameter> otherParameters = BuildParameters(otherParameterInfos, classTypeArguments, otherTypeArguments, out _, out var otherConvertibleFlags, out var otherConvertibleTypes, out var otherHasConvertible);
                                for (int k = 0; k < parameterInfos.Length; k++)
                                {
                                    // If the other overload's parameter at k is not convertible,
                                    // its type text is "", which differs from this method's text
                                    // and so counts as a conflict.
                                    if (convertibleFlags[k])
                                    {
                                        // Differing ref or out modifiers at the same position mark
                                        // a conflict. No alternate type is recorded for that case.
                                        if (parameters[k].IsOut != otherParameters[k].IsOut || parameters[k].IsByRef != otherParameters[k].IsByRef)
                                        {
                                            hasOverloadConflict = true;
                                        }
                                        else
                                        {
                                            // If the other overload takes a generic parameter
                                            // here, the scan stops completely and this method is
                                            // not registered as convertible.
                                            if (otherParameterInfos[k].ParameterType.IsGenericParameter)
                                            {
                                                hasGenericOverload = true;
                                                break;
                                            }
                                            // Different type texts mean an argument could fit
                                            // either overload. For M(a, int b) against M(a, long
                                            // b), position 1 differs and hasOverloadConflict
                                            // becomes true.
                                            if (convertibleTypes[k] != otherConvertibleTypes[k])
                                            {
                                                hasOverloadConflict = true;
                                                ArgumentConverter converter = parameters[k].GetDefaultConverter();
                                                // When this parameter's default converter is numeric
                                                // and the other overload's type is numeric as well,
                                                // that kind is added to this parameter's
                                                // AlternateTypes. This happens once per conflicting
                                                // overload.
                                                if (converter != null && converter.IsNumeric)
                                                {
                                                    ValueKind alternateKind = TypeHelper.FromName(otherConvertibleTypes[k]);
                                                    if (TypeHelper.IsNumeric(alternateKind))
                                                    {
                                                        parameters[k].AlternateTypes.Add(alternateKind);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (hasGenericOverload)
                                {
                                    break;
                                }
                            }
                            // hasOverloadConflict is stored with the method, and it later makes
                            // ConvertArguments check every argument with TypeHelper.Accepts before
                            // converting anything.
                            if (!hasGenericOverload)
                            {
                                LibraryMethod convertibleMethod = new LibraryMethod(MappedName, fullName, name, type.IsGenericType, hasReturn, Methods[i].IsStatic, returnsArray, parameterInfos.Length, requiredCount, parameters, hasOverloadConflict);
                                _convertibleMethods.Add(convertibleMethod, MappedName);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        // Fields are not gathered for interfaces.
        if (!type.IsInterface)
        {
            foreach (System.Reflection.FieldInfo Field in type.GetFields(ReflectionHelper.MemberFlags))
            {
                // Special-name fields and those ReflectionHelper marks as hidden are skipped on
                // both sides.
                if (Field.IsSpecialName || ReflectionHelper.IsHiddenField(Field))
                {
                    continue;
                }
                if (IsSource || !ReflectionHelper.IsExcludedName(Field.Name))
                {
                    string MappedName;
                    if (Keywords.IsSourceKeyword(Field.Name) || Keywords.IsTargetKeyword(Field.Name))
                    {
                        MappedName = "@" + Field.Name;
                    }
                    else
                    {
                        MappedName = Field.Name;
                    }
                    string arraySuffix = "";
                    string typeName;
                    string typeArguments;
                    ReflectionHelper.SplitTypeName(Field.FieldType, out typeName, out typeArguments, out arraySuffix);
                    bool isProtected = Field.IsFamily;
                    int genericPosition = Field.FieldType.IsGenericParameter ? Field.FieldType.GenericParameterPosition : -1;
                    GenericSlot slot = new GenericSlot(-1, -1, genericPosition, -1);
                    // Fields are registered with no parameters, the writable flag false and only a
                    // class-level generic position.
                    LibraryMember member = new LibraryMember(MemberKind.Fields, MappedName, typeName, isProtected, Field.IsStatic, name, type.IsGenericType, false, typeArguments, arraySuffix, null, slot, false, IsSource);
                    AddField(fullName, member);
                    // Protected fields are added with AddField only. Public ones are indexed by
                    // type, listed as statics when static, and go into _fields unless the owner is
                    // the string known type.
                    if (!isProtected)
                    {
                        IndexByType(member);
                        if (member.IsStatic)
                        {
                            libraryType.StaticMembers.Add(new StaticMember(MappedName, true, false, false, false, 0, 0, false, member.HasArraySuffix));
                        }
                        if (knownType != MappingLibrary.KnownType.SystemString)
                        {
                            _fields.Add(member, MappedName);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// A convenience overload that discards every out value. It is used for indexer parameters,
    /// where methodTypeArguments is null.
    /// </summary>
    private List<LibraryParameter> BuildParameters(System.Reflection.ParameterInfo[] parameterInfos, Type[] methodTypeArguments, Type[] classTypeArguments)
    {
        int requiredCount;
        List<bool> convertibleFlags;
        List<string> convertibleTypes;
        bool hasConvertible;
        return BuildParameters(parameterInfos, methodTypeArguments, classTypeArguments, out requiredCount, out convertibleFlags, out convertibleTypes, out hasConvertible);
    }
    /// <summary>
    /// Builds one LibraryParameter per ParameterInfo, together with parallel flag and type lists
    /// for the overload scan. A null array gives a null list and null outputs. An empty array gives
    /// empty lists with hasConvertible false.
    /// </summary>
    private List<LibraryParameter> BuildParameters(System.Reflection.ParameterInfo[] parameterInfos, Type[] methodTypeArguments, Type[] classTypeArguments, out int requiredCount, out List<bool> convertibleFlags, out List<string> convertibleTypes, out bool hasConvertible)
    {
        requiredCount = 0;
        if (parameterInfos == null)
        {
            convertibleFlags = null;
            convertibleTypes = null;
            hasConvertible = false;
            return null;
        }
        convertibleFlags = new List<bool>();
        convertibleTypes = new List<string>();
        hasConvertible = false;
        List<LibraryParameter> Parameters = new List<LibraryParameter>();
        foreach (System.Reflection.ParameterInfo Parameter in parameterInfos)
        {
            // requiredCount counts non-optional parameters. For (a, b = 0, c = 1) it ends at 1.
            if (!Parameter.IsOptional)
            {
                requiredCount += 1;
            }
            string typeName;
            string typeArguments;
            string arraySuffix;
            ReflectionHelper.SplitTypeName(Parameter.ParameterType, out typeName, out typeArguments, out arraySuffix);
            // Resolves whether the parameter's type refers to a method or class type parameter,
            // its generic position and its element slot. These four values form the parameter's
            // GenericSlot.
            GenericResolver.ResolveParameter(Parameter, typeName, typeArguments, arraySuffix, methodTypeArguments, classTypeArguments, out var methodSlot, out var classSlot, out var genericPosition, out var elementSlot);
            GenericSlot slot = new GenericSlot(methodSlot, classSlot, genericPosition, elementSlot);
            bool isOut;
            bool isRef;
            // The out arguments come in the order isRef, isOut.
            ReflectionHelper.GetModifiers(Parameter, out isRef, out isOut);
            string defaultValue;
            // Only optional parameters carry default text. ConvertArguments later fills omitted
            // arguments from it through HasDefault and DefaultValue.
            if (Parameter.IsOptional)
            {
                defaultValue = ReflectionHelper.GetDefaultValueText(Parameter);
            }
            else
            {
                defaultValue = "";
            }
            LibraryParameter Parameter2 = new LibraryParameter(Parameter.Name, isRef, isOut, defaultValue, TypeNameMapper.Map(typeName), arraySuffix, typeArguments, slot);
            bool isConvertible = Parameter2.IsConvertible;
            string convertibleType;
            if (isConvertible)
            {
                // The convertible type text uses the unmapped typeName plus the array suffix,
                // while the LibraryParameter stores the mapped name.
                convertibleType = typeName + arraySuffix;
                hasConvertible = true;
            }
            else
            {
                convertibleType = "";
            }
            // Non-convertible parameters still add a false flag and a "" placeholder, so both
            // lists stay the same length as the parameter array.
            convertibleFlags.Add(isConvertible);
            convertibleTypes.Add(convertibleType);
            Parameters.Add(Parameter2);
        }
        return Parameters;
    }
    /// <summary>
    /// Returns the live list itself, not a copy. It holds simple type names.
    /// </summary>
    internal List<string> TypesWithEqualityOperator
    {
        get
        {
            return _typesWithEquality;
        }
    }
    /// <summary>
    /// Delegates to InterfaceLookup, passing the dictionary keyed by full name.
    /// </summary>
    internal bool IsInterface(string name)
    {
        return InterfaceLookup.Contains(name, _interfaces);
    }
    /// <summary>
    /// Tries each convertible method with this name in index order. The first one that matches at
    /// position with a non-empty qualifier gets its arguments converted, and true is returned even
    /// if ConvertArguments ends up leaving the code unchanged.
    /// </summary>
    internal bool ConvertMethodCall(ref string code, StringBuilder output, List<string> declarations, ref int insertPosition, bool isStaticContext, string currentType, Dictionary<string, int> counters, string methodName, int position, ConversionContext context)
    {
        var candidates = _convertibleMethods.Find(methodName);
        if (candidates != null)
        {
            foreach (LibraryMethod Method in candidates)
            {
                string qualifier;
                string arguments;
                int start;
                int end;
                if (!MemberMatcher.MatchCall(code, Method.Name, position, SearchScope.Global, Method.IsStatic, Method.OwnerType, Method.OwnerIsGeneric, "", false, out qualifier, out arguments, currentType, out start, out end, Method.Options, isStaticContext, IsSource ? MatchMode.Source : MatchMode.Target)) continue;
                // Calls matched without any qualifier are passed over, and the next candidate is
                // tried.
                if (qualifier.Length == 0)
                {
                    continue;
                }
                ConvertArguments(ref code, position, Method.Name, qualifier, Method, output, declarations, ref insertPosition, false, counters, context);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Rewrites the argument list of one call in place. It splits the arguments at top-level
    /// commas, fills omitted defaults, checks them against overloads when needed, converts
    /// convertible arguments, rewrites ref/out arguments on the target side, and splices the joined
    /// text back between the parentheses.
    /// </summary>
    private void ConvertArguments(ref string code, int position, string methodName, string qualifier, LibraryMethod method, StringBuilder output, List<string> declarations, ref int insertPosition, bool isChained, Dictionary<string, int> counters, ConversionContext context)
    {
        string ownerTypeName;
        int openParen = CodeScanner.FindArgumentsStart(code, position, methodName, out ownerTypeName);
        // If the call's opening parenthesis cannot be found, the code is left as it is.
        if (openParen == -1)
        {
            return;
        }
        // A snapshot of the code, restored when an argument fails the overload check.
        string originalCode = code;
        string argumentText = Brackets.GetContents(code, openParen, BracketType.Round);
        // Only top-level commas split, so "a, f(b, c)" gives two arguments, "a" and "f(b, c)",
        // which are then trimmed.
        string[] arguments = CodeSplitter.SplitTopLevel(argumentText, ',');
        for (int index = 0; index < arguments.Length; index++)
        {
            arguments[index] = arguments[index].Trim();
        }
        bool changed = false;
        bool declarationsAdded = false;
        bool codeShifted = false;
        bool defaultsFilled = false;
        // Defaults are considered when the call has no argument text but the method has
        // parameters, or when fewer arguments than parameters were split.
        if (argumentText.Length == 0 && method.ParameterCount > 0 || arguments.Length < method.ParameterCount)
        {
            bool resized = false;
            // On the first parameter that has a default, the array grows to ParameterCount and
            // keeps the supplied arguments. For three parameters whose last two have defaults,
            // "f(x)" becomes ["x", default1, default2]. If no parameter has a default, the array
            // is not grown, and the length check below skips all conversion.
            for (int index = 0; index < method.Parameters.Count; index++)
            {
                if (method.Parameters[index].HasDefault)
                {
                    if (!resized)
                    {
                        resized = true;
                        var resizedArguments = new string[method.ParameterCount];
                        if (arguments != null)
                        {
                            System.Array.Copy(arguments, 0, resizedArguments, 0, arguments.Length);
                        }
                        arguments = resizedArguments;
                    }
                    if (arguments[index] == null || arguments[index].Length == 0)
                    {
                        arguments[index] = method.Parameters[index].DefaultValue;
                    }
                    // changed is set for every parameter with a default, even one whose argument
                    // was supplied, so the argument text is rebuilt in that case as well.
                    changed = true;
                    defaultsFilled = true;
                }
            }
        }
        if (argumentText.Length > 0 || defaultsFilled)
        {
            // Conversion runs only when the argument count equals the parameter count exactly. A
            // call that still has too few or too many arguments is left alone.
            if (arguments.Length == method.ParameterCount && method.Parameters != null)
            {
                // For methods with overload conflicts, every argument must be accepted by its
                // parameter. Otherwise the whole call is left to other handling.
                if (method.HasOverloadConflict)
                {
                    for (int index = 0; index < arguments.Length; index++)
                    {
                        if (!TypeHelper.Accepts(arguments[index], method.Parameters[index]))
                        {
                            code = originalCode;
                            return;
                        }
                    }
                }
                for (int index = 0; index < method.Parameters.Count; index++)
                {
                    if (method.Parameters[index].IsConvertible)
                    {
                        // The converter is chosen by the call's qualifier and owner type. It is
                        // never applied to ref or out parameters, since those are handled below.
                        ArgumentConverter converter = method.Parameters[index].GetConverter(qualifier, ownerTypeName);
                        if (converter != null && !method.Parameters[index].IsByRef && !method.Parameters[index].IsOut)
                        {
                            bool converted = false;
                            converter.Convert(ref arguments[index], ownerTypeName, false, out converted);
                            if (converted)
                            {
                                changed = true;
                            }
                        }
                        if (method.Parameters[index].IsByRef || method.Parameters[index].IsOut)
                        {
                            // The ref/out rewrite happens only on the target side. An argument
                            // that already starts with tempRef_ is treated as rewritten and
                            // skipped.
                            if (!IsSource && !StringHelper.StartsWith(arguments[index], "tempRef_"))
                            {
                                // The leading ref or out keyword and its space are stripped. An
                                // argument with neither keyword is left untouched by this step.
                                if (StringHelper.StartsWith(arguments[index], Tokens.RefKeyword + " "))
                                {
                                    arguments[index] = arguments[index].Substring(Tokens.RefKeyword.Length + 1);
                                }
                                else if (StringHelper.StartsWith(arguments[index], Tokens.OutKeyword + " "))
                                {
                                    arguments[index] = arguments[index].Substring(Tokens.OutKeyword.Length + 1);
                                }
                                else
                                {
                                    continue;
                                }
                                string rewrittenArgument = arguments[index];
                                string typeName = method.Parameters[index].TypeName;
                                string typeArguments = method.Parameters[index].TypeArguments;
                                string arraySuffix = method.Parameters[index].ArraySuffix;
                                // The parameter's declared type is specialised with the caller's
                                // type arguments before it is given to RefArguments as the
                                // temporary's type.
                                GenericResolver.ApplyTypeArguments(false, ownerTypeName, method.Parameters[index].Slot, qualifier, ref typeName, ref typeArguments, ref arraySuffix);
                                // This may insert declarations or shift the code, and it reports
                                // that through declarationsAdded and codeShifted, which makes
                                // openParen unreliable.
                                RefArguments.Rewrite(ref rewrittenArgument, arguments[index], typeName + typeArguments + arraySuffix, ref code, context, output, declarations, ref insertPosition, counters, ref declarationsAdded, ref codeShifted);
                                arguments[index] = rewrittenArgument;
                                changed = true;
                            }
                        }
                    }
                }
            }
        }
        if (changed)
        {
            // Rejoins the arguments with ", ", so ["x", "0"] becomes "x, 0" no matter how the
            // original was spaced.
            string newArgumentText = "";
            for (int index = 0; index < arguments.Length; index++)
            {
                newArgumentText += arguments[index];
                if (index < arguments.Length - 1)
                {
                    newArgumentText += ", ";
                }
            }
            if (declarationsAdded || codeShifted)
            {
                // After insertions, the call is found again as the first whole-word occurrence of
                // methodName from the start of the code. If it is gone, nothing is spliced.
                position = CodeSplitter.FindWord(code, methodName, 0, false, true);
                if (position == -1)
                {
                    return;
                }
                string unusedOwnerTypeName;
                openParen = CodeScanner.FindArgumentsStart(code, position, methodName, out unusedOwnerTypeName);
            }
            // Replaces exactly the original argument text after the parenthesis. For "f(x)" with
            // openParen 1, one character is swapped for newArgumentText.
            CodeSplitter.Replace(ref code, openParen + 1, argumentText.Length, newArgumentText);
        }
    }
    /// <summary>
    /// Handles the first indexed property with this name that matches at position, and returns true
    /// even when that property has no target mapping. On the source side without KeepProperties,
    /// only the target mapping is applied. Otherwise assignments and reads are rewritten into
    /// accessor calls, and the increment, decrement and compound forms are handled after that.
    /// </summary>
    internal bool ConvertPropertyAccess(ref string code, bool isStaticContext, string currentType, StringBuilder output, List<string> declarations, ref int insertPosition, string propertyName, int position, ConversionContext context)
    {
        var candidates = _properties.Find(propertyName);
        if (candidates != null)
        {
            foreach (LibraryMember Property in candidates)
            {
                string qualifier;
                string arguments;
                int start;
                int end;
                if (MemberMatcher.MatchCall(code, Property.Name, position, SearchScope.Global, Property.IsStatic, Property.OwnerType, Property.OwnerIsGeneric, "", true, out qualifier, out arguments, currentType, out start, out end, _propertyOptions, isStaticContext, IsSource ? MatchMode.Source : MatchMode.Target))
                {
                    if (IsSource && !ConversionSettings.KeepProperties)
                    {
                        if (Property.Target != null)
                        {
                            // On this path the mapping is applied with the accessor flag false,
                            // and no assignment rewriting happens.
                            Property.Target.ApplyTo(ref code, qualifier, false, ref start, ref end, "", Property.IsStatic, declarations, ref insertPosition, output, out var applied);
                        }
                    }
                    else
                    {
                        if (Property.Target == null)
                        {
                            // A matched property without a target mapping is still reported as
                            // handled, with the code left unchanged.
                            return true;
                        }
                        // Property.Target is known to be set from here on.
                        string targetType = Property.Target.TypeName + Property.Target.TypeArguments + Property.Target.ArraySuffix;
                        // Assignments are rewritten before plain access. Both calls update
                        // position and end through ref parameters, which the accessor-call test
                        // below reads.
                        PropertyAssignments.Rewrite(ref code, context, Property.Name, ref start, ref position, ref end, qualifier, Property.Target.ElementInfo, declarations, ref insertPosition, output, targetType);
                        PropertyAccess.Rewrite(ref code, Property.Name, position, true, Property.CanWrite, Property.Target.NeedsCompoundRewrite, ref end);
                        // The rewritten text at position is tested: it is an accessor call only if
                        // it now begins with ThisPrefix followed by the property name and the
                        // property is writable.
                        bool isAccessorCall = Property.CanWrite && StringHelper.StartsWith(code.Substring(position), Tokens.ThisPrefix + Property.Name);
                        if (isAccessorCall)
                        {
                            AccessorCalls.Insert(ref code, Property.Target, position, ref end);
                        }
                        if (Property.Target != null)
                        {
                            if (isAccessorCall)
                            {
                                string accessorName = Tokens.ThisPrefix + Property.Name;
                                // Increment and decrement rewrites act on the first whole-word
                                // occurrence of the accessor call in the code, and only if it
                                // starts a statement.
                                if (Property.Target.NeedsIncrementRewrite)
                                {
                                    int callPosition = CodeSplitter.FindWord(code, accessorName + "(", 0, false, true);
                                    if (callPosition > -1 && Syntax.IsStatementStart(code, callPosition))
                                    {
                                        string callQualifier = CodeScanner.GetQualifier(code, callPosition - 1, QualifierOptions.None);
                                        int openParen = StringHelper.IndexOf(code, '(', callPosition);
                                        int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);
                                        if (closeParen > -1)
                                        {
                                            int endPosition = closeParen + 1;
                                            // The rewrite span starts at the last occurrence of
                                            // the call's qualifier at or before the call and ends
                                            // just after the closing parenthesis.
                                            int startPosition = StringHelper.LastIndexOf(code, callQualifier, callPosition);
                                            AccessorCalls.RewriteIncrement(ref code, accessorName, true, ref startPosition, ref endPosition);
                                        }
                                    }
                                }
                                else if (Property.Target.NeedsDecrementRewrite)
                                {
                                    int callPosition = CodeSplitter.FindWord(code, accessorName + "(", 0, false, true);
                                    if (callPosition > -1 && Syntax.IsStatementStart(code, callPosition))
                                    {
                                        string callQualifier = CodeScanner.GetQualifier(code, callPosition - 1, QualifierOptions.None);
                                        int openParen = StringHelper.IndexOf(code, '(', callPosition);
                                        int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);
                                        if (closeParen > -1)
                                        {
                                            int endPosition = closeParen + 1;
                                            int startPosition = StringHelper.LastIndexOf(code, callQualifier, callPosition);
                                            AccessorCalls.RewriteDecrement(ref code, accessorName, true, ref startPosition, ref endPosition);
                                        }
                                    }
                                }
                                else if (Property.Target.NeedsCompoundRewrite)
                                {
                                    // Compound assignments are rewritten with the operator stored
                                    // in the target mapping.
                                    CompoundAssignments.Rewrite(ref code, accessorName, Property.Target.Operator);
                                }
                            }
                            else
                            {
                                // Access that did not become an accessor call gets the target
                                // mapping applied with the accessor flag true.
                                Property.Target.ApplyTo(ref code, qualifier, true, ref start, ref end, "", Property.IsStatic, declarations, ref insertPosition, output, out var applied);
                            }
                        }
                    }
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Only members that have a target mapping are considered, and the first one that matches at
    /// position is applied. When its options ask for defaults and the call supplied no argument
    /// text, default arguments are built from the member's parameters first.
    /// </summary>
    internal bool ConvertReturningMember(ref string code, bool isStaticContext, string currentType, StringBuilder output, List<string> declarations, ref int insertPosition, string memberName, int position)
    {
        var candidates = _returningMembers.Find(memberName);
        if (candidates != null)
        {
            foreach (LibraryMember Member in candidates)
            {
                if (Member.Target != null && MemberMatcher.MatchCall(code, Member.Name, position, SearchScope.Global, Member.IsStatic, Member.OwnerType, Member.OwnerIsGeneric, "", false, out var qualifier, out var arguments, currentType, out var start, out var end, Member.Options, isStaticContext, IsSource ? MatchMode.Source : MatchMode.Target))
                {
                    if (Member.Options.FillDefaults && arguments.Length == 0 && Member.ParameterCount > 0)
                    {
                        arguments = GenericResolver.BuildDefaultArguments(code, position, end, Member.Parameters);
                    }
                    Member.Target.ApplyTo(ref code, qualifier, true, ref start, ref end, arguments, Member.IsStatic, declarations, ref insertPosition, output, out var applied);
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Fields are matched with MatchField, which takes no argument list. The first mapped field
    /// that matches is applied with the accessor flag false and an empty argument string.
    /// </summary>
    internal bool ConvertFieldAccess(ref string code, bool isStaticContext, string currentType, StringBuilder output, List<string> declarations, ref int insertPosition, string fieldName, int position)
    {
        var candidates = _fields.Find(fieldName);
        if (candidates != null)
        {
            foreach (LibraryMember Member in candidates)
            {
                if (Member.Target != null && MemberMatcher.MatchField(code, Member.Name, position, SearchScope.Global, Member.IsStatic, Member.OwnerType, Member.OwnerIsGeneric, "", out var qualifier, currentType, out var start, out var end, isStaticContext, IsSource ? MatchMode.Source : MatchMode.Target))
                {
                    Member.Target.ApplyTo(ref code, qualifier, false, ref start, ref end, "", Member.IsStatic, declarations, ref insertPosition, output, out var applied);
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Looks the type up by name and arity and hands back its live StaticMembers list, which
    /// VisitMembersOf filled with the type's public static properties, methods and fields.
    /// </summary>
    internal bool TryGetStaticMembers(string typeName, int arity, out List<StaticMember> staticMembers)
    {
        LibraryType libraryType = FindType(typeName, arity);
        if (libraryType != null)
        {
            staticMembers = libraryType.StaticMembers;
            return true;
        }
        staticMembers = null;
        return false;
    }
}
