// Stand-in for the Unity engine's scripting runtime (UnityScript.Lang): only the array the console
// keeps its lines in; no compiler or other runtime service is here.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> _items = new List<object>();

		public int length => _items.Count;

		public object this[int index] => _items[index];

		public void Add(object value) => _items.Add(value);
	}
}
