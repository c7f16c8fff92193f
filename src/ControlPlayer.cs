using UnityEngine;

/// <summary>
/// The player's control; DamageManager turns it off when the player dies.
/// </summary>
[System.Serializable]
public class ControlPlayer : MonoBehaviour {
	
}//Fin clase ControlPlayer.
