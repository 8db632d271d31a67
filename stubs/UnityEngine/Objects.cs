// Stand-in for the Unity engine (not Unity): its objects and components, with only the members that the
// game's scripts call and what the host needs to build a scene. It renders nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Makes a "(Clone)" object of the original's name and tag at the given place; a Transform gives
		/// the clone's Transform.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component component ? component.gameObject : (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is Component ? clone.transform : clone;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		/// <summary>
		/// For the host: Awake runs as the component is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Host.Send(component, "Awake");
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>
		/// Finds a scene object by its name, or by a "Parent/child" path.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Host.objects.Find(g => OnPath(g.transform, path, path.Length - 1));
		}

		static bool OnPath(Transform t, string[] path, int i) => t != null && t.gameObject.name == path[i] && (i == 0 || OnPath(t.parent, path, i - 1));

		internal void Gone()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.Run(new Host.Routine { owner = this, body = routine });
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		public Transform parent;

		public Vector3 eulerAngles => rotation.eulerAngles;

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Collider : Component { }

	/// <summary>
	/// The ground is y = 0: a move stops there and the controller is grounded.
	/// </summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0f;
			if (isGrounded)
				position.y = 0f;
			transform.position = position;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
		public static Camera main => (Camera)Host.objects.Find(g => g.tag == "MainCamera")?.GetComponent(typeof(Camera));
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	/// <summary>
	/// Keeps the clip that it would play; no sound is made.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }

		public void Stop() { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public enum WrapMode { Default, ClampForever }

	public class AnimationState
	{
		public float length;

		public WrapMode wrapMode;

		internal bool playing;
	}

	/// <summary>
	/// States by clip name, with the length that the host gives each clip; playing one stops the others.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states[name];

		public void AddClip(string name, float length) => states[name] = new AnimationState { length = length };

		public void Play(string name)
		{
			foreach (AnimationState state in states.Values)
				state.playing = false;
			states[name].playing = true;
		}

		public void Stop(string name) => states[name].playing = false;

		public bool IsPlaying(string name) => states[name].playing;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}
}
