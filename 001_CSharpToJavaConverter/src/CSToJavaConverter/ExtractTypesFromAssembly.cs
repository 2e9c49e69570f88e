/*
 * Reads the public types of a .NET assembly through reflection and records them, with their
 * properties, indexers, methods and fields, in a DeclarationInjectorNamespace registry and in
 * several lookup tables that the converter queries while rewriting C# source text toward Java.
 * ExtractPublicTypes registers each exported type and its kind. ExtractPublicMethods walks the
 * same types again to register members, equality operators, delegate types and the out, ref and
 * optional parameter layouts of public methods. The query methods mostly forward to the registry,
 * while the *_ConstructorExpandsOK methods and ApplyArgumentAttributesToReadableMethod find a
 * member reference at a given position in the text passed by reference and rewrite it in place.
 * All table entries this class adds come from the two Extract calls, so those are expected to run
 * before the lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace CSToJavaConverter
{
  /// <summary>
  /// Holds the reflection data for one assembly, plus the rewriting helpers that use it. One
  /// instance covers one assembly, identified by Name.
  /// </summary>
  internal class ExtractTypesFromAssembly
  {
    /// <summary>
    /// True when built from an Assembly object; otherwise Utility.ExtendName decides. When true,
    /// strict-exclusion filtering is skipped and extraction errors are not logged. Optional
    /// parameters are not recorded, out/ref argument rewriting is disabled, and identifier searches
    /// use LanguageIndex.Java instead of LanguageIndex.CPlus.
    /// </summary>
    private bool _skipStrictExtension;
    private Assembly _assembly;
    private string _fullName;
    private string _name;
    /// <summary>
    /// Set only by the name-based constructor. When true, ExtractPublicMethods also registers
    /// members under the encoded name from Utility.TryGetInternalName, and RegisterMembers receives
    /// it as well.
    /// </summary>
    private bool _intermediate;
    private DeclarationInjectorNamespace _injectorNamespace = new DeclarationInjectorNamespace();
    /// <summary>
    /// The three readable-member tables receive only non-protected members. The field table gets
    /// fields, the property table gets non-indexer properties, and the method table gets indexers
    /// and methods with a non-void return type.
    /// </summary>
    private MemberInjectorDictionary<ReadableMember> _injector_ReadableField = new MemberInjectorDictionary<ReadableMember>();
    private MemberInjectorDictionary<ReadableMember> _injector_ReadableProperty = new MemberInjectorDictionary<ReadableMember>();
    private MemberInjectorDictionary<ReadableMember> _injector_ReadableMethod = new MemberInjectorDictionary<ReadableMember>();
    /// <summary>
    /// _delegates is keyed by full type name and _delegateTypes by short type name. Values are
    /// stored as null because only the keys are read, in CheckSuperClassIsEventHandler.
    /// </summary>
    private Dictionary<string, string> _delegates = new Dictionary<string, string>();
    private Dictionary<string, string> _delegateTypes = new Dictionary<string, string>();
    /// <summary>
    /// Interface type names, each stored as both key and value. It is filled in ExtractTypesISV and
    /// read by CheckTypeIsObjectType.
    /// </summary>
    private Dictionary<string, string> _objectTypes = new Dictionary<string, string>();
    /// <summary>
    /// Full type names that declare op_Equality. Each name is added at most once.
    /// </summary>
    private List<string> _hasEqualityOperators = new List<string>();
    /// <summary>
    /// Per-method records of out, ref and optional parameter positions. They are added only for
    /// public methods whose overloads do not clash on those modifiers, and read back by
    /// ApplyArgumentAttributesToReadableMethod.
    /// </summary>
    private MemberInjectorDictionary<MethodArgumentAttributes> _targetMembersSubjectToApplicationOfOut = new MemberInjectorDictionary<MethodArgumentAttributes>();
    /// <summary>
    /// Built once and reused for every property lookup in
    /// ReadableProperty_Delegate_ConstructorExpandsOK. Method and attribute lookups build their own
    /// continuations from parameter counts instead.
    /// </summary>
    private ValidContinuations _propertyContinuations = new ValidContinuations(false, false, true, false, 0, 0);
    private ValidContinuations _methodContinuations = new ValidContinuations(true, false, false, false, 0, 0);

    /// <summary>
    /// Wraps an already loaded assembly. _intermediate stays false, so no encoded-name registration
    /// happens.
    /// </summary>
    internal ExtractTypesFromAssembly(Assembly assembly)
    {
      _skipStrictExtension = true;
      _assembly = assembly;
      _fullName = assembly.FullName;
      _name = assembly.GetName().Name;
    }

    /// <summary>
    /// Looks the assembly up by name. success is false when Utility.FindAssembly returns null, and
    /// in that case _fullName, _name and _intermediate keep their defaults, so Name returns null.
    /// </summary>
    internal ExtractTypesFromAssembly(string name, bool intermediate, out bool success)
    {
      _skipStrictExtension = Utility.ExtendName(name);
      _assembly = Utility.FindAssembly(name);
      if (_assembly != null)
      {
        _fullName = _assembly.FullName;
        _name = _assembly.GetName().Name;
        _intermediate = intermediate;
        success = true;
      }
      else
      {
        success = false;
      }
    }

    /// <summary>
    /// Short assembly name from AssemblyName.Name, or null when the name-based lookup failed.
    /// </summary>
    internal string Name
    {
      get { return _name; }
    }

    /// <summary>
    /// Registers each exported type through ExtractTypesISV. Returns false when there is no
    /// assembly or when any type throws. An exception stops the loop, but types registered before
    /// it stay in the tables.
    /// </summary>
    internal bool ExtractPublicTypes()
    {
      try
      {
        if (_assembly == null)
        {
          return false;
        }
        foreach (Type type in _assembly.GetExportedTypes())
        {
          ExtractTypesISV(type);
        }
      }
      catch (Exception ex)
      {
        // Errors are logged only in strict mode. The lenient mode returns false silently.
        if (!_skipStrictExtension)
        {
          Globals.logError("Could not extract types for " + _fullName + ".  Exception: " + ex.Message);
        }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Second pass over the exported types, filling member tables through PopulateTypeMembers. Any
    /// exception aborts the remaining types and returns false without logging.
    /// </summary>
    internal bool ExtractPublicMethods()
    {
      try
      {
        if (_assembly == null)
        {
          return false;
        }
        string typeName;
        string typeNamespace;
        string fullTypeName, fullDeclaringTypeName, declaringTypeNamespace, encodedTypeName, encodedFullTypeName;
        foreach (Type type in _assembly.GetExportedTypes())
        {
          if (!_skipStrictExtension && Utility.StrictExclusionIsNecessary(type.Name))
          {
            continue;
          }
          // An empty translated name means Utility could not map the type, so the type is skipped
          // entirely.
          Utility.CamelTypeName(type, out typeName, out fullTypeName);
          if (fullTypeName.Length == 0)
          {
            continue;
          }
          Utility.DeclaringTypeName(type, out fullDeclaringTypeName, out declaringTypeNamespace);
          typeNamespace = type.Namespace;
          // In intermediate mode a type with an internal encoding is registered twice: once under
          // the encoded names here, and once more under the plain names on the next line.
          if (_intermediate && Utility.TryGetInternalName(type, typeName, fullTypeName, out encodedTypeName, out encodedFullTypeName))
          {
            _injectorNamespace.RegisterRaw(encodedFullTypeName, encodedTypeName);
            PopulateTypeMembers(type, encodedTypeName, encodedFullTypeName, fullDeclaringTypeName, declaringTypeNamespace, typeNamespace);
          }
          PopulateTypeMembers(type, typeName, fullTypeName, fullDeclaringTypeName, declaringTypeNamespace, typeNamespace);
          // Type.GetProperties and GetMethods on an interface do not return members declared by
          // the interfaces it extends. Because of that, each base interface's members are
          // registered under this interface's own names.
          if (type.IsInterface)
          {
            // Interfaces need all of their base types to be registered
            foreach (Type baseInterface in type.GetInterfaces())
            {
              PopulateTypeMembers(baseInterface, typeName, fullTypeName, fullDeclaringTypeName, declaringTypeNamespace, typeNamespace);
            }
          }
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Registers one exported type as a raw namespace entry and then by kind. Enums get a name-only
    /// entry. Non-primitive value types and classes get their members registered. Interfaces are
    /// also added to _objectTypes. Every type that passes the exclusion and name checks is then
    /// passed to LibraryMapping under its namespace and the assembly's full name.
    /// </summary>
    private void ExtractTypesISV(Type type)
    {
      if (!_skipStrictExtension && Utility.StrictExclusionIsNecessary(type.Name))
      {
        return;
      }
      string className, translatedType;
      Utility.CamelTypeName(type, out className, out translatedType);
      if (translatedType.Length == 0)
      {
        return;
      }
      _injectorNamespace.RegisterRaw(translatedType, className);

      // Certain parts of the framework, such as enums, value types (like structs) and interfaces are tagged for 
      // special treatment.  We need those data to be stored in-line with the rest of the namespace.

      if (type.IsEnum)
      {
        _injectorNamespace.RegisterEnum(translatedType, className);
      }
      else if (type.IsValueType && !type.IsPrimitive)
      {
        _injectorNamespace.RegisterValueType(translatedType, className);
        _injectorNamespace.RegisterMembers(type, className, translatedType, _intermediate);
      }
      else if (type.IsInterface)
      {
        if (!_objectTypes.ContainsKey(translatedType))
        {
          _objectTypes.Add(translatedType, translatedType);
        }
        _injectorNamespace.RegisterMembers(type, className, translatedType, _intermediate);
      }
      else if (type.IsClass && className != "String")
      {
        _injectorNamespace.RegisterMembers(type, className, translatedType, _intermediate);
      }
      LibraryMapping.MapIndirectlyViaTypename(type.Namespace, className, _fullName);
    }

    /// <summary>
    /// Registers the properties, indexers, methods and fields of one type under typeName and
    /// fullTypeName. The same type object may be passed several times with different names, as for
    /// encoded names and base interfaces. Protected members go into the namespace registry but are
    /// kept out of the readable tables. Only public non-special methods can produce an out/ref
    /// attribute record.
    /// </summary>
    private void PopulateTypeMembers(Type type, string typeName, string fullTypeName, string fullDeclaringTypeName, string declaringTypeNamespace, string typeNamespace)
    {
      // Used only to skip properties named ItemOf on nested types.
      bool isNestedType = Utility.CheckTypeIsIfNested(fullTypeName);
      foreach (PropertyInfo property in type.GetProperties(Utility.CONSIDER_METHOD))
      {
        bool isIndexer = false;
        if (property.Name == "Item") //since CSharp compiler generates "Item" for indexers, we may use this to detect and special-case code generation
        {
          isIndexer = true;
        }
        else
        {
          if (isNestedType && property.Name == "ItemOf")
          {
            continue;
          }
        }
        // Properties without a getter (write-only) produce nothing, because
        // GetterMethodFromProperty returns null for them.
        if (_skipStrictExtension || !Utility.StrictExclusionIsNecessary(property.Name))
        {
          MethodInfo getter = Utility.GetterMethodFromProperty(property);
          if (getter != null)
          {
            string translatedType, arrayTranslatedType;
            string arrayFullTypeName = "";
            Utility.ProvideTranslatedTypes(property.PropertyType, out translatedType, out arrayTranslatedType, out arrayFullTypeName);
            // Static, protected and abstract status are taken from the getter, not from the
            // property itself. A protected-internal getter also counts as protected.
            bool isStatic = getter.IsStatic;
            bool isProtected = getter.IsFamily || getter.IsFamilyOrAssembly;
            if (isIndexer)
            {
              // Index parameters become the member's parameter list, so overload lookups can match
              // indexer arguments like method arguments.
              ParameterInfo[] indexParams = property.GetIndexParameters();
              if (indexParams != null)
              {
                // The last-but-one argument is the generic parameter position of the property
                // type, or -1 when the type is not a generic parameter. For example, a property of
                // type T on a class with one type parameter passes 0.
                ReadableMember readableIndexer = new ReadableMember(property.Name, translatedType, isProtected, isStatic, fullTypeName, property.CanWrite, typeNamespace, arrayTranslatedType, arrayFullTypeName, CreateMemberInputParamInfoList(indexParams), property.PropertyType.IsGenericParameter ? property.PropertyType.GenericParameterPosition : -1, _skipStrictExtension);
                _injectorNamespace.RegisterMethod(typeName, readableIndexer, getter.IsAbstract);
                if (!isProtected)
                {
                  // Array-typed indexers are still added to the readable method table but are not
                  // registered as readable methods in the namespace.
                  if (!property.PropertyType.IsArray)
                  {
                    _injectorNamespace.RegisterReadableMethod(readableIndexer);
                  }
                  _injector_ReadableMethod.Add(readableIndexer, property.Name);
                }
              }
            }
            else
            {
              // A failure while building or registering one property is swallowed, so the
              // remaining properties and the methods are still processed.
              try
              {
                ReadableMember readableProperty = new ReadableMember(property.Name, translatedType, isProtected, isStatic, fullTypeName, property.CanWrite, typeNamespace, arrayTranslatedType, arrayFullTypeName, null, property.PropertyType.IsGenericParameter ? property.PropertyType.GenericParameterPosition : -1, _skipStrictExtension);
                _injectorNamespace.RegisterProperty(typeName, readableProperty, getter.IsAbstract);
                if (isProtected)
                {
                  // Protected properties stay registered as properties but skip both readable
                  // registrations.
                  continue;
                }
                _injectorNamespace.RegisterReadableProperty(readableProperty);
                _injector_ReadableProperty.Add(readableProperty, property.Name);
              }
              catch { } // silently ignore
            }
          }
        }
      }

      MethodInfo[] methodInfoList_Managed = type.GetMethods(Utility.CONSIDER_METHOD);
      for (int i = 0; i < methodInfoList_Managed.Length; i++)
      {
        // Methods rejected by Utility.MethodIsExcluded or listed in Utility.SpecialMethods are
        // skipped before any other check.
        if (Utility.MethodIsExcluded(methodInfoList_Managed[i]))
        {
          continue;
        }
        if (Utility.SpecialMethods.ContainsKey(methodInfoList_Managed[i].Name))
        {
          continue;
        }
        // 'op' == 'operator'
        if (methodInfoList_Managed[i].IsSpecialName)
        {
          if (methodInfoList_Managed[i].Name == "op_Equality")
          {
            if (!_hasEqualityOperators.Contains(fullTypeName))
            {
              _hasEqualityOperators.Add(fullTypeName);
            }
          }
          continue;
        }
        string memberName = methodInfoList_Managed[i].Name;
        if (_skipStrictExtension || !Utility.StrictExclusionIsNecessary(memberName))
        {
          bool isProtected = methodInfoList_Managed[i].IsFamily || methodInfoList_Managed[i].IsFamilyOrAssembly;
          string returnTypename = methodInfoList_Managed[i].ReturnType.ToString();
          // Reflection renders a void return type as System.Void. In that case the type is not
          // translated, translatedType stays System.Void and the array names are empty.
          bool hasReturnType = returnTypename != "System.Void";
          string translatedType, arrayTranslatedType, arrayFullTypeName;
          if (hasReturnType)
          {
            Utility.ProvideTranslatedTypes(methodInfoList_Managed[i].ReturnType, out translatedType, out arrayTranslatedType, out arrayFullTypeName);
          }
          else
          {
            translatedType = returnTypename;
            arrayTranslatedType = "";
            arrayFullTypeName = "";
          }

          ParameterInfo[] inputParameters = methodInfoList_Managed[i].GetParameters();

          ReadableMember rm = new ReadableMember(methodInfoList_Managed[i].Name, translatedType, isProtected, methodInfoList_Managed[i].IsStatic, fullTypeName, false, typeNamespace, arrayTranslatedType, arrayFullTypeName, CreateMemberInputParamInfoList(inputParameters), methodInfoList_Managed[i].ReturnType.IsGenericParameter ? methodInfoList_Managed[i].ReturnType.GenericParameterPosition : -1, _skipStrictExtension);
          _injectorNamespace.RegisterMethod(typeName, rm, methodInfoList_Managed[i].IsAbstract);

          if (!isProtected)
          {
            if (hasReturnType)
            {
              // Methods returning arrays, and any ToString, go into the readable method table but
              // not into the namespace's readable-method list. Void methods go into neither.
              if (!methodInfoList_Managed[i].ReturnType.IsArray && methodInfoList_Managed[i].Name != "ToString")
              {
                _injectorNamespace.RegisterReadableMethod(rm);
              }
              _injector_ReadableMethod.Add(rm, memberName);
            }

            // Builds an attribute record only for parameterized public methods. The record lists
            // each optional parameter (strict mode only) and each out or by-ref parameter with its
            // position and type name.
            if (inputParameters.Length > 0)
            {
              try
              {
                bool mightHaveOverloads = false;
                MethodArgumentAttributes holder_MasterAttributes = null;
                bool overloadedAndNameConflicts = false;
                // Walks the parameters in order. It stops at the first position where a same-named
                // overload with the same parameter count differs in out or by-ref status, because
                // then the call site could not tell which overload the record describes.
                for (int j = 0; j < inputParameters.Length; j++)
                {
                  bool hasOutAttributes = false;
                  string paramType;
                  if (inputParameters[j].ParameterType.IsGenericType)
                  {
                    // Reflection writes nested types with a plus sign and by-ref types with a
                    // trailing ampersand. These are normalized, so for example System.Int32&
                    // becomes System.Int32. Generic types are first passed through
                    // ReverseMapTypename.
                    paramType = Utility.ReverseMapTypename(inputParameters[j].ParameterType.ToString().Replace("+", ".")).TrimEnd(new char[] { '&' });
                  }
                  else
                  {
                    paramType = inputParameters[j].ParameterType.ToString().Replace("+", ".").TrimEnd(new char[] { '&' });
                  }
                  bool hasOutAttributes_Out = false;
                  bool hasOutAttributes_ByRef = false;

                  // these items are altering the argument and require special attention so it is clear in Java
                  if (!_skipStrictExtension && inputParameters[j].IsOptional)
                  {
                    // An optional parameter marks the method for overload checking. Its position
                    // is stored with a default value text from
                    // Utility.ProvideOptionalDefaultValue, and the lists are created lazily on
                    // first use.
                    hasOutAttributes = true;
                    if (holder_MasterAttributes == null)
                    {
                      holder_MasterAttributes = new MethodArgumentAttributes();
                    }
                    if (holder_MasterAttributes._optionalPositionsList == null)
                    {
                      holder_MasterAttributes._optionalPositionsList = new List<int>();
                      holder_MasterAttributes._optionalDefaultValuesList = new List<string>();
                    }
                    holder_MasterAttributes._optionalPositionsList.Add(inputParameters[j].Position);
                    holder_MasterAttributes._optionalDefaultValuesList.Add(Utility.ProvideOptionalDefaultValue(inputParameters[j], paramType));
                  }
                  // Reflection gives out parameters a by-ref type too, so a parameter is classed
                  // as out when IsOut is set without IsIn, and as by-ref (ref) otherwise. The two
                  // flags below are therefore mutually exclusive.
                  if ((inputParameters[j].IsOut && !inputParameters[j].IsIn) || inputParameters[j].ParameterType.IsByRef)
                  {
                    hasOutAttributes = true;
                    hasOutAttributes_Out = inputParameters[j].IsOut && !inputParameters[j].IsIn;
                    hasOutAttributes_ByRef = !hasOutAttributes_Out;
                    if (holder_MasterAttributes == null)
                    {
                      holder_MasterAttributes = new MethodArgumentAttributes();
                    }
                    if (holder_MasterAttributes._outParamSrcPositionsList == null)
                    {
                      holder_MasterAttributes._outParamSrcPositionsList = new List<int>();
                      holder_MasterAttributes._outParamTypesList = new List<string>();
                    }
                    // Positions and type names are appended in parameter order, so index j of
                    // _outParamSrcPositionsList matches index j of _outParamTypesList.
                    holder_MasterAttributes._outParamSrcPositionsList.Add(inputParameters[j].Position);
                    holder_MasterAttributes._outParamTypesList.Add(paramType);
                  }
                  if (hasOutAttributes)
                  {
                    mightHaveOverloads = true;
                    // Compares position j against every other method of the same name and same
                    // parameter count. For example, TryGet(string, out int) and TryGet(string,
                    // int) clash at position 1, because one is out and the other is not. Their
                    // attribute record is then dropped.
                    for (int k = 0; k < methodInfoList_Managed.Length; k++)
                    {
                      if (k != i && methodInfoList_Managed[k].Name == memberName)
                      {
                        ParameterInfo[] otherMethod = methodInfoList_Managed[k].GetParameters();
                        if (otherMethod.Length == inputParameters.Length)
                        {
                          // Indexing otherMethod by j is in range because both parameter lists
                          // have the same length.
                          bool otherHasOutAttributes_Out = otherMethod[j].IsOut && !otherMethod[j].IsIn;
                          bool otherHasOutAttributes_ByRef = otherMethod[j].IsOut && !otherMethod[j].IsIn ? false : otherMethod[j].ParameterType.IsByRef;
                          if ((hasOutAttributes_Out && !otherHasOutAttributes_Out) || (otherHasOutAttributes_Out && !hasOutAttributes_Out))
                          {
                            overloadedAndNameConflicts = true;
                            break;
                          }
                          // if not already caught....
                          if ((hasOutAttributes_ByRef && !otherHasOutAttributes_ByRef) || (otherHasOutAttributes_ByRef && !hasOutAttributes_ByRef))
                          {
                            overloadedAndNameConflicts = true;
                            break;
                          }
                          string otherParamType;
                          if (otherMethod[j].ParameterType.IsGenericType)
                          {
                            otherParamType = Utility.ReverseMapTypename(otherMethod[j].ParameterType.ToString().Replace("+", ".")).TrimEnd(new char[] { '&' });
                          }
                          else
                          {
                            otherParamType = otherMethod[j].ParameterType.ToString().Replace("+", ".").TrimEnd(new char[] { '&' });
                          }
                        }
                      }
                    }
                  }
                  if (overloadedAndNameConflicts)
                  {
                    break;
                  }
                }
                // A record is kept only when some parameter was out, ref or optional and no
                // overload clash was found. Because mightHaveOverloads is set only where the
                // holder is created, the holder is never null here.
                if (mightHaveOverloads && !overloadedAndNameConflicts)
                {
                  holder_MasterAttributes._originalName = memberName;
                  holder_MasterAttributes._fullTypeName = fullTypeName;
                  holder_MasterAttributes._methodReturnsObject = hasReturnType;
                  holder_MasterAttributes._method_isStatic = methodInfoList_Managed[i].IsStatic;
                  holder_MasterAttributes._methodParameterCount = inputParameters.Length;
                  // _methodParameterPosition_Max limits how many arguments a call may supply. In
                  // strict mode with optional parameters it is the first optional position, so for
                  // F(a, b, c = 5) it is 2. Otherwise it is the full parameter count.
                  if (_skipStrictExtension)
                  {
                    holder_MasterAttributes._methodParameterPosition_Max = inputParameters.Length;
                  }
                  else
                  {
                    if (holder_MasterAttributes._optionalPositionsList != null && holder_MasterAttributes._optionalPositionsList.Count > 0)
                    {
                      holder_MasterAttributes._methodParameterPosition_Max = holder_MasterAttributes._optionalPositionsList[0];
                    }
                    else
                    {
                      holder_MasterAttributes._methodParameterPosition_Max = inputParameters.Length;
                    }
                  }
                  // method attributes
                  _targetMembersSubjectToApplicationOfOut.Add(holder_MasterAttributes, memberName);
                }
              }
              catch { } // silently ignore
            }
          }
        }
      }
      // Interfaces have no fields to register, and they are never treated as delegates.
      if (!type.IsInterface)
      {
        // class FIELDS
        FieldInfo[] fieldInfoList_Managed = type.GetFields(Utility.CONSIDER_METHOD);
        for (int i = 0; i < fieldInfoList_Managed.Length; i++)
        {
          if (Utility.FieldIsExcluded(fieldInfoList_Managed[i]))
          {
            continue;
          }
          if (_skipStrictExtension || !Utility.StrictExclusionIsNecessary(fieldInfoList_Managed[i].Name))
          {
            string translatedType, arrayTranslatedType;
            string arrayFullTypeName = "";
            Utility.ProvideTranslatedTypes(fieldInfoList_Managed[i].FieldType, out translatedType, out arrayTranslatedType, out arrayFullTypeName);
            // Protected and protected-internal fields are registered on the type but kept out of
            // both readable field tables.
            bool is_protected = fieldInfoList_Managed[i].IsFamily || fieldInfoList_Managed[i].IsFamilyOrAssembly;
            ReadableMember readableField = new ReadableMember(fieldInfoList_Managed[i].Name, translatedType, is_protected, fieldInfoList_Managed[i].IsStatic, fullTypeName, false, typeNamespace, arrayTranslatedType, arrayFullTypeName, null, fieldInfoList_Managed[i].FieldType.IsGenericParameter ? fieldInfoList_Managed[i].FieldType.GenericParameterPosition : -1, _skipStrictExtension);
            _injectorNamespace.RegisterField(typeName, readableField);
            if (!is_protected)
            {
              _injectorNamespace.RegisterReadableField(readableField);
              _injector_ReadableField.Add(readableField, fieldInfoList_Managed[i].Name);
            }
          }
        }
        // Delegate types are recorded when Utility's declaring-type name is MulticastDelegate or
        // the type itself is named Delegate. The short name and the full name go into separate
        // tables used by CheckSuperClassIsEventHandler.
        if (fullDeclaringTypeName == "MulticastDelegate" || typeName == "Delegate")
        {
          if (!_delegateTypes.ContainsKey(typeName))
          {
            _delegateTypes.Add(typeName, null);
          }
          if (!_delegates.ContainsKey(fullTypeName))
          {
            _delegates.Add(fullTypeName, null);
          }
        }
      }
    }

    /// <summary>
    /// Turns reflection parameters into InputOutputTranslator entries with translated types and
    /// out/ref flags. A null array gives null, not an empty list.
    /// </summary>
    private List<InputOutputTranslator> CreateMemberInputParamInfoList(ParameterInfo[] inputParameters)
    {
      if (inputParameters == null)
      {
        return null;
      }
      List<InputOutputTranslator> indexerInputParams = new List<InputOutputTranslator>();
      InputOutputTranslator translatedParam;
      foreach (ParameterInfo inputParam in inputParameters)
      {
        translatedParam = new InputOutputTranslator();
        translatedParam._name = inputParam.Name;
        Utility.ProvideTranslatedTypes(inputParam.ParameterType, out translatedParam._translatedType, out translatedParam._arrayTranslatedType, out translatedParam._arrayFullTypeName);
        // Out is tested first because out parameters also have a by-ref type. A parameter is
        // therefore never flagged as both out and ref.
        if (inputParam.IsOut && !inputParam.IsIn)
        {
          translatedParam._isOut = true;
        }
        else if (inputParam.ParameterType.IsByRef)
        {
          translatedParam._isByRef = true;
        }
        // Flags parameters whose translated type is one of the listed signed or unsigned integer
        // types. Other types, such as Boolean or Char, leave _cInt false.
        switch (translatedParam._translatedType)
        {
          case "System.Int16":
          case "System.Int32":
          case "System.Int64":
          case "System.UInt16":
          case "System.UInt32":
          case "System.UInt64":
          case "System.Byte":
          case "System.SByte":
            translatedParam._cInt = true;
            break;
        }

        indexerInputParams.Add(translatedParam);
      }
      return indexerInputParams;
    }

    internal bool CheckFunctionExists(string fullTypeName, string functionName)
    {
      return _injectorNamespace.CheckFunctionExists(fullTypeName, functionName);
    }

    /// <summary>
    /// Reports whether a resolved super-class name refers to a recorded delegate type. The short
    /// name with its generic part pruned is checked first as a quick filter. Then comes an exact
    /// full-name hit, and last a Resolvable-mode CompareTypes against every recorded delegate.
    /// </summary>
    internal bool CheckSuperClassIsEventHandler(string superClass_fullTypeName_afterResolution)
    {
      string typeName = StringUtility.NodeToString_PruneGeneric(superClass_fullTypeName_afterResolution);
      bool typeIsNamed = _delegateTypes.ContainsKey(typeName);
      if (typeIsNamed)
      {
        if (_delegates.ContainsKey(superClass_fullTypeName_afterResolution))
        {
          return true;
        }
        foreach (string type in _delegates.Keys)
        {
          if (ExplicitMemberResolutionFormula.CompareTypes(superClass_fullTypeName_afterResolution, type, MatchCaseIndex.Resolvable, LibraryMapping._instance))
          {
            return true;
          }
        }
      }
      return false;
    }

    internal bool CheckTypeExists(string fullTypeName)
    {
      return _injectorNamespace.CheckTypeExists(fullTypeName);
    }

    internal bool CheckFunctionExistsAndIsntStatic(string fullTypeName, string functionName)
    {
      return _injectorNamespace.CheckFunctionExistsAndIsntStatic(fullTypeName, functionName);
    }

    internal bool CheckConstructorExists(string fullTypeName)
    {
      return _injectorNamespace.CheckConstructorExists(fullTypeName);
    }

    internal bool CheckPropertyExists(string fullTypeName, string functionName)
    {
      return _injectorNamespace.CheckPropertyExists(fullTypeName, functionName);
    }

    internal bool CheckIndexerExists(string fullTypeName)
    {
      return _injectorNamespace.CheckIndexerExists(fullTypeName);
    }

    internal bool CheckFieldExists(string fullTypeName, string functionName)
    {
      return _injectorNamespace.CheckFieldExists(fullTypeName, functionName);
    }

    internal List<TypeKind> GetOverloads(string fullTypeName, string functionName)
    {
      return _injectorNamespace.GetOverloads(fullTypeName, functionName);
    }

    internal List<TypeKind> GetIndexers(string fullTypeName)
    {
      return _injectorNamespace.GetIndexers(fullTypeName);
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers that change it change this instance's data.
    /// </summary>
    internal List<string> HasEqualityOperators
    {
      get { return _hasEqualityOperators; }
    }

    /// <summary>
    /// Exact key lookup first. If that fails, every recorded interface is compared with Strict-mode
    /// CompareTypes, a linear scan over _objectTypes.
    /// </summary>
    internal bool CheckTypeIsObjectType(string fullTypeName)
    {
      if (_objectTypes.ContainsKey(fullTypeName))
      {
        return true;
      }
      foreach (string type in _objectTypes.Keys)
      {
        if (ExplicitMemberResolutionFormula.CompareTypes(fullTypeName, type, MatchCaseIndex.Strict, LibraryMapping._instance))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Tries each recorded out/ref attribute entry for fullLambdaClassName against the text. It
    /// accepts the first entry whose identifier is found exactly at identifierPosition with a
    /// non-empty qualifier, rewrites that call's out and ref arguments, and returns true. It
    /// returns false when nothing matches there.
    /// </summary>
    internal bool ApplyArgumentAttributesToReadableMethod(ref string inputWhole, StringBuilder commaSeparatedArgs, List<string> SemicolonTokens, ref int ap_startPos, bool checkSemicolons, string scopeToMatch, string fullTypeNameToMatch, Dictionary<string, int> parameterLabelToHash, string lambdaName, string typename_afterResolution, bool searchForLambda, bool searchForArrays, out bool replacedLambda, string fullLambdaClassName, int identifierPosition)
    {
      replacedLambda = false;
      bool insertedTemporaries = false;
      List<MethodArgumentAttributes> list = _targetMembersSubjectToApplicationOfOut.GetList(fullLambdaClassName);
      if (list != null)
      {
        foreach (MethodArgumentAttributes holder in list)
        {
          // Spacing around the method name is normalized first, so the identifier search and the
          // later parenthesis check see consistent text.
          Formatting.NormalizeSpacing(ref inputWhole, holder._originalName);
          ValidContinuations continuations = new ValidContinuations(holder._methodReturnsObject, false, false, holder._methodParameterCount > 0, holder._methodParameterCount, holder._methodParameterPosition_Max);
          string storedWhole;
          int startPos;
          int endPos;
          // The search starts one character before identifierPosition. Only a hit at
          // identifierPosition itself counts, so calls found elsewhere in the text are ignored.
          int idx = Languages.FindIdentifierLocation(inputWhole, holder._originalName, SearchOptions.Global, identifierPosition - 1, holder._method_isStatic, holder._fullTypeName, "", false, out storedWhole, scopeToMatch, MatchCaseIndex.Strict, LibraryMapping._instance, out startPos, out endPos, continuations, false, checkSemicolons, _skipStrictExtension ? LanguageIndex.Java : LanguageIndex.CPlus);
          if (idx == identifierPosition)
          {
            string nameWAlteration = storedWhole + "." + holder._originalName;
            // Unqualified calls, where storedWhole is empty, are not rewritten.
            if (storedWhole.Length > 0)
            {
              RefArgumentHandlingMethod(ref inputWhole, ref startPos, nameWAlteration, holder, commaSeparatedArgs, SemicolonTokens, ref ap_startPos, false, parameterLabelToHash, typename_afterResolution, searchForLambda, searchForArrays, ref replacedLambda, ref insertedTemporaries);
              // Temporary declarations are inserted only if the rewrite created temporaries and
              // the text now begins with the temporary declaration keyword.
              if (insertedTemporaries && inputWhole.TrimStart().StartsWith(General._tempDeclarationKeyword + " ", StringComparison.Ordinal))
              {
                ArgumentRewriter.InsertTemporaryDeclarations(ref inputWhole, SemicolonTokens, ref ap_startPos, lambdaName);
              }
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Rewrites the arguments of one call in inputWhole. The opening parenthesis must follow
    /// qualifier.name directly. For example, with storedWhole obj and name TryGet, nameWAlteration
    /// is obj.TryGet, 10 characters, so the parenthesis must sit at startPos + 10.
    /// </summary>
    private void RefArgumentHandlingMethod(ref string inputWhole, ref int startPos, string nameWAlteration, MethodArgumentAttributes holder, StringBuilder commaSeparatedArgs, List<string> SemicolonTokens, ref int ap_startPos, bool replaceFunctionCallParams, Dictionary<string, int> parameterLabelToHash, string typename_afterResolution, bool searchForLambda, bool searchForArrays, ref bool replacedLambda, ref bool insertedTemporaries)
    {
      int parenthesisOnMethod = inputWhole.IndexOf("(", startPos + nameWAlteration.Length);
      if (parenthesisOnMethod == startPos + nameWAlteration.Length)
      {
        // only capture top-level boundaries
        string parenthisBounded = StringUtility.ExtractTokenFromCurrent(inputWhole, parenthesisOnMethod, BraceKind.Round);
        // Splits only on top-level commas, so commas inside nested calls or generic arguments stay
        // within one argument.
        string[] argumentizedMethodInvoke = StringUtility.SplitByTokenNoTopLevel(parenthisBounded, ',');
        for (int l = 0; l < argumentizedMethodInvoke.Length; l++)
        {
          argumentizedMethodInvoke[l] = argumentizedMethodInvoke[l].Trim();
        }
        bool alteredArguments = false;
        // for each parameter
        if (parenthisBounded.Length > 0 && argumentizedMethodInvoke.Length == holder._methodParameterCount && !_skipStrictExtension && holder._outParamSrcPositionsList != null)
        {
          for (int j = 0; j < holder._outParamSrcPositionsList.Count; j++)
          {
            int argumentSourcePosition = holder._outParamSrcPositionsList[j];
            // Arguments already starting with tempRef_ were rewritten before and are skipped,
            // which keeps a second pass from rewriting them again.
            if (!argumentizedMethodInvoke[argumentSourcePosition].StartsWith("tempRef_", StringComparison.Ordinal))
            {
              // The out or ref keyword and one space are stripped, so out value becomes value. An
              // argument with neither keyword is left as it is and not counted as altered.
              if (argumentizedMethodInvoke[argumentSourcePosition].StartsWith(General._outAttributeKeyword + " ", StringComparison.Ordinal))
              {
                argumentizedMethodInvoke[argumentSourcePosition] = argumentizedMethodInvoke[argumentSourcePosition].Substring(General._outAttributeKeyword.Length + 1);
              }
              else if (argumentizedMethodInvoke[argumentSourcePosition].StartsWith(General._refAttributeKeyword + " ", StringComparison.Ordinal))
              {
                argumentizedMethodInvoke[argumentSourcePosition] = argumentizedMethodInvoke[argumentSourcePosition].Substring(General._refAttributeKeyword.Length + 1);
              }
              else
              {
                continue;
              }
              string argumentizedMethodInvoke_Indexed = argumentizedMethodInvoke[argumentSourcePosition];
              int arrayLengthCorrection = 0;
              ArgumentRewriter.ReplaceVariablesForArgument(ref argumentizedMethodInvoke_Indexed, argumentizedMethodInvoke[argumentSourcePosition], holder._outParamTypesList[j], ref inputWhole, ref arrayLengthCorrection, commaSeparatedArgs, SemicolonTokens, ref ap_startPos, parameterLabelToHash, typename_afterResolution, searchForLambda, searchForArrays, ref replacedLambda, ref insertedTemporaries);
              // The rewrite may insert text before the call in inputWhole. startPos and the
              // parenthesis index are shifted by the reported correction so the final replacement
              // still lands inside the call.
              if (arrayLengthCorrection != 0)
              {
                startPos = startPos + arrayLengthCorrection;
                parenthesisOnMethod = parenthesisOnMethod + arrayLengthCorrection;
              }
              argumentizedMethodInvoke[argumentSourcePosition] = argumentizedMethodInvoke_Indexed;
              alteredArguments = true;
            }
          }
        }
        // The arguments are rejoined with a comma and a single space. This replaces the old text
        // inside the parentheses, whose original length is parenthisBounded.Length, so original
        // argument spacing is not kept.
        if (alteredArguments)
        {
          string concatArguments = "";
          for (int k = 0; k < argumentizedMethodInvoke.Length; k++)
          {
            concatArguments = concatArguments + argumentizedMethodInvoke[k];
            if (k < argumentizedMethodInvoke.Length - 1)
            {
              concatArguments = concatArguments + ", ";
            }
          }
          StringUtility.StringBuilderCompositionAndReplacement(ref inputWhole, parenthesisOnMethod + 1, parenthisBounded.Length, concatArguments);
        }
      }
    }

    /// <summary>
    /// Finds a readable property of typename at exactly identifierPosition. An assignment to a
    /// writable property outside curly braces becomes a setter call; a plain read becomes a getter
    /// call. Then any external delegate is applied. It returns true once a match is handled, and
    /// false when nothing matches or ConvertAccess asks to abort.
    /// </summary>
    internal bool ReadableProperty_Delegate_ConstructorExpandsOK(ref string inputWhole, bool checkSemicolons, string typename_beingExtracted_afterResolution, string searchName, StringBuilder commaSeparatedArgs, List<string> SemicolonTokens, ref int ap_startPos, ref bool replacedLambda, string typename, int identifierPosition)
    {
      List<ReadableMember> members = _injector_ReadableProperty.GetList(typename);
      if (members != null)
      {
        foreach (ReadableMember rp in members)
        {
          string storedWhole;
          int startPos;
          int endPos;
          int location = Languages.FindIdentifierLocation(inputWhole, rp._name, SearchOptions.Global, identifierPosition - 1, rp._method_isStatic, rp._method_fullTypeName, "", true, out storedWhole, typename_beingExtracted_afterResolution, MatchCaseIndex.Strict, LibraryMapping._instance, out startPos, out endPos, _propertyContinuations, false, checkSemicolons, _skipStrictExtension ? LanguageIndex.Java : LanguageIndex.CPlus);
          if (location == identifierPosition)
          {
            bool abort = false;
            if (rp._externalDelegate != null)
            {
              PropertyTranslation.ConvertAccess(ref inputWhole, rp._name, ref location, rp._externalDelegate._accessPattern, true, SemicolonTokens, ref ap_startPos, commaSeparatedArgs, Scopes.FindScope(inputWhole), out abort);
            }
            // An abort from ConvertAccess stops the whole search, and the method returns false
            // even though the property was found.
            if (abort)
            {
              break;
            }
            bool convertedToSetter = false;
            string assignmentOperator;
            string assignedValue;
            if (Assignments.FindAssignment(inputWhole, rp._name, location, out assignmentOperator, out assignedValue))
            {
              // An assignment inside curly braces, or to a read-only property, is left unchanged
              // and gets no getter rewrite either.
              if (rp._canWrite && !StringUtility.IsInsideBraces(inputWhole, location, BraceKind.Curly))
              {
                Assignments.ReplaceWithSetter(ref inputWhole, rp._name, location, assignedValue, assignmentOperator, General._setterPrefix + rp._name);
                convertedToSetter = true;
              }
            }
            else if (!StringUtility.HasPrefix(rp._name, General._getterPrefix, false, true))
            {
              string getterName = General._getterPrefix + rp._name;
              StringUtility.StringBuilderCompositionAndReplacement(ref inputWhole, location, rp._name.Length, getterName + "()");
              endPos += General._getterPrefix.Length + "()".Length;
            }
            if (rp._externalDelegate != null)
            {
              if (convertedToSetter)
              {
                string setterName = General._setterPrefix + rp._name;
                if (rp._externalDelegate._wrapsBefore || rp._externalDelegate._wrapsAfter)
                {
                  // To wrap the setter call, the first member-access occurrence of the setter name
                  // is located. The span then runs from the last occurrence of its qualifier at or
                  // before it up to its closing parenthesis.
                  int setterPos = StringUtility.IndexOfIdentifier(inputWhole, setterName + "(", 0, false, true);
                  if (setterPos > -1 && StringUtility.IsMemberAccess(inputWhole, setterPos))
                  {
                    string qualifier = StringUtility.ReadIdentifierBackward(inputWhole, setterPos - 1, false);
                    int openParenthesis = inputWhole.IndexOf('(', setterPos);
                    int closeParenthesis = StringUtility.FindClosingBrace(inputWhole, openParenthesis, BraceKind.Round);
                    if (closeParenthesis > -1)
                    {
                      int callEnd = closeParenthesis + 1;
                      int callStart = inputWhole.LastIndexOf(qualifier, setterPos);
                      if (rp._externalDelegate._wrapsBefore)
                      {
                        SetterWrapping.WrapBefore(ref inputWhole, setterName, true, ref callStart, ref callEnd);
                      }
                      else
                      {
                        SetterWrapping.WrapAfter(ref inputWhole, setterName, true, ref callStart, ref callEnd);
                      }
                    }
                  }
                }
                else if (rp._externalDelegate._isDirectReplacement)
                {
                  PropertyTranslation.ReplaceSetterCall(ref inputWhole, setterName, rp._externalDelegate._replacementText);
                }
              }
              else
              {
                // For reads, the delegate expands the reference between startPos and endPos, which
                // were updated by the getter rewrite above.
                bool expanded;
                rp._externalDelegate.Expand(ref inputWhole, storedWhole, true, ref startPos, ref endPos, rp._method_isStatic, SemicolonTokens, ap_startPos, commaSeparatedArgs, ref replacedLambda, out expanded);
              }
            }
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Only readable methods with an external delegate are considered. The first one found exactly
    /// at identifierPosition is expanded in place, and true is returned.
    /// </summary>
    internal bool ReadableMethod_Delegate_ConstructorExpandsOK(ref string inputWhole, bool checkSemicolons, string typename_beingExtracted_afterResolution, string searchName, StringBuilder commaSeparatedArgs, List<string> SemicolonTokens, ref int ap_startPos, ref bool replacedLambda, string typename, int identifierPosition)
    {
      List<ReadableMember> members = _injector_ReadableMethod.GetList(typename);
      if (members != null)
      {
        foreach (ReadableMember rm in members)
        {
          if (rm._externalDelegate != null)
          {
            // The method's own parameter count is used both as the required argument count and as
            // the maximum, so calls with a different number of arguments are not matched.
            ValidContinuations continuations = new ValidContinuations(true, false, false, rm._parameterCount > 0, rm._parameterCount, rm._parameterCount);
            string storedWhole;
            int startPos;
            int endPos;
            if (Languages.FindIdentifierLocation(inputWhole, rm._name, SearchOptions.Global, identifierPosition - 1, rm._method_isStatic, rm._method_fullTypeName, "", false, out storedWhole, typename_beingExtracted_afterResolution, MatchCaseIndex.Strict, LibraryMapping._instance, out startPos, out endPos, continuations, false, checkSemicolons, _skipStrictExtension ? LanguageIndex.Java : LanguageIndex.CPlus) == identifierPosition)
            {
              bool expanded;
              rm._externalDelegate.Expand(ref inputWhole, storedWhole, true, ref startPos, ref endPos, rm._method_isStatic, SemicolonTokens, ap_startPos, commaSeparatedArgs, ref replacedLambda, out expanded);
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Same pattern as the method variant, but it uses FindFieldLocation, passes searchName
    /// through, and expands with false where the property and method variants pass true.
    /// </summary>
    internal bool ReadableField_Delegate_ConstructorExpandsOK(ref string inputWhole, bool checkSemicolons, string typename_beingExtracted_afterResolution, string searchName, StringBuilder commaSeparatedArgs, List<string> SemicolonTokens, ref int ap_startPos, ref bool replacedLambda, string typename, int identifierPosition)
    {
      List<ReadableMember> members = _injector_ReadableField.GetList(typename);
      if (members != null)
      {
        foreach (ReadableMember rf in members)
        {
          if (rf._externalDelegate != null)
          {
            string storedWhole;
            int startPos;
            int endPos;
            if (Languages.FindFieldLocation(inputWhole, rf._name, SearchOptions.Global, identifierPosition - 1, rf._method_isStatic, rf._method_fullTypeName, "", out storedWhole, typename_beingExtracted_afterResolution, searchName, LibraryMapping._instance, out startPos, out endPos, false, checkSemicolons, _skipStrictExtension ? LanguageIndex.Java : LanguageIndex.CPlus) == identifierPosition)
            {
              bool expanded;
              rf._externalDelegate.Expand(ref inputWhole, storedWhole, false, ref startPos, ref endPos, rf._method_isStatic, SemicolonTokens, ap_startPos, commaSeparatedArgs, ref replacedLambda, out expanded);
              return true;
            }
          }
        }
      }
      return false;
    }

    internal bool CheckMemberIsProperty(string typeName, string functionName, string scopeToMatch, string typenameOutput)
    {
      return _injectorNamespace.CheckMemberIsProperty(typeName, functionName, scopeToMatch, typenameOutput, _skipStrictExtension);
    }

    #region *_IsInjectable block
    /// <summary>
    /// True only when the field's delegate is a direct replacement. isDirectMatch is set only for a
    /// hit from FindReadableField, not for one from FindMatchingReadableField. An empty
    /// fullTypeName always gives false.
    /// </summary>
    internal bool ReadableField_IsInjectable(string functionName, string fullTypeName, out bool isDirectMatch)
    {
      isDirectMatch = false;
      if (fullTypeName.Length > 0)
      {
        // The generic part is pruned from the type name before either lookup, so both lookups work
        // on the pruned name.
        string structuredName = StringUtility.NodeToString_PruneGeneric(fullTypeName);
        ReadableMember member = _injectorNamespace.FindReadableField(functionName, structuredName);
        if (member != null && member._externalDelegate != null && member._externalDelegate._isDirectReplacement)
        {
          isDirectMatch = true;
          return true;
        }
        ReadableMember matched = _injectorNamespace.FindMatchingReadableField(functionName, structuredName);
        if (matched != null && matched._externalDelegate != null && matched._externalDelegate._isDirectReplacement)
        {
          return true;
        }
      }
      return false;
    }

    internal bool ReadableProperty_IsInjectable(string functionName, string fullTypeName, ref string inputWhole, string scopeToMatch, out bool canWrite)
    {
      ReadableMember readableProperty = _injectorNamespace.FindReadableProperty(functionName, fullTypeName, ref inputWhole, scopeToMatch);
      if (readableProperty != null)
      {
        canWrite = readableProperty._canWrite;
        return true;
      }
      canWrite = false;
      return false;
    }

    /// <summary>
    /// Same lookup as the overload above. It also reports the delegate's type name, or an empty
    /// string when the property has no external delegate.
    /// </summary>
    internal bool ReadableProperty_IsInjectable(string functionName, string fullTypeName, ref string inputWhole, string scopeToMatch, out bool canWrite, out string delegateTypename)
    {
      ReadableMember readableProperty = _injectorNamespace.FindReadableProperty(functionName, fullTypeName, ref inputWhole, scopeToMatch);
      if (readableProperty != null)
      {
        canWrite = readableProperty._canWrite;
        delegateTypename = readableProperty._externalDelegate != null ? readableProperty._externalDelegate._typename : "";
        return true;
      }
      canWrite = false;
      delegateTypename = "";
      return false;
    }
    #endregion

    internal bool CheckMemberIsStatic(string fullTypeName, string functionName)
    {
      return _injectorNamespace.CheckMemberIsStatic(fullTypeName, functionName);
    }

    internal string ResolveMemberTypename(string functionName, string fullTypeName, ref string inputWhole, string scopeToMatch, ResolutionOptions options)
    {
      return _injectorNamespace.ResolveMemberTypename(functionName, fullTypeName, ref inputWhole, scopeToMatch, options);
    }

    internal bool TryResolveMemberTypename(string functionName, string fullTypeName, ref string inputWhole, string scopeToMatch, ResolutionOptions options, out string typenameOutput, out string arrayTypenameOutput)
    {
      return _injectorNamespace.TryResolveMemberTypename(functionName, fullTypeName, ref inputWhole, scopeToMatch, out typenameOutput, out arrayTypenameOutput, options);
    }

    internal bool CheckMemberIsMethod(string functionName, string fullTypeName, ref string inputWhole, string scopeToMatch, ResolutionOptions options)
    {
      return _injectorNamespace.CheckMemberIsMethod(functionName, fullTypeName, ref inputWhole, scopeToMatch, options);
    }

    internal bool CheckMemberIsField(string functionName, string fullTypeName, ref string inputWhole, string scopeToMatch, ResolutionOptions options)
    {
      return _injectorNamespace.CheckMemberIsField(functionName, fullTypeName, ref inputWhole, scopeToMatch, options);
    }

    /// <summary>
    /// Attribute record for one public method with out, ref or optional parameters, built in
    /// PopulateTypeMembers and consumed when rewriting call sites. The list fields stay null when
    /// no parameter of that kind was seen.
    /// </summary>
    private class MethodArgumentAttributes
    {
      internal string _originalName;
      internal string _fullTypeName;
      internal bool _methodReturnsObject;
      internal bool _method_isStatic;
      internal int _methodParameterCount;
      /// <summary>
      /// Highest number of arguments a call may give: the full parameter count, or in strict mode
      /// the position of the first optional parameter.
      /// </summary>
      internal int _methodParameterPosition_Max;
      /// <summary>
      /// Optional positions and their default value texts share indexes, entry by entry.
      /// </summary>
      internal List<int> _optionalPositionsList;
      internal List<string> _optionalDefaultValuesList;
      /// <summary>
      /// Out and ref parameter positions and their normalized type names share indexes.
      /// RefArgumentHandlingMethod reads them in pairs.
      /// </summary>
      internal List<int> _outParamSrcPositionsList;
      internal List<string> _outParamTypesList;
    }
  }
}
