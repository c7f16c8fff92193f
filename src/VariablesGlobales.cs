/*
 * Static state shared across scene loads: score, lives, grenades, next scene index, power-up and
 * the menu music flag.
 */
using UnityEngine;
using System;


[System.Serializable]
public class VariablesGlobales : MonoBehaviour {
	
	
	[NonSerialized]
	public static int puntuacion;
	
	public static int vidas=3;
	public static int granadas=10;
	
	public static int escena_siguiente;
	
	public static int power_up;
	
	public static bool reproducir_musica_menus=true;
	
}//Fin Clase Global.
