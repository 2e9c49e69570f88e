/// <summary>
/// Groups three bool flags and five strings into one plain record with no behaviour.
/// </summary>
internal class OptionRecord
{
    internal bool FirstFlag;
    internal bool SecondFlag;
    internal string FirstText;
    internal string SecondText;
    internal string ThirdText;
    internal bool ThirdFlag;
    internal string FourthText;
    internal string FifthText;
}
