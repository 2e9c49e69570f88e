internal static partial class NamespacePrefixes
{
    private static System.Collections.Generic.IEnumerable<string> GetNamespaceCandidates()
    {
        // Yields the name from bsg() and then each shorter prefix cut at the last remaining dot.
        // Each result is prefixed with bsj() and a dot when bsj() is non-empty, and an empty bsg()
        // yields nothing. Example: "A.B.C" gives "A.B.C", then "A.B", then "A".
        if (NamespacePrefixes.bsg().Length > 0)
        {
            string name = NamespacePrefixes.bsg();
            if (NamespacePrefixes.bsj().Length > 0)
            {
                yield return NamespacePrefixes.bsj() + ".".ToString() + name;
            }
            else
            {
                yield return name;
            }
            int index = name.Length;
            // Each search starts one character before the previous dot, so it moves leftward and
            // every prefix is shorter than the one before.
            while ((index = name.LastIndexOf('.', index - 1)) > -1)
            {
                if (NamespacePrefixes.bsj().Length > 0)
                {
                    yield return NamespacePrefixes.bsj() + ".".ToString() + name.Substring(0, index);
                }
                else
                {
                    yield return name.Substring(0, index);
                }
            }
        }
    }
}
