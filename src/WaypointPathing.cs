/*
 * Runs the level's opening camera fly-through along numbered waypoints, then hands control to the
 * player. On the first Update it collects and orders the waypoints, hides the launch HUD and aims
 * the camera at the picnic-table target. Each later frame, PerformWaypointPath moves the camera
 * toward waypoint j until the last one is reached or Space skips ahead. Finishing restores the
 * HUD, goal message and cannon angle text, plays a voice clip and clears checkToRunCameraPathing.
 * CamControls and HUD_Target read that flag to block input and hide the marker during the
 * fly-through.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class WaypointPathing : MonoBehaviour {

	/// <summary>
	/// True while the fly-through runs, and Update stops calling PerformWaypointPath once it
	/// clears.
	/// </summary>
	public bool checkToRunCameraPathing;
	public bool gatherWaypointInfo;
    
    
	public object waypoint;
	public object playerCam;
	public object playerCamScript;
    
	public Vector3 playerCamOriginalPos;
    
	public object picnicTableLookAtTarget;
    
    
	/// <summary>
	/// Set while the camera is still travelling toward the current waypoint, and cleared on
	/// arrival.
	/// </summary>
	public bool isLerping = false;
	public float lerpingIsFinisedTime;
    
    
	public object GUI_PowerUpWindow;
	public object GUI_LaunchPowerBar;
	public object GUI_LaunchPowerBarText;
	public object GUI_LaunchPowerBar_Fill;
    
	public object GUI_ActivePowerUp;
	public object GUI_Background; 
	public object GUI_PowerUp1;
	public object GUI_PowerUp2;
    
	public object displayGoalMessageScript;
    
	public object GUI_AnglePowerBar;
	public object GUI_AnglePowerBarText;
	public object GUI_AnglePowerBar_Fill;
    
    
	public int cameraSpeed;
	/// <summary>
	/// Index of the current waypoint in waypointList, stored boxed as object and cast to int at
	/// each use.
	/// </summary>
	public object j;
	public float timeElapsedBeforePlay;
    
	/// <summary>
	/// initialWaypointList only supplies the count of tagged waypoints, while waypointList holds
	/// them in numeric order.
	/// </summary>
	public Array initialWaypointList = new Array();
	public Array waypointList = new Array();
    
	public object cannonScript;
	public object cannon;
	public object cannonPivot;
	public object cannonSparks;
	public object cannonAngleText;
    
	public object antReadyToLaunchSoundObj;
	public object antBlastOffSoundObj;
	public object antFireInTheHoleObj;
	public object cannonSparksSound;
    
	public object playRandomSound;
    
	public GUIStyle textStyle;
    
 
	public virtual void  Start (){
		this.checkToRunCameraPathing = true;
		this.gatherWaypointInfo = true;
        
		this.isLerping = false;
        
		j = 0;
         
		this.waypoint = GameObject.Find("Waypoint");
		this.playerCam = GameObject.Find("PlayerCam");
		this.playerCamScript = GameObject.Find("PlayerCam").GetComponent("CamLookAt");
		this.picnicTableLookAtTarget = GameObject.Find("PicnicTableLookAtTarget");
		this.playerCamOriginalPos = ((GameObject)this.playerCam).transform.position;
         
		this.GUI_PowerUpWindow = GameObject.Find("MAIN").GetComponent("GUI_PowerUpSelection");
		this.GUI_LaunchPowerBar = GameObject.Find("GUI_LaunchPowerBar").guiTexture;
		this.GUI_LaunchPowerBarText = GameObject.Find("GUI_LaunchPowerBar").guiText;
		this.GUI_LaunchPowerBar_Fill = GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture;
		this.GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").guiTexture;
		this.GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2").guiTexture;
		this.displayGoalMessageScript = GameObject.Find("MAIN").GetComponent("DisplayGoalMessage");
         
         
		this.GUI_AnglePowerBar = GameObject.Find("GUI_AnglePowerBar").guiTexture;
		this.GUI_AnglePowerBarText = GameObject.Find("GUI_AnglePowerBar").guiText;
		this.GUI_AnglePowerBar_Fill = GameObject.Find("GUI_AnglePowerBar_Fill").guiTexture;
         
		// Overwritten with Time.time when control passes to the player.
		this.timeElapsedBeforePlay = Time.timeSinceLevelLoad;
		this.cameraSpeed = 375;
         
		this.cannonScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.cannon = GameObject.Find("CannonBase");
		this.cannonPivot = GameObject.Find("CannonPivot");
		this.cannonSparks = GameObject.Find("CannonSparks");
		this.cannonAngleText = GameObject.Find("CannonAngleText");
         
		this.antReadyToLaunchSoundObj =  GameObject.Find("Sound_Ant_readyToLaunch");
		this.antBlastOffSoundObj =  GameObject.Find("Sound_Ant_blastoff");
		this.antFireInTheHoleObj =  GameObject.Find("Sound_Ant_fireInTheHole");
		this.cannonSparksSound = GameObject.Find("Sound_Cannon_Sparks");
        
		// Picked once in Start, so every finish path in this level plays the same clip.
		this.playRandomSound = Random.Range(1,4); //only goes up to 3
		
        
	}
    
	public virtual void  Update (){
        
		// Clearing the flag at the end of this block stops DetermineWaypointOrder from pushing the
		// waypoints a second time.
		if(this.gatherWaypointInfo){
			this.GatherWaypoints();
			this.DetermineWaypointOrder();
            
			((GUI_PowerUpSelection)this.GUI_PowerUpWindow).shouldWindowShow = false;
			((GUITexture)this.GUI_LaunchPowerBar).enabled = false;
			((GUIText)this.GUI_LaunchPowerBarText).enabled = false;
			((GUITexture)this.GUI_LaunchPowerBar_Fill).enabled = false;
			((GUITexture)this.GUI_PowerUp1).enabled = false;
			((GUITexture)this.GUI_PowerUp2).enabled = false;
                
			((GUITexture)this.GUI_AnglePowerBar).enabled = false;
			((GUIText)this.GUI_AnglePowerBarText).enabled = false;
			((GUITexture)this.GUI_AnglePowerBar_Fill).enabled = false;
            
			((CamLookAt)this.playerCamScript).lookTarget = ((GameObject)this.picnicTableLookAtTarget).transform;
             
             
             
			this.gatherWaypointInfo = false;
                
		}

		// Because gatherWaypointInfo is already false by this point, pathing starts on the same
		// frame the waypoints are gathered.
		if(this.checkToRunCameraPathing && this.gatherWaypointInfo == false){
			this.PerformWaypointPath();
		}
	}
    
	public virtual void  GatherWaypoints (){
		this.initialWaypointList = GameObject.FindGameObjectsWithTag("Waypoint");
	}
    
	public virtual void  DetermineWaypointOrder (){
        
		// Order comes from names, not the tag search. With three tagged waypoints the list becomes
		// Waypoint1, Waypoint2, Waypoint3, so the names must run from 1 without gaps. The list is
		// appended to, not cleared.
		for(int i = 0; i < this.initialWaypointList.length; i++){
         
			this.waypointList.Push(GameObject.Find("Waypoint" + (i+1)));
		}
	}
    
	public virtual void  PerformWaypointPath (){
      
		// Skipping jumps j to the last waypoint, puts the camera there directly and performs the
		// player handoff. The final-leg check below then sees a distance of 0 and runs its arrival
		// branch in this same call, which also starts the sparks.
		if(Input.GetKey (KeyCode.Space) ){
			this.j = this.waypointList.length-1;
            
			((CamLookAt)this.playerCamScript).detectCollision = true;
            
			((GameObject)this.playerCam).transform.position = ((GameObject)this.waypointList[(int)this.j]).transform.position;
			((CamLookAt)this.playerCamScript).lookTarget = GameObject.Find("DefaultCamPosition").transform;
			this.isLerping = false;
			this.checkToRunCameraPathing = false;
			((DisplayGoalMessage)this.displayGoalMessageScript).shouldGoalWindowShow = true;
            
			((GUI_PowerUpSelection)this.GUI_PowerUpWindow).shouldWindowShow = true;
			((GUITexture)this.GUI_LaunchPowerBar).enabled = true;
			((GUIText)this.GUI_LaunchPowerBarText).enabled = true;
			((GUITexture)this.GUI_LaunchPowerBar_Fill).enabled = true;
			((GUITexture)this.GUI_PowerUp1).enabled = true;
			((GUITexture)this.GUI_PowerUp2).enabled = true;
                
			((GUITexture)this.GUI_AnglePowerBar).enabled = true;
			((GUIText)this.GUI_AnglePowerBarText).enabled = true;
			((GUITexture)this.GUI_AnglePowerBar_Fill).enabled = true;
                
			((GameObject)this.cannonAngleText).guiText.enabled = true;
                      
			this.timeElapsedBeforePlay = Time.time;
           
			if((int)this.playRandomSound == 1)
				((GameObject)this.antReadyToLaunchSoundObj).audio.Play();
			else if ((int)this.playRandomSound == 2)
				((GameObject)this.antBlastOffSoundObj).audio.Play();
			else if((int)this.playRandomSound == 3)
				((GameObject)this.antFireInTheHoleObj).audio.Play();
                
             
		}
        
		// The last leg eases in. Lerp with t of deltaTime times 4 covers about 6.7 percent of the
		// remaining distance per frame at 60 fps, until within 0.01.
		if((int)this.j == this.waypointList.length-1){ 
            
			if(Vector3.Distance(((GameObject)this.playerCam).transform.position, ((GameObject)this.waypointList[(int)this.j]).transform.position) > 0.01f){  
				Vector3 transitionPos = Vector3.Lerp (((GameObject)this.playerCam).transform.position, ((GameObject)this.waypointList[(int)this.j]).transform.position,  Time.deltaTime*4 );
				((GameObject)this.playerCam).transform.position = transitionPos;
                
				// This moves the current lookTarget transform itself toward DefaultCamPosition,
				// not just the camera's aim.
				Vector3 transitionLookTargetPos = Vector3.Lerp (((CamLookAt)this.playerCamScript).lookTarget.transform.position, GameObject.Find("DefaultCamPosition").transform.position,  Time.deltaTime*4 );
				((CamLookAt)this.playerCamScript).lookTarget.transform.position = transitionLookTargetPos;
                
				this.isLerping = true;
            
                
			}
         
			else{
                
				((GameObject)this.playerCam).transform.position = ((GameObject)this.waypointList[(int)this.j]).transform.position;
				((CamLookAt)this.playerCamScript).lookTarget = GameObject.Find("DefaultCamPosition").transform;
				// Arrival snaps the camera and look target exactly, then ends pathing. Since
				// checkToRunCameraPathing clears, Update does not reach this branch again.
				this.isLerping = false;
				this.checkToRunCameraPathing = false;
				((DisplayGoalMessage)this.displayGoalMessageScript).shouldGoalWindowShow = true;
                
				((GUI_PowerUpSelection)this.GUI_PowerUpWindow).shouldWindowShow = true;
				((GUITexture)this.GUI_LaunchPowerBar).enabled = true;
				((GUIText)this.GUI_LaunchPowerBarText).enabled = true;
				((GUITexture)this.GUI_LaunchPowerBar_Fill).enabled = true;
				((GUITexture)this.GUI_PowerUp1).enabled = true;
				((GUITexture)this.GUI_PowerUp2).enabled = true;
                
				((GUITexture)this.GUI_AnglePowerBar).enabled = true;
				((GUIText)this.GUI_AnglePowerBarText).enabled = true;
				((GUITexture)this.GUI_AnglePowerBar_Fill).enabled = true;
                
				((GameObject)this.cannonAngleText).guiText.enabled = true;
                
				((GameObject)this.cannonSparks).particleEmitter.emit = true;
				((GameObject)this.cannonSparksSound).audio.Play();
                
				this.timeElapsedBeforePlay = Time.time;
                
				if((int)this.playRandomSound == 1)
					((GameObject)this.antReadyToLaunchSoundObj).audio.Play();
				else if ((int)this.playRandomSound == 2)
					((GameObject)this.antBlastOffSoundObj).audio.Play();
				else if((int)this.playRandomSound == 3)
					((GameObject)this.antFireInTheHoleObj).audio.Play();
			}
             
          
		}
        
		else{    
            
            
			// Middle legs move at constant speed: a cameraSpeed of 375 is about 6.25 units per
			// frame at 60 fps. MoveTowards does not overshoot the waypoint.
			if(Vector3.Distance(((GameObject)this.playerCam).transform.position, ((GameObject)this.waypointList[(int)this.j]).transform.position) > 1.0f){
                
				Vector3 transitionPos = Vector3.MoveTowards (((GameObject)this.playerCam).transform.position, ((GameObject)this.waypointList[(int)this.j]).transform.position,  Time.deltaTime*this.cameraSpeed );
				((GameObject)this.playerCam).transform.position = transitionPos;
				this.isLerping = true;
                 
                
			}
            
			else{
                
				// Within 1 unit, j advances on a frame with no movement, and the next frame heads
				// for the following waypoint.
				this.isLerping = false;
				this.j = (int)this.j + 1;
                
			}
              
            
		}
        
	}
    
	/// <summary>
	/// The hint sits centred in a 300-pixel box along the bottom 20 pixels of the screen while
	/// pathing runs.
	/// </summary>
	public virtual void  OnGUI (){
		if(this.checkToRunCameraPathing){
			GUI.Label (new Rect (Screen.width/2 - 150, Screen.height-20, 300, 20), "Press Space to skip", this.textStyle);    
		}
	}
    
}
