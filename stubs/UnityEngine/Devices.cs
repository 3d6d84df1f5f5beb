// Stand-in for the Unity engine, not Unity's code: renderers, sound, colliders, input, the window and WWW.
// Nothing is drawn or heard: each keeps its values; sound plays for its clip's length in game time.
using System;
using System.IO;
using System.Net.Http;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
		public float length;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour {
	}

	public class CircleCollider2D : Collider2D {
	}

	public class BoxCollider2D : Collider2D {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		float time;

		public void Play(){
			time = 0;
			isPlaying = true;
		}

		internal void Stop(){
			isPlaying = false;
		}

		internal void Advance(){
			time += Time.deltaTime;
			if(clip == null || time >= clip.length){
				isPlaying = false;
			}
		}
	}

	public enum KeyCode { None, Backspace, Return, Escape }

	// Holds, in the frame of a typed key, what the host typed.
	public static class Input {
		public static bool anyKey { get; internal set; }
		public static string inputString { get; internal set; } = "";
		internal static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key){ return key != KeyCode.None && key == keyDown; }
		public static bool GetMouseButton(int button){ return button == 0 && SceneManager.mouseHeld; }
	}

	public static class Application {
		public static bool runInBackground;

		public static void OpenURL(string url){
			// Only prints the URL; Unity opens it in the system browser.
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit(){
			SceneManager.quit = true;
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen){
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum CursorMode { Auto }

	public static class Cursor {
		public static Texture2D texture { get; private set; }

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode){
			// Hotspot and cursor mode are ignored here; Unity uses the hotspot as the click point.
			Cursor.texture = texture;
		}
	}

	// A GET, done when made.
	public class WWW {
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });
		public string text { get; } = "";
		public string error { get; }

		public WWW(string url){
			try {
				// The request runs to completion inside the constructor, blocking the frame;
				// Unity's WWW downloads in the background and finishes later.
				HttpResponseMessage response = http.Send(new HttpRequestMessage(HttpMethod.Get, url));
				text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if(!response.IsSuccessStatusCode){
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}catch(Exception e){
				error = e.Message;
			}
		}

		public static string EscapeURL(string s){
			return Uri.EscapeDataString(s);
		}
	}
}
