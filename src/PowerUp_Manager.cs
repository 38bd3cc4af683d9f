/*
 * Tracks two power-up slots and which one is active, and swaps them when E is pressed. The jetpack
 * script reads activePowerUp each frame to decide whether it may act. Before a swap, the manager
 * resets the state of the outgoing effects through scripts on the fired object's children. Those
 * script references are only filled by UpdateObjectToFire. Zone and level come from a
 * RememberScript object if one exists and decide whether swapping is allowed.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class PowerUp_Manager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Compared by identity against each power-up's gameObject to decide which one responds to
	/// input.
	/// </summary>
	public UnityEngine.GameObject activePowerUp;

	public UnityEngine.GameObject powerUp1;

	public UnityEngine.GameObject powerUp2;

	public bool powerUpIsActive;

	public object EscapeWindowScript;

	public UnityEngine.GameObject objectToFire;

	public object CannonMovementScript;

	public object jetPackSoundObj;

	public object jetPackScript;

	public object parachuteScript;

	public object wingsScript;

	public object teleportScript;

	/// <summary>
	/// ourZone and ourLevel only feed the swap gate in Update.
	/// </summary>
	public int ourZone;

	public int ourLevel;

	public virtual void Start()
	{
		// This takes whatever powerUp1 holds at Start. If SetPowerUps runs later, activePowerUp
		// keeps this earlier value until SetActivePowerUp or a swap changes it.
		activePowerUp = powerUp1;
		EscapeWindowScript = UnityEngine.GameObject.Find("MAIN").GetComponent("EscapeWindow");
		CannonMovementScript = UnityEngine.GameObject.Find("CannonBase").GetComponent("CannonMovement");
		objectToFire = (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire"), typeof(UnityEngine.GameObject));
		jetPackSoundObj = UnityEngine.GameObject.Find("Sound_Jetpack_JetpackInUse");
		// Without a RememberScript object, zone and level default to 0, which passes the swap
		// gate.
		if (UnityEngine.GameObject.Find("RememberScript") != null)
		{
			ourZone = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(UnityEngine.GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentZone"));
			ourLevel = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(UnityEngine.GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentLevel"));
		}
		else
		{
			ourZone = 0;
			ourLevel = 0;
		}
	}

	/// <summary>
	/// Re-reads the cannon's current object and fetches the scripts on its four named children. The
	/// four script fields stay null until this runs, and Update's null checks then skip their
	/// resets.
	/// </summary>
	public virtual void UpdateObjectToFire()
	{
		objectToFire = (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectToFire"), typeof(UnityEngine.GameObject));
		jetPackScript = objectToFire.transform.Find("Jetpack").GetComponent("PowerUp_JetPack");
		parachuteScript = objectToFire.transform.Find("Parachute").GetComponent("PowerUp_Parachute");
		wingsScript = objectToFire.transform.Find("Wings").GetComponent("PowerUp_Wings");
		teleportScript = objectToFire.transform.Find("Teleport").GetComponent("PowerUp_Teleport");
	}

	public virtual void Update()
	{
		// E swaps only with controls enabled and both slots filled, as GUI_PowerUp1/2 do.
		// The zone/level gate also applies: zone 0 level 0, zone 1 from level 2, or zone 2 and up.
		if (UnityEngine.Input.GetKeyDown("e") && !(powerUp1 == null) && !(powerUp2 == null) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(EscapeWindowScript, "disableControls"), false) && ((ourZone >= 1 && ourLevel >= 2) || (ourZone == 0 && ourLevel == 0) || ourZone >= 2))
		{
			// This mirrors the jetpack's release branch, but it finds the flames with a scene-wide
			// GameObject.Find, which returns a single object by name rather than the child of the
			// fired object.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(jetPackScript, null) && Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(jetPackScript, "jetpackInUse")))
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "isPlaying")))
				{
					UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(jetPackSoundObj, "audio"), "Stop", new object[0], typeof(UnityEngine.MonoBehaviour));
				}
				Boo.Lang.Runtime.RuntimeServices.SetProperty(jetPackScript, "jetpackInUse", false);
				objectToFire.animation.CrossFade("wings");
				objectToFire.transform.Find("Jetpack").renderer.enabled = false;
				UnityEngine.GameObject.Find("JetPack Flames").particleEmitter.emit = false;
				UnityEngine.GameObject.Find("JetPack Flames2").particleEmitter.emit = false;
			}
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(wingsScript, null) && Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(wingsScript, "wingsAreActive")))
			{
				Boo.Lang.Runtime.RuntimeServices.SetProperty(wingsScript, "wingsAreActive", false);
			}
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(teleportScript, null) && Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(teleportScript, "isGhost")))
			{
				UnityRuntimeServices.Invoke(teleportScript, "LookAtMeImNotAGhost", new object[0], typeof(UnityEngine.MonoBehaviour));
			}
			// A parachute counts as used only when it is active and has uses left. For example, 2
			// uses become 1. parachuteIsActive itself is left unchanged here.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(parachuteScript, null) && Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(parachuteScript, "parachuteIsActive")) && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(parachuteScript, "numberOfUses"), 0)))
			{
				objectToFire.animation.CrossFade("wings");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(parachuteScript, "numberOfUses", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(parachuteScript, "numberOfUses"), 1));
			}
			// Hides the outgoing slot's renderer before switching. If activePowerUp matches
			// neither slot, for example null, nothing swaps.
			if (activePowerUp == powerUp1)
			{
				powerUp1.renderer.enabled = false;
				activePowerUp = powerUp2;
			}
			else if (activePowerUp == powerUp2)
			{
				powerUp2.renderer.enabled = false;
				activePowerUp = powerUp1;
			}
		}
	}

	public virtual void SetActivePowerUp(object powerUp)
	{
		// The argument is coerced to a GameObject before being stored, since callers pass an
		// untyped object.
		activePowerUp = (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(powerUp, typeof(UnityEngine.GameObject));
	}

	public virtual UnityEngine.GameObject GetActivePowerUp()
	{
		return activePowerUp;
	}

	/// <summary>
	/// Both slots must be non-null for the E swap in Update to run.
	/// </summary>
	public virtual void SetPowerUps(object PU1, object PU2)
	{
		powerUp1 = (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(PU1, typeof(UnityEngine.GameObject));
		powerUp2 = (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(PU2, typeof(UnityEngine.GameObject));
	}
}
