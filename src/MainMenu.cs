/*
 * Draws the main menu scene's immediate-mode GUI. Public boolean flags choose which screens OnGUI
 * draws on each call: the main menu (it calls ShowButtons or HideButtons on the ButtonLookAt
 * component), a grid of twelve level buttons, and a paged how-to-play window. Start must run
 * first, because it looks up the scene objects, copies the button styles out of the skins, and
 * moves saved progress between PlayerPrefs and the RememberScript component. While the grid is
 * shown, OnGUI reads the unlocked zone and level from RememberScript on every call. It writes the
 * chosen zone and level back there before loading that level's scene.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Size of the two centred "Main Menu" buttons. Their x is Screen.width / 2 - buttonWidth / 2
	/// in integer maths, so on an 800-wide screen it is 400 - 55 = 345.
	/// </summary>
	public int buttonWidth = 110;
	public int buttonHeight = 40;
	public int spacing = 50;
	
	public object levelSelectionButton;
	public object howToPlayButton;
	public object websiteLinkButton;
	public object creditsButton;
	public object title_LevelSelect;
	public object title_HowToPlay;
	/// <summary>
	/// These public flags pick what OnGUI draws. Each block is tested on its own, so if two flags
	/// are true at once, both screens draw in the same call.
	/// </summary>
	public bool atMainMenu = true;
	public bool atLevelSelect = false;
	public bool atCredits = false;
	public bool atHowToPlay = false;
	/// <summary>
	/// Size of each cell in the level grid. Zone z goes in column z, and level l goes in row l-1 at
	/// y = topButtonY + verticalSpacing * (l-1), so with the defaults level 4 sits at 150 + 45 * 3
	/// = 285.
	/// </summary>
	public int levelSelectWidth = 80;
	public int levelSelectHeight = 30;
	public int verticalSpacing = 45;
	public int topButtonY = 150;
	public int firstColumnX = 160;
	public int secondColumnX = 285;
	public int thirdColumnX = 410;
	public int fourthColumnX = 535;
	/// <summary>
	/// Size of the how-to-play window. HowToPlayWindow also uses these values to place its own
	/// controls, because coordinates inside a GUI.Window are measured from the window's corner.
	/// </summary>
	public int boxWidth = 550;
	public int boxHeight = 380;
	/// <summary>
	/// One-based page shown in the how-to-play window. The arrow buttons keep it between 1 and
	/// maximumNumberOfPages as long as it starts in that range.
	/// </summary>
	public int currentPage = 1;
	public int maximumNumberOfPages = 3;
	public GUIStyle headerTextStyle;
	public GUIStyle howToPlayTextStyle;
	public GUIStyle howToPlayPageStyle;
	public GUIStyle howToPlayHeaderStyle;
	/// <summary>
	/// Start copies the button, box and label styles out of these skins. Each one must be assigned,
	/// or reading its members in Start throws a NullReferenceException.
	/// </summary>
	public GUISkin activeButtonSkin;
	public GUISkin inactiveButtonSkin;
	public GUISkin menuButtonSkin;
	public GUISkin howToPlaySkin;
	public GUIStyle activeButtonStyle;
	public GUIStyle inactiveButtonStyle;
	public GUIStyle menuButtonStyle;
	public GUIStyle howToPlayBoxStyle;
	public GUIStyle howToPlayButtonStyle;
	public GUIStyle howToPlayLabelStyle;
	public Texture letter_A;
	public Texture letter_D;
	public Texture letter_E;
	public Texture letter_R;
	public Texture letter_S;
	public Texture letter_W;
	public Texture spaceKey;
	public Texture powerLauncher;
	public int ourZone = 0;
	public int ourLevel = 0;
	/// <summary>
	/// Copies of RememberScript's unlocked zone and level. OnGUI refreshes them on every call while
	/// the level grid shows, and the unlock tests read these copies.
	/// </summary>
	public int highestZone = 0;
	public int highestLevel = 0;
	/// <summary>
	/// Stream progress of the last level that was clicked before it could load, as a whole percent.
	/// </summary>
	public int percentageLoaded = 0;
	
	/// <summary>
	/// Held as object and cast back to GUIText at each use. It is disabled in Start and turned on
	/// only when a clicked level is still streaming.
	/// </summary>
	public object loadScreen;
	
	/// <summary>
	/// The ButtonLookAt component on MainMenuCam, cast at each use to call ShowButtons or
	/// HideButtons.
	/// </summary>
	public object camScript;
	
	/// <summary>
	/// Runs once before OnGUI. It caches the scene objects by name and pulls the style fields out
	/// of the skins. It also syncs progress: if PlayerPrefs marks that the game was played before,
	/// the saved Zone and Level are pushed into RememberScript; otherwise RememberScript's current
	/// values are copied into highestZone and highestLevel. GameObject.Find returns null when no
	/// active object has that name, and each chained member access then throws.
	/// </summary>
	public virtual void Start()
	{
		loadScreen = GameObject.Find("LoadScreen").guiText;
        ((GUIText)loadScreen).enabled = false;
		percentageLoaded = 0;
		// A level left from its pause or level-clear window leaves time stopped; the buttons turn
		// toward the mouse in FixedUpdate, which runs only while time goes on.
		Time.timeScale = 1;
		// GetComponent with a string returns a plain Component, so the field keeps it untyped and
		// OnGUI casts it to ButtonLookAt.
		camScript = GameObject.Find("MainMenuCam").GetComponent("ButtonLookAt");
		levelSelectionButton = GameObject.Find("LevelSelect");
		howToPlayButton = GameObject.Find("HowToPlay");
		websiteLinkButton = GameObject.Find("TalneVex");
		creditsButton = GameObject.Find("Credits");
		title_HowToPlay = GameObject.Find("Title_HowToPlay");
		title_LevelSelect = GameObject.Find("Title_LevelSelect");
		activeButtonStyle = activeButtonSkin.button;
		inactiveButtonStyle = inactiveButtonSkin.button;
		menuButtonStyle = menuButtonSkin.button;	
		howToPlayBoxStyle = howToPlaySkin.box;
		howToPlayButtonStyle = howToPlaySkin.button;
		howToPlayLabelStyle = howToPlaySkin.label;
		// Saved progress takes priority over whatever RememberScript holds. On this path
		// highestZone and highestLevel are not set here; they pick up the saved values the next
		// time OnGUI runs with atLevelSelect true.
		if (PlayerPrefs.HasKey("HasPlayed"))
		{
			((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).highestZoneAvailable = PlayerPrefs.GetInt("Zone");
			((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).highestLevelAvailable = PlayerPrefs.GetInt("Level");			
		}
		else
		{
			// With no save, RememberScript is the only source of progress, so its values are
			// copied as they stand.
			highestZone = ((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).highestZoneAvailable;
			highestLevel = ((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).highestLevelAvailable;
		}
	}

	/// <summary>
	/// Unity may call this several times per frame (layout, repaint and input events). Every step
	/// here is therefore written to be safe to repeat: it re-applies the screen flags and redraws
	/// all controls each time. A GUI.Button returns true only during the event in which it was
	/// clicked.
	/// </summary>
	public virtual void OnGUI()
	{
		// While RememberScript asks for it, every call forces the level grid and hides the menu
		// buttons. Because atMainMenu is cleared first, the main-menu block below is skipped in
		// the same call.
		if (((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).autoShowLevelSelect)
		{
			atMainMenu = false;
			atLevelSelect = true;
			((ButtonLookAt)camScript).HideButtons();		
		}
	    // Re-enables the menu buttons and hides both titles. This is also the point at which the
	    // how-to-play and level-select titles turn off after their "Main Menu" buttons are
	    // pressed.
	    if (atMainMenu)
	    {
			((ButtonLookAt)camScript).ShowButtons();
			((GameObject)title_LevelSelect).renderer.enabled = false;
			((GameObject)title_HowToPlay).renderer.enabled = false;
		}
		   
	   // The grid's unlock tests all use the values read just below, so progress changed elsewhere
	   // shows up without reloading the scene.
	   if (atLevelSelect)
	   {
			((GameObject)title_LevelSelect).renderer.enabled = true;
			highestZone = ((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).highestZoneAvailable;
			highestLevel = ((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).highestLevelAvailable;
			// Placed 90 pixels below screen centre. On an 800x600 screen that is x = 345, y = 300
			// - 20 + 90 = 370.
			if (GUI.Button(new Rect(Screen.width / 2 - (buttonWidth / 2), Screen.height / 2 - (buttonHeight / 2) + 90, buttonWidth, buttonHeight), "Main Menu", menuButtonStyle))
	        {
				// autoShowLevelSelect must be cleared as well. If it stayed set, the next OnGUI
				// call would set atLevelSelect again and jump straight back to the grid.
				atLevelSelect = false;
				((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).autoShowLevelSelect = false;
				atMainMenu = true;
			}
			
			// Unlock rule for zone z, level l: highestZone >= z + 1, or highestZone >= z and
			// highestLevel >= l. For example, with highestZone 2 and highestLevel 3, all of zone 1
			// and levels 2-1 to 2-3 are open, 2-4 is locked, and zone 3 is locked. With both
			// values at 0, every cell is drawn as an inactive label.
			if ((highestZone >= 2) ||( (highestZone >= 1) && (highestLevel >= 1)) )
			{
				// A click first records the chosen zone and level in RememberScript, so the loaded
				// scene can read them. This cell loads the scene named "AntLauncher"; every other
				// cell loads a scene named "Level z-l".
				if (GUI.Button(new Rect(firstColumnX,topButtonY, levelSelectWidth, levelSelectHeight), "Zone 1 - 1", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 1;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 1;
					// With streamed web builds, a scene may not be downloaded yet. In that case
					// nothing loads, and the player has to click again once streaming has
					// finished.
					if (Application.CanStreamedLevelBeLoaded("AntLauncher"))
			           Application.LoadLevel("AntLauncher");
			        else
			        {
			           // Progress is a float from 0 to 1, scaled and truncated, so 0.456 shows as
			           // 45%. It is read only at the moment of the click, so the text keeps that
			           // number until the button is clicked again.
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("AntLauncher")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(firstColumnX, topButtonY, levelSelectWidth, levelSelectHeight), "Zone 1 - 1", inactiveButtonStyle);
			
			// Same pattern as the cell above, one row lower. It needs highestLevel >= 2 when
			// highestZone is exactly 1.
			if ((highestZone >= 2) ||( (highestZone >= 1) && (highestLevel >= 2)) )
			{
				if (GUI.Button(new Rect(firstColumnX, topButtonY + verticalSpacing, levelSelectWidth, levelSelectHeight), "Zone 1 - 2", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 1;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 2;
					if (Application.CanStreamedLevelBeLoaded("Level 1-2"))
			           Application.LoadLevel("Level 1-2");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 1-2")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(firstColumnX, topButtonY + verticalSpacing, levelSelectWidth, levelSelectHeight), "Zone 1 - 2", inactiveButtonStyle);
			
			if ((highestZone >= 2) ||( (highestZone >= 1) && (highestLevel >= 3)) )
			{
				if (GUI.Button(new Rect(firstColumnX, topButtonY + (verticalSpacing *2), levelSelectWidth, levelSelectHeight), "Zone 1 - 3", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 1;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 3;
					if (Application.CanStreamedLevelBeLoaded("Level 1-3"))
			           Application.LoadLevel("Level 1-3");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 1-3")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(firstColumnX, topButtonY + (verticalSpacing *2), levelSelectWidth, levelSelectHeight), "Zone 1 - 3", inactiveButtonStyle);
			
			if ((highestZone >= 2) ||( (highestZone >= 1) && (highestLevel >= 4)) )
			{
				if (GUI.Button(new Rect(firstColumnX, topButtonY + (verticalSpacing *3), levelSelectWidth, levelSelectHeight), "Zone 1 - 4", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 1;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 4;
					if (Application.CanStreamedLevelBeLoaded("Level 1-4"))
			           Application.LoadLevel("Level 1-4");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 1-4")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(firstColumnX, topButtonY + (verticalSpacing *3), levelSelectWidth, levelSelectHeight), "Zone 1 - 4", inactiveButtonStyle);
			
			
			// SECOND COLUMN
            
			if ((highestZone >= 3) ||( (highestZone >= 2) && (highestLevel >= 1)) )
			{
				// Zone 2 uses the second column. It opens once highestZone reaches 3, or once it
				// is 2 and highestLevel is at least the row's level.
				if (GUI.Button(new Rect(secondColumnX, topButtonY, levelSelectWidth, levelSelectHeight), "Zone 2 - 1", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 2;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 1;
					if (Application.CanStreamedLevelBeLoaded("Level 2-1"))
			           Application.LoadLevel("Level 2-1");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 2-1")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(secondColumnX, topButtonY, levelSelectWidth, levelSelectHeight), "Zone 2 - 1", inactiveButtonStyle);
			
			// Row 2 of zone 2. It needs highestZone >= 3, or highestZone 2 with highestLevel >= 2.
			if ((highestZone >= 3) ||( (highestZone >= 2) && (highestLevel >= 2)) )
			{
				if (GUI.Button(new Rect(secondColumnX, topButtonY + verticalSpacing, levelSelectWidth, levelSelectHeight), "Zone 2 - 2", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 2;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 2;
					if (Application.CanStreamedLevelBeLoaded("Level 2-2"))
			           Application.LoadLevel("Level 2-2");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 2-2")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(secondColumnX, topButtonY + verticalSpacing, levelSelectWidth, levelSelectHeight), "Zone 2 - 2", inactiveButtonStyle);
			
			if ((highestZone >= 3) ||( (highestZone >= 2) && (highestLevel >= 3)) )
			{
				if (GUI.Button(new Rect(secondColumnX, topButtonY + (verticalSpacing *2), levelSelectWidth, levelSelectHeight), "Zone 2 - 3", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 2;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 3;
					if (Application.CanStreamedLevelBeLoaded("Level 2-3"))
			           Application.LoadLevel("Level 2-3");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 2-3")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(secondColumnX, topButtonY + (verticalSpacing *2), levelSelectWidth, levelSelectHeight), "Zone 2 - 3", inactiveButtonStyle);
			
			// Bottom cell of zone 2. It is open only with highestZone >= 3, or highestZone 2
			// together with highestLevel >= 4.
			if ((highestZone >= 3) ||( (highestZone >= 2) && (highestLevel >= 4)) )
			{
				if (GUI.Button(new Rect(secondColumnX, topButtonY + (verticalSpacing *3), levelSelectWidth, levelSelectHeight), "Zone 2 - 4", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 2;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 4;
					if (Application.CanStreamedLevelBeLoaded("Level 2-4"))
			           Application.LoadLevel("Level 2-4");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 2-4")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(secondColumnX, topButtonY + (verticalSpacing *3), levelSelectWidth, levelSelectHeight), "Zone 2 - 4", inactiveButtonStyle);
			
			
			// THIRD COLUMN
            
			if ((highestZone >= 4) ||( (highestZone >= 3) && (highestLevel >= 1)) )
			{
				// Zone 3 uses the third column. With highestZone 3 and highestLevel 1, only this
				// top cell of the column is open.
				if (GUI.Button(new Rect(thirdColumnX, topButtonY, levelSelectWidth, levelSelectHeight), "Zone 3 - 1", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 3;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 1;
					if (Application.CanStreamedLevelBeLoaded("Level 3-1"))
			           Application.LoadLevel("Level 3-1");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 3-1")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(thirdColumnX, topButtonY, levelSelectWidth, levelSelectHeight), "Zone 3 - 1", inactiveButtonStyle);
			
			if ((highestZone >= 4) ||( (highestZone >= 3) && (highestLevel >= 2)) )
			{
				if (GUI.Button(new Rect(thirdColumnX, topButtonY + verticalSpacing, levelSelectWidth, levelSelectHeight), "Zone 3 - 2", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 3;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 2;
					if (Application.CanStreamedLevelBeLoaded("Level 3-2"))
			           Application.LoadLevel("Level 3-2");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 3-2")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(thirdColumnX, topButtonY + verticalSpacing, levelSelectWidth, levelSelectHeight), "Zone 3 - 2", inactiveButtonStyle);

			if ((highestZone >= 4) ||( (highestZone >= 3) && (highestLevel >= 3)) )
			{
				if (GUI.Button(new Rect(thirdColumnX, topButtonY + (verticalSpacing *2), levelSelectWidth, levelSelectHeight), "Zone 3 - 3", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 3;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 3;
					if (Application.CanStreamedLevelBeLoaded("Level 3-3"))
			           Application.LoadLevel("Level 3-3");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 3-3")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(thirdColumnX, topButtonY + (verticalSpacing *2), levelSelectWidth, levelSelectHeight), "Zone 3 - 3", inactiveButtonStyle);


			// Last cell of the grid. It requires highestZone >= 4, or highestZone 3 with
			// highestLevel >= 4.
			if ((highestZone >= 4) ||( (highestZone >= 3) && (highestLevel >= 4)) )
			{
				if (GUI.Button(new Rect(thirdColumnX, topButtonY + (verticalSpacing *3), levelSelectWidth, levelSelectHeight), "Zone 3 - 4", activeButtonStyle))
				{
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone = 3;
					((RememberScript)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel = 4;
					if (Application.CanStreamedLevelBeLoaded("Level 3-4"))
			           Application.LoadLevel("Level 3-4");
			        else
			        {
			           percentageLoaded = (int)(Application.GetStreamProgressForLevel("Level 3-4")*100);
			           ((GUIText)loadScreen).enabled = true;
			           ((GUIText)loadScreen).text = ("Loading... " + percentageLoaded.ToString() ) + "%";
			        }
				}
			}
			else GUI.Label(new Rect(thirdColumnX, topButtonY + (verticalSpacing *3), levelSelectWidth, levelSelectHeight), "Zone 3 - 4", inactiveButtonStyle);
		}
		
		// The title is shown here and hidden again by the main-menu block once atMainMenu is set.
		if (atHowToPlay)
		{
			((GameObject)title_HowToPlay).renderer.enabled = true;
			// Anchored 60 pixels above the bottom edge, below the window, so it stays reachable on
			// every page.
			if(GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height - 60, buttonWidth, buttonHeight), "Main Menu", menuButtonStyle))
			{
				atHowToPlay = false;
				atMainMenu = true;
			}
			
			
			// Window id 0 with an empty title. The rect is centred and pushed 40 pixels down; for
			// 800x600 it starts at (125, 150). The lambda ignores the id and calls
			// HowToPlayWindow, which Unity runs to draw the window's contents.
			GUI.Window( 0,
						new Rect(Screen.width / 2 - boxWidth / 2, Screen.height / 2 - boxHeight / 2 + 40, boxWidth,  boxHeight),
						windowId => HowToPlayWindow(), "", howToPlayBoxStyle
						);
		}
	}
	
	/// <summary>
	/// Draws one page of the how-to-play window, using coordinates measured from the window's own
	/// corner. It draws the page arrows and "Page n / max" on every page. The page body follows the
	/// three currentPage checks below, so pages past 3 show only the arrows and the page label.
	/// </summary>
	public virtual void HowToPlayWindow()
	{
		// The back arrow exists only above page 1, so currentPage cannot drop below 1 through this
		// window. It sits at x 5 and y = 380 / 2 - 20 = 170, which centres the 40-pixel button
		// vertically.
		if (currentPage > 1)
		{
			if(GUI.Button(new Rect(5, boxHeight / 2 - 20, 40, 40), "<", howToPlayButtonStyle))
			{
				currentPage = currentPage - 1;
			}
		}
		// The forward arrow exists only below the last page. Its x = 550 - 45 = 505 leaves the
		// same 5-pixel margin on the right as the back arrow leaves on the left.
		if (currentPage < maximumNumberOfPages)
		{
			if(GUI.Button(new Rect(boxWidth - 45, boxHeight / 2 - 20, 40, 40), ">", howToPlayButtonStyle))
			{
				currentPage = currentPage + 1;
			}
		}
		// A 300-wide label starting at boxWidth / 2 - 150, which centres it; with the defaults it
		// spans 125 to 425, 40 pixels up from the bottom.
		GUI.Label(new Rect(boxWidth / 2 - 150, boxHeight - 40, 300, 30), (("Page " + currentPage.ToString()) + " / ")+ maximumNumberOfPages.ToString(), howToPlayPageStyle);
		
		// Key images are placed like a keyboard: W sits above S, with A and D on either side. The
		// text lines to the right are lined up with each key row.
		if (currentPage == 1)
		{
			GUI.Label(new Rect(boxWidth / 2 - 150, 20, 300, 30), "Controlling the Cannon", howToPlayHeaderStyle);
			GUI.Label(new Rect(60, 124, 64, 64), letter_A);
			GUI.Label(new Rect(100, 70, 64, 64), letter_W);
			GUI.Label(new Rect(115, 124, 64, 64), letter_S);
			GUI.Label(new Rect(169, 124, 64, 64), letter_D);
			GUI.Label(new Rect(60, 200, 211, 64), spaceKey);
			GUI.Label(new Rect(80, 270, 32, 64), powerLauncher);
			GUI.Label(new Rect(260, 90, 300, 30), "W / S : Aim the cannon up / down", howToPlayTextStyle);
	        GUI.Label(new Rect(260, 120, 300, 30), "A / D : Aim the cannon left / right", howToPlayTextStyle);
	        GUI.Label(new Rect(290, 200, 300, 30), "Hold Space to build up power", howToPlayTextStyle);
	        GUI.Label(new Rect(290, 220, 300, 30), "Then, Release Space to fire!", howToPlayTextStyle);
	        GUI.Label(new Rect(120, 270, 300, 30), "Tip: The Power Bar will increase as you hold the Space key", howToPlayTextStyle);
	        GUI.Label(new Rect(148, 290, 300, 30), "Finding the right amount of power is key to collecting food!", howToPlayTextStyle);
		}
		
		// The same key layout at a smaller 56-pixel size, with R added beside W.
		if (currentPage == 2)
		{
			GUI.Label(new Rect(boxWidth / 2 - 150, 20, 300, 30), "Controlling the Ant", howToPlayHeaderStyle);
			GUI.Label(new Rect(66, 164, 56, 56), letter_A);
			GUI.Label(new Rect(100, 118, 56, 56), letter_W);
			GUI.Label(new Rect(113, 164, 56, 56), letter_S);
			GUI.Label(new Rect(159, 164, 56, 56), letter_D);
			GUI.Label(new Rect(184, 118, 56, 56), letter_R);
			GUI.Label(new Rect(90, 70, 300, 30), "After launching, you can control the direction of your ant", howToPlayTextStyle);
	        GUI.Label(new Rect(260, 130, 300, 30), "W / S : Makes your ant fly faster / slower", howToPlayTextStyle);
	        GUI.Label(new Rect(260, 160, 300, 30), "A / D : Turns your ant left / right", howToPlayTextStyle);
	        GUI.Label(new Rect(260, 210, 300, 30), "R : Reload the cannon with a new ant", howToPlayTextStyle);
	        GUI.Label(new Rect(110, 260, 300, 30), "Tip: If you make a bad shot, reload your ant early with 'R'", howToPlayTextStyle);
	        GUI.Label(new Rect(137, 280, 300, 30), "This will save time so you earn a higher time bonus!", howToPlayTextStyle);
		}
		
		// Only the E key and the space bar images are drawn, each beside its own line of text.
		if (currentPage == 3)
		{
			GUI.Label(new Rect(boxWidth / 2 - 150, 20, 300, 30), "Using Power Ups", howToPlayHeaderStyle);
			GUI.Label(new Rect(130, 114, 64, 64), letter_E);
			GUI.Label(new Rect(60, 194, 211, 64), spaceKey);
			GUI.Label(new Rect(80, 70, 300, 30), "While airborne, using power ups can give your ant an advantage", howToPlayTextStyle);
	        GUI.Label(new Rect(260, 120, 300, 30), "E : Swaps your active Power Up", howToPlayTextStyle);
	        GUI.Label(new Rect(260, 140, 300, 30), "(Only if you have two power ups available)", howToPlayTextStyle);
	        GUI.Label(new Rect(290, 200, 300, 30), "Space Key activates your Power Up!", howToPlayTextStyle);
	        GUI.Label(new Rect(120, 260, 300, 30), "Tip: Some Power Ups work best when you hold Space", howToPlayTextStyle);
	        GUI.Label(new Rect(147, 280, 300, 30), "Some levels are easier with the right Power Ups...Experiment!", howToPlayTextStyle);
		}
		

	}

}
