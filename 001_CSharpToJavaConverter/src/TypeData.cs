/*
 * Holds one type reference: its original text, a segment start, reference and nullable flags, a
 * converted marker, and its template and array lists. The public constructor fills the template
 * list from Generic.GetTemplates. Clone copies the object field by field.
 */
using System;
using System.Collections.Generic;

class TypeData
{
	public string _original;
	public string _newSegmentStart;
	public bool _isReference;
	public bool _isNullable;
	public bool _converted;
	public List<DoubleString> _templateList = new List<DoubleString>();
	public List<BracketDimensions> _arrayList = new List<BracketDimensions>();
	public TypeData(string the_original, string the_newSegmentStart, bool isReference, bool isNullable)
	{
		_original = the_original;
		_newSegmentStart = the_newSegmentStart;
		_isReference = isReference;
		_isNullable = isNullable;
		_templateList = Generic.GetTemplates(_original, _original);
	}
	private TypeData()
	{
	}
	/// <summary>
	/// The copy gets its own template list holding the same DoubleString items, but _arrayList is
	/// the same list object, so adding to one instance's array list shows up in the other.
	/// </summary>
	public TypeData Clone
	{
		get
		{
			TypeData newCopy = new TypeData();
			if (_templateList != null && _templateList.Count > 0)
			{
				DoubleString[] templates = new DoubleString[_templateList.Count];
				_templateList.CopyTo(templates, 0);
				newCopy._templateList.AddRange(templates);
			}
			newCopy._isReference = _isReference;
			newCopy._original = _original;
			newCopy._newSegmentStart = _newSegmentStart;
			newCopy._isNullable = _isNullable;
			newCopy._converted = _converted;
			newCopy._arrayList = _arrayList;
			return newCopy;
		}
	}
}
