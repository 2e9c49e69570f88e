using System; using System.Collections.Generic;using System.Windows.Forms;
using static ToDoCommentEnum;using static TargetLanguage;
static class ToDoCommentsUniqueStrings
{static void AddToDoComments(Dictionary<ToDoCommentEnum,ToDoCommentData> ToDoCommentsDictionary)
{ToDoCommentsDictionary.Add(CoalesceOperator,new ToDoCommentData($"{CurrentTargetLanguageName} has no equivalent to the C# '??' operator:",ToDoCommentType.ToDo,true,false));
// The checked, unchecked, covariance/contravariance and async entries pass true as the last flag,
// while every other entry passes false.
ToDoCommentsDictionary.Add(NoEquivalentToChecked,new ToDoCommentData($"There is no {CurrentTargetLanguageName} equivalent to 'checked' in this context:",ToDoCommentType.ToDo,true,true));
ToDoCommentsDictionary.Add(NoEquivalentToUnchecked,new ToDoCommentData($"There is no {CurrentTargetLanguageName} equivalent to 'unchecked' in this context:",ToDoCommentType.ToDo,true,true));
// Application.ProductName comes from the running assembly's metadata, so the message names this
// converter's product rather than the target language.
ToDoCommentsDictionary.Add(CSharpUnsafeCode,new ToDoCommentData($"C# 'unsafe' code is not converted by {Application.ProductName}:",ToDoCommentType.ToDo,true,false));
ToDoCommentsDictionary.Add(ImplicitTyping,new ToDoCommentData("There is no equivalent to implicit typing in Java:",ToDoCommentType.ToDo,true,false));
ToDoCommentsDictionary.Add(GenericCovarianceContravariance,new ToDoCommentData($"{CurrentTargetLanguageName} does not allow specifying covariance or contravariance in a generic type list:",ToDoCommentType.ToDo,true,true));
ToDoCommentsDictionary.Add(NoEquivalentToAwait,new ToDoCommentData($"There is no equivalent to 'await' in {CurrentTargetLanguageName}:",ToDoCommentType.ToDo,true,false));
ToDoCommentsDictionary.Add(NoEquivalentToAsync,new ToDoCommentData($"There is no equivalent in {CurrentTargetLanguageName} to the 'async' keyword:",ToDoCommentType.ToDo,true,true));
ToDoCommentsDictionary.Add(MultipleUsesOfIncrementOrDecrementOperatorsOnProperties,new ToDoCommentData("Multiple uses of increment or decrement operators on properties must be converted manually:",ToDoCommentType.ToDo,true,false));
ToDoCommentsDictionary.Add(IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements,new ToDoCommentData("Increment or decrement operators on properties within some control statements must be converted manually:",ToDoCommentType.ToDo,true,false));
// Messages stay fixed after insertion and keep the target language name current at the time of
// this call.
ToDoCommentsDictionary.Add(CatchFilter,new ToDoCommentData($"Catch filters are not available in {CurrentTargetLanguageName}:",ToDoCommentType.ToDo,true,false));
}}
