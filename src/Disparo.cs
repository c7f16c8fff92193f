using UnityEngine;

[System.Serializable]
public class Disparo : MonoBehaviour {
	
	private GameObject[] puntos_disparo;
	public GameObject[] puntos_disparo_normales;
	public GameObject[] puntos_disparo_power_up;
	private GameObject punto_disparo_actual;
	
	public GameObject punto_disparo_granadas;
	
	public float velocidad_proyectiles;
	private GUITexture boton_disparo_0;
	private GUITexture boton_disparo_1;
	private bool boton_disparo_0_pulsado;
	private bool boton_disparo_1_pulsado;
	
	private bool lanzando_granada;
	
	public float fire_rate; //frecuencia de disparo (raffaga);
	public float fire_rate_power_up; //frecuencia de disparo (raffaga);
	private float next_fire_time;
	private float flash_rate;
	private float next_flash_time;
	public GameObject flash;
	
	private AudioSource sonido_bullet;
	private PoolManager script_pool_manager;
	private bool puntos_disparo_power_up_activado;
	
	
	private bool disparando;
	
	/// <summary>
	/// True on frames when a shot or grenade input was acted on.
	/// </summary>
	public virtual bool GetDisparando(){
		
		return disparando;
	}
	
	public virtual void Awake() {
		boton_disparo_0 = (GUITexture)GameObject.Find("BotonDisparo").GetComponent(typeof(GUITexture)); 
		boton_disparo_1 = (GUITexture)GameObject.Find("BotonDisparoGranadas").GetComponent(typeof(GUITexture));
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		sonido_bullet = (AudioSource)GameObject.Find("SonidoBullet").GetComponent(typeof(AudioSource));
		// Both arrays of fire points need at least three entries, because AlternarPuntosDisparo
		// reads indices 0 to 2.
		punto_disparo_actual = puntos_disparo_normales[0];

	}
	
	public virtual void Start () {
		flash.SetActive(false);
		// The flash lasts a quarter of the fire interval, so a fire_rate of 0.2 gives 0.05 s. It
		// is set only once, here.
		flash_rate = fire_rate / 4;
	}
	
	public virtual void OnDisable () {
		
		// The flash is hidden here because a disabled Update can no longer turn it off.
		flash.SetActive(false);
	}
	
	public virtual void Update () {
		
		ControlesTouch();
	}
	
	
	public virtual void ControlesTouch(){
		
		if(Time.time > next_flash_time)
			flash.SetActive(false);
		
		/*we need to find out if the touch is over one of the bottons. We will store these result 
		in a seperate variables for later reuse later in 
		the script*/
		for(int i = 0; i < Input.touchCount; ++i){
			
			// Any touch on a button sets its flag. If both buttons are held, firing wins because
			// it is checked first below.
			if(boton_disparo_0.HitTest(Input.GetTouch(i).position)){
			
				 boton_disparo_0_pulsado = true;
			}
			else if(boton_disparo_1.HitTest(Input.GetTouch(i).position)){
			
				 boton_disparo_1_pulsado = true;
			}
		}
		
		// The grenade lock clears only when the grenade button is no longer touched, so each press
		// throws one grenade.
		if(Input.touchCount == 0 || !boton_disparo_1_pulsado) {
			lanzando_granada = false;
		}
		
		
		if(boton_disparo_0_pulsado == true){
			
			disparando = true;
			
			if(Time.time > next_flash_time) next_flash_time = flash_rate + Time.time;
			
			// Shots are limited by next_fire_time; a power_up level above 2 switches to
			// fire_rate_power_up.
			if(Time.time > next_fire_time){
				
				AlternarPuntosDisparo();
				
				flash.SetActive(true);
				
				sonido_bullet.PlayOneShot(sonido_bullet.clip,1);
				
				script_pool_manager.ActivarBullet_0(punto_disparo_actual, velocidad_proyectiles);
				
				if(VariablesGlobales.power_up > 2)
					next_fire_time = Time.time + fire_rate_power_up;
				else
					next_fire_time = Time.time + fire_rate;
				
				
			}
		} else if (boton_disparo_1_pulsado == true && lanzando_granada == false && VariablesGlobales.granadas > 0) {
			
			disparando = true;
			lanzando_granada = true;
			
			script_pool_manager.ActivarGranada_0(punto_disparo_granadas, -35, "Player");
			VariablesGlobales.granadas--;
			
		} else {
			disparando = false;
		}
		// The flags are cleared every frame, so they reflect only the current touches.
		boton_disparo_0_pulsado = false;
		boton_disparo_1_pulsado = false;
	}
	
	public virtual void ControlesPC(){
		
		if(Time.time > next_flash_time)
			flash.SetActive(false);
		
		if(Input.GetMouseButton(0) == true){
			
			disparando = true;
		
			if(Time.time > next_flash_time) next_flash_time = flash_rate + Time.time;
			
			if(Time.time > next_fire_time){
				
				AlternarPuntosDisparo();

				flash.SetActive(true);
				
				sonido_bullet.PlayOneShot(sonido_bullet.clip,1);
				
				script_pool_manager.ActivarBullet_0(punto_disparo_actual, velocidad_proyectiles);
				
				if(VariablesGlobales.power_up > 2)
					next_fire_time = Time.time + fire_rate_power_up;
				else
					next_fire_time = Time.time + fire_rate;
				
				
			}
		}
		else if(Input.GetMouseButtonDown(1) == true && VariablesGlobales.granadas > 0){
			
			disparando = true;
			VariablesGlobales.granadas--;
			script_pool_manager.ActivarGranada_0(punto_disparo_granadas, -35, "Player");
		} else {
			disparando = false;
		}
	}
	
	public virtual void AlternarPuntosDisparo(){
		
		//Función llamada para cambiar a los puntos de disparo o a los puntos de disparo del power-up
		
		if(VariablesGlobales.power_up > 1 && puntos_disparo_power_up_activado == false){
			puntos_disparo_power_up_activado = true;
			puntos_disparo = puntos_disparo_power_up;
			punto_disparo_actual = puntos_disparo_power_up[0]; //inicializar punto_disparo_actual con el primero de los puntos de disparo actuales
		}
		else if(puntos_disparo_power_up_activado == false) {
			puntos_disparo = puntos_disparo_normales;
		}
		// The points cycle 0, 1, 2, 0. A point not found in the current array is left unchanged.
		// The first power-up shot comes from index 1, because index 0 is advanced right away.
		if(punto_disparo_actual == puntos_disparo[0]){
			 punto_disparo_actual = puntos_disparo[1]; // si el disparo izquierdo ha sido el último, disparar el de encima
		}
		else if(punto_disparo_actual == puntos_disparo[1]){
			punto_disparo_actual = puntos_disparo[2]; // si el disparo central ha sido el último, disparar el de la derecha
		}
		else if(punto_disparo_actual == puntos_disparo[2]){
			punto_disparo_actual = puntos_disparo[0]; // si el disparo derecho ha sido el último, disparar el de en medio
		}	
		
	}
}
