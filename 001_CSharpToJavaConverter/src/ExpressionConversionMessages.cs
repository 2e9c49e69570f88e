using System.Collections.Generic;

/// <summary>
/// The name ConversionMessages uses for the comments on C# constructs Java lacks; it calls the existing table.
/// </summary>
internal static class ExpressionConversionMessages
{
    internal static void AddMessageDefinitions(Dictionary<MessageKind, MessageDefinition> definitions) { ConversionMessageTable.AddUnsupportedConstructMessages(definitions); }
}
