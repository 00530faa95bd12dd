// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls, plus Scene, the
// host's part that begins a scene and runs its frames. Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

#pragma warning disable 660, 661
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool Gone { get { return destroyed; } }

		/// <summary>
		/// As in the engine, a destroyed object equals null.
		/// </summary>
		public static bool operator ==(Object a, Object b){
			bool noA = ReferenceEquals(a, null) || a.Gone, noB = ReferenceEquals(b, null) || b.Gone;
			return noA || noB ? noA == noB : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }

		/// <summary>
		/// Copies the object with its children and components into the scene; references to
		/// objects inside the original point at their copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, map);
			copy.name += "(Clone)";
			foreach(Component c in map.Values.OfType<Component>()){
				for(Type t = c.GetType(); t != typeof(Component); t = t.BaseType){
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						Object o = f.GetValue(c) as Object;
						if(!ReferenceEquals(o, null) && map.ContainsKey(o)) f.SetValue(c, map[o]);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject o, Dictionary<Object, Object> map){
			var g = new GameObject(o.name);
			g.active = o.active;
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.Take(o.transform);
			foreach(Transform child in o.transform) Copy(child.gameObject, map).transform.Attach(g.transform);
			foreach(Component c in o.parts.Skip(1)){
				var k = (Component)c.Clone();
				k.gameObject = g;
				g.parts.Add(k);
				map[c] = k;
			}
			return g;
		}

		/// <summary>
		/// Takes the object out of the scene and out of its parent.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject g = (GameObject)obj;
			g.transform.Attach(null);
			Scene.roots.Remove(g);
			foreach(GameObject d in Scene.Tree(g)) d.destroyed = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> parts = new List<Component>();
		internal bool active = true;
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.roots.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value){ active = value; }

		/// <summary>
		/// An active object of that name in the scene, or null.
		/// </summary>
		public static GameObject Find(string name){
			return Scene.roots.SelectMany(Scene.Tree).FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public T GetComponent<T>() where T : Component { return (T)parts.FirstOrDefault(c => c is T); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			parts.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Gone { get { return gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Clone(){
			var c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {}
	public class MonoBehaviour : Behaviour {}

	/// <summary>
	/// Position is the parent's position plus localPosition; rotation and scale of parents are
	/// left out, and localEulerAngles and localRotation are kept as set, not converted.
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform up;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one, localEulerAngles;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return up; }
			set { Vector3 world = position; Attach(value); position = world; }
		}
		internal void Attach(Transform p){
			if(up == null) Scene.roots.Remove(gameObject); else up.children.Remove(this);
			up = p;
			if(p == null) Scene.roots.Add(gameObject); else p.children.Add(this);
		}
		internal void Take(Transform o){
			localPosition = o.localPosition;
			localScale = o.localScale;
			localEulerAngles = o.localEulerAngles;
			localRotation = o.localRotation;
		}
		public IEnumerator GetEnumerator(){ return children.ToList().GetEnumerator(); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString(){ return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b){ this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString(){ return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf {
		public static float Atan(float f){ return (float)Math.Atan(f); }
	}

	/// <summary>
	/// Set by the host each frame.
	/// </summary>
	public static class Time {
		public static float deltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The host sets the touches.
	/// </summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Screen {
		public static int width;
	}

	/// <summary>
	/// One screen unit is one world unit.
	/// </summary>
	public class Camera : Behaviour {
		public static Camera main;
		public Vector3 ScreenToWorldPoint(Vector3 position){ return position; }
	}

	public class AudioClip : Object {}

	/// <summary>
	/// There is no audio device: nothing is played.
	/// </summary>
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip){}
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class SerializeField : Attribute {}
	public class HideInInspector : Attribute {}

	/// <summary>
	/// The host's part: begins an empty scene and runs frames as the engine does.
	/// </summary>
	public static class Scene {
		internal static List<GameObject> roots = new List<GameObject>();

		internal static IEnumerable<GameObject> Tree(GameObject g){
			return new[] { g }.Concat(g.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
		}

		/// <summary>
		/// Empties the scene and the messages' listeners, as loading a level does.
		/// </summary>
		public static void Begin(){
			roots.Clear();
			Messenger.Cleanup();
			Input.touches = new Touch[0];
		}

		/// <summary>
		/// Takes an object out of the scene to serve as a prefab: it is not found and not run.
		/// </summary>
		public static GameObject Prefab(GameObject g){
			roots.Remove(g);
			return g;
		}

		/// <summary>
		/// One frame: Awake, then Start once, for behaviours that have not started yet (again for
		/// those that these create), then Update, on active objects only.
		/// </summary>
		public static void Frame(float deltaTime){
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> fresh;
			while((fresh = Live().Where(b => !b.started).ToList()).Count > 0){
				foreach(MonoBehaviour b in fresh) if(!b.awoken){ b.awoken = true; Call(b, "Awake"); }
				foreach(MonoBehaviour b in fresh) if(Runs(b)){ b.started = true; Call(b, "Start"); }
			}
			foreach(MonoBehaviour b in Live().ToList()) if(Runs(b)) Call(b, "Update");
		}

		static IEnumerable<MonoBehaviour> Live(){
			return roots.ToList().SelectMany(Tree).Where(g => g.activeInHierarchy).SelectMany(g => g.parts.OfType<MonoBehaviour>());
		}

		static bool Runs(MonoBehaviour b){ return !b.Gone && b.gameObject.activeInHierarchy; }

		static void Call(MonoBehaviour b, string method){
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
