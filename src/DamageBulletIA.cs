/*
 * Handles trigger hits from enemy-fired bullets. A hit on an object tagged Player damages it
 * through its DamageManager, plays one of three impact sounds and shows blood. Any other contact
 * only shows shrapnel, and every branch ends with Resetear on this object's Reset component.
 */
using UnityEngine;

[System.Serializable]
public class DamageBulletIA : MonoBehaviour {
	
	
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
		
		// The target must carry a DamageManager, whose salud drops by damage.
		DamageManager script_damage_manager = (DamageManager)go.GetComponent(typeof(DamageManager));
		script_damage_manager.ApplyDamage(damage);
		
	}
	
	public virtual void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "Player"){
			
			
			CausarDamage(other.gameObject);
			// Gives an index from 0 to 2, because the integer overload excludes 3.
			int i = Random.Range(0,3);
			array_impactos[i].PlayOneShot(array_impactos[i].clip, 1);
			
			script_pool_manager.ActivarSangre_0(other.gameObject);
			
			script_reset.Resetear();
		}else{
			
			script_pool_manager.ActivarMetralla_1(this.transform.position, other.gameObject);
			script_reset.Resetear();
	
		}
		
		
		
	}
}
