// Stand-in for the Unity engine (not Unity): the scene manager and the host's side of the engine. The host
// gives the build list (the scenes' names and a builder that makes a scene's objects), then runs frames with
// its clicks, touches and the player's triggers. Messages such as Update are found by name, public or
// private; one that returns IEnumerator runs as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static string[] names;

		public static Action<int> build;

		/// <summary>
		/// The build index of the active scene.
		/// </summary>
		public static int scene;

		internal static int pending = -1;

		internal static readonly List<GameObject> objects = new List<GameObject>(), doomed = new List<GameObject>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
			public int frame;
		}

		static readonly List<Routine> routines = new List<Routine>();

		static int frame;

		static double clock;

		static Action trigger;

		/// <summary>
		/// Loads a scene at once: the old objects go and the build list's builder makes the new ones.
		/// </summary>
		public static void Load(int index)
		{
			if (index < 0 || index >= names.Length)
				throw new ArgumentOutOfRangeException(nameof(index), $"no scene {index} in the build list");
			pending = -1;
			objects.ForEach(g => g.Gone());
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			GUI.drawn.Clear();
			scene = index;
			build(index);
		}

		/// <summary>
		/// An asset such as a prefab: an object that is not in the scene.
		/// </summary>
		public static Transform Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab.transform;
		}

		/// <summary>
		/// One frame: Start, the player's trigger, Update, the coroutines that are due, LateUpdate and one
		/// GUI pass; then destroyed objects go and a requested scene is loaded.
		/// </summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time = (float)(clock += deltaTime);
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			trigger?.Invoke();
			trigger = null;
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && r.due <= Time.time && routines.Remove(r) && r.owner)
					Run(r);
			Send("LateUpdate");
			GUI.drawn.Clear();
			Send("OnGUI");
			GUI.click = null;
			Input.touches.Clear();
			doomed.ForEach(g => g.Gone());
			objects.RemoveAll(g => g.destroyed);
			doomed.Clear();
			if (pending >= 0)
				Load(pending);
		}

		/// <summary>
		/// Runs frames for that many seconds of game time.
		/// </summary>
		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60f); i++)
				Frame();
		}

		/// <summary>
		/// Runs one frame with a click at a screen point, in pixels from the top left.
		/// </summary>
		public static void Click(float x, float y)
		{
			GUI.click = (x, y);
			Frame();
		}

		/// <summary>
		/// Runs one frame in which a touch begins.
		/// </summary>
		public static void Touch()
		{
			Input.touches.Add(new Touch { phase = TouchPhase.Began });
			Frame();
		}

		/// <summary>
		/// Runs one frame in which the player enters the trigger of the named object.
		/// </summary>
		public static void Enter(string name) => Trigger(name, "OnTriggerEnter");

		public static void Exit(string name) => Trigger(name, "OnTriggerExit");

		static void Trigger(string name, string message)
		{
			GameObject player = objects.Find(g => g.tag == "Player"), other = GameObject.Find(name);
			if (player == null || other == null)
				throw new ArgumentException($"no player or no object {name} in this scene");
			trigger = () =>
			{
				Send(other, message, player.GetComponent<Collider>());
				Send(player, message, other.GetComponent<Collider>());
			};
			Frame();
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>());

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				Send(b, message);
		}

		static void Send(GameObject target, string message, Collider other)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
				Send(b, message, other);
		}

		internal static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (target is MonoBehaviour behaviour && method != null && method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				behaviour.StartCoroutine(routine);
		}

		/// <summary>
		/// Runs a coroutine to its next yield; it resumes in a later frame, once a WaitForSeconds is over.
		/// </summary>
		internal static void Run(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			r.due = Time.time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
			r.frame = frame;
			routines.Add(r);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	/// <summary>
	/// A scene is loaded at the end of the frame, through the host's build list.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Host.pending = sceneBuildIndex;

		public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(Host.names, sceneName));

		public static Scene GetActiveScene() => new Scene { buildIndex = Host.scene };
	}
}
