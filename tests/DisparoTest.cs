/*
 * Drives the player's Disparo through the scene Escena builds: touches on the fire and grenade
 * buttons, mouse buttons through ControlesPC, and one bullet taken straight from PoolManager.
 * Shots are counted as active bullets or grenades and as one-shots of the SonidoBullet source.
 * Each bullet's x tells which fire point it left from, since Jugador places the points one unit
 * apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DisparoTest : Escena {

	static Disparo Disparo() { return (Disparo)Jugador().GetComponent(typeof(Disparo)); }

	static int Sonidos(string nombre) { return ((AudioSource)GameObject.Find(nombre).GetComponent(typeof(AudioSource))).oneShots; }

	[Fact]
	public void HeldFireButtonShootsPooledBulletsFromTheFirePointsInTurn() {
		Fase();
		Disparo disparo = Disparo();
		Tocar(750, 50);
		Frames(1);
		Assert.True(disparo.GetDisparando() && disparo.flash.activeSelf);
		// With 0.1 s frames these ten frames make one second, and at fire_rate 0.25 four shots are
		// expected from the points at x 0, 1 and 2.
		Frames(9);
		Assert.Equal(new float[] { 1, 2, 0, 1 }, Activos<DamageBullet>().Select(b => b.transform.position.x));
		Assert.All(Activos<DamageBullet>(), b => Assert.Equal(30, b.rigidbody.velocity.z));
		Assert.Equal(4, Sonidos("SonidoBullet"));
		Soltar();
		Frames(1);
		Assert.False(disparo.GetDisparando() || disparo.flash.activeSelf);
	}

	/// <summary>
	/// With power_up 1 the normal points at x 0 to 2 are still used; from 2 the power-up points at
	/// x 10 to 12 take over, and at 3 the faster rate of 0.15 gives a fifth shot in the same
	/// second.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 4)]
	[InlineData(2, 10, 4)]
	[InlineData(3, 10, 5)]
	public void PowerUpSwitchesToItsFirePointsThenToItsFireRate(int power_up, float primer_punto, int disparos) {
		Fase();
		VariablesGlobales.power_up = power_up;
		Disparo();
		Tocar(750, 50);
		Frames(10);
		DamageBullet[] bullets = Activos<DamageBullet>();
		Assert.Equal(disparos, bullets.Length);
		Assert.All(bullets, b => Assert.InRange(b.transform.position.x, primer_punto, primer_punto + 2));
	}

	[Fact]
	public void GrenadeButtonThrowsOneGrenadeAPressWhileGrenadesLast() {
		Fase();
		Disparo disparo = Disparo();
		VariablesGlobales.granadas = 2;
		for (int pulsacion = 0; pulsacion < 2; pulsacion++) {
			Tocar(650, 50);
			Frames(3);
			Soltar();
			Frames(1);
		}
		Assert.Equal(0, VariablesGlobales.granadas);
		Tocar(650, 50);
		Frames(1);
		Assert.False(disparo.GetDisparando());
		Granada[] granadas = Activos<Granada>();
		Assert.Equal(2, granadas.Length);
		Assert.All(granadas, g => Assert.Equal("Player", g.propietario));
		Assert.True(granadas[0].rigidbody.velocity.y > 0);
	}

	[Fact]
	public void MouseLeftButtonFiresAndRightButtonThrowsAGrenade() {
		Fase();
		Disparo disparo = Disparo();
		Frames(1);
		Input.mouseButtonsHeld.Add(0);
		disparo.ControlesPC();
		Assert.True(disparo.GetDisparando() && disparo.flash.activeSelf);
		Assert.Single(Activos<DamageBullet>());
		Input.mouseButtonsHeld.Clear();
		Input.mouseButtonsPressed.Add(1);
		disparo.ControlesPC();
		Assert.Single(Activos<Granada>());
		Assert.Equal(9, VariablesGlobales.granadas);
	}

	[Fact]
	public void BulletMovesForwardAtTheSpeedSetBeforeActivation() {
		PoolManager pool = Fase();
		GameObject punto = new GameObject("PuntoDisparo") { transform = { rotation = Quaternion.Euler(0, 90, 0) } };
		pool.ActivarBullet_1(punto, 20);
		// A 90 degree turn about y carries forward (0, 0, 1) to (1, 0, 0), so speed 20 gives (20,
		// 0, 0); the tolerance allows for float error in the quaternion.
		Assert.InRange(Vector3.Distance(new Vector3(20, 0, 0), Activos<Bullet>()[0].rigidbody.velocity), 0, 0.001f);
	}
}
