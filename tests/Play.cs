// Test helper: opens a scene of the example's build list in a new game, and clicks what the last GUI pass drew.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>
	/// A new game, with the saved keys given, as a new start of the program has it; then one frame.
	/// </summary>
	public static void Open(int scene, params (string key, int value)[] saved)
	{
		PlayerPrefs.saved.Clear();
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt(key, value);
		GameManager.lvl1complete = GameManager.lvl2complete = false;
		Movement.startGame = false;
		AdTimer.readyTime = 0f;
		Input.acceleration = Vector3.zero;
		Scenes.Use();
		Host.Load(scene);
		Host.Frame();
	}

	public static void Press(string texture)
	{
		Rect rect = GUI.drawn.Last(d => d.what == texture).rect;
		Host.Click(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
	}

	public static string[] Drawn() => GUI.drawn.Select(d => d.what).ToArray();

	public static Transform Find(string name) => GameObject.Find(name).transform;
}
