/*
 * Tracks an object's health and runs its death once, when health reaches zero. For a Player-tagged
 * object, death disables movement and firing, plays the death animation, then spends a life and
 * either restarts the scene or ends the game through GameLogic.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DamageManager : MonoBehaviour {
	
	private bool muerto;
	
	private PoolManager script_pool_manager;
	private CharacterController controller;
	
	public ControlPlayer script_control_player;
	public Disparo script_disparo;
	private GameLogic script_gamelogic;
	
	
	public int salud;

	public virtual void Awake () {
		
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		script_gamelogic = (GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		
	}
	
	public virtual void ApplyDamage(float damage) {
		
		salud = (int)(salud - damage);

		if(salud <= 0) {
			salud = 0;
			
			// Keeps further hits on a dead object from starting the death sequence again.
			if(!muerto)
				Dead();
			
			
		} 
	}
	
	public virtual void Dead() {
		muerto = true;
		if(gameObject.tag == "Player")
			StartCoroutine(ActivarAnimacionMuerte());
		
	}
	
	public virtual IEnumerator ActivarAnimacionMuerte () {

		
		
		script_control_player.enabled = false;
		script_disparo.enabled = false;
		controller.enabled = false;
		animation.Stop();
		animation.CrossFade("Daying_on_back");
		yield return new WaitForSeconds(animation.clip.length);
		
		
		// Lives are counted after the animation; with one life left, vidas drops to 0 and
		// FinalizarPartida runs instead of a restart.
		VariablesGlobales.vidas--;
		if(VariablesGlobales.vidas > 0)
			script_gamelogic.ReiniciarEscena();
		else {
			StartCoroutine(script_gamelogic.FinalizarPartida());
		}
		
		
		
	}
}
