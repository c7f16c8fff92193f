using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameLogic : MonoBehaviour {

	//--GUIs.
	public GameObject mensaje_final;
	public GameObject mensaje_gameover;
	
	/// <summary>
	/// These flags live on this instance, so Awake sets them from the score: a threshold passed
	/// before the scene started was rewarded already.
	/// </summary>
	private bool vida_extra_1_conseguida=false;
	private bool vida_extra_2_conseguida=false;
	
	//-Paramos musica.
	public void Awake () {
		
		vida_extra_1_conseguida=VariablesGlobales.puntuacion>9999;
		vida_extra_2_conseguida=VariablesGlobales.puntuacion>19999;
		
		// Gameplay mutes the persistent menu music, and the scene changes below turn it back on.
		VariablesGlobales.reproducir_musica_menus=false;
		
	}//Fin Awake ().

	
	public IEnumerator FinalizarPartida() {
		
		//--Apagar power up.
		VariablesGlobales.power_up=0;
		
		//--Mostrar GUI.
		mensaje_gameover.SetActive(true);
		
		// The game-over message stays up for 4 s before the next scene loads.
		yield return new WaitForSeconds (4);
		
		VariablesGlobales.reproducir_musica_menus=true;
		
		Application.LoadLevel("EscenaIntermediaIntersticial");
		
	}//Fin FinalizarPartida().
	
	
	
	public void ReiniciarEscena() {
		
		//--Apagar power up.
		VariablesGlobales.power_up=0;
		
		Application.LoadLevel(Application.loadedLevel);
		
	}//Fin ReiniciarEscena().
	
	
	public void CargarSiguienteEscena() {
		
		//--Sumar 1 a parada siguiente.
		VariablesGlobales.escena_siguiente++;
		VariablesGlobales.reproducir_musica_menus=true;
		Application.LoadLevel("EscenaEntreEscenas");
		
		
		
	}//Fin CargarSiguienteEscena().
	

	//--Vida extra.
	public void Update () {
		
		// Above 9999 and above 19999 points one life each is given. If the score passes both at
		// once, the second life comes on the next frame.
		if(VariablesGlobales.puntuacion>9999 && vida_extra_1_conseguida==false){
			vida_extra_1_conseguida=true;
			VariablesGlobales.vidas++;
		}else if(VariablesGlobales.puntuacion>19999 && vida_extra_2_conseguida==false){
			vida_extra_2_conseguida=true;
			VariablesGlobales.vidas++;
		}//Fin if.
		
	}//Fin Update().
	
}//Fin Clase GameLogic.
