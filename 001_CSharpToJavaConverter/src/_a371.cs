/// <summary>
/// A record of CSharpMemberDetails, ConversionUtilities, with the fields its callers read and set.
/// </summary>
internal class _a371
{
	internal string _a372;
	internal int _a373;
	internal string _a375;

	internal _a371(string _a372, int _a373, string _a375)
	{
		this._a372 = _a372;
		this._a373 = _a373;
		this._a375 = _a375;
	}
}
