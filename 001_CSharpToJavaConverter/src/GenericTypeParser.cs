/// <summary>
/// Splits a generic type name into its parts, as the type replacement dialog checks them: for
/// "System.Collections.Generic.Dictionary&lt;?, int&gt;" the qualifier is
/// "System.Collections.Generic", the name "Dictionary" and the arguments "?" and " int". A VB name
/// such as "List(Of ?)" is split the same way. Without a type argument list the arguments are null.
/// </summary>
internal static class GenericTypeParser
{
    internal static void Split(string typeName, out string qualifier, out string name, out string[] typeArguments)
    {
        typeArguments = null;
        string baseName = typeName;
        int index = typeName.IndexOf('<');
        if (index > -1)
        {
            baseName = typeName.Substring(0, index).TrimEnd();
            typeArguments = StringFunctions.SplitOutsideGroupsAndAngles(StringFunctions.GetBracketContents(typeName, index, BracketType.Angle), ',');
        }
        else
        {
            index = typeName.IndexOf("(Of ");
            if (index > -1)
            {
                baseName = typeName.Substring(0, index).TrimEnd();
                string arguments = StringFunctions.GetBracketContents(typeName, index, BracketType.Round);
                if (arguments.StartsWith("Of "))
                    arguments = arguments.Substring("Of ".Length);
                typeArguments = StringFunctions.SplitOutsideGroupsAndAngles(arguments, ',');
            }
        }
        int dotIndex = baseName.LastIndexOf('.');
        qualifier = dotIndex > -1 ? baseName.Substring(0, dotIndex) : "";
        name = baseName.Substring(dotIndex + 1);
    }
}
