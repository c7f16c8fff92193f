using UnityEngine;

[System.Serializable]
public class MenuInicio : MonoBehaviour {
	
	//--Texto de entrada.
	public GUIText tocar_pantalla;
	
	//--Texto o elemento GUI para abrir la política de privacidad
	private Vector2 input_position;
	private bool pantalla_pulsada;
	private bool guitext_politica_privacidad_pulsado;
	
	public GUIText guitext_politica_privacidad;
	
	/// <summary>
	/// The language must be set in Awake, before AjustarGUI in Start reads the texts.
	/// </summary>
	public void Awake () {
		
		TextoJuego.EstablecerIdioma();
		
	}//Fin Awake();
	
	
	
	public void Start () {
		AjustarGUI();
		VariablesGlobales.power_up=0;
	}//Fin Start().
	
	
	public void AjustarGUI () {
		
		tocar_pantalla.text=TextoJuego.comenzar_partida;
		guitext_politica_privacidad.text=TextoJuego.politica_de_privacidad;
		
	}//Fin AjustarGUI().
	
	
	
	public void Update () {
		
		//--Eventos touch.
		for( int i = 0 ; i < Input.touchCount ; i++ ){
			
			if( Input.GetTouch(i).phase == TouchPhase.Began ){
				
				//-Boton de politica de privacidad.
				input_position= Input.GetTouch(i).position;
				
				// A touch on the privacy text opens the policy, and any other touch starts the
				// game.
				if(guitext_politica_privacidad.HitTest(input_position))
					guitext_politica_privacidad_pulsado=true;
				else
					pantalla_pulsada=true;							
			}//Fin if.
			
		}//Fin for.
		
		
		// This is checked first. If both flags were set, the policy opens now and the game starts
		// on the next frame with no touches.
		if(Input.touchCount==0 && guitext_politica_privacidad_pulsado==true){
				
				guitext_politica_privacidad_pulsado=false;
				
				Application.OpenURL("http://www.weltario.com/politica-de-privacidad-apps.php");
				
				
				
		}else if(Input.touchCount==0 && pantalla_pulsada==true ){
				
				pantalla_pulsada=false;
				tocar_pantalla.text ="Cargando";
				
				VariablesGlobales.puntuacion=0;
				VariablesGlobales.vidas=3;
				VariablesGlobales.granadas=10;
				// Phase 0 is shown as "I" on the briefing screen.
				VariablesGlobales.escena_siguiente=0;
				
				Application.LoadLevel("EscenaEntreEscenas");
				
		}//Fin if.
		
	}//Fin Update().
	
}//Fin clase MenuInicio.
