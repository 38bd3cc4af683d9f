/*
 * Shows the cannon's powerLaunch as a whole-number percentage that moves up alongside the launch
 * bar; ClearText blanks it.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_LaunchPowerBar_Number : MonoBehaviour
{
	public object CannonMovementScript;
	
	public GUI_LaunchPowerBar_Number () {}
	public virtual void Start ()
	{
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
	}

	public virtual void ModifyText ()
	{
		// powerLaunch is scaled by 100 and formatted with no decimals, so 0.456 shows as 46.
		this.guiText.text = (string)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(this.CannonMovementScript, "powerLaunch"), 100), "ToString", new object[] {"f0"}, typeof(MonoBehaviour)), typeof(string));
		var  pixelOffset = this.guiText.pixelOffset;
		// The offset grows by 80 pixels per unit of powerLaunch, so 0.5 puts the text 40 pixels
		// up.
		var  y = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(this.CannonMovementScript, "powerLaunch"), 80f));
		pixelOffset.y = y;
		this.guiText.pixelOffset = pixelOffset;
	}

	public virtual void ClearText ()
	{
		this.guiText.text = string.Empty;
	}

	public virtual void Main () {}
}
