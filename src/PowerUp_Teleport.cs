using UnityEngine;

[System.Serializable]
public class PowerUp_Teleport : MonoBehaviour
{
	
	public object PUManagerScript;
	public object CannonMovementScript;
	public object objectToFire;
	
	/// <summary>
	/// Seconds of ghost mode left. Held space drains it by Time.deltaTime each frame, so with 2 it
	/// lasts about 2 seconds of holding, spread across any number of presses.
	/// </summary>
	public float ghostRemaining;
	public object GUI_PowerUp1Script;
	public object GUI_PowerUp2Script;
	public object GUI_PowerBar1_Red;
	public object GUI_PowerBar2_Red;
	public object EscapeWindowScript;
	public object GUI_RedX1_Script;
	public object GUI_RedX2_Script;
	
	public bool outOfUses;
	
	public Material ghostMaterial;
	public Material originalMaterial;
	public bool isGhost;


	public void Start ()
	{	
		PUManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		objectToFire = ((dynamic)CannonMovementScript).objectToFire;
		// Saved before any ghost swap so LookAtMeImNotAGhost can restore it. Only the Stomach
		// renderer is swapped.
		originalMaterial = (Material)((dynamic)objectToFire).transform.Find("Ant_Skeleton").transform.Find("Stomach").renderer.material;
		
		ghostRemaining = 2;
		GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		GUI_PowerBar1_Red = GameObject.Find("GUI_PowerBar1_Red").GetComponent("GUI_PowerBar1_Red"); //use red bar
		GUI_PowerBar2_Red = GameObject.Find("GUI_PowerBar2_Red").GetComponent("GUI_PowerBar2_Red"); //use red bar
		EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		GUI_RedX1_Script = GameObject.Find("GUI_RedX1").GetComponent("GUI_RedX1");
		GUI_RedX2_Script = GameObject.Find("GUI_RedX2").GetComponent("GUI_RedX2");
		
		isGhost = false;
	}


	public void Update ()
	{
		//Escape if ant is not fired yet
		if (((dynamic)CannonMovementScript).objectIsLoaded)
				return;
		
		//Escape if no powerUp is active
		if (((dynamic)PUManagerScript).activePowerUp == null)
				return;
				
		// After impact the ant leaves ghost mode, so the colliders turned into triggers are solid
		// again.
		if (((dynamic)CannonMovementScript).firedObject.GetComponent("PlayerMovementControls").hasCollided) {
			LookAtMeImNotAGhost();
			return;
		}
		
		//This powerup is active
		if (((dynamic)PUManagerScript).activePowerUp == gameObject) {
			//Player activates ghost mode
			if (Input.GetKey("space"))
				if (ghostRemaining > 0) {
					// While controls are disabled, holding space drains no time and changes
					// nothing. When time runs out, holding space shows the red X and makes the ant
					// solid again.
					if (((dynamic)EscapeWindowScript).disableControls == false) {
						//Point wings down for ghost mode
						((dynamic)objectToFire).animation.CrossFade ("wings", 0.15f); 
						
						//Change Ant Color
						LookAtMeImAGhost();
						
						//decrease time of ant's ghost mode
						ghostRemaining = ghostRemaining - 1 * Time.deltaTime;
						
						//Update powerbar GUI
						if (((dynamic)PUManagerScript).powerUp1 == gameObject)
							((dynamic)GUI_PowerBar1_Red).UpdateRedBarWidth(ghostRemaining);
						else if (((dynamic)PUManagerScript).powerUp2 == gameObject)
							((dynamic)GUI_PowerBar2_Red).UpdateRedBarWidth(ghostRemaining);
					}
					
				} else {
					//Disable the powerup in the GUI and show a red X
					if (((dynamic)PUManagerScript).powerUp1 == gameObject) {
						((dynamic)GUI_RedX1_Script).ShowX();
						((dynamic)GUI_PowerUp1Script).GrayscaleTexture();
					}
					else if (((dynamic)PUManagerScript).powerUp2 == gameObject) {
						((dynamic)GUI_RedX2_Script).ShowX();
						((dynamic)GUI_PowerUp2Script).GrayscaleTexture();	
					}
					
					//The ant is solid now
					LookAtMeImNotAGhost();
				}
			//Player is not ghost
			else
				LookAtMeImNotAGhost();
		
		//This powerup is not active
		} else
			LookAtMeImNotAGhost();
	
	} //END UPDATE()
	
	public void LookAtMeImAGhost ()
	{
		//Change Ant Color
		if (((dynamic)objectToFire).transform.Find("Ant_Skeleton").transform.Find("Stomach").renderer.material != ghostMaterial && isGhost == false) {
			((dynamic)objectToFire).transform.Find("Ant_Skeleton").transform.Find("Stomach").renderer.material = ghostMaterial;
			// isGhost keeps the scene-wide collider scan below from running on every frame space
			// is held. It runs only on the change into ghost mode.
			isGhost = true;
		} else
			return;
		
		//Make the window pane and other fliers airborne
		foreach (GameObject airborne in FindObjectsOfType(typeof(GameObject))) {
			// Tagged obstacles, birds, water and stingers, and any object named Dolphin, become
			// triggers, so the ant passes through them instead of colliding. Every GameObject in
			// the scene is scanned, and each one matched here must have a collider.
			if (airborne.tag == "Obstacle")
				airborne.collider.isTrigger = true; // gets rid of window
			if (airborne.tag == "Bird")
				airborne.collider.isTrigger = true;
			if (airborne.tag == "Water")
				airborne.collider.isTrigger = true;
			if (airborne.tag == "Stinger")
				airborne.collider.isTrigger = true;
			if (airborne.name == "Dolphin")
				airborne.collider.isTrigger = true;
				
		}
	
	} //END LookAtMeImAGhost()

		
	/// <summary>
	/// Called every frame space is not held. The isGhost guard means the scene scan only runs when
	/// leaving ghost mode.
	/// </summary>
	public void LookAtMeImNotAGhost ()
	{
		//Change Ant's Color back to normal
		if (((dynamic)objectToFire).transform.Find("Ant_Skeleton").transform.Find("Stomach").renderer.material != originalMaterial && isGhost) {
			((dynamic)objectToFire).transform.Find("Ant_Skeleton").transform.Find("Stomach").renderer.material = originalMaterial;
			isGhost = false;
		} else
			return;
					
		//Make the window pane and other fliers solid
		foreach (GameObject airborne in FindObjectsOfType(typeof(GameObject))) {
			// This list must match the one in LookAtMeImAGhost. Anything left out stays a trigger
			// after ghost mode ends.
			if (airborne.tag == "Obstacle")
				airborne.collider.isTrigger = false; // brings back window
			if (airborne.tag == "Bird")
				airborne.collider.isTrigger = false;
			if (airborne.tag == "Water")
				airborne.collider.isTrigger = false;
			if (airborne.tag == "Stinger")
				airborne.collider.isTrigger = false;
			if (airborne.name == "Dolphin")
				airborne.collider.isTrigger = false;
		}
			
	}

}
