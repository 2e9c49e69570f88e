using System.Text;

// The array initializer step the converter calls; its element adjustment is TargetType's.
static partial class ConversionHelper
{
    /// <summary>
    /// Adjusts each element of the initializer whose braces are at openBrace and closeBrace to
    /// the element type, as TargetType adjusts a value assigned to that type, so that each value
    /// fits Java's element type (a cast for a narrower type, for example). The inner initializers
    /// of a multidimensional or jagged array are adjusted the same way. closeBrace is kept on the
    /// closing brace as the text changes.
    /// </summary>
    internal static void ConvertArrayInitializer(ref string line, string elementType, VariableKind kind, int openBrace, ref int closeBrace)
    {
        if (openBrace < 0 || closeBrace <= openBrace)
            return;
        string[] elements = StringFunctions.SplitOutsideGroups(line.Substring(openBrace + 1, closeBrace - openBrace - 1), ',');
        TargetType target = new TargetType(elementType, "", "");
        StringBuilder converted = new StringBuilder();
        for (int i = 0; i < elements.Length; i++)
        {
            string value = elements[i].Trim();
            if (value.StartsWith("{"))
            {
                int innerClose = value.Length - 1;
                ConvertArrayInitializer(ref value, elementType, kind, 0, ref innerClose);
            }
            else if (value.Length > 0)
            {
                target.AdjustValue(ref value, "", true, false);
            }
            if (i > 0)
                converted.Append(',');
            int start = elements[i].Length - elements[i].TrimStart().Length;
            converted.Append(elements[i].Substring(0, start) + value + elements[i].Substring(start + elements[i].Trim().Length));
        }
        StringFunctions.ReplaceAt(ref line, openBrace + 1, closeBrace - openBrace - 1, converted.ToString());
        closeBrace = openBrace + 1 + converted.Length;
    }
}
