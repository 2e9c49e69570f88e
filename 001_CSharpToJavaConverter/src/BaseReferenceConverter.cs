/// <summary>
/// The statement step of the main pass for names that mean a member of the base class, under the
/// name the main pass uses; it calls the existing one (ConversionHelpers), which qualifies the
/// DialogResult enum in a form, where the name is also the form's property.
/// </summary>
internal static class BaseReferenceConverter
{
    internal static void Convert(ref string line, string baseClassName) { ConversionHelpers.QualifyDialogResult(ref line, baseClassName); }
}
