/*
 * Draws a name label beside a power-up icon in the selection window while the mouse is over that
 * icon. Each GUI frame it hit-tests the main camera's GUILayer at the mouse position. It draws
 * only when the selection window is showing and the escape, controls, level-clear and goal windows
 * are all hidden. The name of the element under the mouse picks one of five tips, and a tip
 * appears only when that power-up's icon in use equals its regular icon. Start finds the scripts
 * on MAIN by name and must run before OnGUI.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_MouseOverTip : MonoBehaviour
{
	
	/// <summary>
	/// Static, so every instance shares one draw depth, which OnGUI applies before drawing.
	/// </summary>
	public static int guiDepth;

	public Rect textRect;

	public GUISkin mouseOverTipGUISkin;

	public GUIStyle labelStyle;

	public object guiLayer;

	public object GUI_PowerUpSelectionScript;

	public object escapeWindowScript;

	public object levelClearScreenScript;

	public object displayGoalMessageScript;

	public GUI_MouseOverTip () {}
	public virtual void Start ()
	{
		// This starting rectangle is replaced by a fixed rectangle for whichever tip is drawn.
		this.textRect = new Rect(700, 250, 70, 20);
		this.guiLayer = Camera.main.GetComponent(typeof(GUILayer));
		this.GUI_PowerUpSelectionScript = GameObject.Find("MAIN").GetComponent("GUI_PowerUpSelection");
		this.escapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		this.levelClearScreenScript = GameObject.Find("MAIN").GetComponent("LevelClearScreen");
		this.displayGoalMessageScript = GameObject.Find("MAIN").GetComponent("DisplayGoalMessage");
		// mouseOverTipGUISkin must be assigned before Start, because its label style is taken here
		// and used for every tip.
		labelStyle = mouseOverTipGUISkin.label;
	}

	public virtual void OnGUI ()
	{
		GUI.depth = guiDepth;
		// HitTest returns null when no GUI element is under the mouse, which ends drawing for that
		// frame. Each branch below calls HitTest again instead of reusing this result.
		if (!RuntimeServices.EqualityOperator(RuntimeServices.Invoke(this.guiLayer, "HitTest", new object[] {Input.mousePosition}), null) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "shouldWindowShow")) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.escapeWindowScript, "shouldWindowShow"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.escapeWindowScript, "shouldControlsWindowShow"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.levelClearScreenScript, "shouldShowLevelClearScreen"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.displayGoalMessageScript, "shouldGoalWindowShow"), false)) {
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(this.guiLayer, "HitTest", new object[] {Input.mousePosition}), "name"), "GUI_PowerUpSelectTip1")) {
				// If the icon in use differs from icon_Parachute, no label is drawn, even though
				// the mouse is over the tip.
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "parachuteIconToUse"), UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "icon_Parachute"))) {
					textRect = new Rect(638, 220, 70, 20);
					GUI.Label(textRect, "Parachute", labelStyle);
				}
			} else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(this.guiLayer, "HitTest", new object[] {Input.mousePosition}), "name"), "GUI_PowerUpSelectTip2")) {
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "wingsIconToUse"), UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "icon_Wings"))) {
					textRect = new Rect(698, 220, 70, 20);
					GUI.Label(textRect, "Wings", labelStyle);
				}
			} else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(this.guiLayer, "HitTest", new object[] {Input.mousePosition}), "name"), "GUI_PowerUpSelectTip3")) {
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "jetpackIconToUse"), UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "icon_Jetpack"))) {
					textRect = new Rect(638, 280, 70, 20);
					GUI.Label(textRect, "Jetpack", labelStyle);
				}
			} else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(this.guiLayer, "HitTest", new object[] {Input.mousePosition}), "name"), "GUI_PowerUpSelectTip4")) {
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "timeSlowIconToUse"), UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "icon_TimeSlow"))) {
					textRect = new Rect(698, 280, 70, 20);
					GUI.Label(textRect, "Time Slow", labelStyle);
				}
			} else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(this.guiLayer, "HitTest", new object[] {Input.mousePosition}), "name"), "GUI_PowerUpSelectTip5")) {
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "teleportIconToUse"), UnityRuntimeServices.GetProperty(this.GUI_PowerUpSelectionScript, "icon_Teleport"))) {
					// The fifth tip, matched against icon_Teleport, draws the text Ghost.
					textRect = new Rect(668, 340, 70, 20);
					GUI.Label(textRect, "Ghost", labelStyle);
				}
			}
		}
	}

	public virtual void Main () {}
}
