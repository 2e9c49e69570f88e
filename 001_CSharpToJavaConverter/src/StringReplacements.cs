/*
 * Keeps an ordered list of user-defined find/replace rules: it loads them from the '@'-delimited
 * strings in TorbeLio.StringReplacementsList, applies them to text before or after conversion, and
 * syncs them with a DataGridView editor. The static constructor fills ReplacementList, so rules
 * exist before any Apply method runs. LoadDataGridView sets up the columns, FillDataGridView
 * copies the rules into rows, and UnloadDataGridView rebuilds the list from the rows and writes it
 * back in the same string format that LoadReplacements parses. Rules run in list order, so each
 * rule sees the output of the ones before it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class StringReplacements
{
	private const string PostConversionString = "Post-conversion";
	private const string PreConversionString = "Pre-conversion";
	/// <summary>
	/// Stands in for '@' inside a stored replacement term, because '@' also separates the fields of
	/// each stored value.
	/// </summary>
	private const string TempReturningProtectionString = "TangibleTempAmpersand";
	internal static List<StringReplacement> ReplacementList = new List<StringReplacement>();
	/// <summary>
	/// When true, stored values have no timing field and every loaded rule is treated as
	/// post-conversion.
	/// </summary>
	private static bool PlatformPatternNames;

	static StringReplacements()
	{
		// The flag must be set before LoadReplacements runs, because it decides which field layout
		// is parsed.
		if (Application.ProductName.StartsWith("Instant C++"))
		{
			PlatformPatternNames = true;
		}
		else
		{
			PlatformPatternNames = false;
		}
		LoadReplacements();
	}

	private static void LoadReplacements()
	{
		foreach (KeyValuePair<string, string> keyvalue in TorbeLio.StringReplacementsList)
		{
			string strFrom = keyvalue.Key;
			// The value is the replacement term followed by lowercase flags, for example
			// "foo@true@false@false@false@false@false" gives 7 items.
			string[] items = keyvalue.Value.Split(new char[]{'@'});

			// Only 7 or 8 items produce a rule below; any other count is skipped.
			// Convert.ToBoolean throws on fields that are not "true" or "false".
			if (items.Length >= 6)
			{
				// Turns every known placeholder token back into '@' in the replacement term.
				string strTo = items[0].Replace(TempReturningProtectionString, "@");
				strTo = strTo.Replace("CPlusToCSharpTempAmpersand", "@");
				strTo = strTo.Replace("CPlusToJavaTempAmpersand", "@");
				strTo = strTo.Replace("CPlusToVBTempAmpersand", "@");
				strTo = strTo.Replace("JavaToDotNetTempAmpersand", "@");
				strTo = strTo.Replace("VBAndCSharpToJavaTempAmpersand", "@");
				strTo = strTo.Replace("InstantCPlusTempAmpersand", "@");
				strTo = strTo.Replace("InstantVBTempAmpersand", "@");
				strTo = strTo.Replace("InstantC#TempAmpersand", "@");
				if (PlatformPatternNames)
				{
					if (items.Length == 7)
					{
						// With 7 fields, items[1] is Active, timing is forced to post-conversion,
						// and items[2] to items[6] are match case, whole word, comments, string
						// literals and regex.
						Add(new StringReplacement(strFrom, strTo, Convert.ToBoolean(items[1]), true, Convert.ToBoolean(items[2]), Convert.ToBoolean(items[3]), Convert.ToBoolean(items[4]), Convert.ToBoolean(items[5]), Convert.ToBoolean(items[6])));
					}
				}
				else if (items.Length == 8)
				{
					// The 8-field layout stores the timing flag itself in items[2], so each later
					// flag moves up one index.
					Add(new StringReplacement(strFrom, strTo, Convert.ToBoolean(items[1]), Convert.ToBoolean(items[2]), Convert.ToBoolean(items[3]), Convert.ToBoolean(items[4]), Convert.ToBoolean(items[5]), Convert.ToBoolean(items[6]), Convert.ToBoolean(items[7])));
				}
				else if (items.Length == 7)
				{
					Add(new StringReplacement(strFrom, strTo, Convert.ToBoolean(items[1]), true, Convert.ToBoolean(items[2]), Convert.ToBoolean(items[3]), Convert.ToBoolean(items[4]), Convert.ToBoolean(items[5]), Convert.ToBoolean(items[6])));
				}
			}
		}
	}

	internal static void Add(StringReplacement sr)
	{
		ReplacementList.Add(sr);
	}

	/// <summary>
	/// Runs only the pre-conversion rules. When usePreConversionOnly is true, rules that do not
	/// include comments are skipped.
	/// </summary>
	internal static void ApplyStandard(ref string text, bool usePreConversionOnly)
	{
		for (int i = 0; i < ReplacementList.Count; i++)
		{
			if (!ReplacementList[i].ApplyAfterConversion)
			{
				StringReplacement sr = ReplacementList[i];
				// An empty find term or an inactive rule is skipped.
				if (sr.From.Length > 0 && sr.Active)
				{
					if (!usePreConversionOnly || sr.IncludeComments)
					{
						if (sr.Regex)
						{
							try
							{
								text = System.Text.RegularExpressions.Regex.Replace(text, sr.From, sr.To, sr.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
							}
							catch
							{
								// The error is only reported and the text keeps its value from
								// before this rule. The loop then goes on with the next rule.
								MessageBox.Show(Program.MainForm, "The regex expression " + sr.From + " caused an exception.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						else if (sr.IncludeStringLiterals)
						{
							// Rules that include string literals use the word-based routine; the
							// others use StandardReplace with the same arguments.
							StringReplace.StandardReplaceWord(ref text, sr.From, sr.To, true, !sr.WholeWordMatchOnly, sr.MatchCase);
						}
						else
						{
							StringReplace.StandardReplace(ref text, sr.From, sr.To, true, !sr.WholeWordMatchOnly, sr.MatchCase);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs only the post-conversion rules on one converted text and on the text passed in
	/// misplaced.
	/// </summary>
	internal static void ApplyStandardCodeAndMisplaced(ref string text, ref string misplaced)
	{
		for (int i = 0; i < ReplacementList.Count; i++)
		{
			if (ReplacementList[i].ApplyAfterConversion)
			{
				StringReplacement sr = ReplacementList[i];
				if (sr.From.Length > 0 && sr.Active)
				{
					// TrimStart with an empty char array trims whitespace. A text that then starts
					// with the target line comment is changed only by rules that include comments.
					if (text.TrimStart(new char[0]).StartsWith(TargetLanguage.LineComment) == false || sr.IncludeComments)
					{
						if (sr.Regex)
						{
							try
							{
								text = System.Text.RegularExpressions.Regex.Replace(text, sr.From, sr.To, sr.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
							}
							catch
							{
								MessageBox.Show(Program.MainForm, "The regex expression " + sr.From + " caused an exception.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						else if (sr.IncludeStringLiterals)
						{
							StringReplace.StandardReplaceWord(ref text, sr.From, sr.To, true, !sr.WholeWordMatchOnly, sr.MatchCase);
						}
						else
						{
							StringReplace.StandardReplace(ref text, sr.From, sr.To, true, !sr.WholeWordMatchOnly, sr.MatchCase);
						}

						// The misplaced text is changed only by rules that include comments. Its
						// non-regex path always uses StandardReplace, whatever the string-literal
						// flag says.
						if (sr.IncludeComments && misplaced.Length > 0)
						{
							if (sr.Regex)
							{
								try
								{
									misplaced = System.Text.RegularExpressions.Regex.Replace(misplaced, sr.From, sr.To, sr.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
								}
								catch
								{
									MessageBox.Show(Program.MainForm, "The regex expression " + sr.From + " caused an exception.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
							}
							else
							{
								StringReplace.StandardReplace(ref misplaced, sr.From, sr.To, true, !sr.WholeWordMatchOnly, sr.MatchCase);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The order of the columns added here sets the cell indices used by Fill,
	/// SetDataGridViewDefaults and Unload: 0 Active, 1 Regex, 2 Find, 3 Replacement, 4 Timing, 5
	/// Match Case, 6 Whole Word, 7 Comments, 8 String Literals.
	/// </summary>
	internal static void LoadDataGridView(DataGridView dataGridView)
	{
		dataGridView.AllowUserToAddRows = false;
		dataGridView.AllowUserToDeleteRows = false;
		dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
		dataGridView.MultiSelect = false;
		dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
		dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridView.RowHeadersVisible = false;
		dataGridView.EditMode = DataGridViewEditMode.EditOnKeystroke;
		ConversionUtilities.AddCheckBoxColumn(dataGridView, "Active", 40);
		ConversionUtilities.AddCheckBoxColumn(dataGridView, "Regex", 40);
		ConversionUtilities.AddTextBoxColumn(dataGridView, "Find Term", 150, 100, false);
		ConversionUtilities.AddTextBoxColumn(dataGridView, "Replacement Term", 150, 100, false);
		ConversionUtilities.AddComboBoxColumn(dataGridView, "Timing", 110, new string[]{PostConversionString, PreConversionString});
		ConversionUtilities.AddCheckBoxColumn(dataGridView, "Match Case", 70);
		ConversionUtilities.AddCheckBoxColumn(dataGridView, "Match Whole Word", 106);
		ConversionUtilities.AddCheckBoxColumn(dataGridView, "Include Comments", 105);
		ConversionUtilities.AddCheckBoxColumn(dataGridView, "Include String Literals", 115);
	}

	internal static void FillDataGridView(DataGridView dataGridView)
	{
		List<StringReplacement> sroc = ReplacementList;

		for (int i = 0; i < sroc.Count; i++)
		{
			// Row i is added just before it is filled, so the row and rule indices stay the same.
			dataGridView.Rows.Add();
			dataGridView[2, i].Value = sroc[i].From;
			dataGridView[3, i].Value = sroc[i].To;
			dataGridView[4, i].Value = sroc[i].ApplyAfterConversion == true ? PostConversionString : PreConversionString;

			dataGridView[0, i].Value = sroc[i].Active;
			dataGridView[1, i].Value = sroc[i].Regex;
			dataGridView[5, i].Value = sroc[i].MatchCase;
			dataGridView[6, i].Value = sroc[i].WholeWordMatchOnly;
			dataGridView[7, i].Value = sroc[i].IncludeComments;
			dataGridView[8, i].Value = sroc[i].IncludeStringLiterals;
		}

		// An empty list still shows one editable row with default values.
		if (dataGridView.Rows.Count == 0)
		{
			dataGridView.Rows.Add(1);
			SetDataGridViewDefaults(dataGridView, 0);
		}
	}

	/// <summary>
	/// A new row defaults to active, post-conversion and every other flag off. The find and
	/// replacement cells are left empty.
	/// </summary>
	internal static void SetDataGridViewDefaults(DataGridView dataGridView, int index)
	{
		dataGridView[0, index].Value = true;
		dataGridView[1, index].Value = false;
		dataGridView[4, index].Value = PostConversionString;
		dataGridView[5, index].Value = false;
		dataGridView[6, index].Value = false;
		dataGridView[7, index].Value = false;
		dataGridView[8, index].Value = false;
	}

	internal static void UnloadDataGridView(DataGridView dataGridView)
	{
		// The list is rebuilt from scratch, so rows removed from the grid drop their rules.
		ReplacementList.Clear();
		for (int i = 0; i < dataGridView.Rows.Count; i++)
		{
			object objFrom = dataGridView[2, i].Value;
			// Rows with an empty find term are ignored. A null replacement becomes an empty
			// string.
			if (objFrom != null && objFrom.ToString().Length > 0)
			{
				object objTo = dataGridView[3, i].Value;
				if (objTo == null)
				{
					objTo = "";
				}
				// These casts expect the checkbox cells to hold bools, as set by FillDataGridView
				// or SetDataGridViewDefaults.
				bool active = (bool)dataGridView[0, i].Value;
				bool apply = dataGridView[4, i].Value.ToString() == PostConversionString ? true : false;
				bool matchCase = (bool)dataGridView[5, i].Value;
				bool regex = (bool)dataGridView[1, i].Value;
				if (regex)
				{
					try
					{
						// A throwaway replacement on "abc" checks that the pattern and replacement
						// are valid before anything is saved.
						string result = "abc";
						result = System.Text.RegularExpressions.Regex.Replace(result, objFrom.ToString(), objTo.ToString(), matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
					}
					catch
					{
						MessageBox.Show("The regex expression " + objFrom.ToString() + " caused an exception when tested.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Returning here leaves the settings unchanged, and ReplacementList is
						// read back from them.
						ReplacementList.Clear();
						// TorbeLio.StringReplacementsList is cleared only after this loop, so at
						// this point it still holds the old rules.
						LoadReplacements();
						return;
					}
				}
				bool wholeWordMatchOnly = (bool)dataGridView[6, i].Value;
				bool includeComments = (bool)dataGridView[7, i].Value;
				bool includeStringLiterals = (bool)dataGridView[8, i].Value;
				Add(new StringReplacement(objFrom.ToString(), objTo.ToString(), active, apply, matchCase, wholeWordMatchOnly, includeComments, includeStringLiterals, regex));
			}
		}

		TorbeLio.StringReplacementsList.Clear();

		for (int i = 0; i < ReplacementList.Count; i++)
		{
			string value;
			// This mirrors the load layouts. With the flag set, timing is left out and 7 fields
			// are written; otherwise 8 fields are written, for example
			// "x@true@true@false@false@false@false@false".
			if (PlatformPatternNames)
			{
				// Each '@' in the replacement term is saved as the placeholder token, which
				// LoadReplacements turns back into '@'.
				value = ReplacementList[i].To.Replace("@", TempReturningProtectionString) + "@" + ReplacementList[i].Active.ToString().ToLower() + "@" + ReplacementList[i].MatchCase.ToString().ToLower() + "@" + ReplacementList[i].WholeWordMatchOnly.ToString().ToLower() + "@" + ReplacementList[i].IncludeComments.ToString().ToLower() + "@" + ReplacementList[i].IncludeStringLiterals.ToString().ToLower() + "@" + ReplacementList[i].Regex.ToString().ToLower();
			}
			else
			{
				value = ReplacementList[i].To.Replace("@", TempReturningProtectionString) + "@" + ReplacementList[i].Active.ToString().ToLower() + "@" + ReplacementList[i].ApplyAfterConversion.ToString().ToLower() + "@" + ReplacementList[i].MatchCase.ToString().ToLower() + "@" + ReplacementList[i].WholeWordMatchOnly.ToString().ToLower() + "@" + ReplacementList[i].IncludeComments.ToString().ToLower() + "@" + ReplacementList[i].IncludeStringLiterals.ToString().ToLower() + "@" + ReplacementList[i].Regex.ToString().ToLower();
			}

			TorbeLio.StringReplacementsList.Add(new KeyValuePair<string, string>(ReplacementList[i].From, value));
		}
	}
}
