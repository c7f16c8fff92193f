/*
 * On each enable, launches the object along its local forward axis at the speed last passed to
 * SetVelocidad.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {
	
	private float velocidad;
	private Vector3 direccion;
	
	public virtual void SetVelocidad(float vel) {
		velocidad = vel;
	}

	public virtual void OnEnable () {
		
		direccion = transform.TransformDirection(Vector3.forward);
		rigidbody.velocity = direccion * velocidad;
	}
}
