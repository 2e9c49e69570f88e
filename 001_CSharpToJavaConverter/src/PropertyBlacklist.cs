using System;
using System.Collections.Generic;
internal class PropertyBlacklist
{
	//Remember that this item needs to be a property
	internal void AddProperty(string itemName)
	{
		// Each name is stored once.
		if (!_propertyNames.Contains(itemName))
		{
			_propertyNames.Add(itemName);
		}
		//Also remember enclosing class
		string sLocalClass = _a821._a843;
		if (sLocalClass.Length > 0)
		{
			//Except when the enclosing class functions as its own property (like an enum
			//    for a variable of the same name, or an ctype field with statics used).
			if (sLocalClass == itemName)
			{
				return;
			}
			if (sLocalClass.EndsWith("." + itemName))
			{
				sLocalClass = sLocalClass.Substring(0, sLocalClass.LastIndexOf('.'));
			}
			if (!_propertyContainers.ContainsKey(itemName))
			{
				_propertyContainers.Add(itemName, sLocalClass);
			}
		}
	}

	//Remember that this item may or may not use a getter (no remembering in property map)
	internal void AddGetterCandidate(string itemName)
	{
		if (!GetterCandidates.Contains(itemName))
		{
			GetterCandidates.Add(itemName);
		}
	}

	//Return whether the item is a known property
	internal bool IsPropertyName(string itemName)
	{
		return _propertyNames.Contains(itemName);
	}

	//Return what class the property item is in
	internal string GetPropertyContainer(string itemName)
	{
		// Returns "" for an unknown name or one recorded without a container.
		if (_propertyContainers.ContainsKey(itemName))
		{
			return _propertyContainers[itemName];
		}
		return "";
	}

	private List<string> _propertyNames = new List<string>();
	private Dictionary<string, string> _propertyContainers = new Dictionary<string, string>();
	internal List<string> GetterCandidates = new List<string>();
}
