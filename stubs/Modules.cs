// Stand-in for Unity's engine modules (UnityEngine). What only the engine or the page that hosts the player
// would do (load a level, call the page, animate) is recorded for the host to read.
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

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor {
		public static CursorLockMode lockState;
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool lockCursor;
	}

	//A plain perspective camera over the screen's pixels; z is the depth in front of it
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

	//Levels and the hosting web page are not rebuilt: what is asked of them is recorded
	public static class Application {
		public static List<string> levels = new List<string>();
		public static List<string> calls = new List<string>();

		public static void LoadLevel(int index) => LoadLevel(index.ToString());

		public static void LoadLevel(string name)
		{
			levels.Add(name);
			Debug.Log("[engine] load level " + name);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			calls.Add(functionName);
			Debug.Log("[page] " + functionName + "(" + string.Join(", ", args) + ")");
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

		//No renderer: nothing is drawn
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	//No animation is played: the state played and the triggers set are recorded
	public class Animator : Behaviour {
		public List<int> triggers = new List<int>();
		public int playedState;
		public float playedTime = -1;

		public static int StringToHash(string name) => name.GetHashCode();

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			playedState = stateNameHash;
			playedTime = normalizedTime;
		}

		public void SetTrigger(int id) => triggers.Add(id);
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity = velocity + force * ((mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass);
	}

	public class Material : Object {
		public Color color = Color.white;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		bool own;

		//The renderer's own copy of its material, made when first asked for
		public Material material
		{
			get
			{
				if(!own)
				{
					sharedMaterial = sharedMaterial.Copy();
					own = true;
				}
				return sharedMaterial;
			}
		}
	}

	public struct UIVertex {
		public Vector3 position;
	}
}
