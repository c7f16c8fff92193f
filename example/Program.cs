// The start: does the host's part for the opening screens (the start menu, then the briefing before
// the first phase), building each scene's objects in code as the Unity scene would, tapping the
// screen and stepping frames through the stand-in for the Unity engine.
using System;
using UnityEngine;

static class Program {

	const float frame = 1 / 60f;

	static GUIText Texto(string name, Rect rect) { return Host.Spawn<GUIText>(name, t => t.screenRect = rect); }

	static GameObject[] Objetos(string name, int cantidad) {
		GameObject[] objetos = new GameObject[cantidad];
		for (int i = 0; i < cantidad; i++) {
			objetos[i] = new GameObject(name + "_" + i);
			objetos[i].transform.position = new Vector3(100 * i, 0, 0);
			objetos[i].SetActive(false);
		}
		return objetos;
	}

	static void Main() {
		Host.Load("EscenaMenuInicio");
		MenuInicio menu = Host.Spawn<MenuInicio>("MenuInicio", m => {
			m.tocar_pantalla = Texto("TocarPantalla", new Rect(200, 200, 400, 80));
			m.guitext_politica_privacidad = Texto("PoliticaPrivacidad", new Rect(0, 0, 300, 40));
		});
		Host.Spawn<MusicaFondo>("MusicaFondo", m => m.gameObject.tag = "ObjetoMusicaFondo");
		Host.Step(frame);
		Console.WriteLine($"Menu: \"{menu.tocar_pantalla.text}\", \"{menu.guitext_politica_privacidad.text}\"");

		Input.touchList.Add(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began });
		Host.Step(frame);
		Input.touchList.Clear();
		Host.Step(frame);
		Console.WriteLine($"Menu: \"{menu.tocar_pantalla.text}\"");

		EscenaEntreEscenas briefing = Host.Spawn<EscenaEntreEscenas>("EscenaEntreEscenas", e => {
			e.gameObject.AddComponent(typeof(AudioSource));
			e.guitext_texto_salida = Texto("TextoSalida", new Rect(200, 200, 400, 80));
			e.retardo = 0.1f;
			e.array_iconos_completados = Objetos("IconoCompletado", 6);
			e.array_puntos_icono_mision_actual = Objetos("PuntoIcono", 7);
			e.icono_mision_actual = new GameObject("IconoMisionActual");
		});
		string texto = null;
		while (Application.loadedLevelName == "EscenaEntreEscenas") {
			Host.Step(frame);
			if (briefing.guitext_texto_salida.text != texto) Console.WriteLine($"Briefing: \"{texto = briefing.guitext_texto_salida.text}\"");
		}
	}
}
