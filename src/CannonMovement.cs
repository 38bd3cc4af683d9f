/*
 * Drives a player-aimed cannon: it loads a projectile from a prefab, lets keyboard input turn the
 * base and tilt the pivot within limits, builds launch power while Space is held, and fires when
 * Space is released. Start looks up every scene object and GUI component by name, computes the
 * rotation limits and calls Reload for the first shot. Update handles aiming, power and firing,
 * applies the limits, keeps the loaded projectile at the barrel and calls ReturnCameraToCannon
 * while lerpCamBackToCannon is set. Fire and Reload flip objectIsLoaded, which gates aiming, the R
 * key and reloading. They also pass the chosen power-up names from one shot to the next through
 * the selection GUI script.
 */
using UnityEngine;

[System.Serializable]
public class CannonMovement : MonoBehaviour
{
	// cannon
	public GameObject cannon;
	public GameObject cannonPivot;
	public GameObject cannonBarrel;
	public GameObject cannonSparks;
	public GameObject cannonAngleText;
	
	// object to fire
	public GameObject objectFiringPos;
	public object playerMovement;
	public object getFiringObject;
	public dynamic displayAntCountScript;
	public dynamic levelClearScreenScript;
	public dynamic HudTargetMarkerText;
	
	// camera
	public dynamic playerCam;
	public dynamic CamPivotPoint;
	public dynamic CamLookAtScript;
	/// <summary>
	/// Reload sets this and ReturnCameraToCannon clears it once the camera arrives; while it is
	/// set, Update keeps moving the camera and skips both the tips and the firing sequence.
	/// </summary>
	public bool lerpCamBackToCannon = false;
	public dynamic waypointScript;
	
	// power ups
	public GameObject objectToFirePrefab;
	public dynamic PowerUpManagerScript;
	public object PowerUpJetPack;
	public object PowerUpTimeSlow;
	public object PowerUpParachute;
	public object PowerUpWings;
	public object PowerUpTeleport;
	
	// GUI Scripts
	public dynamic GUI_PowerUp1;
	public dynamic GUI_PowerUp2;
	public dynamic GUI_PowerUpSelectionScript;
	public dynamic GUI_PowerBar1_Red;
	public dynamic GUI_PowerBar2_Red;
	
	// GUI power bar
	public dynamic GUI_LaunchPowerBar;
	public dynamic GUI_LaunchPowerBarText;
	public dynamic GUI_LaunchPowerBar_Fill;
	public dynamic GUI_LaunchPowerBar_FillScript;
	public dynamic EscapeWindowScript;
	public dynamic GUI_LaunchPowerBar_NumberScript;
	public dynamic GUI_RedX1_Script;
	public dynamic GUI_RedX2_Script;
	public dynamic GUI_NumberUses1Script;
	public dynamic GUI_NumberUses2Script;
	public dynamic tipsGUIScript;
	
	// GUI angle bar
	public dynamic GUI_AnglePowerBar;
	public dynamic GUI_AnglePowerBarText;
	public dynamic GUI_AnglePowerBar_Fill;
	public dynamic GUI_AnglePowerBar_FillScript;
	public dynamic GUI_AnglePowerBar_NumberScript;
	
	// rotational clamps
	public float clampLeft;
	/// <summary>
	/// Limits in degrees: yaw lies between clampLeft and clampRight, pitch between clampUp and
	/// clampDown. Start sets them and the first Update wraps them into the 0–360 range.
	/// </summary>
	public float clampRight;
	public float clampUp;
	public float clampDown;
	
	// direction of cannon firing
	public Vector3 cannonDirection;
	public object launchDirection;
	
	// object to fire
	public GameObject objectToFire;
	public GameObject firedObject;
	/// <summary>
	/// True from Reload until Fire. It gates aiming and firing, makes Reload do nothing, and keeps
	/// the projectile pinned to the firing position.
	/// </summary>
	public bool objectIsLoaded = false;
	public object startingXVelocity;
	public object initialYVelocity;
	public object initialXRotation;
	public bool readyToLerp = false;
	public bool needToSetClamps = false;
	
	// power launch
	public float powerLaunch;
	/// <summary>
	/// Time.time at which the current power cycle began; the power curve is measured from it.
	/// </summary>
	public float storeTime;
	public bool isBuildingPower = false;
	public bool isPowerIncreasing = true;
	
