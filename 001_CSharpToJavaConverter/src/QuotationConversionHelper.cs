/// <summary>
/// Finds a left and a right quoted part in the text, runs each non-blank part through the
/// converter, and writes any converted part back into the text in place. Returns true if either
/// part changed, and false when none changed or no quotations were found.
/// </summary>
internal static class QuotationConversionHelper
{
	internal static bool ConvertQuotedParts(QuotedTextConverter converter, ref string text, string context, bool option)
	{
		int leftQuotationPos, rightQuotationPos, startPos;
		string leftQuotation, rightQuotation;
		if (QuotationParser.FindQuotations(text, out leftQuotationPos, out leftQuotation, out startPos, out rightQuotation))
		{
			bool leftConverted = false;
			if (!QuotationParser.IsBlank(rightQuotation))
			{
				// The original length is saved first, because ConvertText may rewrite
				// rightQuotation, and the old span at startPos is what must be replaced.
				int rightLength = rightQuotation.Length;
				if (converter.ConvertText(ref rightQuotation, context, option, false))
				{
					leftConverted = true;
					TextReplacer.ReplaceAt(ref text, startPos, rightLength, rightQuotation);
				}
			}
			bool rightConverted = false;
			// The right part is replaced first. If it lies after the left part, its change in
			// length leaves leftQuotationPos valid.
			if (!QuotationParser.IsBlank(leftQuotation))
			{
				int leftLength = leftQuotation.Length;
				if (converter.ConvertText(ref leftQuotation, context, option, false))
				{
					rightConverted = true;
					TextReplacer.ReplaceAt(ref text, leftQuotationPos, leftLength, leftQuotation);
				}
			}
			if (rightConverted || leftConverted)
				return true;
		}
		return false;
	}
}
