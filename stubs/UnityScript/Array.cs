// Stand-in for UnityScript's runtime library (UnityScript.Lang): the dynamic Array of UnityScript
// scripts.
using System;
using System.Collections;

namespace UnityScript.Lang {

	// UnityScript's Array: a list of objects.
	[Serializable]
	public class Array : CollectionBase {

		public Array() {
		}

		public int length {
			get { return InnerList.Count; }
		}

		public object this[int index] {
			get { return InnerList[index]; }
			set { InnerList[index] = value; }
		}

		public void Add(object value) {
			InnerList.Add(value);
		}

		// Adds value at the end and returns the new length.
		public int Push(object value) {
			InnerList.Add(value);
			return InnerList.Count;
		}

		// Removes the first element equal to value.
		public void Remove(object value) {
			InnerList.Remove(value);
		}

		public void clear() {
			InnerList.Clear();
		}
	}
}
