/*
 * Tests assorted gameplay pieces: turret aiming and firing, camera following, muzzle-flash
 * effects, input sampling, screenshots and waypoints. Most tests spawn one component, place the
 * player or camera, advance frames and compare transforms, object counts or written output. Tests
 * that change the process's current directory or Console.Out restore them in a finally block so
 * later tests are unaffected.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class VariosTest : Escena {

	/// <summary>
	/// Builds a turret with fixed timings (0.5 between shots, bursts of 1, 2 between bursts) and
	/// projectile speed 20, so the firing tests can count shots frame by frame.
	/// </summary>
	static IATorreta Torreta(TipoMunicion municion) {
		return Host.Spawn<IATorreta>("Torreta", t => {
			t.municion = municion;
			t.velocidad_rotacion = 100;
			t.retardo_disparo = 0.5f;
			t.duracion_rafaga = 1;
			t.retardo_rafaga = 2;
			t.velocidad_proyectiles = 20;
			t.torreta = new GameObject("Canon");
			t.punto_disparo = new GameObject("PuntoDisparo");
		});
	}

	[Fact]
	public void TurretTurnsOnlyItsYawTowardThePlayerAndFiresInBursts() {
		// The player is at equal x and z offsets of 10, which gives a yaw of 45. The height of 3
		// must not tilt the pitch or roll away from 0.
		Fase();
		Jugador(new Vector3(10, 3, 10));
		IATorreta torreta = Torreta(TipoMunicion.balas);
		Frames(1, 0.125f);
		Vector3 angulos = torreta.torreta.transform.eulerAngles;
		Assert.Equal((0, 45, 0), (Math.Round(angulos.x), Math.Round(angulos.y), Math.Round(angulos.z)));
		Frames(11, 0.125f);
		// Three bullets are expected after twelve 0.125 frames, none added over the next sixteen
		// frames of the gap between bursts, and a fourth on the frame after that.
		Assert.Equal(3, Activos<DamageBulletIA>().Length);
		Frames(16, 0.125f);
		Assert.Equal(3, Activos<DamageBulletIA>().Length);
		Frames(1, 0.125f);
		Assert.Equal(4, Activos<DamageBulletIA>().Length);
	}

	/// <summary>
	/// At 4 and at 25 the player is out of range, so nothing is fired, which shows that 25 itself
	/// is excluded. At 10, grenade ammunition produces one grenade, and missile ammunition produces
	/// neither a bullet nor a grenade.
	/// </summary>
	[Theory]
	[InlineData(TipoMunicion.balas, 4, 0, 0)]
	[InlineData(TipoMunicion.balas, 25, 0, 0)]
	[InlineData(TipoMunicion.granadas, 10, 0, 1)]
	[InlineData(TipoMunicion.misiles, 10, 0, 0)]
	public void TurretFiresItsAmmunitionOnlyBetweenFiveAndTwentyFiveUnits(TipoMunicion municion, float distancia, int balas, int granadas) {
		Fase();
		Jugador(new Vector3(0, 0, distancia));
		Torreta(municion);
		Frames(4, 0.125f);
		Assert.Equal((balas, granadas), (Activos<DamageBulletIA>().Length, Activos<Granada>().Length));
		// Grenades fired by a turret carry "PlayerIA" as their owner.
		Assert.All(Activos<Granada>(), g => Assert.Equal("PlayerIA", g.propietario));
	}

	/// <summary>
	/// Loads a level, places an object named Player and spawns the camera at the given position.
	/// The camera logic depends on the level name.
	/// </summary>
	static ControlCamara Camara(string nivel, Vector3 jugador, Vector3 camara) {
		Host.Load(nivel);
		new GameObject("Player") { transform = { position = jugador } };
		return Host.Spawn<ControlCamara>("Camara", c => c.transform.position = camara);
	}

	[Fact]
	public void CameraFollowsThePlayerForwardNeverBackAndStopsAtTwoHundred() {
		ControlCamara camara = Camara("Escena_1", new Vector3(), new Vector3(0, 10, -5));
		Frames(1);
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 10);
		Frames(1);
		// Starting at z -5, one frame after the player jumps to z 10 the camera has advanced to z
		// 2.
		Assert.Equal(2, camara.transform.position.z, 3);
		GameObject.Find("Player").transform.position = new Vector3(0, 0, -20);
		Frames(5);
		// Moving the player back to -20 leaves the camera at 2, so it only ever moves forward.
		Assert.Equal(2, camara.transform.position.z, 3);
		camara.transform.position = new Vector3(0, 10, 200);
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 300);
		Frames(5);
		// With the player at 300, the camera stays at 200, so 200 is the forward limit.
		Assert.Equal(200, camara.transform.position.z);
	}

	[Fact]
	public void InPhaseFourTheCameraPausesZAndFollowsSidewaysUntilXFifty() {
		ControlCamara camara = Camara("Escena_4", new Vector3(0, 0, -100), new Vector3(0, 10, -120));
		Frames(1);
		GameObject.Find("Player").transform.position = new Vector3(60, 0, -50);
		Frames(5);
		// In Escena_4 the camera holds z at -100 while x moves toward the player. After 40 more
		// frames x settles between 50 and 65 and z has caught up to between -60 and -50.
		Assert.Equal(-100, camara.transform.position.z);
		Assert.InRange(camara.transform.position.x, 30, 50);
		Frames(40);
		Assert.InRange(camara.transform.position.x, 50, 65);
		Assert.InRange(camara.transform.position.z, -60, -50);
	}

	[Fact]
	public void MuzzleFlashSpinsAndPulsesAndFacesTheMainCamera() {
		Host.Spawn<Camera>("Camara", c => { c.gameObject.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); });
		EfectosFlash efecto = Host.Spawn<EfectosFlash>("EfectoFlash", f => { f.velocidad_rotacion = 90; f.transform.localScale = new Vector3(2, 2, 2); });
		Flash flash = Host.Spawn<Flash>("Flash");
		Frames(1);
		// After one frame the effect's scale of 2 has dropped to 1.4 and it has rotated 9 degrees
		// about z at a speed of 90. On the next frame the scale is back at 2.
		Assert.Equal((1.4f, 9f), (efecto.transform.localScale.x, MathF.Round(efecto.transform.eulerAngles.z, 3)));
		// The main camera is at z -10, so facing it means a forward vector of (0,0,-1).
		Assert.InRange(Vector3.Distance(new Vector3(0, 0, -1), flash.transform.TransformDirection(Vector3.forward)), 0, 0.001f);
		Frames(1);
		Assert.Equal(2, efecto.transform.localScale.x);
	}

	[Fact]
	public void InputIsSampledOnceAFrame() {
		InputManager entrada = Host.Spawn<InputManager>("InputManager");
		Input.axes["Horizontal"] = 0.5f;
		Input.axes["Vertical"] = -1;
		Input.mouseButtonsHeld.Add(0);
		// The held button is not seen until a frame runs, which shows that the getters return
		// values sampled during the frame, not live input.
		Assert.False(entrada.GetInputBotonDisparo());
		Frames(1);
		Assert.Equal((0.5f, -1f, true), (entrada.GetInputEjeHorizontal(), entrada.GetInputEjeVertical(), entrada.GetInputBotonDisparo()));
	}

	[Fact]
	public void ScreenshotKeysSaveEachCameraAsAPng() {
		string directorio = Directory.GetCurrentDirectory();
		// Switching to a fresh temporary directory makes the relative "screenshots" folder start
		// empty. The old directory is restored in finally.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		try {
			Directory.CreateDirectory("screenshots");
			Host.Spawn<Camera>("Camara_0");
			Host.Spawn<Camera>("Camara_1");
			Host.Spawn<ScreenshotTakerPro>("ScreenshotTaker");
			Input.keysPressed.Add("p");
			Frames(1);
			// Key "p" saves one 800 by 480 PNG per camera. The files are deleted before key "o" so
			// the second check sees only the 4444 by 2500 shots.
			Assert.Equal(new[] { (800, 480), (800, 480) }, Array.ConvertAll(Directory.GetFiles("screenshots"), Medidas));
			Array.ForEach(Directory.GetFiles("screenshots"), File.Delete);
			Input.keysPressed.Add("o");
			Frames(1);
			Assert.Equal(new[] { (4444, 2500), (4444, 2500) }, Array.ConvertAll(Directory.GetFiles("screenshots"), Medidas));
		} finally {
			Directory.SetCurrentDirectory(directorio);
		}
	}

	/// <summary>A PNG's width and height, from its header.</summary>
	static (int, int) Medidas(string png) {
		byte[] bytes = File.ReadAllBytes(png);
		Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(bytes, 1, 3));
		return (bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19], bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23]);
	}

	[Fact]
	public void WaypointsLeadToTheNextAndSayWhenUnconnected() {
		// Console output is captured to check the waypoint messages, and the original writer is
		// restored in finally.
		StringWriter salida = new StringWriter();
		TextWriter consola = Console.Out;
		Console.SetOut(salida);
		try {
			Waypoint ultimo = Host.Spawn<Waypoint>("Ultimo", w => w.transform.position = new Vector3(0, 0, 5));
			Waypoint primero = Host.Spawn<Waypoint>("Primero", w => w.next = ultimo);
			primero.OnDrawGizmos();
			Assert.Same(ultimo, primero.ActivarSiguienteWaypoint());
			Assert.Null(ultimo.ActivarSiguienteWaypoint());
			// The unconnected-waypoint warning is expected before the gizmo line, even though
			// OnDrawGizmos is called first. The trailing empty entry comes from the final newline.
			Assert.Equal(new[] { "This waypoint is not connected, you need to set the next waypoint!", "Gizmo line (0.0, 0.0, 0.0) to (0.0, 0.0, 5.0) in RGBA(0, 1, 0, 1)", "" }, salida.ToString().Split(Environment.NewLine));
		} finally {
			Console.SetOut(consola);
		}
	}
}
