/*
 * Turns a turret each frame toward the object tagged Player and, while the player is strictly
 * between 5 and 25 units away, fires through the pool manager in bursts. A shot leaves every
 * retardo_disparo seconds. Once a burst has run longer than duracion_rafaga, a coroutine pauses
 * fire for retardo_rafaga seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IATorreta : MonoBehaviour {
	
	//--Municiones
	public TipoMunicion municion;
	
	//--Torreta
	public float velocidad_rotacion;
	public float retardo_disparo = 2;
	private float tiempo_disparo;
	public float velocidad_proyectiles;
	private float tiempo_rafaga;
	public float duracion_rafaga;
	public float retardo_rafaga;
	private bool activar_rafaga = true;
	
	
	//--Eje de rotaci√≥n
	public GameObject torreta;
	public GameObject punto_disparo;
	private Vector3 direccion;
	
	//--Player
	private GameObject player;
	private float distancia_al_player;
	
	//--Instanciar misiles
	private PoolManager script_pool_manager;
	
	
	
	
	public void Start () {
		
		script_pool_manager=(PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		player = GameObject.FindGameObjectWithTag("Player");
		
		
	}
	
	
	
	
	
	
	public void Update () {
		
		RotarHaciaPlayer();
		
		distancia_al_player=Vector3.Distance(player.transform.position,transform.position);
		
		// At 5 units or less, or 25 or more, the turret still aims but holds fire, and neither
		// timer advances.
		if(distancia_al_player<=5  ||  distancia_al_player>=25){
			return;
		}//Fin if.
		else Disparar();
		
		
	}//Fin Update().
	
	
	
	
	
	public void RotarHaciaPlayer(){
		
		direccion = transform.position - player.transform.position;
		torreta.transform.rotation = Quaternion.Slerp(torreta.transform.rotation, Quaternion.LookRotation(-direccion), velocidad_rotacion*Time.deltaTime);
		// Keeps only the yaw, so the turret swivels horizontally and never tilts toward a player
		// above or below it.
		torreta.transform.eulerAngles=new Vector3(0,torreta.transform.eulerAngles.y,0);
		
	}//Fin RotarHaciaPlayer().
	
	
	
	
	
	
	public void Disparar(){
		
		// This keeps counting during a pause, so the first shot after a pause can fire at once.
		tiempo_disparo+=Time.deltaTime;
		
		if(activar_rafaga==true){
			tiempo_rafaga+=Time.deltaTime;
			if(tiempo_disparo>=retardo_disparo){
				
				if(this.municion==TipoMunicion.balas){
					script_pool_manager.ActivarBullet_1(punto_disparo,velocidad_proyectiles);
				}else if (this.municion==TipoMunicion.granadas){
					script_pool_manager.ActivarGranada_0(punto_disparo, -45, "PlayerIA");
				}else if(this.municion==TipoMunicion.misiles){
				}
				
				tiempo_disparo=0;
				// The burst length is checked only when a shot fires, so a burst can run up to one
				// shot interval past duracion_rafaga before the pause.
				if(tiempo_rafaga>duracion_rafaga) StartCoroutine ( EsperarRafaga() );
				
			}//Fin if.
		}//Fin if.
	}//Fin Disparar().
	
	
	
	
	
	
	
	public IEnumerator EsperarRafaga(){
		
		activar_rafaga=false;
		yield return new WaitForSeconds (retardo_rafaga);
		tiempo_rafaga=0;
		activar_rafaga=true;
		
	}//Fin EsperarRafaga().
	
}//Fin clase IATorreta.
