/*
 * Shows the cannon's currAngle as a whole number beside the angle bar and moves the text up as the
 * angle grows; ClearText blanks it.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_AnglePowerBar_Number : MonoBehaviour
{
	public object cannonAngleScript;
	
	public GUI_AnglePowerBar_Number () {}
	public virtual void Start ()
	{
		this.cannonAngleScript = GameObject.Find("CannonAngleText").GetComponent("CannonAngle");
	}

	public virtual void ModifyText ()
	{
		this.guiText.text = (string)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.cannonAngleScript, "currAngle"), "ToString", new object[] {"f0"}, typeof(MonoBehaviour)), typeof(string));
		var  pixelOffset = this.guiText.pixelOffset;
		// The vertical offset is currAngle * 1.0666…, so a currAngle of 30 gives 32 pixels and a
		// currAngle of 75 gives 80.
		var  y = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(this.cannonAngleScript, "currAngle"), 1.0666666666666666f));
		pixelOffset.y = y;
		this.guiText.pixelOffset = pixelOffset;
	}

	public virtual void ClearText ()
	{
		this.guiText.text = string.Empty;
	}

	public virtual void Main () {}
}
