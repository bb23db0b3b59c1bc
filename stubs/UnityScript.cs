// Stand-in for the UnityScript language runtime (UnityScript.Lang): its growable Array.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array(params object[] items) { this.items.AddRange(items); }
		public Array(IEnumerable items) { foreach (object o in items) this.items.Add(o); }

		public int length { get { return items.Count; } }

		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		/// <summary>A built-in array of the given element type holding the items.</summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public override string ToString() { return string.Join(",", items); }
	}
}
