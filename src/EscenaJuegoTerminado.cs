using UnityEngine;

[System.Serializable]
public class EscenaJuegoTerminado : MonoBehaviour {
	
	//--Texto de entrada.
	public GUIText tocar_pantalla;
	//--Texto de salida.
	public GUIText mensaje_juego_terminado;
	
	
	private Vector2 input_position;
	private bool pantalla_pulsada;
		
	
	
	public void Start () {
		AjustarGUI();
	}//Fin Start().
	
	
	public void AjustarGUI (){
		mensaje_juego_terminado.text=TextoJuego.mensaje_juego_terminado;
		tocar_pantalla.text = TextoJuego.comenzar_nueva_partida;
		
	}//Fin AjustarGUI().
	
	
	
	public void Update () {
		
		//--Eventos touch.
		for( int i = 0 ; i < Input.touchCount ; i++ ){
			
			if( Input.GetTouch(i).phase == TouchPhase.Began ){
				//-Boton de inicio.
				pantalla_pulsada=true;
			}//Fin if.
			
		}//Fin for.
		
		
		// A touch only marks the press. The reset and the scene load happen once no finger remains
		// on the screen.
		if(Input.touchCount==0 && pantalla_pulsada==true){
				
				pantalla_pulsada=false;
				// These are the same starting values that MenuInicio sets.
				VariablesGlobales.puntuacion=0;
				VariablesGlobales.vidas=3;
				VariablesGlobales.granadas=10;
				
				Application.LoadLevel("EscenaMenuInicio");
				
		}//Fin if.
		
	}//Fin Update().
	
}//Fin clase EscenaJuegoTerminado.
