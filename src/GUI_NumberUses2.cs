/*
 * Drives a text label that shows how many uses the second power-up slot has left when that slot
 * holds the parachute. Start caches the power-up manager, the cannon's movement component, the
 * slot's GUI component, and the parachute and teleport children of the object the cannon fires.
 * UpdateObjectToFire refreshes those children when that object changes. ShowGuiText, HideGuiText
 * and UpdateGuiText only switch or rewrite the label, and RepositionText moves it according to
 * whether the slot GUI is active. Apart from Start, nothing in this class calls these methods.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_NumberUses2 : MonoBehaviour
{
	public object PowerUp_ManagerScript;
	public object CannonMovementScript;
	public object GUI_PowerUp2;
	public object objectToFire;
	public object PowerUpParachute;
	public object PowerUpTeleport;
	public object parachuteScript;
	public object teleportScript;

	public virtual void Start()
	{
		PowerUp_ManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		GUI_PowerUp2 = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		// The cannon may hold no object at start, so the child lookups below are guarded; a
		// missing or destroyed Unity object counts as false here.
		objectToFire = ((dynamic)GameObject.Find("CannonBase").GetComponent("CannonMovement")).objectToFire;
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(objectToFire))
		{
			PowerUpParachute = ((dynamic)((dynamic)objectToFire).transform.Find("Parachute")).gameObject;
			PowerUpTeleport = ((dynamic)((dynamic)objectToFire).transform.Find("Teleport")).gameObject;
			parachuteScript = (((dynamic)objectToFire).transform.Find("Parachute")).GetComponent("PowerUp_Parachute") as MonoBehaviour;
			teleportScript = (((dynamic)objectToFire).transform.Find("Teleport")).GetComponent("PowerUp_Teleport") as MonoBehaviour;
		}
		// The label starts hidden and red until ShowGuiText enables it.
		guiText.enabled = false;
		((dynamic)guiText).material.color = Color.red;
	}

	public virtual void UpdateObjectToFire()
	{
		// Expects the cannon to hold an object with children named Parachute and Teleport; call it
		// whenever that object is swapped so ShowGuiText reads the new parachute's count.
		objectToFire = ((dynamic)GameObject.Find("CannonBase").GetComponent("CannonMovement")).objectToFire;
		PowerUpParachute = ((dynamic)((dynamic)objectToFire).transform.Find("Parachute")).gameObject;
		PowerUpTeleport = ((dynamic)((dynamic)objectToFire).transform.Find("Teleport")).gameObject;
		parachuteScript = (((dynamic)objectToFire).transform.Find("Parachute")).GetComponent("PowerUp_Parachute") as MonoBehaviour;
		teleportScript = (((dynamic)objectToFire).transform.Find("Teleport")).GetComponent("PowerUp_Teleport") as MonoBehaviour;
	}

	public virtual void ShowGuiText()
	{
		// Text is rewritten only when slot two holds the cannon's parachute; otherwise the
		// previous text stays and the label is still shown.
		if (((dynamic)PowerUp_ManagerScript).powerUp2 == ((dynamic)((dynamic)CannonMovementScript).PowerUpParachute).gameObject)
		{
			((dynamic)guiText).text = ("x" + (((dynamic)parachuteScript).numberOfUses).ToString());
		}
		guiText.enabled = true;
	}

	public virtual void HideGuiText()
	{
		guiText.enabled = false;
	}

	public virtual void UpdateGuiText()
	{
		// While an object is loaded the label is fixed at x1; otherwise the count is read live
		// from the cannon's own parachute component instead of the cached parachuteScript.
		if ((bool)((dynamic)CannonMovementScript).objectIsLoaded)
		{
			if (((dynamic)PowerUp_ManagerScript).powerUp2 == ((dynamic)((dynamic)CannonMovementScript).PowerUpParachute).gameObject)
			{
				((dynamic)guiText).text = "x1";
			}
		}
		else
		{
			if (((dynamic)PowerUp_ManagerScript).powerUp2 == ((dynamic)((dynamic)CannonMovementScript).PowerUpParachute).gameObject)
			{
				((dynamic)guiText).text = ("x" + (((dynamic)((dynamic)CannonMovementScript).PowerUpParachute.GetComponent("PowerUp_Parachute")).numberOfUses).ToString());
			}
		}
	}

	public virtual void RepositionText()
	{
		// Uses two fixed viewport positions: (0.385, 0.18), a little right and higher, when the
		// slot GUI is active, else (0.3625, 0.15); a missing slot GUI takes the second.
		if (GUI_PowerUp2 != null && (bool)((dynamic)GUI_PowerUp2).isActive)
		{
			transform.position = new Vector3(0.385f, 0.18f, 1);
		}
		else
		{
			transform.position = new Vector3(0.3625f, 0.15f, 1);
		}
	}

	public virtual void Main()
	{
	}
}
