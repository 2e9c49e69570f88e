using System.Collections.Generic;

/// <summary>
/// The comments on .NET members that have no like Java member. Their table repeats some of the
/// entries StatementConversionMessages adds first, with the same texts, so only the kinds not yet
/// in the dictionary are added; Dictionary.Add would throw on the others.
/// </summary>
internal static class MemberConversionMessages
{
    internal static void AddMessageDefinitions(Dictionary<MessageKind, MessageDefinition> definitions)
    {
        Dictionary<MessageKind, MessageDefinition> memberMessages = new Dictionary<MessageKind, MessageDefinition>();
        CSharpToJavaConverterErrorMessages.AddErrorDescriptions(memberMessages);
        foreach (KeyValuePair<MessageKind, MessageDefinition> message in memberMessages)
        {
            if (!definitions.ContainsKey(message.Key))
            {
                definitions.Add(message.Key, message.Value);
            }
        }
    }
}
