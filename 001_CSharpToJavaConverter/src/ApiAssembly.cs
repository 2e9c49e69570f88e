/*
 * Reflects the exported types of a .NET assembly into lookup tables, then uses those tables to
 * rewrite references to that assembly's members inside C# source text. WalkThroughExportedTypes
 * registers each accepted type as a class, enum, structure or interface.
 * WalkThroughExportedMembers then adds each type's properties, methods and fields to the per-class
 * record that the type pass created through AddApiClass, and to by-name lookups. The Convert…
 * methods and GetMethodGlobalOverloadedMethods take candidates from those lookups by member name,
 * locate the requested occurrence in the source string and edit it in place. The remaining query
 * methods forward to the shared NamespaceApiClasses store.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

internal class ApiAssembly
{
	/// <summary>
	/// Besides naming the reference kind, this flag switches behaviour across the class: when true,
	/// error reports and data/GUI event filtering are off, SetAssembly is accepted, ref/out
	/// argument rewriting is skipped, System.Convert gets special handling, and lookups use the
	/// after-last-occurrence positioning option.
	/// </summary>
	private bool isFileString; //True if the reference is a .dll file name: false if it is an assembly name
	/// <summary>
	/// Set only by SetAssembly, and read back through HomeGrownHackDotNetAssemblyLoaded.
	/// </summary>
	private bool IsLoadedAssembly; //True once an assembly read from a file has been set
	/// <summary>
	/// Null when loading failed or the name-only constructor was used; both walks then return at
	/// once without registering anything.
	/// </summary>
	private System.Reflection.Assembly Assembly; //To hold the reference to the reflected .NET assembly
	private String _FileNameOrAssemblyFullName;
	private String _AssemblyName;
	/// <summary>
	/// Assigned only by the reflecting constructor after a successful load, so it stays false
	/// otherwise.
	/// </summary>
	private bool _HandleRefOutDeclarationsAndInvocations;

	//Classes, enums and structures of the assembly together with their members
	private NamespaceApiClasses NamespaceApiClassesApiMembers = new NamespaceApiClasses();

	//Public members by name: fields, properties, and methods with return values (indexers included)
	private MemberLookup<ApiMember> _FieldMembers = new MemberLookup<ApiMember>();
	/// <summary>
	/// Holds only public, non-indexer properties; protected ones reach the per-class record and
	/// nothing else.
	/// </summary>
	private MemberLookup<ApiMember> _PropertyMembers = new MemberLookup<ApiMember>();
	/// <summary>
	/// Holds public indexers, stored under the name Item or its keyword-prefixed form, and public
	/// methods that return a value; void methods never enter this lookup.
	/// </summary>
	private MemberLookup<ApiMember> _MethodMembers = new MemberLookup<ApiMember>();

	//Delegate types: class name, full class names
	private Dictionary<string, List<string>> _Delegates = new Dictionary<string, List<string>>();

	//Interfaces: class name, interface details
	private Dictionary<string, List<BaseInterface>> interfaceBaseInterfaces = new Dictionary<string, List<BaseInterface>>();

	//Full names of the classes that define op_Equality
	private List<string> _TypesWithOpEquality = new List<string>();

	//Methods with ref/out or optional parameters, by method name
	private MemberLookup<GlobalOverloadedMethod> _GlobalMethods = new MemberLookup<GlobalOverloadedMethod>();

	/// <summary>
	/// One instance is reused for every property lookup in ConvertPropertyReference, whereas method
	/// lookups build their options per candidate from its parameter counts.
	/// </summary>
	private OptionalParameterOptions _PropertyParameterOptions = new OptionalParameterOptions(false, false, true, false, 0, 0, false);

	//A reference that is not reflected
	internal ApiAssembly(string assemblyName, string fileNameOrAssemblyFullName)
	{
		// No assembly is loaded here, so both walks do nothing until SetAssembly supplies one.
		isFileString = true;

		_AssemblyName = assemblyName;
		_FileNameOrAssemblyFullName = fileNameOrAssemblyFullName;
	}

	//fname is either a .dll file name or a fully qualified assembly name
	internal ApiAssembly(string fname, bool HandleRefOutDeclarationsAndInvocations, out bool captureReference)
	{
		// Decides file name versus assembly name before loading, so the flag is set even when
		// loading fails.
		isFileString = ReflectorTools.ContainsDOSPathNotation(fname);
		Assembly = ReflectorTools.LoadAssembly(fname);

		// On failure the names stay null and captureReference is false, leaving the caller to
		// decide whether to keep this object.
		if (!(Assembly == null))
		{
			_AssemblyName = Assembly.GetName().Name;
			_FileNameOrAssemblyFullName = Assembly.FullName;
			// Copied only on success; a failed load leaves ref/out handling off.
			_HandleRefOutDeclarationsAndInvocations = HandleRefOutDeclarationsAndInvocations;
			captureReference = true;
		}
		else
		{
			captureReference = false;
		}
	}

	/// <summary>
	/// Ignored unless the reference was created as a file string; for assembly-name references the
	/// assembly is fixed once construction finishes.
	/// </summary>
	internal void SetAssembly(System.Reflection.Assembly ast)
	{
		if (isFileString)
		{
			Assembly = ast;
			IsLoadedAssembly = true;
		}
	}

	internal bool HomeGrownHackDotNetAssemblyLoaded
	{
		get
		{
			return IsLoadedAssembly;
		}
	}

	internal string AssemblyName
	{
		get
		{
			return _AssemblyName;
		}
	}

	internal string FileNameOrAssemblyFullName
	{
		get
		{
			return _FileNameOrAssemblyFullName;
		}
	}

	/// <summary>
	/// For each exported type of the assembly, registers the class, enum, structure or interface.
	/// </summary>
	internal void WalkThroughExportedTypes()
	{
		// Two layers of catching: the inner one lets a single failing type be skipped while the
		// loop goes on, and the outer one covers GetExportedTypes itself failing. Errors are
		// reported only for non-file references when unit tests are not running; otherwise they
		// are dropped.
		try
		{
			if (Assembly == null) return;
			foreach (Type t in Assembly.GetExportedTypes())
			{
				// Cancel is checked before each type, so a cancelled walk leaves the types already
				// registered in place.
				if (ConverterVisitor.Cancel == true)
				{
					return;
				}
				try
				{
					ProcessIndividualTypeOfExportedType(t);
				}
				catch (Exception ex)
				{
					string ErrorStr = "Could not extract types for " + _FileNameOrAssemblyFullName + " / Type Failed: " + t.FullName + " / Exception: " + ex.Message;
					if (isFileString == false && ReflectorTools.RunningUnitTests == false)
					{
						ConverterVisitor.ReportError(ErrorStr);
					}
				}
			}
		}
		catch (Exception ex)
		{
			string ErrorStr = "Could not extract types for " + _FileNameOrAssemblyFullName + ".  Exception: " + ex.Message;
			if (isFileString == false && ReflectorTools.RunningUnitTests == false)
			{
				ConverterVisitor.ReportError(ErrorStr);
			}
		}
	}

	/// <summary>
	/// For each exported type of the assembly, adds its properties, methods and fields.
	/// </summary>
	internal void WalkThroughExportedMembers()
	{
		// Must see the same set of types as the type pass. Both apply the same event filter and
		// the same empty-converted-name check, so the per-class record fetched for each type is
		// the one the type pass added.
		try
		{
			if (Assembly == null) return;
			foreach (Type t in Assembly.GetExportedTypes())
			{
				if (ConverterVisitor.Cancel == true)
				{
					return;
				}
				try
				{
					if (isFileString == false && ReflectorTools.IsDataOrGUIControlEvent(t.Name) == true)
					{
						//We don't care about Data or GUI control events, so don't reflect them
						continue;
					}
					string OriginalClassName;
					string ConvertedClassName;
					ReflectorTools.ExtractTypeNamesForClassTypeInheritance(t, out OriginalClassName, out ConvertedClassName);
					// An empty converted name from ExtractTypeNamesForClassTypeInheritance means
					// the type is not modelled at all, matching the same check in
					// ProcessIndividualTypeOfExportedType.
					if (ConvertedClassName.Length == 0)
					{
						continue;
					}

					string BaseTypeName;
					string BaseTypeNamespace;
					ReflectorTools.ExtractBaseTypeNames(t, out BaseTypeName, out BaseTypeNamespace);

					string TypeNamespace = t.Namespace;

					string InterfaceClassName;
					string InterfaceFullClassName;
					// When ref/out handling is on and the type qualifies as an interface form, a
					// second class record is created under the interface names. The type's members
					// are then added twice: once under those interface names and once under the
					// original names.
					if (_HandleRefOutDeclarationsAndInvocations == true && ReflectorTools.ConvertedClassNameIsForInterface(t, OriginalClassName, ConvertedClassName, out InterfaceClassName, out InterfaceFullClassName))
					{
						if (t.IsGenericType)
						{
							NamespaceApiClassesApiMembers.AddApiClass(InterfaceFullClassName, InterfaceClassName, t.GetGenericArguments().Length);
						}
						else
						{
							NamespaceApiClassesApiMembers.AddApiClass(InterfaceFullClassName, InterfaceClassName, 0);
						}
						AddMemberToReflectedTypesHierarchy(t, InterfaceClassName, InterfaceFullClassName, BaseTypeName, BaseTypeNamespace, TypeNamespace);
					}
					AddMemberToReflectedTypesHierarchy(t, OriginalClassName, ConvertedClassName, BaseTypeName, BaseTypeNamespace, TypeNamespace);

					// Reflection on an interface type does not return the members of its base
					// interfaces, so each inherited interface is walked too, and its members are
					// stored under this interface's names.
					if (t.IsInterface == true)
					{
						foreach (Type inheritedInterface in t.GetInterfaces())
						{
							AddMemberToReflectedTypesHierarchy(inheritedInterface, OriginalClassName, ConvertedClassName, BaseTypeName, BaseTypeNamespace, TypeNamespace);
						}
					}
				}
				catch (Exception ex)
				{
					string ErrorStr = "Could not extract members for " + _FileNameOrAssemblyFullName + " / Type Failed: " + t.FullName + " / Exception: " + ex.Message;
					if (isFileString == false && ReflectorTools.RunningUnitTests == false)
					{
						ConverterVisitor.ReportError(ErrorStr);
					}
				}
			}
		}
		catch (Exception ex)
		{
			string ErrorStr = "Could not extract members for " + _FileNameOrAssemblyFullName + ".  Exception: " + ex.Message;
			if (isFileString == false && ReflectorTools.RunningUnitTests == false)
			{
				ConverterVisitor.ReportError(ErrorStr);
			}
		}
	}

	//Called from WalkThroughExportedTypes()
	private void ProcessIndividualTypeOfExportedType(System.Type typeOfExportedType)
	{
		// Data and GUI control events are filtered only for non-file references, mirroring the
		// member pass.
		if (isFileString == false && ReflectorTools.IsDataOrGUIControlEvent(typeOfExportedType.Name) == true)
		{
			//We don't care about Data or GUI control events, so don't reflect them
			return;
		}

		string OriginalClassName;
		string ConvertedClassName;
		ReflectorTools.ExtractTypeNamesForClassTypeInheritance(typeOfExportedType, out OriginalClassName, out ConvertedClassName);
		if (ConvertedClassName.Length == 0)
		{
			return;
		}

		// Arity is taken from the type's generic arguments. For example, a type with parameters
		// TKey and TValue gives 2, and a non-generic type gives 0. The arity is stored with the
		// names so the member pass can fetch the record with the same count.
		int GenericArguments;
		if (typeOfExportedType.IsGenericType)
		{
			GenericArguments = typeOfExportedType.GetGenericArguments().Length;
		}
		else
		{
			GenericArguments = 0;
		}
		NamespaceApiClassesApiMembers.AddApiClass(ConvertedClassName, OriginalClassName, GenericArguments);

		// The enum test comes first because enums are also value types and would otherwise land in
		// the structure branch. Primitive value types, String and any type matching none of the
		// tests only receive the AddApiClass record above.
		if (typeOfExportedType.IsEnum == true)
		{
			NamespaceApiClassesApiMembers.AddApiEnum(ConvertedClassName, OriginalClassName);
		}
		else if (typeOfExportedType.IsValueType == true && typeOfExportedType.IsPrimitive == false)
		{
			NamespaceApiClassesApiMembers.AddApiStructure(ConvertedClassName, OriginalClassName);
			NamespaceApiClassesApiMembers.AddApiClassType(typeOfExportedType, OriginalClassName, ConvertedClassName, _HandleRefOutDeclarationsAndInvocations);
		}
		else if (typeOfExportedType.IsInterface == true)
		{
			// Keyed by the short original name. The list lets several interfaces share a short
			// name, for example the same name in different namespaces or with different arity.
			BaseInterface BaseInterface = new BaseInterface(OriginalClassName, ConvertedClassName, GenericArguments);

			if (!(interfaceBaseInterfaces.ContainsKey(OriginalClassName)))
				interfaceBaseInterfaces.Add(OriginalClassName, new List<BaseInterface>());
			interfaceBaseInterfaces[OriginalClassName].Add(BaseInterface);

			NamespaceApiClassesApiMembers.AddApiClassType(typeOfExportedType, OriginalClassName, ConvertedClassName, _HandleRefOutDeclarationsAndInvocations);
		}
		else if (typeOfExportedType.IsClass == true && OriginalClassName != "String")
		{
			NamespaceApiClassesApiMembers.AddApiClassType(typeOfExportedType, OriginalClassName, ConvertedClassName, _HandleRefOutDeclarationsAndInvocations);
		}

		//Save the class namespaces for reporting missed classes
		string _Namespace;
		string _Class;
		// The class part is the converted name with the namespace and its dot removed. For
		// example, namespace System.IO and converted name System.IO.Path give Path. If the
		// converted name is shorter than the namespace, Substring throws, and the caller's
		// per-type catch reports the type as failed after its class record was already added.
		if ((typeOfExportedType.Namespace != null) && (typeOfExportedType.Namespace.Length > 0))
		{
			_Namespace = typeOfExportedType.Namespace;
			_Class = ConvertedClassName.Substring(_Namespace.Length + 1);
		}
		else
		{
			_Namespace = "";
			_Class = ConvertedClassName;
		}
		// Records which assembly supplies each namespace and class so that classes missed later
		// can be reported.
		ExceptionUtility.AddMissedFileAndAssemblyToMissedFilesInAssembly(_Namespace, _Class, _FileNameOrAssemblyFullName);
	}

	/// <summary>
	/// Called from WalkThroughExportedMembers()
	/// Adds the properties, methods and fields of a type to the API members.
	/// </summary>
	private void AddMemberToReflectedTypesHierarchy(Type _typeOfExportedType_, String OriginalClassName_, String ConvertedClassName_, String BaseTypeName_, String BaseTypeNamespace_, String TypeNamespace_)
	{
		// The generic arguments are used only for their count, which must match the arity the type
		// pass stored or the record lookup gets a different key.
		Type[] TypeGenericArguments = null;
		NamespaceApiClassApiMembers _NamespaceApiClassApiMembers;
		if (_typeOfExportedType_.IsGenericType)
		{
			TypeGenericArguments = _typeOfExportedType_.GetGenericArguments();
			_NamespaceApiClassApiMembers = NamespaceApiClassesApiMembers.GetNamespaceClassApiMembers(ConvertedClassName_, TypeGenericArguments.Length);
		}
		else
		{
			_NamespaceApiClassApiMembers = NamespaceApiClassesApiMembers.GetNamespaceClassApiMembers(ConvertedClassName_, 0);
		}

		// Checked once per type so that ItemOf properties can be dropped from formattable classes
		// in the loop below.
		bool IsIFormattable = ReflectorTools.IsIFormattable(ConvertedClassName_);

		//Loop through all of the properties for this Type
		foreach (PropertyInfo Property in _typeOfExportedType_.GetProperties(ReflectorTools.APIMemberBindingFlags))
		{
			bool IsIndexProperty = false;
			// A property named Item is treated as an indexer and stored as a method with index
			// parameters; every other property is stored as a property.
			if ((Property.Name == "Item"))
			{
				IsIndexProperty = true;
			}
			else if ((IsIFormattable && Property.Name == "ItemOf"))
			{
				continue;
			}

			if (isFileString == false && ReflectorTools.IsDataOrGUIControlEvent(Property.Name))
			{
				continue;
			}

			// Properties without an accessor method from GetMemberPropertyAccessMethod are skipped
			// entirely.
			MethodInfo PropertyAccessMethod = ReflectorTools.GetMemberPropertyAccessMethod(Property);
			if (!(PropertyAccessMethod == null))
			{
				string PropertyName;
				//If the member name is a keyword, then prefix it with "@"
				if (CSTOJavaKeywords.IsJavaKeyword(Property.Name) || CSTOJavaKeywords.IsCSharpKeywordNotInJava(Property.Name))
				{
					PropertyName = "@" + Property.Name;
				}
				else
				{
					PropertyName = Property.Name;
				}

				string PropertyFullTypeName = "";
				string PropertyTypeName;
				string PropertyTypeNamespace;
				ReflectorTools.ExtractTypeNamesForMemberTypeInheritance(Property.PropertyType, out PropertyTypeName, out PropertyTypeNamespace, out PropertyFullTypeName);

				bool MemberIsStatic = PropertyAccessMethod.IsStatic;
				// Protected covers protected internal as well. The non-short-circuit | gives the
				// same result here as ||.
				bool MemberIsProtected = PropertyAccessMethod.IsFamily | PropertyAccessMethod.IsFamilyOrAssembly;

				if (IsIndexProperty == true)
				{
					ParameterInfo[] Parameters = Property.GetIndexParameters();

					if (Parameters != null)
					{
						// An indexer keeps its index parameters as member variables. The generic
						// position is the property type's own GenericParameterPosition when that
						// type is a generic parameter, and -1 otherwise.
						ApiMember _ApiMember = new ApiMember(ApiMemberType.Methods, PropertyName, PropertyTypeName, MemberIsProtected, MemberIsStatic, ConvertedClassName_, _typeOfExportedType_.IsGenericType, Property.CanWrite, TypeNamespace_, PropertyTypeNamespace, PropertyFullTypeName, GetMemberVariables(Parameters), Property.PropertyType.IsGenericParameter ? Property.PropertyType.GenericParameterPosition : -1, -1, isFileString);
						NamespaceApiClassesApiMembers.AddMethod(OriginalClassName_, _ApiMember, PropertyAccessMethod.IsAbstract);

						// Protected indexers stay only in the class record. Public ones go to
						// _MethodMembers, and to the ordered members unless they return an array.
						if (!MemberIsProtected)
						{
							if (Property.PropertyType.IsArray == false)
							{
								NamespaceApiClassesApiMembers.AddToOrderedMembers(_ApiMember);
							}
							_MethodMembers.AddMember(_ApiMember, PropertyName);
						}
					}
				}
				else
				{
					// The empty catch confines a failure to the one property, so the remaining
					// members of the type are still added.
					try
					{
						ApiMember _ApiMember = new ApiMember(ApiMemberType.Properties, PropertyName, PropertyTypeName, MemberIsProtected, MemberIsStatic, ConvertedClassName_, _typeOfExportedType_.IsGenericType, Property.CanWrite, TypeNamespace_, PropertyTypeNamespace, PropertyFullTypeName, null, Property.PropertyType.IsGenericParameter ? Property.PropertyType.GenericParameterPosition : -1, -1, isFileString);
						NamespaceApiClassesApiMembers.AddProperty(OriginalClassName_, _ApiMember, PropertyAccessMethod.IsAbstract);
						// The class record gets every property, but the by-name lookups and the
						// static list receive only non-protected ones.
						if (MemberIsProtected)
						{
							continue;
						}
						NamespaceApiClassesApiMembers.AddToOrderedMembers(_ApiMember);
						if (MemberIsStatic)
						{
							_NamespaceApiClassApiMembers.ApiMembersThatAreStatic.Add(new ApiStaticMember(PropertyName, false, true, false, false, 0, 0, false, PropertyFullTypeName.Length > 0));
						}
						_PropertyMembers.AddMember(_ApiMember, PropertyName);
					}
					catch
					{
					}
				}
			}
		}

		//--- Loop through methods, keeping track of methods with ref/out or optional parameters ---

		bool IsSystemConvert = isFileString == true && ConvertedClassName_.Length == "System.Convert".Length && ConvertedClassName_ == "System.Convert";

		// IsSystemConvert, set just above, is true only for a file-string reference whose
		// converted class name is System.Convert. The length comparison before the string equality
		// only shortens the test.
		MethodInfo[] TypeMethods = _typeOfExportedType_.GetMethods(ReflectorTools.APIMemberBindingFlags);
		for (int MethodNumber = 0; MethodNumber < TypeMethods.Length; MethodNumber++)
		{
			MethodInfo Method = TypeMethods[MethodNumber];
			// Methods are dropped in this order: obsolete methods, then names listed in
			// ApiObsoleteClassMethods (except ToString on unreflected System.Convert), then
			// special-name methods such as accessors and operators, then data/GUI events.
			if (ReflectorTools.IsMethodObsolete(Method))
			{
				continue;
			}
			if (ReflectorTools.ApiObsoleteClassMethods.ContainsKey(Method.Name) && !(IsSystemConvert == true && Method.Name == "ToString"))
			{
				continue;
			}
			if (Method.IsSpecialName)
			{
				// op_Equality marks the class once, since the Contains check prevents duplicate
				// entries; the operator itself is not stored as a member.
				if (Method.Name == "op_Equality" && _TypesWithOpEquality.Contains(ConvertedClassName_) == false)
				{
					_TypesWithOpEquality.Add(ConvertedClassName_);
				}
				continue;
			}
			if (isFileString == false && ReflectorTools.IsDataOrGUIControlEvent(Method.Name))
			{
				continue;
			}

			String MethodName;
			//If the member name is a keyword, then prefix it with "@"
			if (CSTOJavaKeywords.IsJavaKeyword(Method.Name) || CSTOJavaKeywords.IsCSharpKeywordNotInJava(Method.Name))
			{
				MethodName = "@" + Method.Name;
			}
			else
			{
				MethodName = Method.Name;
			}
			bool MemberIsProtected = Method.IsFamily || Method.IsFamilyOrAssembly;
			string MemberReturnName = Method.ReturnType.ToString();
			// Void is recognised by the return type's name string; void methods get no namespace
			// or full name and a generic index of -1.
			bool ReturnsSomething = !(MemberReturnName == "System.Void");
			string MethodReturnName;
			string MethodReturnNamespace;
			string MethodFullReturnName;
			if (ReturnsSomething == true)
			{
				ReflectorTools.ExtractTypeNamesForMemberTypeInheritance(Method.ReturnType, out MethodReturnName, out MethodReturnNamespace, out MethodFullReturnName);
			}
			else
			{
				MethodReturnName = MemberReturnName;
				MethodReturnNamespace = "";
				MethodFullReturnName = "";
			}

			ParameterInfo[] MethodParameters = Method.GetParameters();

			Type[] MethodGenericArguments = Method.GetGenericArguments();

			int GenericIndex;
			if (ReturnsSomething)
			{
				// GenericIndex locates the return type name among the method's own generic
				// arguments through TypeResolution. The separate position argument below comes
				// from the return type itself when it is a generic parameter.
				GenericIndex = TypeResolution.GetGenericParameterIndex(MethodGenericArguments, MethodReturnName);
			}
			else
			{
				GenericIndex = -1;
			}

			int NumberOfRequiredParameters;
			List<bool> ParametersRefOutOrOptional;
			List<string> ParameterInternalTypeNames;
			// The three outputs are index-aligned with MethodParameters, which the ref/out scan
			// below relies on when it reads MemberVariables and ParametersRefOutOrOptional by the
			// same index.
			List<ApiMemberParameter> MemberVariables = GetMemberVariables(MethodParameters, out NumberOfRequiredParameters, out ParametersRefOutOrOptional, out ParameterInternalTypeNames);

			ApiMember _ApiMember = new ApiMember(ApiMemberType.Methods, MethodName, MethodReturnName, MemberIsProtected, Method.IsStatic, ConvertedClassName_, _typeOfExportedType_.IsGenericType, false, TypeNamespace_, MethodReturnNamespace, MethodFullReturnName, MemberVariables, Method.ReturnType.IsGenericParameter ? Method.ReturnType.GenericParameterPosition : -1, GenericIndex, isFileString);
			NamespaceApiClassesApiMembers.AddMethod(OriginalClassName_, _ApiMember, Method.IsAbstract);

			// Protected methods are kept in the class record only, so they never reach the static
			// list, the lookups or the consolidation table.
			if (MemberIsProtected)
			{
				continue;
			}

			if (_ApiMember.IsStatic)
			{
				// The parameter count is passed in both count positions, so static entries carry
				// no separate count for optional parameters.
				_NamespaceApiClassApiMembers.ApiMembersThatAreStatic.Add(new ApiStaticMember(MethodName, false, false, ReturnsSomething, _ApiMember.ParameterCount > 0, _ApiMember.ParameterCount, _ApiMember.ParameterCount, false, _ApiMember.HasFullTypeName));
			}

			if (ReturnsSomething == true)
			{
				// Methods that return arrays, and every ToString, are left out of the ordered
				// members but are still added to _MethodMembers.
				if (Method.ReturnType.IsArray == false && MethodName != "ToString")
				{
					NamespaceApiClassesApiMembers.AddToOrderedMembers(_ApiMember);
				}

				_MethodMembers.AddMember(_ApiMember, MethodName);
			}

			// A method without parameters has no ref/out or optional parameter, so it never needs
			// consolidation.
			if (MethodParameters.Length == 0)
			{
				continue;
			}

			try
			{
				// For unreflected System.Convert, methods whose names start with To are kept out
				// of the consolidation table.
				if (IsSystemConvert == true && ParserHelper.StringStartsWith(MethodName, "To"))
				{
					continue;
				}

				bool RequiresGlobalConsolidation = false;
				bool OverloadsDifferInRefOut = false;

				GlobalOverloadedMethod GlobalOverloadedMethod = new GlobalOverloadedMethod();
				GlobalOverloadedMethod.ApiMemberParameters = new List<ApiMemberParameter>();

				// Each ref/out/optional parameter is checked against every other non-obsolete
				// overload with the same name and parameter count. If any overload differs in ref
				// or out at that position, the method is not recorded. For example, Foo(ref int a)
				// and Foo(out int a) each find the other, so neither is stored. Foo(int a, int b =
				// 0) on its own is stored with 2 parameters, 1 of them required.
				for (int ParameterIndex = 0; ParameterIndex < MethodParameters.Length; ParameterIndex++)
				{
					ApiMemberParameter ApiMemberParameter = MemberVariables[ParameterIndex];
					GlobalOverloadedMethod.ApiMemberParameters.Add(ApiMemberParameter);

					if (ParametersRefOutOrOptional[ParameterIndex] == true)
					{
						RequiresGlobalConsolidation = true;

						//An overload with the same number of parameters but other ref/out modifiers can't be told apart by name
						for (int OtherMethodNumber = 0; OtherMethodNumber < TypeMethods.Length; OtherMethodNumber++)
						{
							MethodInfo OtherMethod = TypeMethods[OtherMethodNumber];
							if (OtherMethodNumber != MethodNumber && !ReflectorTools.IsMethodObsolete(OtherMethod) && OtherMethod.Name == MethodName)
							{
								ParameterInfo[] OtherParameters = OtherMethod.GetParameters();
								// Equal lengths guarantee that ParameterIndex is valid for
								// OtherParameters.
								if (OtherParameters.Length == MethodParameters.Length)
								{
									bool OtherIsReference;
									bool OtherIsOut;
									ReflectorTools.ParameterNameIsRefOrOut(OtherParameters[ParameterIndex], out OtherIsReference, out OtherIsOut);
									if (ApiMemberParameter.ApiMethodParameterIsOut != OtherIsOut || ApiMemberParameter.ApiMethodParameterIsReference != OtherIsReference)
									{
										OverloadsDifferInRefOut = true;
										break;
									}
								}
							}
						}
					}

					// Once a clash is found, the remaining parameters cannot change the outcome,
					// so the loop stops.
					if (OverloadsDifferInRefOut)
					{
						break;
					}
				}

				// Recorded only when some parameter is ref, out or optional and no same-length
				// overload clashes on ref/out.
				if (RequiresGlobalConsolidation == true && OverloadsDifferInRefOut == false)
				{
					GlobalOverloadedMethod.Name = MethodName;
					GlobalOverloadedMethod.FullClassName = ConvertedClassName_;
					GlobalOverloadedMethod.ClassIsGeneric = _typeOfExportedType_.IsGenericType;
					GlobalOverloadedMethod.IsFunction = ReturnsSomething;
					GlobalOverloadedMethod.IsStatic = Method.IsStatic;
					GlobalOverloadedMethod.MethodNumberOfParameters = MethodParameters.Length;
					GlobalOverloadedMethod.NumberOfRequiredParameters = NumberOfRequiredParameters;
					_GlobalMethods.AddMember(GlobalOverloadedMethod, MethodName);
				}
			}
			catch
			{
			}
		}

		// Interfaces skip both the field pass and delegate registration.
		if (_typeOfExportedType_.IsInterface == false)
		{
			FieldInfo[] TypeMemberFields = _typeOfExportedType_.GetFields(ReflectorTools.APIMemberBindingFlags);
			for (int FieldNumber = 0; FieldNumber < TypeMemberFields.Length; FieldNumber++)
			{
				// Special-name fields, such as the value__ field of an enum, and obsolete fields
				// are not stored.
				if ((!TypeMemberFields[FieldNumber].IsSpecialName && !ReflectorTools.IsFieldObsolete(TypeMemberFields[FieldNumber])))
				{
					// This is the same data/GUI event filter used for properties and methods,
					// written as a positive condition.
					if (isFileString == true || !ReflectorTools.IsDataOrGUIControlEvent(TypeMemberFields[FieldNumber].Name))
					{
						String FieldName;
						//If the member name is a keyword, then prefix it with "@"
						if (CSTOJavaKeywords.IsJavaKeyword(TypeMemberFields[FieldNumber].Name) || CSTOJavaKeywords.IsCSharpKeywordNotInJava(TypeMemberFields[FieldNumber].Name))
						{
							FieldName = "@" + TypeMemberFields[FieldNumber].Name;
						}
						else
						{
							FieldName = TypeMemberFields[FieldNumber].Name;
						}

						string FieldTypeName;
						string FieldTypeNamespace;
						string FieldFullTypeName = "";
						ReflectorTools.ExtractTypeNamesForMemberTypeInheritance(TypeMemberFields[FieldNumber].FieldType, out FieldTypeName, out FieldTypeNamespace, out FieldFullTypeName);

						bool MemberIsProtected = TypeMemberFields[FieldNumber].IsFamily || TypeMemberFields[FieldNumber].IsFamilyOrAssembly;
						ApiMember FieldApiMember = new ApiMember(ApiMemberType.Fields, FieldName, FieldTypeName, MemberIsProtected, TypeMemberFields[FieldNumber].IsStatic, ConvertedClassName_, _typeOfExportedType_.IsGenericType, false, TypeNamespace_, FieldTypeNamespace, FieldFullTypeName, null, TypeMemberFields[FieldNumber].FieldType.IsGenericParameter ? TypeMemberFields[FieldNumber].FieldType.GenericParameterPosition : -1, -1, isFileString);
						NamespaceApiClassesApiMembers.AddField(OriginalClassName_, FieldApiMember);
						// As with properties, protected fields reach the class record only.
						if (MemberIsProtected)
						{
							continue;
						}

						NamespaceApiClassesApiMembers.AddToOrderedMembers(FieldApiMember);
						if (FieldApiMember.IsStatic)
						{
							_NamespaceApiClassApiMembers.ApiMembersThatAreStatic.Add(new ApiStaticMember(FieldName, true, false, false, false, 0, 0, false, FieldApiMember.HasFullTypeName));
						}
						_FieldMembers.AddMember(FieldApiMember, FieldName);
					}
				}
			}

			// Delegate types are found by a MulticastDelegate base, or by the class being named
			// Delegate. They are keyed by short name with a list of converted full names; for
			// example, EventHandler maps to a list holding System.EventHandler.
			if (BaseTypeName_ == "MulticastDelegate" || OriginalClassName_ == "Delegate")
			{
				if (!(_Delegates.ContainsKey(OriginalClassName_)))
				{
					_Delegates.Add(OriginalClassName_, new List<string>());
				}
				_Delegates[OriginalClassName_].Add(ConvertedClassName_);
			}
		}
	}

	/// <summary>
	/// Convenience overload for indexers, which need only the parameter list and discard the counts
	/// and flags.
	/// </summary>
	private List<ApiMemberParameter> GetMemberVariables(ParameterInfo[] MemberParameters)
	{
		int NumberOfRequiredParameters;
		List<bool> ParametersRefOutOrOptional;
		List<string> ParameterInternalTypeNames;
		return GetMemberVariables(MemberParameters, out NumberOfRequiredParameters, out ParametersRefOutOrOptional, out ParameterInternalTypeNames);
	}

	private List<ApiMemberParameter> GetMemberVariables(ParameterInfo[] MemberParameters, out int NumberOfRequiredParameters, out List<bool> ParametersRefOutOrOptional, out List<string> ParameterInternalTypeNames)
	{
		// Null input gives null lists and 0 required parameters, while an empty array gives empty
		// lists.
		NumberOfRequiredParameters = 0;

		if (MemberParameters == null)
		{
			ParametersRefOutOrOptional = null;
			ParameterInternalTypeNames = null;
			return null;
		}

		ParametersRefOutOrOptional = new List<bool>();
		ParameterInternalTypeNames = new List<string>();
		List<ApiMemberParameter> MemberVariables = new List<ApiMemberParameter>();

		bool IsRefOutOrOptional;
		string ParameterInternalTypeName;
		ApiMemberParameter ApiMemberParameter;

		foreach (ParameterInfo Parameter in MemberParameters)
		{
			// For example, (string s, int n = 0) gives 1 required parameter and the flags [false,
			// true].
			if (Parameter.IsOptional == false)
			{
				NumberOfRequiredParameters += 1;
			}

			ApiMemberParameter = GetMemberVariable(Parameter, out IsRefOutOrOptional, out ParameterInternalTypeName);
			ParametersRefOutOrOptional.Add(IsRefOutOrOptional);
			ParameterInternalTypeNames.Add(ParameterInternalTypeName);

			MemberVariables.Add(ApiMemberParameter);
		}
		return MemberVariables;
	}

	private ApiMemberParameter GetMemberVariable(ParameterInfo Parameter, out bool IsRefOutOrOptional, out string ParameterInternalTypeName)
	{
		IsRefOutOrOptional = false;
		string ParameterTypeInternalName;
		// The internal name removes the trailing & that reflection adds to ref and out types, and
		// turns the + of nested types into a dot. For example, System.Int32& becomes System.Int32,
		// and Outer+Inner becomes Outer.Inner. Generic types are also passed through
		// ConvertToJavaDataType before the & is trimmed.
		if (Parameter.ParameterType.IsGenericType)
		{
			ParameterTypeInternalName = ReflectorTools.ConvertToJavaDataType(Parameter.ParameterType.ToString().Replace('+', '.')).TrimEnd('&');
		}
		else
		{
			ParameterTypeInternalName = Parameter.ParameterType.ToString().Replace('+', '.').TrimEnd('&');
		}
		ParameterInternalTypeName = ParameterTypeInternalName;

		string ParameterTypeName;
		string ParameterTypeNamespace;
		string ParameterFullTypeName;
		ReflectorTools.ExtractTypeNamesForMemberTypeInheritance(Parameter.ParameterType, out ParameterTypeName, out ParameterTypeNamespace, out ParameterFullTypeName);

		bool ParameterIsReference;
		bool ParameterIsOut;
		ReflectorTools.ParameterNameIsRefOrOut(Parameter, out ParameterIsReference, out ParameterIsOut);

		// The flag is raised both for ref/out parameters and, below, for optional ones, and this
		// is what makes a method a candidate for consolidation.
		if (ParameterIsReference == true || ParameterIsOut == true)
		{
			IsRefOutOrOptional = true;
		}

		//Scenario: method parameter has a default value
		string DefaultValue = "";
		// Only optional parameters get a default string; all others keep an empty DefaultValue.
		if (Parameter.IsOptional == true)
		{
			IsRefOutOrOptional = true;
			DefaultValue = ReflectorTools.GetDefaultParameterString(Parameter);
		}

		return new ApiMemberParameter(Parameter.Name, ParameterIsReference, ParameterIsOut, DefaultValue, ParameterTypeName, ParameterFullTypeName, ParameterTypeNamespace, -1, -1, null);
	}

	internal bool ClassExists(string ClassName, string NamespaceName)
	{
		return NamespaceApiClassesApiMembers.ClassExists(ClassName, NamespaceName);
	}

	internal bool IsDelegateType(string TypeName)
	{
		// Delegates are found by short name first, then each stored full name is compared exactly
		// or through MatchesQualifiedName. An unknown short name gives false at once.
		string ShortClassName = CodeParser.GetClassName(TypeName);
		if (_Delegates.ContainsKey(ShortClassName))
		{
			foreach (string DelegateFullName in _Delegates[ShortClassName])
			{
				if (DelegateFullName == TypeName || TypeNameHelper.MatchesQualifiedName(TypeName, DelegateFullName))
				{
					return true;
				}
			}
		}
		return false;
	}

	internal bool IsEnum(string ClassName)
	{
		return NamespaceApiClassesApiMembers.IsEnum(ClassName);
	}

	internal bool HasEnumMember(string TypeName, string MemberName)
	{
		return NamespaceApiClassesApiMembers.HasEnumMember(TypeName, MemberName);
	}

	internal bool IsStructure(string Name)
	{
		return NamespaceApiClassesApiMembers.IsStructure(Name);
	}

	internal bool HasStaticMember(string TypeName, string MemberName)
	{
		return NamespaceApiClassesApiMembers.HasStaticMember(TypeName, MemberName);
	}

	internal bool IsStaticClass(string Name)
	{
		return NamespaceApiClassesApiMembers.IsStaticClass(Name);
	}

	internal bool HasMember(string TypeName, string MemberName)
	{
		return NamespaceApiClassesApiMembers.HasMember(TypeName, MemberName);
	}

	internal List<ApiMemberInfo> GetMembers(string TypeName, string MemberName)
	{
		return NamespaceApiClassesApiMembers.GetMembers(TypeName, MemberName);
	}

	internal List<ApiMemberInfo> GetMembersByName(string Name)
	{
		return NamespaceApiClassesApiMembers.GetMembersByName(Name);
	}

	/// <summary>
	/// Returns the field's own list, so any change a caller makes alters this instance's state.
	/// </summary>
	internal List<string> TypesWithOpEquality
	{
		get
		{
			return _TypesWithOpEquality;
		}
	}

	internal bool IsApiInterface(string TypeName)
	{
		return TypeHierarchy.IsInterface(TypeName, interfaceBaseInterfaces);
	}

	//Rewrites a call to a method with ref/out or optional parameters
	internal bool GetMethodGlobalOverloadedMethods(ref string SourceCodeString, StringBuilder sb, List<string> Separators, ref int Index, bool UsingSystemIsDefined, string ClassName, Dictionary<string, int> WhiteListDoller184Detection, string Doller184String, string MemberName, int CSharpMethodOccuranceCount)
	{
		// Candidates come from _GlobalMethods by name, and the first whose position check succeeds
		// is rewritten, after which true is returned. If no candidate matches, or none exist, the
		// source is left unchanged and the result is false.
		bool HandledSystemConvertString = false;
		List<GlobalOverloadedMethod> SingleListGlobalOverloadedMethod = _GlobalMethods.GetMembersNamed(MemberName);

		if (!(SingleListGlobalOverloadedMethod == null))
		{
			foreach (GlobalOverloadedMethod GlobalOverloadedMethod in SingleListGlobalOverloadedMethod)
			{
				// The options carry the candidate's function flag, its total parameter count and
				// its required count, so the position finder can accept calls that leave out
				// optional arguments.
				OptionalParameterOptions OptionalParameterOptions = new OptionalParameterOptions(GlobalOverloadedMethod.IsFunction, false, false, GlobalOverloadedMethod.MethodNumberOfParameters > 0, GlobalOverloadedMethod.MethodNumberOfParameters, GlobalOverloadedMethod.NumberOfRequiredParameters, false);
				string NameSpace;
				string TypeName;
				int MethodStartLocation;
				int MethodEndLocation;
				int MethodNameLocation = DetectionOperations.PositionOfMethodCallInCode(SourceCodeString, GlobalOverloadedMethod.Name, ReferenceTypes.Global, CSharpMethodOccuranceCount - 1, GlobalOverloadedMethod.IsStatic, GlobalOverloadedMethod.FullClassName, GlobalOverloadedMethod.ClassIsGeneric, "", false, out NameSpace, out TypeName, ClassName, out MethodStartLocation, out MethodEndLocation, OptionalParameterOptions, false, UsingSystemIsDefined, isFileString ? PositionOptions.PositionAfterLastMethodOccurrenceForLocalVariable : PositionOptions.PositionFirstMethodOccurrenceForLocalVariable);
				// A candidate is accepted only when the finder returns exactly
				// CSharpMethodOccuranceCount, given one less as input, and resolves a non-empty
				// namespace.
				if (MethodNameLocation == CSharpMethodOccuranceCount && NameSpace.Length != 0)
				{
					ProcessFunctionWithOptionalParameters(ref SourceCodeString, MethodNameLocation, GlobalOverloadedMethod.Name, NameSpace, GlobalOverloadedMethod, sb, Separators, ref Index, false, WhiteListDoller184Detection, ref HandledSystemConvertString);

					// A handled System.Convert string conversion that leaves the trimmed code
					// starting with ConvertStringTitle and a space also triggers the
					// integer-to-string class replacement.
					if (HandledSystemConvertString == true && ParserHelper.StringStartsWith(SourceCodeString.TrimStart(), CSConst.ConvertStringTitle + " "))
					{
						StringConversionProcessor.ReplaceIntegerToStringClass(ref SourceCodeString, Separators, ref Index, Doller184String);
					}

					return true;
				}
			}
		}

		return false;
	}

	//Fills in missing optional arguments and converts ref/out arguments of a call
	private void ProcessFunctionWithOptionalParameters(ref string SourceCodeString, int MethodNameLocation, string MethodName, string MethodNameSpace, GlobalOverloadedMethod GlobalOverloadedMethod, StringBuilder sb, List<string> Separators, ref int Index, bool IsConstructor, Dictionary<string, int> WhiteListDoller184Detection, ref bool HandledSystemConvertString)
	{
		string Qualifier;
		// Without an argument list start, the call is left untouched.
		int OpenParenthesisLocation = CodeParser.FindArgumentListStart(SourceCodeString, MethodNameLocation, MethodName, out Qualifier);
		if (OpenParenthesisLocation == -1)
		{
			return;
		}

		string ArgumentText = BracketUtility.GetTextInsideBrackets(SourceCodeString, OpenParenthesisLocation, BracketType.Round);
		// Splitting only at top-level commas keeps nested calls whole. For example, a, f(b, c)
		// gives the two arguments a and f(b, c).
		string[] Arguments = StringSupport.SplitOutsideBrackets(ArgumentText, ',');
		for (int ArgumentIndex = 0; ArgumentIndex < Arguments.Length; ArgumentIndex++)
		{
			Arguments[ArgumentIndex] = Arguments[ArgumentIndex].Trim();
		}

		bool ArgumentsChanged = false;
		bool DefaultValuesInserted = false;

		// The argument list is widened only when fewer arguments than parameters were written. At
		// the first optional parameter the array grows to the full parameter count. Each optional
		// slot that is empty or null then receives that parameter's DefaultValue, so optional
		// arguments the caller did supply are kept.
		if (ArgumentText.Length == 0 && GlobalOverloadedMethod.MethodNumberOfParameters > 0 || Arguments.Length < GlobalOverloadedMethod.MethodNumberOfParameters)
		{
			bool ArgumentsExpanded = false;
			for (int ParameterIndex = 0; ParameterIndex < GlobalOverloadedMethod.ApiMemberParameters.Count; ParameterIndex++)
			{
				ApiMemberParameter Parameter = GlobalOverloadedMethod.ApiMemberParameters[ParameterIndex];
				if (Parameter.IsOptional)
				{
					if (!ArgumentsExpanded)
					{
						ArgumentsExpanded = true;
						string[] AllArguments = new string[GlobalOverloadedMethod.MethodNumberOfParameters];
						if (Arguments != null)
						{
							Array.Copy(Arguments, AllArguments, Arguments.Length);
						}
						Arguments = AllArguments;
					}
					if (string.IsNullOrEmpty(Arguments[ParameterIndex]))
					{
						Arguments[ParameterIndex] = Parameter.DefaultValue;
					}
					// Set for every optional parameter, even when its argument was supplied, so
					// the list is written back whenever expansion ran.
					ArgumentsChanged = true;
					DefaultValuesInserted = true;
				}
			}
		}

		if (ArgumentText.Length > 0 || DefaultValuesInserted)
		{
			// Ref/out rewriting needs one argument per parameter, a reflected reference and a
			// known parameter list. Arguments already starting with tempRef_, and arguments
			// written without ref or out, are left as they are.
			if (Arguments.Length == GlobalOverloadedMethod.MethodNumberOfParameters && isFileString == false && GlobalOverloadedMethod.ApiMemberParameters != null)
			{
				for (int ParameterIndex = 0; ParameterIndex < GlobalOverloadedMethod.ApiMemberParameters.Count; ParameterIndex++)
				{
					ApiMemberParameter Parameter = GlobalOverloadedMethod.ApiMemberParameters[ParameterIndex];
					if (!(Parameter.ApiMethodParameterIsReference || Parameter.ApiMethodParameterIsOut))
					{
						continue;
					}
					if (ParserHelper.StringStartsWith(Arguments[ParameterIndex], "tempRef_"))
					{
						continue;
					}

					if (ParserHelper.StringStartsWith(Arguments[ParameterIndex], CSConst.RefKeyword + " "))
					{
						// The keyword and its following space are removed; for example, ref count
						// becomes count, before the argument is converted.
						Arguments[ParameterIndex] = Arguments[ParameterIndex].Substring(CSConst.RefKeyword.Length + 1);
					}
					else if (ParserHelper.StringStartsWith(Arguments[ParameterIndex], CSConst.OutKeyword + " "))
					{
						Arguments[ParameterIndex] = Arguments[ParameterIndex].Substring(CSConst.OutKeyword.Length + 1);
					}
					else
					{
						continue;
					}

					string Argument = Arguments[ParameterIndex];
					string TypePrefix = Parameter.TypePrefix;
					string TypeBody = Parameter.ParameterTypeBody;
					string TypeSuffix = Parameter.TypeSuffix;
					// The temporary variable's type is assembled from the parameter's prefix, body
					// and suffix, adjusted by the qualifier and namespaces. ConvertRefArgument
					// then rewrites the argument and may change the surrounding source through sb,
					// Separators and Index.
					TypeResolution.ResolveTempVariableType(false, Qualifier, Argument, Parameter.FullTypeName, MethodNameSpace, Parameter.TypeNamespace, ref TypePrefix, ref TypeBody, ref TypeSuffix);

					int InsertLocation = 0;
					StringConversionProcessor.ConvertRefArgument(ref Argument, Arguments[ParameterIndex], TypePrefix + TypeBody + TypeSuffix, ref SourceCodeString, ref InsertLocation, sb, Separators, ref Index, WhiteListDoller184Detection, ref HandledSystemConvertString);
					Arguments[ParameterIndex] = Argument;
					ArgumentsChanged = true;
				}
			}
		}

		if (ArgumentsChanged)
		{
			// The original argument text between the parentheses is replaced by the arguments
			// joined with comma and space, so a,b is written back as a, b. Nothing is written back
			// when no argument changed.
			StringSupport.ReplaceAt(ref SourceCodeString, OpenParenthesisLocation + 1, ArgumentText.Length, string.Join(", ", Arguments));
		}
	}

	//Rewrites a reference to a property
	internal bool ConvertPropertyReference(ref string SourceCodeString, bool UsingSystemIsDefined, string ClassName, StringBuilder sb, List<string> Separators, ref int Index, string MemberName, int CSharpMethodOccuranceCount)
	{
		// Unlike methods and fields, a property candidate needs no Conversion to be accepted. Once
		// its position matches, the accessor is still converted and true is returned.
		List<ApiMember> Properties = _PropertyMembers.GetMembersNamed(MemberName);
		if (Properties == null)
		{
			return false;
		}

		foreach (ApiMember Property in Properties)
		{
			string NameSpace;
			string TypeName;
			int MemberStartLocation;
			int MemberEndLocation;
			int MemberLocation = DetectionOperations.PositionOfMethodCallInCode(SourceCodeString, Property.Name, ReferenceTypes.Global, CSharpMethodOccuranceCount - 1, Property.IsStatic, Property.FullClassName, Property.ClassIsGeneric, "", true, out NameSpace, out TypeName, ClassName, out MemberStartLocation, out MemberEndLocation, _PropertyParameterOptions, false, UsingSystemIsDefined, isFileString ? PositionOptions.PositionAfterLastMethodOccurrenceForLocalVariable : PositionOptions.PositionFirstMethodOccurrenceForLocalVariable);
			if (MemberLocation != CSharpMethodOccuranceCount)
			{
				continue;
			}

			if (Property.Conversion != null)
			{
				// The member mapping runs before the accessor conversion, so the accessor step
				// sees the mapped text and the updated locations.
				PropertyProcessor.ConvertPropertyReference(ref SourceCodeString, Property.Name, ref MemberStartLocation, ref MemberLocation, ref MemberEndLocation, NameSpace, Property.Conversion.MemberMapping, Separators, ref Index, sb, TypeHierarchy.GetStatementContext(SourceCodeString));
			}
			AccessorProcessor.ConvertAccessor(ref SourceCodeString, Property.Name, MemberLocation, true, Property.IsWritable, Property.Conversion != null && Property.Conversion.HasSetterReplacement, ref MemberEndLocation);

			// The reference is treated as a setter only when the property is writable and, after
			// accessor conversion, the code at MemberLocation starts with the setter prefix and
			// the property name.
			bool IsSetterCall = Property.IsWritable && ParserHelper.StringStartsWith(SourceCodeString.Substring(MemberLocation), CSConst.SetterPrefix + Property.Name);
			if (Property.Conversion != null)
			{
				if (IsSetterCall)
				{
					string SetterName = CSConst.SetterPrefix + Property.Name;
					// Setter calls become an assignment or compound assignment covering the span
					// from the start of the qualifying expression to just after the closing
					// parenthesis. If neither applies, a configured setter replacement is used
					// instead.
					if (Property.Conversion.ReplaceSetterWithAssignment || Property.Conversion.ReplaceSetterWithCompoundAssignment)
					{
						int SetterLocation = StringSupport.IndexOfCode(SourceCodeString, SetterName + "(", 0, false, true);
						if (SetterLocation > -1 && CodeChecks.IsCodePosition(SourceCodeString, SetterLocation))
						{
							string Qualifier = CodeParser.GetPrecedingIdentifier(SourceCodeString, SetterLocation - 1);
							int OpenParenthesis = ParserHelper.IndexOfChar(SourceCodeString, '(', SetterLocation);
							int CloseParenthesis = BracketUtility.FindClosingBracket(SourceCodeString, OpenParenthesis, BracketType.Round);
							if (CloseParenthesis > -1)
							{
								int EndLocation = CloseParenthesis + 1;
								int StartLocation = ParserHelper.StartOfExpression(SourceCodeString, Qualifier, SetterLocation);
								if (Property.Conversion.ReplaceSetterWithAssignment)
								{
									SetterConverter.ConvertToAssignment(ref SourceCodeString, SetterName, true, ref StartLocation, ref EndLocation);
								}
								else
								{
									SetterConverter.ConvertToCompoundAssignment(ref SourceCodeString, SetterName, true, ref StartLocation, ref EndLocation);
								}
							}
						}
					}
					else if (Property.Conversion.HasSetterReplacement)
					{
						ReplacementProcessor.ReplaceSetter(ref SourceCodeString, SetterName, Property.Conversion.SetterReplacement);
					}
				}
				else
				{
					bool Converted;
					// A getter reference goes through the property's general conversion instead.
					Property.Conversion.ApplyConversion(ref SourceCodeString, NameSpace, true, ref MemberStartLocation, ref MemberEndLocation, "", Property.IsStatic, Separators, ref Index, sb, out Converted);
				}
			}
			return true;
		}
		return false;
	}

	//Rewrites a call to a method that has a return value
	internal bool ConvertMethodCall(ref string SourceCodeString, bool UsingSystemIsDefined, string ClassName, StringBuilder sb, List<string> Separators, ref int Index, string MemberName, int CSharpMethodOccuranceCount)
	{
		// Only candidates with a Conversion are tried, and the first whose position matches is
		// converted.
		List<ApiMember> Methods = _MethodMembers.GetMembersNamed(MemberName);
		if (Methods == null)
		{
			return false;
		}

		foreach (ApiMember Method in Methods)
		{
			if (Method.Conversion == null)
			{
				continue;
			}
			// Total and required counts are both set to ParameterCount here, so a call must supply
			// every argument to match.
			OptionalParameterOptions Options = new OptionalParameterOptions(true, false, false, Method.ParameterCount > 0, Method.ParameterCount, Method.ParameterCount, false);
			string NameSpace;
			string TypeName;
			int MemberStartLocation;
			int MemberEndLocation;
			if (DetectionOperations.PositionOfMethodCallInCode(SourceCodeString, Method.Name, ReferenceTypes.Global, CSharpMethodOccuranceCount - 1, Method.IsStatic, Method.FullClassName, Method.ClassIsGeneric, "", false, out NameSpace, out TypeName, ClassName, out MemberStartLocation, out MemberEndLocation, Options, false, UsingSystemIsDefined, isFileString ? PositionOptions.PositionAfterLastMethodOccurrenceForLocalVariable : PositionOptions.PositionFirstMethodOccurrenceForLocalVariable) == CSharpMethodOccuranceCount)
			{
				bool Converted;
				Method.Conversion.ApplyConversion(ref SourceCodeString, NameSpace, true, ref MemberStartLocation, ref MemberEndLocation, TypeName, Method.IsStatic, Separators, ref Index, sb, out Converted);
				return true;
			}
		}
		return false;
	}

	//Rewrites a reference to a field
	internal bool ConvertFieldReference(ref string SourceCodeString, bool UsingSystemIsDefined, string ClassName, StringBuilder sb, List<string> Separators, ref int Index, string MemberName, int CSharpMethodOccuranceCount)
	{
		// This mirrors ConvertMethodCall but locates the member with PositionOfFieldInCode, which
		// takes no parameter options and does not report a type name.
		List<ApiMember> Fields = _FieldMembers.GetMembersNamed(MemberName);
		if (Fields == null)
		{
			return false;
		}

		foreach (ApiMember Field in Fields)
		{
			if (Field.Conversion == null)
			{
				continue;
			}
			string NameSpace;
			int MemberStartLocation;
			int MemberEndLocation;
			if (DetectionOperations.PositionOfFieldInCode(SourceCodeString, Field.Name, ReferenceTypes.Global, CSharpMethodOccuranceCount - 1, Field.IsStatic, Field.FullClassName, Field.ClassIsGeneric, "", out NameSpace, ClassName, out MemberStartLocation, out MemberEndLocation, false, UsingSystemIsDefined, isFileString ? PositionOptions.PositionAfterLastMethodOccurrenceForLocalVariable : PositionOptions.PositionFirstMethodOccurrenceForLocalVariable) == CSharpMethodOccuranceCount)
			{
				bool Converted;
				Field.Conversion.ApplyConversion(ref SourceCodeString, NameSpace, false, ref MemberStartLocation, ref MemberEndLocation, "", Field.IsStatic, Separators, ref Index, sb, out Converted);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// On success this hands out the class record's own static-member list rather than a copy, and
	/// it yields null and false when no record exists for that name and arity.
	/// </summary>
	internal bool GetStaticMembers(string FullClassName, int GenericArgumentCount, out List<ApiStaticMember> ApiMembersThatAreStatic)
	{
		NamespaceApiClassApiMembers ClassMembers = NamespaceApiClassesApiMembers.GetNamespaceClassApiMembers(FullClassName, GenericArgumentCount);
		if (ClassMembers != null)
		{
			ApiMembersThatAreStatic = ClassMembers.ApiMembersThatAreStatic;
			return true;
		}
		ApiMembersThatAreStatic = null;
		return false;
	}

	internal bool MemberExists(string ClassName, string MemberName, string NamespaceName)
	{
		// Passing isFileString lets the store treat unreflected references differently when
		// checking membership.
		return NamespaceApiClassesApiMembers.ContainsMember(ClassName, MemberName, NamespaceName, isFileString);
	}

	internal bool ResolveMemberReturnType(string ClassName, string NamespaceName, string MemberName, ref string ReturnType, bool IsStaticAccess)
	{
		return NamespaceApiClassesApiMembers.ResolveMemberReturnType(ClassName, NamespaceName, MemberName, ref ReturnType, IsStaticAccess);
	}

	internal bool TryGetMemberType(string ClassName, string NamespaceName, ref string MemberType, string MemberName, out bool IsGeneric)
	{
		return NamespaceApiClassesApiMembers.TryGetMemberType(ClassName, NamespaceName, ref MemberType, MemberName, out IsGeneric);
	}

	internal bool TryGetMemberType(string ClassName, string NamespaceName, ref string MemberType, string MemberName, out bool IsGeneric, out string MemberFullTypeName)
	{
		return NamespaceApiClassesApiMembers.TryGetMemberType(ClassName, NamespaceName, ref MemberType, MemberName, out IsGeneric, out MemberFullTypeName);
	}

	internal bool IsKnownClass(string TypeName, int GenericArgumentCount)
	{
		return NamespaceApiClassesApiMembers.IsKnownClass(TypeName, GenericArgumentCount);
	}

	internal bool IsKnownClass(string TypeName, int GenericArgumentCount, out string FullClassName)
	{
		return NamespaceApiClassesApiMembers.IsKnownClass(TypeName, GenericArgumentCount, out FullClassName);
	}

	internal string GetFullClassName(string TypeName, int GenericArgumentCount)
	{
		return NamespaceApiClassesApiMembers.GetFullClassName(TypeName, GenericArgumentCount);
	}

	internal string GetMemberReturnType(string ClassName, string NamespaceName, ref string MemberType, string MemberName, bool IsStaticAccess)
	{
		return NamespaceApiClassesApiMembers.GetMemberReturnType(ClassName, NamespaceName, ref MemberType, MemberName, IsStaticAccess);
	}

	internal bool GetMemberTypeParts(string ClassName, string NamespaceName, ref string MemberType, string MemberName, out string TypePrefix, out string TypeName, out string TypeSuffix, bool IsStaticAccess)
	{
		return NamespaceApiClassesApiMembers.GetMemberTypeParts(ClassName, NamespaceName, ref MemberType, MemberName, out TypePrefix, out TypeName, out TypeSuffix, IsStaticAccess);
	}

	internal bool IsMemberProperty(string ClassName, string NamespaceName, ref string MemberType, string MemberName, bool IsStaticAccess)
	{
		return NamespaceApiClassesApiMembers.IsMemberProperty(ClassName, NamespaceName, ref MemberType, MemberName, IsStaticAccess);
	}

	//A method with ref/out or optional parameters
	private class GlobalOverloadedMethod
	{
		internal string Name;
		internal string FullClassName;
		internal bool ClassIsGeneric;
		internal bool IsFunction;
		internal bool IsStatic;
		/// <summary>
		/// Total versus required parameter count; for example, (int a, int b = 0) gives 2 and 1.
		/// Calls with between these many arguments can be widened with default values.
		/// </summary>
		internal int MethodNumberOfParameters;
		internal int NumberOfRequiredParameters;
		/// <summary>
		/// Aligned by position with the method's parameters, which is how default values and
		/// ref/out flags are matched to arguments.
		/// </summary>
		internal List<ApiMemberParameter> ApiMemberParameters;
	}
}
