// Stand-in for UnityScript's runtime library (UnityScript.Lang): the dynamic Array of UnityScript
// scripts and the enumeration helpers the compiler emits for their for-in loops.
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

	public static class UnityRuntimeServices {

		// The enumerator of a for-in loop: a list is walked by index (so the loop may write its
		// current element back with Update); anything else enumerable by its own enumerator.
		public static IEnumerator GetEnumerator(object obj) {
			if (obj == null) return new object[0].GetEnumerator();
			if (obj is IList) return new ListUpdateableEnumerator((IList)obj);
			if (obj is IEnumerable) return ((IEnumerable)obj).GetEnumerator();
			if (obj is IEnumerator) return (IEnumerator)obj;
			throw new ArgumentException("Cannot iterate over " + obj.GetType() + ".");
		}

		// Stores newValue as the current element of the list being walked; other enumerators ignore it.
		public static void Update(IEnumerator e, object newValue) {
			ListUpdateableEnumerator lue = e as ListUpdateableEnumerator;
			if (lue != null) lue.Update(newValue);
		}

		class ListUpdateableEnumerator : IEnumerator {
			IList list;
			int current = -1;

			public ListUpdateableEnumerator(IList list) {
				this.list = list;
			}

			public object Current {
				get { return list[current]; }
			}

			public bool MoveNext() {
				current++;
				return current < list.Count;
			}

			public void Reset() {
				current = -1;
			}

			public void Update(object newValue) {
				list[current] = newValue;
			}
		}
	}
}
