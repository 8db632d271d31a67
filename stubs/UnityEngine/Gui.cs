// Stand-in for the Unity engine (not Unity): the immediate mode GUI, input, time, screen and PlayerPrefs, with
// only the members that the game's scripts call. The host sets the click, tilt, touches and screen size, and
// reads what a GUI pass drew; nothing is rendered and PlayerPrefs live in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>
		/// The host's click for this frame, in pixels from the top left; the first button that holds it
		/// uses it up.
		/// </summary>
		public static (float x, float y)? click;

		/// <summary>
		/// What the last GUI pass drew: "texture", "button" or "label", the texture's name or the text,
		/// and the rect on the screen.
		/// </summary>
		public static readonly List<(string kind, string what, Rect rect)> drawn = new List<(string, string, Rect)>();

		static float left, top;

		public static bool Button(Rect position, Texture2D image) => Button(position, image, null);

		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			Rect rect = Record("button", image.name, position);
			if (click == null || !rect.Contains(click.Value.x, click.Value.y))
				return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture2D image) => Record("texture", image.name, position);

		public static void Label(Rect position, string text, GUIStyle style) => Record("label", text, position);

		/// <summary>
		/// Calls the window's function at once; the rects inside it are relative to the window.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			(left, top) = (clientRect.x, clientRect.y);
			func(id);
			(left, top) = (0f, 0f);
			return clientRect;
		}

		static Rect Record(string kind, string what, Rect position)
		{
			Rect rect = new Rect(position.x + left, position.y + top, position.width, position.height);
			drawn.Add((kind, what, rect));
			return rect;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration;

		/// <summary>
		/// The touches of this frame, set by the host.
		/// </summary>
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

		public static int GetInt(string key) => saved.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => saved[key] = value;
	}
}
