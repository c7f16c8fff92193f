/*
 * Reads the Horizontal and Vertical axes and the left mouse button once per Update and returns
 * them through getters, so other scripts read values cached for that frame.
 */
using UnityEngine;

[System.Serializable]
public class InputManager : MonoBehaviour {
	
	private float input_eje_horizontal;
	private float input_eje_vertical;
	
	private bool input_boton_disparo;
	
	
	
	//--Getters.
	public float GetInputEjeHorizontal(){return input_eje_horizontal;}
	public float GetInputEjeVertical(){return input_eje_vertical;}
	public bool GetInputBotonDisparo(){return input_boton_disparo;}
	
	
	public void Update () {
		
		input_eje_horizontal=Input.GetAxis("Horizontal");
		input_eje_vertical=Input.GetAxis("Vertical");
		input_boton_disparo=Input.GetMouseButton(0);
		
	}//Fin Update().
	
}//Fin clase InputManager.
