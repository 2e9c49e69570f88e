using System;
using System.Collections.Generic;

internal static class ConversionMessageTable
{
    /// <summary>
    /// Uses Dictionary.Add, so each key may be added only once. If the dictionary already holds any
    /// of these keys, including from an earlier call, Add throws ArgumentException and the
    /// remaining messages are not added.
    /// </summary>
    internal static void AddUnsupportedConstructMessages(Dictionary<ConversionIssue, IssueMessage> messages)
    {
        messages.Add(ConversionIssue.CoalesceOperator, new IssueMessage(LanguageNames.TargetLanguage + " has no equivalent to the C# '??' operator:", IssueCategory.ToDo, true, false));
        messages.Add(ConversionIssue.NoEquivalentToChecked, new IssueMessage("There is no " + LanguageNames.TargetLanguage + " equivalent to 'checked' in this context:", IssueCategory.ToDo, true, true));
        messages.Add(ConversionIssue.NoEquivalentToUnchecked, new IssueMessage("There is no " + LanguageNames.TargetLanguage + " equivalent to 'unchecked' in this context:", IssueCategory.ToDo, true, true));
        // The product name comes from the running application's Windows Forms
        // Application.ProductName, so this text depends on the host assembly.
        messages.Add(ConversionIssue.CSharpUnsafeCode, new IssueMessage("C# 'unsafe' code is not converted by " + System.Windows.Forms.Application.ProductName + ":", IssueCategory.ToDo, true, false));
        messages.Add(ConversionIssue.ImplicitTyping, new IssueMessage("There is no equivalent to implicit typing in Java:", IssueCategory.ToDo, true, false));
        messages.Add(ConversionIssue.GenericCovarianceContravariance, new IssueMessage(LanguageNames.TargetLanguage + " does not allow specifying covariance or contravariance in a generic type list:", IssueCategory.ToDo, true, true));
        messages.Add(ConversionIssue.NoEquivalentToAwait, new IssueMessage("There is no equivalent to 'await' in " + LanguageNames.TargetLanguage + ":", IssueCategory.ToDo, true, false));
        messages.Add(ConversionIssue.NoEquivalentToAsync, new IssueMessage("There is no equivalent in " + LanguageNames.TargetLanguage + " to the 'async' keyword:", IssueCategory.ToDo, true, true));
        messages.Add(ConversionIssue.MultipleUsesOfIncrementOrDecrementOperatorsOnProperties, new IssueMessage("Multiple uses of increment or decrement operators on properties must be converted manually:", IssueCategory.ToDo, true, false));
        messages.Add(ConversionIssue.IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements, new IssueMessage("Increment or decrement operators on properties within some control statements must be converted manually:", IssueCategory.ToDo, true, false));
        messages.Add(ConversionIssue.CatchFilter, new IssueMessage("Catch filters are not available in " + LanguageNames.TargetLanguage + ":", IssueCategory.ToDo, true, false));
    }
}
