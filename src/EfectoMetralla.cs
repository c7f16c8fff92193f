/*
 * Each time the object is enabled, it instantiates five copies of the metralla prefab around its
 * position. Each copy gets its own random, uniform, whole-number scale.
 */
using UnityEngine;

[System.Serializable]
public class EfectoMetralla : MonoBehaviour {
	
	public GameObject metralla;
	
	private GameObject[] array_metralla;
	
	[Range(1,10)]	public float max_size_metralla;
	
	//La escala aplicable a la metralla será random
	
	public virtual void OnEnable () {
		
		// Offsets of 0.5 on two or three axes spread the copies around the current position. All
		// copies share this object's rotation, and a new set is created on every enable.
		array_metralla = new GameObject[] {(GameObject)Instantiate(metralla,new Vector3(transform.position.x + 0.5f, transform.position.y + 0.5f, transform.position.z + 0.5f),transform.rotation), 
						  (GameObject)Instantiate(metralla,new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z + 0.5f),transform.rotation),
						  (GameObject)Instantiate(metralla,new Vector3(transform.position.x + 0.5f, transform.position.y, transform.position.z + 0.5f),transform.rotation),
						  (GameObject)Instantiate(metralla,new Vector3(transform.position.x + 0.5f, transform.position.y + 0.5f, transform.position.z),transform.rotation),
						  (GameObject)Instantiate(metralla,new Vector3(transform.position.x, transform.position.y, transform.position.z),transform.rotation)};
		
		// The float overload of Random.Range returns 1 up to max_size_metralla, and the cast
		// truncates. With max_size_metralla at 4, the scale is 1, 2 or 3, and 4 only on an exact
		// draw of the maximum.
		int size = (int)Random.Range(1,max_size_metralla);
		
		array_metralla[0].transform.localScale = new Vector3(size, size, size);
		
		size = (int)Random.Range(1,max_size_metralla);
		
		array_metralla[1].transform.localScale = new Vector3(size, size, size);
		
		size = (int)Random.Range(1,max_size_metralla);
		
		array_metralla[2].transform.localScale = new Vector3(size, size, size);
		
		size = (int)Random.Range(1,max_size_metralla);
		
		array_metralla[3].transform.localScale = new Vector3(size, size, size);

		size = (int)Random.Range(1,max_size_metralla);
		
		array_metralla[4].transform.localScale = new Vector3(size, size, size);
    }
    
}
