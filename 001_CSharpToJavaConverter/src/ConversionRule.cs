/// <summary>
/// A conversion rule as ProjectTypes and MethodConversion_ use it, with the fields its callers read and set.
/// </summary>
internal class ConversionRule
{
	internal string NewText;
	internal bool Value1;
	internal object ImportNeeded;
	internal string Notes;
	internal string Condition;
	internal string Category;
	internal bool Value6;

	internal ConversionRule(string newText, bool value1, object importNeeded, string notes, string condition, string category, bool value6)
	{
		NewText = newText;
		Value1 = value1;
		ImportNeeded = importNeeded;
		Notes = notes;
		Condition = condition;
		Category = category;
		Value6 = value6;
	}
}
