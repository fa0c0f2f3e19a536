/*
 * Checks the level select through LevelSelectExample: the layout at two screen shapes, press
 * feedback as touches move and lift, and the textures after a tab change. Each test sets the world
 * and completion flags before opening a new scene. Objects from earlier tests stay in the scene,
 * so only the newest 13 buttons are read.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameManager;
using static LevelSelectExample;

// one class: the tests share the managers, screen and touches
public class LevelSelectTests
{
	/// <summary>
	/// completeLevel indexes the array of all worlds: 12 + 4 is Soda Sunset's fifth level, expected
	/// on button 4. Array.Clear drops flags left by earlier tests.
	/// </summary>
	static LevelSelectButtonController OpenOn(World world, int width, int height, int completeLevel)
	{
		GameManager.Instance.CurrentWorld = world;
		LevelData[] levels = ProfileManager.Instance.CurrentProfile.m_LevelData;
		Array.Clear(levels);
		levels[completeLevel].LevelComplete = true;
		return Open(width, height);
	}

	[Theory]
	[InlineData(960, 640, 0f, -4.8f)]
	[InlineData(1024, 768, -0.5f, -4.6f)]
	public void LayoutPutsTwelveButtonsInTwoRows(int width, int height, float row1, float row2)
	{
		float[] xs = { -11.95f, -7.15f, -2.35f, 2.45f, 7.25f, 12.05f };
		// the background fills the camera at 3:2
		float ratio = width / (height * 1.5f);
		OpenOn(World.eWorld_SodaSunset, width, height, 12 + 4);
		Dynamic3DBackground[] buttons = Buttons();
		for (int i = 0; i < 12; i++)
		{
			Transform button = buttons[i].transform;
			// At 1024x768 the ratio is 1024/1152 = 0.889, so the first button sits at -11.95*0.889
			// = -10.62 and is 3.56 wide.
			Assert.Equal(xs[i % 6] * ratio, button.position.x, 3);
			Assert.Equal(i < 6 ? row1 : row2, button.position.y, 3);
			Assert.Equal(4 * ratio, button.localScale.x, 3);
			Assert.Equal(i == 4 ? "SodaSunset/Complete" : null, TextureOf(buttons[i]));
		}
	}

	static void AssertPressed(Dynamic3DBackground[] buttons, int index, string texture)
	{
		Vector3 position = buttons[index].transform.position;
		// A pressed button is pushed to z 10000, and the press-state button takes its x and y at z
		// -1.
		Assert.Equal(10000, position.z);
		Assert.Equal(new Vector3(position.x, position.y, -1), buttons[12].transform.position);
		Assert.Equal(texture, TextureOf(buttons[12]));
	}

	static void AssertRestored(Dynamic3DBackground[] buttons)
	{
		Assert.All(buttons.Take(12), button => Assert.Equal(-1, button.transform.position.z));
		// Once restored, the press-state button is parked at (1000, 1000, 0).
		Assert.Equal(new Vector3(1000, 1000, 0), buttons[12].transform.position);
	}

	[Fact]
	public void PressShowsFeedbackWhileTheTouchIsOnTheButton()
	{
		OpenOn(World.eWorld_BlueSky, 960, 640, 0);
		Dynamic3DBackground[] buttons = Buttons();
		Vector2 onFirst = new Vector2 { x = 98, y = 320 };
		Vector2 empty = new Vector2 { x = 480, y = 320 };

		Frame(onFirst);
		AssertPressed(buttons, 0, "BlueSky/CompletePressed");
		Frame(empty);
		AssertRestored(buttons);
		Frame(onFirst);
		AssertPressed(buttons, 0, "BlueSky/CompletePressed");
		Frame();
		AssertRestored(buttons);

		// (251, 320) maps to x = (502/960 - 1)*15 = -7.16, on the second button, which is not
		// complete.
		Frame(new Vector2 { x = 251, y = 320 });
		AssertPressed(buttons, 1, "BlueSky/Pressed");
		Frame();
		Frame(empty);
		AssertRestored(buttons);
	}

	[Fact]
	public void TabChangeShowsTheNewWorldsTextures()
	{
		LevelSelectButtonController controller = OpenOn(World.eWorld_BlueSky, 960, 640, 24 + 3);
		GameManager.Instance.CurrentWorld = World.eWorld_BonusWorld;
		controller.NotifyTabChange();
		for (int i = 0; i < 12; i++)
		{
			Assert.Equal(i == 3 ? "BonusWorld/Complete" : "BonusWorld/Level", TextureOf(Buttons()[i]));
		}
	}
}
