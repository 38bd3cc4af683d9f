/*
 * Draws the launch power fill by copying rows of a full fill texture into a texture that Start
 * hides and clears completely. ModifyTexture reads the cannon's isPowerIncreasing and powerLaunch
 * by name. It then either copies rows up to the current power or clears the rows above it. The
 * texture is changed in place and updates on screen only after Apply.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_LaunchPowerBar_Fill : MonoBehaviour
{
	public object cannonMovementScript;
	
	public Texture2D launchPowerBar_Fill_Alpha;

	public Texture2D launchPowerBar_Fill;

	public GUI_LaunchPowerBar_Fill () {}
	public virtual void Start ()
	{
		this.cannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.guiTexture.texture = launchPowerBar_Fill_Alpha;
		this.guiTexture.enabled = false;
		InitializeTransparencyOnTexture();
	}

	public virtual void InitializeTransparencyOnTexture ()
	{
		for (var i = 0; i < launchPowerBar_Fill_Alpha.height; i++) {
			for (var j = 0; j < launchPowerBar_Fill_Alpha.width; j++) {
				launchPowerBar_Fill_Alpha.SetPixel(j, i, Color.clear);
			}
		}
		launchPowerBar_Fill_Alpha.Apply();
	}

	public virtual void ModifyTexture ()
	{
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.cannonMovementScript, "isPowerIncreasing"))) {
			// powerLaunch multiplies the row count directly; with 128 rows and a powerLaunch of
			// 0.5, rows 0 through 63 are copied.
			for (var i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, RuntimeServices.InvokeBinaryOperator("op_Multiply", launchPowerBar_Fill_Alpha.height, UnityRuntimeServices.GetProperty(this.cannonMovementScript, "powerLaunch")))); i++) {
				for (var j = 0; j < launchPowerBar_Fill_Alpha.width; j++) {
					launchPowerBar_Fill_Alpha.SetPixel(j, i, launchPowerBar_Fill.GetPixel(j, i));
				}
			}
			launchPowerBar_Fill_Alpha.Apply();
		} else {
			// Clears from the top row down to the row at height * powerLaunch, leaving the lower
			// rows filled.
			for (var i = launchPowerBar_Fill_Alpha.height - 1; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", i, RuntimeServices.InvokeBinaryOperator("op_Multiply", launchPowerBar_Fill_Alpha.height, UnityRuntimeServices.GetProperty(this.cannonMovementScript, "powerLaunch")))); i--) {
				for (var j = 0; j < launchPowerBar_Fill_Alpha.width; j++) {
					launchPowerBar_Fill_Alpha.SetPixel(j, i, Color.clear);
				}
			}
			launchPowerBar_Fill_Alpha.Apply();
		}
	}

	public virtual void Main () {}
}
