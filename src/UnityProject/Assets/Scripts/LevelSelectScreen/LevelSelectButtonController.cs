/*
 * Builds the level buttons for the current world from fixed coordinate tables, scaled to the
 * background width and screen aspect, and skins each one by level completion through texture
 * swaps. Each frame, Update follows one touch: on touch-down it hit-tests the buttons, and on a
 * hit DropZPos puts one shared press-state button over the selection; sliding off or lifting
 * undoes this with RestoreZPos. NotifyTabChange re-reads the world and reskins every button.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectButtonController : MonoBehaviour
{
	private enum TouchState
	{
		eTouchState_Touching = 0,
		eTouchState_Released,
		eTouchState_COUNT
	};
	/// <summary>
	/// Button i goes in column i % 6 and row i / 6. For example, i = 7 gives column 1, row 1, so
	/// the two-row tables cover twelve slots.
	/// </summary>
	private const int mNumButtonsPerRow = 6;
	
	public Transform activeButtonPrefab;
	public Transform inactiveButtonPrefab;
	public string blueSkyTexturePath;
	public string sodaSunsetTexturePath;
	public string bonusWorldTexturePath;
	public string[] blueSkyTextures;
	public string[] sodaSunsetTextures;
	public string[] bonusWorldTextures;
	public GameObject m_MyBackGround;
	
	private TouchState mState = TouchState.eTouchState_Released;
	private InputController mInputController;
	private List<Transform> mButtonList;
	private Transform mPressStateButton;
	private Transform mCurrentSelection;
	private GameManager.World mCurrentWorld;
	/// <summary>
	/// Column x positions, multiplied by the background's WidthRatio before use.
	/// </summary>
	private float[] xCoordinates = new float[]{-11.95f, -7.15f, -2.35f, 2.45f, 7.25f, 12.05f};
	private float[] yCoordinates = new float[]{0f, -4.8f};
	
	// in y axis iPad has different coordinate than iPhone.
	private float[] yCoordinatesIPad = new float[]{-0.5f, -4.6f};
	
	private bool mExitedButton = false;
	
	// called when the level select scene awakes
	void Awake()
	{
		mCurrentWorld = GameManager.Instance.CurrentWorld;
		// find the ratio of the cachedwidth of the camera for on 
		// screen size of the background plane mesh
		// Ratioed to the level screen buttons
		float ratio = m_MyBackGround.GetComponent<BackgroundResChange>().WidthRatio ;
	
		// Change ratio for the aspect
		float aspectRatio = Camera.main.aspect ;
		// This is above 1 when the camera is wider than the reference aspect, and it stretches the
		// buttons in x only.
		float screenAspectRatio = aspectRatio / Utilities.ReferenceAspectRatio;
		
		mButtonList = new List<Transform>();
		for (int i = 0; i < GameManager.kLevelsPerWorld[0]; i++)
		{
			// Grab the Ratioed to background x coordinates
			float x = xCoordinates[i % mNumButtonsPerRow] * ratio ;
			float y;
			if(ResolutionManager.Instance.LayoutSize == ResolutionManager.eLayoutSize.eIPad)
			{
				y = yCoordinatesIPad[i / mNumButtonsPerRow];
			}
			else // default
			{
				y = yCoordinates[i / mNumButtonsPerRow];
			}
			Vector3 pos = new Vector3(x, y, -1);
			// Rotate the quad/buttons 180 in Y so when looking
			// at them in the screen they read correctly
			Quaternion tempRot = new Quaternion();
			tempRot.eulerAngles = new Vector3(90,180,0);
			
			Transform newButton = Instantiate(inactiveButtonPrefab, pos, tempRot) as Transform;
			// Scale the buttons with the incresed aspect ratio
			Vector3 temp = newButton.localScale;
			temp.x *= screenAspectRatio;
			newButton.localScale = temp;
			
			// Level data is one flat array across worlds. If the world casts to 1 and each world
			// has 12 levels, slot 3 reads entry 15.
			if (ProfileManager.Instance.CurrentProfile.m_LevelData[i + (int)GameManager.Instance.CurrentWorld * GameManager.kLevelsPerWorld[0]].LevelComplete)
			{
				// Texture index 2 is the completed skin.
				LoadNewTexture(newButton, 2);
			}
			mButtonList.Add(newButton);
		}

		// One press-state button is reused for every selection and moved onto whichever button is
		// pressed.
		mPressStateButton = Instantiate(activeButtonPrefab) as Transform;

		// Scale the buttons with the aspect ratio
		Vector3 temp2 = mPressStateButton.localScale;
		temp2.x *= screenAspectRatio;
		mPressStateButton.localScale = temp2;
	}
	
	// Use this for initialization
	void Start ()
	{
		mInputController = GameFlowManager.Instance.InputController;
	}
	
	// This is a callback from the tabs manager to refresh the colours of the 
	// buttons after changing tab.
	public void NotifyTabChange()
	{
		UpdateWorldColour();
	}

	// Update is called once per frame
	void Update ()
	{
		if (mInputController.TouchCount > 0)
		{
			// The hit test runs only on the first frame of a touch. Later frames track only the
			// button chosen then.
			if (mState == TouchState.eTouchState_Released)
			{
				mCurrentSelection = null;
				foreach (Transform button in mButtonList)
				{
					Bounds bounds = button.renderer.bounds;
					Vector3 center = bounds.center;
					// The z of both the bounds and the touch point is zeroed, so the containment
					// test is purely 2D.
					center.z = 0;
					bounds.center = center;

					Vector3 screenPos = Camera.mainCamera.ScreenToWorldPoint(mInputController.TouchPosition1);
					screenPos.z = 0;

					if (bounds.Contains(screenPos))
					{
						mCurrentSelection = button;
						break;
					}
				}

				if (mCurrentSelection != null)
				{
					DropZPos();
				}
				
				// The state switches even when nothing was hit, so a touch that starts off every
				// button cannot select one by sliding onto it.
				mState = TouchState.eTouchState_Touching;
			}
			else if (mState == TouchState.eTouchState_Touching && mCurrentSelection != null)
			{
				Bounds bounds = mCurrentSelection.renderer.bounds;
				Vector3 center = bounds.center;
				center.z = 0;
				bounds.center = center;

				Vector3 screenPos = Camera.mainCamera.ScreenToWorldPoint(mInputController.TouchPosition1);
				screenPos.z = 0;
				
				if (bounds.Contains(screenPos))
				{
					// mExitedButton makes DropZPos and RestoreZPos run once per boundary crossing
					// rather than on every frame.
					if (mExitedButton)
					{
						DropZPos();
						mExitedButton = false;
					}
				}
				else if (!mExitedButton)
				{
					RestoreZPos();
					mExitedButton = true;
				}
			}
		}
		else
		{
			// Lifting the touch puts the selected button back and clears the selection. The exit
			// flag is then reset for the next touch.
			if (mState == TouchState.eTouchState_Touching)
			{
				if (mCurrentSelection)
				{
					RestoreZPos();
				}

				mCurrentSelection = null;
			}

			mState = TouchState.eTouchState_Released;
			mExitedButton = false;
		}
	}

	private void UpdateWorldColour()
	{
		mCurrentWorld = GameManager.Instance.CurrentWorld;
		foreach (Transform button in mButtonList)
		{
			SetCorrectColour(button);
		}
	}

	private void DropZPos()
	{
		mPressStateButton.position = mCurrentSelection.position;
		// The press-state button uses texture 3 for completed levels and texture 1 otherwise.
		if (ShouldHighlight(mCurrentSelection))
		{
			LoadNewTexture(mPressStateButton, 3);
		}
		else
		{
			LoadNewTexture(mPressStateButton, 1);
		}
		Vector3 temp = mCurrentSelection.position;
		// Pushing the real button to z 10000 sends it behind, so the press-state button at the
		// same x and y is what shows.
		temp.z = 10000;
		mCurrentSelection.position = temp;
	}
	
	private void RestoreZPos()
	{
		// This parks the press-state button at (1000, 1000). The z of -1 matches the z the buttons
		// were laid out at in Awake.
		mPressStateButton.position = new Vector3(1000, 1000, 0);
		Vector3 temp = mCurrentSelection.position;
		temp.z = -1;
		mCurrentSelection.position = temp;
	}
	
	private void LoadNewTexture(Transform button, int index)
	{
		Dynamic3DBackground d3d = button.GetComponent<Dynamic3DBackground>();
		// A world not matched here leaves the texture unchanged.
		switch (mCurrentWorld)
		{
		case GameManager.World.eWorld_BlueSky:
			d3d.LoadNewTexture(blueSkyTexturePath, blueSkyTextures[index]);
			break;
		case GameManager.World.eWorld_SodaSunset:
			d3d.LoadNewTexture(sodaSunsetTexturePath, sodaSunsetTextures[index]);
			break;
		case GameManager.World.eWorld_BonusWorld:
			d3d.LoadNewTexture(bonusWorldTexturePath, bonusWorldTextures[index]);
			break;
		}
	}
	
	private void SetCorrectColour(Transform button)
	{
		if (ShouldHighlight(button))
		{
			LoadNewTexture(button, 2); // completed
		}
		else
		{
			LoadNewTexture(button, 0); // not completed
		}
	}

	private bool ShouldHighlight(Transform button)
	{
		// A button's place in mButtonList is its level slot, which relies on Awake adding them in
		// order. The world offset comes from GameManager, not mCurrentWorld.
		int index = mButtonList.IndexOf(button);
		index += (int)GameManager.Instance.CurrentWorld * GameManager.kLevelsPerWorld[0];

		return ProfileManager.Instance.CurrentProfile.m_LevelData[index].LevelComplete;
	}
}
