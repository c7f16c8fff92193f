using UnityEngine;

[System.Serializable]
public class ControlCamara : MonoBehaviour {
	
	//--Player.
	private GameObject player;
	
	//--Punto de retorno.
	private float punto_z_sin_retorno;
	private float punto_x_sin_retorno;
	
	//--Desplazar camara transversal.
	private float distancia_lateral_relativa_camara=5;
	
	//--Para mover eje z.
	private bool mover_eje_z=true;
	private bool desvio_0_realizado;
	
	public void Start () {
		
		player = GameObject.Find("Player");
		
		// The camera only follows the player forward from this z and never goes back.
		punto_z_sin_retorno = player.transform.position.z;
		punto_x_sin_retorno = player.transform.position.x;
		Vector3 posicion_inicial = transform.position;
		posicion_inicial.z = player.transform.position.z;
		transform.position = posicion_inicial;
		
	}//Fin Start().
	
	
	
	public void LateUpdate () {
		
		// Once the camera's z reaches 200 it stops moving altogether.
		if( transform.position.z < 200){
			
			//--FASE IV - INICIO DESVIO LATERAL.
			if(Application.loadedLevelName == "Escena_4" && !desvio_0_realizado){
				
				// In Escena_4, from z -116 until the camera's x reaches 50, z tracking pauses and
				// the camera follows the player sideways.
				if( transform.position.z > -116){
					
					//--Paramos eje z.
					mover_eje_z=false;
						
					if( player.transform.position.x >= punto_x_sin_retorno ){
						// A factor of 2 * deltaTime at 60 fps moves about 3.3% of the gap each
						// frame.
						float posicion_actual_x = Mathf.Lerp(transform.position.x, player.transform.position.x + distancia_lateral_relativa_camara, 2 * Time.deltaTime);
						Vector3 posicion_camara_x = transform.position;
						posicion_camara_x.x = posicion_actual_x;
						transform.position = posicion_camara_x;
					
						// The threshold stays 5 behind the camera's x, so the camera never moves
						// left.
						punto_x_sin_retorno=transform.position.x - distancia_lateral_relativa_camara;
					}//Fin if.
					
					
					//--Cuando nos desviamos 50 de la vuelta al eje z.
					if( transform.position.x >= 50){
						desvio_0_realizado=true;
						mover_eje_z=true;
					}//Fin if.
					
					
				}//Fin if.
			}//Fin if.
			
			//----------------------------
			//--Desplazar el eje z.
			if( mover_eje_z==true){
			
			// A player behind the last camera z is ignored, so the camera never retreats.
			if( player.transform.position.z < punto_z_sin_retorno )return;
			else{
				float posicion_actual = Mathf.Lerp(transform.position.z, player.transform.position.z, 2 * Time.deltaTime);
				Vector3 posicion_camara_z = transform.position;
				posicion_camara_z.z = posicion_actual;
				transform.position = posicion_camara_z;
				
				punto_z_sin_retorno=transform.position.z;
			}//Fin if.
			}//Fin if.
		}//Fin if.
	
	}//Fin LateUpdate ().
	
}//Fin clase ControlCamara.
