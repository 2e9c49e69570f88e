using System;
using System.Windows.Forms;

/// <summary>
/// Search state is static and shared, so find-again reuses the last term, options and window across
/// all dialogs.
/// </summary>
static partial class CodeSearch
{
	// search options
	private static bool matchCase = false;
	private static bool wholeWord = false;
	
	// window to search
	private static RichTextBox searchWindow = null;
	
	// search term
	private static string searchTerm = "";
	
	internal static string SearchTerm
	{
		get
		{
			return searchTerm;
		}
	}
	
	internal static RichTextBox SearchWindow
	{
		set
		{
			searchWindow = value;
		}
	}
	
	// show search dialog
	internal static void ShowFindDialog(RichTextBox window, CodeSectionType windowType)
	{
		// Stored before the empty check so find-again still targets this window even when no
		// dialog opens.
		searchWindow = window;
		
		// must be some data to search
		if (searchWindow.Text.Trim().Length == 0)
		{
			if (windowType == CodeSectionType.OriginalCode)
			{
				MessageBox.Show(Program.MainForm, "There is no original code to search.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(Program.MainForm, "There is no converted code to search.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			
			searchWindow.Focus();
			return;
		}
		
		string title;
		if (windowType == CodeSectionType.OriginalCode)
		{
			title = "Find in Original Code";
		}
		else
		{
			title = "Find in Converted Code";
		}
		
		// show search dialog
		FindDialog dialog = new FindDialog(title, searchTerm, matchCase, wholeWord, new FindDialog.SearchMethodDelegate(Find));
		// The dialog calls Find back on each search, which records the term and options for
		// find-again.
		dialog.ShowDialog(Program.MainForm);
	}
	
	// find again
	internal static void FindAgain()
	{
		// Before any search the term is empty and both options are off.
		DoFind();
	}
	
	// find
	internal static void Find(string term, bool useMatchCase, bool useWholeWord)
	{
		// save search term for find again
		searchTerm = term;
		matchCase = useMatchCase;
		wholeWord = useWholeWord;
		
		DoFind();
	}
	
	// actual find method
	private static void DoFind()
	{
		// Maps the two stored flags onto the matching RichTextBoxFinds combination.
		RichTextBoxFinds options;
        if (matchCase && wholeWord)
        {
            options = RichTextBoxFinds.WholeWord | RichTextBoxFinds.MatchCase;
        }
        else if (matchCase)
        {
            options = RichTextBoxFinds.MatchCase;
        }
        else if (wholeWord)
        {
            options = RichTextBoxFinds.WholeWord;
        }
        else
        {
            options = RichTextBoxFinds.None;
        }
		
		int position = -1;
		// Starts one character past the cursor so a repeated search moves off the current match;
		// at or near the end it skips straight to the wrap-around.
		if (searchWindow.SelectionStart + 1 < searchWindow.Text.Length)
		{
			position = searchWindow.Find(searchTerm, searchWindow.SelectionStart + 1, options);
		}
		
		// if not found from cursor on, then search from beginning
		if (position == -1)
		{
			// Wraps to the start, so a lone match is found again on every call.
			position = searchWindow.Find(searchTerm, 0, options);

			if (position == -1)
			{
				MessageBox.Show(Program.MainForm, "The term \"" + searchTerm + "\" was not found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		// Mono's RichTextBox.Find only returns the position; the match is selected here, so it shows
		// and the next search starts after it.
		if (position > -1)
			searchWindow.Select(position, searchTerm.Length);
	}
}
