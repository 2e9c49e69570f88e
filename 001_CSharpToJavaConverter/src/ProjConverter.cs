/*
 * Reads project files as plain text to collect source files, auxiliary files and references, and
 * maps input files to output paths for conversion. GetProjectFiles and GetProjectReferences scan
 * the Include-attribute project format. GetOldProjectFiles and GetOldProjectReferences scan the
 * older RelPath and AssemblyName attribute format. Each shorter overload forwards to the longest
 * one with null lists. Reference scans refill the shared ignoredReferences list, which
 * IsIgnoredReference then queries, so its answers reflect only the latest scan. Assembly lookup
 * tries several folders in a fixed order before a bare ReferenceInfo may be recorded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

internal static class ProjConverter
{
	/// <summary>
	/// Callers use only whether the result is empty: a non-empty string marks a file name as an
	/// ASP-type file that belongs in otherFiles.
	/// </summary>
	internal delegate string ASPFileType(string filename);
	
	/// <summary>
	/// Bound once in the static constructor; every use checks it for null first.
	/// </summary>
	private static ASPFileType aspFileType;
	/// <summary>
	/// Upper-cased names of the references skipped during the most recent reference scan; both
	/// reference scanners clear it when they start.
	/// </summary>
	private static List<string> ignoredReferences;
	
	static ProjConverter()
	{
		ignoredReferences = new List<string>();
		aspFileType = TargetLanguage.AspFileType;
	}
	
	/// <summary>
	/// The query is upper-cased to match how entries are stored, so "foo" and "FOO" give the same
	/// answer.
	/// </summary>
	internal static bool IsIgnoredReference(string classPath)
	{
		return ignoredReferences.Contains(classPath.ToUpper());
	}
	
	
	/// <summary>
	/// Undoes a fixed set of percent escapes and the &amp;amp; entity found in project paths. %25
	/// is replaced last so a '%' it produces is not decoded again: "a%2528" becomes "a%28", not
	/// "a(".
	/// </summary>
	internal static string DecodeFileName(string str)
	{
		return str.Replace("%28", "(").Replace("%29", ")").Replace("%3b", ";").Replace("%40", "@").Replace("%24", "$").Replace("&amp;", "&").Replace("%25", "%");
	}
	
	
	/// <summary>
	/// files[i] pairs with relativeFolders[i]; the output name comes from GetConvertedFilePath
	/// without creating folders, and outputs that do not exist are skipped.
	/// </summary>
	internal static void DeleteConvertedFiles(List<string> files, string outputFolder, List<string> relativeFolders)
	{
		for (int i = 0; i < files.Count; i++) {
			FileInfo info = new FileInfo(files[i]);
			string file = GetConvertedFilePath(info.Name, outputFolder, relativeFolders[i], false);
			if (File.Exists(file)) {
				File.Delete(file);
			}
		}
	}
	
	/// <summary>
	/// Picks the most recently written copy of fileName among obj, obj\Debug, obj\Release, bin,
	/// bin\Debug and bin\Release and tries to load only that one. Returns true only if it loads; an
	/// empty projectFolder or no candidate gives false.
	/// </summary>
	private static bool ResolveFromBuildFolders(string projectFolder, string assemblyName, string fileName, List<ReferenceInfo> references)
	{
		if (projectFolder.Length > 0) {
			// Empty until a candidate is found; IsNewerFile accepts any existing file against an
			// empty current choice.
			string file = "";
			string path = projectFolder + "\\obj";
			bool objExists = Directory.Exists(path);
			string file2;
			bool loaded;
			string path3;
			if (objExists) {
				file2 = path + "\\" + fileName;
				if (IsNewerFile(file2, file)) {
					file = file2;
				}
				// The Debug and Release subfolders are probed only when obj itself exists; the
				// same holds for bin below.
				path3 = projectFolder + "\\obj\\Debug";
				bool objDebugExists = Directory.Exists(path3);
				if (objDebugExists) {
					file2 = path3 + "\\" + fileName;
					if (IsNewerFile(file2, file)) {
						file = file2;
					}
				}
				string path2 = projectFolder + "\\obj\\Release";
				bool objReleaseExists = Directory.Exists(path2);
				if (objReleaseExists) {
					file2 = path2 + "\\" + fileName;
					if (IsNewerFile(file2, file)) {
						file = file2;
					}
				}
			}
			string path4 = projectFolder + "\\bin";
			bool binExists = Directory.Exists(path4);
			if (binExists) {
				string text = path4 + "\\" + fileName;
				if (IsNewerFile(text, file)) {
					file = text;
				}
				string path5 = projectFolder + "\\bin\\Debug";
				bool binDebugExists = Directory.Exists(path5);
				if (binDebugExists) {
					text = path5 + "\\" + fileName;
					if (IsNewerFile(text, file)) {
						file = text;
					}
				}
				string path6 = projectFolder + "\\bin\\Release";
				bool binReleaseExists = Directory.Exists(path6);
				if (binReleaseExists) {
					text = path6 + "\\" + fileName;
					if (IsNewerFile(text, file)) {
						file = text;
					}
				}
			}
			if (file.Length > 0) {
				// A COM interop file is recognised by name: assembly Foo looked up as
				// Interop.Foo.dll.
				bool isCom = fileName == "Interop." + assemblyName + ".dll";
				AssemblyResolver.TryLoadAssembly(file, assemblyName, references, out loaded, isCom);
				if (loaded) {
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// True when file exists and either nothing is chosen yet or it was written strictly later. On
	/// equal times the earlier choice stays, so obj wins a tie with bin.
	/// </summary>
	private static bool IsNewerFile(string file, string currentFile)
	{
		if (File.Exists(file)) {
			if (currentFile.Length == 0)
				return true;
			DateTime lastWriteTimeUtc = File.GetLastWriteTimeUtc(file);
			DateTime lastWriteTimeUtc2 = File.GetLastWriteTimeUtc(currentFile);
			if (lastWriteTimeUtc > lastWriteTimeUtc2) {
				return true;
			}
			return false;
		}
		return false;
	}
	
	
	/// <summary>
	/// Reads only the first &lt;ReferencePath&gt; element and adds each semicolon-separated entry
	/// that is an existing directory, with trailing backslashes trimmed and duplicates skipped. For
	/// example, "C:\Libs\;C:\Gone" adds just "C:\Libs" if only that exists. Any exception is
	/// swallowed, keeping whatever was already added.
	/// </summary>
	internal static void AddReferencePaths(string projectFile, List<string> referencePaths)
	{
		try {
			string contents;
			FileUtils.ReadFile(projectFile, out contents);
			int num = contents.IndexOf("<ReferencePath>");
			if (num > -1) {
				int num2 = num + "<ReferencePath>".Length;
				int num3 = contents.IndexOf("</ReferencePath>", num);
				if (num3 > num2) {
					string text = contents.Substring(num2, num3 - num2).Trim();
					if (text.Length > 0) {
						// The whole list is split on ';' here.
						string[] array = StringUtils.Split(text, ';');
						foreach (string text2 in array) {
							string text3 = text2.Trim();
							string text4 = text3.TrimEnd(new char[] {
								'\\'
							});
							if (Directory.Exists(text4) && !referencePaths.Contains(text4)) {
								referencePaths.Add(text4);
							}
						}
					}
				}
			}
		} catch {}
	}
	
	internal static void GetProjectFiles(ref string projectText, string projectFolder, List<string> sourceFiles, List<string> sourceFolders)
	{
		GetProjectFiles(ref projectText, projectFolder, sourceFiles, sourceFolders, null, null, null, null);
	}
	
	internal static void GetProjectFiles(ref string projectText, string projectFolder, List<string> sourceFiles, List<string> sourceFolders, List<string> copyFiles, List<string> copyFolders)
	{
		GetProjectFiles(ref projectText, projectFolder, sourceFiles, sourceFolders, null, null, copyFiles, copyFolders);
	}
	
	/// <summary>
	/// Walks every Include= attribute except those on Reference, Import, AppDesigner and
	/// ProjectReference items, and files each listed, existing file into one list pair; the first
	/// matching branch wins. Source-language files go to sourceFiles. For C++ targets everything
	/// else is copied. For C# or VB targets, ASP-type, .xaml and .resx files go to otherFiles and
	/// the rest to copyFiles. Each list and its folder list grow together.
	/// </summary>
	internal static void GetProjectFiles(ref string projectText, string projectFolder, List<string> sourceFiles, List<string> sourceFolders, List<string> otherFiles, List<string> otherFolders, List<string> copyFiles, List<string> copyFolders)
	{
		// Called before the search because the loop looks only for the exact text Include=, and
		// projectText is passed by ref so the caller sees the rewrite.
		AttributeFormatter.CompactAttribute(ref projectText, "Include");
		int i = -1;
		while ((i = StringUtils.IndexOfIgnoreCase(projectText, "Include=", i + 1)) > -1) {
			// The word before the attribute is taken as the element name, such as Compile in
			// <Compile Include=...>.
			string text = StringUtils.GetLastWord(projectText.Substring(0, i));
			if (!(text == "Reference") && !(text == "Import") && !(text == "AppDesigner") && !(text == "ProjectReference")) {
				int num = i + "Include=".Length + 1;
				// Only values that open with a quote directly after Include= are read; num is the
				// first character inside the quotes.
				if (num - 1 == projectText.IndexOf("\"", num - 1)) {
					int num2 = projectText.IndexOf("\"", num);
					int num3 = num2 - num;
					string text2 = projectText.Substring(num, num3);
					// One Include may name several files separated by semicolons.
					string[] parts = text2.Split(new char[]{';'});
					string[] array = parts;
					foreach (string currentFilename in array) {
						string currentFilename2 = currentFilename.Trim();
						string localPath = "";
						string relPath = "";
						// Forms\Main.cs gives relPath "Forms" and file "Main.cs", resolved under
						// projectFolder\Forms; a bare name resolves in projectFolder.
						int num4 = currentFilename2.LastIndexOf("\\");
						if (num4 > -1) {
							relPath = currentFilename2.Substring(0, num4);
							currentFilename2 = currentFilename2.Substring(num4 + 1);
							localPath = projectFolder + "\\" + relPath;
						} else {
							localPath = projectFolder;
						}
						string path = "";
						if (localPath.EndsWith("\\")) {
							path = localPath + currentFilename2;
						} else {
							path = localPath + "\\" + currentFilename2;
						}
						// An escaped name such as File%28a%29.cs is decoded only when the literal
						// path is missing.
						if (!File.Exists(path)) {
							path = DecodeFileName(path);
							relPath = DecodeFileName(relPath);
						}
						// text3 is the output folder. It differs from relPath only when the VB "My
						// Project" folder maps to the C# "Properties" folder or back; the C++ copy
						// branch keeps relPath.
						string text3 = relPath;
						if (ConversionSettings.SourceLanguage == Language.VBCode && ConversionSettings.TargetLanguage == Language.CSharpCode) {
							if (text3 == "My Project") {
								text3 = "Properties";
							} else if (text3.StartsWith("My Project\\")) {
								text3 = text3.Replace("My Project\\", "Properties\\");
							}
						}
						else if (ConversionSettings.SourceLanguage == Language.CSharpCode && ConversionSettings.TargetLanguage == Language.VBCode) {
							if (text3 == "Properties") {
								text3 = "My Project";
							} else if (text3.StartsWith("Properties\\")) {
								text3 = text3.Replace("Properties\\", "My Project\\");
							}
						}
						if (File.Exists(path)) {
							if (ConversionSettings.SourceLanguage == Language.VBCode && StringUtils.EndsWith(currentFilename2, ".VB", true, false)) {
								sourceFiles.Add(path);
								sourceFolders.Add(text3);
							} else if (ConversionSettings.SourceLanguage == Language.CSharpCode && StringUtils.EndsWith(currentFilename2, ".CS", true, false)) {
								sourceFiles.Add(path);
								sourceFolders.Add(text3);
							} else if (ConversionSettings.TargetLanguage == Language.CPlusCode) {
								if (copyFiles != null) {
									copyFiles.Add(path);
									copyFolders.Add(relPath);
								}
							} else if (ConversionSettings.TargetLanguage == Language.CSharpCode || ConversionSettings.TargetLanguage == Language.VBCode) {
								if (otherFiles != null && aspFileType != null && aspFileType(currentFilename2).Length > 0) {
									otherFiles.Add(path);
									otherFolders.Add(text3);
								} else if (otherFiles != null && StringUtils.EndsWith(currentFilename2, ".XAML", true, false)) {
									otherFiles.Add(path);
									otherFolders.Add(text3);
								} else if (otherFiles != null && StringUtils.EndsWith(currentFilename2, ".RESX", true, false)) {
									otherFiles.Add(path);
									otherFolders.Add(text3);
								} else if (copyFiles != null && (otherFiles == null || !otherFiles.Contains(path)) && !copyFiles.Contains(path)) {
									copyFiles.Add(path);
									copyFolders.Add(text3);
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Resolves each plain, COM and project reference in projectText and adds loaded entries or
	/// name-only placeholders to references. Ignorable names are only recorded in
	/// ignoredReferences. Framework assemblies that are also known are skipped entirely.
	/// </summary>
	internal static void GetProjectReferences(string projectFolder, string projectText, List<ReferenceInfo> references, List<string> referencePaths)
	{
		ignoredReferences.Clear();
		int num = -1;
		int num2 = -1;
		// Plain and COM references are taken in document order, whichever comes first after num2.
		// flag marks the current match as a COM reference.
		while ((num = FindNextReference(projectText, num2 + 1)) > -1) {
			num2 = num;
			string str;
			bool flag;
			// The tag at num decides the kind; GetAttributeValue reads the Include value from that
			// point on.
			if (projectText.Substring(num).StartsWith("<Reference Include")) {
				str = GetAttributeValue(projectText.Substring(num), "<Reference Include");
				flag = false;
			} else {
				str = GetAttributeValue(projectText.Substring(num), "<COMReference Include");
				flag = true;
			}
			// Recorded upper-cased for IsIgnoredReference and not resolved further.
			if (AssemblyResolver.IsIgnorable(str)) {
				ignoredReferences.Add(str.ToUpper());
			} else if (!AssemblyResolver.IsFrameworkAssembly(str) || !AssemblyResolver.IsKnownAssembly(str, flag)) {
				// Drops the strong-name part: "Foo, Culture=neutral" becomes Foo, looked up as
				// Foo.dll, or Interop.Foo.dll for COM.
				int num3 = str.IndexOf(',');
				if (num3 > -1) {
					str = str.Substring(0, num3).Trim();
				}
				string fileName;
				if (flag) {
					fileName = "Interop." + str + ".dll";
				} else {
					fileName = str + ".dll";
				}
				// flag2 records a load from one of the referencePaths folders; the first folder
				// that loads wins.
				bool flag2 = false;
				foreach (string current in referencePaths) {
					string candidate = current + "\\" + fileName;
					bool loaded;
					AssemblyResolver.TryLoadAssembly(candidate, str, references, out loaded, flag);
					if (loaded) {
						flag2 = true;
						break;
					}
				}
				// Fallback order is the build folders, then AssemblyResolver.LastAssemblyFolder,
				// then the path TorbeLio.LastResolvedAssemblyPath returns; continue moves on once
				// one loads.
				if (!flag2 && !ResolveFromBuildFolders(projectFolder, str, fileName, references)) {
					if (AssemblyResolver.LastAssemblyFolder.Length > 0 && Directory.Exists(AssemblyResolver.LastAssemblyFolder)) {
						string lastFolderFile = AssemblyResolver.LastAssemblyFolder + "\\" + fileName;
						bool lastLoaded;
						AssemblyResolver.TryLoadAssembly(lastFolderFile, str, references, out lastLoaded, flag);
						if (lastLoaded) {
							continue;
						}
					}
					string resolvedPath = TorbeLio.LastResolvedAssemblyPath(projectFolder, str);
					if (resolvedPath.Length > 0) {
						bool resolvedLoaded;
						AssemblyResolver.TryLoadAssembly(resolvedPath, str, references, out resolvedLoaded, flag);
						if (resolvedLoaded) {
							continue;
						}
					}
					// A placeholder holding only the name and COM flag is added just for unknown
					// assemblies.
					if (!AssemblyResolver.IsKnownAssembly(str, flag)) {
						ReferenceInfo reference = new ReferenceInfo();
						reference.AssemblyName = str;
						reference.IsCom = flag;
						references.Add(reference);
					}
				}
			}
		}
		// Second pass for project-to-project references; each needs a closing </ProjectReference>
		// and a non-empty <Name> to be handled.
		num = -1;
		while ((num = StringUtils.IndexOfIgnoreCase(projectText, "<ProjectReference Include", num + 1)) > -1) {
			int num4 = StringUtils.IndexOfIgnoreCase(projectText, "</ProjectReference>", num);
			if (num4 != -1) {
				string text = projectText.Substring(num, num4 - num);
				int nameStart = StringUtils.IndexOfIgnoreCase(text, "<Name>", 0);
				if (nameStart != -1) {
					int num5 = StringUtils.IndexOfIgnoreCase(text, "</Name>", nameStart);
					if (num5 != -1) {
						int num6 = nameStart + "<Name>".Length;
						string text2 = text.Substring(num6, num5 - num6);
						if (text2.Length != 0) {
							// Defaults to the display name plus .dll; this is replaced by the
							// referenced project's own <AssemblyName> when that file can be read.
							string text3 = text2 + ".dll";
							// The first quoted string in the element is taken as the Include path
							// of the referenced project file.
							int num7 = text.IndexOf("\"");
							if (num7 > -1) {
								int num8 = text.IndexOf("\"", num7 + 1);
								if (num8 > -1) {
									int length = num8 - num7 - 1;
									string text4 = text.Substring(num7 + 1, length);
									// Paths containing .. are made absolute against projectFolder;
									// other paths are checked as written.
									if (text4.Contains("..")) {
										int num9 = text4.LastIndexOf("\\");
										if (num9 > -1) {
											string text5 = text4.Substring(0, num9);
											string name = text4.Substring(num9 + 1);
											string folder = FileUtils.GetAbsolutePath(projectFolder, text5);
											text4 = folder + "\\" + name;
										}
									}
									if (File.Exists(text4)) {
										string text6;
										FileUtils.ReadFile(text4, out text6);
										int assemblyNameStart = text6.IndexOf("<AssemblyName>");
										if (assemblyNameStart > -1) {
											int num10 = text6.IndexOf("</AssemblyName", assemblyNameStart);
											if (num10 > -1) {
												int num11 = assemblyNameStart + "<AssemblyName>".Length;
												text3 = text6.Substring(num11, num10 - num11).Trim() + ".dll";
											}
										}
									}
								}
							}
							// Unlike plain references there is no referencePaths search, and when
							// nothing loads a placeholder keyed by ProjectName is added
							// unconditionally.
							if (!ResolveFromBuildFolders(projectFolder, text2, text3, references)) {
								if (AssemblyResolver.LastAssemblyFolder.Length > 0 && Directory.Exists(AssemblyResolver.LastAssemblyFolder)) {
									string lastFolderFile = AssemblyResolver.LastAssemblyFolder + "\\" + text3;
									bool lastLoaded;
									AssemblyResolver.TryLoadAssembly(lastFolderFile, text2, references, out lastLoaded, false);
									if (lastLoaded) {
										continue;
									}
								}
								string path2 = TorbeLio.LastResolvedAssemblyPath(projectFolder, text2);
								if (path2.Length > 0) {
									bool resolvedLoaded;
									AssemblyResolver.TryLoadAssembly(path2, text2, references, out resolvedLoaded, false);
									if (resolvedLoaded) {
										continue;
									}
								}
								ReferenceInfo reference = new ReferenceInfo();
								reference.ProjectName = text2;
								references.Add(reference);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns whichever of the next plain or COM tag from start comes first, or -1 when neither
	/// occurs: plain at 200 and COM at 150 gives 150.
	/// </summary>
	private static int FindNextReference(string projectText, int start)
	{
		int plain = StringUtils.IndexOfIgnoreCase(projectText, "<Reference Include", start);
		int com = StringUtils.IndexOfIgnoreCase(projectText, "<COMReference Include", start);
		if (com > -1 && (plain == -1 || com < plain)) {
			return com;
		}
		return plain;
	}
	
	internal static void GetOldProjectFiles(ref string projectText, string projectFolder, List<string> sourceFiles, List<string> sourceFolders)
	{
		GetOldProjectFiles(ref projectText, projectFolder, sourceFiles, sourceFolders, null, null, null, null);
	}
	
	internal static void GetOldProjectFiles(ref string projectText, string projectFolder, List<string> sourceFiles, List<string> sourceFolders, List<string> copyFiles, List<string> copyFolders)
	{
		GetOldProjectFiles(ref projectText, projectFolder, sourceFiles, sourceFolders, null, null, copyFiles, copyFolders);
	}
	
	/// <summary>
	/// Older format: walks each RelPath = "..." attribute and files existing items like
	/// GetProjectFiles, but without the .xaml and .resx branches.
	/// </summary>
	internal static void GetOldProjectFiles(ref string projectText, string projectFolder, List<string> sourceFiles, List<string> sourceFolders, List<string> otherFiles, List<string> otherFolders, List<string> copyFiles, List<string> copyFolders)
	{
		// Normalised first because the searches below expect the spaced forms RELPATH = and LINK =
		// followed by a quote.
		AttributeFormatter.NormalizeAttribute(ref projectText, "RelPath");
		AttributeFormatter.NormalizeAttribute(ref projectText, "Link");
		int i = -1;
		while ((i = StringUtils.IndexOfIgnoreCase(projectText, "RELPATH = ", i + 1)) > -1) {
			// Skips the opening quote, so num is the first character of the value.
			int num = i + "RELPATH = ".Length + 1;
			int num2 = projectText.IndexOf("\"", num);
			int num3 = num2 - num;
			string text = projectText.Substring(num, num3);
			string text2 = "";
			string text3 = "";
			int num4 = text.LastIndexOf("\\");
			if (num4 > -1) {
				text3 = text.Substring(0, num4);
				text = text.Substring(num4 + 1);
				text2 = projectFolder + "\\" + text3;
			} else {
				// A bare file name may belong to a linked item. A LINK = found before the next
				// RELPATH marks it as linked and supplies its real folder.
				int num5 = StringUtils.IndexOfIgnoreCase(projectText, "RELPATH = ", i + 1);
				int num6 = StringUtils.IndexOfIgnoreCase(projectText, "LINK = ", i);
				bool flag = false;
				if (num6 > -1) {
					if (num5 == -1) {
						flag = true;
					} else if (num6 < num5) {
						flag = true;
					}
					if (flag) {
						int num7 = num6 + "LINK = ".Length + 1;
						int num8 = projectText.IndexOf("\"", num7);
						int num9 = num8 - num7;
						string text4 = projectText.Substring(num7, num9);
						int num10 = text4.LastIndexOf("\\");
						// The folder part of the link, made absolute against projectFolder,
						// becomes the file's folder.
						string str = text4.Substring(0, num10);
						text2 = FileUtils.GetAbsolutePath(projectFolder, str);
						if (ConversionSettings.SourceLanguage == Language.VBCode) {
							// Inserting words after LINK stops this attribute from matching a
							// later LINK = search. The insertion lies after i, so the RELPATH scan
							// position stays valid, and the ref parameter hands the change to the
							// caller.
							projectText = projectText.Insert(num6 + "LINK".Length, " FROM OLD VB PROJECT");
						} else if (ConversionSettings.SourceLanguage == Language.CSharpCode) {
							projectText = projectText.Insert(num6 + "LINK".Length, " FROM OLD C# PROJECT");
						}
					}
				}
				if (!flag) {
					text2 = projectFolder;
				}
			}
			string path = "";
			if (text2.EndsWith("\\")) {
				path = text2 + text;
			} else {
				path = text2 + "\\" + text;
			}
			if (File.Exists(path)) {
				if (ConversionSettings.SourceLanguage == Language.VBCode && StringUtils.EndsWith(text, ".VB", true, false)) {
					sourceFiles.Add(path);
					// Linked files get an empty folder here, because text3 is set only when
					// RelPath itself has a folder part.
					sourceFolders.Add(text3);
				} else if (ConversionSettings.SourceLanguage == Language.CSharpCode && StringUtils.EndsWith(text, ".CS", true, false)) {
					sourceFiles.Add(path);
					sourceFolders.Add(text3);
				} else if (ConversionSettings.TargetLanguage == Language.CPlusCode) {
					if (copyFiles != null) {
						copyFiles.Add(path);
						copyFolders.Add(text3);
					}
				} else if (ConversionSettings.TargetLanguage == Language.CSharpCode || ConversionSettings.TargetLanguage == Language.VBCode) {
					if (otherFiles != null && aspFileType != null && aspFileType(text).Length > 0) {
						otherFiles.Add(path);
						otherFolders.Add(text3);
					} else if (copyFiles != null && (otherFiles == null || !otherFiles.Contains(path)) && !copyFiles.Contains(path)) {
						copyFiles.Add(path);
						copyFolders.Add(text3);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Parses the &lt;References&gt; block of an older project. Entries with AssemblyName are
	/// assemblies, entries with Project but no Guid are project references, and entries with Guid
	/// but no Project are COM references. Each tries obj, bin, bin\Debug, the last assembly folder
	/// and TorbeLio.LastResolvedAssemblyPath in that order. Returns without adding anything when
	/// the block is missing or unclosed.
	/// </summary>
	internal static void GetOldProjectReferences(string projectFolder, string projectText, List<ReferenceInfo> references)
	{
		ignoredReferences.Clear();
		int num = StringUtils.IndexOfIgnoreCase(projectText, "<References>", 0);
		if (num == -1) {
			return;
		}
		int endIndex = StringUtils.IndexOfIgnoreCase(projectText, "</References>", num);
		if (endIndex == -1) {
			return;
		}
		string path = projectFolder + "\\bin";
		bool binExists = Directory.Exists(path);
		string path2 = projectFolder + "\\bin\\Debug";
		// bin\Debug counts only when bin exists, matching its probe nested inside the bin branch
		// below.
		bool binDebugExists = binExists && Directory.Exists(path2);
		string path3 = projectFolder + "\\obj";
		bool objExists = Directory.Exists(path3);
		string text = projectText.Substring(num, endIndex - num);
		AttributeFormatter.NormalizeAttribute(ref text, "AssemblyName");
		AttributeFormatter.NormalizeAttribute(ref text, "Name");
		int num2 = -1;
		while ((num2 = StringUtils.IndexOfIgnoreCase(text, "<Reference", num2 + 1)) > -1) {
			// Each entry ends at the next />, and text2 holds that entry's attributes.
			int num3 = StringUtils.IndexOfIgnoreCase(text, "/>", num2);
			if (num3 != -1) {
				string text2 = text.Substring(num2, num3 - num2);
				if (StringUtils.IndexOfIgnoreCase(text2, "AssemblyName", 0) > -1) {
					string assemblyNameTag = "AssemblyName = \"";
					int num4 = StringUtils.IndexOfIgnoreCase(text2, assemblyNameTag, 0);
					if (num4 > -1) {
						// num5 points at the opening quote, so the value runs from num5+1 up to
						// the next quote.
						int num5 = num4 + assemblyNameTag.Length - 1;
						int num6 = text2.IndexOf("\"", num5 + 1);
						string text3 = text2.Substring(num5 + 1, num6 - num5 - 1);
						if (AssemblyResolver.IsIgnorable(text3)) {
							ignoredReferences.Add(text3.ToUpper());
						} else if (!AssemblyResolver.IsFrameworkAssembly(text3) || !AssemblyResolver.IsKnownAssembly(text3, false)) {
							int num7 = text3.IndexOf(',');
							if (num7 > -1) {
								text3 = text3.Substring(0, num7).Trim();
							}
							string fileName = text3 + ".dll";
							if (objExists) {
								string objFile = path3 + "\\" + fileName;
								bool objLoaded;
								AssemblyResolver.TryLoadAssembly(objFile, text3, references, out objLoaded, false);
								if (objLoaded) {
									continue;
								}
							}
							if (binExists) {
								string binFile = path + "\\" + fileName;
								bool binLoaded;
								AssemblyResolver.TryLoadAssembly(binFile, text3, references, out binLoaded, false);
								if (binLoaded) {
									continue;
								}
								if (binDebugExists) {
									string binDebugFile = path2 + "\\" + fileName;
									bool binDebugLoaded;
									AssemblyResolver.TryLoadAssembly(binDebugFile, text3, references, out binDebugLoaded, false);
									if (binDebugLoaded) {
										continue;
									}
								}
							}
							if (AssemblyResolver.LastAssemblyFolder.Length > 0 && Directory.Exists(AssemblyResolver.LastAssemblyFolder)) {
								string lastFolderFile = AssemblyResolver.LastAssemblyFolder + "\\" + fileName;
								bool lastLoaded;
								AssemblyResolver.TryLoadAssembly(lastFolderFile, text3, references, out lastLoaded, false);
								if (lastLoaded) {
									continue;
								}
							}
							string path4 = TorbeLio.LastResolvedAssemblyPath(projectFolder, text3);
							if (path4.Length > 0) {
								bool resolvedLoaded;
								AssemblyResolver.TryLoadAssembly(path4, text3, references, out resolvedLoaded, false);
								if (resolvedLoaded) {
									continue;
								}
							}
							// Known assemblies that failed to load are dropped rather than
							// recorded.
							if (!AssemblyResolver.IsKnownAssembly(text3, false)) {
								ReferenceInfo reference = new ReferenceInfo();
								reference.AssemblyName = text3;
								reference.IsCom = false;
								references.Add(reference);
							}
						}
					}
				} else if (StringUtils.IndexOfIgnoreCase(text2, "Project", 0) > -1) {
					// An entry with both Project and Guid matches neither this branch nor the COM
					// branch and is skipped.
					if (StringUtils.IndexOfIgnoreCase(text2, "Guid", 0) == -1) {
						string nameTag = "Name = \"";
						int num8 = StringUtils.IndexOfIgnoreCase(text2, nameTag, 0);
						if (num8 > -1) {
							int num9 = num8 + nameTag.Length - 1;
							int num10 = text2.IndexOf("\"", num9 + 1);
							string projectName = text2.Substring(num9 + 1, num10 - num9 - 1);
							string fileName = projectName + ".dll";
							if (objExists) {
								string objFile = path3 + "\\" + fileName;
								bool objLoaded;
								AssemblyResolver.TryLoadAssembly(objFile, projectName, references, out objLoaded, false);
								if (objLoaded) {
									continue;
								}
							}
							if (binExists) {
								string binFile = path + "\\" + fileName;
								bool binLoaded;
								AssemblyResolver.TryLoadAssembly(binFile, projectName, references, out binLoaded, false);
								if (binLoaded) {
									continue;
								}
								if (binDebugExists) {
									string binDebugFile = path2 + "\\" + fileName;
									bool binDebugLoaded;
									AssemblyResolver.TryLoadAssembly(binDebugFile, projectName, references, out binDebugLoaded, false);
									if (binDebugLoaded) {
										continue;
									}
								}
							}
							if (AssemblyResolver.LastAssemblyFolder.Length > 0 && Directory.Exists(AssemblyResolver.LastAssemblyFolder)) {
								string lastFolderFile = AssemblyResolver.LastAssemblyFolder + "\\" + fileName;
								bool lastLoaded;
								AssemblyResolver.TryLoadAssembly(lastFolderFile, projectName, references, out lastLoaded, false);
								if (lastLoaded) {
									continue;
								}
							}
							string path5 = TorbeLio.LastResolvedAssemblyPath(projectFolder, projectName);
							if (path5.Length > 0) {
								bool resolvedLoaded;
								AssemblyResolver.TryLoadAssembly(path5, projectName, references, out resolvedLoaded, false);
								if (resolvedLoaded) {
									continue;
								}
							}
							ReferenceInfo reference = new ReferenceInfo();
							reference.ProjectName = projectName;
							reference.IsCom = false;
							references.Add(reference);
						}
					}
				} else if (StringUtils.IndexOfIgnoreCase(text2, "Project", 0) == -1 && StringUtils.IndexOfIgnoreCase(text2, "Guid", 0) > -1) {
					string nameTag = "Name = \"";
					int num11 = StringUtils.IndexOfIgnoreCase(text2, nameTag, 0);
					if (num11 > -1) {
						int num12 = num11 + nameTag.Length - 1;
						int num13 = text2.IndexOf("\"", num12 + 1);
						// COM entries are looked up as Interop.<Name>.dll, and the Interop. prefix
						// stays in the recorded name: Name = "Foo" gives Interop.Foo.
						string text4 = "Interop." + text2.Substring(num12 + 1, num13 - num12 - 1);
						string fileName = text4 + ".dll";
						if (objExists) {
							string objFile = path3 + "\\" + fileName;
							bool objLoaded;
							AssemblyResolver.TryLoadAssembly(objFile, text4, references, out objLoaded, true);
							if (objLoaded) {
								continue;
							}
						}
						if (binExists) {
							string binFile = path + "\\" + fileName;
							bool binLoaded;
							AssemblyResolver.TryLoadAssembly(binFile, text4, references, out binLoaded, true);
							if (binLoaded) {
								continue;
							}
							if (binDebugExists) {
								string binDebugFile = path2 + "\\" + fileName;
								bool binDebugLoaded;
								AssemblyResolver.TryLoadAssembly(binDebugFile, text4, references, out binDebugLoaded, true);
								if (binDebugLoaded) {
									continue;
								}
							}
						}
						if (AssemblyResolver.LastAssemblyFolder.Length > 0 && Directory.Exists(AssemblyResolver.LastAssemblyFolder)) {
							string lastFolderFile = AssemblyResolver.LastAssemblyFolder + "\\" + fileName;
							bool lastLoaded;
							AssemblyResolver.TryLoadAssembly(lastFolderFile, text4, references, out lastLoaded, true);
							if (lastLoaded) {
								continue;
							}
						}
						string path6 = TorbeLio.LastResolvedAssemblyPath(projectFolder, text4);
						if (path6.Length > 0) {
							bool resolvedLoaded;
							AssemblyResolver.TryLoadAssembly(path6, text4, references, out resolvedLoaded, true);
							if (resolvedLoaded) {
								continue;
							}
						}
						// COM placeholders are added whether or not the name is known, unlike the
						// assembly branch.
						ReferenceInfo reference = new ReferenceInfo();
						reference.AssemblyName = text4;
						reference.IsCom = true;
						references.Add(reference);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Uses GetReplacedWord to turn .vb into .cs for VB input and .cs into .vb otherwise, then
	/// renames the application XAML code file (Application.xaml.cs becomes App.xaml.cs, and the
	/// reverse). A null or empty relativeFolder puts the file directly in outputFolder;
	/// createFolder makes a missing subfolder.
	/// </summary>
	internal static string GetConvertedFilePath(string fileName, string outputFolder, string relativeFolder, bool createFolder)
	{
		string text;
		if (ConversionSettings.SourceLanguage == Language.VBCode) {
			text = StringFunctions.GetReplacedWord(fileName, ".vb", ".cs", true);
			if (text == "Application.xaml.cs") {
				text = "App.xaml.cs";
			}
		} else {
			text = StringFunctions.GetReplacedWord(fileName, ".cs", ".vb", true);
			if (text == "App.xaml.vb") {
				text = "Application.xaml.vb";
			}
		}
		if (relativeFolder == null || relativeFolder.Length == 0) {
			return outputFolder + "\\" + text;
		}
		string text2 = outputFolder + "\\" + relativeFolder;
		if (createFolder && !Directory.Exists(text2)) {
			Directory.CreateDirectory(text2);
		}
		return text2 + "\\" + text;
	}
	
	/// <summary>
	/// Returns the trimmed text between the first pair of quotes after "attribute =", or "" when no
	/// closing quote follows. text is a local copy, so normalising it leaves the caller's string
	/// unchanged.
	/// </summary>
	internal static string GetAttributeValue(string text, string attribute)
	{
		AttributeFormatter.NormalizeAttribute(ref text, attribute);
		int num = text.IndexOf(attribute + " =", 0);
		int num2 = text.IndexOf("\"", num);
		if (num2 > -1) {
			int num3 = text.IndexOf("\"", num2 + 1);
			if (num3 > num2) {
				return text.Substring(num2 + 1, num3 - num2 - 1).Trim();
			}
		}
		return "";
	}
	
	/// <summary>
	/// Copies each files[i] into outputFolder, under relativeFolders[i] when that is non-empty, and
	/// advances progressBar by one per file. copiedFiles, when given, receives upper-cased source
	/// paths. DoEvents lets the form repaint between copies.
	/// </summary>
	internal static void CopyFiles(List<string> files, string outputFolder, List<string> relativeFolders, ProgressBar progressBar, Label statusLabel, List<string> copiedFiles)
	{
		if (files.Count > 0) {
			progressBar.Maximum = files.Count;
			progressBar.Minimum = 0;
			progressBar.Value = 0;
			progressBar.Refresh();
			Application.DoEvents();
			for (int i = 0; i < files.Count; i++) {
				string text = files[i];
				progressBar.Value = i + 1;
				progressBar.Refresh();
				statusLabel.Text = "Copying " + text;
				statusLabel.Refresh();
				Application.DoEvents();
				FileInfo fileInfo = new FileInfo(text);
				string text2 = "";
				string text3 = relativeFolders[i];
				if (text3 == null || text3.Length == 0) {
					text2 = outputFolder + "\\" + fileInfo.Name;
				} else {
					string text4 = outputFolder + "\\" + text3;
					text2 = text4 + "\\" + fileInfo.Name;
					if (!Directory.Exists(text4)) {
						Directory.CreateDirectory(text4);
					}
				}
				if (copiedFiles != null) {
					copiedFiles.Add(text.ToUpper());
				}
				// Clearing attributes first lets File.Copy overwrite a read-only target.
				if (File.Exists(text2)) {
					File.SetAttributes(text2, FileAttributes.Normal);
				}
				// Overwrite is on, so a repeat run replaces earlier copies.
				File.Copy(text, text2, true);
			}
		}
		// Cleared even when there was nothing to copy.
		statusLabel.Text = "";
		statusLabel.Refresh();
	}
	
}
