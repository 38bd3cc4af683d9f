/*
 * Draws a small on-screen window that lets the player pick up to two power-ups for the cannon's
 * projectile and tells the rest of the game which ones were picked. Start looks up the cannon, the
 * power-up manager, the two slot icons with their power bars and use counters, and the overlay
 * scripts, then calls DeterminePowerUpIcons. DeterminePowerUpIcons reads the current zone and
 * level and shows a question-mark icon for each power-up not yet available. OnGUI opens the window
 * only while no escape, controls, level-clear or goal window is up, and ShowSelectPowerUpWindow
 * turns each button click into filling or emptying slot 1 or slot 2. Each change is written to the
 * power-up manager and the slot's icon and bar scripts.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUI_PowerUpSelection : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares this draw order; OnGUI copies it into GUI.depth each call.
	/// </summary>
	public static int guiDepth = 1;

	/// <summary>
	/// Set from outside this class; OnGUI draws nothing while it is false, and also while any of
	/// the other overlay windows it checks is open.
	/// </summary>
	public bool shouldWindowShow;

	/// <summary>
	/// Window width in pixels, set to 150 by the constructor. OnGUI also uses it to keep the
	/// window's right edge 20 pixels in from the screen's right edge.
	/// </summary>
	public int windowWidth;

	public int windowHeight;

	public Texture2D icon_Jetpack;

	public Texture2D icon_Teleport;

	public Texture2D icon_TimeSlow;

	public Texture2D icon_Parachute;

	public Texture2D icon_Wings;

	public Texture2D icon_Question;

	/// <summary>
	/// The five *IconToUse textures are what the buttons actually draw. DeterminePowerUpIcons sets
	/// each one to either the real icon or icon_Question, and ShowSelectPowerUpWindow refuses to
	/// pick any power-up whose icon is icon_Question.
	/// </summary>
	public Texture2D jetpackIconToUse;

	public Texture2D parachuteIconToUse;

	public Texture2D teleportIconToUse;

	public Texture2D wingsIconToUse;

	public Texture2D timeSlowIconToUse;

	/// <summary>
	/// The power-up object held in slot 1, or null when the slot is empty. Only slot 1 becomes the
	/// manager's activePowerUp.
	/// </summary>
	public GameObject selection1;

	public GameObject selection2;

	public string rememberPowerUp1;

	public string rememberPowerUp2;

	/// <summary>
	/// Boxed Rect of the button chosen for the matching slot. The window draws the slot number "1"
	/// or "2" over this rect, and it is unboxed with a cast, so it must hold a Rect whenever the
	/// matching selection is non-null.
	/// </summary>
	public object selection1_iconRect;

	public object selection2_iconRect;

	public GUISkin windowSkin;

	public GUIStyle windowStyle;

	public GUIStyle buttonStyle;

	public GUIStyle labelStyle;

	public GUIStyle textStyle;

	/// <summary>
	/// The script fields below are typed object and are used through Boo runtime property and
	/// method lookups by name. A renamed member on the other scripts only fails when that line
	/// runs, not at compile time.
	/// </summary>
	public object CannonMovementScript;

	public object PowerUp_ManagerScript;

	public object GUI_PowerUp1;

	public object GUI_PowerUp2;

	public object GUI_PowerUp1Script;

	public object GUI_PowerUp2Script;

	public object GUI_PowerBar1Script;

	public object GUI_PowerBar2Script;

	public object GUI_NumberUses1Script;

	public object GUI_NumberUses2Script;

	public object EscapeWindowScript;

	public object LevelClearScreenScript;

	public object displayGoalMessageScript;

	public object objectToFire;

	public object PowerUpJetPack;

	public object PowerUpTimeSlow;

	public object PowerUpParachute;

	public object PowerUpWings;

	/// <summary>
	/// Zone and level numbers read from the RememberScript object in DeterminePowerUpIcons; both
	/// are 0 when that object is absent.
	/// </summary>
	public int ourZone;

	public int ourLevel;

	/// <summary>
	/// The window is 150 by 225 pixels. That size fits the 140-pixel label and the three rows of
	/// 50-pixel buttons, which start at y 35, 95 and 155.
	/// </summary>
	public GUI_PowerUpSelection()
	{
		windowWidth = 150;
		windowHeight = 225;
	}

	/// <summary>
	/// Every GameObject.Find call here expects the named object to exist in the scene. If one is
	/// missing, GetComponent is called on null and Start stops at that point.
	/// </summary>
	public virtual void Start()
	{
		CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		GUI_PowerBar1Script = GameObject.Find("GUI_PowerBar1").GetComponent("GUI_PowerBar1");
		GUI_PowerBar2Script = GameObject.Find("GUI_PowerBar2").GetComponent("GUI_PowerBar2");
		GUI_NumberUses1Script = GameObject.Find("GUI_NumberUses1").GetComponent("GUI_NumberUses1");
		GUI_NumberUses2Script = GameObject.Find("GUI_NumberUses2").GetComponent("GUI_NumberUses2");
		// The guiTexture of each slot object is kept separately from its script, because the
		// window swaps its texture directly on every pick and on every removal.
		GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").guiTexture;
		GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2").guiTexture;
		EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		LevelClearScreenScript = GameObject.Find("MAIN").GetComponent("LevelClearScreen");
		displayGoalMessageScript = GameObject.Find("MAIN").GetComponent("DisplayGoalMessage");
		// The projectile is read from the cannon's script by property name. Its child power-up
		// objects are only looked up when it is non-null.
		objectToFire = UnityRuntimeServices.GetProperty(GameObject.Find("CannonBase").GetComponent("CannonMovement"), "objectToFire");
		// RuntimeServices.ToBool applies Boo truthiness, so a null objectToFire skips the child
		// lookups and leaves the PowerUp* fields as they were. The button handlers read the
		// power-up objects through the cannon script's properties, not through these fields.
		if (RuntimeServices.ToBool(objectToFire))
		{
			PowerUpJetPack = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Jetpack" }), "gameObject");
			PowerUpTimeSlow = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "TimeSlow" }), "gameObject");
			PowerUpParachute = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Parachute" }), "gameObject");
			PowerUpWings = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Wings" }), "gameObject");
			object teleportObject = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(objectToFire, "transform"), "Find", new object[1] { "Teleport" }), "gameObject");
		}
		// Icons are chosen before the skin styles are copied. Neither step depends on the other,
		// but windowSkin must be assigned in the inspector, or reading windowSkin.window throws.
		DeterminePowerUpIcons();
		// Only the window, button and label styles come from the skin; textStyle, used for the
		// "1"/"2" slot markers, keeps its inspector value.
		windowStyle = windowSkin.window;
		buttonStyle = windowSkin.button;
		labelStyle = windowSkin.label;
	}

	/// <summary>
	/// Sets the five *IconToUse fields from a fixed unlock table indexed by zone and level. A
	/// power-up left on icon_Question cannot be picked. Combinations the table does not list, such
	/// as zone 2 level 5 or zone 0 level 1, assign nothing and leave the fields as they were, which
	/// is null unless something set them earlier.
	/// </summary>
	public virtual void DeterminePowerUpIcons()
	{
		// Without RememberScript, zone and level fall back to 0/0, which the next block treats as
		// everything unlocked.
		if (GameObject.Find("RememberScript") != null)
		{
			ourZone = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentZone"));
			ourLevel = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentLevel"));
		}
		else
		{
			ourZone = 0;
			ourLevel = 0;
		}
		// Zone 0 level 0 shows all five real icons, and it is also the value used when
		// RememberScript is missing.
		if (ourZone == 0 && ourLevel == 0)
		{
			parachuteIconToUse = icon_Parachute;
			wingsIconToUse = icon_Wings;
			jetpackIconToUse = icon_Jetpack;
			teleportIconToUse = icon_Teleport;
			timeSlowIconToUse = icon_TimeSlow;
		}
		// Zone 1 unlocks power-ups one level at a time: level 1 shows only the parachute, level 2
		// adds wings, and any other level adds the jetpack.
		if (ourZone == 1)
		{
			if (ourLevel == 1)
			{
				parachuteIconToUse = icon_Parachute;
				jetpackIconToUse = icon_Question;
				teleportIconToUse = icon_Question;
				wingsIconToUse = icon_Question;
				timeSlowIconToUse = icon_Question;
			}
			else if (ourLevel == 2)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Question;
				teleportIconToUse = icon_Question;
				timeSlowIconToUse = icon_Question;
			}
			else
			{
				// This branch covers every zone 1 level other than 1 and 2, including 0 and values
				// above 3.
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Question;
				timeSlowIconToUse = icon_Question;
			}
		}
		// In zone 2, levels 1 and 2 give parachute, wings and jetpack, and levels 3 and 4 also add
		// time slow. Teleport stays a question mark throughout zone 2.
		if (ourZone == 2)
		{
			if (ourLevel == 1)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Question;
				timeSlowIconToUse = icon_Question;
			}
			else if (ourLevel == 2)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Question;
				timeSlowIconToUse = icon_Question;
			}
			else if (ourLevel == 3)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Question;
				timeSlowIconToUse = icon_TimeSlow;
			}
			else if (ourLevel == 4)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Question;
				timeSlowIconToUse = icon_TimeSlow;
			}
		}
		// Zone 3 levels 1 to 4 all show the full set of five icons.
		if (ourZone == 3)
		{
			if (ourLevel == 1)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Teleport;
				timeSlowIconToUse = icon_TimeSlow;
			}
			else if (ourLevel == 2)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Teleport;
				timeSlowIconToUse = icon_TimeSlow;
			}
			else if (ourLevel == 3)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Teleport;
				timeSlowIconToUse = icon_TimeSlow;
			}
			else if (ourLevel == 4)
			{
				parachuteIconToUse = icon_Parachute;
				wingsIconToUse = icon_Wings;
				jetpackIconToUse = icon_Jetpack;
				teleportIconToUse = icon_Teleport;
				timeSlowIconToUse = icon_TimeSlow;
			}
		}
	}

	/// <summary>
	/// Called by Unity for each GUI event, so the visibility test and the window call run many
	/// times per frame.
	/// </summary>
	public virtual void OnGUI()
	{
		// Lower GUI.depth values draw on top, so this value decides whether the window sits above
		// or below other OnGUI overlays.
		GUI.depth = guiDepth;
		// Each other overlay flag is compared to a boxed false with
		// RuntimeServices.EqualityOperator. Any of them being true, or this window's own flag
		// being false, hides the selection window.
		if (shouldWindowShow && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(EscapeWindowScript, "shouldWindowShow"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(EscapeWindowScript, "shouldControlsWindowShow"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(LevelClearScreenScript, "shouldShowLevelClearScreen"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(displayGoalMessageScript, "shouldGoalWindowShow"), false))
		{
			// Window rect worked example on a 1024x768 screen: x = 1024 - 150 - 20 = 854 and y =
			// 768/2 - 225/2 = 384 - 112 = 272, using integer division. Window id 0 must not clash
			// with another GUI.Window id drawn in the same OnGUI pass.
			GUI.Window(0, new Rect(Screen.width - windowWidth - 20, Screen.height / 2 - windowHeight / 2, windowWidth, windowHeight), ShowSelectPowerUpWindow, string.Empty, windowStyle);
		}
	}

	/// <summary>
	/// The five buttons share one four-way rule, keyed on the clicked power-up P. If slot 1 is
	/// empty and P is not in slot 2, P goes to slot 1. Otherwise, if P is not in slot 1 and slot 2
	/// is empty, P goes to slot 2. Otherwise, if P is in slot 1 or in slot 2, that slot is emptied.
	/// With both slots full of other power-ups, a click does nothing.
	/// </summary>
	public virtual void ShowSelectPowerUpWindow(int windowID)
	{
		// Layout coordinates in this method are relative to the window's top-left corner, not the
		// screen.
		GUI.Label(new Rect(5f, 5f, 140f, 25f), "Select Your Power Ups:", labelStyle);
		// Parachute button, top-left. Worked example starting with both slots empty: clicking it
		// fills slot 1, clicking wings then fills slot 2, and clicking the parachute again empties
		// slot 1 while leaving wings in slot 2.
		if (GUI.Button(new Rect(20f, 35f, 50f, 50f), parachuteIconToUse, buttonStyle))
		{
			// The check against selection2 stops the same power-up from filling both slots when
			// slot 1 is empty but slot 2 already holds it.
			if (selection1 == null && !RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject")))
			{
				// A locked icon or the cannon's isBuildingPower flag refuses the pick. The return
				// leaves the whole window function, so buttons below it and the slot number labels
				// are not drawn for that call.
				if (parachuteIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				// The object is read from the cannon script's PowerUpParachute property and
				// coerced to GameObject. Later clicks compare against this same expression to
				// detect which slot holds it.
				selection1 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject"), typeof(GameObject)));
				// Remembers where this button sits so the "1" marker is drawn over it.
				selection1_iconRect = new Rect(20f, 35f, 50f, 50f);
				// The slot icon gets the colour texture held by the slot script, and
				// grayscaleTextureToUse gets the grey variant held by the same script.
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Parachute"));
				RuntimeServices.SetProperty(GUI_PowerUp1Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Parachute_Grayscale"));
				// The manager receives the same GameObject that was stored in selection1, keeping
				// the manager and this window in step.
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject"));
				// Only a slot 1 pick sets activePowerUp, copying it from the manager's own
				// powerUp1 just assigned.
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp1"));
				// Parachute picks show the slot's use counter but not its power bar. Wings shows
				// neither, while jetpack, time slow and teleport show the power bar instead.
				UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "ShowGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (!RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject")) && selection2 == null)
			{
				// Second branch: P is not in slot 1 and slot 2 is empty. The same lock and
				// building-power test applies before filling slot 2.
				if (parachuteIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject"), typeof(GameObject)));
				selection2_iconRect = new Rect(20f, 35f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Parachute"));
				RuntimeServices.SetProperty(GUI_PowerUp2Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Parachute_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject"));
				UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "ShowGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject")))
			{
				// Removal checks only isBuildingPower, not the lock icon. A power-up placed in a
				// slot under an earlier icon table can therefore still be removed.
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				// Emptying slot 1 also nulls the manager's powerUp1 and activePowerUp, and it
				// hides both the bar and the use counter for that slot whichever of them had been
				// shown.
				selection1 = null;
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Blank"));
				// Slot 2 removals below null only powerUp2; activePowerUp is left as it is.
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", null);
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpParachute"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = null;
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
		}
		// Wings button, top-right. It follows the same four branches as the parachute but calls no
		// Show* method on the bar or use-counter scripts when picked, so only the Hide* calls on
		// removal touch them.
		if (GUI.Button(new Rect(80f, 35f, 50f, 50f), wingsIconToUse, buttonStyle))
		{
			if (selection1 == null && !RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject")))
			{
				if (wingsIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject"), typeof(GameObject)));
				selection1_iconRect = new Rect(80f, 35f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Wings"));
				RuntimeServices.SetProperty(GUI_PowerUp1Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Wings_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp1"));
			}
			else if (!RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject")) && selection2 == null)
			{
				if (wingsIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject"), typeof(GameObject)));
				selection2_iconRect = new Rect(80f, 35f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Wings"));
				RuntimeServices.SetProperty(GUI_PowerUp2Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Wings_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject"));
			}
			else if (RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = null;
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", null);
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpWings"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = null;
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
		}
		// Jetpack button, second row left. Each pick shows the slot's power bar via ShowHealthBar
		// instead of the use counter.
		if (GUI.Button(new Rect(20f, 95f, 50f, 50f), jetpackIconToUse, buttonStyle))
		{
			if (selection1 == null && !RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject")))
			{
				if (jetpackIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject"), typeof(GameObject)));
				selection1_iconRect = new Rect(20f, 95f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Jetpack"));
				RuntimeServices.SetProperty(GUI_PowerUp1Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Jetpack_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp1"));
				// This is the only display change after a slot 1 jetpack pick; the use counter for
				// slot 1 is left as it was.
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "ShowHealthBar", new object[0], typeof(MonoBehaviour));
			}
			else if (!RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject")) && selection2 == null)
			{
				if (jetpackIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject"), typeof(GameObject)));
				selection2_iconRect = new Rect(20f, 95f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Jetpack"));
				RuntimeServices.SetProperty(GUI_PowerUp2Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Jetpack_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject"));
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "ShowHealthBar", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = null;
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", null);
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpJetPack"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = null;
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
		}
		// Time slow button, second row right. It behaves the same as the jetpack, including
		// showing the power bar on pick.
		if (GUI.Button(new Rect(80f, 95f, 50f, 50f), timeSlowIconToUse, buttonStyle))
		{
			if (selection1 == null && !RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject")))
			{
				if (timeSlowIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject"), typeof(GameObject)));
				selection1_iconRect = new Rect(80f, 95f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "TimeSlow"));
				RuntimeServices.SetProperty(GUI_PowerUp1Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "TimeSlow_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp1"));
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "ShowHealthBar", new object[0], typeof(MonoBehaviour));
			}
			else if (!RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject")) && selection2 == null)
			{
				if (timeSlowIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject"), typeof(GameObject)));
				selection2_iconRect = new Rect(80f, 95f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "TimeSlow"));
				RuntimeServices.SetProperty(GUI_PowerUp2Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "TimeSlow_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject"));
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "ShowHealthBar", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = null;
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", null);
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTimeSlow"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = null;
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
		}
		// Teleport button, centred on the third row at x 50. It reads the cannon script's
		// PowerUpTeleport property, and is otherwise handled the same as the jetpack and time slow
		// buttons.
		if (GUI.Button(new Rect(50f, 155f, 50f, 50f), teleportIconToUse, buttonStyle))
		{
			if (selection1 == null && !RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject")))
			{
				if (teleportIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject"), typeof(GameObject)));
				selection1_iconRect = new Rect(50f, 155f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Teleport"));
				RuntimeServices.SetProperty(GUI_PowerUp1Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Teleport_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", UnityRuntimeServices.GetProperty(PowerUp_ManagerScript, "powerUp1"));
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "ShowHealthBar", new object[0], typeof(MonoBehaviour));
			}
			else if (!RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject")) && selection2 == null)
			{
				if (teleportIconToUse == icon_Question || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = ((GameObject)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject"), typeof(GameObject)));
				selection2_iconRect = new Rect(50f, 155f, 50f, 50f);
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Teleport"));
				RuntimeServices.SetProperty(GUI_PowerUp2Script, "grayscaleTextureToUse", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Teleport_Grayscale"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject"));
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "ShowHealthBar", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection1, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection1 = null;
				RuntimeServices.SetProperty(GUI_PowerUp1, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp1", null);
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "activePowerUp", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar1Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses1Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.EqualityOperator(selection2, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "PowerUpTeleport"), "gameObject")))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(CannonMovementScript, "isBuildingPower")))
				{
					return;
				}
				selection2 = null;
				RuntimeServices.SetProperty(GUI_PowerUp2, "texture", UnityRuntimeServices.GetProperty(GUI_PowerUp2Script, "Blank"));
				RuntimeServices.SetProperty(PowerUp_ManagerScript, "powerUp2", null);
				UnityRuntimeServices.Invoke(GUI_PowerBar2Script, "HideHealthBar", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(GUI_NumberUses2Script, "HideGuiText", new object[0], typeof(MonoBehaviour));
			}
		}
		// Drawn last so the slot numbers render over the chosen buttons. Each marker uses the rect
		// saved when that slot was filled.
		if (selection1 != null)
		{
			GUI.Label((Rect)selection1_iconRect, "1", textStyle);
		}
		if (selection2 != null)
		{
			GUI.Label((Rect)selection2_iconRect, "2", textStyle);
		}
	}

	public virtual void Main()
	{
	}
}
