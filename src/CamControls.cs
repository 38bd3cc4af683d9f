/*
 * Drives a mouse-look camera pivot that turns only while the left mouse button is held, keeping
 * yaw and pitch inside limits taken from the pivot's starting angles. Start records those limits
 * and caches the pathing and escape-window components. Update wraps the pitch limits once, follows
 * an optional anchor, then applies eased yaw and sensitivity-scaled pitch. CamLookAt can lower
 * clampDown at run time when its camera touches geometry.
 */
using UnityEngine;
[System.Serializable]
public class CamControls : MonoBehaviour
{
	public bool mouseIsDown;
	public float lookSensitivity;
	public Vector3 rotationAngles;
	public float clampUp;
	public float clampDown;
	public float clampLeft;
	public float clampRight;
	public object cameraPathingScript;
	public object EscapeWindowScript;
	public Transform anchorPosition;
	public bool needToSetClamps;
	public object camLookAtScript;
     
     
	public virtual void  Start (){
		this.mouseIsDown = false;
		this.lookSensitivity = 2;
         
		// Limits are offsets from the starting orientation: 30 degrees below and 60 above in
		// pitch, 30 either way in yaw. Raw values can leave the 0 to 360 range, so a start pitch
		// of 10 gives a clampDown of -20.
		this.clampDown = this.transform.eulerAngles.x - 30;
		this.clampUp = this.transform.eulerAngles.x + 60;
		this.clampRight = this.transform.eulerAngles.y -30; 
		this.clampLeft = this.transform.eulerAngles.y +30;
        
		// These are stored as object and cast only inside the mouse-button branch of Update, so
		// they must be present by the first click.
		this.cameraPathingScript = GetComponentInChildren(typeof(WaypointPathing));
		this.EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		this.needToSetClamps = true;
         
		this.camLookAtScript = this.transform.Find("PlayerCam").GetComponent("CamLookAt");
	}
     
	public virtual void  Update (){
		if(this.needToSetClamps){
            
			// Unity reports Euler angles in 0 to 360, so the pitch limits are wrapped once: a
			// clampDown of -20 becomes 340, and a clampUp of 400 becomes 40.
			if(this.clampUp < 0)
				this.clampUp = 360 - Mathf.Abs(this.clampUp);
			else if (this.clampUp > 360)
				this.clampUp = 0 + (this.clampUp - 360);
                 
			if(this.clampDown < 0)
				this.clampDown = 360 - Mathf.Abs(this.clampDown);
			else if (this.clampDown > 360)
				this.clampDown = 0 + (this.clampDown - 360);
                 
			this.needToSetClamps = false;
		}
		if(this.anchorPosition){
			this.rotationAngles = this.transform.eulerAngles;
			this.transform.position = this.anchorPosition.position;
		}
        
		if (Input.GetMouseButton (0)) {
             
			if(((WaypointPathing)this.cameraPathingScript).checkToRunCameraPathing || ((EscapeWindow)this.EscapeWindowScript).disableControls)
				return;
            
			float inputX = this.transform.eulerAngles.y;
             
			// Yaw limits are not wrapped, so a small yaw is shifted by 360 to compare on the same
			// scale. With clampLeft 380 and yaw 5, inputX becomes 365, still inside the limit. The
			// next check mirrors this when clampRight is below 0.
			if((this.clampLeft > 360) && (inputX > 0 ) && (inputX + 360 < (this.clampLeft + 10)) )
				inputX = this.transform.eulerAngles.y + 360;
                 
			if((this.clampRight < 0 ) && (inputX < 360 ) && ( inputX - 360 > (this.clampRight -10)))
				inputX = this.transform.eulerAngles.y - 360;
                 
			if(inputX < this.clampLeft && Input.GetAxis("Mouse X") > 0){
                
                
				// Turn speed is the remaining distance divided by 15. At 30 degrees away the mouse
				// input is scaled by 2, and at 3 degrees away by 0.2.
				float clampDistaceToCurrentPos = Mathf.Abs(this.clampLeft - inputX);
                
				this.transform.Rotate(Vector3.up * clampDistaceToCurrentPos/15 * Input.GetAxis("Mouse X")); //rotate with ease - more gradual rotates further away it is from the clamps
            
			}
             
			if(inputX > this.clampRight && Input.GetAxis("Mouse X") < 0){
                
				float clampDistaceToCurrentPos = Mathf.Abs(this.clampRight - inputX);
				this.transform.Rotate(Vector3.up * clampDistaceToCurrentPos/15 * Input.GetAxis("Mouse X")); //rotate with ease - more gradual rotates further away it is from the clamps
            
			}
                  
			// The down check runs only when the up check fails, so the mouse Y input is applied
			// at most once a frame.
			if(!(this.transform.eulerAngles.x >= this.clampUp)){
				if(!(this.transform.eulerAngles.x <= -1))
					this.transform.Rotate(Vector3.right * this.lookSensitivity * -Input.GetAxis("Mouse Y"));
			}
			else if(!(this.transform.eulerAngles.x <= this.clampDown))
				this.transform.Rotate(Vector3.right * this.lookSensitivity * -Input.GetAxis("Mouse Y"));
                
			// A pitch up to 30 degrees past clampDown is snapped back just inside, so with
			// clampDown 340 a pitch of 335 becomes 340.1.
			if(this.transform.eulerAngles.x <= this.clampDown){ 
				if ( (this.transform.eulerAngles.x > this.clampDown - 30 ) ){
	               
					float inputY = this.clampDown + 0.1f;
					Vector3 downAngles = this.transform.eulerAngles;
					downAngles.x = inputY;
					this.transform.eulerAngles = downAngles;
				}
			}
             
             
			// The same snap applies at the upper limit, to 0.1 below clampUp.
			if(this.transform.eulerAngles.x >= this.clampUp)
				if ( (this.transform.eulerAngles.x < this.clampUp + 30)){
                
					float inputY = this.clampUp - 0.1f;
					Vector3 upAngles = this.transform.eulerAngles;
					upAngles.x = inputY;
					this.transform.eulerAngles = upAngles;
				}
             
			// Rotate works in local space, so mixing yaw and pitch can build up roll. Zeroing z
			// keeps the view level.
			Vector3 levelAngles = this.transform.eulerAngles;
			levelAngles.z = 0;
			this.transform.eulerAngles = levelAngles;
     
             
             
		} //end if mouse leftbutton holding
	}
     
}
