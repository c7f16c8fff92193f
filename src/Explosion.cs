using UnityEngine;
using System.Collections;

[System.Serializable]
public class Explosion : MonoBehaviour {
	public bool efecto_humo;
	public float tiempo_aparicion_humo;//tiempo que transcurre desde que aparece la explosion hasta que aparece el humo
	public float damage;
	private PoolManager script_pool_manager;
	private float radio_explosion;
	private string propietario;

	public	virtual	void	SetPropietario(string	p)	{
		propietario	=	p;
	}

	public	virtual	void	Awake()	{
		script_pool_manager	=	(GameObject.Find("PoolManager").GetComponent(typeof(PoolManager)) as PoolManager);
	}

	/// <summary>
	/// Damage and radius are resolved here because pooled explosions are re-enabled per use, so
	/// SetPropietario must run before the object is activated or the previous owner's settings
	/// apply.
	/// </summary>
	public	virtual	void	OnEnable()	{
	//Dependiendo del propietario de la explosón se aplicará un daño o otro en las colisiones. El propietario es quien ha lanzado la explosión
	//El radio de explosión depende también del propietario
	if(propietario=="Player")
		radio_explosion=4.0f;
	else
		radio_explosion=2.0f;
	
	// A player blast reaches 4 units and an enemy one only 2, so the same damage value covers
	// twice the distance when the player causes it.
	Collider[] colliders=Physics.OverlapSphere(transform.position,radio_explosion);
	
	foreach(Collider collider in colliders)
	{
		// Any owner other than "Player" or "PlayerIA" hurts nothing; the explosion only shows and
		// leaves smoke.
		if(propietario=="Player") //Si el propietario es el player...
		{
			// Each listed tag must carry the matching damage component, or the cast yields null
			// and the call throws.
			if(collider.gameObject.tag=="PlayerIA")
			{
				(collider.gameObject.GetComponent(typeof(DamageManagerIA)) as DamageManagerIA).ApplyDamage(damage);
			}
			else if(collider.gameObject.tag=="HummerIA")	
			{	
				(collider.gameObject.GetComponent(typeof(DamageManagerIA)) as DamageManagerIA).ApplyDamage(damage);
			}
			else if(collider.gameObject.tag=="TanqueIA")	
			{
				(collider.gameObject.GetComponent(typeof(DamageManagerIA)) as DamageManagerIA).ApplyDamage(damage);
			}
			else if(collider.gameObject.tag=="TorretaIA")
			{
				(collider.gameObject.GetComponent(typeof(DamageManagerIA)) as DamageManagerIA).ApplyDamage(damage);
			}			
			else if(collider.gameObject.tag=="APCIA")
			{
				(collider.gameObject.GetComponent(typeof(DamageManagerIA)) as DamageManagerIA).ApplyDamage(damage);
			}
			else if(collider.gameObject.tag=="ValladoPrisioneros")
			{
				(collider.gameObject.GetComponent(typeof(DamageManagerObjetos)) as DamageManagerObjetos).ApplyDamage(damage);			
			}
			else if(collider.gameObject.tag=="CajaMunicionGranadas")
			{
				(collider.gameObject.GetComponent(typeof(DamageManagerObjetos)) as DamageManagerObjetos).ApplyDamage(damage);
			}
			else if(collider.gameObject.tag=="Mina")
			{
				(collider.gameObject.GetComponent(typeof(Mina)) as Mina).ActivarExplosionMina();
			}
		}
		else if(propietario=="PlayerIA")//Si el propietario es un enemigo...
		{
			// Enemy-owned blasts skip other enemies, so they never hurt each other.
			if(collider.gameObject.tag=="Player")
			{				
				(collider.gameObject.GetComponent(typeof(DamageManager)) as DamageManager).ApplyDamage(damage);
			}
		}
	}
	
	// Smoke runs as a coroutine so the delay does not hold up the damage pass; it stops if the
	// object is disabled first.
	if(efecto_humo)
		StartCoroutine(ActivarHumo());
	}

	public	virtual	IEnumerator	ActivarHumo()	{
		yield return	new	WaitForSeconds(tiempo_aparicion_humo);
		script_pool_manager.ActivarHumoExplosion(transform.position);
	}
}
