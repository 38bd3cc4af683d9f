using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Pause menu. shouldWindowShow and shouldControlsWindowShow are never both true after one of this
/// class's own changes.
/// </summary>
[Serializable]
public class EscapeWindow : MonoBehaviour
{
    public bool shouldWindowShow = false;
    /// <summary>
    /// Set here but never read here. Other scripts are expected to check it before taking cannon
    /// input.
    /// </summary>
    public bool disableControls = false;
    public int windowWidth = 175;
    public int windowHeight = 165;

    public bool shouldControlsWindowShow = false;
    public int controlsWindowWidth = 550;
    public int controlsWindowHeight = 380;

    public Texture letter_A  = null;
    public Texture letter_D  = null;
    public Texture letter_E  = null;
    public Texture letter_R  = null;
    public Texture letter_S  = null;
    public Texture letter_W  = null;
    public Texture spaceKey  = null;

    public GUISkin escapeWindowSkin  = null;
    public GUIStyle windowStyle  = null;
    public GUIStyle buttonStyle  = null;
    public GUIStyle controlsTextStyle  = null;

    public object GUI_LaunchPowerBar;
    public object GUI_LaunchPowerBarText;
    public object GUI_LaunchPowerBar_Fill;
    public object GUI_LaunchPowerBar_Number;
    public object GUI_LaunchPowerBar_FillScript;
    public object GUI_LaunchPowerBar_NumberScript;

    public object GUI_AnglePowerBar;
    public object GUI_AnglePowerBarText;
    public object GUI_AnglePowerBar_Fill;
    public object GUI_AnglePowerBar_Number;
    public object GUI_AnglePowerBar_FillScript;
    public object GUI_AnglePowerBar_NumberScript;

    public object LevelClearScreenScript;
    public object displayGoalMessageScript;
    public object CannonMovementScript;
    public object playerCam;
    public object waypointScript;
    public object cannonAngleText;

    public virtual void Start()
    {
        // Every lookup here runs once, by name. If a named object is missing or renamed in the
        // scene, the call on that missing object fails at startup, not when pausing.
        GUI_LaunchPowerBar = GameObject.Find("GUI_LaunchPowerBar").guiTexture;
        GUI_LaunchPowerBarText = GameObject.Find("GUI_LaunchPowerBar").guiText;
        GUI_LaunchPowerBar_Fill = GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture;
        GUI_LaunchPowerBar_Number = GameObject.Find("GUI_LaunchPowerBar_Number").guiText;
        // GetComponent by string returns the script as a plain Component. Its methods are then
        // called by name through the runtime.
        GUI_LaunchPowerBar_FillScript = GameObject.Find("GUI_LaunchPowerBar_Fill").GetComponent("GUI_LaunchPowerBar_Fill");
        GUI_LaunchPowerBar_NumberScript = GameObject.Find("GUI_LaunchPowerBar_Number").GetComponent("GUI_LaunchPowerBar_Number");

        GUI_AnglePowerBar = GameObject.Find("GUI_AnglePowerBar").guiTexture;
        GUI_AnglePowerBarText = GameObject.Find("GUI_AnglePowerBar").guiText;
        GUI_AnglePowerBar_Fill = GameObject.Find("GUI_AnglePowerBar_Fill").guiTexture;
        GUI_AnglePowerBar_Number = GameObject.Find("GUI_AnglePowerBar_Number").guiText;
        GUI_AnglePowerBar_FillScript = GameObject.Find("GUI_AnglePowerBar_Fill").GetComponent("GUI_AnglePowerBar_Fill");
        GUI_AnglePowerBar_NumberScript = GameObject.Find("GUI_AnglePowerBar_Number").GetComponent("GUI_AnglePowerBar_Number");

        LevelClearScreenScript = GameObject.Find("MAIN").GetComponent("LevelClearScreen");
        displayGoalMessageScript = GameObject.Find("MAIN").GetComponent("DisplayGoalMessage");
        CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
        playerCam = GameObject.Find("PlayerCam");
        // The lookup goes through the runtime by name, so the result is typed only as object. If
        // PlayerCam has no WaypointPathing child, the resume check later reads a property from
        // nothing.
        waypointScript = UnityRuntimeServices.Invoke(playerCam, "GetComponentInChildren", new object[] { typeof(WaypointPathing) }, typeof(MonoBehaviour));
        cannonAngleText = GameObject.Find("CannonAngleText").guiText;

        // Needs escapeWindowSkin assigned in the inspector. If it is null, Start fails here, after
        // all the lookups above have run.
        windowStyle = escapeWindowSkin.window;
        buttonStyle = escapeWindowSkin.button;
    }

