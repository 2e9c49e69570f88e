using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>Stores the application options, providing methods to set initial property values and access the settings.</summary>

internal static partial class ConverterSettings
{

	/// <summary>One of the application settings properties.</summary>
	private const string SuppressNotesAndWarningsKey = "Suppress Notes and Warnings";

	/// <summary>One of the application settings properties.</summary>
	private const string CodeInCommentsTagKey = "Code in Comments Tag";
	/// <summary>
	/// Keys for the tab size, the tab-indent flag and the saved size of the options form.
	/// </summary>
	private const string TabSizeKey = "Tab Size";
	private const string LeadingWhiteSpaceTabsKey = "Leading White Space Tabs";
	private const string OptionsWidthKey = "Options width";
	private const string OptionsHeightKey = "Options height";

	/// <summary>One of the application settings properties.</summary>
	private const string OmitTagKey = "Omit from conversion tag";

	/// <summary>One of the application settings properties.</summary>
	private const string NegativeOmitTagKey = "Negative omit from conversion tag";

	/// <summary>One of the application settings properties.</summary>
	private const string CopyUnconvertedKey = "Copy unconverted";

	/// <summary>Get or set the omittag String.</summary>
	///
	/// <returns>The omit from conversion Tag.</returns>
	internal static string OmitTag
	{
		get
		{
			return TorbeLio.GetUserValue(OmitTagKey, "");
		}
		set
		{
			string omitTag = value;
			// Spaces are removed everywhere, not just at the ends. A null value throws here.
			omitTag = omitTag.Trim().Replace(" ", "");
			if (omitTag.Length > 0)
			{
				string[] omitArray = omitTag.Split(';');
				omitTag = "";
				for (int i = 0; i < omitArray.Length; i++)
				{
					omitArray[i] = omitArray[i].Trim();
					// Empty entries and a lone "." are dropped. For example, "a; ;.;b;" becomes
					// "a;;.;b;", splits into "a", "", ".", "b", "", and is saved as "a;b".
					if (omitArray[i].Length == 0 || omitArray[i] == ".")
					{
						continue;
					}
					omitTag += omitArray[i];
					// A separator follows every kept entry except the one at the last index. If
					// that last entry was skipped, a trailing ";" remains, which the TrimEnd below
					// removes.
					if (i < omitArray.Length - 1)
					{
						omitTag += ";";
					}
				}
				omitTag = omitTag.TrimEnd(new char[] {';'} );
			}
			TorbeLio.SetUserValue(OmitTagKey, omitTag);
		}
	}

	/// <summary>Get or set the negative omittag String.</summary>
	///
	/// <returns>The negative omit from conversion Tag.</returns>
	internal static string NegativeOmitTag
	{
		get
		{
			return TorbeLio.GetUserValue(NegativeOmitTagKey, "");
		}
		set
		{
			// Normalized exactly as in OmitTag.
			string omitTag = value;
			omitTag = omitTag.Trim().Replace(" ", "");
			if (omitTag.Length > 0)
			{
				string[] omitArray = omitTag.Split(';');
				omitTag = "";
				for (int i = 0; i < omitArray.Length; i++)
				{
					omitArray[i] = omitArray[i].Trim();
					if (omitArray[i].Length == 0 || omitArray[i] == ".")
					{
						continue;
					}
					omitTag += omitArray[i];
					if (i < omitArray.Length - 1)
					{
						omitTag += ";";
					}
				}
				omitTag = omitTag.TrimEnd(new char[] {';'} );
			}
			TorbeLio.SetUserValue(NegativeOmitTagKey, omitTag);
		}
	}

