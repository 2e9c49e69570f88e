using System;
using System.Collections.Generic;

internal static class UnsupportedFeatureComments
{
//------------------------------------------------------------------------------------------------
// This class populates a map with comments that warn the developer that C# semantics are simply
// not available in the target programming language.
//------------------------------------------------------------------------------------------------
	internal static void AddComments(Dictionary<CommentKind, CommentInfo> comments)
	{
		// Dictionary.Add throws ArgumentException on a key already present, so the map passed in
		// must not yet hold any of these kinds, and AddComments can run only once per map.
		comments.Add(CommentKind.CoalesceOperator, new CommentInfo(TargetLanguage.Name + " has no equivalent to the C# '??' operator:", CommentCategory.ToDo, true, false));
		// The checked and unchecked entries differ only in the keyword named and pass identical
		// flag values.
		comments.Add(CommentKind.NoEquivalentToChecked, new CommentInfo("There is no " + TargetLanguage.Name + " equivalent to 'checked' in this context:", CommentCategory.ToDo, true, true));
		comments.Add(CommentKind.NoEquivalentToUnchecked, new CommentInfo("There is no " + TargetLanguage.Name + " equivalent to 'unchecked' in this context:", CommentCategory.ToDo, true, true));
		comments.Add(CommentKind.ImplicitTyping, new CommentInfo("There is no equivalent to implicit typing in Java:", CommentCategory.ToDo, true, false));
		comments.Add(CommentKind.GenericCovarianceContravariance, new CommentInfo(TargetLanguage.Name + " does not allow specifying covariance or contravariance in a generic type list:", CommentCategory.ToDo, true, true));
		comments.Add(CommentKind.NoEquivalentToAwait, new CommentInfo("There is no equivalent to 'await' in " + TargetLanguage.Name + ":", CommentCategory.ToDo, true, false));
		comments.Add(CommentKind.NoEquivalentToAsync, new CommentInfo("There is no equivalent in " + TargetLanguage.Name + " to the 'async' keyword:", CommentCategory.ToDo, true, true));
		// Both increment and decrement kinds mark code that needs manual conversion rather than a
		// feature absent outright.
		comments.Add(CommentKind.MultipleUsesOfIncrementOrDecrementOperatorsOnProperties, new CommentInfo("Multiple uses of increment or decrement operators on properties must be converted manually:", CommentCategory.ToDo, true, false));
		comments.Add(CommentKind.IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements, new CommentInfo("Increment or decrement operators on properties within some control statements must be converted manually:", CommentCategory.ToDo, true, false));
		// Every text here ends with a colon.
		comments.Add(CommentKind.CatchFilter, new CommentInfo("Catch filters are not available in " + TargetLanguage.Name + ":", CommentCategory.ToDo, true, false));
	}
}
