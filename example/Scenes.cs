// The host's part (Unity's scenes, not the game's logic): the build list, made in code with the real classes
// of src/, their components and the values the Inspector would set. Art and sound are blank placeholders
// named after their fields.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Use()
	{
		Host.names = new[] { "Level Loader", "World 1", "World 2", "World 3", "Awesome" }
			.Concat(Enumerable.Range(5, 18).Select(i => "Level " + i)).Append("Shop").ToArray();
		Host.build = Build;
	}

	static void Build(int index)
	{
		Console.WriteLine($"scene {index} {Host.names[index]}");
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		switch (index)
		{
			case 0: Add<MainMenuGui>(new GameObject("MainMenuGui")); break;
			case 1: Add<LevelSelect>(new GameObject("LevelSelect")); break;
			case 2: Add<Level2Select>(new GameObject("Level2Select")); break;
			case 3: Add<Level3Select>(new GameObject("Level3Select")); break;
			case 4: break;
			case 23: Shop(); break;
			default: Level(camera); break;
		}
	}

	static void Shop()
	{
		new GameObject("AdTimer").AddComponent<AdTimer>();
		GameObject shop = new GameObject("Shop");
		shop.AddComponent<AudioSource>();
		shop.AddComponent<AdManager>().gameId = "example";
		Add<Shop>(shop);
		Add<ShopScoreKeeper>(shop);
	}

	static void Level(GameObject camera)
	{
		// Made before the player, so that the countdown holds the player from the first frame.
		Add<Timer>(new GameObject("Timer"));
		GameObject player = new GameObject("Player") { tag = "Player" };
		Add<Movement>(player);
		player.AddComponent<Rigidbody>();
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Collider>();
		GameObject bag = new GameObject("bag");
		bag.transform.parent = player.transform;
		Animation animation = bag.AddComponent<Animation>();
		animation.AddClip("walk", 1f);
		animation.AddClip("dance", 2f);
		animation.AddClip("backFlip", 1f);
		animation.AddClip("spin", 1f);
		camera.transform.position = new Vector3(0f, 5f, -10f);
		camera.AddComponent<SmoothFollow>().target = player.transform;
		GameObject look = new GameObject("Look Camera");
		look.transform.position = new Vector3(0f, 2f, -5f);
		look.AddComponent<Camera>();
		SmoothLookAt lookAt = look.AddComponent<SmoothLookAt>();
		lookAt.right = Marker("right", 10f);
		lookAt.left = Marker("left", -10f);
		lookAt.center = Marker("center", 0f);
		Add<MenuGui>(new GameObject("MenuGui"));
		Add<StarCoin>(Zone("StarCoin")).coinBurst = Host.Prefab("burst");
		Zone("Spinner").AddComponent<RoundSpin>().rotateClockwise = true;
		Zone("WindZone").AddComponent<WindScript>().windPrefab = Host.Prefab("wind");
		foreach (string tag in new[] { "Slow", "Normal", "Fast", "Jumpzone", "Respawn" })
			Zone(tag).tag = tag;
		Zone("lvlcomplete");
		Zone("lvl2complete");
	}

	static GameObject Zone(string name)
	{
		GameObject zone = new GameObject(name);
		zone.AddComponent<Collider>();
		return zone;
	}

	static Transform Marker(string name, float x)
	{
		Transform marker = new GameObject(name).transform;
		marker.position = new Vector3(x, 2f, 20f);
		return marker;
	}

	/// <summary>
	/// Adds the component and gives its texture, sound and style fields blank placeholders: a Texture2D[]
	/// gets ten digits, named like bank0 to bank9, or four for start.
	/// </summary>
	static T Add<T>(GameObject gameObject) where T : Component, new()
	{
		T component = gameObject.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(component, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(component, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GUIStyle))
				field.SetValue(component, new GUIStyle());
			else if (field.FieldType == typeof(Texture2D[]))
				field.SetValue(component, Enumerable.Range(0, field.Name == "start" ? 4 : 10).Select(i => new Texture2D { name = field.Name + i }).ToArray());
		}
		return component;
	}
}
