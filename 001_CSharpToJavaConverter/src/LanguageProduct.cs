/// <summary>
/// Messages the converter writes to the console.
/// </summary>
static class LanguageProduct
{
    internal const string FinishedFileOutputAccess = "Finished writing the output file.";
}
