// Stand-in for the Unity engine, not Unity's code: objects, components, behaviours and coroutines,
// with only the members that the game's scripts call. SceneManagement/SceneManager.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the object with its children and components; references into the original's own objects point at the copy's.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			// Only a GameObject original is copied here; Unity also accepts a component and
			// returns the copy's matching component.
			GameObject copy = Copy(original as GameObject, null, copies);
			foreach(Object c in copies.Values){
				for(Type t = c.GetType(); t != typeof(Object); t = t.BaseType){
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						// Only fields holding an Object directly are redirected; an array of
						// references keeps pointing at the original's objects, whereas Unity
						// remaps references inside arrays too.
						if(f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mine)){
							f.SetValue(c, mine);
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(GameObject g in copy.Tree()){
				SceneManager.Wake(g);
			}
			return copy as T;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies){
			GameObject g = new GameObject(original.name);
			g.tag = original.tag;
			g.activeSelf = original.activeSelf;
			g.transform.parent = parent;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localScale = original.transform.localScale;
			g.transform.rotation = original.transform.rotation;
			copies[original] = g;
			copies[original.transform] = g.transform;
			foreach(Component c in original.components){
				if(c is Transform){
					continue;
				}
				Component mine = c.Clone();
				mine.gameObject = g;
				g.components.Add(mine);
				copies[c] = mine;
			}
			foreach(Transform child in original.transform.children){
				Copy(child.gameObject, g.transform, copies);
			}
			return g;
		}

		// Destroys the object (or the component's object) at the end of the frame.
		public static void Destroy(Object obj){
			// A component's whole GameObject is destroyed here, while Unity's Destroy on a
			// component removes only that component.
			SceneManager.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool awoken;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			bool was = activeInHierarchy;
			activeSelf = value;
			if(was != activeInHierarchy){
				foreach(GameObject g in Tree()){
					if(value){
						SceneManager.Wake(g);
					}else{
						SceneManager.Sleep(g);
					}
				}
			}
		}

		internal IEnumerable<GameObject> Tree(){
			yield return this;
			foreach(Transform child in transform.children.ToArray()){
				foreach(GameObject g in child.gameObject.Tree()){
					yield return g;
				}
			}
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components){
				if(c is T t){
					return t;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(awoken && c is MonoBehaviour m){
				m.Send("Awake");
			}
			return c;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return SceneManager.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		// Calls the method on every behaviour of the object that has it.
		public void SendMessage(string methodName){
			// No behaviour having the method does nothing here; Unity's SendMessage logs an error
			// by default in that case.
			foreach(Component c in components.ToArray()){
				(c as MonoBehaviour)?.Send(methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone(){
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		// A child keeps its offset to its parent.
		public Vector3 position {
			// Parent rotation and scale are ignored here, unlike Unity, which applies them.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers){
			rotation.eulerAngles += eulers;
		}

		public void Translate(Vector3 translation){
			position += translation;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override Component Clone(){
			MonoBehaviour m = (MonoBehaviour)base.Clone();
			m.started = false;
			m.coroutines = new List<Coroutine>();
			return m;
		}

		internal void Send(string methodName){
			(Type, string) key = (GetType(), methodName);
			if(!methods.TryGetValue(key, out MethodInfo method)){
				method = methods[key] = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			}
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Runs to the first yield at once, then a step a frame.
		public Coroutine StartCoroutine(IEnumerator routine){
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal void StepCoroutines(){
			foreach(Coroutine c in coroutines.ToArray()){
				if(coroutines.Contains(c)){
					c.Step();
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		public static void print(object message){
			Console.WriteLine(message);
		}
	}

	// `yield return null` waits a frame; a yielded coroutine is waited for; a WWW is done when made.
	public class Coroutine {
		readonly IEnumerator routine;
		int steppedAt = -1;
		internal bool done;

		internal Coroutine(IEnumerator routine){
			this.routine = routine;
		}

		internal void Step(){
			if(done || steppedAt == SceneManager.frameCount || routine.Current is Coroutine inner && !inner.done){
				return;
			}
			steppedAt = SceneManager.frameCount;
			done = !routine.MoveNext();
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header){
		}
	}

	public class HideInInspector : Attribute {
	}
}
