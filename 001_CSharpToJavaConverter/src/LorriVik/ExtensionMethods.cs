/*
 * Wraps common String searches as extension methods that return -1 or false before searching when
 * the string is too short to hold a match, and send every string-to-string search through ordinal
 * comparison. Every method carries DebuggerStepThrough, so the debugger steps over them rather
 * than into them.
 */
using System;
using System.Windows.Forms;

namespace LorriVik {
    internal static class ExtensionMethods {
        [System.Diagnostics.DebuggerStepThrough()]
        internal static String StripSpaces(this String inputString) {
            // Trim removes whitespace of any kind at both ends, then Replace drops every inner
            // space character but leaves inner tabs; "  a b\t" becomes "a b" and then "ab".
            return inputString.Trim().Replace(" ", "");
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static bool StartsWith(this String inputString, char c) {
            // The length test keeps an empty string from being indexed and returns false instead.
            return inputString.Length > 0 && inputString[0] == c;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static bool EndsWith(this String inputString, char c) {
            return inputString.Length > 0 && inputString[inputString.Length - 1] == c;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static bool StartsWith(this String inputString, String text) {
            // A text longer than the input returns false before the search; the search is ordinal,
            // so culture plays no part and case must match.
            return inputString.Length >= text.Length && inputString.StartsWith(text, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static bool EndsWith(this String inputString, String text) {
            return inputString.Length >= text.Length && inputString.EndsWith(text, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int IndexOf(this String inputString, String substring) {
            // A substring longer than the input cannot occur, so searching "abc" for "abcd"
            // returns -1 at once.
            if (inputString.Length < substring.Length) {
                return -1;
            }

            return inputString.IndexOf(substring, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int IndexOf(this String inputString, String substring, int offset) {
            // The substring must fit between offset and the end: in "abcde" with offset 4, "de"
            // needs 4 + 2 = 6 characters, more than the 5 there are, so -1 is returned.
            if (inputString.Length < offset + substring.Length) {
                return -1;
            }

            return inputString.IndexOf(substring, offset, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int IndexOf(this String inputString, String substring, int offset, int count) {
            if (inputString.Length < offset + substring.Length) {
                return -1;
            }

            return inputString.IndexOf(substring, offset, count, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int LastIndexOf(this String inputString, String substring) {
            if (inputString.Length == 0) {
                return -1;
            }

            return inputString.LastIndexOf(substring, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int LastIndexOf(this String inputString, String substring, int offset) {
            // The backward search starts at offset, so a match must end no later than offset; with
            // "ab" (length 2), an offset of 0 leaves no room and gives -1.
            if (offset < substring.Length - 1) {
                return -1;
            }

            // An offset greater than the length returns -1 here rather than reaching the framework
            // call.
            if (inputString.Length < offset) {
                return -1;
            }

            return inputString.LastIndexOf(substring, offset, StringComparison.Ordinal);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int IndexOf(this String inputString, char c) {
            if (inputString.Length == 0) {
                return -1;
            }

            return inputString.IndexOf(c);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int IndexOf(this String inputString, char c, int offset) {
            // An offset at or past the end, such as 3 in "abc", returns -1 rather than reaching
            // the framework call.
            if (inputString.Length < offset + 1) {
                return -1;
            }

            return inputString.IndexOf(c, offset);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int IndexOf(this String inputString, char c, int offset, int count) {
            if (inputString.Length < offset + 1) {
                return -1;
            }

            return inputString.IndexOf(c, offset, count);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int LastIndexOf(this String inputString, char c) {
            if (inputString.Length == 0) {
                return -1;
            }

            return inputString.LastIndexOf(c);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal static int LastIndexOf(this String inputString, char c, int offset) {
            // Here offset must be a real index: for "abc", offset 3 gives -1 and offset 2 searches
            // back over the whole string.
            if (inputString.Length <= offset) {
                return -1;
            }

            return inputString.LastIndexOf(c, offset);
        }
    }
}
