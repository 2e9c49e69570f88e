using System.Collections.Generic;

/// <summary>
/// A class to hold useful string, lists of strings data about analysed C# method calls.
/// </summary>
internal class MethodCallInfo
{
    /// <summary>
    /// The C# analysed method call converted to a Java string.
    /// </summary>
    internal string JavaText;

    /// <summary>
    /// The C# method name.
    /// </summary>
    internal string MethodName;

    /// <summary>
    /// The list of C# method arguments.
    /// </summary>
    internal List<MethodArgument> Arguments = new List<MethodArgument>();

    /// <summary>
    /// The constructor which initializes important fields.
    /// </summary>
    internal MethodCallInfo(string javaText, string methodName, List<MethodArgument> arguments)
    {
        // The constructor stores the converted text, the method name and the arguments exactly as
        // given.
        JavaText = javaText;
        MethodName = methodName;
        // The list passed in replaces the default empty list, so a null argument leaves Arguments
        // null.
        Arguments = arguments;
    }
}
