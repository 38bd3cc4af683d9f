/*
 * Shows a modal goal briefing window at the screen's center with instructions for the level and a
 * START button. Start caches scene objects, the HUD GUITextures and GUITexts, the skin styles, and
 * the zone and level numbers. OnGUI caches the required ant count and, while shouldGoalWindowShow
 * is true, draws the window through ShowGoalWindow. While the window is drawn the game is paused
 * and the HUD is hidden. Pressing START unpauses, restores the HUD, turns tips on and clears the
 * flag, which this class never sets to true.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DisplayGoalMessage : MonoBehaviour
{
	/// <summary>
	/// Window size in pixels, also used inside ShowGoalWindow to size labels and center the button,
	/// so changing it moves the whole layout.
	/// </summary>
	public int windowWidth;
	
	public int windowHeight;
	
	/// <summary>
	/// The window draws only while this is true; this class only sets it to false, when START is
	/// pressed.
	/// </summary>
	public bool shouldGoalWindowShow;
	
	public int buttonWidth;
	
	public int buttonHeight;
	
	/// <summary>
	/// Start reads its window, button and label styles into the three style fields, so it has to be
	/// assigned before Start runs.
	/// </summary>
	public GUISkin goalWindowSkin;
	
	public GUIStyle windowStyle;

	public GUIStyle buttonStyle;
	
	public GUIStyle textStyle;
	
	/// <summary>
	/// Icon drawn into the blank parentheses of the "target marker (   )" line.
	/// </summary>
	public Texture hudIndicator;
	
	/// <summary>
	/// The object fields below hold components found by name in Start and are read or toggled
	/// through late-bound property calls.
	/// </summary>
	public object playerCam;
	
	public object waypointScript;
	
	public object levelClearScreenScript;
	
	public object tipsGUIScript;
	
	/// <summary>
	/// The launch and angle bars each have a GUITexture and a GUIText on the same scene object, so
	/// each bar is held in two fields.
	/// </summary>
	public object GUI_LaunchPowerBar;
	
	public object GUI_LaunchPowerBarText;
	
	public object GUI_LaunchPowerBar_Fill;
	
	public object GUI_LaunchPowerBar_Number;
	
	public object GUI_Background;
	
	public object GUI_PowerUp1;
	
	public object GUI_PowerUp2;
	
	public object GUI_AnglePowerBar;
	
	public object GUI_AnglePowerBarText;
	
	public object GUI_AnglePowerBar_Fill;
	
	public object GUI_AnglePowerBar_Number;
	
	/// <summary>
	/// Set after numGoalAnts is first read, so the required count is fetched once for each instance
	/// of this component.
	/// </summary>
	public bool haveGatheredGoalInfo;
	
	public int numGoalAnts;
	
	/// <summary>
	/// Zone and level pick the instruction text; both are 0 when no RememberScript object exists,
	/// which selects the generic text.
	/// </summary>
	public int ourZone;
	
	public int ourLevel;
	
	/// <summary>
	/// Default window and button sizes; values serialized from the inspector replace them.
	/// </summary>
	public DisplayGoalMessage()
	{
		windowWidth = 400;
		windowHeight = 210;
		buttonWidth = 70;
		buttonHeight = 25;
	}
	
	public virtual void Start()
	{
		playerCam = GameObject.Find( "PlayerCam" );
		// Searches the camera object and its children for a WaypointPathing component through a
		// late-bound call.
		waypointScript = UnityRuntimeServices.Invoke( playerCam, "GetComponentInChildren", new object[]{ typeof(WaypointPathing) }, typeof(MonoBehaviour) );
		levelClearScreenScript = GameObject.Find( "MAIN" ).GetComponent( "LevelClearScreen" );
		tipsGUIScript = GameObject.Find( "MAIN" ).GetComponent( "TipsGUI" );
		// Every named HUD object must exist in the scene; if a Find returns null, reading its
		// texture throws and the rest of Start does not run.
		this.GUI_LaunchPowerBar = GameObject.Find( "GUI_LaunchPowerBar" ).guiTexture;
		GUI_LaunchPowerBarText = GameObject.Find( "GUI_LaunchPowerBar" ).guiText;
		this.GUI_LaunchPowerBar_Fill = GameObject.Find( "GUI_LaunchPowerBar_Fill" ).guiTexture;
		this.GUI_LaunchPowerBar_Number = GameObject.Find( "GUI_LaunchPowerBar_Number" ).guiText;
		this.GUI_AnglePowerBar = GameObject.Find( "GUI_AnglePowerBar" ).guiTexture;
		GUI_AnglePowerBarText = GameObject.Find( "GUI_AnglePowerBar" ).guiText;
		this.GUI_AnglePowerBar_Fill = GameObject.Find( "GUI_AnglePowerBar_Fill" ).guiTexture;
		this.GUI_AnglePowerBar_Number = GameObject.Find( "GUI_AnglePowerBar_Number" ).guiText;
		GUI_Background = GameObject.Find( "GUI_Background" ).guiTexture;
		this.GUI_PowerUp1 = GameObject.Find( "GUI_PowerUp1" ).guiTexture;
		this.GUI_PowerUp2 = GameObject.Find( "GUI_PowerUp2" ).guiTexture;
		windowStyle = goalWindowSkin.window;
		buttonStyle = goalWindowSkin.button;
		textStyle = goalWindowSkin.label;
		// Reads the current zone and level from the RememberScript component, running Find again
		// for each property.
		if ( GameObject.Find( "RememberScript" ) != null )
		{
			ourZone = RuntimeServices.UnboxInt32( UnityRuntimeServices.GetProperty( GameObject.Find( "RememberScript" ).GetComponent( "RememberScript" ), "ourCurrentZone" ) );
			ourLevel = RuntimeServices.UnboxInt32( UnityRuntimeServices.GetProperty( GameObject.Find( "RememberScript" ).GetComponent( "RememberScript" ), "ourCurrentLevel" ) );
		}
		else
		{
			ourZone = 0;
			ourLevel = 0;
		}
	}
	
	public virtual void OnGUI()
	{
		if ( !(haveGatheredGoalInfo) )
		{
			// Read lazily on the first GUI pass rather than in Start, then cached for the window
			// text.
			numGoalAnts = RuntimeServices.UnboxInt32( UnityRuntimeServices.GetProperty( levelClearScreenScript, "numOfAntsNeededToWin" ) );
			haveGatheredGoalInfo = true;
		}
		if ( shouldGoalWindowShow )
		{
			// Centered by integer division: at Screen.width 1024 and height 768 the 400 by 210
			// window sits at x 312, y 279. ShowGoalWindow ignores the window id.
			GUI.Window( 0, new Rect( Screen.width / 2 - windowWidth / 2, Screen.height / 2 - windowHeight / 2, windowWidth, windowHeight ), windowID => ShowGoalWindow(), "GOAL", windowStyle );
		}
	}
	
	/// <summary>
	/// Runs as the window's contents on each GUI event while the window shows, so its pause and
	/// hide steps repeat on every pass until START is pressed.
	/// </summary>
	public virtual void ShowGoalWindow()
	{
		// Pauses time-scaled gameplay while the briefing is open; START sets the scale back to 1.
		Time.timeScale = 0;
		// Hides eleven HUD elements through late-bound sets of enabled; START re-enables the same
		// eleven.
		RuntimeServices.SetProperty( this.GUI_LaunchPowerBar, "enabled", false );
		RuntimeServices.SetProperty( GUI_LaunchPowerBarText, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_LaunchPowerBar_Fill, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_LaunchPowerBar_Number, "enabled", false );
		RuntimeServices.SetProperty( GUI_Background, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_PowerUp1, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_PowerUp2, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_AnglePowerBar, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_AnglePowerBar_Fill, "enabled", false );
		RuntimeServices.SetProperty( GUI_AnglePowerBarText, "enabled", false );
		RuntimeServices.SetProperty( this.GUI_AnglePowerBar_Number, "enabled", false );
		// Zones 1 to 3 have text for levels 1 to 4; any other level in those zones draws no text,
		// only the button. Any other zone, including 0 when RememberScript is absent, uses the
		// generic text at the end.
		if ( ourZone == 1 )
		{
			if ( ourLevel == 1 )
			{
				// Labels start 20 pixels in and are windowWidth - 20 wide, with y values stepping
				// down the window row by row.
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				// A 30 by 30 label at fixed coordinates that overlays the gap in the parentheses
				// of the line above; changing that text or its style can misalign it.
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				// Example: with numGoalAnts 5 this reads "* Land 5 ants on the target picnic table
				// to win".
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 110, windowWidth - 20, 30 ), "* Earn bonus points for landing on food", textStyle );
				GUI.Label( new Rect( 20, 140, windowWidth - 20, 30 ), "* Fly through rings to collect bonus points!", textStyle );
				GUI.Label( new Rect( 20, 170, windowWidth - 20, 30 ), "* Try using your parachute when you are over the table to help you land!", textStyle );
			}
			else if ( ourLevel == 2 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Earn bonus points for landing on food", textStyle );
				GUI.Label( new Rect( 20, 150, windowWidth - 20, 30 ), "* Your wings give you increased mobility and control!  Go ahead and try them out!", textStyle );
			}
			else if ( ourLevel == 3 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Earn bonus points for landing on food", textStyle );
				GUI.Label( new Rect( 20, 150, windowWidth - 20, 30 ), "* Use your jetpack for a quick boost! If you're coming up short of the table, try it out!", textStyle );
			}
			else if ( ourLevel == 4 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Earn bonus points for landing on food", textStyle );
				GUI.Label( new Rect( 20, 150, windowWidth - 20, 30 ), "* Pesky birds! Do your best to dodge them!", textStyle );
			}
		}
		else if ( ourZone == 2 )
		{
			if ( ourLevel == 1 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Utilize your power ups to reach the target!", textStyle );
			}
			else if ( ourLevel == 2 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* The birds are back!  Dodge them!", textStyle );
				GUI.Label( new Rect( 20, 150, windowWidth - 20, 30 ), "* Utilize your power ups to dodge obstacles and reach the target!", textStyle );
			}
			else if ( ourLevel == 3 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Dodge the Dolphins! Use the Time Slow power to bend time and increase your mobility!", textStyle );
				GUI.Label( new Rect( 20, 170, windowWidth - 20, 30 ), "* Don't fire at a high angle! The structure above your cannon will cause a quick death!", textStyle );
			}
			else if ( ourLevel == 4 )
			{
				// This level's target is a boat, so both the marker line and the goal line name
				// the boat.
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the boat", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target boat to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Who picnics on a boat?!  Utilize your mobility power ups (like Wings and Parachutes) to land!", textStyle );
			}
		}
		else if ( ourZone == 3 )
		{
			if ( ourLevel == 1 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 30, 30 ), "* You've unlocked the last power up: Ghost! It allows you to pass through obstacles, but only for a short time!", textStyle );
			}
			else if ( ourLevel == 2 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the goal", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				// The goal here is the merry go round, not a table.
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the merry go round to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 30, 30 ), "* Sand castles in our way!  Be sure to fire high enough to clear them!", textStyle );
				GUI.Label( new Rect( 20, 170, windowWidth - 20, 30 ), "* Bah, the birds are back!", textStyle );
			}
			else if ( ourLevel == 3 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the table", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 30, 30 ), "* Dodge the swings! Time your shot, or choose some power ups to help!", textStyle );
				GUI.Label( new Rect( 20, 170, windowWidth - 30, 30 ), "* Why won't these birds leave!?", textStyle );
			}
			else if ( ourLevel == 4 )
			{
				GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the table", textStyle );
				GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
				GUI.Label( new Rect( 20, 70, windowWidth - 30, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
				GUI.Label( new Rect( 20, 120, windowWidth - 30, 30 ), "* Tireswings everywhere!  Use your mobility power ups to dodge them!", textStyle );
			}
		}
		else
		{
			// Generic briefing for any zone other than 1 to 3.
			GUI.Label( new Rect( 20, 40, windowWidth - 20, 30 ), "* Follow the target marker (   ) to the picnic", textStyle );
			GUI.Label( new Rect( 232, 47, 30, 30 ), hudIndicator );
			GUI.Label( new Rect( 20, 70, windowWidth - 20, 30 ), RuntimeServices.op_Addition( RuntimeServices.op_Addition( "* Land ", numGoalAnts.ToString() ), " ants on the target picnic table to win" ), textStyle );
			GUI.Label( new Rect( 20, 120, windowWidth - 20, 30 ), "* Earn bonus points for landing on food", textStyle );
		}
		// Centered horizontally and 25 pixels above the bottom edge: (400/2 - 70/2, 210 - 25 - 25)
		// gives x 165, y 160 inside the window.
		if ( GUI.Button( new Rect( windowWidth / 2 - buttonWidth / 2, windowHeight - buttonHeight - 25, buttonWidth, buttonHeight ), "START", buttonStyle ) )
		{
			// Restores normal time and the eleven HUD elements. It also turns on tips, which the
			// hide step never touched.
			Time.timeScale = 1f;
			RuntimeServices.SetProperty( this.GUI_LaunchPowerBar, "enabled", true );
			RuntimeServices.SetProperty( GUI_LaunchPowerBarText, "enabled", true );
			RuntimeServices.SetProperty( this.GUI_LaunchPowerBar_Fill, "enabled", true );
			RuntimeServices.SetProperty( this.GUI_LaunchPowerBar_Number, "enabled", true );
			RuntimeServices.SetProperty( GUI_Background, "enabled", true );
			RuntimeServices.SetProperty( this.GUI_PowerUp1, "enabled", true );
			RuntimeServices.SetProperty( this.GUI_PowerUp2, "enabled", true );
			RuntimeServices.SetProperty( tipsGUIScript, "showTips", true );
			RuntimeServices.SetProperty( this.GUI_AnglePowerBar, "enabled", true );
			RuntimeServices.SetProperty( this.GUI_AnglePowerBar_Fill, "enabled", true );
			RuntimeServices.SetProperty( GUI_AnglePowerBarText, "enabled", true );
			RuntimeServices.SetProperty( this.GUI_AnglePowerBar_Number, "enabled", true );
			// Clearing the flag stops OnGUI from drawing the window, so ShowGoalWindow no longer
			// re-pauses the game on later passes.
			shouldGoalWindowShow = false;
		}
	}
}
