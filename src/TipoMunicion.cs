/// <summary>
/// A turret's ammunition; in the tests misiles fire neither bullets nor grenades.
/// </summary>
public enum TipoMunicion {
	balas,
	granadas,
	misiles
}//Fin enum TipoMunicion.
