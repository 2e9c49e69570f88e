using System.Collections.Generic;

internal static class CSharpToJavaConverterErrorMessages
{
    /// <summary>
    /// Dictionary.Add throws ArgumentException for a key already present, so calling this twice on
    /// the same dictionary fails on the first entry.
    /// </summary>
    internal static void AddErrorDescriptions(Dictionary<ErrorNumbers, ErrorData> errorDictionary)
    {
        // Entries are plain Add calls, so their order only matters for where a duplicate key would
        // throw.
        errorDictionary.Add(ErrorNumbers.IteratorsOnlyConvertedWithinLoopContexts, new ErrorData(".NET iterators are only converted within the context of 'while' and 'for' loops:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.NoJavaConcurrentHashMapMethodEquivalent, new ErrorData("There is no Java ConcurrentHashMap equivalent to this .NET ConcurrentDictionary method:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.NoJavaTwoArgumentVersionOfRandomNextInt, new ErrorData("There is no two-argument version of 'nextInt' in Java:", ErrorTag.ToDo, false));
        // This is the first Warning entry; as with the others, the true flag pairs with
        // ErrorTag.Warning.
        errorDictionary.Add(ErrorNumbers.ListEqualsNotIdenticalToSequenceEqual, new ErrorData("Java AbstractList 'equals' is not always identical to LINQ 'SequenceEqual':", ErrorTag.Warning, true));
        errorDictionary.Add(ErrorNumbers.ArrayEqualsNotIdenticalToSequenceEqual, new ErrorData("Java Arrays.equals is not always identical to LINQ 'SequenceEqual':", ErrorTag.Warning, true));
        errorDictionary.Add(ErrorNumbers.StreamReaderConstructorNotIdentical, new ErrorData("The java.io.InputStreamReader constructor does not accept all the arguments passed to the System.IO.StreamReader constructor:", ErrorTag.Warning, true));
        errorDictionary.Add(ErrorNumbers.StreamWriterConstructorNotIdentical, new ErrorData("The java.io.OutputStreamWriter constructor does not accept all the arguments passed to the System.IO.StreamWriter constructor:", ErrorTag.Warning, true));
        // App.ProductName is read each time this method runs, so the stored text holds whatever
        // value it has at that moment.
        errorDictionary.Add(ErrorNumbers.StreamAmbiguous, new ErrorData(App.ProductName + " cannot determine whether this System.IO.Stream is input or output:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.FileStreamAmbiguous, new ErrorData(App.ProductName + " cannot determine whether this System.IO.FileStream is input or output:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.FileModeAmbiguous, new ErrorData(App.ProductName + " cannot determine whether this System.IO.FileStream is using FileMode.Append or not:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.MemoryStreamAmbiguous, new ErrorData(App.ProductName + " cannot determine whether this System.IO.MemoryStream is input or output:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.NoEquivalentToGetLowerBound, new ErrorData("There is no equivalent to 'GetLowerBound' in Java:", ErrorTag.ToDo, false));
        errorDictionary.Add(ErrorNumbers.NoIgnoreCaseParameterForEnumValueOf, new ErrorData("Java does not have an 'ignoreCase' parameter for the static 'valueOf' method of enum types:", ErrorTag.Warning, true));
        errorDictionary.Add(ErrorNumbers.NoEquivalentToMidpointRounding, new ErrorData("There is no equivalent in Java to Math.Round used with MidpointRounding:", ErrorTag.ToDo, false));
        // The '...' in this text stands as written; nothing in this method replaces it.
        errorDictionary.Add(ErrorNumbers.UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral, new ErrorData("The .NET '...' method can only be converted when the argument is an integer literal:", ErrorTag.ToDo, false));
        // This text is built from App.TargetLanguage at call time, the same way as the
        // App.ProductName entries above.
        errorDictionary.Add(ErrorNumbers.FormatSpecifierIsNotConverted, new ErrorData("The '...' format specifier is not converted to "+ App.TargetLanguage + ":", ErrorTag.ToDo, false));
    }
}
