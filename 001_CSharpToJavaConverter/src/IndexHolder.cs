/*
 * Holds a mutable Index in a class, so holders share it.
 */
#region Imports

using System;

#endregion

internal class IndexHolder
{
    internal int Index;

    public IndexHolder()
    {
    }
}
