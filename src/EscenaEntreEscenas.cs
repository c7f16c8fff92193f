using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaEntreEscenas : MonoBehaviour {
	
	
	//--Texto de salida.
	public GUIText guitext_texto_salida;
	
	//--Sonido de la escritura.
	private AudioSource efecto_sonido_tecla;
	
	//--Letras escritas progresivamente.
	public float retardo;
	
	//--Texto a mostrar.
	private string mensaje;
	
	//--Array iconos.
	public GameObject[] array_iconos_completados;
	
	//--Array de ubicaciones.
	public GameObject [] array_puntos_icono_mision_actual;
	
	//--Icono actual.
	public GameObject icono_mision_actual;
	
	
	
	
	
	/// <summary>
	/// array_puntos_icono_mision_actual needs an entry at index escena_siguiente for the current
	/// icon to be placed.
	/// </summary>
	public IEnumerator Start () {
		
		//--Recorre el array para activar los iconos completados.
		for(int i=0; i<array_iconos_completados.Length; i++){
			
			// Icons for every earlier phase are shown. For example, escena_siguiente 2 shows icons
			// 0 and 1.
			if( i <= VariablesGlobales.escena_siguiente-1 ){
				 array_iconos_completados[i].SetActive(true);
			}//Fin if.
			
		}//Fin for.
		
		//-Desplaza el icono actual.
		icono_mision_actual.transform.position=array_puntos_icono_mision_actual[VariablesGlobales.escena_siguiente].transform.position;
		
		
		efecto_sonido_tecla = (AudioSource)GetComponent(typeof(AudioSource));
		yield return new WaitForSeconds (1);
		EstablecerTexto();
		StartCoroutine(EfectoEscrituraProgresiva(mensaje));
		
	}//Fin Start().
	
	
	
	
	
	
	
	public void CargarSiguienteEscena(){
		// Values 0 to 5 load Escena_0 to Escena_5, and anything above 5 calls JuegoTerminado.
		if (VariablesGlobales.escena_siguiente>5){JuegoTerminado();
		}else Application.LoadLevel("Escena_"+VariablesGlobales.escena_siguiente);
		
	}//Fin CargarSiguienteEscena.
	
	
	
	public void JuegoTerminado(){
		
		Application.LoadLevel("EscenaJuegoTerminado");
		
	}//Fin JuegoTerminado.
	
	
	
	
	
	
	public IEnumerator EfectoEscrituraProgresiva(string texto) {
		
		// Each character waits retardo before it appears. "Fase III" has 8 characters, so with
		// retardo 0.1 it takes 0.8 s, then 1.5 s more before the next scene.
		for(int i = 0; i < texto.Length; i++){
			yield return new WaitForSeconds(retardo);
			guitext_texto_salida.text += texto.Substring(i,1);
			efecto_sonido_tecla.PlayOneShot(efecto_sonido_tecla.clip);
		}//Fin for.
		
		yield return new WaitForSeconds (1.5f);
		CargarSiguienteEscena();
		
		
	}//Fin EfectoEscrituraProgresiva().
	
	
	
	
	
	public void EstablecerTexto(){
		
		if(VariablesGlobales.escena_siguiente == 0 )mensaje = TextoJuego.fase + " I";
		else if(VariablesGlobales.escena_siguiente == 1 )mensaje =TextoJuego.fase + " II";
		else if(VariablesGlobales.escena_siguiente == 2 )mensaje = TextoJuego.fase + " III";
		else if(VariablesGlobales.escena_siguiente == 3 )mensaje = TextoJuego.fase + " IV";
		else if(VariablesGlobales.escena_siguiente == 4 )mensaje = TextoJuego.fase + " V";
		else if(VariablesGlobales.escena_siguiente == 5 )mensaje = TextoJuego.fase + " VI";
		
		else if(VariablesGlobales.escena_siguiente == 6 )mensaje = "FINAL " + TextoJuego.fase;
		
	}//Fin EstablecerTexto().
	
}//Fin clase EscenaEntreEscenas.
