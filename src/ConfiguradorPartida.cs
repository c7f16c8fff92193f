/*
 * Chooses the background clip by loaded scene name in Awake and plays it in Start, once the clip
 * is set.
 */
using UnityEngine;

[System.Serializable]
public class ConfiguradorPartida : MonoBehaviour {
	
	public AudioClip[] array_clips_musica_escena;
	public AudioSource musica_escena;
	
	
	public void Awake () {
		
		// Escena_0 to 2 take clip 0, 3 and 4 take clip 1, 5 and 6 take clip 2; other scenes keep
		// the assigned clip.
		if(Application.loadedLevelName =="Escena_0" || Application.loadedLevelName =="Escena_1" || Application.loadedLevelName =="Escena_2") musica_escena.clip=array_clips_musica_escena[0];
		else if(Application.loadedLevelName =="Escena_3" || Application.loadedLevelName =="Escena_4")  musica_escena.clip=array_clips_musica_escena[1];
		else if(Application.loadedLevelName =="Escena_5" || Application.loadedLevelName =="Escena_6")  musica_escena.clip=array_clips_musica_escena[2];
		
	}//Fin Awake ().
	
	
	
	public void Start () {
		
		musica_escena.Play();
		
	}//Fin Start ().

}//Fin clase.
