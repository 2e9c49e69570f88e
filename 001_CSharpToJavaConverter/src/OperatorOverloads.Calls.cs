/// <summary>
/// The uses of overloaded operators on a line's variables, which Java has no syntax for: each
/// variable whose type overloads operators (a type of the converted code, whose operator
/// declarations RegisterOperator records, or one Java gives methods for, like BigDecimal) has its
/// operator uses turned into calls of the operator methods, as the member conversion of its type
/// (JavaType) turns them.
/// </summary>
internal static partial class OperatorOverloads
{
    internal static void ConvertOperatorCalls(ref string line)
    {
        char quote = '\0';
        for (int start = 0; start < line.Length; start++)
        {
            char c = line[start];
            // String and char literals are passed over.
            if (quote != '\0')
            {
                if (c == '\\')
                    start++;
                else if (c == quote)
                    quote = '\0';
                continue;
            }
            if (c == '"' || c == '\'')
            {
                quote = c;
                continue;
            }
            if (!(char.IsLetter(c) || c == '_') || (start > 0 && (char.IsLetterOrDigit(line[start - 1]) || line[start - 1] == '_' || line[start - 1] == '.')))
                continue;
            int end = start;
            while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
                end++;
            string name = line.Substring(start, end - start);
            FieldData variable = Method_AST.FindVariable(name);
            if (variable != null && variable.Type != null && variable.Type.OperatorOverloads.Count > 0)
            {
                int unusedIndex = -1;
                Java_Target.TargetSnippets.ConvertOperatorUsage(ref line, name, variable.Type.JavaTypeName, variable.Type.OperatorOverloads, null, ref unusedIndex, ref start, ref end);
            }
            start = end - 1;
        }
    }
}
