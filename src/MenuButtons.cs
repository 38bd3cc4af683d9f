/*
 * Drives the main-menu buttons. Hover state is shared through the ButtonLookAt script on
 * MainMenuCam, and clicks flip the MainMenu script's screen flags. Which action a click takes
 * depends only on the button GameObject's name, so renaming a button in the scene changes its
 * behaviour.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class MenuButtons : MonoBehaviour
{
	public GameObject cam;
	public object camScript;
	public Vector3 homePos;
	public object mainMenuScript;
	public virtual void Start()
	{
		homePos = transform.position;
		cam = GameObject.Find("MainMenuCam");
		camScript = GameObject.Find("MainMenuCam").GetComponent("ButtonLookAt");
		mainMenuScript = GameObject.Find("MAIN").GetComponent("MainMenu");
	}
	public virtual void Update()
	{
	}
	public virtual void OnMouseEnter()
	{
		// Only one button may claim the hover at a time; while the flag is set, entering another
		// button does nothing.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(camScript, "mouseIsOverAButton")))
		{
			return;
		}
		Boo.Lang.Runtime.RuntimeServices.SetProperty(camScript, "mouseIsOverAButton", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(camScript, "buttonMouseIsOver", gameObject);
		UnityRuntimeServices.Invoke(camScript, "MouseEntered", new object[] {}, typeof(MonoBehaviour));
	}
	public virtual void OnMouseExit()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(camScript, "mouseIsOverAButton", false);
		// MouseExited is invoked while buttonMouseIsOver still names this button; the reference is
		// cleared only afterwards.
		UnityRuntimeServices.Invoke(camScript, "MouseExited", new object[] {}, typeof(MonoBehaviour));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(camScript, "buttonMouseIsOver", null);
	}
	public virtual void OnMouseDown()
	{
		if (this.gameObject.name == "LevelSelect")
		{
			// Leaving the main menu means clearing atMainMenu and setting the target screen's flag
			// together, then hiding the buttons.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainMenuScript, "atMainMenu", false);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainMenuScript, "atLevelSelect", true);
			UnityRuntimeServices.Invoke(camScript, "HideButtons", new object[] {}, typeof(MonoBehaviour));
		}
		else if (this.gameObject.name == "HowToPlay")
		{
			// How to Play always opens at page 1.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainMenuScript, "currentPage", 1);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainMenuScript, "atMainMenu", false);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainMenuScript, "atHowToPlay", true);
			UnityRuntimeServices.Invoke(camScript, "HideButtons", new object[] {}, typeof(MonoBehaviour));
		}
		else if (this.gameObject.name == "TalneVex")
		{
			// Runs JavaScript in the hosting web page to open a new browser window, so it only has
			// an effect when the game runs inside a browser.
			Application.ExternalEval("window.open('http://talnevex.example/');");
		}
	}
}
