namespace CSToJavaConverter.Parse
{
    // The full name of an inventory type written without its namespace, as ExpressionTypes
    // qualifies a type name once the type registry has no type of that name.
    partial class AssemblyInventory
    {
        /// <summary>
        /// The full name of the first type of an included assembly whose name, or last dotted part
        /// of it, is the type name and which has that many type parameters; "" when there is none.
        /// </summary>
        internal string GetQualifiedName(string typeName, int typeArgumentCount)
        {
            foreach (string name in TypeNames)
            {
                if ((name == typeName || name.EndsWith("." + typeName)) && HasType(name, typeArgumentCount))
                    return name;
            }
            return "";
        }
    }
}
