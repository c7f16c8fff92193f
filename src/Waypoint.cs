/*
 * A node in a singly linked chain of waypoints. Each one points to the next and logs a warning in
 * Awake when it has no link. In the editor it draws that link green, or red when selected.
 */
using UnityEngine;

[System.Serializable]
public class Waypoint : MonoBehaviour {
	
	public Waypoint next;
	
	
	
	public void Awake () {
		
		if (!next)
			Debug.Log ("This waypoint is not connected, you need to set the next waypoint!", this);
		
	}//Fin Awake().
	
	
	
	public Waypoint ActivarSiguienteWaypoint(){
		
		return next;
		
	}//Fin ActivarSiguienteWaypoint().
	
	
	
	
	public void OnDrawGizmos () {
		
		if (next) {
			Gizmos.color = Color.green;
			Gizmos.DrawLine (transform.position, next.transform.position);
		}
		
	}//Fin OnDrawGizmos().
	
	
	
	
	
	public void OnDrawGizmosSelected () {
		
		if (next) {
			Gizmos.color = Color.red;
			Gizmos.DrawLine (transform.position, next.transform.position);
		}
		
	}//Fin OnDrawGizmosSelected().
	
	
}//Fin clase.
