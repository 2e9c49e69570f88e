/*
 * Rewrites C# file, directory, path and Convert calls inside a source string into Java text,
 * editing the string in place through ref. Each conversion first shortens the System-qualified
 * spelling. It then loops over every occurrence of the short call, finds its parenthesized
 * arguments, splits them on commas and replaces the span from the call name through the closing
 * parenthesis. _m22 handles System.IO members and sets conversionState._g723 when it emits
 * unqualified Files/Paths code. _g504 handles Convert calls, driven by the _m24 entries and by the
 * flags _g1698._g1704 and _g544._g548.
 */
using System;

internal static partial class _g462
{
	/// <summary>
	/// Applies the System.IO conversions to code in a fixed order; conversionState is only written,
	/// with its _g723 flag set to true when a File.Copy or File.Move call is rewritten.
	/// </summary>
	private static void _m22(ref string code, SourceFileIdentifier conversionState)
	{
		//File
		//'Copy
		//Copies the contents of a file
		_g1363._g1393(ref code, "System.IO.Path.DirectorySeparatorChar", "java.io.File.separatorChar", true, false, true);
		_g1363._g1393(ref code, "Path.DirectorySeparatorChar", "java.io.File.separatorChar", true, false, true);
		_g1363._g1393(ref code, "System.IO.Path.PathSeparator", "java.io.File.pathSeparatorChar", true, false, true);
		_g1363._g1393(ref code, "Path.PathSeparator", "java.io.File.pathSeparatorChar", true, false, true);
		_g1363._g1393(ref code, "System.IO.File.Copy", "File.Copy", true, false, true);
		int _tempFileCopy;
		_tempFileCopy = -1;
		int _tempFileCopy2;
		int _tempFileCopy3;
		string _tempFileCopy4;
		string[] _tempFileCopy5;
		// The search restarts one past the previous hit, so a call left unchanged is passed over
		// and the start of a rewritten call is not scanned again; a result of -1 ends the loop.
		while ((_tempFileCopy = _g1363.Copyright_LorriVik_g1400(code, "File.Copy(", _tempFileCopy + 1, false, true)) > - 1)
		{
			// The opening parenthesis is found from the match start and its matching closing index
			// is taken from it; without a closing index the loop stops, leaving every later
			// File.Copy call as written.
			_tempFileCopy2 = _g1353._g1361(code, '(', _tempFileCopy);
			_tempFileCopy3 = _g102._g107(code, _tempFileCopy2, BracketType.Round);
			if (_tempFileCopy3 == - 1)
			{
				break;
			}
			// The trimmed text between the parentheses is the argument list; an empty list gets no
			// rewrite.
			_tempFileCopy4 = _g102._g103(code, _tempFileCopy2, _tempFileCopy3).Trim();
			if (_tempFileCopy4.Length != 0)
			{
				_tempFileCopy5 = _g1363._g1397(_tempFileCopy4, ',');
				// Two arguments, or a third argument of exactly false, give the copy without
				// overwrite, e.g. File.Copy(a, b, false) becomes Files.copy(Paths.get(a),
				// Paths.get(b), StandardCopyOption.COPY_ATTRIBUTES); a third argument other than
				// true or false leaves the call unchanged.
				if (_tempFileCopy5.Length == 2 || (_tempFileCopy5.Length == 3 && _tempFileCopy5[2].Trim() == "false"))
				{
					conversionState._g723 = true;
					// The replaced length runs from the call name through the closing parenthesis:
					// for File.Copy(a, b) at index 0, '(' is at 9 and ')' at 14, so 1 + 14 - 0 =
					// 15 characters, the whole call.
					_g1363._g1391(ref code, _tempFileCopy, 1 + _tempFileCopy3 - _tempFileCopy, "Files.copy(Paths.get(" + _tempFileCopy5[0].Trim() + "), Paths.get(" + _tempFileCopy5[1].Trim() + "), StandardCopyOption.COPY_ATTRIBUTES)");
				}
				else if (_tempFileCopy5.Length == 3 && _tempFileCopy5[2].Trim() == "true")
				{
					conversionState._g723 = true;
					_g1363._g1391(ref code, _tempFileCopy, 1 + _tempFileCopy3 - _tempFileCopy, "Files.copy(Paths.get(" + _tempFileCopy5[0].Trim() + "), Paths.get(" + _tempFileCopy5[1].Trim() + "), StandardCopyOption.COPY_ATTRIBUTES, StandardCopyOption.REPLACE_EXISTING)");
				}
			}
		}
		//'Move
		//Moves the contents of one file to another
		_g1363._g1393(ref code, "System.IO.File.Move", "File.Move", true, false, true);
		int _tempFileMove;
		_tempFileMove = -1;
		int _tempFileMove2;
		int _tempFileMove3;
		string _tempFileMove4;
		string[] _tempFileMove5;
		while ((_tempFileMove = _g1363.Copyright_LorriVik_g1400(code, "File.Move(", _tempFileMove + 1, false, true)) > - 1)
		{
			_tempFileMove2 = _g1353._g1361(code, '(', _tempFileMove);
			_tempFileMove3 = _g102._g107(code, _tempFileMove2, BracketType.Round);
			if (_tempFileMove3 == - 1)
			{
				break;
			}
			_tempFileMove4 = _g102._g103(code, _tempFileMove2, _tempFileMove3).Trim();
			if (_tempFileMove4.Length != 0)
			{
				_tempFileMove5 = _g1363._g1397(_tempFileMove4, ',');
				// Only the two-argument form of File.Move is rewritten; other counts stay as C#.
				if (_tempFileMove5.Length == 2)
				{
					conversionState._g723 = true;
					_g1363._g1391(ref code, _tempFileMove, 1 + _tempFileMove3 - _tempFileMove, "Files.move(Paths.get(" + _tempFileMove5[0].Trim() + "), Paths.get(" + _tempFileMove5[1].Trim() + "))");
				}
			}
		}


		//'Exists
		//Determines whether the specified file exists
		_g1363._g1393(ref code, "System.IO.File.Exists", "File.Exists", true, false, true);
		// The _g959._g987 call gets the short C# name, the Java member isFile(), the type
		// java.io.File and 1; the next three conversions use the same shape with isDirectory(),
		// delete() and mkdirs().
		_g959._g987(ref code, "File.Exists", "isFile()", "java.io.File", 1);

		//'Exists
		//Determines whether the given directory is an existing directory
		_g1363._g1393(ref code, "System.IO.Directory.Exists", "Directory.Exists", true, false, true);
		_g959._g987(ref code, "Directory.Exists", "isDirectory()", "java.io.File", 1);


		//'Delete
		//Removes a file
		_g1363._g1393(ref code, "System.IO.File.Delete", "File.Delete", true, false, true);
		_g959._g987(ref code, "File.Delete", "delete()", "java.io.File", 1);


		//'CreateDirectory
		//Creates all directories and subdirectories in the specified path unless they already exist
		_g1363._g1393(ref code, "System.IO.Directory.CreateDirectory", "Directory.CreateDirectory", true, false, true);
		_g959._g987(ref code, "Directory.CreateDirectory", "mkdirs()", "java.io.File", 1);


		//'Move
		//Moves the contents of one directory to another
		_g1363._g1393(ref code, "System.IO.Directory.Move", "Directory.Move", true, false, true);
		int _tempDirectoryMove;
		_tempDirectoryMove = -1;
		int _tempDirectoryMove2;
		int _tempDirectoryMove3;
		string _tempDirectoryMove4;
		string[] _tempDirectoryMove5;
		// Same search as File.Move, but the output is a fully qualified java.io.File renameTo call
		// and conversionState._g723 is not set.
		while ((_tempDirectoryMove = _g1363.Copyright_LorriVik_g1400(code, "Directory.Move(", _tempDirectoryMove + 1, false, true)) > - 1)
		{
			_tempDirectoryMove2 = _g1353._g1361(code, '(', _tempDirectoryMove);
			_tempDirectoryMove3 = _g102._g107(code, _tempDirectoryMove2, BracketType.Round);
			if (_tempDirectoryMove3 == - 1)
			{
				break;
			}
			_tempDirectoryMove4 = _g102._g103(code, _tempDirectoryMove2, _tempDirectoryMove3).Trim();
			if (_tempDirectoryMove4.Length > 0)
			{
				_tempDirectoryMove5 = _g1363._g1397(_tempDirectoryMove4, ',');
				if (_tempDirectoryMove5.Length == 2)
				{
					_g1363._g1391(ref code, _tempDirectoryMove, 1 + _tempDirectoryMove3 - _tempDirectoryMove, "(new java.io.File(" + _tempDirectoryMove5[0].Trim() + ")).renameTo(new java.io.File(" + _tempDirectoryMove5[1].Trim() + "))");
				}
			}
		}

		//'IsPathRooted
		//Returns a value indicating whether the path contains a root.
		_g1363._g1393(ref code, "System.IO.Path.IsPathRooted", "Path.IsPathRooted", true, false, true);
		int _tempIsPathRooted;
		_tempIsPathRooted = -1;
		int _tempIsPathRooted2;
		int _tempIsPathRooted3;
		string _tempIsPathRooted4;
		string[] _tempIsPathRooted5;
		while ((_tempIsPathRooted = _g1363.Copyright_LorriVik_g1400(code, "Path.IsPathRooted(", _tempIsPathRooted + 1, false, true)) > - 1)
		{
			_tempIsPathRooted2 = _g1353._g1361(code, '(', _tempIsPathRooted);
			_tempIsPathRooted3 = _g102._g107(code, _tempIsPathRooted2, BracketType.Round);
			if (_tempIsPathRooted3 == - 1)
			{
				break;
			}
			_tempIsPathRooted4 = _g102._g103(code, _tempIsPathRooted2, _tempIsPathRooted3).Trim();
			if (_tempIsPathRooted4.Length > 0)
			{
				_tempIsPathRooted5 = _g1363._g1397(_tempIsPathRooted4, ',');
				// Only a single argument is accepted, and the whole argument text is used:
				// Path.IsPathRooted(p) becomes java.nio.file.Paths.get(p).getRoot() != null.
				if (_tempIsPathRooted5.Length == 1)
				{
					_g1363._g1391(ref code, _tempIsPathRooted, 1 + _tempIsPathRooted3 - _tempIsPathRooted, "java.nio.file.Paths.get(" + _tempIsPathRooted4 + ").getRoot() != null");
				}
			}
		}

		//'Combine
		//Combines two paths to create an absolute path
		_g1363._g1393(ref code, "System.IO.Path.Combine", "Path.Combine", true, false, true);
		int _tempCombine;
		_tempCombine = -1;
		int _tempCombine2;
		int _tempCombine3;
		string _tempCombine4;
		string[] _tempCombine5;
		while ((_tempCombine = _g1363.Copyright_LorriVik_g1400(code, "Path.Combine(", _tempCombine + 1, false, true)) > - 1)
		{
			_tempCombine2 = _g1353._g1361(code, '(', _tempCombine);
			_tempCombine3 = _g102._g107(code, _tempCombine2, BracketType.Round);
			if (_tempCombine3 == - 1)
			{
				break;
			}
			_tempCombine4 = _g102._g103(code, _tempCombine2, _tempCombine3).Trim();
			if (_tempCombine4.Length > 0)
			{
				_tempCombine5 = _g1363._g1397(_tempCombine4, ',');
				// Exactly two arguments are rewritten: Path.Combine(a, b) becomes
				// java.nio.file.Paths.get(a).resolve(b).toString(); calls with three or more parts
				// stay unchanged.
				if (_tempCombine5.Length == 2)
				{
					_g1363._g1391(ref code, _tempCombine, 1 + _tempCombine3 - _tempCombine, "java.nio.file.Paths.get(" + _tempCombine5[0].Trim() + ").resolve(" + _tempCombine5[1].Trim() + ").toString()");
				}
			}
		}

		//'GetFullPath
		//Returns the absolute path for the specified path string
		_g1363._g1393(ref code, "System.IO.Path.GetFullPath", "Path.GetFullPath", true, false, true);
		int _tempGetFullPath;
		_tempGetFullPath = -1;
		int _tempGetFullPath2;
		int _tempGetFullPath3;
		string _tempGetFullPath4;
		while ((_tempGetFullPath = _g1363.Copyright_LorriVik_g1400(code, "Path.GetFullPath(", _tempGetFullPath + 1, false, true)) > - 1)
		{
			_tempGetFullPath2 = _g1353._g1361(code, '(', _tempGetFullPath);
			_tempGetFullPath3 = _g102._g107(code, _tempGetFullPath2, BracketType.Round);
			if (_tempGetFullPath3 == - 1)
			{
				break;
			}
			_tempGetFullPath4 = _g102._g103(code, _tempGetFullPath2, _tempGetFullPath3).Trim();
			// No split is done here, so the whole argument text, commas included, goes inside new
			// java.io.File(...).
			if (_tempGetFullPath4.Length > 0)
			{
				_g1363._g1391(ref code, _tempGetFullPath, 1 + _tempGetFullPath3 - _tempGetFullPath, "(new java.io.File(" + _tempGetFullPath4 + ")).getAbsolutePath()");
			}
		}


		//'GetFileName
		//Returns the name and extension for the specified file path
		_g1363._g1393(ref code, "System.IO.Path.GetFileName", "Path.GetFileName", true, false, true);
		int _tempGetFileName;
		_tempGetFileName = -1;
		int _tempGetFileName2;
		int _tempGetFileName3;
		string _tempGetFileName4;
		while ((_tempGetFileName = _g1363.Copyright_LorriVik_g1400(code, "Path.GetFileName(", _tempGetFileName + 1, false, true)) > - 1)
		{
			_tempGetFileName2 = _g1353._g1361(code, '(', _tempGetFileName);
			_tempGetFileName3 = _g102._g107(code, _tempGetFileName2, BracketType.Round);
			if (_tempGetFileName3 == - 1)
			{
				break;
			}
			_tempGetFileName4 = _g102._g103(code, _tempGetFileName2, _tempGetFileName3).Trim();
			if (_tempGetFileName4.Length > 0)
			{
				_g1363._g1391(ref code, _tempGetFileName, 1 + _tempGetFileName3 - _tempGetFileName, "(new java.io.File(" + _tempGetFileName4 + ")).getName()");
			}
		}

		//'GetDirectoryName
		//Returns the directory of the specified file path
		_g1363._g1393(ref code, "System.IO.Path.GetDirectoryName", "Path.GetDirectoryName", true, false, true);
		int _tempGetDirectoryName;
		_tempGetDirectoryName = -1;
		int _tempGetDirectoryName2;
		int _tempGetDirectoryName3;
		string _tempGetDirectoryName4;
		while ((_tempGetDirectoryName = _g1363.Copyright_LorriVik_g1400(code, "Path.GetDirectoryName(", _tempGetDirectoryName + 1, false, true)) > - 1)
		{
			_tempGetDirectoryName2 = _g1353._g1361(code, '(', _tempGetDirectoryName);
			_tempGetDirectoryName3 = _g102._g107(code, _tempGetDirectoryName2, BracketType.Round);
			if (_tempGetDirectoryName3 == - 1)
			{
				break;
			}
			_tempGetDirectoryName4 = _g102._g103(code, _tempGetDirectoryName2, _tempGetDirectoryName3).Trim();
			if (_tempGetDirectoryName4.Length > 0)
			{
				_g1363._g1391(ref code, _tempGetDirectoryName, 1 + _tempGetDirectoryName3 - _tempGetDirectoryName, "(new java.io.File(" + _tempGetDirectoryName4 + ")).getParent()");
			}
		}

		//'GetParent
		//Retrieves the parent directory of the specified path, including both absolute and relative paths
		_g1363._g1393(ref code, "System.IO.Directory.GetParent", "Directory.GetParent", true, false, true);
		int _tempGetParent;
		_tempGetParent = -1;
		int _tempGetParent2;
		int _tempGetParent3;
		while ((_tempGetParent = _g1363.Copyright_LorriVik_g1400(code, "Directory.GetParent(", _tempGetParent + 1, false, true)) > - 1)
		{
			_tempGetParent2 = _g1353._g1361(code, '(', _tempGetParent);
			_tempGetParent3 = _g102._g107(code, _tempGetParent2, BracketType.Round);
			if (_tempGetParent3 == - 1)
			{
				break;
			}
			// Only GetParent calls whose following text passes the _g1353._g1357 check with
			// ".FullName" are rewritten; a closing parenthesis at the very end of the text skips
			// the check.
			if (_tempGetParent3 + 1 < code.Length && _g1353._g1357(code.Substring(_tempGetParent3 + 1), ".FullName"))
			{
				// The later span is replaced first so the index of the earlier call name stays
				// valid: Directory.GetParent(p).FullName becomes
				// Directory.GetParent(p)).getParent(), then (new java.io.File(p)).getParent().
				_g1363._g1391(ref code, _tempGetParent3 + 1, ".FullName".Length, ").getParent()");
				_g1363._g1391(ref code, _tempGetParent, "Directory.GetParent".Length, "(new java.io.File");
			}
		}


		//'Delete
		//Deletes an empty directory and, if indicated, any subdirectories and files in the directory
		_g1363._g1393(ref code, "System.IO.Directory.Delete", "Directory.Delete", true, false, true);
		int _tempDirectoryDelete;
		_tempDirectoryDelete = -1;
		int _tempDirectoryDelete2;
		int _tempDirectoryDelete3;
		string _tempDirectoryDelete4;
		string[] _tempDirectoryDelete5;
		while ((_tempDirectoryDelete = _g1363.Copyright_LorriVik_g1400(code, "Directory.Delete(", _tempDirectoryDelete + 1, false, true)) > - 1)
		{
			_tempDirectoryDelete2 = _g1353._g1361(code, '(', _tempDirectoryDelete);
			_tempDirectoryDelete3 = _g102._g107(code, _tempDirectoryDelete2, BracketType.Round);
			if (_tempDirectoryDelete3 == - 1)
			{
				break;
			}
			_tempDirectoryDelete4 = _g102._g103(code, _tempDirectoryDelete2, _tempDirectoryDelete3).Trim();
			if (_tempDirectoryDelete4.Length != 0)
			{
				_tempDirectoryDelete5 = _g1363._g1397(_tempDirectoryDelete4, ',');
				// Only the one-argument form is rewritten; a call such as Directory.Delete(d,
				// true) stays as C#.
				if (_tempDirectoryDelete5.Length == 1)
				{
					_g1363._g1391(ref code, _tempDirectoryDelete, 1 + _tempDirectoryDelete3 - _tempDirectoryDelete, "(new java.io.File(" + _tempDirectoryDelete5[0].Trim() + ")).delete()");
				}
			}
		}


		//'GetFiles
		//Returns the names of files (including their paths) in the specified directory
		_g1363._g1393(ref code, "System.IO.Directory.GetFiles", "Directory.GetFiles", true, false, true);
		int _tempGetFiles;
		_tempGetFiles = -1;
		int _tempGetFiles2;
		int _tempGetFiles3;
		string _tempGetFiles4;
		string[] _tempGetFiles5;
		while ((_tempGetFiles = _g1363.Copyright_LorriVik_g1400(code, "Directory.GetFiles(", _tempGetFiles + 1, false, true)) > - 1)
		{
			_tempGetFiles2 = _g1353._g1361(code, '(', _tempGetFiles);
			_tempGetFiles3 = _g102._g107(code, _tempGetFiles2, BracketType.Round);
			if (_tempGetFiles3 == - 1)
			{
				break;
			}
			_tempGetFiles4 = _g102._g103(code, _tempGetFiles2, _tempGetFiles3).Trim();
			if (_tempGetFiles4.Length != 0)
			{
				_tempGetFiles5 = _g1363._g1397(_tempGetFiles4, ',');
				if (_tempGetFiles5.Length == 1)
				{
					// Directory.GetFiles(d) becomes (new
					// java.io.File(d)).list(java.io.File::isFile); calls with more arguments are
					// left alone.
					_g1363._g1391(ref code, _tempGetFiles, 1 + _tempGetFiles3 - _tempGetFiles, "(new java.io.File(" + _tempGetFiles4 + ")).list(java.io.File::isFile)");
				}
			}
		}


		//'GetDirectories
		//Returns the names of subdirectories (including their paths) in the specified directory
		_g1363._g1393(ref code, "System.IO.Directory.GetDirectories", "Directory.GetDirectories", true, false, true);
		int _tempGetDirectories;
		_tempGetDirectories = -1;
		while ((_tempGetDirectories = _g1363.Copyright_LorriVik_g1400(code, "Directory.GetDirectories(", _tempGetDirectories + 1, false, true)) > - 1)
		{
			int _tempGetDirectories2;
			_tempGetDirectories2 = _g1353._g1361(code, '(', _tempGetDirectories);
			int _tempGetDirectories3;
			_tempGetDirectories3 = _g102._g107(code, _tempGetDirectories2, BracketType.Round);
			if (_tempGetDirectories3 == - 1)
			{
				break;
			}
			string _tempGetDirectories4;
			_tempGetDirectories4 = _g102._g103(code, _tempGetDirectories2, _tempGetDirectories3).Trim();
			if (_tempGetDirectories4.Length != 0)
			{
				string[] _tempGetDirectories5;
				_tempGetDirectories5 = _g1363._g1397(_tempGetDirectories4, ',');
				if (_tempGetDirectories5.Length == 1)
				{
					_g1363._g1391(ref code, _tempGetDirectories, 1 + _tempGetDirectories3 - _tempGetDirectories, "(new java.io.File(" + _tempGetDirectories4 + ")).list(java.io.File::isDirectory)");
				}
			}
		}
	}
	/// <summary>
	/// Strips System. from Convert names first, then handles ToString, ToChar, ToDateTime and
	/// ToDecimal, and last runs over the _m24 entries for the remaining conversions.
	/// </summary>
	internal static void _g504(ref string code)
	{
		//prevent match if no '.', optimization
		if (_g1353._g1361(code, '.') == - 1)
		{
			return;
		}
		bool VBToJava;
		// VBToJava is true when _g1698._g1704 is anything but CodeLanguage.VBCode; it goes as the
		// last argument to most search and replace calls here, while the System. and ToDateTime
		// searches pass true.
		VBToJava = _g1698._g1704 != CodeLanguage.VBCode;

		// Prefix stripping runs only when System. occurs, and before the short-name rules below so
		// qualified calls are matched by them too.
		if (_g1363.Copyright_LorriVik_g1400(code, "System.", 0, false, true) > - 1)
		{
			foreach (_g503 _tempConversion in _m24)
			{
				_g1363._g1393(ref code, "System." + _tempConversion.Copyright_LorriVik_g500, _tempConversion.Copyright_LorriVik_g500, true, false, VBToJava);
			}

			_g1363._g1393(ref code, "System.Convert.ToString", "Convert.ToString", true, false, VBToJava);

			_g1363._g1393(ref code, "System.Convert.ToChar", "Convert.ToChar", true, false, VBToJava);

			_g1363._g1393(ref code, "System.Convert.ToDateTime", "Convert.ToDateTime", true, false, VBToJava);

			_g1363._g1393(ref code, "System.Convert.ToDecimal", "Convert.ToDecimal", true, false, VBToJava);
		}
		// Convert.ToString maps straight to String.valueOf, keeping the argument list as it is.
		_g1363._g1393(ref code, "Convert.ToString", "String.valueOf", true, false, VBToJava);

		// Convert.ToChar is paired with char here, and Convert.ToDecimal with java.math.BigDecimal
		// further down, both before the _m24 loop runs.
		_g959.Copyright_LorriVik_g985(ref code, "Convert.ToChar", "char");
		int _tempToDateTime;
		_tempToDateTime = -1;
		int _tempToDateTime2;
		int _tempToDateTime3;
		string _tempToDateTime4;
		while ((_tempToDateTime = _g1363.Copyright_LorriVik_g1400(code, "Convert.ToDateTime(", _tempToDateTime + 1, false, true)) > - 1)
		{
			_tempToDateTime2 = _g1353._g1361(code, '(', _tempToDateTime);
			_tempToDateTime3 = _g102._g107(code, _tempToDateTime2, BracketType.Round);
			// Unlike the System.IO loops, a missing closing parenthesis skips only this occurrence
			// and the search goes on.
			if (_tempToDateTime3 > - 1)
			{
				_tempToDateTime4 = _g102._g103(code, _tempToDateTime2, _tempToDateTime3).Trim();
				// When _g1442._g1453 passes for the argument text and _g544._g548 is set, only the
				// name is replaced, so Convert.ToDateTime(s) becomes
				// java.time.LocalDateTime.parse(s); otherwise the whole call becomes a cast of the
				// bare argument, such as (java.util.Date)s.
				if (_g1442._g1453( _tempToDateTime4))
				{
					if (_g544._g548)
					{
						_g1363._g1391(ref code, _tempToDateTime, "Convert.ToDateTime".Length, "java.time.LocalDateTime.parse");
					}
					else
					{
						_g1363._g1391(ref code, _tempToDateTime, 1 + _tempToDateTime3 - _tempToDateTime, "(java.util.Date)" + _tempToDateTime4);
					}
				}
				else
				{
					// For other argument text, _g544._g548 picks java.time.LocalDateTime over
					// java.util.Date as the cast type, and the call's parentheses are dropped.
					if (_g544._g548)
					{
						_g1363._g1391(ref code, _tempToDateTime, 1 + _tempToDateTime3 - _tempToDateTime, "(java.time.LocalDateTime)" + _tempToDateTime4);
					}
					else
					{
						_g1363._g1391(ref code, _tempToDateTime, 1 + _tempToDateTime3 - _tempToDateTime, "(java.util.Date)" + _tempToDateTime4);
					}
				}
			}

		}


		_g959.Copyright_LorriVik_g985(ref code, "Convert.ToDecimal", "java.math.BigDecimal");

		// This last pass runs only when Convert. is still present after the rewrites above.
		if (_g1363.Copyright_LorriVik_g1400(code, "Convert.", 0, false, VBToJava) > - 1)
		{
			foreach (_g503 _tempConversion in _m24)
			{
				int _tempPosition;
				_tempPosition = -1;
				// Each _m24 entry's name, which the switch below compares with strings such as
				// Convert.ToInt32, is searched with an opening parenthesis appended.
				while ((_tempPosition = _g1363.Copyright_LorriVik_g1400(code, _tempConversion.Copyright_LorriVik_g500 + "(",  _tempPosition + 1, false, VBToJava)) > - 1)
				{
					int _tempOpenParen;
					_tempOpenParen = _g1353._g1361(code, '(', _tempPosition);
					string _tempArguments;
					// The argument text is read from the opening parenthesis alone; the closing
					// index is looked up separately before the final replace.
					_tempArguments = _g102._g103(code, _tempOpenParen, BracketType.Round).Trim();
					// When _g1442._g1453 passes for the arguments, only the name is swapped for
					// the entry's _g502 text and the parenthesized arguments stay.
					if (_g1442._g1453( _tempArguments))
					{
						_g1363._g1391(ref code, _tempPosition, _tempConversion.Copyright_LorriVik_g500.Length, _tempConversion._g502);
					}
					else
					{
						//only values left would be expressions, variables or method output + params that echo into the converted primitive data type that also need to be rounded.
						string _replace;
						_replace = "";
						switch (_tempConversion.Copyright_LorriVik_g500)
						{
							case "Convert.ToInt32":
							case "Convert.ToInt16":
							case "Convert.ToInt64":
							case "Convert.ToUInt32":
							case "Convert.ToUInt16":
							case "Convert.ToUInt64":
							case "Convert.ToByte":
							//unsigned not present in Java.
							case "Convert.ToSByte":
								string[] _tempArgumentParts;
								_tempArgumentParts = _g1363._g1397(_tempArguments, ',');
								// With two parts, only the name is swapped, and only when _g1442's
								// check on the second part passes; otherwise the call stays. Both
								// continue statements resume the enclosing while loop, not the
								// switch.
								if (_tempArgumentParts.Length == 2)
								{
									if (!_g1442.Copyright_LorriVik_g1455( _tempArgumentParts[1]))
									{
											continue;
									}
									_g1363._g1391(ref code, _tempPosition, _tempConversion.Copyright_LorriVik_g500.Length, _tempConversion._g502);
									continue;
								}

								// For a single argument, _g1442._g1486 classifies the argument
								// text; only Double and Float produce rounding, and any other
								// result falls through to the cast below.
								switch (_g1442._g1486( _tempArguments))
								{
									// Java's Math.round returns long for a double, so the Int64
									// targets need no cast while int, short and byte targets do.
									case _g1438.Double:
										if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToInt64" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToUInt64")
										{
											_replace = "java.lang.Math.round(" + _tempArguments + ")";
										}
										else if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToInt32" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToUInt32")
										{
											_replace = "(int)java.lang.Math.round(" + _tempArguments + ")";
										}
										else if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToInt16" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToUInt16")
										{
											_replace = "(short)java.lang.Math.round(" + _tempArguments + ")";
										}
										else if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToByte" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToSByte")
										{
											//unsigned not present in Java.
											_replace = "(byte)java.lang.Math.round(" + _tempArguments + ")";
										}

										break;
									// Math.round on a float returns int, so the Int32 targets need
									// no cast and the Int64 targets take the int widened to long.
									case _g1438.Float:
										if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToInt64" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToUInt64")
										{
											_replace = "java.lang.Math.round(" + _tempArguments + ")";
										}
										else if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToInt32" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToUInt32")
										{
											_replace = "java.lang.Math.round(" + _tempArguments + ")";
										}
										else if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToInt16" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToUInt16")
										{
											_replace = "(short)java.lang.Math.round(" + _tempArguments + ")";
										}
										else if (_tempConversion.Copyright_LorriVik_g500 == "Convert.ToByte" ||  _tempConversion.Copyright_LorriVik_g500 == "Convert.ToSByte")
										{
											//unsigned not present in Java.
											_replace = "(byte)java.lang.Math.round(" + _tempArguments + ")";
										}

