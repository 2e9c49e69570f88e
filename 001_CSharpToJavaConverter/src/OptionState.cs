/// <summary>
/// Holds four boolean flags and two integer values. The constructor sets each one once from its
/// matching argument, and they stay internal mutable fields that other code can read or change.
/// </summary>
class OptionState
{
    internal bool FirstFlag;
    internal bool SecondFlag;
    internal bool ThirdFlag;
    internal bool FourthFlag;
    internal int FirstValue;
    internal int SecondValue;
    internal OptionState(bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, int firstValue, int secondValue)
    {
        FirstFlag = firstFlag;
        SecondFlag = secondFlag;
        ThirdFlag = thirdFlag;
        FourthFlag = fourthFlag;
        FirstValue = firstValue;
        SecondValue = secondValue;
    }
}
