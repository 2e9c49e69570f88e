/*
 * Builds the status strings shown during and after a conversion from shared state in AppCore,
 * _g387 and _g42. Each text is composed fresh on every access, so it reflects the values held at
 * that moment.
 */
using System;

namespace CSharpToJavaConverter
{
    /// <summary>This class provides the status messages shown during and after a conversion.</summary>
    internal static class StatusMessages
    {
        /// <summary>This property returns text indicating the utility is converting code.</summary>
        public static string ConvertingText
        {
            get => "Code is being converted - please wait ...";
        }

        /// <summary>This property returns text indicating the file that was being converted when the user cancelled the operation.</summary>
        public static string CancelledText
        {
            get
            {
                // The file name is added only when this value is not null.
                if (_g387.Copyright_LorriVik_g391 != null)
                {
                    return "The conversion was cancelled (while processing file: " + _g387.Copyright_LorriVik_g391 + ").";
                }
                return "The conversion was cancelled.";
            }
        }

        /// <summary>This method returns a line of text about the progress of the conversion.</summary>
        public static string GetCompletionText(int startTicks, int lineCount)
        {
            // A lineCount of zero or less gives the no-lines message, whatever time has passed.
            if (lineCount > 0)
            {
                // Elapsed milliseconds are Environment.TickCount minus startTicks, cut to whole
                // seconds by integer division. For example, startTicks 10000 and a current count
                // of 12500 give 2, so the text ends "in 2 seconds". Under one second the duration
                // is left out, and exactly one second uses "second".
                int seconds = Environment.TickCount;
                seconds -= startTicks;
                seconds = seconds / 1000;
                if (seconds == 0)
                {
                    return "The conversion to " + _g42._g70 + " is complete. " + AppCore.CurrentProductName + " converted " + lineCount.ToString() + " lines of code.";
                }
                else
                {
                    return "The conversion to " + _g42._g70 + " is complete. " + AppCore.CurrentProductName + " converted " + lineCount.ToString() + " lines of code in " + seconds.ToString() + (seconds > 1 ? " seconds" : " second") + ".";
                }
            }
            return "No lines of code were converted.";
        }

        /// <summary>This property returns text indicating the conversion interrupted a code statement with a preprocessor statement.</summary>
        public static string PreprocessorInterruptionText
        {
            get
            {
                // AppCore._g35, the file list and the line-number list are read as parallel lists
                // sharing one index. An empty statement list gives an empty string.
                var statements = AppCore._g35;
                if (statements.Count > 0)
                {
                    string message;

                    // A single statement gets singular wording, and several get plural wording.
                    if (statements.Count == 1)
                    {
                        message = "The conversion input contains a statement interrupted by a preprocessor statement." + "\r\nThis cannot be handled by " + AppCore.CurrentProductName + "." + "\r\nModify this statement so that it is not interrupted by a preprocessor statement and try the conversion again.";
                    }
                    else
                    {
                        message = "The conversion input contains statements interrupted by preprocessor statements." + "\r\nThese cannot be handled by " + AppCore.CurrentProductName + "." + "\r\nModify these statements so that they are not interrupted by preprocessor statements and try the conversion again.";
                    }

                    var files = AppCore.Copyright_LorriVik_g36;
                    var lineNumbers = AppCore._g37;
                    for (int i = 0; i < statements.Count; i++)
                    {

                        // File name and line number are listed only when that entry's file text is
                        // non-empty.
                        if (files[i].Length > 0)
                        {
                            message += "\r\n\r\nFile: " + files[i];
                            message += "\r\nLine number: " + lineNumbers[i].ToString();
                        }
                        message += "\r\nThe original statement starts with:";
                        // Statements of 100 characters or more are cut to their first 100, and
                        // "..." is appended in both cases.
                        if (statements[i].Length < 100)
                        {
                            message += "\r\n" + statements[i] + "...";
                        }
                        else
                        {
                            message += "\r\n" + statements[i].Substring(0, 100) + "...";
                        }
                    }
                    return message;
                }
                return "";
            }
        }

        /// <summary>This property gets the text for assembly loading progress.</summary>
        public static string AssemblyLoadingText
        {
            get => "Wait for the extraction of .NET type information";
        }

    }
}
