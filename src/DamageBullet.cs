/*
 * Handles what a player-fired bullet does when its trigger touches something. It picks a reaction
 * by the other object's tag, deals damage through that object's damage component and spawns blood
 * or shrapnel from the shared PoolManager. It then calls Resetear on its own Reset component.
 * Awake must run first, since it finds the pool manager and three impact sounds by scene object
 * name.
 */
using UnityEngine;

[System.Serializable]
public class DamageBullet : MonoBehaviour {
	
	
	public int damage = 20;
	private Reset script_reset;
	private PoolManager script_pool_manager;
	
	private AudioSource[] array_impactos;
	
	public virtual void Awake () {
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		script_reset = (Reset)GetComponent(typeof(Reset));
		
		array_impactos = new AudioSource[] {(AudioSource)GameObject.Find("SonidoImpactoBullet_0").GetComponent(typeof(AudioSource)),
						  (AudioSource)GameObject.Find("SonidoImpactoBullet_1").GetComponent(typeof(AudioSource)),
						  (AudioSource)GameObject.Find("SonidoImpactoBullet_2").GetComponent(typeof(AudioSource))};
		
	}
	
	public virtual void CausarDamage(GameObject go){
		
		DamageManagerIA script_damage_manager = (DamageManagerIA)go.GetComponent(typeof(DamageManagerIA));
		script_damage_manager.ApplyDamage(damage);
		
	}
	
	public virtual void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "PlayerIA"){
			
			
			CausarDamage(other.gameObject);
			
			// The integer overload of Random.Range excludes its upper bound, so i is 0, 1 or 2,
			// one index for each impact sound.
			int i = Random.Range(0,3);
			array_impactos[i].PlayOneShot(array_impactos[i].clip, 1);
			
			script_pool_manager.ActivarSangre_0(other.gameObject);
			
			script_reset.Resetear();
		}
		else if(other.gameObject.tag == "TanqueIA" || other.gameObject.tag == "HummerIA" || other.gameObject.tag == "TorretaIA" || other.gameObject.tag == "APCIA"){
			
			CausarDamage(other.gameObject);
			script_pool_manager.ActivarMetralla_1(this.transform.position, other.gameObject);
			script_reset.Resetear();
		}
		else if(other.gameObject.tag == "ValladoPrisioneros" || other.gameObject.tag == "CajaMunicionGranadas"){
			
			DamageManagerObjetos script_damage = (DamageManagerObjetos)other.gameObject.GetComponent(typeof(DamageManagerObjetos));
			script_damage.ApplyDamage(damage);
			script_pool_manager.ActivarMetralla_1(this.transform.position, other.gameObject);
			script_reset.Resetear();
		}else{
			
			script_pool_manager.ActivarMetralla_1(this.transform.position, other.gameObject);
			script_reset.Resetear();
		}
	}
}
