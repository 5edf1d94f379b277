/*
 * Plays a three-sprite sequence for each explosion: sprite1 while explosion.explotar holds, then
 * sprite2 with a laugh sound, then sprite3. Each step waits for the current sprite to set ciclo,
 * and the sequence idles at fase -1 until the next explosion.
 */
using UnityEngine;

[System.Serializable]
public class Explosion_Mrsugar : MonoBehaviour {
	
	public CambiarCancion gestorSonidos;
	public Explosion explosion;
	public Sprite sprite1;
	public Sprite sprite2;
	public Sprite sprite3;
	public AudioClip risa;
	private int contadorCiclosRisa = 0;
	public int fase = -1;
    
    // Update is called once per frame
	void Update () 
	{
		if(fase==-1 && !explosion.explotar)//Parado y vuelve después de acabar de reventar y encima explotaria inmediatamente
			return;
		if(fase == -1)
		{
			fase = 0;
			sprite1.enabled = true;
			sprite3.enabled = false;
		}
		if(fase == 0 && !explosion.explotar)
		{
			// Each flag is cleared before its phase ends, so a stale ciclo cannot skip a later
			// phase.
			sprite1.ciclo = false;
			sprite1.enabled = false;
			sprite2.enabled = true;
			fase = 1;
			
			gestorSonidos.audioReproductorEfectos.PlayOneShot(risa,2f);
		}else
		if(fase == 1 && sprite2.ciclo == true)
		{
			sprite2.ciclo = false;
			sprite2.enabled = false;
			sprite3.enabled = true;
			fase = 2;
		}else
		if(fase == 2 && sprite3.ciclo == true)
		{
			sprite3.ciclo = false;
			fase = -1;
		}
	}
}
