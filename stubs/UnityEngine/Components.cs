// Stand-in for the Unity engine's built-in components: audio, animation, physics bodies and
// collisions, GUI elements and cameras. No audio device, no renderer and no physics stepping: the
// host sends the collision messages itself and sets what the engine would measure.
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine {

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute;

		/// <summary>How many one-shots were played, for the host to read.</summary>
		public int oneShots;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { oneShots++; }
	}

	public class AnimationClip : Object {
		/// <summary>Set by the host.</summary>
		public float length;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		private string playing;

		public void Stop() { playing = null; }

		public void CrossFade(string animation) { playing = animation; }

		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class CharacterController : Collider { }

	public struct ContactPoint {
		public Vector3 point;
	}

	/// <summary>Built by the host for OnCollisionEnter.</summary>
	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class Physics {
		/// <summary>The enabled colliders of active objects whose position lies within the radius.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Host.ActiveComponents().OfType<Collider>().Where(c => c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	public class GUIElement : Behaviour {
		/// <summary>Where the element stands on the screen, in pixels; set by the host.</summary>
		public Rect screenRect;

		public bool HitTest(Vector2 screenPosition) { return screenRect.Contains(screenPosition); }
	}

	public class GUIText : GUIElement {
		public string text;
	}

	public class GUITexture : GUIElement { }

	public class Camera : Behaviour {
		public RenderTexture targetTexture;

		public static Camera main {
			get {
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged ? (Camera)tagged.GetComponent(typeof(Camera)) : null;
			}
		}

		/// <summary>Nothing is rendered.</summary>
		public void Render() { }
	}

	public class RenderTexture : Object {
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { }
	}

	public class Texture2D : Object {
		private readonly int width, height;
		private readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>Reads the active render texture or the screen: blank, since nothing renders.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

		public byte[] EncodeToPNG() {
			using (MemoryStream png = new MemoryStream()) {
				new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
				return png.ToArray();
			}
		}
	}
}