	// currently on level one?
	public int ourZone;
	public int ourLevel;
	/// <summary>
	/// When true, the second power-up slot is in use: Reload resets it, and Fire and Reload
	/// remember and restore its selection.
	/// </summary>
	public bool notOnLevelOne = false;
	
	// sounds
	public dynamic cannonFireSoundObj;
	public dynamic windSoundObj;
	public dynamic antBlastOffSoundObj;
	public dynamic antReadyToLaunchSoundObj;
	public dynamic antFireInTheHoleObj;
	public dynamic cannonSparksSound;
	
	public object relative;
	public object antRelativeVelocity;
	
	
	public virtual void Start()
	{
		// sounds
		cannonFireSoundObj = GameObject.Find("Sound_Cannon_Fire");
		windSoundObj = GameObject.Find("Sound_Ant_wind");
		antBlastOffSoundObj = GameObject.Find("Sound_Ant_blastoff");
		antReadyToLaunchSoundObj = GameObject.Find("Sound_Ant_readyToLaunch");
		antFireInTheHoleObj = GameObject.Find("Sound_Ant_fireInTheHole");
		cannonSparksSound = GameObject.Find("Sound_Cannon_Sparks");
		
		// cannon
		cannon = GameObject.Find("CannonBase");
		cannonPivot = GameObject.Find("CannonPivot");
		cannonBarrel = GameObject.Find("CannonBarrel");
		cannonSparks = GameObject.Find("CannonSparks");
		cannonAngleText = GameObject.Find("CannonAngleText");
		
		// object to fire
		objectFiringPos = GameObject.Find("ObjectFiringPos");
		getFiringObject = GameObject.Find("ObjectFiringPos").GetComponent("GetFiringObject");
		displayAntCountScript = GameObject.Find("MAIN").GetComponent("DisplayAntCount");
		levelClearScreenScript = GameObject.Find("MAIN").GetComponent("LevelClearScreen");
		HudTargetMarkerText = GameObject.Find("HudTargetMarkerText").guiText;
		
		// camera
		playerCam = GameObject.Find("PlayerCam");
		CamPivotPoint = GameObject.Find("CamPivotPoint").GetComponent("CamControls");
		CamLookAtScript = GameObject.Find("CamPivotPoint").GetComponentInChildren(typeof(CamLookAt));
		waypointScript = playerCam.GetComponentInChildren(typeof(WaypointPathing));
		
		// power ups
		PowerUpManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		
		// GUI Scripts
		GUI_PowerUpSelectionScript = GameObject.Find("MAIN").GetComponent("GUI_PowerUpSelection");
		
		// GUI power bar
		GUI_LaunchPowerBar = GameObject.Find("GUI_LaunchPowerBar").guiTexture;
		GUI_LaunchPowerBarText = GameObject.Find("GUI_LaunchPowerBar").guiText;
		GUI_LaunchPowerBar_Fill = GameObject.Find("GUI_LaunchPowerBar_Fill").guiTexture;
		GUI_LaunchPowerBar_FillScript = GameObject.Find("GUI_LaunchPowerBar_Fill").GetComponent("GUI_LaunchPowerBar_Fill");
		EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		GUI_LaunchPowerBar_NumberScript = GameObject.Find("GUI_LaunchPowerBar_Number").GetComponent("GUI_LaunchPowerBar_Number");
		tipsGUIScript = GameObject.Find("MAIN").GetComponent("TipsGUI");
		
		// GUI angle bar
		GUI_AnglePowerBar = GameObject.Find("GUI_AnglePowerBar").guiTexture;
		GUI_AnglePowerBarText = GameObject.Find("GUI_AnglePowerBar").guiText;
		GUI_AnglePowerBar_Fill = GameObject.Find("GUI_AnglePowerBar_Fill").guiTexture;
		GUI_AnglePowerBar_FillScript = GameObject.Find("GUI_AnglePowerBar_Fill").GetComponent("GUI_AnglePowerBar_Fill");
		GUI_AnglePowerBar_NumberScript = GameObject.Find("GUI_AnglePowerBar_Number").GetComponent("GUI_AnglePowerBar_Number");
		
		
		// obtain scripts & texture for GUIs
		GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		GUI_PowerBar1_Red = GameObject.Find("GUI_PowerBar1_Red").guiTexture;
		GUI_RedX1_Script = GameObject.Find("GUI_RedX1").GetComponent("GUI_RedX1");
		GUI_NumberUses1Script = GameObject.Find("GUI_NumberUses1").GetComponent("GUI_NumberUses1");
		
		GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		GUI_PowerBar2_Red = GameObject.Find("GUI_PowerBar2_Red").guiTexture;
		GUI_RedX2_Script = GameObject.Find("GUI_RedX2").GetComponent("GUI_RedX2");
		GUI_NumberUses2Script = GameObject.Find("GUI_NumberUses2").GetComponent("GUI_NumberUses2");
		
		
		// set rotational clamps in relation to the cannon's transform
		clampLeft = cannon.transform.eulerAngles.y - 30;
		clampRight = cannon.transform.eulerAngles.y + 30;
		
		clampUp = cannonPivot.transform.eulerAngles.x - 30;
		clampDown = cannonPivot.transform.eulerAngles.x + 45;
		
		// determine if our current level is the first level
		if(GameObject.Find("RememberScript") != null) {
			ourZone = ((int)(((dynamic)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentZone));
			ourLevel = ((int)(((dynamic)GameObject.Find("RememberScript").GetComponent("RememberScript")).ourCurrentLevel));
		} else {
			ourZone = 0;
			ourLevel = 0;
		}
		
		// True for zone 2 or higher, for zone 1 from level 2 on, and for the 0/0 default. Every
		// other pair, including zone 1 level 1, gives false.
		if(ourZone >= 2 || (ourZone >= 1 && ourLevel >= 2) || (ourZone == 0 && ourLevel == 0)) {
			notOnLevelOne = true;
		} else {
			notOnLevelOne = false;
		}
		
		// Clearing the flag first lets Reload pass its guard and spawn the first projectile;
		// needToSetClamps defers the clamp wrapping to the first Update.
		objectIsLoaded = false;
		Reload();
		lerpCamBackToCannon = false;
		
		needToSetClamps = true;
	}
	
	public virtual void Update()
	{
		// set the clamps for mouse control
		if(needToSetClamps) {
			// Each limit is wrapped once into the 0–360 range that eulerAngles reports, so the
			// comparisons below line up: -20 becomes 340 and 380 becomes 20.
			if(clampLeft >= 0) {
			} else {
				clampLeft = 360 - Mathf.Abs(clampLeft);
			}
			
			if(clampLeft <= 360) {
			} else {
				clampLeft = 0 + (clampLeft - 360);
			}
			
			
			if(clampRight >= 0) {
			} else {
				clampRight = 360 - Mathf.Abs(clampRight);
			}
			
			if(clampRight <= 360) {
			} else {
				clampRight = 0 + (clampRight - 360);
			}
			
			
			if(clampUp >= 0) {
			} else {
				clampUp = 360 - Mathf.Abs(clampUp);
			}
			
			if(clampUp <= 360) {
			} else {
				clampUp = 0 + (clampUp - 360);
			}
			
			
			if(clampDown >= 0) {
			} else {
				clampDown = 360 - Mathf.Abs(clampDown);
			}
			
			if(clampDown <= 360) {
			} else {
				clampDown = 0 + (clampDown - 360);
			}
			
			needToSetClamps = false;
		}
		
		
		// control cannon rotation
		if(objectIsLoaded == true && EscapeWindowScript.disableControls == false && waypointScript.checkToRunCameraPathing == false) {
			if(Input.GetKey(KeyCode.A))
			{
				// A and D turn the base about its local z axis, and W and S tilt the pivot about
				// its local x axis, at 45 degrees per second whatever the frame rate. The angle
				// bar's texture and number are updated to match.
				cannon.transform.Rotate(0, 0, -45 * Time.deltaTime, Space.Self);
			}
			
			if(Input.GetKey(KeyCode.D))
			{
				cannon.transform.Rotate(0, 0, 45 * Time.deltaTime, Space.Self);
			}
			
			if(Input.GetKey(KeyCode.W))
			{
				cannonPivot.transform.Rotate(45 * Time.deltaTime, 0, 0, Space.Self);
				
				GUI_AnglePowerBar_FillScript.ModifyTextureDown();
			}
			
			if(Input.GetKey(KeyCode.S))
			{
				cannonPivot.transform.Rotate(-45 * Time.deltaTime, 0, 0, Space.Self);
				
				GUI_AnglePowerBar_FillScript.ModifyTextureUp();
			}
			
			GUI_AnglePowerBar_NumberScript.ModifyText();
			
			if(!lerpCamBackToCannon) {
				// ---- DISPLAYS PU MESSAGE IF NO PU SELECTED ------- //
				if(ourZone == 1 && ourLevel == 1) {
					if(PowerUpManagerScript.powerUp1 == null) {
						tipsGUIScript.showTip_PowerUp = true;
						tipsGUIScript.showTip_Cannon = false;
						tipsGUIScript.showTip_LaunchBar = false;
					} else {
						tipsGUIScript.showTip_PowerUp = false;
						tipsGUIScript.showTip_Cannon = true;
						tipsGUIScript.showTip_LaunchBar = true;
					}
				} else if(PowerUpManagerScript.powerUp1 == null || PowerUpManagerScript.powerUp2 == null) {
					tipsGUIScript.showTip_PowerUp = true;
					tipsGUIScript.showTip_Cannon = false;
					tipsGUIScript.showTip_LaunchBar = false;
				} else {
					tipsGUIScript.showTip_PowerUp = false;
					tipsGUIScript.showTip_Cannon = true;
					tipsGUIScript.showTip_LaunchBar = true;
				}
				
				// ---------------- CANNON POWER AND FIRING SEQUENCE ---------------------- //
				if(CamLookAtScript.lookTarget == GameObject.Find("DefaultCamPosition").transform && lerpCamBackToCannon == false && PowerUpManagerScript.powerUp1 != null && ourZone == 1 && ourLevel == 1 || CamLookAtScript.lookTarget == GameObject.Find("DefaultCamPosition").transform && lerpCamBackToCannon == false && PowerUpManagerScript.powerUp1 != null && PowerUpManagerScript.powerUp2 != null) {
					// Pressing Space starts a new power cycle. GetKey is also true in that frame,
					// but it sees isBuildingPower already set and does not reset storeTime a
					// second time.
					if(Input.GetKeyDown(KeyCode.Space))
					{
						storeTime = Time.time;
						isPowerIncreasing = true;
						isBuildingPower = true;
					}
					
					if(Input.GetKey(KeyCode.Space))
					{
						// Starts a cycle when Space is held without a key-down seen in this block,
						// such as Space held before the firing condition became true.
						if(isBuildingPower == false) {
							storeTime = Time.time;
							isBuildingPower = true;
							isPowerIncreasing = true;
						}
						
						// Power follows |sin t|, where t is the seconds since storeTime. It rises
						// from 0 to 1 at π/2 seconds and falls back to 0 at π; after 0.5 s it is
						// about 0.48, after 1.57 s about 1.
						powerLaunch = Mathf.Abs(Mathf.Sin(Time.time - storeTime));
						
						GUI_LaunchPowerBar_FillScript.ModifyTexture();
						GUI_LaunchPowerBar_NumberScript.ModifyText();
						
						
						// isPowerIncreasing turns false once past the peak and true again at π,
						// where storeTime restarts so the elapsed time stays within one half-wave.
						if(Time.time - storeTime >= Mathf.PI / 2) {
							isPowerIncreasing = false;
						}
						
						if(Time.time - storeTime >= Mathf.PI) {
							isPowerIncreasing = true;
							storeTime = Time.time;
						}
						
						
					}
					
					// Releasing Space fires with whatever power was computed in the last frame
					// Space was held.
					if(Input.GetKeyUp(KeyCode.Space))
					{
						Fire();
					}
				}
			}
		} else if(Input.GetKeyDown("r") && EscapeWindowScript.disableControls == false) {
			Reload();
		}
		
		// clamp cannon rotations
		if(cannon.transform.eulerAngles.y <= clampLeft) {
			if(cannon.transform.eulerAngles.y <= clampLeft - 30) {
				
			} else {
				cannon.transform.eulerAngles = new Vector3(cannon.transform.eulerAngles.x, clampLeft + 0.1f, cannon.transform.eulerAngles.z);
			}
		} else {
			
		}
		
		if(cannon.transform.eulerAngles.y >= clampRight) {
			if(cannon.transform.eulerAngles.y >= clampRight + 30) {
				
			} else {
				cannon.transform.eulerAngles = new Vector3(cannon.transform.eulerAngles.x, clampRight - 0.1f, cannon.transform.eulerAngles.z);
			}
		} else {
			
		}
		
		
		// Pitch uses the same snapping, applied to the pivot's x angle with clampUp and clampDown.
		if(cannonPivot.transform.eulerAngles.x <= clampUp) {
			if(cannonPivot.transform.eulerAngles.x <= clampUp - 30) {
				
			} else {
				cannonPivot.transform.eulerAngles = new Vector3(clampUp + 0.1f, cannonPivot.transform.eulerAngles.y, cannonPivot.transform.eulerAngles.z);
			}
		} else {
			
		}
		
		
		if(cannonPivot.transform.eulerAngles.x >= clampDown) {
			if(cannonPivot.transform.eulerAngles.x >= clampDown + 30) {
				
			} else {
				cannonPivot.transform.eulerAngles = new Vector3(clampDown - 0.1f, cannonPivot.transform.eulerAngles.y, cannonPivot.transform.eulerAngles.z);
			}
		} else {
			
		}
		
		
		
		
		// make object to fire follow the cannon barrel
		if(objectIsLoaded == true && objectToFire != null) {
			objectToFire.transform.position = objectFiringPos.transform.position;
			objectToFire.transform.rotation = objectFiringPos.transform.rotation;
		}
		
		// return the camera to the cannon after object is fired
		if(lerpCamBackToCannon == true) {
			ReturnCameraToCannon();
		}
		
	}
	
	// function called when firing the object
	public virtual void Fire()
	{
		// play fire sound
		cannonFireSoundObj.audio.Play();
		// Firing hides the angle readout and stops the sparks and their sound;
		// ReturnCameraToCannon turns them back on.
		cannonAngleText.guiText.enabled = false;
		
		// update object count
		displayAntCountScript.antCount += 1;
		
		// stop storing the time
		isBuildingPower = false;
		
		// disable cannon sparks
		cannonSparks.particleEmitter.emit = false;
		cannonSparksSound.audio.Stop();
		// Clearing objectIsLoaded stops the per-frame pinning in Update, so the projectile moves
		// freely under the force below, and it lets Reload run again.
		objectIsLoaded = false;
		
		// direction of the firing cannon
		cannonDirection = cannonBarrel.transform.up;
		launchDirection = objectFiringPos;
		
		// auto camera controls
		CamLookAtScript.detectCollision = false;
		// Camera collision detection is switched off and both camera scripts follow the projectile
		// until ReturnCameraToCannon restores them.
		CamPivotPoint.anchorPosition = objectToFire.transform;
		CamLookAtScript.lookTarget = objectToFire.transform;
		
		// apply firing velocity
		objectToFire.rigidbody.useGravity = true;
		// The force is the barrel's normalized up axis scaled by 15000 times the launch power,
		// using the default force mode; at a power of 0.5 its magnitude is 7500.
		objectToFire.rigidbody.AddForce(cannonDirection.normalized * 15000 * powerLaunch);
		
		// reference fired object
		firedObject = objectToFire;
		
		// set initial x rotation
		initialXRotation = firedObject.transform.eulerAngles.y;
		
		// initial gliding direction
		((dynamic)firedObject.GetComponent("PlayerMovementControls")).initialAntRotation = (float)initialXRotation;
		
		// lerp toward gliding rotation
		readyToLerp = true;
		
		// play wings animation
		firedObject.animation.CrossFade("wings");
		
		// hide GUI elements
		PowerUpManagerScript.UpdateObjectToFire();
		GUI_PowerUp1.SaveColoredTexture();
		
		GUI_PowerUpSelectionScript.shouldWindowShow = false;
		// Storing the chosen power-up's name lets Reload select the child with the same name on
		// the next projectile.
		GUI_PowerUpSelectionScript.rememberPowerUp1 = PowerUpManagerScript.powerUp1.name.ToString();
		
		if(notOnLevelOne) {
			GUI_PowerUp2.SaveColoredTexture();
			
			// Whenever notOnLevelOne is true the level is not zone 1 level 1, so the firing
			// condition already required powerUp2 to be set.
			GUI_PowerUpSelectionScript.rememberPowerUp2 = PowerUpManagerScript.powerUp2.name.ToString();
		}
		
		// Both bars are hidden and reset; Reload shows them again unless a camera path is running.
		GUI_LaunchPowerBar.enabled = false;
		GUI_LaunchPowerBarText.enabled = false;
		GUI_LaunchPowerBar_Fill.enabled = false;
		GUI_LaunchPowerBar_FillScript.InitializeTransparencyOnTexture();
		GUI_LaunchPowerBar_NumberScript.ClearText();
		
		GUI_AnglePowerBar.enabled = false;
		GUI_AnglePowerBarText.enabled = false;
		GUI_AnglePowerBar_Fill.enabled = false;
		GUI_AnglePowerBar_NumberScript.ClearText();
		
		// Power is zeroed so the next shot starts from an empty bar.
		powerLaunch = 0;
		isPowerIncreasing = false;
		
		// The tips switch from aiming to controlling the fired projectile; Reload turns the last
		// two off again.
		tipsGUIScript.showTip_Cannon = false;
		tipsGUIScript.showTip_LaunchBar = false;
		tipsGUIScript.showTip_AntControl = true;
		tipsGUIScript.showTip_UsePowerUp = true;
	}
	
	// function for reloading
	public virtual void Reload()
	{
		// Guards: no second projectile while one is loaded, and none while the level-clear or
		// congratulations screen is due.
		if(objectIsLoaded == true) {
			return;
		}
		
		if(levelClearScreenScript.shouldShowLevelClearScreen == true || levelClearScreenScript.needToShowCongratulationsScreen == true) {
			return;
		}
		
		// Any other time scale is put back to normal speed, and the physics step is reset to 0.02
		// s to match.
		if(Time.timeScale != 1.0f) {
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		
		readyToLerp = false;
		
		// instantiate new object (as prefab)
		objectToFire = (GameObject)Instantiate(objectToFirePrefab, objectFiringPos.transform.position, objectFiringPos.transform.rotation);
		
		// stop wind sound
		if(windSoundObj.audio.isPlaying) {
			windSoundObj.audio.Stop();
		}
		
		// play cowering animation on object to fire
		objectToFire.animation.CrossFade("cower");
		
		
		
		// find power up GameObjects in the scene
		playerMovement = objectToFire.GetComponent("PlayerMovementControls");
		// Power-up children are looked up by name on the new projectile; Transform.Find returns
		// null for any name the prefab lacks.
		PowerUpJetPack = objectToFire.transform.Find("Jetpack");
		PowerUpTimeSlow = objectToFire.transform.Find("TimeSlow");
		PowerUpParachute = objectToFire.transform.Find("Parachute");
		PowerUpWings = objectToFire.transform.Find("Wings");
		PowerUpTeleport = objectToFire.transform.Find("Teleport");
		
		// update GUI elements
		tipsGUIScript.showTip_AntControl = false;
		tipsGUIScript.showTip_UsePowerUp = false;
		GUI_PowerUpSelectionScript.shouldWindowShow = true;
		GUI_NumberUses1Script.UpdateObjectToFire();
		
		GUI_PowerUp1.isActive = true;
		
		// Rect is a struct, so the inset is copied, its width zeroed and written back to empty
		// slot 1's red bar.
		Rect powerBar1Inset = GUI_PowerBar1_Red.pixelInset;
		powerBar1Inset.width = 0;
		GUI_PowerBar1_Red.pixelInset = powerBar1Inset;
		GUI_RedX1_Script.HideX();
		
		if(notOnLevelOne) {
			GUI_NumberUses2Script.UpdateObjectToFire();
			
			// Slot 2 is reset too but left inactive, while slot 1 starts active.
			GUI_PowerUp2.isActive = false;
			
			Rect powerBar2Inset = GUI_PowerBar2_Red.pixelInset;
			powerBar2Inset.width = 0;
			GUI_PowerBar2_Red.pixelInset = powerBar2Inset;
			GUI_RedX2_Script.HideX();
		}
		
		// The bars are shown only when no camera path is running, which matches Update blocking
		// aiming during a path.
		if(waypointScript.checkToRunCameraPathing == false) {
			GUI_LaunchPowerBar.enabled = true;
			GUI_LaunchPowerBarText.enabled = true;
			GUI_LaunchPowerBar_Fill.enabled = true;
			
			GUI_AnglePowerBar.enabled = true;
			GUI_AnglePowerBarText.enabled = true;
			GUI_AnglePowerBar_Fill.enabled = true;
		}
		
		// allow raycasting control of the object to fire
		objectIsLoaded = true;
		
		// make sure objec tto fire isn't up at start
		objectToFire.rigidbody.useGravity = false;
		
		// Starting the camera return also blocks power building and firing until
		// ReturnCameraToCannon clears this flag.
		lerpCamBackToCannon = true;
		
		HudTargetMarkerText.text = string.Empty;
		
		
		// automatically select powerup(s) if player has chosen them before
		if(GUI_PowerUpSelectionScript.rememberPowerUp1 != string.Empty) {
			GUI_PowerUpSelectionScript.selection1 = objectToFire.transform.Find((string)GUI_PowerUpSelectionScript.rememberPowerUp1).gameObject;
			
			PowerUpManagerScript.powerUp1 = objectToFire.transform.Find((string)GUI_PowerUpSelectionScript.rememberPowerUp1).gameObject;
			PowerUpManagerScript.activePowerUp = objectToFire.transform.Find((string)GUI_PowerUpSelectionScript.rememberPowerUp1).gameObject;
			
			GUI_PowerUp1.ColorTexture();
			GUI_PowerUp1.ResizeTexture();
			GUI_NumberUses1Script.UpdateGuiText();
			
			if(notOnLevelOne) {
				GUI_PowerUpSelectionScript.selection2 = objectToFire.transform.Find((string)GUI_PowerUpSelectionScript.rememberPowerUp2).gameObject;
				
				PowerUpManagerScript.powerUp2 = objectToFire.transform.Find((string)GUI_PowerUpSelectionScript.rememberPowerUp2).gameObject;
				
				GUI_PowerUp2.ColorTexture();
				GUI_PowerUp2.ResizeTexture();
				GUI_NumberUses2Script.UpdateGuiText();
			}
		}
	}
	
	// lerp the camera back to the cannon after firing
	public virtual void ReturnCameraToCannon()
	{
		// stop following object to fire
		CamLookAtScript.lookTarget = null;
		// Both camera targets are cleared on every call, so this method alone moves the camera
		// during the return.
		CamPivotPoint.anchorPosition = null;
		
		// Each frame the pivot covers deltaTime × 4.5 of the remaining distance, about 7.5% at 60
		// fps. Once it is within 0.05 units, control passes back to the default position.
		if(Vector3.Distance((Vector3)CamPivotPoint.transform.position, GameObject.Find("DefaultCamPosition").transform.position) > 0.05F) {
			// lerp the camera toward the default position
			CamPivotPoint.transform.position = Vector3.Lerp((Vector3)CamPivotPoint.transform.position, GameObject.Find("DefaultCamPosition").transform.position, Time.deltaTime * 4.5F);
		}
		else {
			// return to follow the default camera position
			CamPivotPoint.anchorPosition = GameObject.Find("DefaultCamPosition").transform;
			// Targeting the default position again also satisfies the look-target test Update
			// needs before power can be built.
			CamLookAtScript.lookTarget = GameObject.Find("DefaultCamPosition").transform;
			lerpCamBackToCannon = false;
			CamLookAtScript.detectCollision = true;
			
			// enable sparks on cannon
			cannonSparks.particleEmitter.emit = true;
			cannonSparksSound.audio.Play();
			cannonAngleText.guiText.enabled = true;
			
			// Random.Range with integer arguments excludes the maximum, so this yields 1, 2 or 3
			// and exactly one of the three voice clips plays.
			var randomReloadSound = Random.Range(1, 4);
			
			if(randomReloadSound == 1) {
				antReadyToLaunchSoundObj.audio.Play();
			} else if(randomReloadSound == 2) { 
				antBlastOffSoundObj.audio.Play();
			} else if(randomReloadSound == 3) {
				antFireInTheHoleObj.audio.Play();
			}
		}
		
		
	}
}
