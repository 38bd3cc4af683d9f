/*
 * Shows a red count of remaining parachute uses next to the first power-up slot. Start caches the
 * power-up manager, the cannon's movement script and the GUI_PowerUp1 component. If the cannon
 * holds an object to fire, Start also caches that object's Parachute and Teleport children and
 * their scripts. UpdateObjectToFire refreshes those when the cannon's object changes, and
 * ShowGuiText, HideGuiText and UpdateGuiText set and show the count. RepositionText places the
 * text according to whether slot 1 is active. Every cross-script read is done by member name at
 * run time.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GUI_NumberUses1 : MonoBehaviour
{
	public object PowerUp_ManagerScript;

	public object CannonMovementScript;

	public object GUI_PowerUp1;

	public object objectToFire;

	public object PowerUpParachute;

	public object PowerUpTeleport;

	
	public object parachuteScript;

	public object teleportScript;

	public GUI_NumberUses1 () {}
	public virtual void Start ()
	{
		this.PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		this.objectToFire = UnityRuntimeServices.GetProperty(GameObject.Find("CannonBase").GetComponent("CannonMovement"), "objectToFire");
		// The child lookups run only when objectToFire is set; otherwise the four child fields
		// stay null until UpdateObjectToFire runs.
		if (RuntimeServices.ToBool(this.objectToFire)) {
			this.PowerUpParachute = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Parachute"}), "gameObject");
			this.PowerUpTeleport = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Teleport"}), "gameObject");
			this.parachuteScript = UnityRuntimeServices.Invoke(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Parachute"}), "GetComponent", new object[] {"PowerUp_Parachute"}, typeof(MonoBehaviour));
			this.teleportScript = UnityRuntimeServices.Invoke(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Teleport"}), "GetComponent", new object[] {"PowerUp_Teleport"}, typeof(MonoBehaviour));
		}
		this.guiText.enabled = false;
		this.guiText.material.color = Color.red;
	}

	/// <summary>
	/// Unlike Start, this reads the children without checking objectToFire first, so it expects the
	/// cannon to hold an object.
	/// </summary>
	public virtual void UpdateObjectToFire ()
	{
		this.objectToFire = UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire");
		this.PowerUpParachute = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Parachute"}), "gameObject");
		this.PowerUpTeleport = UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Teleport"}), "gameObject");
		this.parachuteScript = UnityRuntimeServices.Invoke(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Parachute"}), "GetComponent", new object[] {"PowerUp_Parachute"}, typeof(MonoBehaviour));
		this.teleportScript = UnityRuntimeServices.Invoke(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[] {"Teleport"}), "GetComponent", new object[] {"PowerUp_Teleport"}, typeof(MonoBehaviour));
	}

	public virtual void ShowGuiText ()
	{
		// The count is written only when the manager's powerUp1 is the cannon's parachute object.
		// Otherwise the text keeps its earlier contents, but it is still shown.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PowerUp_ManagerScript, "powerUp1"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "PowerUpParachute"), "gameObject"))) {
			this.guiText.text = "x" + UnityRuntimeServices.GetProperty(this.parachuteScript, "numberOfUses").ToString();
		}
		this.guiText.enabled = true;
	}

	public virtual void HideGuiText ()
	{
		this.guiText.enabled = false;
	}

	public virtual void UpdateGuiText ()
	{
		// While an object is loaded the count reads x1. Otherwise it shows the parachute script's
		// numberOfUses, so 3 uses reads x3.
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectIsLoaded"))) {
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PowerUp_ManagerScript, "powerUp1"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "PowerUpParachute"), "gameObject"))) {
				this.guiText.text = "x1";
			}
		} else {
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PowerUp_ManagerScript, "powerUp1"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "PowerUpParachute"), "gameObject"))) {
				this.guiText.text = "x" + UnityRuntimeServices.GetProperty(this.parachuteScript, "numberOfUses").ToString();
			}
		}
	}

	public virtual void RepositionText ()
	{
		// The slot script is looked up again if the cached reference is null, so the isActive read
		// below has a target.
		if (RuntimeServices.EqualityOperator(this.GUI_PowerUp1, null)) {
			this.GUI_PowerUp1 = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.GUI_PowerUp1, "isActive"))) {
			this.transform.position = new Vector3(0.235f, 0.18f, 1);
		} else {
			this.transform.position = new Vector3(0.2125f, 0.15f, 1);
		}
	}

	public virtual void Main () {}
}
