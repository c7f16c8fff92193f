using System.Linq;
using UnityEngine;
using Xunit;

public class ImpactosTest : Escena {

	/// <summary>
	/// Only its transform is read: at the origin and unrotated, so shots start at 0 and head along
	/// z.
	/// </summary>
	static readonly GameObject punto = new GameObject("PuntoDisparo");

	static int Impactos() {
		// Sums all three sources, whichever of them a hit plays.
		return Enumerable.Range(0, 3).Sum(i => ((AudioSource)GameObject.Find("SonidoImpactoBullet_" + i).GetComponent(typeof(AudioSource))).oneShots);
	}

	static DamageBullet Disparar(PoolManager pool, Collider objetivo) {
		pool.ActivarBullet_0(punto, 30);
		// Index 0 is the new bullet only because each earlier one went back to the pool on its own
		// hit.
		DamageBullet bullet = Activos<DamageBullet>()[0];
		bullet.OnTriggerEnter(objetivo);
		return bullet;
	}

	static Collision Choque(string tag, Vector3 contacto) {
		return new Collision { gameObject = new GameObject(tag) { tag = tag }, contacts = new[] { new ContactPoint { point = contacto } } };
	}

	/// <summary>
	/// A player bullet takes 20 from 100; only PlayerIA plays an impact sound and bleeds, the
	/// others throw shrapnel, and an untagged target keeps all its health.
	/// </summary>
	[Theory]
	[InlineData("PlayerIA", typeof(DamageManagerIA), 80, 1, "Sangre_0(Clone)")]
	[InlineData("TanqueIA", typeof(DamageManagerIA), 80, 0, "Metralla_1(Clone)")]
	[InlineData("CajaMunicionGranadas", typeof(DamageManagerObjetos), 80, 0, "Metralla_1(Clone)")]
	[InlineData("Untagged", typeof(DamageManagerIA), 100, 0, "Metralla_1(Clone)")]
	public void PlayerBulletDamagesWhatItHitsAndGoesBackToThePool(string tag, System.Type damage, int salud, int impactos, string efecto) {
		PoolManager pool = Fase();
		DamageManager objetivo = Objetivo(tag, new Vector3(0, 0, 5), damage);
		DamageBullet bullet = Disparar(pool, objetivo.collider);
		Assert.False(bullet.gameObject.activeSelf);
		Assert.Equal(salud, objetivo.salud);
		Assert.Equal(impactos, Impactos());
		Assert.NotNull(GameObject.Find(efecto));
	}

	[Fact]
	public void KillingAnEnemyAddsItsPointsOnce() {
		PoolManager pool = Fase();
		DamageManagerIA enemigo = (DamageManagerIA)Objetivo("HummerIA", Vector3.forward, typeof(DamageManagerIA));
		// From 30, two hits of 20 take salud to 10 and then to -10, which kills the enemy; the
		// third shot finds it already dead, and the points must still be added only once.
		enemigo.salud = 30;
		enemigo.puntos = 500;
		for (int i = 0; i < 3; i++) Disparar(pool, enemigo.collider);
		Assert.Equal(500, VariablesGlobales.puntuacion);
		Assert.False(enemigo.gameObject.activeSelf);
	}

	[Fact]
	public void EnemyBulletHurtsThePlayerAndShattersOnAnythingElse() {
		PoolManager pool = Fase();
		DamageManager jugador = Jugador();
		pool.ActivarBullet_1(punto, 30);
		DamageBulletIA bullet = Activos<DamageBulletIA>()[0];
		bullet.OnTriggerEnter(jugador.collider);
		Assert.Equal((80, 1, false), (jugador.salud, Impactos(), bullet.gameObject.activeSelf));
		Assert.NotNull(GameObject.Find("Sangre_0(Clone)"));
		pool.ActivarBullet_1(punto, 30);
		Activos<DamageBulletIA>()[0].OnTriggerEnter(Colisionador("Muro", Vector3.up));
		Assert.Equal((80, 1), (jugador.salud, Impactos()));
		Assert.Empty(Activos<DamageBulletIA>());
		Assert.NotNull(GameObject.Find("Metralla_1(Clone)"));
	}

	[Fact]
	public void GrenadeSpinsAndExplodesForItsThrowerScorchingOnlyTheBase() {
		PoolManager pool = Fase();
		DamageManager jugador = Jugador();
		// Thrown for PlayerIA, so its blast may hurt the player, who stands at the origin.
		pool.ActivarGranada_0(punto, -45, "PlayerIA");
		Granada granada = Activos<Granada>()[0];
		Frames(1);
		// The grenade starts at Euler(-45, 0, 0) from an unrotated point, so after one frame it
		// must have turned.
		Assert.NotEqual(Quaternion.Euler(-45, 0, 0), granada.transform.rotation);
		granada.OnCollisionEnter(Choque("Muro", new Vector3(5, 0, 0)));
		Assert.False(granada.gameObject.activeSelf);
		Assert.Null(GameObject.Find("DecallGranada(Clone)"));
		pool.ActivarGranada_0(punto, -45, "PlayerIA");
		Activos<Granada>()[0].OnCollisionEnter(Choque("Base", new Vector3(1, 0, 0)));
		// The blast at x 1 is near enough to take 50 from the player at the origin, and its decal
		// sits at the contact point.
		Assert.Equal(50, jugador.salud);
		Assert.Equal(1, GameObject.Find("DecallGranada(Clone)").transform.position.x);
	}

