/*
 * Loads the converter's user settings once, in the static constructor, through
 * TorbeLio.GetUserValue with a default for each key, and caches them in static fields. Each
 * persisted property setter updates its field and writes the value back through
 * TorbeLio.SetUserValue. Booleans are written in lower case, which Convert.ToBoolean reads back
 * without regard to case. TabSize also keeps ConversionUtilities.IndentString equal to that many
 * spaces. For example, the default "4" gives an indent of four spaces. IsConverting is held only
 * in memory and is never stored.
 */
using System;

static partial class UserSettings
{
	/// <summary>
	/// Does nothing itself, but calling it runs the static constructor if it has not run yet, as
	/// any access to a static member does.
	/// </summary>
	internal static void Ping() { }

	// ==========================================================
	// Settings
	// ==========================================================	
	const string SuppressNotesKey = "Suppress Notes and Warnings";
	static bool suppressNotes = false;

	const string CodeInCommentsTagKey = "Code in Comments Tag";
	static string codeInCommentsTag;

	const string TabSizeKey = "Tab Size";
	static int tabSize = 0;

	const string LeadingTabsKey = "Leading White Space Tabs";
	static bool leadingTabs = false;

	static bool isConverting = false;

	static UserSettings()
	{	
		suppressNotes = Convert.ToBoolean(TorbeLio.GetUserValue(SuppressNotesKey, "false"));
		codeInCommentsTag = TorbeLio.GetUserValue(CodeInCommentsTagKey, "");
		
		tabSize = ConversionUtilities.ToInt(TorbeLio.GetUserValue(TabSizeKey, "4"));
		// Rebuilt again in the TabSize setter so the indent width always follows tabSize; a tab
		// size of 0 gives an empty indent.
		ConversionUtilities.IndentString = "".PadLeft(tabSize, ' ');

		leadingTabs = Convert.ToBoolean(TorbeLio.GetUserValue(LeadingTabsKey, "true"));
	}
	
	internal static int TabSize
	{
		get { return tabSize; }
		set 
		{ 
			tabSize = value;
			TorbeLio.SetUserValue(TabSizeKey, tabSize.ToString());
			ConversionUtilities.IndentString = "".PadLeft(tabSize, ' ');
		}
	}
	internal static bool LeadingWhiteSpaceTabs
	{
		get { return leadingTabs; }
		set 
		{ 
			leadingTabs = value;
			TorbeLio.SetUserValue(LeadingTabsKey, leadingTabs.ToString().ToLower());
		}
	}
	internal static bool SuppressNotesAndWarnings
	{
		get { return suppressNotes; }
		set 
		{ 
			suppressNotes = value;
			TorbeLio.SetUserValue(SuppressNotesKey, suppressNotes.ToString().ToLower());
		}
	}
	internal static bool IsConverting
	{
		get { return isConverting; }
		set { isConverting = value; }
	}
	internal static string CodeInCommentsTag
	{
		get { return codeInCommentsTag; }
		set
		{
			codeInCommentsTag = value;
			TorbeLio.SetUserValue(CodeInCommentsTagKey, codeInCommentsTag);
		}
	}
}
