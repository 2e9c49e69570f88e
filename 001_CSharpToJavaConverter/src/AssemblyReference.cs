/*
 * Reads one referenced assembly through reflection and records its exported types and their
 * properties, indexers, methods and fields in a per-instance configuration store and in several
 * lookup tables keyed by member name. It then uses those tables to rewrite member references found
 * in lines of translated code. LoadTypes has to run before LoadMembers: the first registers each
 * type on its own, and the second finds that type's record through configurationLists._g274 and
 * attaches the members to it. The Contains, Resolve and IsKnown members forward to
 * configurationLists. The Convert members take the candidates stored under a member name and apply
 * the first one that _g909 finds at the requested position. Three static flags are shared by every
 * instance, so the special handling of System.String, System.Convert and System.Math happens only
 * on the first encounter in the whole process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

/// <summary>
/// This class represents a referenced assembly, and contains its types, properties, methods, and fields.
/// </summary>
class AssemblyReference
{
    /// <summary>
    /// Set to true by the directory constructor and by _g551._g563 in the location constructor.
    /// When true, the _g571 name filter is skipped, load errors are not reported, the Convert
    /// methods pass CodeOrigin.MsCorLib, and MakeMethodSignatureChanges does not rewrite out/ref
    /// arguments.
    /// </summary>
    private bool isMsCorLib;
    /// <summary>
    /// Becomes true only through SetCustomMscorlib, and only on an instance whose isMsCorLib is
    /// already set.
    /// </summary>
    private bool includedInCustomMscorlib;
    /// <summary>
    /// Stays null after the directory constructor until SetCustomMscorlib supplies an assembly, and
    /// stays null when the location constructor fails to load. LoadTypes and LoadMembers return at
    /// once while it is null.
    /// </summary>
    private Assembly assembly;
    /// <summary>
    /// The directory constructor stores a directory here, but the location constructor stores the
    /// loaded assembly's FullName. This value appears in error messages and is the key passed to
    /// ProjectTypes.AddTypeToProject.
    /// </summary>
    private string assemblyLocation;
    private string coreAssemblyName;
    /// <summary>
    /// When true, LoadMembers also registers each type under the alternative names that _g551._g569
    /// may supply.
    /// </summary>
    private bool primaryIsNetStandard;
    /// <summary>
    /// These static flags are shared by all instances and are never cleared in this class. After
    /// one AddTypesToLists call has taken the special path for a name, later types with that name,
    /// in any instance, are handled normally.
    /// </summary>
    private static bool addedStringFirst;
    private static bool addedConvertFirst;
    private static bool addedMathFirst;
    /// <summary>
    /// Main store for this assembly: type records keyed by name and generic parameter count, plus
    /// member registrations. Most query methods read from it.
    /// </summary>
    private _g1173 configurationLists = new _g1173();
    /// <summary>
    /// Lookup lists grouped by member name. fieldsAux serves ConvertFieldAccess and propertiesAux
    /// serves ConvertPropertyCall. membersAux holds non-protected indexers and methods that return
    /// a value, and serves ConvertMethodCall.
    /// </summary>
    private _g1443<Copyright_LorriVik_g1580> fieldsAux = new _g1443<Copyright_LorriVik_g1580>();
    private _g1443<Copyright_LorriVik_g1580> propertiesAux = new _g1443<Copyright_LorriVik_g1580>();
    private _g1443<Copyright_LorriVik_g1580> membersAux = new _g1443<Copyright_LorriVik_g1580>();
    /// <summary>
    /// Maps a delegate container key to the type names registered under it. AddTypesToLists fills
    /// it and ContainsDelegate reads it.
    /// </summary>
    private Dictionary<string, List<string>> delegateContainers = new Dictionary<string, List<string>>();
    /// <summary>
    /// Holds a list per Java name because several interfaces can share a name and differ only in
    /// generic parameter count. IsInterface passes the whole map to TypeHierarchy.
    /// </summary>
    private Dictionary<string, List<_g1907>> interfaces = new Dictionary<string, List<_g1907>>();
    /// <summary>
    /// Holds each type name (the javatypename parameter of AddTypesToLists) that declares
    /// op_Equality. The Contains check before Add keeps each name to a single entry.
    /// </summary>
    private List<string> primitiveEquatables = new List<string>();
    /// <summary>
    /// Holds only methods whose parameters have ref, out, optional or _g744-flagged behaviour and
    /// that do not clash with a sibling overload. ConvertWithMethodSignatures reads it.
    /// </summary>
    private _g1443<MethodSignature> methodSignaturesAux = new _g1443<MethodSignature>();
    /// <summary>
    /// These are the _g909 options used for every property lookup in ConvertPropertyCall: no return
    /// type, zero parameter counts, and only the third flag set.
    /// </summary>
    private CommentMessageWithNodeInfo noArgumentOptions = new CommentMessageWithNodeInfo(false, false, true, false, 0, 0, false);

    /// <summary>
    /// Initializes a new instance of the AssemblyReference class by
    /// specifying the friendly name and directory location.
    /// </summary>
    /// <param name="friendlyName">A friendly name of the assembly.</param>
    /// <param name="directoryLocation">The directory where the assembly is located.</param>
    internal AssemblyReference(string friendlyName, string directoryLocation)
    {
        // This instance counts as mscorlib but has no assembly loaded, so LoadTypes and
        // LoadMembers do nothing until SetCustomMscorlib provides one.
        isMsCorLib = true;
        this.coreAssemblyName = friendlyName;
        this.assemblyLocation = directoryLocation;
    }

    /// <summary>
    /// Initializes a new instance of the AssemblyReference class by
    /// specifying the location of the assembly and whether the primary assembly is a .NET Standard Library.
    /// </summary>
    /// <param name="location">The location of the assembly.</param>
    /// <param name="primaryIsNETStandardLibrary">Indicates whether the primary assembly is a .NET Standard Library.</param>
    internal AssemblyReference(string location, bool primaryIsNETStandardLibrary, out bool isValidLocation)
    {
        // The mscorlib check runs on the location string before loading. When _g562 returns null,
        // isValidLocation is false and the name and location fields stay null.
        this.isMsCorLib = _g551._g563(location);
        this.assembly = _g551._g562(location);
        if (this.assembly != null)
        {
            this.assemblyLocation = this.assembly.FullName;
            this.coreAssemblyName = this.assembly.GetName().Name;

            this.primaryIsNetStandard = primaryIsNETStandardLibrary;

            isValidLocation = true;
        }
        else
        {
            isValidLocation = false;
        }
    }

    internal void SetCustomMscorlib(Assembly customMscorlib)
    {
        // Calls on a non-mscorlib instance are ignored, so the flag and the assembly stay
        // unchanged.
        if (isMsCorLib)
        {
            this.assembly = customMscorlib;
            this.includedInCustomMscorlib = true;
        }
    }

    internal bool IsIncludedInCustomMscorlib
    {
        get { return includedInCustomMscorlib; }
    }

    internal string CoreAssemblyName
    {
        get { return coreAssemblyName; }
    }

    internal string AssemblyLocation
    {
        get { return assemblyLocation; }
    }

    internal void LoadTypes()
    {
        try
        {
            // Nothing to enumerate when loading failed or no custom mscorlib has been supplied.
            if (this.assembly == null)
                return;

            //Add all of the available types to the converter:
            foreach (Type type in this.assembly.GetExportedTypes())
            {
                // When _g22._g23 is set, loading stops in the middle of the loop and the tables
                // hold only the types processed so far.
                if (_g22._g23)
                    return;

                // The inner catch drops only the failing type and lets the loop continue. The
                // outer catch below handles failures of GetExportedTypes itself, which end the
                // whole load.
                try
                {
                    this.ProcessType(type);
                }
                catch (Exception ex)
                {
                    string err = "Could not extract types for " + assemblyLocation + " / Type Failed: " + type.FullName + " / Exception: " + ex.Message;
                    // Failures are reported only for non-mscorlib assemblies and only while the
                    // _g575 flag of _g551 is false. Otherwise they are dropped silently.
                    if (!isMsCorLib && !_g551.Copyright_LorriVik_g575)
                        _g22._g31(err);
                }
            }
        }
        catch (Exception ex)
        {
            string err = "Could not extract types for " + assemblyLocation + ".  Exception: " + ex.Message;
            if (!isMsCorLib && !_g551.Copyright_LorriVik_g575)
                _g22._g31(err);
        }
    }

    internal void LoadMembers()
    {
        try
        {
            if (this.assembly == null)
                return;

            //Add all of the available types to the converter:
            foreach (Type type in this.assembly.GetExportedTypes())
            {
                if (_g22._g23)
                    return;

                try
                {
                    // Applies the same filter as ProcessType, so members are loaded only for types
                    // that ProcessType registered.
                    if (!isMsCorLib && _g551._g571(type.Name))
                        continue;

                    string javatypename;
                    string lookupName;
                    _g551._g587(type, out javatypename, out lookupName);

                    // An empty lookup name means _g587 produced nothing to register, so the type
                    // is skipped, matching ProcessType.
                    if (lookupName.Length == 0)
                        continue;

                    string containerTypeName;
                    string containerTypeJavaName;
                    _g551._g588(type, out containerTypeName, out containerTypeJavaName);

                    string typeNamespace = type.Namespace;

                    // Alternative names are registered with _g1063 here because ProcessType
                    // registered only the primary names. The members are then added under the
                    // alternative names before the primary ones.
                    if (primaryIsNetStandard)
                    {
                        string nonCustomJavaTypeName;
                        string nonCustomLookupName;
                        if (_g551._g569(type, javatypename, lookupName, out nonCustomJavaTypeName, out nonCustomLookupName))
                        {
                            // Uses the generic argument count for generic types and zero
                            // otherwise; the same rule is used in ProcessType.
                            if (type.IsGenericType)
                                configurationLists._g1063(nonCustomLookupName, nonCustomJavaTypeName, type.GetGenericArguments().Length);
                            else
                                configurationLists._g1063(nonCustomLookupName, nonCustomJavaTypeName, 0);

                            AddTypesToLists(type, nonCustomJavaTypeName, nonCustomLookupName, containerTypeName, containerTypeJavaName, typeNamespace);
                        }
                    }

                    // The caller's javatypename goes into the refactoredTypeName parameter and
                    // lookupName into the javatypename parameter. Inside AddTypesToLists,
                    // javatypename is therefore the key given first to _g1063, which is also the
                    // key _g274 uses.
                    AddTypesToLists(type, javatypename, lookupName, containerTypeName, containerTypeJavaName, typeNamespace);

                    // Reflection does not return inherited interface members from GetProperties,
                    // GetMethods or GetFields on an interface type. Each base interface returned
                    // by GetInterfaces is therefore added again under this interface's names.
                    if (type.IsInterface)
                    {
                        foreach (Type inter in type.GetInterfaces())
                        {
                            AddTypesToLists(inter, javatypename, lookupName, containerTypeName, containerTypeJavaName, typeNamespace);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string err = "Could not extract members for " + assemblyLocation + " / Type Failed: " + type.FullName + " / Exception: " + ex.Message;
                    if (!isMsCorLib && !_g551.Copyright_LorriVik_g575)
                        _g22._g31(err);
                }
            }
        }
        catch (Exception ex)
        {
            string err = "Could not extract members for " + assemblyLocation + ".  Exception: " + ex.Message;
            if (!isMsCorLib && !_g551.Copyright_LorriVik_g575)
                _g22._g31(err);
        }
    }

    /// <summary>
    /// Registers the type itself, but not its members, in the configuration lists and in ProjectTypes.
    /// LoadTypes runs this for every exported type so the type tables are complete before
    /// LoadMembers resolves member types against them.
    /// </summary>
    private void ProcessType(Type type)
    {
        // Type names matched by _g571 are skipped for every assembly except mscorlib.
        if (!isMsCorLib && _g551._g571(type.Name))
            return;

        string javatypename;
        string refactoredTypeName;
        _g551._g587(type, out javatypename, out refactoredTypeName);

        if (refactoredTypeName.Length == 0)
            return;

        // A generic type contributes its arity. For example, Dictionary`2 gives two arguments, so
        // it is registered with count 2, while a non-generic type uses 0. Types are keyed by name
        // together with this count.
        int genericParamCount;
        if (type.IsGenericType)
            genericParamCount = type.GetGenericArguments().Length;
        else
            genericParamCount = 0;

        configurationLists._g1063(refactoredTypeName, javatypename, genericParamCount);

        // Enums are tested first because enums are also value types and would otherwise fall into
        // the struct branch. Primitive types and the class named String match no branch and are
        // only added to ProjectTypes.
        if (type.IsEnum)
        {
            configurationLists._g1186(refactoredTypeName, javatypename);
        }
        else if (type.IsValueType && !type.IsPrimitive)
        {
            configurationLists._g1184(refactoredTypeName, javatypename);
            
            configurationLists._g1182(type, javatypename, refactoredTypeName, primaryIsNetStandard);
        }
        else if (type.IsInterface)
        {
            // Interfaces with the same Java name are collected into one list instead of
            // overwriting each other.
            var iface = new _g1907(javatypename, refactoredTypeName, genericParamCount);
            if (!interfaces.ContainsKey(javatypename))
                interfaces.Add(javatypename, new List<_g1907>());
            interfaces[javatypename].Add(iface);

            configurationLists._g1182(type, javatypename, refactoredTypeName, primaryIsNetStandard);
        }
        else if (type.IsClass && javatypename != "String")
        {
            configurationLists._g1182(type, javatypename, refactoredTypeName, primaryIsNetStandard);
        }

        string typeNamespace;
        string typeName;
        // The short name is found by dropping the namespace and the dot, so the lookup name has to
        // start with that prefix. For example, namespace System.Collections with
        // System.Collections.ArrayList gives ArrayList. A shorter name makes Substring throw, and
        // the per-type catch in LoadTypes absorbs the error.
        if (type.Namespace != null && type.Namespace.Length > 0)
        {
            typeNamespace = type.Namespace;
            typeName = refactoredTypeName.Substring(typeNamespace.Length + 1);
        }
        else
        {
            typeNamespace = "";
            typeName = refactoredTypeName;
        }

        ProjectTypes.AddTypeToProject(typeNamespace, typeName, assemblyLocation);
    }

    /// <summary>
    /// Adds the properties, indexers, methods and fields of one type to configurationLists and to
    /// the name-keyed lookup lists, and attaches static members to the type's record. Protected
    /// members are registered with configurationLists but are left out of the lookup lists. For
    /// interfaces, LoadMembers calls this once for the interface and once more for each base
    /// interface.
    /// </summary>
    private void AddTypesToLists(Type type, string refactoredTypeName, string javatypename, string containerTypeName, string containerTypeJavaName, string typeNamespace)
    {
        //add string
        bool addStringFirst = false;
        bool addConvertFirst = false;
        bool addMathFirst = false;
        if (!addedStringFirst && javatypename == "System.String")
        {
            addStringFirst = true;
            addedStringFirst = true;
        }
        else if (!addedConvertFirst && javatypename == "System.Convert")
        {
            addConvertFirst = true;
            addedConvertFirst = true;
        }
        else if (!addedMathFirst && javatypename == "System.Math")
        {
            addMathFirst = true;
            addedMathFirst = true;
        }


        // typeArguments stays null for non-generic types. ProcessParameters and _g739 receive it
        // as it is.
        Type[] typeArguments = null;
        _g1578 refactoredType;
        if (type.IsGenericType)
        {
            typeArguments = type.GetGenericArguments();
            // The type record is found with the same name and arity that were registered with
            // _g1063. Static properties, methods and fields are appended to its member list.
            refactoredType = configurationLists._g274(javatypename, typeArguments.Length);
        }
        else
        {
            refactoredType = configurationLists._g274(javatypename, 0);
        }

        // When _g589 flags the type, properties named ItemOf are skipped entirely.
        bool isToStringConversion = _g551._g589(javatypename);

        foreach (PropertyInfo propInfo in type.GetProperties(_g551.Copyright_LorriVik_g580))
        {
            bool isIndexer = false;

            // Item is the name C# gives an indexer by default, so such properties are recorded as
            // methods together with their index parameters.
            if (propInfo.Name == "Item")
                isIndexer = true;
            else if (isToStringConversion && propInfo.Name == "ItemOf")
                continue;

            if (!isMsCorLib && _g551._g571(propInfo.Name))
                continue;

            // _g579 picks an accessor. Its IsStatic, IsFamily and IsAbstract values stand for the
            // whole property, and a property with no accessor returned is skipped.
            MethodInfo methodInfo = _g551._g579(propInfo);
            if (methodInfo == null)
                continue;

            string propertyName;
            // Names matched by _g892 or that are Java reserved words get an "@" prefix, the C# verbatim-identifier form,
            // so they line up with how they appear in translated source; fields and methods use
            // the same rule.
            if (Copyright_LorriVik_g880._g892(propInfo.Name) || CSharpToJavaConverter.Utility.Identifier.IsJavaReservedWord(propInfo.Name))
                propertyName = "@" + propInfo.Name;
            else
                propertyName = propInfo.Name;

            string propertyParentTypeName;
            string propertyParentTypeJavaName;
            string typejavaArguments = "";
            // This resolves the property's type into a parent type name, its Java form and a
            // type-argument string.
            _g551.Copyright_LorriVik_g570(propInfo.PropertyType, out propertyParentTypeName, out propertyParentTypeJavaName, out typejavaArguments);

            bool isStatic = methodInfo.IsStatic;
            bool isProtected = methodInfo.IsFamily;

            if (isIndexer)
            {
                System.Reflection.ParameterInfo[] parameters = propInfo.GetIndexParameters();
                if (parameters != null)
                {
                    // Records which of the declaring type's generic parameters the property type
                    // is, or -1 when it is not a bare parameter. For example, List<T>'s indexer
                    // returns T, which has position 0.
                    int retTypeGenericArgPos = propInfo.PropertyType.IsGenericParameter ? propInfo.PropertyType.GenericParameterPosition : -1;

                    var returnType = new GenericTypeIndexes(-1, -1, retTypeGenericArgPos, -1);

                    var mInfo = new Copyright_LorriVik_g1580(_g1501.Methods, propertyName, propertyParentTypeName, isProtected, isStatic, javatypename, type.IsGenericType, propInfo.CanWrite, typeNamespace, propertyParentTypeJavaName, typejavaArguments, ProcessParameters(parameters, null, typeArguments), returnType, false, isMsCorLib);

                    // Indexers are registered even when protected. Only non-protected indexers
                    // reach membersAux, and array-typed ones are also left out of _g1174.
                    configurationLists._g1177(refactoredTypeName, mInfo, methodInfo.IsAbstract);

                    if (!isProtected)
                    {
                        if (!propInfo.PropertyType.IsArray)
                            configurationLists._g1174(mInfo);

                        membersAux._g1446(mInfo, propertyName);
                    }
                }
            }
            else
            {
                // The empty catch drops only the property that failed, and the loop moves on to
                // the next one.
                try
                {
                    int retTypeGenericArgPos = propInfo.PropertyType.IsGenericParameter ? propInfo.PropertyType.GenericParameterPosition : -1;

                    var returnType = new GenericTypeIndexes(-1, -1, retTypeGenericArgPos, -1);

                    var mInfo = new Copyright_LorriVik_g1580(_g1501.Properties, propertyName, propertyParentTypeName, isProtected, isStatic, javatypename, type.IsGenericType, propInfo.CanWrite, typeNamespace, propertyParentTypeJavaName, typejavaArguments, null, returnType, false, isMsCorLib);

                    configurationLists._g1176(refactoredTypeName, mInfo, methodInfo.IsAbstract);

                    // Protected properties are now in configurationLists. The continue keeps them
                    // out of _g1174, the static member list and propertiesAux.
                    if (isProtected)
                        continue;

                    configurationLists._g1174(mInfo);

                    // Only static properties are attached to the type record, with the last flag
                    // showing whether the property's type has type arguments.
                    if (isStatic)
                        refactoredType.Copyright_LorriVik_g1190.Add(new _g1194(propertyName, false, true, false, false, 0, 0, false, typejavaArguments.Length > 0));

                    if (!addStringFirst)
                        propertiesAux._g1446(mInfo, propertyName);
                }
                catch
                {
                }
            }
        }

        MethodInfo[] methods = type.GetMethods(_g551.Copyright_LorriVik_g580);
        for (int i = 0; i < methods.Length; i++)
        {
            MethodInfo methodInfo = methods[i];

            // Methods that _g584 rejects are skipped here and are also ignored when the overload
            // clash check below compares siblings.
            if (_g551._g584(methodInfo))
                continue;

            // Names in _g577 are dropped, except that ToString is kept for the first
            // System.Convert.
            if (_g551._g577.Contains(methodInfo.Name) && (!addConvertFirst || methodInfo.Name != "ToString"))
                continue;

            // Special-name methods, such as property accessors and operators, are not recorded as
            // methods because the property loop already covered the accessors. An op_Equality
            // operator still marks the type as equatable first.
            if (methodInfo.IsSpecialName)
            {
                if (methodInfo.Name == "op_Equality" && !this.primitiveEquatables.Contains(javatypename))
                    this.primitiveEquatables.Add(javatypename);

                continue;
            }

            if (!isMsCorLib && _g551._g571(methodInfo.Name))
                continue;

            string methodName;
            if (Copyright_LorriVik_g880._g892(methodInfo.Name) || CSharpToJavaConverter.Utility.Identifier.IsJavaReservedWord(methodInfo.Name))
                methodName = "@" + methodInfo.Name;
            else
                methodName = methodInfo.Name;

            // For the first System.Math, method names listed in MathMethods are not recorded.
            if (addMathFirst && ExpressionTypes.MathMethods.Contains(methodName))
                continue;

            // IsFamily is true only for plain protected methods. Protected-internal methods
            // therefore count as non-protected here.
            bool isProtected = methodInfo.IsFamily;

            bool hasReturnType = methodInfo.ReturnType != typeof(void);

            string methodParentTypeName;
            string methodParentTypeJavaName;
            string methodTypeArgument;
            if (hasReturnType)
                _g551.Copyright_LorriVik_g570(methodInfo.ReturnType, out methodParentTypeName, out methodParentTypeJavaName, out methodTypeArgument);
            else
            {
                methodParentTypeName = "";
                methodParentTypeJavaName = "";
                methodTypeArgument = "";
            }
            System.Reflection.ParameterInfo[] parameters = methodInfo.GetParameters();
            // This returns the method's own type parameters, which is an empty array for a
            // non-generic method. _g739 and ProcessParameters use these positions next to the
            // declaring type's typeArguments.
            Type[] methodTypeParameters = methodInfo.GetGenericArguments();
            GenericTypeIndexes methodReturnType;
            // Void methods get no return-type indexes, so their member-info object carries null.
            if (hasReturnType)
                methodReturnType = _g739.Copyright_LorriVik_g740(typeArguments, methodTypeParameters, methodParentTypeName, methodParentTypeJavaName, methodTypeArgument);
            else
                methodReturnType = null;

            int methodParamCount;
            List<bool> paramIsRef;
            List<string> paramTypeName;
            bool paramHasRefBehaviour;
            // Also reports how many parameters are required and whether any parameter has ref
            // behaviour. Both results decide below whether a MethodSignature is created.
            List<_g1874> methodParameters = ProcessParameters(parameters, methodTypeParameters, typeArguments, out methodParamCount, out paramIsRef, out paramTypeName, out paramHasRefBehaviour);

            var mInfo = new Copyright_LorriVik_g1580(_g1501.Methods, methodName, methodParentTypeName, isProtected, methodInfo.IsStatic, javatypename, type.IsGenericType, false, typeNamespace, methodParentTypeJavaName, methodTypeArgument, methodParameters, methodReturnType, hasReturnType, isMsCorLib);

            // Every method is registered here, protected or not, before the protected check.
            configurationLists._g1177(refactoredTypeName, mInfo, methodInfo.IsAbstract);

            if (isProtected)
                continue;

            // The _g1583 flag is the value each Convert method passes in the _g909 slot that
            // ConvertWithMethodSignatures fills with IsStatic. When it is set, the method joins
            // the type's member list with _g1587 as both counts.
            if(mInfo._g1583)
                refactoredType.Copyright_LorriVik_g1190.Add(new _g1194(methodName, false, false, hasReturnType, (mInfo._g1587 > 0), mInfo._g1587, mInfo._g1587, false, mInfo._g1199));

            // Void methods never reach membersAux, so ConvertMethodCall only sees methods that
            // return a value. Array-returning methods and ToString are also left out of _g1174.
            if (hasReturnType)
            {
                if (!methodInfo.ReturnType.IsArray && methodName != "ToString")
                    configurationLists._g1174(mInfo);
                membersAux._g1446(mInfo, methodName);
            }

            if (parameters.Length > 0)
            {
                try
                {
                    // A method gets a signature entry only when at least one parameter is ref,
                    // out, optional or flagged by _g744.
                    if (paramHasRefBehaviour)
                    {
                        //remove signatures that clash with auto-generated variants created for optional and out/ref params:
                        if (addConvertFirst && _g1368._g1372(methodName, "To"))
                            continue;

                        // Compares this method with every other overload that has the same name
                        // and parameter count. At each position flagged in paramIsRef, a
                        // difference in the out or ref flags counts as a clash. For example, with
                        // Foo(int, out int) and Foo(int, ref int), position 1 differs, so neither
                        // overload is recorded.
                        bool skip = false;
                        for (int j = 0; j < methods.Length; j++)
                        {
                            if (j == i || _g551._g584(methods[j]) || methods[j].Name != methodInfo.Name)
                                continue;

                            System.Reflection.ParameterInfo[] parameters2 = methods[j].GetParameters();
                            if (parameters2.Length != parameters.Length)
                                continue;

                            for (int p = 0; p < parameters.Length; p++)
                            {
                                if (!paramIsRef[p])
                                    continue;

                                bool isParamOut, isParamRef;
                                _g551.Copyright_LorriVik_g595(parameters2[p], out isParamOut, out isParamRef);
                                if (methodParameters[p].Copyright_LorriVik_g1875 != isParamOut || methodParameters[p]._g1876 != isParamRef)
                                {
                                    skip = true;
                                    break;
                                }
                            }
                            if (skip)
                                break;
                        }

                        // A signature is created only when no clash was found; it is stored under
                        // the method name for ConvertWithMethodSignatures.
                        if (!skip)
                        {
                            var methodSignature = new MethodSignature(methodName, javatypename, type.IsGenericType, hasReturnType, methodInfo.IsStatic, parameters.Length, methodParamCount, methodParameters);
                            methodSignaturesAux._g1446(methodSignature, methodName);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        // Interfaces are skipped here. This block contains both the field loop and the delegate
        // container check.
        if (!type.IsInterface)
        {
            foreach (FieldInfo fieldInfo in type.GetFields(_g551.Copyright_LorriVik_g580))
            {
                // Special-name fields and fields rejected by _g585 are skipped.
                if (fieldInfo.IsSpecialName || _g551.Copyright_LorriVik_g585(fieldInfo))
                    continue;

                if (!isMsCorLib && _g551._g571(fieldInfo.Name))
                    continue;

                string fieldName;
                if (Copyright_LorriVik_g880._g892(fieldInfo.Name) || CSharpToJavaConverter.Utility.Identifier.IsJavaReservedWord(fieldInfo.Name))
                    fieldName = "@" + fieldInfo.Name;
                else
                    fieldName = fieldInfo.Name;

                string fieldParentTypeName;
                string fieldParentTypeJavaName;
                string fieldTypeArgument = "";
                _g551.Copyright_LorriVik_g570(fieldInfo.FieldType, out fieldParentTypeName, out fieldParentTypeJavaName, out fieldTypeArgument);

                bool isProtected = fieldInfo.IsFamily;

                int retTypeGenericArgPos = fieldInfo.FieldType.IsGenericParameter ? fieldInfo.FieldType.GenericParameterPosition : -1;

                var returnType = new GenericTypeIndexes(-1, -1, retTypeGenericArgPos, -1);

                var mInfo = new Copyright_LorriVik_g1580(_g1501.Fields, fieldName, fieldParentTypeName, isProtected, fieldInfo.IsStatic, javatypename, type.IsGenericType, false, typeNamespace, fieldParentTypeJavaName, fieldTypeArgument, null, returnType, false, isMsCorLib);

                configurationLists.Copyright_LorriVik_g1175(refactoredTypeName, mInfo);

                if (isProtected)
                    continue;

                configurationLists._g1174(mInfo);

                // Follows the same rule as for methods: the field joins the type's member list
                // when _g1583 is set, with the second flag marking it as a field.
                if (mInfo._g1583)
                    refactoredType.Copyright_LorriVik_g1190.Add(new _g1194(fieldName, true, false, false, false, 0, 0, false, mInfo._g1199));

                // The first System.String adds no fields to fieldsAux, just as it adds no
                // properties to propertiesAux.
                if (!addStringFirst)
                    fieldsAux._g1446(mInfo, fieldName);
            }

            // A type counts as a delegate when _g588 reports MulticastDelegate as its container,
            // or when the refactoredTypeName parameter is Delegate itself. Names are grouped under
            // refactoredTypeName so that ContainsDelegate can find them.
            if (containerTypeName == "MulticastDelegate" ||  refactoredTypeName == "Delegate")
            {
                if (!delegateContainers.ContainsKey(refactoredTypeName))
                    delegateContainers.Add(refactoredTypeName, new List<string>());
                delegateContainers[refactoredTypeName].Add(javatypename);
            }
        }
    }

    /// <summary>
    /// This overload serves callers that need only the parameter list, such as the indexer path,
    /// and throws away the other outputs.
    /// </summary>
    private List<_g1874> ProcessParameters(System.Reflection.ParameterInfo[] parameters, Type[] methodTypeParameters, Type[] typeParameters)
    {
        int methodParamCount;
        List<bool> paramIsRef;
        List<string> paramTypeName;
        bool paramHasRefBehaviour;
        return ProcessParameters(parameters, methodTypeParameters, typeParameters, out methodParamCount, out paramIsRef, out paramTypeName, out paramHasRefBehaviour);
    }


    private List<_g1874> ProcessParameters(System.Reflection.ParameterInfo[] parameters, Type[] methodTypeParameters, Type[] typeParameters, out int methodParamCount, out List<bool> paramIsRef, out List<string> paramTypeName, out bool paramHasRefBehaviour)
    {
        // Counts only non-optional parameters, which gives the required count. For example, (int
        // a, int b = 0) gives 1 required out of 2.
        methodParamCount = 0;

        // Null input returns null for every list output and false for the ref flag. Indexers pass
        // this null through as the parameter list of the member-info object.
        if (parameters == null)
        {
            paramIsRef = null;
            paramTypeName = null;
            paramHasRefBehaviour = false;
            return null;
        }

        paramIsRef = new List<bool>();
        paramTypeName = new List<string>();
        paramHasRefBehaviour = false;

        List<_g1874> methodParams = new List<_g1874>();

        foreach (System.Reflection.ParameterInfo paramInfo in parameters)
        {
            if (!paramInfo.IsOptional)
                methodParamCount++;

            bool isParamRef;
            string typeName;
            _g1874 param = ProcessParameter(paramInfo, methodTypeParameters, typeParameters, out isParamRef, out typeName);

            paramIsRef.Add(isParamRef);
            paramTypeName.Add(typeName);

            // The ref flag is set as soon as any single parameter was reported as ref-like by
            // ProcessParameter.
            if (isParamRef)
                paramHasRefBehaviour = true;

            methodParams.Add(param);
        }

        return methodParams;
    }

    private _g1874 ProcessParameter(System.Reflection.ParameterInfo paramInfo, Type[] methodTypeParameters, Type[] typeParameters, out bool isRef, out string typeName)
    {
        isRef = false;

        string paramTypeName;
        // Type.ToString writes nested types with + and by-ref types with a trailing &. Both are
        // normalised here, so Outer+Inner& becomes Outer.Inner. Generic parameter types go through
        // _g568 first.
        if (paramInfo.ParameterType.IsGenericType)
            paramTypeName = _g551._g568(paramInfo.ParameterType.ToString().Replace('+', '.')).TrimEnd('&');
        else
            paramTypeName = paramInfo.ParameterType.ToString().Replace('+', '.').TrimEnd('&');

        typeName = paramTypeName;

        string javaParamTypeName;
        string csTypeName, typeJavaArgument;
        // The outputs come back in the same order the property and method code uses for parent
        // type name, Java name and type argument.
        _g551.Copyright_LorriVik_g570(paramInfo.ParameterType, out javaParamTypeName, out csTypeName, out typeJavaArgument);

        int paramGenericArgPos, paramGenericArgTypePos, paramMethodGenericArgPos, paramMethodGenericArgTypePos;
        // _g744 also supplies the four generic position indexes for this parameter. When it
        // returns true, the parameter is treated as ref-like, just like out, ref and optional
        // parameters.
        if (_g739._g744(paramInfo, javaParamTypeName, csTypeName, typeJavaArgument, methodTypeParameters, typeParameters, out paramGenericArgPos, out paramGenericArgTypePos, out paramMethodGenericArgPos, out paramMethodGenericArgTypePos))
            isRef = true;

        var paramReturnType = new GenericTypeIndexes(paramGenericArgPos, paramGenericArgTypePos, paramMethodGenericArgPos, paramMethodGenericArgTypePos);

        bool isParamOut, isParamRef;
        _g551.Copyright_LorriVik_g595(paramInfo, out isParamOut, out isParamRef);

        if (isParamRef || isParamOut)
            isRef = true;

        string defValue = "";
        // Optional parameters count as ref-like as well, which puts their method into
        // methodSignaturesAux so that missing arguments can be filled from the default value given
        // by _g574.
        if (paramInfo.IsOptional)
        {
            isRef = true;
            defValue = _g551._g574(paramInfo);
        }

        return new _g1874(paramInfo.Name, isParamOut, isParamRef, defValue, javaParamTypeName, typeJavaArgument, csTypeName, paramReturnType, (Copyright_LorriVik_g1895)null);
    }


    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a method with the specified signature.
    ///</summary>
    ///<param name="javatypename">The Java name of the method's parent type name.</param>
    ///<param name="methodName">The name of the method.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a method with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsMethod(string javatypename, string methodName)
    {
        // Looks a method name up under a parent type's Java name, using the tables filled by
        // AddTypesToLists.
        return configurationLists._g68(javatypename, methodName);
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a delegate with the specified name.
    ///</summary>
    ///<param name="typeName">The name of the delegate.</param>
    ///<returns>true if any of the types in this mscorlib variant includes a delegate with the specified name. 
    ///Otherwise, false.</returns>
    internal bool ContainsDelegate(string typeName)
    {
        // _g1288 turns the requested name into a container key. A match is either exact equality
        // with a stored name or a _g1159 comparison against it.
        string delegateClassName = Copyright_LorriVik_g1270._g1288(typeName);

        if (delegateContainers.ContainsKey(delegateClassName))
        {
            foreach (var name in delegateContainers[delegateClassName])
            {
                if (name == typeName || Copyright_LorriVik_g1155._g1159(typeName, name))
                    return true;
            }
        }
        return false;
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a property or method with the specified signature.
    ///</summary>
    ///<param name="propertyOrMethodName">The name of the property or method.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a property or method with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsPropertyOrMethod(string propertyOrMethodName)
    {
        // The same check without a parent type: true if any recorded type has a property or method
        // with this name.
        return configurationLists._g81(propertyOrMethodName);
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a property or method with the specified signature.
    ///</summary>
    ///<param name="name">The Java name of the property or method's parent type name.</param>
    ///<param name="methodName">The name of the method.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a property or method with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsPropertyOrMethod(string name, string methodName)
    {
        return configurationLists._g82(name, methodName);
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a property with the specified signature.
    ///</summary>
    ///<param name="propertyName">The name of the property.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a property with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsProperty(string propertyName)
    {
        return configurationLists._g83(propertyName);
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a property with the specified signature.
    ///</summary>
    ///<param name="name">The Java name of the property's parent type name.</param>
    ///<param name="propertyName">The name of the property.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a property with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsProperty(string name, string propertyName)
    {
        return configurationLists._g84(name, propertyName);
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a field with the specified signature.
    ///</summary>
    ///<param name="fieldName">The name of the field.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a field with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsField(string fieldName)
    {
        return configurationLists.Copyright_LorriVik_g85(fieldName);
    }

    ///<summary>
    ///Checks whether any of the types in this mscorlib variant includes a field with the specified signature.
    ///</summary>
    ///<param name="name">The Java name of the field's parent type name.</param>
    ///<param name="fieldName">The name of the field.</param>
    ///<returns>true if the any of the types in this mscorlib variant includes a field with the specified signature. 
    ///Otherwise, false.</returns>
    internal bool ContainsField(string name, string fieldName)
    {
        return configurationLists._g72(name, fieldName);
    }

    ///<summary>
    ///Gets the field information for the specified signature.
    ///</summary>
    ///<param name="name">The Java name of the field's parent type name.</param>
    ///<param name="fieldName">The name of the field.</param>
    internal List<_g523> getFieldInfo(String name, String fieldName)
    {
        return configurationLists._g73(name, fieldName);
    }

    internal List<_g523> getFieldInfo(String name)
    {
        // This overload returns the field entries for a name without a field filter; its parameter
        // has the same meaning as the two-argument form above.
        return configurationLists._g74(name);
    }

    internal List<string> PrimitiveEquatables
    {
        get { return primitiveEquatables; }
    }


    internal bool IsInterface(string typeName)
    {
        // TypeHierarchy resolves the name against the interface map built by ProcessType, which is
        // keyed by Java name and holds one list per name.
        return TypeHierarchy.IsInterface(typeName, interfaces);
    }

    internal bool ConvertWithMethodSignatures(ref string line, StringBuilder sLine, List<String> argsList, ref int indexA, bool blank, string qualifier, Dictionary<string, int> tempVariables, string originalLine, string methodName, int version)
    {
        bool madeChanges = false;
        // Candidates come only from methods stored in methodSignaturesAux, that is, methods with
        // ref-like parameters and no overload clash.
        List<MethodSignature> methodSignatures = methodSignaturesAux._g1447(methodName);
        if (methodSignatures != null)
        {
            foreach (var methodSignature in methodSignatures)
            {
                // _g909 starts searching at version - 1. The candidate applies only when the match
                // lands exactly on version and has non-empty arguments, and the first candidate
                // that applies ends the loop.
                int currPos = _g908._g909(line, methodSignature.Name, VariableScope.Global, version - 1, methodSignature.IsStatic, methodSignature.TypeName, methodSignature.IsGeneric, "", false, out string methodArguments, out _, qualifier, out _, out _, methodSignature.Options, false, blank, isMsCorLib ? CodeOrigin.MsCorLib : CodeOrigin.ReferencedAssembly);
                if (currPos == version && methodArguments.Length != 0)
                {
                    MakeMethodSignatureChanges(ref line, currPos, methodSignature.Name, methodArguments, methodSignature, sLine, argsList, ref indexA, false, tempVariables, ref madeChanges);

                    // TrimStart with an empty array trims white space. When arguments were
                    // rewritten and the line begins with the _g1724 keyword constant and a space,
                    // the return statement is converted too.
                    if (madeChanges && _g1368._g1372(line.TrimStart(new char[] { }), _g1724.Copyright_LorriVik_g1780 + " "))
                        ConversionHelper.ConvertReturnStatement(ref line, argsList, ref indexA, originalLine);

                    // Returns true once a signature has matched, even when
                    // MakeMethodSignatureChanges left the line unchanged.
                    return true;
                }
            }
        }
        return false;
    }

    private void MakeMethodSignatureChanges(ref string line, int argsBeginPos, string methodName, string methodArguments, MethodSignature methodSignature, StringBuilder sLine, List<String> argsList, ref int indexA, bool blank, Dictionary<string, int> tempVariables, ref bool madeChanges)
    {
        string preceding;
        // Finds the opening parenthesis of the call's arguments and the text before the call name,
        // which is later handed to _g739._g742. A result of -1 leaves the line unchanged.
        int argsStart = Copyright_LorriVik_g1270.Copyright_LorriVik_g1275(line, argsBeginPos, methodName, out preceding);
        if (argsStart == -1)
            return;

        string argsString = Copyright_LorriVik_g125._g126(line, argsStart, _g124.Round);
        // Splits the text between the parentheses on commas using _g1378._g1411 and trims each
        // piece.
        string[] args = _g1378._g1411(argsString, ',');
        for (int i = 0; i < args.Length; i++)
            args[i] = args[i].Trim();

        bool setParams = false, defaultParamsUsed = false;
        // && binds tighter than ||, so the test reads: no arguments while parameters exist, or
        // fewer arguments than parameters. Filling happens only in that case.
        if (argsString.Length == 0 && methodSignature.ParamCount > 0 || args.Length < methodSignature.ParamCount)//setting empty default args to default values
        {
            bool rebuild = false;
            // The array is rebuilt once at the full parameter count, keeping the arguments already
            // present. Every parameter flagged _g1877 whose slot is empty or missing gets its
            // _g1878 value. For example, with three parameters and the call Foo(a, b), slot 2
            // receives the stored default.
            for (int i = 0; i < methodSignature.Parameters.Count; i++)//Check if we're handling a method with default params in C#
            {
                if (methodSignature.Parameters[i]._g1877)
                {
                    if (!rebuild)
                    {
                        rebuild = true;
                        string[] newArgs = new string[methodSignature.ParamCount];
                        if(args != null)
                            System.Array.Copy(args, newArgs, args.Length);
                        args = newArgs;
                    }

                    if (args[i] == null || args[i].Length == 0)
                        args[i] = methodSignature.Parameters[i]._g1878;
                    setParams = true;
                    defaultParamsUsed = true;
                }
            }
        }

        if (argsString.Length > 0 || defaultParamsUsed)
        {
            // Out/ref rewriting runs only for non-mscorlib signatures and only when the argument
            // count equals the parameter count exactly.
            if (args.Length == methodSignature.ParamCount && !isMsCorLib && methodSignature.Parameters != null)
            {
                //turn args into tempRefs
                for (int i = 0; i < methodSignature.Parameters.Count; i++)
                {
                    // Only parameters with the out or ref flag are rewritten. Arguments that
                    // already start with tempRef_ were converted earlier and are skipped.
                    if (methodSignature.Parameters[i].Copyright_LorriVik_g1875 || methodSignature.Parameters[i]._g1876)
                    {
                        if (_g1368._g1372(args[i], "tempRef_"))
                            continue;

                        // The out/ref keyword prefix, taken from the two _g1724 constants followed
                        // by a space, is stripped. An argument with neither prefix is left as it
                        // is.
                        if (_g1368._g1372(args[i], _g1724._g1778 + " "))
                            args[i] = args[i].Substring(_g1724._g1778.Length + 1);
                        else if (_g1368._g1372(args[i], _g1724.Copyright_LorriVik_g1770 + " "))
                            args[i] = args[i].Substring(_g1724.Copyright_LorriVik_g1770.Length + 1);
                        else
                            continue;
                     
                        string changedArg = args[i];

                        string lookupTypename = methodSignature.Parameters[i]._g546;
                        string typejavaArgument = methodSignature.Parameters[i]._g1172;
                        string methodParentTypeName = methodSignature.Parameters[i]._g1503;
                        // _g742 can adjust the parameter's type parts using the preceding text and
                        // the call's arguments. The three parts are then joined into the full type
                        // string passed to _g1608.
                        _g739._g742(false, preceding, methodSignature.Parameters[i].Copyright_LorriVik_g1590, methodArguments, ref lookupTypename, ref typejavaArgument, ref methodParentTypeName);

                        int refStart = 0;
                        Copyright_LorriVik_g1605._g1608(ref changedArg, args[i], lookupTypename + typejavaArgument + methodParentTypeName, ref line, ref refStart, sLine, argsList, ref indexA, tempVariables, ref madeChanges);

                        args[i] = changedArg;
                        setParams = true;

                    }
                }
            }
        }
        // The argument list is rebuilt only when a value was filled in or rewritten. It is joined
        // with ", " and written over the original argument text, so Foo(x,y) becomes Foo(x, y).
        if (setParams)
        {
            string newArgs = "";
            for (int i = 0; i < args.Length; i++)
            {
                newArgs += args[i];

                if (i < args.Length - 1)
                    newArgs += ", ";
            }

            _g1378.Copyright_LorriVik_g1405(ref line, argsStart + 1, argsString.Length, newArgs);
        }
    }

    internal bool ConvertPropertyCall(ref string line, bool blank, string qualifier, StringBuilder sLine, List<String> argsList, ref int indexA, string memberName, int version)
    {
        // Candidates come from propertiesAux: non-protected, non-indexer properties, excluding
        // those of the first String type.
        List<Copyright_LorriVik_g1580> methodInfos = propertiesAux._g1447(memberName);

        if (methodInfos != null)
        {
            foreach (Copyright_LorriVik_g1580 methodInfo in methodInfos)
            {
                int currPos = _g908._g909(line, methodInfo._g524, VariableScope.Global, version - 1, methodInfo._g1583, methodInfo.Copyright_LorriVik_g1170, methodInfo._g1584, "", true, out string methodArguments, out _, qualifier, out int methodArgsBeginPos, out int methodArgCount, noArgumentOptions, false, blank, isMsCorLib ? CodeOrigin.MsCorLib : CodeOrigin.ReferencedAssembly);
                // The first candidate found exactly at version is applied and the method returns
                // true, whether or not its _g1592 member triggered a further conversion.
                if (currPos == version)
                {
                    _g1049._g1059(ref line, methodInfo._g524, ref methodArgsBeginPos, ref currPos, ref methodArgCount, methodArguments, methodInfo._g1592 != null ? methodInfo._g1592._g1814 : null, argsList, ref indexA, sLine, _g193._g219(line));

                    MemberConversion.ConvertPropertyAccess(ref line, methodInfo._g524, currPos, true, methodInfo._g1586, methodInfo._g1592 != null && methodInfo._g1592._g1821, ref methodArgCount);

                    // This is a to-string case only when _g1586 is set and the text at the match
                    // starts with the _g1724 prefix constant followed by the property name.
                    bool isToStringConversion = methodInfo._g1586 && _g1368._g1372(line.Substring(currPos), _g1724._g1782 + methodInfo._g524);

                    if (methodInfo._g1592 != null)
                    {
                        if (isToStringConversion)
                        {
                            string preceding = _g1724._g1782 + methodInfo._g524;
                            // The decimal and BigInteger branches differ only in their last call.
                            // Each finds preceding + "(" with _g1413, accepts the position only if
                            // _g782._g789 allows it, locates the matching closing parenthesis, and
                            // converts the span running from the start found by _g1375 to just
                            // after that parenthesis.
                            if (methodInfo._g1592.Copyright_LorriVik_g1825)
                            {
                                int input1Pos = _g1378._g1413(line, preceding + "(", 0, false, true);
                                if (input1Pos > -1 && _g782._g789(line, input1Pos))
                                {
                                    string operatorsBefore = Copyright_LorriVik_g1270._g1303(line, input1Pos - 1, OperatorPrecedence.None);
                                    int parenIndex = _g1368._g1376(line, '(', input1Pos);
                                    int parenClosingIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, parenIndex, _g124.Round);
                                    if (parenClosingIndex > -1)
                                    {
                                        int methodArgsPos = parenClosingIndex + 1;
                                        int parenStart = _g1368.Copyright_LorriVik_g1375(line, operatorsBefore, input1Pos);
                                        _g462.ConvertDecimalVariable(ref line, preceding, true, ref parenStart, ref methodArgsPos);
                                    }
                                }
                            }
                            else if (methodInfo._g1592._g1826)
                            {
                                int input1Pos = _g1378._g1413(line, preceding + "(", 0, false, true);
                                if (input1Pos > -1 && _g782._g789(line, input1Pos))
                                {
                                    string operatorsBefore = Copyright_LorriVik_g1270._g1303(line, input1Pos - 1, OperatorPrecedence.None);
                                    int parenIndex = _g1368._g1376(line, '(', input1Pos);
                                    int parenClosingIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, parenIndex, _g124.Round);
                                    if (parenClosingIndex > -1)
                                    {
                                        int methodArgsPos = parenClosingIndex + 1;
                                        int parenStart = _g1368.Copyright_LorriVik_g1375(line, operatorsBefore, input1Pos);
                                        _g462.ConvertBigIntegerVariable(ref line, preceding, true, ref parenStart, ref methodArgsPos);
                                    }
                                }
                            }
                            else if (methodInfo._g1592._g1821)
                            {
                                // For the third flag of _g1592, the zero-argument enum constructor
                                // form is converted instead.
                                Java_Target.TargetSnippets.ConvertEnumConstructorZero(ref line, preceding, methodInfo._g1592._g1803);
                            }
                        }
                        else
                        {
                            // A property access that is not a to-string case goes to _g1592's own
                            // conversion routine, with true passed in the third argument.
                            methodInfo._g1592.Copyright_LorriVik_g1860(ref line, methodArguments, true, ref methodArgsBeginPos, ref methodArgCount, "", methodInfo._g1583, argsList, ref indexA, sLine, out bool madeChanges);
                        }
                    }
                    return true;
                }
            }
        }
        return false;
    }

    internal bool ConvertMethodCall(ref String line, bool blank, string qualifier, StringBuilder sLine, List<String> argsList, ref int indexA, String memberName, int version)
    {
        // membersAux holds non-protected indexers and methods that return a value. Entries without
        // a _g1592 member have nothing to apply and are skipped.
        List<Copyright_LorriVik_g1580> properties = membersAux._g1447(memberName);

        if (properties != null)
        {
            foreach (Copyright_LorriVik_g1580 property in properties)
            {
                if (property._g1592 != null)
                {
                    int currPos = _g908._g909(line, property._g524, VariableScope.Global, version - 1, property._g1583, property.Copyright_LorriVik_g1170, property._g1584, "", false, out string propertyArguments, out string startTag, qualifier, out int propertyArgsPos, out int propertyArgCount, property._g1591, false, blank, isMsCorLib ? CodeOrigin.MsCorLib : CodeOrigin.ReferencedAssembly);
                    if (currPos == version)
                    {
                        // When the candidate's options set _g901, _g909 supplied no start tag and
                        // _g1587 is positive, _g741 builds the start tag from the line.
                        if (property._g1591._g901 && startTag.Length == 0 && property._g1587 > 0)
                            startTag = _g739._g741(line, currPos, propertyArgCount, property._g1588);

                        property._g1592.Copyright_LorriVik_g1860(ref line, propertyArguments, true, ref propertyArgsPos, ref propertyArgCount, startTag, property._g1583, argsList, ref indexA, sLine, out bool isToStringConversion);

                        return true;
                    }
                }
            }
        }

        return false;
    }

    internal bool ConvertFieldAccess(ref string line, bool blank, string qualifier, StringBuilder sLine, List<String> argsList, ref int indexA, string memberName, int version)
    {
        // fieldsAux holds non-protected fields, excluding those of the first String type. The
        // lookup goes through the _g910 variant of _g909, which takes no options argument.
        List<Copyright_LorriVik_g1580> properties = fieldsAux._g1447(memberName);

        if (properties != null)
        {
            foreach (Copyright_LorriVik_g1580 property in properties)
            {
                if (property._g1592 != null)
                {
                    if (_g908.Copyright_LorriVik_g910(line, property._g524, VariableScope.Global, version - 1, property._g1583, property.Copyright_LorriVik_g1170, property._g1584, "", out string propertyArguments, qualifier, out int propertyArgsPos, out int propertyArgCount, false, blank, isMsCorLib ? CodeOrigin.MsCorLib : CodeOrigin.ReferencedAssembly) == version)
                    {
                        // Fields use the same conversion routine as properties and methods, but
                        // with false in the third argument instead of true.
                        property._g1592.Copyright_LorriVik_g1860(ref line, propertyArguments, false, ref propertyArgsPos, ref propertyArgCount, "", property._g1583, argsList, ref indexA, sLine, out bool isToStringConversion);

                        return true;
                    }
                }
            }
        }

        return false;
    }

    internal bool TryGetTypeMembers(string typeName, int typeArgCount, out List<_g1194> typeMembers)
    {
        // The type record is looked up by the same name and arity key used when it was created.
        // Its member list holds only the static properties and the members flagged _g1583 added by
        // AddTypesToLists.
        var type = configurationLists._g274(typeName, typeArgCount);
        if (type != null)
        {
            typeMembers = type.Copyright_LorriVik_g1190;
            return true;
        }

        typeMembers = null;
        return false;
    }

    internal bool IsKnownNamespaceType(string orig, string namespaceName, string typeName)
    {
        return configurationLists._g1187(orig, namespaceName, typeName, isMsCorLib);
    }

    internal bool ResolveNestedType(string orig, string namespacev, string nestedTypev, ref String typeName, bool strict)
    {
        // Passes through to configurationLists. The ref typeName argument can be replaced by the
        // resolved name.
        return configurationLists._g114(orig, namespacev, nestedTypev, ref typeName,  strict);
    }

    internal bool ResolveMember(string typej, string method, ref String typeSub, string scope, out bool isStatic)
    {
        return configurationLists._g102(typej, method, ref typeSub, scope, out isStatic);
    }

    internal bool ResolveMember(string typej, string method, ref String typeSub, string scope, out bool isStatic, out string typeArgument)
    {
        return configurationLists._g102(typej, method, ref typeSub, scope, out isStatic, out typeArgument);
    }

    internal bool IsKnownType(string javaName, int genericCount)
    {
        // Generic count 0 selects the non-generic entry, so List and List with one type argument
        // are separate keys.
        return configurationLists._g118(javaName, genericCount);
    }

    internal bool IsKnownType(string javaName, int genericCount, out string nestedTypej)
    {
        return configurationLists._g118(javaName, genericCount, out nestedTypej);
    }

    internal string GetTypeName(string javaName, int genericCount)
    {
        return configurationLists._g104(javaName, genericCount);
    }

    internal bool ResolveMemberType(string key, string member, ref String typeSub, string scope, out string lookupTypename, out string typejavaArgument, out string parentTypeName,  bool strict)
    {
        return configurationLists._g116(key, member, ref typeSub, scope, out lookupTypename, out typejavaArgument, out parentTypeName, strict);
    }

    internal bool ResolveMemberOwner(string key, string member, ref String typeSub, string scope,  bool strict)
    {
        return configurationLists._g103(key, member, ref typeSub, scope,  strict);
    }

    // Other names the callers use for the members above.
    internal string _g1601 => coreAssemblyName;
    internal void _g1599(Assembly customMscorlib) => SetCustomMscorlib(customMscorlib);
    internal void _g1603() => LoadTypes();
    internal void _g1604() => LoadMembers();
    // The same members under the names the framework type map (_g54.cs) calls them by.
    internal void _g1897(Assembly customMscorlib) => SetCustomMscorlib(customMscorlib);
    internal bool _g1898 => IsIncludedInCustomMscorlib;
    internal string _g1899 => CoreAssemblyName;
    internal string Copyright_LorriVik_g1900 => AssemblyLocation;
    internal void _g1901() => LoadTypes();
    internal void _g1902() => LoadMembers();
    /// <summary>
    /// These alias numbers do not correspond to the configurationLists members of the same name.
    /// For example, _g82 here is the one-argument ContainsPropertyOrMethod, which calls
    /// configurationLists._g81, and _g84 here calls configurationLists._g83.
    /// </summary>
    internal bool _g68(string javatypename, string methodName) => ContainsMethod(javatypename, methodName);
    internal bool _g72(string name, string fieldName) => ContainsField(name, fieldName);
    internal List<_g523> _g73(string name, string fieldName) => getFieldInfo(name, fieldName);
    internal List<_g523> _g74(string name) => getFieldInfo(name);
    internal bool _g82(string propertyOrMethodName) => ContainsPropertyOrMethod(propertyOrMethodName);
    internal bool _g83(string name, string methodName) => ContainsPropertyOrMethod(name, methodName);
    internal bool _g84(string propertyName) => ContainsProperty(propertyName);
    internal bool _g86(string name, string propertyName) => ContainsProperty(name, propertyName);
    internal bool _g87(string typeName) => ContainsDelegate(typeName);
    internal bool _g89(string fieldName) => ContainsField(fieldName);
    internal bool _g94(string typeName) => IsInterface(typeName);
    internal bool _g106(string typej, string method, ref String typeSub, string scope, out bool isStatic) => ResolveMember(typej, method, ref typeSub, scope, out isStatic);
    internal bool _g106(string typej, string method, ref String typeSub, string scope, out bool isStatic, out string typeArgument) => ResolveMember(typej, method, ref typeSub, scope, out isStatic, out typeArgument);
    internal bool _g108(string key, string member, ref String typeSub, string scope, bool strict) => ResolveMemberOwner(key, member, ref typeSub, scope, strict);
    internal string _g109(string javaName, int genericCount) => GetTypeName(javaName, genericCount);
    internal bool _g111(string typeName, int typeArgCount, out List<_g1194> typeMembers) => TryGetTypeMembers(typeName, typeArgCount, out typeMembers);
    internal List<string> _g112 => PrimitiveEquatables;
    internal bool _g119(ref string line, StringBuilder sLine, List<String> argsList, ref int indexA, bool blank, string qualifier, Dictionary<string, int> tempVariables, string originalLine, string methodName, int version) => ConvertWithMethodSignatures(ref line, sLine, argsList, ref indexA, blank, qualifier, tempVariables, originalLine, methodName, version);
    internal bool _g122(ref string line, bool blank, string qualifier, StringBuilder sLine, List<String> argsList, ref int indexA, string memberName, int version) => ConvertPropertyCall(ref line, blank, qualifier, sLine, argsList, ref indexA, memberName, version);
    internal bool _g123(ref String line, bool blank, string qualifier, StringBuilder sLine, List<String> argsList, ref int indexA, String memberName, int version) => ConvertMethodCall(ref line, blank, qualifier, sLine, argsList, ref indexA, memberName, version);
    internal bool _g128(string orig, string namespacev, string nestedTypev, ref String typeName, bool strict) => ResolveNestedType(orig, namespacev, nestedTypev, ref typeName, strict);
    internal bool _g129(string orig, string namespaceName, string typeName) => IsKnownNamespaceType(orig, namespaceName, typeName);
    internal bool _g131(string key, string member, ref String typeSub, string scope, out string lookupTypename, out string typejavaArgument, out string parentTypeName, bool strict) => ResolveMemberType(key, member, ref typeSub, scope, out lookupTypename, out typejavaArgument, out parentTypeName, strict);
    internal bool _g133(string javaName, int genericCount) => IsKnownType(javaName, genericCount);
    internal bool _g133(string javaName, int genericCount, out string nestedTypej) => IsKnownType(javaName, genericCount, out nestedTypej);
    // The type of the member an expression names, whole (name, type arguments and array suffix); empty when not found.
    internal string Copyright_LorriVik_g130(string key, string member, ref String typeSub, string scope, bool strict)
    {
        string lookupTypename, typejavaArgument, parentTypeName;
        // The three resolved parts are joined in order with no separator. An unresolved member
        // gives an empty string rather than null.
        if (ResolveMemberType(key, member, ref typeSub, scope, out lookupTypename, out typejavaArgument, out parentTypeName, strict))
            return lookupTypename + typejavaArgument + parentTypeName;
        return "";
    }

    /// <summary>
    /// Immutable record of one method with ref-like parameters. Name and TypeName locate the call
    /// through _g909, and ParamCount with Parameters drive default filling and out/ref rewriting.
    /// </summary>
    private class MethodSignature
    {
        internal string Name;
        internal string TypeName;
        internal bool IsGeneric;
        internal bool HasReturnType;
        internal bool IsStatic;
        internal int ParamCount;
        internal int RequiredParamCount;
        internal List<_g1874> Parameters;
        internal CommentMessageWithNodeInfo Options;

        internal MethodSignature(string name, string typeName, bool isGeneric, bool hasReturnType, bool isStatic, int paramCount, int requiredParamCount, List<_g1874> parameters)
        {
            Name = name;
            TypeName = typeName;
            IsGeneric = isGeneric;
            HasReturnType = hasReturnType;
            IsStatic = isStatic;
            ParamCount = paramCount;
            RequiredParamCount = requiredParamCount;
            Parameters = parameters;
            // Options are built once from the signature. For example, bool Foo(int a, out int b,
            // int c = 0) gives a return type, a parameter flag, ParamCount 3 and
            // RequiredParamCount 2.
            Options = new CommentMessageWithNodeInfo(HasReturnType, false, false, (ParamCount > 0), ParamCount, RequiredParamCount, false);
        }
    }
}
