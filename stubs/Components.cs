// Stand-in for the rest of the Unity API the scripts touch: logging, scenes, PlayerPrefs, materials and
// textures, lights, particles, animation, audio and the webcam. No renderer and no sound: what would be
// seen or heard is printed as a line for the host part to read ([sound], [anim], [texture], [color], [particles],
// [url], [scene]).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message == null ? "Null" : message.ToString());
		public static void LogError(object message) => Engine.Print("[error] " + message);
		/// <summary>
		/// Draws nothing in this stub, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static void OpenURL(string url) => Engine.Print("[url] " + url);
		public static void LoadLevel(string name) => Engine.LoadLater(name);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory for the life of the process, unlike Unity, which saves
		/// them to disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => key != null && ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, while Unity's Texture2D allocates a texture of that
		/// size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
	}

	/// <summary>A camera device: the stand-in lists two devices and records which one plays.</summary>
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "Back Camera" }, new WebCamDevice { name = "Front Camera" } };

		public string deviceName = "";
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Color shownColor = Color.white;

		public Material(string name) { this.name = name; }

		public Color color
		{
			get => shownColor;
			set
			{
				shownColor = value;
				Engine.Print("[color] " + name + " alpha " + value.a);
			}
		}

		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

		public void SetTexture(string property, Texture texture)
		{
			textures[property] = texture;
			Engine.Print("[texture] " + name + " " + texture);
		}

		public Texture GetTexture(string property) => textures.TryGetValue(property, out var t) ? t : null;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("[particles] " + gameObject.name + " play");
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Print("[particles] " + gameObject.name + " stop");
		}

		public void Emit(int count) => Engine.Print("[particles] " + gameObject.name + " emit " + count);
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string trigger) => Engine.Print("[anim] " + gameObject.name + " " + trigger);
	}

	public class Animation : Behaviour
	{
		public bool Play() => Play("default");

		public bool Play(string animation)
		{
			Engine.Print("[anim] " + gameObject.name + " " + animation);
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("[sound] play " + clip);
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Print("[sound] stop " + clip);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot) => Engine.Print("[sound] " + oneShot);
	}
}

namespace UnityEngine.SceneManagement
{
	public class AsyncOperation
	{
	}

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.LoadLater(sceneName);
			return new AsyncOperation();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
