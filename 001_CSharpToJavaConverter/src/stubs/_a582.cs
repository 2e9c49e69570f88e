/// <summary>
/// The obfuscated build's look-up of a registration code kept by an older version of the product,
/// for LicenseState.LoadRegistration to convert. Where and how older versions kept their codes is
/// not part of this source, so none is found: converted is false and the code is empty, and an
/// unregistered copy stays unregistered.
/// </summary>
internal class _a582
{
	internal _a582(out bool converted, out string oldRegistrationCode)
	{
		converted = false;
		oldRegistrationCode = string.Empty;
	}
}
