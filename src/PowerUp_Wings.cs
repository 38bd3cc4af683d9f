/*
 * Shows wings on the loaded projectile while this power-up is active and toggled on. Update looks
 * up the manager, the cannon and the escape window by name at run time. Each press of space flips
 * wingsAreActive, and every frame then enables or disables the "Wings" child's renderer, the wings
 * animation and two child trail renderers. When the fired object has collided, or another power-up
 * is active, the wings are hidden. Nothing happens while the projectile is still loaded or no
 * power-up is active.
 */
using System;
using System.Reflection;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class PowerUp_Wings : MonoBehaviour
{
	public object PUManagerScript;

	public object CannonMovementScript;

	public object objectToFire;

	public object EscapeWindowScript;

	/// <summary>
	/// Toggled by each space key press; kept between flights since nothing resets it after Start.
	/// </summary>
	public bool wingsAreActive;

	public float controlHorizontalVelocity;

	public virtual void Start()
	{
		this.PUManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		this.objectToFire = UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire");
		this.EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		this.wingsAreActive = false;
	}

	public virtual void Update()
	{
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectIsLoaded")))
		{
			return;
		}
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "activePowerUp"), null))
		{
			return;
		}
		// After a collision only the wings renderer is switched off; the trails are left in
		// whatever state they had.
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "GetComponent", new object[1]
		{
			"PlayerMovementControls"
		}), "hasCollided")))
		{
			object wings = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[1]
			{
				"Wings"
			}, typeof(MonoBehaviour));
			object wingsRenderer = UnityRuntimeServices.GetProperty(wings, "renderer");
			// The renderer change is then handed to PropagateValueTypeChanges so the member write
			// is carried back onto the wings object through the dynamic runtime.
			RuntimeServices.SetProperty(wingsRenderer, "enabled", false);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
			{
				new UnityRuntimeServices.MemberValueTypeChange(wings, "renderer", wingsRenderer)
			});
		}
		else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(this.PUManagerScript, "activePowerUp"), "name"), base.gameObject.name))
		{
			// GetKeyDown fires once per press, so holding space does not flicker the toggle.
			// Presses are ignored while the escape window disables controls.
			if (Input.GetKeyDown("space") && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.EscapeWindowScript, "disableControls"), false))
			{
				this.wingsAreActive = !this.wingsAreActive;
			}
			if (this.wingsAreActive)
			{
				object wings = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[1]
				{
					"Wings"
				}, typeof(MonoBehaviour));
				object wingsRenderer = UnityRuntimeServices.GetProperty(wings, "renderer");
				RuntimeServices.SetProperty(wingsRenderer, "enabled", true);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
				{
					new UnityRuntimeServices.MemberValueTypeChange(wings, "renderer", wingsRenderer)
				});
				// The wings animation is cross-faded both when enabling and when disabling, so it
				// keeps playing even with the wings hidden.
				UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "animation"), "CrossFade", new object[1]
				{
					"wings"
				}, typeof(MonoBehaviour));
				// Trail1 and Trail2 must be children of this power-up's own transform.
				RuntimeServices.SetProperty(this.transform.Find("Trail1").GetComponent(typeof(TrailRenderer)), "enabled", true);
				RuntimeServices.SetProperty(this.transform.Find("Trail2").GetComponent(typeof(TrailRenderer)), "enabled", true);
			}
			else
			{
				object wings = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[1]
				{
					"Wings"
				}, typeof(MonoBehaviour));
				object wingsRenderer = UnityRuntimeServices.GetProperty(wings, "renderer");
				RuntimeServices.SetProperty(wingsRenderer, "enabled", false);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
				{
					new UnityRuntimeServices.MemberValueTypeChange(wings, "renderer", wingsRenderer)
				});
				UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "animation"), "CrossFade", new object[1]
				{
					"wings"
				}, typeof(MonoBehaviour));
				RuntimeServices.SetProperty(this.transform.Find("Trail1").GetComponent(typeof(TrailRenderer)), "enabled", false);
				RuntimeServices.SetProperty(this.transform.Find("Trail2").GetComponent(typeof(TrailRenderer)), "enabled", false);
			}
		}
		else
		{
			object wings = UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "transform"), "Find", new object[1]
			{
				"Wings"
			}, typeof(MonoBehaviour));
			object wingsRenderer = UnityRuntimeServices.GetProperty(wings, "renderer");
			RuntimeServices.SetProperty(wingsRenderer, "enabled", false);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
			{
				new UnityRuntimeServices.MemberValueTypeChange(wings, "renderer", wingsRenderer)
			});
			RuntimeServices.SetProperty(this.transform.Find("Trail1").GetComponent(typeof(TrailRenderer)), "enabled", false);
			RuntimeServices.SetProperty(this.transform.Find("Trail2").GetComponent(typeof(TrailRenderer)), "enabled", false);
		}
	}

	public virtual void Main()
	{
	}
}
