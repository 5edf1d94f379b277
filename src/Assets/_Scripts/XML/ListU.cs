using UnityEngine;
using System.Collections;

[System.Serializable]
public class ListU {

	public UnityScript.Lang.Array array;
	
	public ListU () {
		array = new UnityScript.Lang.Array();
	}

	virtual public void Add (object obj) {
		if(BuscarArray(obj) == -1)
			array.Add(obj);
		
	}
	
	virtual public void Remove (object obj) {
					
			array.Remove(obj);
		
	}
	virtual public void RemoveAt (object index) {
					
			array.RemoveAt(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(index));
		
	}

	virtual public int Size () {
		return array.length;
	}
	
	virtual public bool Search (object obj) {
		
		return BuscarArray(obj) > -1;
	}
		
	virtual public int BuscarArray (object @object) {
		
			int cont = 0;
				object o;
			IEnumerator e = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(array);
			while(e.MoveNext()) {
				 o = e.Current;
				 if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(o, @object)){
				 
					return cont;
				 }
				 cont++;
			}
			
			return -1;
	}
}
