/// <summary>
/// A code block as AnonymousMethod and ConversionState use it, with the fields its callers read and set.
/// </summary>
internal class CodeBlock
{
	internal string BlockType;
	internal bool IsLoop;
	internal bool IsSwitch;
	internal string Label;

	/// <summary>
	/// A copy of the block's fields, so a copied state can change its blocks on its own.
	/// </summary>
	internal CodeBlock Copy
	{
		get
		{
			return (CodeBlock)MemberwiseClone();
		}
	}
}
