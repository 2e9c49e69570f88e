
/*
 * A plain record of a method's short name, full name and number of type parameters, all set once
 * through its constructor.
 */
namespace CSharpToJavaConverter
{
    #region Method Report

    internal class MethodReport
    {
        internal string Name;
        internal string FullName;

        internal int TypeParameterCount;

        internal MethodReport(string name, string fullName, int typeParameterCount)
        {
            Name = name;
            FullName = fullName;

            TypeParameterCount = typeParameterCount;
        }
    }
    #endregion
}
