/*
 * Turns this object every frame so it faces the main camera.
 */
using UnityEngine;

[System.Serializable]
public class Flash : MonoBehaviour {
	public	virtual	void	Start()	{	}

	public	virtual	void	Update()	{
		transform.LookAt(Camera.main.transform);
	}
}
