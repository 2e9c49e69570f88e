/*
 * Keeps a process-wide registry of traits, keyed by fully qualified class name, plus one shared
 * list of exception names. AddClassTrait fills the registry; GetClassesWithSpecialMethod,
 * GetTraitValues and IsSpecialMethodOfClass query it; Clear drops every entry outside a few
 * framework namespace prefixes. Both static collections are shared by every caller without
 * locking.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.ServiceModel;
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;






using ClassLibraryTest.z_TSLogicClasses;

namespace ClassLibraryTest.z_TSLogicClasses
{
static class CodeDOM_Utility
{
public static void ClearMangledExceptions()
{
MingledOrUnMangledExceptions.Clear();
}

public static void Clear()
{
List<string> RemoveThisSet = new List<string>();
// Keys are collected first and removed afterwards, because removing from a Dictionary while
// enumerating its keys throws InvalidOperationException.
foreach (string fullName in mClassTraitsDic.Keys)
{
if ( ! fullName.StartsWith("System", StringComparison.Ordinal) &&
! fullName.StartsWith("Microsoft.Win32", StringComparison.Ordinal) &&
! fullName.StartsWith("Microsoft.VisualBasic", StringComparison.Ordinal) &&
! fullName.StartsWith("Microsoft.SqlServer", StringComparison.Ordinal))
RemoveThisSet.Add(fullName);
}

for (int i = 0; i < RemoveThisSet.Count; i++)
mClassTraitsDic.Remove(RemoveThisSet[i]);


}//public static void Clear()



public static void AddClassTrait(string className, string methodName, string traitValue)
{
// Null or empty class names are ignored silently; methodName and traitValue are not checked, so
// nulls get stored.
if (className == null || className.Length == 0)
return;

if (mClassTraitsDic.ContainsKey (className))
{
mClassTraitsDic[className].AddSpecialMethod( methodName);
mClassTraitsDic[className].AddTraitValue(traitValue);
}
else
{
ClassTraitsDicValue cdv = new ClassTraitsDicValue(className);


cdv.AddSpecialMethod(methodName);
cdv.AddTraitValue(traitValue);

mClassTraitsDic.Add(className, cdv);
}

}



public static List<string> GetClassesWithSpecialMethod(string methodName)
{
List<string> ret = new List<string>();


foreach (string className in mClassTraitsDic.Keys)
{
if (mClassTraitsDic[className].HasSpecialMethod(methodName))
ret.Add(className);

}

return ret;
}



public static List<string> GetTraitValues(string className)
{
// ContainsKey throws ArgumentNullException for a null className. A known class returns its stored
// list itself, so edits by the caller change the registry; an unknown class gets a new empty list.
if (mClassTraitsDic.ContainsKey(className))
return mClassTraitsDic[className].TraitValues;
else
return new List<string>();;
}




public static void AddMangledException(string name)
{
MingledOrUnMangledExceptions.Add(name);
}

public static List<List<string>> MangledExceptionLists
{
get
{
List<List<string>> ret = new List<List<string>>();

// Wraps the live list, so changes made through it reach the shared state, unlike
// MangledExceptionListsCopy, which wraps a snapshot.
ret.Add(MingledOrUnMangledExceptions);

return ret;
}
}

public static List<List<string>> MangledExceptionListsCopy
{
get
{
List<string> MingledOrUnMangledExceptionsCopy = MingledOrUnMangledExceptions == null ? null : new List<string>(MingledOrUnMangledExceptions);

List<List<string>> ret = new List<List<string>>();

ret.Add(MingledOrUnMangledExceptionsCopy);

return ret;
}
}

public static bool IsSpecialMethodOfClass(ref string fullName)
{
// Applies only when the full name is not itself a registered class: "A.B.Run" is split at its last
// dot into class "A.B" and method "Run". A name with no dot returns false.
if (! mClassTraitsDic.ContainsKey(fullName))
{
int i = fullName.LastIndexOf('.');
if (i > -1)
{
string namespacePart = fullName.Substring(0, i);
if (mClassTraitsDic.ContainsKey(namespacePart))
{
string classPart = fullName.Substring(i + 1);
if (mClassTraitsDic[namespacePart].HasSpecialMethod(classPart))
{
return true;
}
}
}
}
return false;
}


static Dictionary<string, ClassTraitsDicValue> mClassTraitsDic= new Dictionary<string, ClassTraitsDicValue>();
static List<string> MingledOrUnMangledExceptions= new List<string>();


private class ClassTraitsDicValue
{
string ClassFullName;
List<string> mIsSpecialClassTraitsFileMethods= new List<string>();

public List<string> TraitValues = new List<string>();



public ClassTraitsDicValue(string className)
{
ClassFullName = className;
}


public string FullName
{
get { return ClassFullName;}
}


/// <summary>
/// Duplicates are dropped, keeping the order of first insertion; AddTraitValue follows the same
/// rule.
/// </summary>
public void AddSpecialMethod(string methodName)
{
if (! mIsSpecialClassTraitsFileMethods.Contains(methodName))
mIsSpecialClassTraitsFileMethods.Add(methodName);
}


public void AddTraitValue(string traitValue)
{
if (! TraitValues.Contains(traitValue))
TraitValues.Add(traitValue);
}


public bool HasSpecialMethod(string methodName)
{
return mIsSpecialClassTraitsFileMethods.Contains(methodName);
}
}// private class ClassTraitsDicValue


}// static class CodeDOM_Utility
}
