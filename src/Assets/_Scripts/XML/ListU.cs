/*
 * Keeps a list of objects with no repeats on a UnityScript Array. Add stores an object only when
 * BuscarArray's linear scan returns -1. Search and both removals work on the same array.
 */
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
					
			array.RemoveAt((int)index);
		
	}

	virtual public int Size () {
		return array.length;
	}
	
	virtual public bool Search (object obj) {
		
		return BuscarArray(obj) > -1;
	}
		
	virtual public int BuscarArray (object objetoBuscado) {
		
			int cont = 0;
			foreach(object o in array) {
				 // On object operands, == compares references, so an equal but separate object
				 // counts as absent.
				 if(o == objetoBuscado){
				 
					return cont;
				 }
				 cont++;
			}
			
			return -1;
	}
}
