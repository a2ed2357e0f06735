// Stand-in for UnityScript's runtime array (UnityScript.Lang.Array), which no registry serves.
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		readonly List<object> items = new List<object>();
		public int length => items.Count;
		public object this[int index] => items[index];
		public void Push(object value) => items.Add(value);
		public void RemoveAt(int index) => items.RemoveAt(index);
	}
}
