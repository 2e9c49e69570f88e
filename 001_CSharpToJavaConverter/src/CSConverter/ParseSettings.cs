/*
 * Collects the options that drive parsing of one source: prefix and suffix, strictness, unsafe
 * code, overflow checking, conversion switches, language and target versions, and project
 * references. The constructor derives the resolve flags from strict mode and scans the references
 * for a linked project. It builds TokenizerOptions last, from the settled values. Clone copies
 * every field without running that logic again.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CSConverter
{
    class ParseSettings
    {
        internal string Name;
        internal string FilePath;
        internal string Prefix;
        internal string Suffix;
        internal string StatusMessage = "";
        internal bool StrictMode;
        internal bool ResolveTypes;
        internal bool ResolveMembers;
        internal bool IsStandalone;
        internal bool AllowUnsafeCode;
        internal bool CheckOverflow;
        internal bool ConvertComments;
        internal bool ConvertProperties;
        internal bool ConvertEvents;
        internal int LanguageVersion;
        internal int TargetVersion;
        internal List<ProjectReference> References;
        internal bool HasProjectReferences;

        internal TokenizerOptions TokenizerOptions;
        internal SourceInfo Source;

        private ParseSettings() { }

        internal ParseSettings(string name, string filePath, bool isStandalone, SourceInfo source,
            bool convertProperties, bool convertEvents, bool strictMode, bool allowUnsafeCode, bool checkOverflow, bool convertComments, bool skipTypeResolution, bool skipMemberResolution,
            int languageVersion, int targetVersion, List<ProjectReference> references)
        {
            this.Name = name;
            this.FilePath = filePath;
            // filePath must not be null, because its Length is read. An empty path gives an empty
            // Prefix and Suffix.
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

            this.LanguageVersion = 0;
            this.TargetVersion = 0;

            this.StrictMode = strictMode;
            this.IsStandalone = isStandalone;
            this.AllowUnsafeCode = allowUnsafeCode;
            this.CheckOverflow = checkOverflow;
            this.ConvertComments = convertComments;
            this.ConvertProperties = convertProperties;
            this.ConvertEvents = convertEvents;
            this.Source = source;

            // Outside strict mode both resolve flags keep their default of false, so the skip
            // arguments only matter when strictMode is true. For example, strict mode with
            // skipTypeResolution true gives ResolveTypes false and ResolveMembers true.
            if (strictMode)
            {
                if (skipTypeResolution)
                {
                    this.ResolveTypes = false;
                }
                else
                {
                    this.ResolveTypes = true;
                }

                if (skipMemberResolution)
                {
                    this.ResolveMembers = false;
                }
                else
                {
                    this.ResolveMembers = true;
                }
            }

            this.LanguageVersion = languageVersion;
            this.TargetVersion = targetVersion;

            this.References = references;

            // A null list leaves HasProjectReferences false. Otherwise the flag becomes true at
            // the first reference whose ReferencedProject is set, and the loop stops there, so
            // later entries are not looked at.
            if (this.References != null)
            {
                foreach (ProjectReference reference in this.References)
                {
                    if (reference.ReferencedProject != null)
                    {
                        this.HasProjectReferences = true;
                        break;
                    }
                }
            }

            // This is built after every field is assigned, so it reads the final values. The
            // fourth argument is true only for a positive language version: 0 counts as no version
            // set and gives false, while 7 gives true.
            this.TokenizerOptions = new TokenizerOptions(this.AllowUnsafeCode, this.CheckOverflow, this.StrictMode, (this.LanguageVersion > 0), this.LanguageVersion, this.TargetVersion);
        }

        internal ParseSettings Clone
        {
            get
            {
                // The copy shares the same References list, so changes made to the list through
                // either object show in both. StatusMessage is copied as it stands at the moment
                // of the call.
                ParseSettings copy = new ParseSettings();

                copy.Name = this.Name;
                copy.FilePath = this.FilePath;
                copy.Prefix = this.Prefix;
                copy.Suffix = this.Suffix;
                copy.StrictMode = this.StrictMode;
                copy.ResolveTypes = this.ResolveTypes;
                copy.ResolveMembers = this.ResolveMembers;
                copy.IsStandalone = this.IsStandalone;
                copy.AllowUnsafeCode = this.AllowUnsafeCode;
                copy.CheckOverflow = this.CheckOverflow;
                copy.ConvertComments = this.ConvertComments;
                copy.ConvertProperties = this.ConvertProperties;
                copy.ConvertEvents = this.ConvertEvents;
                copy.StatusMessage = this.StatusMessage;
                copy.LanguageVersion = this.LanguageVersion;
                copy.TargetVersion = this.TargetVersion;
                copy.References = this.References;
                copy.HasProjectReferences = this.HasProjectReferences;

                copy.TokenizerOptions = this.TokenizerOptions;
                copy.Source = this.Source;

                return copy;
            }
        }
    }
}
