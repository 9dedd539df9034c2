/*
 * Shows a tutorial of seven full-screen pages, drawing the page chosen by imgNo on each OnGUI
 * call, with arrow buttons to step between pages and a button back to the menu. The buttons are
 * laid out in a 480 by 320 reference space and scaled to the screen through GUI.matrix. The page
 * images are drawn before that scaling, so they use real screen pixels. The menu button hands
 * control back by enabling MainMenu and disabling this component.
 */
using System;

[Serializable]
public class TutorialScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D imgAbout;

	public UnityEngine.Texture2D imgControls1;

	public UnityEngine.Texture2D imgControls2;

	public UnityEngine.Texture2D imgOtherControls;

	public UnityEngine.Texture2D imgGameMode;

	public UnityEngine.Texture2D imgDrift;

	public UnityEngine.Texture2D imgSoundControls;

	public UnityEngine.Texture2D imgIpodControls;

	public UnityEngine.Texture2D backTexture;

	public UnityEngine.GUIStyle rightBtnStyle;

	public UnityEngine.GUIStyle leftBtnStyle;

	public UnityEngine.GUIStyle customGuiStyle_menu;

	/// <summary>
	/// Current page, from 1 to 7, and the arrow buttons keep it within that range.
	/// </summary>
	private int imgNo;

	public float throttleLeftButtonAlpha;

	public float throttleRightButtonAlpha;

	public TutorialScript()
	{
		imgNo = 1;
	}

	public virtual void OnGUI()
	{
		// The background fills the screen, and each page is inset by 10 pixels on every side.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), backTexture);
		switch (imgNo)
		{
		case 1:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgAbout);
			break;
		}
		case 2:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgControls1);
			break;
		}
		case 3:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgControls2);
			break;
		}
		case 4:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgOtherControls);
			break;
		}
		case 5:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgGameMode);
			break;
		}
		case 6:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgDrift);
			break;
		}
		case 7:
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20), imgSoundControls);
			break;
		}
		}
		// Example: a 960 by 640 screen gives a scale of 2 on both axes, so the 120 by 32 menu
		// button covers 240 by 64 pixels.
		float trueWidth = UnityEngine.Screen.width / 480f;
		float trueHeight = UnityEngine.Screen.height / 320f;
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(trueWidth, trueHeight, 1));
		// Clears MainMenu.isAnimate before switching from this component to MainMenu.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(176, 268, 120, 32), string.Empty, customGuiStyle_menu))
		{
			MainMenu.isAnimate = false;
			gameObject.GetComponent<MainMenu>().enabled = true;
			gameObject.GetComponent<TutorialScript>().enabled = false;
		}
		// Dims the arrow that cannot move any further, which is the left arrow on page 1 and the
		// right arrow on page 7.
		if (imgNo == 1)
		{
			throttleLeftButtonAlpha = 0.4f;
			throttleRightButtonAlpha = 1f;
		}
		else if (imgNo == 7)
		{
			throttleLeftButtonAlpha = 1f;
			throttleRightButtonAlpha = 0.4f;
		}
		else
		{
			throttleLeftButtonAlpha = 1f;
			throttleRightButtonAlpha = 1f;
		}
		// GUI.color also applies to the controls drawn after it, so the alpha is set again before
		// each arrow, or the right arrow's alpha would carry over to the left one.
		UnityEngine.Color guiColor = UnityEngine.GUI.color;
		guiColor.a = throttleRightButtonAlpha;
		UnityEngine.GUI.color = guiColor;
		// A press still registers on the last page, but the imgNo < 7 check ignores it.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(435, 128, 35, 64), string.Empty, rightBtnStyle) && imgNo < 7)
		{
			imgNo++;
		}
		guiColor = UnityEngine.GUI.color;
		guiColor.a = throttleLeftButtonAlpha;
		UnityEngine.GUI.color = guiColor;
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(14, 128, 35, 64), string.Empty, leftBtnStyle) && imgNo > 1)
		{
			imgNo--;
		}
	}

	public virtual void Main()
	{
	}
}
