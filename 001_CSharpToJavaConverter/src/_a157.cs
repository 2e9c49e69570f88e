using System.Collections.Generic;

/// <summary>
/// The block and line helpers under an _a build name (LocalExtensions order, as z_a145); each
/// member calls LocalExtensions.
/// </summary>
internal static class _a157
{
    internal static bool _a167(string line, List<string> lines, int index) { return LocalExtensions.IsFollowedByBlock(line, lines, index); }
    internal static bool _a173(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, out int foundIndex, string excludedStart, bool ignoreNesting) { return LocalExtensions.FindLineInBlock(lines, text, start, exactMatch, startsWithMatch, out foundIndex, excludedStart, ignoreNesting); }
    internal static string _a190(string declaration) { return LocalExtensions.GetDeclaredName(declaration); }
    internal static bool _a201(string type, out string elementType, out string rank) { return LocalExtensions.SplitArrayRank(type, out elementType, out rank); }
}
