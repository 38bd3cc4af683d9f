/*
 * Turns the cannon pivot's pitch into a rounded display angle in currAngle each frame. Start
 * caches the cannon objects and sets pitch limits.
 */
using UnityEngine;

[System.Serializable]
public class CannonAngle : MonoBehaviour {

	public object CannonMovementScript;
	public GameObject cannonPivot;
	public float cannonClampUp;
	public float cannonClampDown;
	public float angleRange;
    
	public float currAngle;
	public Vector3 cannonLowVec;
    
	public Vector3 currVec;
    
	public virtual void  Start (){
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.cannonPivot = GameObject.Find("CannonPivot");
		this.cannonClampUp = this.cannonPivot.transform.eulerAngles.x-30;
		this.cannonClampDown = this.cannonPivot.transform.eulerAngles.x+45;
		this.angleRange = 75;
	}
    
	public virtual void  Update (){
         
		// Upward tilt wraps the pitch to near 360, and 200 separates the two ranges. A pitch of 30
		// gives 15, and a pitch of 350 gives 10 + 45 = 55.
		if(this.cannonPivot.transform.eulerAngles.x <= 200)
			this.currAngle = -1*(this.cannonPivot.transform.eulerAngles.x - 45);
		else
			this.currAngle = Mathf.Abs(360-this.cannonPivot.transform.eulerAngles.x)+45;
         
         
		this.currAngle = Mathf.Round(this.currAngle);
         
	}
}
