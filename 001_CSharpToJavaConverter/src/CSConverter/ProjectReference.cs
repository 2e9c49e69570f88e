/*
 * Describes one entry in a project's reference list. ParseSettings treats the entry as a project
 * link when ReferencedProject, a nested ProjectInfo, is set.
 */
using System;

namespace CSConverter
{
    class ProjectReference
    {
        internal bool IsProjectReference;
        internal bool IsPrivate;
        internal string Include;
        internal string Name;
        internal string HintPath;
        internal bool IsResolved;
        internal ProjectInfo ReferencedProject;
        internal string Version;
        internal string Alias;

        public ProjectReference() { }
    }
}