	[Fact]
	public void PlayerExplosionHitsEnemiesObjectsAndMinesWithinFourUnits() {
		PoolManager pool = Fase();
		DamageManager jugador = Jugador(new Vector3(0, 0, -0.5f));
		DamageManager cerca = Objetivo("TorretaIA", new Vector3(3, 0, 0), typeof(DamageManagerIA));
		DamageManager lejos = Objetivo("APCIA", new Vector3(4.5f, 0, 0), typeof(DamageManagerIA));
		DamageManagerObjetos caja = (DamageManagerObjetos)Objetivo("CajaMunicionGranadas", Vector3.up, typeof(DamageManagerObjetos));
		caja.granadas = 5;
		DamageManagerObjetos vallado = (DamageManagerObjetos)Objetivo("ValladoPrisioneros", Vector3.right, typeof(DamageManagerObjetos));
		vallado.power_up = 1;
		caja.salud = vallado.salud = 50;
		Mina mina = Host.Spawn<Mina>("Mina", m => {
			m.gameObject.tag = "Mina";
			m.gameObject.AddComponent(typeof(Collider));
			m.transform.position = new Vector3(-3.5f, 0, 0);
			m.punto_explosion_mina = m.gameObject;
		});
		// The blast is owned by the player and sits at the origin: the player 0.5 away is spared,
		// the turret at 3 takes 50, and the APC at 4.5 is out of reach. The box and fence, each 1
		// away with 50 health, are destroyed, as is the mine at 3.5.
		pool.ActivarExplosion(new Vector3(), "Player");
		Assert.Equal((50, 100, 100), (cerca.salud, lejos.salud, jugador.salud));
		// The 10 starting grenades plus the box's 5, and the fence's single power-up.
		Assert.Equal((15, 1), (VariablesGlobales.granadas, VariablesGlobales.power_up));
		Assert.False(caja.gameObject.activeSelf || vallado.gameObject.activeSelf || mina.gameObject.activeSelf);
		Assert.Null(GameObject.Find("HumoExplosion(Clone)"));
		// Six frames of 0.1 s pass the 0.5 s tiempo_aparicion_humo set in Fase.
		Frames(6);
		Assert.NotNull(GameObject.Find("HumoExplosion(Clone)"));
	}

	[Fact]
	public void EnemyExplosionHurtsOnlyThePlayerWithinTwoUnits() {
		PoolManager pool = Fase();
		DamageManager jugador = Jugador(new Vector3(1.5f, 0, 0));
		DamageManager enemigo = Objetivo("PlayerIA", Vector3.right, typeof(DamageManagerIA));
		DamageManager caja = Objetivo("CajaMunicionGranadas", Vector3.up, typeof(DamageManagerObjetos));
		// The player, 1.5 away, takes 50. The second blast at x 4 is 2.5 away and spares it. The
		// enemy and the box beside the first blast stay at 100.
		pool.ActivarExplosion(new Vector3(), "PlayerIA");
		pool.ActivarExplosion(new Vector3(4, 0, 0), "PlayerIA");
		Assert.Equal((50, 100, 100), (jugador.salud, enemigo.salud, caja.salud));
	}

	[Fact]
	public void MineTouchedByThePlayerExplodesForTheEnemyAndIsGone() {
		Fase();
		DamageManager jugador = Jugador();
		Mina mina = Host.Spawn<Mina>("Mina", m => m.punto_explosion_mina = new GameObject("PuntoExplosion") { transform = { position = Vector3.right } });
		mina.OnTriggerEnter(Colisionador("Piedra", Vector3.right));
		Assert.True(mina.gameObject.activeSelf);
		mina.OnTriggerEnter(jugador.collider);
		Assert.False(mina.gameObject.activeSelf);
		Assert.Equal(50, jugador.salud);
		// The decal sits at punto_explosion_mina, x 1, not at the mine itself.
		Assert.Equal(1, GameObject.Find("DecallGranada(Clone)").transform.position.x);
	}

	[Fact]
	public void ShrapnelMakesFiveCopiesAtOffsetsEachOfARandomWholeSize() {
		GameObject pieza = new GameObject("Pieza") { transform = { position = new Vector3(0, 0, -50) } };
		pieza.AddComponent(typeof(Rigidbody));
		Host.Spawn<EfectoMetralla>("Metralla", m => { m.metralla = pieza; m.max_size_metralla = 4; });
		// The original piece also has a Rigidbody and stays active, so it is filtered out.
		Transform[] copias = Activos<Rigidbody>().Where(r => r.gameObject != pieza).Select(r => r.transform).ToArray();
		Vector3[] posiciones = { new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0, 0.5f, 0.5f), new Vector3(0.5f, 0, 0.5f), new Vector3(0.5f, 0.5f, 0), new Vector3(0, 0, 0) };
		Assert.Equal(posiciones, copias.Select(c => c.position));
		Assert.All(copias, c => Assert.Contains(c.localScale.x, new[] { 1f, 2, 3, 4 }));
		Assert.All(copias, c => Assert.Equal((c.localScale.x, c.localScale.x), (c.localScale.y, c.localScale.z)));
	}
}
