using UnityEngine;

[System.Serializable]
public class PoolManager : MonoBehaviour {
	
	//--Prefabs.
	public GameObject bullet_0;
	public GameObject bullet_1;
	public GameObject granada_0;
	public GameObject explosion;
	public GameObject decall_granada;
	public GameObject humo_explosion;
	public GameObject sangre_0;
	public GameObject metralla_1;
	
	//--Copias de cada prefab.
	public int cantidad_bullet_0 = 20;
	public int cantidad_bullet_1 = 20;
	public int cantidad_granada_0 = 5;
	public int cantidad_explosion = 5;
	public int cantidad_decall_granada = 5;
	public int cantidad_humo_explosion = 5;
	public int cantidad_sangre_0 = 5;
	public int cantidad_metralla_1 = 10;
	
	/// <summary>
	/// Launch speed for every grenade along its tilted forward; left at 0, grenades get no launch
	/// speed.
	/// </summary>
	public float velocidad_granadas;
	
	//--Pools, en el orden de los prefabs, y la siguiente copia de cada uno.
	private GameObject[][] pools;
	private int[] siguiente;
	
	
	
	public void Awake () {
		
		// The order here fixes the pool indices used below, from bullet_0 at 0 to metralla_1 at 7.
		// Both arrays must keep the same order.
		GameObject[] prefabs = {bullet_0, bullet_1, granada_0, explosion, decall_granada, humo_explosion, sangre_0, metralla_1};
		int[] cantidades = {cantidad_bullet_0, cantidad_bullet_1, cantidad_granada_0, cantidad_explosion, cantidad_decall_granada, cantidad_humo_explosion, cantidad_sangre_0, cantidad_metralla_1};
		pools = new GameObject[prefabs.Length][];
		siguiente = new int[prefabs.Length];
		
		for(int i=0; i<prefabs.Length; i++){
			// Each quantity must be at least 1, because an empty pool makes Siguiente fail on its
			// first call.
			pools[i] = new GameObject[cantidades[i]];
			for(int j=0; j<cantidades[i]; j++){
				pools[i][j] = (GameObject)Instantiate(prefabs[i], transform.position, transform.rotation);
				pools[i][j].SetActive(false);
			}//Fin for.
		}//Fin for.
		
	}//Fin Awake().
	
	
	
	/// <summary>
	/// Takes the next copy of a pool in turn (when all are out, the oldest is used again),
	/// deactivated and placed; the caller sets it up and activates it, so its OnEnable runs with the
	/// new settings.
	/// </summary>
	private GameObject Siguiente(int pool, Vector3 posicion, Quaternion rotacion){
		
		GameObject copia = pools[pool][siguiente[pool]];
		// Wraps round: with 20 copies, index 19 is followed by 0.
		siguiente[pool] = (siguiente[pool]+1) % pools[pool].Length;
		
		copia.SetActive(false);
		copia.transform.position = posicion;
		copia.transform.rotation = rotacion;
		return copia;
		
	}//Fin Siguiente().
	
	
	
	private void ActivarBullet(int pool, GameObject punto, float velocidad){
		
		// The speed is set while the copy is still inactive, so it is in place when
		// SetActive(true) enables the bullet.
		GameObject bullet = Siguiente(pool, punto.transform.position, punto.transform.rotation);
		((Bullet)bullet.GetComponent(typeof(Bullet))).SetVelocidad(velocidad);
		bullet.SetActive(true);
		
	}//Fin ActivarBullet().
	
	
	public void ActivarBullet_0(GameObject punto, float velocidad){ ActivarBullet(0, punto, velocidad); }
	
	public void ActivarBullet_1(GameObject punto, float velocidad){ ActivarBullet(1, punto, velocidad); }
	
	
	
	/// <summary>
	/// A negative angulo tilts the grenade upward from the point's rotation.
	/// </summary>
	public void ActivarGranada_0(GameObject punto, int angulo, string propietario){
		
		GameObject granada = Siguiente(2, punto.transform.position, punto.transform.rotation * Quaternion.Euler(angulo, 0, 0));
		((Granada)granada.GetComponent(typeof(Granada))).SetPropietario(propietario);
		granada.SetActive(true);
		((Rigidbody)granada.GetComponent(typeof(Rigidbody))).velocity = granada.transform.TransformDirection(Vector3.forward) * velocidad_granadas;
		
	}//Fin ActivarGranada_0().
	
	
	
	public void ActivarExplosion(Vector3 punto, string propietario){
		
		GameObject copia = Siguiente(3, punto, Quaternion.identity);
		((Explosion)copia.GetComponent(typeof(Explosion))).SetPropietario(propietario);
		copia.SetActive(true);
		
	}//Fin ActivarExplosion().
	
	
	public void ActivarDecallGranada(Vector3 punto){ Siguiente(4, punto, Quaternion.identity).SetActive(true); }
	
	public void ActivarHumoExplosion(Vector3 punto){ Siguiente(5, punto, Quaternion.identity).SetActive(true); }
	
	/// <summary>
	/// Only the target's position is used; the blood always gets the identity rotation.
	/// </summary>
	public void ActivarSangre_0(GameObject objetivo){ Siguiente(6, objetivo.transform.position, Quaternion.identity).SetActive(true); }
	
	public void ActivarMetralla_1(Vector3 punto, GameObject objetivo){ Siguiente(7, punto, Quaternion.identity).SetActive(true); }
	
}//Fin clase PoolManager.
