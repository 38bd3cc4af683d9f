/*
 * Shows the end-of-level results window and records progress once a level's ant goal is met. Start
 * caches HUD elements and helper components found by name, reads the current and highest zone and
 * level from the RememberScript object, and sets the ant goal through SetupLevelGoals. Once
 * CheckIfWonLevel raises shouldShowLevelClearScreen, OnGUI pauses the game, hides the HUD and
 * draws a window whose body is ShowLevelClearScreen. That method unlocks the next level, reveals
 * the score rows over real time and calls SubmitScoreToKongregate once the total is known. A key
 * press then returns to the main menu, or, after zone 3 level 4, swaps in the congratulations
 * window.
 */
using UnityEngine;

[System.Serializable]

public class LevelClearScreen : MonoBehaviour{
	
	/// <summary>
	/// The goal set by SetupLevelGoals; CheckIfWonLevel compares numOfAntsLanded against it.
	/// </summary>
	public int numOfAntsNeededToWin;
	/// <summary>
	/// Nothing in this class changes this count; CheckIfWonLevel only reads it.
	/// </summary>
	public int numOfAntsLanded;
	/// <summary>
	/// Once true, OnGUI keeps drawing the results window and pausing the game on every pass until a
	/// key press in ShowLevelClearScreen clears it.
	/// </summary>
	public bool shouldShowLevelClearScreen = false;
	/// <summary>
	/// Window size in pixels; OnGUI centres the window with it and ShowLevelClearScreen uses it to
	/// centre labels inside the window.
	/// </summary>
	public int levelClearWidth = 500, levelClearHeight = 320;
	/// <summary>
	/// Raised only after zone 3 level 4 is cleared; OnGUI then draws ShowCongratulationsScreen in
	/// the same window slot.
	/// </summary>
	public bool needToShowCongratulationsScreen = false;
	/// <summary>
	/// storedTime holds the real time at which the results window first drew; didStoreTime makes
	/// sure it is taken just once so the staged reveal counts from that moment.
	/// </summary>
	public bool didStoreTime = false;
	public float storedTime = 0;
	
	//Used to allow programmers to tweak the styling of our HUD directly from the inspector pane.
	public GUIStyle headerTextStyle;
	public GUIStyle regularTextStyle;
	public GUIStyle clickToContinueTextStyle;
	public GUIStyle scoreTextStyle;
	
	//Create variable to store our HUD textures
	public Texture timeTexture;
	public Texture antsFiredTexture;
	public Texture foodTexture;
	public Texture ringTexture;
	
	//Rects
	public Rect rect_TimeTexture, rect_TimeText, rect_TimeEqual;
	public Rect rect_AntsTexture, rect_AntsText, rect_AntsEqual;
	public Rect rect_FoodTexture, rect_FoodText, rect_FoodEqual;
	public Rect rect_RingTexture, rect_RingText, rect_RingEqual;
	public Rect rect_scoreTime, rect_scoreAnts, rect_scoreFood, rect_scoreRing;
	public Rect rect_scoreTotal;
	
	//Script reference to access variables from
	public object DisplayTimeScript, DisplayAntCountScript, ScoreScript;
	
	/// <summary>
	/// HUD elements that OnGUI disables while either window is up; each is looked up by GameObject
	/// name in Start.
	/// </summary>
	public object GUI_PowerUpSelection;
	public object GUI_PowerUp1;
	public object GUI_PowerUp2;
	public object GUI_PowerBar1;
	public object GUI_PowerBar2;
	public object GUI_PowerBar1_Red;
	public object GUI_PowerBar2_Red;
	public object GUI_LaunchPowerBar;
	public object GUI_LaunchPowerBarText;
	public object GUI_LaunchPowerBar_Fill;
	public object GUI_NumberUses1, GUI_NumberUses2;
	public object GUI_RedX1;
	public object GUI_RedX2;
	public object HUD_TargetMarker;
	public object cannonAngleText;
	public object hudTargetMarkerText;
	public object tipsGUIScript;
	public object GUI_ActivePowerUp;
	public object GUI_Background;
	