	/// <summary>Get or set the copytag string.</summary>
	///
	/// <returns>The copy unconverted Tag.</returns>
	internal static string CopyUnconvertedTag
	{
		get
		{
			return TorbeLio.GetUserValue(CopyUnconvertedKey, "");
		}
		set
		{
			// Normalized exactly as in OmitTag.
			string copyTag = value;
			copyTag = copyTag.Trim().Replace(" ", "");
			if (copyTag.Length > 0)
			{
				string[] copyArray = copyTag.Split(';');
				copyTag = "";
				for (int i = 0; i < copyArray.Length; i++)
				{
					copyArray[i] = copyArray[i].Trim();
					if (copyArray[i].Length == 0 || copyArray[i] == ".")
					{
						continue;
					}
					copyTag += copyArray[i];
					if (i < copyArray.Length - 1)
					{
						copyTag += ";";
					}
				}
				copyTag = copyTag.TrimEnd(new char[] {';'} );
			}
			TorbeLio.SetUserValue(CopyUnconvertedKey, copyTag);
		}
	}

	/// <summary>A support method that will set the options width and height for the given Form to the known settings.</summary>
	///
	/// <param name="OptionsForm">The form being set.</param>
	internal static void SetOptionsSize(Form OptionsForm)
	{
		// A saved size only ever enlarges the form. With nothing stored, the default "0" leaves
		// the designer size unchanged.
		int iTempWidth = _a1107._a1146(TorbeLio.GetUserValue(OptionsWidthKey, "0"));
		if (iTempWidth > OptionsForm.Width)
		{
			OptionsForm.Width = iTempWidth;
		}
		int iTempHeight = _a1107._a1146(TorbeLio.GetUserValue(OptionsHeightKey, "0"));
		if (iTempHeight > OptionsForm.Height)
		{
			OptionsForm.Height = iTempHeight;
		}
	}

	/// <summary>
	/// Records the current size so that SetOptionsSize can restore it on the next opening.
	/// </summary>
	internal static void SaveOptionsSize(Form OptionsForm)
	{
		TorbeLio.SetUserValue(OptionsHeightKey, OptionsForm.Height.ToString());
		TorbeLio.SetUserValue(OptionsWidthKey, OptionsForm.Width.ToString());
	}

	/// <summary>The number of spaces to indent per level while converting, as specified by the user.  This is retrieved from the application settings if it exists, or returned as 4 by default.</summary>
	internal static int TabSize
	{
		get
		{
			// Falls back to 4 when no value has been stored.
			return _a1107._a1146(TorbeLio.GetUserValue(TabSizeKey, "4"));
		}
		set
		{
			TorbeLio.SetUserValue(TabSizeKey, value.ToString());
			// _a1107._a1151 becomes value spaces, for example 4 gives four spaces. Only this
			// setter refreshes it, and PadLeft throws on a negative count.
			_a1107._a1151 = "".PadLeft(value, ' ');
		}
	}

	/// <summary>Get or set whether leading white space uses tabs.</summary>
	internal static bool LeadingWhiteSpaceTabs
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(LeadingWhiteSpaceTabsKey, "true"));
		}
		set
		{
			// Stored in lowercase, which Convert.ToBoolean reads back.
			TorbeLio.SetUserValue(LeadingWhiteSpaceTabsKey, value.ToString().ToLower());
		}
	}

	/// <summary>Get or set whether notes and warnings are suppressed.</summary>
	///
	/// <returns>True if the notes and warnings are suppressed, false otherwise.</returns>
	internal static bool SuppressNotesAndWarnings
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(SuppressNotesAndWarningsKey, "false"));
		}
		set
		{
			TorbeLio.SetUserValue(SuppressNotesAndWarningsKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Held only in memory, not in TorbeLio, so it starts false on every run.
	/// </summary>
	private static bool m_bCustomizationEnabled = false;
	internal static bool CustomizationEnabled
	{
		get
		{
			return m_bCustomizationEnabled;
		}
		set
		{
			m_bCustomizationEnabled = value;
		}
	}

	/// <summary>The value of the &quot;Code in Comments Tag&quot; setting.</summary>
	internal static string CodeInCommentsTag
	{
		get
		{
			return TorbeLio.GetUserValue(CodeInCommentsTagKey, "");
		}
		set
		{
			TorbeLio.SetUserValue(CodeInCommentsTagKey, value);
		}
	}
}
