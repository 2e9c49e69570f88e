/*
 * Holds the options for one conversion run and builds a SourceInfo for the input path. When that
 * path is a project file that ProjectParser can read, it also derives a ParseSettings from the
 * project's unsafe-code flag, language and target versions and references. Clone gives a
 * field-by-field copy without parsing the project again.
 */
using System.Windows.Forms;

namespace CSConverter
{
    class ConversionRequest
    {
        internal string Name;
        internal string FilePath;
        internal string Prefix;
        internal string Suffix;
        internal string StatusMessage = "";
        internal bool ConvertComments;
        internal bool Overwrite;
        internal bool ConvertProperties;
        internal bool ConvertEvents;
        internal bool IncludeSubfolders;
        internal int IndentSize;
        internal ParseSettings ProjectSettings;
        internal SourceInfo Source;

        private ConversionRequest() { }

        /// <summary>
        /// filePath must not be null, because its Length is read. An empty path gives an empty
        /// Prefix and Suffix, and any other path gives the defaults from Globals.
        /// </summary>
        internal ConversionRequest(string name, string filePath, bool convertProperties, string sourcePath, string rootNamespace, string outputPath,
            bool convertComments, bool includeSubfolders, bool convertEvents, bool overwrite, bool preserveFormatting, int indentSize, bool useProjectSettings)
        {
            this.Name = name;
            this.FilePath = filePath;

            if (this.FilePath.Length > 0)
            {
                this.Prefix = Globals.DefaultPrefix;
                this.Suffix = Globals.DefaultSuffix;
            }
            else
            {
                this.Prefix = "";
                this.Suffix = "";
            }

            this.ConvertComments = convertComments;
            this.ConvertProperties = convertProperties;
            this.ConvertEvents = convertEvents;
            this.IncludeSubfolders = includeSubfolders;
            this.IndentSize = indentSize;
            this.Overwrite = overwrite;
            // The source always gets Globals.DefaultPrefix, even when this request's own Prefix
            // was left empty because FilePath was empty.
            this.Source = new SourceInfo(sourcePath, Globals.DefaultPrefix, rootNamespace, outputPath, preserveFormatting, Globals.IsProjectFile(sourcePath), useProjectSettings);

            // ProjectSettings stays null when the source is not a project or when the parser
            // returns null, so code that reads it must allow for null.
            if (this.Source.IsProject)
            {
                ProjectInfo project = ProjectParser.Parse(sourcePath);
                if (project != null)
                {
                    // This passes strictMode as false, so ResolveTypes and ResolveMembers stay
                    // false in the result. Overflow checking and comment conversion are also
                    // passed as false here, whatever convertComments says.
                    this.ProjectSettings = new ParseSettings(this.Name, this.FilePath, false, this.Source,
                        convertProperties, convertEvents, false, project.AllowUnsafeCode,
                        false, false, false, false, project.LanguageVersion, project.TargetVersion, project.References);
                }
            }
        }

        internal ConversionRequest Clone
        {
            get
            {
                // The private constructor lets the copy skip project parsing. ProjectSettings ends
                // up as the same ParseSettings object, not a new one.
                ConversionRequest copy = new ConversionRequest();

                copy.Name = this.Name;
                copy.FilePath = this.FilePath;
                copy.Prefix = this.Prefix;
                copy.Suffix = this.Suffix;
                copy.ConvertComments = this.ConvertComments;
                copy.Overwrite = this.Overwrite;
                copy.ConvertProperties = this.ConvertProperties;
                copy.ConvertEvents = this.ConvertEvents;
                copy.StatusMessage = this.StatusMessage;
                copy.IncludeSubfolders = this.IncludeSubfolders;
                copy.IndentSize = this.IndentSize;
                copy.ProjectSettings = this.ProjectSettings;
                copy.Source = this.Source;

                return copy;
            }
        }
    }
}