    public virtual void Update()
    {
        // While the escape (ESC) key is pressed...
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // If the "Controls Window" is showing...
            if (shouldControlsWindowShow) {
                // Disable the "Controls Window" and enable the "Escape Window"
                shouldControlsWindowShow = false;
                // Escape on the controls screen goes back to the pause menu and leaves the game
                // paused. It never resumes play straight from the controls screen.
                shouldWindowShow = true;
            } else {
                // Negate the value of "shouldWindowShow" (ex: if value is true, then make it false)
                shouldWindowShow = !shouldWindowShow;
                // Call method "UpdateGameStatus" 
                UpdateGameStatus();
            }
        }
    }

    /// <summary>
    /// Runs only on an Escape press that is not closing the controls screen, so the pause state and
    /// the gauges change together. The controls button and the OK button flip the flags directly
    /// and skip this method, so time stays stopped while moving between the two windows.
    /// </summary>
    public virtual void UpdateGameStatus()
    {
        // When the "Escape Window" needs to be displayed...
        if (shouldWindowShow) {
            // Stop Time
            Time.timeScale = 0;
            // Disable "The Cannon Controls"
            disableControls = true;
            // Reset All physics/timer involved with the "Launching" of the Fire Ant
            RuntimeServices.SetProperty(CannonMovementScript, "powerLaunch", 0);
            // Clearing powerLaunch, isPowerIncreasing and storeTime together drops a half-charged
            // shot. After resuming, Space must be held again from zero.
            RuntimeServices.SetProperty(CannonMovementScript, "isPowerIncreasing", false);
            RuntimeServices.SetProperty(CannonMovementScript, "storeTime", 0);
            // Re-initialize All objects/scripts involved with rendering GUI corresponding their the Launch-Power and Angle-Power bars
            UnityRuntimeServices.Invoke(GUI_LaunchPowerBar_FillScript, "InitializeTransparencyOnTexture", new object[] {}, typeof(MonoBehaviour));
            // ModifyText runs before ClearText, so whatever ModifyText writes is wiped at once and
            // the number reads empty until the next shot charges.
            UnityRuntimeServices.Invoke(GUI_LaunchPowerBar_NumberScript, "ModifyText", new object[] {}, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(GUI_LaunchPowerBar_NumberScript, "ClearText", new object[] {}, typeof(MonoBehaviour));
            // Disable All objects involved with rendering GUI corresponding their the Launch-Power and Angle-Power bars
            RuntimeServices.SetProperty(GUI_LaunchPowerBar, "enabled", false);
            RuntimeServices.SetProperty(GUI_LaunchPowerBarText, "enabled", false);
            RuntimeServices.SetProperty(GUI_LaunchPowerBar_Fill, "enabled", false);
            RuntimeServices.SetProperty(GUI_LaunchPowerBar_Number, "enabled", false);
            RuntimeServices.SetProperty(GUI_AnglePowerBar, "enabled", false);
            RuntimeServices.SetProperty(GUI_AnglePowerBarText, "enabled", false);
            RuntimeServices.SetProperty(GUI_AnglePowerBar_Fill, "enabled", false);
            RuntimeServices.SetProperty(GUI_AnglePowerBar_Number, "enabled", false);
            // Disable the "cannon's angle" text
            RuntimeServices.SetProperty(cannonAngleText, "enabled", false);
        }
        // When the "Escape Window" needs to be hidden...
        else {
            // Resume Time
            Time.timeScale = 1;
            // Enable "The Cannon Controls"
            disableControls = false;

            // If the GameObject "Ant" IS loaded AND the boolean in the WaypointPathing script is FALSE... (otherwise, DO NOT show the GUI involved with Launch-Power and Angle-Power)
            if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectIsLoaded"), true) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(waypointScript, "checkToRunCameraPathing"), false)) {
                // Re-enable All objects involved with rendering GUI corresponding their the Launch-Power and Angle-Power bars
                RuntimeServices.SetProperty(GUI_LaunchPowerBar, "enabled", true);
                RuntimeServices.SetProperty(GUI_LaunchPowerBarText, "enabled", true);
                RuntimeServices.SetProperty(GUI_LaunchPowerBar_Fill, "enabled", true);
                RuntimeServices.SetProperty(GUI_LaunchPowerBar_Number, "enabled", true);
                RuntimeServices.SetProperty(GUI_AnglePowerBar, "enabled", true);
                RuntimeServices.SetProperty(GUI_AnglePowerBarText, "enabled", true);
                RuntimeServices.SetProperty(GUI_AnglePowerBar_Fill, "enabled", true);
                RuntimeServices.SetProperty(GUI_AnglePowerBar_Number, "enabled", true);
                // Re-enable the "cannon's angle" text
                RuntimeServices.SetProperty(cannonAngleText, "enabled", true);
            }
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame. Both windows are drawn from flags only, so repeated
    /// calls draw the same state.
    /// </summary>
    public virtual void OnGUI()
    {
        // If the "Escape GUI Window" should be showing, AND the GameObject "LevelClearScreen" is FALSE, AND the GameObject "Goal" is FALSE
        if (shouldWindowShow == true && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(LevelClearScreenScript, "shouldShowLevelClearScreen"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(displayGoalMessageScript, "shouldGoalWindowShow"), false)) {
            // Render the "Escape GUI Window"
            GUI.Window(0, new Rect((Screen.width / 2) - (windowWidth / 2), (Screen.height / 2) - (windowHeight / 2), windowWidth, windowHeight), id => CallEscapeWindow(), "Paused", windowStyle);
        }

        // If "Controls GUI Window" should be showing...
        if (shouldControlsWindowShow == true) {
            // Render the "Controls GUI Window"
            GUI.Window(1, new Rect((Screen.width / 2) - (controlsWindowWidth / 2), (Screen.height / 2) - (controlsWindowHeight / 2), controlsWindowWidth, controlsWindowHeight), id => CallControlsWindow(), "Controls", windowStyle);
        }
    }

    public virtual void CallEscapeWindow()
    {
        // Controls    
        if (GUI.Button(new Rect((windowWidth / 2) - 40, 40, 80, 20), "Controls", buttonStyle)) {
            // Swapping the flags without UpdateGameStatus keeps time stopped and the gauges hidden
            // while the controls screen is up.
            shouldWindowShow = false;
            shouldControlsWindowShow = true;
        }

        // Restart Level    
        if (GUI.Button(new Rect((windowWidth / 2) - 40, 75, 80, 20), "Restart", buttonStyle)) {
            // Reloading the current scene by name also drops this component, so the pause flags do
            // not carry over. Time.timeScale is not touched here; it stays at 0 through the reload
            // until the new level's CannonMovement.Reload sets it back to 1.
            Application.LoadLevel(Application.loadedLevelName);
        }

        // Main Menu    
        if (GUI.Button(new Rect((windowWidth / 2) - 40, 110, 80, 20), "Main Menu", buttonStyle)) {
            // Tell "RememberScript" that the player is returning to the Main Menu
            RuntimeServices.SetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "returningToMainMenu", true);
            // The flag must be set before LoadLevel. RememberScript is presumed to survive the
            // scene change so that the main menu can read it.
            Application.LoadLevel("MainMenu");
        }
    }

    public virtual void CallControlsWindow()
    {
        // "OK" Button    
        if (GUI.Button(new Rect((controlsWindowWidth / 2) - 40, controlsWindowHeight - 50, 80, 20), "OK")) {
            // Disable the "Controls Window" and enable the "Escape Window"
            shouldControlsWindowShow = false;
            // Returns to the pause menu the same way the Escape key does, with the game still
            // paused.
            shouldWindowShow = true;
        }

        // Render and Display the "Controls Key Setup" Image
        GUI.Label(new Rect(24, 84, 56, 56), letter_A);
        GUI.Label(new Rect(60, 37, 56, 56), letter_W);
        GUI.Label(new Rect(71, 84, 56, 56), letter_S);
        GUI.Label(new Rect(117, 84, 56, 56), letter_D);
        GUI.Label(new Rect(106, 37, 56, 56), letter_E);
        GUI.Label(new Rect(152, 37, 56, 56), letter_R);
        GUI.Label(new Rect(20, 220, 211, 64), spaceKey);

        // Text Controls Key Info.
        GUI.Label(new Rect(220, 40, 300, 30), "WASD : Aim the cannon", controlsTextStyle);
        GUI.Label(new Rect(271, 60, 300, 30), "After launching, steer your ant", controlsTextStyle);
        GUI.Label(new Rect(220, 100, 300, 30), "E : Change your active Power Up", controlsTextStyle);
        GUI.Label(new Rect(220, 120, 300, 30), "(only if you have 2 Power Ups available)", controlsTextStyle);
        GUI.Label(new Rect(220, 160, 300, 30), "R : Reload the cannon with a new ant", controlsTextStyle);
        GUI.Label(new Rect(240, 210, 300, 30), "Space : Hold to increase cannon power", controlsTextStyle);
        GUI.Label(new Rect(290, 230, 300, 30), "Then, release Space to launch!", controlsTextStyle);
        GUI.Label(new Rect(240, 260, 300, 30), "After launching, activates your Power Up", controlsTextStyle);
    }
}
