using UnityEngine;

[System.Serializable]
public class MusicaFondo : MonoBehaviour {
	
	public AudioClip sound_clip;
	
	private AudioSource sound_source;
	
	
	//--Asignaciones.
	public void Awake () {
		
		// The object survives scene loads. When a tagged copy already exists, the newer object
		// destroys itself, so only the first one keeps playing.
		DontDestroyOnLoad(gameObject);
		GameObject[] game_objects = GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo");
 		
		if(game_objects.Length>1)
			Destroy(gameObject);
		
		if(!GetComponent(typeof(AudioSource))) sound_source=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
		else sound_source=(AudioSource)GetComponent(typeof(AudioSource));

		
	}//Fin Awake().
	
	
	
	//--Bucle musica eterno	.
	public void Start () {

		sound_source.volume=0.5f;
		sound_source.clip = sound_clip;
		sound_source.loop=true;
		
		// The track is not restarted if it is already playing.
		if(!sound_source.isPlaying) sound_source.Play();
		
	}//Fin Start().
	
	
	
	//--Reproducción continua. Variable que indica cuando parar y continuar.
	public void Update () {
		
		// The music is muted rather than stopped, so it keeps its place.
		if(VariablesGlobales.reproducir_musica_menus==true) sound_source.mute=false;
		else sound_source.mute=true;
		
	}//Fin Update().

}//Fin clase.
