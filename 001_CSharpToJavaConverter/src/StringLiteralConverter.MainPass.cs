using System.Collections.Generic;

// The string steps of the main pass, run on each line before it is classified.
internal static partial class StringLiteralConverter
{
    /// <summary>
    /// A verbatim string becomes a regular one; one that runs over several lines takes them in,
    /// as the preprocessing of C# code does it (CSharpCodeCleanup).
    /// </summary>
    internal static void ConvertMultiline(ref string line, List<string> lines, int lineIndex) { MelneTor.CSharpCodeCleanup.ConvertVerbatimStringsWithCrLf(ref line, lines, lineIndex); }

    /// <summary>
    /// Drops the '@' of a verbatim identifier outside string and character literals; a Java
    /// reserved word keeps a '_' in its place, so "@class" gives "_class" (JavaNames).
    /// </summary>
    internal static void ConvertVerbatim(ref string line)
    {
        int atIndex = -1;
        while ((atIndex = line.IndexOf('@', atIndex + 1)) > -1)
        {
            if (atIndex + 1 < line.Length && (char.IsLetter(line[atIndex + 1]) || line[atIndex + 1] == '_') && !StringFunctions.IsInLiteral(line, atIndex))
            {
                bool isReserved = JavaKeywords.IsKeyword(StringFunctions.GetLeadingIdentifier(line.Substring(atIndex + 1)));
                line = line.Remove(atIndex, 1).Insert(atIndex, isReserved ? "_" : "");
            }
        }
    }
}
