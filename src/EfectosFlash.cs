/*
 * Spins the object around its local forward axis every frame. It also flickers the scale between
 * the starting size and 70 percent of it, toggling every 0.08 seconds.
 */
using UnityEngine;

[System.Serializable]
public class EfectosFlash : MonoBehaviour {
	
	public float velocidad_rotacion;
	
	private float tiempo;
	private float retardo = 0.08f;
	
	private float escala_inicial;
	private float escala_reducida;
	
	private float escala_actual; 
	
	
	
	
	public virtual void Awake () {
		
		escala_inicial = transform.localScale.x;
		escala_reducida = escala_inicial * 0.7f;
		
		escala_actual = escala_inicial;
	}
	
	public virtual void Update () {
		
		transform.Rotate(Vector3.forward * Time.deltaTime * velocidad_rotacion);
		
		// tiempo starts at 0, so the first toggle happens on the first frame.
		if(Time.time > tiempo){
			
			if(escala_actual == escala_inicial){

				transform.localScale = new Vector3(escala_reducida,escala_reducida,escala_reducida);
				escala_actual = escala_reducida;
			} else {
				transform.localScale = new Vector3(escala_inicial,escala_inicial,escala_inicial);
				escala_actual = escala_inicial;
			}

			tiempo = Time.time + retardo;
		}
	}
}
