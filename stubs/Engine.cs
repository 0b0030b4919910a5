// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) and its Time, Application, Debug and coroutine types. Only what the
// game's scripts call; Host.cs calls the scripts' messages and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Unity's test: a destroyed object counts as missing.
		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = Host.Copy (source, null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awake (copy);
			return copies [original];
		}

		public static void Destroy (Object obj, float t = 0) => Host.destroys.Add ((obj, Time.time + t));

		public static void DontDestroyOnLoad (Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;

		public static Object FindObjectOfType (Type type) => Host.Live ().SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept, prefab;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			Host.objects.Add (this);
		}

		public Transform transform => (Transform)components [0];
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Renderer renderer => GetComponent<Renderer> ();
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => active = value;

		public Component GetComponent (Type type) => components.FirstOrDefault (c => !c.destroyed && type.IsInstanceOfType (c));

		public T GetComponent<T> () where T : Component => (T)GetComponent (typeof(T));

		public T AddComponent<T> () where T : Component, new() => (T)Attach (new T ());

		// Components on this object and the active objects below it.
		public Component[] GetComponentsInChildren (Type type) => Host.Tree (transform).Where (t => t.gameObject.activeInHierarchy)
			.SelectMany (t => t.gameObject.components).Where (c => !c.destroyed && type.IsInstanceOfType (c)).ToArray ();

		internal Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			if (!Host.building && component is MonoBehaviour behaviour)
				Host.Send (behaviour, "Awake");
			return component;
		}

		public static GameObject Find (string name) => Host.Live ().FirstOrDefault (g => g.name == name);

		public static GameObject FindWithTag (string tag) => Host.Live ().FirstOrDefault (g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.Live ().Where (g => g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => GetComponent<Animation> ();
		public AudioSource audio => GetComponent<AudioSource> ();

		public string tag {
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the method by name after the delay, in scaled game time.
		public void Invoke (string methodName, float time) => Host.invokes.Add ((this, methodName, Time.time + time));

		// Runs to the first yield now, then once a frame, or when a WaitForSeconds has passed.
		public void StartCoroutine (IEnumerator routine) => Host.Resume (new Host.Coroutine { owner = this, routine = routine });

		public static void print (object message) => Debug.Log (message);
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformDirection (float x, float y, float z) => rotation * new Vector3 (x, y, z);

		public void Rotate (Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler (eulerAngles);

		public void Rotate (float xAngle, float yAngle, float zAngle) => Rotate (new Vector3 (xAngle, yAngle, zAngle));

		public void Rotate (Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis (angle, axis);

		public void Translate (float x, float y, float z) => position += rotation * new Vector3 (x, y, z);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A fixed frame of 1/60 s, scaled by timeScale.
	public static class Time
	{
		public static float timeScale = 1;

		public static float time { get; internal set; }
		public static float deltaTime => Host.FrameTime * timeScale;
		public static float smoothDeltaTime => deltaTime;
	}

	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11
	}

	public static class Application
	{
		public static int loadedLevel => Host.level;
		public static string loadedLevelName => Host.scenes [Host.level].name;
		public static int levelCount => Host.scenes.Count;
		public static RuntimePlatform platform => RuntimePlatform.Android;

		// The scene loads at the end of the frame; the caller's remaining lines still run.
		public static void LoadLevel (int index) => Host.pending = index;

		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);

		public static void Quit ()
		{
			Debug.Log ("Quit");
			Host.quit = true;
		}

		// The renderer is not rebuilt: writes a blank PNG of the screen's size times superSize.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			int width = Screen.width * superSize, height = Screen.height * superSize;
			Png.WriteBlank (filename, width, height);
			Debug.Log ($"CaptureScreenshot {filename} {width}x{height}");
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Host.log.Add (message?.ToString () ?? "Null");

		// Lines are drawn only in the editor's scene view, which is not rebuilt.
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
