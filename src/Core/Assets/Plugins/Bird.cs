using UnityEngine;
[System.Serializable]
public class Bird : MonoBehaviour {
	public Sprite scriptSprite;
	public AnimationClip[] animaciones;
	public bool[] animacionDireccionDerecha;
	public Color[] colores; 
	public Texture[] spritesIzquierda;
	public Texture[] spritesDerecha;
	private int colorRandom,animacionRandom;
	private int tiempoEspera;
	private int aux;
	private bool esperando = false;

	// Update is called once per frame
	void Update () {
		Animacion();
	}
	public void Animacion(){
		if(!animation.isPlaying){
			if(!esperando){
				tiempoEspera =(int) (Random.Range(1.5f,5.5f)+Time.time);//Generamos un tiempo de espera aleatorio entre 1.5 a 5.5 segundos
				esperando = true;//Se supone que ya hemos dado tiempo de espera
			}else if(tiempoEspera <= Time.time){//Si el tiempo de espera indicado es menor o igual al tiempo interno, se genera una nueva animacion distinta a la pasada
				esperando = false;//Dejamos de esperar
				aux = Random.Range(0,animaciones.Length);//Generamos una posible nueva animacion
				while(aux == animacionRandom && animaciones.Length > 1)//Mientras la nueva animacion sea igual a la anterior, seguimos generando animaciones aleatorias
					aux = Random.Range(0,animaciones.Length);//Generemos la nueva animacion
				animacionRandom = aux;//Establecemos la nueva animacion
				colorRandom = Random.Range(0,colores.Length);//Generamos un color aleatorio
				animation.clip = animaciones[animacionRandom];//Subimos en la cola la nueva animación
				renderer.material.color = colores[colorRandom];//Establecemos el nuevo color 
				
				for(int i=0; i < scriptSprite.frames.Length;i++){
					if(animacionDireccionDerecha[animacionRandom])
						scriptSprite.frames[i] = (Texture2D) spritesDerecha[i];
					else
						scriptSprite.frames[i] = (Texture2D) spritesIzquierda[i];
				}
				
				animation.Play();//Reproducimos la nueva animación
			}
		}
	}
}
