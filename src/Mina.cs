/*
 * Mine that spawns an enemy-owned explosion and a decal at its explosion point, then deactivates
 * itself, when the player enters its trigger or another explosion calls it.
 */
using UnityEngine;

[System.Serializable]
public class Mina : MonoBehaviour {
	private PoolManager script_pool_manager;
	public GameObject punto_explosion_mina;
	
	public	virtual	void	Awake()	{
		script_pool_manager	=	(GameObject.Find("PoolManager").GetComponent(typeof(PoolManager)) as PoolManager);
	}
	
	public	virtual	void	OnTriggerEnter(Collider other)	{
		//Solo colisiona con el player
		if(other.gameObject.tag=="Player")
		{
			ActivarExplosionMina();
		}
	}
	
	public	virtual	void	ActivarExplosionMina()	{
		// Owner PlayerIA makes the explosion damage only Player-tagged objects.
		script_pool_manager.ActivarExplosion(punto_explosion_mina.transform.position,"PlayerIA");
		script_pool_manager.ActivarDecallGranada(punto_explosion_mina.transform.position);
		gameObject.SetActive(false);//desactivamos para que ya no haga nada más
	}
}
