/*
 * Places a GUITexture marker in viewport space over target, offset in camera space and kept inside
 * a screen border. Start caches the camera transform and the cannon, waypoint-pathing and
 * level-clear components whose state controls visibility. Each Update then either hides the marker
 * or moves it.
 */
using UnityEngine;

[System.Serializable]
public class HUD_Target : MonoBehaviour {

	public Transform target;
	public Vector3 offset = Vector3.up;
	public bool clampToScreen = true;
	public float clampBorderSize = 0.05f;
	
	public Camera cam;
	
	private Transform thisTransform;
	private Transform camTransform;
	
	public object CannonMovementScript;
	public object playerCam;
	public object waypointScript;
	public object LevelClearScreenScript;
	
	public virtual void  Start (){
		this.thisTransform = this.transform;
		this.camTransform = this.cam.transform;
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.playerCam = GameObject.Find("PlayerCam");
		this.waypointScript = ((GameObject)this.playerCam).GetComponentInChildren(typeof(WaypointPathing));
		this.LevelClearScreenScript = GameObject.Find("MAIN").GetComponent("LevelClearScreen");
        
        
	}
	
	public virtual void  Update (){
		if(this.clampToScreen){
                    // The marker hides while a fired object is within 175 units of the target,
                    // while camera pathing runs, or while the level-clear screen shows.
                    if ((( ((CannonMovement)this.CannonMovementScript).firedObject != null) && (Vector3.Distance(((CannonMovement)this.CannonMovementScript).firedObject.transform.position, target.position) < 175)) || ((((WaypointPathing)this.waypointScript).checkToRunCameraPathing == true)) || (((LevelClearScreen)this.LevelClearScreenScript).shouldShowLevelClearScreen)){
				guiTexture.enabled = false;  
                
			}else{
				guiTexture.enabled = true;
                
				Vector3 relativePosition = this.camTransform.InverseTransformPoint(this.target.position );
                
				// In camera space, a target behind the camera (for example z of -5) is pushed to z
				// of 1 so it projects in front rather than mirrored.
				relativePosition.z = Mathf.Max(relativePosition.z, 1.0f );
                
				this.thisTransform.position = this.cam.WorldToViewportPoint( this.camTransform.TransformPoint( relativePosition + offset ));
                
				// With a border of 0.05, the marker stays between 0.05 and 0.95 on both viewport
				// axes.
				this.thisTransform.position = new Vector3(Mathf.Clamp( thisTransform.position.x, clampBorderSize, 1.0f-clampBorderSize ), Mathf.Clamp( thisTransform.position.y, clampBorderSize, 1.0f-clampBorderSize ), thisTransform.position.z );
                 
			}
            
                         
                         
                        
                         
		}
          
		else{ 
			// Without clamping, the marker follows the projected point even off screen.
			this.thisTransform.position = this.cam.WorldToViewportPoint (this.target.position + this.offset); 
		}
        
	}
}
