/*
 * Tests the game flow by loading scenes through the inherited Host, spawning components, advancing
 * frames and reading the shared VariablesGlobales state. Because that state is static, each test
 * sets the fields it depends on before spawning.
 */
using UnityEngine;
using Xunit;

public class JuegoTest : Escena {

	[Fact]
	public void PlayMutesMenuMusicAndTheNextPhaseGoesToTheBriefing() {
		Host.Load("Escena_1");
		VariablesGlobales.escena_siguiente = 1;
		GameLogic logica = Host.Spawn<GameLogic>("GameLogic");
		// Spawning GameLogic on a play level is expected to switch the menu music off.
		Assert.False(VariablesGlobales.reproducir_musica_menus);
		// Moving on from phase 1 should raise escena_siguiente to 2, turn the menu music back on
		// and load the briefing scene rather than the next level directly.
		logica.CargarSiguienteEscena();
		Frames(1);
		Assert.Equal(2, VariablesGlobales.escena_siguiente);
		Assert.True(VariablesGlobales.reproducir_musica_menus);
		Assert.Equal("EscenaEntreEscenas", Application.loadedLevelName);
	}

	[Fact]
	public void ExtraLivesAreGivenOnceAGameAboveEachThreshold() {
		Host.Load("Escena_0");
		GameLogic logica = Host.Spawn<GameLogic>("GameLogic");
		VariablesGlobales.puntuacion = 15000;
		Frames(2);
		// A score of 15000 is expected to leave 4 lives after two frames.
		Assert.Equal(4, VariablesGlobales.vidas);
		logica.ReiniciarEscena();
		Frames(1);
		Assert.Equal("Escena_0", Application.loadedLevelName);
		// GameLogic does not survive the reload, so a fresh one is spawned to check that the bonus
		// is not paid a second time.
		Assert.Null(GameObject.Find("GameLogic"));
		Host.Spawn<GameLogic>("GameLogic");
		Frames(2);
		Assert.Equal(4, VariablesGlobales.vidas);
		VariablesGlobales.puntuacion = 20000;
		Frames(2);
		// Reaching 20000 crosses the next threshold and adds exactly one more life.
		Assert.Equal(5, VariablesGlobales.vidas);
	}

	[Theory]
	[InlineData(2, "Escena_3")]
	[InlineData(1, "EscenaIntermediaIntersticial")]
	public void PlayerDiesOnceAndLosesALifeAfterTheDeathAnimation(int vidas, string nivel) {
		Fase("Escena_3");
		VariablesGlobales.vidas = vidas;
		VariablesGlobales.power_up = 3;
		DamageManager jugador = Jugador();
		jugador.ApplyDamage(20.5f);
		// The fractional hit of 20.5 is expected to leave health at exactly 79.
		Assert.Equal(79, jugador.salud);
		jugador.ApplyDamage(100);
		// The extra lethal hits after health reaches 0 must not trigger a second death or cost a
		// second life.
		jugador.ApplyDamage(100);
		Assert.Equal(0, jugador.salud);
		Assert.False(jugador.script_control_player.enabled || jugador.script_disparo.enabled || jugador.collider.enabled);
		Assert.True(jugador.animation.IsPlaying("Daying_on_back"));
		GameObject gameover = ((GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic))).mensaje_gameover;
		Frames(5);
		// The life is deducted only after the death animation has played for a while: it is still
		// there after 5 frames and gone after 11.
		Assert.Equal(vidas, VariablesGlobales.vidas);
		Frames(6);
		Assert.Equal(vidas - 1, VariablesGlobales.vidas);
		// With 1 life the loss is the last one, so the game-over message shows, the interstitial
		// scene loads and the menu music returns. With 2 lives the same level reloads instead.
		// Both paths reset power_up to 0.
		Assert.Equal(vidas == 1, gameover.activeSelf);
		Frames(41);
		Assert.Equal(nivel, Application.loadedLevelName);
		Assert.Equal(0, VariablesGlobales.power_up);
		Assert.Equal(vidas == 1, VariablesGlobales.reproducir_musica_menus);
	}

	[Fact]
	public void PhaseMusicPlaysTheLevelsClip() {
		Host.Load("Escena_4");
		AudioClip[] clips = { new AudioClip(), new AudioClip(), new AudioClip() };
		ConfiguradorPartida configurador = Host.Spawn<ConfiguradorPartida>("ConfiguradorPartida", c => {
			c.array_clips_musica_escena = clips;
			c.musica_escena = (AudioSource)c.gameObject.AddComponent(typeof(AudioSource));
		});
		Frames(1);
		// On Escena_4, the level's clip is expected to be the second of the three.
		Assert.Same(clips[1], configurador.musica_escena.clip);
		Assert.True(configurador.musica_escena.isPlaying);
	}
}
