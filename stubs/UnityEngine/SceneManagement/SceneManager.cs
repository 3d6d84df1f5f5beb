// Stand-in for the Unity engine's host side, not Unity's code: holds the scene, loads it, and runs frames,
// clicks and typed keys as the engine would.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		public static bool loaded { get; private set; }
		public static int frameCount { get; private set; }
		// Set by Application.Quit: the host's loop ends.
		public static bool quit;
		// Mouse button 0 is held.
		public static bool mouseHeld;

		// Empties the scene for a new one to be built.
		public static void NewScene(){
			objects.Clear();
			destroyed.Clear();
			loaded = quit = mouseHeld = false;
		}

		// Takes the object and its children out of the scene: a template that never runs; its copies do.
		public static GameObject Prefab(GameObject go){
			foreach(GameObject g in go.Tree()){
				objects.Remove(g);
			}
			return go;
		}

		// Awake on the active objects, in the order built.
		public static void LoadScene(){
			loaded = true;
			foreach(GameObject g in objects.ToArray()){
				Wake(g);
			}
		}

		internal static void Wake(GameObject g){
			if(!loaded || !g.activeInHierarchy || !objects.Contains(g)){
				return;
			}
			foreach(Component c in g.components.ToArray()){
				if(c is AudioSource a && a.playOnAwake){
					a.Play();
				}
				if(!g.awoken && c is MonoBehaviour m){
					m.Send("Awake");
				}
			}
			g.awoken = true;
		}

		internal static void Sleep(GameObject g){
			foreach(Component c in g.components){
				(c as AudioSource)?.Stop();
				(c as MonoBehaviour)?.coroutines.Clear();
			}
		}

		static IEnumerable<T> Live<T>() where T : Component {
			foreach(GameObject g in objects.ToArray()){
				foreach(Component c in g.components.ToArray()){
					if(c is T t && g.activeInHierarchy){
						yield return t;
					}
				}
			}
		}

		public static void Frame(){
			frameCount++;
			foreach(MonoBehaviour m in Live<MonoBehaviour>()){
				if(m.enabled && !m.started){
					m.started = true;
					m.Send("Start");
				}
			}
			foreach(MonoBehaviour m in Live<MonoBehaviour>()){
				if(m.enabled && m.started){
					m.Send("Update");
				}
			}
			foreach(MonoBehaviour m in Live<MonoBehaviour>()){
				m.StepCoroutines();
			}
			foreach(AudioSource a in Live<AudioSource>()){
				if(a.isPlaying){
					a.Advance();
				}
			}
			foreach(GameObject g in destroyed.ToArray()){
				foreach(GameObject d in g.Tree()){
					Sleep(d);
					objects.Remove(d);
				}
				g.transform.parent = null;
			}
			destroyed.Clear();
			Input.anyKey = false;
			Input.inputString = "";
			Input.keyDown = KeyCode.None;
		}

		// A player's click on the newest active object of that name: nothing unless it has an enabled collider.
		public static void Click(string name){
			GameObject g = objects.FindLast(o => o.name == name && o.activeInHierarchy);
			Collider2D collider = g?.GetComponent<Collider2D>();
			if(collider == null || !collider.enabled){
				return;
			}
			foreach(string message in new[] { "OnMouseOver", "OnMouseDown", "OnMouseUp", "OnMouseExit" }){
				mouseHeld = message == "OnMouseDown";
				if(g.activeInHierarchy && objects.Contains(g)){
					g.SendMessage(message);
				}
				Frame();
			}
			mouseHeld = false;
		}

		// Each character in a frame of its own.
		public static void Type(string text){
			foreach(char ch in text){
				Input.anyKey = true;
				Input.inputString = ch.ToString();
				Frame();
			}
		}

		public static void Key(KeyCode key){
			Input.anyKey = true;
			Input.keyDown = key;
			Frame();
		}

		public static void Wait(float seconds){
			for(int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--){
				Frame();
			}
		}
	}
}