										break;
								}

								break;
						}
						// An empty _replace means no rounding was chosen, either for a non-integer
						// entry or for an argument with no Double or Float result.
						if (_replace.Length == 0)
						{
							//assume the member is a primitive number. At the very least return a string which is subject to Format() later.
							if (_g1248.Copyright_LorriVik_g1290( _tempArguments))
							{
								_replace = "(" + _tempConversion._g501 + ")(" + _tempArguments + ")";
							}
							else
							{
								_replace = "(" + _tempConversion._g501 + ")" + _tempArguments;
							}
						}
						int _tempCloseParen;
						_tempCloseParen = _g102._g107(code, _tempOpenParen, BracketType.Round);
						// The code.Length guard keeps the character read inside the text when the
						// call ends the string.
						if (_tempCloseParen > - 1 && code.Length > _tempCloseParen + 1 && code[_tempCloseParen + 1] == '.')
						{
							//must wrap in parenth to separate from subsequent period operator (Convert.ToDouble(x).toString())
							_replace = "(" + _replace + ")";
						}
						// The replaced span runs from the name through the closing parenthesis,
						// computed as for the System.IO calls.
						_g1363._g1391(ref code, _tempPosition, 1 + _tempCloseParen - _tempPosition, _replace);

					}
				}
			}
		}
	}
}
