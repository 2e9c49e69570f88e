/// <summary>
/// The names the declaration members of the main pass (HelperMethods) use for the enum and
/// return-type fields of the state: the value of the enum member just written, whether one was
/// given, a [Flags] enum written as a class, and the type a value is assigned to on return.
/// </summary>
internal partial class ConversionState
{
	internal ref string EnumValue => ref StateText4;
	internal ref bool EnumValueAssigned => ref StateFlag9;
	internal ref bool EnumAsClass => ref IsFlagsEnum;
	internal ref string CurrentAssignmentType => ref StateText2;
}
