/*
 * Aims the camera at lookTarget every frame. When collision detection is on, it tightens the lower
 * pitch limit in CamControls on contact.
 */
using UnityEngine;

[System.Serializable]
public class CamLookAt : MonoBehaviour {

	public Transform lookTarget;
	public bool detectCollision;
	
	public object camPivot;
	public object camControlScript;


	public virtual void  Start (){
	
	   this.camPivot = GameObject.Find("CamPivotPoint");
	   this.camControlScript = GameObject.Find("CamPivotPoint").GetComponent("CamControls");
	}
	
	public virtual void  Update (){
	
		this.transform.LookAt(this.lookTarget);
		if(this.detectCollision){
			// Any collider within radius 1 freezes clampDown at the pivot's current pitch.
			if(Physics.CheckSphere(this.transform.position, 1) == true){
				((CamControls)this.camControlScript).clampDown = ((GameObject)this.camPivot).transform.eulerAngles.x;
			}
		}
		
		
	}
}
