using UnityEngine;

/// <summary>
/// Parachute powerup: while the fired ant is airborne and this powerup is the active one, space
/// opens and closes a parachute that shrinks the ant's speed.
/// </summary>
[System.Serializable]
public class PowerUp_Parachute : MonoBehaviour
{
	public object PUManagerScript; //Contains references to active and non-active powerups
	public object CannonMovementScript; //Script that determines the path of the fired ant
	public object objectToFire; //Ant
	public object EscapeWindowScript; //Determines whether or not the user is within the pause window
	public object GUI_PowerUp1Script; //powerUp1 texture behaviors
	public object GUI_PowerUp2Script; //powerUp2 texture behaviors
	public object GUI_RedX1_Script; //Red X in powerUp1's GUI
	public object GUI_RedX2_Script; //Red X in powerUp2's GUI
	public object GUI_NumberUses1Script; //Shows number of uses above powerUp1's GUI
	public object GUI_NumberUses2Script; //Shows number of uses above powerUp2's GUI
	public bool parachuteIsActive;
	public object openParachuteSoundObj; //Parachute opening sound
		
	public int numberOfUses;
	public bool outOfUses;



	public void Start ()
	{	
		//Initializing variables
		GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		PUManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		// Cached once at start, so later frames use this object even if the cannon's field changes
		// afterwards.
		objectToFire = ((dynamic)CannonMovementScript).objectToFire;
		EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		GUI_RedX1_Script = GameObject.Find("GUI_RedX1").GetComponent("GUI_RedX1");
		GUI_RedX2_Script = GameObject.Find("GUI_RedX2").GetComponent("GUI_RedX2");
		GUI_NumberUses1Script = GameObject.Find("GUI_NumberUses1").GetComponent("GUI_NumberUses1");
		GUI_NumberUses2Script = GameObject.Find("GUI_NumberUses2").GetComponent("GUI_NumberUses2");
		openParachuteSoundObj = GameObject.Find("Sound_Parachute_UseParachute");
		parachuteIsActive = false;
		// One parachute use per level. A higher value needs no other change, since the counter
		// only counts down to 0.
		numberOfUses = 1;
		outOfUses = false;
	}


	
	/// <summary>
	/// The early returns keep the powerup inert until the ant is fired and some powerup is
	/// selected.
	/// </summary>
	public void Update ()
	{
		//Escape if ant is not fired yet
		if (((dynamic)CannonMovementScript).objectIsLoaded)
				return;
	
		//Escape if no powerUp is active
		if (((dynamic)PUManagerScript).activePowerUp == null)
				return;
		
		// Once the fired ant has collided the parachute is hidden and nothing else runs, so no use
		// is spent and no GUI updates after impact.
		if (((dynamic)CannonMovementScript).firedObject.GetComponent("PlayerMovementControls").hasCollided) {
			((dynamic)objectToFire).transform.Find("Parachute").renderer.enabled = false;
		} else {
			//This powerup is active
			if (((dynamic)PUManagerScript).activePowerUp == gameObject) {
				//Player activates powerup//
				if (Input.GetKeyDown("space") && numberOfUses > 0 && ((dynamic)EscapeWindowScript).disableControls == false) {
					//Ant spins correctly in the air
					var trajectory = ((dynamic)CannonMovementScript).firedObject.transform.position + ((dynamic)CannonMovementScript).firedObject.rigidbody.velocity.normalized;
					((dynamic)objectToFire).transform.LookAt(new Vector3(trajectory.x, ((dynamic)objectToFire).transform.position.y, trajectory.z));
					
					//Makes the ant remain airborn a little longer, while falling slower
					((dynamic)objectToFire).rigidbody.velocity = ((dynamic)objectToFire).rigidbody.velocity.normalized;
					
					// Space toggles the parachute, and a use is only spent on closing it, so one
					// use covers one open-and-close cycle. With numberOfUses at 1, opening leaves
					// it at 1 and closing drops it to 0.
					parachuteIsActive = !parachuteIsActive; //Toggle parachute on/off
					
					//This if checks to see if the player canceled the parachute by pressing space again
					if (!parachuteIsActive) {
						((dynamic)objectToFire).animation.CrossFade("wings"); //Ant starts to flap again
						((dynamic)objectToFire).transform.Find("Parachute").renderer.enabled = false; //Turn off parachute
						
						//Decreases the number of parachute uses
						numberOfUses --;
					}
					
					//Update the GUI that shows the number of uses for a particular powerup so that it matches with
					//the variable above
					if (((dynamic)PUManagerScript).powerUp1 == gameObject)
						((dynamic)GUI_NumberUses1Script).UpdateGuiText();
					else if (((dynamic)PUManagerScript).powerUp2 == gameObject)
						((dynamic)GUI_NumberUses2Script).UpdateGuiText();
					
					//This will fire when the parachute is actually activated
					if (parachuteIsActive) {
						((dynamic)objectToFire).animation.CrossFade("parachute");
						((dynamic)objectToFire).transform.Find("Parachute").renderer.enabled = true;
						
						//Stops the opening parachute sound and plays it again
						if (((dynamic)openParachuteSoundObj).audio.isPlaying)
							((dynamic)openParachuteSoundObj).audio.Stop();
						((dynamic)openParachuteSoundObj).audio.Play();
					}
				}

				
				// Checked every frame rather than only on a key press, so the red X and grayscale
				// appear on the frame the last use is spent and stay applied. outOfUses is set
				// here but never cleared.
				if (numberOfUses == 0) {
					outOfUses = true;
					//Disable the powerup in the GUI and show a red X
					if (((dynamic)PUManagerScript).powerUp1 == gameObject) {
						((dynamic)GUI_RedX1_Script).ShowX();
						((dynamic)GUI_PowerUp1Script).GrayscaleTexture();
						((dynamic)GUI_NumberUses1Script).UpdateGuiText();
					}
					else if (((dynamic)PUManagerScript).powerUp2 == gameObject) {
						((dynamic)GUI_RedX2_Script).ShowX();
						((dynamic)GUI_PowerUp2Script).GrayscaleTexture();	
						((dynamic)GUI_NumberUses2Script).UpdateGuiText();
					}
				}
				
				
				//Set parachute states
				if (parachuteIsActive) {
					((dynamic)objectToFire).animation.CrossFade("parachute");
					((dynamic)objectToFire).transform.Find("Parachute").renderer.enabled = true;
				} else {
					((dynamic)objectToFire).animation.CrossFade("wings");
					((dynamic)objectToFire).transform.Find("Parachute").renderer.enabled = false;
				}
			}
			
			//This powerup is not active
			else {
				//Make sure the parachute is off
				parachuteIsActive = false;
				((dynamic)objectToFire).transform.Find("Parachute").renderer.enabled = false;
				
				// Repeats the out-of-uses check while another powerup is active, so the GUI still
				// shows this one as spent after the player switches away.
				if (numberOfUses == 0) {
					outOfUses = true;
					//Disable the powerup in the GUI and show a red X
					if (((dynamic)PUManagerScript).powerUp1 == gameObject) {
						((dynamic)GUI_RedX1_Script).ShowX();
						((dynamic)GUI_PowerUp1Script).GrayscaleTexture();
						((dynamic)GUI_NumberUses1Script).UpdateGuiText();
					}
					else if (((dynamic)PUManagerScript).powerUp2 == gameObject) {
						((dynamic)GUI_RedX2_Script).ShowX();
						((dynamic)GUI_PowerUp2Script).GrayscaleTexture();	
						((dynamic)GUI_NumberUses2Script).UpdateGuiText();
					}
					
					
				}
						
			}
		
		}
				
		
				
	}

	
}
