using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour {
	
	/// <summary>
	/// Deactivating the object hands it back to its pool in PoolManager.
	/// </summary>
	public virtual void Resetear() {
		
		gameObject.SetActive(false);
		
	}//Fin Resetear().
	
}//Fin clase Reset.
