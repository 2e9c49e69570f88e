// The final pass's expression step under the name the converter uses; it calls the existing one
// (LibraryConverter).
static partial class ExpressionConverter
{
    internal static void FinalizeLambdas(ref string line) { LibraryConverter.RemoveNullable(ref line); }
}
