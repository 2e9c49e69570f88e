using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class _g524
{
    private static void _m4(ref string code)
    {
		// Handle MessageBox.Show:
		
		// Remove namespace prefixes that can cause issues.
		Copyright_LorriVik_g1460._g1494(ref code, "System.Windows.Forms.MessageBox", "MessageBox", true, false, false);
		Copyright_LorriVik_g1460._g1494(ref code, "System.Windows.Forms.DialogResult", "DialogResult", true, false, false);
		Copyright_LorriVik_g1460._g1494(ref code, "System.Windows.Forms.MessageBoxButtons", "MessageBoxButtons", true, false, false);
		Copyright_LorriVik_g1460._g1494(ref code, "System.Windows.Forms.MessageBoxIcon", "MessageBoxIcon", true, false, false);
		
		// Convert the DialogResult enumerations:
		Copyright_LorriVik_g1460._g1494(ref code, "DialogResult.OK", "JOptionPane.OK_OPTION", true, false, false);
		Copyright_LorriVik_g1460._g1494(ref code, "DialogResult.Cancel", "JOptionPane.CANCEL_OPTION", true, false, false);
		Copyright_LorriVik_g1460._g1494(ref code, "DialogResult.Yes", "JOptionPane.YES_OPTION", true, false, false);
		Copyright_LorriVik_g1460._g1494(ref code, "DialogResult.No", "JOptionPane.NO_OPTION", true, false, false);
		
		// "MessageBox.Show":
		int showIndex = Copyright_LorriVik_g1460._g1503(code, "MessageBox.Show", 0, false, true, false);
		if (showIndex > -1)
		{
			// Only a call is converted. A bare "MessageBox.Show" reference is left as it is.
			if (Copyright_LorriVik_g1460._g1516(code, showIndex + "MessageBox.Show".Length) == '(') // e.g. "MessageBox.Show()" or "MessageBox.Show(....)"
			{
				// Isolate the arguments:
				int openIndex = code.IndexOf('(', showIndex);
				int closeIndex = _g122._g127(code, openIndex, _g121.Round);
				if (closeIndex == -1)
					return;
				string arguments = _g122._g123(code, openIndex, closeIndex).Trim();
				if (arguments.Length == 0)
					return;
				
				// Checks for unsupported formats:
				if (arguments.Contains("MessageBoxButtons.RetryCancel") || arguments.Contains("MessageBoxButtons.AbortRetryIgnore"))
					return;
				
				// Separate the arguments by commas:
				string[] args = Copyright_LorriVik_g1460._g1498(arguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
				
				// Calls with more than five arguments are left unchanged.
				if (args.Length > 5) // more than 5 arguments are unsupported
					return;
				
				// Any non-blank text before the call in this code counts as using the result. In
				// that case a confirm dialog is kept, because only it returns the button chosen.
				bool isAssigned = showIndex > 0 && code.Substring(0, showIndex).Trim().Length > 0; // whether Result is assigned the return value
				
				bool useMessageDialog = false; // whether JOptionPane.showMessageDialog is to be used instead of JOptionPane.showConfirmDialog
				
				// Build the replacement text:
				string replacement = "";
				switch (args.Length)
				{
					case 1: // "MessageBox.Show(text)"
						// In the generated Java call, the first argument is the parent component,
						// and null is passed when no owner was given.
						replacement = "null, " + args[0].Trim();
						if (isAssigned == false)
							useMessageDialog = true;
						break;
					case 2: // two arguments
						// The first argument decides between (owner, text) and (text, caption). In
						// the second case the call takes "null" in front.
						if (_g1543._g1554(args[0].Trim()))
						{
							replacement = "null, " + args[0].Trim() + ", " + args[1].Trim();
							if (isAssigned == true) // assignment is used
								replacement = replacement + ", JOptionPane.DEFAULT_OPTION";
							else
							{
								replacement = replacement + ", JOptionPane.PLAIN_MESSAGE";
								useMessageDialog = true;
							}
						}
						else
						{
							// Here the first argument is taken to be the owner, so the arguments
							// are kept as they are.
							replacement = arguments;
							if (isAssigned == false)
								useMessageDialog = true;
						}
						break;
					case 3: // "MessageBox.Show(text, caption, buttons)" or "MessageBox.Show(text, caption, icon)"
						if (args[2].Contains("MessageBoxButtons"))
						{
							// Without an assignment, an OK-only box needs no result and becomes a
							// plain message dialog.
							if (isAssigned == false && args[2].Trim() == "MessageBoxButtons.OK")
							{
								replacement = "null, " + args[0].Trim() + ", " + args[1].Trim() + ", JOptionPane.PLAIN_MESSAGE";
								useMessageDialog = true;
							}
							else
							{
								string optionType = _m6(args[2].Trim());
								replacement = "null, " + args[0].Trim() + ", " + args[1].Trim() + ", " + optionType;
							}
						}
						else
						{
							// The third argument is an icon here, so the arguments are kept as
							// they are.
							replacement = arguments; // (the 3rd argument is "icon", so just leave it as is)
							if (isAssigned == true) // assignment is used
								replacement = replacement + ", JOptionPane.DEFAULT_OPTION";
							else
							{
								replacement = replacement + ", JOptionPane.PLAIN_MESSAGE";
								useMessageDialog = true;
							}
						}
						break;
					// The position of the MessageBoxButtons value tells the two four-argument
					// shapes apart.
					case 4: // "MessageBox.Show(text, caption, buttons, icon)" or "MessageBox.Show(owner, text, caption, buttons)"
						if (args[3].Contains("MessageBoxButtons"))
						{
							if (isAssigned == false && args[3].Trim() == "MessageBoxButtons.OK")
							{
								replacement = args[0].Trim() + ", " + args[1].Trim() + ", " + args[2].Trim() + ", JOptionPane.PLAIN_MESSAGE";
								useMessageDialog = true;
							}
							else
							{
								string ownerOptionType = _m6(args[3].Trim());
								replacement = args[0].Trim() + ", " + args[1].Trim() + ", " + args[2].Trim() + ", " + ownerOptionType;
							}
						}
						else
						{
							// Here the four arguments are (text, caption, buttons, icon), so
							// "null" is added as the parent.
							string buttonsOptionType = _m6(args[2].Trim());
							string iconMessageType = Copyright_LorriVik_m5(args[3].Trim());
							replacement = "null, " + args[0].Trim() + ", " + args[1].Trim() + ", " + buttonsOptionType + ", " + iconMessageType;
						}
						break;
					case 5: // "MessageBox.Show(owner, text, caption, buttons, icon)"
						// With five arguments the position of the buttons value again tells
						// whether an owner comes first.
						if (args[3].Contains("MessageBoxButtons"))
						{
							string ownerButtonsOptionType = _m6(args[3].Trim());
							string ownerIconMessageType = Copyright_LorriVik_m5(args[4].Trim());
							replacement = args[0].Trim() + ", " + args[1].Trim() + ", " + args[2].Trim() + ", " + ownerButtonsOptionType + ", " + ownerIconMessageType;
						}
						else
						{
							string fifthButtonsOptionType = _m6(args[2].Trim());
							string fifthIconMessageType = Copyright_LorriVik_m5(args[3].Trim());
							replacement = "null, " + args[0].Trim() + ", " + args[1].Trim() + ", " + fifthButtonsOptionType + ", " + fifthIconMessageType;
						}
						break;
				}
				// The replacement stays empty when no case matched, and then the call is left
				// unchanged.
				if (replacement.Length > 0)
				{
					if (useMessageDialog == true)
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, showIndex, 1 + closeIndex - showIndex, "JOptionPane.showMessageDialog(" + replacement + ")");
					else
						Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, showIndex, 1 + closeIndex - showIndex, "JOptionPane.showConfirmDialog(" + replacement + ")");
				}
			}
		}
    }
	
	
    /// <summary>
    /// This maps a Windows Forms icon to a Java message type. Icons not listed fall back to a plain
    /// message.
    /// </summary>
    private static string Copyright_LorriVik_m5(string icon)
	{
		if (icon == "MessageBoxIcon.Error")
			return "JOptionPane.ERROR_MESSAGE";
		else if (icon == "MessageBoxIcon.Question")
			return "JOptionPane.QUESTION_MESSAGE";
		else if (icon == "MessageBoxIcon.Exclamation")
			return "JOptionPane.WARNING_MESSAGE";
		else if (icon == "MessageBoxIcon.Information")
			return "JOptionPane.INFORMATION_MESSAGE";
		else
			return "JOptionPane.PLAIN_MESSAGE";
	}
	
    /// <summary>
    /// This maps a button set to a Java option type. Sets not listed give an empty string.
    /// </summary>
    private static string _m6(string buttons)
	{
		if (buttons == "MessageBoxButtons.OK")
			return "JOptionPane.DEFAULT_OPTION";
		else if (buttons == "MessageBoxButtons.OKCancel")
			return "JOptionPane.OK_CANCEL_OPTION";
		else if (buttons == "MessageBoxButtons.YesNo")
			return "JOptionPane.YES_NO_OPTION";
		else if (buttons == "MessageBoxButtons.YesNoCancel")
			return "JOptionPane.YES_NO_CANCEL_OPTION";
		else
			return "";
	}
	

	
    private static void _m7(ref string code, _g786 state)
    {
        // Every pattern below contains a '.', so code without one cannot match.
        if (code.IndexOf('.') == -1)
            return;
        Copyright_LorriVik_g1460._g1494(ref code, "System.Console", "Console", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref code, "Console.Out.Write", "Console.Write", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref code, "Console.Out.WriteLine", "Console.WriteLine", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref code, "Console.In.Read", "Console.Read", true, false, true);
        Copyright_LorriVik_g1460._g1494(ref code, "Console.In.ReadLine", "Console.ReadLine", true, false, true);
        // The Out and In prefixes are removed first, so these calls and the Read and ReadLine
        // rewrites below only have to match the short forms.
        _m8(ref code, "Console.Write", "System.out");
        _m9(ref code, "Console.WriteLine", "System.out");
        _m8(ref code, "Console.Error.Write", "System.err");
        _m9(ref code, "Console.Error.WriteLine", "System.err");
        Copyright_LorriVik_g1460._g1494(ref code, "Console.Read(", "System.in.read(", true, false, true);
        if (Copyright_LorriVik_g1460._g1503(code, "Console.ReadLine", 0, false, true, false) > -1)
        {
            // The flag is set before the rewrite, while the C# name is still there to be found.
            state._g788 = true;
            Copyright_LorriVik_g1460._g1494(ref code, "Console.ReadLine(", "new Scanner(System.in).nextLine(", true, false, true);
        }
    }
	
    private static bool _m8(ref string code, string methodName, string javaStream)
	{
		int methodIndex = Copyright_LorriVik_g1460._g1503(code, methodName, 0, false, !(App._g36 == CodeLanguage.VBCode), false);
		if (methodIndex > -1)
		{
			if (!Copyright_LorriVik_g1460._g1472(code.TrimStart(new char[0]), methodName, false, !(App._g36 == CodeLanguage.VBCode))) // (this is done to avoid matching to "System.Console.Write")
				return false;
			if (Copyright_LorriVik_g1460._g1516(code, methodIndex + methodName.Length) == '(') // i.e. a method call, as opposed to a property get
			{
				// Isolate the arguments:
				int openIndex = code.IndexOf('(', methodIndex);
				string arguments = _g122._g123(code, openIndex, _g121.Round).Trim();
				if (arguments.Length == 0)
					return false;
				
				string[] args = Copyright_LorriVik_g1460._g1498(arguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
				
				// With a single argument there is no format list, so the call is renamed without
				// touching its argument.
				if (args.Length == 1) // i.e. just one argument, which means that the ".print" should suffice
				{
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, methodIndex, methodName.Length, javaStream + ".print");
					return true;
				}
				
				// Check if the first argument contains formatting:
				string format = args[0].Trim();
				
				// Only a quoted literal first argument can be converted. Otherwise the call is
				// left as it is.
				if (!_g1451.Copyright_LorriVik_g1455(format, "\"") || !_g1451._g1456(format, "\""))
					return false;
				
				string javaFormat = _m12(format);
				
				int closeIndex = _g122._g127(code, openIndex, _g121.Round);
				if (closeIndex == -1)
					return false;
				
				// The C# format literal is replaced by its converted form before the method name
				// is rewritten, using the literal text as the search key.
				Copyright_LorriVik_g1460._g1491(ref code, format, javaFormat, false, false, true);
				
				Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, methodIndex, methodName.Length, javaStream + ".printf");
				return true;
			}
		}
		return false;
	}
	
	
    private static bool _m9(ref string code, string methodName, string javaStream)
	{
		int methodIndex = Copyright_LorriVik_g1460._g1503(code, methodName, 0, false, !(App._g36 == CodeLanguage.VBCode), false);
		if (methodIndex > -1)
		{
			if (!Copyright_LorriVik_g1460._g1472(code.TrimStart(new char[0]), methodName, false, true)) // (this is done to avoid matching to "System.Console.WriteLine")
				return false;
			
			if (Copyright_LorriVik_g1460._g1516(code, methodIndex + methodName.Length) == '(') // i.e. a method call, as opposed to a property get
			{
				// Isolate the arguments:
				int openIndex = code.IndexOf('(', methodIndex);
				string arguments = _g122._g123(code, openIndex, _g121.Round).Trim();
				
				// A WriteLine with no arguments simply prints a line break.
				if (arguments.Length == 0)
				{
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, methodIndex, methodName.Length, javaStream + ".println");
					return true;
				}
				
				string[] args = Copyright_LorriVik_g1460._g1498(arguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
				
				if (args.Length == 1) // i.e. just one argument, which means that the ".println" should suffice
				{
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, methodIndex, methodName.Length, javaStream + ".println");
					return true;
				}
				
				// Check if the first argument contains formatting:
				string format = args[0].Trim();
				
				if (!_g1451.Copyright_LorriVik_g1455(format, "\"") || !_g1451._g1456(format, "\""))
					return false;
				
				string javaFormat = _m12(format);
				
				int closeIndex = _g122._g127(code, openIndex, _g121.Round);
				if (closeIndex == -1)
					return false;
				
				// Note that since printf doesn't add a new line at the end, it needs to be added manually:
				javaFormat += " + \"\\r\\n\"";
				
				Copyright_LorriVik_g1460._g1491(ref code, format, javaFormat, false, false, true);
				
				Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, methodIndex, methodName.Length, javaStream + ".printf");
				return true;
			}
		}
		return false;
	}
	
    private static void Copyright_LorriVik_m10(ref string code)
    {
        // "String.Compare":
        Copyright_LorriVik_g1460._g1494(ref code, "System.String.Compare", "String.Compare", true, false, true);
        if (App._g36 == CodeLanguage.CSharpCode) // (this line doesn't exist in VB)
			Copyright_LorriVik_g1460._g1494(ref code, "string.Compare", "String.Compare", true, false, true);
		int compareIndex = -1;
		// The search restarts one past the previous match, so a call that is not converted is
		// skipped rather than found again.
		while ((compareIndex = Copyright_LorriVik_g1460._g1503(code, "String.Compare", compareIndex + 1, false, true, false)) > -1)
		{
			if (Copyright_LorriVik_g1460._g1516(code, compareIndex + "String.Compare".Length) == '(') // i.e. the match is followed by a bracket
			{
				// Isolate the arguments:
				int openIndex = code.IndexOf('(', compareIndex);
				int closeIndex = _g122._g127(code, openIndex, _g121.Round);
				string arguments = _g122._g123(code, openIndex, closeIndex).Trim();
				
				if (arguments.Length == 0)
					continue;
				
				// Separate the arguments by comma:
				string[] args = Copyright_LorriVik_g1460._g1498(arguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
				
				// Only the (a, b) and (a, b, true) overloads are rewritten. Compare(a, b, false)
				// and others stay as written.
				if (args.Length == 2)
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, compareIndex, 1 + closeIndex - compareIndex, args[0].Trim() + ".compareTo(" + args[1].Trim() + ")");
				else if (args.Length == 3 && args[2].Trim() == "true")
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, compareIndex, 1 + closeIndex - compareIndex, args[0].Trim() + ".compareToIgnoreCase(" + args[1].Trim() + ")");
			}
		}
		// Note that the other overloads of "String.Compare"
		// are not converted and will need to be updated manually.
    }
	

	
    private static void _m11(ref string code)
    {
        // *** Handle String.Format ***

        // Remove namespace prefixes that can cause issues.
        Copyright_LorriVik_g1460._g1494(ref code, "System.String.Format", "String.Format", true, false, true);
        if (App._g36 == CodeLanguage.CSharpCode) // (this line doesn't exist in VB)
			Copyright_LorriVik_g1460._g1494(ref code, "string.Format", "String.Format", true, false, true);

        // Convert '.ToString(format)' into 'String.Format' format
        int toStringIndex = -1;
        while ((toStringIndex = Copyright_LorriVik_g1460._g1503(code, ".ToString(", toStringIndex + 1, false, true, false)) > -1)
        {
            int openIndex = code.IndexOf('(', toStringIndex);
            string arguments = _g122._g123(code, openIndex, _g121.Round).Trim();
            if (arguments.Length > 0)
            {
                string target = _g1341._g1379(code, toStringIndex, OperatorPrecedence.None);
                if (target.Length > 0)
                {
                    int targetIndex = _g1451._g1459(code, target, toStringIndex);
                    target = _g1341._g1386(target);
                    int closeIndex = _g122._g127(code, openIndex, _g121.Round);
                    string newArguments = "";
                    string[] args = Copyright_LorriVik_g1460._g1498(arguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
                    string formatArgument = args[0].Trim();
                    // A literal format with no more than a provider after it is wrapped as a
                    // single format item. For x.ToString("f2") this gives String.Format("{0:f2}",
                    // x), and with a provider it gives String.Format(provider, "{0:f2}", x), which
                    // the next loop then converts.
                    if (args.Length < 3 && _g578(formatArgument))
                    {
                        // The quotes of the format literal are cut off before it is wrapped in
                        // "{0:" and "}".
                        string formatItem = "\"{0:" + formatArgument.Substring(1, formatArgument.Length - 2) + "}\"";
                        if (args.Length == 2)
                            newArguments = args[1].Trim() + ", " + formatItem;
                        else if (args.Length == 1)
                            newArguments = formatItem;
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, targetIndex, 1 + closeIndex - targetIndex, "String.Format(" + newArguments + ", " + target + ")");
                    }
                }
            }
        }

        // "String.Format" --> "String.format"
        int formatIndex = -1;
        while ((formatIndex = Copyright_LorriVik_g1460._g1503(code, "String.Format", formatIndex + 1, false, true, false)) > -1)
        {
            if (Copyright_LorriVik_g1460._g1516(code, formatIndex + "String.Format".Length) == '(') // i.e. the match is followed by a bracket
			{
                //isolate the arguments:
                int formatOpenIndex = code.IndexOf('(', formatIndex);
                string formatArguments = _g122._g123(code, formatOpenIndex, _g121.Round).Trim();
                if (formatArguments.Length == 0)
                    continue;
                string[] formatArgs = Copyright_LorriVik_g1460._g1498(formatArguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
                // A call with one argument has no items to convert, so only its name changes.
                if (formatArgs.Length == 1)
                {
                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, formatIndex, "String.Format".Length, "String.format");
                    continue;
                }
                // check if the first argument contains formatting:
                string formatString = formatArgs[0].Trim();
                // If the first argument is not a literal with braces, it is taken to be a provider
                // and the second argument is tried.
                if (!(_g1451.Copyright_LorriVik_g1455(formatString, "\"") && _g1451._g1456(formatString, "\"") && formatString.Contains("{") && formatString.Contains("}")))
                {
                    // try the second argument:
                    if (formatArgs.Length <= 2)
                        continue;
                    formatString = formatArgs[1].Trim();
                    if (!(_g1451.Copyright_LorriVik_g1455(formatString, "\"") && _g1451._g1456(formatString, "\"") && formatString.Contains("{") && formatString.Contains("}")))
                        continue;
                }

				// check whether any supported formatting is included:
				string javaFormat = _m12(formatString);
					
				// Isolate and convert string:
				int formatCloseIndex = _g122._g127(code, formatOpenIndex, _g121.Round);
				// An unmatched bracket ends the conversion here, and any later calls are left for
				// the final rename below.
				if (formatCloseIndex == -1)
					break;
				
				Copyright_LorriVik_g1460._g1491(ref code, formatString, javaFormat, false, false, true);
				Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, formatIndex, "String.Format".Length, "String.format");
            }
        }

		// Any calls skipped above still get the Java method name.
		Copyright_LorriVik_g1460._g1494(ref code, "String.Format", "String.format", true, false, true);
    }
	
    private static string _m12(string format)
	{
		// '%' is doubled before any specifier is inserted, so the '%' signs added below are not
		// doubled too; "50% {0}" becomes "50%% %1$s".
		string result = format.Replace("%", "%%"); // since the '%' char is used to indicate formatting, text references need to escape it with a double '%%'
		
		// First remove the quotes:
		if (_g1451.Copyright_LorriVik_g1455(result, "\"") && _g1451._g1456(result, "\""))
			result = result.Substring(1, result.Length - 2);
		
		// Replace any occurences of "{{" with "{"
		
		int braceIndex = -1; // the index of a '{' in the format string
		while ((braceIndex = result.IndexOf('{', braceIndex + 1)) > -1)
		{
			// A "{{" is an escaped brace: one '{' is dropped and the search resumes past it, so
			// the kept brace is never read as the start of a format item.
			if (result[braceIndex + 1] == '{')
				result = result.Remove(braceIndex + 1, 1);
			else
			{
				// Get the string between the curly braces:
				int closeBraceIndex = _g122._g127(result, braceIndex, _g121.Curly);
				if (closeBraceIndex == -1)
					return result;
				string item = _g122._g123(result, braceIndex, closeBraceIndex);
				if (item.Length == 0)
					return result;
				
				// Get the argument index:
				int argumentIndex = -1;
				bool indexFound = false;
				int indexEnd = -1;
				int position;
				// This reads the leading argument index. It stops either at a digit that ends the
				// item, at the ',' that starts an alignment or at the ':' that starts a format. The
				// item is then cut to what follows, so the width and format loop never sees the index.
				for (position = 0; position < item.Length; position++)
				{
					if (!Char.IsWhiteSpace(item[position]))
					{
						if (Char.IsDigit(item[position])) // e.g. "{1}"
						{
							if (position != item.Length - 1) // i.e. not the last character
								continue;
							indexFound = true;
							indexEnd = position;
						}
						else if (item[position] == ',') // e.g. "{1, 5:d}"
						{
							indexFound = true;
							indexEnd = position - 1;
						}
						else if (item[position] == ':') // e.g. "{0:f2}"
						{
							indexFound = true;
							indexEnd = position - 1;
						}
						else
							break;
						if (indexFound == true)
						{
							// indexEnd is inclusive, hence the "+ 1" in the length.
							argumentIndex = Copyright_LorriVik_g1080._g1089(item.Substring(0, indexEnd + 1));
							item = item.Remove(0, item[position] == ':' ? position : position + 1);
							break;
						}
					}
				}
				
				// Get the format:
				bool unsupported = false; // indicates whether the format is unsupported
				// Width digits (and a leading '-') come first. Once a ':' is seen, the next
				// non-zero character picks the conversion and any digits after it are the
				// precision.
				bool readingWidth = true; // tells whether the alignment width is being read
				string width = "";
				bool readingPrecision = false; // tells whether we're looking at the precision digits (e.g. the '2' in "f2")
				// 's' is the default, so an item with no format letter, such as "{0}", becomes
				// "%1$s".
				char conversion = 's';
				bool afterColon = false; // tells whether we're looking at the character after the ':'
				string precision = "";
				bool leftAlign = false;
				for (int k = 0; k < item.Length; k++)
				{
					if (!Char.IsWhiteSpace(item[k]))
					{
						if (readingWidth == true)
						{
							if (item[k] == '-')
							{
								leftAlign = true;
								continue;
							}
							else if (Char.IsDigit(item[k]))
							{
								width += item[k];
								continue;
							}
							else
								readingWidth = false;
						}
						else if (readingPrecision == true)
						{
							if (Char.IsDigit(item[k]))
							{
								precision += item[k];
								continue;
							}
							else
								readingPrecision = false;
						}
						else if (afterColon == true)
						{
							if (item[k] == '0') // e.g. "000" - custom zero placeholders
							{
								if (Copyright_LorriVik_g1460._g1482(item.Substring(k), "0"))
								{
									unsupported = true;
									break;
								}
								else // e.g. "d000"
								{
                                    // The zeros run to the end of the item, so zeroCount is their
                                    // number. Width "0" marks zero padding, which the switch below
                                    // turns into a padded width.
                                    int zeroCount = item.Length - k;
                                    conversion = 'd';
									width = "0";
									precision = zeroCount.ToString();
									break;
								}
							}
							else
							{
								afterColon = false;
								readingPrecision = true;
								switch (item[k])
								{
									case 'D':
									case 'd':
										conversion = 'd';
										break;
									case 'E':
										conversion = 'E';
										break;
									case 'e':
										conversion = 'e';
										break;
									case 'F':
									case 'f':
										conversion = 'f';
										break;
									case 'g':
										// 'g' maps to a plain %s and 'G' to %S, which prints the
										// value upper-cased.
										conversion = 's';
										break;
									case 'G':
										conversion = 'S';
										break;
									case 'X':
										conversion = 'X';
										break;
									case 'x':
										conversion = 'x';
										break;
									default:
										unsupported = true;
										break; // (for o, r, etc)
								}
								if (unsupported == true)
									break;
							}
						}
						
						// This runs for every non-whitespace character after the state checks
						// above, so the character right after ':' is handled by the afterColon
						// branch on the next pass.
						if (item[k] == ':')
							afterColon = true;
					}
				}
				
				// When the format is unsupported, the braces are left as they are and the item is
				// handed on to be reported.
				if (unsupported == true)
					_g996._g1012(_g994.FormatSpecifierIsNotConverted, item);
				else
				{
                    switch (conversion)
                    {
                        case 'd':
                        case 'x':
                        case 'X':
                            // For the integer conversions, a count after a "0" width or after no width
                            // becomes a zero-padded width with no precision. A count of 4 gives "%04d".
                            if (width == "0" || width.Length == 0)
                            {
                                if (precision.Length > 0)
                                {
                                    width = "0" + precision;
                                    precision = "";
                                }
                                else
                                    width = "";
                            }
                            break;
                    }
					
					// Convert the format:
					string javaSpecifier = "%";
					if (argumentIndex > -1)
						javaSpecifier += (argumentIndex + 1) + "$"; // (the "+ 1" is necessary because Java format indexes start at 1 as opposed to 0 in C#)
					if (leftAlign == true)
						javaSpecifier += "-";
					javaSpecifier += width;
					if (precision.Length > 0)
						javaSpecifier += "." + precision;
					javaSpecifier += conversion;
					// The item is replaced in place, and the loop goes on from braceIndex, so text
					// added before later braces does not shift them.
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref result, braceIndex, 1 + closeBraceIndex - braceIndex, javaSpecifier);
				}
			}
		}
		// Any "}}" still left after all items are replaced is an escaped '}'.
		result = result.Replace("}}", "}"); // ("}}" is an escaped '}')
		// The quotes removed above are put back, so the result is again a string literal.
		return "\"" + result + "\"";
	}
	

    /// <summary>
    /// Converts all Nullable types (e.g. "Nullable&lt;int&gt;").
    /// </summary>
    internal static void _g554(ref string code)
	{
        Copyright_LorriVik_g1460._g1494(ref code, "System.Nullable<", "Nullable<", true, false, true);
        
		int nullableIndex = -1;
		while ((nullableIndex = Copyright_LorriVik_g1460._g1503(code, "Nullable<", nullableIndex + 1, false, true, false)) > -1)
		{
			if (JavaTargetOptions._g876)
		    {
		        // The type arguments are kept, so Nullable<int> becomes java.util.Optional<int>.
		        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, nullableIndex, "Nullable".Length, "java.util.Optional");
		        continue;
		    }

			int openIndex = code.IndexOf('<', nullableIndex);
			int closeIndex = _g122._g139(code, openIndex);
			if (closeIndex > -1)
			{
				// The closing '>' is removed first because it lies after nullableIndex. Removing
				// the prefix first would shift closeIndex. Nullable<int> becomes int.
				code = code.Remove(closeIndex, 1);
				code = code.Remove(nullableIndex, "Nullable<".Length);
			}
		}
	}

    private static void _m14(ref string code)
	{
		// Remove unsupported usages of namespaces:
		if (code.IndexOf('.') == -1) // (if there's just a "Char" type specified, there's no need to go any further since a char is a primitive and not a Java object...)
			return;
		
		Copyright_LorriVik_g1460._g1494(ref code, "System.Char", "char", true, false, true);
		// This runs after the System.Char line, so the qualified form is not left as
		// "System.char". The lines below then match the lower-case "char." that it produces.
		Copyright_LorriVik_g1460._g1494(ref code, "Char", "char", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.GetNumericValue", "Character.getNumericValue", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsControl", "Character.isISOControl", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsDigit", "Character.isDigit", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsLetter", "Character.isLetter", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsLetterOrDigit", "Character.isLetterOrDigit", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsLower", "Character.isLowerCase", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsUpper", "Character.isUpperCase", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.IsWhiteSpace", "Character.isWhitespace", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.ToLower", "Character.toLowerCase", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.ToString", "Character.toString", true, false, true);
		Copyright_LorriVik_g1460._g1494(ref code, "char.ToUpper", "Character.toUpperCase", true, false, true);
        foreach (string key in _m13.Keys)
        {
            // The qualified name is rewritten before the short one, so a leftover
            // "System.Globalization." prefix is not stranded.
            Copyright_LorriVik_g1460._g1494(ref code, "System.Globalization.UnicodeCategory." + key, "Character." + _m13[key], true, false, true);
            Copyright_LorriVik_g1460._g1494(ref code, "UnicodeCategory." + key, "Character." + _m13[key], true, false, true);
        }
		
		// ("char.GetUnicodeCategory"):
		int categoryIndex = -1;
		while ((categoryIndex = Copyright_LorriVik_g1460._g1503(code, "char.GetUnicodeCategory(", categoryIndex + 1, false, true, false)) > -1)
		{
			// Isolate the parameter:
			int openIndex = code.IndexOf('(', categoryIndex);
			int closeIndex = _g122._g127(code, openIndex, _g121.Round);
			if (closeIndex > -1)
			{
				string arguments = _g122._g123(code, openIndex, closeIndex).Trim();
				string[] args = Copyright_LorriVik_g1460._g1498(arguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
				// Only the single-character overload is rewritten. The (string, index) form is
				// left as it is.
				if (args.Length == 1) // i.e. only one parameter
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, categoryIndex, "char.GetUnicodeCategory".Length, "Character.getType");
			}
		}
		
		// ("char.ConvertToUtf32"):
		int convertIndex = -1;
		while ((convertIndex = Copyright_LorriVik_g1460._g1503(code, "char.ConvertToUtf32(", convertIndex + 1, false, true, false)) > -1)
		{
			// Isolate the parameters:
			int convertOpenIndex = code.IndexOf('(', convertIndex);
			int convertCloseIndex = _g122._g127(code, convertOpenIndex, _g121.Round);
			if (convertCloseIndex > -1)
			{
				string convertArguments = _g122._g123(code, convertOpenIndex, convertCloseIndex).Trim();
				string[] convertArgs = Copyright_LorriVik_g1460._g1498(convertArguments, ','); // Note that this ignores commas used inside parenthesis or errors used in strings.
				// The (string, index) overload maps to a code point read on that string, so
				// ConvertToUtf32(s, i) becomes s.codePointAt(i).
				if (convertArgs.Length == 2)
					Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, convertIndex, 1 + convertCloseIndex - convertIndex, convertArgs[0].Trim() + ".codePointAt(" + convertArgs[1].Trim() + ")");
			}
		}
	}
}
