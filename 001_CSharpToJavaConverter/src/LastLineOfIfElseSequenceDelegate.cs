/// <summary>
/// A last line of if else sequence delegate as ConversionDatabase.Translation, z_a989 use it, with the fields its callers read and set.
/// </summary>
internal class LastLineOfIfElseSequenceDelegate
{
	internal object LastLineOfIfElseSequence;

	internal LastLineOfIfElseSequenceDelegate(object lastLineOfIfElseSequence)
	{
		LastLineOfIfElseSequence = lastLineOfIfElseSequence;
	}
}
