/*
 * Keeps a nesting count of wait-cursor requests: each Add shows the wait cursor, and the default
 * cursor returns only when Remove calls bring the count to zero, or when FullRemove resets it.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace com.talvanix.CSharp2Java.forms;

/// <summary>
/// A reference-counted wait cursor.
/// </summary>
internal static class _Cursor
{
    private static int _cursorCtr;
    [DebuggerHidden]
    internal static void Add()
    {
        _cursorCtr++;
        Cursor.Current = Cursors.WaitCursor;
    }
    [DebuggerHidden]
    internal static void Remove()
    {
        _cursorCtr--;
        if (_cursorCtr < 0)
        {
            _cursorCtr = 0;
        }
        if (_cursorCtr == 0)
        {
            Cursor.Current = Cursors.Default;
        }
    }
    [DebuggerHidden]
    internal static void FullRemove()
    {
        _cursorCtr = 0;
        Cursor.Current = Cursors.Default;
    }
}
