/// <summary>
/// Describes one method by name, base class and return type, plus its member rows.
/// </summary>
internal class MethodDescriptor
{
    internal string MethodName; // method name
    internal string BaseClass; // base class
    internal string ReturnType; // return type
    /// <summary>
    /// Each inner list is a row for one member, and the list is stored as passed rather than
    /// copied.
    /// </summary>
    internal System.Collections.Generic.List<System.Collections.Generic.List<string>> Members; // member names, types, fore comments, and inline comments

    internal MethodDescriptor(string methodName, string baseClass, string returnType, System.Collections.Generic.List<System.Collections.Generic.List<string>> members)
    {
        MethodName = methodName;
        BaseClass = baseClass;
        ReturnType = returnType;
        Members = members;
    }
}
