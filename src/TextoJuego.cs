/*
 * Holds the game's interface strings as static fields, each taken from a two-entry array where
 * index 0 is Spanish and index 1 is English. The fields start with the Spanish entries.
 * EstablecerIdioma switches them all to match the system language, so any code that reads them
 * without that call gets Spanish.
 */
using UnityEngine;

[System.Serializable]
public class TextoJuego : MonoBehaviour {
	
	public static int indice_idioma;
	
	//---------------------------------
	//---------- ARRAYS --------------
	//--------------------------------
	
	//--Comenzar Partida
	public static string [] array_comenzar_partida={"Comenzar Partida", "Start game"};
	//--Comenzar nueva Partida
	public static string [] array_comenzar_nueva_partida={"Comenzar nueva partida", "Start new game"};
	//--Politica de privacidad
	public static string [] array_politica_de_privacidad={"Politica de privacidad", "Privacy policy"};
	//--Fase
	public static string[] array_fase = {"Fase", "Phase"};
	//--Mensaje juego terminado 
	public static string [] array_mensaje_juego_terminado={"Enhorabuena\nHas finalizado el juego con exito", "Congratulations.\nYou have successfully completed the game"};
	
	
	
	
	//--------------------------------
	//---------- VARIABLES ----------
	//--------------------------------
		//--Comenzar Partida
	public static string comenzar_partida=array_comenzar_partida[0];
	//--Comenzar nueva Partida
	public static string comenzar_nueva_partida=array_comenzar_nueva_partida[0];
	//--Politica de privacidad
	public static string politica_de_privacidad=array_politica_de_privacidad[0];
	//--Fase
	public static string fase=array_fase[0];
	//--Mensaje juego terminado
	public static string mensaje_juego_terminado=array_mensaje_juego_terminado[0];
	
	
	
	//--Establecer idioma.
	public static void EstablecerIdioma () {
		
		// Any system language other than Spanish selects index 1, English.
		if(Application.systemLanguage == SystemLanguage.Spanish){
			indice_idioma=0;
		}else indice_idioma=1;
		
		// Each field holds its own string, so all must be copied again here; a new string needs an
		// entry in its array and a line in this list.
		comenzar_partida=array_comenzar_partida[indice_idioma];
		comenzar_nueva_partida=array_comenzar_nueva_partida[indice_idioma];
		politica_de_privacidad=array_politica_de_privacidad[indice_idioma];
		fase=array_fase[indice_idioma];
		mensaje_juego_terminado=array_mensaje_juego_terminado[indice_idioma];
		
	}//Fin function EstablecerIdioma.
	
}//Fin class TextoJuego.
