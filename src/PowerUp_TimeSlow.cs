/*
 * Lets a held space key slow game time to a tenth while this power-up is the active one and a
 * fired object is still in flight. Update reads shared state from the power-up manager, the cannon
 * and the escape window by name at run time. It drains a budget of scaled time. Once the budget is
 * empty it marks the matching GUI slot with a red X and greys its icon. HandleVelocity rescales
 * the parent rigidbody's velocity and gravity limit once after each change of time scale, gated by
 * the two velocity flags.
 */
using System;
using System.Reflection;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class PowerUp_TimeSlow : MonoBehaviour
{
	public object PUManagerScript;

	public object CannonMovementScript;

	public object objectToFire;

	/// <summary>
	/// Slow-motion budget in scaled seconds; starts at 1 and is passed to the matching red bar as
	/// it drains.
	/// </summary>
	public float timeSlowRemaining;

	public object GUI_PowerUp1Script;

	public object GUI_PowerUp2Script;

	public object GUI_PowerBar1_Red;

	public object GUI_PowerBar2_Red;

	public object EscapeWindowScript;

	public object GUI_RedX1_Script;

	public object GUI_RedX2_Script;

	/// <summary>
	/// Set true once the budget is spent; nothing in this class sets it back to false.
	/// </summary>
	public bool outOfUses;

	public object timeSlowControl;

	/// <summary>
	/// Guards for HandleVelocity. Each adjustment runs only while its flag is false and then sets
	/// it true. Both start true, and Update only ever clears the return flag.
	/// </summary>
	public bool hasModifiedVelocity;

	public bool hasModifiedReturnVelocity;

	public virtual void Start()
	{
		this.PUManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		this.CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		// The cannon's projectile is read once here, so a later change of objectToFire on the
		// cannon is not seen.
		this.objectToFire = UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectToFire");
		this.timeSlowRemaining = 1f;
		this.GUI_PowerUp1Script = GameObject.Find("GUI_PowerUp1").GetComponent("GUI_PowerUp1");
		this.GUI_PowerUp2Script = GameObject.Find("GUI_PowerUp2").GetComponent("GUI_PowerUp2");
		this.GUI_PowerBar1_Red = GameObject.Find("GUI_PowerBar1_Red").GetComponent("GUI_PowerBar1_Red");
		this.GUI_PowerBar2_Red = GameObject.Find("GUI_PowerBar2_Red").GetComponent("GUI_PowerBar2_Red");
		this.EscapeWindowScript = GameObject.Find("MAIN").GetComponent("EscapeWindow");
		this.GUI_RedX1_Script = GameObject.Find("GUI_RedX1").GetComponent("GUI_RedX1");
		this.GUI_RedX2_Script = GameObject.Find("GUI_RedX2").GetComponent("GUI_RedX2");
		this.outOfUses = false;
		this.timeSlowControl = 1f;
		this.hasModifiedVelocity = true;
		this.hasModifiedReturnVelocity = true;
	}

	public virtual void Update()
	{
		// These guards return without touching Time.timeScale: while the projectile sits in the
		// cannon, when no power-up is active, or after the fired object has collided.
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "objectIsLoaded")))
		{
			return;
		}
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "activePowerUp"), null))
		{
			return;
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.CannonMovementScript, "firedObject"), "GetComponent", new object[1]
		{
			"PlayerMovementControls"
		}), "hasCollided")))
		{
			return;
		}
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "activePowerUp"), base.gameObject))
		{
			if (Input.GetKey("space"))
			{
				// With the budget spent, holding space keeps running this branch every frame, so
				// the X and greyscale calls repeat.
				if (timeSlowRemaining <= 0)
				{
					this.outOfUses = true;
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "powerUp1"), base.gameObject))
					{
						UnityRuntimeServices.Invoke(this.GUI_RedX1_Script, "ShowX", new object[0], typeof(MonoBehaviour));
						UnityRuntimeServices.Invoke(this.GUI_PowerUp1Script, "GrayscaleTexture", new object[0], typeof(MonoBehaviour));
					}
					else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "powerUp2"), base.gameObject))
					{
						UnityRuntimeServices.Invoke(this.GUI_RedX2_Script, "ShowX", new object[0], typeof(MonoBehaviour));
						UnityRuntimeServices.Invoke(this.GUI_PowerUp2Script, "GrayscaleTexture", new object[0], typeof(MonoBehaviour));
					}
					// Time is restored only if controls are enabled. The return flag is cleared so
					// HandleVelocity undoes the slow-motion velocity change.
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.EscapeWindowScript, "disableControls"), false))
					{
						this.hasModifiedReturnVelocity = false;
						Time.timeScale = 1f;
						// Scaling the physics step with timeScale keeps the number of physics
						// steps per real second constant. For example, 0.02 × 0.1 gives 0.002
						// while slowed.
						Time.fixedDeltaTime = 0.02f * Time.timeScale;
					}
				}
				else
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.EscapeWindowScript, "disableControls"), false))
					{
						UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(this.objectToFire, "animation"), "CrossFade", new object[2]
						{
							"wings",
							0.15f
						}, typeof(MonoBehaviour));
						Time.timeScale = 0.1f;
						Time.fixedDeltaTime = 0.02f * Time.timeScale;
						// Time.deltaTime is already scaled by 0.1 here, so the budget of 1 lasts
						// roughly ten real seconds of holding space.
						this.timeSlowRemaining -= 1 * Time.deltaTime;
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "powerUp1"), base.gameObject))
						{
							UnityRuntimeServices.Invoke(this.GUI_PowerBar1_Red, "UpdateRedBarWidth", new object[1]
							{
								timeSlowRemaining
							}, typeof(MonoBehaviour));
						}
						else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.PUManagerScript, "powerUp2"), base.gameObject))
						{
							UnityRuntimeServices.Invoke(this.GUI_PowerBar2_Red, "UpdateRedBarWidth", new object[1]
							{
								timeSlowRemaining
							}, typeof(MonoBehaviour));
						}
					}
				}
			}
			else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.EscapeWindowScript, "disableControls"), false))
			{
				// Releasing space restores normal time only once, on the first frame the scale is
				// not 1.
				if (Time.timeScale != 1)
				{
					this.hasModifiedReturnVelocity = false;
					Time.timeScale = 1f;
					Time.fixedDeltaTime = 0.02f * Time.timeScale;
					this.timeSlowControl = 1;
				}
			}
			else
			{
				// Controls disabled, as when the escape window is open, freezes time completely.
				Time.timeScale = 0f;
			}
		}
		else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.EscapeWindowScript, "disableControls"), false))
		{
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		else
		{
			Time.timeScale = 0f;
		}
	}

	public virtual void HandleVelocity()
	{
		// The exact float comparison matches because Update assigns exactly 0.1f. The velocity is
		// divided by deltaTime × 100; at a deltaTime of 0.002 that is 0.2, so the speed is
		// multiplied by five.
		if (Time.timeScale == 0.1f && !this.hasModifiedVelocity)
		{
			print("modifying velocity!");
			RuntimeServices.SetProperty(this.transform.parent.GetComponent("PlayerMovementControls"), "maxGravity", -550);
			this.transform.parent.rigidbody.velocity /= Time.deltaTime * 100f;
			this.hasModifiedVelocity = true;
		}
		else if (Time.timeScale == 1f && !this.hasModifiedReturnVelocity)
		{
			print("modifying return velocity!");
			RuntimeServices.SetProperty(this.transform.parent.GetComponent("PlayerMovementControls"), "maxGravity", -110);
			// Returning to normal time divides the velocity by 7.5 and relaxes the gravity limit
			// from -550 to -110.
			this.transform.parent.rigidbody.velocity /= 7.5f;
			this.hasModifiedReturnVelocity = true;
		}
	}

	public virtual void Main()
	{
	}
}
