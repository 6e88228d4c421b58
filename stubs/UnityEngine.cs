// A plain stand-in for the Unity engine: it draws and plays nothing and has no clock, but keeps
// the state that the scripts read and write. MonoBehaviour.EndFrame plays the engine's end of a frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static List<Object> live = new List<Object> ();
		static List<Object> toDestroy = new List<Object> ();
		public string name;

		public Object () {
			live.Add (this);
		}

		public static Object[] FindObjectsOfType (System.Type type){
			Object[] found = live.Where (o => type.IsInstanceOfType (o)).ToArray ();
			System.Array result = System.Array.CreateInstance (type, found.Length);
			found.CopyTo (result, 0);
			return (Object[])result;
		}

		/// <summary>
		/// The clone is an empty GameObject with only the name and pose; Unity's Instantiate copies
		/// the original's components and children.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation){
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// The delay t is ignored here: the object is removed at the next EndFrame, where Unity
		/// would wait t seconds.
		/// </summary>
		public static void Destroy (Object obj, float t){
			toDestroy.Add (obj);
		}

		internal static void DestroyDelayed (){
			foreach (Object o in toDestroy)
				live.Remove (o);
			toDestroy.Clear ();
		}

		public static implicit operator bool (Object o){
			return o != null && live.Contains (o);
		}
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value){
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new(){
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> (){
			return components.OfType<T> ().FirstOrDefault ();
		}

		internal IEnumerable<T> GetComponentsInChildren<T> (){
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ()));
		}

		/// <summary>
		/// A method missing from a component is skipped silently; Unity, with its default
		/// RequireReceiver option, logs an error when no component has it.
		/// </summary>
		public void SendMessage (string methodName){
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke (c, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> (){
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> (){
			return gameObject.GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> (){
			return gameObject.GetComponentsInChildren<T> ().ToArray ();
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void SetParent (Transform parent){
			parent.children.Add (this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static List<IEnumerator> waiting = new List<IEnumerator> ();

		public void StartCoroutine (IEnumerator routine){
			if (routine.MoveNext ())
				waiting.Add (routine);
		}

		public void StartCoroutine (string methodName){
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		// The host's end of a frame: each waiting routine goes on by one step, and delayed Destroys happen.
		public static void EndFrame (){
			IEnumerator[] routines = waiting.ToArray ();
			waiting.Clear ();
			foreach (IEnumerator routine in routines) {
				if (routine.MoveNext ())
					waiting.Add (routine);
			}
			DestroyDelayed ();
		}
	}

	public class MeshRenderer : Behaviour {
	}

	public class BoxCollider2D : Behaviour {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip lastClip;
		public float lastVolumeScale;

		public void PlayOneShot (AudioClip clip, float volumeScale){
			lastClip = clip;
			lastVolumeScale = volumeScale;
		}
	}

	public struct AnimatorStateInfo {
		public int nameHash;
	}

	public class Animator : Behaviour {
		HashSet<string> triggers = new HashSet<string> ();
		int stateHash;

		public void SetTrigger (string name){
			triggers.Add (name);
		}

		public bool GetBool (string name){
			return triggers.Contains (name);
		}

		public void Play (string stateName){
			stateHash = StringToHash (stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex){
			return new AnimatorStateInfo { nameHash = stateHash };
		}

		public static int StringToHash (string name){
			return name.GetHashCode ();
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public int particleCount;

		public void Play (bool withChildren){
			isPlaying = true;
		}

		public void Stop (bool withChildren){
			isPlaying = false;
		}

		public void Clear (bool withChildren){
			particleCount = 0;
		}
	}

	/// <summary>
	/// This takes no time here: a routine that yields it resumes at the next EndFrame, not after
	/// the given seconds as in Unity.
	/// </summary>
	public class WaitForSeconds {
		public WaitForSeconds (float seconds){
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 a, float d){
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max){
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public enum ScreenOrientation {
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight
	}

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	/// <summary>
	/// Values are kept in memory for the process only, unlike Unity, which saves them to disk.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, float> floats = new Dictionary<string, float> ();
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static float GetFloat (string key, float defaultValue){
			return floats.TryGetValue (key, out float value) ? value : defaultValue;
		}

		public static void SetFloat (string key, float value){
			floats[key] = value;
		}

		public static int GetInt (string key, int defaultValue){
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value){
			ints[key] = value;
		}
	}
}
