/*
 * Draws the angle bar fill by copying rows of a full fill texture into a second texture that
 * starts fully clear, so the visible height follows the cannon's currAngle. Start hides the bar,
 * clears every pixel and fills the bottom 60 percent. After that, ModifyTextureUp and
 * ModifyTextureDown grow or shrink the fill to match currAngle. Both textures are edited pixel by
 * pixel in place, so they must be readable, and changes show only after Apply.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_AnglePowerBar_Fill : MonoBehaviour
{
	public object cannonAngleScript;

	public Texture2D anglePowerBar_Fill_Alpha;

	public Texture2D anglePowerBar_Fill;

	public GUI_AnglePowerBar_Fill () {}
	public virtual void Start ()
	{
		this.cannonAngleScript = GameObject.Find("CannonAngleText").GetComponent("CannonAngle");
		this.guiTexture.texture = anglePowerBar_Fill_Alpha;
		this.guiTexture.enabled = false;
		InitializeTransparencyOnTexture();
		InitializeTexture();
	}

	public virtual void InitializeTransparencyOnTexture ()
	{
		for (var i = 0; i < anglePowerBar_Fill_Alpha.height; i++) {
			for (var j = 0; j < anglePowerBar_Fill_Alpha.width; j++) {
				anglePowerBar_Fill_Alpha.SetPixel(j, i, Color.clear);
			}
		}
		anglePowerBar_Fill_Alpha.Apply();
	}

	public virtual void InitializeTexture ()
	{
		// Row 0 is the bottom of the texture; for a height of 100 this copies rows 0 through 59.
		for (var i = 0; i < (anglePowerBar_Fill_Alpha.height * 0.6f); i++) {
			for (var j = 0; j < anglePowerBar_Fill_Alpha.width; j++) {
				anglePowerBar_Fill_Alpha.SetPixel(j, i, anglePowerBar_Fill.GetPixel(j, i));
			}
		}
		anglePowerBar_Fill_Alpha.Apply();
	}

	public virtual void ModifyTextureUp ()
	{
		// Copies rows from 0 up to height * currAngle / 75; with a height of 100 and a currAngle
		// of 30, that is rows 0 through 39. Rows above are left untouched, and ModifyTextureDown
		// is what clears them.
		for (var i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, RuntimeServices.InvokeBinaryOperator("op_Multiply", anglePowerBar_Fill_Alpha.height, RuntimeServices.InvokeBinaryOperator("op_Division", UnityRuntimeServices.GetProperty(this.cannonAngleScript, "currAngle"), 75f)))); i++) {
			for (var j = 0; j < anglePowerBar_Fill_Alpha.width; j++) {
				anglePowerBar_Fill_Alpha.SetPixel(j, i, anglePowerBar_Fill.GetPixel(j, i));
			}
		}
		anglePowerBar_Fill_Alpha.Apply();
	}

	public virtual void ModifyTextureDown ()
	{
		// Clears from the top row down to height * currAngle / 75, the first row that
		// ModifyTextureUp does not fill.
		for (var i = anglePowerBar_Fill_Alpha.height - 1; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", i, RuntimeServices.InvokeBinaryOperator("op_Multiply", anglePowerBar_Fill_Alpha.height, RuntimeServices.InvokeBinaryOperator("op_Division", UnityRuntimeServices.GetProperty(this.cannonAngleScript, "currAngle"), 75f)))); i--) {
			for (var j = 0; j < anglePowerBar_Fill_Alpha.width; j++) {
				anglePowerBar_Fill_Alpha.SetPixel(j, i, Color.clear);
			}
		}
		anglePowerBar_Fill_Alpha.Apply();
	}

	public virtual void Main () {}
}
