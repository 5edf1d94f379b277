using UnityEngine;
[System.Serializable]
public class Iman : MonoBehaviour {
    
    public bool pegado = false;
	public UnityScript.Lang.Array arrayHinges = new UnityScript.Lang.Array();
	public int maxObjetosPegados = 3;
	public GameObject iman;
    
    void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Viga")
        {pegado = true;
            
			if(arrayHinges.length < maxObjetosPegados) //Se puede pegar hasta un número de piezas en torno a la bomba, limitado por la variable maxObjetosPegados
			{
			HingeJoint hinge = (HingeJoint) gameObject.AddComponent(typeof(HingeJoint));
			hinge.connectedBody = collision.gameObject.rigidbody;
			arrayHinges.Add(hinge);
			}
        }
    }
}
