/*
 * Each GUI frame, shows or hides this text and moves it between two screen positions according to
 * the active power-up texture and which slot is active. Start looks up the power-up texture, the
 * GUI_PowerUp1 component and the power-up manager by name, and OnGUI reads their members by name
 * at run time, so Start must run first.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_ActiveText : MonoBehaviour
{
	public object GUI_ActivePowerUp;

	public object GUI_PowerUp1Script;

	public object powerUp_Manager;

	public GUI_ActiveText () {}
	public virtual void Start ()
	{
		this.GUI_ActivePowerUp = GameObject.Find("GUI_ActivePowerUp").guiTexture;
		GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		powerUp_Manager = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
	}

	public virtual void OnGUI ()
	{
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.GUI_ActivePowerUp, "enabled"))) {
			// With slot 1 active, the text sits at the first position and shows only if the
			// manager's powerUp1 is set. Otherwise it moves to the second position and follows
			// powerUp2.
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(GUI_PowerUp1Script, "isActive"))) {
				this.transform.position = new Vector3(0.174f, 0.172f, 3);
				if (!RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(powerUp_Manager, "powerUp1"), null)) {
					this.guiText.enabled = true;
				} else {
					this.guiText.enabled = false;
				}
			} else {
				this.transform.position = new Vector3(0.295f, 0.172f, 3);
				if (!RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(powerUp_Manager, "powerUp2"), null)) {
					this.guiText.enabled = true;
				} else {
					this.guiText.enabled = false;
				}
			}
		} else {
			this.guiText.enabled = false;
		}
	}

	public virtual void Main () {}
}
