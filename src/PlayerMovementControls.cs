/*
 * Drives a falling body's Rigidbody by hand while the cannon script reports that nothing is
 * loaded. Each Update adds gravity, floors and caps vertical speed, sweeps ahead for a hit, and
 * otherwise turns the A, D, W and S keys into acceleration pushes. The active power-up, read by
 * its name through the PowerUp_Manager component, changes push sizes and directions for Parachute,
 * Wings and TimeSlow. LimitVelocity runs before and after steering and also recomputes the yaw
 * bounds that the A and D checks read, so it must run before those checks.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerMovementControls : MonoBehaviour
{
	/// <summary>
	/// Downward acceleration in units per second, subtracted from the vertical velocity by hand
	/// each frame; set to zero when the sweep test finds a hit.
	/// </summary>
	public int gravity;

	public object antLocalForward;

	/// <summary>
	/// Sideways push size for A and D, reset to 45 on each key press and then raised by power-up
	/// rules.
	/// </summary>
	public int maxHorizontalVelocity;

	public int maxZVelocity;

	public int minZVelocity;

	/// <summary>
	/// Floor on vertical velocity, chosen again every Update: -20 under an open parachute,
	/// otherwise -110.
	/// </summary>
	public int maxGravity;

	/// <summary>
	/// Ceiling on upward velocity applied in LimitVelocity; Start sets it to 280.
	/// </summary>
	public float maxYVelocity;

	public int controlHorizontalVelocity;

	/// <summary>
	/// Push size for W and S, rebuilt on each key press from the power-up rules.
	/// </summary>
	public int controlForwardVelocity;

	public int controlVerticalVelocity;

	public int timeSlowControl;

	/// <summary>
	/// Where the body would be after this frame at its current velocity; the sweep test is aimed at
	/// it.
	/// </summary>
	public Vector3 nextFramePosition;

	public Ray rayToTest;

	public RaycastHit hitToTest;

	public Vector3 collisionPoint;

	public Vector3 collisionNormal;

	/// <summary>
	/// Set once the sweep test hits; no code shown here clears it, so steering stays off from then
	/// on.
	/// </summary>
	public bool hasCollided;

	public object initialXRotation;

	/// <summary>
	/// Lowest yaw that still allows an A push, and the next field is the highest yaw for D; both
	/// are the cannon's initialXRotation minus or plus 60, recomputed in LimitVelocity.
	/// </summary>
	public float maximumLeftTurn;

	public float maximumRightTurn;

	/// <summary>
	/// Current yaw, possibly shifted by 360 degrees in LimitVelocity so it compares correctly with
	/// turn bounds that fall outside 0 to 360.
	/// </summary>
	public float antRotation;

	public float initialAntRotation;

	/// <summary>
	/// Both script references are held as plain objects, so each member access is resolved by name
	/// at run time.
	/// </summary>
	public object CannonMovementScript;

	public object PUManagerScript;

	public int TimeSlowControl;

	public PlayerMovementControls()
	{
	}

	public virtual void Start()
	{
		// Looks up the two components by their object and type names; later reads such as
		// objectIsLoaded and activePowerUp go through these references.
		CannonMovementScript = GameObject.Find("CannonBase").GetComponent("CannonMovement");
		PUManagerScript = GameObject.Find("MAIN").GetComponent("PowerUp_Manager");
		maxYVelocity = 280;
	}

	public virtual void Update()
	{
		// Nothing below runs while the cannon reports its object as loaded, so the body is only
		// moved by hand after it has left the cannon.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(CannonMovementScript, "objectIsLoaded"), false))
		{
			// Manual gravity, scaled by frame time: with gravity 30 and a frame time of 0.02 the
			// vertical velocity drops by 0.6 this frame.
			float newY = GetComponent<Rigidbody>().velocity.y - gravity * Time.deltaTime;
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.y = newY;
			GetComponent<Rigidbody>().velocity = velocity;
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
				{
					maxGravity = -20;
				}
				else
				{
					maxGravity = -110;
				}
			}
			else
			{
				maxGravity = -110;
			}
			// Floors the fall speed: a vertical velocity of -130 with no parachute becomes -110,
			// and an exact -110 is also rewritten to -110.
			if (!(GetComponent<Rigidbody>().velocity.y > maxGravity))
			{
				velocity = GetComponent<Rigidbody>().velocity;
				velocity.y = maxGravity;
				GetComponent<Rigidbody>().velocity = velocity;
			}
			// This first call both caps velocity and refreshes maximumLeftTurn, maximumRightTurn
			// and antRotation before the A and D checks read them.
			LimitVelocity();
			nextFramePosition = GetComponent<Rigidbody>().position + GetComponent<Rigidbody>().velocity * Time.deltaTime;
			// Sweeps the collider along this frame's displacement, for exactly its length, so a
			// hit that one physics step would jump past is still caught.
			if (GetComponent<Rigidbody>().SweepTest(nextFramePosition - GetComponent<Rigidbody>().position, out hitToTest, Vector3.Distance(nextFramePosition, GetComponent<Rigidbody>().position)))
			{
				collisionPoint = hitToTest.point;
				collisionNormal = hitToTest.normal;
				// On a hit the body is placed at the contact point and fully stopped, and both
				// engine gravity and the manual gravity are switched off.
				GetComponent<Rigidbody>().position = collisionPoint;
				GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
				GetComponent<Rigidbody>().useGravity = false;
				gravity = 0;
				hasCollided = true;
			}
			if (!hasCollided)
			{
				if (Input.GetKey(KeyCode.A))
				{
					// With no matching power-up the push stays 45; under TimeSlow it becomes 1000
					// only while the time scale is not 1, and under Wings it is 80 only while the
					// wings are active.
					maxHorizontalVelocity = 45;
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "TimeSlow"))
					{
						if (Time.timeScale == 1f)
						{
							maxHorizontalVelocity = 45;
						}
						else
						{
							maxHorizontalVelocity = 1000;
						}
					}
					else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Wings"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Wings" }), "wingsAreActive")))
						{
							maxHorizontalVelocity = 80;
						}
						else
						{
							maxHorizontalVelocity = 45;
						}
					}
					// Left pushes are only applied while yaw is above the left bound, so holding A
					// past that angle adds nothing.
					if (antRotation > maximumLeftTurn)
					{
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
						{
							if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
							{
								// With the parachute open the push follows the launch direction's
								// right axis at a fixed size of 15 instead of the body's own right
								// axis and maxHorizontalVelocity.
								GetComponent<Rigidbody>().AddForce((Vector3)RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "launchDirection"), "transform"), "right"), "normalized"), -15), Time.deltaTime), ForceMode.Acceleration);
							}
							else
							{
								// ForceMode.Acceleration ignores mass; a push of 45 over a 0.02
								// second frame adds 0.9 to the sideways speed.
								GetComponent<Rigidbody>().AddForce(transform.right.normalized * -maxHorizontalVelocity * Time.deltaTime, ForceMode.Acceleration);
							}
						}
						else
						{
							GetComponent<Rigidbody>().AddForce(transform.right.normalized * -maxHorizontalVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
					}
				}
				if (Input.GetKey(KeyCode.D))
				{
					maxHorizontalVelocity = 45;
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "TimeSlow"))
					{
						if (Time.timeScale == 1f)
						{
							maxHorizontalVelocity = 45;
						}
						else
						{
							maxHorizontalVelocity = 1000;
						}
					}
					else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Wings"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Wings" }), "wingsAreActive")))
						{
							maxHorizontalVelocity = 80;
						}
						else
						{
							maxHorizontalVelocity = 45;
						}
					}
					// Mirrors the A branch with the sign flipped: D pushes along +right and is
					// gated on yaw staying below the right bound.
					if (antRotation < maximumRightTurn)
					{
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
						{
							if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
							{
								GetComponent<Rigidbody>().AddForce((Vector3)RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "launchDirection"), "transform"), "right"), "normalized"), 15), Time.deltaTime), ForceMode.Acceleration);
							}
							else
							{
								GetComponent<Rigidbody>().AddForce(transform.right.normalized * maxHorizontalVelocity * Time.deltaTime, ForceMode.Acceleration);
							}
						}
						else
						{
							GetComponent<Rigidbody>().AddForce(transform.right.normalized * maxHorizontalVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
					}
				}
				if (Input.GetKey(KeyCode.W))
				{
					// Once horizontal speed exceeds 250, W returns from Update at once, so S
					// handling and the closing LimitVelocity are skipped for this frame.
					if (!(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).magnitude <= 250f))
					{
						return;
					}
					// The power-up checks run in sequence and each overwrites the value, but
					// activePowerUp has one name, so at most one of them changes it from 20.
					controlForwardVelocity = 20;
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Wings"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Wings" }), "wingsAreActive")))
						{
							controlForwardVelocity = 45;
						}
						else
						{
							controlForwardVelocity = 20;
						}
					}
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
						{
							controlForwardVelocity = 15;
						}
						else
						{
							controlForwardVelocity = 20;
						}
					}
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "TimeSlow"))
					{
						if (Time.timeScale == 1f)
						{
							controlForwardVelocity = 20;
						}
						else
						{
							controlForwardVelocity = 850;
						}
					}
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
						{
							// An open parachute pushes along the body's facing; otherwise the push
							// follows the current horizontal velocity, whose normalized value is
							// zero when the body has no horizontal motion, giving no push.
							GetComponent<Rigidbody>().AddForce(transform.forward.normalized * controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
						else
						{
							GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).normalized * controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
					}
					else
					{
						GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).normalized * controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
					}
				}
				if (Input.GetKey(KeyCode.S))
				{
					// Parachute open: the speed check below compares a magnitude, which cannot be
					// negative, with -30. Other power-ups need a horizontal speed of at least 10,
					// else Update returns here. Parachute held but closed: no check.
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
						{
							if (!(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).magnitude >= -30f))
							{
								return;
							}
						}
					}
					else if (!(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).magnitude >= 10f))
					{
						return;
					}
					// Same size rules as W: 20 by default, 45 with active wings, 15 with an open
					// parachute, 850 under slowed TimeSlow.
					controlForwardVelocity = 20;
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Wings"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Wings" }), "wingsAreActive")))
						{
							controlForwardVelocity = 45;
						}
						else
						{
							controlForwardVelocity = 20;
						}
					}
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
						{
							controlForwardVelocity = 15;
						}
						else
						{
							controlForwardVelocity = 20;
						}
					}
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "TimeSlow"))
					{
						if (Time.timeScale == 1f)
						{
							controlForwardVelocity = 20;
						}
						else
						{
							controlForwardVelocity = 850;
						}
					}
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute"))
					{
						if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
						{
							// S reverses the W pushes: against the facing under an open parachute,
							// otherwise against the horizontal velocity direction.
							GetComponent<Rigidbody>().AddForce(transform.forward.normalized * -controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
						else
						{
							GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).normalized * -controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
					}
					// The parachute brakes above and TimeSlow here; with any other power-up the
					// following else branch applies the braking push.
					else if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "TimeSlow"))
					{
						if (Time.timeScale == 1f)
						{
							GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).normalized * -controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
						else if (!(GetComponent<Rigidbody>().velocity.y > 0))
						{
							GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).normalized * -controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
						else
						{
							GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, transform.position.y, GetComponent<Rigidbody>().velocity.z).normalized * -controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
						}
					}
					else
					{
						GetComponent<Rigidbody>().AddForce(new Vector3(GetComponent<Rigidbody>().velocity.x, 0f, GetComponent<Rigidbody>().velocity.z).normalized * -controlForwardVelocity * Time.deltaTime, ForceMode.Acceleration);
					}
				}
			}
			// Second cap after steering, so key pushes added this frame cannot leave the velocity
			// above its limits.
			LimitVelocity();
		}
	}

	public virtual void LimitVelocity()
	{
		Vector3 localVelocity;
		// Only upward speed is capped here; downward speed is floored in Update through
		// maxGravity.
		if (GetComponent<Rigidbody>().velocity.y > maxYVelocity)
		{
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.y = maxYVelocity;
			GetComponent<Rigidbody>().velocity = velocity;
		}
		// Under an open parachute, speed along the body's local forward and right axes is held
		// inside plus or minus 25.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "name"), "Parachute") && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(PUManagerScript, "activePowerUp"), "GetComponent", new object[1] { "PowerUp_Parachute" }), "parachuteIsActive")))
		{
			// Velocity is converted into the body's local axes so the limits follow its facing,
			// and each clamp is converted back to world space.
			localVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			if (!(localVelocity.z <= 25f))
			{
				// Clamps to 24.9 rather than 25; a local forward speed of 40 becomes 24.9. The
				// local copy keeps earlier clamps, so each later write includes them.
				localVelocity.z = 24.9f;
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(localVelocity);
			}
			if (!(localVelocity.z >= -25f))
			{
				localVelocity.z = -24.9f;
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(localVelocity);
			}
			if (!(localVelocity.x <= 25f))
			{
				localVelocity.x = 24.9f;
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(localVelocity);
			}
			if (!(localVelocity.x >= -25f))
			{
				localVelocity.x = -24.9f;
				GetComponent<Rigidbody>().velocity = transform.TransformDirection(localVelocity);
			}
		}
		// Turn bounds are 60 degrees either side of the cannon's initialXRotation: 300 gives 240
		// and 360.
		maximumLeftTurn = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(CannonMovementScript, "initialXRotation"), 60f));
		maximumRightTurn = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(CannonMovementScript, "initialXRotation"), 60f));
		antRotation = transform.eulerAngles.y;
		// Unwraps yaw near a right bound above 360: with initialXRotation 330 the bound is 390,
		// and a yaw of 20 passes 20 + 360 = 380 < 400, so antRotation becomes 380 and D stays
		// allowed because 380 < 390.
		if (maximumRightTurn > 360f && antRotation > 0f && antRotation + 360f < maximumRightTurn + 10f)
		{
			antRotation = transform.eulerAngles.y + 360f;
		}
		// Mirror case: with initialXRotation 30 the left bound is -30, and a yaw of 350 passes 350
		// - 360 = -10 > -40, so antRotation becomes -10, which is above -30 and still allows A.
		if (maximumLeftTurn < 0f && antRotation < 360f && antRotation - 360f > maximumLeftTurn - 10f)
		{
			antRotation = transform.eulerAngles.y - 360f;
		}
	}

	public virtual void VelocityBanking()
	{
		// Maps the fired object's vertical velocity from the range initialYVelocity to maxGravity
		// onto a pitch from initialXRotation to 640 minus initialXRotation: with 100, -110 and
		// 300, a velocity of -5 gives 300 + (-105 × 40) / -210 = 320.
		object pitch = Interpolate(UnityRuntimeServices.GetProperty(CannonMovementScript, "initialYVelocity"), UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(CannonMovementScript, "firedObject"), "rigidbody"), "velocity"), "y"), maxGravity, UnityRuntimeServices.GetProperty(CannonMovementScript, "initialXRotation"), RuntimeServices.InvokeBinaryOperator("op_Addition", 320, RuntimeServices.InvokeBinaryOperator("op_Subtraction", 320, UnityRuntimeServices.GetProperty(CannonMovementScript, "initialXRotation"))));
		object firedObject = UnityRuntimeServices.GetProperty(CannonMovementScript, "firedObject");
		object firedTransform = UnityRuntimeServices.GetProperty(firedObject, "transform");
		// eulerAngles is a value type, so setting x changes only this boxed copy until the next
		// call writes it back.
		object eulerAngles = UnityRuntimeServices.GetProperty(firedTransform, "eulerAngles");
		RuntimeServices.SetProperty(eulerAngles, "x", pitch);
		// Writes the changed angles back up the chain, into the transform, then the fired object,
		// then the cannon script's field; without this the pitch change would be lost.
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(firedTransform, "eulerAngles", eulerAngles), new UnityRuntimeServices.MemberValueTypeChange(firedObject, "transform", firedTransform), new UnityRuntimeServices.MemberValueTypeChange(CannonMovementScript, "firedObject", firedObject) });
	}

	[DuckTyped]
	public virtual object Interpolate(object x1, object x2, object x3, object y1, object y3)
	{
		// Straight-line interpolation y1 + (x2 - x1)(y3 - y1)/(x3 - x1), done through runtime
		// operator calls so any numeric types can be passed; x2 equal to x1 returns y1 and x2
		// equal to x3 returns y3.
		return RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Subtraction", x2, x1), RuntimeServices.InvokeBinaryOperator("op_Subtraction", y3, y1)), RuntimeServices.InvokeBinaryOperator("op_Subtraction", x3, x1)), y1);
	}

	public virtual void Main()
	{
	}
}
