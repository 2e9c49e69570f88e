/// <summary>
/// A frm EUA as frmSharedSplash uses it, with the fields its callers read and set.
/// </summary>
internal class frmEUA
{
	internal frmSharedSplash This;

	internal frmEUA(frmSharedSplash this)
	{
		This = this;
	}
}
