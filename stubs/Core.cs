// Stand-in for Unity's scene objects (UnityEngine), and Engine, the host: clears the scene, runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => o != null && o.alive;

		//Its children are inactive from then on
		public static void Destroy(Object o)
		{
			// Takes effect at once, and only a GameObject leaves Engine.objects; Unity's Destroy
			// waits until after the current frame's updates.
			o.destroyed = true;
			Engine.objects.Remove(o as GameObject);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();

		//With a RectTransform, a UI object
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach(Type type in components.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(type);
			}
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => alive && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// A name containing a slash is matched literally here, while Unity reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// No Awake or OnEnable is called, unlike Unity, which calls Awake on a newly added
			// script at once.
			components.Add(c);
			return c;
		}

		/// <summary>
		/// The options are ignored, so nothing is logged when no component receives the message,
		/// unlike Unity with RequireReceiver.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName);

		public void SendMessage(string methodName, object value = null)
		{
			if(activeInHierarchy)
			{
				foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				{
					b.Call(methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal override bool alive => !destroyed && gameObject.alive;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class Collider : Component {
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		//By name, private too, as the engine calls them
		internal object Call(string methodName, object arg = null)
		{
			MethodInfo m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(i => i.Name == methodName && i.GetParameters().Length == (arg == null ? 0 : 1));
			return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if(Engine.Step(c))
			{
				Engine.coroutines.Add(c);
			}
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent;
		internal IEnumerable<Transform> children => Engine.objects.Select(o => o.transform).Where(t => t.parent == this);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}

	public class RectTransform : Transform {
		public enum Axis { Horizontal, Vertical }
		public Vector2 pivot = new Vector2(.5f, .5f);
		public Vector2 size = new Vector2(100, 100);

		public Rect rect => new Rect { x = -pivot.x * size.x, y = -pivot.y * size.y, width = size.x, height = size.y };

		public void SetSizeWithCurrentAnchors(Axis axis, float value)
		{
			if(axis == Axis.Horizontal)
			{
				size.x = value;
			}
			else
			{
				size.y = value;
			}
		}
	}

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		public static int frame;

		//An empty scene, the engine's state as at the start
		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			frame = 0;
			Time.time = 0;
			Random.rng = new System.Random(1);
			Input.Clear();
			Input.mousePosition = default;
			Screen.lockCursor = false;
			Cursor.lockState = CursorLockMode.None;
			AudioListener.volume = 1;
			QualitySettings.level = 0;
			Application.levels.Clear();
			Application.calls.Clear();
			Debug.logs.Clear();
			iTween.tweens.Clear();
		}

		//Up to its next yield; false at its end
		internal static bool Step(Coroutine c)
		{
			if(!c.routine.MoveNext())
			{
				return false;
			}
			c.frame = frame;
			c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		public static void Frame(float deltaTime = 1 / 64f)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach(MonoBehaviour b in behaviours.Where(b => !b.started && b.isActiveAndEnabled))
			{
				b.started = true;
				// Only Start, Update and LateUpdate are called; Awake, OnEnable, OnDisable and
				// FixedUpdate never are, unlike in Unity.
				b.Call("Start");
			}
			foreach(MonoBehaviour b in behaviours.Where(b => b.started && b.isActiveAndEnabled))
			{
				b.Call("Update");
			}
			foreach(Coroutine c in coroutines.ToArray())
			{
				if(!c.owner.gameObject.activeInHierarchy || c.frame < frame && Time.time >= c.until && !Step(c))
				{
					coroutines.Remove(c);
				}
			}
			foreach(MonoBehaviour b in behaviours.Where(b => b.started && b.isActiveAndEnabled))
			{
				b.Call("LateUpdate");
			}
			foreach(UI.Graphic g in behaviours.OfType<UI.Graphic>())
			{
				g.Fade(deltaTime);
			}
			iTween.Tick(deltaTime);
			Input.Clear();
		}

		public static void Run(float seconds)
		{
			for(double end = Time.time + seconds - 1e-6; Time.time < end;)
			{
				Frame();
			}
		}
	}
}
