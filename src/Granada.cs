/*
 * Spins a grenade on all three axes each frame; on a collision it asks the pool manager for an
 * explosion carrying its owner string, adds a ground decal when the hit object is tagged Base, and
 * resets itself through its Reset component.
 */
using UnityEngine;

[System.Serializable]
public class Granada : MonoBehaviour {
	private Reset script_reset;
	private PoolManager script_pool_manager;
	public GameObject decal;
	public string propietario;
	private bool granada_explotada;	
	
	public	virtual	void	SetPropietario(string p)	{
		propietario	=	p;
	}
	
	public	virtual	void	Awake()	{
		script_pool_manager	=	(GameObject.Find("PoolManager").GetComponent(typeof(PoolManager)) as PoolManager);
		script_reset	=	(GetComponent(typeof(Reset)) as Reset);
	}

	public	virtual	void	Update()	{
		transform.Rotate(Vector3.right*50*Time.deltaTime);
		transform.Rotate(Vector3.up*50*Time.deltaTime);
		transform.Rotate(Vector3.forward*50*Time.deltaTime);
	}
	
	public	virtual	void	OnEnable()	{
		granada_explotada=false;
	}
	
	public	virtual	void	OnCollisionEnter(Collision collision)	{
	granada_explotada=true;
	
		// Explosion uses the owner string to pick which tags it damages.
		script_pool_manager.ActivarExplosion(collision.contacts[0].point,propietario);
		
		if(collision.gameObject.tag=="Base") //Si colisiona con el suelo...
			script_pool_manager.ActivarDecallGranada(collision.contacts[0].point);
		
		script_reset.Resetear();
	}
}
