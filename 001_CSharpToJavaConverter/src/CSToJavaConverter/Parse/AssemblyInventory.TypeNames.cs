using System;
using System.Collections.Generic;

namespace CSToJavaConverter.Parse
{
    // The names of the inventory's types, as addType records them (nested "+" as ".", no generic
    // arity), for the registry of project types (ProjectTypes, through KnownTypes and LibraryTypes).
    partial class AssemblyInventory
    {
        /// <summary>
        /// The full type names of all included assemblies, merged in assembly order like
        /// SpecialOperators; empty until the second pass when excludeSystem is set.
        /// </summary>
        internal List<string> TypeNames
        {
            get
            {
                List<string> names = new List<string>();
                if (excludeSystem && !ConversionState.IsSecondPass)
                    return names;
                foreach (AssemblyData data in assemblyData)
                {
                    if (isAssemblyIncluded(data))
                        names.AddRange(data.TypeNames);
                }
                return names;
            }
        }

        /// <summary>
        /// Tells whether an included assembly has a type of this name, full or as the last dotted
        /// part of a full name ("Color" matches "System.Drawing.Color").
        /// </summary>
        internal bool HasType(string typeName)
        {
            if (excludeSystem && !ConversionState.IsSecondPass)
                return false;
            foreach (AssemblyData data in assemblyData)
            {
                if (!isAssemblyIncluded(data))
                    continue;
                foreach (string name in data.TypeNames)
                {
                    if (name == typeName || name.EndsWith("." + typeName))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether an included assembly exports a type of this full name with this number of
        /// type parameters.
        /// </summary>
        internal bool HasType(string typeName, int typeArgumentCount)
        {
            if (excludeSystem && !ConversionState.IsSecondPass)
                return false;
            foreach (AssemblyData data in assemblyData)
            {
                if (isAssemblyIncluded(data) && data.HasType(typeName, typeArgumentCount))
                    return true;
            }
            return false;
        }

        internal partial class AssemblyData
        {
            internal ICollection<string> TypeNames
            {
                get { return typesMap.Keys; }
            }

            internal bool HasType(string typeName, int typeArgumentCount)
            {
                if (assembly == null || !typesMap.ContainsKey(typeName))
                    return false;
                try
                {
                    foreach (Type type in assembly.GetExportedTypes())
                    {
                        if (type.GetGenericArguments().Length == typeArgumentCount && AssemblyHelper.RemoveGenericArity(type.FullName.Replace("+", ".")) == typeName)
                            return true;
                    }
                }
                catch
                {
                }
                return false;
            }
        }
    }
}
