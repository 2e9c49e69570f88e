/*
 * Every query here runs its expression through GetMemberName and then through FindField or
 * FindMethod; the public wrappers only pick which flags or type parts of the found entry to
 * return, and the "Java" variants also pass the type name through TypeNames.ToJavaType. The tables
 * are passed in by the caller, but the current class is read from
 * ConversionContext.CurrentClassFullName, so the same call answers differently depending on which
 * class is being converted. InheritMembers and InheritInterfaceMembers copy base-type entries into
 * a class's own table, so inherited members are then found by the ordinary current-class search.
 * FindMemberTableKey resolves which table key a base type name refers to.
 */
using System.Collections.Generic;

// The member tracker's (Method_AST) lookups over its tables: the locals, the fields and the
// methods (properties included) it has recorded, by class full name and, for the members that are
// neither private nor protected, by name. A name is looked for among the locals (the last
// declared first), then among the members of the current class, then among the members known by
// name; a "this." or "base." prefix keeps the search to the current class, and for a dotted
// expression or a call the last member name is used.
static partial class TypeRegistry
{
    /// <summary>
    /// The member name an expression refers to: "this.Count", "Count" and "items.Count" give
    /// "Count", "GetValue(x)" gives "GetValue". isQualified is set when another qualifier than this
    /// or base stands before it.
    /// </summary>
    private static string GetMemberName(string expression, out bool isQualified, out bool isOwnMember)
    {
        // Worked cases: "this.Count" loses its prefix and sets isOwnMember; "GetValue(x).Name" is
        // cut at the first '(' to "GetValue"; "items[0].Count" is cut at the first '[' to "items",
        // unqualified; "a.b(c.d)" becomes "a.b" and then "b", qualified.
        string name = expression.Trim();
        isOwnMember = false;
        // The dot is part of the test, so a name such as "thisValue" is not taken for a prefixed
        // one; IndexOf then finds that prefix dot, as it is the first in the string.
        if (StringFunctions.StartsWith(name, Keywords.This + ".") || StringFunctions.StartsWith(name, Keywords.Base + "."))
        {
            name = name.Substring(name.IndexOf('.') + 1);
            isOwnMember = true;
        }
        // The call and index parts are removed before the last dot is looked for, so dots inside
        // arguments or indexes ("a.b(c.d)") never decide the member name.
        int parenIndex = name.IndexOf('(');
        if (parenIndex > -1)
        {
            name = name.Substring(0, parenIndex).TrimEnd();
        }
        int bracketIndex = name.IndexOf('[');
        if (bracketIndex > -1)
        {
            name = name.Substring(0, bracketIndex).TrimEnd();
        }
        // With both flags set, as for "this.items.Count", FindField and FindMethod search neither
        // the current class nor the by-name table and return null.
        int dotIndex = name.LastIndexOf('.');
        isQualified = dotIndex > -1;
        if (isQualified)
        {
            name = name.Substring(dotIndex + 1);
        }
        return name;
    }

