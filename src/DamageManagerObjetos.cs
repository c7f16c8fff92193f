using UnityEngine;

[System.Serializable]
public class DamageManagerObjetos : DamageManager {
	
	//--Lo que da al ser destruido: una caja de granadas, granadas; un vallado de prisioneros, power up.
	public int granadas;
	public int power_up;
	
	/// <summary>
	/// DamageManager calls this once, when salud first reaches 0.
	/// </summary>
	public override void Dead() {
		
		base.Dead();
		VariablesGlobales.granadas+=granadas;
		VariablesGlobales.power_up+=power_up;
		gameObject.SetActive(false);
		
	}//Fin Dead().
	
}//Fin clase DamageManagerObjetos.
