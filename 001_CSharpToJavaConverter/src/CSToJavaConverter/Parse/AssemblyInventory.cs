/*
 * Collects reflected type and member information from assemblies, then uses it to answer the
 * converter's type questions and to rewrite C# member accesses and calls in a line of text.
 * AssemblyInventory keeps an ordered list of AssemblyData entries. Each entry records its types
 * when it is constructed (addTypes) and its properties, methods and fields in a later pass
 * (ProcessMembers, run through ProcessAssemblies or BuildInventory). Every lookup and conversion
 * method walks that list and skips entries that isAssemblyIncluded rejects. Most stop at the first
 * entry that answers, while the Convert methods pass the same text through every included entry in
 * turn. With excludeSystem set, all of them return an empty answer until
 * ConversionState.IsSecondPass is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

/// <summary>
/// Summary description for AssemblyInventory
/// </summary>
namespace CSToJavaConverter.Parse
{
    using ParameterInfo = System.Reflection.ParameterInfo;
    using LookupScope = VariableScope;

    partial class AssemblyInventory
    {
        /// <summary>
        /// When true, lookups and conversions answer nothing before the second pass, and
        /// isAssemblyIncluded may drop assemblies outside the system set.
        /// </summary>
        private bool excludeSystem;
        /// <summary>
        /// Order matters: lookups return the first match, so an entry added earlier wins over a
        /// later one that knows the same name.
        /// </summary>
        private List<AssemblyData> assemblyData = new List<AssemblyData>();

        internal AssemblyInventory(bool excludeSystem)
		{
			this.excludeSystem = excludeSystem;
		}
		
		/// <summary>
		/// Gets whether an assembly should be included in the inventory search.
		/// mscorlib and System are always included.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool isAssemblyIncluded( AssemblyData data)
		{
			// With excludeSystem false, every assembly is included. With it true but references
			// turned off, every assembly is still included. Only with both set is the list
			// narrowed to mscorlib, System and the names in CSharpConverter.SystemReferencer.
			if (excludeSystem)
			{
				if (!ReferenceSettings.UseReferences)
				{
					return (true);
				}
				
				if ((data.AssemblyName == "mscorlib") || (data.AssemblyName == "System"))
				{
					return (true);
				}
				else
				{
					return (CSharpConverter.SystemReferencer.Contains(data.AssemblyName));
				}
			}
			return (true);
		}

		/// <summary>
		/// Adds all assemblies loaded in the domain to the inventory
		/// and processes the members of their types.
		/// </summary>
		internal void BuildInventory()

		{
		    // The finally block marks the inventory complete even when loading or scanning an
		    // assembly throws, so a failure still leaves InventoryComplete set.
		    try
		    {
			AssemblyHelper.ClearSearchedAssemblies(); // Clear the list of searched assemblies.
			
            // Each assembly in the domain not already reported as searched gets an entry, and its
            // types are recorded at once by the AssemblyData constructor.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!AssemblyHelper.IsAssemblySearched(assembly.FullName))
                {
                    assemblyData.Add(new AssemblyData(assembly));
                }
            }
			// Second pass: members are scanned for every entry in the list, including entries
			// added earlier through AddAssembly, and only after all types are known.
			ProcessAssemblies(); // process assemblies for the second pass
		    }
		    finally
		    {
		        AssemblyHelper.InventoryComplete = true; // set completion to true
		    }
		}
		
		/// <summary>
		/// Tells the inventory system to add an assembly.
		/// </summary>
		/// <param name="path"></param>
		internal bool AddAssembly(string path, bool includesAssembly )

		{
		    bool added;
		    // The constructor loads the file and sets added only when the load succeeded and
		    // addTypes finished without an exception.
		    AssemblyData data = new AssemblyData(path,includesAssembly,out added);
        
		    // A failed load leaves the list unchanged and returns false. An added entry has its
		    // types but no members until ProcessAssemblies runs.
		    if ( data != null)
		    {
		        if ( added )
		            assemblyData.Add(data);
            }
            return added ;
		    }

        /// <summary>
        /// Calls ProcessMembers on each entry in list order and ignores the per-entry success flag,
        /// so one assembly that fails does not stop the others.
        /// </summary>
        internal void ProcessAssemblies()

		{
            foreach (AssemblyData ad in assemblyData)
            {
                ad.ProcessMembers();
            }
		}
		
		/// <summary>
		/// Tells whether a property or method of the given name returns the given type.
		/// </summary>
		/// <param name="memberName"></param>
		/// <param name="typeName"></param>
		/// <returns></returns>
		internal bool ReturnsType(string memberName, string typeName)

		{
            // Same guard as the other lookups: before the second pass an excluded-system inventory
            // reports that no member returns the type.
            if ((excludeSystem && !ConversionState.IsSecondPass))
                return false;

            foreach ( AssemblyData data in assemblyData)
            {
                // True as soon as one included assembly lists memberName among the properties or
                // methods whose normalized type is typeName.
                if ( isAssemblyIncluded(data) && data.ReturnsType(memberName,typeName) )
                {
                    return (true);
                }
            }
		    return false;
		}

		internal bool HasProperty( string propertyName, string typeName )

		{
            if ((excludeSystem && !ConversionState.IsSecondPass))
                return false;

            // The type name is normalized once here rather than inside each assembly's check.
            string lType = StringHelper.NormalizeTypeName(typeName);

            foreach ( AssemblyData data in assemblyData)
            {
                if ( isAssemblyIncluded(data) && data.HasProperty(propertyName,lType) )
                {
                    return (true);
                }
            }
		    return false;
        }
		
		/// <summary>
		/// Tells whether a string contains the simple name of an enum type.
		/// </summary>
		/// <param name="simpleName"></param>
		/// <returns></returns>
		internal bool ContainsEnumType( string simpleName )

		{
            // Before the second pass with excludeSystem set, no enum is reported.
            if  ( excludeSystem && !ConversionState.IsSecondPass )
                return false;
            foreach ( AssemblyData data in assemblyData)

			{
			    // The match itself is done by each assembly's MemRecent container, so its rules
			    // are those of StringHelper.Contains and TermMangler.MangleType.
			    if (isAssemblyIncluded(data) && data.ContainsEnumType(simpleName))
			    {
			        return (true);
			    }
			    }
			return false;
		}
		
		/// <summary>
		/// Tells whether a string names an enum of an inventoried assembly.
		/// </summary>
		/// <param name="ns"></param>
		/// <returns></returns>
		internal bool IsEnum( string ns )

		{
		    if  ( excludeSystem && !ConversionState.IsSecondPass )
		        return false;

            foreach ( AssemblyData data in assemblyData)

            {
                // Each assembly accepts an exact qualified name or a name that ends a qualified
                // name after a dot.
                if ( isAssemblyIncluded(data) && data.IsEnum(ns))
                {
                    return (true);
                }
                }
			return false;
		}
		
		/// <summary>
		/// Tells whether a string names a struct of an inventoried assembly.
		/// </summary>
		/// <param name="simpleName"></param>
		/// <returns></returns>
		internal bool IsStruct( string simpleName )

		{
            if  ( excludeSystem && !ConversionState.IsSecondPass )
                return false;
            foreach ( AssemblyData data in assemblyData)

            {
                // Checked per assembly the same way as IsEnum, but against the struct names.
                if ( isAssemblyIncluded(data) && data.IsStruct(simpleName))
                {
                    return (true);
                }
            }
			return false;
		}
		
		/// <summary>
		/// Tells whether type entries are known for the given name.
		/// </summary>
		/// <param name="ns"></param>
		/// <returns></returns>
		internal bool HasTypeEntries( string ns ) {
            if  ( excludeSystem && !ConversionState.IsSecondPass ) 
                return false;

            foreach ( AssemblyData data in assemblyData)

            {
                // True when any included assembly recorded type entries under exactly this name.
                if ( isAssemblyIncluded(data) && data.HasTypeEntries(ns))
                {
                    return (true);
                }
                }
			return false;
		}
		
		/// <summary>
		/// Gets the type entries for the specified name.
		/// </summary>
		/// <param name="namespace"></param>
		/// <returns></returns>
		internal List<MethodPlusParams> GetTypeEntries( string ns )

		{
			// The empty list is returned on suppression and when nothing matches, so callers never
			// receive null from this method.
			List<MethodPlusParams> retVal = new List<MethodPlusParams>();

            if ( excludeSystem && !ConversionState.IsSecondPass )
                return retVal;
            // Normalized once before the loop; each assembly then looks the result up as an exact
            // key.
            string fixedNs = StringHelper.NormalizeTypeName(ns);
            List<MethodPlusParams> tmp;
            foreach ( AssemblyData data in assemblyData)

            {
                if ( isAssemblyIncluded(data) )
                {
                    tmp = data.GetTypeEntries(fixedNs);
                    if (tmp != null)
                    {
                        // The first non-null list wins. It is the assembly's own stored list, so a
                        // caller that changes it changes the inventory.
                        return tmp;
                    }
                }
            }
			return retVal;
		}
		
	    internal List<string> SpecialOperators {
	        get
	        {
				// A fresh list is built on every read by concatenating each included assembly's
				// op_Equality owner names. A name found in two assemblies appears twice.
				List<string> xlat = new List<string>();
				
				if  ( excludeSystem && !ConversionState.IsSecondPass )
					return xlat;
                foreach ( AssemblyData data in assemblyData)

                {
                    // The null test only guards the call; each AssemblyData always creates its
                    // specialOperators list.
                    if ( isAssemblyIncluded(data) && ( data.SpecialOperators != null))
                    {
                        xlat.AddRange(data.SpecialOperators);
                    }
                }

                return xlat;

            } // End get
		} // End declaration of SpecialOperators

		/// <summary>
		/// Tells whether a string containing an atom name (e.g. "IList")
		/// is an interface of an inventoried assembly.
		/// </summary>
		/// <param name="typeOrNamespace"></param>
		/// <returns></returns>
		internal bool IsInterface( string typeOrNamespace )
		{
		    if  ( excludeSystem && !ConversionState.IsSecondPass )
		        return false;
            foreach ( AssemblyData data in assemblyData)

            {
                // Answered by a linear scan of each assembly's interface names, accepting an exact
                // name or a dot-separated suffix.
                if ( isAssemblyIncluded(data) && data.IsInterface(typeOrNamespace))
                {
                    return (true);
                }
                }
			return false;
		}
		
		/// <summary>
		/// Converts the out and ref arguments of calls to inventoried methods.
		/// </summary>
		internal void ConvertOutParameters(ref string data, StringBuilder stringBuilder, List<string> list, ref int ptr, bool forConditional, string valueTypes, string valueTypesSplitByNamespace, List<string> nullableValueTypeBases, Dictionary<string, int> nullableValueTypeIndices, string delegates, string enums, bool inInitBlock, bool forValue, out bool hasOutOrRefParameter )
		{
			// The out flag must be set before any early return; it stays false whenever the method
			// returns without converting.
			hasOutOrRefParameter = false;
			
			if (excludeSystem && !ConversionState.IsSecondPass) return;
			
			// Quick escapes.
			if (data.IndexOf("(") == -1)
			{
				return;
			}
			if (data.IndexOf(".") == -1)
			{
				return;
			}
            bool assemblyHasOutOrRef;
            foreach ( AssemblyData assembly in assemblyData)
            {
                if (isAssemblyIncluded(assembly))
                {
                    // The same data string passes through each included assembly in turn, so later
                    // assemblies see the rewrites made by earlier ones.
                    assembly.ConvertOutParameters(ref data, stringBuilder, list, ref ptr, forConditional, valueTypes, valueTypesSplitByNamespace, nullableValueTypeBases, nullableValueTypeIndices, delegates,
                          enums, inInitBlock, forValue, out assemblyHasOutOrRef);

                    // The flag is the OR over all assemblies; one assembly that reports an out or
                    // ref argument is enough.
                    if (assemblyHasOutOrRef)
                        hasOutOrRefParameter = true;
                }
            }
			return;
		}

		/// <summary>
		/// Converts accesses to inventoried properties.
		/// </summary>
		internal void ConvertProperties( ref string data, bool extended, string valueTypes, string valueTypesSplitByNamespace, StringBuilder stringBuilder, List<string> list, ref int ptr, ref bool backInTime )
		{
			if (excludeSystem && !ConversionState.IsSecondPass) return;
			
			// Quick escapes:
			if (data.IndexOf('.') == -1)
			{
				return;
			}

            foreach ( AssemblyData assembly in assemblyData)
            {
                if (isAssemblyIncluded(assembly))
                {
                    // As with out parameters, data and ptr are threaded through every included
                    // assembly in list order.
                    assembly.ConvertProperties(ref data, extended, valueTypes, valueTypesSplitByNamespace, stringBuilder, list, ref ptr, ref backInTime);
                }
            }
        }

		/// <summary>
		/// Converts accesses to inventoried fields.
		/// </summary>
		internal void ConvertFields( ref string data, bool extended, string valueTypes, string valueTypesSplitByNamespace, StringBuilder stringBuilder,
		                   List<string> list, ref int ptr, ref bool backInTime)
		{
			if (excludeSystem && !ConversionState.IsSecondPass) return;
			
			// Quick escapes:
			if (data.IndexOf('.') == -1)
			{
				return;
			}

            foreach ( AssemblyData assembly in assemblyData)
            {
                if (isAssemblyIncluded(assembly))
                {
                    assembly.ConvertFields(ref data, extended, valueTypes, valueTypesSplitByNamespace, stringBuilder, list, ref ptr, ref backInTime);
                }
            }
		}

		/// <summary>
		/// Registers the properties and fields of a type with the first assembly that knows it.
		/// </summary>
		internal void RegisterMembers(string namespaceName, string typeName, string data, string pattern )
		{
            if (excludeSystem && !ConversionState.IsSecondPass) return;

            foreach ( AssemblyData assembly in assemblyData)
            {
                if (isAssemblyIncluded(assembly))
                {
                    // The loop stops at the first assembly that found a visible owner type; its
                    // registrations are the only ones made.
                    if (assembly.RegisterMembers(namespaceName,typeName,data,pattern))
                        break;
                }
            }
		}

		/// <summary>
		/// Tells whether a property getter in a data string yields an enum.
		/// </summary>
		/// <param name="dataString"></param>
		/// <param name="isProperty"></param>
		/// <returns></returns>
		internal bool HasEnumResult(string dataString, out bool isProperty)
		{
			// isProperty is assigned first so every return path leaves it set; it becomes true
			// only when an assembly matches a property getter.
			isProperty = false;

            if (excludeSystem && !ConversionState.IsSecondPass) return false;

			string mName;
			bool isGet;
			string typeName;
			// The access text is split into member name, type name and a getter flag; setter
			// accesses and unparsable text return false below.
			StringHelper.ParsePropertyAccess(dataString, out mName, out typeName, out isGet);
			
			if ( ( mName.Length == 0) || !isGet )
			{
				return false;
			}

            // The type name is mapped through SharedProjectHelper before the assemblies compare it
            // against their recorded simple names.
            string fixedTypeName = SharedProjectHelper.GetSymbolTypeName(typeName);

            foreach ( AssemblyData data in assemblyData)
            {
                // Each assembly checks property getters before methods, so a property of the same
                // name takes precedence within an assembly.
                if (isAssemblyIncluded(data) && data.HasEnumResult(mName,fixedTypeName,out isProperty))
                {
                    return true;
                }
            }
		    return false;
            
		}
		
		/// <summary>
		/// Finds a property by name.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="isWritable"></param>
		/// <returns></returns>
		internal bool FindProperty( string name , out bool isWritable )

		{
		    isWritable = false;

            if (excludeSystem && !ConversionState.IsSecondPass) return false;

            foreach ( AssemblyData data in assemblyData)
            {
                // Only assemblies loaded from a path without preprocessing fill the list searched
                // here, so domain assemblies never answer.
                if ( isAssemblyIncluded(data) && data.FindProperty(name,out isWritable))
                {
                    return true;
                }
                }
			return false;
		}
		
		/// <summary>
		/// Finds a property by name.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="isWritable"></param>
		/// <param name="javaName"></param>
		/// <returns></returns>
		internal bool FindProperty( string name, out bool isWritable , out string javaName)

		{
            // Both out values are reset before the guard so a suppressed call still returns false
            // with isWritable false and javaName empty.
            isWritable = false;
        javaName = "";
            if  ( excludeSystem && !ConversionState.IsSecondPass )
                return false;
            foreach ( AssemblyData data in assemblyData)
            {
                // javaName comes from the matched property's converted type data.
                if ( isAssemblyIncluded(data) && data.FindProperty(name, out isWritable,out javaName))
                {
                    return true;
                }
                }

            return false;
        }
		
		/// <summary>
		/// Gets the converted type of a property.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		internal string GetPropertyType( string type )

		{

            if  ( excludeSystem && !ConversionState.IsSecondPass )
                return "";
            string retVal;
                foreach ( AssemblyData data in assemblyData)
            {
                if ( isAssemblyIncluded(data))
                {
                     // An empty string means this assembly has no match, so the search moves on to
                     // the next assembly.
                     retVal = data.GetPropertyType(type);
                    if ( retVal.Length > 0 )
                        return retVal;
                }
                }

		    return "";
		}
		
		/// <summary>
		/// Gets the converted type of a field.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		internal string GetFieldType( string type )

		{
            if  ( excludeSystem && !ConversionState.IsSecondPass )
                return "";
            string retVal;

            foreach ( AssemblyData data in assemblyData)
            {
                if ( isAssemblyIncluded(data))
                {
                    // Same first-non-empty search as GetPropertyType, but over each assembly's
                    // recorded fields.
                    retVal = data.GetFieldType(type);
                    if ( retVal.Length > 0 )
                        return retVal;
                }
                }

		    return "";
		}
		
		/// <summary>
		/// Gets the converted return type of a method.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		internal string GetMethodReturnType( string type )

		{

            if  ( excludeSystem && !ConversionState.IsSecondPass )
                return "";
            string retVal; 
            foreach ( AssemblyData data in assemblyData)
            {
                if ( isAssemblyIncluded(data) )
                {
                    // Same first-non-empty search over recorded method return types.
                    retVal = data.GetMethodReturnType(type);
                     if ( retVal.Length > 0 )
                        return retVal; 
                    }
                }

		    return "";
		}

		// Other names the callers use for the members above: TargetLanguage's (z_a989.cs) and the
		// z_a build's.
		internal bool HasIndexer(string typeName) => HasTypeEntries(typeName);
		/// <summary>
		/// These members forward unchanged to the methods above; each output parameter receives
		/// exactly what the target method writes.
		/// </summary>
		internal List<IndexerInfo> GetIndexers(string typeName) => GetTypeEntries(typeName);
		/// <summary>
		/// The isStatic flag here is whatever FindProperty writes into its isWritable output.
		/// </summary>
		internal bool IsDelegate(string name, out bool isStatic) => FindProperty(name, out isStatic);
		internal bool IsDelegate(string name, out bool isStatic, out string fullName) => FindProperty(name, out isStatic, out fullName);
		/// <summary>
		/// Answers with the enum simple-name match of ContainsEnumType.
		/// </summary>
		internal bool IsStaticMember(string code) => ContainsEnumType(code);
		internal bool MemberReturnsType(string memberName, string typeName) => ReturnsType(memberName, typeName);
		/// <summary>
		/// True only for getters or methods whose recorded type is an enum; isStatic receives
		/// HasEnumResult's isProperty flag.
		/// </summary>
		internal bool IsProperty(string code, out bool isStatic) => HasEnumResult(code, out isStatic);
		internal bool z_a883(string path, bool includesAssembly) => AddAssembly(path, includesAssembly);
		internal bool z_a886(string propertyName, string typeName) => HasProperty(propertyName, typeName);
		internal bool z_a888(string name) => IsEnum(name);
		internal List<string> z_a892 => SpecialOperators;
		internal void z_a894(ref string data, StringBuilder stringBuilder, List<string> list, ref int ptr, bool forConditional, string valueTypes, string valueTypesSplitByNamespace, List<string> nullableValueTypeBases, Dictionary<string, int> nullableValueTypeIndices, string delegates, string enums, bool inInitBlock, bool forValue, out bool hasOutOrRefParameter) => ConvertOutParameters(ref data, stringBuilder, list, ref ptr, forConditional, valueTypes, valueTypesSplitByNamespace, nullableValueTypeBases, nullableValueTypeIndices, delegates, enums, inInitBlock, forValue, out hasOutOrRefParameter);
		internal void z_a895(ref string data, bool extended, string valueTypes, string valueTypesSplitByNamespace, StringBuilder stringBuilder, List<string> list, ref int ptr, ref bool backInTime) => ConvertProperties(ref data, extended, valueTypes, valueTypesSplitByNamespace, stringBuilder, list, ref ptr, ref backInTime);
		internal void z_a896(ref string data, bool extended, string valueTypes, string valueTypesSplitByNamespace, StringBuilder stringBuilder, List<string> list, ref int ptr, ref bool backInTime) => ConvertFields(ref data, extended, valueTypes, valueTypesSplitByNamespace, stringBuilder, list, ref ptr, ref backInTime);
		internal void z_a897(string namespaceName, string typeName, string data, string pattern) => RegisterMembers(namespaceName, typeName, data, pattern);
		// The _g build's names (through _g119: AssemblyInfoHelper and LanguageSettings), by what
		// TargetLanguage asks of these inventories at the same places.
		internal bool _g62(string path, bool includesAssembly) => AddAssembly(path, includesAssembly);
		internal bool _g72(string memberName, string typeName) => ReturnsType(memberName, typeName);
		internal bool ElvaLin_g80(string code) => ContainsEnumType(code);
		internal bool _g82(string name) => IsEnum(name);
		internal bool _g84(string simpleName) => IsStruct(simpleName);
		/// <summary>
		/// The flag from IsDelegate is discarded; only the found/not-found result is returned.
		/// </summary>
		internal bool _g87(string name) { bool isStatic; return IsDelegate(name, out isStatic); }
		internal bool _g102(string name, out bool isStatic) => FindProperty(name, out isStatic);
		internal bool _g102(string name, out bool isStatic, out string fullName) => FindProperty(name, out isStatic, out fullName);
		internal bool _g114(string typeName) => HasTypeEntries(typeName);
		// SharedProjectHelper's names (as MyProgramCode.VSAssemblyFiles): an assembly file is known when
		// it could be added, and the converted types of a property, field or method.
		internal bool Contains(string path, bool includesAssembly) => AddAssembly(path, includesAssembly);
		internal string GetPropertyTypeName(string code) => GetPropertyType(code);
		internal string GetFieldTypeName(string code) => GetFieldType(code);
		internal string GetMethodReturnTypeName(string code) => GetMethodReturnType(code);

		/// <summary>
		/// Contains data about specific types within an assembly.
		/// </summary>
		internal partial class AssemblyData
		{
		    /// <summary>
		    /// True for domain assemblies and preprocessed files. When false, excluded names are
		    /// filtered out, optional parameters are recorded, and the propertiesAvailable,
		    /// fieldsAvailable and methodReturnTypes lists are filled.
		    /// </summary>
		    private bool passedPreprocessor;
            private Assembly assembly;
            private string _strAssemblyName;
            /// <summary>
            /// The assembly's full display name; used in error messages and as the assembly key
            /// given to ProjectTypes.
            /// </summary>
            private string assemblyPhysicalName;
            private bool includesAssembly;

            #region Private Member Variables
			/// <summary>
			/// Passed as the limit to every MemRecent container below.
			/// </summary>
			private const int recentContainer_LimitStandard = 4;
			
			/// <summary>
			/// Keys and values are both the qualified interface name; IsInterface scans the keys.
			/// </summary>
			private Dictionary<string, string> interfacesMap = new Dictionary<string, string>();
			/// <summary>
			/// Qualified names of non-primitive, non-enum value types.
			/// </summary>
			private MemRecent<string> structsMap = new MemRecent<string>(RecentnessToken.Reverse, recentContainer_LimitStandard);
			private MemRecent<string> enumsMap = new MemRecent<string>(RecentnessToken.Reverse, recentContainer_LimitStandard);
			/// <summary>
			/// Simple, not qualified, enum names; enumsMap holds the qualified ones.
			/// </summary>
			private MemRecent<string> enumTypesMap = new MemRecent<string>(RecentnessToken.Reverse, recentContainer_LimitStandard);
			/// <summary>
			/// Simple type name to the entries AssemblyHelper builds for the type itself and for
			/// each interface it implements.
			/// </summary>
			private Dictionary<string, List<MethodPlusParams>> typeEntries = new Dictionary<string, List<MethodPlusParams>>();
			/// <summary>
			/// Only the keys are used: qualified names already added, so addTypes skips a type seen
			/// before.
			/// </summary>
			private Dictionary<string, string> typesMap = new Dictionary<string, string>();
			private List<string> specialOperators = new List<string>();
			
			/// <summary>
			/// Normalized property type name to the names of properties with that type; array-typed
			/// properties are left out.
			/// </summary>
			private Dictionary<string, List<string>> propertiesByType = new Dictionary<string, List<string>>();
			/// <summary>
			/// Normalized return type name to method names; void and array returns are left out.
			/// </summary>
			private Dictionary<string, List<string>> methodsByReturnType = new Dictionary<string, List<string>>();
			
			/// <summary>
			/// Simple type name, then field name, to member data. It holds every field that passes
			/// the filters, static or not, and the first field of a name is kept.
			/// </summary>
			private Dictionary<string, Dictionary<string, MemberData>> staticFields = new Dictionary<string, Dictionary<string, MemberData>>();
			/// <summary>
			/// Simple type name, then property name; only properties whose accessor is not abstract
			/// are stored here.
			/// </summary>
			private Dictionary<string, Dictionary<string, MemberData>> getProperties = new Dictionary<string, Dictionary<string, MemberData>>();
			/// <summary>
			/// Simple type name, then method name; only non-abstract methods, and only the first
			/// overload of each name.
			/// </summary>
			private Dictionary<string, Dictionary<string, MemberData>> functionData = new Dictionary<string, Dictionary<string, MemberData>>();
			/// <summary>
			/// Searched by name in the source text during field conversion; unlike staticFields,
			/// nothing here is filtered by owner type.
			/// </summary>
			private MemRecent<MemberData> staticFieldsAvailable = new MemRecent<MemberData>(RecentnessToken.Forward, recentContainer_LimitStandard);
			/// <summary>
			/// Searched by name in the text during property conversion; it includes properties with
			/// abstract accessors.
			/// </summary>
			private MemRecent<MemberData> getPropertiesAvailable = new MemRecent<MemberData>(RecentnessToken.Forward, recentContainer_LimitStandard);
			
			/// <summary>
			/// Filled only when passedPreprocessor is false; FindProperty and GetPropertyType
			/// search it.
			/// </summary>
			private List<MemberData> propertiesAvailable = new List<MemberData>();
			private List<MemberData> fieldsAvailable = new List<MemberData>();
			private List<MemberData> methodReturnTypes = new List<MemberData>();
			
			/// <summary>
			/// Method name to optional, out and ref parameter data; its matches drive
			/// ConvertOutParameters.
			/// </summary>
			private MemRecent<OptionalMethodParams> memParams = new MemRecent<OptionalMethodParams>(RecentnessToken.Forward, recentContainer_LimitStandard);
            #endregion
		    
			/// <summary>
			/// Domain assemblies count as preprocessed, so no names are excluded; the addTypes
			/// result is ignored here.
			/// </summary>
			internal AssemblyData(Assembly assembly)
			{
                passedPreprocessor = true;
				this.assembly = assembly;
				assemblyPhysicalName = assembly.FullName;
				_strAssemblyName = assembly.GetName().Name;
				
				addTypes();
			}
			/// <summary>
			/// If loading fails, assembly and both names stay null and added stays false;
			/// includesAssembly is stored only after a successful load.
			/// </summary>
			internal AssemblyData(string path, bool includesAssembly, out bool added)
            {
                added = false;
				passedPreprocessor = AssemblyHelper.IsPreprocessed( path );
				
                assembly = AssemblyHelper.LoadAssembly(path);
				
				if (assembly != null)
				{
					assemblyPhysicalName = assembly.FullName;
					_strAssemblyName = assembly.GetName().Name;
					added = addTypes();
		            this.includesAssembly = includesAssembly;
				}
			}

			internal string AssemblyName
			{
				get { return _strAssemblyName; }
			}

			/// <summary>
			/// An entry named before its assembly is loaded (the _g build's framework list): the
			/// assembly is set later, when it is loaded in the domain.
			/// </summary>
			internal AssemblyData(string assemblyName, string fullName)
			{
				passedPreprocessor = true;
				_strAssemblyName = assemblyName;
				assemblyPhysicalName = fullName;
			}

			// The _g build's names of the members above (_g1593, as AssemblyInfoHelper uses it).
			internal void _g1599(Assembly loadedAssembly) => assembly = loadedAssembly;
			internal string _g1601 => AssemblyName;
			internal bool _g1603() => addTypes();
			internal bool _g1604() => ProcessMembers();

			internal bool ReturnsType(string memberName, string typeName)
            {
                // Properties are checked before methods; both maps use the normalized type name
                // and require an exact member name.
                if ( propertiesByType.ContainsKey(typeName) &&
                    propertiesByType[typeName].Contains(memberName) )
                    return true;

                if ( methodsByReturnType.ContainsKey(typeName) &&
                    methodsByReturnType[typeName].Contains(memberName) )
                    return true;
                return false;
            }

			internal bool HasProperty( string propertyName, string typeName )

			{
			    // Keyed by the simple type name; properties whose accessor is abstract are absent,
			    // so they return false here.
			    return ((getProperties.ContainsKey(typeName)) &&
                    (getProperties[typeName].ContainsKey(propertyName)) );
            }
			
			/// <summary>
			/// Tells whether a string contains the simple name of an enum type.
			/// </summary>
			/// <param name="simpleName"></param>
			internal bool ContainsEnumType( string simpleName )

			{
                // The containment test and the mangling of simple enum names are supplied as
                // delegates to the MemRecent container.
                return enumTypesMap.ContainsTerm( simpleName, new StringContainsFunction(StringHelper.Contains), new MangledTermFunction(TermMangler.MangleType) );
			}
			
			/// <summary>
			/// Tells whether a string names an enum of this assembly.
			/// </summary>
			/// <param name="ns"></param>
			/// <returns></returns>
			internal bool IsEnum( string ns )
			{
			    if (enumsMap.Contains(ns))
			    {
			        return (true);
			    }
			    // The leading dot forces a whole-segment match: "FileMode" matches
			    // "System.IO.FileMode", but "Mode" does not.
			    if ((enumsMap.ContainsMatch("." + ns, new StringEndingWithFunction(StringHelper.EndsWith))))
			    {
			        return (true);
			    }
			    return false;
			}

			internal bool IsStruct( string simpleName )
			{
			    if ( structsMap.Contains(simpleName) )
			    {
			        return (true);
			    }
			    // Same rule as IsEnum: an exact qualified name or a suffix that starts at a dot.
			    if ( (structsMap.ContainsMatch ( "."+simpleName,new StringEndingWithFunction(StringHelper.EndsWith))))
			    {
			        return (true);
			    }
                return false;
            }

			internal bool HasTypeEntries(string typeName)
			{
				return (typeEntries.ContainsKey(typeName));

			}
			internal List<MethodPlusParams> GetTypeEntries(string typeName)
			{
				if (typeEntries.ContainsKey(typeName))
				{
				    return typeEntries[typeName];
				}
                // Null, unlike the outer method's empty list, tells
                // AssemblyInventory.GetTypeEntries to try the next assembly.
                return null;
			}

			internal List<string> SpecialOperators
			{
				get
				{
					return specialOperators;
				}
			}
			
			/// <summary>
			/// Adds type information to the inventory.
			/// </summary>

			private bool addTypes()

			{
				// Any exception, for example from GetExportedTypes on an assembly that cannot list
				// its types, returns false; types added before it remain recorded.
				try
				{
		            if ( assembly == null )
		                return false;
		            
		            foreach ( Type type in assembly.GetExportedTypes() )
					{
                        // The key is built as in addType, so "System.Environment+SpecialFolder" is
                        // looked up as "System.Environment.SpecialFolder", with any generic arity
                        // removed.
                        if ( !typesMap.ContainsKey ( AssemblyHelper.RemoveGenericArity(type.FullName.Replace("+","."))))
				            addType ( type );
					} // End loop thru the types
				}
				catch
				{
					return false;
				}

				return true;
			}

		    /// <summary>
		    /// Re-reads the exported types. Exceptions that escape findTypeMethods stop the
		    /// remaining types of this assembly but keep what was already recorded.
		    /// </summary>
		    internal bool ProcessMembers()
		    {
                try
                {
                    if (assembly == null)
                        return false;

                    foreach (Type type in assembly.GetExportedTypes())
                        findTypeMethods(type);
                }
                catch
                {
                    return false;
                }

                return true;
		    }

			private void findTypeMethods(Type type)

			{
				
				// Name exclusion applies only to assemblies that did not pass preprocessing.
				if ( (!passedPreprocessor) && (AssemblyHelper.IsExcludedName(type.Name)) ) // Type excluded?
				{
					return; // skip
				}
				
                string lookupName; string qualifiedName;
				// Generic types are stored under names with the arity removed; an empty qualified
				// name aborts the type.
				if ( type.IsGenericType)
				{
					lookupName = AssemblyHelper.RemoveGenericArity(type.Name);
                    qualifiedName = AssemblyHelper.RemoveGenericArity(type.FullName.Replace("+","."));

                    if (qualifiedName.Length == 0)
                    	return;
				}
				else
				{
					lookupName = type.Name;
					qualifiedName = type.FullName.Replace("+",".");
				}

                Dictionary<string, string> instanceMethods = new Dictionary<string, string>();
                int i;
        		
        		/********************************
				 * Process properties:
        		 ********************************/
				foreach ( PropertyInfo pInfo in type.GetProperties(AssemblyHelper.MemberFlags) )
				{
					// Exclude the "Item" member.
					if ( ( pInfo.Name == "Item") || ( pInfo.Name == "ItemOf") )
						continue;
						
					if ( ( passedPreprocessor ) || ( !AssemblyHelper.IsExcludedName( pInfo.Name) ) ) // Excluded property?
					{
						// Static and protected status come from the accessor the helper returns; a
						// property for which it returns null is skipped.
						MethodInfo mInfo2 = AssemblyHelper.GetPropertyAccessor( pInfo );
						if ( mInfo2 != null )
						{
				            bool isStatic = mInfo2.IsStatic;
				            // IsFamilyOrAssembly is protected internal; both count as protected
				            // for the converted member.
				            bool isProtected = (mInfo2.IsFamily || mInfo2.IsFamilyOrAssembly);
							try
							{
                                string xlatPropType;
                                string packageName = "";
                                string packageNameConcat = "";
								
                                AssemblyHelper.getArgumentType(pInfo.PropertyType, out xlatPropType, out packageName, out packageNameConcat);
                                    MemberData thisProp = new MemberData(pInfo.Name, xlatPropType, isProtected,
                                                                        isStatic, qualifiedName, pInfo.CanWrite, type.Namespace, packageName, packageNameConcat);
                                
								// Abstract accessors are kept out of getProperties, so HasProperty
								// and HasEnumResult ignore them, yet they are still added below
								// for text conversion.
								if ( !mInfo2.IsAbstract )
								{
									if ( !getProperties.ContainsKey(lookupName) )
									{
										getProperties.Add(lookupName, new Dictionary<string, MemberData>());
									}
									
									// When a type exposes two properties of the same name, for
									// instance through hiding, only the first returned by
									// reflection is kept.
									if ( !getProperties[lookupName].ContainsKey(pInfo.Name) )
									{
										getProperties[lookupName].Add(pInfo.Name, thisProp);
									}
								}
									getPropertiesAvailable.Add(thisProp, pInfo.Name);

	                            if (!passedPreprocessor)
									propertiesAvailable.Add(thisProp);
								// Array-typed properties never appear in propertiesByType, so
								// ReturnsType cannot report them.
								if ( !pInfo.PropertyType.IsArray )
								{
									string fixedTypeForMap = StringHelper.NormalizeTypeName ( xlatPropType );
									
									if ( fixedTypeForMap.Length > 0 )
									{
										if ( !propertiesByType.ContainsKey(fixedTypeForMap) )
										{
											propertiesByType.Add(fixedTypeForMap, new List<string>());
										}
										if ( !propertiesByType[fixedTypeForMap].Contains(pInfo.Name) )
										{
											propertiesByType[fixedTypeForMap].Add(pInfo.Name);
										}
									}
								}

							} // End try for determining whether property is supported by the compiler
							catch {
                                String errorMessage = "Error retrieving assembly property return type information for property " +
                                    pInfo.Name + " of type " + qualifiedName + " of assembly " + assemblyPhysicalName + ".";
                                LicenseState.ShowMessage(errorMessage);
							}
						}
					} // End skipping 'Item' property
				} // End looping thru all properties


                /**************************************
				 * Process methods:
				 * Also records the types declaring
				 * "op_Equality" so that '==' can later
				 * be converted to ".equals(".
                 **************************************/
			    string dataType;
			    MethodInfo[] methodsInfo;

			    methodsInfo = type.GetMethods(AssemblyHelper.MemberFlags);

				for ( i = 0; i < methodsInfo.Length; i++ )
				{
					// Property accessors are skipped here because the property loop above already
					// covers them.
					if ( AssemblyHelper.IsPropertyAccessor( methodsInfo[i] ) )
					{
						continue; // ignore getter/setters so they are available separately
					}
						
					// Special-name methods, such as operators, are never recorded as methods; only
					// op_Equality leaves a trace, in specialOperators.
					if ( methodsInfo[i].IsSpecialName )
					{
						if ( methodsInfo[i].Name == "op_Equality" )
						{
							// A type with several op_Equality overloads is recorded once.
							if ( !specialOperators.Contains ( qualifiedName ))
							{
								specialOperators.Add(qualifiedName);
							}
						}
						continue;
					}
					string methodName = methodsInfo[i].Name;
						
					if ( passedPreprocessor || ( !AssemblyHelper.IsExcludedName(methodName) ) ) // Excluded method?
					{
						// Retrieve the result type of the method
			            dataType = methodsInfo[i].ReturnType.ToString();
			            // Type.ToString names void "System.Void", so this tells whether the method
			            // has a result.
			            bool hasReturnValue = dataType != "System.Void";
			            
						if ( !methodsInfo[i].IsStatic )
						{
							if ( !instanceMethods.ContainsKey(methodName) )
							{
								instanceMethods.Add ( methodName, methodName );
							}
						}
						
			            bool isProtected = (methodsInfo[i].IsFamily || methodsInfo[i].IsFamilyOrAssembly);

                        string xlatType;
                        string packageName;
                        string packageNameConcat;

			            AssemblyHelper.getArgumentType(methodsInfo[i].ReturnType, out xlatType, out packageName, out packageNameConcat);

			            MemberData thisData =
				            new MemberData(methodsInfo[i].Name, xlatType, isProtected, methodsInfo[i].IsStatic, qualifiedName, false, type.Namespace, packageName, packageNameConcat);
		
				        // Only non-void, non-array return types feed methodsByReturnType and
				        // methodReturnTypes.
				        if (hasReturnValue)
						{
							if ( !methodsInfo[i].ReturnType.IsArray )
							{
								string fixedType;
                                if (methodsInfo[i].ReturnType.IsGenericType)
								{
							        fixedType = StringHelper.NormalizeTypeName(AssemblyHelper.RemoveGenericArity(dataType.Replace("+", ".")));
								}
                                else
                                {
                                    fixedType = StringHelper.NormalizeTypeName(dataType.Replace("+", "."));
                                }

								if ( fixedType.Length > 0 )
								{
									if ( !methodsByReturnType.ContainsKey(fixedType) )
									{
										methodsByReturnType.Add(fixedType, new List<string>());
									}
									
									if ( !methodsByReturnType[fixedType].Contains(methodName) )
									{
										methodsByReturnType[fixedType].Add(methodName);
									}
									// Recorded in the return-type list only for non-preprocessed
									// assemblies, and only when the normalized type is non-empty.
									if ( !passedPreprocessor )
										methodReturnTypes.Add(thisData);
								}
							}
						} // End if the method has a return value
							
							// Overloads share one entry per name, so the first non-abstract
							// overload supplies the member data.
							if ( !methodsInfo[i].IsAbstract  )
							{
								if ( !functionData.ContainsKey(lookupName ) )
								{
									functionData.Add(lookupName, new Dictionary<string, MemberData>());
								} // End if the function data doesn't have the entry yet
								
								if ( !functionData[lookupName].ContainsKey(methodsInfo[i].Name ) )
								{
									functionData[lookupName].Add(methodsInfo[i].Name, thisData);
								} // End if the type doesn't already have the functionality available
							} // End if we can see the type's method
                        
							ParameterInfo[] pInfo = methodsInfo[i].GetParameters();
							if ( pInfo.Length > 0 )
							{

                                try
                                {
                                    bool hasOptionalParam = false;
                                    OptionalMethodParams optParams = null;
                                    bool anyDifferencesOutParam = false;

                                    for ( int j = 0; j < pInfo.Length; j++ )
                                    {
                                        bool isOptionalParam = false;
                                        string argType2;

                                        if (pInfo[j].ParameterType.IsGenericType)
										{
											// Type.ToString marks by-ref parameters with a
											// trailing '&'; trimming it turns "System.Int32&" into
											// "System.Int32".
											argType2 = AssemblyHelper.RemoveGenericArity(pInfo[j].ParameterType.ToString().Replace("+", ".")).TrimEnd('&');
										}
                                        else
										{
											argType2 = pInfo[j].ParameterType.ToString().Replace("+", ".").TrimEnd('&');
										}

                                        bool isParamArray = false;
                                        bool isOutParam = false;
                                        // Optional parameters are recorded only for assemblies
                                        // that did not pass preprocessing; out and ref parameters
                                        // are recorded for all.
                                        if (!passedPreprocessor && pInfo[j].IsOptional)
                                        {
                                            isOptionalParam = true;

                                            if (optParams == null)
                                                optParams = new OptionalMethodParams();

                                            if (optParams.OptionalParamIndices == null)
                                            {
                                                optParams.OptionalParamIndices = new List<int>();
                                                optParams.OptionalParamTypes = new List<string>();
                                            }

                                            optParams.OptionalParamIndices.Add(pInfo[j].Position);
                                            optParams.OptionalParamTypes.Add(AssemblyHelper.GetParameterTypeName(pInfo[j], argType2));
                                        }
                                        // An out parameter also has a by-ref type, so this branch
                                        // catches every out or ref parameter, and isOutParam then
                                        // means out or ref.
                                        if ((pInfo[j].IsOut && !pInfo[j].IsIn) || pInfo[j].ParameterType.IsByRef)
                                        {
                                            // Out and ref parameters reuse the optional flag so
                                            // that the overload comparison below runs for them
                                            // too.
                                            isOptionalParam = true;
                                            isOutParam = true;
                                            if (optParams == null)
                                                optParams = new OptionalMethodParams();
                                            if (optParams.OutOrRefParamIndices == null)
                                            {
                                                optParams.OutOrRefParamIndices = new List<int>();
                                                optParams.OutOrRefParamTypes = new List<string>();
                                            }
                                            optParams.OutOrRefParamIndices.Add(pInfo[j].Position);
                                            optParams.OutOrRefParamTypes.Add(argType2);
                                        }
                                        
                                        if ( isOptionalParam )
                                        {
                                                    hasOptionalParam = true;
													// Compares parameter j with every other overload of
													// the same name and parameter count. Example: with
													// M(int) and M(ref int), for M(ref int) the other
													// overload is neither out nor by-ref, so the second
													// test fires and M(ref int) gets no entry.
													for ( int ii = 0; ii < methodsInfo.Length; ii++ )
													{
														if ( i == ii )
															continue;
														
														if ( methodsInfo[ii].Name != methodName )
															continue;
														
														ParameterInfo[] pInfo2 = methodsInfo[ii].GetParameters();
														if ( pInfo2.Length != pInfo.Length )
															continue;
														// Out here means out without in; a pure out
														// parameter also counts as by-ref through the else
														// branch.
														bool isOutParam2 = pInfo2[j].IsOut && !pInfo2[j].IsIn;
														bool isRefParam2;
                                                        if (!isOutParam2)
                                                        {
                                                            isRefParam2 = pInfo2[j].ParameterType.IsByRef;
                                                        }
                                                        else
                                                            isRefParam2 = true;

														// isParamArray is never set to true in this loop, so
														// this test only fires when the other overload has a
														// plain out parameter where this one has neither out nor ref.
														if ( (isParamArray && (!isOutParam2)) ||
														   ((isOutParam2) && (!isOutParam)) )
														{
															anyDifferencesOutParam = true;
                                                            break;
														}
														
														// A pure out parameter of the other overload counts
														// as by-ref, so an out-versus-out pair passes this
														// test.
														if ( (isOutParam && (!isRefParam2)) ||
														    ((isRefParam2) && (!isOutParam)) )
														{
															anyDifferencesOutParam = true;
															break;
														}
													} // End loop thru the overloads of the method
                                        } // End if the parameter is optional, out or ref

										// A conflicting overload ends the parameter scan, and the
										// check below then drops the method's optional data.
										if ( anyDifferencesOutParam )
											break; // Skip the entire method and treat it as normal/not-interopped method
                                    } // End loop thru the number of parameters

                                    // Saved only when some parameter was optional, out or ref and
                                    // no overload conflicted; optParams is never null here because
                                    // setting hasOptionalParam always created it.
                                    if (hasOptionalParam && !anyDifferencesOutParam)
                                    {
                                        optParams.DefaultValueMethodParam = methodName;
                                        optParams.DefaultValueMethodOwner = qualifiedName;
                                        optParams.HasOptionalReturn = hasReturnValue;

                                        optParams.IsStaticOptionalMethodName =
                                            methodsInfo[i].IsStatic;

                                        optParams.OriginalArgumentCount = pInfo.Length;

                                        // Preprocessed assemblies use the full argument count.
                                        // Otherwise the first optional position is used: for M(int
                                        // a, out int c, int b = 0) this gives 2, with 3 original
                                        // arguments and out/ref index 1.
                                        if ( passedPreprocessor )
                                            optParams.InvokeRequiredParamIndex = pInfo.Length;
                                        else if ( optParams.OptionalParamIndices != null && optParams.OptionalParamIndices.Count > 0 )
                                        { 
                                            optParams.InvokeRequiredParamIndex = optParams.OptionalParamIndices[0];
                                        }
                                        else
                                        {
                                            optParams.InvokeRequiredParamIndex = pInfo.Length;
                                        }

                                        memParams.Add(optParams, methodName);
                                    } // End if we have any optional, out or ref parameters
                                } // End try for retrieving information about the method
                                catch
                                {
                                } // End catch
                            } // End if there are parameters in the method signature

						}
					} // End looping thru all methods
					
					/*****************************************
					 * Process fields:
            		 *****************************************/
					FieldInfo[] fieldsInfo = type.GetFields(AssemblyHelper.MemberFlags);
					
					foreach ( FieldInfo fInfo in fieldsInfo )
					{

						// Fields the helper marks as ignored are dropped before the exclusion
						// filter.
						if ( AssemblyHelper.IsIgnoredField( fInfo ) )
						{
							continue;
						}
						
						if ( ( passedPreprocessor ) || ( !AssemblyHelper.IsExcludedName( fInfo.Name) ) ) // Excluded field?
						{
                            string xlatType2;
							string packageName;
							string packageNameConcat = "";

							AssemblyHelper.getArgumentType(fInfo.FieldType, out xlatType2, out packageName, out packageNameConcat);

                            bool isProtected = (fInfo.IsFamily || fInfo.IsFamilyOrAssembly);
                            MemberData thisField = new MemberData(fInfo.Name, xlatType2, isProtected, fInfo.IsStatic, qualifiedName, false, type.Namespace, packageName, packageNameConcat);
							        
								// Stored for every field that passes the filters, static or
								// instance, under the simple type name.
								if ( !staticFields.ContainsKey(lookupName) )
								{
									staticFields.Add(lookupName, new Dictionary<string, MemberData>());
								}
								
								if ( !staticFields[lookupName].ContainsKey(fInfo.Name) )
								{
									staticFields[lookupName].Add(fInfo.Name, thisField);
								}
							
							// Every such field is also made available to text conversion, keyed by
							// its name.
							staticFieldsAvailable.Add(thisField, fInfo.Name);

							if (!passedPreprocessor)
								fieldsAvailable.Add(thisField);
						}
					} // End processing fields
            } // End method findTypeMethods

            private void addType(Type type)
            {
                    // Same filter as findTypeMethods, so a type excluded here also gets no members
                    // later.
                    if ((!passedPreprocessor) && (AssemblyHelper.IsExcludedName(type.Name)))
					{
						return;
					}
					
                    string lookupName; string qualifiedName;
					if ( type.IsGenericType)
					{
						lookupName = AssemblyHelper.RemoveGenericArity(type.Name);
                        qualifiedName = AssemblyHelper.RemoveGenericArity(type.FullName.Replace("+","."));

                        if ( qualifiedName.Length == 0 )
                        	return;
					}
					else
					{
						lookupName = type.Name;
						qualifiedName = type.FullName.Replace("+",".");
					}

                    // Registering the qualified name lets addTypes skip the type when its name
                    // appears again.
                    if (!typesMap.ContainsKey(qualifiedName))
                    {
                        typesMap.Add(qualifiedName, null);
                    }

                // Enums are value types too, so the enum test must come before the struct test or
                // enums would be stored as structs.
                if (type.IsEnum)
                {
                    enumsMap.Add(qualifiedName, qualifiedName);
                    enumTypesMap.Add(lookupName, lookupName);
                }
                else if (type.IsValueType && (!type.IsPrimitive))
                {
                    structsMap.Add(qualifiedName, qualifiedName);
                }
                else if (type.IsInterface)
                {
                    interfacesMap.Add(qualifiedName, qualifiedName);
                }

                // Delegates are classes and are included. The String class is skipped, while an
                // interface named String would still be recorded.
                if (type.IsClass || type.IsInterface)
                {
                    if ((lookupName != "String") || (type.IsInterface))
                    {
                        AssemblyHelper.addToTypeListIfNotContains(type, lookupName, qualifiedName, typeEntries, null);
                        foreach (Type inheritedType in type.GetInterfaces())
                        {
                            AssemblyHelper.addToTypeListIfNotContains(inheritedType, lookupName, qualifiedName, typeEntries, null);
                        }
                    }
                }
                // Every type that passed the exclusion filter is registered with the project,
                // whatever its kind.
                ProjectTypes.AddTypeToProject(type.Namespace, lookupName, assemblyPhysicalName);
			}

			internal bool IsInterface(string typeOrNamespace)
			{
				foreach (string interfaceName in interfacesMap.Keys)
				{
					if (interfaceName == typeOrNamespace || interfaceName.EndsWith("." + typeOrNamespace))
					{
						return true;
					}
				}
				return false;
			}

			internal void ConvertOutParameters(ref string data, StringBuilder stringBuilder, List<string> list, ref int ptr, bool forConditional, string valueTypes, string valueTypesSplitByNamespace, List<string> nullableValueTypeBases, Dictionary<string, int> nullableValueTypeIndices, string delegates, string enums, bool inInitBlock, bool forValue, out bool hasOutOrRefParameter)
			{
				hasOutOrRefParameter = false;
				bool needsReturnWrap = false;
				// The source tells the helpers below which kind of inventory the member came from.
				InventorySource source = passedPreprocessor ? InventorySource.Preprocessed : InventorySource.Loaded;

				// Only methods whose names plausibly appear in the text, per the contain and
				// mangle functions, are tried.
				foreach (OptionalMethodParams optParams in memParams.FindMatches(data, new StringContainsFunction(StringHelper.Contains), new MangledTermFunction(TermMangler.MangleMember)))
				{
					TypeConversion.PrepareCall(ref data, optParams.DefaultValueMethodParam);
					int pos = -1;
					// Each search resumes one character after the last hit, so every occurrence of
					// the method name in the line is visited.
					while ((pos = StringHelper.IndexOfWord(data, optParams.DefaultValueMethodParam, pos + 1, false, true)) > -1)
					{
						// Only qualified uses such as obj.M count; a bare M( is left for other
						// code.
						if (StringHelper.IsMemberAccess(data, pos))
						{
							string qualifier = StringHelper.GetQualifier(data, pos - 1, false).Trim();
							string qualifiedCall = qualifier + "." + optParams.DefaultValueMethodParam;
							// Calls listed in nullableValueTypeBases, compared in lower case, are
							// left unconverted.
							if (!nullableValueTypeBases.Contains(qualifiedCall.ToLower()))
							{
								if (!ScopeResolver.IsShadowed(LookupScope.Global, optParams.DefaultValueMethodOwner, optParams.IsStaticOptionalMethodName, qualifier, valueTypes, valueTypesSplitByNamespace, Program.Usings, source))
								{
									// Skipped when the name resolves to a member of the converted
									// code itself rather than to this assembly's method.
									if (!MemberLocator.IsLocalMember(data, pos, optParams.DefaultValueMethodParam, false, false, forConditional, valueTypes, source, LookupScope.Global,
										new MemberCallInfo(optParams.HasOptionalReturn, false, false, (optParams.OriginalArgumentCount > 0), optParams.OriginalArgumentCount, optParams.InvokeRequiredParamIndex)))
									{
										// Start points at the qualifier. In "x = obj.M(out y)" the
										// name M is at 8 and the qualifier has 3 characters, so
										// start is 4, the 'o'.
										int start = pos - qualifier.Length - 1;
										int originalStart = start;
										convertCallArguments(ref data, ref start, qualifiedCall, optParams, stringBuilder, list, ref ptr, false, nullableValueTypeIndices, enums, inInitBlock, forValue, ref hasOutOrRefParameter, ref needsReturnWrap);
										// Text inserted or removed before the call shifts the
										// method name; pos is moved by the same amount so the next
										// search neither rescans nor skips text.
										if (start > originalStart)
										{
											pos += start - originalStart;
										}
										else if (start < originalStart)
										{
											pos -= originalStart - start;
										}
									}
								}
							}
						}
					}
				}

				// Set when an argument conversion needs the enclosing return statement rewritten;
				// only lines that begin with the return keyword are handed over.
				if (needsReturnWrap && data.TrimStart().StartsWith(ConstantData.ReturnKeyword + " "))
				{
					ConversionHelper.ConvertReturnStatement(ref data, list, ref ptr, delegates);
				}
			}

			private void convertCallArguments(ref string data, ref int start, string qualifiedCall, OptionalMethodParams optParams, StringBuilder stringBuilder, List<string> list, ref int ptr, bool forValue, Dictionary<string, int> nullableValueTypeIndices, string enums, bool inInitBlock, bool isForValue, ref bool hasOutOrRefParameter, ref bool needsReturnWrap)
			{
				// The '(' must directly follow qualifier.Method; for start 4 and "obj.M" that is
				// index 9, so "obj.M (" with a space is not converted.
				int openParen = data.IndexOf("(", start + qualifiedCall.Length);
				if (openParen == start + qualifiedCall.Length)
				{
					string argString = StringHelper.GetBracketContents(data, openParen, BracketType.Round);
					// Splitting only at top-level commas keeps arguments such as f(a, b) in one
					// piece.
					string[] args = StringHelper.SplitTopLevel(argString, ',');
					for (int i = 0; i < args.Length; i++)
					{
						args[i] = args[i].Trim();
					}

					bool argsChanged = false;
					// Arguments are rewritten only when every declared parameter is passed, which
					// keeps each out/ref index within args; calls relying on defaults, empty
					// argument lists and preprocessed assemblies are skipped.
					if (argString.Length > 0 && args.Length == optParams.OriginalArgumentCount && !passedPreprocessor && optParams.OutOrRefParamIndices != null)
					{
						for (int i = 0; i < optParams.OutOrRefParamIndices.Count; i++)
						{
							int index = optParams.OutOrRefParamIndices[i];
							// Arguments already replaced by a temporary are skipped, so running
							// the conversion twice does not convert them again.
							if (args[index].StartsWith("tempRef_"))
								continue;

							// The out or ref keyword and its space are stripped; an argument at
							// that position without either keyword is left as written.
							if (args[index].StartsWith(ConstantData.OutKeyword + " "))
							{
								args[index] = args[index].Substring(ConstantData.OutKeyword.Length + 1);
							}
							else if (args[index].StartsWith(ConstantData.RefKeyword + " "))
							{
								args[index] = args[index].Substring(ConstantData.RefKeyword.Length + 1);
							}
							else
							{
								continue;
							}

							string converted = args[index];
							int offset = 0;
							// The helper may insert text before the call in data; offset reports
							// the shift, and start and openParen are moved to keep pointing at the
							// call.
							ConversionHelper.ConvertByRefArgument(ref converted, args[index], optParams.OutOrRefParamTypes[i], ref data, ref offset, stringBuilder, list, ref ptr, nullableValueTypeIndices, enums, inInitBlock, isForValue, ref hasOutOrRefParameter, ref needsReturnWrap);
							if (offset != 0)
							{
								start = start + offset;
								openParen = openParen + offset;
							}
							args[index] = converted;
							argsChanged = true;
						}
					}

					// The argument list is rebuilt with ", " separators, so the original spacing
					// between arguments is not kept.
					if (argsChanged)
					{
						string newValues = "";
						for (int i = 0; i < args.Length; i++)
						{
							newValues += args[i];
							if (i < args.Length - 1)
								newValues += ", ";
						}
						// The replaced range is the original argument text length, measured from
						// just after the opening parenthesis.
						StringHelper.ReplaceRange(ref data, openParen + 1, argString.Length, newValues);
					}
				}
			}

			internal void ConvertProperties(ref string data, bool extended, string valueTypes, string valueTypesSplitByNamespace, StringBuilder stringBuilder, List<string> list, ref int ptr, ref bool backInTime)
			{
				InventorySource source = passedPreprocessor ? InventorySource.Preprocessed : InventorySource.Loaded;

				// Candidate properties are those whose names plausibly occur in the text; each is
				// then located word by word.
				foreach (MemberData property in getPropertiesAvailable.FindMatches(data, new StringContainsFunction(StringHelper.Contains), new MangledTermFunction(TermMangler.MangleMember)))
				{
					int pos = -1;
					while ((pos = StringHelper.IndexOfWord(data, property.Name, pos + 1, false, true)) > -1)
					{
						if (StringHelper.IsMemberAccess(data, pos))
						{
							// The qualifier is the expression before the dot, used to decide
							// whether the name refers to this assembly's property.
							string qualifier = StringHelper.GetQualifier(data, pos - 1, false);
							if (!ScopeResolver.IsShadowed(LookupScope.Global, property.OwnerType, property.IsStatic, qualifier, valueTypes, valueTypesSplitByNamespace, Program.Usings, source))
							{
								if (!MemberLocator.IsLocalMember(data, pos, property.Name, false, false, extended, valueTypes, source, LookupScope.Global, new MemberCallInfo(false, false, true, false, 0, 0)))
								{
									bool handled;
									// Indexed access is tried first; once the indexer converter
									// handles an occurrence, scanning for this property stops.
									IndexerConverter.Convert(ref data, property.Name, ref pos, property.TypeData.IsIndexed, true, list, ref ptr, stringBuilder, LineHelper.GetIndent(data), out handled);
									if (handled)
										break;
									// Otherwise the plain reference is turned into a getter call
									// or a setter call.
									convertPropertyReference(ref data, pos, property.Name, property);
								}
							}
						}
					}

					// Second stage: the now-Java getter and setter calls are post-processed
					// according to the property's type data.
					if (property.TypeData != null)
					{
						string getterName = ConstantData.GetterPrefix + property.Name;
						string setterName = ConstantData.SetterPrefix + property.Name;
						if (property.IsWritable)
						{
							if (property.TypeData.IsValueType)
							{
								// Only the first qualified setter call in the line is examined.
								int setterPos = StringHelper.IndexOfWord(data, setterName + "(", 0, false, true);
								if (setterPos > -1 && StringHelper.IsMemberAccess(data, setterPos))
								{
									string owner = StringHelper.GetQualifier(data, setterPos - 1, false);
									int argStart = data.IndexOf('(', setterPos);
									int argEnd = StringHelper.FindClosingBracket(data, argStart, BracketType.Round);
									if (argEnd > -1)
									{
										int callEnd = argEnd + 1;
										// callStart is the last occurrence of the owner text
										// before the setter name, so the decimal conversion covers
										// owner.setter(...) as a whole.
										int callStart = data.LastIndexOf(owner, setterPos);
										JavaTargetConversion.ConvertDecimalUsage(ref data, setterName, true, ref callStart, ref callEnd);
									}
								}
							}
							else if (property.TypeData.IsEnum)
							{
								// For a line ending in a setter call with literal 0, the last '0'
								// and everything after it are replaced: with enum Java name E,
								// "obj.setterName(0);" becomes "obj.setterName(E.forValue(0));",
								// and the trailing ";" is always written.
								if (data.TrimEnd(';').Replace(" ", "").EndsWith(setterName + "(0)") && property.TypeData.EnumJavaName.Length > 0)
								{
									int zeroPos = data.LastIndexOf('0');
									data = data.Substring(0, zeroPos) + property.TypeData.EnumJavaName + ".forValue(0));";
								}
							}
						}

						int getterPos = -1;
						string prefix;
						int start, end;
						MemberCallInfo callInfo = new MemberCallInfo(true, false, false, false, 0, 0);
						// Each getter call found is converted through the type data, and the
						// search continues from the returned position.
						while ((getterPos = MemberLocator.FindGetterCall(data, getterName, LookupScope.Global, getterPos, property.IsStatic, property.OwnerType, false, out prefix, valueTypes, ConversionContext.CurrentTypeName, Program.Usings, out start, out end, callInfo, false, extended, source)) > -1)
						{
							string call = data.Substring(start, end - start);
							property.TypeData.ConvertMemberAccess(ref data, call, true, ref start, ref end, property.IsStatic, stringBuilder, ref backInTime);
						}
					}
				}
			}

			internal void ConvertFields(ref string data, bool extended, string valueTypes, string valueTypesSplitByNamespace, StringBuilder stringBuilder, List<string> list, ref int ptr, ref bool backInTime)
			{
				InventorySource source = passedPreprocessor ? InventorySource.Preprocessed : InventorySource.Loaded;

				// Candidate fields are chosen by name from the text; fields without type data are
				// not converted.
				foreach (MemberData field in staticFieldsAvailable.FindMatches(data, new StringContainsFunction(StringHelper.Contains), new MangledTermFunction(TermMangler.MangleMember)))
				{
					if (field.TypeData != null)
					{
						int pos = -1;
						string prefix;
						int start, end;
						while ((pos = MemberLocator.FindFieldAccess(data, field.Name, LookupScope.Global, pos, field.IsStatic, field.OwnerType, out prefix, valueTypes, valueTypesSplitByNamespace, Program.Usings, out start, out end, false, extended, source)) > -1)
						{
							// The converted span is the prefix found before the field name plus
							// the name itself.
							string access = prefix + field.Name;
							field.TypeData.ConvertMemberAccess(ref data, access, false, ref start, ref end, field.IsStatic, stringBuilder, ref backInTime);
						}
					}
				}
			}

			private static void convertPropertyReference(ref string data, int pos, string name, MemberData property)
			{
				bool converted;
				// A property followed by '.' is first offered to chain translation with the type's
				// prefix and suffix; success ends the conversion.
				if (pos + name.Length < data.Length && property.TypeData != null && property.TypeData.SupportsChaining && data[pos + name.Length] == '.')
				{
					MemberTranslator.TranslateChain(ref data, name, ref pos, property.TypeData.ChainPrefix, property.TypeData.ChainSuffix, out converted, -1, -1);
					if (converted)
						return;
				}

				bool convertedAgain;
				if (property.TypeData != null && property.TypeData.SupportsChaining && data.Length > pos + name.Length && data[pos + name.Length] == '.')
				{
					MemberTranslator.TranslateChain(ref data, name, ref pos, property.TypeData.ChainPrefix, property.TypeData.ChainSuffix, out convertedAgain, -1, -1);
					if (convertedAgain)
						return;
				}

				string assignmentOperator, assignedValue;
				// An assignment turns into a setter call only for writable properties outside
				// curly braces; assignments to read-only properties are left as written.
				if (AssignmentHelper.FindAssignment(data, name, pos, out assignmentOperator, out assignedValue))
				{
					if (property.IsWritable && !StringHelper.IsInsideBrackets(data, pos, BracketType.Curly))
					{
						AssignmentHelper.ReplaceAssignment(ref data, name, pos, assignedValue, assignmentOperator, ConstantData.SetterPrefix + name);
					}
				}
				else if (!StringHelper.StartsWithWord(name, ConstantData.GetterPrefix, false, true))
				{
					string getterName = ConstantData.GetterPrefix + name;
					StringHelper.ReplaceRange(ref data, pos, name.Length, getterName + "()");
				}
			}

			internal bool RegisterMembers(string namespaceName, string typeName, string data, string pattern)
			{
				// The first owner type found visible becomes the only owner accepted afterwards,
				// for properties and fields alike.
				string matchedOwner = "";

				if (getProperties.ContainsKey(typeName))
				{
					Dictionary<string, MemberData> properties = getProperties[typeName];
					foreach (string key in properties.Keys)
					{
						// A plain substring test: an empty namespaceName matches every owner,
						// since IndexOf("") returns 0.
						if (properties[key].OwnerType.IndexOf(namespaceName) > -1)
						{
							bool matches;
							if (matchedOwner.Length > 0)
							{
								matches = properties[key].OwnerType == matchedOwner;
							}
							else if (ScopeResolver.IsVisibleType(namespaceName, properties[key].OwnerType, pattern, Program.Usings))
							{
								matches = true;
								matchedOwner = properties[key].OwnerType;
							}
							else
							{
								matches = false;
							}

							if (matches)
								MemberTranslator.RegisterProperty(properties[key], data, pattern);
						}
					}
				}

				if (staticFields.ContainsKey(typeName))
				{
					Dictionary<string, MemberData> fields = staticFields[typeName];
					foreach (string key in fields.Keys)
					{
						if (fields[key].OwnerType.IndexOf(namespaceName) > -1)
						{
							bool matches;
							if (matchedOwner.Length > 0)
							{
								matches = fields[key].OwnerType == matchedOwner;
							}
							else if (ScopeResolver.IsVisibleType(namespaceName, fields[key].OwnerType, pattern, Program.Usings))
							{
								matches = true;
								matchedOwner = fields[key].OwnerType;
							}
							else
							{
								matches = false;
							}

							if (matches)
								MemberTranslator.RegisterField(fields[key], data, pattern);
						}
					}
				}

				// True only when some owner type was found visible, which lets the caller stop at
				// this assembly.
				return matchedOwner.Length > 0;
			}

			internal bool HasEnumResult(string memberName, string typeName, out bool isProperty)
			{
				isProperty = false;
				// An empty type name returns false at once, with isProperty still false.
				if (typeName.Length > 0)
				{
					string fixedType = StringHelper.NormalizeTypeName(typeName);
					// Property getters are checked first and set isProperty; a method match leaves
					// it false. Abstract members are absent from both maps.
					if (getProperties.ContainsKey(fixedType) && getProperties[fixedType].ContainsKey(memberName) &&
						getProperties[fixedType][memberName].TypeData != null && getProperties[fixedType][memberName].TypeData.IsEnum)
					{
						isProperty = true;
						return true;
					}
					if (functionData.ContainsKey(fixedType) && functionData[fixedType].ContainsKey(memberName) &&
						functionData[fixedType][memberName].TypeData != null && functionData[fixedType][memberName].TypeData.IsEnum)
					{
						return true;
					}
				}
				return false;
			}

			internal bool FindProperty(string name, out bool isWritable)
			{
				// Searches only propertiesAvailable, which is empty for preprocessed and domain
				// assemblies.
				MemberData property = AssemblyHelper.FindMember(name, propertiesAvailable);
				if (property != null)
				{
					isWritable = property.IsWritable;
					return true;
				}
				isWritable = false;
				return false;
			}

			internal bool FindProperty(string name, out bool isWritable, out string javaName)
			{
				MemberData property = AssemblyHelper.FindMember(name, propertiesAvailable);
				if (property != null)
				{
					isWritable = property.IsWritable;
					javaName = property.TypeData.JavaName;
					return true;
				}
				isWritable = false;
				javaName = "";
				return false;
			}

			internal string GetPropertyType(string type)
			{
				// The array marker is removed from the name, and whether one was present is
				// remembered for the choice below.
				bool isArray = TypeConversion.StripArrayMarker(ref type);
				MemberData member = AssemblyHelper.FindMember(type, propertiesAvailable);
				if (member != null)
				{
					// For array use, a type with an array suffix keeps its Java name, and a
					// generic type returns its name cut at '<', so "List<String>" gives "List".
					if (isArray || type.EndsWith("]"))
					{
						if (member.TypeData.ArraySuffix.Length > 0)
							return member.TypeData.JavaName;

						if (member.TypeData.IsGeneric)
						{
							string genericName = TypeConversion.GetGenericName(member.TypeData.TypeName);
							if (genericName.Length > 0)
							{
								int bracketPos = genericName.IndexOf('<');
								if (bracketPos > -1)
									return genericName.Substring(0, bracketPos).Trim();
								return genericName;
							}
						}
					}
					return member.TypeData.JavaName;
				}
				return "";
			}

			/// <summary>
			/// Same steps as GetPropertyType, but over fieldsAvailable.
			/// </summary>
			internal string GetFieldType(string type)
			{
				bool isArray = TypeConversion.StripArrayMarker(ref type);
				MemberData member = AssemblyHelper.FindMember(type, fieldsAvailable);
				if (member != null)
				{
					if (isArray || type.EndsWith("]"))
					{
						if (member.TypeData.ArraySuffix.Length > 0)
							return member.TypeData.JavaName;

						if (member.TypeData.IsGeneric)
						{
							string genericName = TypeConversion.GetGenericName(member.TypeData.TypeName);
							if (genericName.Length > 0)
							{
								int bracketPos = genericName.IndexOf('<');
								if (bracketPos > -1)
									return genericName.Substring(0, bracketPos).Trim();
								return genericName;
							}
						}
					}
					return member.TypeData.JavaName;
				}
				return "";
			}

			/// <summary>
			/// Same steps as GetPropertyType, but over methodReturnTypes, which holds only
			/// non-void, non-array returns.
			/// </summary>
			internal string GetMethodReturnType(string type)
			{
				bool isArray = TypeConversion.StripArrayMarker(ref type);
				MemberData member = AssemblyHelper.FindMember(type, methodReturnTypes);
				if (member != null)
				{
					if (isArray || type.EndsWith("]"))
					{
						if (member.TypeData.ArraySuffix.Length > 0)
							return member.TypeData.JavaName;

						if (member.TypeData.IsGeneric)
						{
							string genericName = TypeConversion.GetGenericName(member.TypeData.TypeName);
							if (genericName.Length > 0)
							{
								int bracketPos = genericName.IndexOf('<');
								if (bracketPos > -1)
									return genericName.Substring(0, bracketPos).Trim();
								return genericName;
							}
						}
					}
					return member.TypeData.JavaName;
				}
				return "";
			}
			
			/// <summary>
			/// One record per method with optional, out or ref parameters, built in findTypeMethods
			/// and used by ConvertOutParameters.
			/// </summary>
			private class OptionalMethodParams
			{
				/// <summary>
				/// The method's own name; it is searched for in the text.
				/// </summary>
				internal string DefaultValueMethodParam;
				/// <summary>
				/// The qualified name of the type declaring the method, checked against shadowing.
				/// </summary>
				internal string DefaultValueMethodOwner;
                /// <summary>
                /// Whether the method returns a value, passed on as the call's return flag.
                /// </summary>
                internal bool HasOptionalReturn;
                internal bool IsStaticOptionalMethodName;
                /// <summary>
                /// The declared parameter count; calls are rewritten only when they pass exactly
                /// this many arguments.
                /// </summary>
                internal int OriginalArgumentCount;
                /// <summary>
                /// For preprocessed assemblies, the argument count; otherwise the position of the
                /// first optional parameter, or the count when there is none.
                /// </summary>
                internal int InvokeRequiredParamIndex;

                /// <summary>
                /// Parallel lists: the type at each index belongs to the parameter position at the
                /// same index.
                /// </summary>
                internal List<int> OptionalParamIndices;
                internal List<string> OptionalParamTypes;
                /// <summary>
                /// Parallel lists of out or ref positions and their types, with the '&amp;' marker
                /// already trimmed.
                /// </summary>
                internal List<int> OutOrRefParamIndices;
                internal List<string> OutOrRefParamTypes;

                /// <summary>
                /// Returns the method name, which labels the record when it is shown as text.
                /// </summary>
                public override string ToString()
                {
                    return DefaultValueMethodParam;
                }
			} // End private class OptionalMethodParams
			
		} // End private class AssemblyData
	} // End class AssemblyInventory
} // End namespace CSToJavaConverter.Parse
