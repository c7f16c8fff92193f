/*
 * Tests the front-end scenes: the start menu, the briefing between phases, the game-completed
 * screen and the background music. It drives touches with Tocar and Soltar, and checks the
 * displayed texts, the reset of VariablesGlobales and which level is loaded. Localised texts
 * depend on CurrentUICulture, so tests that compare strings set the culture first.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenusTest : Escena {

	/// <summary>
	/// Loads the start menu and wires its two GUITexts. The privacy text covers the rectangle from
	/// (0,0) to (300,40), which decides whether a tap counts as a privacy tap or a start tap.
	/// </summary>
	static MenuInicio Menu() {
		Host.Load("EscenaMenuInicio");
		return Host.Spawn<MenuInicio>("MenuInicio", m => {
			m.tocar_pantalla = Host.Spawn<GUIText>("TocarPantalla");
			m.guitext_politica_privacidad = Host.Spawn<GUIText>("PoliticaPrivacidad", t => t.screenRect = new Rect(0, 0, 300, 40));
		});
	}

	[Fact]
	public void TapOutsideThePrivacyTextStartsANewGameOnceReleased() {
		// The English culture selects "Start game" as the prompt text.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		VariablesGlobales.puntuacion = 500;
		VariablesGlobales.vidas = 0;
		VariablesGlobales.escena_siguiente = 4;
		VariablesGlobales.power_up = 3;
		MenuInicio menu = Menu();
		// The point (400,240) lies outside the 300 by 40 privacy rectangle, so this tap means
		// start game.
		Tocar(400, 240);
		Frames(2);
		Assert.Equal("Start game", menu.tocar_pantalla.text);
		// Nothing loads while the finger is still down; the new game begins only on release.
		Assert.Equal("EscenaMenuInicio", Application.loadedLevelName);
		Soltar();
		Frames(1);
		Assert.Equal("Cargando", menu.tocar_pantalla.text);
		// Starting resets score to 0, lives to 3, grenades to 10, escena_siguiente to 0 and
		// power_up to 0. This overwrites the leftover values set above.
		Assert.Equal((0, 3, 10, 0, 0), (VariablesGlobales.puntuacion, VariablesGlobales.vidas, VariablesGlobales.granadas, VariablesGlobales.escena_siguiente, VariablesGlobales.power_up));
		Assert.Equal("EscenaEntreEscenas", Application.loadedLevelName);
		// A start tap must not also open the privacy URL.
		Assert.Null(Application.openedURL);
	}

	[Fact]
	public void TapOnThePrivacyTextOpensThePolicyAndLoadsNothing() {
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		MenuInicio menu = Menu();
		// The point (10,10) falls inside the privacy rectangle, so releasing opens the policy link
		// and does not start a game.
		Tocar(10, 10);
		Frames(1);
		Soltar();
		Frames(2);
		Assert.Equal("Comenzar Partida", menu.tocar_pantalla.text);
		Assert.Equal("Politica de privacidad", menu.guitext_politica_privacidad.text);
		Assert.StartsWith("http", Application.openedURL);
		Assert.Equal("EscenaMenuInicio", Application.loadedLevelName);
	}

	/// <summary>
	/// Case 2: phases 0 and 1 show as done, the marker sits at x 2, "{0} III" is typed and Escena_2
	/// loads. Case 6: all six icons show, "FINAL {0}" is typed and the game-completed scene loads.
	/// </summary>
	[Theory]
	[InlineData(2, "{0} III", "Escena_2")]
	[InlineData(6, "FINAL {0}", "EscenaJuegoTerminado")]
	public void BriefingShowsDonePhasesTypesTheNextAndLoadsIt(int siguiente, string mensaje, string nivel) {
		Host.Load("EscenaEntreEscenas");
		VariablesGlobales.escena_siguiente = siguiente;
		EscenaEntreEscenas briefing = Host.Spawn<EscenaEntreEscenas>("EscenaEntreEscenas", e => {
			e.gameObject.AddComponent(typeof(AudioSource));
			e.guitext_texto_salida = Host.Spawn<GUIText>("TextoSalida");
			e.retardo = 0.1f;
			// The six completion icons start inactive so the test can see which ones the briefing
			// switches on.
			e.array_iconos_completados = Puntos("Icono", 6).Select(i => { i.SetActive(false); return i; }).ToArray();
			e.array_puntos_icono_mision_actual = Puntos("Punto", 7);
			e.icono_mision_actual = new GameObject("IconoActual");
		});
		Frames(1);
		Assert.Equal(Enumerable.Range(0, 6).Select(i => i < siguiente), briefing.array_iconos_completados.Select(i => i.activeSelf));
		Assert.Equal(siguiente, briefing.icono_mision_actual.transform.position.x);
		string texto = string.Format(mensaje, TextoJuego.fase);
		Frames(12);
		// After 12 frames the message is only partly typed, neither empty nor complete.
		Assert.InRange(briefing.guitext_texto_salida.text.Length, 1, texto.Length - 1);
		Frames(30);
		Assert.Equal(texto, briefing.guitext_texto_salida.text);
		// One sound is played per typed character, so the one-shot count equals the message
		// length.
		Assert.Equal(texto.Length, ((AudioSource)briefing.GetComponent(typeof(AudioSource))).oneShots);
		Assert.Equal(nivel, Application.loadedLevelName);
	}

	[Fact]
	public void GameCompletedTapResetsTheGameAndGoesToTheMenu() {
		Host.Load("EscenaJuegoTerminado");
		VariablesGlobales.puntuacion = 30000;
		VariablesGlobales.vidas = 1;
		VariablesGlobales.granadas = 0;
		EscenaJuegoTerminado fin = Host.Spawn<EscenaJuegoTerminado>("EscenaJuegoTerminado", f => {
			f.tocar_pantalla = Host.Spawn<GUIText>("TocarPantalla");
			f.mensaje_juego_terminado = Host.Spawn<GUIText>("Mensaje");
		});
		Tocar(1, 1);
		Frames(1);
		Assert.Equal((TextoJuego.comenzar_nueva_partida, TextoJuego.mensaje_juego_terminado), (fin.tocar_pantalla.text, fin.mensaje_juego_terminado.text));
		Assert.Equal("EscenaJuegoTerminado", Application.loadedLevelName);
		Soltar();
		Frames(1);
		// Releasing resets score, lives and grenades to 0, 3 and 10 before returning to the start
		// menu.
		Assert.Equal((0, 3, 10), (VariablesGlobales.puntuacion, VariablesGlobales.vidas, VariablesGlobales.granadas));
		Assert.Equal("EscenaMenuInicio", Application.loadedLevelName);
	}

	[Fact]
	public void MenuMusicLoopsAcrossLevelsOnceAndIsMutedInPlay() {
		Host.Load("EscenaMenuInicio");
		AudioSource musica = (AudioSource)Host.Spawn<MusicaFondo>("MusicaFondo", m => m.gameObject.tag = "ObjetoMusicaFondo").GetComponent(typeof(AudioSource));
		Frames(1);
		Assert.True(musica.isPlaying && musica.loop && !musica.mute);
		Host.Load("EscenaMenuInicio");
		Host.Spawn<MusicaFondo>("MusicaFondo", m => m.gameObject.tag = "ObjetoMusicaFondo");
		Frames(1);
		// After a second load spawns another music object, only the first one, which is still
		// playing, keeps the tag.
		Assert.Same(musica.gameObject, Assert.Single(GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo")));
		VariablesGlobales.reproducir_musica_menus = false;
		Frames(1);
		// Clearing reproducir_musica_menus mutes the surviving source within one frame rather than
		// stopping it.
		Assert.True(musica.mute);
	}
}
