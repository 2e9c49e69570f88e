/*
 * Carries what is read about one project. ConversionRequest uses only its unsafe-code flag,
 * versions and reference list to build ParseSettings.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CSConverter
{
    class ProjectInfo
    {
        internal string ProjectName;
        internal string ProjectPath;
        internal string AssemblyName;
        internal bool AllowUnsafeCode;
        internal int LanguageVersion;
        internal int TargetVersion;
        internal List<ProjectReference> References;

        public ProjectInfo() { }
    }
}
