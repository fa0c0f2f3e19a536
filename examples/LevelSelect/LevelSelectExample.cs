// Plays Unity's part: builds the level select scene, sends Awake, Start and Update, calls the tab callback.
using System;
using System.Linq;
using UnityEngine;

public static class LevelSelectExample
{
	/// <summary>
	/// Controller made by the last Open; Frame and Main use it, so Open must run first.
	/// </summary>
	static LevelSelectButtonController mController;

	public static LevelSelectButtonController Open(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Camera.main = new GameObject().AddComponent<Camera>();
		Camera.main.orthographicSize = 10;

		string[] textures = { "Level", "Pressed", "Complete", "CompletePressed" };
		mController = new GameObject().AddComponent<LevelSelectButtonController>();
		// With orthographic size 10 at 960x640 the camera sees 2*10*1.5 = 30 by 20 units, this
		// quad's size, so WidthRatio is 1; at 1024x768 it is 26.67/30 = 0.889.
		mController.m_MyBackGround = Quad<BackgroundResChange>(30, 20).gameObject;
		// The prefabs are made before the buttons, so they come ahead of the last 13 objects that
		// Buttons takes.
		mController.inactiveButtonPrefab = Quad<Dynamic3DBackground>(4, 4).transform;
		mController.activeButtonPrefab = Quad<Dynamic3DBackground>(4, 4).transform;
		mController.blueSkyTexturePath = "BlueSky";
		mController.sodaSunsetTexturePath = "SodaSunset";
		mController.bonusWorldTexturePath = "BonusWorld";
		mController.blueSkyTextures = mController.sodaSunsetTextures = mController.bonusWorldTextures = textures;
		mController.gameObject.SendMessage("Awake");
		mController.gameObject.SendMessage("Start");
		return mController;
	}

	/// <summary>
	/// The Renderer gives the component a material and bounds; the scale becomes the bounds' width
	/// and height.
	/// </summary>
	static T Quad<T>(float width, float height) where T : Component, new()
	{
		GameObject quad = new GameObject();
		quad.AddComponent<Renderer>();
		quad.transform.localScale = new Vector3(width, height, 1);
		return quad.AddComponent<T>();
	}

	public static void Frame(params Vector2[] touches)
	{
		// Each position becomes one touch; no positions means no touch, as after a release.
		Input.touches = touches.Select(p => new Touch { position = p }).ToArray();
		mController.gameObject.SendMessage("Update");
	}

	// the twelve buttons, then the press-state button: the last ones made
	public static Dynamic3DBackground[] Buttons() => GameObject.FindObjectsOfType<Dynamic3DBackground>().TakeLast(13).ToArray();

	public static string TextureOf(Dynamic3DBackground button) => button.renderer.material.mainTexture?.name;

	static void Print(string step)
	{
		Console.WriteLine(step);
		foreach (Dynamic3DBackground button in Buttons())
		{
			Console.WriteLine($"\t{button.transform.position} {TextureOf(button)}");
		}
	}

	static void Main()
	{
		// One array holds every world, twelve levels each, so 0 and 3 are Blue Sky's first and
		// fourth levels and 13 is Soda Sunset's second.
		LevelData[] levels = ProfileManager.Instance.CurrentProfile.m_LevelData;
		levels[0].LevelComplete = levels[3].LevelComplete = levels[13].LevelComplete = true;
		Open(960, 640);
		Print("Blue Sky:");
		// At 960x640, (98, 320) maps to world (-11.94, 0), on the first button; (480, 320) maps to
		// (0, 0), in the gap between the third and fourth buttons.
		Frame(new Vector2 { x = 98, y = 320 });
		Print("press level 1:");
		Frame(new Vector2 { x = 480, y = 320 });
		Print("slide off:");
		Frame();
		Print("release:");
		GameManager.Instance.CurrentWorld = GameManager.World.eWorld_SodaSunset;
		mController.NotifyTabChange();
		Print("Soda Sunset tab:");
	}
}
