using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: each test starts from an empty engine and a new game, builds its
/// scene's objects as the Unity scene would, sets the input and steps frames.
/// </summary>
public abstract class Escena {

	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one; the host and
	/// VariablesGlobales are static, which is also why parallel runs are turned off.
	/// </summary>
	protected Escena() {
		Host.Clear();
		VariablesGlobales.puntuacion = 0;
		VariablesGlobales.vidas = 3;
		VariablesGlobales.granadas = 10;
		VariablesGlobales.escena_siguiente = 0;
		VariablesGlobales.power_up = 0;
		VariablesGlobales.reproducir_musica_menus = true;
	}

	protected static GameObject Prefab(string name, params Type[] componentes) {
		GameObject prefab = new GameObject(name);
		// Kept inactive, as a prefab asset is, so it is not among the active objects that Activos
		// and Physics.OverlapSphere return.
		prefab.SetActive(false);
		foreach (Type tipo in componentes) prefab.AddComponent(tipo);
		return prefab;
	}

	protected static GameObject[] Puntos(string name, int cantidad, float x = 0) {
		// Points stand one unit apart from x, so a shot's x names the point it left from.
		return Enumerable.Range(0, cantidad).Select(i => new GameObject(name + i) { transform = { position = new Vector3(x + i, 0, 0) } }).ToArray();
	}

	protected static T[] Activos<T>() where T : Component { return (T[])UnityEngine.Object.FindObjectsOfType(typeof(T)); }

	protected static void Frames(int frames, float deltaTime = 0.1f) { Host.Step(deltaTime, frames); }

	/// <summary>
	/// Input.EndFrame turns the Began phase into Stationary after the first frame, so the touch
	/// counts as held until Soltar clears every touch.
	/// </summary>
	protected static void Tocar(float x, float y) { Input.touchList.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began }); }

	protected static void Soltar() { Input.touchList.Clear(); }

	/// <summary>What every phase has: the sounds, the fire buttons, GameLogic and PoolManager with its prefabs.</summary>
	protected static PoolManager Fase(string nivel = "Escena_0") {
		Host.Load(nivel);
		foreach (string sonido in new[] { "SonidoBullet", "SonidoImpactoBullet_0", "SonidoImpactoBullet_1", "SonidoImpactoBullet_2" }) Host.Spawn<AudioSource>(sonido);
		// Tocar(750, 50) lands in this button and Tocar(650, 50) in the next one, by
		// GUIElement.HitTest.
		Host.Spawn<GUITexture>("BotonDisparo", b => b.screenRect = new Rect(700, 0, 100, 100));
		Host.Spawn<GUITexture>("BotonDisparoGranadas", b => b.screenRect = new Rect(600, 0, 100, 100));
		Host.Spawn<GameLogic>("GameLogic", g => g.mensaje_gameover = Prefab("MensajeGameOver"));
		// PoolManager.Awake copies these prefab fields into its pools, so all of them are set in
		// this callback.
		return Host.Spawn<PoolManager>("PoolManager", p => {
			p.bullet_0 = Prefab("Bullet_0", typeof(Bullet), typeof(Rigidbody), typeof(DamageBullet), typeof(Reset));
			p.bullet_1 = Prefab("Bullet_1", typeof(Bullet), typeof(Rigidbody), typeof(DamageBulletIA), typeof(Reset));
			p.granada_0 = Prefab("Granada_0", typeof(Granada), typeof(Rigidbody), typeof(Reset));
			p.explosion = Prefab("Explosion", typeof(Explosion));
			Explosion explosion = (Explosion)p.explosion.GetComponent(typeof(Explosion));
			// The tests expect a blast to bring a 100-health target to 50, and its smoke to appear
			// once 0.5 s have passed.
			explosion.damage = 50;
			explosion.efecto_humo = true;
			explosion.tiempo_aparicion_humo = 0.5f;
			p.decall_granada = Prefab("DecallGranada");
			p.humo_explosion = Prefab("HumoExplosion");
			p.sangre_0 = Prefab("Sangre_0");
			p.metralla_1 = Prefab("Metralla_1");
			p.velocidad_granadas = 10;
		});
	}

	/// <summary>The player, tagged Player, with its fire, damage and control scripts (Fase first).</summary>
	protected static DamageManager Jugador(Vector3 posicion = default) {
		GameObject player = new GameObject("Player") { tag = "Player", transform = { position = posicion } };
		// Activated only at the end, once every field is set, because in Unity the scripts on an
		// inactive object do not start until it is activated.
		player.SetActive(false);
		Disparo disparo = (Disparo)player.AddComponent(typeof(Disparo));
		disparo.puntos_disparo_normales = Puntos("PuntoDisparo", 3);
		disparo.puntos_disparo_power_up = Puntos("PuntoPowerUp", 3, 10);
		disparo.punto_disparo_granadas = new GameObject("PuntoGranadas");
		disparo.flash = new GameObject("Flash");
		disparo.fire_rate = 0.25f;
		disparo.fire_rate_power_up = 0.15f;
		disparo.velocidad_proyectiles = 30;
		DamageManager damage = (DamageManager)player.AddComponent(typeof(DamageManager));
		damage.salud = 100;
		damage.script_disparo = disparo;
		damage.script_control_player = (ControlPlayer)player.AddComponent(typeof(ControlPlayer));
		player.AddComponent(typeof(CharacterController));
		((Animation)player.AddComponent(typeof(Animation))).clip = new AnimationClip { length = 1 };
		player.SetActive(true);
		return damage;
	}

	/// <summary>Something a shot or a blast can reach.</summary>
	protected static Collider Colisionador(string tag, Vector3 posicion) {
		return (Collider)new GameObject(tag) { tag = tag, transform = { position = posicion } }.AddComponent(typeof(Collider));
	}

	/// <summary>Something a shot or a blast can hurt, with 100 health.</summary>
	protected static DamageManager Objetivo(string tag, Vector3 posicion, Type damage) {
		DamageManager script = (DamageManager)Colisionador(tag, posicion).gameObject.AddComponent(damage);
		script.salud = 100;
		return script;
	}
}
