/*
 * Carries one piece of code through conversion: its kind, conversion state, name, modifiers,
 * signature and source text. The two-argument constructor always starts in the header state, while
 * the three-argument one takes any state. Clone copies each field into a new object, so setting
 * fields on the copy leaves the original unchanged.
 */
using System.Windows.Forms;

internal class ConversionObject
{
	// Class Members
	internal ConversionObjectType ObjectType;
	internal ConversionState State;
	internal string Name = "";
	internal bool IsPublic = false;
	internal string Modifiers = "";
	internal string Signature = "";
	internal bool IsOverride = false;
	internal string SourceText;
	internal bool Processed;

	internal ConversionObject(ConversionObjectType objectType, string sourceText)
	{
		this.ObjectType = objectType;
		this.State = ConversionState.HeaderState;
		this.SourceText = sourceText;
	}

	internal ConversionObject(ConversionObjectType objectType, ConversionState state, string sourceText)
	{
		this.ObjectType = objectType;
		this.State = state;
		this.SourceText = sourceText;
	}

	/// <summary>
	/// Used by Clone, which then sets every field itself.
	/// </summary>
	private ConversionObject()
	{
	}

	internal ConversionObject Clone
	{
		get
		{
			ConversionObject copy = new ConversionObject();
			copy.ObjectType = this.ObjectType;
			copy.State = this.State;
			copy.Name = this.Name;
			copy.IsPublic = this.IsPublic;
			copy.Modifiers = this.Modifiers;
			copy.Signature = this.Signature;
			copy.IsOverride = this.IsOverride;
			copy.SourceText = this.SourceText;
			copy.Processed = this.Processed;
			return copy;
		}
	}
}
