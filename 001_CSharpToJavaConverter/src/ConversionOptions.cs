internal partial class ConversionOptions
{
    /// <summary>
    /// Defaults to false; the two text fields below start as empty strings rather than null.
    /// </summary>
    internal bool Enabled;
    internal string FirstText = "";
    internal string SecondText = "";

    public ConversionOptions()
    {
    }
}
