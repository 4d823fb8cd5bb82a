// A stand-in for the Unity engine, the game's host: only the members that src/ calls, written from
// their callers, and the frame loop that the start (example/) drives. It is not Unity and draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject is marked, and it leaves at the end of the frame; a component passed
		/// here stays, unlike Unity, which removes it.
		/// </summary>
		public static void DestroyObject(Object obj){
			if (obj is GameObject g) {g.destroyed = true;}
		}
	}

	public class GameObject : Object {
		public Transform transform = new Transform();
		public bool activeSelf = true;
		internal bool destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			Engine.objects.Add(this);
		}

		public void SetActive(bool value){activeSelf = value;}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t) {return t;}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name){
			return Engine.objects.Find(g => g.name == name && g.activeSelf);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform {get {return gameObject.transform;}}
		public T GetComponent<T>() where T : class {return gameObject.GetComponent<T>();}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine){Engine.Resume(routine);}

		public static void print(object message){System.Console.WriteLine(message);}
	}

	public class ScriptableObject : Object {}

	public class StateMachineBehaviour : ScriptableObject {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){}
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){}
		public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash){}
	}

	/// <summary>
	/// The frame loop, as Unity runs a scene: Awake once an object is active, Start before the first
	/// Update of an enabled script, Update, then the coroutines; destroyed objects go at the end.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static int frame;
		static Dictionary<IEnumerator, float> waiting = new Dictionary<IEnumerator, float>();

		public static void Reset(){
			objects.Clear();
			waiting.Clear();
			frame = 0;
			Input.held.Clear();
			Input.EndFrame();
		}

		internal static void Resume(IEnumerator routine){
			waiting.Remove(routine);
			if (routine.MoveNext()) {
				waiting[routine] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f);
			}
		}

		public static void Frame(){
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects) {
				foreach (Component c in g.components) {
					if (g.activeSelf && c is MonoBehaviour m) {live.Add(m);}
				}
			}
			foreach (MonoBehaviour m in live) {
				// Awake waits for the next frame here, whereas Unity calls it as soon as the
				// component is added to an active object.
				if (!m.awake) {m.awake = true; Call(m, "Awake");}
			}
			foreach (MonoBehaviour m in live) {
				if (m.enabled && !m.started) {m.started = true; Call(m, "Start");}
				if (m.enabled) {Call(m, "Update");}
			}
			// Routines keep running after their object is destroyed or made inactive, unlike
			// Unity, which stops them.
			foreach (IEnumerator r in new List<IEnumerator>(waiting.Keys)) {
				if (Time.time >= waiting[r]) {Resume(r);}
			}
			objects.RemoveAll(g => g.destroyed);
			Input.EndFrame();
			frame++;
		}

		static void Call(MonoBehaviour m, string method){
			MethodInfo f = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) {f.Invoke(m, null);}
		}
	}

	public static class Time {
		/// <summary>
		/// Time moves a fixed 0.02 seconds per frame, unlike Unity, where it follows the real
		/// clock.
		/// </summary>
		public static float time {get {return (float)(Engine.frame * 0.02);}}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){this.seconds = seconds;}
	}

	public enum KeyCode {UpArrow, DownArrow, LeftArrow, RightArrow, Return}

	/// <summary>
	/// The start says which keys and buttons ("mouse 0".."mouse 2") are held in a frame; down and up
	/// are true only in the frame in which that changed.
	/// </summary>
	public static class Input {
		public static HashSet<string> held = new HashSet<string>();
		static HashSet<string> before = new HashSet<string>();
		/// <summary>
		/// Writable so the start can move the pointer; in Unity it is read-only and comes from the
		/// real mouse.
		/// </summary>
		public static Vector3 mousePosition;

		internal static void EndFrame(){before = new HashSet<string>(held);}

		static string Name(KeyCode key){return key.ToString().Replace("Arrow", "").ToLowerInvariant();}

		public static bool GetKey(string name){return held.Contains(name);}
		public static bool GetKeyDown(string name){return held.Contains(name) && !before.Contains(name);}
		public static bool GetKeyUp(string name){return !held.Contains(name) && before.Contains(name);}
		public static bool GetKey(KeyCode key){return GetKey(Name(key));}
		public static bool GetKeyDown(KeyCode key){return GetKeyDown(Name(key));}
		public static bool GetKeyUp(KeyCode key){return GetKeyUp(Name(key));}
		public static bool GetMouseButton(int button){return GetKey("mouse " + button);}
		public static bool GetMouseButtonDown(int button){return GetKeyDown("mouse " + button);}
		public static bool GetMouseButtonUp(int button){return GetKeyUp("mouse " + button);}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){this.x = x; this.y = y; this.z = z;}

		public static Vector3 up {get {return new Vector3(0, 1, 0);}}

		public static Vector3 operator +(Vector3 a, Vector3 b){return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);}
		public static Vector3 operator -(Vector3 a, Vector3 b){return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);}
		public static Vector3 operator *(Vector3 a, float d){return new Vector3(a.x * d, a.y * d, a.z * d);}
		public static Vector3 operator *(float d, Vector3 a){return a * d;}

		public override string ToString(){return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);}
	}

	/// <summary>
	/// Unity's conventions: +x right, +y up, +z forward; Euler turns about z, then x, then y.
	/// </summary>
	public struct Quaternion {
		internal N.Quaternion q;
		const float rad = (float)(System.Math.PI / 180);

		public static Quaternion Euler(float x, float y, float z){
			return new Quaternion{q = N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad)};
		}

		internal static Quaternion AngleAxis(float angle, Vector3 axis){
			return new Quaternion{q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z)), angle * rad)};
		}

		public static Quaternion operator *(Quaternion a, Quaternion b){return new Quaternion{q = a.q * b.q};}

		public static Vector3 operator *(Quaternion a, Vector3 v){
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}

		public Vector3 eulerAngles {get {
			Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
			return new Vector3(Deg(System.Math.Asin(System.Math.Clamp(-f.y, -1, 1))), Deg(System.Math.Atan2(f.x, f.z)), Deg(System.Math.Atan2(r.y, u.y)));
		}}

		static float Deg(double a){
			float d = (float)a / rad;
			return (d % 360 + 360) % 360;
		}
	}

	public enum Space {World, Self}

	/// <summary>
	/// No parenting: local and world are the same.
	/// </summary>
	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		public Vector3 localPosition {get {return position;} set {position = value;}}
		public Quaternion localRotation {get {return rotation;} set {rotation = value;}}
		public Vector3 forward {get {return rotation * new Vector3(0, 0, 1);}}
		public Vector3 right {get {return rotation * new Vector3(1, 0, 0);}}

		public void Translate(float x, float y, float z, Space relativeTo){Translate(new Vector3(x, y, z), relativeTo);}

		public void Translate(Vector3 translation, Space relativeTo){
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle){
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max){return value < min ? min : value > max ? max : value;}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max){return random.Next(min, max);}
		public static float Range(float min, float max){return min + (float)random.NextDouble() * (max - min);}
	}

	public static class Debug {
		public static void Log(object message){System.Console.WriteLine(message);}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b){this.r = r; this.g = g; this.b = b; a = 1f;}

		public override string ToString(){return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);}
	}

	public class Material : Object {
		public Color color;
	}

	public class Camera : Behaviour {
		public static Camera main;
		public float pixelWidth = 800, pixelHeight = 600;

		public Vector3 ScreenToViewportPoint(Vector3 position){return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);}
	}

	public class Light : Behaviour {
		public int cullingMask = -1;
	}

	public static class LayerMask {
		/// <summary>
		/// Fixed layer numbers, unlike Unity, which reads the project's layer names; any other name
		/// gives -1.
		/// </summary>
		public static int NameToLayer(string layerName){return layerName == "animated" ? 8 : layerName == "z-furniture" ? 9 : -1;}
	}

	public struct AnimatorStateInfo {
		public int tagHash;
	}

	public class RuntimeAnimatorController : Object {}

	/// <summary>
	/// Parameters belong to the controller: another controller starts with none. stateTag is the
	/// current state's tag and triggers the ones set and not yet taken, both kept by the start.
	/// </summary>
	public class Animator : Behaviour {
		public string stateTag = "";
		public HashSet<string> triggers = new HashSet<string>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		Dictionary<int, float> weights = new Dictionary<int, float>();
		RuntimeAnimatorController controller;

		public RuntimeAnimatorController runtimeAnimatorController {
			get {return controller;}
			set {controller = value; parameters.Clear(); triggers.Clear();}
		}

		T Get<T>(string name){return parameters.TryGetValue(name, out object v) ? (T)v : default(T);}

		public void SetFloat(string name, float value){parameters[name] = value;}
		public void SetBool(string name, bool value){parameters[name] = value;}
		public void SetInteger(string name, int value){parameters[name] = value;}
		public void SetTrigger(string name){triggers.Add(name);}
		public float GetFloat(string name){return Get<float>(name);}
		public bool GetBool(string name){return Get<bool>(name);}
		public int GetInteger(string name){return Get<int>(name);}
		public void SetLayerWeight(int layerIndex, float weight){weights[layerIndex] = weight;}
		public float GetLayerWeight(int layerIndex){return weights.TryGetValue(layerIndex, out float w) ? w : 0f;}

		/// <summary>
		/// The layer index is ignored and one tag serves every layer, unlike Unity, which keeps a
		/// state per layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex){return new AnimatorStateInfo{tagHash = StringToHash(stateTag)};}

		/// <summary>
		/// string.GetHashCode can differ between runs on .NET, unlike Unity's hash, which stays the
		/// same for a given name.
		/// </summary>
		public static int StringToHash(string name){return name.GetHashCode();}
	}

	public static class Resources {
		/// <summary>
		/// Finds an Animator controller under the Resources/ folder beside the build.
		/// </summary>
		public static Object Load(string path){
			// Only checks that a .controller file exists beside the build and returns an empty
			// controller of that name, unlike Unity, which loads the asset from its built
			// resources.
			bool found = File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".controller"));
			return found ? new RuntimeAnimatorController{name = Path.GetFileName(path)} : null;
		}
	}
}
