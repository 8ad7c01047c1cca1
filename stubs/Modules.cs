// Stand-in for Unity's engine modules (UnityEngine). Levels, calls to the web page and animations are recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	//Set by the host for the frame
	public static class Input {
		public static Vector3 mousePosition;
		public static Vector2 mouseScrollDelta;
		public static bool buttonDown, buttonUp;

		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;

		internal static void Clear()
		{
			buttonDown = buttonUp = false;
			mouseScrollDelta = new Vector2(0, 0);
		}
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor {
		public static CursorLockMode lockState;
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool lockCursor;
	}

	//A perspective camera over the screen's pixels; z is the depth
	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.isActiveAndEnabled && c.CompareTag("MainCamera"));

		float Focal => Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(Screen.width / 2f + v.x / v.z * Focal, Screen.height / 2f + v.y / v.z * Focal, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 v = new Vector3((s.x - Screen.width / 2f) / Focal * s.z, (s.y - Screen.height / 2f) / Focal * s.z, s.z);
			return transform.position + transform.rotation * v;
		}
	}

	public static class Application {
		public static List<string> levels = new List<string>();
		public static List<string> calls = new List<string>();

		public static void LoadLevel(int index) => LoadLevel(index.ToString());

		public static void LoadLevel(string name)
		{
			// Only records and logs the name; no scene is loaded, unlike Unity.
			levels.Add(name);
			Debug.Log("[engine] load level " + name);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			// The arguments are dropped and no page function runs; only the name is recorded.
			calls.Add(functionName);
			Debug.Log("[page] " + functionName);
		}
	}

	public static class QualitySettings {
		internal static int level;
		public static void SetQualityLevel(int index) => level = index;
		public static int GetQualityLevel() => level;
	}

	public static class Debug {
		public static List<string> logs = new List<string>();

		public static void Log(object message)
		{
			logs.Add(message.ToString());
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// With no clip ever played, isPlaying stays true until Stop is called.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Behaviour {
		public List<int> triggers = new List<int>();
		public float playedTime = -1;

		/// <summary>
		/// string.GetHashCode can differ from run to run on .NET Core, while Unity's hash of a name
		/// is fixed.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();

		public void Play(int stateNameHash, int layer, float normalizedTime) => playedTime = normalizedTime;

		public void SetTrigger(int id) => triggers.Add(id);
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;

		//A mass of 1
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity = velocity + force * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	//Materials are not copied for each renderer
	public class Renderer : Component {
		public Material sharedMaterial;
		public Material material => sharedMaterial;
	}

	public struct UIVertex {
		public Vector3 position;
	}
}
