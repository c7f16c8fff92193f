using UnityEngine;

[System.Serializable]
public class DamageManagerIA : DamageManager {
	
	public int puntos;
	
	/// <summary>
	/// DamageManager calls this once, when salud first reaches 0.
	/// </summary>
	public override void Dead() {
		
		base.Dead();
		VariablesGlobales.puntuacion+=puntos;
		gameObject.SetActive(false);
		
	}//Fin Dead().
	
}//Fin clase DamageManagerIA.
