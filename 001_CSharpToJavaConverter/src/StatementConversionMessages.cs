using System.Collections.Generic;

/// <summary>
/// The name ConversionMessages uses for the comments on nullable operations and iterators; it calls the existing table.
/// </summary>
internal static class StatementConversionMessages
{
    internal static void AddMessageDefinitions(Dictionary<MessageKind, MessageDefinition> definitions) { HelperInfoPageInfoFiller.AddHelperInfoPageInfo(definitions); }
}
