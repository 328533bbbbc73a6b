// A plain stand-in for the Unity engine, which can't be had here. Nothing is rendered and no
// physics is simulated: it keeps the scene's objects and components, runs frames when the example
// asks (Awake, Start, Update), loads levels the example registered, and prints one line for each
// thing a player would see or hear. Only the members the scripts and the example call are here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity also accepts a component here and keeps its GameObject; this stub casts to
		/// GameObject, so a component throws InvalidCastException.
		/// </summary>
		public static void DontDestroyOnLoad(Object target){
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// Unity destroys after the current Update loop and also accepts a component; here the
		/// object leaves the scene list at once, and a component throws on the cast.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject.scene.Remove((GameObject)obj);
		}

		internal static string F(float f){
			double rounded = Math.Round(f, 2);
			return (rounded == 0 ? 0 : rounded).ToString(CultureInfo.InvariantCulture);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public int layer; // 2 is Ignore Raycast
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			if(active != value){
				active = value;
				Debug.Print(name + (value ? ": shown" : ": hidden"));
			}
		}

		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		// As the engine does, an inactive object gets no message.
		public void SendMessage(string methodName, object value){
			if(activeInHierarchy){
				foreach(Component c in components.ToArray()){
					c.Call(methodName, value);
				}
			}
		}

		/// <summary>
		/// Unity's GameObject.Find returns only active objects; this one also returns hidden ones,
		/// such as the inactive ball.
		/// </summary>
		public static GameObject Find(string name){
			return scene.Find(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal int state; // 0 new, 1 awoken, 2 started

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag(string t){
			return tag == t;
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component {
			return gameObject.components.OfType<T>().ToArray();
		}

		// The engine finds these methods by name, private ones too.
		internal void Call(string methodName, params object[] args){
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null){
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			}
		}
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		/// <summary>
		/// Unlike Unity, the parent's rotation and scale are ignored: the world position is the
		/// plain sum of the parent's position and localPosition.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Always (1, 0, 0), whereas Unity turns this with the object's rotation.
		/// </summary>
		public Vector3 right { get { return new Vector3(1, 0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0){ }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b){ return a.x * b.x + a.y * b.y + a.z * b.z; }

		public override string ToString(){
			return "(" + Object.F(x) + ", " + Object.F(y) + ", " + Object.F(z) + ")";
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t){
			return a + (b - a) * Math.Max(0, Math.Min(1, t));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString(){
			return "(" + Object.F(r) + ", " + Object.F(g) + ", " + Object.F(b) + ", " + Object.F(a) + ")";
		}
	}

	public class Material : Object
	{
		Color c;

		public Color color {
			get { return c; }
			set { c = value; Debug.Print("material " + name + ": colour " + value); }
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		Sprite s;

		public Sprite sprite {
			get { return s; }
			set { s = value; Debug.Print(gameObject.name + ": sprite " + (value == null ? "none" : value.name)); }
		}
	}

	public class Camera : Component
	{
		public float orthographicSize;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float pitch = 1;

		public void Play(){
			Debug.Print(gameObject.name + ": plays " + clip.name + " (volume " + F(volume) + ", pitch " + F(pitch) + ")");
		}

		public void PlayDelayed(float delay){
			Debug.Print(gameObject.name + ": plays " + clip.name + " in " + F(delay) + " s (volume " + F(volume) + ", pitch " + F(pitch) + ")");
		}

		public void Stop(){
			Debug.Print(gameObject.name + ": stops " + clip.name);
		}
	}

	public class Animation : Component
	{
		public void Play(string animation){
			Debug.Print(gameObject.name + ": animation " + animation);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values last for the process and not across runs as Unity's saved
		/// values do.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key){
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value){
			ints[key] = value;
		}

		public static void DeleteAll(){
			ints.Clear();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static int Range(int min, int max){
			return random.Next(min, max);
		}

		public static float Range(float min, float max){
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime;
		public static float time;
		public static int frameCount;
	}

	public class PhysicMaterial : Object { }

	public class Collider : Component
	{
		public PhysicMaterial material;
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction){
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static Vector3 g = new Vector3(0, -9.81f, 0);

		public static Vector3 gravity {
			get { return g; }
			set { g = value; Debug.Print("gravity " + value); }
		}

		// Each collider is taken as a ball of radius 0.5 around its object; a ray that starts
		// inside one does not hit it, nor one on the Ignore Raycast layer.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance){
			hit = new RaycastHit();
			float nearest = distance;
			foreach(GameObject o in GameObject.scene.Where(o => o.activeInHierarchy && o.layer != 2).ToArray()){
				Vector3 to = o.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				float side = Vector3.Dot(to, to) - along * along;
				float enter = along - (float)Math.Sqrt(Math.Max(0, 0.25f - side));
				Collider c = o.GetComponent<Collider>();
				if(c != null && side <= 0.25f && enter >= 0 && enter <= nearest){
					nearest = enter;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		/// <summary>
		/// Empty body: unlike Unity, no layer pair is changed.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore){ }
	}

	public struct JointLimits
	{
		public float max;
	}

	public struct JointMotor
	{
		public float targetVelocity;
	}

	public class HingeJoint : Component
	{
		public JointLimits limits;
		JointMotor m;

		public JointMotor motor {
			get { return m; }
			set { m = value; Debug.Print(gameObject.name + ": hinge motor " + F(value.targetVelocity)); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;

		public void AddRelativeForce(float x, float y, float z){
			Debug.Print(gameObject.name + ": relative force " + new Vector3(x, y, z));
		}

		/// <summary>
		/// Only prints, and nothing moves, unlike Unity, which applies the force in the physics
		/// step.
		/// </summary>
		public void AddForce(Vector3 force){
			Debug.Print(gameObject.name + ": force " + force);
		}
	}

	public enum KeyCode { Escape, Mouse0 }

	public static class Input
	{
		static List<KeyCode> pressed = new List<KeyCode>();

		// Called by the example: the key is down in the next frame only.
		public static void Press(KeyCode key){
			pressed.Add(key);
		}

		internal static void EndFrame(){
			pressed.Clear();
		}

		public static bool GetKeyDown(KeyCode key){
			return pressed.Contains(key);
		}

		public static bool GetMouseButtonDown(int button){
			return GetKeyDown(KeyCode.Mouse0 + button);
		}
	}

	public enum SystemLanguage { English, Russian, Unknown }

	public static class Application
	{
		// The example registers a builder for each scene under its name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static string loading;

		public static SystemLanguage systemLanguage {
			get {
				string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				return language == "ru" ? SystemLanguage.Russian : language == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel(string name){
			loading = name;
		}

		public static void Quit(){
			Debug.Print("quit");
		}

		public static void OpenURL(string url){
			Debug.Print("open " + url);
		}

		// One frame: Awake for new components of active objects, then Start, then Update; a
		// level asked for is loaded at the end.
		public static void RunFrame(){
			Time.frameCount++;
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			for(int step = 0; step < 3; step++){
				foreach(GameObject o in GameObject.scene.ToArray()){
					foreach(Component c in o.components.ToArray()){
						if(c.state == step && o.activeInHierarchy){
							c.state = Math.Min(step + 1, 2);
							c.Call(new string[]{ "Awake", "Start", "Update" }[step]);
						}
					}
				}
			}
			Input.EndFrame();
			if(loading != null){
				string name = loading;
				loading = null;
				GameObject.scene.RemoveAll(o => !o.kept);
				Debug.Print("load level " + name);
				Debug.muted = true;
				levels[name]();
				Debug.muted = false;
			}
		}
	}

	public static class Debug
	{
		internal static bool muted;

		public static void Log(object message){
			Print("Debug.Log: " + message);
		}

		internal static void Print(string line){
			if(!muted){
				Console.WriteLine(line);
			}
		}
	}
}
