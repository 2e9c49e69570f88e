/// <summary>
/// Holds a Java string, a column number and a read-only flag, all set once by the constructor.
/// </summary>
internal class ExceptionAssociator
{
    internal string java;
    internal int column;
    internal bool readOnly;

    internal ExceptionAssociator(string java, int column, bool readOnly)
    {
        this.java = java;
        this.column = column;
        this.readOnly = readOnly;
    }
}