	/// <summary>
	/// A GameObject whose audio plays once per results screen; soundHasPlayed guards against
	/// repeats because OnGUI runs several times per frame.
	/// </summary>
	public object missionAccomplishedSound;
	public bool soundHasPlayed = false;
	
	/// <summary>
	/// totalLevelScore is the sum of the four bonuses shown by ShowLevelClearScreen; totalHighScore
	/// is the sum of the twelve best per-level scores kept on RememberScript.
	/// </summary>
	public int totalLevelScore = 0, totalHighScore = 0;
	/// <summary>
	/// Current zone and level as read in Start; they pick the ant goal and the leaderboard entry.
	/// </summary>
	public int ourZone, ourLevel;
	public int ourHighestZone, ourHighestLevel;
	
	/// <summary>
	/// Checked at the start of SubmitScoreToKongregate so that, once set, the calls made on each
	/// GUI pass after the four-second mark do not post again.
	/// </summary>
	public bool scoreHasBeenSubmitted = false;
	public object kongregateAPI;
	
	/// <summary>
	/// Runs once before the first frame; every later method depends on the references cached here,
	/// so the named objects must exist in the scene when it runs.
	/// </summary>
	public virtual void Start(){
		//Grab references to our DisplayTime and DisplayAntCount scripts, attached to MAIN
		DisplayTimeScript = GameObject.Find("MAIN").GetComponent("DisplayTime");
		DisplayAntCountScript = GameObject.Find("MAIN").GetComponent("DisplayAntCount");
		ScoreScript = GameObject.Find("MAIN").GetComponent("Score");
		
		GUI_PowerUpSelection = GameObject.Find("MAIN").GetComponent("GUI_PowerUpSelection");
		GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").guiTexture;
		GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2").guiTexture;
		GUI_PowerBar1 = GameObject.Find("GUI_PowerBar1").guiTexture;
		GUI_PowerBar2 = GameObject.Find("GUI_PowerBar2").guiTexture;
		GUI_PowerBar1_Red = GameObject.Find("GUI_PowerBar1_Red").guiTexture;
		GUI_PowerBar2_Red = GameObject.Find("GUI_PowerBar2_Red").guiTexture;
		GUI_LaunchPowerBar = GameObject.Find("GUI_LaunchPowerBar").guiTexture;
		GUI_LaunchPowerBarText = GameObject.Find("GUI_LaunchPowerBar").guiText;
		GUI_LaunchPowerBar_Fill = GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture;
		GUI_NumberUses1 = GameObject.Find("GUI_NumberUses1").guiText;
		GUI_NumberUses2 = GameObject.Find("GUI_NumberUses2").guiText;
		GUI_RedX1 = GameObject.Find("GUI_RedX1").guiTexture;
		GUI_RedX2 = GameObject.Find("GUI_RedX2").guiTexture;
		HUD_TargetMarker = GameObject.Find("HUD_TargetMarker").guiTexture;
		cannonAngleText = GameObject.Find("CannonAngleText").guiText;
		hudTargetMarkerText = GameObject.Find("HudTargetMarkerText").guiText;
		tipsGUIScript = GameObject.Find("MAIN").GetComponent("TipsGUI");
		GUI_ActivePowerUp = GameObject.Find("GUI_ActivePowerUp").guiTexture;
		GUI_Background = GameObject.Find("GUI_Background").guiTexture;
		
		// Layout for the four score rows: captions, equals signs and bonuses share one y value per
		// row, stepping 40 pixels from 62 down to 182, with the total below at 232.
		rect_TimeTexture = new Rect(95, 60, 32, 32);
		rect_TimeText = new Rect(140, 62, 300, 30);
		rect_TimeEqual = new Rect(290, 62, 300, 30);
		rect_AntsTexture = new Rect(90, 90, 50, 50);
		rect_AntsText = new Rect(140, 102, 300, 30);
		rect_AntsEqual = new Rect(290, 102, 300, 30);
		rect_FoodTexture = new Rect(99, 137, 32, 32);
		rect_FoodText = new Rect(140, 142, 300, 30);
		rect_FoodEqual = new Rect(290, 142, 300, 30);
		rect_RingTexture = new Rect(99, 182, 32, 32);
		rect_RingText = new Rect(140, 182, 300, 30);
		rect_RingEqual = new Rect(290, 182, 300, 30);
		rect_scoreTime = new Rect(160, 62, 210, 30);
		rect_scoreAnts = new Rect(160, 102, 210, 30);
		rect_scoreFood = new Rect(160, 142, 210, 30);
		rect_scoreRing = new Rect(160, 182, 210, 30);
		rect_scoreTotal = new Rect(100, 232, 210, 30);
		
		missionAccomplishedSound = GameObject.Find("Sound_Ant_missionAccomplished");
		// Reset here so a freshly loaded level plays the sound again and can post its score again.
		soundHasPlayed = false;
		
		kongregateAPI = GameObject.Find("KongregateAPIFunctions").GetComponent("KongregateAPI");
		totalLevelScore = 0;
		totalHighScore = 0;
		scoreHasBeenSubmitted = false;
		
		// Without a RememberScript object the level becomes zone 0, level 0, which SetupLevelGoals
		// treats as any non-first zone, giving a goal of 3; the highest zone and level keep their
		// field values.
		if(GameObject.Find("RememberScript") != null){
			ourZone = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).ourCurrentZone;
			ourLevel = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).ourCurrentLevel;
			ourHighestZone = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestZoneAvailable;
			ourHighestLevel = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable;
		}else{
			ourZone = 0;
			ourLevel = 0;
		}
		// Must follow the zone and level reads above, since the goal depends on them.
		SetupLevelGoals();
	}
	
	/// <summary>
	/// Zone 1 level 1 needs 2 ants and every other case needs 3; if ourZone is 1 but ourLevel is
	/// outside 1 to 4, no branch assigns and the goal keeps its serialized value.
	/// </summary>
	public virtual void SetupLevelGoals(){
		
		if(ourZone == 1){									//Zone 1
			if(ourLevel == 1){
				numOfAntsNeededToWin = 2;
			}else if(ourLevel == 2){
				numOfAntsNeededToWin = 3;
			}else if(ourLevel == 3){
				numOfAntsNeededToWin = 3;
			}else if(ourLevel == 4){
				numOfAntsNeededToWin = 3;
			}
			
		}else{												//All other zones
			numOfAntsNeededToWin = 3;
		}
	}

	/// <summary>
	/// Only ever raises the flag and never lowers it, so once the goal is met further calls change
	/// nothing. Example: with a goal of 3, two landed ants leave it false; three or more set it.
	/// </summary>
	public virtual void CheckIfWonLevel(){
		if(numOfAntsLanded >= numOfAntsNeededToWin){
			shouldShowLevelClearScreen = true;
		}
	}
	
	/// <summary>
	/// OnGUI can run more than once per frame, so everything here repeats on each pass: the window
	/// is redrawn, time stays frozen and the HUD stays hidden.
	/// </summary>
	public virtual void OnGUI(){
		if(shouldShowLevelClearScreen){
			if(!soundHasPlayed){
				((GameObject)missionAccomplishedSound).audio.Play();
				soundHasPlayed = true;
			}
			// Centres the window on screen: with a 1024 by 768 screen and the default 500 by 320
			// size, the corner lands at (262, 224). The lambda ignores the window id and calls
			// ShowLevelClearScreen to fill the body.
			GUI.Window(0, new Rect((Screen.width / 2) - (levelClearWidth / 2), (Screen.height / 2) - (levelClearHeight / 2), 
						levelClearWidth, levelClearHeight), id => ShowLevelClearScreen(), string.Empty, "Box");
			// A timeScale of 0 stops scaled game time, which is why ShowLevelClearScreen times its
			// reveal with realtimeSinceStartup instead.
			Time.timeScale = 0;
			((GUI_PowerUpSelection)GUI_PowerUpSelection).shouldWindowShow = false;
			((Behaviour)GUI_PowerUp1).enabled = false;
			((Behaviour)GUI_PowerUp2).enabled = false;
			((Behaviour)GUI_PowerBar1).enabled = false;
			((Behaviour)GUI_PowerBar2).enabled = false;
			((Behaviour)GUI_PowerBar1_Red).enabled = false;
			((Behaviour)GUI_PowerBar2_Red).enabled = false;
			((Behaviour)GUI_LaunchPowerBar).enabled = false;
			((Behaviour)GUI_LaunchPowerBarText).enabled = false;
			((Behaviour)GUI_LaunchPowerBar_Fill).enabled = false;
			((Behaviour)GUI_NumberUses1).enabled = false;
			((Behaviour)GUI_NumberUses2).enabled = false;
			((Behaviour)GUI_RedX1).enabled = false;
			((Behaviour)GUI_RedX2).enabled = false;
			((Behaviour)HUD_TargetMarker).enabled = false;
			((Behaviour)cannonAngleText).enabled = false;
			((Behaviour)hudTargetMarkerText).enabled = false;
			((Behaviour)GUI_ActivePowerUp).enabled = false;
			((Behaviour)GUI_Background).enabled = false;

			//Hides any shwoing tips
			((TipsGUI)tipsGUIScript).showTip_PowerUp = false;
			((TipsGUI)tipsGUIScript).showTip_Cannon = false;
			((TipsGUI)tipsGUIScript).showTip_LaunchBar = false;
			((TipsGUI)tipsGUIScript).showTip_AntControl = false;
			((TipsGUI)tipsGUIScript).showTip_UsePowerUp = false;
		}
		// Shares window id 0 with the results window; ShowLevelClearScreen clears the results flag
		// in the same step that sets this one. This block hides the same HUD elements but leaves
		// the tip flags alone.
		if(needToShowCongratulationsScreen){
			GUI.Window(0, new Rect((Screen.width / 2) - (levelClearWidth / 2), (Screen.height / 2) - (levelClearHeight / 2), 
						levelClearWidth, levelClearHeight), id => ShowCongratulationsScreen(), string.Empty, "Box");
			Time.timeScale = 0;
			((GUI_PowerUpSelection)GUI_PowerUpSelection).shouldWindowShow = false;
			((Behaviour)GUI_PowerUp1).enabled = false;
			((Behaviour)GUI_PowerUp2).enabled = false;
			((Behaviour)GUI_PowerBar1).enabled = false;
			((Behaviour)GUI_PowerBar2).enabled = false;
			((Behaviour)GUI_PowerBar1_Red).enabled = false;
			((Behaviour)GUI_PowerBar2_Red).enabled = false;
			((Behaviour)GUI_LaunchPowerBar).enabled = false;
			((Behaviour)GUI_LaunchPowerBarText).enabled = false;
			((Behaviour)GUI_LaunchPowerBar_Fill).enabled = false;
			((Behaviour)GUI_NumberUses1).enabled = false;
			((Behaviour)GUI_NumberUses2).enabled = false;
			((Behaviour)GUI_RedX1).enabled = false;
			((Behaviour)GUI_RedX2).enabled = false;
			((Behaviour)HUD_TargetMarker).enabled = false;
			((Behaviour)cannonAngleText).enabled = false;
			((Behaviour)hudTargetMarkerText).enabled = false;
			((Behaviour)GUI_ActivePowerUp).enabled = false;
			((Behaviour)GUI_Background).enabled = false;
		}
	}
	
	/// <summary>
	/// Called from the window callback on every GUI pass while the results window is up, so each
	/// step here has to tolerate being repeated.
	/// </summary>
	public virtual void ShowLevelClearScreen(){
		PlayerPrefs.SetString("HasPlayed", "played");
			
		// Unlocks the next level only when the level just cleared is the highest one reached;
		// after the increment the two no longer match, so later passes skip this. Example:
		// clearing zone 1 level 4 at the frontier raises the highest level to 5, which exceeds 4
		// while the zone is below 3, so it becomes zone 2 level 1. In zone 3 the level is raised
		// past 4 without a wrap.
		if(((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable
			== (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).ourCurrentLevel)
			&& ((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestZoneAvailable
			== (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).ourCurrentZone)){
			
			(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable = 
				((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable + 1);
			
			if(((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable > 4) 
				&& ((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestZoneAvailable < 3)){
				(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable = 1;
				(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestZoneAvailable 
					= (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestZoneAvailable + 1;
			}
		}
		// Taken on the first pass only; every reveal threshold below is measured from this
		// instant.
		if(!didStoreTime){
			storedTime = Time.realtimeSinceStartup;
			didStoreTime = true;
		}
		GUI.Label(new Rect((levelClearWidth / 2) - 150, 5, /*width*/300, 20), "Level Complete!", headerTextStyle);
		// Rows appear in stages after that instant: time at 1 s, ants at 1.75 s, food at 2.5 s,
		// rings at 3.25 s, total at 4 s and the prompt at 4.5 s. At 3 s, for instance, the first
		// three rows show and the ring row does not.
		if(Time.realtimeSinceStartup - storedTime >= 1) {
			GUI.Label(rect_TimeTexture, timeTexture);
			// The "00" format pads to two digits, so 3 minutes 7 seconds shows as 03:07.
			GUI.Label(rect_TimeText, "Time: " + (((DisplayTime)DisplayTimeScript).minutes).ToString("00") + ":" + (((DisplayTime)DisplayTimeScript).seconds).ToString("00"),regularTextStyle);
			GUI.Label(rect_TimeEqual,"=",regularTextStyle);
			GUI.Label(rect_scoreTime, ((Score)ScoreScript).CalculateTimeBonus().ToString(), scoreTextStyle);
		}
		if(Time.realtimeSinceStartup - storedTime >= 1.75f) {
			GUI.Label(rect_AntsTexture, antsFiredTexture);
			GUI.Label(rect_AntsText, "Ants Fired: " + ((DisplayAntCount)DisplayAntCountScript).antCount, regularTextStyle);
			GUI.Label(rect_AntsEqual,"=",regularTextStyle);
			GUI.Label(rect_scoreAnts, ((Score)ScoreScript).CalculateAntBonus().ToString(), scoreTextStyle);
		}
		if(Time.realtimeSinceStartup - storedTime >= 2.5f) {
			GUI.Label(rect_FoodTexture, foodTexture);
			GUI.Label(rect_FoodText, "Food Gathered: " + ((Score)ScoreScript).numFoodsGathered, regularTextStyle);
			GUI.Label(rect_FoodEqual,"=",regularTextStyle);
			GUI.Label(rect_scoreFood, ((Score)ScoreScript).CalculateFoodBonus().ToString(), scoreTextStyle);
		}
		if(Time.realtimeSinceStartup - storedTime >= 3.25f) {
			GUI.Label(rect_RingTexture, ringTexture);
			GUI.Label(rect_RingText, "Rings Acquired: " + ((Score)ScoreScript).ringsGathered, regularTextStyle);
			GUI.Label(rect_RingEqual,"=",regularTextStyle);
			GUI.Label(rect_scoreRing, ((Score)ScoreScript).CalculateRingBonus().ToString(), scoreTextStyle);
		}
		if(Time.realtimeSinceStartup - storedTime >= 4) {
			// Recomputed from the four bonuses on every pass; the cast to int drops any fractional
			// part of the sum.
			totalLevelScore = (int)(((Score)ScoreScript).CalculateTimeBonus() + ((Score)ScoreScript).CalculateAntBonus() + ((Score)ScoreScript).CalculateFoodBonus() + ((Score)ScoreScript).CalculateRingBonus());
			
			// Must come after totalLevelScore is set, since the submit posts that value.
			SubmitScoreToKongregate();
			
			GUI.Label(rect_scoreTotal, "TOTAL   " + totalLevelScore.ToString(), scoreTextStyle);
		}
		if(Time.realtimeSinceStartup - storedTime >= 4.5f) {
			GUI.Label(new Rect((levelClearWidth / 2) - 150, levelClearHeight - 30, 300, 20), "Press any key to Continue...", clickToContinueTextStyle);
			// Input.anyKeyDown is true only in the frame a key or mouse button goes down, so
			// holding a key does not trigger this again.
			if(Input.anyKeyDown){
				// Zone 3 level 4 hands off to the congratulations window instead of loading the
				// menu; the other branch sets the RememberScript flags before LoadLevel so they
				// are in place when the main menu loads.
				if(((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).ourCurrentZone == 3) 	//zone 3
					&& ((GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).ourCurrentLevel == 4)){	//level 4
					Time.timeScale = 0.01f;
					shouldShowLevelClearScreen = false;
					needToShowCongratulationsScreen = true;
				}else{
					shouldShowLevelClearScreen = false;
					(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).autoShowLevelSelect = true;
					(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).returningToMainMenu = true;
					Application.LoadLevel("MainMenu");
				}
			}
		}
	}
	
	/// <summary>
	/// Saves the reached zone and level to PlayerPrefs, keeps the best score for this level on
	/// RememberScript, and posts the level score and the sum of all twelve best scores to the
	/// leaderboard. ourZone and ourLevel are the ones read in Start; the highest values are read
	/// again here, after ShowLevelClearScreen unlocked the next level.
	/// </summary>
	public virtual void SubmitScoreToKongregate(){
		if(!scoreHasBeenSubmitted){
			ourHighestZone = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestZoneAvailable;
			ourHighestLevel = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).highestLevelAvailable;
			// Each zone branch first saves the highest level if the player's highest zone is this
			// one. The level branch below may then overwrite "Level".
			if(ourZone == 1){
				if(ourHighestZone == 1){
					PlayerPrefs.SetInt("Zone", 1);
					PlayerPrefs.SetInt("Level", ourHighestLevel);
				}
				if(ourLevel == 1){
					// Keeps the better of the stored best and this run; a tie or a lower score
					// leaves the stored value as it is.
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_1Score){ 
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_1Score = totalLevelScore;
					}
					// Example: clearing 1-1 for the first time leaves the highest level at 2, so
					// "Level" is saved as 2; replaying 1-1 while the highest is zone 2 level 3
					// writes neither key.
					if(ourHighestLevel == 2){
						PlayerPrefs.SetInt("Level", 2);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 1-1 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl1");
				}else if(ourLevel == 2){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_2Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_2Score = totalLevelScore;
					}
					if(ourHighestLevel == 3){
						PlayerPrefs.SetInt("Level", 3);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 1-2 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl2");
				}else if(ourLevel == 3){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_3Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_3Score = totalLevelScore;
					}
					if(ourHighestLevel == 4){
						PlayerPrefs.SetInt("Level", 4);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 1-3 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl3");
				}else{ ///ourLevel == 4
					// Any ourLevel other than 1 to 3 falls into this branch, not just 4.
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_4Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_4Score = totalLevelScore;
					}
					// After a first clear of 1-4, ShowLevelClearScreen has already wrapped the
					// highest values to zone 2 level 1, which is the case saved here.
					if((ourHighestZone == 2)&&(ourHighestLevel == 1)){
						PlayerPrefs.SetInt("Zone", 2);
						PlayerPrefs.SetInt("Level", 1);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 1-4 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl4");
				}
			}else if(ourZone == 2){
				// Zones 2 and 3 follow the same pattern as zone 1, each with its own best-score
				// fields and leaderboard names.
				if(ourHighestZone == 2){
					PlayerPrefs.SetInt("Zone", 2);
					PlayerPrefs.SetInt("Level", ourHighestLevel);
				}
				if(ourLevel == 1){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_1Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_1Score = totalLevelScore;
					}
					if(ourHighestLevel == 2){
						PlayerPrefs.SetInt("Level", 2);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 2-1 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl5");
				}else if(ourLevel == 2){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_2Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_2Score = totalLevelScore;
					}
					if(ourHighestLevel == 3){
						PlayerPrefs.SetInt("Level", 3);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 2-2 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl6");
				}else if(ourLevel == 3){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_3Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_3Score = totalLevelScore;
					}
					if(ourHighestLevel == 4){
						PlayerPrefs.SetInt("Level", 4);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 2-3 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl7");
				}else{ ///ourLevel == 4
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_4Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_4Score = totalLevelScore;
					}
					if((ourHighestZone == 3)&&(ourHighestLevel == 1)){
						PlayerPrefs.SetInt("Zone", 3);
						PlayerPrefs.SetInt("Level", 1);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 2-4 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl8");
				}
			}else if(ourZone == 3){
				if(ourHighestZone == 3){
					PlayerPrefs.SetInt("Zone", 3);
					PlayerPrefs.SetInt("Level", ourHighestLevel);
				}
				if(ourLevel == 1){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_1Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_1Score = totalLevelScore;
					}
					if(ourHighestLevel == 2){
						PlayerPrefs.SetInt("Level", 2);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 3-1 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl9");
				}else if(ourLevel == 2){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_2Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_2Score = totalLevelScore;
					}
					if(ourHighestLevel == 3){
						PlayerPrefs.SetInt("Level", 3);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 3-2 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl10");
				}else if(ourLevel == 3){
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_3Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_3Score = totalLevelScore;
					}
					if(ourHighestLevel == 4){
						PlayerPrefs.SetInt("Level", 4);
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 3-3 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl11");
				}else{ //ourLevel == 4
					// The last level has no next-level save; only the zone branch above writes the
					// highest values.
					if(totalLevelScore > (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_4Score){
						(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_4Score = totalLevelScore;
					}
					((KongregateAPI)kongregateAPI).submitScore("Level 3-4 Score", totalLevelScore);
					scoreHasBeenSubmitted = true;
					print("submited lvl12");
				}
			}
			// Sums all twelve best scores, including levels never cleared, which add whatever
			// those fields currently hold.
			totalHighScore = (GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_1Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_2Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_3Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level1_4Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_1Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_2Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_3Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level2_4Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_1Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_2Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_3Score + 
							(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).level3_4Score;
							
			((KongregateAPI)kongregateAPI).submitScore("Total Score", totalHighScore);
			print("submited total lvl");
		}
	}
	
	/// <summary>
	/// Drawn inside the window from OnGUI; it sets time back to 0 on each pass, replacing the 0.01
	/// value set at the hand-off.
	/// </summary>
	public virtual void ShowCongratulationsScreen(){
		Time.timeScale = 0;
		
		GUI.Label(new Rect((levelClearWidth / 2) - 150, 5, /*width*/300, 20), "Congratulations!", headerTextStyle);
		GUI.Label(new Rect((levelClearWidth / 2) - 150, 50, /*width*/300, 20), "And thanks for playing!", clickToContinueTextStyle);
		
		GUI.Label(new Rect((levelClearWidth / 2) - 150, 120, /*width*/300, 20), "You've beaten all the levels!", clickToContinueTextStyle);
		GUI.Label(new Rect((levelClearWidth / 2) - 150, 160, /*width*/300, 20), " Feel free to replay prevoius levels and increase your high score!", clickToContinueTextStyle);
		// GUI.Button returns true on the pass in which it is clicked. Unlike the normal path, this
		// sets autoShowLevelSelect to false and leaves returningToMainMenu untouched before
		// loading the menu.
		if (GUI.Button(new Rect((levelClearWidth / 2) - 40, levelClearHeight - 40, 80, 30), "Main Menu")) {
			needToShowCongratulationsScreen = false;
			(GameObject.Find("RememberScript").GetComponent("RememberScript") as RememberScript).autoShowLevelSelect = false;
			Application.LoadLevel("MainMenu");
		}

	}
}