    internal static MethodData FindMethod(string expression, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        bool isQualified, isOwnMember;
        string name = GetMemberName(expression, out isQualified, out isOwnMember);
        // Anything left that is not a plain identifier, such as an empty string or a literal,
        // gives null at once, before any table is touched.
        if (!IdentifierHelper.IsIdentifier(name))
        {
            return null;
        }
        List<MethodData> methods;
        // Only a bare or this/base-prefixed name is looked for in the current class; "items.Count"
        // goes straight to the by-name table, since its qualifier names some other object.
        if (!isQualified && methodsByClass.TryGetValue(ConversionContext.CurrentClassFullName, out methods))
        {
            foreach (MethodData method in methods)
            {
                // The first method with that name wins, whatever its parameter count, so of
                // several overloads the one recorded first answers; constructors are passed over
                // here and in the by-name table.
                if (method.Name == name && !method.IsConstructor)
                {
                    return method;
                }
            }
        }
        // A this/base prefix stops the search here, so a method of another class never answers for
        // "this.Name".
        if (!isOwnMember && methodsByName.TryGetValue(name, out methods))
        {
            foreach (MethodData method in methods)
            {
                if (!method.IsConstructor)
                {
                    return method;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Search order is locals, then fields of the current class, then the by-name field table; the
    /// first hit is returned and later sources are not consulted.
    /// </summary>
    private static FieldData FindField(string expression, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        bool isQualified, isOwnMember;
        string name = GetMemberName(expression, out isQualified, out isOwnMember);
        if (!IdentifierHelper.IsIdentifier(name))
        {
            return null;
        }
        // Locals are searched only for a bare name, so "this.x" reaches the field x even when a
        // local x hides it.
        if (!isQualified && !isOwnMember)
        {
            // Walking from the end means the most recently declared local wins when two share a
            // name, as an inner declaration shadows an outer one.
            for (int index = localVariables.Count - 1; index >= 0; index--)
            {
                if (localVariables[index].Name == name)
                {
                    return localVariables[index];
                }
            }
        }
        List<FieldData> fields;
        if (!isQualified && fieldsByClass.TryGetValue(ConversionContext.CurrentClassFullName, out fields))
        {
            foreach (FieldData field in fields)
            {
                if (field.Name == name)
                {
                    return field;
                }
            }
        }
        // The Count check keeps an empty list recorded under the name from throwing; of several
        // fields with that name, the first recorded is returned.
        if (!isOwnMember && fieldsByName.TryGetValue(name, out fields) && fields.Count > 0)
        {
            return fields[0];
        }
        return null;
    }

    private static MethodData FindClassMethod(string expression, Dictionary<string, List<MethodData>> methodsByClass)
    {
        // Passing an empty by-name table limits the search to the current class, so a qualified
        // expression such as "items.Count" always gives null.
        return FindMethod(expression, methodsByClass, new Dictionary<string, List<MethodData>>());
    }

    /// <summary>
    /// An empty locals list and an empty by-name table leave only the fields of the current class,
    /// so a local of the same name never masks the field.
    /// </summary>
    private static FieldData FindClassField(string expression, Dictionary<string, List<FieldData>> fieldsByClass)
    {
        bool isQualified, isOwnMember;
        GetMemberName(expression, out isQualified, out isOwnMember);
        // A qualified expression is turned away before the search, so "items.Count" never matches
        // a field named Count of the current class.
        return isQualified ? null : FindField(expression, new List<FieldData>(), fieldsByClass, new Dictionary<string, List<FieldData>>());
    }

    /// <summary>
    /// Both this and IsClassMember use the current-class-only lookup; this one answers for methods
    /// proper, IsClassMember for properties.
    /// </summary>
    internal static bool IsClassMethod(string name, Dictionary<string, List<MethodData>> methodsByClass)
    {
        MethodData method = FindClassMethod(name, methodsByClass);
        return method != null && !method.IsProperty;
    }

    /// <summary>
    /// True for a property of the current class.
    /// </summary>
    internal static bool IsClassMember(string name, Dictionary<string, List<MethodData>> methodsByClass)
    {
        MethodData method = FindClassMethod(name, methodsByClass);
        return method != null && method.IsProperty;
    }

    /// <summary>
    /// Current class first, then the by-name table, with the same prefix and qualifier rules as
    /// FindMethod.
    /// </summary>
    internal static bool IsMethodName(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        return FindMethod(name, methodsByClass, methodsByName) != null;
    }

    internal static bool IsMethodName(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, out bool hasSetter)
    {
        string className;
        return IsMethodName(name, methodsByClass, methodsByName, out hasSetter, out className);
    }

    /// <summary>
    /// When nothing is found, hasSetter is false and className is "", and the result is false.
    /// </summary>
    internal static bool IsMethodName(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, out bool hasSetter, out string className)
    {
        MethodData method = FindMethod(name, methodsByClass, methodsByName);
        hasSetter = method != null && method.HasSetter;
        className = method != null ? method.ClassName : "";
        return method != null;
    }

    /// <summary>
    /// True for a call of a method (not a property) that the tracker knows.
    /// </summary>
    internal static bool IsKnownMethod(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        MethodData method = FindMethod(name, methodsByClass, methodsByName);
        return method != null && method.IsMethod;
    }

    /// <summary>
    /// Unknown names give false here and in IsInstanceMethod, so a false from one does not mean the
    /// other is true.
    /// </summary>
    internal static bool IsStaticMethod(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        MethodData method = FindMethod(name, methodsByClass, methodsByName);
        return method != null && method.IsStatic;
    }

    internal static bool IsInstanceMethod(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        MethodData method = FindMethod(name, methodsByClass, methodsByName);
        return method != null && !method.IsStatic;
    }

    /// <summary>
    /// Joins the three parts in the order type name, type arguments, array suffix; "" both for an
    /// unknown method and for one whose return type was not recorded.
    /// </summary>
    internal static string GetMethodReturnType(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        string typeName, genericArguments, arraySuffix;
        if (TryGetMethodReturnType(name, out typeName, out genericArguments, out arraySuffix, methodsByClass, methodsByName))
        {
            return typeName + genericArguments + arraySuffix;
        }
        return "";
    }

    /// <summary>
    /// "" when the method is unknown.
    /// </summary>
    internal static string GetMethodDeclaringType(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        MethodData method = FindMethod(name, methodsByClass, methodsByName);
        return method != null ? method.DeclaringType : "";
    }

    /// <summary>
    /// The outputs are set to "" on failure, so callers may read them without checking the result.
    /// </summary>
    internal static bool TryGetMethodReturnType(string name, out string typeName, out string genericArguments, out string arraySuffix, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        MethodData method = FindMethod(name, methodsByClass, methodsByName);
        if (method != null && method.ReturnType != null)
        {
            typeName = method.ReturnType.TypeName;
            genericArguments = method.ReturnType.GenericArguments;
            arraySuffix = method.ReturnType.ArraySuffix;
            return true;
        }
        typeName = "";
        genericArguments = "";
        arraySuffix = "";
        return false;
    }

    /// <summary>
    /// Only the type name is mapped to Java; the type arguments and the array suffix are returned
    /// as recorded.
    /// </summary>
    internal static bool TryGetMethodJavaType(string name, out string typeName, out string genericArguments, out string arraySuffix, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName)
    {
        if (TryGetMethodReturnType(name, out typeName, out genericArguments, out arraySuffix, methodsByClass, methodsByName))
        {
            typeName = TypeNames.ToJavaType(typeName);
            return true;
        }
        return false;
    }

    internal static FieldData FindVariable(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        return FindField(name, localVariables, fieldsByClass, fieldsByName);
    }

    internal static bool TryGetVariableType(string name, out string typeName, out string genericArguments, out string arraySuffix, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        // The lookup itself ignores the index part, since GetMemberName cuts the expression at the
        // first '[', so "groups[key][0]" finds the variable groups.
        FieldData field = FindField(name, localVariables, fieldsByClass, fieldsByName);
        if (field != null)
        {
            typeName = field.TypeName;
            genericArguments = field.GenericArguments;
            arraySuffix = field.ArraySuffix;
            // An indexed variable ("names[0]") has the element type, as GetIndexedType gives it in
            // the other version of these lookups: an array drops its suffix, a generic collection
            // gives its element type argument, once for each chained index ("groups[key][0]").
            int indexCount = name.TrimEnd().EndsWith("]") ? name.Split(new string[] { "][" }, System.StringSplitOptions.None).Length : 0;
            // Trace for "groups[key][0]": the name ends with ']' and splits into 2 pieces at "][",
            // so two levels are removed; "names[0]" gives 1; "a[0].b" does not end with ']' and
            // gives 0.
            for (int level = 0; level < indexCount; level++)
            {
                // At each level an array suffix, if any, is cleared in one step, whatever its
                // rank; otherwise the element type argument is split into the three parts; with
                // neither, the type stays as it is.
                string elementType = TypeNameParser.GetElementTypeArgument(genericArguments);
                if (arraySuffix.Length > 0)
                    arraySuffix = "";
                else if (elementType.Length > 0)
                    TypeNameParser.SplitTypeName(elementType, out typeName, out genericArguments, out arraySuffix);
            }
            return true;
        }
        typeName = "";
        genericArguments = "";
        arraySuffix = "";
        return false;
    }

    internal static bool TryGetVariableJavaType(string name, out string typeName, out string genericArguments, out string arraySuffix, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        if (TryGetVariableType(name, out typeName, out genericArguments, out arraySuffix, localVariables, fieldsByClass, fieldsByName))
        {
            typeName = TypeNames.ToJavaType(typeName);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike TryGetVariableType, no index is applied: for "names[0]" the declared type of names,
    /// with its array suffix, is returned.
    /// </summary>
    internal static string GetVariableTypeName(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        FieldData field = FindField(name, localVariables, fieldsByClass, fieldsByName);
        return field != null ? field.TypeName + field.GenericArguments + field.ArraySuffix : "";
    }

    /// <summary>
    /// The type argument at the index of the type of a variable or of a method's return type, e.g.
    /// "string" at 1 for a Dictionary&lt;int, string&gt;; "" when there is none.
    /// </summary>
    internal static string GetMemberType(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, int genericIndex)
    {
        // A variable is tried before a method, so a field and a method of the same name give the
        // field's type; the index applies to the type after any indexing, and a method's outputs
        // overwrite those of a failed variable lookup.
        string typeName, genericArguments, arraySuffix;
        if (TryGetVariableType(name, out typeName, out genericArguments, out arraySuffix, localVariables, fieldsByClass, fieldsByName) || TryGetMethodReturnType(name, out typeName, out genericArguments, out arraySuffix, methodsByClass, methodsByName))
        {
            return JavaConverter.GenericTypeIndexing.GetTypeArgument(genericArguments, genericIndex);
        }
        return "";
    }

    /// <summary>
    /// An empty type argument is returned as "" without being passed to TypeNames.ToJavaType.
    /// </summary>
    internal static string GetMemberJavaType(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, int genericIndex)
    {
        string typeArgument = GetMemberType(name, localVariables, fieldsByClass, fieldsByName, methodsByClass, methodsByName, genericIndex);
        return typeArgument.Length > 0 ? TypeNames.ToJavaType(typeArgument) : "";
    }

    /// <summary>
    /// A plain comparison of whole names: no prefix or index is removed, so "this.x" or "x[0]"
    /// never match, and the search order does not matter for a yes or no answer.
    /// </summary>
    internal static bool IsLocalVariable(string name, List<FieldData> localVariables)
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (localVariables[index].Name == name)
            {
                return true;
            }
        }
        return false;
    }

    internal static bool IsVariableName(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        return FindField(name, localVariables, fieldsByClass, fieldsByName) != null;
    }

    /// <summary>
    /// True for a variable whose type the tracker knows, so that its conversions can use it.
    /// </summary>
    internal static bool IsKnownVariable(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        // A variable recorded with an empty type name counts as known to IsVariableName but not
        // here.
        FieldData field = FindField(name, localVariables, fieldsByClass, fieldsByName);
        return field != null && field.TypeName.Length > 0;
    }

    internal static bool IsClassField(string name, Dictionary<string, List<FieldData>> fieldsByClass)
    {
        return FindClassField(name, fieldsByClass) != null;
    }

    internal static bool IsClassField(string name, out bool isStatic, Dictionary<string, List<FieldData>> fieldsByClass)
    {
        FieldData field = FindClassField(name, fieldsByClass);
        isStatic = field != null && field.IsStatic;
        return field != null;
    }

    /// <summary>
    /// Variables are tried first, with their locals-then-fields order, then methods; true when
    /// either gives an entry.
    /// </summary>
    internal static bool IsKnownName(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName)
    {
        return FindField(name, localVariables, fieldsByClass, fieldsByName) != null || FindMethod(name, methodsByClass, methodsByName) != null;
    }

    /// <summary>
    /// True for a variable that holds a delegate: one recorded so, or one whose type is a delegate
    /// the tracker knows.
    /// </summary>
    internal static bool IsVariableOrDelegate(string name, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName, Dictionary<string, List<DelegateDeclaration>> localDelegates, Dictionary<string, List<DelegateDeclaration>> classDelegates)
    {
        // Only a known variable can qualify; its type name is then looked for among the delegate
        // types in the class table, keyed by type name, and among those declared in the current
        // class.
        FieldData field = FindField(name, localVariables, fieldsByClass, fieldsByName);
        if (field == null)
        {
            return false;
        }
        if (field.HoldsDelegate || classDelegates.ContainsKey(field.TypeName))
        {
            return true;
        }
        List<DelegateDeclaration> delegates;
        if (localDelegates.TryGetValue(ConversionContext.CurrentClassFullName, out delegates))
        {
            foreach (DelegateDeclaration declaration in delegates)
            {
                if (declaration.Name == field.TypeName)
                {
                    return true;
                }
            }
        }
        return false;
    }

    internal static bool IsKnownIdentifier(string name, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, List<FieldData> localVariables, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName, Dictionary<string, List<DelegateDeclaration>> localDelegates, Dictionary<string, List<DelegateDeclaration>> classDelegates)
    {
        // Besides variables and methods, a name counts as known when it names a delegate type,
        // either in the class delegate table or among the delegates declared in the current class.
        if (IsKnownName(name, methodsByClass, methodsByName, localVariables, fieldsByClass, fieldsByName) || classDelegates.ContainsKey(name))
        {
            return true;
        }
        List<DelegateDeclaration> delegates;
        if (localDelegates.TryGetValue(ConversionContext.CurrentClassFullName, out delegates))
        {
            foreach (DelegateDeclaration declaration in delegates)
            {
                if (declaration.Name == name)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Only fields of the current class are searched; conflict is NameConflict.None when none is
    /// found, and the result follows the field's HasConflict flag.
    /// </summary>
    internal static bool TryGetFieldConflict(string name, Dictionary<string, List<FieldData>> fieldsByClass, out NameConflict conflict)
    {
        FieldData field = FindClassField(name, fieldsByClass);
        conflict = field != null ? field.Conflict : NameConflict.None;
        return field != null && field.HasConflict;
    }

    /// <summary>
    /// Only methods of the current class are searched; here the result is true whenever the
    /// recorded conflict is anything other than NameConflict.None.
    /// </summary>
    internal static bool TryGetMethodConflict(string methodName, Dictionary<string, List<MethodData>> methodsByClass, out NameConflict conflict)
    {
        MethodData method = FindClassMethod(methodName, methodsByClass);
        conflict = method != null ? method.Conflict : NameConflict.None;
        return method != null && method.Conflict != NameConflict.None;
    }

    /// <summary>
    /// typeInfo is whatever FindType gives, null when the name with that number of type arguments
    /// is unknown.
    /// </summary>
    internal static bool TryFindType(string name, int typeArgumentCount, out ConvertedTypeInfo typeInfo)
    {
        typeInfo = FindType(name, typeArgumentCount);
        return typeInfo != null;
    }

    /// <summary>
    /// Records a type the member tracker found (an interface) in the type scans' store, under its full
    /// name.
    /// </summary>
    internal static void RegisterType(string name, ConvertedTypeInfo typeInfo) => CodeDetails.TypeInfos[typeInfo.FullName.Length > 0 ? typeInfo.FullName : name] = typeInfo;

    /// <summary>
    /// The type being converted, as the type scans recorded it.
    /// </summary>
    internal static ConvertedTypeInfo CurrentType
    {
        // The type parameter count is passed too, so a generic type and a non-generic one of the
        // same name are told apart.
        get { return FindType(ConversionContext.GetCurrentClassName(), ConversionContext.CurrentTypeParameterCount); }
    }

    /// <summary>
    /// The members of the base class, or of an interface, that are neither private nor are known
    /// already are recorded for the class as well, so that its own code reaches them.
    /// </summary>
    internal static void InheritMembers(string className, string baseClassName, string namespaceName, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, Dictionary<string, List<EventData>> eventsByClass, List<EventData> publicEvents)
    {
        // No key means nothing is recorded for the base type, so there is nothing to copy; a key
        // equal to className would copy a class's table into itself, so that case returns as well.
        string baseKey = FindMemberTableKey(baseClassName, namespaceName, methodsByClass.Keys, fieldsByClass.Keys);
        if (baseKey.Length == 0 || baseKey == className)
        {
            return;
        }
        List<FieldData> baseFields;
        if (fieldsByClass.TryGetValue(baseKey, out baseFields))
        {
            if (!fieldsByClass.ContainsKey(className))
            {
                fieldsByClass.Add(className, new List<FieldData>());
            }
            foreach (FieldData field in baseFields)
            {
                // Private fields are skipped, protected ones are copied; a name already in the
                // class's list keeps its entry, so the class's own fields must be recorded before
                // this call if they are to hide the base's.
                if (!field.IsPrivate && !fieldsByClass[className].Exists(existing => existing.Name == field.Name))
                {
                    fieldsByClass[className].Add(field);
                }
            }
        }
        List<MethodData> baseMethods;
        if (methodsByClass.TryGetValue(baseKey, out baseMethods))
        {
            if (!methodsByClass.ContainsKey(className))
            {
                methodsByClass.Add(className, new List<MethodData>());
            }
            foreach (MethodData method in baseMethods)
            {
                // Methods are compared by name and parameter count, so a base overload with
                // another count is still added beside the class's own; constructors are never
                // inherited.
                if (!method.IsPrivate && !method.IsConstructor && !methodsByClass[className].Exists(existing => existing.Name == method.Name && existing.ParameterCount == method.ParameterCount))
                {
                    methodsByClass[className].Add(method);
                }
            }
        }
        List<EventData> baseEvents;
        if (eventsByClass.TryGetValue(baseKey, out baseEvents))
        {
            if (!eventsByClass.ContainsKey(className))
            {
                eventsByClass.Add(className, new List<EventData>());
            }
            foreach (EventData eventData in baseEvents)
            {
                // Events are compared with Equals on the EventData entries rather than by name, so
                // repeated calls for the same base do not add them twice.
                if (!eventData.IsPrivate && !eventsByClass[className].Contains(eventData))
                {
                    eventsByClass[className].Add(eventData);
                }
            }
        }
    }

    /// <summary>
    /// An interface is treated exactly as a base class: its non-private, non-constructor members
    /// are copied under the same rules.
    /// </summary>
    internal static void InheritInterfaceMembers(string className, string interfaceName, string namespaceName, Dictionary<string, List<FieldData>> fieldsByClass, Dictionary<string, List<FieldData>> fieldsByName, Dictionary<string, List<MethodData>> methodsByClass, Dictionary<string, List<MethodData>> methodsByName, Dictionary<string, List<EventData>> eventsByClass, List<EventData> publicEvents)
    {
        InheritMembers(className, interfaceName, namespaceName, fieldsByClass, fieldsByName, methodsByClass, methodsByName, eventsByClass, publicEvents);
    }

    /// <summary>
    /// The key the members of a type are recorded under: its name qualified by the namespace, or
    /// as written; "" when no members are recorded for it.
    /// </summary>
    private static string FindMemberTableKey(string typeName, string namespaceName, IEnumerable<string> methodKeys, IEnumerable<string> fieldKeys)
    {
        // The type arguments are removed first, so "Base<T>" is looked for as "Base".
        string name = ExpressionHelpers.RemoveTypeArguments(typeName);
        List<string> candidates = new List<string>();
        // With a namespace, the qualified name is tried before the bare one, and for each
        // candidate method keys are checked before field keys; an empty namespace leaves only the
        // bare name.
        if (namespaceName.Length > 0)
        {
            candidates.Add(namespaceName + "." + name);
        }
        candidates.Add(name);
        foreach (string candidate in candidates)
        {
            foreach (string key in methodKeys)
            {
                if (key == candidate)
                {
                    return key;
                }
            }
            foreach (string key in fieldKeys)
            {
                if (key == candidate)
                {
                    return key;
                }
            }
        }
        return "";
    }
}
